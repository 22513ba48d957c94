// Written from its callers: SageExpensesImportacionGastos imports the expenses through this
// interface, implemented by LanteLixImportacionGastosDA.
using System.Collections.Generic;
using brinoria.interficies;

namespace CallaBex.S50.LanteLix.DataAccess
{
    public interface ILanteLixImportacionGastosDA : IBaseDA
    {
        string GetFindCompanyId(string codigoEmpresa);
        Dictionary<string, string> GetAsientosConReportIdsExistentes(List<string> reportId, string codigoEmpresa);
        void VaciarSeRepid(List<string> reportId, string codigoEmpresa);
        void EliminarAsientosReportId(List<string> registrosEliminar, string codigoEmpresa);
    }
}
