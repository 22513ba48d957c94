/*
 * Returns the first voucher's integration report id from a JSON expense payload, or an empty
 * string when it is absent or unreadable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
{
    public partial class SageExpensesImportacionGastos
    {
        [ExcludeFromCodeCoverage]
        private string ObtenerIntegrationModuleResult_reportId(string jsonDatosGastos, string gastoId)
        {
            string reportId = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(jsonDatosGastos)) return reportId;
                // A missing property reads as null here, so the checks below can test each level.
                dynamic data = JsonConvert.DeserializeObject<dynamic>(jsonDatosGastos);
                if (data == null || data.vouchers == null) return reportId;

                if (data?.vouchers != null && data.vouchers.Count > 0 &&
                    data.vouchers[0].integrationModuleResult?.reportId != null)
                {
                    reportId = Convert.ToString(data.vouchers[0].integrationModuleResult.reportId);
                }
            }
            catch
            {
                // Any parsing or shape error also gives the empty default.
                return reportId;
            }
            return reportId;
        }
    }
}
