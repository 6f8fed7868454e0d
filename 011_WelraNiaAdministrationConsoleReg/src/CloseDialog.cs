/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace WelraNia.Administration.Console.Registration
{
    public delegate void CloseDialog();
}
