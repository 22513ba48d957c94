using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using brinoria.db.interficies;

namespace brinoria.db
{
    /// <summary>
    /// Existencia de bases de datos, tablas y campos, y esquema de columnas en caché.
    /// </summary>
    public static partial class DB
    {
        #region Esquemas
        /// <summary>Tablas de una base de datos (INFORMATION_SCHEMA.TABLES), por alias.</summary>
        public class _DBInformationSchema
        {
            public string _Alias;
            public DataTable _Tablas = new DataTable();

            /// <summary>Las tablas leídas (TABLE_NAME, TABLE_TYPE), con el nombre de la vista del servidor.</summary>
            public DataTable _INFORMATION_SCHEMA_TABLES
            {
                get { return _Tablas; }
                set { _Tablas = value; }
            }

            public _DBInformationSchema(string tcAlias)
            {
                _Alias = (tcAlias ?? "").Trim().ToUpper();
                _Cargar();
            }

            private void _Cargar()
            {
                _Tablas = new DataTable();
                string lcBd = _NombreReal(_PrefijoAlias(_Alias));
                if (lcBd.Length > 0)
                    SQLExec("SELECT TABLE_NAME, TABLE_TYPE FROM [" + lcBd + "].INFORMATION_SCHEMA.TABLES", ref _Tablas);
            }

            public bool _ExisteTabla(string tcTabla)
            {
                string lcTabla = (tcTabla ?? "").Trim();
                return _Tablas.AsEnumerable().Any(r => string.Equals(Convert.ToString(r["TABLE_NAME"]).Trim(), lcTabla, StringComparison.OrdinalIgnoreCase));
            }

            /// <summary>Vuelve a leer las tablas tras crear tcTabla y quita su esquema de la caché.</summary>
            public void _AgregarTabla(string tcTabla)
            {
                _dicCacheSchema.Remove(_Alias + (tcTabla ?? "").Trim().ToUpper());
                _Cargar();
            }
        }

        /// <summary>Columnas de una tabla (INFORMATION_SCHEMA.COLUMNS).</summary>
        public class _TableInformationSchema : ITableInformationSchema
        {
            public string _Alias;
            public string _Tabla;
            public DataTable _INFORMATION_SCHEMA = new DataTable();

            public _TableInformationSchema(string tcAlias, string tcTabla)
            {
                _Alias = (tcAlias ?? "").Trim().ToUpper();
                _Tabla = (tcTabla ?? "").Trim().ToUpper();
                string lcBd = _NombreReal(_PrefijoAlias(_Alias));
                if (lcBd.Length > 0)
                    SQLExec("SELECT * FROM [" + lcBd + "].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = " + SQLString(_Tabla) +
                            " ORDER BY ORDINAL_POSITION", ref _INFORMATION_SCHEMA);
            }

            internal _TableInformationSchema(string tcAlias, string tcTabla, DataTable tdtColumnas)
            {
                _Alias = tcAlias;
                _Tabla = tcTabla;
                _INFORMATION_SCHEMA = tdtColumnas;
            }

            public DataTable GetInformationSchema()
            {
                return _INFORMATION_SCHEMA;
            }

            public DataRow _Campo(string tcCampo)
            {
                string lcCampo = (tcCampo ?? "").Trim();
                return _INFORMATION_SCHEMA.AsEnumerable().FirstOrDefault(r => string.Equals(Convert.ToString(r["COLUMN_NAME"]).Trim(), lcCampo, StringComparison.OrdinalIgnoreCase));
            }

            public bool _ExisteCampo(string tcCampo)
            {
                return _Campo(tcCampo) != null;
            }

            /// <summary>Tipo SQL del campo tal como lo da DATA_TYPE ("char", "numeric", "datetime", "text"...); "" si no existe.</summary>
            public string _TipoCampo(string tcCampo)
            {
                DataRow loCampo = _Campo(tcCampo);
                return loCampo == null ? "" : Convert.ToString(loCampo["DATA_TYPE"]).Trim().ToLower();
            }

            /// <summary>Longitud en caracteres (o precisión numérica) del campo; 0 si no existe.</summary>
            public int _Anchura(string tcCampo)
            {
                DataRow loCampo = _Campo(tcCampo);
                if (loCampo == null)
                    return 0;
                if (!(loCampo["CHARACTER_MAXIMUM_LENGTH"] is DBNull))
                    return Convert.ToInt32(loCampo["CHARACTER_MAXIMUM_LENGTH"]);
                if (!(loCampo["NUMERIC_PRECISION"] is DBNull))
                    return Convert.ToInt32(loCampo["NUMERIC_PRECISION"]);
                return 0;
            }

            /// <summary>El valor por defecto del campo tal como lo da el servidor ("((0))", "('')"); null si no tiene.</summary>
            public object _ValorPorDefecto(string tcCampo)
            {
                DataRow loCampo = _Campo(tcCampo);
                return loCampo == null || loCampo["COLUMN_DEFAULT"] is DBNull ? null : loCampo["COLUMN_DEFAULT"];
            }
        }

