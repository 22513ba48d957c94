/*
 * Holds the update settings for one entity and turns them into Spanish text for display. The
 * settings cover identifiers, installed and available versions, the last check time, the
 * feed-check period, and the mode and hour for checking, downloading and installing updates. The
 * feed period is held as a TimeSpan but serialized as an XML duration string through
 * PeriodCheckFeeds, whose setter parses straight back into the TimeSpan. Every hour shown passes
 * through AtTimeOfDayToString, and LocationToString relies on IsValidPath to decide whether to cut
 * the key file text down to its directory. Clone rebuilds a copy through the full constructor,
 * while EqualsForChanges and EqualsForCheck compare two instances over chosen fields.
 */
using CallaBex.AutoUpdateClient.Enums.Configuration;
using USE = CallaBex.AutoUpdateClient.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;


namespace CallaBex.AutoUpdateClient.Configuration
{
    public class EntityConfiguration : ICloneable
    {
        #region Constantes
        private const string DEFAULT_PERIOD = "P1D";
        /// <summary>
        /// A three-hour ISO 8601 duration, the form XmlConvert reads and writes for a TimeSpan. The
        /// default constructor uses it, and so does the parameterised one when it is given a zero
        /// period.
        /// </summary>
        private const string DEFAULT_PERIOD_CHECK_FEEDS = "PT3H";
        #endregion

        #region Propiedades

        /// <summary>
        /// Together with KeyFile, this identifies an entry when EntityConfigurationList.MyFind
        /// searches; both are compared ignoring case.
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Looked up in GetFriendlyNameByProductId only when FriendlyName is null or empty.
        /// </summary>
        public string ProductId { get; set; }

        public string FriendlyName { get; set; }

