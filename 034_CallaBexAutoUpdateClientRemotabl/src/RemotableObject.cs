/*
 * Lets other processes drive the update service through .NET remoting. Every public method takes
 * or returns an XML string, converts it to Entity or configuration objects, and passes the work to
 * the AutoUpdateManager singleton, ManagerPlugIn, the proxy store or the Windows service
 * controller. Incoming XML is read with XmlDocument and GetElementsByTagName, and a child tag is
 * used only when it appears exactly once. Outgoing data is built as EntityConfiguration or similar
 * objects and turned into XML by SerializeObject. Registered entities are matched by ProductId and
 * KeyFile, ignoring case, and a change is applied by unregistering then re-registering. Most
 * methods log exceptions and return empty, false or nothing.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.ServiceProcess;
using System.Collections.Generic;
using System.Xml.Serialization;
using Sage.Central.AutoUpdateManager;
using CallaBex.AutoUpdateClient.Configuration;
using CallaBex.AutoUpdateClient.Interfaces;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.ConnectionService;
using CallaBex.AutoUpdateClient.SettingConfiguration;
using UpdateModes = CallaBex.AutoUpdateClient.Enums.Configuration.UpdateModes;

namespace CallaBex.AutoUpdateClient.RemotableObject
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, remote callers hold a proxy and every
    /// call runs inside the service process, against that process's AutoUpdateManager.Instance. The
    /// only instance state is the service name, so any two instances behave the same. Settings live
    /// in the singleton and the files it manages, so work done by one call is visible to later
    /// calls.
    /// </summary>
    public class RemotableObject : MarshalByRefObject, IRemotableObject
    {
        /// <summary>
        /// This lock is static, so it is shared by all instances. Only WriteToLogService takes it,
        /// so two remote log writes through that method never interleave. The many other log calls
        /// in this class do not take the lock.
        /// </summary>
        private static readonly object objectLock = new object();
        /// <summary>
        /// Name of the service
        /// </summary>
        string SERVICE_NAME = ConnectionService.ConnectionService.ServiceName;

        /// <summary>
        /// This is the number of seconds given to WaitForStatus in PauseService and ResumeService.
        /// new TimeSpan(0, 0, 0, 25) means 0 days, 0 hours, 0 minutes and 25 seconds. If the
        /// service has not reached the target state by then, WaitForStatus throws
        /// System.ServiceProcess.TimeoutException, and those methods do not catch it.
        /// </summary>
        private const int TIME_OUT_WAIT_FOR_STATUS = 25;

        /// <summary>
        /// Parameterless, with no work of its own, so creating the object through remoting has no
        /// side effects beyond the field initialisers.
        /// </summary>
        public RemotableObject() { }

        #region Methods to communicate to the Service: IRemotableObject Implementation

        /// <summary>
        /// Gets service version
        /// </summary>
        /// <returns></returns>
        public string GetVersionService()
        {
            // Reads the file version resource of the assembly that contains this code, so the
            // result describes the service-side binary and not the remote client. FileVersion is
            // null when the file carries no version resource.
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }

        /// <summary>
        /// Gets the default global configuration for Wizard
        /// </summary>
        /// <returns></returns>
        public string GetDefaultConfigurationWizard()
        {
            // A fresh object is created on each call, so the client receives whatever the
            // DefaultConfigurationWizard constructor loads or defaults at that moment. Nothing is
            // cached between calls.
            DefaultConfigurationWizard conf = new DefaultConfigurationWizard();
            return SerializeObject(conf);
        }

        /// <summary>
        /// Gets the default global configuration
        /// </summary>
        /// <returns></returns>
        public string GetDefaultConfiguration()
        {
            // This produces the XML shape that SetDefaultConfiguration expects, so a client can
            // get it, edit it and send it back.
            DefaultConfiguration conf = new DefaultConfiguration();
            return SerializeObject(conf);
        }

        /// <summary>
        /// Sets the default global configuration
        /// </summary>
        /// <param name="xmlDefaultConfiguration">A string representing the configuration in Xml format</param>
        public void SetDefaultConfiguration(string xmlDefaultConfiguration)
        {
            // Null or empty input is ignored without logging, so the stored defaults stay as they
            // were.
            if (string.IsNullOrEmpty(xmlDefaultConfiguration))
            {
                return;
            }

            // This setter has no try/catch. Malformed XML or an element that does not fit
            // DefaultConfiguration makes XmlSerializer throw InvalidOperationException straight
            // back to the remote caller, and nothing is saved.
            XmlSerializer serializer = new XmlSerializer(typeof(DefaultConfiguration));
            XmlReaderSettings settings = new XmlReaderSettings();
            // With a null XmlResolver, the reader does not fetch external DTDs or entities that
            // the input refers to.
            settings.XmlResolver = null;
            DefaultConfiguration conf = (DefaultConfiguration)serializer.Deserialize(XmlReader.Create(new StringReader(xmlDefaultConfiguration), settings));
            // Save persists the deserialised object. Fields missing from the XML keep the values
            // the DefaultConfiguration constructor gave them.
            conf.Save();
        }

        /// <summary>
        /// Gets the Entities configurations 
        /// </summary>
        /// <returns></returns>
        public string GetEntities()
        {
            // The result stays empty when no entities are registered, and it is also set to empty
            // on error. Callers therefore cannot tell "none registered" apart from "failed".
            string entities = string.Empty;

            try
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetEntities...");
                // This is the singleton's own list. It is only read here, and every entity in it
                // is copied field by field into a serialisable EntityConfiguration.
                List<Entity> currentEntities = AutoUpdateManager.Instance.Entities;
                if (currentEntities != null && currentEntities.Count > 0)
                {
                    EntityConfigurationList  entitiesConfs = new EntityConfigurationList();
                    foreach (Entity ent in currentEntities)
                    {                      
                        EntityConfiguration entConf = new EntityConfiguration();
                        // EntityId is whatever Entity.ToString() returns. SetEntities and
                        // CheckUpdatesForEntities read this element back but do not use it to find
                        // the entity.
                        entConf.EntityId = ent.ToString();
                        entConf.ProductId = ent.ProductId;
                        entConf.FriendlyName = ent.FriendlyName;
                        entConf.KeyFile = ent.KeyFile;
                        entConf.Culture = ent.Culture;
                        entConf.SerialNumber = ent.SerialNumber;
                        entConf.VersionInstalled = ent.Version;

                        // Each version string comes from a saved ticket in one of the states
                        // accepted by GetAvailablesVersionFromLastCheck, written as "UpdateID
                        // VersionNumber". When there are none, a new empty list is assigned, so
                        // the element serialises with no children.
                        List<string> versionsAvailables = GetAvailablesVersionFromLastCheck(ent);
                        if (versionsAvailables != null && versionsAvailables.Count > 0)
                        {
                            foreach (string ver in versionsAvailables)
                                entConf.VersionsAvailable.Add(ver.ToString());
                        }
                        else entConf.VersionsAvailable = new List<string>();

                        // XmlConvert.ToString writes the TimeSpan as an xs:duration. For example,
                        // 1 day and 2 hours becomes "P1DT2H". The setters read it back with
                        // XmlConvert.ToTimeSpan, so the format must stay in this form.
                        entConf.PeriodCheckFeeds = XmlConvert.ToString(ent.PeriodForCheckFeeds);
                        entConf.UpdateModeForCheckUpdates = ent.UpdateModeForCheckUpdates;
                        entConf.UpdateModeForDownloadUpdates = ent.UpdateModeForDownloadUpdates;
                        entConf.UpdateModeForInstallUpdates = ent.UpdateModeForInstallUpdates;
                        // The entity stores each time of day as a DateTime. ConvertToAtTimeOfDay
                        // maps it to the AtTimeOfDay enum carried in the XML, the reverse of the
                        // ConvertToDateTime calls in the setters.
                        entConf.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(ent.AtTimeOfDayForCheckUpdates);
                        entConf.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(ent.AtTimeOfDayForDownloadUpdates);
                        entConf.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(ent.AtTimeOfDayForInstallUpdates);
                        entConf.UserWarning = ent.UserWarning;
                        // LastCheck is the last write time of the entity's stored data file, or
                        // DateTime.MinValue when that file is missing (see GetLastCheck).
                        entConf.LastCheck = GetLastCheck(ent);
                        entitiesConfs.Add(entConf);
                    }
                    // The whole list is serialised once, after every entity has been copied. An
                    // exception for any one entity therefore discards the output for all of them.
                    entities = SerializeObject(entitiesConfs);
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetEntities: " + ex.ToString());
                // The partly built list is dropped, and the caller gets an empty string exactly as
                // if nothing were registered.
                entities = string.Empty;
            }
            return entities;
        }

        /// <summary>
        /// Sets the Entities configurations 
        /// </summary>
        /// <param name="xmlEntitiesConfiguration">A string representing the configuration in Xml format</param>
        public void SetEntities(string xmlEntitiesConfiguration)
        {
            // Null or empty input returns at once, without logging.
            if (string.IsNullOrEmpty(xmlEntitiesConfiguration))
            {
                return;
            }

            try
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.SetEntities...");

                // A null XmlResolver stops LoadXml from fetching external DTDs or entities.
                // Malformed XML throws XmlException, which the outer catch only logs.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntitiesConfiguration);
                // These locals are declared once outside the loop and reset at the start of each
                // field block. A field missing from one EntityConfiguration therefore does not
                // inherit the previous element's value.
                string entityId = string.Empty;
                string productId = string.Empty;
                string friendlyName = string.Empty;
                string culture = string.Empty;
                string serialNumber = string.Empty;
                string keyFile = string.Empty;
                string versionInstalled = string.Empty;
                List<string> versionsAvailable = new List<string>();
                string lastCheck = string.Empty;
                TimeSpan periodCheckFeeds;
                UpdateModes userUMForCheckUpdates, userUMForDownloadUpdates, userUMForInstallUpdates;
                AtTimeOfDay userAtDayTimeForCheckUpdates, userAtDayTimeForDownloadUpdates, userAtDayTimeForInstallUpdates;
                bool uw = true;
                XmlElement root = doc.DocumentElement;
                // Called on the document, GetElementsByTagName finds EntityConfiguration elements
                // at any depth, not only as direct children of the root.
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                foreach (XmlElement ent in entitiesConfs)
                {
                    entityId = string.Empty;
                    // On an element, GetElementsByTagName searches all descendants. A value is
                    // taken only when exactly one match exists. For example, two ProductId
                    // descendants leave productId empty, just as none would. The same rule applies
                    // to every field below.
                    XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                    if (xEntityId != null && xEntityId.Count == 1)
                    {
                        entityId = xEntityId[0].InnerText;
                    }
                    
                    productId = string.Empty;
                    XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                    if (xProductId != null && xProductId.Count == 1)
                    {
                        productId = xProductId[0].InnerText;
                    }

                    friendlyName = string.Empty;
                    XmlNodeList xFriendlyName = ent.GetElementsByTagName("FriendlyName");
                    if (xFriendlyName != null && xFriendlyName.Count == 1)
                    {
                        friendlyName = xFriendlyName[0].InnerText;
                    }

                    culture = string.Empty;
                    XmlNodeList xCulture = ent.GetElementsByTagName("Culture");
                    if (xCulture != null && xCulture.Count == 1)
                    {
                        culture = xCulture[0].InnerText;
                    }

                    serialNumber = string.Empty;
                    XmlNodeList xSerialNumber = ent.GetElementsByTagName("SerialNumber");
                    if (xSerialNumber != null && xSerialNumber.Count == 1)
                    {
                        serialNumber = xSerialNumber[0].InnerText;
                    }

                    keyFile = string.Empty;
                    XmlNodeList xKeyFilePath = ent.GetElementsByTagName("KeyFile");
                    if (xKeyFilePath != null && xKeyFilePath.Count == 1)
                    {
                        keyFile = xKeyFilePath[0].InnerText;
                    }

                    versionInstalled = string.Empty;
                    XmlNodeList xVersionInstalled = ent.GetElementsByTagName("VersionInstalled");
                    if (xVersionInstalled != null && xVersionInstalled.Count == 1)
                    {
                        versionInstalled = xVersionInstalled[0].InnerText;
                    }
                    
                    // The list is reused across iterations, so it is cleared first. Each child
                    // node of VersionsAvailable contributes its InnerText as one entry.
                    versionsAvailable.Clear();
                    XmlNodeList xVersionsAvailables = ent.GetElementsByTagName("VersionsAvailable");
                    if (xVersionsAvailables != null && xVersionsAvailables.Count == 1 && xVersionsAvailables[0].HasChildNodes)
                    {
                        foreach (XmlNode n in xVersionsAvailables[0].ChildNodes)
                        { versionsAvailable.Add(n.InnerText); }
                    }
                    
                    lastCheck = string.Empty;
                    XmlNodeList xLastCheck = ent.GetElementsByTagName("LastCheck");
                    if (xLastCheck != null && xLastCheck.Count == 1)
                    {
                        lastCheck = xLastCheck[0].InnerText;
                    }

                    // A zero TimeSpan means no period was given. XmlConvert.ToTimeSpan throws
                    // FormatException on text that is not an xs:duration, such as "01:00:00". The
                    // outer catch then logs it, and the remaining EntityConfiguration elements are
                    // not processed.
                    periodCheckFeeds = new TimeSpan();
                    XmlNodeList xPeriodCheckFeeds = ent.GetElementsByTagName("PeriodCheckFeeds");
                    if (xPeriodCheckFeeds != null && xPeriodCheckFeeds.Count == 1)
                    {
                        periodCheckFeeds = XmlConvert.ToTimeSpan(xPeriodCheckFeeds[0].InnerText);
                    }
                    
                    // The default is the UpdateModes value 0. Enum.Parse accepts a member name or
                    // a numeric string and throws on anything else. There is no local catch, so
                    // one bad mode ends the whole loop through the outer catch.
                    userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    XmlNodeList xUserUMForCheckUpdates = ent.GetElementsByTagName("UpdateModeForCheckUpdates");
                    if (xUserUMForCheckUpdates != null && xUserUMForCheckUpdates.Count == 1)
                    {
                        userUMForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForCheckUpdates[0].InnerText);
                    }

                    userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    XmlNodeList xUserUMForDownloadUpdates = ent.GetElementsByTagName("UpdateModeForDownloadUpdates");
                    if (xUserUMForDownloadUpdates != null && xUserUMForDownloadUpdates.Count == 1)
                    {
                        userUMForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForDownloadUpdates[0].InnerText);
                    }

                    userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    XmlNodeList xUserUMForInstallUpdates = ent.GetElementsByTagName("UpdateModeForInstallUpdates");
                    if (xUserUMForInstallUpdates != null && xUserUMForInstallUpdates.Count == 1)
                    {
                        userUMForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForInstallUpdates[0].InnerText);
                    }

                    // In this method all three times of day default to the AtTimeOfDay value 22.
                    // CheckUpdatesForEntities and CheckForUpdates instead default check, download
                    // and install to 14, 18 and 22.
                    userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                    XmlNodeList xUserAtDayTimeForCheckUpdates = ent.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                    if (xUserAtDayTimeForCheckUpdates != null && xUserAtDayTimeForCheckUpdates.Count == 1)
                    {
                        userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForCheckUpdates[0].InnerText);
                    }

                    userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                    XmlNodeList xUserAtDayTimeForDownloadUpdates = ent.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                    if (xUserAtDayTimeForDownloadUpdates != null && xUserAtDayTimeForDownloadUpdates.Count == 1)
                    {
                        userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForDownloadUpdates[0].InnerText);
                    }

                    userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                    XmlNodeList xUserAtDayTimeForInstallUpdates = ent.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                    if (xUserAtDayTimeForInstallUpdates != null && xUserAtDayTimeForInstallUpdates.Count == 1)
                    {
                        userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForInstallUpdates[0].InnerText);
                    }

                    uw = true;
                    XmlNodeList xUW = ent.GetElementsByTagName("UserWarning");
                    if (xUW != null && xUW.Count == 1)
                    {
                        // bool.TryParse sets uw to false when the text is not "true" or "false"
                        // (case is ignored). An unreadable UserWarning therefore turns the warning
                        // off instead of keeping the default true.
                        bool.TryParse(xUW[0].InnerText, out uw);                        
                    }

                    // A new Entity is built purely from the XML, not fetched from the registry.
                    // Every value registered below, including FriendlyName and Culture, comes from
                    // the XML or the defaults above.
                    Entity entityToUpdate = new Entity();
                    entityToUpdate.ProductId = productId;
                    entityToUpdate.FriendlyName = friendlyName;
                    entityToUpdate.Culture = culture;
                    entityToUpdate.SerialNumber = serialNumber;
                    entityToUpdate.Version = versionInstalled;
                    entityToUpdate.KeyFile = keyFile;
                    // The period is assigned only when it is non-zero, so an absent or zero
                    // PeriodCheckFeeds leaves whatever the Entity constructor set.
                    if (periodCheckFeeds != TimeSpan.Zero)
                       entityToUpdate.PeriodForCheckFeeds = periodCheckFeeds;
                    entityToUpdate.UpdateModeForCheckUpdates = userUMForCheckUpdates;
                    entityToUpdate.UpdateModeForDownloadUpdates = userUMForDownloadUpdates;
                    entityToUpdate.UpdateModeForInstallUpdates = userUMForInstallUpdates;
                    entityToUpdate.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForCheckUpdates);
                    entityToUpdate.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForDownloadUpdates);
                    entityToUpdate.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForInstallUpdates);
                    entityToUpdate.UserWarning = uw;
                    // Only entities that IsRegisteredForAutoUpdates already knows are changed, so
                    // this method never adds an entity. The update is an unregister followed by a
                    // register with false as the second argument, which replaces the stored
                    // settings with the ones built here.
                    if (AutoUpdateManager.Instance.IsRegisteredForAutoUpdates(entityToUpdate))
                    {
                        AutoUpdateManager.Instance.UnregisterForAutoUpdates(entityToUpdate);
                        AutoUpdateManager.Instance.RegisterForAutoUpdates(entityToUpdate, false);
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.SetEntities: " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates a new Entity
        /// </summary>
        /// <param name="xmlEntity">A string representing the configuration in Xml format</param>
        public void CreateEntity(string xmlEntity)
        {
            // Null or empty input returns before anything is logged.
            if (string.IsNullOrEmpty(xmlEntity))
            {
                return;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntity...");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntity);
                string productId = string.Empty;
                string culture = string.Empty;
                string serialNumber = string.Empty;
                string keyFile = string.Empty;
                string version = string.Empty;
                string friendlyName = string.Empty;
                string sUserUMForCheckUpdates = string.Empty;
                string sUserUMForDownloadUpdates = string.Empty;
                string sUserUMForInstallUpdates = string.Empty;
                string sUserAtDayTimeForCheckUpdates = string.Empty;
                string sUserAtDayTimeForDownloadUpdates = string.Empty;
                string sUserAtDayTimeForInstallUpdates = string.Empty;
                string sUserWarning = string.Empty;
                TimeSpan periodCheckFeeds;
                // These start values are overwritten before each entity is registered: modes by
                // the wizard-mark branch below, and times and the warning by the parsed values or
                // the wizard defaults.
                UpdateModes userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                UpdateModes userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                UpdateModes userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                AtTimeOfDay userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 14);
                AtTimeOfDay userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 18);
                AtTimeOfDay userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                bool uw = true;

                XmlElement root = doc.DocumentElement;
                // Every Entity element in the document is handled, so one call can create several
                // entities.
                XmlNodeList enities = doc.GetElementsByTagName("Entity");
                foreach (XmlElement ent in enities)
                {                   
                    productId = string.Empty;
                    XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                    if (xProductId != null && xProductId.Count == 1)
                    {
                        productId = xProductId[0].InnerText;
                    }

                    culture = string.Empty;
                    XmlNodeList xCulture = ent.GetElementsByTagName("Culture");
                    if (xCulture != null && xCulture.Count == 1)
                    {
                        culture = xCulture[0].InnerText;
                    }

                    serialNumber = string.Empty;
                    XmlNodeList xSerialNumber = ent.GetElementsByTagName("SerialNumber");
                    if (xSerialNumber != null && xSerialNumber.Count == 1)
                    {
                        serialNumber = xSerialNumber[0].InnerText;
                    }

                    keyFile = string.Empty;
                    XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                    if (xKeyFile != null && xKeyFile.Count == 1)
                    {
                        keyFile = xKeyFile[0].InnerText;
                    }

                    version = string.Empty;
                    // This method reads a Version element, while SetEntities and CheckForUpdates
                    // read VersionInstalled. Callers must use the tag that matches the method.
                    XmlNodeList xVersion = ent.GetElementsByTagName("Version");
                    if (xVersion != null && xVersion.Count == 1)
                    {
                        version = xVersion[0].InnerText;
                    }
                    
                    friendlyName = string.Empty;
                    XmlNodeList xFriendlyName = ent.GetElementsByTagName("FriendlyName");
                    if (xFriendlyName != null && xFriendlyName.Count == 1)
                    {
                        friendlyName = xFriendlyName[0].InnerText;
                    }

                    sUserUMForCheckUpdates = string.Empty;
                    XmlNodeList xUserUMForCheckUpdates = ent.GetElementsByTagName("UpdateModeForCheckUpdates");
                    if (xUserUMForCheckUpdates != null && xUserUMForCheckUpdates.Count == 1)
                    {
                        sUserUMForCheckUpdates = xUserUMForCheckUpdates[0].InnerText;
                        // Each value here has its own try/catch. A bad value clears the raw
                        // string, and an empty raw string later lets the
                        // DefaultConfigurationWizard value replace it. Parsing then goes on with
                        // the next field, so one bad enum does not abort the entity.
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserUMForCheckUpdates))
                                userUMForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), sUserUMForCheckUpdates);
                        }
                        catch { sUserUMForCheckUpdates = string.Empty; }
                    }

                    sUserUMForDownloadUpdates = string.Empty;
                    XmlNodeList xUserUMForDownloadUpdates = ent.GetElementsByTagName("UpdateModeForDownloadUpdates");
                    if (xUserUMForDownloadUpdates != null && xUserUMForDownloadUpdates.Count == 1)
                    {
                        sUserUMForDownloadUpdates = xUserUMForDownloadUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserUMForDownloadUpdates))
                                userUMForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), sUserUMForDownloadUpdates);
                        }
                        catch { sUserUMForDownloadUpdates = string.Empty; }
                    }

                    sUserUMForInstallUpdates = string.Empty;
                    XmlNodeList xUserUMForInstallUpdates = ent.GetElementsByTagName("UpdateModeForInstallUpdates");
                    if (xUserUMForInstallUpdates != null && xUserUMForInstallUpdates.Count == 1)
                    {
                        sUserUMForInstallUpdates = xUserUMForInstallUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserUMForInstallUpdates))
                                userUMForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), sUserUMForInstallUpdates);
                        }
                        catch { sUserUMForInstallUpdates = string.Empty; }
                    }

                    // Times of day are parsed as AtTimeOfDay member names or numbers directly, not
                    // as date strings; that conversion is only done in UpdateEntities.
                    sUserAtDayTimeForCheckUpdates = string.Empty;
                    XmlNodeList xUserAtDayTimeForCheckUpdates = ent.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                    if (xUserAtDayTimeForCheckUpdates != null && xUserAtDayTimeForCheckUpdates.Count == 1)
                    {
                        sUserAtDayTimeForCheckUpdates = xUserAtDayTimeForCheckUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserAtDayTimeForCheckUpdates))
                                userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), sUserAtDayTimeForCheckUpdates);
                        }
                        catch { sUserAtDayTimeForCheckUpdates = string.Empty; }
                    }

                    sUserAtDayTimeForDownloadUpdates = string.Empty;
                    XmlNodeList xUserAtDayTimeForDownloadUpdates = ent.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                    if (xUserAtDayTimeForDownloadUpdates != null && xUserAtDayTimeForDownloadUpdates.Count == 1)
                    {
                        sUserAtDayTimeForDownloadUpdates = xUserAtDayTimeForDownloadUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserAtDayTimeForDownloadUpdates))
                                userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), sUserAtDayTimeForDownloadUpdates);
                        }
                        catch { sUserAtDayTimeForDownloadUpdates = string.Empty; }
                    }

                    sUserAtDayTimeForInstallUpdates = string.Empty;
                    XmlNodeList xUserAtDayTimeForInstalUpdates = ent.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                    if (xUserAtDayTimeForInstalUpdates != null && xUserAtDayTimeForInstalUpdates.Count == 1)
                    {
                        sUserAtDayTimeForInstallUpdates = xUserAtDayTimeForInstalUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserAtDayTimeForInstallUpdates))
                                userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), sUserAtDayTimeForInstallUpdates);
                        }
                        catch { sUserAtDayTimeForInstallUpdates = string.Empty; }
                    }

                    sUserWarning = string.Empty;
                    XmlNodeList xUserWarning = ent.GetElementsByTagName("UserWarning");
                    if (xUserWarning != null && xUserWarning.Count == 1)
                    {
                        sUserWarning = xUserWarning[0].InnerText;
                        try
                        {
                            // bool.Parse accepts only "true" or "false", ignoring case and
                            // surrounding whitespace. Any other text throws, the raw string is
                            // cleared, and the wizard default is used instead.
                            if (!string.IsNullOrEmpty(sUserWarning))
                                uw = bool.Parse(sUserWarning);
                        }
                        catch { sUserWarning = string.Empty; }
                    }
                    // A DefaultConfigurationWizard is created for each entity. It supplies the
                    // period, times of day and warning, and, when the wizard mark is set, the
                    // modes for any field the XML left empty or that failed to parse.
                    DefaultConfigurationWizard dc = new DefaultConfigurationWizard();
                    periodCheckFeeds = dc.PeriodForCheckFeeds;
                    // An entity without a Culture element, or with an empty one, is registered
                    // with the culture "es-ES".
                    if (string.IsNullOrEmpty(culture))
                    {
                        culture = "es-ES";
                    }
                    //para o primeiro acesso
                    if (!GetMarkWizard())
                    {
                        // The wizard mark is read again for each entity. When it is not set, the
                        // three modes are forced to value 0 and any modes given in the XML are
                        // discarded. For example, UpdateModeForCheckUpdates="Automatic" still
                        // yields mode 0 before the wizard has been marked.
                        AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntity: Not wizard shown, first time creation...");
                        userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    }
                    else
                    {
                        AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntity: Wizard was shown...");
                        // Only modes that are absent, empty or unparseable fall back to the wizard
                        // defaults. A valid mode from the XML is kept.
                        if (string.IsNullOrEmpty(sUserUMForCheckUpdates))
                            userUMForCheckUpdates = dc.UpdateModeForCheckUpdates;
                        if (string.IsNullOrEmpty(sUserUMForDownloadUpdates))
                            userUMForDownloadUpdates = dc.UpdateModeForDownloadUpdates;
                        if (string.IsNullOrEmpty(sUserUMForInstallUpdates))
                            userUMForInstallUpdates = dc.UpdateModeForInstallUpdates;
                    }
                    // The time and warning fallbacks apply whether or not the wizard mark is set.
                    if (string.IsNullOrEmpty(sUserAtDayTimeForCheckUpdates))
                        userAtDayTimeForCheckUpdates = dc.AtTimeOfDayForCheckUpdates;
                    if (string.IsNullOrEmpty(sUserAtDayTimeForDownloadUpdates))
                        userAtDayTimeForDownloadUpdates = dc.AtTimeOfDayForDownloadUpdates;
                    if (string.IsNullOrEmpty(sUserAtDayTimeForInstallUpdates))
                        userAtDayTimeForInstallUpdates = dc.AtTimeOfDayForInstallUpdates;
                    if (string.IsNullOrEmpty(sUserWarning))
                        uw = dc.UserWarning;
                    Entity newEnt = new Entity();
                    newEnt.ProductId = productId;
                    newEnt.Culture = culture;
                    newEnt.SerialNumber = serialNumber;
                    newEnt.Version = version;
                    newEnt.FriendlyName = friendlyName;
                    newEnt.KeyFile = keyFile;
                    // As elsewhere, a zero period leaves the Entity constructor's value.
                    if (periodCheckFeeds != TimeSpan.Zero)
                        newEnt.PeriodForCheckFeeds = periodCheckFeeds;
                    newEnt.UpdateModeForCheckUpdates = userUMForCheckUpdates;
                    newEnt.UpdateModeForDownloadUpdates = userUMForDownloadUpdates;
                    newEnt.UpdateModeForInstallUpdates = userUMForInstallUpdates;
                    newEnt.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForCheckUpdates);
                    newEnt.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForDownloadUpdates);
                    newEnt.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForInstallUpdates);
                    newEnt.UserWarning = uw;

                    // If the entity is already registered, UpdateEntityVersion runs on the newly
                    // built object first and the old registration is removed. In both cases the
                    // entity is then registered with false, so this method either creates a new
                    // entity or replaces an existing one.
                    if (AutoUpdateManager.Instance.IsRegisteredForAutoUpdates(newEnt))
                    {
                        AutoUpdateManagerUtils.UpdateEntityVersion(newEnt);
                        AutoUpdateManager.Instance.UnregisterForAutoUpdates(newEnt);
                    }
                    AutoUpdateManager.Instance.RegisterForAutoUpdates(newEnt, false);
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntity: " + ex.ToString());
            }
        }

        /// <summary>
        /// Creates a list of Entities
        /// </summary>
        /// <param name="xmlEntity">A string representing the configuration in Xml format</param>
        public void CreateEntities(string xmlEntity)
        {
            // An empty mask makes the two-argument overload treat every registered entity as in
            // scope for removal.
            CreateEntities(xmlEntity, string.Empty);
        }

        /// <summary>
        /// Creates a list of Entities
        /// </summary>
        /// <param name="xmlEntity">A string representing the configuration in Xml format</param>
        public void CreateEntities(string xmlEntity, string mask)
        {
            // The full incoming XML is written to the log, together with the mask.
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntities, with: " + (string.IsNullOrEmpty(xmlEntity) ? "string.Empty": xmlEntity) + " Mask: " + mask);

            try
            {
                // Non-empty XML means "this is the complete list for the mask": listed entities
                // are registered or refreshed and unlisted ones are removed. Empty XML means
                // "remove everything matching the mask".
                if (!string.IsNullOrEmpty(xmlEntity))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlEntity);
                    string productId = string.Empty;
                    string serialNumber = string.Empty;
                    string keyFile = string.Empty;
                    string version = string.Empty;
                    string friendlyName = string.Empty;
                    TimeSpan periodCheckFeeds;
                    UpdateModes userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    UpdateModes userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    UpdateModes userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                    AtTimeOfDay userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 14);
                    AtTimeOfDay userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 18);
                    AtTimeOfDay userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                    bool uw = true;
                    // This method takes its defaults from DefaultConfiguration, whereas
                    // CreateEntity and UpdateEntities use DefaultConfigurationWizard.
                    DefaultConfiguration dc = new DefaultConfiguration();
                    
                    //se eh primeira vez  Caso contrario,Carrega as opes por defeito que foram settadas na wizard
                    #region Novo
                    bool wasShownWizard = GetMarkWizard();

                    // The wizard mark is read once before this list is filled, so every entity in
                    // one call follows the same mode rule.
                    List<Sage.Central.AutoUpdateManager.Entity> newEntities = new List<Sage.Central.AutoUpdateManager.Entity>();
                    XmlElement root = doc.DocumentElement;
                    XmlNodeList enities = doc.GetElementsByTagName("Entity");
                    
                    foreach (XmlElement ent in enities)
                    {
                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }
                        
                        friendlyName = string.Empty;
                        XmlNodeList xFriendlyName = ent.GetElementsByTagName("FriendlyName");
                        if (xFriendlyName != null && xFriendlyName.Count == 1)
                        {
                            friendlyName = xFriendlyName[0].InnerText;
                        }
                        
                        serialNumber = string.Empty;
                        XmlNodeList xSerialNumber = ent.GetElementsByTagName("SerialNumber");
                        if (xSerialNumber != null && xSerialNumber.Count == 1)
                        {
                            serialNumber = xSerialNumber[0].InnerText;
                        }

                        keyFile = string.Empty;
                        XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFile != null && xKeyFile.Count == 1)
                        {
                            keyFile = xKeyFile[0].InnerText;
                        }
                        
                        version = string.Empty;
                        XmlNodeList xVersion = ent.GetElementsByTagName("Version");
                        if (xVersion != null && xVersion.Count == 1)
                        {
                            version = xVersion[0].InnerText;
                        }

                        // From here on, only ProductId, FriendlyName, SerialNumber, KeyFile and
                        // Version come from the XML. Period, modes, times and warning all come
                        // from the stored defaults or the wizard rule.
                        periodCheckFeeds = dc.PeriodForCheckFeeds;

                        //se eh primeira vez  Caso contrario,Carrega as opes por defeito que foram settadas na wizard
                        if (wasShownWizard)
                        {
                            // With the wizard mark set, the modes come from DefaultConfiguration.
                            // Without it, all three are value 0.
                            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntities: Wizard was shown. For: " + keyFile);
                            userUMForCheckUpdates = dc.UpdateModeForCheckUpdates;
                            userUMForDownloadUpdates = dc.UpdateModeForDownloadUpdates;
                            userUMForInstallUpdates = dc.UpdateModeForInstallUpdates;
                        }
                        else
                        {
                            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateEntities: Not wizard shown, first time creation. For: " + keyFile);
                            userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                            userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                            userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        }

                        // Times of day and the warning always come from DefaultConfiguration. No
                        // schedule or warning elements in the XML are read by this method.
                        userAtDayTimeForCheckUpdates = dc.AtTimeOfDayForCheckUpdates;
                        userAtDayTimeForDownloadUpdates = dc.AtTimeOfDayForDownloadUpdates;
                        userAtDayTimeForInstallUpdates = dc.AtTimeOfDayForInstallUpdates;
                        uw = dc.UserWarning;

                        Entity newEntity = new Entity();
                        newEntity.ProductId = productId;
                        newEntity.FriendlyName = friendlyName;
                        // Culture is always set to "es-ES". A Culture element in the XML is
                        // ignored.
                        newEntity.Culture = "es-ES";
                        newEntity.SerialNumber = serialNumber;
                        newEntity.Version = version;
                        newEntity.KeyFile = keyFile;
                        if (periodCheckFeeds != TimeSpan.Zero)
                            newEntity.PeriodForCheckFeeds = periodCheckFeeds;
                        newEntity.UpdateModeForCheckUpdates = userUMForCheckUpdates;
                        newEntity.UpdateModeForDownloadUpdates = userUMForDownloadUpdates;
                        newEntity.UpdateModeForInstallUpdates = userUMForInstallUpdates;
                        newEntity.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForCheckUpdates);
                        newEntity.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForDownloadUpdates);
                        newEntity.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForInstallUpdates);
                        newEntity.UserWarning = uw;
                        newEntities.Add(newEntity);
                    }
                    
                    // The filtered set is taken before any registration, so it holds only entities
                    // that were registered before this call. The mask must not be null, because
                    // Trim would throw and the outer catch would end the whole call.
                    Entity[] entitiesFiltered = GetEntitiesFiltered(mask.Trim());
                    if (newEntities != null && newEntities.Count > 0)
                    {
                        foreach (Entity ent in newEntities)
                        {
                            // A new entity is registered with wasShownWizard as the second
                            // argument. Every other registration in this class passes false.
                            if (!AutoUpdateManager.Instance.IsRegisteredForAutoUpdates(ent))
                            {
                                AutoUpdateManager.Instance.RegisterForAutoUpdates(ent, wasShownWizard);
                            }
                            else
                            {  // se ja registado tem que atualizar o version. caso contrario d erro ao verificar se o update feito no input esta aplicado
                                // For an entity that is already registered, the registered object
                                // from the filtered snapshot is refreshed, not the one built from
                                // the XML. If the existing entity's ProductId does not match the
                                // mask, it is not in the snapshot and is left unchanged.
                                if (entitiesFiltered != null && entitiesFiltered.Length > 0)
                                {
                                    foreach (Entity entRegistered in entitiesFiltered)
                                    {
                                        // Matching requires both ProductId and KeyFile to be
                                        // equal, ignoring case. The same pair is used in the
                                        // removal pass below.
                                        if (ent.ProductId.Equals(entRegistered.ProductId, StringComparison.InvariantCultureIgnoreCase)
                                            && ent.KeyFile.Equals(entRegistered.KeyFile, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            // Version is refreshed and FriendlyName is taken from
                                            // the XML when it differs, ignoring case. The entity
                                            // is then re-registered with false. Its modes, times
                                            // and other settings stay as they were.
                                            AutoUpdateManagerUtils.UpdateEntityVersion(entRegistered);
                                            if (!ent.FriendlyName.Equals(entRegistered.FriendlyName, StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                entRegistered.FriendlyName = ent.FriendlyName;
                                            }
                                            AutoUpdateManager.Instance.UnregisterForAutoUpdates(entRegistered);
                                            AutoUpdateManager.Instance.RegisterForAutoUpdates(entRegistered, false);
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }

                    //por causa da limitacao do server EntityInfoDelegator das dependencies eh preciso esperar algum tempo entre regist
                    Thread.Sleep(500);

                    // Removal pass: every filtered entity whose ProductId and KeyFile pair does
                    // not appear in the XML is unregistered. Example: mask "Acc", registered
                    // AccX/k1 and AccY/k2, XML listing only AccX/k1. AccY/k2 is removed, and
                    // entities outside the mask are untouched.
                    if (entitiesFiltered != null && entitiesFiltered.Length > 0)
                    {
                        for (int i = 0; i < entitiesFiltered.Length; i++)
                        {
                            if (newEntities != null && newEntities.Count > 0)
                            {
                                bool wasFound = false;
                                foreach (Entity ent in newEntities)
                                {
                                    if(ent.ProductId.Equals(entitiesFiltered[i].ProductId, StringComparison.InvariantCultureIgnoreCase) 
                                        && ent.KeyFile.Equals(entitiesFiltered[i].KeyFile, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        wasFound = true;
                                        break;
                                    }
                                }

                                // The single fixed ProductId compared here is never unregistered
                                // by this method, whether or not it is listed.
                                if (!wasFound && !entitiesFiltered[i].ProductId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    AutoUpdateManager.Instance.UnregisterForAutoUpdates(entitiesFiltered[i]);
                                }
                            }
                            else if (!entitiesFiltered[i].ProductId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
                            {
                                AutoUpdateManager.Instance.UnregisterForAutoUpdates(entitiesFiltered[i]);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // With no XML, every entity whose ProductId matches the mask is unregistered
                    // except the fixed ProductId. With an empty mask the filter returns all
                    // entities, so everything but that one entity is removed.
                    Entity[] entitiesFiltered = GetEntitiesFiltered(mask.Trim());
                    if (entitiesFiltered != null && entitiesFiltered.Length > 0)
                    {
                        foreach (Entity ent in entitiesFiltered)
                        {
                            if (!ent.ProductId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
                            {
                                AutoUpdateManager.Instance.UnregisterForAutoUpdates(ent);
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(mask.Trim()))
                    {
                        // This branch is reached only with an empty mask when the filter returned
                        // null or an empty array. ToArray copies the list, so
                        // UnregisterForAutoUpdates can change Entities while this loop enumerates
                        // the copy.
                        foreach (Entity ent in AutoUpdateManager.Instance.Entities.ToArray())
                        {
                            if (!ent.ProductId.Equals("Sage.UK.Central.AutoUpdateClient", StringComparison.InvariantCultureIgnoreCase))
                            {
                                AutoUpdateManager.Instance.UnregisterForAutoUpdates(ent);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.CreateGetEntities: " + ex.ToString());
            }
        }
         
        /// <summary>
        /// Updates an Entity
        /// </summary>
        /// <param name="xmlEntities">A string representing the configuration in Xml format</param>
        public void UpdateEntities(string xmlEntities)
        {
            // Null or empty input returns before logging.
            if (string.IsNullOrEmpty(xmlEntities))
            {
                return;
            }
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.UpdateEntities...");

            try
            {
                // The structure follows CreateEntity, but there is no wizard-mark check, the
                // defaults come from DefaultConfigurationWizard, and no FriendlyName is read or
                // set.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntities);
                string productId = string.Empty;
                string culture = string.Empty;
                string serialNumber = string.Empty;
                string keyFile = string.Empty;
                string version = string.Empty;
                string sUserUMForCheckUpdates = string.Empty;
                string sUserUMForDownloadUpdates = string.Empty;
                string sUserUMForInstallUpdates = string.Empty;
                string sUserAtDayTimeForCheckUpdates = string.Empty;
                string sUserAtDayTimeForDownloadUpdates = string.Empty;
                string sUserAtDayTimeForInstallUpdates = string.Empty;
                string sUserWarning = string.Empty;
                TimeSpan periodCheckFeeds;
                UpdateModes userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                UpdateModes userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                UpdateModes userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                AtTimeOfDay userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 14);
                AtTimeOfDay userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 18);
                AtTimeOfDay userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                bool uw = true;

                XmlElement root = doc.DocumentElement;
                XmlNodeList enities = doc.GetElementsByTagName("Entity");
                foreach (XmlElement ent in enities)
                {
                    productId = string.Empty;
                    XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                    if (xProductId != null && xProductId.Count == 1)
                    {
                        productId = xProductId[0].InnerText;
                    }

                    culture = string.Empty;
                    XmlNodeList xCulture = ent.GetElementsByTagName("Culture");
                    if (xCulture != null && xCulture.Count == 1)
                    {
                        culture = xCulture[0].InnerText;
                    }

                    serialNumber = string.Empty;
                    XmlNodeList xSerialNumber = ent.GetElementsByTagName("SerialNumber");
                    if (xSerialNumber != null && xSerialNumber.Count == 1)
                    {
                        serialNumber = xSerialNumber[0].InnerText;
                    }

                    keyFile = string.Empty;
                    XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                    if (xKeyFile != null && xKeyFile.Count == 1)
                    {
                        keyFile = xKeyFile[0].InnerText;
                    }

                    version = string.Empty;
                    XmlNodeList xVersion = ent.GetElementsByTagName("Version");
                    if (xVersion != null && xVersion.Count == 1)
                    {
                        version = xVersion[0].InnerText;
                    }

                    // A valid mode from the XML is used as is. Modes get no fallback to
                    // DefaultConfigurationWizard in this method.
                    sUserUMForCheckUpdates = string.Empty;
                    XmlNodeList xUserUMForCheckUpdates = ent.GetElementsByTagName("UpdateModeForCheckUpdates");
                    if (xUserUMForCheckUpdates != null && xUserUMForCheckUpdates.Count == 1)
                    {
                        sUserUMForCheckUpdates = xUserUMForCheckUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserUMForCheckUpdates))
                                userUMForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), sUserUMForCheckUpdates);
                        }
                        catch { sUserUMForCheckUpdates = string.Empty; }
                    }

                    sUserUMForDownloadUpdates = string.Empty;
                    XmlNodeList xUserUMForDownloadUpdates = ent.GetElementsByTagName("UpdateModeForDownloadUpdates");
                    if (xUserUMForDownloadUpdates != null && xUserUMForDownloadUpdates.Count == 1)
                    {
                        sUserUMForDownloadUpdates = xUserUMForDownloadUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserUMForDownloadUpdates))
                                userUMForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), sUserUMForDownloadUpdates);
                        }
                        catch { sUserUMForDownloadUpdates = string.Empty; }
                    }

                    sUserUMForInstallUpdates = string.Empty;
                    XmlNodeList xUserUMForInstallUpdates = ent.GetElementsByTagName("UpdateModeForInstallUpdates");
                    if (xUserUMForInstallUpdates != null && xUserUMForInstallUpdates.Count == 1)
                    {
                        sUserUMForInstallUpdates = xUserUMForInstallUpdates[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserUMForInstallUpdates))
                                userUMForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), sUserUMForInstallUpdates);
                        }
                        catch { sUserUMForInstallUpdates = string.Empty; }
                    }

                    sUserAtDayTimeForCheckUpdates = string.Empty;
                    XmlNodeList xUserAtDayTimeForCheckUpdates = ent.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                    if (xUserAtDayTimeForCheckUpdates != null && xUserAtDayTimeForCheckUpdates.Count == 1)
                    {
                        sUserAtDayTimeForCheckUpdates = xUserAtDayTimeForCheckUpdates[0].InnerText;
                        // Times of day are read here as date/time text and not as enum names.
                        // DateTime.TryParse uses the current culture, and only the hour is kept,
                        // as a numeric string. Example: "2000-01-01T09:30:00" gives hour 9, then
                        // "9", then the AtTimeOfDay value 9; Enum.Parse accepts any numeric
                        // string, defined or not.
                        DateTime dt = DateTime.MinValue;
                        DateTime.TryParse(sUserAtDayTimeForCheckUpdates, out dt);
                        // Text that does not parse leaves dt at DateTime.MinValue. The raw string
                        // is then cleared, so the wizard default applies further down.
                        if (dt != DateTime.MinValue)
                        {
                            sUserAtDayTimeForCheckUpdates = dt.Hour.ToString();
                            try
                            {
                                if (!string.IsNullOrEmpty(sUserAtDayTimeForCheckUpdates))
                                    userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), sUserAtDayTimeForCheckUpdates);
                            }
                            catch { sUserAtDayTimeForCheckUpdates = string.Empty; }
                        }
                        else sUserAtDayTimeForCheckUpdates = string.Empty;
                    }

                    sUserAtDayTimeForDownloadUpdates = string.Empty;
                    XmlNodeList xUserAtDayTimeForDownloadUpdates = ent.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                    if (xUserAtDayTimeForDownloadUpdates != null && xUserAtDayTimeForDownloadUpdates.Count == 1)
                    {
                        sUserAtDayTimeForDownloadUpdates = xUserAtDayTimeForDownloadUpdates[0].InnerText;
                        DateTime dt = DateTime.MinValue;
                        DateTime.TryParse(sUserAtDayTimeForDownloadUpdates, out dt);
                        if (dt != DateTime.MinValue)
                        {
                            sUserAtDayTimeForDownloadUpdates = dt.Hour.ToString();
                            try
                            {
                                if (!string.IsNullOrEmpty(sUserAtDayTimeForDownloadUpdates))
                                    userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), sUserAtDayTimeForDownloadUpdates);
                            }
                            catch { sUserAtDayTimeForDownloadUpdates = string.Empty; }
                        }
                        else sUserAtDayTimeForDownloadUpdates = string.Empty;
                    }

                    sUserAtDayTimeForInstallUpdates = string.Empty;
                    XmlNodeList xUserAtDayTimeForInstalUpdates = ent.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                    if (xUserAtDayTimeForInstalUpdates != null && xUserAtDayTimeForInstalUpdates.Count == 1)
                    {
                        sUserAtDayTimeForInstallUpdates = xUserAtDayTimeForInstalUpdates[0].InnerText;
                        DateTime dt = DateTime.MinValue;
                        DateTime.TryParse(sUserAtDayTimeForInstallUpdates, out dt);
                        if (dt != DateTime.MinValue)
                        {
                            sUserAtDayTimeForInstallUpdates = dt.Hour.ToString();
                            try
                            {
                                if (!string.IsNullOrEmpty(sUserAtDayTimeForInstallUpdates))
                                    userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), sUserAtDayTimeForInstallUpdates);
                            }
                            catch { sUserAtDayTimeForInstallUpdates = string.Empty; }
                        }
                        else sUserAtDayTimeForInstallUpdates = string.Empty;
                    }

                    sUserWarning = string.Empty;
                    XmlNodeList xUserWarning = ent.GetElementsByTagName("UserWarning");
                    if (xUserWarning != null && xUserWarning.Count == 1)
                    {
                        sUserWarning = xUserWarning[0].InnerText;
                        try
                        {
                            if (!string.IsNullOrEmpty(sUserWarning))
                                uw = bool.Parse(sUserWarning);
                        }
                        catch { sUserWarning = string.Empty; }
                    }

                    // A new DefaultConfigurationWizard is created for each entity, for the period,
                    // times and warning that the XML did not supply.
                    DefaultConfigurationWizard dc = new DefaultConfigurationWizard();
                    periodCheckFeeds = dc.PeriodForCheckFeeds;
                    // An empty Culture falls back to "es-ES", as in CreateEntity.
                    if (string.IsNullOrEmpty(culture))
                    {
                        culture = "es-ES";
                    }
                    if (string.IsNullOrEmpty(sUserAtDayTimeForCheckUpdates))
                        userAtDayTimeForCheckUpdates = dc.AtTimeOfDayForCheckUpdates;
                    if (string.IsNullOrEmpty(sUserAtDayTimeForDownloadUpdates))
                        userAtDayTimeForDownloadUpdates = dc.AtTimeOfDayForDownloadUpdates;
                    if (string.IsNullOrEmpty(sUserAtDayTimeForInstallUpdates))
                        userAtDayTimeForInstallUpdates = dc.AtTimeOfDayForInstallUpdates;
                    if (string.IsNullOrEmpty(sUserWarning))
                        uw = dc.UserWarning;

                    // FriendlyName is never assigned here, so the re-registered entity has
                    // whatever the Entity constructor gives it.
                    Entity newEnt = new Entity();
                    newEnt.ProductId = productId;
                    newEnt.Culture = culture;
                    newEnt.SerialNumber = serialNumber;
                    newEnt.Version = version;
                    newEnt.KeyFile = keyFile;
                    if (periodCheckFeeds != TimeSpan.Zero)
                        newEnt.PeriodForCheckFeeds = periodCheckFeeds;
                    newEnt.UpdateModeForCheckUpdates = userUMForCheckUpdates;
                    newEnt.UpdateModeForDownloadUpdates = userUMForDownloadUpdates;
                    newEnt.UpdateModeForInstallUpdates = userUMForInstallUpdates;
                    newEnt.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForCheckUpdates);
                    newEnt.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForDownloadUpdates);
                    newEnt.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForInstallUpdates);
                    newEnt.UserWarning = uw;
                    // Only registered entities are replaced, by unregistering and then registering
                    // with false. Entities unknown to the manager are skipped, so this method
                    // never adds one.
                    if (AutoUpdateManager.Instance.IsRegisteredForAutoUpdates(newEnt))
                    {
                        AutoUpdateManager.Instance.UnregisterForAutoUpdates(newEnt);
                        AutoUpdateManager.Instance.RegisterForAutoUpdates(newEnt, false);
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.UpdateEntities: " + ex.ToString());
            }
        }

        /// <summary>
        /// Deletes an Entity
        /// </summary>
        /// <param name="xmlEntity">A string representing the configuration in Xml format</param>
        public void DeleteEntity(string xmlEntity)
        {
            if (string.IsNullOrEmpty(xmlEntity))
            {
                return;
            }
            // Only KeyFile is read from each Entity element. All other children are ignored.
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.DeleteEntit...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntity);
                string keyFile = string.Empty;
                XmlElement root = doc.DocumentElement;
                XmlNodeList enities = doc.GetElementsByTagName("Entity");
                foreach (XmlElement ent in enities)
                {
                    keyFile = string.Empty;
                    XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                    if (xKeyFile != null && xKeyFile.Count == 1)
                    {
                        keyFile = xKeyFile[0].InnerText;
                    }

                    // The registered list is searched for the first entity whose KeyFile equals
                    // the given one, ignoring case, and only that one is unregistered. ProductId
                    // plays no part, so every product sharing that key file is exposed to removal,
                    // one per Entity element.
                    List<Entity> entities = AutoUpdateManager.Instance.Entities;
                    if (entities != null && entities.Count > 0)
                    {
                        Entity entityToDelete = null;
                        EntityConfigurationList aux = new EntityConfigurationList();
                        foreach (Entity e in entities)
                        {
                            if (e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                entityToDelete = e;
                                break;
                            }
                        }
                        if (entityToDelete != null)
                        {
                            AutoUpdateManager.Instance.UnregisterForAutoUpdates(entityToDelete);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.DeleteEntity: " + ex.ToString());
            }
        }

        /// <summary>
        /// Pauses the Service
        /// </summary>
        public void PauseService()
        {
            // Pause only sends the request. WaitForStatus then blocks the remote call for up to
            // TIME_OUT_WAIT_FOR_STATUS seconds. Failures such as a missing service, a service that
            // cannot pause, or a timeout propagate to the caller because nothing here catches
            // them.
            ServiceController sc = new ServiceController(SERVICE_NAME);
            sc.Pause();
            sc.WaitForStatus(ServiceControllerStatus.Paused, new TimeSpan(0, 0, 0, TIME_OUT_WAIT_FOR_STATUS));
        }

        /// <summary>
        /// Resumes the Service
        /// </summary>
        public void ResumeService()
        {
            // Continue sends the resume request, and the call then blocks until the service
            // reports Running or the timeout fires. Exceptions propagate as in PauseService.
            ServiceController sc = new ServiceController(SERVICE_NAME);
            sc.Continue();
            sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 0, TIME_OUT_WAIT_FOR_STATUS));
        }

        /// <summary>
        /// Gets the Service State
        /// </summary>
        /// <returns>Returns the service state</returns>
        public string GetStateService()
        {
            string state = string.Empty;
            try
            {
                ServiceController sc = new ServiceController(SERVICE_NAME);
                // The status is returned as a fixed Spanish label. ContinuePending, PausePending
                // and any other status fall to the default case and return the same label as
                // Stopped, so callers cannot tell them apart.
                switch (sc.Status)
                {
                    case ServiceControllerStatus.Running: state = "En ejecución";
                        break;
                    case ServiceControllerStatus.Stopped: state = "Detenido";
                        break;
                    case ServiceControllerStatus.Paused: state = "Pausado";
                        break;
                    case ServiceControllerStatus.StopPending: state = "Deteniéndose";
                        break;
                    case ServiceControllerStatus.StartPending: state = "Arrancando";
                        break;
                    default: state = "Detenido";
                        break;
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetStateService: " + ex.ToString());
                // A missing service, or no permission to query it, makes Status throw. The caller
                // then gets the literal "Error" instead of a state label.
                state = "Error";
            }
            return state;
        }

        /// <summary>
        /// Gets Log from Service
        /// </summary>
        /// <returns>Returns Log from the service</returns>
        public string GetLogService()
        {
            string log = string.Empty;
            try
            {
                // Only the AutoUpdateManagerESLogger file is returned, not the main
                // AutoUpdateManagerLogger log. The whole file is read into one string, and a
                // missing or unreadable file yields an empty string.
                if (File.Exists(AutoUpdateManagerESLogger.LogFilePath))
                {
                    using (StreamReader readFile = new StreamReader(AutoUpdateManagerESLogger.LogFilePath))
                    {
                        log = readFile.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetLogService: " + ex.ToString());
                log = string.Empty;
            }
            return log;
        }

        /// <summary>
        /// Forces check for updates for a collection of Entities
        /// </summary>
        /// <param name="xmlEntitiesConfiguration">The Entities configuration as a string in Xml format</param>
        /// <returns></returns>
        public string CheckUpdatesForEntities(string xmlEntitiesConfiguration)
        {
            string entities = string.Empty;

            // Null or empty input returns an empty string without logging.
            if (string.IsNullOrEmpty(xmlEntitiesConfiguration)) {
                return entities;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckUpdatesForEntities...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntitiesConfiguration);
                string entityId = string.Empty;
                string productId = string.Empty;
                string culture = string.Empty;
                string serialNumber = string.Empty;
                string keyFile = string.Empty;
                string versionInstalled = string.Empty;
                List<string> versionsAvailable = new List<string>();
                string lastCheck = string.Empty;
                TimeSpan periodCheckFeeds;
                UpdateModes userUMForCheckUpdates, userUMForDownloadUpdates, userUMForInstallUpdates;
                AtTimeOfDay userAtDayTimeForCheckUpdates, userAtDayTimeForDownloadUpdates, userAtDayTimeForInstallUpdates;
                bool uw = true;

                XmlElement root = doc.DocumentElement;
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                // Without any EntityConfiguration element, no update runs and the result stays
                // empty, rather than holding the current entity list.
                if (entitiesConfs.Count > 0)
                {
                    foreach (XmlElement ent in entitiesConfs)
                    {
                        entityId = string.Empty;
                        XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                        if (xEntityId != null && xEntityId.Count == 1)
                        {
                            entityId = xEntityId[0].InnerText;
                        }

                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }
                        
                        culture = string.Empty;
                        XmlNodeList xCulture = ent.GetElementsByTagName("Culture");
                        if (xCulture != null && xCulture.Count == 1)
                        {
                            culture = xCulture[0].InnerText;
                        }

                        serialNumber = string.Empty;
                        XmlNodeList xSerialNumber = ent.GetElementsByTagName("SerialNumber");
                        if (xSerialNumber != null && xSerialNumber.Count == 1)
                        {
                            serialNumber = xSerialNumber[0].InnerText;
                        }
                        
                        keyFile = string.Empty;
                        XmlNodeList xKeyFilePath = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFilePath != null && xKeyFilePath.Count == 1)
                        {
                            keyFile = xKeyFilePath[0].InnerText;
                        }
                        
                        versionInstalled = string.Empty;
                        XmlNodeList xVersionInstalled = ent.GetElementsByTagName("VersionInstalled");
                        if (xVersionInstalled != null && xVersionInstalled.Count == 1)
                        {
                            versionInstalled = xVersionInstalled[0].InnerText;
                        }
                        
                        versionsAvailable.Clear();
                        XmlNodeList xVersionsAvailables = ent.GetElementsByTagName("VersionsAvailable");
                        if (xVersionsAvailables != null && xVersionsAvailables.Count == 1 && xVersionsAvailables[0].HasChildNodes)
                        {
                            foreach (XmlNode n in xVersionsAvailables[0].ChildNodes)
                            { versionsAvailable.Add(n.InnerText); }
                        }
                        
                        lastCheck = string.Empty;
                        XmlNodeList xLastCheck = ent.GetElementsByTagName("LastCheck");
                        if (xLastCheck != null && xLastCheck.Count == 1)
                        {
                            lastCheck = xLastCheck[0].InnerText;
                        }
                        
                        periodCheckFeeds = new TimeSpan();
                        XmlNodeList xPeriodCheckFeeds = ent.GetElementsByTagName("PeriodCheckFeeds");
                        if (xPeriodCheckFeeds != null && xPeriodCheckFeeds.Count == 1)
                        {
                            periodCheckFeeds = XmlConvert.ToTimeSpan(xPeriodCheckFeeds[0].InnerText);
                        }
                        
                        // Enum values are parsed with no local catch. One bad mode or time throws
                        // to the outer catch, so later entities are not run and the caller gets an
                        // empty string.
                        userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        XmlNodeList xUserUMForCheckUpdates = ent.GetElementsByTagName("UpdateModeForCheckUpdates");
                        if (xUserUMForCheckUpdates != null && xUserUMForCheckUpdates.Count == 1)
                        {
                            userUMForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForCheckUpdates[0].InnerText);
                        }
                        
                        userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        XmlNodeList xUserUMForDownloadUpdates = ent.GetElementsByTagName("UpdateModeForDownloadUpdates");
                        if (xUserUMForDownloadUpdates != null && xUserUMForDownloadUpdates.Count == 1)
                        {
                            userUMForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForDownloadUpdates[0].InnerText);
                        }
                        
                        userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        XmlNodeList xUserUMForInstallUpdates = ent.GetElementsByTagName("UpdateModeForInstallUpdates");
                        if (xUserUMForInstallUpdates != null && xUserUMForInstallUpdates.Count == 1)
                        {
                            userUMForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForInstallUpdates[0].InnerText);
                        }

                        // The time-of-day defaults here are 14, 18 and 22 for check, download and
                        // install, as in CheckForUpdates.
                        userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 14);
                        XmlNodeList xUserAtDayTimeForCheckUpdates = ent.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                        if (xUserAtDayTimeForCheckUpdates != null && xUserAtDayTimeForCheckUpdates.Count == 1)
                        {
                            userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForCheckUpdates[0].InnerText);
                        }

                        userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 18);
                        XmlNodeList xUserAtDayTimeForDownloadUpdates = ent.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                        if (xUserAtDayTimeForDownloadUpdates != null && xUserAtDayTimeForDownloadUpdates.Count == 1)
                        {
                            userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForDownloadUpdates[0].InnerText);
                        }

                        userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                        XmlNodeList xUserAtDayTimeForInstallUpdates = ent.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                        if (xUserAtDayTimeForInstallUpdates != null && xUserAtDayTimeForInstallUpdates.Count == 1)
                        {
                            userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForInstallUpdates[0].InnerText);
                        }

                        uw = true;
                        XmlNodeList xUW = ent.GetElementsByTagName("UserWarning");
                        if (xUW != null && xUW.Count == 1)
                        {
                            bool.TryParse(xUW[0].InnerText, out uw);
                        }

                        // The Entity is rebuilt from the XML and not fetched from the registry, so
                        // FriendlyName and CustomAttributeList are not carried into this run.
                        Entity entityToUpdate = new Entity();
                        entityToUpdate.ProductId = productId;
                        entityToUpdate.Culture = culture;
                        entityToUpdate.SerialNumber = serialNumber;
                        entityToUpdate.Version = versionInstalled;
                        entityToUpdate.KeyFile = keyFile;
                        if (periodCheckFeeds != TimeSpan.Zero)
                            entityToUpdate.PeriodForCheckFeeds = periodCheckFeeds;
                        entityToUpdate.UpdateModeForCheckUpdates = userUMForCheckUpdates;
                        entityToUpdate.UpdateModeForDownloadUpdates = userUMForDownloadUpdates;
                        entityToUpdate.UpdateModeForInstallUpdates = userUMForInstallUpdates;
                        entityToUpdate.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForCheckUpdates);
                        entityToUpdate.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForDownloadUpdates);
                        entityToUpdate.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForInstallUpdates);
                        entityToUpdate.UserWarning = uw;
                        // Command.Download is set on the rebuilt entity and RunAutoUpdate is
                        // called once per EntityConfiguration, in document order. Its return value
                        // is not read.
                        entityToUpdate.Command = Command.Download;
                        AutoUpdateManager.Instance.RunAutoUpdate(entityToUpdate);
                    }
                    // After all runs, the reply is the full registered list from GetEntities, not
                    // just the entities that were passed in.
                    entities = GetEntities();
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckUpdatesForEntities: " + ex.ToString());
                entities = string.Empty;
            }
            return entities;
        }

        /// <summary>
        /// Registers a PlugIn for Ws
        /// </summary>
        /// <param name="xmlPlugIn">A new instance of the Entity on xml format to be deleted</param>
        public void RegisterPlugIn(string xmlPlugIn)
        {
            if (string.IsNullOrEmpty(xmlPlugIn))
            {
                return;
            }
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.RegisterPlugIn...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlPlugIn);
                string assemblyName = string.Empty;
                string nameSpace = string.Empty;
                string className = string.Empty;
                string plugInType = string.Empty;
                XmlElement root = doc.DocumentElement;
                // Each Assembly element yields four strings. Any child that is missing or repeated
                // is passed on as an empty string, and ManagerPlugIn decides how to handle it. An
                // exception stops the loop, so later Assembly elements are not registered.
                XmlNodeList enities = doc.GetElementsByTagName("Assembly");
                foreach (XmlElement e in enities)
                {
                    assemblyName = string.Empty;
                    XmlNodeList xAssemblyName = e.GetElementsByTagName("AssemblyName");
                    if (xAssemblyName != null && xAssemblyName.Count == 1)
                    {
                        assemblyName = xAssemblyName[0].InnerText;
                    }

                    nameSpace = string.Empty;
                    XmlNodeList xNameSpace = e.GetElementsByTagName("NameSpace");
                    if (xNameSpace != null && xNameSpace.Count == 1)
                    {
                        nameSpace = xNameSpace[0].InnerText;
                    }
                    
                    className = string.Empty;
                    XmlNodeList xClassName = e.GetElementsByTagName("ClassName");
                    if (xClassName != null && xClassName.Count == 1)
                    {
                        className = xClassName[0].InnerText;
                    }
                    
                    plugInType = string.Empty;
                    XmlNodeList xPlugInType = e.GetElementsByTagName("PlugInType");
                    if (xPlugInType != null && xPlugInType.Count == 1)
                    {
                        plugInType = xPlugInType[0].InnerText;
                    }

                    ManagerPlugIn.RegisterPlugIn(assemblyName, nameSpace, className, plugInType);
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.RegisterPlugIn: " + ex.ToString());
            }
        }

        /// <summary>
        /// UnRegisters a PlugIn for Ws
        /// </summary>
        /// <param name="xmlPlugIn">A new instance of the Entity on xml format to be deleted</param>
        public void UnRegisterPlugIn(string xmlPlugIn)
        {
            if (string.IsNullOrEmpty(xmlPlugIn))
            {
                return;
            }
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.UnRegisterPlugIn...");

            try
            {

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlPlugIn);
                string assemblyName = string.Empty;
                string nameSpace = string.Empty;
                string className = string.Empty;
                string plugInType = string.Empty;
                XmlElement root = doc.DocumentElement;
                // This parses in the same way as RegisterPlugIn, so both methods expect the same
                // XML shape.
                XmlNodeList enities = doc.GetElementsByTagName("Assembly");
                foreach (XmlElement e in enities)
                {
                    assemblyName = string.Empty;
                    XmlNodeList xAssemblyName = e.GetElementsByTagName("AssemblyName");
                    if (xAssemblyName != null && xAssemblyName.Count == 1)
                    {
                        assemblyName = xAssemblyName[0].InnerText;
                    }

                    nameSpace = string.Empty;
                    XmlNodeList xNameSpace = e.GetElementsByTagName("NameSpace");
                    if (xNameSpace != null && xNameSpace.Count == 1)
                    {
                        nameSpace = xNameSpace[0].InnerText;
                    }

                    className = string.Empty;
                    XmlNodeList xClassName = e.GetElementsByTagName("ClassName");
                    if (xClassName != null && xClassName.Count == 1)
                    {
                        className = xClassName[0].InnerText;
                    }

                    plugInType = string.Empty;
                    XmlNodeList xPlugInType = e.GetElementsByTagName("PlugInType");
                    if (xPlugInType != null && xPlugInType.Count == 1)
                    {
                        plugInType = xPlugInType[0].InnerText;
                    }
                    ManagerPlugIn.UnRegisterPlugIn(assemblyName, nameSpace, className, plugInType);
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.UnRegisterPlugIn: " + ex.ToString());
            }
        }

        /// <summary>
        /// Gets the Versions of the all registered PlugIns
        /// </summary>
        /// <returns>The versions of all registered plugins</returns>
        public string GetAllPlugInVersion()
        {
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetAllPlugInVersion...");
            string version = string.Empty;
            try
            {
                // Errors are logged and turned into an empty string, the same result as no
                // registered plug-ins.
                version = ManagerPlugIn.GetAllPlugInVersion();
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetAllPlugInVersion: " + ex.ToString());
                version = string.Empty;
            }
            return version;
        }

        /// <summary>
        /// Write log to Service
        /// </summary>
        /// <param name="log">Log to write to service file</param>
        public void WriteToLogService(string log)
        {
            // The lock keeps each pair of writes together, so lines from different callers appear
            // in the same order in both the main log and the ES log. Empty messages are dropped
            // without writing.
            lock (objectLock)
            {
                if (!string.IsNullOrEmpty(log))
                {
                    AutoUpdateManagerLogger.WriteToLog(log);
                    AutoUpdateManagerESLogger.WriteToLog(log);
                }
            }
        }

         /// <summary>
        /// Force check for updates for the Entity with the defined settings
        /// </summary>
        /// <param name="xmlEntityConfiguration">The Entity configuration as a string in Xml format</param>
        /// <returns>The Entity configuration  in Xml format with all the updates available</returns>
        public string CheckForUpdates(string xmlEntityConfiguration)
        {
            string entity = string.Empty;

            // Null or empty input returns an empty string without logging.
            if (string.IsNullOrEmpty(xmlEntityConfiguration))
            {
                return entity;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckForUpdates...");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntityConfiguration);
                string entityId = string.Empty;
                string productId = string.Empty;
                string culture = string.Empty;
                string serialNumber = string.Empty;
                string keyFile = string.Empty;
                string versionInstalled = string.Empty;
                List<string> versionsAvailable = new List<string>();
                string lastCheck = string.Empty;
                TimeSpan periodCheckFeeds;
                UpdateModes userUMForCheckUpdates, userUMForDownloadUpdates, userUMForInstallUpdates;
                AtTimeOfDay userAtDayTimeForCheckUpdates, userAtDayTimeForDownloadUpdates, userAtDayTimeForInstallUpdates;
                bool uw = true;

                XmlElement root = doc.DocumentElement;
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                // With no EntityConfiguration element, nothing runs and an empty string is
                // returned.
                if (entitiesConfs.Count > 0)
                {
                    foreach (XmlElement ent in entitiesConfs)
                    {
                        entityId = string.Empty;
                        XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                        if (xEntityId != null && xEntityId.Count == 1)
                        {
                            entityId = xEntityId[0].InnerText;
                        }

                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }

                        culture = string.Empty;
                        XmlNodeList xCulture = ent.GetElementsByTagName("Culture");
                        if (xCulture != null && xCulture.Count == 1)
                        {
                            culture = xCulture[0].InnerText;
                        }

                        serialNumber = string.Empty;
                        XmlNodeList xSerialNumber = ent.GetElementsByTagName("SerialNumber");
                        if (xSerialNumber != null && xSerialNumber.Count == 1)
                        {
                            serialNumber = xSerialNumber[0].InnerText;
                        }

                        keyFile = string.Empty;
                        XmlNodeList xKeyFilePath = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFilePath != null && xKeyFilePath.Count == 1)
                        {
                            keyFile = xKeyFilePath[0].InnerText;
                        }

                        versionInstalled = string.Empty;
                        XmlNodeList xVersionInstalled = ent.GetElementsByTagName("VersionInstalled");
                        if (xVersionInstalled != null && xVersionInstalled.Count == 1)
                        {
                            versionInstalled = xVersionInstalled[0].InnerText;
                        }

                        versionsAvailable.Clear();
                        XmlNodeList xVersionsAvailables = ent.GetElementsByTagName("VersionsAvailable");
                        if (xVersionsAvailables != null && xVersionsAvailables.Count == 1 && xVersionsAvailables[0].HasChildNodes)
                        {
                            foreach (XmlNode n in xVersionsAvailables[0].ChildNodes)
                            { versionsAvailable.Add(n.InnerText); }
                        }

                        lastCheck = string.Empty;
                        XmlNodeList xLastCheck = ent.GetElementsByTagName("LastCheck");
                        if (xLastCheck != null && xLastCheck.Count == 1)
                        {
                            lastCheck = xLastCheck[0].InnerText;
                        }

                        periodCheckFeeds = new TimeSpan();
                        XmlNodeList xPeriodCheckFeeds = ent.GetElementsByTagName("PeriodCheckFeeds");
                        if (xPeriodCheckFeeds != null && xPeriodCheckFeeds.Count == 1)
                        {
                            periodCheckFeeds = XmlConvert.ToTimeSpan(xPeriodCheckFeeds[0].InnerText);
                        }

                        // As in CheckUpdatesForEntities, Enum.Parse has no local catch. A bad
                        // value aborts the remaining entities and the caller gets an empty string.
                        userUMForCheckUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        XmlNodeList xUserUMForCheckUpdates = ent.GetElementsByTagName("UpdateModeForCheckUpdates");
                        if (xUserUMForCheckUpdates != null && xUserUMForCheckUpdates.Count == 1)
                        {
                            userUMForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForCheckUpdates[0].InnerText);
                        }

                        userUMForDownloadUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        XmlNodeList xUserUMForDownloadUpdates = ent.GetElementsByTagName("UpdateModeForDownloadUpdates");
                        if (xUserUMForDownloadUpdates != null && xUserUMForDownloadUpdates.Count == 1)
                        {
                            userUMForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForDownloadUpdates[0].InnerText);
                        }

                        userUMForInstallUpdates = (UpdateModes)Enum.ToObject(typeof(UpdateModes), 0);
                        XmlNodeList xUserUMForInstallUpdates = ent.GetElementsByTagName("UpdateModeForInstallUpdates");
                        if (xUserUMForInstallUpdates != null && xUserUMForInstallUpdates.Count == 1)
                        {
                            userUMForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), xUserUMForInstallUpdates[0].InnerText);
                        }

                        userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 14);
                        XmlNodeList xUserAtDayTimeForCheckUpdates = ent.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                        if (xUserAtDayTimeForCheckUpdates != null && xUserAtDayTimeForCheckUpdates.Count == 1)
                        {
                            userAtDayTimeForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForCheckUpdates[0].InnerText);
                        }

                        userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 18);
                        XmlNodeList xUserAtDayTimeForDownloadUpdates = ent.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                        if (xUserAtDayTimeForDownloadUpdates != null && xUserAtDayTimeForDownloadUpdates.Count == 1)
                        {
                            userAtDayTimeForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForDownloadUpdates[0].InnerText);
                        }

                        userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.ToObject(typeof(AtTimeOfDay), 22);
                        XmlNodeList xUserAtDayTimeForInstallUpdates = ent.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                        if (xUserAtDayTimeForInstallUpdates != null && xUserAtDayTimeForInstallUpdates.Count == 1)
                        {
                            userAtDayTimeForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), xUserAtDayTimeForInstallUpdates[0].InnerText);
                        }

                        uw = true;
                        XmlNodeList xUW = ent.GetElementsByTagName("UserWarning");
                        if (xUW != null && xUW.Count == 1)
                        {
                            bool.TryParse(xUW[0].InnerText, out uw);
                        }

                        Entity entityToUpdate = new Entity();
                        entityToUpdate.ProductId = productId;
                        entityToUpdate.Culture = culture;
                        entityToUpdate.SerialNumber = serialNumber;
                        entityToUpdate.Version = versionInstalled;
                        entityToUpdate.KeyFile = keyFile;
                        if (periodCheckFeeds != TimeSpan.Zero)
                            entityToUpdate.PeriodForCheckFeeds = periodCheckFeeds;
                        entityToUpdate.UpdateModeForCheckUpdates = userUMForCheckUpdates;
                        entityToUpdate.UpdateModeForDownloadUpdates = userUMForDownloadUpdates;
                        entityToUpdate.UpdateModeForInstallUpdates = userUMForInstallUpdates;
                        entityToUpdate.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForCheckUpdates);
                        entityToUpdate.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForDownloadUpdates);
                        entityToUpdate.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(userAtDayTimeForInstallUpdates);
                        entityToUpdate.UserWarning = uw;
                        // CustomAttributeList is copied from the registered entity with the same
                        // ProductId and KeyFile, because the XML does not carry it. If none
                        // matches, the list stays as the Entity constructor left it.
                        foreach (Entity e in AutoUpdateManager.Instance.Entities)
                        {
                            if (e.ProductId.Equals(productId, StringComparison.InvariantCultureIgnoreCase) &&
                                e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                entityToUpdate.CustomAttributeList = e.CustomAttributeList;
                                break;
                            }
                        }
                        // The check runs on this rebuilt object, not on the registry entry.
                        // RunAutoUpdate's return value is not read.
                        entityToUpdate.Command = Command.CheckForUpdate;
                        AutoUpdateManager.Instance.RunAutoUpdate(entityToUpdate);

                        {

                            //(Serialize Entity to XML and retrieves its equivalent Xml string)
                            EntityConfiguration confEnt = new EntityConfiguration();
                            // The reply is built from the same object that was passed to
                            // RunAutoUpdate. The available versions and LastCheck are read after
                            // the run from the saved tickets and the stored data file.
                            confEnt.EntityId = entityToUpdate.ToString();
                            confEnt.ProductId = entityToUpdate.ProductId;
                            confEnt.FriendlyName = entityToUpdate.FriendlyName;
                            confEnt.KeyFile = entityToUpdate.KeyFile;
                            confEnt.Culture = entityToUpdate.Culture;
                            confEnt.SerialNumber = entityToUpdate.SerialNumber;
                            confEnt.VersionInstalled = entityToUpdate.Version;
                            {
                                List<string> availVersions = GetAvailablesVersionFromLastCheck(entityToUpdate);
                                if (availVersions != null && availVersions.Count > 0)
                                {
                                    foreach (string v in availVersions)
                                        confEnt.VersionsAvailable.Add(v.ToString());
                                }
                                else confEnt.VersionsAvailable = new List<string>();
                                confEnt.PeriodCheckFeeds = XmlConvert.ToString(entityToUpdate.PeriodForCheckFeeds);
                                confEnt.UpdateModeForCheckUpdates = entityToUpdate.UpdateModeForCheckUpdates;
                                confEnt.UpdateModeForDownloadUpdates = entityToUpdate.UpdateModeForDownloadUpdates;
                                confEnt.UpdateModeForInstallUpdates = entityToUpdate.UpdateModeForInstallUpdates;
                                confEnt.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entityToUpdate.AtTimeOfDayForCheckUpdates);
                                confEnt.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entityToUpdate.AtTimeOfDayForDownloadUpdates);
                                confEnt.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entityToUpdate.AtTimeOfDayForInstallUpdates);
                                confEnt.UserWarning = entityToUpdate.UserWarning;
                                confEnt.LastCheck = GetLastCheck(entityToUpdate);
                                // The result is overwritten on each iteration, so when several
                                // EntityConfiguration elements are sent, only the last one's XML
                                // is returned.
                                entity = SerializeObject(confEnt);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckForUpdates: " + ex.ToString());
                entity = string.Empty;
            }
            return entity;
        }

        /// <summary>
        /// Download available updates for the registered Entity
        /// </summary>
        /// <param name="xmlEntityConfiguration">The Entity configuration in Xml format</param>
        /// <returns></returns>
        public bool CheckAndDownload(string xmlEntityConfiguration)
        {
            // success starts false, and false is also what the caller gets for empty input, no
            // match or an exception.
            bool success = false;

            if (string.IsNullOrEmpty(xmlEntityConfiguration))
            {
                return success;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckAndDownload...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntityConfiguration);
                string entityId = string.Empty;
                string productId = string.Empty;
                string keyFile = string.Empty;
                XmlElement root = doc.DocumentElement;
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                if (entitiesConfs.Count > 0)
                {
                    foreach (XmlElement ent in entitiesConfs)
                    {
                        entityId = string.Empty;
                        XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                        if (xEntityId != null && xEntityId.Count == 1)
                        {
                            entityId = xEntityId[0].InnerText;
                        }

                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }
                        keyFile = string.Empty;
                        XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFile != null && xKeyFile.Count == 1)
                        {
                            keyFile = xKeyFile[0].InnerText;
                        }
                        // Only ProductId and KeyFile from the XML are used. All other settings
                        // come from the registered entity through EntityConverter.Convert, and an
                        // entity that is not registered is skipped.
                        Entity entityToUpdate = null;
                        foreach (Entity e in AutoUpdateManager.Instance.Entities)
                        {
                            if (e.ProductId.Equals(productId, StringComparison.InvariantCultureIgnoreCase) &&
                                e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                entityToUpdate = new Entity();
                                entityToUpdate = EntityConverter.Convert(e);
                                break;
                            }
                        }
                        if (entityToUpdate != null)
                        {
                            // The download mode is forced to Automatic only on the converted
                            // object passed to RunAutoUpdate, so the registration may keep a
                            // different mode.
                            entityToUpdate.UpdateModeForDownloadUpdates = UpdateModes.Automatic;
                            entityToUpdate.Command = Command.Download;

                            // success is overwritten for each matched entity, so it reflects only
                            // the last match. Example: the first config succeeds and the second is
                            // not registered, so the result is true. If the first succeeds and the
                            // second fails, the result is false.
                            success = (AutoUpdateManager.Instance.RunAutoUpdate(entityToUpdate) == ExitCode.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckAndDownload: " + ex.ToString());
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Download available updates for the registered Entity
        /// </summary>
        /// <param name="xmlEntityConfiguration">The Entity configuration in Xml format</param>
        /// <returns></returns>
        public bool ManualCheckAndDownload(string xmlEntityConfiguration)
        {
            bool success = false;

            if (string.IsNullOrEmpty(xmlEntityConfiguration))
            {
                return success;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckAndDownload...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntityConfiguration);
                string entityId = string.Empty;
                string productId = string.Empty;
                string keyFile = string.Empty;
                XmlElement root = doc.DocumentElement;
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                if (entitiesConfs.Count > 0)
                {
                    foreach (XmlElement ent in entitiesConfs)
                    {
                        entityId = string.Empty;
                        XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                        if (xEntityId != null && xEntityId.Count == 1)
                        {
                            entityId = xEntityId[0].InnerText;
                        }

                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }
                        keyFile = string.Empty;
                        XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFile != null && xKeyFile.Count == 1)
                        {
                            keyFile = xKeyFile[0].InnerText;
                        }
                        // The lookup is the same as in CheckAndDownload: the registered entity is
                        // matched on ProductId and KeyFile and converted.
                        Entity entityToUpdate = null;
                        foreach (Entity e in AutoUpdateManager.Instance.Entities)
                        {
                            if (e.ProductId.Equals(productId, StringComparison.InvariantCultureIgnoreCase) &&
                                e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                entityToUpdate = new Entity();
                                entityToUpdate = EntityConverter.Convert(e);
                                break;
                            }
                        }
                        if (entityToUpdate != null)
                        {
                            entityToUpdate.UpdateModeForDownloadUpdates = UpdateModes.Automatic;
                            // This differs from CheckAndDownload only in the command,
                            // Command.ManualDownload, and the download mode is still forced to
                            // Automatic.
                            entityToUpdate.Command = Command.ManualDownload;

                            success = (AutoUpdateManager.Instance.RunAutoUpdate(entityToUpdate) == ExitCode.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.CheckAndDownload: " + ex.ToString());
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Install available updates for the registered Entity
        /// </summary>
        /// <param name="xmlEntityConfiguration">The Entity configuration in Xml format</param>
        /// <returns></returns>
        public bool Install(string xmlEntityConfiguration)
        {
            bool success = false;

            if (string.IsNullOrEmpty(xmlEntityConfiguration))
            {
                return success;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.Install...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntityConfiguration);
                string entityId = string.Empty;
                string productId = string.Empty;
                string keyFile = string.Empty;
                XmlElement root = doc.DocumentElement;
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                if (entitiesConfs.Count > 0)
                {
                    foreach (XmlElement ent in entitiesConfs)
                    {
                        entityId = string.Empty;
                        XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                        if (xEntityId != null && xEntityId.Count == 1)
                        {
                            entityId = xEntityId[0].InnerText;
                        }

                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }
                        keyFile = string.Empty;
                        XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFile != null && xKeyFile.Count == 1)
                        {
                            keyFile = xKeyFile[0].InnerText;
                        }
                        Entity entityToUpdate = null;
                        foreach (Entity e in AutoUpdateManager.Instance.Entities)
                        {
                            if (e.ProductId.Equals(productId, StringComparison.InvariantCultureIgnoreCase) &&
                                e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                entityToUpdate = new Entity();
                                entityToUpdate = EntityConverter.Convert(e);
                                break;
                            }
                        }
                        if (entityToUpdate != null)
                        {
                            // The install mode is forced to Automatic on the converted object, and
                            // Command.Install is issued. As in CheckAndDownload, the result
                            // reflects only the last matched entity.
                            entityToUpdate.UpdateModeForInstallUpdates = UpdateModes.Automatic;
                            entityToUpdate.Command = Command.Install;

                            success = (AutoUpdateManager.Instance.RunAutoUpdate(entityToUpdate) == ExitCode.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.Install: " + ex.ToString());
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Install available updates for the registered Entity
        /// </summary>
        /// <param name="xmlEntityConfiguration">The Entity configuration in Xml format</param>
        /// <returns></returns>
        public bool ManualInstall(string xmlEntityConfiguration)
        {
            bool success = false;

            if (string.IsNullOrEmpty(xmlEntityConfiguration))
            {
                return success;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.ManualInstall...");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntityConfiguration);
                // AdditionalInfo is read only when at least one EntityConfiguration exists. Its
                // machine, domain and user names are written to both logs and have no other
                // effect.
                XmlNodeList entitiesConfs = doc.GetElementsByTagName("EntityConfiguration");
                if (entitiesConfs.Count > 0)
                {
                    string machineName    = string.Empty;
                    string userDomainName = string.Empty;
                    string userName       = string.Empty;
                    XmlElement root = doc.DocumentElement;
                    XmlNodeList additionalInfo = doc.GetElementsByTagName("AdditionalInfo");
                    foreach (XmlElement ent in additionalInfo)
                    {
                        machineName = string.Empty;
                        XmlNodeList xMachineName = ent.GetElementsByTagName("MachineName");
                        if (xMachineName != null && xMachineName.Count == 1)
                        {
                            machineName = xMachineName[0].InnerText;
                        }

                        userDomainName = string.Empty;
                        XmlNodeList xUserDomainName = ent.GetElementsByTagName("UserDomainName");
                        if (xUserDomainName != null && xUserDomainName.Count == 1)
                        {
                            userDomainName = xUserDomainName[0].InnerText;
                        }

                        userName = string.Empty;
                        XmlNodeList xUserName = ent.GetElementsByTagName("UserName");
                        if (xUserName != null && xUserName.Count == 1)
                        {
                            userName = xUserName[0].InnerText;
                        }

                        AutoUpdateManagerLogger.WriteToLog("RemotableObject.ManualInstall: MachineName: " + machineName +
                            " UserDomainName: " + userDomainName + " UserName: " + userName);

                        AutoUpdateManagerESLogger.WriteToLog("RemotableObject.ManualInstall: MachineName: " + machineName +
                            " UserDomainName: " + userDomainName + " UserName: " + userName);
                    }
                }

                if (entitiesConfs.Count > 0)
                {
                    string entityId = string.Empty;
                    string productId = string.Empty;
                    string keyFile = string.Empty;
                    XmlElement root = doc.DocumentElement;
                    foreach (XmlElement ent in entitiesConfs)
                    {
                        entityId = string.Empty;
                        XmlNodeList xEntityId = ent.GetElementsByTagName("EntityId");
                        if (xEntityId != null && xEntityId.Count == 1)
                        {
                            entityId = xEntityId[0].InnerText;
                        }

                        productId = string.Empty;
                        XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                        if (xProductId != null && xProductId.Count == 1)
                        {
                            productId = xProductId[0].InnerText;
                        }
                        keyFile = string.Empty;
                        XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                        if (xKeyFile != null && xKeyFile.Count == 1)
                        {
                            keyFile = xKeyFile[0].InnerText;
                        }
                        Entity entityToUpdate = null;
                        foreach (Entity e in AutoUpdateManager.Instance.Entities)
                        {
                            if (e.ProductId.Equals(productId, StringComparison.InvariantCultureIgnoreCase) &&
                                e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                            {
                                entityToUpdate = new Entity();
                                entityToUpdate = EntityConverter.Convert(e);
                                break;
                            }
                        }
                        if (entityToUpdate != null)
                        {
                            // Unlike Install, the install mode is set to Manual while the command
                            // stays Command.Install. This is the only difference in what is sent
                            // to RunAutoUpdate.
                            entityToUpdate.UpdateModeForInstallUpdates = UpdateModes.Manual;
                            entityToUpdate.Command = Command.Install;

                            success = (AutoUpdateManager.Instance.RunAutoUpdate(entityToUpdate) == ExitCode.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.ManualInstall: " + ex.ToString());
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Gets Entity info available
        /// </summary>
        /// <returns>Returns Entity info available</returns>
        public string GetInfoEntity(string xmlEntity)
        {
            string retEntity = string.Empty;
            // Null or empty input returns an empty string without logging.
            if (string.IsNullOrEmpty(xmlEntity))
            {
                return retEntity;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetInfoEntity...");

            try
            {

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlEntity);
                string productId = string.Empty;
                string keyFile = string.Empty;
                XmlElement root = doc.DocumentElement;
                XmlNodeList enities = doc.GetElementsByTagName("Entity");
                // The document must contain exactly one Entity element. Zero or several return an
                // empty string.
                if (enities != null && enities.Count == 1)
                {
                    XmlElement ent = (XmlElement)enities[0];
                    productId = string.Empty;
                    XmlNodeList xProductId = ent.GetElementsByTagName("ProductId");
                    if (xProductId != null && xProductId.Count == 1)
                    {
                        productId = xProductId[0].InnerText;
                    }

                    keyFile = string.Empty;
                    XmlNodeList xKeyFile = ent.GetElementsByTagName("KeyFile");
                    if (xKeyFile != null && xKeyFile.Count == 1)
                    {
                        keyFile = xKeyFile[0].InnerText;
                    }
                    Entity entityToUpdate = null;
                    foreach (Entity e in AutoUpdateManager.Instance.Entities)
                    {
                        if (e.ProductId.Equals(productId, StringComparison.InvariantCultureIgnoreCase) &&
                            e.KeyFile.Equals(keyFile, StringComparison.InvariantCultureIgnoreCase))
                        {
                            entityToUpdate = new Entity();
                            entityToUpdate = EntityConverter.Convert(e);
                            break;
                        }
                    }
                    if (entityToUpdate != null)
                    {
                        // The reply has the same fields as GetEntities, except that
                        // VersionsAvailable is not filled here.
                        EntityConfiguration conf = new EntityConfiguration();
                        conf.EntityId = entityToUpdate.ToString();
                        conf.ProductId = entityToUpdate.ProductId;
                        conf.FriendlyName = entityToUpdate.FriendlyName;
                        conf.KeyFile = entityToUpdate.KeyFile;
                        conf.Culture = entityToUpdate.Culture;
                        conf.SerialNumber = entityToUpdate.SerialNumber;
                        conf.VersionInstalled = entityToUpdate.Version;
                        conf.PeriodCheckFeeds = XmlConvert.ToString(entityToUpdate.PeriodForCheckFeeds);
                        conf.UpdateModeForCheckUpdates = entityToUpdate.UpdateModeForCheckUpdates;
                        conf.UpdateModeForDownloadUpdates = entityToUpdate.UpdateModeForDownloadUpdates;
                        conf.UpdateModeForInstallUpdates = entityToUpdate.UpdateModeForInstallUpdates;
                        conf.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entityToUpdate.AtTimeOfDayForCheckUpdates);
                        conf.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entityToUpdate.AtTimeOfDayForDownloadUpdates);
                        conf.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(entityToUpdate.AtTimeOfDayForInstallUpdates);
                        conf.UserWarning = entityToUpdate.UserWarning;
                        conf.LastCheck = GetLastCheck(entityToUpdate);
                        retEntity = SerializeObject(conf);
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetInfoEntity: " + ex.ToString());
                retEntity = string.Empty;
            }
            return retEntity;
        }

        /// <summary>
        /// Gets a list of updates pending to be installed
        /// </summary>
        /// <returns>Returns a list of updates pending to be installed</returns>
        public List<string> GetUpdatesPending()
        {
            List<string> entUpdatesPending = new List<string>();
            AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetUpdatesPending...");

            try
            {
                if (AutoUpdateManager.Instance.Entities != null && AutoUpdateManager.Instance.Entities.Count > 0)
                {
                    IDictionary<Guid, ISoftwareUpdateTicket> updates;
                    foreach (Entity ent in AutoUpdateManager.Instance.Entities)
                    {
                        // Only entities whose install mode is Automatic are examined, so entities
                        // with manual installs never appear in this list.
                        if (ent.UpdateModeForInstallUpdates == UpdateModes.Automatic)
                        {
                            updates = TicketManager.LoadSavedTickets(ent);
                            if (updates != null && updates.Count > 0)
                            {
                                foreach (ISoftwareUpdateTicket tik in updates.Values)
                                {
                                    // This state set is wider than the one in
                                    // GetAvailablesVersionFromLastCheck: it also counts
                                    // DownloadSuspended and InstallFinishing as pending.
                                    if (tik.State == SoftwareUpdateTicketState.Created ||
                                        tik.State == SoftwareUpdateTicketState.Ready ||
                                        tik.State == SoftwareUpdateTicketState.DownloadCompleted ||
                                        tik.State == SoftwareUpdateTicketState.DownloadSuspended ||
                                        tik.State == SoftwareUpdateTicketState.DownloadInProgress ||
                                        tik.State == SoftwareUpdateTicketState.ProcessingInterupted ||
                                        tik.State == SoftwareUpdateTicketState.InstallFinishing ||
                                        tik.State == SoftwareUpdateTicketState.InstallInProgress)
                                    {
                                        // An EntityConfiguration is created only to format the
                                        // install time with AtTimeOfDayForInstallUpdatesToString.
                                        EntityConfiguration conf = new EntityConfiguration();
                                        conf.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToAtTimeOfDay(ent.AtTimeOfDayForInstallUpdates);

                                        // Each entry is seven fields joined by "@#@": ProductId,
                                        // FriendlyName, Version, KeyFile, UpdateID, VersionNumber
                                        // and the install time text. Example:
                                        // "P1@#@Name@#@1.0@#@k.key@#@<UpdateID>@#@2.0@#@<time>".
                                        // Clients split on that separator, so the field order must
                                        // not change.
                                        entUpdatesPending.Add(
                                        ent.ProductId + "@#@" +
                                        ent.FriendlyName + "@#@" +
                                        ent.Version + "@#@" +
                                        ent.KeyFile + "@#@" +
                                        tik.UpdateID + "@#@" +
                                        tik.VersionNumber + "@#@" +
                                        conf.AtTimeOfDayForInstallUpdatesToString()
                                        );
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the entries collected so far are still returned, so the list
                // can be partial.
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetUpdatesPending: " + ex.ToString());
            }
            return entUpdatesPending;
        }

        /// <summary>
        /// Gets an array of registered Entities by mask
        /// </summary>
        /// <param name="mask">Returns an array with the registered Entities</param>
        private Entity[] GetEntitiesFiltered(string mask)
        {
            List<Entity> entities = null;
            try
            {
                // An empty mask returns a copy of every registered entity. This can be an empty
                // array, not null.
                if (string.IsNullOrEmpty(mask))
                {
                    return AutoUpdateManager.Instance.Entities.ToArray();
                }

                // The mask is split on commas without trimming the parts. Each part is matched as
                // a substring of ProductId, ignoring case. Example: "acc,pay" matches "X.Accounts"
                // and "Payroll". " pay", with a leading space, only matches text that contains
                // that space. A trailing comma adds an empty part, and IndexOf returns 0 for it,
                // so it matches every ProductId.
                string[] masksArr = mask.Split(new char[] { ',' });
                if (masksArr != null && masksArr.Length > 0)
                {
                    foreach (Entity e in AutoUpdateManager.Instance.Entities)
                    {
                        foreach (string mask2 in masksArr)
                        {
                            if (e.ProductId.IndexOf(mask2, StringComparison.InvariantCultureIgnoreCase) >= 0)
                            {
                                if (entities == null)
                                {
                                    entities = new List<Entity>();
                                }
                                entities.Add(e);
                                // The break stops at the first matching part, so an entity matched
                                // by several parts is added only once.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetEntitiesFiltered: " + ex.ToString());
            }

            // The method returns null, not an empty array, when nothing matched. An exception
            // after some matches still returns those matches, so callers must check for null as
            // well as Length.
            if (entities != null && entities.Count > 0)
            {
                return entities.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Gets the Available versions founded on last check
        /// </summary>
        /// <param name="ent">Entity to get Available versions</param>
        /// <returns>Returns the available versions</returns>
        private List<string> GetAvailablesVersionFromLastCheck(Entity ent)
        {
            List<string> availableVersions = new List<string>();
            try
            {
                // Saved tickets are loaded for the entity, and those in the listed states are
                // returned as "UpdateID VersionNumber" strings. On an exception, whatever was
                // collected is returned after logging.
                IDictionary<Guid, ISoftwareUpdateTicket> updates = TicketManager.LoadSavedTickets(ent);
                if (updates != null && updates.Count > 0)
                {
                    foreach (ISoftwareUpdateTicket tik in updates.Values)
                    {
                        if (tik.State == SoftwareUpdateTicketState.ProcessingInterupted ||
                            tik.State == SoftwareUpdateTicketState.Created ||
                            tik.State == SoftwareUpdateTicketState.DownloadCompleted ||
                            tik.State == SoftwareUpdateTicketState.DownloadInProgress ||
                            tik.State == SoftwareUpdateTicketState.Ready ||
                            tik.State == SoftwareUpdateTicketState.InstallInProgress)
                        {
                            availableVersions.Add(tik.UpdateID + " " + tik.VersionNumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetAvailablesVersionFromLastCheck: " + ex.ToString());
            }
            return availableVersions;
        }

        /// <summary>
        /// Gets the Last Check
        /// </summary>
        /// <param name="ent">Gets the Last Check for this Entity</param>
        /// <returns>Returns the last check</returns>
        private DateTime GetLastCheck(Entity ent)
        {
            // The last check is taken as the last write time, in local time, of the entity's
            // stored data file. A missing file, an empty path or an exception while reading it all
            // give DateTime.MinValue.
            DateTime lastCheck = DateTime.MinValue;
            string fileStore = AutoUpdateClientSettings.GetStoredDataPath(ent);
            if (!string.IsNullOrEmpty(fileStore) && File.Exists(fileStore))
            {
                try
                {
                    FileInfo f = new FileInfo(fileStore);
                    lastCheck = f.LastWriteTime;
                }
                catch { }
            }
            return lastCheck;
        }

        /// <summary>
        /// Serilize a object to Xml
        /// </summary>
        /// <param name="Obj">Object to serialize</param>
        /// <returns>The Xml string of the object serialized</returns>
        private string SerializeObject(object obj)
        {
            // A null argument throws at GetType. The XmlSerializer is built from the runtime type,
            // so a derived object serialises with its own shape.
            XmlDocument doc = new XmlDocument();
            XmlSerializer ser = new XmlSerializer(obj.GetType());
            using (MemoryStream memStrm = new MemoryStream())
            {
                ser.Serialize(memStrm, obj);
                // Serialize leaves the stream at its end, so Position must be reset to 0 before
                // Load can read the document. InnerXml then turns the loaded document back into
                // the returned string.
                memStrm.Position = 0;
                doc.Load(memStrm);
                memStrm.Close();
                return doc.InnerXml;
            }
        }

        /// <summary>
        /// Gets the proxy configuration
        /// </summary>
        /// <returns>Returns the proxy configuation</returns>
        public string GetProxyConfig()
        {
            string proxyConfig = string.Empty;
            try
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetProxyConfig...");

                // All six proxy settings are read from AutoUpdateManagerProxy, including the
                // password, and all of them are placed in the XML returned to the remote caller.
                bool useProxy = AutoUpdateManagerProxy.UseProxy;
                string address = AutoUpdateManagerProxy.ProxyAddress;
                int port = AutoUpdateManagerProxy.ProxyPort;
                string domain = AutoUpdateManagerProxy.Domain;
                string user = AutoUpdateManagerProxy.User;
                string password = AutoUpdateManagerProxy.Password;
               
                ProxyConfig conf = new ProxyConfig(useProxy, address, port, domain, user, password);
                proxyConfig = SerializeObject(conf);

            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetProxyConfig: " + ex.ToString());
                proxyConfig = string.Empty;
            }
            return proxyConfig;
        }

        /// <summary>
        /// Sets proxy configuration
        /// </summary>
        /// <param name="xmlProxyConfig">The proxy configuration as a string in Xml format</param>
        public void SetProxyConfig(string xmlProxyConfig)
        {
            if (string.IsNullOrEmpty(xmlProxyConfig))
            {
                return;
            }

            AutoUpdateManagerLogger.WriteToLog("RemotableObject.SetProxyConfig...");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlProxyConfig);
                bool useProxy = false;
                string address = string.Empty;
                int port = 0;
                string domain = string.Empty;
                string user = string.Empty;
                string password = string.Empty;
                XmlElement root = doc.DocumentElement;
                // The tag names here are lower-case and must match exactly. The values are reset
                // for each ProxyConfig element, so when several are present, the last one wins.
                XmlNodeList enities = doc.GetElementsByTagName("ProxyConfig");
                foreach (XmlElement e in enities)
                {
                    useProxy = false;
                    XmlNodeList xUseProxy = e.GetElementsByTagName("useProxy");
                    if (xUseProxy != null && xUseProxy.Count == 1)
                    {
                        // XmlConvert.ToBoolean accepts "true", "false", "1" and "0".
                        // XmlConvert.ToInt32 needs a plain integer. Any other text throws, and
                        // then nothing is saved.
                        useProxy = XmlConvert.ToBoolean(xUseProxy[0].InnerText);
                    }

                    address = string.Empty;
                    XmlNodeList xAddress = e.GetElementsByTagName("proxyAddress");
                    if (xAddress != null && xAddress.Count == 1)
                    {
                        address = xAddress[0].InnerText;
                    }

                    port = 0;
                    XmlNodeList xPort = e.GetElementsByTagName("proxyPort");
                    if (xPort != null && xPort.Count == 1)
                    {
                        port = XmlConvert.ToInt32(xPort[0].InnerText);
                    }

                    domain = string.Empty;
                    XmlNodeList xDomain = e.GetElementsByTagName("domain");
                    if (xDomain != null && xDomain.Count == 1)
                    {
                        domain = xDomain[0].InnerText;
                    }

                    user = string.Empty;
                    XmlNodeList xUser = e.GetElementsByTagName("user");
                    if (xUser != null && xUser.Count == 1)
                    {
                        user = xUser[0].InnerText;
                    }

                    password = string.Empty;
                    XmlNodeList xPassword = e.GetElementsByTagName("password");
                    if (xPassword != null && xPassword.Count == 1)
                    {
                        password = xPassword[0].InnerText;
                    }
                }
                // Save runs once, after the loop. If the XML has no ProxyConfig element, it still
                // saves useProxy false, an empty address, port 0 and empty credentials.
                AutoUpdateManagerProxy.Save(useProxy, address, port, domain, user, password);
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.SetProxyConfig: " + ex.ToString());
            }
        }

        public bool FileExists(string keyFile)
        {
            bool exists = false;
            try
            {
                // An empty key file path returns false without touching the file system.
                if (!string.IsNullOrEmpty(keyFile))
                {
                    exists = File.Exists(keyFile);
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.FileExists: " + ex.ToString());
                // On any exception the method answers true, not false.
                exists = true;
            }
            return exists;
        }

        public bool IsKeyFileInUse(string keyFile)
        {
            bool inUse = false;
            FileStream fStream = null;
            try
            {
                // The probe opens the file for writing with FileShare.None. An empty path returns
                // false at once.
                if (!string.IsNullOrEmpty(keyFile))
                {
                    // The open succeeds only if no other handle is open and the service may write
                    // the file. Any failure counts as in use: a sharing violation, a missing file
                    // (FileMode.Open), a read-only file or a denied permission.
                    fStream = File.Open(keyFile, FileMode.Open, FileAccess.Write, FileShare.None);
                    inUse = false;
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.IsKeyFileInUseAndMsg: " + ex.ToString());
                inUse = true;
            }
            finally
            {
                // The probe's own handle is closed in finally, so the check does not leave the
                // file locked.
                if(fStream != null)
                    fStream.Close();
            }
            return inUse;
        }

        public void SetMarkWizard(bool mark)
        {
            try
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.SetMarkWizard: " + mark.ToString());

                // MarkWizard stores the flag. CreateEntity and CreateEntities read it back to
                // decide whether new entities get mode 0 or the stored default modes. Errors are
                // only logged.
                MarkWizard sm = new MarkWizard();
                sm.SetMarkWizard(mark);
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.SetMarkWizard: " + ex.ToString());
            }
        }

        public bool GetMarkWizard()
        {
            bool wizard = false;
            try
            {
                // An exception yields false, so a failed read makes CreateEntity and
                // CreateEntities treat the call as the first one and set all modes to value 0.
                MarkWizard sm = new MarkWizard();
                wizard = sm.GetMarkWizard();
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetMarkWizard: " + wizard.ToString());
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("RemotableObject.GetMarkWizardg: " + ex.ToString());
                wizard = false;
            }
            return wizard;
        }

        #endregion
    }
}
