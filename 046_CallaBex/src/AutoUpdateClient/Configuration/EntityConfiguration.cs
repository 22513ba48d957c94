/*
 * Holds one entity's update settings and turns them into Spanish display texts. The stored values
 * are identity, license file, installed and available versions, last check time, feed check
 * period, and a manual or automatic mode plus an hour of the day for each of checking, downloading
 * and installing. Both constructors set every property: the parameterless one from defaults, the
 * other from arguments, and Clone rebuilds through that second one. The hour texts chain
 * ConvertToAtTimeOfDay into AtTimeOfDayToString. EqualsForChanges compares a subset of the fields,
 * and EqualsForCheck adds LastCheck to it. The check period lives in one TimeSpan and is exposed
 * twice, directly and as an XML duration string.
 */
using System;
using System.Collections.Generic;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using System.Xml;

namespace CallaBex.AutoUpdateClient.Configuration
{
    using IO = System.IO;
    using XmlConvert = System.Xml.XmlConvert;
    using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;
    using System.Text.RegularExpressions;

    public class EntityConfiguration : ICloneable
    {

        #region Members

        // 1 day
        private const string DEFAULT_PERIOD = "P1D";

        // 3 hours
        private const string DEFAULT_PERIOD_CHECK_FEEDS = "PT3H";

        #endregion

        #region Properties

        // identity

        public string EntityId { get; set; }

        public string ProductId { get; set; }

        public string FriendlyName { get; set; }

        /// <summary>
        /// Defaults to "es-ES"; EqualsForChanges compares it ignoring case.
        /// </summary>
        public string Culture { get; set; }

        // license information

        public string SerialNumber { get; set; }

        /// <summary>
        /// Compared ignoring case in EqualsForChanges; LocationToString reads keyFileToShow, not
        /// this value.
        /// </summary>
        public string KeyFile { get; set; }

        // versions

        public string VersionInstalled { get; set; }

        /// <summary>
        /// Its count drives VersionsAvailableToString, where null counts as empty. The full
        /// constructor stores the passed list itself, so a clone and its original hold the same
        /// list instance.
        /// </summary>
        public List<string> VersionsAvailable { get; set; }

        // check updates

        public DateTime LastCheck { get; set; }

        /// <summary>
        /// Left out of XML serialization; the same TimeSpan is written and read through the
        /// PeriodCheckFeeds string instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan PeriodForCheckFeeds { get; set; }

