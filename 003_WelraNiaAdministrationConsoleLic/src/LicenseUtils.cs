using System;
using System.Text;
using System.Text.RegularExpressions;

using WelraNia.Administration.Console.Licensing.Properties;
using WelraNia.Administration.Console.Tools;

using KLC = Galtarix.GaltarixLicensing.KLC;

namespace WelraNia.Administration.Console.Licensing
{
    public static class LicenseUtils
    {
        /// <summary>
        /// Format string: "{0}.txt" with "report" gives "report.txt".
        /// </summary>
        public const string c_TextFormat = "{0}.txt";
        public const string c_InstallUtil = "VRSInstallUtil.exe";
        public const string c_RegisterDH = "-RegisterDevHealth";
        public const string c_UnregisterDH = "-UnregisterDevHealth";
        public const string c_MigrationFolder = "Galtarix\\VRS5\\MigrationInfo";
        public const string c_UpgradePartNumber = "UP";
        public const string c_UpgradeOEMPartNo = "UO";
        public const string c_BasicPartNumber = "VS";
        public const string c_AdrenalinePartNumber = "EH";
        public const string c_Version5 = "5";
        public const string c_Desktop = "D";
        public const string c_Workgroup = "W";
        public const string c_Production = "P";
        public const string c_UpgradeOEMFile = "vrs5uo.tmp";

        /// <summary>
        /// Expected part number length; the level lookup below checks only for more than four
        /// characters.
        /// </summary>
        public const int c_PartNumberLength = 12;
        public const int c_MaxScanner = 256;

        /// <summary>
        /// Feature passed to the security manager; the next three values are the license codes it
        /// can report.
        /// </summary>
        private const int eSecFeatureScanRequest = 1;

        private const int eSecFeatureScanDesktop = 2;
        private const int eSecFeatureScanWorkgroup = 4;
        private const int eSecFeatureScanProduction = 8;
        /// <summary>
        /// Single-bit flags (2, 4, 8, 16), so they can be combined with OR.
        /// </summary>
        public const int kas_eVRSStandard = 2;
        public const int kas_eVRSDesktop = 4;
        public const int kas_eVRSWorkgroup = 8;
        public const int kas_eVRSProduction = 16;

        /// <summary>
        /// Native security manager query for the current license state.
        /// </summary>
        /// <param name="eFeatureID">1 scan request.</param>
        /// <param name="bPermitted">true if scan is allowed.</param>
        /// <param name="dwLicenseFound">License value found by the security manager.</param>
        /// <returns>Zero on success.</returns>
        [System.Runtime.InteropServices.DllImport("KSecMgr.dll")]
        private static extern int SecurityManager_GetCurrentStateEx(int eFeatureID, out bool bPermitted, out int dwState,
            out int dwLicenseFound, out int dwLicenseRequired, out int hGlobalBag,
            StringBuilder szScannerMake, StringBuilder szScannerModel);

        /// <summary>
        /// See if the email address is valid.
        /// </summary>
        /// <param name="emailAddress"><see cref="string"/> address to validate.</param>
        /// <returns><see cref="bool"/>true if legal.</returns>
        public static bool ValidEmailAddress(string emailAddress)
        {
            Regex r = new Regex(@"^([0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$");
            return r.IsMatch(emailAddress);
        }

        #region PartNumberMethods

        /// <summary>
        /// Get a string version of an enum based on the current locale.
        /// 
        /// Generate a resource value Enum_Typename_EnumValueName and return that
        /// string, if it doesn't exist the resource code is wrong and must be fixed.
        /// </summary>
        /// <param name="value"><see cref="Enum"/> to lookup.</param>
        /// <returns><see cref="String"/> of the lookup value.</returns>
        public static string GetEnumString(Enum value)
        {
            // For a value Red of enum Color the key is "Enum_Color_Red".
            string resourceName = "Enum_" + value.GetType().Name + "_" + value.ToString();
            string result = Resources.ResourceManager.GetString(resourceName, Resources.Culture);

            // A missing or empty resource falls back to the raw enum name, so the caller always
            // gets non-empty text.
            if (String.IsNullOrEmpty(result))
            {
                LogManager.GetInstance().Log("Missing resource: {0}", resourceName);
                // Return then name of the enum as a convenience.
                return value.ToString();
            }

            return result;
        }

        /// <summary>
        /// Try to translate the part number into a license code.
        /// 
        /// A part number is the character string you get when you buy this product.
        /// 
        /// As part of the part number there are always ...D..., ...W... or ...P...
        /// in the 4th position.
        /// 
        /// </summary>
        /// <param name="partNumber"><see cref="String"/> to extract information from.</param>
        /// <returns><see cref="KLC.LicenseLevel"/> corresponding to the market type desktop, workgroup or production.</returns>
        public static KLC.LicenseLevel GetPartNumberLevel(string partNumber)
        {
            KLC.LicenseLevel klcLevel = KLC.LicenseLevel.Invalid;

            // Five characters or more are needed although only the fourth is read; a
            // four-character number gives Invalid, and null throws.
            if (partNumber.Length > 4)
            {
                // Zero-based index 3 is the fourth character; in "ABCD1234" it is "D", giving
                // Desktop. The match is case-sensitive.
                string market = partNumber.Substring(3, 1);

                switch (market)
                {
                    case c_Desktop:
                        klcLevel = KLC.LicenseLevel.Desktop;
                        break;

                    case c_Workgroup:
                        klcLevel = KLC.LicenseLevel.Workgroup;
                        break;

                    case c_Production:
                        klcLevel = KLC.LicenseLevel.Production;
                        break;

                    default:
                        klcLevel = KLC.LicenseLevel.Invalid;
                        break;
                }
            }

            return klcLevel;
        }

        #endregion

        /// <summary>
        /// Attempt to find the license from KSecMgr.dll which is a support DLL
        /// to the legacy scanners.
        /// </summary>
        /// <returns><see cref="KLC.LicenseLevel"/> of the license found.</returns>
        public static KLC.LicenseLevel GetSecurityManagerLicense()
        {
            int state,
                licenseFound,
                licenseRequired,
                hBag;

            bool bPermitted;

            StringBuilder scannerMake = new StringBuilder(c_MaxScanner);
            StringBuilder scannerModel = new StringBuilder(c_MaxScanner);
            KLC.LicenseLevel actualLicense = KLC.LicenseLevel.Invalid;

            // The first argument always asks about scan requests; licenseFound gives the level.
            int stateValue = SecurityManager_GetCurrentStateEx(eSecFeatureScanRequest,
                out bPermitted, out state, out licenseFound, out licenseRequired,
                out hBag, scannerMake, scannerModel);

            // A nonzero result or a scan that is not permitted falls through to Invalid.
            if (stateValue == 0)
            {
                if (bPermitted == true)
                {
                    // Only an exact single code maps; a combined value such as 6 returns Invalid.
                    switch (licenseFound)
                    {
                        case eSecFeatureScanDesktop:
                            return KLC.LicenseLevel.Desktop;

                        case eSecFeatureScanWorkgroup:
                            return KLC.LicenseLevel.Workgroup;

                        case eSecFeatureScanProduction:
                            return KLC.LicenseLevel.Production;

                        default:
                            return KLC.LicenseLevel.Invalid;
                    }
                }
            }

            return actualLicense;
        }

    }
}
