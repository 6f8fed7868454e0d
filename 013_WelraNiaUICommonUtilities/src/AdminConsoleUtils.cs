/*
 * Holds the admin console's shared constants and one helper that makes a scanner name usable as a
 * file name. The constants cover registry and settings key names, file and folder names, process
 * names, level letters, licence field names and the command-line switch words. AppStartupOptions
 * compares each parsed argument against these switch words.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace WelraNia.UI.Common.Utilities
{
    public static class AdminConsoleUtils
    {
        /// <summary>
        /// Win32 shell import: the caller passes a StringBuilder that the function fills with the
        /// requested folder path, and the int returned is the call's status code; CharSet.Auto
        /// selects the Unicode or ANSI entry point at run time.
        /// </summary>
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        internal static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

        /// <summary>
        /// A decimal billion (10^9), not the binary 2^30 = 1073741824.
        /// </summary>
        public const int c_Gigabyte = 1000000000;
        /// <summary>
        /// Two line feeds only, with no carriage returns.
        /// </summary>
        public const string c_TwoLines = "\n\n";
        public const string c_HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE";
        public const string c_Product_Code = "Product Code";
        public const string c_ApplicationPath = "ApplicationPath";
        public const string c_Default = "Default";
        public const string c_FileAccessTimeout = "FileAccessTimeout";
        public const string c_ProgramFilesX86 = "ProgramFiles(x86)";

        public const string c_Windows = "Windows";
        public const string c_SetScanIni = "SetScan.ini";
        public const string c_BinProfiles = @"bin\Profiles";

        public const string c_System = "System";
        public const string c_Idle = "Idle";                // Used with Windows 2k, XP, and 2003
        public const string c_IdleVista = "System Idle Process";    // Used with Windows Vista or later

        public const string c_devenv = "devenv";

        /// <summary>
        /// Single-letter level codes kept as strings rather than chars.
        /// </summary>
        public const string c_LevelDesktop = "D";
        public const string c_LevelWorkgroup = "W";
        public const string c_LevelProduction = "P";

        public const string c_UserName = "UserName";
        public const string c_CompanyName = "CompanyName";
        public const string c_Email = "Email";
        public const string c_PartNumber = "PartNumber";
        public const string c_SerialNumber = "SerialNumber";
        public const string c_ProductCode = "ProductCode";
        public const string c_LicenseCode = "LicenseCode";
        public const string c_DeactivationCode = "DeactivationCode";

        /// <summary>
        /// AppStartupOptions splits the argument on '/' and '-' and compares ignoring case, so
        /// "/Activate", "-activate" and "ACTIVATE" all match this value.
        /// </summary>
        public const string c_clpActivate = "activate";
        public const string c_clpDeactivate = "deactivate";
        public const string c_clpScanner = "scanner";
        public const string c_clpAdmin = "admin";
        public const string c_clpToggleDemo = "toggledemomode";
        public const string c_clpRegister = "register";
        public const string c_clpCapture10 = "kc10";                // Used by Capture 10.x for configuring their own scanners.
        public const string c_clpAddScanner = "addscanner";         // Used by KCScanAdmin for configuring their own scanners.

        #region Public Functions

        /// <summary>
        /// Every '/' becomes '%', e.g. "Model/A" gives "Model%A"; a null name throws
        /// NullReferenceException.
        /// </summary>
        public static string ScannerNameToFileName(string scannerName)
        {
            return scannerName.Replace('/', '%');
        }
        #endregion
    }
}
