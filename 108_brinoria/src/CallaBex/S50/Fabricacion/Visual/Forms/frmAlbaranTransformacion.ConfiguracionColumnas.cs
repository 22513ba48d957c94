/*
 * Sets which columns of the line grid can be edited for the selected row, based on whether that
 * row has an article and what the article supports; a right click on a label unlocks the document.
 * The size/colour, forecast and weight columns are only changed when their feature flags are set.
 */
using System;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.formul;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        protected override void _Configurar_Columnas()
        {
            // With no grid or no selected row, column states are left as they were.
            if (mantegridLinies != null && mantegridLinies._Grid.CurrentRow != null)
            {
                // The grid row index is used directly into the document's detail items, so both
                // must keep the same order.
                int fila = mantegridLinies._Grid.CurrentRow.Index;

                // A line with an empty or blank article code gets every managed column locked,
                // since there is nothing to edit against.
                if (string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Detalle._Items[fila]._Articulo))
                {
                    if (_lColor)
                    {
                        mantegridLinies._Grid.Columns["_Talla"].ReadOnly = true;
                        mantegridLinies._Grid.Columns["_Color"].ReadOnly = true;
                    }
                    mantegridLinies._Grid.Columns["_Almacen"].ReadOnly = true;
                    if (_lUtilizarPrevistas) mantegridLinies._Grid.Columns["_Prevision"].ReadOnly = true;
                    mantegridLinies._Grid.Columns["_Unidades"].ReadOnly = true;
                    if (_lPeso) mantegridLinies._Grid.Columns["_Peso"].ReadOnly = true;
                    mantegridLinies._Grid.Columns["_Coste"].ReadOnly = true;
                }
                else
                {
                    if (_lColor)
                    {
                        // Si es un solo color y talla, no editan estas columnas
                        bool lEsGestionDeTallas = ((Articulo)((dynamic)_oDocumento)._Detalle._Items[fila]._oArticulo)._Con_TallasyColores;

                        mantegridLinies._Grid.Columns["_Talla"].ReadOnly = !lEsGestionDeTallas;
                        mantegridLinies._Grid.Columns["_Color"].ReadOnly = !lEsGestionDeTallas;
                    }

                    mantegridLinies._Grid.Columns["_Almacen"].ReadOnly = false;
                    if (_lUtilizarPrevistas) mantegridLinies._Grid.Columns["_Prevision"].ReadOnly = false;
                    mantegridLinies._Grid.Columns["_Unidades"].ReadOnly = false;
                    // Weight is editable only when the line's article has weight enabled.
                    if (_lPeso) mantegridLinies._Grid.Columns["_Peso"].ReadOnly = !((Articulo)((dynamic)_oDocumento)._Detalle._Items[fila]._oArticulo)._Con_Peso;
                    mantegridLinies._Grid.Columns["_Coste"].ReadOnly = false;
                }
            }
        }

        private void lbEnUso_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button unlocks; other clicks are ignored.
            if (e.Button == MouseButtons.Right)
            {
                _Desbloquear_Documento();
            }
        }
    }
}
