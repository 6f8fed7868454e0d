/*
 * Parses the calling application's command-line arguments into the shared FscApplicationSettings
 * singleton, picks the allowed output formats, default output type and compression, saves the
 * settings and prepares working folders before the message loop starts. Main depends on a fixed
 * order: Initialize loads settings and sets up logging and crash handlers, VerifySingleInstance
 * then looks for the named mutex that FastScanUIAppContext creates, and the UI context is built
 * only after the settings are saved. Unhandled exceptions go through HandleUnknownException, which
 * shows an error, logs the whole inner-exception chain and removes the images working folder.
 */
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using WelraNia.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WelraNia.FSC.Shared;
using WelraNia.UI.Common.OEMBase;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.MainForm.Forms;
using Galtarix.Vrs.Ocr;
using Galtarix.Eclipse.Toolkit.Storage;

namespace WelraNia.UI.FastScanApplication
{
    static class Program
    {
        // resources
        static FastScanConsoleResources m_oAppResources;

        // log manager.
        static LogManager m_oLogManager;

        //FSC application settings
        static FscApplicationSettings m_oApplicationSettings;
        /// <summary>
        /// Held from the single-instance check until the process ends.
        /// </summary>
        static FileStream s_oInstanceLock;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Commons.SetVrsLanguage();
            // The resources must be assigned before Initialize, which reads ApplicationName from
            // them, and before VerifySingleInstance, which reads AppID.
            m_oAppResources = FastScanConsoleResources.GetInstance();

            // Initialize must come before the log call below and the single-instance check,
            // because it creates m_oLogManager and loads m_oApplicationSettings; the argument
            // switch then overwrites values on that same loaded singleton.
            Initialize();

            m_oLogManager.Log(AppDomain.CurrentDomain, "Application started", LogLevel.Normal);

            // The error names the application, and Main returns before any setting is changed or
            // saved.
            if (!VerifySingleInstance())
            {
                MsgBox.ShowError(string.Format(m_oAppResources.Error_Startup_AnotherInstanceRunning, m_oAppResources.ApplicationName),
                                 m_oAppResources.ApplicationName);
                return;
            }

