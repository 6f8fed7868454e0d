/*
 * Builds the startup options from the full command-line argument list and returns the invoker's
 * result as the process exit code.
 */
using System;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console
{
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            return VACInvoker.GetInstance().Run(new AppStartupOptions(Environment.GetCommandLineArgs()));
        }
    }
}
