using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Instalador.Clases.Functions;

namespace Instalador.Clases
{
    // Klasse para los parámetros de inicialización
    public static class Params
    {
        #region Constantes
        public static string _NombreActualizaExe = "ActualizarSage50";
        public static string _NombreDTSExe = "CallaBex.Migrations.EW.S50";
        public static string _NombreInstalarExe = "InstalarSage50";

        public static string _NombreSage50Exe = "sage50.exe";
        public static string _NombreSage50Zip = "sage50.zip";

        /// <summary>
        /// Nombre del fichero ejecutable de actualización
        /// </summary>
        public static string _FicheroActualizaExe
        {
            get { return _NombreActualizaExe + ".exe"; }
        }

        /// <summary>
        /// Nombre del fichero ejecutable de instalación
        /// </summary>
        public static string _FicheroInstalarExe
        {
            get { return _NombreInstalarExe + ".exe"; }
        }

        #region textos
        public static Dictionary<string, string> _dicTextos = new Dictionary<string, string>();
        #endregion
        #endregion

        #region dictionary
        private static Dictionary<string, object> _diccionarioGlobal = null;
        private static Dictionary<string, string> _dicAssemblys = new Dictionary<string, string>();

        #region ListOldPass
        private static List<string> _privateListOldPass = null;
        private static List<string> _ListOldPass
        {
            get
            {
                // Loaded lazily from the comma-separated resource, with empty entries dropped. The
                // second null check only matters if the resource produces null.
                if (null == _privateListOldPass)
                {
                    _privateListOldPass = Properties.Resources.oldpass.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                }
                if (null == _privateListOldPass)
                {
                    _privateListOldPass = new List<string>();
                }
                return _privateListOldPass;
            }
        }
        #endregion

        #region diccilicencias
        private static Dictionary<string, string> _privatedicLicencias = new Dictionary<string, string>();
        public static Dictionary<string, string> _dicLicencias
        {
            get
            {
                // The table is rebuilt whenever it is empty, so clearing it from outside restores
                // the defaults on the next read.
                if (null == _privatedicLicencias || _privatedicLicencias.Count == 0)
                {
                    _privatedicLicencias = new Dictionary<string, string>();
                    _privatedicLicencias.Add("1", "SZ000002VB09163SO");
                    _privatedicLicencias.Add("2", "SW000003V511161KG");
                    _privatedicLicencias.Add("3", "SV000003V311166YW");
                    _privatedicLicencias.Add("4", "SY000007V901195U0");
                }
                return _privatedicLicencias;
            }
        }
        #endregion
        #endregion

        #region Parametros del instalador (Propiedades con sus métodos get y set)
        /// <summary>
        /// Server mode is the default.
        /// </summary>
        private static Functions.OpcionInstal _eModo = OpcionInstal.Servidor;
        /// <summary>
        /// modo en el que se ejecuta el proceso de instalación
        /// </summary>		
        public static Functions.OpcionInstal _Modo
        {
            get { return _eModo; }
            set { _eModo = value; }
        }

        private static string _cRutainstall = "c:\\Sage50\\";
        /// <summary>
        /// Ruta donde se instalara el programa
        /// </summary>		
        public static string _Rutainstall
        {
            get { return _cRutainstall; }
            set { _cRutainstall = value; }
        }

        private static string _cRutaservidor = "c:\\Sage50\\Sage50Serv";
        /// <summary>
        /// Ruta (servidor) donde se instalar los ficheros de la aplicacion
        /// </summary>
        public static string _Rutaservidor
        {
            get { return _cRutaservidor; }
            set { _cRutaservidor = value; }
        }

        private static string _cRutaterminal = "c:\\Sage50\\Sage50Term";
        /// <summary>
        /// Ruta (terminal) donde se instalar los ficheros de la aplicacion
        /// </summary>
        public static string _Rutaterminal
        {
            get { return _cRutaterminal; }
            set { _cRutaterminal = value; }
        }

        private static string _cCarpetaservidor = "Sage50Serv";
        /// <summary>
        /// Carpeta por defecto donde se instalara el programa, por defecto Serv
        /// </summary>		
        public static string _Carpetaservidor
        {
            get { return _cCarpetaservidor; }
            set { _cCarpetaservidor = value; }
        }

        private static string _cCarpetaterminal = "Sage50Term";
        /// <summary>
        /// Carpeta por defecto donde se instalara el programa, por defecto Term
        /// </summary>		
        public static string _Carpetaterminal
        {
            get { return _cCarpetaterminal; }
            set { _cCarpetaterminal = value; }
        }

        private static string _cLicencia = "";
        /// <summary>
        /// Licencia del producto a ejecutar
        /// </summary>
        public static string _Licencia
        {
            get { return _cLicencia; }
            set { _cLicencia = value; }
        }

        /// <summary>
        /// The flavour is the key into the licence table, "1" to "4"; the default is "1".
        /// </summary>
        private static string _cSabor = "1";
        /// <summary>
        /// Sabor del producto a ejecutar, distintas licencias
        /// </summary>
        public static string _Sabor
        {
            get { return _cSabor; }
            set { _cSabor = value; }
        }

        private static int _nEjercicio = 0;
        /// <summary>
        /// Ejercicio a añadir en el instalador 
        /// </summary>
        public static int _Ejercicio
        {
            get { return _nEjercicio; }
            set { _nEjercicio = value; }
        }

        private static bool _lEmpresaDemo = false;
        /// <summary>
        /// Empresa demo
        /// </summary>
        public static bool _EmpresaDemo
        {
            get { return _lEmpresaDemo; }
            set { _lEmpresaDemo = value; }
        }

        private static string _cSqlInstancia = "";
        /// <summary>
        /// Instancia Sql
        /// </summary>
        public static string _SqlInstancia
        {
            get { return _cSqlInstancia; }
            set { _cSqlInstancia = value; }
        }

        private static string _cSqlPassword = "";
        /// <summary>
        /// Password de sql
        /// </summary>
        public static string _SqlPassword
        {
            get { return _cSqlPassword; }
            set { _cSqlPassword = value; }
        }

        private static string _cNombreProducto = "Sage 50";
        /// <summary>
        /// Nombre del producto (sage 50, sage 200)
        /// </summary>
        public static string _NombreProducto
        {
            get { return _cNombreProducto; }
            set { _cNombreProducto = value; }
        }

        private static string _cNombreProductoEw = "Zallavia";
        /// <summary>
        /// Nombre del producto (Zallavia)
        /// </summary>
        public static string _NombreProductoEw
        {
            get { return _cNombreProductoEw; }
            set { _cNombreProductoEw = value; }
        }

        public static string _UsuarioJWT { get; set; } = "";

        public static string _JWT { get; set; } = string.Empty;

