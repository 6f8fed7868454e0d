/*
 * Runs startup in a fixed order. Main loads language and resources, and Initialize loads settings,
 * creates the log manager and hooks the crash handlers. Then the single-instance check, folder
 * preparation and theme setup run before Application.Run hands control to ScanConsoleUIAppContext.
 * The static fields set early are read by every later step, the crash handlers included, so that
 * order must hold. Single-instance detection relies on a named mutex that the app context creates
 * and holds until both its forms close, and crashes on any thread end in HandleUnknownException.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.IO;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.Common.OEMBase;
using WelraNia.VSC.Shared;
using System.Windows.Forms;
using WelraNia.Common;
using DevExpress.XtraEditors;
using DevExpress.UserSkins;
using DevExpress.Skins;
using WelraNia.UI.ScanConsoleApplication.Properties;
using WelraNia.UI.MainForm.Forms;
namespace WelraNia.UI.ScanConsoleApplication
{
    /// <summary>
    /// Main entry point of the Basic Scan UI Application.
    /// </summary>
    internal static class Program
    {
        #region Member Variables

        /// <summary>
        /// Set in Main before Initialize runs, because Initialize and the single-instance check
        /// read ApplicationName and AppID from it.
        /// </summary>
        static ScanConsoleResources m_oAppResources;
        /// <summary>
        /// Created in Initialize. Main and HandleUnknownException assume it is already set.
        /// </summary>
        static LogManager m_oLogManager;
        /// <summary>
        /// Loaded in Initialize and read later for the data and image paths, including from the
        /// crash handler.
        /// </summary>
        static VscApplicationSettings appSettings;
        /// <summary>
        /// Held from the single-instance check until the process ends.
        /// </summary>
        static FileStream s_oInstanceLock;

        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs first so the resources fetched next are in the chosen language.
            Commons.SetVrsLanguage();
            m_oAppResources = ScanConsoleResources.GetInstance();

            // Must precede the log call below, which uses the log manager that Initialize creates.
            Initialize();

            m_oLogManager.Log(AppDomain.CurrentDomain, "Application started", LogLevel.LOG_INFORMATION);

            // Runs before InitializeApplicationFolders, so a second copy that exits here never
            // deletes images the running copy still uses.
            if (!VerifySingleInstance())
            {
                // Throw a dialog saying you cant launch another instance.
                MsgBox.ShowError(string.Format(m_oAppResources.Error_Startup_AnotherInstanceRunning, m_oAppResources.ApplicationName), m_oAppResources.ApplicationName);
                // Returning here skips Application.Run, so the second copy never creates the mutex
                // or opens a window.
                return;
            }

            // Depends on appSettings, which Initialize has already loaded.
            InitializeApplicationFolders();

            //Register all the DevEx Skins successfully
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultRibbonStyle = DevExpress.XtraEditors.DefaultRibbonControlStyle.Office2019;
            // Registers the extra DevExpress skins so they can be selected like the built-in ones.
            DevExpress.UserSkins.BonusSkins.Register();

            //Set the application to use current DevEx Skin settings
            DevExpress.Skins.SkinManager.EnableFormSkins();

            // Both rendering calls must run before the first window is created, which happens
            // inside the ScanConsoleUIAppContext constructor.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the context calls ExitThread, so the stop message below is logged only
            // after the forms are gone.
            Application.Run(new ScanConsoleUIAppContext(m_oAppResources));

            m_oLogManager.Log(AppDomain.CurrentDomain, "Application stopped", LogLevel.LOG_INFORMATION);
        }

        /// <summary>
        /// Sets up the message-box title, the settings, the log manager and the two crash handlers.
        /// Everything else in Program depends on this setup.
        /// </summary>
        static void Initialize()
        {
            // Initialize the default MessageBox title to the application name.
            // This title will appear for all exception message boxes.
            MsgBox.Initialize(m_oAppResources.ApplicationName);

            // Settings must load before the log manager starts, because the log directory comes
            // from ApplicationDataPath.
            appSettings = VscApplicationSettings.GetInstance();
            appSettings.LoadSettings();
            // Create an instance of the log manager.
            m_oLogManager = LogManager.CreateInstance();
            // LOG_TRACE is passed as the level, so trace entries and everything above them reach
            // the log.
            m_oLogManager.Initialize(m_oAppResources.ApplicationName, appSettings.ApplicationDataPath, LogLevel.LOG_TRACE);

            // Handle the ThreadException event.
            // This event is triggered when an unhandled exception occurs on the main
            // UI thread (also where the Main method is processed). Normally (regardless
            // of this event handler) CLR will catch an unhandled exception and display a
            // message box, but exceptions are not guaranteed as expected to do so because
            // CLR often terminate the application (terminateProcess) right after catching
            // an unhandled exception.
            //
            // This event handler insures that the unhandled exception is caught and 
            // the necessary error handling can be performed.
            Application.SetCompatibleTextRenderingDefault(false);
            // This must be set before any window exists, or Windows Forms throws, which is why it
            // runs here and not after the forms are built. ThrowException lets UI-thread
            // exceptions propagate rather than route them to ThreadException, and such exceptions
            // then reach the AppDomain handler hooked below.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // Handle the UnhandledException event.
            // This event handler works much the same way as the Application ThreadException handler.
            // It applies to exceptions that occur on non-main (worker) threads.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// Makes sure both working folders exist, then empties the image folder so each session
        /// starts with no temporary images.
        /// </summary>
        private static void InitializeApplicationFolders()
        {
            // CreateDirectory would also accept a folder that already exists. The existence check
            // just skips that call.
            if (!Directory.Exists(appSettings.ApplicationDataPath))
            {
                Directory.CreateDirectory(appSettings.ApplicationDataPath);
            }
            if (!Directory.Exists(appSettings.ApplicationImagesPath))
            {
                Directory.CreateDirectory(appSettings.ApplicationImagesPath);
            }
            // GetFiles lists only files at the top level. Subfolders and their contents are left
            // in place.
            string[] images = Directory.GetFiles(appSettings.ApplicationImagesPath);
            // An empty folder gives a length of 0 and skips the loop. A file that is locked or
            // read-only makes File.Delete throw out of startup.
            if (images.GetLength(0) > 0)
            {
                foreach (string image in images)
                {
                    File.Delete(image);
                }
            }
        }

        /// <summary>
        /// Uses a global Mutex to only allow one instance of the process to run at one time.
        /// </summary>
        static bool VerifySingleInstance()
        {
            // Set when no mutex with AppID exists at all, which means no other copy is running.
            bool bNoLock = false;
            // Set when the mutex exists but this process may not open it, for example because it
            // belongs to another security context.
            bool bAccessFailed = false;
            Mutex mutex = null;
            try
            {
                // Opening succeeds only while another copy's ScanConsoleUIAppContext still holds
                // the named mutex.
                mutex = Mutex.OpenExisting(m_oAppResources.AppID);
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
                // Given name is not a named synchronization
                // primitive. This cannot be for anything else, so...
                bNoLock = true;
            }
            catch (System.UnauthorizedAccessException)
            {
                // The mutex exists but cannot be accessed.
                bAccessFailed = true;
            }

            // No mutex exists in this process's view, so this copy may start unless another holds the instance lock.
            if (bNoLock) return (s_oInstanceLock = InstanceLock.Take(m_oAppResources.AppID)) != null;
            // The mutex was opened, so another copy owns it. Only this process's handle is closed,
            // and the other copy keeps its mutex.
            if (mutex != null)
            {
                mutex.Dispose();
                return false;
            }

            // Access was denied, so the other copy's existence is checked a second way, by
            // scanning processes for one with the same name as this executable.
            if (bAccessFailed)
            {
                // The current process is read once so its Id can be skipped during the scan.
                Process currp = Process.GetCurrentProcess();
                // See if you can find the process
                Process[] localByName = Process.GetProcesses();
                // Reading Id or ProcessName can throw for some processes. The catch below swallows
                // that and moves on to the next process.
                foreach (Process p in localByName)
                {
                    try
                    {
                        // if its not me
                        if (p.Id == currp.Id)
                        {
                            continue;
                        }
                        // Does the name mach
                        if (p.ProcessName.Equals(currp.ProcessName))
                        {
                            // Any other process with the same name counts as a running copy, even
                            // one started from a different folder.
                            return false;
                        }
                    }
                    catch (SystemException e) { e.ToString(); } // Nice try but it is me or a system process...
                }
            }
            // Also reached when access was denied but no other process with this name turned up.
            return true;
        }

        #region Exception Handlers

        /// <summary>
        /// This is basically an event handler that "catches" an unhandled
        /// exception for the entire Application and performs a standard
        /// processing of that exception.
        /// 
        /// All exceptions that get handled here are assumed to be unhandled
        /// for a reason:  simply put they are too generic and the developer
        /// could not predict what variation of exceptions could be triggered
        /// at runtime, hence the need to provide a catch-all handler like
        /// this method call to account for any unhandled exceptions that
        /// could be encountered.
        /// 
        /// Different types of scenario can occur depending upon if the 
        /// application is executed within Visual Studio .NET vs. run as an
        /// EXE file:
        /// 
        ///     1)  When running the application in Visual Studio .NET, it
        ///     will NOT trigger the ThreadException event, but instead the
        ///     debugger will pause at the line of code that threw the 
        ///     unhandled exception.
        /// 
        ///     2)  When running the application as an EXE file, it will 
        ///     trigger this event.  However the application is first 
        ///     terminated before this event is fired and CLOSES the application.
        ///     For this reason the message box is displayed first so that the user
        ///     acknowledges that the Application will close.  Customizations
        ///     can be done here (such as log the exception details to a
        ///     file or email it to the developer).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Passes the exception straight to the shared crash routine, as the AppDomain handler
            // does.
            HandleUnknownException(e.Exception);
        }

        /// <summary>
        /// This is basically an event handler that "catches" an unhandled
        /// exception for the entire Application and performs a standard
        /// processing of that exception.
        /// 
        /// All exceptions that get handled here are assumed to be unhandled
        /// for a reason:  simply put they are too generic and the developer
        /// could not predict what variation of exceptions could be triggered
        /// at runtime, hence the need to provide a catch-all handler like
        /// this method call to account for any unhandled exceptions that
        /// could be encountered.
        /// 
        /// Different types of scenario can occur depending upon if the 
        /// application is executed within Visual Studio .NET vs. run as an
        /// EXE file:
        /// 
        ///     1)  When running the application in Visual Studio .NET, it
        ///     will NOT trigger the ThreadException event, but instead the
        ///     debugger will pause at the line of code that threw the 
        ///     unhandled exception.
        /// 
        ///     2)  When running the application as an EXE file, it will 
        ///     trigger this event.  However the application is first 
        ///     terminated before this event is fired and CLOSES the application.
        ///     For this reason the message box is displayed first so that the user
        ///     acknowledges that the Application will close.  Customizations
        ///     can be done here (such as log the exception details to a
        ///     file or email it to the developer).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception. In that case
            // nothing is shown or logged.
            if (e.ExceptionObject is Exception)
            {
                Exception exception = (Exception)e.ExceptionObject;
                HandleUnknownException(exception);
            }
        }

        /// <summary>
        /// This Method is used to Log all the information regarding the exception and when the
        /// exception occurs normally, it will close the application.
        /// </summary>
        /// <param name="exp"></param>
        static void HandleUnknownException(Exception exp)
        {
            // A null exception shows no box, but the log entry and the image clean-up still run.
            if (exp != null)
            {
                // Only the outermost message is shown. The inner exceptions go only to the log.
                MessageBox.Show(UtilityHelper.BuildMessageBasedOnRule(exp.Message));
            }

            // Build the message containing the entire stack trace of
            // the exception and its inner exception (if any).
            List<string> exceptionList = new List<string>();
            // Walks the InnerException chain and inserts each entry at index 0, so the innermost
            // cause comes first. For A wrapping B, the list is [B, A].
            while (exp != null)
            {
                // Create a string containing specific exception information.
                exceptionList.Insert(0, string.Format("Source: {0}\r\nMessage: {1}\r\nStack: {2}",
                    exp.Source, exp.Message, exp.StackTrace));

                exp = exp.InnerException;
            }

            m_oLogManager.Log(AppDomain.CurrentDomain, "Application crashed. Complete exception dump:\r\n" +
                string.Join("\r\n===============\r\n", exceptionList.ToArray()), LogLevel.LOG_CRITICAL);

            //Remove all the images from the application directory if there are any crashing and we are not able to delete after closing the application.
            if (Directory.Exists(appSettings.ApplicationImagesPath))
            {
                // Deletes the image folder recursively. InitializeApplicationFolders creates it
                // again on the next start.
                Directory.Delete(appSettings.ApplicationImagesPath, true);
            }
        }

        #endregion
    }

    // The ApplicationContext class manages when the application should close. By overriding its
    // OnMainFormClosed method, we impose an exit strategy that keeps the app running... 
    // as long as one of the forms is left open.
    internal class ScanConsoleUIAppContext : ApplicationContext
    {
        #region Member Variables

        /// <summary>
        /// Set to null once the splash closes, which lets the close handler know it has already
        /// been dealt with.
        /// </summary>
        private Form m_oSplashForm;
        private DevExpress.XtraBars.Ribbon.RibbonForm m_oMainForm;
        /// <summary>
        /// Counts forms that are still open. It starts at 2, and the loop exits when it reaches 0.
        /// </summary>
        private int m_nFormCount;
        /// <summary>
        /// The named mutex that VerifySingleInstance looks for in later launches. It is held for
        /// the whole session.
        /// </summary>
        private Mutex m_oMutex;
        /// <summary>
        /// A 500 ms one-shot timer that brings the main form to the front after the splash closes.
        /// </summary>
        private System.Timers.Timer m_oTimer;
        #endregion

        /// <summary>
        /// Builds both forms and subscribes the same close handler to each, then shows the splash
        /// and takes the mutex. The main form is hidden until the splash closes.
        /// </summary>
        public ScanConsoleUIAppContext(ScanConsoleResources scanConsoleResources)
        {
            // Number of forms running in the app.
            m_nFormCount = 0;

            // Splash screen instance
            m_oSplashForm = new OEMSplashScreen();
            // Each form that is wired to Form_FormClosed adds one to the count, so there is one
            // decrement per form.
            m_oSplashForm.StartPosition = FormStartPosition.CenterScreen;
            m_oSplashForm.FormClosed += Form_FormClosed;
            m_nFormCount++;

            // Main form instance
            m_oMainForm = new WelraNia.UI.MainForm.Forms.MainForm();
            ((WelraNia.UI.MainForm.Forms.MainForm)m_oMainForm).Initialize();
            ((Form)m_oMainForm).FormClosed += Form_FormClosed;
            // The main form is created and initialized before the splash appears, so its set-up
            // time is not hidden behind the splash.
            m_nFormCount++;

            try
            {
                // initiallyOwned is true, so this thread holds the mutex under AppID. If creation
                // throws, m_oMutex stays null and the app runs without holding the name.
                m_oMutex = new Mutex(true, scanConsoleResources.AppID);
            }
            catch (Exception)
            {
            }

            // Bring the splash form up, and show the main
            m_oTimer = new System.Timers.Timer(500);
            // The timer is created disabled. It is enabled only in Form_FormClosed after the main
            // form is shown. Elapsed runs on the main form's thread.
            m_oTimer.SynchronizingObject = m_oMainForm;
            m_oTimer.Elapsed += Timer_Elapsed;
            m_oSplashForm.Show();
            // TopMost keeps the splash above other windows while it is visible.
            m_oSplashForm.TopLevel = true;
            m_oSplashForm.TopMost = true;
            m_oSplashForm.BringToFront();
            // Processes pending messages so the splash paints now, before Application.Run starts
            // the message loop.
            Application.DoEvents();
            ((Form)m_oMainForm).WindowState = VscApplicationSettings.GetInstance().WindowState;
            // As MainForm, ApplicationContext's default handling also ends the message loop when
            // this form closes.
            MainForm = m_oMainForm;
        }

        /// <summary>
        /// Event in order to get the main app form on top of the stack,
        /// we do this by still setting it to be topmost, 
        /// focusing it then setting it back to no topmost so it can then be 
        /// put behind any new windows that come up later... hopefully.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling the timer first makes it fire only once for each enable.
            m_oTimer.Enabled = false;
            if (m_oMainForm != null)
            {
                // Setting TopMost on and then off raises the form once without pinning it above
                // windows opened later.
                m_oMainForm.TopLevel = true;
                m_oMainForm.TopMost = true;
                m_oMainForm.BringToFront();
                m_oMainForm.Focus();
                m_oMainForm.TopMost = false;
            }
        }

        /// <summary>
        /// Tells the forms apart by type. A RibbonForm is the main form, and any other Form is the
        /// splash.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is DevExpress.XtraBars.Ribbon.RibbonForm)
            {
                if (m_oMainForm != null)
                {
                    m_oMainForm.FormClosed -= Form_FormClosed;
                }
                    // Nulling the main form also stops a later splash close from showing it or
                    // starting the timer.
                    m_oMainForm = null;
            }
            else if (sender is Form)
            {
                if (m_oSplashForm != null)
                {
                    m_oSplashForm.FormClosed -= Form_FormClosed;
                }

                m_oSplashForm = null;

                // When the SplashScreen closes, delay the Main so it doesnt jump
                // around too much.
                if (m_oMainForm != null)
                {
                    // The main form first appears here, after the splash closes, and the timer
                    // then raises it 500 ms later.
                    m_oMainForm.Show();
                    m_oTimer.Enabled = true;
                }
            }

            // The first close takes the count from 2 to 1, and the second close takes it from 1 to
            // 0, which runs the clean-up below.
            m_nFormCount--;

            // Exit when all forms are closed
            if (m_nFormCount == 0)
            {
                // Only dispose of the Mutex object after the main form is closed.
                if (m_oMutex != null)
                {
                    // Call Dispose method in using statement
                    // so we do not have to check if the object is null.
                    using (m_oMutex)
                    { }
                }

                // Call Dispose method in using statement
                // so we do not have to check if the object is null.
                using (m_oTimer)
                {
                    // The timer is disabled and unhooked before the using block disposes it, so a
                    // pending tick cannot reach a form that is closing.
                    m_oTimer.Enabled = false;

                    m_oTimer.Elapsed -= Timer_Elapsed;
                }
                // if a quit has occurred because all the forms are closed then exit the thread
                this.ExitThread();
            }
        }
    }
}
