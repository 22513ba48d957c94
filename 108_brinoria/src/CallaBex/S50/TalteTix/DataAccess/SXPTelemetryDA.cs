/*
 * Read-only database lookups that feed SXP telemetry: the list of company groups, whether a
 * database exists, whether a group is a demo, the default fiscal year, the companies in a gestion
 * database, each company's services, its latest expense date and how many imported entries it has.
 * The first three delegate to shared helpers; the query methods each create a fresh DataTable, run
 * SQLExec and return the table whether or not SQLExec reports success, so callers must handle a
 * table with no rows.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.ewbase.Clases;

namespace CallaBex.S50.TalteTix.DataAccess
{
    [ExcludeFromCodeCoverage]
    internal class SXPTelemetryDA : BaseDA, ISXPTelemetryDA
    {
        public DataTable ObtenerGrupos(string lcComunesPripal)
        {
            return GrupoempTools.ObtenerTodosLosGrupos(lcComunesPripal);
        }

        public bool ExisteBBDD(string lcNombreBBDD)
        {
            return SQLExisteBBDD(lcNombreBBDD);
        }

        public bool EsGrupoDemo(string lcComunesDb)
        {
            GruposEmpFuncs loGruposEmp = new GruposEmpFuncs();
            return loGruposEmp.EsGrupoDemo(lcComunesDb);
        }

        /// <summary>
        /// TOP 1 gives at most one row, with columns conexion and ejercici (the bracketed column
        /// any is renamed); when no row has predet = 1 the table comes back empty.
        /// </summary>
        public DataTable ObtenerEjercicioPredeterminado(string lcComunesDb)
        {
            DataTable ldtResult = new DataTable();
            SQLExec(
                "SELECT TOP 1 conexion, [any] AS ejercici FROM "
                + SQLDatabaseReal(lcComunesDb, "EJERCICI")
                + " WHERE predet = 1", ref ldtResult);
            return ldtResult;
        }

        public DataTable ObtenerEmpresas(string lcGestionDb)
        {
            DataTable ldtResult = new DataTable();
            SQLExec("SELECT codigo FROM " + SQLDatabaseReal(lcGestionDb, "EMPRESA"), ref ldtResult);
            return ldtResult;
        }

        public DataTable ObtenerServiciosEmpresa(string lcGestionDb, string lcEmpresa)
        {
            DataTable ldtResult = new DataTable();
            // SQLString puts the company code into the SQL text as a literal, and rows with
            // DELETED other than 0 are left out; a company can return several rows, one per
            // SERVICIO.
            SQLExec(
                "SELECT SERVICIO, ULTSINCAUT FROM " + SQLDatabaseReal(lcGestionDb, "SN_EMPRESA") +
                " WHERE CODIGO = " + SQLString(lcEmpresa) + " AND DELETED = 0", ref ldtResult);
            return ldtResult;
        }

        public DataTable ObtenerUltimaFechaExpenses(string lcComunesDb, string lcEmpresa)
        {
            DataTable ldtResult = new DataTable();
            // An aggregate without GROUP BY returns one row even when nothing matches, so a
            // company with no expenses yields one row whose ULTFECHA is DBNull; test for DBNull,
            // not Rows.Count.
            SQLExec(
                "SELECT MAX(FECHA) AS ULTFECHA FROM " + SQLDatabaseReal(lcComunesDb, "EXPENSES") +
                " WHERE EMPRESA = " + SQLString(lcEmpresa), ref ldtResult);
            return ldtResult;
        }

        public DataTable ObtenerAsientosImportados(string lcGestionDb, string lcEmpresa)
        {
            DataTable ldtResult = new DataTable();
            // Counts distinct entry numbers, not lines: three lines of entry 5 plus one of entry 6
            // with SE_IMPORT = 1 give ASIENTOS = 2, and no matches give 0.
            SQLExec(
                "SELECT COUNT(DISTINCT NUMERO) AS ASIENTOS FROM " + SQLDatabaseReal(lcGestionDb, "ASIENTOS") +
                " WHERE EMPRESA = " + SQLString(lcEmpresa) + " AND SE_IMPORT = 1", ref ldtResult);
            return ldtResult;
        }
    }
}
