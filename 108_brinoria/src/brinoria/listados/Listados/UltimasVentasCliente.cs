// Written from its callers: frmUltimasVentasCliente (docventatpv) lists a customer's last sales
// with it and reads the lines it selects through the "sel" column; it is the sales counterpart of
// UltimasComprasProveedor and is modelled on it.
using System.Collections.Generic;
using System.Data;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Recent sales per customer, newest first, with a selection column.
    /// </summary>
    public class UltimasVentasCliente : VentasClientesDetalle
    {
        public override DataTable _DataTable()
        {
            DataTable ldtResult = base._DataTable();
            // Only the default view is sorted; the table rows keep their original order.
            ldtResult.DefaultView.Sort = "ejercicio DESC, fecha DESC, documento DESC";

            // Adds an unchecked boolean "sel" column only if the base did not supply one.
            if (!ldtResult.Columns.Contains("sel"))
            {
                DataColumn ldtColumnSel = new DataColumn("sel", typeof(bool));
                ldtColumnSel.DefaultValue = false;
                ldtResult.Columns.Add(ldtColumnSel);
            }

            return ldtResult;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>() { "sel", "ejercicio", "documento", "fecha", "articulo", "definicion", "talla", "color", "peso", "cajas", "unidades", "precio", "divisa", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" };
            }
        }
    }
}
