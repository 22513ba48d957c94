using System;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums;
using System.ComponentModel;

namespace CallaBex.AutoUpdateClient.SettingConfiguration
{
    /// <summary>
    /// Lee la configuración del asistente Wizard por defecto
    /// </summary>
    public class DefaultConfigurationWizard : IEquatable<DefaultConfigurationWizard>, ICloneable
    {
        #region Constants

        /// <summary>
        /// Modo de actualización para el buscar actualizaciones
        /// </summary>
        private const UpdateModes UPDATE_MODE_FOR_CHECK_UPDATES = UpdateModes.Manual;

        /// <summary>
        /// Modo de actualización para el descargar actualizaciones 
        /// </summary>
        private const UpdateModes UPDATE_MODE_FOR_DOWNLOAD_UPDATES = UpdateModes.Manual;

        /// <summary>
        /// Modo de actualización para el instalar actualizaciones
        /// </summary>
        private const UpdateModes UPDATE_MODE_FOR_INSTALL_UPDATES = UpdateModes.Manual;

        /// <summary>
        /// Hora del dia para el buscar actualización
        /// </summary>
        private const AtTimeOfDay AT_TIME_OF_DAY_FOR_CHECK_UPDATES = AtTimeOfDay.At_02_Oclock;

        /// <summary>
        /// Hora del dia para el descargar actualizacoin
        /// </summary>
        private const AtTimeOfDay AT_TIME_OF_DAY_FOR_DOWNLOAD_UPDATES = AtTimeOfDay.At_03_Oclock;

        /// <summary>
        /// Hora del dia pàra el instalar actualización
        /// </summary>
        private const AtTimeOfDay AT_TIME_OF_DAY_FOR_INSTALL_UPDATES = AtTimeOfDay.At_04_Oclock;

        /// <summary>
        /// Aviso previo antes de la actualización
        /// </summary>
        private const bool USER_WARNING = true;

        #endregion Constants

        #region Properties
        /// <summary>
        /// Obtiene o espefica el periodo para la busquedad de actualizaciones
        /// </summary>
        [XmlIgnore]
        public TimeSpan PeriodForCheckFeeds { get; set; }

