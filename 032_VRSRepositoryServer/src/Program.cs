/*
 * Chooses between running under the service control manager and a windowed debug mode. With -debug
 * as the first argument, one VRSWinService is started directly with a FormDebug window and stopped
 * when the window closes. Otherwise a new instance is handed to ServiceBase.Run.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;

namespace VRSRepositoryServer
{
    internal class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Default to running as a service
            bool formDebug = false;

            // If the application is start up with -debug command line argument, it runs
            // as a form instead of the default service mode
            if (args.Length > 0)
            {
                // Only the first argument is checked, and the comparison is exact and
                // case-sensitive, so "-Debug" or a later "-debug" still runs in service mode.
                if (args[0] == "-debug")
                    formDebug = true;
            }

            // Run in forms debug mode?

            if (formDebug)
            {

                // Created outside the try so the finally block can stop it whether startup threw
                // or the form was closed normally.
                VRSWinService wk = new VRSWinService();
                // Start the service, intialising the debug form as well

                try
                {
                    FormDebug form = new FormDebug();
                    
                    wk.DebugStart(args, form);

                    // Run the debug form. Closing form causes windows service to stop
                    Application.Run(form);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to start service: " + ex.Message);
                }
                finally
                {
                    wk.DebugStop();
                }
            }
            else
            {
                // Run in default mode - as a windows service
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] 
                { 
                    new VRSWinService() 
                };
                // Blocks until the service control manager stops the service, and only works when
                // the process was started by it.
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
