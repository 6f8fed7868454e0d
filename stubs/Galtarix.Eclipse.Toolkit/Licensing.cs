/*
 * Stand-in for the toolkit's licence manager (Galtarix.Eclipse.Toolkit.Licensing), which an
 * installer calls through LicenseCheck (035). No licensing library is installed here: it grants
 * no registry permissions and removes no licence check, changes nothing in the registry, and both
 * calls return its refusal code, 1.
 */
namespace Galtarix.Eclipse.Toolkit.Licensing
{
    public static class GaltarixLicenseManager
    {
        private const int NotLicensed = 1;

        public static int InstallGrantRegistryPermissions(string productId, string key)
        {
            return NotLicensed;
        }

        public static int UninstallLicenseCheck(string productId, string value)
        {
            return NotLicensed;
        }
    }
}