        /// <summary>
        /// Hidden from designers and editors; serializers see the period in XML duration form, so
        /// three hours is "PT3H". XmlSerializer leaves out a value equal to the DefaultValue given
        /// here.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DefaultValue("PT3H")]
        public string PeriodCheckFeeds
        {
            get { return XmlConvert.ToString(PeriodForCheckFeeds); }
            // XmlConvert.ToTimeSpan throws FormatException for text that is not a valid duration,
            // so a malformed value fails on assignment instead of falling back to the default.
            set { PeriodForCheckFeeds = XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// Comprueba actualizaciones.
        /// </summary>
        public UpdateModes UpdateModeForCheckUpdates { get; set; }

        /// <summary>
        /// Descarga actualizaciones.
        /// </summary>
        public UpdateModes UpdateModeForDownloadUpdates { get; set; }

        /// <summary>
        /// Descarga e instala actualizaciones.
        /// </summary>
        public UpdateModes UpdateModeForInstallUpdates { get; set; }

        /// <summary>
        /// Cuando comprueba actualizaciones.
        /// </summary>
        public AtTimeOfDay AtTimeOfDayForCheckUpdates { get; set; }

        /// <summary>
        /// Cuando descarga actualizaciones.
        /// </summary>
        public AtTimeOfDay AtTimeOfDayForDownloadUpdates { get; set; }

        /// <summary>
        /// Cuando descarga e instala actualizaciones.
        /// </summary>
        public AtTimeOfDay AtTimeOfDayForInstallUpdates { get; set; }

        /// <summary>
        /// Mostrar mensajes de aviso durante la actualización del producto.
        /// </summary>
        public bool UserWarning { get; set; }

        /// <summary>
        /// Source of LocationToString; it is carried by Clone but not compared by EqualsForChanges
        /// or EqualsForCheck.
        /// </summary>
        public string keyFileToShow { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves no property null: empty strings, an empty list, LastCheck at DateTime.MinValue
        /// (shown as "Nunca"), a three-hour period, manual modes, and hours 14, 18 and 22 for
        /// check, download and install.
        /// </summary>
        public EntityConfiguration()
        {
            EntityId = string.Empty;
            ProductId = string.Empty;
            FriendlyName = string.Empty;
            Culture = "es-ES";
            SerialNumber = string.Empty;
            KeyFile = string.Empty;
            VersionInstalled = string.Empty;
            VersionsAvailable = new List<string>();
            LastCheck = DateTime.MinValue;
            // Goes through the string setter, so the default is parsed from its XML duration form.
            PeriodCheckFeeds = DEFAULT_PERIOD_CHECK_FEEDS;
            UpdateModeForCheckUpdates = UpdateModes.Manual;
            UpdateModeForDownloadUpdates = UpdateModes.Manual;
            UpdateModeForInstallUpdates = UpdateModes.Manual;
            AtTimeOfDayForCheckUpdates = AtTimeOfDay.At_14_Oclock;
            AtTimeOfDayForDownloadUpdates = AtTimeOfDay.At_18_Oclock;
            AtTimeOfDayForInstallUpdates = AtTimeOfDay.At_22_Oclock;
            UserWarning = true;
            this.keyFileToShow = string.Empty;
        }

        /// <summary>
        /// Stores values as passed, with no null checks; EqualsForChanges needs EntityId,
        /// ProductId, Culture and KeyFile to be non-null on the instance it is called on.
        /// </summary>
        public EntityConfiguration(
            string entityId,
            string productId,
            string friendlyName,
            string culture,
            string serialNumber,
            string keyFile,
            string versionInstalled,
            List<string> versionsAvailable,
            string lastCheck,
            TimeSpan periodCheckFeeds,
            UpdateModes updateModeForCheckUpdates,
            UpdateModes updateModeForDownloadUpdates,
            UpdateModes updateModeForInstallUpdates,
            AtTimeOfDay atTimeOfDayForCheckUpdates,
            AtTimeOfDay atTimeOfDayForDownloadUpdates,
            AtTimeOfDay atTimeOfDayForInstallUpdates,
            bool userWarning,
            string keyFileToShow = "")
        {
            EntityId = entityId;
            ProductId = productId;
            FriendlyName = friendlyName;
            Culture = culture;
            SerialNumber = serialNumber;
            KeyFile = keyFile;
            VersionInstalled = versionInstalled;
            VersionsAvailable = versionsAvailable;
            DateTime dt;
            // When lastCheck is null or does not parse in the current culture, TryParse sets dt to
            // DateTime.MinValue, which LastCheckToString shows as "Nunca".
            DateTime.TryParse(lastCheck, out dt);
            LastCheck = dt;
            // A zero period sets the three-hour default instead of storing zero.
            if (periodCheckFeeds != TimeSpan.Zero)
                PeriodForCheckFeeds = periodCheckFeeds;
            else
                PeriodCheckFeeds = DEFAULT_PERIOD_CHECK_FEEDS;

            // Re-assigns the period through its XML string form; for example 90 minutes goes out
            // as "PT1H30M" and is parsed back to the same TimeSpan.
            PeriodCheckFeeds = XmlConvert.ToString(PeriodForCheckFeeds);
            UpdateModeForCheckUpdates = updateModeForCheckUpdates;
            UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
            UpdateModeForInstallUpdates = updateModeForInstallUpdates;
            AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
            AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
            AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
            UserWarning = userWarning;
            this.keyFileToShow = keyFileToShow;
        }

        #endregion Constructors

        #region FriendlyName

        /// <summary>
        /// GetFriendlyName.
        /// </summary>
        /// <returns>Nombre descriptivo del producto en función del identificador.</returns>
        public string GetFriendlyName()
        {
            string name = string.Empty;

            // A non-empty FriendlyName wins; otherwise the name is looked up from ProductId, which
            // throws if ProductId is null.
            if (!string.IsNullOrEmpty(this.FriendlyName))
                name = this.FriendlyName;
            else
                name = GetFriendlyNameByProductId(this.ProductId);

            return name;
        }

        /// <summary>
        /// GetFriendlyName.
        /// </summary>
        /// <param name="productId"></param>
        /// <returns>Nombre descriptivo del producto en función del identificador.</returns>
        public static string GetFriendlyNameByProductId(string productId)
        {
            // Trimming and lower-casing make the match ignore case and surrounding spaces, so "
            // CallaBex.PD.Sage50" maps to "Sage 50". A null productId throws here.
            productId = productId.Trim().ToLower();

            switch (productId)
            {
                // facturaplus
                case "callabex.ssb.tech.sageplus.facturaplus":
                    return "FacturaPlus";

                // contaplus
                case "callabex.ssb.tech.sageplus.contaplus":
                    return "ContaPlus";

                // nominaplus
                case "callabex.ssb.tech.sageplus.nominaplus":
                    return "NominaPlus";

                // contaplus en asesoria
                case "callabex.acc.tech.sageplus.contaplus":
                    return "ContaPlus Aseso" + (char)0x00ed + "as"; // ASESORÍAS

                // nominaplus en asesoria
                case "callabex.acc.tech.sageplus.nominaplus":
                    return "NominaPlus Aseso" + (char)0x00ed + "as"; // ASESORÍAS

                // sage murano
                case "callabex.smb.sagemurano":
                    return "Sage Murano";

                // sage despachos
                case "callabex.acc.sagedespachos":
                    return "Sage Despachos";

                // sage 200c
                case "callabex.pd.sage200":
                    return "Sage 200c";

                // sage 50
                case "callabex.pd.sage50":
                    return "Sage 50";

                // sage tpv
                case "callabex.pd.sagetpv":
                    return "Sage TPV";

                default:
                    // Every unlisted id gets this fixed text, so the lookup never returns an empty
                    // string.
                    return "Producto desconocido";
            }
        }

        #endregion FriendlyName

        #region VersionsAvailableToString

        public string VersionsAvailableToString()
        {
            // Null and an empty list both read as up to date. One entry uses the singular text,
            // and three entries give "3 actualizaciones disponibles".
            if (this.VersionsAvailable != null && this.VersionsAvailable.Count > 0)
                if (this.VersionsAvailable.Count == 1)
                    return "1 actualización disponible";
                else
                    return string.Format("{0} actualizaciones disponibles", this.VersionsAvailable.Count);
            else
                return "Producto actualizado";
        }

        #endregion VersionsAvailableToString

        #region LocationToString

        /// <summary>
        /// LocationToString.
        /// </summary>
        /// <returns></returns>
        public string LocationToString()
        {
            // Empty gives empty. A drive-rooted path such as C:\Datos\clave.key yields its
            // directory, C:\Datos. Anything IsValidPath rejects, such as a UNC path or a bare
            // name, is shown unchanged.
            if (string.IsNullOrEmpty(this.keyFileToShow))
                return string.Empty;

            // obtenemos el localizador
            if (IsValidPath(this.keyFileToShow))
                return System.IO.Path.GetDirectoryName(this.keyFileToShow);
            else
                return this.keyFileToShow;
        }


        #endregion LocationToString

        #region UpdateModeToString

        public string UpdateModeToString(UpdateModes updateMode, AtTimeOfDay timeOfDay)
        {
            // Automatic embeds the hour with article and lower-case start, so At_14_Oclock gives
            // "Automático (a las 14:00)". Any mode other than Manual and Automatic gives an empty
            // string.
            if (updateMode == UpdateModes.Manual)
                return string.Format("Manual");
            else if (updateMode == UpdateModes.Automatic)
                return string.Format("Automático ({0})", this.AtTimeOfDayToString(timeOfDay, true, false));
            else return string.Empty;
        }

        #endregion UpdateModeToString

        #region AtTimeOfDayToString

        /// <summary>
        /// These three use the default flags, so At_22_Oclock reads "A las 22:00" and At_01_Oclock
        /// reads "A la 1:00".
        /// </summary>
        public string AtTimeOfDayForCheckUpdatesToString() { return AtTimeOfDayToString(this.AtTimeOfDayForCheckUpdates); }

        public string AtTimeOfDayForDownloadUpdatesToString() { return AtTimeOfDayToString(this.AtTimeOfDayForDownloadUpdates); }

        public string AtTimeOfDayForInstallUpdatesToString() { return AtTimeOfDayToString(this.AtTimeOfDayForInstallUpdates); }

        #endregion

        #region ConvertToAtTimeOfDay

        /// <summary>
        /// ConvertToAtTimeOfDay.NOTA: se empareja con DateTimeToString
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private AtTimeOfDay ConvertToAtTimeOfDay(DateTime dt)
        {
            // DateTime.Hour is always 0 to 23, so one of the cases always overwrites this value.
            // Minutes and seconds are dropped, so 18:45 maps to At_18_Oclock.
            AtTimeOfDay value = AtTimeOfDay.At_00_Oclock;
            switch (dt.Hour)
            {
                case 0: value = AtTimeOfDay.At_00_Oclock; break;
                case 1: value = AtTimeOfDay.At_01_Oclock; break;
                case 2: value = AtTimeOfDay.At_02_Oclock; break;
                case 3: value = AtTimeOfDay.At_03_Oclock; break;
                case 4: value = AtTimeOfDay.At_04_Oclock; break;
                case 5: value = AtTimeOfDay.At_05_Oclock; break;
                case 6: value = AtTimeOfDay.At_06_Oclock; break;
                case 7: value = AtTimeOfDay.At_07_Oclock; break;
                case 8: value = AtTimeOfDay.At_08_Oclock; break;
                case 9: value = AtTimeOfDay.At_09_Oclock; break;
                case 10: value = AtTimeOfDay.At_10_Oclock; break;
                case 11: value = AtTimeOfDay.At_11_Oclock; break;
                case 12: value = AtTimeOfDay.At_12_Oclock; break;
                case 13: value = AtTimeOfDay.At_13_Oclock; break;
                case 14: value = AtTimeOfDay.At_14_Oclock; break;
                case 15: value = AtTimeOfDay.At_15_Oclock; break;
                case 16: value = AtTimeOfDay.At_16_Oclock; break;
                case 17: value = AtTimeOfDay.At_17_Oclock; break;
                case 18: value = AtTimeOfDay.At_18_Oclock; break;
                case 19: value = AtTimeOfDay.At_19_Oclock; break;
                case 20: value = AtTimeOfDay.At_20_Oclock; break;
                case 21: value = AtTimeOfDay.At_21_Oclock; break;
                case 22: value = AtTimeOfDay.At_22_Oclock; break;
                case 23: value = AtTimeOfDay.At_23_Oclock; break;
            }

            return value;
        }

        /// <summary>
        /// DateTimeToString.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string DateTimeToString(DateTime dt, bool withArticle = true, bool firstUpperCase = true)
        {
            // convertimos al valor del enumerado
            AtTimeOfDay atTimeOfDay = ConvertToAtTimeOfDay(dt);

            // obtenemos el tiempo
            return AtTimeOfDayToString(atTimeOfDay, withArticle, firstUpperCase);
        }

        #endregion ConvertToAtTimeOfDay

        #region AtTimeOfDayToString

        /// <summary>
        /// AtTimeOfDayToString.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="withArticle"></param>
        /// <returns></returns>
        private string AtTimeOfDayToString(AtTimeOfDay value, bool withArticle = true, bool firstUpperCase = true)
        {
            // Hour 1 takes the singular article "la" and every other hour "las". With withArticle
            // false only the bare time is produced, such as "14:00".
            string cad = string.Empty;
            switch (value)
            {
                case AtTimeOfDay.At_00_Oclock: cad = (withArticle ? "las " : "") + "0:00"; break;
                case AtTimeOfDay.At_01_Oclock: cad = (withArticle ? "la " : "") + "1:00"; break;
                case AtTimeOfDay.At_02_Oclock: cad = (withArticle ? "las " : "") + "2:00"; break;
                case AtTimeOfDay.At_03_Oclock: cad = (withArticle ? "las " : "") + "3:00"; break;
                case AtTimeOfDay.At_04_Oclock: cad = (withArticle ? "las " : "") + "4:00"; break;
                case AtTimeOfDay.At_05_Oclock: cad = (withArticle ? "las " : "") + "5:00"; break;
                case AtTimeOfDay.At_06_Oclock: cad = (withArticle ? "las " : "") + "6:00"; break;
                case AtTimeOfDay.At_07_Oclock: cad = (withArticle ? "las " : "") + "7:00"; break;
                case AtTimeOfDay.At_08_Oclock: cad = (withArticle ? "las " : "") + "8:00"; break;
                case AtTimeOfDay.At_09_Oclock: cad = (withArticle ? "las " : "") + "9:00"; break;
                case AtTimeOfDay.At_10_Oclock: cad = (withArticle ? "las " : "") + "10:00"; break;
                case AtTimeOfDay.At_11_Oclock: cad = (withArticle ? "las " : "") + "11:00"; break;
                case AtTimeOfDay.At_12_Oclock: cad = (withArticle ? "las " : "") + "12:00"; break;
                case AtTimeOfDay.At_13_Oclock: cad = (withArticle ? "las " : "") + "13:00"; break;
                case AtTimeOfDay.At_14_Oclock: cad = (withArticle ? "las " : "") + "14:00"; break;
                case AtTimeOfDay.At_15_Oclock: cad = (withArticle ? "las " : "") + "15:00"; break;
                case AtTimeOfDay.At_16_Oclock: cad = (withArticle ? "las " : "") + "16:00"; break;
                case AtTimeOfDay.At_17_Oclock: cad = (withArticle ? "las " : "") + "17:00"; break;
                case AtTimeOfDay.At_18_Oclock: cad = (withArticle ? "las " : "") + "18:00"; break;
                case AtTimeOfDay.At_19_Oclock: cad = (withArticle ? "las " : "") + "19:00"; break;
                case AtTimeOfDay.At_20_Oclock: cad = (withArticle ? "las " : "") + "20:00"; break;
                case AtTimeOfDay.At_21_Oclock: cad = (withArticle ? "las " : "") + "21:00"; break;
                case AtTimeOfDay.At_22_Oclock: cad = (withArticle ? "las " : "") + "22:00"; break;
                case AtTimeOfDay.At_23_Oclock: cad = (withArticle ? "las " : "") + "23:00"; break;
                // A value outside the 24 listed hours returns empty at once, skipping the prefix
                // below.
                default: return string.Empty;
            }

            // cad is never empty here, so only withArticle decides. "las 14:00" becomes "A las
            // 14:00", or "a las 14:00" when firstUpperCase is false. The single & evaluates both
            // sides but yields the same result as &&.
            if (!string.IsNullOrEmpty(cad) & withArticle)
                cad = (firstUpperCase ? "A " : "a ") + cad;

            return cad;
        }

        #endregion AtTimeOfDayToString

        #region UserWarningToString

        public string UserWarningToString()
        {
            if (this.UserWarning) return "Sí";
            else return "No";
        }
        #endregion UserWarningToString

        #region LastCheckToString

        public string LastCheckToString()
        {
            // Today and yesterday are tested before MinValue; MinValue's date is year 1, so it
            // never matches those two and still reaches "Nunca". Times and dates use the current
            // culture's short formats.
            if (LastCheck.Date == DateTime.Today)
                return "Hoy, a las " + LastCheck.ToShortTimeString();
            else if (LastCheck.Date == DateTime.Today.AddDays(-1))
                return "Ayer, a las " + LastCheck.ToShortTimeString();
            else if (LastCheck == DateTime.MinValue)
                return "Nunca";
            else
                return string.Format("El {0}, a las {1}",
                    LastCheck.ToShortDateString(),
                    LastCheck.ToShortTimeString());
        }

        #endregion LastCheckToString

        #region ICloneable Members

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // LastCheck travels as text in the current culture and is parsed back, so only what
            // DateTime.ToString() prints, down to whole seconds, survives. A zero
            // PeriodForCheckFeeds comes back as three hours, and VersionsAvailable is the same
            // list instance in both objects.
            return new EntityConfiguration(EntityId, ProductId, FriendlyName, Culture, SerialNumber, KeyFile, VersionInstalled, VersionsAvailable, LastCheck.ToString(), PeriodForCheckFeeds, UpdateModeForCheckUpdates, UpdateModeForDownloadUpdates, UpdateModeForInstallUpdates, AtTimeOfDayForCheckUpdates, AtTimeOfDayForDownloadUpdates, AtTimeOfDayForInstallUpdates, UserWarning, this.keyFileToShow);
        }

        #endregion

        #region EqualsForChanges

        /// <param name="other"></param>
        /// chequeo cuando hemos modificado algún valor
        public bool EqualsForChanges(EntityConfiguration other)
        {
            bool isEquals = false;

            if (other != null)
            {
                // A null other gives false. Strings compare ignoring case in the invariant
                // culture. FriendlyName, SerialNumber, VersionInstalled, VersionsAvailable,
                // LastCheck, the check period and keyFileToShow are not compared. A null EntityId,
                // ProductId, Culture or KeyFile on this instance throws.
                isEquals = this.EntityId.Equals(other.EntityId, StringComparison.InvariantCultureIgnoreCase) &&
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
            }

            return isEquals;
        }

        #endregion

        public bool EqualsForCheck(EntityConfiguration other)
        {
            bool isEquals = false;

            // NOTA: en este caso, no hacemos la comprobación si son distintos; ya que no hemos cambiado ninguno de los valores del xml
            if (other != null)
            {
                // Adds an exact LastCheck comparison; DateTime.Equals compares ticks and ignores
                // Kind.
                isEquals = this.EqualsForChanges(other) && this.LastCheck.Equals(other.LastCheck);
            }

            return isEquals;
        }

        #region IsValidPath

        /// <summary>
        /// Accepts only a path that starts with a drive letter, a colon and a backslash, followed
        /// by none of the platform's invalid path characters nor :, /, ?, * or a double quote.
        /// "C:\Datos\a.key" passes, while "C:/Datos" and "D:\a:b" fail. A null path or one shorter
        /// than three characters throws in Substring, and the catch turns that into false.
        /// </summary>
        private bool IsValidPath(string path)
        {
            try
            {
                Regex driveCheck = new Regex(@"^[a-zA-Z]:\\$");
                if (!driveCheck.IsMatch(path.Substring(0, 3))) return false;

                string strTheseAreInvalidFileNameChars = new string(IO.Path.GetInvalidPathChars());
                strTheseAreInvalidFileNameChars += @":/?*" + "\"";
                Regex containsABadCharacter = new Regex("[" + Regex.Escape(strTheseAreInvalidFileNameChars) + "]");
                if (containsABadCharacter.IsMatch(path.Substring(3, path.Length - 3))) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion IsValidPath
    }
}
