using System;
using System.IO;
using Galtarix.GaltarixLicensing.KLC;
using WelraNia.Administration.Console.Licensing;
using WelraNia.Administration.Console.Registration;
using WelraNia.Administration.Console.Tools;
using WelraNia.Administration.Console.VRSRepository;
using WelraNia.Common.UserSettings;
using WelraNia.UI.Common.Utilities;
using LogManager = WelraNia.UI.Common.Utilities.LogManager;

namespace WelraNia.Administration.Console
{
    /// <summary>
    /// Runs the Administration Console for the caller's startup options: a command-line mode's panel
    /// call, or the console window over the caller's window.
    /// </summary>
    public class VACInvoker
    {
        private static VACInvoker s_instance;

        public static VACInvoker GetInstance()
        {
            return s_instance ?? (s_instance = new VACInvoker());
        }

        /// <summary>
        /// Returns the result of the mode's panel call (0 when it succeeded), or 0 once the window
        /// closes.
        /// </summary>
        public int Run(AppStartupOptions options)
        {
            InitializeLog();
            // Windows starts the programs the panels name (the device health agent) from the
            // console's folder; Mono looks for them on the PATH.
            Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            if (options.Deactivate)
            {
                using (var licensing = new UserControlLicensing())
                {
                    return licensing.DeactivateNow();
                }
            }
            if (options.ToggleDemoMode)
            {
                using (var licensing = new UserControlLicensing())
                {
                    return licensing.ToggleDemoMode();
                }
            }
            if (options.Register && options.Source == StartupSource.Installer)
            {
                using (var registration = new UserControlRegistration())
                {
                    return registration.RegisterCorporateCode(options.RegName, options.RegCode, LicenseMgr.getInstance());
                }
            }

            VRSRepositoryServiceProxy.CreateInstance().Initialize(Utilities.GetInstallationType());
            try
            {
                using (var console = new AdminConsoleForm(options))
                {
                    console.ShowDialog(options.ParentWindow);
                    return console.Result;
                }
            }
            finally
            {
                VRSRepositoryServiceProxy.GetInstance().Terminate();
            }
        }

        /// <summary>The console logs to the folder of its settings, or to the product's data folder.</summary>
        private static void InitializeLog()
        {
            LogManager log = LogManager.GetInstance();
            if (string.IsNullOrEmpty(log.LogFullFileName))
            {
                string folder = AdminConfig.Load().LogFilePath;
                log.Initialize(Commons.c_VRS_VAC, string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? Commons.VRSDataDirectory : folder, LogLevel.Application);
            }
        }
    }
}
