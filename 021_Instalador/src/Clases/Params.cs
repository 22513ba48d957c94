/*
 * Holds the installer's process-wide settings as static state that other classes read and write:
 * paths, licence data, update mode, log file names and helper objects built on first use. Setting
 * _AssemblyName decides whether the run installs or updates and which application it updates.
 * CargarDatos then derives the exercise year, the update type, the update paths and the text map
 * from that state, so it must run after the name is set. The licence helpers read the CODCOM table
 * through DB and map licence prefixes to product kinds. _CargarAssemblys hooks assembly resolution
 * so that dependencies load from the update's library folder, guided by the binding redirects in a
 * config file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Instalador.Clases
{
    public static class Params
    {
        #region Constantes

        /// <summary>
        /// The two product display names, and the rule that picks one from an environment flag.
        /// </summary>
        public static class NombresProducto
        {
            public const string Sage50 = "Sage 50";
            public const string CalleVanloud = "Sage 50 Cloud";

            /// <summary>
            /// True gives CalleVanloud and false gives Sage50. This is the same choice
            /// _ConfigurarNombreProducto makes from an alliance id.
            /// </summary>
            public static string Obtener(bool tlAzureEnvironment) => tlAzureEnvironment ? CalleVanloud : Sage50;
        }

        /// <summary>
        /// The base names below are compared as case-insensitive prefixes of _AssemblyName by
        /// CompareNameFile. That comparison decides the process type and the application type, so
        /// renaming one of them changes that detection.
        /// </summary>
        public static string _NombreActualizaExe = "ActualizarPrivolia";
        /// <summary>
        /// Derived on each read, so it follows any change to _NombreActualizaExe. It is also the
        /// file name quoted in the notification texts of _GetMessage.
        /// </summary>
        public static string _FicheroActualizaExe { get { return _NombreActualizaExe + ".exe"; } }
        public static string _NombreInstalarExe = "InstalarSage50";
        public static string _FicheroInstalarExe { get { return _NombreInstalarExe + ".exe"; } }
        public static string _NombreDTSExe = "CallaBex.Migrations.EW.S50";
        public static string _NombreSage50Exe = "sage50.exe";
        public static string _NombreSage50Zip = "sage50.zip";

        /// <summary>
        /// The Zallavia text replacements used by _ObtenerTextoActua. CargarDiccionarios replaces
        /// the whole object, so a reference kept from before a CargarDatos call goes stale.
        /// </summary>
        public static Dictionary<string, string> _dicTextos = new Dictionary<string, string>();
        /// <summary>
        /// Built on first use by _GetValueGlobal. It is null until then.
        /// </summary>
        private static Dictionary<string, object> _diccionarioGlobal = null;
        /// <summary>
        /// Maps an assembly name to its redirected newVersion, filled by GetAssemblys from the
        /// update's config file. Only the key is used, to decide whether
        /// CurrentDomain_AssemblyResolve loads that name from the library folder.
        /// </summary>
        private static Dictionary<string, string> _dicAssemblys = new Dictionary<string, string>();

        /// <summary>
        /// Reemplaza los nombres de producto en un texto.
        /// {NombreProducto} (Sage 50 / Sage 50 Cloud)
        /// </summary>
        public static string _AplicarNombreProducto(string tcTexto)
        {
            // Null and empty input come back as they are, so callers never get a null reference
            // from Replace.
            if (string.IsNullOrEmpty(tcTexto)) return tcTexto;
            // The text uses whatever _NombreProducto holds now, so _ConfigurarNombreProducto must
            // run before texts are built. Otherwise they carry the default NombresProducto.Sage50.
            return tcTexto
                .Replace("{NombreProducto}", _NombreProducto);
        }

        /// <summary>
        /// Configura el nombre del producto (Params._NombreProducto) según la empresa de alianza.
        /// </summary>
        public static void _ConfigurarNombreProducto()
        {
            // Resolves the alliance company through Functions and applies the rule in the overload
            // below.
            _ConfigurarNombreProducto(Functions.ObtenerEmpresaAlianza());
        }

        /// <summary>
        /// Aplica la regla del nombre del producto a partir de una empresa de alianza ya resuelta.
        /// </summary>
        public static void _ConfigurarNombreProducto(string tcIdEmpresa)
        {
            // The trimmed id is compared with the text of eAlianzas.Azure's numeric value, 9. So "
            // 9 " selects CalleVanloud, while null, empty or any other id selects Sage50.
            _NombreProducto = string.Equals(
                tcIdEmpresa?.Trim(),
                Convert.ToInt32(Params.eAlianzas.Azure).ToString(),
                StringComparison.OrdinalIgnoreCase)
                ? NombresProducto.CalleVanloud
                : NombresProducto.Sage50;
        }

        #endregion

        #region Public Params

        /// <summary>
        /// The numeric values are compared as text against stored alliance ids, as in
        /// _ConfigurarNombreProducto. Changing a value breaks that match.
        /// </summary>
        public enum eAlianzas
        {
            telefonica = 1,
            education = 2,
            saas = 4,
            beedigital = 5,
            Alumno = 6,
            Orange = 7,
            Vodafone = 8,
            Azure = 9,
        }

        /// <summary>
        /// Company group rows. _ComunesPripal searches this list, so it has to be loaded before
        /// that property is read.
        /// </summary>
        public static List<GrupoDetalle> _GruposDetalle;
        public static List<string> _AddonsInstalar = null;
        public static eTipoNotificaciones _Notificaciones = eTipoNotificaciones.NoAceptado;

        public static string _VariableNotificaciones = "NOTIFICACIONES";
        public static string _VariableFechaMigracion = "FechaMigracion";
        public static string _VariableViaActualizacion = "ModoActualizacion";
        public static string _VariableMIDP = "MIDP";

        public static string _UrlAyuda = "https://ayuda.example/help50c/Default.htm#CSHID={0}";
        public static string _UrlDescargasSage50 = "https://descargas.example/producto/";

        public static string _FileInterno = "install.ini";
        public static string _FileConfigIni = "config.ini";

        /// <summary>
        /// The value comes from the FTP download configuration key "[azuredatafolder]" when that
        /// key is set. Otherwise the built-in default folder is used.
        /// </summary>
        private static string _AzureSageDataFolder
        {
            get
            {
                // This is read again on every access, with no caching.
                string tcAzureSageDataFolder = Functions._GetFolderFtp("[azuredatafolder]");
                if (string.IsNullOrWhiteSpace(tcAzureSageDataFolder))
                    tcAzureSageDataFolder = _cAzureSageDataFolder;
                return tcAzureSageDataFolder;
            }
        }
        public static string _AzureSageDataFolderPath { get { return _AzureSageDataFolder; } }

        /// <summary>
        /// Resolves to the Azure data folder only for the Azure alliance when that folder is
        /// usable. Otherwise it is _Rutaservidor. A read can create the Azure folder through
        /// ValidaPath.
        /// </summary>
        public static string _RutaDatosEmpresa { get { return _GetAzureFolderLOG(_Rutaservidor); } }

        #endregion

        #region Public Parametros INSTALAR

        /// <summary>
        /// Database and exercise details for a new installation. These are plain holders, and the
        /// values they start with are the defaults a new install uses.
        /// </summary>
        public class InstalarParams
        {
            public string _BdComunes { get; set; } = "";
            public string _BdGestion { get; set; } = "";
            public string _EjerNuevo { get; set; } = "";
            public string _Sufijo { get; set; } = "";
            private DateTime? _dFechaIniEjer;
            public DateTime? _FechaIniEjer { get { return _dFechaIniEjer; } set { _dFechaIniEjer = value; } }
            private DateTime? _dFechaFinEjer;
            public DateTime? _FechaFinEjer { get { return _dFechaFinEjer; } set { _dFechaFinEjer = value; } }
            /// <summary>
            /// The company code defaults to "01" unless a caller replaces it.
            /// </summary>
            public string _Empresa { get; set; } = "01";
            private List<ClassAddon> lstAddonsBase;
            public List<ClassAddon> _AddonsBase { get { return lstAddonsBase; } set { lstAddonsBase = value; } }
            private Dictionary<string, string> dicBds = new Dictionary<string, string>();
            public Dictionary<string, string> _dicBds { get { return dicBds; } set { dicBds = value; } }
            public string _GrupoEmpresa { get; set; } = "";
            private List<string> lstComunes;
            public List<string> _ListComunes { get { return lstComunes; } set { lstComunes = value; } }
        }

        /// <summary>
        /// One shared instance that the install steps fill in and read back.
        /// </summary>
        public static InstalarParams _Instalar = new InstalarParams();

        #endregion

        #region Public Parametros AUTOMATICOS

        /// <summary>
        /// When true, CargarDatosActualizar keeps a preset _Rutainstall and _Origen instead of
        /// deriving them from the terminal configuration.
        /// </summary>
        public static bool _Automatic { get; set; } = false;
        public static string _AutomaticFile { get; set; } = "";
        /// <summary>
        /// _GetAutomaticTableValue reads settings from this table, and only from its first row.
        /// </summary>
        public static DataTable _AutomaticTable { get; set; } = null;
        public static bool _AutomaticVisible { get; set; } = true;
        public static string _UpdateModo { get; set; } = "Automatic";
        public static string _UpdateModoDownload { get; set; } = "Automatic";
        public static string _UpdateModoInstall { get; set; } = "Automatic";
        /// <summary>
        /// The scheduling times are kept as "HH:mm" text, with no parsing here.
        /// </summary>
        public static string _UpdateCheckTime { get; set; } = "02:00";
        public static string _UpdateDownloadTime { get; set; } = "03:00";
        public static string _UpdateInstallTime { get; set; } = "04:00";

        #endregion

        #region Public Parametros

        /// <summary>
        /// This initializer calls DB._GetVariable once, during static initialization of Params, and
        /// not on each read. DB has to be usable at the moment Params is first touched.
        /// </summary>
        public static string _RutaInicio { get; set; } = Convert.ToString(DB._GetVariable("wc_PathInicio"));

        /// <summary>
        /// Defaults to a server installation until a caller changes it.
        /// </summary>
        public static Functions.OpcionInstal _Modo { get; set; } = Functions.OpcionInstal.Servidor;

        /// <summary>
        /// The default install, server and terminal paths. CargarDatosActualizar overwrites them in
        /// update runs.
        /// </summary>
        public static string _Rutainstall { get; set; } = "c:\\Sage50\\";
        public static string _Rutaservidor { get; set; } = "c:\\Sage50\\Sage50Serv";
        public static string _Rutaterminal { get; set; } = "c:\\Sage50\\Sage50Term";
        public static string _Rutabackup { get; set; } = string.Empty;
        public static string _Carpetaservidor { get; set; } = "Sage50Serv";
        public static string _Carpetaterminal { get; set; } = "Sage50Term";

        public static string _Licencia { get; set; } = "";
        /// <summary>
        /// The edition key used to pick a demo licence from _dicLicencias when no licence is set.
        /// "1" to "4" are the known keys.
        /// </summary>
        public static string _Sabor { get; set; } = "1";
        /// <summary>
        /// Stays 0 until CargarDatos works out the exercise year.
        /// </summary>
        public static int _Ejercicio { get; set; } = 0;
        public static bool _EmpresaDemo { get; set; } = false;

        public static string _SqlInstancia { get; set; } = "";
        public static string _SqlPassword { get; set; } = "";

        public static string _NombreProducto { get; set; } = NombresProducto.Sage50;
        public static string _NombreProductoEw { get; set; } = "Zallavia";

        public static AllianceJson _AllianceInfo { get; set; } = null;
        public static string _AllianceJson { get; set; } = null;

        /// <summary>
        /// The setter does more than store the name. It also sets _TipoAplicacionActualizacion,
        /// _AssemblyTipo and, through that setter, _AssemblyTipoTexto.
        /// </summary>
        public static string _AssemblyName
        {
            get { return _cAssemblyName; }
            set
            {
                _cAssemblyName = value;
                // This must run before _AssemblyTipo is set on the next line, because the
                // _AssemblyTipo setter reads _TipoAplicacionActualizacion to pick its text.
                // Matching is a case-insensitive prefix test, so "CallaBex.Migrations.EW.S50.exe"
                // gives Zallavia and "ActualizarPrivolia.exe" gives Sage50.
                _TipoAplicacionActualizacion = (CompareNameFile(_NombreDTSExe, _cAssemblyName) ? TipoAplicacionActualizacion.Zallavia : TipoAplicacionActualizacion.Sage50);
                // An empty name, or one that starts with neither update executable name, gives
                // Instalar. For example, "InstalarSage50.exe" gives Instalar and
                // "actualizarprivolia.exe" gives Actualizar. A null name would reach
                // CompareNameFile on the line above before this check runs.
                _AssemblyTipo = (string.IsNullOrWhiteSpace(_cAssemblyName) || !(CompareNameFile(_NombreActualizaExe, _cAssemblyName) || CompareNameFile(_NombreDTSExe, _cAssemblyName)) ? TipoProceso.Instalar : TipoProceso.Actualizar);
            }
        }

        public static TipoProceso _AssemblyTipo
        {
            get { return _eAssemblyTipo; }
            set
            {
                _eAssemblyTipo = value;
                // The text follows the state set just before. For installation it is
                // "instalación". For update it is "actualización" when the application is Sage50
                // and "migración" when it is Zallavia.
                _AssemblyTipoTexto = (_eAssemblyTipo == TipoProceso.Instalar ? "instalación" : (_TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50 ? "actualización" : "migración"));
            }
        }

        /// <summary>
        /// Normally written only by the _AssemblyTipo setter. Setting it directly overrides that
        /// text until _AssemblyTipo is set again.
        /// </summary>
        public static string _AssemblyTipoTexto
        {
            get { return _cAssemblyTipoTexto; }
            set { _cAssemblyTipoTexto = value; }
        }

        public static string _AssemblyVersion
        {
            get { return _cAssemblyVersion; }
            set { _cAssemblyVersion = value; }
        }

        public static TipoOrigen _Origen
        {
            get { return _eOrigen; }
            set { _eOrigen = value; }
        }

        /// <summary>
        /// Starts as Diferencial. CargarDatos forces Total for Zallavia.
        /// </summary>
        public static TipoActualizacion _TipoActualizacion
        {
            get { return _eTipoActualizacion; }
            set { _eTipoActualizacion = value; }
        }

        /// <summary>
        /// Any code that reads this value must run after _AssemblyName is set, because that setter
        /// is what assigns it.
        /// </summary>
        public static TipoAplicacionActualizacion _TipoAplicacionActualizacion
        {
            get { return _eTipoAplicacionActualizacion; }
            set { _eTipoAplicacionActualizacion = value; }
        }

        public static string _versionCd
        {
            get { return _cVersionCd; }
            set { _cVersionCd = value; }
        }

        public static string _versionInstalacion
        {
            get { return _cVersionInstalacion; }
            set { _cVersionInstalacion = value; }
        }

        public static string _RutaLogs
        {
            get { return _cRutaLogs; }
            set { _cRutaLogs = value; }
        }

        public static bool _CopiaSeguridad { get { return _bCopiaSeguridad; } set { _bCopiaSeguridad = value; } }
        public static bool _ActuaAvanzado { get { return _bActuaAvanzado; } set { _bActuaAvanzado = value; } }
        public static string _LogFile { get { return _cLogFile; } set { _cLogFile = value; } }
        public static string _LogFileInicio { get { return _cLogFileInicio; } set { _cLogFileInicio = value; } }
        public static string _LogFileError { get { return _cLogFileError; } set { _cLogFileError = value; } }
        public static string _LogFileSql { get { return _cLogFileSql; } set { _cLogFileSql = value; } }
        public static string _LogInstalSql { get { return _cLogInstalSql; } set { _cLogInstalSql = value; } }

        public static string _RutaDllsUpdate { get { return _cRutaDllsUpdate; } set { _cRutaDllsUpdate = value; } }
        /// <summary>
        /// The first read, or the first read after it is set to blank, builds a "Librerias" folder
        /// under the temp path. It deletes any existing folder with that name and creates it again.
        /// Later reads return the cached path and do not touch the disk.
        /// </summary>
        public static string _RutaDllsUpdateAddons
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cRutaDllsUpdateAddons))
                {
                    // For example, with a temp path of "C:\Temp\" this gives
                    // "C:\Temp\Sage50Addons\Librerias".
                    _cRutaDllsUpdateAddons = Path.Combine(Path.GetTempPath(), "Sage50Addons", "Librerias");
                    Functions._EliminarCarpeta(_cRutaDllsUpdateAddons);
                    Functions._CreateFolderTemp(_cRutaDllsUpdateAddons);
                }
                return _cRutaDllsUpdateAddons;
            }
            set { _cRutaDllsUpdateAddons = value; }
        }

        /// <summary>
        /// Defaults to true. The check itself is done elsewhere.
        /// </summary>
        public static bool _CheckInstancia { get { return _lCheckInstancia; } set { _lCheckInstancia = value; } }

        #endregion

        #region Parametros

        /// <summary>
        /// Backup defaults to on. In update runs, the [ACT_COPIASEG] label can turn it off.
        /// </summary>
        private static bool _bCopiaSeguridad = true;
        private static bool _bActuaAvanzado = false;
        private static string _cLogFile = "";
        private static string _cLogFileInicio = "";
        private static string _cLogFileError = "";
        private static string _cLogFileSql = "";
        private static string _cLogInstalSql = "";
        private static string _cRutaDllsUpdate = "";
        private static string _cRutaDllsUpdateAddons = "";
        /// <summary>
        /// The main executable file name. Both library-folder lookups test for this file to confirm
        /// a folder is real.
        /// </summary>
        public static string _FileExe = "sage.50.exe";
        public static string _PasswordUsuarioSA { get; set; } = "";
        public static string _JWT { get; set; } = string.Empty;
        public static string _UsuarioJWT { get; set; } = "";
        private static bool _lCheckInstancia = true;
        /// <summary>
        /// Parameters loaded from JSON. _GetParamsDic treats null as "no parameters".
        /// </summary>
        public static Dictionary<string, object> _ParamsJson = null;

        private static string _cCarpetaLibrerias = "";
        public static string _CarpetaLibrerias
        {
            get { return _cCarpetaLibrerias; }
            set { _cCarpetaLibrerias = value; }
        }

        /// <summary>
        /// Starts as Manual until a caller sets it.
        /// </summary>
        private static eViaActualizacion _eViaActualizacion = eViaActualizacion.Manual;
        public static eViaActualizacion _ViaActualizacion
        {
            get { return _eViaActualizacion; }
            set { _eViaActualizacion = value; }
        }

        private static string _cVersionRelease = "";
        public static string _VersionRelease
        {
            get { return _cVersionRelease; }
            set { _cVersionRelease = value; }
        }

        private static Eula _oEula = null;
        public static Eula _Eula
        {
            get { return _oEula; }
            set { _oEula = value; }
        }

        private static int _lCheckPermisos = 0;
        public static int _CheckPermisos
        {
            get { return _lCheckPermisos; }
            set { _lCheckPermisos = value; }
        }

        /// <summary>
        /// The helpers below are created on first read and the same instance is reused for the rest
        /// of the run.
        /// </summary>
        private static GestionProcesos oGestionProcesos = null;
        public static GestionProcesos _GestionProcesos
        {
            get
            {
                if (oGestionProcesos == null)
                    oGestionProcesos = new GestionProcesos();
                return oGestionProcesos;
            }
        }

        private static GestionResultados oGestionResultados = null;
        public static GestionResultados _GestionResultados
        {
            get
            {
                if (oGestionResultados == null)
                    oGestionResultados = new GestionResultados();
                return oGestionResultados;
            }
        }

        private static GestionNotificaciones oGestionNotificaciones = null;
        public static GestionNotificaciones _GestionNotificaciones
        {
            get
            {
                if (oGestionNotificaciones == null)
                    oGestionNotificaciones = new GestionNotificaciones();
                return oGestionNotificaciones;
            }
        }

        /// <summary>
        /// Log messages keyed by name. _GuardarMensajeLog writes to it and _ObtenerMensajeLog reads
        /// from it.
        /// </summary>
        public static Dictionary<string, string> _dicMensajesLog = new Dictionary<string, string>();

        private static string cComunesPripal = "";
        public static string _ComunesPripal
        {
            get
            {
                // Takes the _comunes value of the first group whose _pripal is exactly "Si", so
                // the match is case-sensitive. It is null when no group matches. It is worked out
                // again on every read.
                cComunesPripal = (from b in _GruposDetalle.AsEnumerable()
                                  where b._pripal == "Si"
                                  select b._comunes).FirstOrDefault();
                return cComunesPripal;
            }
        }

        private static string _cVersionAnteriorCodcom = "";
        public static string _VersionAnteriorCodcom
        {
            get { return _cVersionAnteriorCodcom; }
            // The stored value is the formatted one. For example, "50.0.7800 x" is stored as
            // "50.7800", as FormatearVersionAnterior shows.
            set { _cVersionAnteriorCodcom = FormatearVersionAnterior(value); }
        }

        private static SqlServerPass oGestionSqlServerPass = null;
        public static SqlServerPass _GestionSqlServerPass
        {
            get
            {
                if (oGestionSqlServerPass == null)
                    oGestionSqlServerPass = new SqlServerPass();
                return oGestionSqlServerPass;
            }
        }

        private static ClassAlliance oClassAlliance = null;
        public static ClassAlliance _ClassAlliance
        {
            get
            {
                if (oClassAlliance == null)
                    oClassAlliance = new ClassAlliance();
                return oClassAlliance;
            }
        }

        /// <summary>
        /// Files of the installation keyed by name. It is filled and read elsewhere.
        /// </summary>
        public static Dictionary<string, string> _ListFilesInstal = new Dictionary<string, string>();

        private static string _cLogFileParams = "";
        public static string _LogFileParams
        {
            get { return _cLogFileParams; }
            set { _cLogFileParams = value; }
        }

        public enum eLogFormat
        {
            Instalador = 1,
            Sage50 = 2
        }

        /// <summary>
        /// Starts with the installer's own format.
        /// </summary>
        private static eLogFormat _cLogFormat = eLogFormat.Instalador;
        public static eLogFormat _LogFormat { get { return _cLogFormat; } set { _cLogFormat = value; } }

        /// <summary>
        /// Starts as "Sage50" until the alliance setup changes it.
        /// </summary>
        private static string _cFolderAlliance = "Sage50";
        public static string _FolderAlliance
        {
            get { return _cFolderAlliance; }
            set { _cFolderAlliance = value; }
        }

        /// <summary>
        /// Starts as an empty string so that the first read goes to the automatic table. After
        /// that, the cached value is reused.
        /// </summary>
        private static object _oAzureReprovisioning = "";
        public static bool _AzureReprovisioning
        {
            get
            {
                // When the table has no such column, or is not loaded yet, "N" is cached. Later
                // reads then skip the table, even if it is loaded afterwards. A cell that is empty
                // or DBNull leaves the value empty, so the table is read again on the next call.
                if (string.IsNullOrWhiteSpace(Convert.ToString(_oAzureReprovisioning)) && !_GetAutomaticTableValue("azure_reprovisioning", out _oAzureReprovisioning))
                    _oAzureReprovisioning = "N";

                // Only "S", in either case, counts as true. "SI" or "1" give false.
                return Convert.ToString(_oAzureReprovisioning).ToUpper() == "S";
            }
        }

        /// <summary>
        /// Keys for _GetMessage. Only nocompatible has a text for installation.
        /// </summary>
        public enum eTipoMensaje { nocompatible = 1, terminales = 2, terminalesnotifica = 3, versionincorrecta = 4, versionincorrectanotifica = 5 }

        public static string _AzureRutaSqlPath
        {
            get
            {
                // The value comes from the install.ini key "[datasqlpath]", with an empty default,
                // so a blank result falls back to the built-in Azure SQL data folder.
                string datosqlpath = Functions.LeerConfigIni("[datasqlpath]", "", Params._FileInterno);
                if (string.IsNullOrWhiteSpace(datosqlpath))
                    datosqlpath = _RutaDatosSqlAlianzaAzure;
                return datosqlpath;
            }
        }

        //---- PROPIEDADES PRIVADAS
        private static string _cAzureSageDataFolder = "F:\\Sage50\\Data";
        /// <summary>
        /// Filled from the embedded resource on the first call to _IsPasswordOld.
        /// </summary>
        private static List<string> _privateListOldPass = null;

        private static Dictionary<string, string> _privatedicLicencias = new Dictionary<string, string>();

        private static string _RutaDatosSqlAlianzaAzure = "F:\\Sage50\\sqldata";

        /// <summary>
        /// Cached download configuration. See _ConfigFTP.
        /// </summary>
        private static ConfigCDDTO _oConfigFTP = null;

        public static ConfigCDDTO _ConfigFTP
        {
            get
            {
                // The configuration is fetched from Functions only while the cache is null. A null
                // result is replaced by an empty ConfigCDDTO, so callers never get null and it is
                // not fetched again.
                if (_oConfigFTP == null)
                    _oConfigFTP = Functions._GetConfigDescargaCD();

                if (_oConfigFTP == null)
                    _oConfigFTP = new ConfigCDDTO();

                return _oConfigFTP;
            }
        }

        //--- PROPIEDADES READONLY
        private static List<string> _ListOldPass
        {
            get
            {
                // The resource text is split on commas and empty entries are dropped. For example,
                // "a,,b" gives ["a","b"]. The entries are not trimmed, so "a, b" keeps " b" with
                // its space.
                if (_privateListOldPass == null)
                    _privateListOldPass = Instalador.Properties.Resources.oldpass.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                if (_privateListOldPass == null)
                    _privateListOldPass = new List<string>();

                return _privateListOldPass;
            }
        }

        /// <summary>
        /// The demo licences keyed by edition (_Sabor). The map is built again whenever it is null
        /// or empty. _GetTipoProducto maps the two-letter prefixes SZ, SW, SV and SY to product
        /// kinds.
        /// </summary>
        public static Dictionary<string, string> _dicLicencias
        {
            get
            {
                if (_privatedicLicencias == null || _privatedicLicencias.Count == 0)
                {
                    _privatedicLicencias = new Dictionary<string, string>();
                    _privatedicLicencias.Add("1", "SZ<LICENCIA_DEMO_1>");
                    _privatedicLicencias.Add("2", "SW<LICENCIA_DEMO_2>");
                    _privatedicLicencias.Add("3", "SV<LICENCIA_DEMO_3>");
                    _privatedicLicencias.Add("4", "SY<LICENCIA_DEMO_4>");
                }
                return _privatedicLicencias;
            }
        }

        /// <summary>
        /// These backing fields hold the defaults of an installation run, which apply until
        /// _AssemblyName is set.
        /// </summary>
        private static string _cAssemblyName = "";
        private static TipoProceso _eAssemblyTipo = TipoProceso.Instalar;
        private static string _cAssemblyTipoTexto = "instalación";
        private static string _cAssemblyVersion = "0.0.0.0";
        private static TipoOrigen _eOrigen = TipoOrigen.Internet;
        private static TipoAplicacionActualizacion _eTipoAplicacionActualizacion = TipoAplicacionActualizacion.Sage50;

        private static string _cVersionCd = string.Empty;
        private static string _cVersionInstalacion = string.Empty;
        private static string _cRutaLogs = string.Empty;
        private static TipoActualizacion _eTipoActualizacion = TipoActualizacion.Diferencial;

        #endregion
        #region Carga datos de configuración
        /// <summary>
        /// Loads the derived settings. Callers set _AssemblyName before calling this, and may set
        /// _Automatic and its table as well.
        /// </summary>
        public static void CargarDatos()
        {
            // From the 15th of December onward, the exercise is the next calendar year. On any
            // earlier day it is the current year.
            Params._Ejercicio = (DateTime.Now.Month == 12 && DateTime.Now.Day >= 15 ? (DateTime.Now.Year + 1) : DateTime.Now.Year);
            // This relies on _AssemblyName having been set already, since that setter decides
            // Zallavia and Zallavia always forces a full update. CargarDiccionarios further down
            // reads the same state, so it must run after it.
            _TipoActualizacion = _TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia ? TipoActualizacion.Total : _TipoActualizacion;
            Functions._GetFolderName();
            // This returns at once unless the run is an update.
            Params.CargarDatosActualizar();
            CargarDiccionarios();
        }

        /// <summary>
        /// Returns false when there is no JSON or the key is missing, and toValor is then null. A
        /// true result can still give a null value if the JSON stored one.
        /// </summary>
        public static bool _GetParamsDic(string tcClave, out object toValor)
        {
            toValor = null;

            if (_ParamsJson == null)
                return false;
            if (!_ParamsJson.ContainsKey(tcClave))
                return false;

            toValor = Params._ParamsJson[tcClave];
            return true;
        }

        #endregion
        #region ENSAMBLADOS Y DEPENDENCIAS

        /// <summary>
        /// Adds the resolver to the current AppDomain. It has to run before the first load of a
        /// dependency that the default probing cannot find. Each call adds another subscription.
        /// </summary>
        public static void _CargarAssemblys()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Writes the name of each manifest resource of this assembly to the Trace listeners.
        /// </summary>
        private static void ListEmbeddedResourceNames()
        {
            Trace.WriteLine("Listing Embedded Resource Names");
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            foreach (string resourceName in assembly.GetManifestResourceNames())
            {
                Trace.WriteLine("Resource: " + resourceName);
            }
        }

        #endregion

        #region Functions

        public static string _ObtenerTextoActua(string tcTexto)
        {
            // Texts pass through unchanged for Sage50. For Zallavia, a text with no mapping is also
            // returned unchanged, and the warning appears only under a debugger.
            if (_TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
                return tcTexto;
            
            string tcTextoConv = string.Empty;
            if (_dicTextos.TryGetValue(tcTexto, out tcTextoConv))
                return tcTextoConv;

            if (Debugger.IsAttached)
                Functions._MessageBox("No existe texto " + tcTexto, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            return tcTexto;
        }

        /// <summary>
        /// Sets _CarpetaLibrerias to the executable's file version minus its last part. It falls
        /// back to the server folder scan when the executable is missing.
        /// </summary>
        public static void _ObtenerCarpetaLibrerias()
        {
            _cCarpetaLibrerias = "";
            string tcExe = Path.Combine(Params._Rutainstall, "LIBRERIAS_NET", Params._FileExe);
            if (File.Exists(tcExe))
            {
                string tcVersion = Functions._GetFileVersion(tcExe);
                if (!string.IsNullOrWhiteSpace(tcVersion))
                {
                    int ln = tcVersion.LastIndexOf(".");
                    // For example, version "50.7800.12.1" gives the folder name "50.7800.12".
                    _cCarpetaLibrerias = tcVersion.Substring(0, ln);
                }
            }
            else
            {
                //librerias_Net no existe en la base (Puestos nuevos o AF)
                _cCarpetaLibrerias = _ObtenerCarpetaLibreriasServidor();
            }
        }

        /// <summary>
        /// Picks the newest library folder under the given path, or under _Rutaservidor when the
        /// path is blank. Directory.GetDirectories throws if that path does not exist.
        /// </summary>
        public static string _ObtenerCarpetaLibreriasServidor(string tcRuta = "")
        {
            tcRuta = (string.IsNullOrWhiteSpace(tcRuta) ? Params._Rutaservidor : tcRuta);
            string lcCarpeta = string.Empty;
            string[] lcDirectories = Directory.GetDirectories(tcRuta, "*.*");
            if (lcDirectories.Length > 0)
            {
                // Folders are ordered by Functions._ConvertVersionToNumber of their names, highest
                // first. The first one that matches either pattern and contains _FileExe wins.
                // "2024.1.5" matches the first pattern and "50.7800.3" the second, but "50.7800"
                // matches neither.
                lcCarpeta = (from loDir in lcDirectories.Select(lcDirName => new DirectoryInfo(lcDirName)).OrderByDescending(x => Functions._ConvertVersionToNumber(x.Name)).ToList()
                             where (Regex.IsMatch(loDir.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}$") || Regex.IsMatch(loDir.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}$")) && File.Exists(Path.Combine(loDir.FullName, Params._FileExe))
                             select loDir.Name).FirstOrDefault();
            }

            // When no versioned folder qualifies, the generic "librerias" folder name is used.
            if (string.IsNullOrEmpty(lcCarpeta))
                lcCarpeta = "librerias";

            return lcCarpeta;
        }

        /// <summary>
        /// Reads the first row of the CODCOM table in the given common database and decrypts the
        /// licence with its two keys. With no row, or when decryption throws, the result is an
        /// empty string. A failure is logged as a warning and is not rethrown.
        /// </summary>
        public static string _ObtenerLicencia(string tcComunes)
        {
            string tcLicencia = string.Empty;
            DataTable dt = new DataTable();
            DB.SQLExec("select licencia, clave, clave2 from " + DB.SQLDatabaseReal(tcComunes, "CODCOM"), ref dt, 0, false);
            if (dt != null && dt.Rows.Count > 0)
            {
                string tcLicEncrip = Convert.ToString(dt.Rows[0]["licencia"]).Trim();
                string tcClave = Convert.ToString(dt.Rows[0]["clave"]).Trim();
                string tcClave2 = Convert.ToString(dt.Rows[0]["clave2"]).Trim();
                try
                {
                    tcLicencia = Criptografia.Criptografia._ObtenerLicencia(tcLicEncrip, tcClave, tcClave2);
                }
                catch (Exception ex)
                {
                    Functions._SaveLog(Params._LogFile, "Licencia de la instalación incorrecta " + tcLicEncrip + ", error: " + ex.Message, false, true, eTiposAviso.Aviso);
                    tcLicencia = "";
                }
            }
            // The table is disposed on every path, including when the query returned no rows.
            Functions._DisposeDatatable(dt);
            return tcLicencia;
        }

        /// <summary>
        /// Used when no licence can be read from a database, such as on a new installation.
        /// </summary>
        public static string _ObtenerLicenciaInstal()
        {
            //Si ya la tenemos la devolvemos, si no, la obtenemos según indicación del usuario
            if (!string.IsNullOrWhiteSpace(Params._Licencia))
                return Params._Licencia;

            string tcLicencia = "";
            // An edition that is not in the map gives an empty licence.
            if (Params._dicLicencias.ContainsKey(Params._Sabor))
                tcLicencia = Params._dicLicencias[Params._Sabor];
            return tcLicencia;
        }

        /// <summary>
        /// The SQL password is built from the given licence, or from _ObtenerLicenciaInstal when
        /// none is given. A licence shorter than 8 characters gives an empty string.
        /// </summary>
        public static string _ObtenerPasswordSql(string tcLicencia = "")
        {
            string tcLicEncrip = (!string.IsNullOrWhiteSpace(tcLicencia) ? tcLicencia : Params._ObtenerLicenciaInstal());
            if (string.IsNullOrWhiteSpace(tcLicEncrip) || tcLicEncrip.Length < 8)
                return "";

            // The fixed prefix is followed by characters 6 to 8, "&", and characters 3 to 5. For
            // example, "ABCDEFGHIJ" gives the prefix plus "FGH&CDE".
            tcLicEncrip = "<PREFIJO_CLAVE_SQL>" + tcLicEncrip.Substring(5, 3) + "&" + tcLicEncrip.Substring(2, 3);
            return tcLicEncrip;
        }

        /// <summary>
        /// Inserts the message or overwrites it, so the last message saved under a key wins.
        /// </summary>
        public static void _GuardarMensajeLog(string tcClave, string tcMsg)
        {
            if (_dicMensajesLog.ContainsKey(tcClave))
                _dicMensajesLog[tcClave] = tcMsg;
            else
                _dicMensajesLog.Add(tcClave, tcMsg);
        }

        /// <summary>
        /// A missing key gives an empty string, never null.
        /// </summary>
        public static string _ObtenerMensajeLog(string tcClave)
        {
            if (_dicMensajesLog.ContainsKey(tcClave))
                return _dicMensajesLog[tcClave];
            return "";
        }

        #endregion
        #region Private Functions

        /// <summary>
        /// Resolves dependency loads that fail. Returning null lets the runtime report the failure
        /// as usual.
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {

            Dictionary<string, string> dicLib = new Dictionary<string, string>();
            // This one library is always loaded from the chosen folder, even when no update path
            // is set.
            dicLib.Add("System.Runtime.CompilerServices.Unsafe", "System.Runtime.CompilerServices.Unsafe.dll");

            // With an update path, files load from its "librerias" subfolder. Otherwise they load
            // from "librerias_net", a path that LoadFrom resolves against the current directory.
            string tcPath = (!string.IsNullOrWhiteSpace(Params._RutaDllsUpdate) ? Path.Combine(Params._RutaDllsUpdate, "librerias") : "librerias_net");

            AssemblyName myAssemblyName = new AssemblyName(args.Name);

            foreach (KeyValuePair<string, string> myItem in dicLib)
            {
                if (myAssemblyName.Name.Equals(myItem.Key))
                {
                    return System.Reflection.Assembly.LoadFrom(Path.Combine(tcPath, myItem.Value));
                }
            }

            // Fills the redirect map from the update config. This does nothing when no update path
            // is set or the map is already filled, so without an update path only the library
            // above can be resolved.
            Params.GetAssemblys();
            // The lookup is an exact match on the short assembly name. Names that differ only in
            // case are not found.
            if (_dicAssemblys.ContainsKey(myAssemblyName.Name))
            {
                string lcPathAssembly = (!string.IsNullOrWhiteSpace(Params._RutaDllsUpdate) ? Path.Combine(Params._RutaDllsUpdate, "librerias") : "librerias_net");
                string lcFileAssembly = string.Empty;
                // These two names are executables, so they load as ".exe". Every other name loads
                // as ".dll".
                if (myAssemblyName.Name == "sage.50" || myAssemblyName.Name == "callabex.s50.progressbar")
                    lcFileAssembly = myAssemblyName.Name + ".exe";
                else
                    lcFileAssembly = myAssemblyName.Name + ".dll";

                return System.Reflection.Assembly.LoadFrom(Path.Combine(lcPathAssembly, lcFileAssembly));
            }

            return null;
        }

        private static bool CompareNameFile(string tcOrigen, string tcDestino)
        {
            // Case-insensitive prefix test. For example, ("ActualizarPrivolia",
            // "actualizarprivolia.exe") gives true, and ("ActualizarPrivolia", "Actualizar.exe")
            // gives false.
            return (tcDestino.ToLower().StartsWith(tcOrigen.ToLower()) ? true : false);
        }

        /// <summary>
        /// Keeps the part before the first space and shortens the "NN.0.NNNN" form to "NN.NNNN".
        /// For example, "50.0.7800 build" gives "50.7800", while "50.7800 build" gives "50.7800"
        /// with only the cut applied. A value with no space is returned unchanged.
        /// </summary>
        private static string FormatearVersionAnterior(string tcVersion)
        {
            if (!string.IsNullOrWhiteSpace(tcVersion) && tcVersion.IndexOf(" ") >= 0)
            {
                tcVersion = tcVersion.Substring(0, tcVersion.IndexOf(" ")).Trim();
                // Only a 9-character value with ".0." at index 2 is shortened. The middle ".0" is
                // dropped and the rest is kept.
                if (tcVersion.Length == 9 && tcVersion.Substring(2, 3) == ".0.")
                    tcVersion = tcVersion.Substring(0, 3) + tcVersion.Substring(5, 4);
            }
            return tcVersion;
        }

        /// <summary>
        /// Fills _dicAssemblys once from the binding redirects in the update's config file. It
        /// builds the map again on each call while the map is still empty, for example when the
        /// file is missing.
        /// </summary>
        private static void GetAssemblys()
        {
            if (string.IsNullOrWhiteSpace(Params._RutaDllsUpdate))
                return;

            if (_dicAssemblys != null && _dicAssemblys.Count > 0)
                return;

            // A new map is set before reading the file, so a failure partway through keeps the
            // entries added up to that point.
            _dicAssemblys = new Dictionary<string, string>();
            try
            {
                string lcFileConfig = Path.Combine(Params._RutaDllsUpdate, "librerias", "sage.50.exe.config");
                if (!File.Exists(lcFileConfig))
                    return;

                XmlDocument loXml = new XmlDocument();
                loXml.Load(lcFileConfig);
                XmlNode loRuntime = loXml.SelectSingleNode("configuration/runtime");
                if (loRuntime == null)
                    return;

                foreach (XmlNode loBinding in loRuntime.ChildNodes)
                {
                    if (loBinding.Name != "assemblyBinding")
                        continue;

                    foreach (XmlNode loDependent in loBinding.ChildNodes)
                    {
                        if (loDependent.Name != "dependentAssembly")
                            continue;

                        string lcNombre = string.Empty;
                        string lcPublicKeyToken = string.Empty;
                        string lcOldVersion = string.Empty;
                        string lcNewVersion = string.Empty;
                        foreach (XmlNode loNodo in loDependent.ChildNodes)
                        {
                            if (loNodo.Name == "assemblyIdentity")
                            {
                                // An element with a missing attribute throws here. The empty catch
                                // below then ends the whole scan, so later entries are skipped.
                                lcNombre = loNodo.Attributes["name"].Value;
                                lcPublicKeyToken = loNodo.Attributes["publicKeyToken"].Value;
                            }
                            else if (loNodo.Name == "bindingRedirect")
                            {
                                lcOldVersion = loNodo.Attributes["oldVersion"].Value;
                                lcNewVersion = loNodo.Attributes["newVersion"].Value;
                            }
                        }

                        // Entries need both a name and a new version. For a duplicate name, the
                        // first entry wins.
                        if (!string.IsNullOrWhiteSpace(lcNombre) && !string.IsNullOrWhiteSpace(lcNewVersion) && !_dicAssemblys.ContainsKey(lcNombre))
                            _dicAssemblys.Add(lcNombre, lcNewVersion);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Métodos Públicos
        /// <summary>
        /// This is rebuilt on every CargarDatos call. The dictionary is filled only for Zallavia, so
        /// Sage50 texts are never mapped.
        /// </summary>
        private static void CargarDiccionarios()
        {
            _dicTextos = new Dictionary<string, string>();

            //PERMITE CAMBIAR LOS TEXTOS
            if (_TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                _dicTextos.Add("actualizar", "migrar");
                _dicTextos.Add("Actualizar", "Migrar");
                _dicTextos.Add("actualización", "migración");
                _dicTextos.Add("Actualización", "Migración");
                _dicTextos.Add("actualizarán", "migrarán");
                _dicTextos.Add("actualizará", "migrará");
                _dicTextos.Add("actualizado", "migrado");
            }
        }

        /// <summary>
        /// Works out the terminal, server and install paths, the origin and the backup flag for an
        /// update run, in that order. Each step reads the terminal path set by the step before it.
        /// </summary>
        private static void CargarDatosActualizar()
        {
            if (Params._AssemblyTipo != TipoProceso.Actualizar)
                return;

            string tcPath = Functions._GetFolderName();
            // The terminal path is read from install.ini in the executable's folder, and that
            // folder is the default value. A blank result also falls back to it.
            Params._Rutaterminal = Functions._AddBS(Functions.LeerConfigIni("[rutaterminal]", tcPath, "install.ini"));
            Params._Rutaterminal = (string.IsNullOrWhiteSpace(Params._Rutaterminal) ? tcPath : Params._Rutaterminal);

            //Comprobamos si existe la ruta de install.ini en la ruta del terminal sino ponemos el ejecutable
            if (!Functions._CheckRutaTerminalFicheros(Params._Rutaterminal))
            {
                string lcPath = Functions._GetEjecutablePath();
                Params._Rutaterminal = (Functions._CheckRutaTerminalFicheros(lcPath) ? lcPath : "");
            }

            string tcRuta;
            // The server path comes from the [SERVIDOR] label of the terminal configuration and
            // replaces any earlier value, even an empty one.
            tcRuta = ""; Functions._GetLabelConfig(Params._Rutaterminal, "[SERVIDOR]", true, ref tcRuta);
            Params._Rutaservidor = tcRuta;

            // An automatic run keeps an install path it was given. Otherwise the path is searched
            // in the terminal configuration, then in the executable folder, and finally the
            // executable folder is used if it is itself a CD path.
            if (!Params._Automatic || string.IsNullOrWhiteSpace(Params._Rutainstall))
            {
                tcRuta = ""; Functions._GetRutaCD(Params._Rutaterminal, ref tcRuta);
                if (string.IsNullOrWhiteSpace(tcRuta)) Functions._GetRutaCD(tcPath, ref tcRuta);
                if (string.IsNullOrWhiteSpace(tcRuta) && Functions._EsRutaCd(tcPath)) tcRuta = tcPath;
                Params._Rutainstall = tcRuta;
            }

            if (!Params._Automatic)
                Params._Origen = (string.IsNullOrWhiteSpace(Params._Rutainstall) || !string.IsNullOrWhiteSpace(Params._Rutaterminal) ? TipoOrigen.Internet : TipoOrigen.Local);

            tcRuta = ""; Functions._GetLabelConfig(Params._Rutaterminal, "[ACT_COPIASEG]", false, ref tcRuta);
            if (!string.IsNullOrWhiteSpace(tcRuta))
            {
                // "SI" turns backup on and "NO" turns it off. Any other value keeps the current
                // setting, which is true by default.
                Params._CopiaSeguridad = (tcRuta.ToUpper().Trim() == "SI" || Params._CopiaSeguridad);
                Params._CopiaSeguridad = (tcRuta.ToUpper().Trim() == "NO" ? false : Params._CopiaSeguridad);
            }
        }

        /// <summary>
        /// The text depends on both the message key and _AssemblyTipo. A key without a case for
        /// that process type returns "Mensaje no definido", as the installation keys other than
        /// nocompatible do.
        /// </summary>
        public static string _GetMessage(eTipoMensaje tcTipo)
        {
            string tcMensaje = "Mensaje no definido";

            if (Params._AssemblyTipo == TipoProceso.Instalar)
            {
                switch (tcTipo)
                {
                    case eTipoMensaje.nocompatible:
                        // These texts put in _NombreProducto at call time, so the product name has
                        // to be configured before they are built.
                        tcMensaje = "No es posible instalar " + _NombreProducto + 
                            "." + Environment.NewLine + "La versión de Windows de este ordenador no es compatible con " + _NombreProducto + "." +
                            Environment.NewLine + Environment.NewLine + "Solo es posible instalar " + _NombreProducto + " en ordenadores con una versión de Windows igual o superior a Windows 10 o Windows Server 2016.";
                        break;
                }
            }
            else
            {
                switch (tcTipo)
                {
                    case eTipoMensaje.nocompatible:
                        tcMensaje = "No es posible actualizar " + _NombreProducto + 
                            "." + Environment.NewLine + "La versión de Windows de este ordenador no es compatible con " + _NombreProducto + "." + 
                            Environment.NewLine + Environment.NewLine + 
                            "Para poder actualizar " + _NombreProducto + " debe actualizar la versión de Windows del ordenador a una versión igual o superior a Windows 10 o Windows " +
                            "Server 2016.";
                        break;
                    case eTipoMensaje.terminales:
                        tcMensaje = "Se han detectado ordenadores desde los que se accede a " + _NombreProducto + " que no son compatibles con la aplicación.";
                        break;
                    case eTipoMensaje.terminalesnotifica:
                        tcMensaje = "No se ha podido actualizar " + _NombreProducto + ", ejecute el proceso de actualización manualmente para más " +
                            "información." + Environment.NewLine + Environment.NewLine +
                            "Ejecute el fichero " + _FicheroActualizaExe + " en el terminal de " + _NombreProducto + ".";
                        break;
                    case eTipoMensaje.versionincorrecta:
                        tcMensaje = "Su versión de " + _NombreProducto + " es anterior a 50.7740.3." + Environment.NewLine +
                            "Como paso previo para revisar la compatibilidad de sus ordenadores con la última versión, por lo que necesita actualizar primero a la versión " +
                            "50.7800";
                        break;
                    case eTipoMensaje.versionincorrectanotifica:
                        tcMensaje = "No se ha podido actualizar " + _NombreProducto + ", ejecute el proceso de actualización manualmente para más " +
                            "información." + Environment.NewLine + Environment.NewLine +
                            "Ejecute el fichero " + _FicheroActualizaExe + " en el terminal de " + _NombreProducto + ".";
                        break;
                }
            }

            return tcMensaje;
        }

        /// <summary>
        /// Builds the global map on first use. A missing key gives an empty string, not null.
        /// </summary>
        public static object _GetValueGlobal(string tcKey)
        {
            if (_diccionarioGlobal == null)
                Params.CargarDiccionarioGlobal();

            if (_diccionarioGlobal != null && _diccionarioGlobal.ContainsKey(tcKey))
                return _diccionarioGlobal[tcKey];
            return "";
        }

        /// <summary>
        /// Exact, case-sensitive match against the comma-separated list in the embedded resource.
        /// </summary>
        public static bool _IsPasswordOld(string tcPass)
        {
            return _ListOldPass.Contains(tcPass);
        }

        /// <summary>
        /// When no licence is given, _Licencia is used. A blank licence, one that contains "DEMO"
        /// in any case, or one that matches a demo licence in _dicLicencias (ignoring case and
        /// outer spaces) counts as demo.
        /// </summary>
        public static bool _IsLicenciaDemo(string tcLicencia = "")
        {
            tcLicencia = (string.IsNullOrWhiteSpace(tcLicencia) ? _Licencia : tcLicencia);
            if (string.IsNullOrWhiteSpace(tcLicencia) || (tcLicencia.ToUpper().Contains("DEMO")))
                return true;
            return _dicLicencias.Where(x => x.Value.ToUpper().Trim() == tcLicencia.ToUpper().Trim()).Count() > 0;
        }

        /// <summary>
        /// True only for a licence with the "SY" prefix. That prefix gives asesor value 10 and
        /// product kind 2. The licence is read through _GetLicencia from the main common database.
        /// </summary>
        public static bool _IsAsesorContable(string tcComunes = "")
        {
            string lcLicencia = _GetLicencia();
            if (!string.IsNullOrWhiteSpace(lcLicencia) && lcLicencia.Length >= 2)
            {
                int lnAsesor = _GetAsesorContable(lcLicencia, tcComunes);
                if (_GetTipoProducto(lcLicencia, tcComunes) == 2 && lnAsesor > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 10 for the "SY" prefix and 0 for anything else, including a blank licence or one
        /// shorter than two characters. When no licence is passed, it is read from tcComunes.
        /// </summary>
        public static int _GetAsesorContable(string tcLicencia = "", string tcComunes = "")
        {
            if (string.IsNullOrWhiteSpace(tcLicencia))
                tcLicencia = _ObtenerLicencia(tcComunes);

            if (!string.IsNullOrWhiteSpace(tcLicencia) && tcLicencia.Length >= 2)
            {
                if (tcLicencia.Substring(0, 2) == "SY") return 10; //Asesor contable PEQUEÑA EMPRESA
            }
            return 0;
        }

        /// <summary>
        /// Maps the licence prefix to a product kind. "SY" and "SZ" give 2, "SW" gives 1 and "SV"
        /// gives 0. Any other prefix also gives 2, while a blank licence or one shorter than two
        /// characters gives -1.
        /// </summary>
        public static int _GetTipoProducto(string tcLicencia = "", string tcComunes = "")
        {
            int lnTipo = -1;

            if (string.IsNullOrWhiteSpace(tcLicencia))
                tcLicencia = _ObtenerLicencia(tcComunes);

            if (!string.IsNullOrWhiteSpace(tcLicencia) && tcLicencia.Length >= 2)
            {
                lnTipo = 2;
                switch (tcLicencia.Substring(0, 2))
                {
                    case "SY":
                    case "SZ":
                        lnTipo = 2;
                        break;
                    case "SW":
                        lnTipo = 1;
                        break;
                    case "SV":
                        lnTipo = 0;
                        break;
                }
            }

            return lnTipo;
        }

        /// <summary>
        /// When no common database is given, _ComunesPripal is used. If neither is set, the result
        /// is empty and no query runs.
        /// </summary>
        public static string _GetLicencia(string tcComunes = "")
        {
            string lcLicencia = string.Empty;
            string lcComunes = (!string.IsNullOrWhiteSpace(tcComunes) ? tcComunes : _ComunesPripal);

            if (!string.IsNullOrWhiteSpace(lcComunes))
                lcLicencia = _ObtenerLicencia(lcComunes);

            return lcLicencia;
        }

        /// <summary>
        /// Reads from the first row only. The result is false when the table is missing or empty,
        /// when the field name is blank, or when there is no such column.
        /// </summary>
        public static bool _GetAutomaticTableValue(string tcCampo, out object toValor)
        {
            toValor = null;

            if (_AutomaticTable == null || _AutomaticTable.Rows.Count == 0 || string.IsNullOrWhiteSpace(tcCampo) || !_AutomaticTable.Columns.Contains(tcCampo))
                return false;
            toValor = _AutomaticTable.Rows[0][tcCampo];
            return true;
        }

        /// <summary>
        /// The Azure folder is chosen only for the Azure alliance, and only when ValidaPath
        /// confirms or creates that folder. The Azure folder property is read a second time when it
        /// is returned.
        /// </summary>
        public static string _GetAzureFolderLOG(string tcRutaDefecto)
        {
            if (Functions._EsEmpresaAlianza(Params.eAlianzas.Azure) && ValidaPath(_AzureSageDataFolder))
                return _AzureSageDataFolder;

            return tcRutaDefecto;
        }

        /// <summary>
        /// Ejecuta el proceso posterior de Azure (PostProcesoAzure) con el contexto ya cargado.
        /// Devuelve true si todo va bien; false si alguna verificación falló.
        /// </summary>
        /// <param name="toConfigurarEventos">Permite suscribirse a eventos del PostProcesoAzure antes de ejecutarlo.</param>
        public static bool _EjecutarPostProcesoAzure(Action<VerificarBase> toConfigurarEventos = null)
        {
            // The callback gets the instance before _Ejecutar runs, so event handlers are attached
            // in time. A null callback skips this step.
            var loPostProceso = new PostProcesoAzure();
            toConfigurarEventos?.Invoke(loPostProceso);
            return loPostProceso._Ejecutar();
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// The services base URL from Functions is stored, and the WS address is made by appending
        /// "WS/" to it directly.
        /// </summary>
        private static void CargarDiccionarioGlobal()
        {
            _diccionarioGlobal = new Dictionary<string, object>();
            string lcServices = Functions._GetEntornoServices();
            _diccionarioGlobal.Add("wc_ServicesSage50", lcServices);
            string lcUrlWS = lcServices + @"WS/";
            _diccionarioGlobal.Add("wc_ServicesSage50_WS", lcUrlWS);
            _diccionarioGlobal.Add("wc_ServicesSage50_WS_User", "S50");
            _diccionarioGlobal.Add("wc_ServicesSage50_WS_Pass", "<WS_PASSWORD>");
        }

        /// <summary>
        /// Returns true when the folder exists, or when it can be created under a drive root that
        /// exists. A missing root, an invalid path or any exception gives false.
        /// </summary>
        private static bool ValidaPath(string tcRuta)
        {
            try
            {
                string lcRoot = Path.GetPathRoot(tcRuta);
                if (string.IsNullOrWhiteSpace(lcRoot) || !Directory.Exists(lcRoot))
                    return false;

                // A side effect: validating the path can create the folder.
                if (!Directory.Exists(tcRuta)) Directory.CreateDirectory(tcRuta);
                return Directory.Exists(tcRuta);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
