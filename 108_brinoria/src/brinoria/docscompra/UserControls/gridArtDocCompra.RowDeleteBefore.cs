/*
 * Vets a row deletion in the purchase-document article grid before it happens: each failed check
 * shows an error message and sets tlOk to false, so the caller cancels the delete. Checks run in
 * sequence without returning early, so one attempt can show several messages.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra
    {
        private void gridArtDocCompra__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // No se puede borrar un documento nuevo
            if (String.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Documento._MessageBox("Para poder borrar líneas debe haber un número de documento en pantalla.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // tlOk is never set back to true, so any single failed check blocks the delete.
                tlOk = false;
            }

            // The checks below apply only when this is the document's single line and its VAT type
            // and definition, joined, are not blank.
            if (_Documento._Lineas.Count == 1 && !String.IsNullOrWhiteSpace(_Documento._Lineas[0]._TipoIva + _Documento._Lineas[0]._Definicion))
            {
                //Si es de compras, miro si lo puede borrar el usuario
                if (_Documento._oUsuario._Opcesp("0040"))
                {
                    tlOk = false;
                    _Documento._MessageBox("El usuario no tiene permisos para borrar albaranes de compra.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // A delivery note already carrying an invoice number cannot lose its last line.
                if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                {
                    tlOk = false;
                    string Mensaje = "No se puede borrar la línea actual." + Environment.NewLine + Environment.NewLine + "Si desea borrar el documento deberá borrar la factura.";
                    _Documento._MessageBox(Mensaje,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                }
            }
        }
    }
}
