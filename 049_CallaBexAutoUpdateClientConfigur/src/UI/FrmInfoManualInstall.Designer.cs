using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class FrmInfoManualInstall : Form
    {
        private EntityConfiguration entityConfiguration;
        private CallaBex.AutoUpdateClient.Remoting.ClientRemoting clientRemoting;
        private string xmlEntityConfiguration;

        private BackgroundWorker _checkAndDownloadWorker;
        private BackgroundWorker _installWorker;

        private bool resultCheckAndDownloadWorker = false;
        private bool resultInstallWorker = false;

        private bool endCheckAndDownloadWorker = false;
        private bool endInstallWorker = false;

        public BackgroundWorker CheckAndDownloadWorker
        {
            get
            {
                if (_checkAndDownloadWorker == null)
                {
                    _checkAndDownloadWorker = new BackgroundWorker();
                    _checkAndDownloadWorker.WorkerReportsProgress = true;
                    _checkAndDownloadWorker.WorkerSupportsCancellation = true;
                    _checkAndDownloadWorker.DoWork += new DoWorkEventHandler(CheckAndDownloadWorker_DoWork);
                    _checkAndDownloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckAndDownloadWorker_RunWorkerCompleted);
                }
                return _checkAndDownloadWorker;
            }
        }

        public BackgroundWorker InstallWorker
        {
            get
            {
                if (_installWorker == null)
                {
                    _installWorker = new BackgroundWorker();
                    _installWorker.WorkerReportsProgress = true;
                    _installWorker.WorkerSupportsCancellation = false;
                    _installWorker.DoWork += new DoWorkEventHandler(InstallServiceWorker_DoWork);
                    _installWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InstallServiceWorker_RunWorkerCompleted);
                }
                return _installWorker;
            }
        }
        private string serverName = String.Empty;
        private int port = int.MinValue;

        public FrmInfoManualInstall(CallaBex.AutoUpdateClient.Remoting.ClientRemoting clientRemoting, string serverName, int port, EntityConfiguration entityConfiguration, string xmlEntityConfiguration)
        {
            this.InitializeComponent();
            this.btnHelp.Visible = HelpManager.HelpFileExists();

            this.btnExit.Enabled = false;

            this.entityConfiguration = entityConfiguration;
            this.clientRemoting = clientRemoting;
            this.serverName = serverName;
            this.port = port;
            this.xmlEntityConfiguration = xmlEntityConfiguration;
        }

        private void FrmInfoManualInstall_Load(object sender, System.EventArgs e)
        {

        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FrmInfoManualInstall_Shown(object sender, EventArgs e)
        {
            Cursor c = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.lblText1.Text = "Realizando la instalación para: " + this.entityConfiguration.GetFriendlyName() + "  [" + this.entityConfiguration.VersionInstalled + "]";
                this.txtVersionAvailable.Text = this.FormatTextVersionAvailables("Comprobando y descargando:");
                this.txtVersionAvailable.Select(0, 0);
                this.CheckAndDownloadWorker.RunWorkerAsync();
                do
                {
                    Application.DoEvents();
                }
                while (!this.endCheckAndDownloadWorker);


                if (this.resultCheckAndDownloadWorker)
                {
                    this.txtVersionAvailable.AppendText(Environment.NewLine + this.FormatTextVersionAvailables("Instalando actualizaciones:"));
                    this.txtVersionAvailable.Select(0, 0);
                    this.InstallWorker.RunWorkerAsync();

                    do
                    {
                        Application.DoEvents();
                    }
                    while (!this.endInstallWorker);

                    
                    
                    if (!this.resultInstallWorker)
                    {
                        this.txtVersionAvailable.AppendText(Environment.NewLine + this.FormatTextError("Error:", "Se ha producido un error en la instalación, para más información consulta el log del servicio."));
                        this.txtVersionAvailable.Select(0, 0);
                    }
                    else
                    {
                        this.txtVersionAvailable.AppendText(Environment.NewLine + this.FormatTextVersionAvailables("Instalación realizada:"));
                        this.txtVersionAvailable.Select(0, 0);
                    }
                }
                else
                {
                    this.txtVersionAvailable.AppendText(Environment.NewLine + this.FormatTextError("Error:", "Se ha producido un error en la comprobación/descargar..."));
                    this.txtVersionAvailable.Select(0, 0);
                }
            }
            catch (Exception ex)
            {
                this.txtVersionAvailable.AppendText(Environment.NewLine + this.FormatTextError("Error:", ex.ToString()));
                this.txtVersionAvailable.Select(0, 0);
            }
            finally
            {
                this.Cursor = c;
                this.pbDownload.Style = ProgressBarStyle.Continuous;
                this.pbDownload.MarqueeAnimationSpeed = 0;

                this.btnExit.Enabled = true;
            }
        }

        private string FormatTextVersionAvailables(string head)
        {
            string text = String.Empty;
            if (this.entityConfiguration.VersionsAvailable != null && this.entityConfiguration.VersionsAvailable.Count > 0)
            {
                foreach (string version in this.entityConfiguration.VersionsAvailable)
                    text = text + version + Environment.NewLine;
            }
            else
            {
                text = "No existen versiones disponibles para actualizar.";
            }

            text = head + Environment.NewLine + text;
            return text;
        }

        private string FormatTextError(string head, string text)
        {
            return head + Environment.NewLine + text;
        }


        private void CheckAndDownloadWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                BackgroundWorker worker = sender as BackgroundWorker;
                if ((worker.CancellationPending == true))
                {
                    e.Cancel = true;
                    return;
                }

                this.endCheckAndDownloadWorker = false;
                this.resultCheckAndDownloadWorker = this.clientRemoting.ManualCheckAndDownload(this.serverName, this.port, this.xmlEntityConfiguration);
            }
            catch
            {
                this.resultCheckAndDownloadWorker = false;
            }
        }

        private void CheckAndDownloadWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.endCheckAndDownloadWorker = true;
        }


        private void InstallServiceWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if ((worker.CancellationPending == true))
                {
                    e.Cancel = true;
                    return;
                }

                this.endInstallWorker = false;
                this.resultInstallWorker = this.clientRemoting.ManualInstall(serverName, port, this.xmlEntityConfiguration);
            }
            catch
            {
                this.resultInstallWorker = false;
            }
        }

        private void InstallServiceWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.endInstallWorker = true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        private void FrmInfoManualInstall_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.ShowHelp();
        }

        private void ShowHelp()
        {
            HelpManager.ShowHelp(this, "html\\instalacion.htm");
        }
    }
}