        internal static string _TipoGeneral(string tcDataType)
        {
            switch ((tcDataType ?? "").Trim().ToLower())
            {
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
                    return "caracter";
                case "int": case "smallint": case "tinyint": case "bigint": case "decimal": case "numeric":
                case "money": case "smallmoney": case "float": case "real":
                    return "numerico";
                case "bit":
                    return "logico";
                case "date": case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset":
                    return "fecha";
                default:
                    return (tcDataType ?? "").Trim().ToLower();
            }
        }

        /// <summary>Tablas de la base de datos del alias (en caché hasta _RefreshShema).</summary>
        public static _DBInformationSchema _DBsInformationSchema(string tcAlias)
        {
            string lcAlias = (tcAlias ?? "").Trim().ToUpper();
            _DBInformationSchema loSchema;
            if (!_dicCacheDbSchema.TryGetValue(lcAlias, out loSchema))
            {
                loSchema = new _DBInformationSchema(lcAlias);
                _dicCacheDbSchema[lcAlias] = loSchema;
            }
            return loSchema;
        }

        /// <summary>Columnas de la tabla, en caché en _dicCacheSchema con clave alias + tabla.</summary>
        public static _TableInformationSchema _TablesInformationSchema(string tcAlias, string tcTabla)
        {
            string lcClave = (tcAlias ?? "").Trim().ToUpper() + (tcTabla ?? "").Trim().ToUpper();
            _TableInformationSchema loSchema;
            if (!_dicCacheSchema.TryGetValue(lcClave, out loSchema))
            {
                loSchema = new _TableInformationSchema(tcAlias, tcTabla);
                if (loSchema._INFORMATION_SCHEMA.Rows.Count > 0)
                    _dicCacheSchema[lcClave] = loSchema;
            }
            return loSchema;
        }

        /// <summary>Carga de una vez el esquema de todas las tablas de GESTION, COMUNES y ZALLAVIASYS.</summary>
        public static void PreloadSchemas()
        {
            foreach (string lcAlias in new[] { "GESTION", "COMUNES", "ZALLAVIASYS" })
            {
                string lcBd = _NombreReal(_PrefijoAlias(lcAlias));
                DataTable ldt = new DataTable();
                if (!_oAliasDB.ContainsKey(lcAlias) || !SQLExec("SELECT * FROM [" + lcBd + "].INFORMATION_SCHEMA.COLUMNS ORDER BY TABLE_NAME, ORDINAL_POSITION", ref ldt))
                    continue;
                foreach (IGrouping<string, DataRow> loTabla in ldt.AsEnumerable().GroupBy(r => Convert.ToString(r["TABLE_NAME"]).Trim().ToUpper()))
                    _dicCacheSchema[lcAlias + loTabla.Key] = new _TableInformationSchema(lcAlias, loTabla.Key, loTabla.CopyToDataTable());
            }
        }

        /// <summary>Olvida los esquemas guardados de la base de datos del alias.</summary>
        public static void _RefreshShema(string tcAlias)
        {
            string lcAlias = (tcAlias ?? "").Trim().ToUpper();
            foreach (string lcClave in _dicCacheSchema.Where(k => k.Value._Alias == lcAlias).Select(k => k.Key).ToList())
                _dicCacheSchema.Remove(lcClave);
            _dicCacheDbSchema.Remove(lcAlias);
        }

        public static void _DeleteSchema(string tcAlias, string tcTabla)
        {
            _dicCacheSchema.Remove((tcAlias ?? "").Trim().ToUpper() + (tcTabla ?? "").Trim().ToUpper());
        }
        #endregion

        #region Existencia
        public static bool SQLExisteTabla(string tcNombreTabla, string tcNombreBBDD = "ZALLAVIASYS")
        {
            return _DBsInformationSchema(tcNombreBBDD)._ExisteTabla(tcNombreTabla);
        }

        public static bool SQLExisteCampo(string tcNombreModulo, string tcTabla, string tcCampo)
        {
            return _TablesInformationSchema(tcNombreModulo, tcTabla)._ExisteCampo(tcCampo);
        }

        /// <summary>Existencia de la tabla en una base de datos por su nombre real (sin caché).</summary>
        public static bool _SQLExisteTablaBBDD(string tcNombreBBDD, string tcNombreTabla)
        {
            if (!_SQLExisteBBDD(tcNombreBBDD))
                return false;
            DataTable ldt = new DataTable();
            List<QueryParams> laParams = new List<QueryParams> { new QueryParams("@tabla", (tcNombreTabla ?? "").Trim(), SqlDbType.VarChar) };
            return SQLExecParams("SELECT 1 FROM [" + tcNombreBBDD.Trim() + "].INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tabla", ref ldt, laParams) && ldt.Rows.Count > 0;
        }

        /// <summary>Existencia de la base de datos en el servidor por su nombre real.</summary>
        public static bool _SQLExisteBBDD(string tcNombreBBDD)
        {
            if (string.IsNullOrWhiteSpace(tcNombreBBDD))
                return false;
            DataTable ldt = new DataTable();
            List<QueryParams> laParams = new List<QueryParams> { new QueryParams("@nombre", tcNombreBBDD.Trim(), SqlDbType.NVarChar) };
            return SQLExecParams("SELECT name FROM master.sys.databases WHERE name = @nombre", ref ldt, laParams) && ldt.Rows.Count > 0;
        }