        /// <summary>
        /// Obtiene o específica el periodo
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue("PT3H")]
        public string Period
        {
            // Converts the TimeSpan to an ISO 8601 duration; three hours becomes "PT3H", which
            // matches the DefaultValue above.
            get { return XmlConvert.ToString(PeriodForCheckFeeds); }
            // Accepts only ISO 8601 duration text such as "PT3H" or "P1D"; other text throws a
            // FormatException back to the caller, because this setter has no catch.
            set { PeriodForCheckFeeds = XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// Obtiene o espefica el modo de actualización para el buscar actualizaciones
        /// </summary>      
        public UpdateModes UpdateModeForCheckUpdates { get; set; }


        /// <summary>
        /// Obtiene o espefica el modo de actualización para el descargar y el instalar actualizaciones
        /// </summary>       
        public UpdateModes UpdateModeForDownloadUpdates { get; set; }


        /// <summary>
        /// Obtiene o espefica el modo de actualización para el instalar y el reiniciar actualizaciones
        /// </summary>     
        public UpdateModes UpdateModeForInstallUpdates { get; set; }


        /// <summary>
        /// Obtiene o específica el tiempo parael proceso de buscar actualizaciones
        /// </summary>      
        public AtTimeOfDay AtTimeOfDayForCheckUpdates { get; set; }

        /// <summary>
        /// Obtiene o específica el tiempo para el proceso de descargar las actualizaciones
        /// </summary>      
        public AtTimeOfDay AtTimeOfDayForDownloadUpdates { get; set; }

        /// <summary>
        /// Obtiene o específica el tiempo para el proceso de instalar y reiniciar las actualizaciones
        /// </summary>       
        public AtTimeOfDay AtTimeOfDayForInstallUpdates { get; set; }


        /// <summary>
        /// Obtiene o espefica el aviso del usuario
        /// </summary>      
        public bool UserWarning { get; set; }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Crea una nueva instancia de los datos de configuración del asistente
        /// </summary>
        public DefaultConfigurationWizard()
        {
            // The constructor never throws on a missing or bad file, because Deserialize keeps
            // every failure inside its own catch.
            Deserialize();
        }
        #endregion Constructors
     

        #region  Methods
        /// <summary>
        /// Lee la el fichero de configuración
        /// </summary>
        private void Deserialize()
        {
            // The constants are assigned before the file is read, so any setting that is absent,
            // malformed or after a failing one keeps its built-in value.
            this.UpdateModeForCheckUpdates = DefaultConfigurationWizard.UPDATE_MODE_FOR_CHECK_UPDATES;
            this.UpdateModeForDownloadUpdates = DefaultConfigurationWizard.UPDATE_MODE_FOR_DOWNLOAD_UPDATES;
            this.UpdateModeForInstallUpdates = DefaultConfigurationWizard.UPDATE_MODE_FOR_INSTALL_UPDATES;
            this.AtTimeOfDayForCheckUpdates = DefaultConfigurationWizard.AT_TIME_OF_DAY_FOR_CHECK_UPDATES;
            this.AtTimeOfDayForDownloadUpdates = DefaultConfigurationWizard.AT_TIME_OF_DAY_FOR_DOWNLOAD_UPDATES;
            this.AtTimeOfDayForInstallUpdates = DefaultConfigurationWizard.AT_TIME_OF_DAY_FOR_INSTALL_UPDATES;
            this.UserWarning = DefaultConfigurationWizard.USER_WARNING;
            this.PeriodForCheckFeeds = XmlConvert.ToTimeSpan("PT3H");

            // The order of settings in the file matters: once a value fails to parse, the catch
            // ends the loop, and later settings keep their defaults while earlier ones stay
            // applied.
            try
            {
                // CodeBase is a file URI, not a path. It points to the assembly's original
                // location, so the file is looked for beside the assembly, not beside the running
                // executable.
                string filePath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                //El fichero con la información de la configuración estará en el mismo
                //directorio que el ensamblado CallaBex.AutoUpdateClient.SettingConfiguration.dll
                //El nombre del fichero debe de ser CallaBex.AutoUpdateClient.SettingConfiguration.dll.Wizard.config
                //El directorio donde esté CallaBex.AutoUpdateClient.SettingConfiguration.dll depende del test que se esté realizando
                // pero los ficheros de configuración deberían estar en el mismo directorio
                filePath += ".Wizard.config";
                Uri fileNameURI = new Uri(filePath);
                string fileName = fileNameURI.LocalPath;
                // Luego obtenemos la documentación y la cargamos del documento XML
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                XmlElement root = xmlDoc.DocumentElement;
                // Matches "setting" elements at any depth in the document, not just under one
                // section.
                XmlNodeList nodes = xmlDoc.GetElementsByTagName("setting");

                foreach (XmlElement xml in nodes)
                {
                    // Elements without a name attribute are skipped, so a stray "setting" element
                    // cannot throw.
                    if (xml.HasAttribute("name"))
                    {
                        XmlNodeList info = null;

                        #region DefaultPeriodForCheckFeeds
                        // Name matching ignores case. If the same name appears twice, the last one
                        // that parses wins.
                        if (xml.GetAttribute("name").Equals("DefaultPeriodForCheckFeeds", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            // Only the first "value" among all descendants is read, and only when
                            // there is exactly one. Zero or several leave the default in place.
                            if ((info != null) && (info.Count == 1))
                            {
                                // Without this setting the period keeps its three-hour default,
                                // the "PT3H" shown in DefaultValue.
                                PeriodForCheckFeeds = XmlConvert.ToTimeSpan(info[0].InnerText);
                            }
                        }
                        #endregion DefaultPeriodForCheckFeeds

                        #region DefaultUpdateModeForCheckUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForCheckUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                // Enum.Parse accepts either a member name or a number such as "1".
                                // Parsing is case sensitive, and unknown text throws, which ends
                                // the read through the catch.
                                this.UpdateModeForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), info[0].InnerText);
                            }
                        }
                        #endregion DefaultUpdateModeForCheckUpdates

                        #region DefaultUpdateModeForDownloadUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForDownloadUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                this.UpdateModeForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), info[0].InnerText);
                            }
                        }
                        #endregion DefaultUpdateModeForDownloadUpdates

                        #region DefaultUpdateModeForInstallUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForInstallUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                this.UpdateModeForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), info[0].InnerText);
                            }
                        }
                        #endregion DefaultUpdateModeForInstallUpdates

                        #region DefaultAtTimeOfDayForCheckUpdates
                        if (xml.GetAttribute("name").Equals("DefaultAtTimeOfDayForCheckUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                this.AtTimeOfDayForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), info[0].InnerText);
                            }
                        }
                        #endregion DefaultAtTimeOfDayForCheckUpdates

                        #region DefaultAtTimeOfDayForDownloadUpdates
                        if (xml.GetAttribute("name").Equals("DefaultAtTimeOfDayForDownloadUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                this.AtTimeOfDayForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), info[0].InnerText);
                            }
                        }
                        #endregion DefaultAtTimeOfDayForDownloadUpdates

                        #region DefaultAtTimeOfDayForInstallUpdates
                        if (xml.GetAttribute("name").Equals("DefaultAtTimeOfDayForInstallUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                this.AtTimeOfDayForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), info[0].InnerText);
                            }
                        }
                        #endregion DefaultAtTimeOfDayForInstallUpdates

                        #region DefaultUserWarning
                        if (xml.GetAttribute("name").Equals("DefaultUserWarning", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                // If the text is not "True" or "False" (any case), TryParse sets
                                // the out value to false and not to this initial value. So bad
                                // text turns the warning off.
                                bool userWarning = DefaultConfigurationWizard.USER_WARNING;
                                Boolean.TryParse(info[0].InnerText, out userWarning);
                                this.UserWarning = userWarning;
                            }
                        }
                        #endregion DefaultUserWarning
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Compara las dos instanicas del asistente de la configuración
        /// </summary>
        /// <param name="other">valores</param>
        /// <returns>es idéntica</returns>
        public bool Equals(DefaultConfigurationWizard other)
        {
            // A null other gives false.
            bool result = false;

            if (other != null)
            {
                // Every setting is compared. GetHashCode and Equals(object) are not overridden, so
                // hashed collections and object-based comparisons still use reference identity.
                result = ((this.PeriodForCheckFeeds.Equals(other.PeriodForCheckFeeds)) &&
                    (this.AtTimeOfDayForCheckUpdates.Equals(other.AtTimeOfDayForCheckUpdates)) &&
                    (this.AtTimeOfDayForDownloadUpdates.Equals(other.AtTimeOfDayForDownloadUpdates)) &&
                    (this.AtTimeOfDayForInstallUpdates.Equals(other.AtTimeOfDayForInstallUpdates)) &&
                    (this.UserWarning.Equals(other.UserWarning)) &&
                     (this.UpdateModeForCheckUpdates.Equals(other.UpdateModeForCheckUpdates)) &&
                    (this.UpdateModeForDownloadUpdates.Equals(other.UpdateModeForDownloadUpdates)) &&
                    (this.UpdateModeForInstallUpdates.Equals(other.UpdateModeForInstallUpdates)));
            }
            return result;
        }

        /// <summary>
        /// Clona la Info
        /// </summary>
        /// <returns>resultado final</returns>
        public object Clone()
        {
            // A shallow copy is enough here because every field is a value type.
            return this.MemberwiseClone();
        }
        #endregion Methods
    }
}
