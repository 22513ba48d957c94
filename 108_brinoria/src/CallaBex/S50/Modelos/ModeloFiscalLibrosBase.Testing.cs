// Written from its callers: the queries of ModeloFiscalLibrosBase capture their tables for testing
// as LibroBase.CapturarDatosTestingDataTable does for the books.
using System.Data;
using brinoria.@global;
using brinoria.functions;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase
    {
        /// <summary>
        /// Captura los datos de un Datatable y genera un fichero XML si el modo testing esta activado
        /// </summary>
        protected void CapturarDatosTestingDataTable(string tcNombreFichero, DataTable tdtDatos)
        {
            if (System.Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() != "SI") return;
            if (!System.Diagnostics.Debugger.IsAttached) return;
            var carpetaTesting = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor").ToString(), @"LOGS\Sage50Testing\");
            var CarpetaFichero = System.IO.Path.Combine(carpetaTesting, tcNombreFichero.Trim() + ".XML");

            FUNCTIONS._DataTableToXmlFile(CarpetaFichero, tdtDatos);
        }
    }
}
