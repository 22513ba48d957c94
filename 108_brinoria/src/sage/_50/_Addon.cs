/*
 * Holds one addon's catalogue data (identity, texts, versions, trial window, flags) together with
 * the connection settings used to reach its files. Connection settings live in an AddonConfigDTO
 * that the class creates itself, and SetConfigDTO copies values into it field by field. The older
 * FTP members are marked obsolete as errors, so any code that references them fails to compile.
 */
using brinoria.interficies;

using sage._50.Clases;

namespace sage._50
{

    public class _Addon
    {

        /// <summary>
        /// Created up front so SetConfigDTO can write into it without a null check. If a caller
        /// assigns null through _configDTO, the next SetConfigDTO call throws on its first
        /// assignment.
        /// </summary>
        private AddonConfigDTO _oconfigDTO = new AddonConfigDTO();
        /// <summary>
        /// Obsolete with the error flag set, so a reference from any member not itself marked
        /// obsolete is a compile error rather than a warning.
        /// </summary>
        [System.Obsolete("Este campo está obsoleto, se recomienda utilizar directamente el objeto oConnection para cargar los datos",true)]
        private _AddonFTP _oFtp = new _AddonFTP();
        public string id
        { get; set; }
        public string bd
        { get; set; }
        public string nombre
        { get; set; }
        public string libreria
        { get; set; }
        public string clase
        { get; set; }
        public string visible
        { get; set; }
        public string url
        { get; set; }
        public string descrip
        { get; set; }
        public string versiomin
        { get; set; }
        public int tipo
        { get; set; }
        public bool activo
        { get; set; }
        public bool instalado
        { get; set; }
        public string observa
        { get; set; }
        /// <summary>
        /// Returns the instance itself, so changes made later by SetConfigDTO are visible to anyone
        /// already holding this reference.
        /// </summary>
        public AddonConfigDTO _configDTO
        {
            get { return _oconfigDTO; }
            set { _oconfigDTO = value; }
        }
        [System.Obsolete("Este campo está obsoleto, se recomienda utilizar directamente el objeto oConnection para cargar los datos",true)]
        public _AddonFTP _Ftp
        {
            get { return _oFtp; }
            set { _oFtp = value; }

        }

        public string fichero
        { get; set; }
        public string versiones
        { get; set; }
        public int orden
        { get; set; }
        public int destacado
        { get; set; }
        public string logo
        { get; set; }
        public string ayudaaddon
        { get; set; }
        public string masinformacion
        { get; set; }
        public string palabras
        { get; set; }
        public int trybuy_numdias
        { get; set; }
        public string trybuy_fechamin
        { get; set; }
        public string trybuy_fechamax
        { get; set; }
        public string nombreisv
        { get; set; }
        public string urlmasinfo
        { get; set; }
        public int disabled
        { get; set; }

        public int disponible
        { get; set; }

        public int solucion
        { get; set; }

        public int asesor
        { get; set; }

        public string articulo
        { get; set; }

        public int obligatorio
        { get; set; }

        public string Ftp { get; set; }

        public string mensaje { get; set; }

        public IModulo oModulo { get; set; }

        /// <summary>
        /// Returns false and leaves the current settings untouched when the source is null.
        /// Otherwise it overwrites every field of the existing instance rather than replacing the
        /// reference, and returns true.
        /// </summary>
        internal bool SetConfigDTO(AddonConfigDTO oConnectionConf)
        {
            if (oConnectionConf == null) return false;
            // A non-empty _Url takes precedence over both environment URLs. For example, _Url "h"
            // with _UrlPRO "p" gives "h" for both PRO and PRE. With _Url empty, PRO and PRE keep
            // the source's own values.
            _configDTO._UrlPRO = !string.IsNullOrEmpty(oConnectionConf._Url) ? oConnectionConf._Url : oConnectionConf._UrlPRO;
            _configDTO._UrlPRE = !string.IsNullOrEmpty(oConnectionConf._Url) ? oConnectionConf._Url : oConnectionConf._UrlPRE;
            // _Url is still copied as-is, including an empty value, after it has been used to
            // choose the two URLs above.
            _configDTO._Url = oConnectionConf._Url;
            _configDTO._User = oConnectionConf._User;
            _configDTO._Password = oConnectionConf._Password;
            _configDTO._Carpeta = oConnectionConf._Carpeta;
            _configDTO._SecurePro = oConnectionConf._SecurePro;
            _configDTO._PuertoPro = oConnectionConf._PuertoPro;
            _configDTO._UserPRE = oConnectionConf._UserPRE;
            _configDTO._PasswordPRE = oConnectionConf._PasswordPRE;
            _configDTO._CarpetaPRE = oConnectionConf._CarpetaPRE;
            _configDTO._SecurePre = oConnectionConf._SecurePre;
            _configDTO._PuertoPre = oConnectionConf._PuertoPre;
            _configDTO._ClientId = oConnectionConf._ClientId;
            _configDTO._ClientSecret = oConnectionConf._ClientSecret;
            _configDTO._ContainerName = oConnectionConf._ContainerName;
            _configDTO._InitialPath = oConnectionConf._InitialPath;
            _configDTO._TenantId = oConnectionConf._TenantId;
            return true;
        }
        /// <summary>
        /// Obsolete as an error. It copies only the twelve FTP fields into _Ftp and does not touch
        /// _configDTO.
        /// </summary>
        [System.Obsolete("Este método está obsoleto, se recomienda usar CargarDatosConnection",true)]
        public bool _CargarDatosFTP(_AddonFTP loAddonFtp)
        {
            // A null source returns false without changing _Ftp.
            if (loAddonFtp == null) return false;
            _Ftp._UrlPRO = loAddonFtp._UrlPRO;
            _Ftp._User = loAddonFtp._User;
            _Ftp._Password = loAddonFtp._Password;
            _Ftp._Carpeta = loAddonFtp._Carpeta;
            _Ftp._SecurePro = loAddonFtp._SecurePro;
            _Ftp._PuertoPro = loAddonFtp._PuertoPro;
            _Ftp._UrlPRE = loAddonFtp._UrlPRE;
            _Ftp._UserPRE = loAddonFtp._UserPRE;
            _Ftp._PasswordPRE = loAddonFtp._PasswordPRE;
            _Ftp._CarpetaPRE = loAddonFtp._CarpetaPRE;
            _Ftp._SecurePre = loAddonFtp._SecurePre;
            _Ftp._PuertoPre = loAddonFtp._PuertoPre;
            return true;
        }
    }

}
