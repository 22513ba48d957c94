/*
 * Registers the service with Windows when run through the .NET install tooling. RunInstaller(true)
 * lets the tooling find this class, and the constructor adds a process installer and a service
 * installer.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Sage.Central.AutoUpdateManager.Service
{
    [RunInstaller(true)]
    public class AutoUpdateManagerServiceInstaller : System.Configuration.Install.Installer
    {
        private IContainer components = null;

        public AutoUpdateManagerServiceInstaller()
        {
            InitializeComponent();
            // LocalSystem needs no credentials, hence the null user name and password. The name
            // comes from Common, matching the one the service sets, and the service starts
            // automatically at boot.
            ServiceProcessInstaller spi = new ServiceProcessInstaller();
            spi.Account = ServiceAccount.LocalSystem;
            spi.Username = null;
            spi.Password = null;
            ServiceInstaller si = new ServiceInstaller();
            si.ServiceName = Common.ServiceName;
            si.DisplayName = Common.ServiceName;
            si.Description = Common.Description;
            si.StartType = ServiceStartMode.Automatic;
            this.Installers.Add(spi);
            this.Installers.Add(si);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
