using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Row-delete guard: clearing tlOk cancels the deletion. Checks stop at the first refusal,
        /// so the user only ever sees one message.
        /// </summary>
        private void gridArtDocVenta__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Documento._MessageBox("Para poder borrar líneas debe haber un número de documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }

            // Only tickets, delivery notes and invoices get the paid and last-line checks.
            if (tlOk && (_oDocumento._TipoDocumento == eTipoDocumento.Ticket || _oDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta || _oDocumento._TipoDocumento == eTipoDocumento.Factura))
            {
                tlOk = !_Documento._Documento_CobradoOPagado();

                if (!tlOk)
                {
                    if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket)
                    {
                        _Documento._MessageBox("Ticket ya cobrado, no se permite borrar lineas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // Delivery notes take this path too, so they show the invoice message.
                    _Documento._MessageBox("Factura con previsiones ya cobradas, no se permite borrar lineas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                // Counting 1 means the row being deleted is the last one. A row with empty
                // _TipoIva and _Definicion counts as blank, so deleting it skips the last-line
                // checks.
                if (_Documento._Lineas.Count == 1 && !string.IsNullOrWhiteSpace(_Documento._Lineas[0]._TipoIva + _Documento._Lineas[0]._Definicion))
                {
                    // A true _Opcesp("0040") blocks the deletion, so this option code works as a
                    // restriction rather than a grant.
                    if (_Documento._oUsuario._Opcesp("0040"))
                    {
                        tlOk = false;
                        _Documento._MessageBox("El usuario no tiene permisos para borrar albaranes de venta.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // A filled _Cabecera._Factura means the delivery note or invoice is already
                    // invoiced, so removing its last line is refused.
                    if ((_oDocumento._TipoDocumento == eTipoDocumento.Factura || _oDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta) && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                    {
                        tlOk = false;
                        string lsMensaje = "No se puede borrar la línea actual." + Environment.NewLine + Environment.NewLine + "Si desea borrar el documento deberá borrar la factura.";

                        _Documento._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    }
                }
            }
        }
    }
}
