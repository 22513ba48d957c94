/*
 * Runs a four-step wizard that edits update schedules for a set of entities kept by a remote
 * service. On Load it reads the connection settings and fetches the wizard defaults and the entity
 * list as XML through ClientRemoting. It copies those defaults into defaultConfiguration and onto
 * each entity, and builds the confirmation text. The two public Update methods change this shared
 * state in memory only. When the base form raises its cancel event, or the form closes on the last
 * step with its cancel button pressed, the entity list and the default configuration are
 * serialized back to XML and sent to the service. Every remote call is guarded by one check: a
 * ClientRemoting exists, the server name is non-empty and the port is above the int.MinValue
 * sentinel.
 */
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Remoting;
using CallaBex.AutoUpdateClient.SettingConfiguration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.AutoUpdateClient.ConnectionService;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
	/// <summary>
	/// Main form of the configuration wizard.
	/// </summary>
	public class WizardConfigurationMainForm : WizardManagerForm
	{
		/// <summary>
		/// Step indexes used by the enter and leave handlers; index i matches the i-th type name
		/// given to wizardFormClasses, so reordering one requires reordering the other.
		/// </summary>
		private const int STEP_0 = 0;
		private const int STEP_1 = 1;
		private const int STEP_2 = 2;
		private const int STEP_3 = 3;
		/// <summary>
		/// Count of steps, equal to the four entries assigned to wizardFormClasses in the
		/// constructor.
		/// </summary>
		private const int STEPS = 4;

		// Parametros
		private ClientRemoting clientRemoting;
		/// <summary>
		/// Stays empty until Load copies the connection settings; while empty, every guarded remote
		/// call does nothing.
		/// </summary>
		private string serverName = string.Empty;
		/// <summary>
		/// int.MinValue marks that no port is known yet; each guard requires port &gt;
		/// int.MinValue, so any real value, including 0, passes.
		/// </summary>
		private int port = int.MinValue;

		// Variables
		public DefaultConfigurationWizard defaultConfigurationWizard = new DefaultConfigurationWizard();
		/// <summary>
		/// Separate from defaultConfigurationWizard: this is the object SaveDefaultConfiguration
		/// serializes, seeded from the wizard values in Load and overwritten by
		/// UpdateDefaultConfiguration.
		/// </summary>
		private DefaultConfiguration defaultConfiguration = new DefaultConfiguration();
		public EntityConfigurationList entitiesConfigurationList;
		/// <summary>
		/// Snapshot taken by Clone in Load after the wizard defaults were applied to the loaded
		/// list.
		/// </summary>
		private EntityConfigurationList originalEntitiesConfigurationList;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Assigns the step type names in step order, hides the cancel button and routes four
		/// base-form events to the handlers below; Load and FormClosed are wired inside
		/// InitializeComponent instead.
		/// </summary>
		public WizardConfigurationMainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// Define step form classes
			wizardFormClasses = new string[]{"CallaBex.AutoUpdateClient.Configuration.UI.WizardConfiguration0Form", "CallaBex.AutoUpdateClient.Configuration.UI.WizardConfiguration1Form", "CallaBex.AutoUpdateClient.Configuration.UI.WizardConfiguration2Form", "CallaBex.AutoUpdateClient.Configuration.UI.WizardConfiguration3Form"};

			// Hide cancel button
			this.ShowCancelButton = false;

			// Subscribe enter and leave events
			this.EnteringWizardStep += new WizardManagerForm.OnEnteringWizardStep(this.WizardConfigurationMainForm_EnteringStep);
			this.LeavingWizardStep += new WizardManagerForm.OnLeavingWizardStep(this.WizardConfigurationMainForm_LeavingStep);
			this.RestartingWizard += new WizardManagerForm.OnRestartingWizard(this.WizardConfigurationMainForm_RestartingStep);
			this.CancelWizard += new WizardManagerForm.OnCancelWizard(this.WizardConfigurationMainForm_CancelWizard);
		}

		/// <summary>
		/// Handler for the base form's CancelWizard event: writes the entity list and then the
		/// default configuration back to the service; any exception is discarded and the cursor is
		/// restored in finally.
		/// </summary>
		private void WizardConfigurationMainForm_CancelWizard()
		{
			// Saved before the wait cursor is shown so that finally can put it back on every path.
			Cursor originalCursor = Cursor;
			try
			{
				// Cambiamos el cursor
				this.Cursor = Cursors.WaitCursor;

				// Solo se guarda si los datos están disponibles (es decir el componente ha sido registrado previamente)
				if (clientRemoting != null && !String.IsNullOrEmpty(serverName) && port > int.MinValue)
				{
					// Guardamos si la lista de entidades está cargada
					if (entitiesConfigurationList != null && entitiesConfigurationList.Count > 0)
					{
						// Skipped when nothing was loaded, so an empty list is never sent; the
						// default configuration below is sent either way.
						SaveEntitiesConfiguration(serverName, port);
					}

					// Guardamos siempre la configuración por defecto
					SaveDefaultConfiguration(serverName, port);
				}
			}
			catch
			{
			}
			finally
			{
				// Restauramos el cursor original
				this.Cursor = originalCursor;
			}
		}

		/// <summary>
		/// Leaves cancel false on every step, so leaving a step is never blocked, and leaves
		/// newStepIndex untouched, so the base form's chosen target stands.
		/// </summary>
		private void WizardConfigurationMainForm_LeavingStep(object sender, int wizardStepIndex, ref int newStepIndex, ref bool cancel)
		{
			cancel = false;
			switch (wizardStepIndex)
			{
				case STEP_0:
					break;
				case STEP_1:
					break;
				case STEP_2:
					break;
				case STEP_3:
					break;
			}
		}

		/// <summary>
		/// Runs on each step entry: the window title comes from the step form, which must implement
		/// IWizardStepForm or the cast throws InvalidCastException.
		/// </summary>
		private void WizardConfigurationMainForm_EnteringStep(object sender, int wizardStepIndex)
		{
			// Set window title
			IWizardStepForm stepForm = (IWizardStepForm) GetCurrentStepForm();
			this.Text = stepForm.GetWindowTitle();

			switch (wizardStepIndex)
			{
				case STEP_0:
					break;
				case STEP_1:
					break;
				case STEP_2:
				{
					// Refreshes the entity list display on step 2 only when the step form is a
					// WizardConfiguration2Form whose mainParentForm is set; otherwise the step
					// shows as it is.
					if (stepForm is WizardConfiguration2Form && ((WizardConfiguration2Form)stepForm).mainParentForm != null)
					{
						((WizardConfiguration2Form)stepForm).ShowEntityConfigurationList();
					}
					break;
				}
				case STEP_3:
					break;
			}
		}
			
		/// <summary>
		/// Restarting leaves the loaded lists and defaults as they are.
		/// </summary>
		private void WizardConfigurationMainForm_RestartingStep()
		{
		}

		/// <summary>
		/// The order matters here. The wizard defaults are read before the cancel message is built
		/// and before they are applied to the entities, so both reflect the service's values. Any
		/// exception skips the remaining steps and is sent to the log service.
		/// </summary>
		void WizardConfigurationMainForm_Load(object sender, EventArgs e)
		{
			Cursor originalCursor = Cursor;
			try
			{
				// Cambiamos el cursor
				this.Cursor = Cursors.WaitCursor;

				// Guardamos el cliente en metodos de ClientRemoting
				clientRemoting = new ClientRemoting();

				// Guardamos datos de conexión
				serverName = ConnectionService.ConnectionService.ServerName;
				// If the connection service yields no name or the sentinel port, the guard below
				// skips all loading and the form opens with an empty default configuration and no
				// entity list.
				port = ConnectionService.ConnectionService.Port;

				// Solo se guarda si los datos están disponibles (es decir el componente ha sido registrado previamente)
				if (clientRemoting != null && !String.IsNullOrEmpty(this.serverName) && this.port > int.MinValue)
				{
					// Obtenemos la configuración por defecto (a través del Wizard de arranque)
					defaultConfigurationWizard = GetDefaultConfigurationWizard(serverName, port);
					// Each of the seven values is copied rather than sharing the wizard object, so
					// later edits through UpdateDefaultConfiguration leave
					// defaultConfigurationWizard, and with it the cancel message, unchanged.
					defaultConfiguration.UpdateModeForCheckUpdates = defaultConfigurationWizard.UpdateModeForCheckUpdates;
					defaultConfiguration.UpdateModeForDownloadUpdates = defaultConfigurationWizard.UpdateModeForDownloadUpdates;
					defaultConfiguration.UpdateModeForInstallUpdates = defaultConfigurationWizard.UpdateModeForInstallUpdates;
					defaultConfiguration.AtTimeOfDayForCheckUpdates = defaultConfigurationWizard.AtTimeOfDayForCheckUpdates;
					defaultConfiguration.AtTimeOfDayForDownloadUpdates = defaultConfigurationWizard.AtTimeOfDayForDownloadUpdates;
					defaultConfiguration.AtTimeOfDayForInstallUpdates = defaultConfigurationWizard.AtTimeOfDayForInstallUpdates;
					defaultConfiguration.UserWarning = defaultConfigurationWizard.UserWarning;

					// Mensaje para el popup al cancelar
					cancelMessage = CreateCancelMessage();

					// Obtenemos las entidades, excluyendo la de UK (es la de NOTIFICACIONES y no interesa que se toque la configuración)
					entitiesConfigurationList = GetEntitiesConfiguration(serverName, port, true);

					// Aplicamos la configuración del wizard a las entidades
					ApplyDefaultConfigurationWizardToEntities();

					// Guardamos las entidades originales (por si volvemos a la carga)
					originalEntitiesConfigurationList = (EntityConfigurationList)entitiesConfigurationList.Clone();

					// Marcamos el wizard en el registro del sistema
					clientRemoting.SetMarkWizard(serverName, port, true);
				}
			}
			catch (Exception err)
			{
				// Restauramos el cursor original
				this.Cursor = originalCursor;

				// Guardamos en el log
				if (clientRemoting != null && !String.IsNullOrEmpty(this.serverName) && this.port > int.MinValue)
				{
					// The logging call is wrapped on its own so a failure to reach the log service
					// does not escape the Load handler.
					try
					{
						clientRemoting.WriteToLogService(this.serverName, this.port, err.ToString());
					}
					catch
					{
					}
				}
			}
			finally
			{
				// Restauramos el cursor original
				this.Cursor = originalCursor;
			}
		}

		/// <summary>
		/// Returns a fresh default-valued object when the guard fails or the service returns null
		/// or empty text; otherwise the XML is deserialized with XmlSerializer, and malformed XML
		/// throws InvalidOperationException to the caller.
		/// </summary>
		private DefaultConfigurationWizard GetDefaultConfigurationWizard(string serverName, int port)
		{
			DefaultConfigurationWizard defaultConfigurationWizard = new DefaultConfigurationWizard();

			// Solo se consulta si los datos están disponibles (es decir el componente ha sido registrado previamente)
			if (clientRemoting != null && !String.IsNullOrEmpty(serverName) && port > int.MinValue)
			{
				// Obtenemos la configuración por defecto desde el servidor mediante remoting
				string xmlDefaultConfigurationWizardString = clientRemoting.GetDefaultConfigurationWizard(serverName, port);

				// Si hay datos, los procesamos
				if (!String.IsNullOrEmpty(xmlDefaultConfigurationWizardString))
				{
					// Deserializamos el string XML
					XmlSerializer xs = new XmlSerializer(typeof(DefaultConfigurationWizard));
					defaultConfigurationWizard = (DefaultConfigurationWizard)xs.Deserialize(new StringReader(xmlDefaultConfigurationWizardString));
				}
			}

			return defaultConfigurationWizard;
		}

		/// <summary>
		/// Parses the entity XML by hand: each EntityConfiguration element yields one
		/// EntityConfiguration object, with every field read by tag name and a default used when
		/// the tag is missing. An entity is kept only when excludeEntityUK is true and its
		/// ProductId differs, ignoring case, from the fixed id in the filter below.
		/// </summary>
		private EntityConfigurationList GetEntitiesConfiguration(string serverName, int port, bool excludeEntityUK)
		{
			EntityConfigurationList entitiesConfigurationList = new EntityConfigurationList();

			// Solo se consulta si los datos están disponibles (es decir el componente ha sido registrado previamente)
			if (clientRemoting != null && !String.IsNullOrEmpty(serverName) && port > int.MinValue)
			{
				// Obtenemos las entidades desde el servidor mediante remoting
				string xmlEntitiesString = clientRemoting.GetEntities(serverName, port);
				
				// Si hay datos, los procesamos
				if (!String.IsNullOrEmpty(xmlEntitiesString))
				{
					// Deserializamos el XML string
					XmlDocument xdoc = new XmlDocument();
					// A null resolver keeps LoadXml from fetching external resources such as a DTD
					// referenced by the returned XML.
					xdoc.XmlResolver = null;
					xdoc.LoadXml(xmlEntitiesString);
					// Recorremos el doc xml de retorno y formamos las entidades
					string entityId = String.Empty;
					string productId = String.Empty;
					string friendlyName = String.Empty;
					string culture = String.Empty;
					string serialNumber = String.Empty;
					string keyFile = String.Empty;
					string versionInstalled = String.Empty;
					List<String> versionsAvailable = new List<string>();
					string lastCheck = String.Empty;
					TimeSpan periodForCheckFeeds;
					UpdateModes updateModeForCheckUpdates;
					UpdateModes updateModeForDownloadUpdates;
					UpdateModes updateModeForInstallUpdates;
					Enums.AtTimeOfDay atTimeOfDayForCheckUpdates;
					Enums.AtTimeOfDay atTimeOfDayForDownloadUpdates;
					Enums.AtTimeOfDay atTimeOfDayForInstallUpdates;
					bool userWarning = true;
					// Read once, before the loop, and passed with every entity's KeyFile to
					// MappedDriveResolver.
					string assemblyLocation = Assembly.GetExecutingAssembly().Location;
					// GetElementsByTagName matches at any depth, not only direct children, both
					// here and in the per-field lookups.
					XmlNodeList nodeList = xdoc.GetElementsByTagName("EntityConfiguration");
					foreach (XmlElement nodeItem in nodeList)
					{
						//
						// Recuperamos los datos
						//
						
						entityId = string.Empty;
						XmlNodeList nodeItemEntityIdList = nodeItem.GetElementsByTagName("EntityId");
						// Exactly one match is required: with zero or with two nested EntityId
						// elements the value stays empty. The same rule applies to every field
						// below.
						if ( nodeItemEntityIdList != null && nodeItemEntityIdList.Count == 1 )
						{
							entityId = nodeItemEntityIdList[0].InnerText;
						}

						productId = string.Empty;
						XmlNodeList nodeItemProductIdList = nodeItem.GetElementsByTagName("ProductId");
						if ( nodeItemProductIdList != null && nodeItemProductIdList.Count == 1 )
						{
							productId = nodeItemProductIdList[0].InnerText;
						}

						friendlyName = string.Empty;
						XmlNodeList nodeItemFriendlyNameList = nodeItem.GetElementsByTagName("FriendlyName");
						if ( nodeItemFriendlyNameList != null && nodeItemFriendlyNameList.Count == 1 )
						{
							friendlyName = nodeItemFriendlyNameList[0].InnerText;
						}

						culture = string.Empty;
						XmlNodeList nodeItemCultureList = nodeItem.GetElementsByTagName("Culture");
						if ( nodeItemCultureList != null && nodeItemCultureList.Count == 1 )
						{
							culture = nodeItemCultureList[0].InnerText;
						}

						serialNumber = string.Empty;
						XmlNodeList nodeItemSerialNumberList = nodeItem.GetElementsByTagName("SerialNumber");
						if ( nodeItemSerialNumberList != null && nodeItemSerialNumberList.Count == 1 )
						{
							serialNumber = nodeItemSerialNumberList[0].InnerText;
						}

						keyFile = string.Empty;
						XmlNodeList nodeItemKeyFileList = nodeItem.GetElementsByTagName("KeyFile");
						if ( nodeItemKeyFileList != null && nodeItemKeyFileList.Count == 1 )
						{
							keyFile = nodeItemKeyFileList[0].InnerText;
						}

						versionInstalled = string.Empty;
						XmlNodeList nodeItemVersionInstalledList = nodeItem.GetElementsByTagName("VersionInstalled");
						if ( nodeItemVersionInstalledList != null && nodeItemVersionInstalledList.Count == 1 )
						{
							versionInstalled = nodeItemVersionInstalledList[0].InnerText;
						}

						// The list is reused across elements, so its items are copied one by one
						// into each entity's VersionsAvailable before the next Clear.
						versionsAvailable.Clear();
						XmlNodeList nodeItemVersionsAvailable = nodeItem.GetElementsByTagName("VersionsAvailable");
						if ( nodeItemVersionsAvailable != null && nodeItemVersionsAvailable.Count == 1 && nodeItemVersionsAvailable[0].HasChildNodes )
						{
							// Each child node, whatever its name, adds its InnerText as one
							// version string.
							foreach ( XmlNode childNode in nodeItemVersionsAvailable[0].ChildNodes )
							{
								versionsAvailable.Add(childNode.InnerText);
							}
						}

						lastCheck = string.Empty;
						XmlNodeList nodeItemLastCheckList = nodeItem.GetElementsByTagName("LastCheck");
						if ( nodeItemLastCheckList != null && nodeItemLastCheckList.Count == 1 )
						{
							lastCheck = nodeItemLastCheckList[0].InnerText;
						}

						periodForCheckFeeds = new TimeSpan();
						XmlNodeList nodeItemPeriodForCheckFeeds = nodeItem.GetElementsByTagName("PeriodCheckFeeds");
						if ( nodeItemPeriodForCheckFeeds != null && nodeItemPeriodForCheckFeeds.Count == 1 )
						{
							// XmlConvert.ToTimeSpan reads an xs:duration, for example "PT1H30M"
							// gives 01:30:00; any other text throws FormatException out of this
							// method.
							periodForCheckFeeds = XmlConvert.ToTimeSpan(nodeItemPeriodForCheckFeeds[0].InnerText);
						}

						// A missing tag leaves the enum at value 0.
						updateModeForCheckUpdates = 0;
						XmlNodeList nodeItemUpdateModeForCheckUpdates = nodeItem.GetElementsByTagName("UpdateModeForCheckUpdates");
						if ( nodeItemUpdateModeForCheckUpdates != null && nodeItemUpdateModeForCheckUpdates.Count == 1 )
						{
							// Enum.Parse accepts a member name or a numeric string and throws
							// ArgumentException on anything else, which ends the parse of the
							// whole list.
							updateModeForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), nodeItemUpdateModeForCheckUpdates[0].InnerText);
						}

						updateModeForDownloadUpdates = 0;
						XmlNodeList nodeItemUpdateModeForDownloadUpdates = nodeItem.GetElementsByTagName("UpdateModeForDownloadUpdates");
						if ( nodeItemUpdateModeForDownloadUpdates != null && nodeItemUpdateModeForDownloadUpdates.Count == 1 )
						{
							updateModeForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), nodeItemUpdateModeForDownloadUpdates[0].InnerText);
						}

						updateModeForInstallUpdates = 0;
						XmlNodeList nodeItemUpdateModeForInstallUpdates = nodeItem.GetElementsByTagName("UpdateModeForInstallUpdates");
						if ( nodeItemUpdateModeForInstallUpdates != null && nodeItemUpdateModeForInstallUpdates.Count == 1 )
						{
							updateModeForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), nodeItemUpdateModeForInstallUpdates[0].InnerText);
						}

						// Missing tags fall back to the named defaults: At_14_Oclock for checking,
						// At_18_Oclock for downloading, At_22_Oclock for installing.
						atTimeOfDayForCheckUpdates = Enums.AtTimeOfDay.At_14_Oclock;
						XmlNodeList nodeItemAtTimeOfDayForCheckUpdates = nodeItem.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
						if ( nodeItemAtTimeOfDayForCheckUpdates != null && nodeItemAtTimeOfDayForCheckUpdates.Count == 1 )
						{
							atTimeOfDayForCheckUpdates = (Enums.AtTimeOfDay)Enum.Parse(typeof(Enums.AtTimeOfDay), nodeItemAtTimeOfDayForCheckUpdates[0].InnerText);
						}

						atTimeOfDayForDownloadUpdates = Enums.AtTimeOfDay.At_18_Oclock;
						XmlNodeList nodeItemAtTimeOfDayForDownloadUpdates = nodeItem.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
						if ( nodeItemAtTimeOfDayForDownloadUpdates != null && nodeItemAtTimeOfDayForDownloadUpdates.Count == 1 )
						{
							atTimeOfDayForDownloadUpdates = (Enums.AtTimeOfDay)Enum.Parse(typeof(Enums.AtTimeOfDay), nodeItemAtTimeOfDayForDownloadUpdates[0].InnerText);
						}

						atTimeOfDayForInstallUpdates = Enums.AtTimeOfDay.At_22_Oclock;
						XmlNodeList nodeItemAtTimeOfDayForInstallUpdates = nodeItem.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
						if ( nodeItemAtTimeOfDayForInstallUpdates != null && nodeItemAtTimeOfDayForInstallUpdates.Count == 1 )
						{
							atTimeOfDayForInstallUpdates = (Enums.AtTimeOfDay)Enum.Parse(typeof(Enums.AtTimeOfDay), nodeItemAtTimeOfDayForInstallUpdates[0].InnerText);
						}

						userWarning = true;
						XmlNodeList nodeItemUserWarning = nodeItem.GetElementsByTagName("UserWarning");
						if ( nodeItemUserWarning != null && nodeItemUserWarning.Count == 1 )
						{
							// TryParse writes false when parsing fails, so a present but
							// unreadable value such as "yes" gives false, not the default true;
							// only a missing or duplicated tag keeps true.
							bool.TryParse(nodeItemUserWarning[0].InnerText, out userWarning);
						}

						//
						// Generamos la entidad
						//
						
						// Si se excluye la entidad UK y no es ella
						if ( excludeEntityUK && !productId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
						{
							// Generamos de las entidades que se van a mostrar
							EntityConfiguration entityConfiguration = new EntityConfiguration();
							entityConfiguration.EntityId = entityId;
							entityConfiguration.ProductId = productId;
							entityConfiguration.FriendlyName = friendlyName;
							entityConfiguration.Culture = culture;
							entityConfiguration.SerialNumber = serialNumber;
							entityConfiguration.KeyFile = keyFile;
							entityConfiguration.VersionInstalled = versionInstalled;
							foreach ( string itemVersionAvailable in versionsAvailable)
							{
								entityConfiguration.VersionsAvailable.Add(itemVersionAvailable);
							}
							// Parsed with the current culture; an empty or unreadable LastCheck
							// yields DateTime.MinValue.
							DateTime auxDate = DateTime.MinValue;
							DateTime.TryParse(lastCheck, out auxDate);
							entityConfiguration.LastCheck = auxDate;
							// A zero or absent period is not assigned, leaving whatever
							// PeriodForCheckFeeds the new EntityConfiguration starts with.
							if (periodForCheckFeeds != TimeSpan.Zero)
							{
								entityConfiguration.PeriodForCheckFeeds = periodForCheckFeeds;
							}
							entityConfiguration.UpdateModeForCheckUpdates = updateModeForCheckUpdates;
							entityConfiguration.UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
							entityConfiguration.UpdateModeForInstallUpdates = updateModeForInstallUpdates;
							entityConfiguration.AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
							entityConfiguration.AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
							entityConfiguration.AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
							entityConfiguration.UserWarning = userWarning;
							entityConfiguration.keyFileToShow = MappedDriveResolver.FixedDriveToNetworkDrive( entityConfiguration.KeyFile, assemblyLocation);

							// Añadimos la entidad a la lista
							entitiesConfigurationList.Add(entityConfiguration);
						}
					}
				}
			}

			return entitiesConfigurationList;
		}

		/// <summary>
		/// Overwrites the seven schedule fields of each entity with the wizard defaults, except
		/// entities whose upper-cased ProductId ends in AUTOUPDATECLIENT; for example
		/// "App.AutoUpdateClient" keeps the values read from the service. Does nothing for a null
		/// wizard or a null or empty list.
		/// </summary>
		private void ApplyDefaultConfigurationWizardToEntities()
		{
			if ( defaultConfigurationWizard != null &&
			     entitiesConfigurationList != null && entitiesConfigurationList.Count > 0)
			{
				foreach (EntityConfiguration entidad in entitiesConfigurationList)
				{
					// Sólo se aplica la configuración por defecto en entidades que no sean el AUTOUPDATECLIENT
					if (!entidad.ProductId.ToUpper().EndsWith("AUTOUPDATECLIENT"))
					{
						entidad.UpdateModeForCheckUpdates = defaultConfigurationWizard.UpdateModeForCheckUpdates;
						entidad.UpdateModeForDownloadUpdates = defaultConfigurationWizard.UpdateModeForDownloadUpdates;
						entidad.UpdateModeForInstallUpdates = defaultConfigurationWizard.UpdateModeForInstallUpdates;
						entidad.AtTimeOfDayForCheckUpdates = defaultConfigurationWizard.AtTimeOfDayForCheckUpdates;
						entidad.AtTimeOfDayForDownloadUpdates = defaultConfigurationWizard.AtTimeOfDayForDownloadUpdates;
						entidad.AtTimeOfDayForInstallUpdates = defaultConfigurationWizard.AtTimeOfDayForInstallUpdates;
						entidad.UserWarning = defaultConfigurationWizard.UserWarning;
					}
				}
			}
		}

		/// <summary>
		/// Sends the whole list as one XmlSerializer document through SetEntities; the repeated
		/// guard makes the method do nothing when called without connection data.
		/// </summary>
		private void SaveEntitiesConfiguration(string serverName, int port)
		{
			// Solo se guarda si los datos están disponibles (es decir el componente ha sido registrado previamente)
			if (clientRemoting != null && !String.IsNullOrEmpty(serverName) && port > int.MinValue)
			{
				// Obtenemos el XML de lista de entidades serializado
				string serializedObject = SerializeObject(entitiesConfigurationList);
				// Guardamos la configuración mediante remoting
				clientRemoting.SetEntities(serverName, port, serializedObject);
			}
		}

		private void SaveDefaultConfiguration(string serverName, int port)
		{
			// Solo se guarda si los datos están disponibles (es decir el componente ha sido registrado previamente)
			if (clientRemoting != null && !String.IsNullOrEmpty(serverName) && port > int.MinValue)
			{
				// Obtenemos el XML de la configuración por defecto serializado
				string serializedObject = SerializeObject(defaultConfiguration);
				// Guardamos la configuración mediante remoting
				clientRemoting.SetDefaultConfiguration(serverName, port, serializedObject);
			}
		}

		/// <summary>
		/// Serializes to a memory stream, rewinds it so XmlDocument.Load reads from the first byte
		/// rather than from the end, and returns the document's InnerXml as a single string.
		/// </summary>
		private string SerializeObject(object obj)
		{
			// Se prepara la salida XML
			XmlDocument xmlDoc = new XmlDocument();
			XmlSerializer xs = new XmlSerializer(obj.GetType());
			using (MemoryStream ms = new MemoryStream())
			{
				// Genera el XML
				xs.Serialize(ms, obj);
				ms.Position = 0;
				xmlDoc.Load(ms);
				ms.Close();

				// Retorna el XML Serializado
				return xmlDoc.InnerXml;
			}
		}

		/// <summary>
		/// Rebuilds the cancel message first, then saves the same way as the cancel handler, but
		/// only when the form closes on the last step (STEP_3) with the cancel button pressed;
		/// closing on any other step sends nothing. Errors here are logged rather than discarded.
		/// </summary>
		void WizardConfigurationMainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Mensaje para el popup al cancelar
			cancelMessage = CreateCancelMessage();

			// Con el wizard a medias y pulsado cancel
			if (currentWizardStepIndex == STEP_3 && CancelButtonPressed)
			{
				Cursor originalCursor = Cursor;
				try
				{
					// Solo se guarda si los datos están disponibles (es decir el componente ha sido registrado previamente)
					if (clientRemoting != null && !String.IsNullOrEmpty(serverName) && port > int.MinValue)
					{
						// Guardamos si la lista de entidades está cargada
						if (entitiesConfigurationList != null && entitiesConfigurationList.Count > 0)
						{
							SaveEntitiesConfiguration(serverName, port);
						}

						// Guardamos siempre la configuración por defecto
						SaveDefaultConfiguration(serverName, port);
					}
				}
				catch (Exception err)
				{
					// Restauramos el cursor original
					this.Cursor = originalCursor;

					// Guardamos en el log
					if (clientRemoting != null && !String.IsNullOrEmpty(this.serverName) && this.port > int.MinValue)
					{
						try
						{
							clientRemoting.WriteToLogService(this.serverName, this.port, err.ToString());
						}
						catch
						{
						}
					}
				}
				finally
				{
					// Restauramos el cursor original
					this.Cursor = originalCursor;
				}
			}
		}

		/// <summary>
		/// Writes the seven given values into the entity that MyFind returns for each list element;
		/// unlike ApplyDefaultConfigurationWizardToEntities, no product id is skipped. Only the
		/// in-memory list changes until a save sends it.
		/// </summary>
		public void UpdateEntitiesConfigurationList(UpdateModes updateModeForCheckUpdates, UpdateModes updateModeForDownloadUpdates, UpdateModes updateModeForInstallUpdates, Enums.AtTimeOfDay atTimeOfDayForCheckUpdates, Enums.AtTimeOfDay atTimeOfDayForDownloadUpdates, Enums.AtTimeOfDay atTimeOfDayForInstallUpdates, bool userWarning)
		{
			// Si hay entidades
			if (entitiesConfigurationList != null && entitiesConfigurationList.Count > 0)
			{
				foreach (EntityConfiguration entidad in entitiesConfigurationList)
				{
					// Seleccionamos la entidad actualizada
					EntityConfiguration entidadFind = entitiesConfigurationList.MyFind(entidad);

					// Si existe, le actualizamos los datos
					if (entidadFind != null)
					{
						entidadFind.UpdateModeForCheckUpdates = updateModeForCheckUpdates;
						entidadFind.UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
						entidadFind.UpdateModeForInstallUpdates = updateModeForInstallUpdates;
						entidadFind.AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
						entidadFind.AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
						entidadFind.AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
						entidadFind.UserWarning = userWarning;
					}
				}
			}
		}

		/// <summary>
		/// Changes only defaultConfiguration, the object that is saved; the wizard defaults shown
		/// in the cancel message stay as loaded.
		/// </summary>
		public void UpdateDefaultConfiguration(UpdateModes updateModeForCheckUpdates, UpdateModes updateModeForDownloadUpdates, UpdateModes updateModeForInstallUpdates, Enums.AtTimeOfDay atTimeOfDayForCheckUpdates, Enums.AtTimeOfDay atTimeOfDayForDownloadUpdates, Enums.AtTimeOfDay atTimeOfDayForInstallUpdates, bool userWarning)
		{
			defaultConfiguration.UpdateModeForCheckUpdates = updateModeForCheckUpdates;
			defaultConfiguration.UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
			defaultConfiguration.UpdateModeForInstallUpdates = updateModeForInstallUpdates;
			defaultConfiguration.AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
			defaultConfiguration.AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
			defaultConfiguration.AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
			defaultConfiguration.UserWarning = userWarning;
		}
		
		/// <summary>
		/// Starts from the inherited cancelMessage and replaces it with a summary of the wizard
		/// defaults whenever defaultConfigurationWizard is non-null. Each mode and hour is rendered
		/// by UpdateModeToString on a throwaway EntityConfiguration, and UserWarning becomes "Sí"
		/// or "No".
		/// </summary>
		protected string CreateCancelMessage()
		{
			string cancelMessage = this.cancelMessage;

			if (defaultConfigurationWizard != null)
			{
				EntityConfiguration entityConfigurationAux = new EntityConfiguration();

				string updateModeForCheckUpdatesAux = entityConfigurationAux.UpdateModeToString(defaultConfigurationWizard.UpdateModeForCheckUpdates, defaultConfigurationWizard.AtTimeOfDayForCheckUpdates);
				string updateModeForDownloadUpdatesAux = entityConfigurationAux.UpdateModeToString(defaultConfigurationWizard.UpdateModeForDownloadUpdates, defaultConfigurationWizard.AtTimeOfDayForDownloadUpdates);
				string updateModeForInstallUpdatesAux = entityConfigurationAux.UpdateModeToString(defaultConfigurationWizard.UpdateModeForInstallUpdates, defaultConfigurationWizard.AtTimeOfDayForInstallUpdates);
				string userWarningAux = (defaultConfigurationWizard.UserWarning ? "Sí" : "No");
				cancelMessage = "Se aplicará a todas las aplicaciones la siguiente programación por defecto:" + System.Environment.NewLine + System.Environment.NewLine
					+ "Comprobación: " + updateModeForCheckUpdatesAux + System.Environment.NewLine
						+ "Descarga: " + updateModeForDownloadUpdatesAux + System.Environment.NewLine
						+ "Instalación: " + updateModeForInstallUpdatesAux + System.Environment.NewLine
						+ "Activar aviso: " + userWarningAux + System.Environment.NewLine + System.Environment.NewLine
						+ "¿Estás seguro de aplicar esta programación a todas las aplicaciones?";
			}

			return cancelMessage;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds a fixed-size, centered window that cannot be resized. It also wires Load and
		/// FormClosed, so without those two lines no data would be loaded and nothing would be
		/// saved on close.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardConfigurationMainForm));
			this.SuspendLayout();
			// 
			// WizardConfigurationMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(435, 304);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizardConfigurationMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WizardConfigurationMainForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardConfigurationMainForm_FormClosed);
			this.Load += new System.EventHandler(this.WizardConfigurationMainForm_Load);
			this.ResumeLayout(false);
		}
	}
}
