/*
 * Defines the installation kinds, with fixed integer values zero through two for the first
 * three. The administration console's panels and the repository client share this one enum.
 */
namespace WelraNia.Administration.Console
{
    public enum InstallationType
    {
        Server = 0,
        Workstation = 1,
        Standalone = 2,
        Service,
        Distribution
    };
}