        private static AllianceJson _oAllianceInfo = null;
        /// <summary>
        /// Objeto con la información del json de alianzas
        /// </summary>    
        public static AllianceJson _AllianceInfo
        {
            get { return _oAllianceInfo; }
            set { _oAllianceInfo = value; }
        }


        private static string _cAllianceJson = null;
        /// <summary>
        /// Json de alianzas
        /// </summary>
        public static string _AllianceJson
        {
            get { return _cAllianceJson; }
            set { _cAllianceJson = value; }
        }

        /// <summary>
        /// Modo instalador parametros
        /// </summary>
        public static InstalarParams _Instalar = new InstalarParams();
        #endregion

        #region Params Actualizar

        private static bool _lAutomatic = false;
        /// <summary>
        /// Parametro de si actualizamos desde el tray o desde el explorador
        /// </summary>
        public static bool _Automatic
        {
            get { return _lAutomatic; }
            set { _lAutomatic = value; }
        }
        private static string _cAutomaticFile = "";
        /// <summary>
        /// Fichero sobre el que se esta actualizando en el caso de tenerlo
        /// </summary>
        public static string _AutomaticFile
        {
            get { return _cAutomaticFile; }
            set { _cAutomaticFile = value; }
        }

        private static bool _lAutomaticVisible = true;
        /// <summary>
        /// Parametro que indica si es visble el formularioo de actualizar
        /// </summary>
        public static bool _AutomaticVisible
        {
            get { return _lAutomaticVisible; }
            set { _lAutomaticVisible = value; }
        }

        private static string _cUpdateModo = "Automatic";
        /// <summary>
        /// Define que tipo de planificación de actualización se va a lanzar
        /// </summary>
        public static string _UpdateModo
        {
            get { return _cUpdateModo; }
            set { _cUpdateModo = value; }
        }
        private static string _cUpdateModoDonwload = "Automatic";
        /// <summary>
        /// Define que tipo de planificación de descargs se va a lanzar
        /// </summary>
        public static string _UpdateModoDownload
        {
            get { return _cUpdateModoDonwload; }
            set { _cUpdateModoDonwload = value; }
        }
        private static string _cUpdateModoInstall = "Automatic";
        /// <summary>
        /// Define que tipo de planificación de instalación se va a lanzar
        /// </summary>
        public static string _UpdateModoInstall
        {
            get { return _cUpdateModoInstall; }
            set { _cUpdateModoInstall = value; }
        }

        private static string _cUpdateCheckTime = "02:00";
        /// <summary>
        /// Hora para el check
        /// </summary>
        public static string _UpdateCheckTime
        {
            get { return _cUpdateCheckTime; }
            set { _cUpdateCheckTime = value; }
        }
        private static string _cUpdateDonwloadTime = "03:00";
        /// <summary>
        /// Hora para la descarga
        /// </summary>
        public static string _UpdateDownloadTime
        {
            get { return _cUpdateDonwloadTime; }
            set { _cUpdateDonwloadTime = value; }
        }
        private static string _cUpdateInstallTime = "04:00";
        /// <summary>
        /// Hora para la instlación
        /// </summary>
        public static string _UpdateInstallTime
        {
            get { return _cUpdateInstallTime; }
            set { _cUpdateInstallTime = value; }
        }

        private static string _cAssemblyName = "";
        /// <summary>
        /// Assembly con el que se lanza la aplicación
        /// </summary>
        public static string _AssemblyName
        {
            get { return _cAssemblyName; }
            set
            {
                _cAssemblyName = value;
                // This must run before _AssemblyTipo is assigned on the next line, because the
                // _AssemblyTipo setter reads _TipoAplicacionActualizacion to choose between
                // "actualización" and "migración".
                _TipoAplicacionActualizacion = CompareNameFile(_NombreDTSExe, _cAssemblyName) ? TipoAplicacionActualizacion.Zallavia : TipoAplicacionActualizacion.Sage50;
                // Any name that does not start with the update or migration executable name,
                // including an empty one, is treated as an install. Setting _AssemblyTipo here
                // also refreshes _AssemblyTipoTexto.
                _AssemblyTipo = (string.IsNullOrWhiteSpace(_cAssemblyName) || !(CompareNameFile(_NombreActualizaExe, _cAssemblyName) || CompareNameFile(_NombreDTSExe, _cAssemblyName))) ? TipoProceso.Instalar : TipoProceso.Actualizar;
            }
        }

        private static TipoProceso _eAssemblyTipo = TipoProceso.Instalar;
        /// <summary>
        /// Tipo de proceso que se va a realizar
        /// </summary>
        public static TipoProceso _AssemblyTipo
        {
            get { return _eAssemblyTipo; }
            set
            {
                _eAssemblyTipo = value;
                // The text depends on _TipoAplicacionActualizacion at the moment of assignment. If
                // that value changes later, this text is not recomputed until _AssemblyTipo is set
                // again.
                _AssemblyTipoTexto = (_eAssemblyTipo == TipoProceso.Instalar) ? "instalación" : ((_TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50) ? "actualización" : "migración");
            }
        }
        private static string _cAssemblyTipoTexto = "instalación";
        /// <summary>
        /// Texto de la versión en curso (instalar/actualizar)
        /// </summary>
        public static string _AssemblyTipoTexto
        {
            get { return _cAssemblyTipoTexto; }
            set { _cAssemblyTipoTexto = value; }
        }

        private static string _cAssemblyVersion = "0.0.0.0";
        /// <summary>
        /// Cadena con la versión del proceso
        /// </summary>		
        public static string _AssemblyVersion
        {
            get { return _cAssemblyVersion; }
            set { _cAssemblyVersion = value; }
        }

        private static TipoOrigen _eOrigen = TipoOrigen.Internet;
        /// <summary>
        /// Origen de la actualización
        /// </summary>		
        public static TipoOrigen _Origen
        {
            get { return _eOrigen; }
            set { _eOrigen = value; }
        }

        private static TipoActualizacion _eTipoActualizacion = TipoActualizacion.Diferencial;
        /// <summary>
        /// Tipo de Actualización
        /// </summary>
        public static TipoActualizacion _TipoActualizacion
        {
            get { return _eTipoActualizacion; }
            set { _eTipoActualizacion = value; }
        }

        private static TipoAplicacionActualizacion _eTipoAplicacionActualizacion = TipoAplicacionActualizacion.Sage50;
        /// <summary>
        /// Tipo de aplicación a actualizar
        /// </summary>		
        public static TipoAplicacionActualizacion _TipoAplicacionActualizacion
        {
            get { return _eTipoAplicacionActualizacion; }
            set { _eTipoAplicacionActualizacion = value; }
        }

