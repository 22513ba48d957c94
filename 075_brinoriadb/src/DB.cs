using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using brinoria.db.interficies;

namespace brinoria.db
{
    /// <summary>
    /// Acceso a datos de la aplicación: construye el texto T-SQL y lo ejecuta contra SQL Server con
    /// System.Data.SqlClient. Guarda el estado compartido de la sesión: la conexión abierta, los alias
    /// de bases de datos (COMUNES, GESTION, ZALLAVIASYS, los módulos y los ejercicios), la transacción
    /// de cada hilo, las variables globales y las cachés de esquema y módulos.
    /// Los errores no se lanzan: se guardan en Error_Message / Error_Message_Exception.
    /// </summary>
    public static partial class DB
    {
        #region Estado de la conexión
        /// <summary>Cadena de conexión activa (campo: se lee y se limpia por reflexión).</summary>
        public static string Conexion = "";
        /// <summary>Último mensaje de error (campo: se lee por reflexión).</summary>
        public static string Error_Message = "";
        public static Exception Error_Message_Exception = null;
        /// <summary>Nombre real de la base de datos de COMUNES del grupo activo ("COMU" + código de grupo).</summary>
        public static string DbComunes = "";
        /// <summary>Ejercicio (año) predeterminado de la sesión.</summary>
        public static string Ejercicio_EW = "";
        /// <summary>Usuario de SQL Server de la conexión.</summary>
        public static string Usuario_EW = "";
        /// <summary>Usuario propietario con el que se conecta (vacío con autenticación de Windows).</summary>
        public static string UsuarioConex = "";
        public static bool AuthWin = false;
        /// <summary>Alias de la conexión activa ("zallavia" para la principal).</summary>
        public static string CurrentAlias = "";
        /// <summary>Versión del motor de SQL Server ("11.0.7001.0"...), leída al conectar.</summary>
        public static string _VersionMotor = "";
        /// <summary>Carpeta física de los ficheros de datos, leída por DbRutaBaseDatos().</summary>
        public static string _RutaBaseDatos = "";
        /// <summary>Formato con el que se escriben fechas por defecto.</summary>
        public static string _CustomFormatDate = "dd/MM/yyyy";
        public static string SQLSel = "SELECT ";

        public static ParamConexionSQL _ParamConexionSQL = new ParamConexionSQL();

        /// <summary>Alias lógico en mayúsculas ("COMUNES", "GESTION", "2024", "TPV"...) a prefijo "[bd].dbo.".</summary>
        public static Dictionary<string, string> _oAliasDB = new Dictionary<string, string>();
        /// <summary>Ejercicio ("2024") a prefijo "[bd].dbo." de su base de datos de gestión.</summary>
        public static Dictionary<string, string> _oAliasDBEjer = new Dictionary<string, string>();
        /// <summary>Esquema de columnas por alias + tabla, en mayúsculas ("GESTIONARTICULO").</summary>
        public static Dictionary<string, _TableInformationSchema> _dicCacheSchema = new Dictionary<string, _TableInformationSchema>();
        /// <summary>Módulos de COMUNES!MODULOS por nombre en minúsculas.</summary>
        public static Dictionary<string, _ModuloSchema> _dicCacheModulos = new Dictionary<string, _ModuloSchema>();
        /// <summary>Variables globales de la aplicación ("wc_empresa", "wc_any"...).</summary>
        public static Dictionary<string, object> _VarGlob = new Dictionary<string, object>();
        /// <summary>Transacción abierta de cada hilo, por ManagedThreadId.</summary>
        public static Dictionary<int, Transac> _oTrans = new Dictionary<int, Transac>();
        /// <summary>Conexión que comparten las consultas en modo persistente.</summary>
        public static SqlConnection _oPersistConnection = null;
        public static TagExecutaOptimitzada _TagExecutaOptimitzada = TagExecutaOptimitzada.RebuildCache;

        /// <summary>Conexiones conocidas por alias (cadena de conexión y COMUNES de cada una).</summary>
        private static readonly Dictionary<string, KeyValuePair<string, string>> _dicConexiones = new Dictionary<string, KeyValuePair<string, string>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, _DBInformationSchema> _dicCacheDbSchema = new Dictionary<string, _DBInformationSchema>(StringComparer.OrdinalIgnoreCase);
        private static readonly object _oLock = new object();
        internal static DBQueryManager _oQueryManager = new DBQueryManager();
        #endregion

