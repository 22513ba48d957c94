/*
 * Turns the cash-flow report into a per-bank summary for charts. It forces the non-detailed mode,
 * takes the base table and groups its rows by bank, summing receipts, payments and difference. It
 * then adds each bank's balance from the bank-balance lookup. The bank becomes the chart's X axis,
 * and the Excel export uses the same five columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Linq;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Adaptación de Cashflow a gráficas
    /// </summary>
    public class GraficaCashFlow : CashFlow
    {
        /// <summary>
        /// Obtiene la tabla de datos del informe
        /// </summary>
        /// <returns>Devuelve el DataTable que se ha de cargar</returns>
        public override DataTable _DataTable()
        {
            var lcExpresion = String.Empty;
            decimal lnSaldo = 0.00M;

            // Removing the key first lets Add store false whether or not the option was already
            // present, so the base query always runs in summary mode.
            _Opciones.Remove("lDetallado");
            _Opciones.Add("lDetallado", false);

            var dtDatos = base._DataTable();

            if (dtDatos.Rows.Count > 0)
            {
                // Rows with a blank bank are dropped, and a null cobros, pagos or diferencia
                // counts as zero. For example, bank rows with cobros 100 and null sum to 100.
                // Saldo starts at 0, is filled in the loop below, and the result is ordered by
                // bank name.
                dtDatos = ExtensionesListados.__CopyToDataTable(from c in
                               (from c in dtDatos.AsEnumerable()
                                where !string.IsNullOrWhiteSpace(c.Field<string>("banco"))
                                group c by new { banco = c.Field<string>("banco") } into g
                                select new
                                {
                                    banco = g.Key.banco,
                                    saldo = 0.00M,
                                    cobros = g.Sum(x => x.Field<decimal?>("cobros").HasValue ? x.Field<decimal>("cobros") : 0.00M),
                                    pagos = g.Sum(x => x.Field<decimal?>("pagos").HasValue ? x.Field<decimal>("pagos") : 0.00M),
                                    diferencia = g.Sum(x => x.Field<decimal?>("diferencia").HasValue ? x.Field<decimal>("diferencia") : 0.00M)
                                })
                           orderby c.banco
                           select c);

                // Must run before the loop, which reads loSaldoBancario._DatosSaldoBancario for
                // every bank.
                _ObtenerSaldosBancarios();

                foreach (DataRow loRow in dtDatos.Rows)
                {
                    // DataTable.Select filter expression matching the bank name exactly, quoted by
                    // DB.SQLString.
                    lcExpresion = "banco = " + DB.SQLString(loRow["banco"]);
                    var llasaldo = loSaldoBancario._DatosSaldoBancario.Select(lcExpresion);

                    lnSaldo = 0.00M;
                    // A balance is taken only when exactly one balance row matches. With no match,
                    // or with several, the bank keeps a balance of 0.
                    if (llasaldo.Count() == 1)
                    {
                        lnSaldo = Convert.ToDecimal(llasaldo[0]["saldo"]);
                    }

                    loRow["saldo"] = lnSaldo;
                    // Diferencia becomes the opening balance plus the grouped difference. For
                    // example, saldo 1000 and diferencia -200 give 800.
                    loRow["diferencia"] = lnSaldo + Convert.ToDecimal(loRow["diferencia"]);
                }
            }

            _Eje_X_Graficos = "banco";

            return dtDatos;
        }

        /// <summary>
        /// Columnas a exportar por el botón de excel
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string> { "banco", "saldo", "cobros", "pagos", "diferencia" };
            }
        }

        /// <summary>
        /// Chequeos propios del listado
        /// </summary>
        /// <returns>ok = true / ko = false</returns>
        public override bool _Valid()
        {
            // The same summary mode is forced during validation, so the checks in base._Valid see
            // the option as _DataTable will use it.
            _Opciones.Remove("lDetallado");
            _Opciones.Add("lDetallado", false);
            return base._Valid();
        }
    }
}
