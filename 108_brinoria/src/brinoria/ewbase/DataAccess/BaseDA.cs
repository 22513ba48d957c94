/*
 * Exposes the static DB helper as an instance object behind IBaseDA, so data-access classes can
 * inherit its SQL helpers. Most members pass their arguments unchanged to a static DB member and
 * return its result. The state read and written here lives on DB, including DbComunes,
 * Ejercicio_EW and AliasDB. A value set through one instance is therefore seen by every other
 * instance and by code calling DB directly. Parameterized calls first copy IQueryParams items into
 * DB.QueryParams through convertQueryParams. The group-code helpers take characters 4 to 7 of the
 * trimmed DbComunes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.db.interficies;
using brinoria.interficies;

namespace brinoria.ewbase.DataAccess
{
    public class BaseDA : IBaseDA
    {
        /// <summary>
        /// Static shortcut to DB.DbComunes, readable without an instance; ObtenerDbComunes below is
        /// the instance property that can also set it.
        /// </summary>
        public static string DbComunes => DB.DbComunes;
        public void Registrar_Error(Exception toEx)
        {
            DB.Registrar_Error(toEx);
        }
        public string SQLDatabase(string tcDatabase, string tcTabla)
        {
            return DB.SQLDatabase(tcDatabase, tcTabla);
        }
        public string SQLDatabase(string tcDatabase, string tcTabla, bool tlSys = false)
        {
            return DB.SQLDatabase(tcDatabase, tcTabla, tlSys);
        }
        /// <summary>
        /// In this document SQLDatabaseReal receives names built as COMU plus a group code, or
        /// ZALLAVIASYS, while SQLDatabase receives names such as GESTION and COMUNES; both results
        /// are concatenated into the SQL text after FROM, UPDATE or INSERT INTO.
        /// </summary>
        public string SQLDatabaseReal(string tcDatabaseReal, string tcTabla)
        {
            return DB.SQLDatabaseReal(tcDatabaseReal, tcTabla);
        }
        public string SQLDatabase(string tcTabla)
        {
            return DB.SQLDatabase(tcTabla);
        }
        public string SQLString(object txValor, int tnLongitud = 0, char tcRelleno = ' ', bool tlIzquierda = false)
        {
            return DB.SQLString(txValor, tnLongitud, tcRelleno, tlIzquierda);
        }
        /// <summary>
        /// tcDatabase defaults to GESTION, the same default used by both SQLREGValor overloads.
        /// </summary>
        public object SQLValor(string tcTabla, string tcWhere, string tcClave, string tcValor, string tcDatabase = "GESTION")
        {
            return DB.SQLValor(tcTabla, tcWhere, tcClave, tcValor, tcDatabase);
        }
        public object SQLValor(string tcTabla, string[] tcWhere, object[] tcClave, string tcValor, string tcDatabase = "GESTION")
        {
            return DB.SQLValor(tcTabla, tcWhere, tcClave, tcValor, tcDatabase);
        }
        public int SQLAnchuraCampo(string tcDatabaseLogica, string tcTabla, string tcCampo)
        {
            return DB.SQLAnchuraCampo(tcDatabaseLogica, tcTabla, tcCampo);
        }
        public string GetCodigoGrupoPrincipal()
        {
            // Takes the four characters after the first four of the trimmed DbComunes as the
            // current group code and asks GrupoempTools for its principal group; a null DbComunes
            // throws NullReferenceException and a trimmed value under eight characters throws
            // ArgumentOutOfRangeException.
            return GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
        }
        public string GetCodigoGrupoActual()
        {
            // A null, empty or whitespace DbComunes yields an empty string instead of a code.
            if (String.IsNullOrWhiteSpace(DB.DbComunes))
            {
                return "";
            }
            // Example: a trimmed DbComunes of COMUAB12 gives AB12, the reverse of the
            // COMU-plus-code names built in the derived classes; a non-blank value shorter than
            // eight characters after trimming makes Substring throw.
            return DB.DbComunes.Trim().Substring(4, 4);
        }
        public void PreloadSchemas()
        {
            DB.PreloadSchemas();
        }
        /// <summary>
        /// Checks table existence through the cached information schema of tcNombreBBDD, which
        /// defaults to ZALLAVIASYS.
        /// </summary>
        public bool SQLExisteTabla(string tcNombreTabla, string tcNombreBBDD = "ZALLAVIASYS")
        {
            return DB._DBsInformationSchema(tcNombreBBDD)._ExisteTabla(tcNombreTabla);
        }
        public string SQLIif(string tcExpreVerif, string tcExpreCierta, string tcExpreFalse)
        {
            return DB.SQLIif(tcExpreVerif, tcExpreCierta, tcExpreFalse);
        }
        public bool SQLExecEjer(string tcSql, string[] tcEjercicios)
        {
            return DB.SQLExecEjer(tcSql, tcEjercicios);
        }
        public bool SQLExecEjer(string tcSql, ref DataTable dtTabla, string[] tcEjercicios)
        {
            return DB.SQLExecEjer(tcSql, ref dtTabla, tcEjercicios);
        }
        public bool SQLExec(string tcSql)
        {
            return DB.SQLExec(tcSql);
        }
        /// <summary>
        /// tnNumeroRegistros (default 0) and tlNoResetDataTable (default false) reach DB unchanged;
        /// derived classes read their results from the filled dtTabla rather than from the bool
        /// alone.
        /// </summary>
        public bool SQLExec(string tcSql, ref DataTable dtTabla, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false)
        {
            return DB.SQLExec(tcSql, ref dtTabla, tnNumeroRegistros, tlNoResetDataTable);
        }
        public bool SQLExec(string tcSql, out int tnFilasAfectadas)
        {
            return DB.SQLExec(tcSql, out tnFilasAfectadas);
        }

        /// <summary>
        /// Each parameterized variant converts the caller's parameters first, so parameters must
        /// not be null; an empty list runs the statement with no parameters, which is how callers
        /// issue plain DELETE or UPDATE statements through this path.
        /// </summary>
        public bool SQLExecParams(string sql, ref DataTable tabla, IEnumerable<IQueryParams> parameters,
            int tnNumeroRegistros = 0, bool tlNoResetDataTable = false)
        {
            List<DB.QueryParams> converted = convertQueryParams(parameters);
            return DB.SQLExecParams(sql, ref tabla, converted, tnNumeroRegistros, tlNoResetDataTable);
        }

        public bool SQLExecParams(string tcSql, IEnumerable<IQueryParams> parameters)
        {
            List<DB.QueryParams> converted = convertQueryParams(parameters);
            return DB.SQLExecParams(tcSql, converted);
        }

        public bool SQLExecParams(string sql, out int filasAfectadas, IEnumerable<IQueryParams> parameters)
        {
            List<DB.QueryParams> converted = convertQueryParams(parameters);
            return DB.SQLExecParams(sql, out filasAfectadas, converted);
        }

        /// <summary>
        /// Get and set go straight to the static DB.DbComunes, so assigning it changes the common
        /// database name, and the group code derived from it, for every instance.
        /// </summary>
        public string ObtenerDbComunes { get => DB.DbComunes; set => DB.DbComunes = value; }
        /// <summary>
        /// Like ObtenerDbComunes, a view onto static DB state shared by all instances.
        /// </summary>
        public string Ejercicio_EW { get => DB.Ejercicio_EW; set => DB.Ejercicio_EW = value; }

        public bool _EsPenultimoEjercicio()
        {
            return DB._EsPenultimoEjercicio();
        }

        /// <summary>
        /// Assigning replaces DB._oAliasDB for every user of DB, not just this instance.
        /// </summary>
        public Dictionary<string, string> AliasDB { get => DB._oAliasDB; set => DB._oAliasDB = value; }

        /// <summary>
        /// Begin, commit and rollback hold no state in this class; whatever they open or close is
        /// handled by the static DB.
        /// </summary>
        public void SQLBegin()
        {
            DB.SQLBegin();
        }

        public void SQLCommit()
        {
            DB.SQLCommit();
        }

        public void SQLRollback()
        {
            DB.SQLRollback();
        }

        public string SQLTrue()
        {
            return DB.SQLTrue();
        }

        public string SQLFalse()
        {
            return DB.SQLFalse();
        }

        /// <summary>
        /// The cache lifetime is given in minutes; _UsamosCache reports DB's own cache setting.
        /// </summary>
        public void _SetTimeCacheTo(int tnMinutos)
        {
            DB._SetTimeCacheTo(tnMinutos);
        }

        public bool _UsamosCache()
        {
            return DB._UsamosCache();
        }

        public bool SQLExisteTablaBBDD(string tcNombreBBDD, string tcNombreTabla)
        {
            return DB._SQLExisteTablaBBDD(tcNombreBBDD, tcNombreTabla);
        }

        public bool SQLExisteBBDD(string tcNombreBBDD)
        {
            return DB._SQLExisteBBDD(tcNombreBBDD);
        }

        public bool SQLExecEjerParams(string tcSql, ref DataTable dtTabla, string[] tcEjercicios, IEnumerable<IQueryParams> parameters)
        {
            List<DB.QueryParams> converted = convertQueryParams(parameters);

            return DB.SQLExecEjerParams(tcSql, ref dtTabla, tcEjercicios, converted);
        }

        /// <summary>
        /// Each ManteTRel_ method runs the caller's complete SQL text through DB.SQLExec; those
        /// taking a ref DataTable receive the result rows in it.
        /// </summary>
        public bool ManteTRel_ValidarDato(Type type, string tcSql, ref DataTable tdtValor)
        {
            return DB.SQLExec(tcSql, ref tdtValor);
        }

        public bool ManteTRel_TraspasarSiguienteEjercicio(Type type, string tcSql)
        {
            return DB.SQLExec(tcSql);
        }

        /// <summary>
        /// Returns nothing, so a caller learns of the outcome only from the contents of tdtItems.
        /// </summary>
        public void ManteTRel_LoadItems(Type type, string tcSql, ref DataTable tdtItems)
        {
            DB.SQLExec(tcSql, ref tdtItems);
        }

        public bool ManteTRel_LoadItem(Type type, string tcSql, ref DataTable tdtItem)
        {
            return DB.SQLExec(tcSql, ref tdtItem);
        }

        public bool ManteTRel_Actualizar_Registro_Tabla(Type type, string tcSql)
        {
            return DB.SQLExec(tcSql);
        }

        public bool ManteTRel_SaveItem(Type type, string tcSql)
        {
            return DB.SQLExec(tcSql);
        }

        public bool ManteTRel_BorrarTodosRegistros(Type type, string tcSql)
        {
            return DB.SQLExec(tcSql);
        }

        public bool ManteTRel_BorrarRegistroDataRow(Type type, string tcSql)
        {
            return DB.SQLExec(tcSql);
        }

        public bool ManteTRel_BorrarRegistroLinTRel(Type type, string tcSql)
        {
            return DB.SQLExec(tcSql);
        }

        public bool ManteTRel_MaxLinea(Type type, string tcSql, ref DataTable tdtMaxLin)
        {
            return DB.SQLExec(tcSql, ref tdtMaxLin);
        }

        /// <summary>
        /// Copies each item's name, value and type into a DB.QueryParams in the same order; an
        /// empty input gives an empty list, and a null input throws NullReferenceException at the
        /// foreach, which is why callers without parameters pass an empty list.
        /// </summary>
        private List<DB.QueryParams> convertQueryParams(IEnumerable<IQueryParams> parameters)
        {
            var list = new List<DB.QueryParams>();
            foreach (var item in parameters)
            {
                list.Add(new DB.QueryParams(item.NameParam, item.ValueParam, item.TypeParam));
            }

            return list;
        }

        public bool SQLExisteCampo(string tcNombreModulo, string tcTabla, string tcCampo)
        {
            return DB.SQLExisteCampo(tcNombreModulo, tcTabla, tcCampo);
        }

        public Dictionary<string, object> SQLREGValor(string tcTabla, string tcWhere, string tcClave, string tcDatabase = "GESTION")
        {
            return DB.SQLREGValor(tcTabla, tcWhere, tcClave, tcDatabase);
        }

        /// <summary>
        /// Array form of the row lookup; like SQLValor it targets GESTION unless tcDatabase says
        /// otherwise and returns the Dictionary&lt;string, object&gt; built by DB.SQLREGValor.
        /// </summary>
        public Dictionary<string, object> SQLREGValor(string tcTabla, string[] tcWhere, object[] tcClave, string tcDatabase = "GESTION")
        {
            return DB.SQLREGValor(tcTabla, tcWhere, tcClave, tcDatabase);
        }

        public ITableInformationSchema TablesInformationSchema(string tcDatabase, string tcTabla)
        {
            return DB._TablesInformationSchema(tcDatabase, tcTabla);
        }
    }

    /// <summary>
    /// Caller-side parameter type used by the derived classes: it carries the value as a string
    /// with an explicit SqlDbType, and convertQueryParams turns it into DB.QueryParams before
    /// execution. Being a struct, each instance added to a List&lt;IQueryParams&gt; is boxed.
    /// </summary>
    public struct QueryParams : IQueryParams
    {
        public string NameParam { get; set; }
        public string ValueParam { get; set; }
        public SqlDbType TypeParam { get; set; }

        public QueryParams(string nameParam, string valueParam, SqlDbType typeParam)
        {
            this.NameParam = nameParam;
            this.ValueParam = valueParam;
            this.TypeParam = typeParam;
        }

    }
}