        #region Registro
        /// <summary>Si es false los errores no se escriben en el log.</summary>
        public static bool Registro_Errores = true;
        /// <summary>1 = se registra cada consulta con su duración.</summary>
        public static int Registro_Log_Consultas = 0;
        #endregion

        public const string _DATABASE_ZALLAVIASYS = "ZALLAVIASYS";
        public const string _DATABASE_COMUNES = "COMUNES";
        public const string DB_GESTION = "GESTION";
        public const string DB_COMUNES = "COMUNES";
        public const string DB_LOTES = "LOTES";
        public const string GESTION = "GESTION";
        public const string Comunes = "COMUNES";
        public const string cDataBaseGes = "GESTION";
        public const string cDataBaseCom = "COMUNES";

        #region Tipos
        public enum Modo_Registro
        {
            none, Normal, Registro_Error, EnFicheroLocal, Debug, Ambos, App, AppErrorLog, Aviso, Consola, Continuar,
            DbLog, File, Ficheros_Log, GrabacionAutomatica, OnLogSeguimientoYBBDD, Propagate, RECUPERAR_O_CREAR, SIEMPRE, mrEW, local
        }

        public enum Modo_Analisis
        {
            NODEF, Manual, Diario, Forzado, Basico, Extendido, Analisis, Error, ySoloErrores, Log_Normal, ElementManager,
            TotalesDoc, Medir_Tiempo_Y_Consumo, _1_Exclamación
        }

        /// <summary>Minutos de caché de consultas que se pasan a _SetTimeCacheTo.</summary>
        public static class GlobalesDeCache
        {
            public const int SinCache = 0;
            public const int HastaCerrarPrograma = int.MaxValue;
        }

        /// <summary>
        /// Escrita desde sus llamadores (existencias de lotes): ajustes de la estructura de datos
        /// con que trabajan las consultas.
        /// </summary>
        public static class SQLconfiguracion
        {
            /// <summary>
            /// Distinto de 0 cuando la base de datos lleva el enlace de depósitos del modelo 122
            /// (ltdepco.ASI y D_ALBCOM.DOC, DOC_NUM y DOC_LIN): las consultas de lotes restan
            /// entonces lo que ya cuenta el depósito. Las demás consultas de lotes del programa
            /// leen ese enlace siempre, así que vale 1.
            /// </summary>
            public static int _nModelo122 = 1;
        }

        public enum DBTimeOut { Default = 0 }
        public enum SQLType { T_Texto, T_Numero, T_Fecha, T_Logico }
        public enum SQLStringType { Normal, IfNullIsEmpty }
        public enum EnumDBFieldTypes { Default, BitField }

        public delegate void _SQLEXEC_Before_Delegate(ref string tcSQL, ref bool tlOk);
        public delegate void _SQLEXEC_After_Delegate(ref DataTable tdtResult);
        /// <summary>Se lanza antes de cada consulta; un manejador puede cambiar el texto o cancelarla.</summary>
        public static event _SQLEXEC_Before_Delegate _SQLEXEC_Before;
        /// <summary>Se lanza con cada tabla devuelta por SQLExec.</summary>
        public static event _SQLEXEC_After_Delegate _SQLEXEC_After;

        /// <summary>Conexión y transacción abiertas por SQLBegin en un hilo.</summary>
        public class Transac
        {
            public SqlConnection _oConexionTransaccion;
            public SqlTransaction _oTransaccion;
        }

        /// <summary>Parámetro con nombre de una consulta (el valor viaja como texto).</summary>
        public class QueryParams
        {
            public string NameParam { get; set; }
            public string ValueParam { get; set; }
            public SqlDbType TypeParam { get; set; }

            public QueryParams(string tcNombre, string tcValor, SqlDbType teTipo)
            {
                NameParam = tcNombre;
                ValueParam = tcValor;
                TypeParam = teTipo;
            }
        }

        /// <summary>Resultado de una consulta lanzada contra un grupo (y ejercicio) concreto.</summary>
        public class ResultadoSQLExec
        {
            /// <summary>Base de datos de COMUNES del grupo ("COMU0001").</summary>
            public string Grupo = "";
            public string Ejercicio = "";
            public bool Resultado;
            public DataTable Resultados;
            public string Error = "";
        }

        /// <summary>Consulta que la caché ejecuta cuando no tiene el resultado.</summary>
        public class QueryEjecutable
        {
            private readonly string _cSql;
            public QueryEjecutable(string tcSql) { _cSql = tcSql; }

