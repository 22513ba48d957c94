/*
 * Declares the column-name enumeration for the purchase-document article grid, plus a row
 * pre-paint delegate and argument type. The argument type carries the WinForms row pre-paint
 * arguments together with foreground and background colour fields that a handler can assign.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

#pragma warning disable 1591, 618, 108, 114, 109, 2008, 108, 114, 109, 108, 114, 109, 108, 114, 109

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : global::brinoria.objetos.UserControls.Mantegrid, global::brinoria.interficies.IObjetoDocumento, global::brinoria.interficies.IObjetoRefresh
    {
        /// <summary>
        /// Members take default int values by position, e.g. Articulo is 0 and AlbaranVenta is 21,
        /// so inserting or reordering members shifts every later value.
        /// </summary>
        public enum NomColsArtDocCompra
        {
            Articulo,
            Definicion,
            Talla,
            Color,
            Cajas,
            Peso,
            Unidades,
            Precio,
            Dto1,
            Dto2,
            Dto3,
            Dto4,
            Dto5,
            Dto6,
            Importe,
            Servidas,
            Cajaserv,
            PrecioDivisa,
            ImporteDivisa,
            Cliente,
            Nombre_Cliente,
            AlbaranVenta
        }
        public delegate void _RowPrePaintColors_Handler(object sender, RowPrePaintEventArgs e);
    }

    public class RowPrePaintEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the underlying WinForms row pre-paint arguments for the row being drawn.
        /// </summary>
        new public DataGridViewRowPrePaintEventArgs e;

        /// <summary>
        /// ForeColor and BackColor are plain public fields, so any handler may overwrite them.
        /// </summary>
        public Color ForeColor;

        public Color BackColor;
    }
}