        public string Culture { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Part of an entry's identity in MyFind, and compared in EqualsForChanges, in both cases
        /// ignoring case.
        /// </summary>
        public string KeyFile { get; set; }

        public string VersionInstalled { get; set; }

        /// <summary>
        /// Only the count is read, by VersionsAvailableToString, which treats a null list the same
        /// as an empty one.
        /// </summary>
        public List<string> VersionsAvailable { get; set; }

        /// <summary>
        /// DateTime.MinValue stands for "never checked", and LastCheckToString shows it as "Nunca".
        /// </summary>
        public DateTime LastCheck { get; set; }

        /// <summary>
        /// Kept out of XML output; PeriodCheckFeeds carries the same value in serialized form.
        /// </summary>
        [XmlIgnore]
        public TimeSpan PeriodForCheckFeeds { get; set; }

        /// <summary>
        /// Hidden from designers and code completion, this property lets XmlSerializer store the
        /// period as text. DefaultValue lets XmlSerializer leave the element out when the text
        /// equals PT3H.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(DEFAULT_PERIOD_CHECK_FEEDS)]
        public string PeriodCheckFeeds
        {
            // Three hours becomes "PT3H" and one day becomes "P1D".
            get { return XmlConvert.ToString(PeriodForCheckFeeds); }
            // Text that is not a valid XML duration throws here, so a malformed element fails
            // deserialization instead of keeping the default.
            set { PeriodForCheckFeeds = XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// Of the modes, only MANUAL and AUTOMATIC produce text in UpdateModeToString; any other
        /// mode shows as an empty string.
        /// </summary>
        public UpdateModes UpdateModeForCheckUpdates { get; set; }

        public UpdateModes UpdateModeForDownloadUpdates { get; set; }

        public UpdateModes UpdateModeForInstallUpdates { get; set; }

        /// <summary>
        /// Turned into display text by the matching AtTimeOfDay...ToString method below.
        /// </summary>
        public USE.AtTimeOfDay AtTimeOfDayForCheckUpdates { get; set; }

        public USE.AtTimeOfDay AtTimeOfDayForDownloadUpdates { get; set; }

        public USE.AtTimeOfDay AtTimeOfDayForInstallUpdates { get; set; }

        public bool UserWarning { get; set; }

        /// <summary>
        /// The text LocationToString shows: a drive-letter path is cut to its directory, and
        /// anything else is shown whole. It takes no part in EqualsForChanges.
        /// </summary>
        public string keyFileToShow { get; set; }

        #endregion


        #region Constructores   

        /// <summary>
        /// Constructor por defecto.
        /// Si se deserializa no pasa por aquí, se inicializan las propiedades con los valores configurados.
        /// </summary>
        public EntityConfiguration()
        {
            // XmlSerializer creates instances through this public parameterless constructor before
            // assigning the elements it finds. These values therefore remain for any element
            // missing from the XML.
            EntityId                        = String.Empty;
            ProductId                       = String.Empty;
            FriendlyName                    = String.Empty;
            Culture                         = "es-ES";
            SerialNumber                    = String.Empty;
            KeyFile                         = String.Empty;
            VersionInstalled                = String.Empty;
            VersionsAvailable               = new List<string>();
            // MinValue is the value LastCheckToString reports as "Nunca".
            LastCheck                       = DateTime.MinValue;
            // Assigned through the string setter, so PeriodForCheckFeeds starts at three hours.
            PeriodCheckFeeds                = DEFAULT_PERIOD_CHECK_FEEDS;
            UpdateModeForCheckUpdates       = UpdateModes.MANUAL;
            UpdateModeForDownloadUpdates    = UpdateModes.MANUAL;
            UpdateModeForInstallUpdates     = UpdateModes.MANUAL;
            AtTimeOfDayForCheckUpdates      = USE.AtTimeOfDay.AT14;
            AtTimeOfDayForDownloadUpdates   = USE.AtTimeOfDay.AT18;
            AtTimeOfDayForInstallUpdates    = USE.AtTimeOfDay.AT22;
            UserWarning                     = true;
            keyFileToShow                   = String.Empty;
        }


        /// <summary>
        /// Constructor alternativo con parámetros.
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="productId"></param>
        /// <param name="friendlyName"></param>
        /// <param name="culture"></param>
        /// <param name="serialNumber"></param>
        /// <param name="keyFile"></param>
        /// <param name="versionInstalled"></param>
        /// <param name="versionsAvailable"></param>
        /// <param name="lastCheck"></param>
        /// <param name="periodCheckFeeds"></param>
        /// <param name="updateModeForCheckUpdates"></param>
        /// <param name="updateModeForDownloadUpdates"></param>
        /// <param name="updateModeForInstallUpdates"></param>
        /// <param name="atTimeOfDayForCheckUpdates"></param>
        /// <param name="atTimeOfDayForDownloadUpdates"></param>
        /// <param name="atTimeOfDayForInstallUpdates"></param>
        /// <param name="userWarning"></param>
        public EntityConfiguration(string entityId, string productId, string friendlyName, string culture, string serialNumber, string keyFile,
                                    string versionInstalled, List<string> versionsAvailable, string lastCheck, TimeSpan periodCheckFeeds,
                                    UpdateModes updateModeForCheckUpdates, UpdateModes updateModeForDownloadUpdates, UpdateModes updateModeForInstallUpdates,
                                    USE.AtTimeOfDay atTimeOfDayForCheckUpdates, USE.AtTimeOfDay atTimeOfDayForDownloadUpdates, USE.AtTimeOfDay atTimeOfDayForInstallUpdates,
                                    bool userWarning, string keyFileToShow = "")
        {
            // Strings are stored as passed. A null EntityId, ProductId, Culture or KeyFile makes
            // EqualsForChanges throw when it is called on this instance.
            EntityId                        = entityId;
            ProductId                       = productId;
            FriendlyName                    = friendlyName;
            Culture                         = culture;
            SerialNumber                    = serialNumber;
            KeyFile                         = keyFile;
            VersionInstalled                = versionInstalled;
            // The list is stored by reference, so this instance shares it with the caller. Because
            // Clone comes through here too, a clone shares its source's list.
            VersionsAvailable               = versionsAvailable;
            // Parsing follows the current culture. Text that fails to parse leaves dt at
            // DateTime.MinValue, which LastCheckToString then shows as "Nunca".
            DateTime.TryParse(lastCheck, out DateTime dt);
            LastCheck = dt;
            
            // A zero period sets PeriodForCheckFeeds to the three-hour default instead of storing
            // zero.
            if (periodCheckFeeds != TimeSpan.Zero)
                PeriodForCheckFeeds = periodCheckFeeds;
            else
                PeriodCheckFeeds = DEFAULT_PERIOD_CHECK_FEEDS;

            // Writes the period out as duration text and lets the setter parse it back. The stored
            // period is therefore what survives that text form.
            PeriodCheckFeeds                = XmlConvert.ToString(PeriodForCheckFeeds);
            UpdateModeForCheckUpdates       = updateModeForCheckUpdates;
            UpdateModeForDownloadUpdates    = updateModeForDownloadUpdates;
            UpdateModeForInstallUpdates     = updateModeForInstallUpdates;
            AtTimeOfDayForCheckUpdates      = atTimeOfDayForCheckUpdates;
            AtTimeOfDayForDownloadUpdates   = atTimeOfDayForDownloadUpdates;
            AtTimeOfDayForInstallUpdates    = atTimeOfDayForInstallUpdates;
            UserWarning                     = userWarning;
            this.keyFileToShow              = keyFileToShow;
        }                        
        #endregion


        #region Métodos
        /// <summary>
        /// Devuelve el FriendlyName si esta informada, si esta vacia explora el productId para obtener el nombre amigable.
        /// </summary>
        /// <returns></returns>
        public string GetFriendlyName()
        {
            string name = String.Empty;
            // A null FriendlyName and an empty one both fall back to the lookup table by
            // ProductId.
            if (!string.IsNullOrEmpty(this.FriendlyName))
            {
                name = this.FriendlyName;
            }
            else
            {
                name = GetFriendlyNameByProductId(this.ProductId);
            }
            
            return name;
        }

        
        /// <summary>
        /// Devuelve el nombre legible de un producto según su productId (ProgId)
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static string GetFriendlyNameByProductId(string productId)
        {
            // Trimming and lower-casing make the match ignore case and surrounding spaces: "
            // CallaBex.PD.Sage50 " becomes "callabex.pd.sage50" and returns "Sage 50". A null
            // productId throws at Trim.
            productId = productId.Trim().ToLower();
            switch (productId)
            {
                case "callabex.ssb.tech.sageplus.facturaplus":
                    return "FacturaPlus";
                case "callabex.ssb.tech.sageplus.contaplus":
                    return "ContaPlus";
                case "callabex.ssb.tech.sageplus.nominaplus":
                    return "NominaPlus";
                case "callabex.acc.tech.sageplus.contaplus":
                    return "ContaPlus Asesorías";
                case "callabex.acc.tech.sageplus.nominaplus":
                    return "NominaPlus Asesorías";
                case "callabex.smb.sagemurano":
                    return "Sage Murano";
                case "callabex.acc.sagedespachos":
                    return "Sage Despachos";
                case "callabex.pd.sage200":
                    return "Sage 200c";
                case "callabex.pd.sage50":
                    return "Sage 50";
                case "callabex.pd.sagetpv":
                    return "Sage TPV";
                // Any id not listed, an empty one included, gives "Producto desconocido".
                default:
                    return "Producto desconocido";
            }
        }

        /// <summary>
        /// Convierte la lista de versiones disponibles a texto.
        /// </summary>
        /// <returns></returns>
        public string VersionsAvailableToString()
        {
            // A null list and an empty one both fall through to "Producto actualizado".
            if (VersionsAvailable != null && VersionsAvailable.Count > 0)
            {                
                // One version gives the singular text, while three give "3 actualizaciones
                // disponibles".
                return VersionsAvailable.Count == 1
                    ? "1 actualización disponible"
                    : String.Format("{0} actualizaciones disponibles", VersionsAvailable.Count);
            }
            return "Producto actualizado";
        }

        /// <summary>
        /// Especifica la ubicación del fichero key, si existe se la configuración, en otro caso se pasa solo la ruta del servidor informada.
        /// </summary>
        /// <returns></returns>
        public string LocationToString()
        {
            // A null or empty keyFileToShow shows nothing.
            if (string.IsNullOrEmpty(keyFileToShow))
                return string.Empty;
            
            // Only a path that passes IsValidPath is cut to its directory, so "C:\Keys\a.key"
            // shows "C:\Keys". A UNC path such as "\\srv\share\a.key" fails the drive-letter check
            // and is shown whole.
            if (IsValidPath(keyFileToShow))
                return Path.GetDirectoryName(keyFileToShow);

            return keyFileToShow;
        }

        /// <summary>
        /// Convierte en un texto el modo de actualización.
        /// </summary>
        /// <param name="updateMode"></param>
        /// <returns></returns>
        public string UpdateModeToString(UpdateModes updateMode, USE.AtTimeOfDay timeOfDay)
        {
            if (updateMode == UpdateModes.MANUAL)
                return string.Format("Manual");
            
            // The hour is formatted without the article, so AUTOMATIC with AT14 gives "Automático
            // (14:00)"; firstUpperCase has no effect when there is no article.
            if(updateMode == UpdateModes.AUTOMATIC)
                return string.Format("Automático ({0})", AtTimeOfDayToString(timeOfDay,true,false));

            // Reached by any mode other than MANUAL and AUTOMATIC.
            return string.Empty;
        }

        /// <summary>
        /// Convierte en un texto la hora programada para la comprobación de actualizaciones.
        /// </summary>
        /// <returns></returns>
        public string AtTimeOfDayForCheckUpdatesToString()
        {
            // Uses the defaults, with article and capital letter, so AT14 gives "A las 14:00".
            return AtTimeOfDayToString(this.AtTimeOfDayForCheckUpdates);
        }

        /// <summary>
        /// Convierte en un texto la hora programada para la descarga de actualizaciones.
        /// </summary>
        /// <returns></returns>
        public string AtTimeOfDayForDownloadUpdatesToString()
        {
            return AtTimeOfDayToString(this.AtTimeOfDayForDownloadUpdates);
        }

        /// <summary>
        /// Convierte en un texto la hora programada para la instalación de actualizaciones.
        /// </summary>
        /// <returns></returns>
        public string AtTimeOfDayForInstallUpdatesToString()
        {
            return AtTimeOfDayToString(this.AtTimeOfDayForInstallUpdates);
        }

        /// <summary>
        /// Convierte el valor de userWarning a texto.
        /// </summary>
        /// <returns></returns>
        public string UserWarningToString()
        {
            if (this.UserWarning)
                return "Sí";

            return "No";
        }

        /// <summary>
        /// Convierte un valor DateTime a una frase informativa para mostrar al usuario.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="withArticle"></param>
        /// <param name="firstUpperCase"></param>
        /// <returns></returns>
        private string DateTimeToString(DateTime dt, bool withArticle = true, bool firstUpperCase = true)
        {
            string result = string.Empty;

            // Minutes and seconds are dropped: 14:45 maps to AT14, so the text reads 14:00.
            USE.AtTimeOfDay timeOfDay = ConvertToAtTimeOfDay(dt);

            return AtTimeOfDayToString(timeOfDay, withArticle, firstUpperCase);
        }

        private USE.AtTimeOfDay ConvertToAtTimeOfDay(DateTime dt)
        {
            USE.AtTimeOfDay timeOfDay = USE.AtTimeOfDay.AT00;
            // DateTime.Hour is always 0 to 23, so every hour has a case, and the AT00 starting
            // value is only kept for hour 0.
            switch (dt.Hour)
            {
                case 0:
                    timeOfDay = USE.AtTimeOfDay.AT00;
                    break;
                case 1:
                    timeOfDay = USE.AtTimeOfDay.AT01;
                    break;
                case 2:
                    timeOfDay = USE.AtTimeOfDay.AT02;
                    break;
                case 3:
                    timeOfDay = USE.AtTimeOfDay.AT03;
                    break;
                case 4:
                    timeOfDay = USE.AtTimeOfDay.AT04;
                    break;
                case 5:
                    timeOfDay = USE.AtTimeOfDay.AT05;
                    break;
                case 6:
                    timeOfDay = USE.AtTimeOfDay.AT06;
                    break;
                case 7:
                    timeOfDay = USE.AtTimeOfDay.AT07;
                    break;
                case 8:
                    timeOfDay = USE.AtTimeOfDay.AT08;
                    break;
                case 9:
                    timeOfDay = USE.AtTimeOfDay.AT09;
                    break;
                case 10:
                    timeOfDay = USE.AtTimeOfDay.AT10;
                    break;
                case 11:
                    timeOfDay = USE.AtTimeOfDay.AT11;
                    break;
                case 12:
                    timeOfDay = USE.AtTimeOfDay.AT12;
                    break;
                case 13:
                    timeOfDay = USE.AtTimeOfDay.AT13;
                    break;
                case 14:
                    timeOfDay = USE.AtTimeOfDay.AT14;
                    break;
                case 15:
                    timeOfDay = USE.AtTimeOfDay.AT15;
                    break;
                case 16:
                    timeOfDay = USE.AtTimeOfDay.AT16;
                    break;
                case 17:
                    timeOfDay = USE.AtTimeOfDay.AT17;
                    break;
                case 18:
                    timeOfDay = USE.AtTimeOfDay.AT18;
                    break;
                case 19:
                    timeOfDay = USE.AtTimeOfDay.AT19;
                    break;
                case 20:
                    timeOfDay = USE.AtTimeOfDay.AT20;
                    break;
                case 21:
                    timeOfDay = USE.AtTimeOfDay.AT21;
                    break;
                case 22:
                    timeOfDay = USE.AtTimeOfDay.AT22;
                    break;
                case 23:
                    timeOfDay = USE.AtTimeOfDay.AT23;
                    break;
            }
            return timeOfDay;
        }

        /// <summary>
        /// Convierte un valor AtTimeOfDay a una frase informativa para mostrar al usuario.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="withArticle"></param>
        /// <param name="firstUpperCase"></param>
        /// <returns></returns>
        private string AtTimeOfDayToString(USE.AtTimeOfDay value, bool withArticle = true, bool firstUpperCase = true)
        {
            string result = string.Empty;

            switch (value)
            {                
                case USE.AtTimeOfDay.AT00:
                    result = (withArticle ? "las " : "") + "0:00";
                    break;
                case USE.AtTimeOfDay.AT01:
                    // Hour 1 takes the singular article "la"; every other hour takes "las".
                    result = (withArticle ? "la " : "") + "1:00";
                    break;
                case USE.AtTimeOfDay.AT02:
                    result = (withArticle ? "las " : "") + "2:00";
                    break;
                case USE.AtTimeOfDay.AT03:
                    result = (withArticle ? "las " : "") + "3:00";
                    break;
                case USE.AtTimeOfDay.AT04:
                    result = (withArticle ? "las " : "") + "4:00";
                    break;
                case USE.AtTimeOfDay.AT05:
                    result = (withArticle ? "las " : "") + "5:00";
                    break;
                case USE.AtTimeOfDay.AT06:
                    result = (withArticle ? "las " : "") + "6:00";
                    break;
                case USE.AtTimeOfDay.AT07:
                    result = (withArticle ? "las " : "") + "7:00";
                    break;
                case USE.AtTimeOfDay.AT08:
                    result = (withArticle ? "las " : "") + "8:00";
                    break;
                case USE.AtTimeOfDay.AT09:
                    result = (withArticle ? "las " : "") + "9:00";
                    break;
                case USE.AtTimeOfDay.AT10:
                    result = (withArticle ? "las " : "") + "10:00";
                    break;
                case USE.AtTimeOfDay.AT11:
                    result = (withArticle ? "las " : "") + "11:00";
                    break;
                case USE.AtTimeOfDay.AT12:
                    result = (withArticle ? "las " : "") + "12:00";
                    break;
                case USE.AtTimeOfDay.AT13:
                    result = (withArticle ? "las " : "") + "13:00";
                    break;
                case USE.AtTimeOfDay.AT14:
                    result = (withArticle ? "las " : "") + "14:00";
                    break;
                case USE.AtTimeOfDay.AT15:
                    result = (withArticle ? "las " : "") + "15:00";
                    break;
                case USE.AtTimeOfDay.AT16:
                    result = (withArticle ? "las " : "") + "16:00";
                    break;
                case USE.AtTimeOfDay.AT17:
                    result = (withArticle ? "las " : "") + "17:00";
                    break;
                case USE.AtTimeOfDay.AT18:
                    result = (withArticle ? "las " : "") + "18:00";
                    break;
                case USE.AtTimeOfDay.AT19:
                    result = (withArticle ? "las " : "") + "19:00";
                    break;
                case USE.AtTimeOfDay.AT20:
                    result = (withArticle ? "las " : "") + "20:00";
                    break;
                case USE.AtTimeOfDay.AT21:
                    result = (withArticle ? "las " : "") + "21:00";
                    break;
                case USE.AtTimeOfDay.AT22:
                    result = (withArticle ? "las " : "") + "22:00";
                    break;
                case USE.AtTimeOfDay.AT23:
                    result = (withArticle ? "las " : "") + "23:00";
                    break;
                // A value outside AT00 to AT23 returns an empty string at once, with no prefix
                // added.
                default:
                    return string.Empty;
            }

            // After the switch, result is never empty, so only withArticle decides. The
            // preposition goes in front, giving "A las 14:00", or "a la 1:00" when firstUpperCase
            // is false.
            if (!string.IsNullOrEmpty(result) & withArticle)
                result = (firstUpperCase ? "A " : "a ") + result;

            return result;
        }

        /// <summary>
        /// Convierte un valor LastCheck a una frase informativa para mostrar al usuario.
        /// </summary>
        /// <returns></returns>
        public string LastCheckToString()
        {
            // The checks run from the most recent day back: today, then yesterday, then MinValue
            // for never, then any other date, future ones included. Times use the current
            // culture's short format. For example, a LastCheck one day before today gives "Ayer, a
            // las " followed by its short time.
            if (this.LastCheck.Date == DateTime.Today)
                return "Hoy, a las " + this.LastCheck.ToShortTimeString();

            if (this.LastCheck.Date == DateTime.Today.AddDays(-1))
                return "Ayer, a las " + this.LastCheck.ToShortTimeString();

            // MinValue's date falls in year 1, so it can never match either of the two checks
            // above.
            if (this.LastCheck == DateTime.MinValue)
                return "Nunca";

            // Used for any other date; the date and time follow the current culture's short
            // formats.
            return string.Format("El {0}, a las {1}", this.LastCheck.ToShortDateString(), this.LastCheck.ToShortTimeString());
        }

        #endregion


        #region Miembros de ICloneable

        /// <summary>
        /// Builds the copy through the parameterised constructor, so its rules apply. LastCheck
        /// goes through ToString and TryParse and keeps only what the culture's general format
        /// writes, down to seconds. A zero period comes back as three hours, and VersionsAvailable
        /// is the same list object as the source's.
        /// </summary>
        public object Clone()
        {
            return new EntityConfiguration(this.EntityId, this.ProductId, this.FriendlyName, this.Culture, this.SerialNumber, this.KeyFile,
                                        this.VersionInstalled, this.VersionsAvailable, this.LastCheck.ToString(), this.PeriodForCheckFeeds,
                                        this.UpdateModeForCheckUpdates, this.UpdateModeForDownloadUpdates, this.UpdateModeForInstallUpdates,
                                        this.AtTimeOfDayForCheckUpdates, this.AtTimeOfDayForDownloadUpdates, this.AtTimeOfDayForInstallUpdates,
                                        this.UserWarning, this.keyFileToShow);
        }


        /// <summary>
        /// Comprueba si la otra instancia es igual a la actual excluyendo algunas propiedades.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool EqualsForChanges(EntityConfiguration other)
        {
            bool result = false;
            // A null other gives false.
            if (other != null)
            {
                // Strings are compared ignoring case, so "ABC" and "abc" count as equal.
                // VersionInstalled, VersionsAvailable, LastCheck, the feed period and
                // keyFileToShow are not compared. Equals is called on this instance's strings, so
                // a null one here throws, while a null one in other only gives false.
                result = this.EntityId.Equals(other.EntityId, StringComparison.InvariantCultureIgnoreCase) &&
                    this.ProductId.Equals(other.ProductId, StringComparison.InvariantCultureIgnoreCase) &&
                    this.Culture.Equals(other.Culture, StringComparison.InvariantCultureIgnoreCase) &&
                    this.KeyFile.Equals(other.KeyFile, StringComparison.InvariantCultureIgnoreCase) &&
                    this.AtTimeOfDayForCheckUpdates.Equals(other.AtTimeOfDayForCheckUpdates) &&
                    this.AtTimeOfDayForDownloadUpdates.Equals(other.AtTimeOfDayForDownloadUpdates) &&
                    this.AtTimeOfDayForInstallUpdates.Equals(other.AtTimeOfDayForInstallUpdates) &&
                    this.UserWarning.Equals(other.UserWarning) &&
                    this.UpdateModeForCheckUpdates.Equals(other.UpdateModeForCheckUpdates) &&
                    this.UpdateModeForDownloadUpdates.Equals(other.UpdateModeForDownloadUpdates) &&
                    this.UpdateModeForInstallUpdates.Equals(other.UpdateModeForInstallUpdates);

                //Se ha quitado de la comprobación el FriendlyName y el SerialNumber (ya que el SN se obtiene del fichero key)
            }
            return result;
        }


        /// <summary>
        /// Comprueba si la otra instancia es igual a la actual excluyendo algunas propiedades.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool EqualsForCheck(EntityConfiguration other)
        {
            bool result = false;
            if (other != null)
            {
                // Adds exact LastCheck equality on top of EqualsForChanges. DateTime.Equals
                // compares ticks, so two times a millisecond apart count as different.
                result = this.EqualsForChanges(other) && this.LastCheck.Equals(other.LastCheck);                
            }
            return result;
        }

        #endregion

        #region Validaciones

        /// <summary>
        /// Accepts only absolute paths that start with a drive letter and contain no forbidden
        /// characters after it.
        /// </summary>
        private bool IsValidPath(string path)
        {
            try
            {
                // Matches exactly three characters, a letter, a colon and a backslash, as in
                // "C:\".
                Regex drive = new Regex(@"^[a-zA-Z]:\\$");

                //Compruebo que es una ruta con formato unidad de disco
                if (!drive.IsMatch(path.Substring(0, 3)))
                    return false;

                // What follows the first three characters must not hold an invalid path character,
                // nor : / ? * or a double quote. So "C:\Keys\a.key" passes and "C:\Keys\a?.key"
                // fails.
                string strTheseAreInvalidFileNameChars = new string(Path.GetInvalidPathChars());
                strTheseAreInvalidFileNameChars += @":/?*" + "\"";
                // Regex.Escape keeps every character literal inside the character class.
                Regex containsABadCharacter = new Regex("[" + Regex.Escape(strTheseAreInvalidFileNameChars) + "]");
                if (containsABadCharacter.IsMatch(path.Substring(3, path.Length - 3)))
                    return false;

                return true;
            }
            catch 
            {
                // A path shorter than three characters makes Substring throw, and so does null;
                // both land here and count as not valid.
                return false;
            }
        }

        #endregion
    }
}
