/*
 * Runs SAService either as a Windows service or, when the first argument is exactly "-debug",
 * interactively: DebugStart, then a FormDebug window, then DebugStop.
 */
using System.ServiceProcess;
using System;
using System.Windows.Forms;
using System.Configuration.Install;

namespace Galtarix.SAL.Server
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the service.
        /// </summary>
        private static void Main(string[] args)
        {
            bool bDebug = false;

            // The check is case-sensitive, and DebugStart receives the full args array, "-debug"
            // included.
            if (args.Length > 0 && args[0].Equals("-debug"))
            {
                bDebug = true;
            }

            // Debug Run
            if (bDebug)
            {
                SAService myService = new SAService();
                try
                {
                    myService.DebugStart(args);

                    // Blocks until the debug form closes; the service stays started meanwhile.
                    Application.Run(new FormDebug());
                }
                catch (Exception e)
                {
                    MessageBox.Show(SAServiceResource.ERR_CouldNotStartService + e.Message);
                }
                finally
                {
                    // Runs even if DebugStart threw.
                    myService.DebugStop();
                }
            }
            else
            {
                // Run as a service
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] 
                { 
                    new SAService() 
                };

                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
