/*
 * Builds a listing of pending supplier order lines to be received. It takes the base pending
 * listing, drops rows with no supplier, sorts by date, keeps a fixed set of columns and renames
 * some of them to the names in `_ReportColumns`. Only the caption of `servidas` is changed.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using static brinoria.listados.Clases.Listados;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
#pragma warning disable CS1591

namespace brinoria.listados.Listados
{
    public class PedidosPendientesRecibirArticuloProveedor : PedidosPendientesRecibir
    {
        public override DataTable _DataTable()
        {
            DataTable ldtTemporal = base._DataTable();
            // Walks from the last row back so that rows removed by `Delete` do not shift the
            // indexes still to be visited.
            for (int i = ldtTemporal.Rows.Count - 1; i >= 0; i--)
            {
                DataRow ldrRowTemporal = ldtTemporal.Rows[i];
                // A `DBNull` supplier turns into an empty string here, so rows with a null
                // supplier are dropped as well.
                if (ldrRowTemporal["proveedor"].ToString().Trim() == "")
                {
                    ldrRowTemporal.Delete();
                }
            }

            // The view shows current rows only, so rows marked as deleted above do not reach the
            // new table.
            DataView ldwTemporal = new DataView(ldtTemporal);
            ldwTemporal.Sort = "fecha asc";

            string[] lcaRows = new string[] { "documento", "articulo", "nombre_articulo", "talla", "color", "pesopendi", "cajaspendi", "unidades", "dto1", "dto2", "importepte", "divisa", "divisa_importepte", "unidpendi", "servidas" };

            // `ToTable` with `false` keeps duplicate rows and only the listed columns, in this
            // order. Every renamed column below must appear in this list, or its lookup returns
            // null.
            ldtTemporal = ldwTemporal.ToTable(false, lcaRows);

            ldtTemporal.Columns["unidpendi"].ColumnName = "pendientes";
            ldtTemporal.Columns["importepte"].ColumnName = "importe";
            ldtTemporal.Columns["divisa_importepte"].ColumnName = "divisa_importe";
            ldtTemporal.Columns["nombre_articulo"].ColumnName = "definicion";
            ldtTemporal.Columns["cajaspendi"].ColumnName = "cajas";
            ldtTemporal.Columns["pesopendi"].ColumnName = "peso";

            return ldtTemporal;
        }

        public override List<string> _ReportColumns => new List<string> { "serie", "documento", "articulo", "definicion", "talla", "color", "unidades",
            "cajas", "peso", "dto1", "dto2", "importe", "divisa", "divisa_importe", "pendientes", "servidas" };

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var ldtTranslate = new Dictionary<string, string>();

            // Only this caption is overridden. The base method fills in the rest.
            ldtTranslate = new Dictionary<string, string> {
                { "servidas", "Recibidas" }
             };

            base._SetColumnCaptions(ldtTranslate);
        }
    }
}
