using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.VisualBasic.Devices;
using System.Globalization;
using brinoria.global;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase.Diagnostico;
using sage._50;
using brinoria.ewbase;

namespace brinoria.ewbase.DataAccess
{
    /// <summary>
    /// Diagnostic data access: builds and runs the queries behind each diagnostic test and reads
    /// machine facts (memory, UI language, server role, versions).
    /// </summary>
    public class PruebaDiagnosticaDA : BaseDA, IPruebaDiagnosticaDA
    {
        #region Public methods

        #region Comprobar Collations Campos de Condición

        /// <summary>
        /// Comprobar que los campos de tipo cadena de las tablas de las distintas bases de datos que hay en las empresas tienen la collation correcta
        /// </summary>
        /// <param name="oPruebaBase"></param>
        /// <returns></returns>
        public string ComprobarCollationsCamposCondicion(DataBasePruebaDiagnosticaBase oPruebaBase)
        {
            // Builds one SELECT per existing database, joined with UNION. Returns an empty string
            // when no database in the list exists, so the caller must check before running it.
            string vcSql = string.Empty;
            foreach (var item in oPruebaBase._listaBds)
            {
                if (item._Existe)
                {
                    // UNION goes only between branches, never before the first. UNION also drops
                    // duplicate rows across databases.
                    vcSql += string.IsNullOrWhiteSpace(vcSql) ? "" : Environment.NewLine + " UNION " + Environment.NewLine;
                    // The database name is escaped twice: as a quoted literal in the output column
                    // and as a bracketed identifier in FROM/JOIN. Forcing Modern_Spanish_CS_AI on
                    // every name column keeps the UNION branches comparable even when the
                    // databases have different default collations.
                    vcSql += "SELECT '" + _EscaparLiteral(item._Bd) + "' as 'Base de datos', " + Environment.NewLine +
                                    "t.Name COLLATE Modern_Spanish_CS_AI as 'Tabla'," + Environment.NewLine +
                                    "c.Name COLLATE Modern_Spanish_CS_AI as 'Campo', " + Environment.NewLine +
                                    "c.is_nullable as 'Permite nulos'," + Environment.NewLine +
                                    "c.collation_name COLLATE Modern_Spanish_CS_AI as 'Collation campo'," + Environment.NewLine +
                                    "tip.name COLLATE Modern_Spanish_CS_AI as 'Tipo campo'" + Environment.NewLine +
                             "FROM [" + _EscaparIdentificador(item._Bd) + "].sys.tables t " + Environment.NewLine +
                                    "INNER JOIN [" + _EscaparIdentificador(item._Bd) + "].sys.columns c ON t.object_id = c.object_id " + Environment.NewLine +
                                    "inner join [" + _EscaparIdentificador(item._Bd) + "].sys.types tip on c.system_type_id = tip.system_type_id " + Environment.NewLine +
                             "where (((lower(tip.name)='char' or lower(tip.name) ='nchar' or lower(tip.name) ='nvarchar') and c.collation_name!='Modern_Spanish_CS_AI') or  " + System.Environment.NewLine +
                             "      (lower(tip.name)='text' and c.collation_name!='Modern_Spanish_CI_AI'))  ";
                }
            }

            // ORDER BY can appear only once, after the last UNION branch, and is added only when
            // at least one branch exists.
            if (!string.IsNullOrWhiteSpace(vcSql))
            {
                vcSql += Environment.NewLine + " ORDER BY [Base de datos]," +
                                                 "[Tabla], [Campo]";
            }

            return vcSql;
        }

        /// <summary>
        /// Ejecuta la consulta y la rellena en el DataTable pasado por parámetros
        /// </summary>
        /// <param name="oPruebaBase">Clase base</param>
        /// <param name="tcSql">String con la consulta</param>
        /// <param name="ldtTemp">DataTable que se rellena con el resultado de la consulta</param>
        /// <returns>Devuelve verdadero si se ha ejecutado correctament y falso en caso contrario</returns>
        public bool EjecutarConsultaPrueba(DataBasePruebaDiagnosticaBase oPruebaBase, string tcSql, ref DataTable ldtTemp)
        {
            // tcSql is already a string; ToString() adds nothing, and it throws if tcSql is null.
            return oPruebaBase._EjecutarConsulta(tcSql.ToString(), ref ldtTemp);
        }

