/*
 * Checks for exactly four arguments with flags in fixed positions, passes the second and fourth
 * values to the licensing library, and returns the library's result as the exit code.
 */
using Galtarix.Eclipse.Toolkit.Licensing;

namespace LicenseCheck
{
    class Program
    {
        static int Main(string[] args)
        {
            // Make sure user registry permissions for passed in Product ID
            // 3 - Invalid Command Line Parameters
            if (args.Length == 4 && args[0] == "/g" && args[2] == "/k")
            {
                return GaltarixLicenseManager.InstallGrantRegistryPermissions(args[1], args[3]);
            }
            // Uninstall the license check for the passed in Product ID
            // 3 - Invalid Command Line Parameters
            else if (args.Length == 4 && args[0] == "/g" && args[2] == "/n")
            {
                // Both commands start with /g, so the third argument alone selects uninstalling
                // over granting.
                return GaltarixLicenseManager.UninstallLicenseCheck(args[1], args[3]);
            }
            // Any other argument count or flag order, including no arguments, ends here.
            return 3;
        }
    }
}
