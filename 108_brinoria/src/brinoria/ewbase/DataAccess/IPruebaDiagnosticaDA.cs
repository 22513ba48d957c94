/*
 * Declares the data access behind diagnostic tests. Database checks take a
 * DataBasePruebaDiagnosticaBase, and index checks and repair take a database name. Reads cover
 * server version and memory, physical memory, Windows language, installed versions and minimum
 * requirements. The MinRequirements from GetMinRequirement is what GetMinRequirementWebservice
 * takes, and query-style methods return a bool while passing rows out through a ref DataTable.
 */
using brinoria.ewbase.Diagnostico;
using brinoria.interficies;
using sage._50;
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public interface IPruebaDiagnosticaDA : IBaseDA
    {
        string ComprobarCollationsCamposCondicion(DataBasePruebaDiagnosticaBase oPruebaBase);
        bool EjecutarConsultaPrueba(DataBasePruebaDiagnosticaBase oPruebaBase, string tcSql, ref DataTable ldtTemp);
        List<InfoGrupos> ObtenerBasesDatos(DataBasePruebaDiagnosticaBase oPruebaBase);
        bool ComprobarBaseDatosValoreDefecto_Bd(DataBasePruebaDiagnosticaBase oPruebaBase, string tcNombBD, ref DataTable tdtDefecto);
        bool CheckServidor();

        DataTable GetSQLServerVersion();

        LiveUpdate LoadEntidadLU();

        DataTable GetSQLServerMemory();

        ulong GetTotalPhysicalMemory();

        string GetIdiomaWindows();

        string GetVersionSage50();

        string GetVersionSage50WebService();

        bool GetFrameWorkInstalled(ValidaFramework48 loValidaFramework48);

        MinRequirements GetMinRequirement();

        MinRequirementResult GetMinRequirementWebservice(MinRequirements loMinReq);
        string ComprobarIndicesBaseDatos(string tcNombBD);
        string RepararIndicesBaseDatos(string tcNombBD, ref string tcResult);

        bool UsuariosConectados();
    }
}
