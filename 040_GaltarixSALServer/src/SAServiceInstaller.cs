using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;
using System;
using System.Collections;


namespace Galtarix.SAL.Server
{
    [RunInstaller(true)]
    public class SAServiceInstaller : Installer
    {
        public SAServiceInstaller()
        {
            using (ServiceProcessInstaller processInstaller = new ServiceProcessInstaller())
            using (ServiceInstaller serviceInstaller = new ServiceInstaller())
            {
                // Set up to run under the System Service
                processInstaller.Account = ServiceAccount.LocalSystem;

                // Setup how our service is to be started
                serviceInstaller.StartType = ServiceStartMode.Automatic;

                // Internal name for our service
                serviceInstaller.ServiceName = "KSALicenseService";

                // This is the string that appears in the Service/Control Panel
                serviceInstaller.DisplayName = SAServiceResource.ServiceDisplayName;

                // Description for our service in the Service/Control Panel
                serviceInstaller.Description = SAServiceResource.ServiceDesc;

                // Add installers to collection
                this.Installers.Add(processInstaller);
                this.Installers.Add(serviceInstaller);
            }
        }

        /// <summary>
        /// Called with the Installer class after the service has been installed. 
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnCommitted(IDictionary savedState)
        {
            try
            {
                using (ServiceController sc = new ServiceController("KSALicenseService"))
                {
                    sc.Start();
                }
            }
            catch (Exception)
            {
            }
            base.OnCommitted(savedState);
        }
    }
}
