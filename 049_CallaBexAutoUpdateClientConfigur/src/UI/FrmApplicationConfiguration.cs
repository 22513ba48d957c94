/*
 * Shows and edits the update settings of one application in a fixed dialog and, when asked,
 * queries a server for newer versions and starts an install. Read-only identity data come in
 * through the constructor and are copied into text boxes by the Load handler. The six schedule
 * values and the warning flag live only in the combo boxes and check box, exposed through public
 * properties that read and write those controls directly. The two action buttons build an
 * EntityConfiguration from the fields and properties, turn it into XML with SerializeObject and
 * pass it through ClientRemoting to the server and port read from ConnectionService. The three
 * mode handlers chain, so a Manual step forces every later step to Manual.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Configuration;

using CallaBex.AutoUpdateClient.Remoting;
using CallaBex.AutoUpdateClient.ConnectionService;

using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class FrmApplicationConfiguration : Form
    {
        private string productId = string.Empty;
        private string friendlyName = string.Empty;
        /// <summary>
        /// keyFile is what goes to the server in FileExists, IsKeyFileInUse and both requests;
        /// keyFileToShow is only displayed, yet the check for updates also requires it to be
        /// non-empty.
        /// </summary>
        private string keyFile = string.Empty;
        private string keyFileToShow = string.Empty;
        private string culture = string.Empty;
        private string serialNumber = string.Empty;
        private string versionInstalled = string.Empty;
        private string serverName = string.Empty;
        /// <summary>
        /// int.MinValue marks the port as not read; every remote call is guarded by port &gt;
        /// int.MinValue, so remote work stays blocked unless the constructor loaded the port.
        /// </summary>
        private int port = int.MinValue;
        /// <summary>
        /// Public field; btnCheckForUpdates_Click overwrites it with the LastCheck value from the
        /// server reply.
        /// </summary>
        public DateTime lastCheck = DateTime.MinValue;
        /// <summary>
        /// Holds the very list passed to the constructor until a check for updates points it at a
        /// new list; Load and the install handler fill the text box from it and enable Instalar
        /// only when it is not empty.
        /// </summary>
        public List<string> versionsAvailables = new List<string>();

        /// <summary>
        /// Created only when showButtonsForAction is true; while it is null every remote branch in
        /// the button handlers is skipped.
        /// </summary>
        ClientRemoting clientRemoting = null;

        /// <summary>
        /// The enum value is the combo index, so UpdateModes must number its members in item order:
        /// index 0 is "Manual", index 1 is "Automático". With nothing selected the getter returns
        /// the cast of -1.
        /// </summary>
        public UpdateModes updateModeForCheckUpdates
        {
            get { return (UpdateModes)cboUpdateModeForCheckUpdates.SelectedIndex; }
            // Assigning SelectedIndex raises SelectedIndexChanged and runs the cascade handlers
            // below, so the guard skips both the write and the event when the value is already
            // selected. An index below -1 or past the last item makes the combo throw
            // ArgumentOutOfRangeException.
            set
            {
                if ((int)value != cboUpdateModeForCheckUpdates.SelectedIndex)
                {
                    cboUpdateModeForCheckUpdates.SelectedIndex = (int)value;
                }
            }
        }

        public UpdateModes updateModeForDownloadUpdates
        {
            get { return (UpdateModes)cboUpdateModeForDownloadUpdates.SelectedIndex; }
            set
            {
                if ((int)value != cboUpdateModeForDownloadUpdates.SelectedIndex)
                {
                    cboUpdateModeForDownloadUpdates.SelectedIndex = (int)value;
                }
            }
        }

        public UpdateModes updateModeForInstallUpdates
        {
            get { return (UpdateModes)cboUpdateModeForInstallUpdates.SelectedIndex; }
            set
            {
                if ((int)value != cboUpdateModeForInstallUpdates.SelectedIndex)
                {
                    cboUpdateModeForInstallUpdates.SelectedIndex = (int)value;
                }
            }
        }

        /// <summary>
        /// Same index mapping over 24 items: value n selects combo index n, whose text names hour
        /// n, e.g. index 13 is "A las 13:00 horas".
        /// </summary>
        public AtTimeOfDay atTimeOfDayForCheckUpdates
        {
            get { return (AtTimeOfDay)cboAtTimeOfDayForCheckUpdates.SelectedIndex; }
            set
            {
                if ((int)value != cboAtTimeOfDayForCheckUpdates.SelectedIndex)
                {
                    cboAtTimeOfDayForCheckUpdates.SelectedIndex = (int)value;
                }
            }
        }

        public AtTimeOfDay atTimeOfDayForDownloadUpdates
        {
            get { return (AtTimeOfDay)cboAtTimeOfDayForDownloadUpdates.SelectedIndex; }
            set
            {
                if ((int)value != cboAtTimeOfDayForDownloadUpdates.SelectedIndex)
                {
                    cboAtTimeOfDayForDownloadUpdates.SelectedIndex = (int)value;
                }
            }
        }

        public AtTimeOfDay atTimeOfDayForInstallUpdates
        {
            get { return (AtTimeOfDay)cboAtTimeOfDayForInstallUpdates.SelectedIndex; }
            set
            {
                if ((int)value != cboAtTimeOfDayForInstallUpdates.SelectedIndex)
                {
                    cboAtTimeOfDayForInstallUpdates.SelectedIndex = (int)value;
                }
            }
        }

        public bool userWarning
        {
            get { return chkUserWarning.Checked; }
            set
            {
                if (value != chkUserWarning.Checked)
                {
                    chkUserWarning.Checked = value;
                }
            }
        }

        public FrmApplicationConfiguration(string productId, string friendlyName, string keyFile, string keyFileToShow, string versionInstalled,
            string culture, string serialNumber, List<string> versionsAvailables, UpdateModes updateModeForCheckUpdates, UpdateModes updateModeForDownloadUpdates,
            UpdateModes updateModeForInstallUpdates, AtTimeOfDay atTimeOfDayForCheckUpdates, AtTimeOfDay atTimeOfDayForDownloadUpdates, AtTimeOfDay atTimeOfDayForInstallUpdates,
            bool userWarning, DateTime lastCheck, bool showButtonsForAction)
        {
            // Must run first, because the property setters below write into the combo boxes and
            // check box it creates.
            InitializeComponent();

            // Ayuda is visible only when HelpManager.HelpFileExists returns true; pressing F1
            // still raises HelpRequested either way.
            btnHelp.Visible = HelpManager.HelpFileExists();

            this.productId = productId;
            this.friendlyName = friendlyName;
            this.keyFile = keyFile;
            this.keyFileToShow = keyFileToShow;
            this.versionInstalled = versionInstalled;
            // The caller's list reference is stored, not a copy.
            this.versionsAvailables = versionsAvailables;
            this.culture = culture;
            this.serialNumber = serialNumber;

            // Each assignment can fire that combo's SelectedIndexChanged handler, so order
            // matters: a Manual check mode set first forces download and install to Manual, and
            // the next two lines then apply the passed values on top of that.
            this.updateModeForCheckUpdates = updateModeForCheckUpdates;
            this.updateModeForDownloadUpdates = updateModeForDownloadUpdates;
            this.updateModeForInstallUpdates = updateModeForInstallUpdates;
            this.atTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
            this.atTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
            this.atTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;

            this.userWarning = userWarning;

            this.lastCheck = lastCheck;

            // Without showButtonsForAction no ClientRemoting is created, so both action buttons
            // are hidden and the dialog only edits settings.
            if (showButtonsForAction)
            {
                this.btnCheckForUpdates.Visible = true;
                this.btnInstall.Visible = true;

                clientRemoting = new ClientRemoting();
                serverName = ConnectionService.ConnectionService.ServerName;
                port = ConnectionService.ConnectionService.Port;

                // Instalar is hidden when the server reports that keyFile does not exist; this
                // remote call runs during construction with no try block, so a failure here
                // propagates out of the constructor.
                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                    !clientRemoting.FileExists(serverName, port, this.keyFile))
                {
                    this.btnInstall.Visible = false;
                }
            }
            else
            {
                this.btnCheckForUpdates.Visible = false;
                this.btnInstall.Visible = false;
            }
        }

        /// <summary>
        /// Fills the read-only boxes, listing one available version per line; Instalar is enabled
        /// only when at least one version was passed in.
        /// </summary>
        private void FrmApplicationConfiguration_Load(object sender, EventArgs e)
        {
            txtProductId.Text = friendlyName;
            txtKeyFile.Text = keyFileToShow;

            txtVersionInstalled.Text = this.versionInstalled;

            if (versionsAvailables != null && versionsAvailables.Count > 0)
            {
                foreach (string version in versionsAvailables)
                {
                    txtVersionAvailable.Text = txtVersionAvailable.Text + version + Environment.NewLine;
                }

                // Select(0, 0) leaves the caret at the start so no text appears highlighted.
                txtVersionAvailable.Select(0, 0);

                btnInstall.Enabled = true;
            }
            else
            {
                txtVersionAvailable.Text = string.Empty;
                btnInstall.Enabled = false;
            }

            chkUserWarning.Checked = chkUserWarning.Checked;

            // Focus goes to the first read-only box with the caret at position 0, so its text is
            // not shown selected.
            this.ActiveControl = txtProductId;
            txtProductId.Select(0, 0);
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK and the cancel button
        /// DialogResult.Cancel, so ShowDialog returns that result; this handler only closes and
        /// saves nothing itself.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks the server for newer versions of this product and redraws the versions box from its
        /// XML reply.
        /// </summary>
        private void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            Cursor mouseCursor = Cursor;

            try
            {
                // The button stays disabled while the remote call runs and is re-enabled in
                // finally on every path.
                this.Cursor = Cursors.WaitCursor;
                btnCheckForUpdates.Enabled = false;

                // Cleared up front, so an early exit (a missing field, an empty reply, or a reply
                // without exactly one EntityConfiguration) leaves the box empty while Instalar
                // keeps its previous state.
                txtVersionAvailable.Text = string.Empty;

                // Every one of these must be set; keyFileToShow is tested here although keyFile is
                // the value sent.
                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                    !string.IsNullOrEmpty(productId) && !string.IsNullOrEmpty(keyFileToShow) && !string.IsNullOrEmpty(culture) && !string.IsNullOrEmpty(versionInstalled))
                {
                    EntityConfiguration entityConfiguration = new EntityConfiguration();

                    entityConfiguration.ProductId = productId;
                    entityConfiguration.FriendlyName = friendlyName;
                    entityConfiguration.KeyFile = keyFile;
                    entityConfiguration.Culture = culture;
                    entityConfiguration.SerialNumber = serialNumber;
                    entityConfiguration.VersionInstalled = versionInstalled;
                    entityConfiguration.UpdateModeForCheckUpdates = updateModeForCheckUpdates;
                    entityConfiguration.UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
                    entityConfiguration.UpdateModeForInstallUpdates = updateModeForInstallUpdates;
                    entityConfiguration.AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
                    entityConfiguration.AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
                    entityConfiguration.AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
                    entityConfiguration.UserWarning = userWarning;

                    // The values currently selected in the dialog's combos and check box travel
                    // with the request.
                    string parameters = SerializeObject(entityConfiguration);

                    string xmlVersionsAvalablesResult = clientRemoting.CheckForUpdates(serverName, port, parameters);

                    if (!string.IsNullOrEmpty(xmlVersionsAvalablesResult))
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        // A null XmlResolver keeps LoadXml from resolving external DTDs or
                        // entities named in the reply.
                        xmlDocument.XmlResolver = null;
                        xmlDocument.LoadXml(xmlVersionsAvalablesResult);

                        List<string> listVersionsAvalables = new List<string>();
                        string lastCheckString = string.Empty;

                        XmlElement root = xmlDocument.DocumentElement;

                        // Exactly one EntityConfiguration element is accepted, so the loop body
                        // runs once; zero or several leave the box empty.
                        if (xmlDocument.GetElementsByTagName("EntityConfiguration").Count == 1)
                        {
                            foreach (XmlElement entityConfigurationElement in xmlDocument.GetElementsByTagName("EntityConfiguration"))
                            {
                                listVersionsAvalables.Clear();

                                XmlNodeList versionsAvailableList = entityConfigurationElement.GetElementsByTagName("VersionsAvailable");

                                // Each child of the single VersionsAvailable element is one
                                // version, taken from its InnerText; any other count of
                                // VersionsAvailable elements yields no versions.
                                if (versionsAvailableList != null && versionsAvailableList.Count == 1 && versionsAvailableList[0].HasChildNodes)
                                {
                                    foreach (XmlNode versionNode in versionsAvailableList[0].ChildNodes)
                                    {
                                        listVersionsAvalables.Add(versionNode.InnerText);
                                    }
                                }

                                lastCheckString = string.Empty;

                                XmlNodeList lastCheckList = entityConfigurationElement.GetElementsByTagName("LastCheck");

                                if (lastCheckList != null && lastCheckList.Count == 1)
                                {
                                    lastCheckString = lastCheckList[0].InnerText;
                                }

                                if (!string.IsNullOrEmpty(lastCheckString))
                                {
                                    // TryParse uses the current culture, and a failed parse still
                                    // writes lastCheck, resetting it to DateTime.MinValue, because
                                    // the out argument gets its default on failure.
                                    DateTime.TryParse(lastCheckString, out lastCheck);
                                }

                                if (listVersionsAvalables != null && listVersionsAvalables.Count > 0)
                                {
                                    if (versionsAvailables != null)
                                    {
                                        // Clear empties the list object received in the
                                        // constructor, which the caller still references; the next
                                        // step then points the field at the freshly parsed list.
                                        versionsAvailables.Clear();
                                    }
                                    else
                                    {
                                        versionsAvailables = new List<string>();
                                    }

                                    versionsAvailables = listVersionsAvalables;

                                    foreach (string version in listVersionsAvalables)
                                    {
                                        txtVersionAvailable.Text = txtVersionAvailable.Text + version + Environment.NewLine;
                                    }

                                    txtVersionAvailable.Select(0, 0);

                                    btnInstall.Enabled = true;
                                }
                                else
                                {
                                    // An empty version list from the server shows this message and
                                    // disables Instalar.
                                    txtVersionAvailable.Text = "No existen versiones disponibles para actualizar";
                                    txtVersionAvailable.Select(0, 0);
                                    btnInstall.Enabled = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are not shown to the user; they go to the remote log, and a failure while
                // logging is swallowed so the handler still reaches finally.
                this.Cursor = mouseCursor;

                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue)
                {
                    try
                    {
                        clientRemoting.WriteToLogService(serverName, port, ex.ToString());
                    }
                    catch { }
                }
            }
            finally
            {
                this.Cursor = mouseCursor;
                btnCheckForUpdates.Enabled = true;
            }
        }

        /// <summary>
        /// Opens FrmInfoManualInstall for the known available versions, unless the server reports
        /// the application's key file as in use.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            Cursor mouseCursor = Cursor;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                btnInstall.Enabled = false;

                // Cleared now and refilled in finally from versionsAvailables, so the box shows
                // the same list after the install dialog closes or an error occurs.
                txtVersionAvailable.Text = string.Empty;

                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue)
                {
                    // When the server reports keyFile in use, only a warning appears and the
                    // install dialog is not opened.
                    if (clientRemoting.IsKeyFileInUse(serverName, port, keyFile))
                    {
                        MessageBox.Show(this, "La aplicación a actualizar está en uso. Debes cerrar la aplicación antes de efectuar la instalación.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        EntityConfiguration entityConfiguration = new EntityConfiguration();

                        entityConfiguration.ProductId = productId;
                        entityConfiguration.FriendlyName = friendlyName;
                        entityConfiguration.KeyFile = keyFile;
                        // Unlike the check request, this one carries keyFileToShow and the current
                        // versionsAvailables list.
                        entityConfiguration.keyFileToShow = keyFileToShow;
                        entityConfiguration.Culture = culture;
                        entityConfiguration.VersionInstalled = versionInstalled;
                        entityConfiguration.UpdateModeForCheckUpdates = updateModeForCheckUpdates;
                        entityConfiguration.UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
                        entityConfiguration.UpdateModeForInstallUpdates = updateModeForInstallUpdates;
                        entityConfiguration.AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
                        entityConfiguration.AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
                        entityConfiguration.AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
                        entityConfiguration.UserWarning = userWarning;
                        entityConfiguration.VersionsAvailable = versionsAvailables;

                        string parameters = SerializeObject(entityConfiguration);

                        // The install dialog gets the same ClientRemoting, server and port plus
                        // both the object and its XML; using disposes it once ShowDialog returns.
                        using (FrmInfoManualInstall frmInfoManualInstall = new FrmInfoManualInstall(clientRemoting, serverName, port,
                                        entityConfiguration, parameters))
                        {
                            frmInfoManualInstall.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Cursor = mouseCursor;

                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue)
                {
                    try
                    {
                        clientRemoting.WriteToLogService(serverName, port, ex.ToString());
                    }
                    catch { }
                }
            }
            finally
            {
                this.Cursor = mouseCursor;

                // Instalar is re-enabled only when versions remain; with a null or empty list it
                // stays disabled and the box stays empty.
                if (versionsAvailables != null && versionsAvailables.Count > 0)
                {
                    txtVersionAvailable.Text = string.Empty;

                    foreach (string version in versionsAvailables)
                    {
                        txtVersionAvailable.Text = txtVersionAvailable.Text + version + Environment.NewLine;
                    }

                    txtVersionAvailable.Select(0, 0);

                    btnInstall.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Check mode gates the later steps: Automatic enables its hour and the download mode,
        /// Manual disables them and the install mode and forces both to Manual. Example: with all
        /// three Automatic, choosing Manual sets download to Manual, whose handler disables its
        /// hour and the install combo and sets install to Manual, whose handler disables the
        /// install hour; the last setter here then finds install already Manual and does nothing.
        /// </summary>
        private void cboUpdateModeForCheckUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUpdateModeForCheckUpdates.SelectedIndex == (int)UpdateModes.Automatic)
            {
                cboAtTimeOfDayForCheckUpdates.Enabled = true;
                // The install mode is not enabled here; only the download handler enables it, when
                // download is Automatic.
                cboUpdateModeForDownloadUpdates.Enabled = true;
            }
            else
            {
                cboAtTimeOfDayForCheckUpdates.Enabled = false;
                cboUpdateModeForDownloadUpdates.Enabled = false;
                cboUpdateModeForInstallUpdates.Enabled = false;

                updateModeForDownloadUpdates = UpdateModes.Manual;
                updateModeForInstallUpdates = UpdateModes.Manual;
            }
        }

        /// <summary>
        /// Same gating one step later: download Manual disables its hour and the install mode and
        /// forces install to Manual.
        /// </summary>
        private void cboUpdateModeForDownloadUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUpdateModeForDownloadUpdates.SelectedIndex == (int)UpdateModes.Automatic)
            {
                cboAtTimeOfDayForDownloadUpdates.Enabled = true;
                cboUpdateModeForInstallUpdates.Enabled = true;
            }
            else
            {
                cboAtTimeOfDayForDownloadUpdates.Enabled = false;
                cboUpdateModeForInstallUpdates.Enabled = false;

                updateModeForInstallUpdates = UpdateModes.Manual;
            }
        }

        /// <summary>
        /// Install only decides whether its hour can be chosen; disabling the hour combo keeps its
        /// selected index.
        /// </summary>
        private void cboUpdateModeForInstallUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUpdateModeForInstallUpdates.SelectedIndex == (int)UpdateModes.Automatic)
            {
                cboAtTimeOfDayForInstallUpdates.Enabled = true;
            }
            else
            {
                cboAtTimeOfDayForInstallUpdates.Enabled = false;
            }
        }

        /// <summary>
        /// Serializes the runtime type with XmlSerializer into memory, loads those bytes into an
        /// XmlDocument and returns its InnerXml as one string.
        /// </summary>
        private string SerializeObject(object obj)
        {
            XmlDocument doc = new XmlDocument();
            XmlSerializer serializer = new XmlSerializer(obj.GetType());

            using (MemoryStream memoryStream = new MemoryStream())
            {
                serializer.Serialize(memoryStream, obj);
                // Serialize leaves the stream at its end; without rewinding, Load would find no
                // content and throw.
                memoryStream.Position = 0;

                doc.Load(memoryStream);
                memoryStream.Close();

                return doc.InnerXml;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void FrmApplicationConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            // Both the Ayuda button and F1 land here, opening this relative page through
            // HelpManager.
            HelpManager.ShowHelp(this, "html\\personalizada.htm");
        }
    }
}
