/*
 * Shows the parent purchase detail rows newest first and adds a boolean sel column for marking
 * rows. The discounts dto4 to dto7 are renamed one step down, to dto3 to dto6. Widths are set
 * directly on the result columns.
 */
using log4net;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public class UltimasComprasProveedor : ComprasProveedorDetalle
    {
        public override DataTable _DataTable()
        {
            DataTable ldtResult = base._DataTable();
            // Only the default view is sorted; the rows in the table keep the parent's order.
            ldtResult.DefaultView.Sort = "ejercicio DESC, fecha DESC, documento DESC";
            // Renaming in ascending order frees each old name just before the next column takes
            // it.
            ldtResult.Columns["dto4"].ColumnName = "dto3";
            ldtResult.Columns["dto5"].ColumnName = "dto4";
            ldtResult.Columns["dto6"].ColumnName = "dto5";
            ldtResult.Columns["dto7"].ColumnName = "dto6";

            if (!ldtResult.Columns.Contains("sel"))
            {
                // sel defaults to false, so existing rows start unmarked.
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
                return new List<string>() { "sel", "ejercicio", "documento", "fecha", "articulo", "definicion", "talla", "color", "peso", "cajas", "unidades", "precio", "divisa", "divisa_precio", "dto1", "dto2","dto3", "dto4", "dto5","dto6", "importe", "divisa_importe" };                
            }
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            if (this._Resultados == null)
                return;

            tldTranslate = new Dictionary<string, int>();
            tldTranslate.Add("documento", 70);
            tldTranslate.Add("importe", 90);
            tldTranslate.Add("nombre", 120);
            tldTranslate.Add("definicion", 120);
            tldTranslate.Add("dto1", 40);
            tldTranslate.Add("dto2", 40);

            // Column names are lowercased and trimmed before lookup. Matching columns get a Width
            // extended property; the base width method is not called.
            foreach (DataColumn ldtColumn in this._Resultados.Columns)
            {
                if (tldTranslate.ContainsKey(ldtColumn.ColumnName.ToLower().Trim()))
                {
                    ldtColumn.ExtendedProperties.Add("Width", tldTranslate[ldtColumn.ColumnName.ToLower().Trim()]);
                }
            }
        }
    }
}
