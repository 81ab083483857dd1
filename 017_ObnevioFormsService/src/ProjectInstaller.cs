/*
 * Lets the standard installer tools register the routing engine as a Windows service. The process
 * installer runs it under the LocalSystem account with no user name or password. The service
 * installer registers it to start automatically, under the same name that the service class sets
 * as its ServiceName.
 */
namespace Obnevio.Forms.Service
{
    using System.Configuration.Install;

    /// <summary>
    ///  Project installer for Obnevio Forms Service
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sets the account that the service process runs under.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        /// <summary>
        /// Sets the service name, display name, description and start mode.
        /// </summary>
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectInstaller" /> class.
        /// </summary>
        public ProjectInstaller()
        {
            // Builds both installers and adds them to Installers, where the installer tools look
            // for them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Overrides Dispose(bool disposing) in the designated class, Obnevio.Forms.Service.ProjectInstaller.cs.
        /// </summary>
        /// <param name="disposing">Whether ManagedResources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

            // serviceProcessInstaller1
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            // serviceInstaller1
            this.serviceInstaller1.Description = "Obnevio Forms Routing Service";
            this.serviceInstaller1.DisplayName = "Obnevio Forms Routing Service";
            this.serviceInstaller1.ServiceName = "Obnevio Forms Routing Service";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            // ProjectInstaller
            this.Installers.AddRange(
                new System.Configuration.Install.Installer[]
                { this.serviceProcessInstaller1, this.serviceInstaller1 });
        }
    }
}