        private static string _cVersionCd = string.Empty;
        /// <summary>
        /// Version del Cd
        /// </summary>		
        public static string _versionCd
        {
            get { return _cVersionCd; }
            set { _cVersionCd = value; }
        }

        private static string _cVersionInstalacion = string.Empty;
        /// <summary>
        /// Version de Instalación
        /// </summary>		
        public static string _versionInstalacion
        {
            get { return _cVersionInstalacion; }
            set { _cVersionInstalacion = value; }
        }

        private static string _cRutaLogs = string.Empty;
        /// <summary>
        /// Ruta donde se guardan los logs
        /// </summary>		
        public static string _RutaLogs
        {
            get { return _cRutaLogs; }
            set { _cRutaLogs = value; }
        }

        /// <summary>
        /// Nombre del fichero que se utilizará en las descargas
        /// </summary>
        public static string _FileInterno = "install.ini";

        /// <summary>
        /// Nombre del fichero config donde guardaremos datos desde diferentes ficheros de proceso
        /// </summary>
        public static string _FileConfigIni = "config.ini";

        private static bool _bCopiaSeguridad = true;
        /// <summary>
        /// Indica si queremos hacer copia de seguridad si es una actualización
        /// </summary>
        public static bool _CopiaSeguridad
        {
            get { return _bCopiaSeguridad; }
            set { _bCopiaSeguridad = value; }
        }

        private static bool _bActuaAvanzado = false;
        /// <summary>
        /// Indica si es una actualización del actua avanzado
        /// </summary>
        public static bool _ActuaAvanzado
        {
            get { return _bActuaAvanzado; }
            set { _bActuaAvanzado = value; }
        }

        private static string _cLogFile = "";
        /// <summary>
        /// fichero donde se indica la información de los logs
        /// </summary>
        public static string _LogFile
        {
            get { return _cLogFile; }
            set { _cLogFile = value; }
        }

        private static string _cLogFileInicio = "";
        /// <summary>
        /// fichero donde se indica la información de los logs pero al inicio
        /// </summary>
        public static string _LogFileInicio
        {
            get { return _cLogFileInicio; }
            set { _cLogFileInicio = value; }
        }

        private static string _cLogFileError = "";
        /// <summary>
        /// fichero donde se indica la información de los logs cuando hay un error
        /// </summary>
        public static string _LogFileError
        {
            get { return _cLogFileError; }
            set { _cLogFileError = value; }
        }

        private static string _cLogFileSql = "";
        /// <summary>
        /// fichero donde se indica la información de los logs cuando se ejecuta sql
        /// </summary>
        public static string _LogFileSql
        {
            get { return _cLogFileSql; }
            set { _cLogFileSql = value; }
        }

        private static string _cLogInstalSql = "";
        /// <summary>
        /// fichero donde se indica la información de los logs cuando se ejecuta sql en la instalación
        /// </summary>
        public static string _LogInstalSql
        {
            get { return _cLogInstalSql; }
            set { _cLogInstalSql = value; }
        }

        private static string _cRutaDllsUpdate = "";
        /// <summary>
        /// Ruta donde se encuentran las dlls de la actualización
        /// </summary>		
        public static string _RutaDllsUpdate
        {
            get { return _cRutaDllsUpdate; }
            set { _cRutaDllsUpdate = value; }
        }

        private static string _cRutaDllsUpdateAddons = "";
        /// <summary>
        /// Ruta donde se descargaran las dlls de los addons a actualizar
        /// </summary>		
        public static string _RutaDllsUpdateAddons
        {
            get
            {
                // The first read creates the folder under the temp directory, deleting any
                // existing contents first. Later reads reuse it without clearing it again.
                if (string.IsNullOrWhiteSpace(_cRutaDllsUpdateAddons))
                {
                    _cRutaDllsUpdateAddons = Path.Combine(Path.GetTempPath(), "Sage50Addons", "Librerias");
                    Functions._EliminarCarpeta(_cRutaDllsUpdateAddons);
                    Functions._CreateFolderTemp(_cRutaDllsUpdateAddons);
                }
                return _cRutaDllsUpdateAddons;
            }
            set { _cRutaDllsUpdateAddons = value; }
        }

        public static List<string> _AddonsInstalar = null;

        private static bool _lCheckInstancia = true;
        /// <summary>
        /// Indicador de si se comprueba la instancia o no
        /// </summary>
        public static bool _CheckInstancia
        {
            get { return _lCheckInstancia; }
            set { _lCheckInstancia = value; }
        }

        public static string _FileExe = "sage.50.exe";

        private static string _cCarpetaLibrerias = "";
        /// <summary>
        /// Carpeta de librerías de la versión instalada
        /// </summary>		
        public static string _CarpetaLibrerias
        {
            get { return _cCarpetaLibrerias; }
            set { _cCarpetaLibrerias = value; }
        }

        /// <summary>
        /// Alianzas Sage50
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
            Azure = 9
        }

        /// <summary>
        /// URL de la ayuda
        /// </summary>
        public static string _UrlAyuda = "https://ayuda.example/help/Default.htm#CSHID={0}";

        /// <summary>
        /// Constantes para los ids de mensajes
        /// </summary>
        public static string _VariableNotificaciones = "NOTIFICACIONES";
        public static string _VariableFechaMigracion = "FechaMigracion";

        public static string _VariableViaActualizacion = "ModoActualizacion";

        public static string _VariableMIDP = "MIDP";
        private static eViaActualizacion _eViaActualizacion = eViaActualizacion.Manual;
        /// <summary>
        /// Enumerado del tipo de actualización que se va a llevar a cabo  del sage
        /// </summary>
        public static eViaActualizacion _ViaActualizacion
        {
            get { return _eViaActualizacion; }
            set { _eViaActualizacion = value; }
        }

        private static string _cVersionRelease = "";
        /// <summary>
        /// La versión que el procedimiento de actualización interna considera que es la versión de grabación de la actualización 
        /// </summary>
        public static string _VersionRelease
        {
            get { return _cVersionRelease; }
            set { _cVersionRelease = value; }
        }

        private static string _cPasswordUsuarioSA = "";
        /// <summary>
        /// Información de la password del usuario SA de SQL Server
        /// </summary>
        public static string _PasswordUsuarioSA
        {
            get { return _cPasswordUsuarioSA; }
            set { _cPasswordUsuarioSA = value; }
        }

        #endregion

        #region Params Actualizar Analisis puesto
        public static List<GrupoDetalle> _GruposDetalle;

        #endregion

        #region diccionario de actualziacion
        public static Dictionary<string, object> _ParamsJson = null;

        /// <summary>
        /// Mensajes del log guardados para su posterior visualización
        /// </summary>
        public static Dictionary<string, string> _dicMensajesLog = new Dictionary<string, string>();

