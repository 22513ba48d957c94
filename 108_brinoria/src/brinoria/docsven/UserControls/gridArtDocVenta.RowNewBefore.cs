/*
 * Checks, before a new line is added to the sales-document grid, whether the document can take it,
 * showing a message box and clearing the ref flag tlOk on each refusal. Checks run in order:
 * document number, customer code, then collected or paid state.
 */
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.db;
using brinoria.docsven;
using CallaBex.Controls;
using brinoria.images;
using System.Data.OleDb;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : brinoria.objetos.UserControls.Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void gridArtDocVenta__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // This check runs even if tlOk arrives false.
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Documento._MessageBox("Para añadir una línea debe haber un número de documento en pantalla.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }

            // Each later check needs tlOk still true, so only the first failure shows a message.
            if (tlOk && string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para añadir una línea debe haber código de cliente.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }

            if (tlOk && (_oDocumento._TipoDocumento == eTipoDocumento.Ticket ||
                         _oDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta ||
                         _oDocumento._TipoDocumento == eTipoDocumento.Factura))
            {
                // Plain assignment is enough here because this branch runs only while tlOk is
                // true.
                tlOk = !_Documento._Documento_CobradoOPagado();
                if (!tlOk)
                {
                    if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket)
                    {
                        _Documento._MessageBox("Ticket ya cobrado, no se permite añadir lineas.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        // Returning keeps the second message from also showing for a Ticket.
                        return;
                    }

                    _Documento._MessageBox("Factura con previsiones ya cobradas, no se permite añadir lineas.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
    }
}
