/*
 * Drives an external scanner from an Office add-in and hands the scanned files to an
 * application-specific subclass. The static factory picks the subclass from the type of the Office
 * application object. The constructor prepares an empty temp folder named after the ribbon ID, and
 * Dispose removes it again. VrsScan records the executable name and checks that no other instance
 * is running. It then starts the scanner, located through the registry, and blocks until it exits;
 * on exit code 0 it lists the folder and passes the files to ProcessScanedImages. Helpers copy a
 * result into the user's documents under a free name and check the copy by file size.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Galtarix.Productivity.Office.Integrations.Properties;
using System.Threading;

namespace Galtarix.Productivity.Office.Integrations
{
    public abstract class WelraNiaMsOfficeHost : IDisposable
    {
        /// <summary>
        /// Executable name without extension, used by IsOnlyProcess; VrsScan overwrites it on every
        /// call to match the chosen scan mode.
        /// </summary>
        protected string m_strProcessName = "FastScan";
        /// <summary>
        /// The three mode strings are the first command-line argument; BuildCommandLineArguments
        /// maps ColorOnly, ColorOrBlackAndWhite and BlackAndWhite to them.
        /// </summary>
        protected string m_strColorModeOnly = "1";
        protected string m_strColorOrBWMode = "2";
        protected string m_strBWModeOnly = "3";
        protected string m_strRibbonApplicationID;
        /// <summary>
        /// Shared by the constructor, BuildCommandLineArguments (as the scanner's destination),
        /// VrsScanToFiles (as the folder listed) and Dispose (which deletes it).
        /// </summary>
        protected string m_strTempWorkingDir;
        private bool m_bDisposed;
        protected WelraNiaMsOfficeHost(string strRibbonApplicationID)
        {
            m_strRibbonApplicationID = strRibbonApplicationID;

            string strPath = System.IO.Path.GetTempPath();
            m_strTempWorkingDir = System.IO.Path.Combine(strPath, m_strRibbonApplicationID);

            // Any folder left from an earlier run is removed first, because VrsScanToFiles returns
            // every file in this folder, and stale files would otherwise be reported as new scans.
            if (System.IO.Directory.Exists(m_strTempWorkingDir))
            {
                System.IO.Directory.Delete(m_strTempWorkingDir, true);
            }

            System.IO.Directory.CreateDirectory(m_strTempWorkingDir);
        }

        public static WelraNiaMsOfficeHost CreateWelraNiaMsOfficeHost(string strRibbonID, ref object oApplicationObject)
        {
            // Stays null when the object is none of the four Office application types, so callers
            // get null back.
            WelraNiaMsOfficeHost host = null;
            if (oApplicationObject is Microsoft.Office.Interop.Excel.Application)
            {
                host = new WelraNiaMsOfficeExcel(strRibbonID, ref oApplicationObject);
            }
            else if (oApplicationObject is Microsoft.Office.Interop.PowerPoint.Application)
            {
                host = new WelraNiaMsOfficePowerPoint(strRibbonID, ref oApplicationObject);
            }
            else if (oApplicationObject is Microsoft.Office.Interop.Outlook.Application)
            {
                host = new WelraNiaMsOfficeOutlook(strRibbonID, ref oApplicationObject);
            }
            else if (oApplicationObject is Microsoft.Office.Interop.Word.Application)
            {
                host = new WelraNiaMsOfficeWord(strRibbonID, ref oApplicationObject);
            }

            return host;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool bDisposing)
        {
            // Only the first call deletes the folder; later calls just set the flag again. Any
            // failure while deleting is ignored.
            if (!m_bDisposed)
            {
                try
                {
                    if (System.IO.Directory.Exists(m_strTempWorkingDir))
                    {
                        System.IO.Directory.Delete(m_strTempWorkingDir, true);
                    }
                }
                catch { }//just swallow all exception since we don not have chance to process exception
            }
            m_bDisposed = true;
        }

        public CultureInfo SetOfficeWorkingLanguage(CultureInfo cultureInfoOffice)
        {
            // The previous culture is returned so the caller can restore it later; a null argument
            // leaves the culture unchanged.
            CultureInfo cultureInfoOrg = Resources.Culture;

            if (cultureInfoOffice != null)
            {
                Resources.Culture = cultureInfoOffice;
            }

            return cultureInfoOrg;
        }

        public string[] VrsScan(VrsScanMode eScanMode, VrsScanProfile eProfile)
        {
            // Must be set before VrsScanToFiles, which passes this name to IsOnlyProcess.
            m_strProcessName = ((eScanMode == VrsScanMode.FastScan) ? "FastScan" : "VRSFastScanUI");

            // Scan.
            string[] strFiles = VrsScanToFiles(eScanMode, eProfile);

            // Process Scanned Images.
            if (strFiles.Length != 0)
            {
                // Subclasses get the full folder listing, so they may need IsImageFile to skip
                // other files.
                ProcessScanedImages(strFiles);
            }

            return strFiles;
        }

        protected string[] VrsScanToFiles(VrsScanMode eScanMode, VrsScanProfile eProfile)
        {
            int nResult = -1;
            try
            {
                // When another instance of the scanner is already running, nothing is started and
                // nResult stays -1, so an empty array is returned.
                if (IsOnlyProcess(m_strProcessName))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    nResult = DoScan(eScanMode, eProfile);
                }
            }
            catch (Exception ex)
            {
                string strTitle = Resources.ADDIN_ERROR_CAPTION;
                string strText = string.Format(Resources.ADDIN_ERROR_DETAIL, System.Environment.NewLine, ex.Message);
                MessageBox.Show(strText, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Only exit code 0 counts as success; a failed start, an exception or any other exit
            // code gives an empty array. The files come in name order, the order of the pages.
            if (nResult == 0)
            {
                string[] strFiles = Directory.GetFiles(m_strTempWorkingDir, "*.*");
                Array.Sort(strFiles, StringComparer.OrdinalIgnoreCase);
                return strFiles;
            }
            else
            {
                return new string[0];
            }
        }

        protected bool IsImageFile(String strFilePath)
        {
            //input validation
            if (String.IsNullOrEmpty(strFilePath))
            {
                return false;
            }

            // retrieve file extension
            String fileExt = Path.GetExtension(strFilePath);
            // Dots and spaces are trimmed from both sides, so ".PNG" and "png" compare equal,
            // ignoring case.
            fileExt = fileExt.Trim(". ".ToCharArray());

            // get returned by VRS FastScan
            string customerizedFileExt = GetCustomizedFileExtension();
            customerizedFileExt = customerizedFileExt.Trim(". ".ToCharArray());

            // Compare the file extension with the customized file extension.
            return String.Compare(customerizedFileExt, fileExt, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static bool IsOnlyProcess(string forceTitle)
        {
            Process[] plist = Process.GetProcessesByName(forceTitle);

            foreach (Process pHandle in plist)
            {
                // Any process with this name other than the current one makes the result false;
                // with no matches the result is true.
                if (pHandle.Id != Process.GetCurrentProcess().Id)
                {
                    return false;
                }
            }
            return true;
        }

        private string GetScanApplicationPath(VrsScanMode eScanMode)
        {
            string path = string.Empty;

            RegistryKey regKeyAppRoot = null;
            // On a 64-bit OS the key is read from the 32-bit registry view path under Wow6432Node.
            if (Environment.Is64BitOperatingSystem)
            {
                regKeyAppRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Galtarix\VirtualReScan");
            }
            else
            {
                regKeyAppRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtarix\VirtualReScan");
            }

            if (regKeyAppRoot != null)
            {
                using (regKeyAppRoot)
                {
                    object regValue = regKeyAppRoot.GetValue("InstallDirectory");
                    if (regValue != null)
                    {
                        path = regValue as string;
                    }

                    regKeyAppRoot.Close();
                }
            }

            // Without an InstallDirectory value the empty path is returned, and Process.Start in
            // DoScan then fails into its catch block.
            if(path != string.Empty)
            {
                switch(eScanMode)
                {
                    case VrsScanMode.FastScan:
                        path = Path.Combine(path, @"bin\FastScan.exe");
                        break;
                    case VrsScanMode.ScanWithPreview:
                    // Any mode other than FastScan launches the preview executable.
                    default:
                        path = Path.Combine(path, @"bin\VRSFastScanUI.exe");
                        break;
                }
            }

            return path;
        }
        
        private int DoScan(VrsScanMode eScanMode, VrsScanProfile profile)
        {
            int exitCode = -1;
            Process process;
            using (process = new Process())
            {
                try
                {
                    process.StartInfo.FileName = GetScanApplicationPath(eScanMode);
                    process.StartInfo.Arguments = BuildCommandLineArguments(profile);
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;

                    process.Start();
                    process.Refresh();
                    // Blocks the calling thread, usually the Office UI thread, until the scanner
                    // exits; the exit code decides whether files are collected.
                    process.WaitForExit();

                    exitCode = process.ExitCode;
                }
                catch (Exception ex)
                {
                    // The error is shown here and -1 is returned, so VrsScanToFiles treats it as a
                    // failed scan.
                    string strTitle = Resources.ADDIN_ERROR_CAPTION;
                    string strText = string.Format(Resources.ADDIN_ERROR_DETAIL, System.Environment.NewLine, ex.Message);
                    MessageBox.Show(strText, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return exitCode;
        }

        private string BuildCommandLineArguments(VrsScanProfile profile)
        {
            string strCommand = string.Empty;

            //command line /P [1|2|3] /D Destfolder /F Filename.ext
            switch (profile)
            {
                case VrsScanProfile.BlackAndWhite:
                    strCommand += m_strBWModeOnly;
                    break;
                case VrsScanProfile.ColorOrBlackAndWhite:
                    strCommand += m_strColorOrBWMode;
                    break;
                case VrsScanProfile.ColorOnly:
                    strCommand += m_strColorModeOnly;
                    break;
            }

            // Each text argument is quoted so that paths with spaces stay one argument. Example:
            // ColorOnly with the default name and extension gives 1 "<temp>\<ribbonID>" "Untitled"
            // "png" followed by the app ID and the LCID.
            strCommand = strCommand + " " + "\"" + m_strTempWorkingDir + "\"";
            
            // Virtual hooks let subclasses choose the file name and extension; the same extension
            // is used by IsImageFile to recognise results.
            strCommand = strCommand + " " + "\"" + GetCustomizedFileName() + "\"";

            strCommand = strCommand + " " + "\"" + GetCustomizedFileExtension() + "\"";

            int nAppId = GetAppId();

            // The LCID of the resource culture set through SetOfficeWorkingLanguage is passed on,
            // presumably so the scanner can use the same UI language.
            strCommand += string.Format(@" {0} {1}", nAppId, Resources.Culture.LCID);

            return strCommand;
        }

        /// <summary>
        /// Releases the COM wrapper of an Office object; an object that is no COM object (as under Mono,
        /// where Office's objects are managed stand-ins) has none to release.
        /// </summary>
        protected static void ReleaseComObject(object o)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(o))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
        }

        protected abstract int GetAppId();

        protected virtual string GetCustomizedFileName()
        {
            return "Untitled";
        }

        protected virtual string GetCustomizedFileExtension()
        {
            return "png";
        }

        protected abstract int ProcessScanedImages(string[] strFiles);

        protected virtual bool IsOcredDocument(String strFilePath)
        {
             return false;
        }

        protected bool CopyFileToMyDocuments(String strFilePath)
        {
            // Rejects null, missing and extension-less paths without showing a dialog.
            if (String.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath) || !Path.HasExtension(strFilePath))
            {
                return false;
            }

            // Files go to the Personal special folder, which is the user's documents folder.
            string myDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            String strFileNameWithoutExtension = Path.GetFileNameWithoutExtension(strFilePath);
            String strOCridExtension = Path.GetExtension(strFilePath); 

            string strNew = String.Format(@"{0}{1}", strFileNameWithoutExtension, strOCridExtension);

            string fname = Path.Combine(myDir, strNew);
            try
            {
                if (File.Exists(fname) == false)
                {
                    CopyFileEnsure(strFilePath, fname);
                }
                else
                {
                    // Picks the first free numbered name: if "scan.pdf" and "scan (2).pdf" exist,
                    // the copy becomes "scan (3).pdf".
                    for (int i = 2; i < Int32.MaxValue; ++i)
                    {
                        strNew = String.Format(@"{0} ({1}){2}", strFileNameWithoutExtension, i, strOCridExtension);
                        fname = Path.Combine(myDir, strNew);
                        if (!File.Exists(fname))
                        {
                            CopyFileEnsure(strFilePath, fname);
                            break;
                        }
                    }
                }

                // The result is true even if the loop ends without finding a free name; copy
                // errors fall through to the dialog and return false.
                return true;
            }
            catch (Exception ex)
            {
                string strTitle = Resources.ADDIN_ERROR_CAPTION;
                string strText = string.Format(Resources.ADDIN_ERROR_DETAIL, System.Environment.NewLine, ex.Message);
                MessageBox.Show(strText, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        protected void CopyFileEnsure(string strSrc, string strTarget)
        {
            // in some terminal service environment, document copy will take 
            // time since the network is slow.
            // so the opened documents are still in copy process,
            // will cause PowerPoint/Excel not able to open the file
            // it is a MS known issue
            long lFileSize = 0;
            long lFileSizeAfterCopy = 0;

            FileInfo ofileInfo = new System.IO.FileInfo(strSrc);

            // The source length is the target the copied file must reach before the loop ends.
            lFileSize = ofileInfo.Length;

            bool bCopyed = false;
            do
            {
                if (System.IO.File.Exists(strTarget))
                {
                    System.IO.File.Delete(strTarget);
                    // Waits after deleting so the removal can settle before the copy is retried.
                    Thread.Sleep(1000);
                }

                System.IO.File.Copy(strSrc, strTarget, true);

                // Gives a slow file system time to finish writing before the size is checked.
                Thread.Sleep(1000);

                if (System.IO.File.Exists(strTarget))
                {
                    ofileInfo = new System.IO.FileInfo(strTarget);
                    lFileSizeAfterCopy = ofileInfo.Length;

                    // Matching size is the only success test; until it matches, the target is
                    // deleted and copied again, with no limit on retries.
                    if (lFileSizeAfterCopy == lFileSize)
                    {
                        bCopyed = true;
                    }
                }

            }while (bCopyed == false);

        }
        
    }
}
