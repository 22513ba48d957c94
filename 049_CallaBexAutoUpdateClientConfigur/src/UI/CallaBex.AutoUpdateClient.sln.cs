/*
 * Runs a Windows Forms options dialog that reads and edits the settings of a remote update service
 * through ClientRemoting. On load it takes the server name, port and IPv6 flag from
 * ConnectionService. It then fetches the service state, the default configuration and the
 * per-entity configuration list, and clones both configurations so that later saves can send only
 * what changed. Typed properties wrap the combo boxes and the check box, and
 * BindDefaultConfiguration and UnbindDefaultConfiguration copy values between those properties and
 * defaultConfiguration. Remote calls sit behind the same test that clientRemoting exists,
 * serverName is non-empty and port is not int.MinValue, and most handlers write any exception text
 * to the service log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using ConnectionService = CallaBex.AutoUpdateClient.ConnectionService.ConnectionService;
     
    using System.ServiceProcess;
    using CallaBex.AutoUpdateClient.Remoting;
    using CallaBex.AutoUpdateClient.SettingConfiguration;
    using CallaBex.AutoUpdateClient.Enums;
    using CallaBex.AutoUpdateClient.Enums.Configuration;
    using System.Diagnostics;
    using System.Drawing;



        
        
        
        
                
        public partial class FrmConfiguration : Form
        {



            /// <summary>
            /// Read from ConnectionService in FrmConfiguration_Load and shown only in the chkIpv6
            /// box, which the designer disables; none of the code here sends it back to the
            /// service.
            /// </summary>
            private bool useIPv6;

            /// <summary>
            /// Created in FrmConfiguration_Load and null until then, so every guarded handler does
            /// nothing if it runs before Load has succeeded.
            /// </summary>
            private ClientRemoting clientRemoting;
            /// <summary>
            /// The working copy of the entity settings. The apply actions change it in place, and
            /// btnAvanzado_Click replaces it by reference when the advanced dialog returns OK.
            /// </summary>
            private EntityConfigurationList entitiesConfigurationList;
            /// <summary>
            /// Snapshot cloned at load and used by SaveEntitiesConfiguration as the baseline for
            /// change detection. No code here updates it after a save, so every comparison is made
            /// against the state read in FrmConfiguration_Load.
            /// </summary>
            private EntityConfigurationList originalConfigurationList;
            /// <summary>
            /// Together with port, this acts as a "not connected" sentinel: string.Empty here and
            /// int.MinValue for port make every guard in the form fail.
            /// </summary>
            private string serverName = string.Empty;
            private int port = int.MinValue;
            /// <summary>
            /// Both instances start as fresh objects, so they are never null even if Load skips
            /// fetching. The first holds the edited values and the second is replaced with a clone
            /// taken at load, which btnAceptar_Click compares against.
            /// </summary>
            private CallaBex.AutoUpdateClient.SettingConfiguration.DefaultConfiguration defaultConfiguration = new SettingConfiguration.DefaultConfiguration();
            private CallaBex.AutoUpdateClient.SettingConfiguration.DefaultConfiguration defaultConfigurationOriginal = new SettingConfiguration.DefaultConfiguration();

            /// <summary>
            /// Gets or sets a value indicating whether [user warnings].
            /// </summary>
            /// <value><c>true</c> if [user warnings]; otherwise, <c>false</c>.</value>
            public bool UserWarning
            {
                // Maps straight onto the check box with no conversion. The designer starts the box
                // checked, so the value is true until BindDefaultConfiguration overwrites it.
                get { return this.chkUserWarnings.Checked; }
                set { this.chkUserWarnings.Checked = value; }
            }


            /// <summary>
            /// Gets or sets the update mode for check updates.
            /// </summary>
            /// <value>The update mode for check updates.</value>
            public UpdateModes UpdateModeForCheckUpdates
            {
                // Casts the item position to the enum, so the enum value is taken to equal the
                // position of the item, with Manual at 0 and the automatic item at 1. With nothing
                // selected, SelectedIndex is -1 and the cast gives an enum value of -1.
                get { return (UpdateModes)this.cboUpdateModeForCheckUpdates.SelectedIndex; }
                // Writes only when the index differs. Each real write raises SelectedIndexChanged,
                // which enables or disables the dependent combos and may force later modes to
                // Manual. A value outside 0..1 makes the ComboBox throw
                // ArgumentOutOfRangeException.
                set { if ((int)value != this.cboUpdateModeForCheckUpdates.SelectedIndex) this.cboUpdateModeForCheckUpdates.SelectedIndex = (int)value; }
            }

            /// <summary>
            /// Gets or sets the update mode for download updates.
            /// </summary>
            /// <value>The update mode for download updates.</value>
            public UpdateModes UpdateModeForDownloadUpdates
            {
                // Same index-to-enum mapping as the check mode; this combo is enabled only while
                // the check mode is at index 1.
                get { return (UpdateModes)this.cboUpdateModeForDownloadUpdates.SelectedIndex; }
                // A write that changes the index raises
                // cboUpdateModeForDownloadUpdates_SelectedIndexChanged, which can force the
                // install mode back to Manual.
                set { if ((int)value != this.cboUpdateModeForDownloadUpdates.SelectedIndex) this.cboUpdateModeForDownloadUpdates.SelectedIndex = (int)value; }
            }

            /// <summary>
            /// Gets or sets the update mode for install updates.
            /// </summary>
            /// <value>The update mode for install updates.</value>
            public UpdateModes UpdateModeForInstallUpdates
            {
                // Same mapping again; this combo is enabled only while the download mode is at
                // index 1.
                get { return (UpdateModes)this.cboUpdateModeForInstallUpdates.SelectedIndex; }
                set { if ((int)value != this.cboUpdateModeForInstallUpdates.SelectedIndex) this.cboUpdateModeForInstallUpdates.SelectedIndex = (int)value; }
            }

            /// <summary>
            /// Gets or sets the above time of day for check updates.
            /// </summary>
            /// <value>
            /// The above time of day for check updates.
            /// </value>
            public AtTimeOfDay AtTimeOfDayForCheckUpdates
            {
                // The time combos list 24 hourly items starting at hour 0, so the position is cast
                // directly to AtTimeOfDay; for example, choosing the fifteenth item gives
                // (AtTimeOfDay)14.
                get { return (AtTimeOfDay)this.cboAtTimeOfDayForCheckUpdates.SelectedIndex; }
                // Values outside 0..23 throw from the ComboBox setter, because the combo has
                // exactly 24 items.
                set { if ((int)value != this.cboAtTimeOfDayForCheckUpdates.SelectedIndex) this.cboAtTimeOfDayForCheckUpdates.SelectedIndex = (int)value; }
            }

            /// <summary>
            /// Gets or sets the above time of day for download updates.
            /// </summary>
            /// <value>
            /// The above time of day for download updates.
            /// </value>
            public AtTimeOfDay AtTimeOfDayForDownloadUpdates
            {
                // Same hourly mapping, used for the download schedule.
                get { return (AtTimeOfDay)this.cboAtTimeOfDayForDownloadUpdates.SelectedIndex; }
                set { if ((int)value != this.cboAtTimeOfDayForDownloadUpdates.SelectedIndex) this.cboAtTimeOfDayForDownloadUpdates.SelectedIndex = (int)value; }
            }

            /// <summary>
            /// Gets or sets the above time of day for install updates.
            /// </summary>
            /// <value>
            /// The above time of day for install updates.
            /// </value>
            public AtTimeOfDay AtTimeOfDayForInstallUpdates
            {
                // Same hourly mapping, used for the install schedule.
                get { return (AtTimeOfDay)this.cboAtTimeOfDayForInstallUpdates.SelectedIndex; }
                set { if ((int)value != this.cboAtTimeOfDayForInstallUpdates.SelectedIndex) this.cboAtTimeOfDayForInstallUpdates.SelectedIndex = (int)value; }
            }


            /// <summary>
            /// Initializes a new instance of the <see cref="FrmConfiguration"/> class.
            /// </summary>
            public FrmConfiguration()
            {
                // Must run first, because it creates btnHelp and every other control that the rest
                // of the class uses.
                InitializeComponent();
                // The help button appears only when HelpManager reports a help file; F1 still
                // reaches ShowHelp through the form's HelpRequested handler.
                this.btnHelp.Visible = HelpManager.HelpFileExists();
            }

            /// <summary>
            /// Handles the Click event of the btnCancelar control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnCancelar_Click(object sender, EventArgs e)
            {
                // Closes without saving anything. The designer also sets this button as the form's
                // CancelButton, so Escape takes the same path.
                this.Close();
            }

            /// <summary>
            /// Handles the Click event of the btnAceptar control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnAceptar_Click(object sender, EventArgs e)
            {
                // Saves the current cursor so that the finally block can restore it whatever path
                // the method takes.
                var cursor = this.Cursor;
                try
                {
                    // Returns early when there is no connection, but the finally block still runs
                    // and closes the form, so the dialog closes without saving.
                    if (clientRemoting == null || string.IsNullOrEmpty(serverName) || port == int.MinValue)
                    {
                        return;
                    }

                    // Copies the combo and check box values into defaultConfiguration first.
                    // Without this step the comparison below would always see the values loaded
                    // from the service and never detect an edit.
                    UnbindDefaultConfiguration();

                    // Relies on DefaultConfiguration's Equals against the clone taken at load.
                    // When nothing changed, the form closes without a prompt and without any
                    // remote call.
                    if (!defaultConfiguration.Equals(defaultConfigurationOriginal))
                    {
                        // A throwaway instance used only for its UpdateModeToString formatter,
                        // which turns each mode and hour pair into the text shown in the prompt.
                        var entityConfiguration = new EntityConfiguration();
                        string strUpdateModeForCheck = entityConfiguration.UpdateModeToString(this.UpdateModeForCheckUpdates, this.AtTimeOfDayForCheckUpdates);
                        string strUpdateModeForDownload = entityConfiguration.UpdateModeToString(this.UpdateModeForDownloadUpdates, this.AtTimeOfDayForDownloadUpdates);
                        string strUpdateModeForInstall = entityConfiguration.UpdateModeToString(this.UpdateModeForInstallUpdates, this.AtTimeOfDayForInstallUpdates);
                        // The prompt defaults to the second button, so pressing Enter answers No.
                        // Only Yes saves. Only the default configuration is saved here; the entity
                        // list is not sent on accept.
                        if (MessageBox.Show("Las opciones de configuración general que has seleccionado son:" + System.Environment.NewLine
                            + System.Environment.NewLine + "Comprobación: " + strUpdateModeForCheck
                            + System.Environment.NewLine + "Descarga: " + strUpdateModeForDownload
                            + System.Environment.NewLine + "Instalación: " + strUpdateModeForInstall
                            + System.Environment.NewLine + "Activar aviso: " + (chkUserWarnings.Checked ? "Sí" : "No")
                            + System.Environment.NewLine + System.Environment.NewLine
                            + "¿Estás seguro de guardar esta configuración como configuración por defecto?",
                            "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The wait cursor stays on during the remote save; the finally block
                            // restores the saved cursor.
                            this.Cursor = Cursors.WaitCursor;
                            //Guardamos la configuración compartida de todas las entidades
                            SaveDefaultConfiguration(serverName, port);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Writes the failure to the service log only when connection data exists. Any
                    // error while logging is swallowed so that the finally block can still close
                    // the form.
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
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
                    // Runs after the early return, a No answer, success or failure alike. The form
                    // therefore always closes here, and the designer's DialogResult.OK on this
                    // button sets the result.
                    this.Cursor = cursor;
                    this.Close();
                }
            }


            /// <summary>
            /// Handles the Load event of the FrmConfiguration control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void FrmConfiguration_Load(object sender, EventArgs e)
            {
                // Starting at Stopped means that, if anything fails before the state is read, the
                // finally block still shows the stopped text, icon and buttons.
                var cursor = this.Cursor;
                var stateService = ServiceControllerStatus.Stopped;
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Everything after this depends on the connection data: clientRemoting is
                    // created first, and each fetch below passes serverName and port to it.
                    clientRemoting = new ClientRemoting();
                    serverName = ConnectionService.ServerName;
                    port = ConnectionService.Port;
                    useIPv6 = ConnectionService.UseIPv6;

                    // Without a server name or port, none of the fetching happens, and the combos,
                    // defaults and lists keep their designer and field-initialiser state.
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        this.txtServerName.Text = serverName;
                        this.txtPort.Text = port.ToString();
                        this.chkIpv6.Checked = useIPv6;

                        // The state is only stored here; it is shown in the finally block so that
                        // the display is set even when a later fetch throws.
                        stateService = GetStateService(serverName, port);
                        defaultConfiguration = GetDefaultConfiguration(serverName, port);
                        // Clones right after fetching so that btnAceptar_Click can tell later
                        // edits apart from the loaded values.
                        defaultConfigurationOriginal = (CallaBex.AutoUpdateClient.SettingConfiguration.DefaultConfiguration)defaultConfiguration.Clone();
                        // Passing true is required for any entity to be added;
                        // GetEntitiesConfiguration adds an entry only when this flag is set.
                        entitiesConfigurationList = GetEntitiesConfiguration(serverName, port, true);
                        if (entitiesConfigurationList != null)
                            originalConfigurationList = (EntityConfigurationList)entitiesConfigurationList.Clone();
                        // Must follow the fetch. Each property write raises the combo handlers,
                        // which enable or disable the dependent controls to match the loaded
                        // modes.
                        BindDefaultConfiguration();
                        // Runs after binding, because IsThereCustomEntities compares each entity
                        // with defaultConfiguration.
                        this.lblCustomEntities.Visible = IsThereCustomEntities();
                        ShowTitleStatus();
                    }
                    // Sits outside the connection test because GetLog applies the same test itself
                    // and leaves the log box empty without a connection.
                    GetLog();
                }
                catch (Exception ex)
                {
                    // Any failure while loading is logged to the service when possible and
                    // otherwise ignored, so the form still opens with whatever was loaded before
                    // the failure.
                    this.Cursor = cursor;
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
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
                    // Always refreshes the service display from stateService. GetServiceVersion is
                    // outside the try, so an exception thrown there leaves the Load handler.
                    this.Cursor = cursor;
                    SetStateServiceText(stateService);
                    SetStateServiceIcon(stateService);
                    SetStatusServiceButton(stateService);
                    // Selecting index 0 afterwards raises lbOptions_SelectedIndexChanged, which
                    // shows the updates panel and hides the service panel.
                    this.lblServiceVersion.Text = GetServiceVersion(serverName, port);

                    /*Para que inicialmente quede seleccionado el primer item del listbox*/
                    this.lbOptions.SelectedIndex = 0;
                }
            }


            /// <summary>
            /// Gets the state service.
            /// </summary>
            /// <param name="serverName">Name of the server.</param>
            /// <param name="port">The port.</param>
            /// <returns></returns>
            private ServiceControllerStatus GetStateService(string serverName, int port)
            {
                // Maps the state text returned by the service onto ServiceControllerStatus by
                // exact, case-sensitive match. The texts are the same ones SetStateServiceText
                // writes, so a state survives the round trip.
                string state = string.Empty;

                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                {
                    // A remoting failure here is not caught, so it propagates to the calling
                    // handler's catch block.
                    state = clientRemoting.GetStateService(serverName, port);
                    switch (state)
                    {
                        case "En ejecución":
                            return ServiceControllerStatus.Running;
                        case "Detenido":
                            return ServiceControllerStatus.Stopped;
                        case "Pausado":
                            return ServiceControllerStatus.Paused;
                        case "Deteniéndose":
                            return ServiceControllerStatus.StopPending;
                        case "Arrancando":
                            return ServiceControllerStatus.StartPending;
                        // Any text that is not recognised, including an empty one, is reported as
                        // Stopped rather than as an unknown state.
                        default:
                            return ServiceControllerStatus.Stopped;
                    }

                }

                // With no connection data the method makes no remote call and reports Stopped.
                return ServiceControllerStatus.Stopped;
            }

            /// <summary>
            /// Gets the version of service.
            /// </summary>
            /// <param name="serverName">Name of the server.</param>
            /// <param name="port">The port.</param>
            /// <returns></returns>
            private string GetServiceVersion(string serverName, int port)
            {
                // The test reads the serverName and port fields, while the call uses the
                // parameters; every caller here passes the fields, so the two match.
                if (clientRemoting != null && !string.IsNullOrEmpty(this.serverName) && this.port != int.MinValue)
                {
                    return clientRemoting.GetVersionService(serverName, port);
                }
                // The empty string ends up in lblServiceVersion, replacing the designer text when
                // there is no connection.
                return string.Empty;
            }

            /// <summary>
            /// Gets the default configuration.
            /// </summary>
            /// <param name="serverName">Name of the server.</param>
            /// <param name="port">The port.</param>
            /// <returns></returns>
            private CallaBex.AutoUpdateClient.SettingConfiguration.DefaultConfiguration GetDefaultConfiguration(string serverName, int port)
            {
                // Fallback instance, returned unchanged when there is no connection, the response
                // is empty or anything fails.
                CallaBex.AutoUpdateClient.SettingConfiguration.DefaultConfiguration defaultConfiguration = new SettingConfiguration.DefaultConfiguration();

                try
                {
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        var strDefaultConfig = clientRemoting.GetDefaultConfiguration(serverName, port);
                        // An empty response is not an error; the method simply returns the
                        // fallback defaults.
                        if (!string.IsNullOrEmpty(strDefaultConfig))
                        {
                            XmlSerializer serializerDefaultConfig = new XmlSerializer(typeof(SettingConfiguration.DefaultConfiguration));
                            // XmlSerializer reads the XML string into DefaultConfiguration;
                            // malformed XML or a root element it does not expect throws, and the
                            // catch below swallows it.
                            defaultConfiguration = (CallaBex.AutoUpdateClient.SettingConfiguration.DefaultConfiguration)serializerDefaultConfig.Deserialize(new StringReader(strDefaultConfig));
                        }
                    }
                }
                catch { }
                // Because every failure is swallowed, the caller never gets null. A remote or
                // parse error looks the same as a service that returned no configuration.
                return defaultConfiguration;
            }




            /// <summary>
            /// Gets the entities configuration.
            /// </summary>
            /// <param name="serverName">Name of the server.</param>
            /// <param name="port">The port.</param>
            /// <param name="excludeEntityUK">if set to <c>true</c> a la entidad de UK no le aplicamos las opciones por defecto.</param>
            /// <returns></returns>
            private EntityConfigurationList GetEntitiesConfiguration(string serverName, int port, bool excludeEntityUK)
            {
                // Always returns a list, which is empty when there is no connection, the response
                // is empty or no entity passes the filter below.
                var entityConfigurationList = new EntityConfigurationList();

                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                {
                    var strEntities = clientRemoting.GetEntities(serverName, port);

                    if (!string.IsNullOrEmpty(strEntities))
                    {
                        var doc = new XmlDocument();
                        // Clearing XmlResolver stops XmlDocument from fetching external DTDs or
                        // entities while it parses the service response.
                        doc.XmlResolver = null;
                        doc.LoadXml(strEntities);
                        // The per-field variables are declared once outside the loop and reset at
                        // the start of each element, so a field missing from one entity never
                        // carries over a value from the previous one.
                        var entityId = string.Empty;
                        var productId = string.Empty;
                        var friendlyName = string.Empty;
                        var culture = string.Empty;
                        var serialNumber = string.Empty;
                        var keyFile = string.Empty;
                        var versionInstalled = string.Empty;
                        var versionsAvailable = new List<string>();
                        var lastCheck = string.Empty;
                        var periodCheck = new TimeSpan();
                        var updateModeForCheckUpdates = UpdateModes.Manual;
                        var updateModeForDownloadUpdates = UpdateModes.Manual;
                        var updateModeForInstallUpdates = UpdateModes.Manual;
                        var atTimeOfDayForCheckUpdates = AtTimeOfDay.At_14_Oclock;
                        var atTimeOfDayForDownloadUpdates = AtTimeOfDay.At_18_Oclock;
                        var atTimeOfDayForInstallUpdates = AtTimeOfDay.At_22_Oclock;
                        var userWarning = true;

                        // The location of the running assembly is passed to MappedDriveResolver
                        // for every entity when building keyFileToShow.
                        var netPathName = System.Reflection.Assembly.GetExecutingAssembly().Location;


                        var root = doc.DocumentElement;
                        // Collects every EntityConfiguration element in the document at any depth,
                        // and each one becomes a candidate entity.
                        var nodeList = doc.GetElementsByTagName("EntityConfiguration");
                        foreach (XmlElement node in nodeList)
                        {
                            entityId = string.Empty;
                            // GetElementsByTagName searches all descendants. The Count == 1 test
                            // therefore leaves the field empty both when the tag is missing and
                            // when it appears more than once inside the element.
                            var elementEntityList = node.GetElementsByTagName("EntityId");
                            if (elementEntityList != null && elementEntityList.Count == 1)
                            {
                                entityId = elementEntityList[0].InnerText;
                            }
                            productId = string.Empty;
                            var elementProductIdList = node.GetElementsByTagName("ProductId");
                            if (elementProductIdList != null && elementProductIdList.Count == 1)
                            {
                                productId = elementProductIdList[0].InnerText;
                            }
                            friendlyName = string.Empty;
                            var elementFriendlyNameList = node.GetElementsByTagName("FriendlyName");
                            if (elementFriendlyNameList != null && elementFriendlyNameList.Count == 1)
                            {
                                friendlyName = elementFriendlyNameList[0].InnerText;
                            }
                            culture = string.Empty;
                            var elementcultureList = node.GetElementsByTagName("Culture");
                            if (elementcultureList != null && elementcultureList.Count == 1)
                            {
                                culture = elementcultureList[0].InnerText;
                            }
                            serialNumber = string.Empty;
                            var elementSerialNumberList = node.GetElementsByTagName("SerialNumber");
                            if (elementSerialNumberList != null && elementSerialNumberList.Count == 1)
                            {
                                serialNumber = elementSerialNumberList[0].InnerText;
                            }
                            keyFile = string.Empty;
                            var elementkeyFileList = node.GetElementsByTagName("KeyFile");
                            if (elementkeyFileList != null && elementkeyFileList.Count == 1)
                            {
                                keyFile = elementkeyFileList[0].InnerText;
                            }
                            versionInstalled = string.Empty;
                            var elementVersionInstalledList = node.GetElementsByTagName("VersionInstalled");
                            if (elementVersionInstalledList != null && elementVersionInstalledList.Count == 1)
                            {
                                versionInstalled = elementVersionInstalledList[0].InnerText;
                            }
                            // The list is cleared for each entity, and its items are copied into
                            // the entity later, so entities never share this list instance.
                            versionsAvailable.Clear();
                            var elementVersionsAvailableList = node.GetElementsByTagName("VersionsAvailable");
                            if (elementVersionsAvailableList != null && elementVersionsAvailableList.Count == 1 && elementVersionsAvailableList[0].HasChildNodes)
                            {
                                // Each child of VersionsAvailable adds its InnerText, whatever the
                                // child element's name. An element with no children leaves the
                                // list empty.
                                foreach (XmlNode cchildNode in elementVersionsAvailableList[0].ChildNodes)
                                {
                                    versionsAvailable.Add(cchildNode.InnerText);
                                }
                            }
                            lastCheck = string.Empty;
                            var elementLastCheckList = node.GetElementsByTagName("LastCheck");
                            if (elementLastCheckList != null && elementLastCheckList.Count == 1)
                            {
                                lastCheck = elementLastCheckList[0].InnerText;
                            }
                            // A zero TimeSpan marks "not given" and later leaves the entity's own
                            // period untouched.
                            periodCheck = new TimeSpan();
                            var elementPeriodCheckList = node.GetElementsByTagName("PeriodCheckFeeds");
                            if (elementPeriodCheckList != null && elementPeriodCheckList.Count == 1)
                            {
                                // XmlConvert.ToTimeSpan expects the XML duration form; for
                                // example, "PT1H" gives one hour. Other text throws
                                // FormatException, which ends the whole parse and propagates to
                                // the caller.
                                periodCheck = XmlConvert.ToTimeSpan(elementPeriodCheckList[0].InnerText);
                            }
                            // Each mode defaults to Manual when its tag is missing.
                            updateModeForCheckUpdates = UpdateModes.Manual;
                            var elementUpdateModeForCheckUpdatesList = node.GetElementsByTagName("UpdateModeForCheckUpdates");
                            if (elementUpdateModeForCheckUpdatesList != null && elementUpdateModeForCheckUpdatesList.Count == 1)
                            {
                                // Enum.Parse is case-sensitive here and also accepts numeric
                                // strings. An unknown name throws ArgumentException out of the
                                // method, so no entity list is returned.
                                updateModeForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), elementUpdateModeForCheckUpdatesList[0].InnerText);
                            }
                            updateModeForDownloadUpdates = UpdateModes.Manual;
                            var elementUpdateModeForDownloadUpdatesList = node.GetElementsByTagName("UpdateModeForDownloadUpdates");
                            if (elementUpdateModeForDownloadUpdatesList != null && elementUpdateModeForDownloadUpdatesList.Count == 1)
                            {
                                updateModeForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), elementUpdateModeForDownloadUpdatesList[0].InnerText);
                            }
                            updateModeForInstallUpdates = UpdateModes.Manual;
                            var elementUpdateModeForInstallUpdatesList = node.GetElementsByTagName("UpdateModeForInstallUpdates");
                            if (elementUpdateModeForInstallUpdatesList != null && elementUpdateModeForInstallUpdatesList.Count == 1)
                            {
                                updateModeForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), elementUpdateModeForInstallUpdatesList[0].InnerText);
                            }
                            // The three schedule hours have separate defaults (At_14_Oclock,
                            // At_18_Oclock, At_22_Oclock), used when the tag is absent or
                            // repeated.
                            atTimeOfDayForCheckUpdates = AtTimeOfDay.At_14_Oclock;
                            var elementAtTimeOfDayForCheckUpdatesList = node.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                            if (elementAtTimeOfDayForCheckUpdatesList != null && elementAtTimeOfDayForCheckUpdatesList.Count == 1)
                            {
                                atTimeOfDayForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), elementAtTimeOfDayForCheckUpdatesList[0].InnerText);
                            }
                            atTimeOfDayForDownloadUpdates = AtTimeOfDay.At_18_Oclock;
                            var elementAtTimeOfDayForDownloadUpdatesList = node.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                            if (elementAtTimeOfDayForDownloadUpdatesList != null && elementAtTimeOfDayForDownloadUpdatesList.Count == 1)
                            {
                                atTimeOfDayForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), elementAtTimeOfDayForDownloadUpdatesList[0].InnerText);
                            }
                            atTimeOfDayForInstallUpdates = AtTimeOfDay.At_22_Oclock;
                            var elementAtTimeOfDayForInstallUpdatesList = node.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                            if (elementAtTimeOfDayForInstallUpdatesList != null && elementAtTimeOfDayForInstallUpdatesList.Count == 1)
                            {
                                atTimeOfDayForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), elementAtTimeOfDayForInstallUpdatesList[0].InnerText);
                            }
                            // Defaults to true only when the tag is missing or repeated.
                            userWarning = true;
                            var elementUserWarning = node.GetElementsByTagName("UserWarning");
                            if (elementUserWarning != null && elementUserWarning.Count == 1)
                            {
                                // TryParse accepts "true" or "false" in any case. On failure it
                                // sets the out value to false, so malformed text gives false
                                // rather than the true default.
                                bool.TryParse(elementUserWarning[0].InnerText, out userWarning);
                            }

                            // An entity is added only when excludeEntityUK is true and its product
                            // id differs, ignoring case, from the one literal id. Entities with
                            // that id never reach the list.
                            if (excludeEntityUK && !productId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
                            {
                                EntityConfiguration entityConfiguration = new EntityConfiguration();
                                entityConfiguration.EntityId = entityId;
                                entityConfiguration.ProductId = productId;
                                entityConfiguration.FriendlyName = friendlyName;
                                entityConfiguration.Culture = culture;
                                entityConfiguration.SerialNumber = serialNumber;
                                entityConfiguration.KeyFile = keyFile;
                                entityConfiguration.VersionInstalled = versionInstalled;
                                foreach (var s in versionsAvailable)
                                {
                                    entityConfiguration.VersionsAvailable.Add(s);
                                }

                                // TryParse uses the current culture. Text that cannot be parsed
                                // leaves DateTime.MinValue as LastCheck rather than failing the
                                // load.
                                DateTime lastCheckTime = DateTime.MinValue;
                                DateTime.TryParse(lastCheck, out lastCheckTime);
                                entityConfiguration.LastCheck = lastCheckTime;
                                // Assigns the period only when one was read, keeping whatever
                                // default EntityConfiguration holds otherwise.
                                if (periodCheck != TimeSpan.Zero)
                                    entityConfiguration.PeriodForCheckFeeds = periodCheck;
                                entityConfiguration.UpdateModeForCheckUpdates = updateModeForCheckUpdates;
                                entityConfiguration.UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
                                entityConfiguration.UpdateModeForInstallUpdates = updateModeForInstallUpdates;
                                entityConfiguration.AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
                                entityConfiguration.AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
                                entityConfiguration.AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
                                entityConfiguration.UserWarning = userWarning;
                                // Derived from KeyFile after it is set. KeyFile keeps the raw
                                // value, and keyFileToShow holds what MappedDriveResolver returns
                                // for it.
                                entityConfiguration.keyFileToShow = MappedDriveResolver.FixedDriveToNetworkDrive(entityConfiguration.KeyFile, netPathName);
                                entityConfigurationList.Add(entityConfiguration);
                            }
                        }
                    }
                }

                return entityConfigurationList;
            }

            /// <summary>
            /// Saves the entities configuration.
            /// </summary>
            /// <param name="serverName">Name of the server.</param>
            /// <param name="port">The port.</param>
            private void SaveEntitiesConfiguration(string serverName, int port)
            {
                // Sends only the entities whose settings differ from the snapshot taken at load.
                // With no connection it does nothing, and remoting or serialization failures
                // propagate to the caller.
                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                {
                    EntityConfigurationList entitiesToSave = new EntityConfigurationList();

                    // Both the working list and the snapshot must be non-empty; otherwise nothing
                    // is sent.
                    if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0 && this.originalConfigurationList != null && this.originalConfigurationList.Count > 0)
                    {
                        foreach (var entity in this.entitiesConfigurationList)
                        {
                            // Pairs each working entity with its snapshot entry through MyFind.
                            // Entities that have no snapshot entry are skipped and so are never
                            // sent.
                            var entityOriginal = this.originalConfigurationList.MyFind(entity);
                            if (entityOriginal != null)
                            {
                                // EqualsForChanges decides what counts as a change; entities it
                                // reports as equal are left out of the payload.
                                if (!entity.EqualsForChanges(entityOriginal))
                                {
                                    entitiesToSave.Add(entity);
                                }
                            }
                        }
                    }

                    // With no changed entities, no remote call is made at all.
                    if (entitiesToSave != null && entitiesToSave.Count > 0)
                    {
                        // The changed subset is serialized as an EntityConfigurationList, so the
                        // service receives only the entries that changed, not the whole list.
                        var strEntities = SerializeObject(entitiesToSave);


                        clientRemoting.SetEntities(serverName, port, strEntities);
                    }

                }
            }




            /// <summary>
            /// Saves the default configuration.
            /// </summary>
            /// <param name="serverName">Name of the server.</param>
            /// <param name="port">The port.</param>
            private void SaveDefaultConfiguration(string serverName, int port)
            {
                if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                {
                    // Serializes the fields as they stand, so the caller must run
                    // UnbindDefaultConfiguration first for the form's values to be included;
                    // btnAceptar_Click does so.
                    var strDefaultConfig = SerializeObject(defaultConfiguration);

                    clientRemoting.SetDefaultConfiguration(serverName, port, strDefaultConfig);
                }
            }

            /// <summary>
            /// Serializes the object.
            /// </summary>
            /// <param name="obj">The obj.</param>
            /// <returns></returns>
            private string SerializeObject(object obj)
            {
                // Serializes through a MemoryStream, reloads the bytes into an XmlDocument and
                // returns its InnerXml, giving the XML as a single string for the remoting call.
                var doc = new XmlDocument();
                // The serializer is built for the runtime type, so a subclass instance is written
                // as that subclass.
                var serializer = new XmlSerializer(obj.GetType());

                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.Serialize(ms, obj);
                    // The stream must be rewound to position 0 after writing, or doc.Load would
                    // start at the end and find no XML.
                    ms.Position = 0;
                    doc.Load(ms);
                    ms.Close();

                    return doc.InnerXml;
                }
            }

            /// <summary>
            /// Binds the default configuration.
            /// </summary>
            private void BindDefaultConfiguration()
            {
                // Writes in the order check, download, install. Each write raises its combo
                // handler, which enables dependent controls and may reset later modes to Manual
                // before the next line assigns them.
                if (this.defaultConfiguration != null)
                {
                    this.UpdateModeForCheckUpdates = this.defaultConfiguration.UpdateModeForCheckUpdates;
                    this.UpdateModeForDownloadUpdates = this.defaultConfiguration.UpdateModeForDownloadUpdates;
                    this.UpdateModeForInstallUpdates = this.defaultConfiguration.UpdateModeForInstallUpdates;

                    this.AtTimeOfDayForCheckUpdates = this.defaultConfiguration.AtTimeOfDayForCheckUpdates;
                    this.AtTimeOfDayForDownloadUpdates = this.defaultConfiguration.AtTimeOfDayForDownloadUpdates;
                    this.AtTimeOfDayForInstallUpdates = this.defaultConfiguration.AtTimeOfDayForInstallUpdates;

                    // The check box has no handler, so this write has no side effects.
                    this.UserWarning = this.defaultConfiguration.UserWarning;
                }
            }

            /// <summary>
            /// Unbinds the default configuration.
            /// </summary>
            private void UnbindDefaultConfiguration()
            {
                // The reverse of BindDefaultConfiguration: it reads the current control state into
                // defaultConfiguration without touching the service.
                if (this.defaultConfiguration != null)
                {
                    this.defaultConfiguration.UpdateModeForCheckUpdates = this.UpdateModeForCheckUpdates;
                    this.defaultConfiguration.UpdateModeForDownloadUpdates = this.UpdateModeForDownloadUpdates;
                    this.defaultConfiguration.UpdateModeForInstallUpdates = this.UpdateModeForInstallUpdates;

                    this.defaultConfiguration.AtTimeOfDayForCheckUpdates = this.AtTimeOfDayForCheckUpdates;
                    this.defaultConfiguration.AtTimeOfDayForDownloadUpdates = this.AtTimeOfDayForDownloadUpdates;
                    this.defaultConfiguration.AtTimeOfDayForInstallUpdates = this.AtTimeOfDayForInstallUpdates;

                    this.defaultConfiguration.UserWarning = this.UserWarning;
                }
            }


            /// <summary>
            /// Determines whether [is there custom entities].
            /// </summary>
            /// <returns>
            ///   <c>true</c> if [is there custom entities]; otherwise, <c>false</c>.
            /// </returns>
            private bool IsThereCustomEntities()
            {
                // Returns true as soon as one entity differs from defaultConfiguration. If
                // entitiesConfigurationList is null, the foreach throws, and the catch turns that
                // into false.
                bool isThereCustom = false;
                try
                {
                    foreach (var e in entitiesConfigurationList)
                    {
                        // Entities with the excluded product id are skipped, so they never count
                        // as customised even when the advanced dialog returns them.
                        if (!e.ProductId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Any one of the seven compared settings is enough. For example, an
                            // entity matching in everything but UserWarning still counts as
                            // custom.
                            if (e.UpdateModeForCheckUpdates != this.defaultConfiguration.UpdateModeForCheckUpdates
                                || e.UpdateModeForDownloadUpdates != this.defaultConfiguration.UpdateModeForDownloadUpdates
                                || e.UpdateModeForInstallUpdates != this.defaultConfiguration.UpdateModeForInstallUpdates
                                || e.AtTimeOfDayForCheckUpdates != this.defaultConfiguration.AtTimeOfDayForCheckUpdates
                                || e.AtTimeOfDayForDownloadUpdates != this.defaultConfiguration.AtTimeOfDayForDownloadUpdates
                                || e.AtTimeOfDayForInstallUpdates != this.defaultConfiguration.AtTimeOfDayForInstallUpdates
                                || e.UserWarning != this.defaultConfiguration.UserWarning)
                            {
                                isThereCustom = true;
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    isThereCustom = false;
                }

                return isThereCustom;
            }



            /// <summary>
            /// Shows the title status.
            /// </summary>
            private void ShowTitleStatus()
            {
                #region Mostramos un mensaje si hay actualizaciones pendientes


                // Any entity with at least one available version marks updates as pending. A null
                // or empty list shows the up-to-date message.
                var existeVersiones = false;
                if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                {
                    foreach (var entitie in this.entitiesConfigurationList)
                    {
                        if (entitie.VersionsAvailable != null && entitie.VersionsAvailable.Count > 0)
                        {
                            existeVersiones = true;
                            break;
                        }
                    }
                }
                if (existeVersiones)
                {
                    this.lblTitleStatus.ForeColor = Color.Red;
                    this.lblTitleStatus.Text = "Tienes actualizaciones pendientes de instalar para alguna de tus aplicaciones.";
                }
                else
                {
                    this.lblTitleStatus.ForeColor = Color.Green;
                    this.lblTitleStatus.Text = "Todas tus aplicaciones están actualizadas con las ultimas versiones disponibles.";
                }

                #endregion
            }

            /// <summary>
            /// Handles the Click event of the btnPause control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnPause_Click(object sender, EventArgs e)
            {
                // Saves the cursor because both the catch and the finally blocks restore it.
                var cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        // Pauses the service and then asks for the state again, so the display
                        // shows whatever the service reports straight after the command, which may
                        // still be a pending state.
                        clientRemoting.PauseService(serverName, port);
                        var state = GetStateService(serverName, port);
                        SetStateServiceText(state);
                        SetStateServiceIcon(state);
                        SetStatusServiceButton(state);
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = cursor;
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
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
                    this.Cursor = cursor;
                }
            }

            /// <summary>
            /// Handles the Click event of the btnContinue control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnContinue_Click(object sender, EventArgs e)
            {
                var cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        // Resumes the service and then re-reads the state, in the same way as
                        // btnPause_Click.
                        clientRemoting.ResumeService(serverName, port);
                        var state = GetStateService(serverName, port);
                        SetStateServiceText(state);
                        SetStateServiceIcon(state);
                        SetStatusServiceButton(state);
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = cursor;
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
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
                    this.Cursor = cursor;
                }
            }

            /// <summary>
            /// Handles the Click event of the btnGetVersion control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnGetVersion_Click(object sender, EventArgs e)
            {
                var cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        // Restores the cursor before the modal message box, so the wait cursor is
                        // not shown while the user reads the version.
                        var strVersion = clientRemoting.GetVersionService(serverName, port);
                        this.Cursor = cursor;
                        MessageBox.Show(strVersion);

                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = cursor;
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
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
                    this.Cursor = cursor;
                }
            }


            /// <summary>
            /// Sets the state of the service text.
            /// </summary>
            /// <param name="state">The state.</param>
            private void SetStateServiceText(ServiceControllerStatus state)
            {
                // Produces exactly the texts that GetStateService parses, so the mapping runs in
                // both directions. Any other state is shown as the stopped text.
                var strState = string.Empty;
                switch (state)
                {
                    case ServiceControllerStatus.Running:
                        strState = "En ejecución";
                        break;
                    case ServiceControllerStatus.Stopped:
                        strState = "Detenido";
                        break;
                    case ServiceControllerStatus.Paused:
                        strState = "Pausado";
                        break;
                    case ServiceControllerStatus.StopPending:
                        strState = "Deteniéndose";
                        break;
                    case ServiceControllerStatus.StartPending:
                        strState = "Arrancando";
                        break;
                    default:
                        strState = "Detenido";
                        break;
                }
                this.lblStateService.Text = strState;
            }

            /// <summary>
            /// Sets the state of the service icon.
            /// </summary>
            /// <param name="state">The state.</param>
            private void SetStateServiceIcon(ServiceControllerStatus state)
            {
                // Picks an image by index from imgList. Running and StartPending share index 3,
                // Paused and StopPending share 2, Stopped uses 1 and any other state uses 0. The
                // designer keys four images.
                switch (state)
                {
                    case ServiceControllerStatus.Running:
                        this.pbIcono.Image = imgList.Images[3];
                        break;
                    case ServiceControllerStatus.Stopped:
                        this.pbIcono.Image = imgList.Images[1];
                        break;
                    case ServiceControllerStatus.Paused:
                        this.pbIcono.Image = imgList.Images[2];
                        break;
                    case ServiceControllerStatus.StopPending:
                        this.pbIcono.Image = imgList.Images[2];
                        break;
                    case ServiceControllerStatus.StartPending:
                        this.pbIcono.Image = imgList.Images[3];
                        break;
                    default:
                        this.pbIcono.Image = imgList.Images[0];
                        break;
                }
            }

            /// <summary>
            /// Enables Pause only while the service is running or starting, and Continue only while
            /// it is paused; every other state disables both buttons.
            /// </summary>
            private void SetStatusServiceButton(ServiceControllerStatus state)
            {
                switch (state)
                {
                    case ServiceControllerStatus.StartPending:
                    case ServiceControllerStatus.Running:
                        this.btnPause.Enabled = true;
                        this.btnContinue.Enabled = false;
                        break;
                    case ServiceControllerStatus.Stopped:
                        this.btnPause.Enabled = false;
                        this.btnContinue.Enabled = false;
                        break;
                    case ServiceControllerStatus.Paused:
                        this.btnPause.Enabled = false;
                        this.btnContinue.Enabled = true;
                        break;
                    case ServiceControllerStatus.StopPending:
                        this.btnPause.Enabled = false;
                        this.btnContinue.Enabled = false;
                        break;
                    default:
                        this.btnPause.Enabled = false;
                        this.btnContinue.Enabled = false;
                        break;
                }
            }


            /// <summary>
            /// Handles the Click event of the btnPersonalizacion control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnAvanzado_Click(object sender, EventArgs e)
            {
                // Without an entity list, the advanced dialog is not opened.
                if (this.entitiesConfigurationList == null)
                    return;
                // Passes a clone of the list, the current general settings and the connection, so
                // edits made in the dialog do not touch this form's list unless the user confirms
                // with OK.
                using (var frmAdvancedConfiguration = new FrmAdvancedConfiguration((EntityConfigurationList)this.entitiesConfigurationList.Clone(),
                    this.UpdateModeForCheckUpdates,
                    this.UpdateModeForDownloadUpdates,
                    this.UpdateModeForInstallUpdates,
                    this.AtTimeOfDayForCheckUpdates,
                    this.AtTimeOfDayForDownloadUpdates,
                    this.AtTimeOfDayForInstallUpdates,
                    this.UserWarning,
                    clientRemoting,
                    serverName,
                    port))
                {

                    // On OK, the dialog's list becomes the working list by reference, and the
                    // custom-entities label is recomputed against defaultConfiguration.
                    if (frmAdvancedConfiguration.ShowDialog(this) == DialogResult.OK)
                    {
                        EntityConfigurationList entitiesConfigurationListAux = frmAdvancedConfiguration.entitiesConfigurationList;
                        // Clear empties the list object this form held before the reference moves
                        // to the dialog's list.
                        this.entitiesConfigurationList.Clear();
                        this.entitiesConfigurationList = entitiesConfigurationListAux;
                        this.lblCustomEntities.Visible = IsThereCustomEntities();
                    }
                    else
                    {
                        // On any other result, the edits are dropped but LastCheck and
                        // VersionsAvailable are copied back, so checks run inside the dialog are
                        // kept.
                        if (frmAdvancedConfiguration.entitiesConfigurationList != null)
                        {
                            EntityConfigurationList entitiesConfigurationListAux = (EntityConfigurationList)frmAdvancedConfiguration.entitiesConfigurationList.Clone();

                            foreach (var e1 in this.entitiesConfigurationList)
                            {
                                // Entities are matched through MyFind; an entity with no match in
                                // the dialog's list keeps its old values.
                                var e2 = entitiesConfigurationListAux.MyFind(e1);
                                if (e2 != null)
                                {
                                    e1.LastCheck = e2.LastCheck;
                                    // The VersionsAvailable list is assigned by reference from the
                                    // clone made just above, not copied item by item.
                                    e1.VersionsAvailable = e2.VersionsAvailable;
                                }
                            }
                        }
                    }
                }
            }


            /// <summary>
            /// Handles the Click event of the btnRefrescarLog control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            private void btnRefrescarLog_Click(object sender, EventArgs e)
            {
                // Reloads the log text from the service through GetLog.
                GetLog();
            }
            /// <summary>
            /// Updates the entities to user config.
            /// </summary>
            private void UpdateEntitiesToUserConfig()
            {
                // Copies the current combo and check box values, not defaultConfiguration, into
                // every entity in the working list. Nothing is sent to the service until
                // SaveEntitiesConfiguration runs.
                if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                {
                    foreach (var e in this.entitiesConfigurationList)
                    {
                        e.UpdateModeForCheckUpdates = this.UpdateModeForCheckUpdates;
                        e.UpdateModeForDownloadUpdates = this.UpdateModeForDownloadUpdates;
                        e.UpdateModeForInstallUpdates = this.UpdateModeForInstallUpdates;

                        e.AtTimeOfDayForCheckUpdates = this.AtTimeOfDayForCheckUpdates;
                        e.AtTimeOfDayForDownloadUpdates = this.AtTimeOfDayForDownloadUpdates;
                        e.AtTimeOfDayForInstallUpdates = this.AtTimeOfDayForInstallUpdates;

                        e.UserWarning = this.UserWarning;
                    }
                }
            }

            /// <summary>
            /// Updates the entities to generic configuration.
            /// </summary>
            private void UpdateEntitiesToGenericConfiguration()
            {
                // Copies defaultConfiguration into every entity. Those values match the form's
                // controls only after UnbindDefaultConfiguration has run.
                if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                {
                    foreach (var e in this.entitiesConfigurationList)
                    {
                        // Looks the entity up in the same list it iterates, so the match is
                        // usually the entry currently being visited.
                        var entity = this.entitiesConfigurationList.MyFind(e);
                        if (entity != null)
                        {
                            entity.UpdateModeForCheckUpdates = this.defaultConfiguration.UpdateModeForCheckUpdates;
                            entity.UpdateModeForDownloadUpdates = this.defaultConfiguration.UpdateModeForDownloadUpdates;
                            entity.UpdateModeForInstallUpdates = this.defaultConfiguration.UpdateModeForInstallUpdates;

                            entity.AtTimeOfDayForCheckUpdates = this.defaultConfiguration.AtTimeOfDayForCheckUpdates;
                            entity.AtTimeOfDayForDownloadUpdates = this.defaultConfiguration.AtTimeOfDayForDownloadUpdates;
                            entity.AtTimeOfDayForInstallUpdates = this.defaultConfiguration.AtTimeOfDayForInstallUpdates;

                            entity.UserWarning = this.defaultConfiguration.UserWarning;
                        }
                    }
                }
            }

            /// <summary>
            /// Gets the log.
            /// </summary>
            private void GetLog()
            {
                // Shows the wait cursor while fetching the log text from the service.
                var cursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                var strLog = string.Empty;
                try
                {
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        strLog = clientRemoting.GetLogService(serverName, port);
                    }
                }
                catch (Exception ex)
                {
                    // Log fetch failures are shown to the user as the full exception text instead
                    // of being logged.
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
                finally
                {
                    // Always assigns the text, so a failure or missing connection leaves the log
                    // box empty rather than showing stale text.
                    this.txtLog.Text = strLog;
                    this.Cursor = cursor;
                }
            }

            private void lbOptions_SelectedIndexChanged(object sender, EventArgs e)
            {
                switch ((sender as ListBox).SelectedIndex)
                {
                    // Index 0 shows the updates panel and index 1 shows the service panel. The two
                    // panels overlap in the designer, so exactly one is visible at a time.
                    case 0:
                        this.pnlService.Visible = false;
                        this.pnlUpdates.Visible = true;
                        break;
                    case 1:
                        this.pnlService.Visible = true;
                        this.pnlUpdates.Visible = false;
                        break;
                    // Any other index, including -1 when the selection is cleared, is reset to 0.
                    // This raises the handler again and shows the updates panel.
                    default:
                        (sender as ListBox).SelectedIndex = 0;
                        break;
                }
            }

            /// <summary>
            /// Re-reads the service state and refreshes the text, icon and buttons; failures are
            /// shown as a message, not logged.
            /// </summary>
            private void lnkUpdateServiceStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                var cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        var state = GetStateService(serverName, port);
                        SetStateServiceText(state);
                        SetStateServiceIcon(state);
                        SetStatusServiceButton(state);
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = cursor;
                    System.Windows.Forms.MessageBox.Show(ex.ToString());

                }
                finally
                {
                    this.Cursor = cursor;
                }
            }

            /// <summary>
            /// Applies the general settings to every entity only after confirmation. As in
            /// btnAceptar_Click, the prompt defaults to No.
            /// </summary>
            private void lnkApplyInitConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {

                EntityConfiguration entityConfiguration = new EntityConfiguration();
                string strUpdateModeForCheck = entityConfiguration.UpdateModeToString(this.UpdateModeForCheckUpdates, this.AtTimeOfDayForCheckUpdates);
                string strUpdateModeForDownload = entityConfiguration.UpdateModeToString(this.UpdateModeForDownloadUpdates, this.AtTimeOfDayForDownloadUpdates);
                string strUpdateModeForInstall = entityConfiguration.UpdateModeToString(this.UpdateModeForInstallUpdates, this.AtTimeOfDayForInstallUpdates);
                if (MessageBox.Show("Se aplicará la configuración general en todas las aplicaciones." + Environment.NewLine
                    + Environment.NewLine + "Recuerda que mediante la configuración avanzada, podrás personalizar la configuración de cada aplicación."
                    + Environment.NewLine + Environment.NewLine + "Comprobación: " + strUpdateModeForCheck
                    + Environment.NewLine + "Descarga: " + strUpdateModeForDownload
                    + Environment.NewLine + "Instalación: " + strUpdateModeForInstall
                    + Environment.NewLine + "Activar aviso: " + (chkUserWarnings.Checked ? "Sí" : "No")
                    + Environment.NewLine + Environment.NewLine
                    +"¿Estas seguro de aplicar esta programación?",
                    "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    var cursor = this.Cursor;
                    try
                    {
                        // Order matters: the entities are updated from the form first, then the
                        // changed ones are sent, and only then is the custom-entities label
                        // recomputed from the updated list.
                        UpdateEntitiesToUserConfig();
                        SaveEntitiesConfiguration(serverName, port);
                        this.lblCustomEntities.Visible = IsThereCustomEntities();
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = cursor;
                        // The logging call here is not wrapped in its own try, so an error while
                        // logging propagates out of the handler.
                        if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                        {
                            clientRemoting.WriteToLogService(serverName, port, ex.ToString());
                        }
                    }
                    finally
                    {
                        this.Cursor = cursor;
                    }
                }
            }


            private void btnViewLog_Click(object sender, EventArgs e)
            {
                // Passes a snapshot of the current log text, so the viewer shows what was last
                // fetched rather than fetching again.
                using (var frmViewLog = new FrmViewLog(this.txtLog.Text))
                {
                    frmViewLog.ShowDialog(this);
                }
            }

            /// <summary>
            /// Reads the proxy settings from the service, lets the user edit them in FrmProxyConfig
            /// and sends them back only when they changed.
            /// </summary>
            private void btnProxy_Click(object sender, EventArgs e)
            {
                var cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                    {
                        var proxyConfigString = clientRemoting.GetProxyConfig(serverName, port);
                        if (!string.IsNullOrEmpty(proxyConfigString))
                        {
                            var doc = new XmlDocument();
                            doc.XmlResolver = null;
                            // The proxy XML is parsed with the resolver cleared, in the same way
                            // as the entity XML.
                            doc.LoadXml(proxyConfigString);
                            var useProxy = false;
                            var proxyAddress = string.Empty;
                            // Starts at int.MinValue but is reset to 0 for each ProxyConfig
                            // element, so it stays int.MinValue only when the document has no such
                            // element.
                            var proxyPort = int.MinValue;
                            var proxyDomain = string.Empty;
                            var proxyUser = string.Empty;
                            var proxyPassword = string.Empty;


                            var root = doc.DocumentElement;
                            var nodeList = doc.GetElementsByTagName("ProxyConfig");
                            // The values are overwritten for each ProxyConfig element, so when
                            // there are several the last one wins.
                            foreach (XmlElement node in nodeList)
                            {
                                useProxy = false;
                                var elementUseProxyList = node.GetElementsByTagName("useProxy");
                                if (elementUseProxyList != null && elementUseProxyList.Count == 1)
                                {
                                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0"
                                    // (with surrounding whitespace). Any other text throws
                                    // FormatException, which the outer catch shows to the user.
                                    useProxy = XmlConvert.ToBoolean(elementUseProxyList[0].InnerText);
                                }
                                proxyAddress = string.Empty;
                                var elementProxyAddressList = node.GetElementsByTagName("proxyAddress");
                                if (elementProxyAddressList != null && elementProxyAddressList.Count == 1)
                                {
                                    proxyAddress = elementProxyAddressList[0].InnerText;
                                }
                                proxyPort = 0;
                                var elementProxyPortList = node.GetElementsByTagName("proxyPort");
                                if (elementProxyPortList != null && elementProxyPortList.Count == 1)
                                {
                                    // XmlConvert.ToInt32 throws on non-numeric text, which again
                                    // ends the handler through the outer catch.
                                    proxyPort = XmlConvert.ToInt32(elementProxyPortList[0].InnerText);
                                }
                                proxyDomain = string.Empty;
                                var elementDomainList = node.GetElementsByTagName("domain");
                                if (elementDomainList != null && elementDomainList.Count == 1)
                                {
                                    proxyDomain = elementDomainList[0].InnerText;
                                }
                                proxyUser = string.Empty;
                                var elementUserList = node.GetElementsByTagName("user");
                                if (elementUserList != null && elementUserList.Count == 1)
                                {
                                    proxyUser = elementUserList[0].InnerText;
                                }
                                proxyPassword = string.Empty;
                                var elementPasswordList = node.GetElementsByTagName("password");
                                if (elementPasswordList != null && elementPasswordList.Count == 1)
                                {
                                    proxyPassword = elementPasswordList[0].InnerText;
                                }
                            }

                            var proxyConfig = new ProxyConfig(useProxy, proxyAddress, proxyPort, proxyDomain, proxyUser, proxyPassword);
                            // The clone keeps the values as read, so the comparison after the
                            // dialog can detect edits made through frmProxyConfig.proxyConfig.
                            var proxyConfigTemp = (ProxyConfig)proxyConfig.Clone();
                            // Restores the normal cursor before the modal dialog opens.
                            this.Cursor = cursor;
                            using (FrmProxyConfig frmProxyConfig = new FrmProxyConfig(serverName, proxyConfig))
                            {
                                if (frmProxyConfig.ShowDialog(this) == DialogResult.OK)
                                {
                                    // Sends the proxy settings only when the dialog returned OK
                                    // and the result differs from the values read from the
                                    // service.
                                    if (!proxyConfigTemp.Equals(frmProxyConfig.proxyConfig))
                                    {
                                        proxyConfigString = SerializeObject(frmProxyConfig.proxyConfig);
                                        clientRemoting.SetProxyConfig(serverName, port, proxyConfigString);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty response from the service is reported as a failure to reach
                            // serverName and port.
                            MessageBox.Show(this, string.Format("No se ha podido establecer comunicación con {0}:{1}", serverName, port), "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = cursor;
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
                finally
                {
                    this.Cursor = cursor;
                }
            }

            /// <summary>
            /// Index 1 enables the check-time combo and the download-mode combo. Any other index
            /// disables the time, download and install combos and forces download and install to
            /// Manual. For example, going from index 1 to 0 disables all three combos and resets
            /// both later modes.
            /// </summary>
            private void cboUpdateModeForCheckUpdates_SelectedIndexChanged(object sender, EventArgs e)
            {

                switch (this.cboUpdateModeForCheckUpdates.SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        this.cboAtTimeOfDayForCheckUpdates.Enabled = true;
                        this.cboUpdateModeForDownloadUpdates.Enabled = true;
                        break;
                    default:
                        break;
                }

                // Setting download to Manual can raise
                // cboUpdateModeForDownloadUpdates_SelectedIndexChanged, which also disables the
                // download-time combo.
                if (this.cboUpdateModeForCheckUpdates.SelectedIndex != 1)
                {
                    this.cboAtTimeOfDayForCheckUpdates.Enabled = false;
                    this.cboUpdateModeForDownloadUpdates.Enabled = false;
                    this.cboUpdateModeForInstallUpdates.Enabled = false;
                    // These go through the property setters, so each write happens only when the
                    // index differs and then raises its own handler.
                    this.UpdateModeForDownloadUpdates = UpdateModes.Manual;
                    this.UpdateModeForInstallUpdates = UpdateModes.Manual;
                }

            }

            /// <summary>
            /// Index 1 enables the download-time combo and the install-mode combo. Any other index
            /// disables both, together with the download-time combo, and forces install to Manual.
            /// </summary>
            private void cboUpdateModeForDownloadUpdates_SelectedIndexChanged(object sender, EventArgs e)
            {
                switch (this.cboUpdateModeForDownloadUpdates.SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        this.cboAtTimeOfDayForDownloadUpdates.Enabled = true;
                        this.cboUpdateModeForInstallUpdates.Enabled = true;
                        break;
                    default:
                        break;
                }

                if (this.cboUpdateModeForDownloadUpdates.SelectedIndex != 1)
                {
                    this.cboAtTimeOfDayForDownloadUpdates.Enabled = false;
                    this.cboUpdateModeForInstallUpdates.Enabled = false;
                    this.UpdateModeForInstallUpdates = UpdateModes.Manual;
                }
            }

            /// <summary>
            /// Index 1 enables the install-time combo; any other index disables it. No later stage
            /// depends on it.
            /// </summary>
            private void cboUpdateModeForInstallUpdates_SelectedIndexChanged(object sender, EventArgs e)
            {
                switch (this.cboUpdateModeForInstallUpdates.SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        this.cboAtTimeOfDayForInstallUpdates.Enabled = true;
                        break;
                    default:
                        break;
                }

                if (this.cboUpdateModeForInstallUpdates.SelectedIndex != 1)
                {
                    this.cboAtTimeOfDayForInstallUpdates.Enabled = false;
                }
            }

            /// <summary>
            /// Opens the help URL for this screen through the shell. Any failure, including a
            /// missing URL or no associated handler, is silently ignored.
            /// </summary>
            private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                try
                {
                    var url = HelpManager.GetUrlVideoHelp((int)SageHelpScreens.Configuration);
                    // Launch the URL in the default web browser.
                    var pcWebBrowser = new Process();
                    // UseShellExecute must be true for a URL given as FileName to open in the
                    // default handler; without it, Start would try to run the URL as an
                    // executable.
                    pcWebBrowser.StartInfo.UseShellExecute = true;
                    pcWebBrowser.StartInfo.FileName = url;
                    pcWebBrowser.Start();

                }
                catch
                {

                }
            }

            /// <summary>
            /// Groups entities by ProductId, ignoring case, and keeps in each group only the
            /// entities that share the highest VersionInstalled. Returns null when the list is null
            /// or empty, or when any comparison throws.
            /// </summary>
            private List<EntityConfigurationList> GetMayorEntitiesVersion()
            {
                List<EntityConfigurationList> entities = null;
                try
                {
                    if (this.entitiesConfigurationList != null && this.entitiesConfigurationList.Count > 0)
                    {

                        entities = new List<EntityConfigurationList>();

                        foreach (var e1 in this.entitiesConfigurationList)
                        {
                            // The first entity always starts a new group, because there is nothing
                            // yet to compare it with.
                            if (entities.Count == 0)
                            {
                                EntityConfigurationList entityList = new EntityConfigurationList();
                                entityList.Add(e1);
                                entities.Add(entityList);
                            }
                            else
                            {
                                bool encontrado = false;
                                EntityConfigurationList entity = null;
                                foreach (var e2 in entities)
                                {
                                    // Each group is identified by its first entry's ProductId,
                                    // which always exists because groups are created with one
                                    // entity and are only cleared just before another entity is
                                    // added.
                                    if (e2[0].ProductId.Equals(e1.ProductId, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        entity = e2;
                                        encontrado = true;
                                        break;
                                    }
                                }

                                if (encontrado)
                                {
                                    if (entity != null && entity.Count > 0)
                                    {
                                        // Compares the group's current version with the new
                                        // entity's. For example, the group version "1.2" against
                                        // "1.10" gives -1, so the group is emptied and restarted
                                        // with the 1.10 entity.
                                        var compara = this.CompareVersionNumbers(entity[0].VersionInstalled, e1.VersionInstalled);
                                        if (compara < 0)
                                        {
                                            entity.Clear();
                                            entity.Add(e1);
                                        }
                                        else if (compara == 0)
                                        {
                                            // Equal versions are appended, so a group can hold
                                            // several entities with the same top version.
                                            entity.Add(e1);
                                        }
                                    }
                                }
                                else
                                {
                                    EntityConfigurationList entitynew = new EntityConfigurationList();
                                    entitynew.Add(e1);
                                    entities.Add(entitynew);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    entities = null;
                }

                return entities;
            }

            /// <summary>
            /// Compares dotted version strings part by part as integers. It returns 1 when A is
            /// higher, -1 when B is higher and 0 when they match. Null input throws from Split.
            /// </summary>
            public int CompareVersionNumbers(string versionA, string versionB)
            {
                List<int> aParts = new List<int>();
                List<int> bParts = new List<int>();

                var aPartsS = versionA.Split('.');
                var bPartsS = versionB.Split('.');

                var iAux = 0;
                foreach (var s in aPartsS)
                {
                    iAux = 0;
                    // TryParse leaves 0 for a part that is not a number, so "2.x" is read as [2,
                    // 0] and compares equal to "2.0".
                    int.TryParse(s, out iAux);
                    aParts.Add(iAux);
                }
                foreach (var s in bPartsS)
                {
                    iAux = 0;
                    int.TryParse(s, out iAux);
                    bParts.Add(iAux);
                }

                // Pads the shorter list with zeros so that "1.2" and "1.2.0" compare as equal
                // instead of the longer one winning.
                while (aParts.Count < bParts.Count)
                    aParts.Add(0);

                while (bParts.Count < aParts.Count)
                    bParts.Add(0);

                // The first differing part decides the result. For example, [1, 2, 9] against [1,
                // 3] stops at the second part and returns -1.
                for (int i = 0; i < aParts.Count; i++)
                {
                    if (aParts[i] > bParts[i])
                        return 1; //A is greater

                    if (bParts[i] > aParts[i])
                        return -1; //B is greater
                }

                return 0; //matched
            }



            /// <summary>
            /// Like lnkApplyInitConfig_LinkClicked, it copies the general settings into every
            /// entity and saves the changed ones, but it does not recompute the custom-entities
            /// label afterwards.
            /// </summary>
            private void btnAplicarConfiguracion_Click(object sender, EventArgs e)
            {
                EntityConfiguration entityConfiguration = new EntityConfiguration();
                string strUpdateModeForCheck = entityConfiguration.UpdateModeToString(this.UpdateModeForCheckUpdates, this.AtTimeOfDayForCheckUpdates);
                string strUpdateModeForDownload = entityConfiguration.UpdateModeToString(this.UpdateModeForDownloadUpdates, this.AtTimeOfDayForDownloadUpdates);
                string strUpdateModeForInstall = entityConfiguration.UpdateModeToString(this.UpdateModeForInstallUpdates, this.AtTimeOfDayForInstallUpdates);
                if (MessageBox.Show("Las opciones de configuración general que has seleccionado son:" + System.Environment.NewLine
                    + System.Environment.NewLine + "Comprobación: " + strUpdateModeForCheck
                    + System.Environment.NewLine + "Descarga: " + strUpdateModeForDownload
                    + System.Environment.NewLine + "Instalación: " + strUpdateModeForInstall
                    + System.Environment.NewLine + "Activar aviso: " + (chkUserWarnings.Checked ? "Sí" : "No")
                    + System.Environment.NewLine + System.Environment.NewLine
                    + "¿Estas seguro de aplicar esta configuración a TODAS las aplicaciones?",
                    "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    var cursor = this.Cursor;
                    try
                    {
                        // The working list is updated before the save, because
                        // SaveEntitiesConfiguration only sends entities that already differ from
                        // the load snapshot.
                        UpdateEntitiesToUserConfig();
                        SaveEntitiesConfiguration(serverName, port);
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = cursor;
                        if (clientRemoting != null && !string.IsNullOrEmpty(serverName) && port != int.MinValue)
                        {
                            // As in the link handler, a failure while logging is not caught here
                            // and propagates out of the handler.
                            clientRemoting.WriteToLogService(serverName, port, ex.ToString());
                        }
                    }
                    finally
                    {
                        this.Cursor = cursor;
                    }
                }
            }

            /// <summary>
            /// Handles the Click event of the btnHelp control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
            private void btnHelp_Click(object sender, EventArgs e)
            {
                // The button and F1 both go through ShowHelp, so the help page is chosen in one
                // place.
                ShowHelp();
            }

            /// <summary>
            /// Handles the HelpRequested event of the btnHelp control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
            private void btnHelp_HelpRequested(object sender, HelpEventArgs hlpevent)
            {
                // The form's HelpRequested event is wired to this handler, so F1 anywhere on the
                // form opens the same page as the button.
                ShowHelp();
            }

            /// <summary>
            /// Shows the help.
            /// </summary>
            private void ShowHelp()
            {
                // Opens the help page for this screen through HelpManager, with this form passed
                // as the owner.
                HelpManager.ShowHelp(this, "html\\configuracion.htm");
            }
        }
    }