        /// <summary>
        /// Devuelve la liata de bases de datos existrentes
        /// </summary>
        /// <param name="oPruebaBase"></param>
        /// <returns></returns>
        public List<InfoGrupos> ObtenerBasesDatos(DataBasePruebaDiagnosticaBase oPruebaBase)
        {
            // Only the databases flagged as existing; the same filter the collation query uses.
            return oPruebaBase._listaBds.Where(x => x._Existe).ToList();
        }

        #endregion Comprobar Collations Campos de Condición

        #region Valores predeterminados en la base de datos de Sage

        /// <summary>
        /// Comprueba en la base datos de Valores predeterminados de la base de datos que pasa por parámetro si existe
        /// algún registro correspondiente a esta base de datos.
        /// </summary>
        /// <param name="oPruebaBase">Clase base con los datos necesarios para la prueba</param>
        /// <param name="tcNombBD">Nombre de la base de Datos</param>
        /// <param name="tdtDefecto">DataTable rellanado con el resultado de la consulta</param>
        /// <returns>Devuelve verdadero si se ha ejecutado correctament y falso en caso contrario</returns>
        public bool ComprobarBaseDatosValoreDefecto_Bd(DataBasePruebaDiagnosticaBase oPruebaBase, string tcNombBD, ref DataTable tdtDefecto)
        {
            // The name length sets how many characters of each constraint name are compared
            // against 'PK__'+name and 'DF__'+name. For example, for "EMP01" (5 characters),
            // LEFT(obj.NAME, 9) is compared with 'DF__EMP01'.
            int lnLenNombBD = tcNombBD.Length;
            tdtDefecto = new DataTable();
            // Lists defaults ('D') and primary keys ('PK') whose names do not follow the PK__/DF__
            // + database-name pattern. The UPPER side is compared with the name exactly as passed,
            // so the match depends on the collation's case rules.
            string tcSql = string.Format(@"
                             SELECT obj.name, obj.object_id, obj.type, obj.parent_object_id, tab.name as tabla 
                             FROM [{0}].sys.objects obj 
                             INNER JOIN [{1}].sys.tables tab on tab.object_id = obj.parent_object_id
                             WHERE (obj.TYPE = 'D' OR obj.TYPE = 'PK') AND 
                                   (UPPER(LEFT(obj.NAME, 4)) <> 'PK__' OR UPPER(LEFT(obj.NAME, 4 + {2})) <> 'PK__{3}') AND 
                                   (UPPER(LEFT(obj.NAME, 4)) <> 'DF__' OR UPPER(LEFT(obj.NAME, 4  + {4})) <> 'DF__{5}') 
                                    ORDER BY obj.PARENT_OBJECT_ID",
                                    _EscaparIdentificador(tcNombBD), _EscaparIdentificador(tcNombBD), lnLenNombBD, _EscaparLiteral(tcNombBD), lnLenNombBD, _EscaparLiteral(tcNombBD));
            // tdtDefecto is always replaced with a new table, even if the query fails.
            return oPruebaBase._EjecutarConsulta(tcSql, ref tdtDefecto);
        }

        #endregion Valores predeterminados en la base de datos de Sage

        #region Comprobar si maquina está configuada como Servidor

        /// <summary>
        /// Comprueba si el fichero de configuración de Sage 50 CFGCLISRV.XML existe en la carpeta de instalación
        /// y comprueba si la máquina está configurada como servidor
        /// </summary>
        /// <returns>Devuelve True si la máquina está configurada como servidor</returns>
        public bool CheckServidor()
        {
            // Any failure (a missing variable, an I/O error) is swallowed and reported as "not a
            // server".
            bool lbServidor = false;
            try
            {
                string tcCarperIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                string vcFichInfo = Path.Combine(tcCarperIniServidor, "CFGCLISRV.XML");
                if (File.Exists(vcFichInfo))
                {
                    var encoding = System.Text.Encoding.Default;
                    var tcContenidoFichero = File.ReadAllText(vcFichInfo, encoding);
                    // The check is `> 0`, not `>= 0`: a machine name at the very start of the file
                    // does not count. Matching is plain substring search, so a machine name that
                    // is a substring of another machine's name also matches.
                    lbServidor = (tcContenidoFichero.LastIndexOf(Environment.MachineName) > 0);
                }
            }
            catch { }
            return lbServidor;
        }

