/*
 * Supplies configuration values from the appSettings section of the configuration file that
 * belongs to the executing assembly, exposing them through IConfig as strings. The constructor
 * opens that file once and keeps its settings collection, and each property getter looks up its
 * own key through GetValue on every read. Boolean and integer settings are parsed and rewritten in
 * a normalised form, and anything that does not parse becomes null. Consumers therefore only ever
 * see null, "true"/"false" or a plain number for those settings. Every setter throws, so an
 * instance is read-only; CopyToConfig produces a plain Config snapshot that can be changed.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CallaBex.FaceB2B.Interfaces;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Clase que representa un objeto de configuración para el uso del servicio de envio de facturas.
    /// </summary>
    public class ConfigFile : IConfig
    {
        #region Campos de uso interno

        /// <summary>
        /// Holds the appSettings entries of the opened file; when it is null, GetValue returns null
        /// for every key.
        /// </summary>
        private readonly KeyValueConfigurationCollection _keys;
        private readonly ConfigUnionBuilder _ConfigUnionBuilder;

        #endregion

        #region Constructor

        /// <summary>
        /// Contructor vacio de la clase.
        /// </summary>
        public ConfigFile()
        {
            // OpenExeConfiguration with a path opens that path plus the usual .config suffix, so
            // this reads the file next to the executing assembly rather than necessarily the host
            // process's file.
            var confFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);

            _keys = confFile.AppSettings.Settings;
            // Kept for CopyToConfig, which merges a fresh ConfigFile with an empty Config.
            _ConfigUnionBuilder = new ConfigUnionBuilder();
        }

        #endregion

        #region IConfig

        ///<summary>
        /// Url de acceso al servicio.
        ///</summary> 
        public string Endpoint
        {
            // Returned exactly as written in the file, or null when the key is missing.
            get { return GetValue("Endpoint"); }
            // Assignment is never supported, and every setter in this class throws the same way.
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Indica si se utiliza proxy para el envio de facturas.
        ///</summary>
        public string UseProxy
        {
            get
            {
                bool oBoolean;
                // bool.TryParse accepts any casing of true and false. For example, "TRUE" becomes
                // "true", while "1", "yes" or a missing key becomes null.
                bool hasValue = bool.TryParse(GetValue("UseProxy"), out oBoolean);
                return hasValue ? (oBoolean ? "true" : "false") : null;
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Dirección del proxy.
        ///</summary>
        public string ProxyAddress
        {
            get
            {
                return GetValue("ProxyAddress");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Puerto del proxy.
        ///</summary>
        public string ProxyPort
        {
            get
            {
                int oInt32;
                // Non-numeric or out-of-range ports become null. A valid port is reformatted with
                // the invariant culture, so "08080" comes back as "8080".
                bool hasValue = Int32.TryParse(GetValue("ProxyPort"), out oInt32);
                return hasValue ? oInt32.ToString(CultureInfo.InvariantCulture) : null;
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        /// Indica si se tienen que utilizar la credenciales por defecto en el proxy o no.
        /// Si es True, ignora credenciales personalizadas.
        /// Si es False o null, buscar credenciales personalizadas.
        ///</summary> 
        public string ProxyDefaultCredentials
        {
            get
            {
                bool oBoolean;
                // Uses the same normalisation as UseProxy. Services reads null here as not using
                // default proxy credentials, which leads to Basic proxy authentication.
                bool hasValue = bool.TryParse(GetValue("ProxyDefaultCredentials"), out oBoolean);
                return hasValue ? (oBoolean ? "true" : "false") : null;
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        /// Nombre de usuario del proxy. Si se ignoran credenciales por defecto este será obligatorio.
        ///</summary> 
        public string ProxyUserName
        {
            get
            {
                return GetValue("ProxyUserName");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        /// Contraseña del proxy. Si se ignoran credenciales por defecto este será obligatorio.
        ///</summary> 
        public string ProxyPassword
        {
            get
            {
                // Passed through without parsing; Services copies it into the client credential
                // when default proxy credentials are off.
                return GetValue("ProxyPassword");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Indica la acción que se realiza sobre información adicional
        ///No se incluye
        ///Se incluye siempre
        ///Se incluye si se produce un Error
        ///</summary>
        public string TraceAdditionalInfo
        {
            get
            {
                return GetValue("TraceAdditionalInfo");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Nombre completo del fichero de configuración.
        ///</summary>
        public string TraceConfigFile
        {
            get
            {
                return GetValue("TraceConfigFile");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Nombre completo del fichero donde se guardan las trazas.
        ///</summary>
        public string TraceFile
        {
            get
            {
                return GetValue("TraceFile");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Texto que va entre el fecha de las trazas y el contenido de la traza. Por defecto incluye el carácter de separación de campos CSV ";"
        ///</summary>
        public string TraceHeaderSeparator
        {
            get
            {
                return GetValue("TraceHeaderSeparator");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Número máximo de ficheros que se mantienen archivados junto al principal una vez que se produce un ROLL
        ///Cuando se produce un ROLL el fichero de trazas queda vacio. El anterior es renombrado y movido a la carpeta de archivo. 
        ///Si existen más ficheros que el número máximo que se ha definido se eliminan.
        ///</summary>
        public string TraceMaxArchivedFiles
        {
            get
            {
                // Returned as text; Services converts it to an integer and treats a missing or
                // non-numeric value as 0.
                return GetValue("TraceMaxArchivedFiles");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Modo de trazas:
        ///No trazar
        ///Trazar errores
        ///Trazar todo
        ///</summary>
        public string TraceMode
        {
            get
            {
                return GetValue("TraceMode");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Patrón de fecha y hora que se añaden al principio de cada línea. Por defecto incluye yyyy-MM-dd HH:mm:ss.fff que define una fecha en formato AAAA-MM-DD HH:MM:SS.XXX donde XXX son milisegundos.
        ///</summary>
        public string TracePatternDateTime
        {
            get
            {
                return GetValue("TracePatternDateTime");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Tamaño máximo en Kilobytes del fichero de trazas. Al sobrepasar este tamaño se produce un ROLL del fichero de trazas.
        ///</summary>
        public string TraceRollSizeKB
        {
            get
            {
                // Converted later by the same rule, so an invalid size arrives at the tracer as 0.
                return GetValue("TraceRollSizeKB");
            }
            set { throw new NullReferenceException(); }
        }

        ///<summary>
        ///Indica si a la hora de buscar los certificados sólo busca entre los certificados válidos.
        ///Si esta nulo, se asume como True.
        ///</summary>
        public string FindCertificationOnlyValid 
        {
            get
            {
                bool oBoolean;
                // Normalised like UseProxy. A missing or unparsable value gives null, which
                // Services then treats as true.
                bool hasValue = bool.TryParse(GetValue("FindCertificationOnlyValid"), out oBoolean);
                return hasValue ? (oBoolean ? "true" : "false") : null;
            }
            set { throw new NullReferenceException(); }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Copia el objeto de configuración del fichero App.config de entre los accesibles.
        /// </summary>
        public IConfig CopyToConfig()
        {
            // Builds a fresh ConfigFile, which rereads the file, and merges it with an empty
            // Config. The empty side contributes only nulls, so the result is a settable Config
            // carrying the file's normalised values.
            return _ConfigUnionBuilder.UnionConfigs(new ConfigFile(), new Config());
        }

        ///<summary>
        ///Recoge el valor de la clave indicada.
        ///</summary>
        private string GetValue(string keyName)
        {
            // Returns null rather than throwing when the collection is absent or no stored key
            // equals the requested name ignoring case. Every caller passes a fixed key literal.
            if (_keys != null &&
                _keys.AllKeys.Any(x => x.ToLowerInvariant().Equals(keyName.ToLowerInvariant(), StringComparison.OrdinalIgnoreCase)))
            {
                return _keys[keyName].Value;
            }
            return null;
        }

        #endregion
    }
}
