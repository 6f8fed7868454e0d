/*
 * Defines three installation kinds with fixed integer values zero through two.
 */
namespace WelraNia.UI.Common.Utilities
{
    public enum InstallationType
    {
        Server = 0,
        Workstation = 1,
        Standalone = 2
    };
}
