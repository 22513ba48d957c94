/*
 * Sets which columns of the document's line grid can be edited, based on the line the cursor is
 * on. A line with no article gets its data columns locked, and a line with an article gets them
 * opened. Size, colour, forecast and weight columns are only touched when their form flag is set.
 * A right-click on the in-use label unlocks the document.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.tools;


namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : brinoria.formul.FormBaseDocumento
    {

        /// <summary>
        /// Configurar campos de lectura
        /// </summary>
        protected override void _Configurar_Columnas()
        {
            // With no grid or no selected row there is no line to look at, so the columns keep
            // their current state.
            if (mantegridLinies == null || mantegridLinies._Grid.CurrentRow == null)
                return;

            // The grid row index is used directly as the index into the detail items, so both
            // lists must keep the same order.
            int iPos = mantegridLinies._Grid.CurrentRow.Index;

            // A blank or whitespace-only article counts as no article.
            if (string.IsNullOrWhiteSpace(_oDocumento._Detalle._Items[iPos]._Articulo))
            {
                if (_lColor)
                {
                    mantegridLinies._Grid.Columns["_Talla"].ReadOnly = true;
                    mantegridLinies._Grid.Columns["_Color"].ReadOnly = true;
                }
                mantegridLinies._Grid.Columns["_Almacen"].ReadOnly = true;
                if (_lUtilizarPrevistas)
                    mantegridLinies._Grid.Columns["_Prevision"].ReadOnly = true;
                mantegridLinies._Grid.Columns["_Unidades"].ReadOnly = true;
                if (_lPeso)
                    mantegridLinies._Grid.Columns["_Peso"].ReadOnly = true;
                mantegridLinies._Grid.Columns["_Coste"].ReadOnly = true;
            }
            else
            {
                if (_lColor)
                {
                    // Size and colour stay editable only for an article flagged as having sizes
                    // and colours.
                    bool conTallasColores = ((brinoria.articulo.Articulo)_oDocumento._Detalle._Items[iPos]._oArticulo)._Con_TallasyColores;
                    mantegridLinies._Grid.Columns["_Talla"].ReadOnly = !conTallasColores;
                    mantegridLinies._Grid.Columns["_Color"].ReadOnly = !conTallasColores;
                }
                mantegridLinies._Grid.Columns["_Almacen"].ReadOnly = false;
                if (_lUtilizarPrevistas)
                    mantegridLinies._Grid.Columns["_Prevision"].ReadOnly = false;
                mantegridLinies._Grid.Columns["_Unidades"].ReadOnly = false;
                if (_lPeso)
                    mantegridLinies._Grid.Columns["_Peso"].ReadOnly = !((brinoria.articulo.Articulo)_oDocumento._Detalle._Items[iPos]._oArticulo)._Con_Peso;
                mantegridLinies._Grid.Columns["_Coste"].ReadOnly = false;
            }
        }

        private void lbEnUso_MouseClick(object sender, MouseEventArgs e)
        {
            // Any other mouse button does nothing.
            if (e.Button != MouseButtons.Right) return;
            _Desbloquear_Documento();
        }
    }
}
