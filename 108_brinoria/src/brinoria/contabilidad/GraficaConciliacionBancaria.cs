/*
 * Condenses the bank reconciliation into one balance per concept and shows it as a pie chart. It
 * runs Proceso with entry type 0, groups the rows by conciconcep and sums debe minus haber for
 * each group. Each group's label is the greatest conciliacion text in that group.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
using brinoria.db;
using brinoria.listados;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Adaptación de Concialiación Bancaria a gráficos
    /// </summary>
    public class GraficaConciliacionBancaria : ConciliacionBancaria
    {

        #region PROPIEDADES
        /// <summary>
        /// Columnas a exportar por el botón de excel
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string> { "concepto", "saldo" };
            }
        }
        #endregion

        #region MÉTODOS PÚBLICOS
        /// <summary>
        /// Obtiene la tabla de datos del informe
        /// </summary>
        /// <returns>Devuelve el DataTable que se ha de cargar</returns>
        public override DataTable _DataTable()
        {
            // The X axis is set before the data is built, so it is in place even when the table
            // comes back empty.
            _Eje_X_Graficos = "concepto";

            // nTipoAsiento is set before Proceso runs, so the value 0 applies to the rows it
            // returns.
            nTipoAsiento = 0;
            DataTable dtconciliacion = Proceso();
            if (dtconciliacion.Rows.Count > 0)
            {
                // Runs only when there are rows; an empty table is returned unchanged. For
                // example, a group with rows debe 500/haber 0 and debe 0/haber 200 gives saldo
                // 300.
                dtconciliacion = ExtensionesListados.__CopyToDataTable(from c in dtconciliacion.AsEnumerable()
                                  group c by new { conciconcep = c.Field<string>("conciconcep") } into g
                                  select new
                                  {
                                      concepto = g.Max(x => x.Field<string>("conciliacion")),
                                      saldo = g.Sum(x => x.Field<decimal>("debe") - x.Field<decimal>("haber"))
                                  });
            }

            return dtconciliacion;
        }

        public override void _SetGraficasConfig()
        {
            // The base configuration is applied first, and then only the chart type is replaced
            // with the circular one.
            base._SetGraficasConfig();
            _ConfiguracionGraficos._TipoGrafica = eGaleriaGraficas.Circular;
        }
        #endregion
    }
}
