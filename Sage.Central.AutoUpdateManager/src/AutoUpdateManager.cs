using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums.Notifications;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// The update manager that the Live Update service runs. It keeps the registered entities (one
    /// file each in ...\Sage\Central\AutoUpdateManager\Entities), asks the update server
    /// (AutoUpdateManagerSettings.ServiceUrl) for the updates of each, downloads them and hands them
    /// to the installation plug-ins; the notification plug-ins hear of each step. Started, it does
    /// each step on its own for the entities whose mode for it is Automatic, at its hour.
    ///
    /// The update server is asked with GET ServiceUrl?productId=..&amp;version=..&amp;culture=..&amp;serialNumber=..
    /// followed by the entity's custom attributes, and answers
    /// &lt;Updates&gt;&lt;Update Id="guid" Version="" Type="Important" FriendlyName="" Description="" Size="" Url=""/&gt;&lt;/Updates&gt;
    /// (Url absolute or relative to ServiceUrl).
    /// </summary>
    public class AutoUpdateManager
    {
        private static readonly AutoUpdateManager _instance = new AutoUpdateManager();
        private readonly object lockRun = new object();
        private Timer timer;

        public static AutoUpdateManager Instance
        {
            get { return _instance; }
        }

        private static string EntitiesFolder
        {
            get { return Path.Combine(AutoUpdateManagerUtils.ManagerFolder, "Entities"); }
        }

        #region Start / Stop

        /// <summary>
        /// Starts the scheduled work: every minute each registered entity is looked at.
        /// </summary>
        public void Start()
        {
            lock (lockRun)
            {
                if (timer == null)
                    timer = new Timer(OnTimer, null, TimeSpan.Zero, TimeSpan.FromMinutes(1));
            }
            AutoUpdateManagerLogger.WriteToLog("AutoUpdateManager.Start");
        }

        public void Stop()
        {
            lock (lockRun)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
            AutoUpdateManagerLogger.WriteToLog("AutoUpdateManager.Stop");
        }

        private void OnTimer(object state)
        {
            if (!Monitor.TryEnter(lockRun))
                return;
            try
            {
                DateTime now = DateTime.Now;
                foreach (Entity entity in Entities)
                {
                    try
                    {
                        if (entity.UpdateModeForCheckUpdates == UpdateModes.Automatic && now.Hour == entity.AtTimeOfDayForCheckUpdates.Hour &&
                            now - GetLastCheck(entity) >= entity.PeriodForCheckFeeds)
                            CheckForUpdate(entity, true);
                        if (entity.UpdateModeForDownloadUpdates == UpdateModes.Automatic && now.Hour == entity.AtTimeOfDayForDownloadUpdates.Hour)
                            Download(entity);
                        if (entity.UpdateModeForInstallUpdates == UpdateModes.Automatic && now.Hour == entity.AtTimeOfDayForInstallUpdates.Hour)
                            Install(entity);
                    }
                    catch (Exception ex)
                    {
                        AutoUpdateManagerLogger.WriteToLog("AutoUpdateManager.OnTimer " + entity + ": " + ex);
                    }
                }
            }
            finally
            {
                Monitor.Exit(lockRun);
            }
        }

        #endregion

        #region Entities

        /// <summary>
        /// The registered entities, read from their files.
        /// </summary>
        public List<Entity> Entities
        {
            get
            {
                List<Entity> entities = new List<Entity>();
                if (!Directory.Exists(EntitiesFolder))
                    return entities;
                foreach (string file in Directory.GetFiles(EntitiesFolder, "*.xml"))
                {
                    try
                    {
                        entities.Add(ReadEntity(file));
                    }
                    catch (Exception ex)
                    {
                        AutoUpdateManagerLogger.WriteToLog("AutoUpdateManager.Entities " + file + ": " + ex);
                    }
                }
                return entities;
            }
        }

        public bool IsRegisteredForAutoUpdates(IEntity entity)
        {
            return File.Exists(GetEntityFile(entity));
        }

        /// <summary>
        /// Registers the entity (or writes it anew), with the custom attributes that its
        /// CustomAttributes plug-ins give; with notify, the notification plug-ins hear of it.
        /// </summary>
        public void RegisterForAutoUpdates(IEntity entity, bool notify)
        {
            foreach (ICustomAttributes plugIn in PlugIns.Load<ICustomAttributes>("CustomAttributes.xml", entity))
            {
                List<KeyValuePair<string, string>> attributes = plugIn.GetCustomAttributes(entity.ProductId, entity.KeyFile, entity.SerialNumber, false);
                if (attributes != null)
                    entity.CustomAttributeList = attributes;
            }
            WriteEntity(entity);
            AutoUpdateManagerESLogger.WriteToLog(string.Format("Registrado {0} {1} ({2})", entity.ProductId, entity.Version, entity.KeyFile));

            if (notify)
            {
                foreach (INotificable plugIn in PlugIns.Load<INotificable>("CustomNotifications.xml", entity))
                    plugIn.NewEntityCreated(DateTime.Now, entity.ProductId, entity.KeyFile, entity.Version, entity.SerialNumber,
                        entity.UpdateModeForCheckUpdates, entity.UpdateModeForDownloadUpdates, entity.UpdateModeForInstallUpdates,
                        AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entity.AtTimeOfDayForCheckUpdates),
                        AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entity.AtTimeOfDayForDownloadUpdates),
                        AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entity.AtTimeOfDayForInstallUpdates), entity.UserWarning);
            }
        }

        public void UnregisterForAutoUpdates(IEntity entity)
        {
            File.Delete(GetEntityFile(entity));
            AutoUpdateManagerESLogger.WriteToLog(string.Format("Eliminado {0} ({1})", entity.ProductId, entity.KeyFile));
        }

        private static string GetEntityFile(IEntity entity)
        {
            return Path.Combine(EntitiesFolder, AutoUpdateManagerUtils.GetEntityId(entity.ProductId, entity.KeyFile) + ".xml");
        }

        private static readonly string[] Fields = { "ProductId", "Version", "FriendlyName", "Culture", "SerialNumber", "KeyFile", "PeriodForCheckFeeds",
            "UpdateModeForCheckUpdates", "UpdateModeForDownloadUpdates", "UpdateModeForInstallUpdates",
            "AtTimeOfDayForCheckUpdates", "AtTimeOfDayForDownloadUpdates", "AtTimeOfDayForInstallUpdates", "UserWarning" };

        private static void WriteEntity(IEntity entity)
        {
            string[] values = { entity.ProductId, entity.Version, entity.FriendlyName, entity.Culture, entity.SerialNumber, entity.KeyFile,
                XmlConvert.ToString(entity.PeriodForCheckFeeds),
                entity.UpdateModeForCheckUpdates.ToString(), entity.UpdateModeForDownloadUpdates.ToString(), entity.UpdateModeForInstallUpdates.ToString(),
                XmlConvert.ToString(entity.AtTimeOfDayForCheckUpdates, XmlDateTimeSerializationMode.Unspecified),
                XmlConvert.ToString(entity.AtTimeOfDayForDownloadUpdates, XmlDateTimeSerializationMode.Unspecified),
                XmlConvert.ToString(entity.AtTimeOfDayForInstallUpdates, XmlDateTimeSerializationMode.Unspecified),
                XmlConvert.ToString(entity.UserWarning) };

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("Entity");
            doc.AppendChild(root);
            for (int i = 0; i < Fields.Length; i++)
            {
                XmlElement field = doc.CreateElement(Fields[i]);
                if (!string.IsNullOrEmpty(values[i]))
                    field.InnerText = values[i];
                root.AppendChild(field);
            }
            XmlElement attributes = doc.CreateElement("CustomAttributes");
            root.AppendChild(attributes);
            if (entity.CustomAttributeList != null)
            {
                foreach (KeyValuePair<string, string> pair in entity.CustomAttributeList)
                {
                    XmlElement attribute = doc.CreateElement("Attribute");
                    attribute.SetAttribute("Key", pair.Key);
                    attribute.SetAttribute("Value", pair.Value);
                    attributes.AppendChild(attribute);
                }
            }
            Directory.CreateDirectory(EntitiesFolder);
            doc.Save(GetEntityFile(entity));
        }

        private static Entity ReadEntity(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            Func<string, string> value = name => doc.DocumentElement[name] != null ? doc.DocumentElement[name].InnerText : string.Empty;

            Entity entity = new Entity();
            entity.ProductId = value("ProductId");
            entity.Version = value("Version");
            entity.FriendlyName = value("FriendlyName");
            entity.Culture = value("Culture");
            entity.SerialNumber = value("SerialNumber");
            entity.KeyFile = value("KeyFile");
            entity.PeriodForCheckFeeds = XmlConvert.ToTimeSpan(value("PeriodForCheckFeeds"));
            entity.UpdateModeForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), value("UpdateModeForCheckUpdates"));
            entity.UpdateModeForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), value("UpdateModeForDownloadUpdates"));
            entity.UpdateModeForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), value("UpdateModeForInstallUpdates"));
            entity.AtTimeOfDayForCheckUpdates = XmlConvert.ToDateTime(value("AtTimeOfDayForCheckUpdates"), XmlDateTimeSerializationMode.Unspecified);
            entity.AtTimeOfDayForDownloadUpdates = XmlConvert.ToDateTime(value("AtTimeOfDayForDownloadUpdates"), XmlDateTimeSerializationMode.Unspecified);
            entity.AtTimeOfDayForInstallUpdates = XmlConvert.ToDateTime(value("AtTimeOfDayForInstallUpdates"), XmlDateTimeSerializationMode.Unspecified);
            entity.UserWarning = XmlConvert.ToBoolean(value("UserWarning"));
            foreach (XmlElement attribute in doc.GetElementsByTagName("Attribute"))
                entity.CustomAttributeList.Add(new KeyValuePair<string, string>(attribute.GetAttribute("Key"), attribute.GetAttribute("Value")));
            return entity;
        }

        #endregion

        #region RunAutoUpdate

        /// <summary>
        /// Does what the entity's Command says: CheckForUpdate asks the update server; Download (when
        /// the entity's download mode is Automatic) and ManualDownload check and download what was
        /// found; Install installs what was downloaded, silently when the install mode is Automatic.
        /// </summary>
        public ExitCode RunAutoUpdate(IEntity entity)
        {
            AutoUpdateManagerLogger.WriteToLog(string.Format("AutoUpdateManager.RunAutoUpdate {0} {1}", entity.Command, entity));
            try
            {
                lock (lockRun)
                {
                    switch (entity.Command)
                    {
                        case Command.CheckForUpdate:
                            return CheckForUpdate(entity, false) ? ExitCode.Success : ExitCode.Error;
                        case Command.Download:
                            if (entity.UpdateModeForDownloadUpdates != UpdateModes.Automatic)
                                return ExitCode.Success;
                            return CheckForUpdate(entity, false) && Download(entity) ? ExitCode.Success : ExitCode.Error;
                        case Command.ManualDownload:
                            return CheckForUpdate(entity, false) && Download(entity) ? ExitCode.Success : ExitCode.Error;
                        case Command.Install:
                            return Install(entity) ? ExitCode.Success : ExitCode.Error;
                        case Command.RegisterForAutoUpdates:
                            RegisterForAutoUpdates(entity, false);
                            return ExitCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("AutoUpdateManager.RunAutoUpdate: " + ex);
                AutoUpdateManagerESLogger.WriteToLog(string.Format("Error en {0} de {1}: {2}", entity.Command, entity.ProductId, ex.Message));
            }
            return ExitCode.Error;
        }

        private static DateTime GetLastCheck(IEntity entity)
        {
            string file = AutoUpdateClientSettings.GetStoredDataPath(entity);
            return File.Exists(file) ? File.GetLastWriteTime(file) : DateTime.MinValue;
        }

        private static WebClient CreateWebClient()
        {
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            IWebProxy proxy = AutoUpdateManagerProxy.GetWebProxy();
            if (proxy != null)
                client.Proxy = proxy;
            return client;
        }

        /// <summary>
        /// Asks the update server for the entity's updates; each one not seen before becomes a
        /// ticket (Created) and is told to the notification plug-ins. The tickets are saved even
        /// when nothing new came, which marks the check.
        /// </summary>
        private bool CheckForUpdate(IEntity entity, bool automaticRequest)
        {
            string serviceUrl = AutoUpdateManagerSettings.Instance.ServiceUrl;
            if (string.IsNullOrEmpty(serviceUrl))
            {
                AutoUpdateManagerESLogger.WriteToLog("No hay servidor de actualizaciones configurado (ServiceUrl).");
                return false;
            }

            StringBuilder query = new StringBuilder(serviceUrl);
            query.Append(serviceUrl.Contains("?") ? "&" : "?");
            query.Append("productId=").Append(Uri.EscapeDataString(entity.ProductId ?? string.Empty));
            query.Append("&version=").Append(Uri.EscapeDataString(entity.Version ?? string.Empty));
            query.Append("&culture=").Append(Uri.EscapeDataString(entity.Culture ?? string.Empty));
            query.Append("&serialNumber=").Append(Uri.EscapeDataString(entity.SerialNumber ?? string.Empty));
            query.Append("&automatic=").Append(XmlConvert.ToString(automaticRequest));
            if (entity.CustomAttributeList != null)
                foreach (KeyValuePair<string, string> pair in entity.CustomAttributeList)
                    query.Append("&").Append(Uri.EscapeDataString(pair.Key)).Append("=").Append(Uri.EscapeDataString(pair.Value ?? string.Empty));

            string answer;
            using (WebClient client = CreateWebClient())
                answer = client.DownloadString(query.ToString());

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(answer);

            IDictionary<Guid, ISoftwareUpdateTicket> tickets = TicketManager.LoadSavedTickets(entity);
            List<INotificable> notificables = null;
            foreach (XmlElement update in doc.GetElementsByTagName("Update"))
            {
                Guid id = new Guid(update.GetAttribute("Id"));
                string version = update.GetAttribute("Version");
                if (tickets.ContainsKey(id) || string.Equals(version, entity.Version, StringComparison.InvariantCultureIgnoreCase))
                    continue;

                SoftwareUpdateTicket ticket = new SoftwareUpdateTicket();
                ticket.UpdateID = id;
                ticket.VersionNumber = version;
                ticket.State = SoftwareUpdateTicketState.Created;
                ticket.UpdateType = update.HasAttribute("Type") ? update.GetAttribute("Type") : UpdateType.Recommended.ToString();
                ticket.FriendlyName = update.GetAttribute("FriendlyName");
                ticket.Description = update.GetAttribute("Description");
                ticket.Size = update.HasAttribute("Size") ? XmlConvert.ToInt64(update.GetAttribute("Size")) : 0;
                ticket.Url = new Uri(new Uri(serviceUrl), update.GetAttribute("Url")).ToString();
                ticket.File = string.Empty;
                tickets[id] = ticket;
                AutoUpdateManagerESLogger.WriteToLog(string.Format("Actualización disponible para {0}: {1} {2}", entity.ProductId, version, ticket.FriendlyName));

                if (notificables == null)
                    notificables = PlugIns.Load<INotificable>("CustomNotifications.xml", entity);
                foreach (INotificable plugIn in notificables)
                    plugIn.NewUpdateAvailable(entity.ProductId, entity.KeyFile, DateTime.Now, GetUpdateType(ticket), ticket.FriendlyName, version,
                        ticket.Description, ticket.Size, entity.UpdateModeForInstallUpdates,
                        AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entity.AtTimeOfDayForInstallUpdates));
            }
            TicketManager.SaveTickets(entity, tickets);
            return true;
        }

        /// <summary>
        /// Downloads the package of every ticket not downloaded yet into the entity's data folder.
        /// </summary>
        private bool Download(IEntity entity)
        {
            bool ok = true;
            IDictionary<Guid, ISoftwareUpdateTicket> tickets = TicketManager.LoadSavedTickets(entity);
            foreach (SoftwareUpdateTicket ticket in tickets.Values.Cast<SoftwareUpdateTicket>().Where(t =>
                t.State == SoftwareUpdateTicketState.Created || t.State == SoftwareUpdateTicketState.DownloadSuspended ||
                t.State == SoftwareUpdateTicketState.DownloadInProgress).ToList())
            {
                string folder = Path.Combine(AutoUpdateClientSettings.GetDataFolder(entity), ticket.UpdateID.ToString());
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, Path.GetFileName(new Uri(ticket.Url).LocalPath));
                ticket.State = SoftwareUpdateTicketState.DownloadInProgress;
                TicketManager.SaveTickets(entity, tickets);
                try
                {
                    using (WebClient client = CreateWebClient())
                        client.DownloadFile(ticket.Url, file);
                    ticket.File = file;
                    ticket.State = SoftwareUpdateTicketState.DownloadCompleted;
                    AutoUpdateManagerESLogger.WriteToLog(string.Format("Descargada la actualización {0} de {1}", ticket.VersionNumber, entity.ProductId));
                }
                catch (Exception ex)
                {
                    ticket.State = SoftwareUpdateTicketState.DownloadSuspended;
                    AutoUpdateManagerESLogger.WriteToLog(string.Format("No se pudo descargar la actualización {0} de {1}: {2}", ticket.VersionNumber, entity.ProductId, ex.Message));
                    ok = false;
                }
                TicketManager.SaveTickets(entity, tickets);
            }
            return ok;
        }

        /// <summary>
        /// Hands each downloaded update, oldest version first, to the CustomInstallation plug-ins
        /// until one takes it; the entity then has that version. An update that no plug-in installs
        /// is left interrupted.
        /// </summary>
        private bool Install(IEntity entity)
        {
            bool ok = true;
            bool silentMode = entity.UpdateModeForInstallUpdates == UpdateModes.Automatic;
            IDictionary<Guid, ISoftwareUpdateTicket> tickets = TicketManager.LoadSavedTickets(entity);
            foreach (SoftwareUpdateTicket ticket in tickets.Values.Cast<SoftwareUpdateTicket>().Where(t =>
                (t.State == SoftwareUpdateTicketState.DownloadCompleted || t.State == SoftwareUpdateTicketState.ProcessingInterupted) &&
                File.Exists(t.File)).OrderBy(t => VersionOf(t.VersionNumber)).ToList())
            {
                ticket.State = SoftwareUpdateTicketState.InstallInProgress;
                TicketManager.SaveTickets(entity, tickets);

                bool installed = false;
                foreach (ICustomInstallation plugIn in PlugIns.Load<ICustomInstallation>("CustomInstallation.xml", entity))
                {
                    int additionalInfo = 0;
                    if (plugIn.DoInstall(entity.ProductId, entity.KeyFile, ticket.VersionNumber, ticket.FriendlyName, ticket.Description,
                        GetUpdateType(ticket), silentMode, ticket.File, ref additionalInfo))
                    {
                        installed = true;
                        break;
                    }
                }

                if (installed)
                {
                    ticket.State = SoftwareUpdateTicketState.Installed;
                    entity.Version = ticket.VersionNumber;
                    if (IsRegisteredForAutoUpdates(entity))
                        WriteEntity(entity);
                    AutoUpdateManagerESLogger.WriteToLog(string.Format("Instalada la actualización {0} de {1}", ticket.VersionNumber, entity.ProductId));
                    foreach (INotificable plugIn in PlugIns.Load<INotificable>("CustomNotifications.xml", entity))
                        plugIn.NewUpdateInstalled(entity.ProductId, entity.KeyFile, DateTime.Now, GetUpdateType(ticket), ticket.FriendlyName,
                            ticket.VersionNumber, ticket.Description);
                }
                else
                {
                    ticket.State = SoftwareUpdateTicketState.ProcessingInterupted;
                    AutoUpdateManagerESLogger.WriteToLog(string.Format("No se instaló la actualización {0} de {1}", ticket.VersionNumber, entity.ProductId));
                    ok = false;
                }
                TicketManager.SaveTickets(entity, tickets);
            }
            return ok;
        }

        /// <summary>
        /// The version number as a version, so that 10.0 comes after 9.0; one that is no version
        /// comes first.
        /// </summary>
        private static Version VersionOf(string versionNumber)
        {
            Version version;
            return Version.TryParse(versionNumber, out version) ? version : new Version();
        }

        private static UpdateType GetUpdateType(SoftwareUpdateTicket ticket)
        {
            UpdateType type;
            return Enum.TryParse(ticket.UpdateType, true, out type) ? type : UpdateType.Recommended;
        }

        #endregion
    }
}
