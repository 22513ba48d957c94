using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace brinoria.db
{
    /// <summary>
    /// Administración de bases de datos: crear, borrar, copias de seguridad, índices y valores por
    /// defecto, nombres nuevos de bases de datos de grupo, longitudes de campos clave.
    /// </summary>
    public static partial class DB
    {
        #region Bases de datos
        /// <summary>Versión del servidor, tal como la da SERVERPROPERTY('ProductVersion').</summary>
        public static string VersionSQLServer
        {
            get { return string.IsNullOrEmpty(Conexion) ? _VersionMotor : _ValorSQL("SELECT CONVERT(varchar(128), SERVERPROPERTY('ProductVersion'))").Trim(); }
        }

        public static bool _DBCreate(string tcNombreBd)
        {
            return SQLExec("CREATE DATABASE [" + _Ident(tcNombreBd) + "]");
        }

        /// <summary>Cierra las conexiones a la base de datos y la borra, con la conexión dada.</summary>
        public static bool _DBRemove(SqlConnection toConexion, string tcNombreBd)
        {
            string lcBd = _Ident(tcNombreBd);
            try
            {
                using (toConexion)
                {
                    _SQLOpen(toConexion, 0);
                    using (SqlCommand loCmd = new SqlCommand("USE master; IF DB_ID(@bd) IS NOT NULL BEGIN ALTER DATABASE [" + lcBd + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE [" + lcBd + "]; END", toConexion))
                    {
                        loCmd.CommandTimeout = 1800;
                        loCmd.Parameters.AddWithValue("@bd", lcBd);
                        loCmd.ExecuteNonQuery();
                    }
                }
                _dicCacheDbSchema.Clear();
                return true;
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return false;
            }
        }

        /// <summary>Copia de seguridad completa de la base de datos en tcCarpeta\bd.bak (en el servidor).</summary>
        public static bool _DbBackup(string tcNombreBd, string tcCarpeta)
        {
            string lcBd = _Ident(tcNombreBd);
            List<QueryParams> laParams = new List<QueryParams> { new QueryParams("@fichero", Path.Combine(tcCarpeta ?? "", lcBd + ".bak"), SqlDbType.NVarChar) };
            return SQLExecParams("BACKUP DATABASE [" + lcBd + "] TO DISK = @fichero WITH INIT, FORMAT", laParams);
        }

        /// <summary>
        /// Restaura la copia tcCarpeta\tcNombreBak.bak como tcNombreNuevo, con los ficheros en
        /// tcRutaDatos (o la carpeta de datos del servidor), y se la da a tcPropietario.
        /// </summary>
        public static bool _DbRestore(string tcNombreBak, string tcNombreNuevo, string tcCarpeta, string tcPropietario, string tcRutaDatos = "")
        {
            return _Restaurar(Path.Combine(tcCarpeta ?? "", _Ident(tcNombreBak) + ".bak"), tcNombreNuevo, tcPropietario, tcRutaDatos);
        }

        /// <summary>Restaura la copia tcCarpeta\tcNombreBd.bak (la que deja _DbBackup) como tcNombreBd y se la da a tcPropietario.</summary>
        public static bool _DbRestore(string tcNombreBd, string tcCarpeta, string tcPropietario)
        {
            return _DbRestore(tcNombreBd, tcNombreBd, tcCarpeta, tcPropietario);
        }

        private static bool _Restaurar(string tcFichero, string tcNombreNuevo, string tcPropietario, string tcRutaDatos)
        {
            string lcBd = _Ident(tcNombreNuevo);
            string lcRuta = string.IsNullOrWhiteSpace(tcRutaDatos) ? _RutaDatosServidor() : tcRutaDatos.Trim();
            List<QueryParams> laParams = new List<QueryParams> { new QueryParams("@fichero", tcFichero, SqlDbType.NVarChar) };
            DataTable ldtFicheros = new DataTable();
            if (!SQLExecParams("RESTORE FILELISTONLY FROM DISK = @fichero", ref ldtFicheros, laParams))
                return false;

            string lcMove = "";
            int lnOrden = 0;
            foreach (DataRow loFichero in ldtFicheros.Rows)
            {
                string lcLogico = Convert.ToString(loFichero["LogicalName"]);
                string lcExt = Convert.ToString(loFichero["Type"]).Trim() == "L" ? "_log.ldf" : (lnOrden++ == 0 ? ".mdf" : "_" + lnOrden + ".ndf");
                string lcPar = "@f" + laParams.Count;
                laParams.Add(new QueryParams(lcPar, Path.Combine(lcRuta, lcBd + lcExt), SqlDbType.NVarChar));
                lcMove += ", MOVE " + SQLString(lcLogico) + " TO " + lcPar;
            }
            if (!SQLExecParams("RESTORE DATABASE [" + lcBd + "] FROM DISK = @fichero WITH REPLACE, RECOVERY" + lcMove, laParams))
                return false;
            if (!string.IsNullOrWhiteSpace(tcPropietario))
                SQLExec("ALTER AUTHORIZATION ON DATABASE::[" + lcBd + "] TO [" + _Ident(tcPropietario) + "]");
            _dicCacheDbSchema.Clear();
            return true;
        }

        /// <summary>Carpeta de copias de seguridad del servidor.</summary>
        public static string _SQLRutaBackup()
        {
            string lcRuta = _ValorSQL("SELECT CONVERT(nvarchar(512), SERVERPROPERTY('InstanceDefaultBackupPath'))").Trim();
            return lcRuta.Length > 0 ? lcRuta : _RutaDatosServidor();
        }

        private static string _RutaDatosServidor()
        {
            string lcRuta = _ValorSQL("SELECT CONVERT(nvarchar(512), SERVERPROPERTY('InstanceDefaultDataPath'))").Trim();
            if (lcRuta.Length == 0)
            {
                string lcFichero = _ValorSQL("SELECT TOP 1 physical_name FROM master.sys.master_files WHERE database_id = DB_ID('master') AND type = 0").Trim();
                lcRuta = lcFichero.Length > 0 ? Path.GetDirectoryName(lcFichero.Replace('\\', Path.DirectorySeparatorChar)) : "";
            }
            return lcRuta;
        }

        /// <summary>
        /// Lee en _RutaBaseDatos la carpeta del fichero de datos de la base de datos de COMUNES, con
        /// su separador final: _DbRestore la recibe tal cual y Path.GetDirectoryName la da sin él.
        /// </summary>
        public static bool DbRutaBaseDatos()
        {
            List<QueryParams> laParams = new List<QueryParams> { new QueryParams("@bd", (DbComunes ?? "").Trim(), SqlDbType.NVarChar) };
            DataTable ldt = new DataTable();
            if (!SQLExecParams("SELECT TOP 1 physical_name FROM master.sys.master_files WHERE database_id = DB_ID(@bd) AND type = 0", ref ldt, laParams) || ldt.Rows.Count == 0)
                return false;
            string lcFichero = Convert.ToString(ldt.Rows[0][0]).Trim();
            _RutaBaseDatos = lcFichero.Substring(0, lcFichero.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            return true;
        }

        /// <summary>Crea la base de datos y ejecuta en ella el script (lotes separados por GO).</summary>
        public static bool CreateBdDesdeScript(string tcNombreBd, string tcScript)
        {
            if (!_SQLExisteBBDD(tcNombreBd) && !_DBCreate(tcNombreBd))
                return false;
            foreach (string lcLote in Regex.Split(tcScript ?? "", @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (string.IsNullOrWhiteSpace(lcLote))
                    continue;
                if (!SQLExec("USE [" + _Ident(tcNombreBd) + "]; " + lcLote))
                    return false;
            }
            _dicCacheDbSchema.Clear();
            return true;
        }

        /// <summary>
        /// Pone la estructura de tcBd2 al día con la de tcBd1 (la copia nueva de un add-on sobre su
        /// base de datos): crea las tablas que le faltan, añade las columnas que le faltan, cambia
        /// las que tienen otro tipo o son más cortas (una ampliada se queda como está) y añade los
        /// índices y valores por defecto que le faltan. False con Error_Message si algún cambio no
        /// se pudo hacer.
        /// </summary>
        public static bool CompararBds(string tcBd1, string tcBd2)
        {
            string lcOrigen = "[" + _Ident(tcBd1) + "]", lcDestino = "[" + _Ident(tcBd2) + "]";
            return SQLExec("DECLARE @sql nvarchar(max) = N''; " +
                           "SELECT @sql = @sql + N'SELECT * INTO " + lcDestino + ".[dbo].' + QUOTENAME(o.TABLE_NAME) + N' FROM " + lcOrigen + ".[dbo].' + QUOTENAME(o.TABLE_NAME) + N' WHERE 1 = 0; ' " +
                           "FROM " + lcOrigen + ".INFORMATION_SCHEMA.TABLES o WHERE o.TABLE_TYPE = 'BASE TABLE' " +
                           "AND NOT EXISTS (SELECT 1 FROM " + lcDestino + ".INFORMATION_SCHEMA.TABLES d WHERE d.TABLE_NAME = o.TABLE_NAME COLLATE DATABASE_DEFAULT); " +
                           "SELECT @sql = @sql + N'ALTER TABLE " + lcDestino + ".[dbo].' + QUOTENAME(o.TABLE_NAME) + CASE WHEN d.COLUMN_NAME IS NULL THEN N' ADD ' ELSE N' ALTER COLUMN ' END + QUOTENAME(o.COLUMN_NAME) + N' ' + o.DATA_TYPE " +
                           "+ CASE WHEN o.DATA_TYPE IN ('char', 'varchar', 'nchar', 'nvarchar', 'binary', 'varbinary') THEN N'(' + CASE WHEN o.CHARACTER_MAXIMUM_LENGTH = -1 THEN N'max' ELSE CAST(o.CHARACTER_MAXIMUM_LENGTH AS nvarchar(10)) END + N')' " +
                           "WHEN o.DATA_TYPE IN ('decimal', 'numeric') THEN N'(' + CAST(o.NUMERIC_PRECISION AS nvarchar(10)) + N', ' + CAST(o.NUMERIC_SCALE AS nvarchar(10)) + N')' ELSE N'' END " +
                           "+ CASE WHEN d.IS_NULLABLE = 'NO' THEN N' NOT NULL; ' ELSE N' NULL; ' END " +
                           "FROM " + lcOrigen + ".INFORMATION_SCHEMA.COLUMNS o " +
                           "INNER JOIN " + lcDestino + ".INFORMATION_SCHEMA.TABLES t ON t.TABLE_NAME = o.TABLE_NAME COLLATE DATABASE_DEFAULT AND t.TABLE_TYPE = 'BASE TABLE' " +
                           "LEFT JOIN " + lcDestino + ".INFORMATION_SCHEMA.COLUMNS d ON d.TABLE_NAME = o.TABLE_NAME COLLATE DATABASE_DEFAULT AND d.COLUMN_NAME = o.COLUMN_NAME COLLATE DATABASE_DEFAULT " +
                           "WHERE d.COLUMN_NAME IS NULL OR d.DATA_TYPE <> o.DATA_TYPE COLLATE DATABASE_DEFAULT " +
                           "OR ISNULL(d.CHARACTER_MAXIMUM_LENGTH, 0) < ISNULL(o.CHARACTER_MAXIMUM_LENGTH, 0) " +
                           "OR ISNULL(d.NUMERIC_PRECISION, 0) < ISNULL(o.NUMERIC_PRECISION, 0) OR ISNULL(d.NUMERIC_SCALE, 0) < ISNULL(o.NUMERIC_SCALE, 0); " +
                           "EXEC (@sql);")
                && _CopiarIndices_ValoresDefecto(tcBd1, tcBd2);
        }

        private static string _Ident(string tcNombre)
        {
            return (tcNombre ?? "").Trim().Trim('[', ']').Replace("]", "]]");
        }
        #endregion

        #region Índices y valores por defecto
        /// <summary>
        /// Índices de todas las tablas de la base de datos (nombre real): tabla, indice,
        /// indice_primario, indice_tipo_id (1 agrupado, 2 no agrupado), indice_orden, columna,
        /// indice_id (el id del índice en su tabla) e indice_unico.
        /// </summary>
        public static bool _DbIndicesCampos(string tcNombreBd, ref DataTable tdtIndices)
        {
            string lcBd = "[" + _Ident(tcNombreBd) + "]";
            return SQLExec("SELECT t.name AS tabla, i.name AS indice, i.is_primary_key AS indice_primario, i.type AS indice_tipo_id, " +
                           "ic.key_ordinal AS indice_orden, c.name AS columna, i.index_id AS indice_id, i.is_unique AS indice_unico " +
                           "FROM " + lcBd + ".sys.indexes i " +
                           "INNER JOIN " + lcBd + ".sys.tables t ON t.object_id = i.object_id " +
                           "INNER JOIN " + lcBd + ".sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id " +
                           "INNER JOIN " + lcBd + ".sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id " +
                           "WHERE i.name IS NOT NULL AND ic.key_ordinal > 0 ORDER BY t.name, i.name, ic.key_ordinal", ref tdtIndices);
        }

        /// <summary>Valores por defecto de la base de datos: tabla, campo, constr_nombre, constr_defin.</summary>
        public static bool _DbValoresDefectoCampos(string tcNombreBd, ref DataTable tdtValores)
        {
            string lcBd = "[" + _Ident(tcNombreBd) + "]";
            return SQLExec("SELECT t.name AS tabla, c.name AS campo, d.name AS constr_nombre, d.definition AS constr_defin " +
                           "FROM " + lcBd + ".sys.default_constraints d " +
                           "INNER JOIN " + lcBd + ".sys.tables t ON t.object_id = d.parent_object_id " +
                           "INNER JOIN " + lcBd + ".sys.columns c ON c.object_id = d.parent_object_id AND c.column_id = d.parent_column_id " +
                           "ORDER BY t.name, c.name", ref tdtValores);
        }

        /// <summary>
        /// Tras restaurar la copia de tcBdOrigen como tcBdDestino, renombra (sp_rename) las claves
        /// primarias y valores por defecto de tcBdDestino con el nombre de la base de datos nueva en
        /// lugar del de la de origen, como hace GrupoempTools al crear un grupo o un ejercicio.
        /// </summary>
        public static bool Restore_Indices_ValoresDefecto(string tcBdOrigen, string tcBdDestino)
        {
            DataTable ldtIndices = new DataTable(), ldtValores = new DataTable();
            return (!_DbIndicesCampos(tcBdDestino, ref ldtIndices) || GrupoempTools.CrearGrupoEjer_Actualizar_Indices(tcBdOrigen, tcBdDestino, "", ldtIndices))
                && (!_DbValoresDefectoCampos(tcBdDestino, ref ldtValores) || GrupoempTools.CrearGrupoEjer_Actualizar_ValoresDefecto(tcBdOrigen, tcBdDestino, "", ldtValores));
        }

        /// <summary>
        /// Crea en tcBdDestino los índices (clave primaria incluida) y valores por defecto que tiene
        /// tcBdOrigen en las tablas que existen en las dos y aún no los tienen en destino. Los índices
        /// se buscan y crean con el nombre de tcBdOrigen cambiado por el de tcBdDestino (sus nombres
        /// llevan el de la base de datos), y no se añade clave primaria a una tabla que ya la tiene.
        /// </summary>
        private static bool _CopiarIndices_ValoresDefecto(string tcBdOrigen, string tcBdDestino)
        {
            DataTable ldtIndices = new DataTable(), ldtValores = new DataTable(), ldtIndDest = new DataTable(), ldtValDest = new DataTable();
            if (!_DbIndicesCampos(tcBdOrigen, ref ldtIndices) || !_DbValoresDefectoCampos(tcBdOrigen, ref ldtValores)
                || !_DbIndicesCampos(tcBdDestino, ref ldtIndDest) || !_DbValoresDefectoCampos(tcBdDestino, ref ldtValDest))
                return false;
            HashSet<string> laTablasDestino = new HashSet<string>(SQLDatabaseTablesReal(tcBdDestino), StringComparer.OrdinalIgnoreCase);
            HashSet<string> laIndDest = new HashSet<string>(ldtIndDest.AsEnumerable().Select(r => Convert.ToString(r["tabla"]) + "|" + Convert.ToString(r["indice"])), StringComparer.OrdinalIgnoreCase);
            HashSet<string> laPkDest = new HashSet<string>(ldtIndDest.AsEnumerable().Where(r => Convert.ToBoolean(r["indice_primario"])).Select(r => Convert.ToString(r["tabla"])), StringComparer.OrdinalIgnoreCase);
            HashSet<string> laValDest = new HashSet<string>(ldtValDest.AsEnumerable().Select(r => Convert.ToString(r["tabla"]) + "|" + Convert.ToString(r["campo"])), StringComparer.OrdinalIgnoreCase);
            string lcDestino = "[" + _Ident(tcBdDestino) + "].[dbo].";
            bool llOk = true;

            foreach (var loIndice in ldtIndices.AsEnumerable().GroupBy(r => new { Tabla = Convert.ToString(r["tabla"]), Indice = Convert.ToString(r["indice"]) }))
            {
                DataRow loPrimera = loIndice.First();
                string lcIndice = Regex.Replace(loIndice.Key.Indice, Regex.Escape(tcBdOrigen.Trim()), tcBdDestino.Trim().ToLower(), RegexOptions.IgnoreCase);
                if (!laTablasDestino.Contains(loIndice.Key.Tabla) || laIndDest.Contains(loIndice.Key.Tabla + "|" + lcIndice)
                    || (Convert.ToBoolean(loPrimera["indice_primario"]) && laPkDest.Contains(loIndice.Key.Tabla)))
                    continue;
                string lcColumnas = string.Join(", ", loIndice.OrderBy(r => Convert.ToInt32(r["indice_orden"])).Select(r => "[" + _Ident(Convert.ToString(r["columna"])) + "] ASC"));
                string lcTipo = Convert.ToInt32(loPrimera["indice_tipo_id"]) == 1 ? "CLUSTERED" : "NONCLUSTERED";
                string lcTabla = lcDestino + "[" + _Ident(loIndice.Key.Tabla) + "]";
                string lcSql = Convert.ToBoolean(loPrimera["indice_primario"])
                    ? "ALTER TABLE " + lcTabla + " ADD CONSTRAINT [" + _Ident(lcIndice) + "] PRIMARY KEY " + lcTipo + " (" + lcColumnas + ")"
                    : "CREATE " + lcTipo + " INDEX [" + _Ident(lcIndice) + "] ON " + lcTabla + " (" + lcColumnas + ")";
                llOk = SQLExec(lcSql) && llOk;
            }

            foreach (DataRow loValor in ldtValores.Rows)
            {
                string lcTabla = Convert.ToString(loValor["tabla"]);
                string lcCampo = Convert.ToString(loValor["campo"]);
                if (!laTablasDestino.Contains(lcTabla) || laValDest.Contains(lcTabla + "|" + lcCampo))
                    continue;
                llOk = SQLExec("ALTER TABLE " + lcDestino + "[" + _Ident(lcTabla) + "] ADD CONSTRAINT [" + _Ident(Convert.ToString(loValor["constr_nombre"])) +
                               "] DEFAULT " + Convert.ToString(loValor["constr_defin"]) + " FOR [" + _Ident(lcCampo) + "]") && llOk;
            }
            return llOk;
        }

        private static List<string> SQLDatabaseTablesReal(string tcNombreBd)
        {
            DataTable ldt = new DataTable();
            SQLExec("SELECT TABLE_NAME FROM [" + _Ident(tcNombreBd) + "].INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'", ref ldt);
            return ldt.AsEnumerable().Select(r => Convert.ToString(r[0]).Trim()).ToList();
        }
        #endregion

        #region Grupos de empresas
        /// <summary>
        /// Primer nombre libre tcPrefijo + número de (tnLongitud - prefijo) cifras ("COMU0002") que no
        /// es base de datos del servidor ni código de ZALLAVIASYS!GRUPOSEMP.
        /// </summary>
        public static string _Obtener_NuevaDb_Comunes(string tcPrefijo, int tnLongitud)
        {
            int lnCifras = tnLongitud - tcPrefijo.Length;
            if (lnCifras <= 0)
                return "";
            DataTable ldtGrupos = new DataTable();
            SQLExec("SELECT codigo FROM [ZALLAVIASYS].dbo.gruposemp", ref ldtGrupos);
            HashSet<string> laGrupos = new HashSet<string>(ldtGrupos.AsEnumerable().Select(r => Convert.ToString(r[0]).Trim()), StringComparer.OrdinalIgnoreCase);
            int lnMax = (int)Math.Pow(10, lnCifras) - 1;
            for (int i = 1; i <= lnMax; i++)
            {
                string lcCodigo = i.ToString().PadLeft(lnCifras, '0');
                if (!laGrupos.Contains(lcCodigo) && !_SQLExisteBBDD(tcPrefijo + lcCodigo))
                    return tcPrefijo + lcCodigo;
            }
            return "";
        }

        /// <summary>
        /// Primer nombre libre para la base de datos de gestión del ejercicio: el año seguido de
        /// sufijo numérico hasta tnLongitud caracteres ("202401"), que no exista en el servidor ni en
        /// la columna name de tdtExistentes.
        /// </summary>
        public static string _Obtener_NuevaDb_Gestion(string tcEjercicio, int tnLongitud, DataTable tdtExistentes)
        {
            string lcAny = (tcEjercicio ?? "").Trim();
            int lnCifras = tnLongitud - lcAny.Length;
            if (lnCifras <= 0)
                return "";
            HashSet<string> laUsados = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (tdtExistentes != null && tdtExistentes.Columns.Contains("name"))
                foreach (DataRow loFila in tdtExistentes.Rows)
                    laUsados.Add(Convert.ToString(loFila["name"]).Trim());
            int lnMax = (int)Math.Pow(10, lnCifras) - 1;
            for (int i = 1; i <= lnMax; i++)
            {
                string lcNombre = lcAny + i.ToString().PadLeft(lnCifras, '0');
                if (!laUsados.Contains(lcNombre) && !_SQLExisteBBDD(lcNombre))
                    return lcNombre;
            }
            return "";
        }

        /// <summary>Escribe ZALLAVIASYS!GRUPOSEMP en el fichero XML dado.</summary>
        public static bool _GrupoEmpresa_Table2Xml(string tcFichero)
        {
            DataTable ldt = new DataTable("gruposemp");
            if (!SQLExec("SELECT * FROM [ZALLAVIASYS].dbo.gruposemp ORDER BY codigo", ref ldt))
                return false;
            try
            {
                ldt.TableName = "gruposemp";
                ldt.WriteXml(tcFichero, XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception loEx)
            {
                Registrar_Error(loEx);
                return false;
            }
        }

        /// <summary>Bases de datos de cada grupo (código "0001"): COMUNES, ejercicios con el predeterminado y módulos.</summary>
        public static List<InfoGrupo> _ObtenerInfoGrupos(List<string> tlsGrupos)
        {
            List<InfoGrupo> loGrupos = new List<InfoGrupo>();
            foreach (string lcCodigo in tlsGrupos ?? new List<string>())
            {
                string lcGrupo = (lcCodigo ?? "").Trim();
                if (lcGrupo.Length == 0)
                    continue;
                InfoGrupo loInfo = new InfoGrupo { Grupo = lcGrupo, Comunes = lcGrupo.StartsWith("COMU", StringComparison.OrdinalIgnoreCase) ? lcGrupo : "COMU" + lcGrupo };
                DataTable ldtEjer = new DataTable();
                if (!SQLExec("SELECT [any], conexion, predet FROM " + SQLDatabaseReal(loInfo.Comunes, "ejercici") + " ORDER BY [any]", ref ldtEjer))
                    continue;
                foreach (DataRow loFila in ldtEjer.Rows)
                {
                    string lcAny = Convert.ToString(loFila["any"]).Trim();
                    loInfo.Ejercicios[lcAny] = Convert.ToString(loFila["conexion"]).Trim();
                    if (!(loFila["predet"] is DBNull) && Convert.ToBoolean(loFila["predet"]))
                        loInfo.EjercicioPredet = lcAny;
                }
                if (loInfo.EjercicioPredet.Length == 0 && loInfo.Ejercicios.Count > 0)
                    loInfo.EjercicioPredet = loInfo.Ejercicios.Keys.Max();
                DataTable ldtMod = new DataTable();
                if (SQLExec("SELECT nombre, nom_conex FROM " + SQLDatabaseReal(loInfo.Comunes, "modulos") + " WHERE nom_conex != ''", ref ldtMod))
                    foreach (DataRow loFila in ldtMod.Rows)
                        loInfo.Modulos[Convert.ToString(loFila["nombre"]).Trim().ToUpper()] = Convert.ToString(loFila["nom_conex"]).Trim();
                loGrupos.Add(loInfo);
            }
            return loGrupos;
        }
        #endregion

        #region Longitud de campos clave
        /// <summary>
        /// Campos principales de COMUNES!CONFIG (los que forman cada clave ampliable) o, con
        /// tcConfig, de esa tabla CONFIG (la de la base de datos de un add-on).
        /// </summary>
        private static DataTable _CamposConfig(string tcClave, string tcConfig = null)
        {
            DataTable ldt = new DataTable();
            string lcSql = "SELECT CLAVE, DB, FICHERO, NOMBRE, MINLONG, MAXLONG, DEFECTO, IZQDER FROM " + (tcConfig ?? SQLDatabase("COMUNES", "CONFIG")) +
                           " WHERE UPPER(DB) != 'VISTAS' AND RIGHT(LTRIM(RTRIM(DB)), 2) != '_V' AND LEFT(LTRIM(RTRIM(FICHERO)), 2) != 'V_'";
            if (tcClave != null)
                lcSql += " AND UPPER(CLAVE) = " + SQLString(tcClave.Trim().ToUpper());
            else
                lcSql += " AND PRINCIPAL = " + SQLTrue();
            SQLExec(lcSql + " ORDER BY CLAVE", ref ldt);
            return ldt;
        }

        /// <summary>
        /// Claves cuyo campo principal es más largo que su longitud mínima, con esa longitud mínima (la
        /// estándar a la que vuelve un grupo nuevo) o, con tlActual, con su longitud actual.
        /// </summary>
        public static bool _ObtenerCamposAmpliados(ref Dictionary<string, int> tdicCampos, bool tlActual = false)
        {
            tdicCampos = tdicCampos ?? new Dictionary<string, int>();
            DataTable ldt = _CamposConfig(null);
            foreach (DataRow loFila in ldt.Rows)
            {
                string lcClave = Convert.ToString(loFila["CLAVE"]).Trim();
                int lnActual = SQLAnchuraCampo(Convert.ToString(loFila["DB"]).Trim(), Convert.ToString(loFila["FICHERO"]).Trim(), Convert.ToString(loFila["NOMBRE"]).Trim());
                if (lnActual > Convert.ToInt32(loFila["MINLONG"]) && !tdicCampos.ContainsKey(lcClave))
                    tdicCampos.Add(lcClave, tlActual ? lnActual : Convert.ToInt32(loFila["MINLONG"]));
            }
            return true;
        }

        /// <summary>
        /// Cambia a tnLongitud la longitud de todos los campos de la clave (según COMUNES!CONFIG y la
        /// CONFIG de la base de datos de cada módulo de COMUNES!MODULOS que la tiene).
        /// Con relleno, los valores se alargan insertando el carácter de relleno en la posición
        /// tnRellenoPos (desde la izquierda si tnRellenoLado es 1, desde la derecha si no). Un campo
        /// que ya tiene la longitud se deja salvo con tlForzar.
        /// </summary>
        public static bool _CambiarLongitudCampo(string tcClave, int tnLongitud, string tcRelleno, int tnRellenoPos, int tnRellenoLado, bool tlForzar = false)
        {
            List<DataRow> laFilas = _CamposConfig(tcClave).AsEnumerable().ToList();
            DataTable ldtModulos = new DataTable();
            SQLExec("SELECT NOMBRE, NOM_CONEX FROM " + SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE != '' AND NOM_CONEX != ''", ref ldtModulos);
            foreach (string lcBd in ldtModulos.AsEnumerable().Select(r => Convert.ToString(r["NOM_CONEX"]).Trim()))
                if (SQLExisteTabla("CONFIG", lcBd))
                    laFilas.AddRange(_CamposConfig(tcClave, SQLDatabaseReal(lcBd, "CONFIG")).AsEnumerable());
            if (laFilas.Count == 0)
            {
                Error_Message = "No se ha encontrado la clave " + tcClave + " en la configuración de campos.";
                return false;
            }
            foreach (DataRow loFila in laFilas)
            {
                string lcAlias = Convert.ToString(loFila["DB"]).Trim(), lcTabla = Convert.ToString(loFila["FICHERO"]).Trim(), lcCampo = Convert.ToString(loFila["NOMBRE"]).Trim();
                if (!SQLExisteTabla(lcTabla, lcAlias) || !SQLExisteCampo(lcAlias, lcTabla, lcCampo))
                    continue;
                int lnActual = SQLAnchuraCampo(lcAlias, lcTabla, lcCampo);
                if (lnActual == tnLongitud && !tlForzar)
                    continue;
                if (!_CambiarLongitud(lcAlias, lcTabla, lcCampo, lnActual, tnLongitud, tcRelleno, tnRellenoPos, tnRellenoLado))
                    return false;
            }
            return true;
        }

        private static bool _CambiarLongitud(string tcAlias, string tcTabla, string tcCampo, int tnActual, int tnNueva, string tcRelleno, int tnPos, int tnLado)
        {
            string lcTabla = SQLDatabase(tcAlias, tcTabla);
            string lcCampo = "[" + _Ident(tcCampo) + "]";
            string lcTipo = _TablesInformationSchema(tcAlias, tcTabla)._TipoCampo(tcCampo) == "varchar" ? "varchar" : "char";
            bool llNulos = Convert.ToString(_TablesInformationSchema(tcAlias, tcTabla)._Campo(tcCampo)["IS_NULLABLE"]).Trim() == "YES";
            DataTable ldtInd = new DataTable();
            string lcBd = _NombreReal(_PrefijoAlias(tcAlias));
            _DbIndicesCampos(lcBd, ref ldtInd);
            List<DataRow> laIndices = ldtInd.AsEnumerable().Where(r => string.Equals(Convert.ToString(r["tabla"]), tcTabla, StringComparison.OrdinalIgnoreCase)).ToList();
            List<string> laIndicesCampo = laIndices.Where(r => string.Equals(Convert.ToString(r["columna"]), tcCampo, StringComparison.OrdinalIgnoreCase))
                                                   .Select(r => Convert.ToString(r["indice"])).Distinct().ToList();
            string lcBdTabla = "[" + _Ident(lcBd) + "].[dbo].[" + _Ident(tcTabla) + "]";

            foreach (string lcIndice in laIndicesCampo)
            {
                bool llPk = laIndices.Any(r => Convert.ToString(r["indice"]) == lcIndice && Convert.ToBoolean(r["indice_primario"]));
                if (!SQLExec(llPk ? "ALTER TABLE " + lcBdTabla + " DROP CONSTRAINT [" + _Ident(lcIndice) + "]" : "DROP INDEX [" + _Ident(lcIndice) + "] ON " + lcBdTabla))
                    return false;
            }

            bool llOk = SQLExec("ALTER TABLE " + lcTabla + " ALTER COLUMN " + lcCampo + " " + lcTipo + "(" + tnNueva + ")" + (llNulos ? " NULL" : " NOT NULL"));
            if (llOk && !string.IsNullOrEmpty(tcRelleno) && tnNueva > tnActual)
            {
                string lcRelleno = "REPLICATE(" + SQLString(tcRelleno.Substring(0, 1)) + ", " + tnNueva + " - LEN(RTRIM(" + lcCampo + ")))";
                string lcPos = Math.Max(tnPos, 0).ToString();
                string lcValor = tnLado == 1
                    ? "STUFF(RTRIM(" + lcCampo + "), " + lcPos + " + 1, 0, " + lcRelleno + ")"
                    : "STUFF(RTRIM(" + lcCampo + "), LEN(RTRIM(" + lcCampo + ")) - " + lcPos + " + 1, 0, " + lcRelleno + ")";
                llOk = SQLExec("UPDATE " + lcTabla + " SET " + lcCampo + " = " + lcValor + " WHERE LEN(RTRIM(" + lcCampo + ")) > " + lcPos);
            }

            foreach (string lcIndice in laIndicesCampo)
            {
                List<DataRow> laCols = laIndices.Where(r => Convert.ToString(r["indice"]) == lcIndice).OrderBy(r => Convert.ToInt32(r["indice_orden"])).ToList();
                string lcCols = string.Join(", ", laCols.Select(r => "[" + _Ident(Convert.ToString(r["columna"])) + "] ASC"));
                string lcClase = Convert.ToInt32(laCols[0]["indice_tipo_id"]) == 1 ? "CLUSTERED" : "NONCLUSTERED";
                llOk = SQLExec(Convert.ToBoolean(laCols[0]["indice_primario"])
                    ? "ALTER TABLE " + lcBdTabla + " ADD CONSTRAINT [" + _Ident(lcIndice) + "] PRIMARY KEY " + lcClase + " (" + lcCols + ")"
                    : "CREATE " + lcClase + " INDEX [" + _Ident(lcIndice) + "] ON " + lcBdTabla + " (" + lcCols + ")") && llOk;
            }
            _DeleteSchema(tcAlias, tcTabla);
            return llOk;
        }

        /// <summary>
        /// Deja en la base de datos del módulo tcAlias (su nombre real) las longitudes ampliadas que
        /// tiene el grupo, en los campos de esas claves que lista su propia CONFIG.
        /// </summary>
        public static bool EstructuraLongitudCampos(string tcAlias)
        {
            Dictionary<string, int> ldicAmpliados = new Dictionary<string, int>();
            if (!_ObtenerCamposAmpliados(ref ldicAmpliados, true))
                return false;
            bool llOk = true;
            foreach (KeyValuePair<string, int> loClave in ldicAmpliados)
            {
                foreach (DataRow loFila in _CamposConfig(loClave.Key, SQLDatabaseReal(tcAlias, "CONFIG")).Rows)
                {
                    string lcTabla = Convert.ToString(loFila["FICHERO"]).Trim(), lcCampo = Convert.ToString(loFila["NOMBRE"]).Trim();
                    if (!SQLExisteTabla(lcTabla, tcAlias) || !SQLExisteCampo(tcAlias, lcTabla, lcCampo))
                        continue;
                    int lnActual = SQLAnchuraCampo(tcAlias, lcTabla, lcCampo);
                    if (lnActual < loClave.Value)
                        llOk = _CambiarLongitud(tcAlias, lcTabla, lcCampo, lnActual, loClave.Value, Convert.ToString(loFila["DEFECTO"]).Trim(), 0,
                                                Convert.ToInt32(loFila["IZQDER"])) && llOk;
                }
            }
            return llOk;
        }
        #endregion
    }
}