            // Only two argument counts are accepted: three (profile id, output folder, app type)
            // or six (profile id, output folder, default file name, format list, app type in
            // positions 0 to 4). Any other count, including none, returns silently at the default
            // branch with nothing saved.
            int iArg4 = 0;
            switch (args.Length)
            {
                // A non-numeric profile id or app type makes Convert.ToInt32 throw
                // FormatException, which escapes Main and reaches
                // CurrentDomain_UnhandledException, registered in Initialize.
                case 3:
                    //Set settings for VRSBatchReader adhoc profile Id from first command-line argument.
                    m_oApplicationSettings.AdhocProfile = Convert.ToInt32(args[0]);
                    m_oApplicationSettings.OutputScannedImagePath = args[1];
                    iArg4 =Convert.ToInt32( args[2]);

                    // Any integer is cast without a range check; this form never reads a format
                    // argument, so it always gets the full ten-entry list below with Jpeg as the
                    // default.
                    m_oApplicationSettings.ScanOutputAppType = ((FastScanOutputAppType)iArg4);
                    // FileTypes is cleared first because LoadSettings may already have filled it
                    // from the saved settings; without Clear the new entries would be appended
                    // after the old ones.
                    m_oApplicationSettings.FileTypes.Clear();
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Jpeg, CompressionFormat.CCOMP_JPEG_USERDEFINED, true));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Text, CompressionFormat.CCOMP_NONE, false));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdfa, CompressionFormat.CCOMP_NONE, false));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Windows_Bitmap, CompressionFormat.CCOMP_NONE, false));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdf, CompressionFormat.CCOMP_NONE, false));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Tiff, CompressionFormat.CCOMP_NONE, true));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Tiff_Group4, CompressionFormat.CCOMP_NONE, true));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Xps, CompressionFormat.CCOMP_NONE, true));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.XPdf, CompressionFormat.CCOMP_NONE, true));
                    m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.XPdfa, CompressionFormat.CCOMP_NONE, true));
                    m_oApplicationSettings.OutputFileType = OutputType.Jpeg;
                    break;

                case 6:
                    //Set settings for VRSBatchReader adhoc profile Id from first command-line argument.
                    m_oApplicationSettings.AdhocProfile = Convert.ToInt32(args[0]);
                    m_oApplicationSettings.OutputScannedImagePath = args[1];
                    m_oApplicationSettings.DefaultOutputScannedImageName = args[2];

                    // Example: "TIF;PDF" is lower-cased to "tif;pdf", split into tif and pdf, and
                    // only the first mapped type is assigned. Separators are ';', ',' and '.', so
                    // ".pdf" yields just pdf.
                    OutputType[] eArgTypes = GetOutputTypes(Convert.ToString(args[3]).ToLower());
                    if ((eArgTypes != null) && (eArgTypes.Length > 0))
                    {
                        m_oApplicationSettings.OutputFileType = eArgTypes[0];
                    }
                    else
                    {
                        // Reached only when the argument is empty or made only of separators such
                        // as ";;", because GetOutputTypes then returns an empty array; the whole
                        // string is then mapped directly.
                        m_oApplicationSettings.OutputFileType = UtilityHelper.GetOutputType(Convert.ToString(args[3]).ToLower());
                    }

                    iArg4 = Convert.ToInt32(args[4]);

                    m_oApplicationSettings.ScanOutputAppType = ((FastScanOutputAppType)iArg4);

                    // The three PDF-oriented app types each get Pdf as the default plus one extra
                    // format (XPdfa, XPdf or Xps respectively). Any other value, including one
                    // outside the enum, gets the same ten-entry list as the three-argument form,
                    // with the caller's format as the default (added to the list when it is not in
                    // it, as png for the Office add-in), or Jpeg when the caller names none.
                    if (m_oApplicationSettings.ScanOutputAppType == WelraNia.FSC.Shared.FastScanOutputAppType.DocumentConversion)
                    {
                        m_oApplicationSettings.OutputFileType = OutputType.Pdf;
                        m_oApplicationSettings.FileTypes.Clear();

                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdf, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.XPdfa, CompressionFormat.CCOMP_NONE, true));
                    }
                    else if (m_oApplicationSettings.ScanOutputAppType == FastScanOutputAppType.VRSPdfFormsFiller)
                    {
                        m_oApplicationSettings.OutputFileType = OutputType.Pdf;
                        m_oApplicationSettings.FileTypes.Clear();

                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdf, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.XPdf, CompressionFormat.CCOMP_NONE, true));               
                    }
                    else if (m_oApplicationSettings.ScanOutputAppType == FastScanOutputAppType.VRSPdfConverter)
                    {
                        m_oApplicationSettings.OutputFileType = OutputType.Pdf;
                        m_oApplicationSettings.FileTypes.Clear();

                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdf, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Xps, CompressionFormat.CCOMP_NONE, true));
                    }
                    else
                    {
                        if (m_oApplicationSettings.OutputFileType == OutputType.eUNKNOWN)
                        {
                            m_oApplicationSettings.OutputFileType = OutputType.Jpeg;
                        }
                        m_oApplicationSettings.FileTypes.Clear();

                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Jpeg, CompressionFormat.CCOMP_JPEG_USERDEFINED, true));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Text, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdfa, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Windows_Bitmap, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Pdf, CompressionFormat.CCOMP_NONE, false));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Tiff, CompressionFormat.CCOMP_NONE, true));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Tiff_Group4, CompressionFormat.CCOMP_NONE, true));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.Xps, CompressionFormat.CCOMP_NONE, true));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.XPdf, CompressionFormat.CCOMP_NONE, true));
                        m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(OutputType.XPdfa, CompressionFormat.CCOMP_NONE, true));
                        if (!m_oApplicationSettings.FileTypes.Exists(f => f.FileType == m_oApplicationSettings.OutputFileType))
                        {
                            m_oApplicationSettings.FileTypes.Add(new FileTypeInformation(m_oApplicationSettings.OutputFileType, CompressionFormat.CCOMP_NONE, false));
                        }
                    }
                    break;

                default:
                    return;
            }

            // Compression follows the final OutputFileType: Jpeg gets CCOMP_JPEG_USERDEFINED, Tiff
            // and Tiff_Group4 both get CCOMP_TIFF_G4, and everything else gets CCOMP_NONE.
            // Example: VRSPdfConverter forces Pdf, so compression ends as CCOMP_NONE.
            if (m_oApplicationSettings.OutputFileType == OutputType.Jpeg)
            {
                m_oApplicationSettings.OutputFileCompression = CompressionFormat.CCOMP_JPEG_USERDEFINED;
            }
            else if (
                (m_oApplicationSettings.OutputFileType == OutputType.Tiff) ||
                (m_oApplicationSettings.OutputFileType == OutputType.Tiff_Group4)
                )
            {
                m_oApplicationSettings.OutputFileCompression = CompressionFormat.CCOMP_TIFF_G4;
            }
            else
            {
                m_oApplicationSettings.OutputFileCompression = CompressionFormat.CCOMP_NONE;
            }

            // Saving happens before the folders are created, so a failure creating a folder still
            // leaves the parsed values persisted.
            m_oApplicationSettings.SaveSettings();
            InitializeApplicationFolders();

            // Skin and ribbon settings must be in place before FastScanUIAppContext constructs the
            // splash and main forms, which happens while the Application.Run argument is
            // evaluated.
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultRibbonStyle = DefaultRibbonControlStyle.OfficeUniversal;
            DevExpress.UserSkins.BonusSkins.Register();
            SkinManager.EnableFormSkins();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Blocks until the context calls ExitThread; the OCR engine and both forms are created
            // in the context's constructor before the loop starts.
            Application.Run(new FastScanUIAppContext(m_oAppResources));

            // Logged only when Application.Run returns normally; a crash is logged through
            // HandleUnknownException instead.
            m_oLogManager.Log(AppDomain.CurrentDomain, "Application stopped", LogLevel.Normal);
        }

        /// <summary>
        /// Returns an empty array, never null, for a null or empty argument. Each non-empty token
        /// is mapped through UtilityHelper.GetOutputType in input order, and duplicates are kept.
        /// </summary>
        private static OutputType[] GetOutputTypes(string strArgument)
        {
            List<OutputType> oTypes = new List<OutputType>();

            if (!string.IsNullOrEmpty(strArgument))
            {
                string[] strTypes = strArgument.Split(";,.".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                foreach (string strType in strTypes)
                {
                    oTypes.Add(UtilityHelper.GetOutputType(strType));
                }
            }
            return oTypes.ToArray();
        }

        /// <summary>
        /// Settings are loaded before the log manager is initialized because the log location comes
        /// from ApplicationDataPath; the exception handlers are attached before any form exists.
        /// </summary>
        private static void Initialize()
        {
            // Display message box on error
            MsgBox.Initialize(m_oAppResources.ApplicationName);

            m_oLogManager = LogManager.CreateInstance();
            m_oApplicationSettings = FscApplicationSettings.GetInstance();
            m_oApplicationSettings.LoadSettings();

            m_oLogManager.Initialize(m_oAppResources.ApplicationName,
                                     m_oApplicationSettings.ApplicationDataPath, LogLevel.Detail);

            // Application-wide switches like this and the exception mode below have to be set
            // before the first window is created, which is why Initialize runs ahead of the
            // splash.
            Application.SetCompatibleTextRenderingDefault(false);

            // Wab Thread (DMS) Exceptions instead Process Termination.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

            // Catch all Exceptions from Windows Forms
            Application.ThreadException += Application_ThreadException;
            // Catch all other Exceptions (Threads, long running processes without a UI...)
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;    
        }

        /// <summary>
        /// Creates the data folder, the images folder with its R subfolder, and the output folder
        /// when missing; Directory.CreateDirectory also builds any missing parent folders. It runs
        /// after the switch because OutputScannedImagePath comes from args[1].
        /// </summary>
        private static void InitializeApplicationFolders()
        {
            if (!Directory.Exists(m_oApplicationSettings.ApplicationDataPath))
            {
                Directory.CreateDirectory(m_oApplicationSettings.ApplicationDataPath);

            }

            if (!Directory.Exists(m_oApplicationSettings.ApplicationImagesPath))
            {
                Directory.CreateDirectory(m_oApplicationSettings.ApplicationImagesPath);
            }
            if (!Directory.Exists(m_oApplicationSettings.ApplicationImagesPath +"\\" + "R"))
            {
                Directory.CreateDirectory(m_oApplicationSettings.ApplicationImagesPath + "\\" + "R");
            }
           

            if (!Directory.Exists(m_oApplicationSettings.OutputScannedImagePath))
            {
                Directory.CreateDirectory(m_oApplicationSettings.OutputScannedImagePath);
            }
            // When CompareFolderPaths returns 0 for the output folder and the default file name,
            // every file directly in the output folder is deleted, while subfolders and their
            // contents are left. In the three-argument form, DefaultOutputScannedImageName keeps
            // whatever LoadSettings read.
            if (UtilityHelper.CompareFolderPaths(m_oApplicationSettings.OutputScannedImagePath,
                                                 m_oApplicationSettings.DefaultOutputScannedImageName, false) == 0)
            {
                // delete all the existing files in the folder
                string[] strFiles = Directory.GetFiles(m_oApplicationSettings.OutputScannedImagePath);
                if (strFiles.GetLength(0) > 0)
                {
                    foreach (string strFile in strFiles)
                    {
                        File.Delete(strFile);
                    }
                }
            }



        }

        /// <summary>
        /// Function to verify if an instance of FSC is already running.
        /// </summary>
        /// <returns>True if no other instance is running.</returns>
        private static bool VerifySingleInstance()
        {
            bool bUnAuthorizedAccess = false;
            bool bNotFoundException = false;
            Mutex oAppMutex = null;

            // FastScanUIAppContext creates the mutex named AppID as initially owned, so the first
            // copy always reaches this check before its own mutex exists.
            try
            {
                // verify if supportive mutex exists.
                oAppMutex = Mutex.OpenExisting(m_oAppResources.AppID);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                bNotFoundException = true;
            }
            catch (UnauthorizedAccessException)
            {
                bUnAuthorizedAccess = true;
            }

            // mutex does not exist in this process's view, hence no other instance is running unless
            // another holds the instance lock
            if (bNotFoundException)
            {
                return (s_oInstanceLock = InstanceLock.Take(m_oAppResources.AppID)) != null;
            }

            // mutex exists and instance is already running.
            if (oAppMutex != null)
            {
                // release the opened mutex handle
                using (oAppMutex)
                {
                }

                // Disposing closes only the handle this process just opened; the running copy
                // keeps its mutex.
                return false;
            }

            // In this fallback, any other process with the same process name counts as a running
            // copy, whatever user or session owns it.
            if (bUnAuthorizedAccess)
            {
                // An unauthorized exception occurred since this is run under multiwin right now, so to resolve 
                // this we are enumerating the processes running just to check if any other VRSFastScanUI process
                // is running
                Process oCurrentProcess = Process.GetCurrentProcess();
                Process[] processes = Process.GetProcesses(); // get all the processes running on the machine
                foreach (Process oFastScanProcess in processes)
                {
                    // A process that exits or denies access while its Id or name is read throws a
                    // SystemException and is skipped.
                    try
                    {
                        if (oFastScanProcess.Id == oCurrentProcess.Id)
                        {
                            continue;
                        }

                        if (oFastScanProcess.ProcessName.Equals(oCurrentProcess.ProcessName))
                        {
                            return false;
                        }
                    }
                    catch (SystemException) // catch the exception, if process does not exists
                    {
                        continue;
                    }
                }
            }

            // Also reached when access was denied and no other same-named process was found.
            return true;
        }

        /// <summary>
        /// Method to handle ThreadException of Application
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleUnknownException(e.Exception);
        }

        /// <summary>
        /// Method to handle UnhandledException of Application
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Non-Exception objects thrown by other languages are ignored, and nothing is shown or
            // logged for them.
            if (e.ExceptionObject is Exception)
            {
                Exception exp = (Exception)e.ExceptionObject;
                HandleUnknownException(exp);
            }
        }

        /// <summary>
        /// Method to handle System.Exception
        /// </summary>
        /// <param name="exp">Instance of System.Exception</param>
        private static void HandleUnknownException(Exception exp)
        {
            if (exp != null)
            {
                string messageboxstring = UtilityHelper.BuildMessageBasedOnRule(exp.Message);
                MsgBox.ShowError(messageboxstring, m_oAppResources.ApplicationName);
            }

            List<string> errorDetail = new List<string>();
            while (exp != null)
            {
                // Inserting at index 0 reverses the chain, so the innermost exception is logged
                // first. For example, an outer A that wraps B is written as B, the separator line,
                // then A.
                errorDetail.Insert(0, "Source: " + exp.Source + "\r\nMessage: " + exp.Message + "\r\nStack: " + exp.StackTrace);
                exp = exp.InnerException;
            }

            m_oLogManager.Log(AppDomain.CurrentDomain,
                              "Application crashed. Complete exception dump:\r\n" + String.Join("\r\n" + "===============" + "\r\n", errorDetail.ToArray()),
                              LogLevel.Critical);

            // Removes the images folder recursively after a crash, including the R subfolder
            // created at startup and everything in it.
            if (Directory.Exists(m_oApplicationSettings.ApplicationImagesPath))
            {
                Directory.Delete(m_oApplicationSettings.ApplicationImagesPath, true);
            }
        }
    }
}
