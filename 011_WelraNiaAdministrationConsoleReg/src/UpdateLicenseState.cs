/*
 * Declares a callback type that returns nothing and takes two flags: updateState and showDialogs.
 */
namespace WelraNia.Administration.Console.Registration
{
    public delegate void UpdateLicenseState(bool updateState, bool showDialogs);
}