        #endregion Comprobar si maquina está configuada como Servidor

        #region Comprobar versión del servidor de SQL Server

        /// <summary>
        /// Proporciona la versión del servidor Sql Server
        /// </summary>
        /// <returns>Devuelve Datatable con el resultado de la consulta</returns>
        public DataTable GetSQLServerVersion()
        {
            var tdtTemp = new DataTable();
            DB.SQLExec("SELECT @@version as version", ref tdtTemp);
            return tdtTemp;
        }

        #endregion Comprobar versión del servidor de SQL Server

        #region Comprobar si está activado el LiveUpdate

        /// <summary>
        /// Carga la entidad LiveUpdate
        /// </summary>
        /// <returns></returns>
        public LiveUpdate LoadEntidadLU()
        {
            LiveUpdate _oLiveUpdate = new LiveUpdate();
            bool lbCargaLU = _oLiveUpdate._LoadEntidad();
            // Returns null when the entity cannot be loaded, so callers must null-check.
            return (!lbCargaLU ? null : _oLiveUpdate);
        }

        #endregion Comprobar si está activado el LiveUpdate

        #region Comprobar la cantidad de memoria que tiene asignado el SQL Server

        /// <summary>
        /// Retorna el valor max server memory
        /// </summary>
        /// <returns>Devuelve Datatable con el resultado de la consulta</returns>
        public DataTable GetSQLServerMemory()
        {
            var tdtTemp = new DataTable();
            // LIKE with wildcards: if more than one configuration name matches, more than one row
            // is returned.
            DB.SQLExec("SELECT value_in_use as valor FROM sys.configurations WHERE name like '%max server memory%'", ref tdtTemp);
            return tdtTemp;
        }

        #endregion Comprobar la cantidad de memoria que tiene asignado el SQL Server

        #region Comprobar memoria que tiene asignada la mabuina

        /// <summary>
        /// Retorna el total de la memoria física
        /// </summary>
        /// <returns></returns>
        public ulong GetTotalPhysicalMemory()
        {
            var tmpTipo = new Microsoft.VisualBasic.Devices.ComputerInfo();
            // The value is in bytes.
            return tmpTipo.TotalPhysicalMemory;
        }

        #endregion Comprobar memoria que tiene asignada la mabuina

        #region Comprobar el idioma de la máquina

        /// <summary>
        /// Obtener el idioma de la máquina
        /// </summary>
        /// <returns></returns>
        public string GetIdiomaWindows()
        {
            // Reports the OS install UI culture, not the current user's culture.
            return CultureInfo.InstalledUICulture.Name;
        }

        #endregion Comprobar el idioma de la máquina

        #region Comprobar Versión de Sage 50

        /// <summary>
        /// Obtiene la versión de Sage 50 instalada en la máquina
        /// </summary>
        /// <returns></returns>
        public string GetVersionSage50()
        {
            return VersionNumber._Sage50VersionServidor();
        }

        #endregion Comprobar Versión de Sage 50

        #region Obtener versión del web service

        /// <summary>
        /// Devuelve la versión del web service
        /// </summary>
        /// <returns></returns>
        public string GetVersionSage50WebService()
        {
            return _VersionActualizarSage50WebService();
        }

        #endregion Obtener versión del web service

        #region Comprobar que el FrameWork48 está instalado

        /// <summary>
        ///  Comprueba que el FrameWork48 está instalado
        /// </summary>
        /// <param name="loValidaFramework48"></param>
        /// <returns></returns>
        public bool GetFrameWorkInstalled(ValidaFramework48 loValidaFramework48)
        {
            return loValidaFramework48.GetFrameWorkInstalled();
        }
        #endregion Comprobar que el FrameWork48 está instalado

        #region Privados

        /// <summary>
        /// Devuelve la versión del web service
        /// </summary>
        /// <returns></returns>
        private string _VersionActualizarSage50WebService()
        {
            // Without internet access this returns an empty string instead of calling the web
            // service.
            if (!FUNCTIONS.InternetOk())
                return "";
            return FUNCTIONS._VersionActualizarSage50WebService().Trim(); ;
        }

