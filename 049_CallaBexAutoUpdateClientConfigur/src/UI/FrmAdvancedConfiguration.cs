/*
 * Shows a dialog that lists per-application auto-update settings, lets the user edit one entry,
 * check for updates, start manual installs and, on Accept, send the changed entries to a remote
 * service. The constructor keeps the passed list as the working copy that all handlers edit in
 * place, plus a clone taken before any edit as the baseline that SaveEntitiesConfiguration
 * compares against. Entries whose product id ends with AUTOUPDATECLIENT are hidden from the list
 * view, so ListIndexFromViewIndex has to apply the same test to map a row back to the list. Every
 * remote call first checks that clientRemoting is set, serverName is non-empty and port is not
 * int.MinValue, and handler errors are sent to the remote log with any logging failure ignored.
 */
using System;
using System.Windows.Forms;
using CallaBex.AutoUpdateClient.SettingConfiguration;
using System.Xml.Serialization;
using System.Xml;
using CallaBex.AutoUpdateClient.Remoting;
using System.IO;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums;
using System.Collections.Generic;
using System.Drawing;
using CallaBex.AutoUpdateClient.ConnectionService;
using System.ServiceProcess;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class FrmAdvancedConfiguration : Form
    {
        /// <summary>
        /// Global defaults passed in by the caller; IsThereCustomEntities compares each entry
        /// against these to fill the "Personalizada" column.
        /// </summary>
        private UpdateModes updateModeForCheckUpdates, updateModeForDownloadUpdates, updateModeForInstallUpdates;
        private AtTimeOfDay atTimeOfDayForCheckUpdates, atTimeOfDayForDownloadUpdates, atTimeOfDayForInstallUpdates;
        /// <summary>
        /// The global notification default, the seventh value IsThereCustomEntities compares.
        /// </summary>
        private bool userWarning;
        /// <summary>
        /// Remote proxy used for the update check, file existence, saving and logging; when it is
        /// null every remote operation is skipped.
        /// </summary>
        private ClientRemoting clientRemoting;
        private string serverName = string.Empty;
        /// <summary>
        /// int.MinValue marks "no port"; every remote call in the form tests port != int.MinValue
        /// alongside a non-empty serverName.
        /// </summary>
        private int port = int.MinValue;
        /// <summary>
        /// Snapshot taken in the constructor before any edit; it is the baseline for detecting
        /// changes on save and the source IsAllNotKeyFile scans. It stays null when the constructor
        /// gets a null list.
        /// </summary>
        public EntityConfigurationList entitiesConfigurationListOriginal;
        /// <summary>
        /// Working list that ModifyEntity and the check and install handlers change in place; it is
        /// public, so the caller can read it after the dialog closes.
        /// </summary>
        public EntityConfigurationList entitiesConfigurationList;

        /// <summary>
        /// Stores the list, its baseline clone, the global defaults and the connection parameters;
        /// InitializeComponent must run first because the next line reads btnHelp.
        /// </summary>
        public FrmAdvancedConfiguration(EntityConfigurationList _entitiesConfigurationList,
                                        UpdateModes updateModeForCheckUpdates,
                                        UpdateModes updateModeForDownloadUpdates,
                                        UpdateModes updateModeForInstallUpdates,
                                        AtTimeOfDay atTimeOfDayForCheckUpdates,
                                        AtTimeOfDay atTimeOfDayForDownloadUpdates,
                                        AtTimeOfDay atTimeOfDayForInstallUpdates,
                                        bool userWarning,
                                        ClientRemoting clientRemoting,
                                        string serverName,
                                        int port)
        {
            InitializeComponent();
            // The help button is shown only when a help file exists; F1 still goes through
            // HelpRequested.
            this.btnHelp.Visible = HelpManager.HelpFileExists();
            this.entitiesConfigurationList = _entitiesConfigurationList;
            if (this.entitiesConfigurationList != null)
            {
                // Cloned here so the baseline holds the values as they were when the dialog
                // opened, before any handler edits the working list.
                this.entitiesConfigurationListOriginal = (EntityConfigurationList)this.entitiesConfigurationList.Clone();
            }
            this.updateModeForCheckUpdates = updateModeForCheckUpdates;
            this.updateModeForDownloadUpdates = updateModeForDownloadUpdates;
            this.updateModeForInstallUpdates = updateModeForInstallUpdates;
            this.atTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
            this.atTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
            this.atTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
            this.userWarning = userWarning;
            this.clientRemoting = clientRemoting;
            this.serverName = serverName;
            this.port = port;
        }

        /// <summary>
        /// Saves any changes and then closes. btnAccept carries DialogResult.OK from the designer,
        /// so the caller gets OK even when the save throws, because the catch below swallows the
        /// error.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Cursor currentCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // With a null or empty list there is nothing to compare, so no save is attempted.
                if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                {
                    SaveEntitiesConfiguration(serverName, port);
                }

            }
            catch
            {
            }
            // The catch never rethrows, so the cursor is always restored and the form always
            // closes.
            this.Cursor = currentCursor;
            this.Close();
        }

        /// <summary>
        /// Closes without calling SaveEntitiesConfiguration; edits already written to
        /// entitiesConfigurationList by the other handlers stay in that public field.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the list view and sets up the buttons based on whether any visible row exists.
        /// </summary>
        private void ConfigurationAvancedForm_Load(object sender, EventArgs e)
        {
            try
            {
                ShowEntityConfigurationList();
                if (lvEntities.Items != null && lvEntities.Items.Count > 0)
                {
                    btnCheckForUpdates.Enabled = true;
                    btnModify.Enabled = true;
                    // Selecting the first row raises SelectedIndexChanged, which enables btnModify
                    // for exactly one selection.
                    lvEntities.Items[0].Selected = true;
                    // Install-all is hidden only when IsAllNotKeyFile reports that no entry's key
                    // file was found on the server.
                    this.btnInstallAll.Visible = !this.IsAllNotKeyFile();
                }
                else
                {
                    // Reached when every entry is hidden or the list is empty; nothing can be
                    // checked or modified then.
                    btnCheckForUpdates.Enabled = false;
                    btnModify.Enabled = false;
                }
                // Gives the list view keyboard focus, so arrow keys and double-click work right
                // away.
                this.ActiveControl = this.lvEntities;
            }
            catch (Exception ex)
            {
                // A load error is logged remotely only when connection parameters exist; if
                // logging also fails, that error is dropped.
                if (this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue)
                {
                    try
                    {
                        this.clientRemoting.WriteToLogService(this.serverName, this.port, ex.ToString());
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the baseline has entries and none of them, other than the product
        /// id excluded below, has a key file that FileExists confirms on the server. A null or
        /// empty baseline gives false. So does any exception. With no remote configured and a
        /// non-empty baseline, the loop finds nothing and the result is true.
        /// </summary>
        private bool IsAllNotKeyFile()
        {
            bool allNotKeyFile = false;
            try
            {
                if (this.entitiesConfigurationListOriginal != null && this.entitiesConfigurationListOriginal.Count > 0)
                {
                    allNotKeyFile = true;
                    foreach (EntityConfiguration ec in this.entitiesConfigurationListOriginal)
                    {
                        // Short-circuit order means the remote FileExists call runs only for
                        // non-excluded entries with valid connection parameters. Example: with
                        // entries A, B, C where B's key file exists, A is queried, B ends the
                        // loop, and C is never queried.
                        if (!ec.ProductId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase) && this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue && 
                            this.clientRemoting.FileExists(this.serverName, this.port, ec.KeyFile))
                        {
                            allNotKeyFile = false;
                            break;
                        }
                    }
                }
            }
            catch
            {
                allNotKeyFile = false;
            }
            return allNotKeyFile;
        }

        /// <summary>
        /// Builds one row whose sub-items follow the designer column order: name, location,
        /// version, status, check, download, install, notifications, customized, last check.
        /// </summary>
        private void FeedListViewwithEntity(ListView lv, EntityConfiguration ec)
        {
            ListViewItem lvi = new ListViewItem();
            // Needed so the per-sub-item colors given below are used instead of the row style.
            lvi.UseItemStyleForSubItems = false; 
            lvi.Text = ec.GetFriendlyName();
            lvi.SubItems.Add(ec.LocationToString());
            lvi.SubItems.Add(ec.VersionInstalled);

            // Each call overwrites btnInstallAll.Enabled, so after a full refresh the button's
            // state follows the last row added.
            if (ec.VersionsAvailable != null && ec.VersionsAvailable.Count > 0)
            {
                // Red status text marks an entity with pending versions; green below marks none
                // pending.
                lvi.SubItems.Add(ec.VersionsAvailableToString(), Color.Red, lvi.BackColor, lvi.Font);
                this.btnInstallAll.Enabled = true;
            }
            else
            {
                this.btnInstallAll.Enabled = false;
                lvi.SubItems.Add(ec.VersionsAvailableToString(), Color.Green, lvi.BackColor, lvi.Font);
            }
            
            // The same formatter is used for all three phases, each with its own mode and time of
            // day.
            lvi.SubItems.Add(ec.UpdateModeToString(ec.UpdateModeForCheckUpdates, ec.AtTimeOfDayForCheckUpdates));
            lvi.SubItems.Add(ec.UpdateModeToString(ec.UpdateModeForDownloadUpdates, ec.AtTimeOfDayForDownloadUpdates));
            lvi.SubItems.Add(ec.UpdateModeToString(ec.UpdateModeForInstallUpdates, ec.AtTimeOfDayForInstallUpdates));
            lvi.SubItems.Add(ec.UserWarningToString());
            // "Sí" when any setting differs from the global defaults held by the form.
            lvi.SubItems.Add(IsThereCustomEntities(ec) ? "Sí" : "No", Color.Green, lvi.BackColor, lvi.Font);
            lvi.SubItems.Add(ec.LastCheckToString());
            lv.Items.Add(lvi);
        }

        /// <summary>
        /// Display a EntityConfigurationList
        /// </summary>
        private void ShowEntityConfigurationList()
        {
            // With a null or empty list the method returns without clearing, so rows already in
            // the view remain.
            if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
            {
                lvEntities.Items.Clear();
                foreach (EntityConfiguration ec in this.entitiesConfigurationList)
                {
                    // ToUpper makes the suffix test case-insensitive; ListIndexFromViewIndex
                    // repeats this exact test, so the two must change together.
                    if (!(ec.ProductId.ToUpper().EndsWith("AUTOUPDATECLIENT")))
                    {
                        FeedListViewwithEntity(lvEntities, ec);
                    }
                }
                // Resizing follows every refresh, so designer widths apply only until the first
                // fill.
                ResizeListViewColumns(lvEntities);
            }
        }


        /// <summary>
        /// The button and a double-click on the list both go to ModifyEntity.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            ModifyEntity();
        }

        private void ResizeListViewColumns(ListView lv)
        {
            foreach (ColumnHeader ch in lv.Columns)
            {
                // -2 is the ListView auto-size value that sizes a column using its header text.
                ch.Width = -2;
            }
        }

        /// <summary>
        /// Modify needs exactly one selected row; MultiSelect is off in the designer, so the count
        /// is 0 or 1.
        /// </summary>
        private void lvEntidades_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnModify.Enabled = (lvEntities.SelectedItems.Count == 1);
        }

        /// <summary>
        /// Opens the per-application dialog for the selected row. On OK it copies back the modes,
        /// times and notification flag. Whatever the result, it copies available versions and last
        /// check time, which that dialog can change. It then rebuilds the view and selects the same
        /// row again.
        /// </summary>
        private void ModifyEntity()
        {
            if (lvEntities.SelectedItems.Count == 1)
            {
                try
                {
                    int viewIndex = lvEntities.SelectedIndices[0];
                    // The view index leaves out hidden entries, so it is translated to the
                    // position in entitiesConfigurationList before any field is read.
                    int index = ListIndexFromViewIndex(viewIndex);

                    string productId = this.entitiesConfigurationList[index].ProductId;
                    string friendlyName = this.entitiesConfigurationList[index].GetFriendlyName();
                    string keyFile = this.entitiesConfigurationList[index].KeyFile;
                    string keyFileToShow = this.entitiesConfigurationList[index].keyFileToShow;
                    string culture = this.entitiesConfigurationList[index].Culture;
                    string serialNumber = this.entitiesConfigurationList[index].SerialNumber;
                    string versionInstalled = this.entitiesConfigurationList[index].VersionInstalled;
                    List<string> versionsAvailable = this.entitiesConfigurationList[index].VersionsAvailable;
                    bool userWarning = this.entitiesConfigurationList[index].UserWarning;
                    UpdateModes updateModeForCheckUpdates = this.entitiesConfigurationList[index].UpdateModeForCheckUpdates;
                    UpdateModes updateModeForDownloadUpdates = this.entitiesConfigurationList[index].UpdateModeForDownloadUpdates;
                    UpdateModes updateModeForInstallUpdates = this.entitiesConfigurationList[index].UpdateModeForInstallUpdates;
                    AtTimeOfDay atTimeOfDayForCheckUpdates = this.entitiesConfigurationList[index].AtTimeOfDayForCheckUpdates;
                    AtTimeOfDay atTimeOfDayForDownloadUpdates = this.entitiesConfigurationList[index].AtTimeOfDayForDownloadUpdates;
                    AtTimeOfDay atTimeOfDayForInstallUpdates = this.entitiesConfigurationList[index].AtTimeOfDayForInstallUpdates;
                    DateTime lastCheck = this.entitiesConfigurationList[index].LastCheck;

                    // The last argument passes the check button's visibility through to the child
                    // dialog.
                    using (FrmApplicationConfiguration appConfiguration = new FrmApplicationConfiguration(productId,
                                                                                                            friendlyName,
                                                                                                            keyFile,
                                                                                                            keyFileToShow,
                                                                                                            versionInstalled,
                                                                                                            culture,
                                                                                                            serialNumber,
                                                                                                            versionsAvailable,                                                                                                            
                                                                                                            updateModeForCheckUpdates,
                                                                                                            updateModeForDownloadUpdates,
                                                                                                            updateModeForInstallUpdates,
                                                                                                            atTimeOfDayForCheckUpdates,
                                                                                                            atTimeOfDayForDownloadUpdates,
                                                                                                            atTimeOfDayForInstallUpdates,
                                                                                                            userWarning,
                                                                                                            lastCheck,
                                                                                                            this.btnCheckForUpdates.Visible))
                    {                        
                        DialogResult result = appConfiguration.ShowDialog(this);
                        // Only an OK result writes the edited schedule and notification settings
                        // back to the entry.
                        if (result == DialogResult.OK)
                        {
                            updateModeForCheckUpdates = appConfiguration.updateModeForCheckUpdates;
                            updateModeForDownloadUpdates = appConfiguration.updateModeForDownloadUpdates;
                            updateModeForInstallUpdates = appConfiguration.updateModeForInstallUpdates;
                            atTimeOfDayForCheckUpdates = appConfiguration.atTimeOfDayForCheckUpdates;
                            atTimeOfDayForDownloadUpdates = appConfiguration.atTimeOfDayForDownloadUpdates;
                            atTimeOfDayForInstallUpdates = appConfiguration.atTimeOfDayForInstallUpdates;
                            userWarning = appConfiguration.userWarning;

                            this.entitiesConfigurationList[index].UpdateModeForCheckUpdates = updateModeForCheckUpdates;
                            this.entitiesConfigurationList[index].UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
                            this.entitiesConfigurationList[index].UpdateModeForInstallUpdates = updateModeForInstallUpdates;
                            this.entitiesConfigurationList[index].AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
                            this.entitiesConfigurationList[index].AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
                            this.entitiesConfigurationList[index].AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
                            this.entitiesConfigurationList[index].UserWarning = userWarning;
                        }

                        // Versions are replaced only when the entry already had a non-null list;
                        // an entry with a null list keeps null.
                        if (this.entitiesConfigurationList[index].VersionsAvailable != null)
                        {
                            this.entitiesConfigurationList[index].VersionsAvailable = appConfiguration.versionsAvailables;
                        }

                        // Copied even when the dialog is cancelled, so a check made inside it is
                        // kept.
                        this.entitiesConfigurationList[index].LastCheck = appConfiguration.lastCheck;

                        this.entitiesConfigurationList[index].VersionsAvailableToString();
                        this.entitiesConfigurationList[index].LastCheckToString();
                        // Rebuilding clears the selection, so the row is selected again
                        // afterwards. viewIndex stays valid because the set of hidden entries has
                        // not changed.
                        ShowEntityConfigurationList();

                        this.lvEntities.Items[viewIndex].Selected = true;
                        this.ActiveControl = this.lvEntities;
                    }
                }
                catch (Exception ex)
                {
                    if (this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue)
                    {
                        try
                        {
                            this.clientRemoting.WriteToLogService(this.serverName, this.port, ex.ToString());
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a row opens the same editor as the Modify button.
        /// </summary>
        private void lvEntities_DoubleClick(object sender, EventArgs e)
        {
            ModifyEntity();
        }

        /// <summary>
        /// Counts only visible entries until the view index reaches zero. Example: list [A,
        /// X…AUTOUPDATECLIENT, B, C] with view index 1: A brings the count to 0, X is skipped, B
        /// matches, and 2 is returned. Returns -1 when the index is beyond the visible entries.
        /// </summary>
        private int ListIndexFromViewIndex(int viewIndex)
        {
            for (int i = 0; i < this.entitiesConfigurationList.Count; i++)
            {
                if (!(this.entitiesConfigurationList[i].ProductId.ToUpper().EndsWith("AUTOUPDATECLIENT")))
                {
                    if (viewIndex == 0)
                    {
                        return i;
                    }
                    viewIndex--;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sends one entity as XML to the remote check and reads back its available versions and
        /// last check time. The result copies every other field from the input, so only those two
        /// come from the server. Returns null on an empty reply, when the reply does not contain
        /// exactly one EntityConfiguration element, or on any exception.
        /// </summary>
        private EntityConfiguration CheckForUpdates(string serverName, int port, EntityConfiguration entityConfiguration)
        {
            EntityConfiguration ecResult = null;
            try
            {
                string xmlEntityConfiguration = SerializeObject(entityConfiguration);
                string updatedEntityConfiguration = this.clientRemoting.CheckForUpdates(serverName, port, xmlEntityConfiguration);

                if (!string.IsNullOrEmpty(updatedEntityConfiguration))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities named in
                    // the server reply.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.LoadXml(updatedEntityConfiguration);
                    List<string> versionsAvailable = new List<string>();
                    string lastCheck = string.Empty;
                    XmlElement root = xmlDocument.DocumentElement;

                    // The loop below therefore runs exactly once.
                    if (xmlDocument.GetElementsByTagName("EntityConfiguration").Count == 1)
                    {
                        foreach (XmlElement entityElement in xmlDocument.GetElementsByTagName("EntityConfiguration"))
                        {
                            versionsAvailable.Clear();

                            #region Get VersionsAvailable
                            XmlNodeList versionsAvailableNodes = entityElement.GetElementsByTagName("VersionsAvailable");
                            // Versions are read only when there is exactly one VersionsAvailable
                            // element with children; otherwise the list stays empty.
                            if (versionsAvailableNodes != null && versionsAvailableNodes.Count == 1 && versionsAvailableNodes[0].HasChildNodes)
                            {
                                foreach (XmlNode nodeVersionAvailable in versionsAvailableNodes[0].ChildNodes)
                                {                                    
                                    // Each child's inner text becomes one version string, in
                                    // document order.
                                    versionsAvailable.Add(nodeVersionAvailable.InnerText);
                                }
                            }                            
                            #endregion
                            #region Get LastCheck
                            lastCheck = string.Empty;
                            XmlNodeList lastCheckNodes = entityElement.GetElementsByTagName("LastCheck");
                            // Zero or several LastCheck elements leave lastCheck empty.
                            if (lastCheckNodes != null && lastCheckNodes.Count == 1)
                            {
                                lastCheck = lastCheckNodes[0].InnerText;
                            }
                            #endregion
                            // Built from the input's fields plus the parsed versions and
                            // last-check string, with an empty final argument.
                            ecResult = new EntityConfiguration(entityConfiguration.EntityId, 
                                                               entityConfiguration.ProductId, 
                                                               entityConfiguration.FriendlyName, 
                                                               entityConfiguration.Culture, 
                                                               entityConfiguration.SerialNumber, 
                                                               entityConfiguration.KeyFile,
                                                               entityConfiguration.VersionInstalled,
                                                               versionsAvailable,
                                                               lastCheck,
                                                               entityConfiguration.PeriodForCheckFeeds,
                                                               entityConfiguration.UpdateModeForCheckUpdates,
                                                               entityConfiguration.UpdateModeForDownloadUpdates,
                                                               entityConfiguration.UpdateModeForInstallUpdates,
                                                               entityConfiguration.AtTimeOfDayForCheckUpdates,
                                                               entityConfiguration.AtTimeOfDayForDownloadUpdates,
                                                               entityConfiguration.AtTimeOfDayForInstallUpdates,
                                                               entityConfiguration.UserWarning,
                                                               "");
                        }
                    }
                }

            }
            catch
            {
            }
            return ecResult;
        }

        /// <summary>
        /// Serializes with XmlSerializer for the object's runtime type, reloads the output into an
        /// XmlDocument and returns its markup. A null obj throws on GetType.
        /// </summary>
        private string SerializeObject(object obj)
        {
            XmlDocument xmlResult = new XmlDocument();
            XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
            using (MemoryStream stm = new MemoryStream())
            {
                xmlSerializer.Serialize(stm, obj);
                // Serialize leaves the stream at its end, so it is rewound before Load, which
                // would otherwise find no content.
                stm.Position = 0;
                //load the stream into your xmlDocument
                xmlResult.Load(stm);
                stm.Close();
                return xmlResult.InnerXml;
            }
        }
        
        /// <summary>
        /// Runs the remote check for every entry, including ones hidden from the view. It updates
        /// only entries whose result differs under EqualsForCheck, and the view is rebuilt after
        /// each update.
        /// </summary>
        private void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            Cursor currentCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue &&
                    this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                {
                    for (int i = 0; i < this.entitiesConfigurationList.Count; i++)
                    {
                        EntityConfiguration ecUpdates = CheckForUpdates(serverName, port, this.entitiesConfigurationList[i]);
                        // A null result (failed or malformed check) leaves the entry as it is.
                        if (ecUpdates != null && !ecUpdates.EqualsForCheck(this.entitiesConfigurationList[i]))
                        {
                            // When the server reports no versions, the existing list is kept and
                            // only LastCheck changes.
                            if (ecUpdates.VersionsAvailable != null && ecUpdates.VersionsAvailable.Count > 0)
                            {
                                if (this.entitiesConfigurationList[i].VersionsAvailable != null)
                                {
                                    // Clearing and refilling keeps the same list instance the
                                    // entry already holds.
                                    this.entitiesConfigurationList[i].VersionsAvailable.Clear();
                                }
                                else
                                {
                                    this.entitiesConfigurationList[i].VersionsAvailable = new List<string>();
                                }
                                foreach (string versionsAvailable in ecUpdates.VersionsAvailable)
                                {
                                    this.entitiesConfigurationList[i].VersionsAvailable.Add(versionsAvailable);
                                }
                            }
                            this.entitiesConfigurationList[i].LastCheck = ecUpdates.LastCheck;
                            ShowEntityConfigurationList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Restored here and again in finally; either way the cursor returns to its earlier
                // state.
                this.Cursor = currentCursor;
                if (this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue)
                {
                    try
                    {
                        this.clientRemoting.WriteToLogService(this.serverName, this.port, ex.ToString());
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                this.Cursor = currentCursor;
            }
        }

        /// <summary>
        /// For each entry with pending versions whose key file exists on the server, opens a modal
        /// manual-install dialog, one after another. Unlike the list view, this loop does not skip
        /// entries whose product id ends with AUTOUPDATECLIENT.
        /// </summary>
        private void btnInstallAll_Click(object sender, EventArgs e)
        {            
            Cursor currentCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue &&
                    this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                {
                    for (int i = 0; i < this.entitiesConfigurationList.Count; i++)
                    {                        
                        // FileExists is the last condition, so the remote call runs only for
                        // entries that have pending versions.
                        if (this.entitiesConfigurationList[i].VersionsAvailable != null && this.entitiesConfigurationList[i].VersionsAvailable.Count > 0 && this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue && this.clientRemoting.FileExists(this.serverName, this.port, this.entitiesConfigurationList[i].KeyFile)) 
                        {
                            // Only the fields set below are filled; other fields keep the
                            // EntityConfiguration defaults before serialization.
                            EntityConfiguration ec = new EntityConfiguration();
                            ec.ProductId = this.entitiesConfigurationList[i].ProductId;
                            ec.KeyFile = this.entitiesConfigurationList[i].KeyFile;
                            ec.Culture = this.entitiesConfigurationList[i].Culture;
                            ec.VersionInstalled = this.entitiesConfigurationList[i].VersionInstalled;
                            ec.UpdateModeForCheckUpdates = this.entitiesConfigurationList[i].UpdateModeForCheckUpdates;
                            ec.UpdateModeForDownloadUpdates = this.entitiesConfigurationList[i].UpdateModeForDownloadUpdates;
                            ec.UpdateModeForInstallUpdates = this.entitiesConfigurationList[i].UpdateModeForInstallUpdates;
                            ec.AtTimeOfDayForCheckUpdates = this.entitiesConfigurationList[i].AtTimeOfDayForCheckUpdates;
                            ec.AtTimeOfDayForDownloadUpdates = this.entitiesConfigurationList[i].AtTimeOfDayForDownloadUpdates;
                            ec.AtTimeOfDayForInstallUpdates = this.entitiesConfigurationList[i].AtTimeOfDayForInstallUpdates;
                            ec.UserWarning = this.entitiesConfigurationList[i].UserWarning;
                            ec.VersionsAvailable = this.entitiesConfigurationList[i].VersionsAvailable;
                            string xmlEntityConfiguration = this.SerializeObject(ec);

                            // Both the object and its XML are passed, and the dialog gets the
                            // connection parameters it needs for the install.
                            using (FrmInfoManualInstall frmIMI = new FrmInfoManualInstall(this.clientRemoting, serverName, port, ec, xmlEntityConfiguration))
                            {
                                frmIMI.ShowDialog(this);
                            }

                            // Refreshes the rows after each install dialog closes, before the next
                            // entry is examined.
                            ShowEntityConfigurationList();
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                this.Cursor = currentCursor;
                if (this.clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue)
                {
                    try
                    {
                        this.clientRemoting.WriteToLogService(this.serverName, this.port, ex.ToString());
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                this.Cursor = currentCursor;
            }
        }

        /// <summary>
        /// True when any of the seven schedule and notification settings differs from the global
        /// defaults given to the constructor. A null entry or any exception gives false.
        /// </summary>
        private bool IsThereCustomEntities(EntityConfiguration ec)
        {
            bool isThereCustomEntities = false;

            try
            {
                if (ec != null)
                {
                    isThereCustomEntities = (ec.UpdateModeForCheckUpdates != updateModeForCheckUpdates ||
                                             ec.UpdateModeForDownloadUpdates != updateModeForDownloadUpdates ||
                                             ec.UpdateModeForInstallUpdates != updateModeForInstallUpdates ||
                                             ec.AtTimeOfDayForCheckUpdates != atTimeOfDayForCheckUpdates ||
                                             ec.AtTimeOfDayForDownloadUpdates != atTimeOfDayForDownloadUpdates ||
                                             ec.AtTimeOfDayForInstallUpdates != atTimeOfDayForInstallUpdates ||
                                             ec.UserWarning != userWarning);
                }
            }
            catch
            {
                isThereCustomEntities = false;
            }

            return isThereCustomEntities;
        }

        /// <summary>
        /// Collects the working entries that have a baseline match through MyFind and differ from
        /// it under EqualsForChanges, then sends them all in one SetEntities call. Entries with no
        /// baseline match are never sent, and nothing is sent when no entry changed. Exceptions
        /// reach btnAceptar_Click.
        /// </summary>
        private void SaveEntitiesConfiguration(string serverName, int port)
        {
            if (this.clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
            {
                // The parameters shadow the serverName and port fields; the caller passes the
                // field values.
                EntityConfigurationList ecModificaiones = new EntityConfigurationList();
                if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0 && 
                    this.entitiesConfigurationListOriginal != null && this.entitiesConfigurationListOriginal.Count > 0)
                {
                    foreach (EntityConfiguration ec in this.entitiesConfigurationList)
                    {
                        EntityConfiguration ecOriginal = this.entitiesConfigurationListOriginal.MyFind(ec);
                        if (ecOriginal != null && !(ec.EqualsForChanges(ecOriginal)))
                        {
                            ecModificaiones.Add(ec);
                        }
                    }
                }

                if (ecModificaiones != null && ecModificaiones.Count > 0)
                {
                    // The whole set of changed entries is serialized as a single list document.
                    string xmlEntityConfiguration = SerializeObject(ecModificaiones);

                    this.clientRemoting.SetEntities(serverName, port, xmlEntityConfiguration);
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        /// <summary>
        /// F1 raises HelpRequested and opens the same page as the help button.
        /// </summary>
        private void FrmAdvancedConfiguration_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.ShowHelp();
        }

        private void ShowHelp()
        {
            // The page path is relative; HelpManager resolves it.
            HelpManager.ShowHelp(this, @"html\avanzada.htm");
        }
    }
}