            public DataTable execQuery()
            {
                DataTable ldt = new DataTable();
                using (SqlConnection loConn = new SqlConnection(Conexion))
                {
                    _SQLOpen(loConn, 0);
                    using (SqlDataAdapter loDa = new SqlDataAdapter(_cSql, loConn))
                    {
                        loDa.SelectCommand.CommandTimeout = 1800;
                        loDa.Fill(ldt);
                    }
                }
                return ldt;
            }
        }

        /// <summary>Fila de COMUNES!MODULOS.</summary>
        public class _ModuloSchema
        {
            public string _Nombre = "";
            public string _Nom_Conex = "";
            public bool _Visible;
            public bool _Instalado;
            public bool _Activo;
            public int _SmallProf;
            public int _Solucion;
        }

        public class ParamConexionSQL
        {
            public string _Server = "";
            public string _User = "";
            public string _Comunes = "";
            public string _AliasConexion = "";
            public bool _AuthWin;
        }

        /// <summary>Bases de datos de un grupo de empresas.</summary>
        public class InfoGrupo
        {
            public string Grupo = "";
            public string Comunes = "";
            public string EjercicioPredet = "";
            public Dictionary<string, string> Ejercicios = new Dictionary<string, string>();
            public Dictionary<string, string> Modulos = new Dictionary<string, string>();

            /// <summary>Nombre real en este grupo de la base de datos de un alias lógico.</summary>
            public string DataBase(string tcAlias, string tcEjercicio)
            {
                string lcAlias = (tcAlias ?? "").Trim().ToUpper();
                string lcBd;
                if (lcAlias == "COMUNES") return Comunes;
                if (lcAlias == "ZALLAVIASYS") return "ZALLAVIASYS";
                if (lcAlias == "GESTION")
                    return Ejercicios.TryGetValue((tcEjercicio ?? "").Trim(), out lcBd) ? lcBd : "";
                if (Ejercicios.TryGetValue(lcAlias, out lcBd)) return lcBd;
                if (Modulos.TryGetValue(lcAlias, out lcBd)) return lcBd;
                return tcAlias;
            }
        }
        #endregion

        #region Variables globales
        public static object _GetVariable(string tcVariable)
        {
            object loValor;
            string lcVariable = (tcVariable ?? "").ToLower();
            if (_VarGlob.TryGetValue(lcVariable, out loValor))
                return loValor;
            // The global dictionary keeps its keys in lower case; like it, a variable not yet set
            // reads by its prefix: false (wl_), 0 (wn_), else an empty string.
            return lcVariable.Trim().StartsWith("wl_") ? false : lcVariable.Trim().StartsWith("wn_") ? 0 : "";
        }

        public static void _SetVariable(string tcVariable, object toValor)
        {
            _VarGlob[tcVariable] = toValor;
        }
        #endregion

        #region Caché de consultas
        private static int _nTimeCache = 0;

        /// <summary>Con minutos mayor que 0 las SELECT pasan por QueryCache; con 0 se vacía y se deja.</summary>
        public static void _SetTimeCacheTo(int tnMinutos)
        {
            _nTimeCache = tnMinutos;
            if (tnMinutos > 0)
            {
                if (_oQueryManager.GetTipoQueryActual() != eTipoQuery.Transaccional)
                    _oQueryManager.CambiarTipoConsultasA(eTipoQuery.Cache);
            }
            else
            {
                QueryCache.ResetCache();
                if (_oQueryManager.GetTipoQueryActual() == eTipoQuery.Cache)
                    _oQueryManager.CambiarTipoConsultasA(eTipoQuery.Normal);
            }
        }

        public static bool _UsamosCache()
        {
            return _nTimeCache > 0;
        }

        /// <summary>Con true las consultas comparten una conexión que se queda abierta.</summary>
        public static bool _Persist
        {
            get { return _oQueryManager.GetTipoQueryActual() == eTipoQuery.Persistente; }
            set
            {
                if (value)
                {
                    _oQueryManager.CambiarTipoConsultasA(eTipoQuery.Persistente);
                }
                else if (_oQueryManager.GetTipoQueryActual() == eTipoQuery.Persistente)
                {
                    _oQueryManager.RestablecerTipoConsultaAnterior();
                    if (_oPersistConnection != null)
                    {
                        _oPersistConnection.Dispose();
                        _oPersistConnection = null;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>Si el documento ha de reconstruir la caché tras guardar.</summary>
    public enum TagExecutaOptimitzada { RebuildCache, NoRebuildCache }
}
