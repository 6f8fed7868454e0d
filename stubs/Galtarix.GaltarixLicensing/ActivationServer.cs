/*
 * Stand-in for the activation web service proxy of the licensing library
 * (KLC.com.galtarix.activate). No activation server can be reached from here: every activation,
 * deactivation, e-mail validation and registration request fails with "no server connection".
 */
namespace Galtarix.GaltarixLicensing.KLC.com.galtarix.activate
{
    public enum LicError
    {
        ERROR_NONE = 0,
        ERROR_NO_SERVER_CONNECTION,
        ERROR_LICENSE_IN_USE,
        NoError = ERROR_NONE,
        NotWithinCommLimits = ERROR_NO_SERVER_CONNECTION
    }

    public class VRSActivationServerInterface
    {
        private const string c_NoConnection = "The activation server cannot be reached.";

        public LicError ActivateLicense(string userName, string email, string company, string partNumber, string serialNumber, string productCode,
                                        string machineID, string vrsVersion, string scanner, string oemName, out string licenseCode, out string serverMessage)
        {
            licenseCode = string.Empty;
            serverMessage = c_NoConnection;
            return LicError.ERROR_NO_SERVER_CONNECTION;
        }

        public LicError DectivateLicense(string serialNumber, string deactivationCode, string oemName, out string serverMessage)
        {
            serverMessage = c_NoConnection;
            return LicError.ERROR_NO_SERVER_CONNECTION;
        }

        public LicError ValidateEmail(string serialNumber, string email, string productCode, out string validated, out string serverMessage)
        {
            validated = string.Empty;
            serverMessage = c_NoConnection;
            return LicError.ERROR_NO_SERVER_CONNECTION;
        }

        public LicError ResetIsValidEmail(string serialNumber, string email, out string serverMessage)
        {
            serverMessage = c_NoConnection;
            return LicError.ERROR_NO_SERVER_CONNECTION;
        }

        public LicError RegisterVrsOem(string userName, string company, string email, string oemName, string vrsVersion, string scanner, string machineID,
                                       string locale, out string registrationString, out string registrationCode, out string urlResponse)
        {
            registrationString = string.Empty;
            registrationCode = string.Empty;
            urlResponse = c_NoConnection;
            return LicError.NotWithinCommLimits;
        }
    }
}
