/*
 * Shows the delivery notes for the current document's customer and currency in a modal window,
 * saving the document first when it has a number and content.
 */
using brinoria.docventatpv.Forms;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.botones;

public partial class btAlbaVenta : ewbutton, IObjetoDocumento
{
    public frmDocumentosAlbaranesPorCliente _Open_Net()
    {
        bool cancel = true;
        // Despite its name, cancel true means proceed; the handler sets it false to stop, and with
        // no handler the open goes ahead.
        if (_Click_Before != null) _Click_Before(ref cancel);
        // This runs after the handler, so the handler fires even when this returns null.
        if (!_PermitirEnTerminalIndependiente(_Documento)) return null;
        if (cancel)
        {
            string cliente = string.Empty;
            string nombre = string.Empty;
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._Codigo))
            {
                if (_Documento._Cabecera._oCliente._Torbetro)
                    cliente = _Documento._Cabecera._oCliente._ClienteERP;
                else
                    cliente = _Documento._Cabecera._oCliente._Codigo;
                nombre = _Documento._Cabecera._oCliente._Campo("nombre");
            }
            // A document with no number or no content is not saved.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero) && !_Documento._Documento_Vacio())
                _Documento._Save();
            frmDocumentosAlbaranesPorCliente _win = new frmDocumentosAlbaranesPorCliente();
            // The window always receives _Codigo, even for _Torbetro customers.
            _win._Cliente = _Documento._Cabecera._oCliente._Codigo;
            _win._Divisa = _Documento._Cabecera._Divisa;
            // The window is returned only after the dialog closes.
            _win._ShowDialog();
            return _win;
        }
        return null;
    }

}