        public static Dictionary<string, string> _ListFilesInstal = new Dictionary<string, string>();

        #endregion

        #region clase datos liences
        private static Eula _oEula = null;
        /// <summary>
        /// Objeto con la información de la licencia
        /// </summary>    
        public static Eula _Eula
        {
            get { return _oEula; }
            set { _oEula = value; }
        }
        #endregion

        #region check permisos
        private static int _lCheckPermisos = 0;
        /// <summary>
        /// Información del chequeo de permisos en la instalación
        /// </summary>
        public static int _CheckPermisos
        {
            get { return _lCheckPermisos; }
            set { _lCheckPermisos = value; }
        }
        #endregion

        #region gestión procesos
        private static GestionProcesos oGestionProcesos = null;
        /// <summary>
        /// Info de la gestión de procesos de la actualización
        /// </summary>
        public static GestionProcesos _GestionProcesos
        {
            // Created on first access and shared for the rest of the process. There is no locking,
            // so concurrent first reads could create separate instances.
            get
            {
                if (null == oGestionProcesos)
                {
                    oGestionProcesos = new GestionProcesos();
                }
                return oGestionProcesos;
            }
        }
        #endregion

        #region gestión resultados
        private static GestionResultados oGestionResultados = null;
        /// <summary>
        /// Info de la gestión de resultados del sql de la actualización
        /// </summary>
        public static GestionResultados _GestionResultados
        {
            get
            {
                if (null == oGestionResultados)
                {
                    oGestionResultados = new GestionResultados();
                }
                return oGestionResultados;
            }
        }
        #endregion

        #region gestión notificaciones
        private static GestionNotificaciones oGestionNotificaciones = null;
        /// <summary>
        /// Info de la gestión de notificaciones de la actualización
        /// </summary>
        public static GestionNotificaciones _GestionNotificaciones
        {
            get
            {
                if (null == oGestionNotificaciones)
                {
                    oGestionNotificaciones = new GestionNotificaciones();
                }
                return oGestionNotificaciones;
            }
        }
        #endregion

        #region  principal
        private static string cComunesPripal = "";
        /// <summary>
        /// Info del grupo de empresa principal
        /// </summary>
        public static string _ComunesPripal
        {
            get
            {
                // Recomputed on every read. It returns the comunes value of the first group marked
                // "Si" as principal, or null if there is none. It throws if _GruposDetalle has not
                // been assigned.
                cComunesPripal = _GruposDetalle.AsEnumerable().Where(row => row._pripal == "Si").Select(b => b._comunes).FirstOrDefault();
                return cComunesPripal;
            }
        }
        #endregion

        #region versión anterior
        private static string _cVersionAnteriorCodcom = "";
        /// <summary>
        /// Versión de actualización anterior
        /// </summary>
        public static string _VersionAnteriorCodcom
        {
            get { return _cVersionAnteriorCodcom; }
            set
            {
                // Every assigned value is normalised, so the getter never returns the raw text
                // that was passed in.
                _cVersionAnteriorCodcom = FormatearVersionAnterior(value);
            }

        }

        #endregion

        #region gestión sql server
        private static SqlServerPass oGestionSqlServerPass = null;
        /// <summary>
        /// Gestión de Sql Server
        /// </summary>
        public static SqlServerPass _GestionSqlServerPass
        {
            get
            {
                if (null == oGestionSqlServerPass)
                {
                    oGestionSqlServerPass = new SqlServerPass();
                }
                return oGestionSqlServerPass;
            }

        }

        #endregion

        #region Gestion llamada WS
        private static ClassAlliance oClassAlliance = null;
        /// <summary>
        /// Gestión de alianzas
        /// </summary>
        public static ClassAlliance _ClassAlliance
        {
            get
            {
                if (null == oClassAlliance)
                {
                    oClassAlliance = new ClassAlliance();
                }
                return oClassAlliance;
            }
        }

        #endregion

        #region Datos para el log..
        private static string _cLogFileParams = "";
        /// <summary>
        /// fichero donde se indica la información de los logs
        /// </summary>
        public static string _LogFileParams
        {
            get { return _cLogFileParams; }
            set { _cLogFileParams = value; }
        }

        /// <summary>
        /// Defaults to the installer log format.
        /// </summary>
        private static Params.eLogFormat _cLogFormat = Params.eLogFormat.Instalador;
        /// <summary>
        /// Formato del fichero de log
        /// </summary>
        public static Params.eLogFormat _LogFormat
        {
            get { return _cLogFormat; }
            set { _cLogFormat = value; }
        }
        #endregion

        /// <summary>
        /// Carpeta de datos de compartida Alliance
        /// </summary>   
        public static string _FolderAlliance
        {
            get { return _cFolderAlliance; }
            set { _cFolderAlliance = value; }
        }

        private static string _cFolderAlliance = "Sage50";

        public enum eLogFormat
        {
            Instalador = 1,
            Sage50 = 2
        }
        #region textos
        /// <summary>
        /// Enum indica notificaciones
        /// </summary>
        public static eTipoNotificaciones _Notificaciones = eTipoNotificaciones.NoAceptado;
        #endregion

        #region metodos
        /// <summary>
        /// Metodo que inicializa los parámetros de las variables
        /// </summary>
        public static void CargarDatos()
        {
            //15/12 -31/12 es el nuevo ejercicio
            _Ejercicio = (DateTime.Now.Month == 12) && !(DateTime.Now.Day < 15) ? DateTime.Now.Year + 1 : DateTime.Now.Year;

            // Zallavia migrations always use a full update. For Sage50 the current value is kept.
            _TipoActualizacion = (_TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia) ? TipoActualizacion.Total : _TipoActualizacion;

            Functions._GetFolderName();

            // CargarDatosActualizar reads _AssemblyTipo, and CargarDiccionarios reads
            // _TipoAplicacionActualizacion. Both are set through _AssemblyName, so that name
            // should be assigned before calling this.
            CargarDatosActualizar();

            CargarDiccionarios();
        }

        public static bool _GetParamsDic(string tcClave, out object toValor)
        {
            // The out value is null whenever false is returned.
            toValor = null;
            if (null == _ParamsJson)
            {
                return false;
            }
            if (!_ParamsJson.ContainsKey(tcClave))
            {
                return false;
            }
            toValor = _ParamsJson[tcClave];
            return true;
        }