        /// <summary>
        /// Escapa un nombre para usarlo entre corchetes como identificador SQL
        /// </summary>
        /// <param name="tcNombre">Nombre a escapar</param>
        /// <returns></returns>
        private static string _EscaparIdentificador(string tcNombre)
        {
            // Doubles ']' so the name stays inside [..]. Null becomes empty.
            return (tcNombre ?? string.Empty).Replace("]", "]]");
        }

        /// <summary>
        /// Escapa un valor para usarlo entre comillas simples como literal SQL
        /// </summary>
        /// <param name="tcValor">Valor a escapar</param>
        /// <returns></returns>
        private static string _EscaparLiteral(string tcValor)
        {
            // Doubles single quotes so the value stays inside '..'. Null becomes empty.
            return (tcValor ?? string.Empty).Replace("'", "''");
        }
        #endregion Privados

        public MinRequirements GetMinRequirement()
        {
            // version is always 10, so DiscSpace always takes the MinRequirements default and the
            // other branch of the ternary is never used.
            int version = 10;
            MinRequirements oReq = new MinRequirements()
            {
                LanguageISOCode = "es"
                , DiscSpace = (version == 10 ? new MinRequirements().DiscSpace : 9999999999999999)
            };

            return oReq;
        }

        /// <summary>
        /// oResult is replaced by the out parameter; the instance created first is discarded.
        /// </summary>
        public MinRequirementResult GetMinRequirementWebservice(MinRequirements loMinReq)
        {
            MinRequirementResult oResult = new MinRequirementResult();
            loMinReq.GetMinRequirementWebservice(out oResult);
            return oResult;
        }

        #region Reparar Bases de Datos

        /// <summary>
        /// Returns the error text that CHECKDB left in DB.Error_Message. An empty string means no
        /// errors were reported. Error_Message is cleared first so an earlier error is not
        /// returned.
        /// </summary>
        public string ComprobarIndicesBaseDatos(string tcNombBD)
        {
            string tcSQlString = "DBCC CHECKDB ('" + _EscaparLiteral(tcNombBD) + "')  WITH NO_INFOMSGS, ALL_ERRORMSGS";

            DB.Error_Message = "";
            DB.SQLExec(tcSQlString);

            return DB.Error_Message;

        }

        /// <summary>
        /// Sequence: SINGLE_USER (which rolls back other sessions) → CHECKDB repair → MULTI_USER.
        /// The finally block makes sure the database returns to MULTI_USER even if the repair
        /// throws. REPAIR_ALLOW_DATA_LOSS can delete data. Returns an empty string on success. The
        /// repair messages go out through tcResult.
        /// </summary>
        public string RepararIndicesBaseDatos(string tcNomBD, ref string tcResult)
        {
            string tcReturn = string.Empty;
            DB.Error_Message = string.Empty;
            string tcSQlString = ("ALTER DATABASE [" + _EscaparIdentificador(tcNomBD) + "] \r\n" +
                                   "SET SINGLE_USER \r\n" +
                                   "WITH ROLLBACK IMMEDIATE");
            // If single-user mode cannot be set, the method stops before any repair or multi-user
            // step runs.
            if (!DB.SQLExec(tcSQlString))
            {
                return "Error al configurar la base de datos " + tcNomBD + " en modo 'SINGLE_USER': " + DB.Error_Message;
            }
            try
            {
                tcSQlString = "DBCC CHECKDB ('" + _EscaparLiteral(tcNomBD) + "', REPAIR_ALLOW_DATA_LOSS)";
                DB.SQLExec(tcSQlString);
                tcResult = DB.Error_Message;
            }
            finally
            {
                tcSQlString = "ALTER DATABASE [" + _EscaparIdentificador(tcNomBD) + "] SET MULTI_USER";
                if (!DB.SQLExec(tcSQlString))
                {
                    tcReturn = "Error al configurar la base de datos " + tcNomBD + " en modo 'MULTI_USER': " + DB.Error_Message;
                }
            }

            return tcReturn;

        }

        #endregion Reparar Bases de Datos

        #region Comprobar que no hay usuarios conectados a Sage50

        public bool UsuariosConectados()
        {
            return FUNCTIONS._UsuariosConectados();

        }

        #endregion Comprobar que no hay usuarios conectados a Sage50

        #endregion Public methods
    }
}
