/*
 * Collapses the per-note rows of the detail listing into one row per cliente and trimmed
 * cifcontado. _DataTable runs the inherited query first and passes its table to _Agrupar, so the
 * grouping relies on the columns that query selects.
 */
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.listados.Forms;

namespace brinoria.listados.Listados
{
    public class FactAlbaranesPendientesAgrupado : FactAlbaranesPendientesDetalle
    {
        public override DataTable _DataTable()
        {
            DataTable ldtDetalle = new DataTable();
            ldtDetalle = base._DataTable();
            return _Agrupar(ldtDetalle);
        }
        public DataTable _Agrupar(DataTable tdtDetalle)
        {
            int lnOrdenGeneracion = _Opcion_Entero("nFechadealbaranNum", 0);
            // Example: two rows for one cliente with blank cifcontado and importe 10 and 5 become
            // one row with importe 15. A non-blank cifcontado is appended to nomcli in
            // parentheses. sel is true if any row in the group is true. Rows sort by cliente when
            // nFechadealbaranNum is 2, otherwise by the composed nomcli.
            return tdtDetalle.AsEnumerable()
                        .GroupBy(
                                detalle => new
                                {
                                    cliente = detalle.Field<string>("cliente"),
                                    cifcontado = detalle.Field<string>("cifcontado").Trim()
                                }
                                ).Select(
                                Agrup => new
                                {
                                    Agrup.Key.cliente,
                                    Agrup.Key.cifcontado,
                                    nomcli = Agrup.Max(max => max.Field<string>("nomcli")).Trim() + (!string.IsNullOrWhiteSpace(Agrup.Key.cifcontado) ? " (" + Agrup.Key.cifcontado.Trim() + ")" : ""),
                                    importe = Agrup.Sum(max => max.Field<decimal>("importe")),
                                    sel = Agrup.Max(max => max.Field<bool>("sel"))
                                }
                                ).OrderBy(c => lnOrdenGeneracion == 2 ? c.cliente : c.nomcli).__CopyToDataTable();
        }
    }
}
