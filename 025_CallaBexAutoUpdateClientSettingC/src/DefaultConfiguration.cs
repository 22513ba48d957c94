using System;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums;
using System.ComponentModel;

namespace CallaBex.AutoUpdateClient.SettingConfiguration
{
    /// <summary>
    /// Lee la configuración por defecto
    /// </summary>
    [Serializable]
    public class DefaultConfiguration : IEquatable<DefaultConfiguration>, ICloneable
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

        /// <summary>
        /// Periodo defecto P1D
        /// </summary>
        private const string DEFAULT_PERIOD = "P1D";

        /// <summary>
        /// Periodo defecto 3 horas
        /// </summary>
        private const string DEFAULT_PERIOD_CHECK_FEEDS = "PT3H";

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
        [DefaultValue(DefaultConfiguration.DEFAULT_PERIOD_CHECK_FEEDS)]
        public string Period
        {
            // The XML period as an ISO 8601 duration, for example three hours becomes "PT3H".
            get { return XmlConvert.ToString(PeriodForCheckFeeds);}
            // Throws FormatException on text that is not an ISO 8601 duration, because nothing
            // here catches it.
            set { PeriodForCheckFeeds = XmlConvert.ToTimeSpan(value);}
        }

        /// <summary>
        /// Obtiene o específica la cultura
        /// </summary>
        public string Culture
        {
            // This is a fixed value with no setter, so it is never read from or written to the
            // file.
            get { return "es-ES"; }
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
        /// Crea una nueva instancia del los datos de configuración
        /// </summary>
        public DefaultConfiguration()
        {
            // The constructor never throws. Any load failure is caught inside Deserialize and
            // leaves the defaults in place.
            Deserialize();
        }
        #endregion Constructors
 

        #region  Methods


        /// <summary>
        /// Guarda la configuración
        /// </summary>
        public void Save()
        {
            // Writes only to settings that already exist in the file. Missing settings are not
            // created, and all errors are swallowed, so the caller gets no sign that the save
            // failed.
            Serialize();
        }

        /// <summary>
        /// Lee la el fichero de configuración
        /// </summary>
        private void Deserialize()
        {
            // The defaults are assigned first, so anything the file lacks, or anything after a
            // parse failure, keeps its constant value.
            this.UpdateModeForCheckUpdates = DefaultConfiguration.UPDATE_MODE_FOR_CHECK_UPDATES;
            this.UpdateModeForDownloadUpdates = DefaultConfiguration.UPDATE_MODE_FOR_DOWNLOAD_UPDATES;
            this.UpdateModeForInstallUpdates = DefaultConfiguration.UPDATE_MODE_FOR_INSTALL_UPDATES;
            this.AtTimeOfDayForCheckUpdates = DefaultConfiguration.AT_TIME_OF_DAY_FOR_CHECK_UPDATES;
            this.AtTimeOfDayForDownloadUpdates = DefaultConfiguration.AT_TIME_OF_DAY_FOR_DOWNLOAD_UPDATES;
            this.AtTimeOfDayForInstallUpdates = DefaultConfiguration.AT_TIME_OF_DAY_FOR_INSTALL_UPDATES;
            this.UserWarning = DefaultConfiguration.USER_WARNING;
            this.PeriodForCheckFeeds = XmlConvert.ToTimeSpan(DefaultConfiguration.DEFAULT_PERIOD_CHECK_FEEDS);
           
            // One invalid value throws into the catch and stops the loop. Settings that come later
            // in the file are then not applied.
            try
            {
                // CodeBase gives the assembly's location as a file URI. The config file must sit
                // beside that assembly, not beside the executable.
                string filePath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                //El fichero con la información de la configuración estará en el mismo
                //directorio que el ensamblado CallaBex.AutoUpdateClient.SettingConfiguration.dll
                //El nombre del fichero debe de ser CallaBex.AutoUpdateClient.SettingConfiguration.dll.Config
                //El directorio donde esté CallaBex.AutoUpdateClient.SettingConfiguration.dll depende del test que se esté realizando
                // pero los ficheros de configuración deberían estar en el mismo directorio
                filePath += ".config";
                Uri fileNameURI = new Uri(filePath);
                string fileName = fileNameURI.LocalPath;
                // Luego obtenemos la documentación y la cargamos del documento XML
                XmlDocument xmlDoc = new XmlDocument();
                // Setting the resolver to null stops external DTDs and entities from being
                // resolved while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                XmlElement root = xmlDoc.DocumentElement;
                // Finds "setting" elements anywhere in the document.
                XmlNodeList nodes = xmlDoc.GetElementsByTagName("setting");

                foreach (XmlElement xml in nodes)
                {
                    if (xml.HasAttribute("name"))
                    {
                        XmlNodeList info = null;
                    
                        #region UpdateCheckPeriod
                        // Names match without regard to case. When a name repeats, the last
                        // readable value wins.
                        if (xml.GetAttribute("name").Equals("DefaultPeriodForCheckFeeds", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            // Exactly one "value" descendant is required. Otherwise this setting
                            // is left as it was.
                            if ((info != null) && (info.Count == 1))
                            {                              
                                // Without this setting the period keeps DEFAULT_PERIOD_CHECK_FEEDS,
                                // which is also used as the DefaultValue attribute.
                                PeriodForCheckFeeds = XmlConvert.ToTimeSpan(info[0].InnerText);
                            }
                        }
                        #endregion UpdateCheckPeriod

                        #region DefaultUpdateModeForCheckUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForCheckUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                // Accepts the numeric text that Serialize writes, such as "1", as
                                // well as member names (case sensitive). Unknown text throws,
                                // which ends the read.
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
                                // TryParse writes false to the out value on failure, so anything
                                // other than "true" or "false" in any case reads as false, not as
                                // this default.
                                bool userWarning = DefaultConfiguration.USER_WARNING;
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
        /// Guarda la configuración
        /// </summary>
        private void Serialize()
        {
            // The file is loaded again rather than rebuilt, so comments, other sections and
            // unknown settings survive the save.
            try
            {
                // The path is worked out the same way as in Deserialize, so both read and write
                // the same file.
                string filePath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                //El fichero con la información de la configuración estará en el mismo
                //directorio que el ensamblado CallaBex.AutoUpdateClient.SettingConfiguration.dll
                //El nombre del fichero debe de ser CallaBex.AutoUpdateClient.SettingConfiguration.dll.Config
                //El directorio donde esté CallaBex.AutoUpdateClient.SettingConfiguration.dll depende del test que se esté realizando
                // pero los ficheros de configuración deberían estar en el mismo directorio
                filePath += ".config";
                Uri fileNameURI = new Uri(filePath);
                string fileName = fileNameURI.LocalPath;
                // Luego obtenemos la documentación y la cargamos del documento XML
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                XmlElement root = xmlDoc.DocumentElement;
                XmlNodeList nodes = xmlDoc.GetElementsByTagName("setting");

                foreach (XmlElement xml in nodes)
                {
                    if (xml.HasAttribute("name"))
                    {
                        XmlNodeList info = null;

                        #region UpdateCheckPeriod
                        if (xml.GetAttribute("name").Equals("DefaultPeriodForCheckFeeds", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                // Writes an ISO 8601 duration that XmlConvert.ToTimeSpan can read
                                // back, for example "PT3H".
                                info[0].InnerText = XmlConvert.ToString(this.PeriodForCheckFeeds);
                            }
                        }
                        #endregion UpdateCheckPeriod

                        #region DefaultUpdateModeForCheckUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForCheckUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                // Enums are written as their numbers, for example "1". Enum.Parse
                                // reads numeric text, so the round trip holds even if member names
                                // change, as long as the numbers stay the same.
                                info[0].InnerText = ((int)this.UpdateModeForCheckUpdates).ToString();
                            }
                        }
                        #endregion DefaultUpdateModeForCheckUpdates

                        #region DefaultUpdateModeForDownloadUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForDownloadUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                info[0].InnerText = ((int)this.UpdateModeForDownloadUpdates).ToString();
                            }
                        }

                        #endregion DefaultUpdateModeForDownloadUpdates

                        #region DefaultUpdateModeForInstallUpdates
                        if (xml.GetAttribute("name").Equals("DefaultUpdateModeForInstallUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                info[0].InnerText = ((int)this.UpdateModeForInstallUpdates).ToString();
                            }
                        }
                        #endregion DefaultUpdateModeForInstallUpdates

                        #region DefaultAtTimeOfDayForCheckUpdates
                        if (xml.GetAttribute("name").Equals("DefaultAtTimeOfDayForCheckUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                info[0].InnerText = ((int)this.AtTimeOfDayForCheckUpdates).ToString();
                            }
                        }
                        #endregion DefaultAtTimeOfDayForCheckUpdates

                        #region DefaultAtTimeOfDayForDownloadUpdates
                        if (xml.GetAttribute("name").Equals("DefaultAtTimeOfDayForDownloadUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                info[0].InnerText = ((int)this.AtTimeOfDayForDownloadUpdates).ToString();
                            }
                        }
                        #endregion DefaultAtTimeOfDayForDownloadUpdates

                        #region DefaultAtTimeOfDayForInstallUpdates
                        if (xml.GetAttribute("name").Equals("DefaultAtTimeOfDayForInstallUpdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                info[0].InnerText = ((int)this.AtTimeOfDayForInstallUpdates).ToString();
                            }
                        }
                        #endregion DefaultAtTimeOfDayForInstallUpdates

                        #region DefaultUserWarning
                        if (xml.GetAttribute("name").Equals("DefaultUserWarning", StringComparison.InvariantCultureIgnoreCase))
                        {
                            info = xml.GetElementsByTagName("value");

                            if ((info != null) && (info.Count == 1))
                            {
                                // bool.ToString gives "True" or "False", which Boolean.TryParse
                                // reads back.
                                info[0].InnerText = this.UserWarning.ToString();
                            }
                        }
                        #endregion DefaultUserWarning
                    }
                }

                // The whole document is written back in place. If the file is read-only or locked,
                // the error is swallowed and the change is silently lost.
                xmlDoc.Save(fileName);
            }
            catch { }
        }

        /// <summary>
        /// Compara las dos instanicas del asistente de la configuración
        /// </summary>
        /// <param name="other">valores</param>
        /// <returns>es idéntica</returns>
        public bool Equals(DefaultConfiguration other)
        {
            // A null other gives false.
            bool result = false;

            if (other != null)
            {
                // Culture is a constant and is not compared. GetHashCode and Equals(object) are
                // not overridden.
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
            // A shallow copy is enough, since every field is a value type.
            return this.MemberwiseClone();
        }

        #endregion Methods
    }
}
