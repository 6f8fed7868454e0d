/*
 * Stand-in for the licensing library's administration services (KLC). No licensing library is
 * installed here: it holds no licence, no grace period and no product level, knows no product,
 * licence or deactivation code, accepts no licence code and validates no old licence. It keeps
 * what the panels store (user and product identification, machine ID, OEM name, registration,
 * EULA and reminder flags) for the life of the process, and writes the activation and
 * deactivation request files. It reports no version of its own; callers fall back to the
 * product configuration.
 */
using System;
using System.IO;

namespace Galtarix.GaltarixLicensing.KLC
{
    public enum LicenseLevel
    {
        Invalid = -1,
        Unknown = 0,
        Standard,
        Plus,
        Desktop,
        Workgroup,
        Production,
        RecoStar,
        Cardi
    }

    public enum OEMState
    {
        VRS
    }

    public static class KAdminServices
    {
        private static string s_UserName = string.Empty, s_Company = string.Empty, s_Email = string.Empty;
        private static string s_PartNumber = string.Empty, s_SerialNumber = string.Empty, s_ProductCode = string.Empty;
        private static string s_MachineID = string.Empty, s_OEMName = string.Empty;
        private static string s_RegistrationName = string.Empty, s_RegistrationCode = string.Empty;
        private static bool s_CorporateRegistration, s_Registered, s_RegistrationSkipped, s_EULAAccepted, s_NotifiedGraceExpired;

        public static string GetVersionInfo()
        {
            return string.Empty;
        }

        public static bool ValidLicenseExists() { return false; }

        public static bool InGracePeriod() { return false; }

        public static int GetGraceDaysLeft() { return 0; }

        public static LicenseLevel GetProductLevel() { return LicenseLevel.Unknown; }

        public static string GetLicenseCode() { return string.Empty; }

        /// <summary>No licence code is valid without the licensing library.</summary>
        public static bool SetLicenseCode(string licenseCode) { return false; }

        /// <summary>No product code can be derived without the licensing library.</summary>
        public static string GetProductCode(string partNumber, string serialNumber) { return string.Empty; }

        public static string GetDeactivationCode(string licenseCode) { return string.Empty; }

        public static bool ValidateOldLicense(string partNumber, string serialNumber, string productCode, string machineID, string licenseCode) { return false; }

        /// <summary>There is no licence to remove.</summary>
        public static void DeactivateLicense() { }

        public static bool ActivateReminderNeeded() { return false; }

        public static void SetActivateReminder(bool remind, int days) { }

        public static bool GetNotifiedGraceExpired() { return s_NotifiedGraceExpired; }

        public static void SetNotifiedGraceExpired(bool notified) { s_NotifiedGraceExpired = notified; }

        public static void SetUpgradeLevel(LicenseLevel level) { }

        /// <summary>The market letter of a part number (its fourth character): D, W or P.</summary>
        public static LicenseLevel GetPartNumLevel(string partNumber)
        {
            switch (partNumber != null && partNumber.Length > 3 ? partNumber[3] : ' ')
            {
                case 'D': return LicenseLevel.Desktop;
                case 'W': return LicenseLevel.Workgroup;
                case 'P': return LicenseLevel.Production;
                default: return LicenseLevel.Invalid;
            }
        }

        public static string GetOEMName() { return s_OEMName; }

        public static void SetOEMName(string oemName) { s_OEMName = oemName ?? string.Empty; }

        public static OEMState GetOEMState() { return OEMState.VRS; }

        public static string GetMachineID() { return s_MachineID; }

        public static void SetMachineID(string machineID) { s_MachineID = machineID ?? string.Empty; }

        public static void GetUserIdent(out string userName, out string company, out string email, out bool serialCorrect)
        {
            userName = s_UserName;
            company = s_Company;
            email = s_Email;
            serialCorrect = false;
        }

        public static void SetUserIdent(string userName, string company, string email, bool serialCorrect)
        {
            s_UserName = userName;
            s_Company = company;
            s_Email = email;
        }

        public static void GetProductIdent(out string partNumber, out string serialNumber, out string productCode)
        {
            partNumber = s_PartNumber;
            serialNumber = s_SerialNumber;
            productCode = s_ProductCode;
        }

        public static void SetProductIdent(string partNumber, string serialNumber, string productCode)
        {
            s_PartNumber = partNumber;
            s_SerialNumber = serialNumber;
            s_ProductCode = productCode;
        }

        public static bool GetRegistered() { return s_Registered; }

        public static void SetRegistered(bool registered) { s_Registered = registered; }

        /// <summary>Returns the registration grace days left: none.</summary>
        public static int GetRegistrationState(out string registrationName, out string registrationCode, out bool corporateRegistration)
        {
            registrationName = s_RegistrationName;
            registrationCode = s_RegistrationCode;
            corporateRegistration = s_CorporateRegistration;
            return 0;
        }

        public static void SetRegistration(string registrationName, string registrationCode, bool corporateRegistration)
        {
            s_RegistrationName = registrationName;
            s_RegistrationCode = registrationCode;
            s_CorporateRegistration = corporateRegistration;
        }

        public static void SkipRegistration() { s_RegistrationSkipped = true; }

        public static bool IsEULAAccepted() { return s_EULAAccepted; }

        public static void EULAAccepted() { s_EULAAccepted = true; }

        /// <summary>Writes the activation request: the identification the panels stored.</summary>
        public static void GenerateActivateFile(string fileName)
        {
            WriteRequest(fileName, "Activate");
        }

        public static void GenerateDeactivateFile(string fileName)
        {
            WriteRequest(fileName, "Deactivate");
        }

        private static void WriteRequest(string fileName, string request)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            File.WriteAllLines(fileName, new[]
            {
                "[" + request + "]",
                "UserName=" + s_UserName, "CompanyName=" + s_Company, "Email=" + s_Email,
                "PartNumber=" + s_PartNumber, "SerialNumber=" + s_SerialNumber, "ProductCode=" + s_ProductCode,
                "MachineID=" + s_MachineID, "OEMName=" + s_OEMName
            });
        }
    }
}