        /// <summary>Existencia de la base de datos de un alias (o de un nombre real).</summary>
        public static bool SQLDatabaseExist(string tcDatabase)
        {
            string lcBd = _NombreReal(_PrefijoAlias(tcDatabase));
            return lcBd.Length > 0 && _SQLExisteBBDD(lcBd);
        }

        /// <summary>Solo para ejercicios: el año ha de tener alias y su base de datos existir.</summary>
        public static bool SQLDatabaseExistStrict(string tcEjercicio)
        {
            string lcPrefijo;
            string lcEjercicio = (tcEjercicio ?? "").Trim().Trim('\'');
            return _oAliasDBEjer.TryGetValue(lcEjercicio, out lcPrefijo) && _SQLExisteBBDD(_NombreReal(lcPrefijo));
        }

        /// <summary>Para alias de gestión ("GESTION-1"): el alias ha de estar cargado y su base de datos existir.</summary>
        public static bool _SqlDatabaseGestionExists(string tcAlias)
        {
            string lcPrefijo;
            return tcAlias != null && _oAliasDB.TryGetValue(tcAlias.Trim().ToUpper(), out lcPrefijo) && _SQLExisteBBDD(_NombreReal(lcPrefijo));
        }

        /// <summary>Tablas base de la base de datos del alias, en mayúsculas.</summary>
        public static List<string> SQLDatabaseTables(string tcAlias)
        {
            return _DBsInformationSchema(tcAlias)._Tablas.AsEnumerable()
                .Where(r => Convert.ToString(r["TABLE_TYPE"]).Trim() == "BASE TABLE")
                .Select(r => Convert.ToString(r["TABLE_NAME"]).Trim().ToUpper()).ToList();
        }
        #endregion

        #region Campos
        public static int SQLAnchuraCampo(string tcDatabaseLogica, string tcTabla, string tcCampo)
        {
            return _TablesInformationSchema(tcDatabaseLogica, tcTabla)._Anchura(tcCampo);
        }

        /// <summary>Tipo general del campo: "caracter", "numerico", "logico", "fecha" u otro tipo de SQL; "" si no existe.</summary>
        public static string SQLTipoCampo(string tcDatabase, string tcTabla, string tcCampo)
        {
            return _TipoGeneral(_TablesInformationSchema(tcDatabase, tcTabla)._TipoCampo(tcCampo));
        }

        /// <summary>Tipo del campo como se muestra: "Carácter (10)", "Numérico (16,2)"; otros tipos por su nombre SQL.</summary>
        public static string SQLTipoCampoExtended(string tcDatabase, string tcTabla, string tcCampo)
        {
            DataRow loCampo = _TablesInformationSchema(tcDatabase, tcTabla)._Campo(tcCampo);
            if (loCampo == null)
                return "";
            string lcTipo = Convert.ToString(loCampo["DATA_TYPE"]).Trim().ToLower();
            if (!(loCampo["CHARACTER_MAXIMUM_LENGTH"] is DBNull))
            {
                int lnLong = Convert.ToInt32(loCampo["CHARACTER_MAXIMUM_LENGTH"]);
                return "Carácter (" + (lnLong < 0 ? "max" : lnLong.ToString()) + ")";
            }
            if (lcTipo == "decimal" || lcTipo == "numeric")
                return "Numérico (" + loCampo["NUMERIC_PRECISION"] + "," + loCampo["NUMERIC_SCALE"] + ")";
            return lcTipo;
        }

        /// <summary>Columnas de la clave primaria de la tabla.</summary>
        public static List<string> _SQL_GetTablePrimaryKey(string tcDatabase, string tcTabla)
        {
            string lcBd = _NombreReal(_PrefijoAlias(tcDatabase));
            DataTable ldt = new DataTable();
            List<QueryParams> laParams = new List<QueryParams> { new QueryParams("@tabla", (tcTabla ?? "").Trim(), SqlDbType.VarChar) };
            SQLExecParams("SELECT k.COLUMN_NAME FROM [" + lcBd + "].INFORMATION_SCHEMA.TABLE_CONSTRAINTS t " +
                          "INNER JOIN [" + lcBd + "].INFORMATION_SCHEMA.KEY_COLUMN_USAGE k ON k.CONSTRAINT_NAME = t.CONSTRAINT_NAME AND k.TABLE_NAME = t.TABLE_NAME " +
                          "WHERE t.CONSTRAINT_TYPE = 'PRIMARY KEY' AND t.TABLE_NAME = @tabla ORDER BY k.ORDINAL_POSITION", ref ldt, laParams);
            return ldt.AsEnumerable().Select(r => Convert.ToString(r["COLUMN_NAME"]).Trim()).ToList();
        }

        /// <summary>Intercalación por defecto del servidor.</summary>
        public static string _ServerColation()
        {
            return _ValorSQL("SELECT CONVERT(varchar(128), SERVERPROPERTY('Collation'))").Trim();
        }
        #endregion
    }
}
