/*
 * Describes how the service is installed for installer tools that look for classes marked
 * RunInstaller(true). One process installer and one service installer are built and registered
 * together.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace VRSRepositoryServer
{
    /// <summary>
    /// Utility class used to install the Windows service itself, with its
    /// startup configuration and description
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller VRSRepositoryServiceProcessInstaller;
        private ServiceInstaller VRSRepositoryServiceInstaller;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The service runs under the LocalSystem account, so no user name or password is set, and
        /// it is registered to start automatically with the display name and description below.
        /// </summary>
        private void InitializeComponent()
        {
            this.VRSRepositoryServiceProcessInstaller = new ServiceProcessInstaller();
            this.VRSRepositoryServiceInstaller = new ServiceInstaller();
            // 
            // VRSRepositoryServiceProcessInstaller
            // 
            this.VRSRepositoryServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.VRSRepositoryServiceProcessInstaller.Password = null;
            this.VRSRepositoryServiceProcessInstaller.Username = null;
            // 
            // VRSRepositoryServiceInstaller
            // 
            this.VRSRepositoryServiceInstaller.Description = "Hosts the Galtarix VRS Repository Service in a Windows service";
            this.VRSRepositoryServiceInstaller.ServiceName = "Galtarix VRS Repository Service";
            this.VRSRepositoryServiceInstaller.StartType = ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new Installer[] {
                this.VRSRepositoryServiceProcessInstaller,
                this.VRSRepositoryServiceInstaller});
        }
    }
}
