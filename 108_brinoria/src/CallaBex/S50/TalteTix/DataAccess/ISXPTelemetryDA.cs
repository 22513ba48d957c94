/*
 * Internal IBaseDA extension whose queries each take a database name as their first string. Names
 * held in lcComunes arguments serve group, demo, default ejercicio and expenses queries.
 * lcGestionDb serves the empresas, services and imported asientos queries.
 */
using brinoria.interficies;
using System.Data;

namespace CallaBex.S50.TalteTix.DataAccess
{
    internal interface ISXPTelemetryDA : IBaseDA
    {
        DataTable ObtenerGrupos(string lcComunesPripal);

        bool ExisteBBDD(string lcNombreBBDD);

        bool EsGrupoDemo(string lcComunesDb);

        DataTable ObtenerEjercicioPredeterminado(string lcComunesDb);

        DataTable ObtenerEmpresas(string lcGestionDb);

        DataTable ObtenerServiciosEmpresa(string lcGestionDb, string lcEmpresa);

        DataTable ObtenerUltimaFechaExpenses(string lcComunesDb, string lcEmpresa);

        DataTable ObtenerAsientosImportados(string lcGestionDb, string lcEmpresa);
    }
}
