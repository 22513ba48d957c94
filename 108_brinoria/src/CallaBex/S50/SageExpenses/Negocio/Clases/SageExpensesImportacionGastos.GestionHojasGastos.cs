/*
 * Fetches the exported JSON of one expense sheet by its id through
 * ObtenerContenidoExportacionGasto, then either logs it and generates accounting entries from it,
 * or only extracts its reportId. Both paths skip further work when the fetched content is blank or
 * whitespace.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CallaBex.S50.SageExpenses.DataAccess;
using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Net.Security;
using System.Threading.Tasks;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
 {
    public partial class SageExpensesImportacionGastos
    {
        #region Métodos privados

        [ExcludeFromCodeCoverage]
        async Task<bool> GestionarHojaGastos(string gastoId)
        {
            bool incidencias = false;
            string contenidoJsonExportado = await ObtenerContenidoExportacionGasto(gastoId);
            if (!string.IsNullOrWhiteSpace(contenidoJsonExportado))
            {
                // Logging happens before entry generation, so the raw content is recorded even if
                // generation then throws.
                SageExpensesExpensesDA._Log(_codigoEmpresa, _ejercicioActual, contenidoJsonExportado);
                bool _incidencias = await GenerarAsientosGastos(contenidoJsonExportado, gastoId);
                // Since incidencias starts false, this just yields GenerarAsientosGastos' result;
                // blank content returns false.
                incidencias = _incidencias || incidencias;
            }

            return incidencias;
        }

        [ExcludeFromCodeCoverage]
        async Task<string> GestionarHojaGastos_PreviaGenerarAsientos(string gastoId)
        {
            // Stays empty when there is no exported content, so callers receive an empty reportId.
            string reportId = string.Empty;
            string contenidoJsonExportado = await ObtenerContenidoExportacionGasto(gastoId);

            if (!string.IsNullOrWhiteSpace(contenidoJsonExportado))
            {
                reportId = ObtenerIntegrationModuleResult_reportId(contenidoJsonExportado, gastoId);
            }

            return reportId;
        }
        #endregion
    }

}
