/*
 * Declares helper types for the results-listing form: a delegate type for building an
 * OperacionBusqueda from a listing, grid columns, a color and search options, two event-handler
 * delegate types, and a checked list box that recolors some items. The list box only changes the
 * foreground color passed down. The base control's own drawing does the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Clases;

namespace brinoria.formul.Forms
{
    public partial class FormListadoResultados : brinoria.formul.FormBase
    {
        /// <summary>
        /// Parameters carry the search text, case sensitivity, target column name and an index
        /// alongside the listing and column collection.
        /// </summary>
        private delegate brinoria.formul.Clases.OperacionBusqueda CrearOperacionBusquedaAsync(System.Guid toGuid, brinoria.listados.Clases.IListados toListado, System.Windows.Forms.DataGridViewColumnCollection toColumnas, System.Drawing.Color toColor, string tcTextoBusqueda, bool tlCaseSensitive, string tcColBusqueda, int tnIndex);

        /// <summary>
        /// Because tlCancel is passed by ref, a handler can set it and the code raising the event
        /// reads the changed value.
        /// </summary>
        public delegate void OnClickInvalidate_Handler(object toSender, ref bool tlCancel);

        public delegate void _AfterColumnReorderEvent();

        public class CustomCheckedListBox : brinoria.objetos.ewcheckedlistbox
        {
            /// <summary>
            /// Builds a copy of the draw arguments with a chosen foreground color, then lets the
            /// base class paint with it.
            /// </summary>
            protected override void OnDrawItem(DrawItemEventArgs e)
            {
                Color originalForeColor = this.ForeColor;
                // The bounds check skips the -1 index passed when drawing an empty list, and the
                // type check leaves non-ColumnDefinition items in the control's normal color.
                if (e.Index >= 0 && e.Index < this.Items.Count && this.Items[e.Index] is ColumnDefinition columnDefinition)
                {
                    originalForeColor = columnDefinition._ColumnAdded ? Color.RoyalBlue : this.ForeColor;
                }

                // DrawItemEventArgs fixes its colors at construction, so a new instance is needed
                // to pass the changed ForeColor.
                var customArgs = new DrawItemEventArgs(
                    e.Graphics,
                    e.Font,
                    e.Bounds,
                    e.Index,
                    e.State,
                    originalForeColor,
                    this.BackColor);

                base.OnDrawItem(customArgs);
            }
        }

    }
}
