/*
 * Builds the listing of order lines still to be served, by article and client, from the inherited
 * pending-orders table. It drops lines whose client is blank, sorts the rest by date, and keeps a
 * fixed set of columns in a fixed order. It then renames several of them to the names used by
 * _ReportColumns, so the two lists must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public class PedidosPendientesServirArticuloCliente : PedidosPendientesServir
    {
        public override DataTable _DataTable()
        {
            DataTable ldtPedidosServir = base._DataTable();

            // Eliminar las líneas de artículos que no tienen cliente
            for (int row = ldtPedidosServir.Rows.Count - 1; row >= 0; row--)
            {
                DataRow r = ldtPedidosServir.Rows[row];
                if (r["cliente"].ToString().Trim() == "")
                    r.Delete();
            }

            // Ordenar
            DataView ldvPedidosServir = new DataView(ldtPedidosServir);
            ldvPedidosServir.Sort = "fecha asc";
            // Renombrar y reordenar columnas
            string[] columnOrder = { "letra", "documento", "articulo", "nombre_articulo", "talla", "color", "pesopendi", "codagrup", "cajaspendi", "uniagrup", "unidades", 
                            "dto1", "dto2", "unidpendi", "servidas", "divisa", "importepte", "divisa_importepte" };
            // ToTable(false, columnOrder) copies only these columns, in this order. Every name
            // listed must exist in the base table or the copy fails.
            ldtPedidosServir = ldvPedidosServir.ToTable(false, columnOrder);
            // Renaming happens after the copy, so columnOrder keeps using the base names.
            ldtPedidosServir.Columns["letra"].ColumnName = "serie";
            ldtPedidosServir.Columns["unidpendi"].ColumnName = "pendientes";
            ldtPedidosServir.Columns["importepte"].ColumnName = "importe";
            if (ldtPedidosServir.Columns.Contains("divisa_importepte"))
                ldtPedidosServir.Columns["divisa_importepte"].ColumnName = "divisa_importe";
            ldtPedidosServir.Columns["nombre_articulo"].ColumnName = "definicion";
            ldtPedidosServir.Columns["cajaspendi"].ColumnName = "cajas";
            ldtPedidosServir.Columns["pesopendi"].ColumnName = "peso";

            return ldtPedidosServir;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>() { "serie",  "documento",  "articulo",  "definicion",  "talla",  "color",  "unidades",  
                                "codagrup",  "cajas",  "uniagrup",  "peso",  "dto1",  "dto2",  "divisa",  "pendientes",  "servidas",  "importe",  "divisa_importe" };
            }
        }

    }
}
