using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Instalador.Clases
{
    /// <summary>
    /// Written from its callers: the installer's data access (Clases.DB), which no file of the part
    /// holds. The statements it shares with the program's data access run through brinoria.db.DB
    /// (075), whose connection, aliases and errors it uses; what only the installer does (the SQL
    /// Server set-up, its users, collations, variables and blocking sessions) is here.
    /// </summary>
    public static class DB
    {
        #region Estado compartido con brinoria.db.DB

        public static string Conexion { get { return brinoria.db.DB.Conexion; } set { brinoria.db.DB.Conexion = value; } }
        public static string Error_Message { get { return brinoria.db.DB.Error_Message; } set { brinoria.db.DB.Error_Message = value; } }
        public static string DbComunes { get { return brinoria.db.DB.DbComunes; } set { brinoria.db.DB.DbComunes = value; } }
        public static string Ejercicio_EW { get { return brinoria.db.DB.Ejercicio_EW; } set { brinoria.db.DB.Ejercicio_EW = value; } }
        public static Dictionary<string, string> _oAliasDB { get { return brinoria.db.DB._oAliasDB; } }
        public static string VersionSQLServer { get { return brinoria.db.DB.VersionSQLServer; } }
        public static bool _Persist { get { return brinoria.db.DB._Persist; } set { brinoria.db.DB._Persist = value; } }

        #endregion

        #region Tipos

        public class QueryParams : brinoria.db.DB.QueryParams
        {
            public QueryParams(string tcNombre, string tcValor, SqlDbType teTipo) : base(tcNombre, tcValor, teTipo) { }
        }

        /// <summary>Fila de COMUNES!MODULOS de un grupo.</summary>
        public class _ModuloSchema
        {
            public string _Nombre, _Nombre2, _Nom_Conex, _Libreria, _Clase, _Libreria_modulo;
            public bool _Instalado, _Visible, _Activo;
            public int _Solucion, _SmallProf, _Tipo;

            public _ModuloSchema(string tcNombre, string tcNombre2, string tcNomConex, bool tlInstalado, bool tlVisible, bool tlActivo,
                int tnSolucion, int tnSmallProf, string tcLibreria, string tcClase, int tnTipo, string tcLibreriaModulo)
            {
                _Nombre = tcNombre; _Nombre2 = tcNombre2; _Nom_Conex = tcNomConex; _Instalado = tlInstalado; _Visible = tlVisible;
                _Activo = tlActivo; _Solucion = tnSolucion; _SmallProf = tnSmallProf; _Libreria = tcLibreria; _Clase = tcClase;
                _Tipo = tnTipo; _Libreria_modulo = tcLibreriaModulo;
            }
        }

        /// <summary>Sesión de SQL Server que bloquea a otra (columnas de sp_who2).</summary>
        public class ProcessBlock
        {
            public string Spid = "", Login = "", Programname = "", Blkby = "";
        }

        /// <summary>Columna de INFORMATION_SCHEMA.COLUMNS de la tabla de origen.</summary>
        public class Campo
        {
            public string nombre = "", tipo = "", nulo = "", defecto = "", collation = "", tabla = "", bd = "";
            public int longitud, precision, escala;
        }

        /// <summary>Base de datos del servidor con su collation.</summary>
        public class InfoBaseDatos
        {
            public string _Nombre = "", _Collation = "";
        }


        #endregion

        #region Collations

        public static string _CollationSql = "Modern_Spanish_CI_AS";
        public static string _CollationSqlBd = "Modern_Spanish_CI_AS";
        public static string _CollationSqlCampos = "COLLATE Modern_Spanish_CI_AS";

        /// <summary>Bases de datos del servidor, leídas la primera vez que se piden o al pedir la collation del servidor.</summary>
        public static List<string> _listaBaseDatos { get { if (_lstBaseDatos.Count == 0) CargarBasesDatos(); return _lstBaseDatos; } }
        private static List<string> _lstBaseDatos = new List<string>();
        public static Dictionary<string, InfoBaseDatos> _listaBaseDatosInfo = new Dictionary<string, InfoBaseDatos>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Collation del servidor; también carga la lista de bases de datos y su collation.</summary>
        public static string _GetCollation()
        {
            CargarBasesDatos();
            DataTable ldt = null;
            if (!SQLExec("SELECT CONVERT(varchar(128), SERVERPROPERTY('Collation')) AS collation", ref ldt) || ldt == null || ldt.Rows.Count == 0) return "";
            return Convert.ToString(ldt.Rows[0]["collation"]).Trim();
        }

        private static void CargarBasesDatos()
        {
            DataTable ldt = null;
            _lstBaseDatos = new List<string>();
            _listaBaseDatosInfo = new Dictionary<string, InfoBaseDatos>(StringComparer.OrdinalIgnoreCase);
            if (SQLExec("SELECT name, " + SQLNvl("collation_name", "''") + " AS collation_name FROM sys.databases", ref ldt) && ldt != null)
            {
                foreach (DataRow ldr in ldt.Rows)
                {
                    string lcNombre = Convert.ToString(ldr["name"]).Trim();
                    _lstBaseDatos.Add(lcNombre);
                    _listaBaseDatosInfo[lcNombre] = new InfoBaseDatos { _Nombre = lcNombre, _Collation = Convert.ToString(ldr["collation_name"]).Trim() };
                }
            }
        }

        /// <summary>Columnas de texto de las bases de datos dadas cuya collation no es _CollationSqlBd (Bd, Tabla, Campo).</summary>
        public static DataTable _GetInfoCollationsError(List<string> tlsBds, bool tlSoloTablasUsuario)
        {
            DataTable ldtResul = null;
            foreach (string lcBd in tlsBds)
            {
                DataTable ldt = null;
                List<QueryParams> loParams = new List<QueryParams> { new QueryParams("@collation", _CollationSqlBd, SqlDbType.VarChar), new QueryParams("@bd", lcBd, SqlDbType.VarChar) };
                string lcSql = "SELECT @bd AS Bd, c.TABLE_NAME AS Tabla, c.COLUMN_NAME AS Campo FROM [" + lcBd + "].INFORMATION_SCHEMA.COLUMNS c "
                    + (tlSoloTablasUsuario ? "INNER JOIN [" + lcBd + "].INFORMATION_SCHEMA.TABLES t ON t.TABLE_NAME = c.TABLE_NAME AND t.TABLE_TYPE = 'BASE TABLE' " : "")
                    + "WHERE c.COLLATION_NAME IS NOT NULL AND c.COLLATION_NAME <> @collation";
                if (!SQLExecParams(lcSql, ref ldt, loParams)) continue;
                if (ldtResul == null) ldtResul = ldt; else ldtResul.Merge(ldt);
            }
            return ldtResul;
        }

        #endregion

        #region Configuración de SQL Server

        /// <summary>Conecta como tcUsuario con tcPassword al servidor de la conexión actual.</summary>
        public static bool ConectarUsuarioSA(string tcUsuario, string tcPassword)
        {
            SqlConnectionStringBuilder loConexion = new SqlConnectionStringBuilder(Conexion);
            return SQLConnect(loConexion.DataSource, tcUsuario, tcPassword, "", "master");
        }

        /// <summary>Usuario y contraseña de la conexión actual.</summary>
        public static void DatosConexionActual(out string tcUsuario, out string tcPassword)
        {
            SqlConnectionStringBuilder loConexion = new SqlConnectionStringBuilder(Conexion);
            tcUsuario = loConexion.UserID;
            tcPassword = loConexion.Password;
        }

        /// <summary>Crea el inicio de sesión tcUsuario (sysadmin) o le cambia la contraseña si ya existe.</summary>
        public static bool _CrearUsuarioSql(string tcUsuario, string tcPassword)
        {
            List<QueryParams> loParams = new List<QueryParams> { new QueryParams("@usuario", tcUsuario, SqlDbType.NVarChar), new QueryParams("@password", tcPassword, SqlDbType.NVarChar) };
            return SQLExecParams(
                "DECLARE @sql nvarchar(max); " +
                "IF NOT EXISTS (SELECT 1 FROM sys.server_principals WHERE name = @usuario) " +
                "  SET @sql = N'CREATE LOGIN ' + QUOTENAME(@usuario) + N' WITH PASSWORD = ' + QUOTENAME(@password, '''') + N', CHECK_POLICY = OFF' " +
                "ELSE SET @sql = N'ALTER LOGIN ' + QUOTENAME(@usuario) + N' WITH PASSWORD = ' + QUOTENAME(@password, '''') + N', CHECK_POLICY = OFF'; " +
                "EXEC (@sql); " +
                "SET @sql = N'ALTER SERVER ROLE sysadmin ADD MEMBER ' + QUOTENAME(@usuario); EXEC (@sql);", loParams);
        }

        /// <summary>Da al inicio de sesión tcUsuario la propiedad de la base de datos tcBd.</summary>
        public static bool _SQLChangeOwnerBd(string tcBd, string tcUsuario)
        {
            return SQLExec("ALTER AUTHORIZATION ON DATABASE::[" + tcBd + "] TO [" + tcUsuario + "]");
        }

        /// <summary>Crea en tcBd el usuario del inicio de sesión tcUsuario, como propietario de la base de datos.</summary>
        public static bool _SQLAssignUser(string tcBd, string tcUsuario)
        {
            return SQLExec("USE [" + tcBd + "]; IF NOT EXISTS (SELECT 1 FROM sys.database_principals WHERE name = " + SQLString(tcUsuario) + ") " +
                "CREATE USER [" + tcUsuario + "] FOR LOGIN [" + tcUsuario + "]; ALTER ROLE db_owner ADD MEMBER [" + tcUsuario + "]; USE master;");
        }

        /// <summary>Activa las opciones avanzadas y CLR en el servidor (tcLib es la carpeta de librerías del programa).</summary>
        public static bool _ConfigurarSql(string tcLib)
        {
            return SQLExec("EXEC sp_configure 'show advanced options', 1; RECONFIGURE; EXEC sp_configure 'clr enabled', 1; RECONFIGURE;");
        }

        /// <summary>Fija la memoria máxima del servidor en megabytes (0 la deja como está).</summary>
        public static bool _ConfigurarMemoriaSql(string tcMemoria)
        {
            int tnMemoria;
            if (!int.TryParse(tcMemoria, out tnMemoria) || tnMemoria <= 0) return true;
            return SQLExec("EXEC sp_configure 'show advanced options', 1; RECONFIGURE; EXEC sp_configure 'max server memory (MB)', " + tnMemoria + "; RECONFIGURE;");
        }

        /// <summary>Carpeta de datos predeterminada del servidor, con la barra final.</summary>
        public static string _SQLRutaData()
        {
            DataTable ldt = null;
            if (!SQLExec("SELECT CONVERT(nvarchar(512), SERVERPROPERTY('InstanceDefaultDataPath')) AS ruta", ref ldt) || ldt == null || ldt.Rows.Count == 0) return "";
            string lcRuta = Convert.ToString(ldt.Rows[0]["ruta"]).Trim();
            return (lcRuta.Length > 0 && !lcRuta.EndsWith("\\")) ? lcRuta + "\\" : lcRuta;
        }

        /// <summary>Sentencia que restaura tcBdOrigen en tcBdDestino desde la copia de la carpeta dada, con sus ficheros en tcRutaData.</summary>
        public static string _DbRestoreInstruction(string tcBdOrigen, string tcBdDestino, string tcCarpeta, string tcPropietario, string tcRutaData)
        {
            string lcFichero = System.IO.Path.Combine(tcCarpeta, tcBdOrigen + ".bak");
            return "RESTORE DATABASE [" + tcBdDestino + "] FROM DISK = " + SQLString(lcFichero) +
                " WITH REPLACE, MOVE " + SQLString(tcBdOrigen) + " TO " + SQLString(tcRutaData + tcBdDestino + ".mdf") +
                ", MOVE " + SQLString(tcBdOrigen + "_log") + " TO " + SQLString(tcRutaData + tcBdDestino + "_log.ldf");
        }

        #endregion

        #region Estructura

        public static bool _SQLDatabaseExist(string tcBd)
        {
            DataTable ldt = null;
            return SQLExecParams("SELECT name FROM sys.databases WHERE name = @bd", ref ldt, new List<QueryParams> { new QueryParams("@bd", tcBd, SqlDbType.NVarChar) }) && ldt != null && ldt.Rows.Count > 0;
        }

        public static bool _SQLExisteTabla(string tcTabla, string tcBd)
        {
            DataTable ldt = null;
            return SQLExecParams("SELECT TABLE_NAME FROM [" + tcBd + "].INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tabla", ref ldt,
                new List<QueryParams> { new QueryParams("@tabla", tcTabla, SqlDbType.NVarChar) }) && ldt != null && ldt.Rows.Count > 0;
        }

        public static bool _SQLExisteCampo(string tcTabla, string tcBd, string tcCampo)
        {
            DataTable ldt = null;
            return SQLExecParams("SELECT COLUMN_NAME FROM [" + tcBd + "].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tabla AND COLUMN_NAME = @campo", ref ldt,
                new List<QueryParams> { new QueryParams("@tabla", tcTabla, SqlDbType.NVarChar), new QueryParams("@campo", tcCampo, SqlDbType.NVarChar) }) && ldt != null && ldt.Rows.Count > 0;
        }

        public static int _RegistrosTabla(string tcBd, string tcTabla)
        {
            DataTable ldt = null;
            if (!_SQLExisteTabla(tcTabla, tcBd) || !SQLExec("SELECT COUNT(*) AS registros FROM " + SQLDatabaseReal(tcBd, tcTabla), ref ldt) || ldt == null || ldt.Rows.Count == 0) return 0;
            return Convert.ToInt32(ldt.Rows[0]["registros"]);
        }

        /// <summary>Borra la restricción de valor por defecto del campo, si la tiene.</summary>
        public static bool _DefinicionConstraint(string tcBd, string tcTabla, string tcCampo)
        {
            DataTable ldt = null;
            if (!SQLExecParams("SELECT d.name FROM [" + tcBd + "].sys.default_constraints d INNER JOIN [" + tcBd + "].sys.columns c ON c.object_id = d.parent_object_id AND c.column_id = d.parent_column_id " +
                "WHERE OBJECT_NAME(d.parent_object_id, DB_ID(@bd)) = @tabla AND c.name = @campo", ref ldt,
                new List<QueryParams> { new QueryParams("@bd", tcBd, SqlDbType.NVarChar), new QueryParams("@tabla", tcTabla, SqlDbType.NVarChar), new QueryParams("@campo", tcCampo, SqlDbType.NVarChar) })) return false;
            foreach (DataRow ldr in ldt.Rows)
            {
                if (!SQLExec("ALTER TABLE " + SQLDatabaseReal(tcBd, tcTabla) + " DROP CONSTRAINT [" + Convert.ToString(ldr["name"]) + "]")) return false;
            }
            return true;
        }

        /// <summary>La columna de la fila de diferencias de ComparaBd (columnas de INFORMATION_SCHEMA.COLUMNS).</summary>
        public static Campo DatosCampo(DataRow tdr, string tcBd, string tcTabla)
        {
            return new Campo
            {
                nombre = Convert.ToString(tdr["column_name"]).Trim(),
                tipo = Convert.ToString(tdr["data_type"]).Trim(),
                nulo = Convert.ToString(tdr["is_nullable"]).Trim(),
                longitud = Convert.ToInt32(tdr["character_maximum_length"]),
                defecto = Convert.ToString(tdr["column_default"]).Trim(),
                precision = Convert.ToInt32(tdr["numeric_precision"]),
                escala = tdr.Table.Columns.Contains("numeric_scale") ? Convert.ToInt32(tdr["numeric_scale"]) : 0,
                collation = tdr.Table.Columns.Contains("collation_name") ? Convert.ToString(tdr["collation_name"]).Trim() : "",
                tabla = tcTabla,
                bd = tcBd
            };
        }

        /// <summary>
        /// Sentencias que crean (tnModo 1) o modifican (tnModo 2) la columna: la definición en tcSqlCampo,
        /// el valor por defecto en tcConstraint.
        /// </summary>
        public static bool ObtenerDefinicionCampo(int tnModo, Campo toCampo, ref string tcSqlCampo, ref string tcConstraint, ref string tcDefecto, out string tcError)
        {
            tcError = "";
            string lcTipo = toCampo.tipo.ToLower();
            switch (lcTipo)
            {
                case "char": case "varchar": case "nchar": case "nvarchar": case "binary": case "varbinary":
                    lcTipo += "(" + (toCampo.longitud < 0 ? "max" : toCampo.longitud.ToString()) + ")"; break;
                case "decimal": case "numeric":
                    lcTipo += "(" + toCampo.precision + "," + toCampo.escala + ")"; break;
            }
            if (string.IsNullOrWhiteSpace(lcTipo)) { tcError = "Tipo de campo vacío."; return false; }
            string lcTabla = SQLDatabaseReal(toCampo.bd, toCampo.tabla);
            string lcNulo = toCampo.nulo.ToUpper() == "NO" ? " NOT NULL" : " NULL";
            string lcCollation = string.IsNullOrWhiteSpace(toCampo.collation) ? "" : " " + _CollationSqlCampos;
            tcDefecto = toCampo.defecto;
            tcSqlCampo = "ALTER TABLE " + lcTabla + (tnModo == 1 ? " ADD " : " ALTER COLUMN ") + "[" + toCampo.nombre + "] " + lcTipo + lcCollation
                + (tnModo == 1 && !string.IsNullOrWhiteSpace(tcDefecto) ? " DEFAULT " + tcDefecto : "") + lcNulo;
            tcConstraint = (tnModo == 2 && !string.IsNullOrWhiteSpace(tcDefecto)) ? "ALTER TABLE " + lcTabla + " ADD DEFAULT " + tcDefecto + " FOR [" + toCampo.nombre + "]" : "";
            return true;
        }

        #endregion

        #region Tablas del instalador

        /// <summary>ACTRESULT, el resultado de cada actualización por grupo y versión, con las columnas que escribe y lee GestionResultados.</summary>
        public static bool _Crear_Tabla_ActResult()
        {
            return SQLExec("IF OBJECT_ID('" + SQLDatabase("ZALLAVIASYS", "ACTRESULT") + "') IS NULL CREATE TABLE " + SQLDatabase("ZALLAVIASYS", "ACTRESULT") +
                " (COMUNES varchar(8) NOT NULL DEFAULT '', VERSION varchar(20) NOT NULL DEFAULT '', INTENTOS int NOT NULL DEFAULT 0, MENSAJE varchar(max) NOT NULL DEFAULT ''," +
                " VERDESTINO varchar(20) NOT NULL DEFAULT '', TIPOACT varchar(50) NOT NULL DEFAULT '', USERWIN varchar(100) NOT NULL DEFAULT '', TERMINAL varchar(100) NOT NULL DEFAULT ''," +
                " MASREAL varchar(100) NOT NULL DEFAULT '', CORRECTA bit NOT NULL DEFAULT 0, CREATED datetime NOT NULL DEFAULT (getdate()), MODIFIED datetime NOT NULL DEFAULT (getdate()))");
        }

        /// <summary>FWORK, el estado de .NET Framework de cada terminal, como la define el programa (108 ValidaFramework48._CreateTable).</summary>
        public static bool _Crear_Tabla_FWork()
        {
            return SQLExec("IF OBJECT_ID('" + SQLDatabase("ZALLAVIASYS", "FWORK") + "') IS NULL CREATE TABLE " + SQLDatabase("ZALLAVIASYS", "FWORK") +
                " (TERMINAL varchar(20) NOT NULL CONSTRAINT df__zallaviasys__fwork__terminal DEFAULT '' CONSTRAINT pk__zallaviasys__fwork__terminal PRIMARY KEY CLUSTERED," +
                " VALOR int NOT NULL CONSTRAINT df__zallaviasys__fwork__valor DEFAULT 0, MESSAGE CHAR(255) NOT NULL CONSTRAINT df__zallaviasys__fwork__message DEFAULT ''," +
                " SOVERSION CHAR(100) NOT NULL CONSTRAINT df__zallaviasys__fwork__soversion DEFAULT '', SONUMVERSION INT NOT NULL CONSTRAINT df__zallaviasys__fwork__sonumversion DEFAULT 0," +
                " TERMVERSION CHAR(20) NOT NULL CONSTRAINT df__zallaviasys__fwork__termversion DEFAULT '', GUID_ID CHAR(50) NOT NULL CONSTRAINT df__zallaviasys__fwork__guid_id DEFAULT (newid())," +
                " CREATED DATETIME NOT NULL CONSTRAINT df__zallaviasys__fwork__created DEFAULT (getdate()), MODIFIED DATETIME NOT NULL CONSTRAINT df__zallaviasys__fwork__modified DEFAULT (getdate())," +
                " MANUAL BIT NOT NULL CONSTRAINT df__zallaviasys__fwork__manual DEFAULT 0)");
        }

        public static bool _Crear_Tabla_GruposEmp()
        {
            return SQLExec("IF OBJECT_ID('" + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + "') IS NULL CREATE TABLE " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
                " (CODIGO varchar(4) NOT NULL DEFAULT '', NOMBRE varchar(100) NOT NULL DEFAULT '', PRIPAL bit NOT NULL DEFAULT 0, CODPRIPAL varchar(4) NOT NULL DEFAULT '', BCK_CFG varchar(max) NULL," +
                " CREATED datetime NOT NULL DEFAULT (getdate()), VALIDCHECK varchar(100) NOT NULL DEFAULT '', COPIA bit NOT NULL DEFAULT 0, COPIATODOS bit NOT NULL DEFAULT 0, SXPLOGIN int NOT NULL DEFAULT 0)");
        }

        /// <summary>La columna VALIDCHECK de USUARIOS, que InstalarBase._ActualizarValidCheckUsuarios rellena después.</summary>
        public static bool _Crear_ValidCheckUsuarios(string tcBdComunes)
        {
            return SQLExec("IF COL_LENGTH('" + SQLDatabaseReal(tcBdComunes, "USUARIOS") + "', 'VALIDCHECK') IS NULL ALTER TABLE " + SQLDatabaseReal(tcBdComunes, "USUARIOS") +
                " ADD VALIDCHECK varchar(100) NOT NULL DEFAULT ''");
        }

        /// <summary>Número de grupos de empresa de ZALLAVIASYS!GRUPOSEMP, con el código del principal.</summary>
        public static int _Obtener_Numero_Grupos(out string tcGrupoEmpresa, out string tcCodigoEmpresa, out List<string> tlsCodigoGrupos)
        {
            tcGrupoEmpresa = ""; tcCodigoEmpresa = ""; tlsCodigoGrupos = new List<string>();
            DataTable ldt = null;
            if (!SQLExec("SELECT codigo, nombre, pripal FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP"), ref ldt) || ldt == null) return 0;
            foreach (DataRow ldr in ldt.Rows)
            {
                tlsCodigoGrupos.Add(Convert.ToString(ldr["codigo"]).Trim());
                if (Convert.ToBoolean(ldr["pripal"]))
                {
                    tcCodigoEmpresa = Convert.ToString(ldr["codigo"]).Trim();
                    tcGrupoEmpresa = Convert.ToString(ldr["nombre"]).Trim();
                }
            }
            return ldt.Rows.Count;
        }

        /// <summary>Bases de datos de COMUNES de todos los grupos de empresa.</summary>
        public static List<string> _DbComunesRealTodosGrupos()
        {
            List<string> llsComunes = new List<string>();
            DataTable ldt = null;
            if (SQLExec("SELECT codigo FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP"), ref ldt) && ldt != null)
            {
                foreach (DataRow ldr in ldt.Rows) llsComunes.Add("COMU" + Convert.ToString(ldr["codigo"]).Trim());
            }
            return llsComunes;
        }

        #endregion

        #region Variables de COMUNES!VARIABLE

        public static bool _GetDbVariable(string tcVariable, ref object toValor, string tcBdComunes)
        {
            DataTable ldt = null;
            if (!SQLExecParams("SELECT valor, tipo FROM " + SQLDatabaseReal(tcBdComunes, "VARIABLE") + " WHERE variable = @variable", ref ldt,
                new List<QueryParams> { new QueryParams("@variable", tcVariable, SqlDbType.VarChar) }) || ldt == null || ldt.Rows.Count == 0) return false;
            // Las lógicas (TIPO L) como las lee el programa: .T., 1, TRUE o SI son true; el resto, el texto.
            string lcValor = Convert.ToString(ldt.Rows[0]["valor"]).Trim();
            toValor = Convert.ToString(ldt.Rows[0]["tipo"]).Trim().ToUpper() == "L" ? new[] { ".T.", "1", "TRUE", "SI" }.Contains(lcValor.ToUpper()) : lcValor;
            return true;
        }

        public static bool _GetDbVariable(string tcVariable, ref string tcValor, string tcBdComunes)
        {
            object loValor = null;
            if (!_GetDbVariable(tcVariable, ref loValor, tcBdComunes)) return false;
            tcValor = Convert.ToString(loValor);
            return true;
        }

        /// <summary>Como _GetDbVariable, pero una consulta fallida también da false.</summary>
        public static bool _GetDbVariableExist(string tcVariable, ref object toValor, string tcBdComunes)
        {
            return _GetDbVariable(tcVariable, ref toValor, tcBdComunes);
        }

        public static bool _SaveDbVariable(string tcVariable, object toValor, string tcTipo, string tcBdComunes)
        {
            string lcValor = toValor is bool ? ((bool)toValor ? ".T." : ".F.") : Convert.ToString(toValor);
            List<QueryParams> loParams = new List<QueryParams> { new QueryParams("@variable", tcVariable, SqlDbType.VarChar), new QueryParams("@valor", lcValor, SqlDbType.VarChar), new QueryParams("@tipo", tcTipo, SqlDbType.VarChar) };
            string lcTabla = SQLDatabaseReal(tcBdComunes, "VARIABLE");
            return SQLExecParams("IF EXISTS (SELECT 1 FROM " + lcTabla + " WHERE variable = @variable) UPDATE " + lcTabla + " SET valor = @valor, tipo = @tipo WHERE variable = @variable " +
                "ELSE INSERT INTO " + lcTabla + " (variable, valor, tipo) VALUES (@variable, @valor, @tipo)", loParams);
        }

        public static bool _DeleteDbVariable(string tcVariable, string tcBdComunes)
        {
            return SQLExecParams("DELETE FROM " + SQLDatabaseReal(tcBdComunes, "VARIABLE") + " WHERE variable = @variable", new List<QueryParams> { new QueryParams("@variable", tcVariable, SqlDbType.VarChar) });
        }

        /// <summary>Si el contrato de licencia ya se aceptó en el grupo (EULAS.aceptado del último, como lo muestra el programa).</summary>
        public static bool _GetEulaAceptada(string tcBdComunes)
        {
            DataTable ldt = null;
            return SQLExec("SELECT TOP 1 aceptado FROM " + SQLDatabaseReal(tcBdComunes, "EULAS") + " ORDER BY fecha DESC", ref ldt) && ldt != null && ldt.Rows.Count > 0 && Convert.ToBoolean(ldt.Rows[0]["aceptado"]);
        }

        #endregion

        #region Sesiones bloqueantes

        /// <summary>Sesiones que bloquean a otras (sp_who2, columna BlkBy).</summary>
        public static bool _ObtenerProcesosBlock(ref List<ProcessBlock> tlsProcesos)
        {
            DataTable ldt = null;
            if (!SQLExec("SELECT CONVERT(varchar(20), s.session_id) AS spid, s.login_name, s.program_name, CONVERT(varchar(20), r.blocking_session_id) AS blkby " +
                "FROM sys.dm_exec_requests r INNER JOIN sys.dm_exec_sessions s ON s.session_id = r.session_id WHERE r.blocking_session_id <> 0", ref ldt) || ldt == null) return false;
            foreach (DataRow ldr in ldt.Rows)
            {
                tlsProcesos.Add(new ProcessBlock { Spid = Convert.ToString(ldr["spid"]), Login = Convert.ToString(ldr["login_name"]), Programname = Convert.ToString(ldr["program_name"]), Blkby = Convert.ToString(ldr["blkby"]) });
            }
            return true;
        }

        /// <summary>Cierra las sesiones bloqueantes dadas.</summary>
        public static bool _GestionProcesosBlock(List<string> tlsProcesos)
        {
            bool llOk = true;
            foreach (string lcSpid in tlsProcesos)
            {
                int lnSpid;
                if (int.TryParse(lcSpid.Trim(), out lnSpid)) llOk &= SQLExec("KILL " + lnSpid);
            }
            return llOk;
        }

        #endregion

        #region Sentencias (brinoria.db.DB)

        private static List<brinoria.db.DB.QueryParams> ToParams(List<QueryParams> toParams) => toParams?.Cast<brinoria.db.DB.QueryParams>().ToList();

        public static bool SQLConnect(string tcServer, string tcUser, string tcPassword, string tcComunes = "", string tcDatabase = "master", int tnPuerto = 0,
            string tcProveedor = "sqlserver", string tcAlias = "zallavia", int tnTimeOut = 0, bool tlAuthWin = false)
            => brinoria.db.DB.SQLConnect(tcServer, tcUser, tcPassword, tcComunes, tcDatabase, tnPuerto, tcProveedor, tcAlias, tnTimeOut, tlAuthWin);
        public static bool SQLExec(string tcSql) => brinoria.db.DB.SQLExec(tcSql);
        public static bool SQLExec(string tcSql, out int tnFilasAfectadas) => brinoria.db.DB.SQLExec(tcSql, out tnFilasAfectadas);
        public static bool SQLExec(string tcSql, ref DataTable dtTabla, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false) => brinoria.db.DB.SQLExec(tcSql, ref dtTabla, tnNumeroRegistros, tlNoResetDataTable);
        public static bool SQLExecParams(string tcSql, List<QueryParams> toParams) => brinoria.db.DB.SQLExecParams(tcSql, ToParams(toParams));
        public static bool SQLExecParams(string tcSql, out int tnFilasAfectadas, List<QueryParams> toParams) => brinoria.db.DB.SQLExecParams(tcSql, out tnFilasAfectadas, ToParams(toParams));
        public static bool SQLExecParams(string tcSql, ref DataTable dtTabla, List<QueryParams> toParams, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false) => brinoria.db.DB.SQLExecParams(tcSql, ref dtTabla, ToParams(toParams), tnNumeroRegistros, tlNoResetDataTable);
        public static bool SQLBegin() => brinoria.db.DB.SQLBegin();
        public static bool SQLCommit() => brinoria.db.DB.SQLCommit();
        public static bool SQLRollback() => brinoria.db.DB.SQLRollback();
        public static DateTime SQLGetDateTime() => brinoria.db.DB.SQLGetDateTime();
        public static bool _SQLVolcadoMasivo(DataTable tdtDatos, string tcTablaDestino, int comandoTimeout = 0) => brinoria.db.DB._SQLVolcadoMasivo(tdtDatos, tcTablaDestino, comandoTimeout);
        public static void Registrar_Error(Exception toEx) => brinoria.db.DB.Registrar_Error(toEx);
        public static string SQLString(object txValor, int tnlong = 0, char tcRelleno = ' ', bool tlIzquierda = false) => brinoria.db.DB.SQLString(txValor, tnlong, tcRelleno, tlIzquierda);
        public static string SQLTrue() => brinoria.db.DB.SQLTrue();
        public static string SQLFalse() => brinoria.db.DB.SQLFalse();
        public static string SQLDatabase(string tcDatabase, string tcTabla) => brinoria.db.DB.SQLDatabase(tcDatabase, tcTabla);
        public static string SQLDatabase(string tcTabla) => brinoria.db.DB.SQLDatabase(tcTabla);
        public static string SQLDatabaseReal(string tcDatabaseReal, string tcTabla) => brinoria.db.DB.SQLDatabaseReal(tcDatabaseReal, tcTabla);
        public static string SQLIif(string tcExpreVerif, string tcExpreCierta, string tcExpreFalse) => brinoria.db.DB.SQLIif(tcExpreVerif, tcExpreCierta, tcExpreFalse);
        public static string SQLNvl(string tcExpresion, object txValor) => brinoria.db.DB.SQLNvl(tcExpresion, txValor);
        public static string SQLAlltrim(string tcExpresion) => brinoria.db.DB.SQLAlltrim(tcExpresion);
        public static object _GetVariable(string tcVariable) => brinoria.db.DB._GetVariable(tcVariable);
        public static bool _DBCreate(string tcNombreBd) => brinoria.db.DB._DBCreate(tcNombreBd);
        public static bool _DBRemove(SqlConnection toConexion, string tcNombreBd) => brinoria.db.DB._DBRemove(toConexion, tcNombreBd);
        public static bool _DbBackup(string tcNombreBd, string tcCarpeta) => brinoria.db.DB._DbBackup(tcNombreBd, tcCarpeta);
        public static bool _DbRestore(string tcNombreBak, string tcNombreNuevo, string tcCarpeta, string tcPropietario, string tcRutaDatos = "") => brinoria.db.DB._DbRestore(tcNombreBak, tcNombreNuevo, tcCarpeta, tcPropietario, tcRutaDatos);
        public static bool _DbRestore(string tcNombreBd, string tcFichero, string tcPropietario) => brinoria.db.DB._DbRestore(tcNombreBd, tcFichero, tcPropietario);
        public static bool _DbIndicesCampos(string tcNombreBd, ref DataTable tdtIndices) => brinoria.db.DB._DbIndicesCampos(tcNombreBd, ref tdtIndices);
        public static bool _DbValoresDefectoCampos(string tcNombreBd, ref DataTable tdtValores) => brinoria.db.DB._DbValoresDefectoCampos(tcNombreBd, ref tdtValores);
        /// <summary>Índices de tcNombreBd (el origen tcBdOrigen no cambia la consulta: se compara después).</summary>
        public static bool _DbIndicesCampos(string tcNombreBd, string tcBdOrigen, ref DataTable tdtIndices) => _DbIndicesCampos(tcNombreBd, ref tdtIndices);
        public static bool _DbValoresDefectoCampos(string tcNombreBd, string tcBdOrigen, ref DataTable tdtValores) => _DbValoresDefectoCampos(tcNombreBd, ref tdtValores);
        public static bool Restore_Indices_ValoresDefecto(string tcBdOrigen, string tcBdDestino) => brinoria.db.DB.Restore_Indices_ValoresDefecto(tcBdOrigen, tcBdDestino);
        public static string _Obtener_NuevaDb_Comunes(string tcPrefijo, int tnLongitud) => brinoria.db.DB._Obtener_NuevaDb_Comunes(tcPrefijo, tnLongitud);
        public static string _Obtener_NuevaDb_Gestion(string tcEjercicio, int tnLongitud, DataTable tdtExistentes) => brinoria.db.DB._Obtener_NuevaDb_Gestion(tcEjercicio, tnLongitud, tdtExistentes);

        #endregion
    }
}
