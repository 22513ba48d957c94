/*
 * Shows, in a read-only dialog, the price tariffs of the component on the current row of the
 * transformation delivery note's line grid. It picks either the article's flat price list or its
 * per-size-and-colour list filtered to that line's size and colour. It then captions the remaining
 * columns, drops internal ones and opens the selection form with only a close button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using brinoria.formul;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using CallaBex.S50.Fabricacion;
using System.Data.SqlClient;
using brinoria.articulo;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        /// <summary>
        /// Returns silently when the grid or its current row is missing, so there is nothing to
        /// show.
        /// </summary>
        private void ComponentePVP_Click(object sender, EventArgs e)
        {
            if (mantegridLinies == null || mantegridLinies._Grid.CurrentRow == null)
            {
                return;
            }

            // The grid row index is used directly as the index into _Detalle._Items, so grid rows
            // must stay in the same order as the detail items.
            int I = mantegridLinies._Grid.CurrentRow.Index;

            brinoria.formul.Forms.Seleccionar seleccionar = new brinoria.formul.Forms.Seleccionar();
            DataTable table = new DataTable();

            // Zero takes the flat price list; any other value takes the size-and-colour list.
            if (albaranTransformacion._Detalle._Items[I]._oArticulo._PreciosDistintos == 0)
            {
                Articulo.Precios precios = albaranTransformacion._Detalle._Items[I]._oArticulo._Precios;
                table = precios._ToDataTable();

                table.Columns["_Margen"].Caption = "Margen (%)";
                // Remove throws when a column name is missing, so these three columns must exist
                // in the flat table.
                table.Columns.Remove("_TCP");
                table.Columns.Remove("_Fecha_ini");
                table.Columns.Remove("_Fecha_fin");
            }
            else
            {
                Articulo.PreciosTyC preciosTyC = albaranTransformacion._Detalle._Items[I]._oArticulo._PreciosTyC;
                DataTable tablaTyC = preciosTyC._ToDataTable();
                object talla = albaranTransformacion._Detalle._Items[I]._Talla;
                object color = albaranTransformacion._Detalle._Items[I]._Color;
                // Apostrophes are doubled so a size or colour such as O'X stays a valid literal
                // ('O''X') in the Select filter.
                DataRow[] dsArticulo = tablaTyC.Select("_Talla = '" + Convert.ToString(talla).Replace("'", "''") + "' AND _Color = '" + Convert.ToString(color).Replace("'", "''") + "'");
                // CopyToDataTable throws when no row matches this size and colour, so a component
                // without prices for its combination takes the empty schema and shows an empty list.
                table = dsArticulo.Length > 0 ? dsArticulo.CopyToDataTable() : tablaTyC.Clone();

                table.Columns["_Talla"].Caption = "Talla";
                table.Columns["_Color"].Caption = "Color";
            }

            // These captions are set after either branch, so both tables must carry these columns.
            table.Columns["_Articulo"].Caption = "Artículo";
            table.Columns["_Tarifa"].Caption = "Base Tarifa datos";
            table.Columns["_Nombre"].Caption = "Nombre";
            table.Columns["_DesTipoCalc"].Caption = "Cálculo precios";
            table.Columns["_Moneda"].Caption = "Divisa";
            table.Columns["_Pvp"].Caption = "Precio";
            table.Columns["_Pvp"].ExtendedProperties["Mascara"] = _oMascaraCoste._Mascara_Net;

            // These are removed only when present, unlike the following removals, which both
            // tables must contain.
            if (table.Columns.Contains("_Com_estado")) table.Columns.Remove("_Com_estado");
            if (table.Columns.Contains("_Com_fecha")) table.Columns.Remove("_Com_fecha");
            if (table.Columns.Contains("_Com_ini")) table.Columns.Remove("_Com_ini");
            if (table.Columns.Contains("_Sucursal")) table.Columns.Remove("_Sucursal");

            table.Columns.Remove("_TipoCalc");
            table.Columns.Remove("_Decimales");
            table.Columns.Remove("_PvpIVA");
            table.Columns.Remove("_Guid");
            table.Columns.Remove("_Importar");

            seleccionar._DataTable = table;
            seleccionar._Titulo = "Tarifas del componente seleccionado";
            seleccionar.Width = 800;
            // With no accept button and read-only mode, the dialog only displays tariffs; its
            // result is ignored and the line is left unchanged.
            seleccionar._Boto_Aceptar = false;
            seleccionar._Solo_lectura = true;
            seleccionar._Texto_Cancelar = "&Cerrar";
            seleccionar.ShowDialog();
        }
    }
}
