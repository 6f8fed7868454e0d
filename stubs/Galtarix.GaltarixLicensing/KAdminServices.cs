/*
 * Stand-in for the licensing library's administration services (KLC). No licensing library is
 * installed here, so it reports no version of its own; callers fall back to the product
 * configuration.
 */
namespace Galtarix.GaltarixLicensing.KLC
{
    public static class KAdminServices
    {
        public static string GetVersionInfo()
        {
            return string.Empty;
        }
    }
}
