/*
 * Handles deleting a payment-forecast row in the purchase due-dates dialog. If only one forecast
 * remains and it carries the Recc flag, the deletion is refused with a message. Otherwise the
 * matching `_Vencimientos` entry is removed and deleted, marked as modified, and the amounts are
 * recalculated.
 */
using  System;
using  System.Windows.Forms;
using  brinoria.formul.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmVencimientosCompra : FormDialog
    {
        private void Evento_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // With an empty list nothing happens.
            int iVencimientos = _Vencimientos.Count;

            //Comprobar si hay almenos una previsión en pantalla, debe de haber aunque fuera manual
            if (iVencimientos > 0)
            {
                // In `DocumentoFra` mode the flag comes from the document header; in other modes
                // it comes from the sole forecast.
                if (iVencimientos == 1 && (
                   (eOperativaFrm == OperativaFrm.DocumentoFra && _Documento._Cabecera._Recc == true) ||
                   (eOperativaFrm != OperativaFrm.DocumentoFra && _Vencimientos[0]._Recc == true)
                    )
                    )
                {
                    _MessageBox($"Las previsiones que proceden de una factura acogida al Régimen Especial de Criterio de Caja no se podrán eliminar." + Environment.NewLine
                        + Environment.NewLine

                              + $"Debe existir al menos una previsión.",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Hand,
                       MessageBoxDefaultButton.Button1, DialogResult.OK
                       );
                    return;
                }
                else
                {


                    // This assumes the grid row index matches the position in `_Vencimientos`. The
                    // object is fetched before `RemoveAt` so `_Delete` can still be called on it.
                    PrevisionPago Prevision = _Vencimientos[trRowDelete.Index];
                    _Vencimientos.RemoveAt(trRowDelete.Index);
                    Prevision._Delete();
                    _lPrevisionesModificadas = true;
                    Recalcular_Importe_Vencimientos(false);
                }
            }
        }
    }
}
