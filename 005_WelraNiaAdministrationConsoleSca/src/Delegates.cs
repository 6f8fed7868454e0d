using System;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    /// <summary>
    /// Ans function CloseDialog has no parameters and no return
    /// </summary>
    public delegate void CloseDialog();
    /// <summary>
    /// ShowHelp function has the child window as the only argument and no return.
    /// </summary>
    /// <param name="childWindow">string</param>
    public delegate void ShowHelp(string childWindow);
}