        public static void _CargarAssemblys()
        {
            // Each call adds another handler, so this should be called only once per process.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Método que encapsula el método que busca un texto correspondiente para un tipo de actualización
        /// </summary>
        /// <param name="tcTexto">Texto a buscar</param>
        /// <returns>Si existe en diccionario, retorna dicho texto, sino retorna mismo texto.</returns>
        public static string _ObtenerTextoActua(string tcTexto)
        {
            // Sage50 updates use the wording as given. Only Zallavia migrations translate update
            // words into migration words.
            if (_TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                return tcTexto;
            }

            string lcTexto = string.Empty;
            if (_dicTextos.TryGetValue(tcTexto, out lcTexto))
            {
                return lcTexto;
            }

            // A missing translation is reported only while a debugger is attached. Otherwise the
            // original text is returned silently.
            if (Debugger.IsAttached)
            {
                _MessageBox("No existe texto " + tcTexto, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return tcTexto;
        }

        public static void _ObtenerCarpetaLibrerias()
        {
            _cCarpetaLibrerias = "";
            string lcExeVersion = Path.Combine(Params._Rutainstall, "LIBRERIAS_NET", Params._FileExe);
            if (File.Exists(lcExeVersion))
            {
                string lcVersion = _GetFileVersion(lcExeVersion);
                if (!string.IsNullOrWhiteSpace(lcVersion))
                {
                    // Drops the last version component, so a file version of "2024.1.5.0" gives
                    // the folder name "2024.1.5". A version with no dot would make LastIndexOf
                    // return -1, and Substring would throw.
                    int lnUltimoPunto = lcVersion.LastIndexOf(".");
                    _cCarpetaLibrerias = lcVersion.Substring(0, lnUltimoPunto);
                }
            }
            else
            {
                // When the executable is not found under the install path, the newest matching
                // version folder in the server path is used instead.
                _cCarpetaLibrerias = _ObtenerCarpetaLibreriasServidor();
            }

        }

        public static string _ObtenerCarpetaLibreriasServidor(string tcRuta = "")
        {
            tcRuta = string.IsNullOrWhiteSpace(tcRuta) ? Params._Rutaservidor : tcRuta;
            string lcIdVersion = string.Empty;
            // Throws if the path does not exist; there is no existence check before listing.
            string[] folders = Directory.GetDirectories(tcRuta, "*.*");
            if (0 < folders.Length)
            {
                // Folders are sorted by numeric version in descending order before filtering. The
                // first folder that has a name such as "2024.1.5" or "50.7800.3" and also contains
                // the executable is therefore the highest such version.
                lcIdVersion = (from lcDirName in folders
                               select new DirectoryInfo(lcDirName) into di
                               orderby Functions._ConvertVersionToNumber(di.Name) descending
                               select di
                               into loDir
                               where (Regex.IsMatch(loDir.Name, "^[0-9]{4}\\.[0-9]{1}\\.[0-9]{1,3}$")
                                        || Regex.IsMatch(loDir.Name, "^50\\.[0-9]{4}\\.[0-9]{1,3}$"))
                                        && File.Exists(Path.Combine(loDir.FullName, Params._FileExe))
                               select loDir.Name)
                               .ToList<string>()
                               .FirstOrDefault<string>();
            }
            if (string.IsNullOrEmpty(lcIdVersion))
            {
                // When no version folder qualifies, callers get the fixed folder name "librerias"
                // rather than an empty string.
                lcIdVersion = "librerias";
            }
            return lcIdVersion;
        }



        public static string _ObtenerLicencia(string tcComunes)
        {
            string lcLicencia = string.Empty;
            DataTable loDatos = new DataTable();
            // The database name comes from the comunes value and is concatenated into the SQL
            // text, not passed as a parameter.
            string lcSqlSentence = "select licencia, clave, clave2 from " + DB.SQLDatabaseReal(tcComunes, "CODCOM");
            DB.SQLExec(lcSqlSentence, ref loDatos);
            // Only the first row is used. With no rows, an empty licence is returned.
            if (null != loDatos && loDatos.Rows.Count > 0)
            {
                string lcDatoCifrado = System.Convert.ToString(loDatos.Rows[0]["licencia"]).Trim();
                string lcDatoKey = System.Convert.ToString(loDatos.Rows[0]["clave"]).Trim();
                string lcDatoIV = System.Convert.ToString(loDatos.Rows[0]["clave2"]).Trim();
                lcLicencia = Criptografia.Criptografia._ObtenerLicencia(lcDatoCifrado, lcDatoKey, lcDatoIV);
            }
            _DisposeDatatable(loDatos);
            return lcLicencia;
        }

        /// <summary>
        /// Método para obtener la licencia que traemos de la instalación
        /// </summary>
        /// <returns>Licencia con el formato SWxxxxx000SO</returns>
        public static string _ObtenerLicenciaInstal()
        {
            // An explicitly set licence takes precedence over the flavour table.
            if (!string.IsNullOrWhiteSpace(Params._Licencia))
            {
                return Params._Licencia;
            }
            string lcLicencia = "";
            // An unknown flavour key yields an empty licence.
            if (Params._dicLicencias.ContainsKey(Params._Sabor))
            {
                lcLicencia = Params._dicLicencias[Params._Sabor];
            }
            return lcLicencia;
        }

        /// <summary>
        /// Obtiene la contraseña de sage para sql a partir de caracteres de la licencia
        /// </summary>
        /// <param name="tcLicencia">Licencia del usuario sa</param>
        public static string _ObtenerPasswordSql(string tcLicencia = "")
        {
            // An explicit licence wins; otherwise the installer licence is used, which itself
            // falls back to the per-flavour table.
            string lcLicencia = !string.IsNullOrWhiteSpace(tcLicencia) ? tcLicencia : _ObtenerLicenciaInstal();

            // Fewer than 8 characters would make the Substring calls below throw, so short or
            // blank licences yield an empty password instead.
            if (string.IsNullOrWhiteSpace(lcLicencia) || lcLicencia.Length < 8)
            {
                return "";
            }

            // Builds the password from two three-character slices of the licence: characters 5-7,
            // then 2-4. For a licence "ABCDEFGHIJ" the result is "brinoria#FGH&CDE". The length
            // check above guarantees both slices exist, since the highest index read is 7.
            lcLicencia = "brinoria#" + lcLicencia.Substring(5, 3) + "&" + lcLicencia.Substring(2, 3);
            return lcLicencia;
        }

        /// <summary>
        /// Método que guarda mensaje del log para inmediata o posterior visualización
        /// </summary>
        /// <param name="tcClave">Identificador del mensaje</param>
        /// <param name="tcMsg">Mensaje a guardar</param>
        public static void _GuardarMensajeLog(string tcClave, string tcMsg)
        {
            // An existing key is overwritten, so only the latest message for each identifier is
            // kept.
            if (_dicMensajesLog.ContainsKey(tcClave))
            {
                _dicMensajesLog[tcClave] = tcMsg;
            }
            else
            {
                _dicMensajesLog.Add(tcClave, tcMsg);
            }
        }

        /// <summary>
        /// Método que devuelve un mensaje guardado en diccionario.
        /// </summary>
        /// <param name="tcClave">Identificador del mensaje</param>
        /// <returns>El resultado es el texto del mensaje</returns>
        public static string _ObtenerMensajeLog(string tcClave)
        {
            // An unknown identifier returns an empty string.
            if (_dicMensajesLog.ContainsKey(tcClave))
            {
                return _dicMensajesLog[tcClave];
            }
            return "";
        }

        /// <summary>
        /// Mensajes estáticos utilizados
        /// </summary>
        public enum eTipoMensaje
        {
            nocompatible = 1,
            terminales = 2,
            terminalesnotifica = 3,
            versionincorrecta = 4,
            versionincorrectanotifica = 5
        }
        public static string _GetMessage(eTipoMensaje tcTipo)
        {
            string lcMessage = "Mensaje no definido";
            // During installation only the Windows compatibility message is defined. The other
            // types return "Mensaje no definido".
            if (_AssemblyTipo == TipoProceso.Instalar)
            {
                if (tcTipo == eTipoMensaje.nocompatible)
                {
                    lcMessage = "No es posible instalar " + _NombreProducto + "." + Environment.NewLine +
                                "La versión de Windows de este ordenador no es compatible con " + _NombreProducto + "." + Environment.NewLine +
                                Environment.NewLine +
                                "Solo es posible instalar " + _NombreProducto + " en ordenadores con una versión de Windows igual o superior a Windows 10 o Windows Server 2016.";
                }
            }
            else
            {
                switch (tcTipo)
                {
                    case eTipoMensaje.nocompatible:
                        lcMessage = "No es posible actualizar " + _NombreProducto + "." + Environment.NewLine +
                                    "La versión de Windows de este ordenador no es compatible con " + _NombreProducto + "." + Environment.NewLine +
                                    Environment.NewLine +
                                    "Para poder actualizar " + _NombreProducto + " debe actualizar la versión de Windows del ordenador a una versión igual o superior a Windows 10 o Windows Server 2016.";
                        break;
                    case eTipoMensaje.terminales:
                        lcMessage = "Se han detectado ordenadores desde los que se accede a " + _NombreProducto + " que no son compatibles con la aplicación.";
                        break;
                    case eTipoMensaje.terminalesnotifica:
                        lcMessage = "No se ha podido actualizar " + _NombreProducto + ", ejecute el proceso de actualización manualmente para más información." + Environment.NewLine + Environment.NewLine
                        + "Ejecute el fichero " + Params._FicheroActualizaExe + " en el terminal de " + _NombreProducto + ".";
                        break;
                    case eTipoMensaje.versionincorrecta:
                        lcMessage = "Su versión de " + _NombreProducto + " es anterior a 50.7740.3." + Environment.NewLine
                        + "Como paso previo para revisar la compatibilidad de sus ordenadores con la última versión, por lo que necesita actualizar primero a la versión 50.7800";
                        break;
                    case eTipoMensaje.versionincorrectanotifica:
                        lcMessage = "No se ha podido actualizar " + _NombreProducto + ", ejecute el proceso de actualización manualmente para más información." + Environment.NewLine + Environment.NewLine
                        + "Ejecute el fichero " + Params._FicheroActualizaExe + " en el terminal de " + _NombreProducto + ".";
                        break;
                }
            }
            return lcMessage;
        }

        public static object _GetValueGlobal(string tcKey)
        {
            // The global dictionary is built on first use. Unknown keys return an empty string,
            // not null.
            if (null == _diccionarioGlobal)
            {
                CargarDiccionarioGlobal();
            }
            if (null != _diccionarioGlobal && _diccionarioGlobal.ContainsKey(tcKey))
            {
                return _diccionarioGlobal[tcKey];
            }
            return "";
        }

        public static bool _IsPasswordOld(string tcPass)
        {
            return Params._ListOldPass.Contains(tcPass);
        }

        public static bool _IsLicenciaDemo(string tcLicencia = "")
        {
            tcLicencia = string.IsNullOrWhiteSpace(tcLicencia) ? Params._Licencia : tcLicencia;
            // A blank licence, or any licence containing "DEMO" in any case, counts as demo.
            if (string.IsNullOrWhiteSpace(tcLicencia) || tcLicencia.ToUpper().Contains("DEMO"))
            {
                return true;
            }
            // The licences in the per-flavour table are also treated as demo. The comparison
            // ignores case and surrounding spaces.
            return Params._dicLicencias.AsEnumerable().Where(x => x.Value.ToUpper().Trim() == tcLicencia.ToUpper().Trim()).Count() > 0;
        }

        public static bool _IsAsesorContable(string tcComunes = "")
        {
            string lcLicencia = Params._GetLicencia("");
            if (!string.IsNullOrWhiteSpace(lcLicencia) && lcLicencia.Length >= 2)
            {
                int lnAsesor = _GetAsesorContable(lcLicencia, tcComunes);
                // Requires both the product type 2 (prefix "SY" or "SZ") and a positive adviser
                // value, which only the "SY" prefix gives.
                if (_GetTipoProducto(lcLicencia, tcComunes) == 2 && lnAsesor > 0) return true;
            }
            return false;
        }

        public static int _GetAsesorContable(string tcLicencia = "", string tcComunes = "")
        {
            if (string.IsNullOrWhiteSpace(tcLicencia))
            {
                tcLicencia = _ObtenerLicencia(tcComunes);
            }
            // Only the "SY" licence prefix returns 10. Every other licence, or an empty one,
            // returns 0.
            if (!string.IsNullOrWhiteSpace(tcLicencia) && tcLicencia.Length >= 2 && tcLicencia.Substring(0, 2) == "SY")
            {
                return 10;
            }
            return 0;
        }

        public static int _GetTipoProducto(string tcLicencia = "", string tcComunes = "")
        {
            // -1 means no usable licence.
            int lnProducto = -1;
            if (string.IsNullOrWhiteSpace(tcLicencia))
            {
                tcLicencia = _ObtenerLicencia(tcComunes);
            }
            if (!string.IsNullOrWhiteSpace(tcLicencia) && tcLicencia.Length >= 2)
            {
                // Any two-character prefix not listed in the switch defaults to product 2.
                lnProducto = 2;
                switch (tcLicencia.Substring(0, 2))
                {
                    case "SY":
                    case "SZ":
                        lnProducto = 2;
                        break;
                    case "SW":
                        lnProducto = 1;
                        break;
                    case "SV":
                        lnProducto = 0;
                        break;
                }
            }
            return lnProducto;
        }

        public static string _GetLicencia(string tcComunes = "")
        {
            string lcLicencia = string.Empty;
            // Without an explicit comunes value this reads _ComunesPripal, which dereferences
            // _GruposDetalle. That list must be loaded first, or a NullReferenceException follows.
            string cComunes = !string.IsNullOrWhiteSpace(tcComunes) ? tcComunes : Params._ComunesPripal;
            if (!string.IsNullOrWhiteSpace(cComunes))
            {
                lcLicencia = _ObtenerLicencia(cComunes);
            }
            return lcLicencia;
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Metodo que carga el diccionario global
        /// </summary>
        private static void CargarDiccionarioGlobal()
        {
            _diccionarioGlobal = new Dictionary<string, object>();
            string lcUrl = Functions._GetEntornoServices();
            _diccionarioGlobal.Add("wc_ServicesSage50", lcUrl);
            // The WS address relies on the services URL ending in a separator, because "WS/" is
            // appended directly.
            string lcWSUrl = lcUrl + "WS/";
            _diccionarioGlobal.Add("wc_ServicesSage50_WS", lcWSUrl);
            _diccionarioGlobal.Add("wc_ServicesSage50_WS_User", "S50");
            _diccionarioGlobal.Add("wc_ServicesSage50_WS_Pass", "<WS_PASSWORD>");
        }

        /// <summary>
        /// Método que carga los parametros de configuracion que se leen del parametro de las versiones liberadas en CD (la que se elige)
        /// </summary>
        private static void CargarDatosActualizar()
        {
            if (_AssemblyTipo == TipoProceso.Actualizar)
            {
                string lcRutaBase = Functions._GetFolderName();
                // The terminal path comes from the download ini file and defaults to the
                // executable folder. It is cleared if that folder lacks the expected terminal
                // files.
                _Rutaterminal = Functions._AddBS(Functions.LeerConfigIni("[rutaterminal]", lcRutaBase, _FileInterno));
                _Rutaterminal = (string.IsNullOrWhiteSpace(_Rutaterminal)) ? lcRutaBase : _Rutaterminal;
                if (!Functions._CheckRutaTerminalFicheros(_Rutaterminal))
                {
                    _Rutaterminal = "";
                }

                string lcRutaServidorNueva = "";
                // The server path is always overwritten with the [SERVIDOR] value read from the
                // terminal path, even when that value is empty.
                Functions._GetLabelConfig(_Rutaterminal, "[SERVIDOR]", true, ref lcRutaServidorNueva);
                _Rutaservidor = lcRutaServidorNueva;
                // The CD path is searched for when the run is not automatic or no install path is
                // set. The terminal path is tried first, then the executable folder, and finally
                // the executable folder itself if it is a CD.
                if (!_Automatic || string.IsNullOrWhiteSpace(_Rutainstall))
                {
                    lcRutaServidorNueva = "";
                    Functions._GetRutaCD(Params._Rutaterminal, ref lcRutaServidorNueva);

                    if (string.IsNullOrWhiteSpace(lcRutaServidorNueva))
                    {
                        Functions._GetRutaCD(lcRutaBase, ref lcRutaServidorNueva);
                    }

                    if (string.IsNullOrWhiteSpace(lcRutaServidorNueva) && Functions._EsRutaCd(lcRutaBase))
                    {
                        lcRutaServidorNueva = lcRutaBase;
                    }

                    _Rutainstall = lcRutaServidorNueva;
                }

                if (!_Automatic)
                {
                    // This marks the origin as CD when there is no install path or when a terminal
                    // path exists. Only automatic runs keep the previously set origin.
                    _Origen = (string.IsNullOrWhiteSpace(_Rutainstall) || !string.IsNullOrWhiteSpace(_Rutaterminal)) ? TipoOrigen.CD : TipoOrigen.Internet;
                }

                lcRutaServidorNueva = "";
                Functions._GetLabelConfig(_Rutaterminal, "[ACT_COPIASEG]", false, ref lcRutaServidorNueva);
                if (!string.IsNullOrWhiteSpace(lcRutaServidorNueva))
                {
                    // "SI" turns backups on and "NO" turns them off. Any other non-empty value
                    // leaves the current setting unchanged.
                    _CopiaSeguridad = (lcRutaServidorNueva.ToUpper().Trim() == "SI") || Params._CopiaSeguridad;
                    _CopiaSeguridad = (lcRutaServidorNueva.ToUpper().Trim() == "NO") ? false : Params._CopiaSeguridad;
                }
            }
        }

        /// <summary>
        /// Método para cargar el diccionario de textos que utiliza método _ObtenerTextoActua.
        /// El diccionario asociado a Callabex vacío ya que no se utiliza con este tipo de actualización.
        /// </summary>
        private static void CargarDiccionarios()
        {
            // The dictionary is always recreated, so for Sage50 it stays empty and
            // _ObtenerTextoActua returns the input text unchanged.
            _dicTextos = new Dictionary<string, string>();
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

        private static void ListEmbeddedResourceNames() //Used to verify output
        {
            Trace.WriteLine("Listing Embedded Resource Names");
            foreach (string name in Assembly.GetExecutingAssembly().GetManifestResourceNames())
                Trace.WriteLine("Resource: " + name);
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Dictionary<string, string> lcDicAssemblys = new Dictionary<string, string>();
            lcDicAssemblys.Add("System.Runtime.CompilerServices.Unsafe", "System.Runtime.CompilerServices.Unsafe.dll");

            // Relative "librerias_net" resolves against the process working directory when no
            // update DLL path is set.
            string lcRutaAssemblyNew = !string.IsNullOrWhiteSpace(Params._RutaDllsUpdate) ? Path.Combine(Params._RutaDllsUpdate, "librerias") : "librerias_net";

            AssemblyName objAssemblyName = new AssemblyName(args.Name);
            foreach (KeyValuePair<string, string> loDato in lcDicAssemblys)
            {
                // This assembly is loaded from the fixed file name regardless of the requested
                // version.
                if (objAssemblyName.Name.Equals(loDato.Key))
                {
                    return Assembly.LoadFrom(Path.Combine(lcRutaAssemblyNew, loDato.Value));
                }
            }

            // Redirected names come from the binding redirects of the update's sage.50.exe.config,
            // read once.
            GetAssemblys();
            if (_dicAssemblys.ContainsKey(objAssemblyName.Name))
            {
                string lcCarpeta = !string.IsNullOrWhiteSpace(Params._RutaDllsUpdate) ? Path.Combine(Params._RutaDllsUpdate, "librerias") : "librerias_net";
                string lcArchivo = string.Empty;
                // These two assemblies ship as executables, so they are loaded by their .exe name.
                // All others use .dll.
                if (objAssemblyName.Name == "sage.50" || objAssemblyName.Name == "callabex.s50.progressbar")
                {
                    lcArchivo = objAssemblyName.Name + ".exe";
                }
                else
                {
                    lcArchivo = objAssemblyName.Name + ".dll";
                }
                return Assembly.LoadFrom(Path.Combine(lcCarpeta, lcArchivo));
            }

            // Returning null lets the runtime report the load failure normally.
            return null;
        }


        private static bool CompareNameFile(string tcOrigen, string tcDestino)
        {
            // The comparison is a case-insensitive prefix match, so "ActualizarSage50_v2.exe" also
            // counts as the update executable. tcDestino must not be null.
            if (tcDestino.ToLower().StartsWith(tcOrigen.ToLower()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Método que formatea la versión anterior para obtener el formato esperado. Se formate también si tiene un idioma para obtener la versión correcta
        /// </summary>
        /// <param name="tcVersion"></param>
        /// <returns></returns>
        private static string FormatearVersionAnterior(string tcVersion)
        {
            // Text after the first space, such as a language tag, is removed. A 9-character result
            // with ".0." at index 2 loses that "0.", so "50.0.7800" becomes "50.7800".
            if (!string.IsNullOrWhiteSpace(tcVersion) && tcVersion.IndexOf(" ") >= 0)
            {
                tcVersion = tcVersion.Substring(0, tcVersion.IndexOf(" ")).Trim();
                if (tcVersion.Length == 9 && tcVersion.Substring(2, 3) == ".0.")
                {
                    tcVersion = tcVersion.Substring(0, 3) + tcVersion.Substring(5, 4);
                }
            }
            return tcVersion;
        }

        private static void GetAssemblys()
        {
            // With no update path nothing is read, and a later call will try again once the path
            // is set.
            if (string.IsNullOrWhiteSpace(_RutaDllsUpdate))
            {
                return;
            }
            // Once any redirect has been read, the config file is never parsed again.
            if (null != _dicAssemblys && _dicAssemblys.Count > 0)
            {
                return;
            }
            _dicAssemblys = new Dictionary<string, string>();
            try
            {
                string lcFicheroConfigLibrerias = Path.Combine(_RutaDllsUpdate, "librerias", "sage.50.exe.config");
                if (!File.Exists(lcFicheroConfigLibrerias))
                {
                    return;
                }
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(lcFicheroConfigLibrerias);
                System.Xml.XmlNode lcXmlNode = doc.SelectSingleNode("configuration/runtime");
                if (null == lcXmlNode)
                {
                    return;
                }
                foreach (System.Xml.XmlNode lcXmlNodeNivel2 in lcXmlNode.ChildNodes)
                {
                    if (lcXmlNodeNivel2.Name == "assemblyBinding")
                    {
                        foreach (System.Xml.XmlNode lcXmlNodeNivel3 in lcXmlNodeNivel2.ChildNodes)
                        {
                            if (lcXmlNodeNivel3.Name == "dependentAssembly")
                            {
                                string lcValorName = string.Empty;
                                string lcValorStrong = string.Empty;
                                string lcValorOld = string.Empty;
                                string lcValorNew = string.Empty;

                                foreach (System.Xml.XmlNode lcXmlNodeNivel4 in lcXmlNodeNivel3.ChildNodes)
                                {
                                    if (lcXmlNodeNivel4.Name == "assemblyIdentity")
                                    {
                                        // A missing attribute here throws. The catch below then
                                        // ends the whole parse, keeping only the entries added so
                                        // far.
                                        lcValorName = lcXmlNodeNivel4.Attributes["name"].Value;
                                        lcValorStrong = lcXmlNodeNivel4.Attributes["publicKeyToken"].Value;
                                    }
                                    else if (lcXmlNodeNivel4.Name == "bindingRedirect")
                                    {
                                        lcValorOld = lcXmlNodeNivel4.Attributes["oldVersion"].Value;
                                        lcValorNew = lcXmlNodeNivel4.Attributes["newVersion"].Value;
                                    }
                                }

                                // Only the first redirect for each assembly name is kept.
                                if (!string.IsNullOrWhiteSpace(lcValorName) && !string.IsNullOrWhiteSpace(lcValorNew) && !_dicAssemblys.ContainsKey(lcValorName))
                                {
                                    _dicAssemblys.Add(lcValorName, lcValorNew);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string lcError = ex.Message;
            }
        }
        #endregion

        #region clase parámetros de instalación
        /// <summary>
        /// Parámetros del modo instalador
        /// </summary>
        public class InstalarParams
        {
            private string _cBdComunes = "";
            /// <summary>
            /// Base de datos de comunes
            /// </summary>
            public string _BdComunes
            {
                get { return _cBdComunes; }
                set { _cBdComunes = value; }
            }

            private string _cBdGestion = "";
            /// <summary>
            /// Base de datos de gestión
            /// </summary>
            public string _BdGestion
            {
                get { return _cBdGestion; }
                set { _cBdGestion = value; }
            }

            private string _cEjerNuevo = "";
            /// <summary>
            /// Ejercicio nuevo
            /// </summary>
            public string _EjerNuevo
            {
                get { return _cEjerNuevo; }
                set { _cEjerNuevo = value; }
            }

            private string _cSufijo = "";
            /// <summary>
            /// Sufijo
            /// </summary>
            public string _Sufijo
            {
                get { return _cSufijo; }
                set { _cSufijo = value; }
            }

            private DateTime? _dFechaIniEjer;
            /// <summary>
            /// Fecha de inicio del ejercicio
            /// </summary>
            public DateTime? _FechaIniEjer
            {
                get { return _dFechaIniEjer; }
                set { _dFechaIniEjer = value; }
            }

            private DateTime? _dFechaFinEjer;
            /// <summary>
            /// Fecha de fin del ejercicio
            /// </summary>
            public DateTime? _FechaFinEjer
            {
                get { return _dFechaFinEjer; }
                set { _dFechaFinEjer = value; }
            }

            private string _cEmpresa = "01";
            /// <summary>
            /// Código de empresa
            /// </summary>
            public string _Empresa
            {
                get { return _cEmpresa; }
                set { _cEmpresa = value; }
            }

            private List<ClassAddon> lstAddonsBase;
            /// <summary>
            /// Addons base
            /// </summary>
            public List<ClassAddon> _AddonsBase
            {
                get { return lstAddonsBase; }
                set { lstAddonsBase = value; }
            }

            private Dictionary<string, string> dicBds = new Dictionary<string, string>();
            /// <summary>
            /// Diccionario de bases de datos
            /// </summary>
            public Dictionary<string, string> _dicBds
            {
                get { return dicBds; }
                set { dicBds = value; }
            }

            private string _cGrupoEmpresa = "";
            /// <summary>
            /// Grupo de empresa
            /// </summary>
            public string _GrupoEmpresa
            {
                get { return _cGrupoEmpresa; }
                set { _cGrupoEmpresa = value; }
            }
        }
        #endregion
    }
}
