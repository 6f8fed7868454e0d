/*
 * Hosts a VRSRepositoryService through WCF and turns each of its notifications into a
 * tab-separated line, made of a label, the event's Info and the local time. Each line goes either
 * to the debug window or to a text log file in the temp folder. OnStart builds the service object,
 * points it at the shared folder under the all-users application data folder, attaches the
 * handlers and opens a ServiceHost, and OnStop closes the host and detaches the window. The host,
 * the window and the log lock are static, so every static handler sees whatever the latest start
 * set up.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceProcess;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using VRSRepositoryServer.Services;
using System.Threading;
using System.Runtime.CompilerServices;

namespace VRSRepositoryServer
{
    /// <summary>
    /// Class implementing the Windows service for the VRS Repository Server
    /// </summary>
    public class VRSWinService : ServiceBase
    {
        /// <summary>
        /// Shared by every Log call, so writes from concurrent requests reach the file one at a
        /// time within this process.
        /// </summary>
        private static readonly object _lockerLog = new object();
        /// <summary>
        /// The one object that answers every request, recreated with fresh subscriptions on each
        /// OnStart.
        /// </summary>
        private VRSRepositoryService service;
        /// <summary>
        /// Host object to provide the core service functionality
        /// </summary>
        private static ServiceHost myHost = null;
        /// <summary>
        /// When set, handlers write to this window instead of the log file. Only DebugStart sets it
        /// and OnStop clears it.
        /// </summary>
        private static FormDebug DebugForm = null;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Default constructor
        /// </summary>
        public VRSWinService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method that overrides the default OnStart behaviour - called when the
        /// service first starts
        /// </summary>
        /// <param name="args">Service start arguments</param>
        protected override void OnStart(string[] args)
        {
            // A host left from an earlier start is closed and dropped before a new one replaces
            // it, so myHost never refers to more than one host.
            if (myHost != null)
            {
                myHost.Close();
                myHost = null;
            }

            // Create a VRSRepositoryService object to implement the VRS Repository Service
            // operations and provide it with the location of the data which the service 
            // will offer

            service = new VRSRepositoryService();

            // Built from the all-users application data folder, so every account on the machine
            // sees the same repository.
            service.RepositoryDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Galtarix\Vrs\Shared");
            // Directory.CreateDirectory builds every missing folder along the path, so the shared
            // folder itself is created too. A failure here throws out of OnStart and the host is
            // never opened.
            string categorypath = Path.Combine(service.RepositoryDirectory, @"Profiles");
            if (!Directory.Exists(categorypath))
                Directory.CreateDirectory(categorypath);

            // Set up the service to generate event notifications and connect the service host 
            // event handlers to handle the notifications and add details to the service's 
            // log file

            service.FileRequested += new VRSRepositoryServerEventHandler(Service_FileRequested);
            service.FileUploaded += new VRSRepositoryServerEventHandler(Service_FileUploaded);
            service.FileDeleted += new VRSRepositoryServerEventHandler(Service_FileDeleted);
            service.PasswordChanged += new VRSRepositoryServerEventHandler(Service_PasswordChanged);
            service.PasswordChecked += new VRSRepositoryServerEventHandler(Service_PasswordChecked);
            service.PasswordQueried += new VRSRepositoryServerEventHandler(Service_PasswordQueried);
            service.ProfileListQueried += new VRSRepositoryServerEventHandler(Service_ProfileListQueried);
            service.TrainingFileListQueried += new VRSRepositoryServerEventHandler(Service_TrainingFileListQueried);
            service.LastPublishTimeQueried += new VRSRepositoryServerEventHandler(Service_LastPublishTimeQueried);

            // Create a host service to host this service, and ensure that Host_Faulted is 
            // notified if there is a failure

            myHost = new ServiceHost(service);
            // The host was built around this single service object, so all calls share it and its
            // subscriptions. On a fault, Host_Faulted reports it and aborts the host, which stays
            // in myHost until OnStop or the next OnStart closes it.
            myHost.Faulted += new EventHandler(Host_Faulted);

            // Opened last, after every handler is attached, so the first request's notification
            // already reaches a handler. If Open throws, the exception leaves OnStart and, in
            // debug mode, reaches the message box in Program.Main.
            myHost.Open();
        }

        /// <summary>
        /// A missing host is skipped, so a failed or repeated start can still be stopped. Clearing
        /// DebugForm sends any later notification to the log file.
        /// </summary>
        protected override void OnStop()
        {
            if (myHost != null)
            {
                myHost.Close();
            }
            myHost = null;

            DebugForm = null;
        }

        /// <summary>
        /// Method to start the service in debug mode, passing a reference to the init
        /// form that wlll contain the debug messages
        /// </summary>
        /// <param name="args">Startup arguments</param>
        /// <param name="debugform">Debug messages form</param>
        public void DebugStart(string[] args, FormDebug debugform)
        {
            // Set before OnStart, so notifications from the newly opened host go to the window
            // from the first request.
            DebugForm = debugform;
            OnStart(args);
        }

        /// <summary>
        /// Method to stop debug mode
        /// </summary>
        public void DebugStop()
        {
            // Runs the same shutdown as a stop from the service control manager, closing the host
            // and detaching the window.
            OnStop();
        }

        /// <summary>
        /// Method called when the Host faults - aborts the Host 
        /// </summary>
        /// <param name="sender">The VRSRepositoryService object</param>
        /// <param name="e">Argumemts</param>
        private static void Host_Faulted(object sender, EventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage("Host faulted; reinitialising host");
            else
                Log("Host faulted; reinitialising host");
            
            // Abort the host
            
            myHost.Abort();
        }

        /// <summary>
        /// Method to handle the event notification when a profile is requested
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_FileRequested(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file

            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("File access\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("File access\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when a file is uploaded
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_FileUploaded(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("File upload\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("File upload\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when a file is deleted
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_FileDeleted(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("File deleted\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("File deleted\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when a password is queried
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_PasswordQueried(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("Password queried\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("Password queried\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when a password is checked
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_PasswordChecked(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("Password checked\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("Password checked\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when a password is changed
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_PasswordChanged(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("Password changed\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("Password changed\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when the profile list is queried
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_ProfileListQueried(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("Profile list  queried\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("Profile list  queried\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when the training file list is queried
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_TrainingFileListQueried(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("Training file list  queried\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("Training file list  queried\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to handle the event notification when the last publish time is queried
        /// </summary>
        /// <param name="sender">The sending VRS Repository object</param>
        /// <param name="e">Event arguments</param>
        private static void Service_LastPublishTimeQueried(object sender, VRSRepositoryServerEventArgs e)
        {
            // Output a debug message to either the debug form, or the service's log file
            if (DebugForm != null)
                DebugForm.WriteMessage(string.Format("Last publish time  queried\t{0}\t{1}", e.Info, DateTime.Now));
            else
                Log(string.Format("Last publish time  queried\t{0}\t{1}", e.Info, DateTime.Now));
        }

        /// <summary>
        /// Method to write a message to the log file
        /// </summary>
        /// <param name="msg">The log message</param>
        private static void Log(string msg)
        {
            // Any exception while building the path or writing the file is swallowed, so a logging
            // failure never propagates into the event handler or the service request that raised
            // the event.
            try
            {
                // Null or empty messages write nothing. The handlers always pass a formatted line:
                // FileRequested with Info "a.xml" gives "File access", a tab, "a.xml", a tab and
                // the local time.
                if (!string.IsNullOrEmpty(msg))
                {
                    // Store the log file in the temp folder
                    string log_path = System.IO.Path.GetTempPath() + @"\VRSWinServiceLog.txt";

                    // Lock code to prevent multiple threads attempting to write
                    // to the same file
                    lock (_lockerLog)
                    {
                        // Appends when the file exists and creates it otherwise. The file is
                        // opened and closed for every message while the lock is held, which keeps
                        // writers in this process apart but not writers in other processes.
                        using (StreamWriter log = File.Exists(log_path)
                            ? File.AppendText(log_path)
                            : File.CreateText(log_path))
                        {
                            // Write the debug output and close/flush file

                            log.WriteLine(msg);
                            // The line is flushed before the lock is released, so the next writer
                            // appends after it.
                            log.Flush();
                            log.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Ignore any file writing errors
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // components is always created in InitializeComponent, so it is disposed whenever
            // managed cleanup is requested.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container released in Dispose and sets the ServiceName that ServiceBase uses
        /// when the service runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.ServiceName = "VRSService1";
        }
    }
}
