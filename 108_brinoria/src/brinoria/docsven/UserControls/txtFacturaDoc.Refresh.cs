/*
 * Refreshes the invoice-number control from the attached document, skipping PrevisionCobro
 * documents and locking the control once the document has a number. After reloading the series, it
 * shows the header invoice whole with a default or blank letter, or splits it into a letter and a
 * number.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.db;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using brinoria.docsven.Clases;

namespace brinoria.docsven.UserControls
{
    public partial class txtFacturaDoc : UserControl, IObjetoDocumento, IObjetoRefresh 
    {
        public void _Refresh()
        {
            if (_oDocumento != null)
            {
                if (_oDocumento is brinoria.cliente.PrevisionCobro)
                    return;

                _ReadOnly = !String.IsNullOrWhiteSpace(_oDocumento._Numero);

                cmbFacturaDocSerie._RefreshPopulateAllSeries();
                bool llLetraDefecto = true;

                // Because of short-circuiting, the ref call runs only when _llSerFact is set, _Asi
                // is blank and the type isn't FacturaVenta, and it may clear llLetraDefecto.
                if (!_llSerFact || (String.IsNullOrWhiteSpace(_oDocumento._Asi) && _oDocumento._TipoDocumento != eTipoDocumento.FacturaVenta && DocumentoRelacionadoTicketPendienteContabilidar(ref llLetraDefecto)))
                {
                    _Numero = _oDocumento._Cabecera._Factura;

                    if (llLetraDefecto)
                        _Letra = _cLetraDefecto;
                    else
                        _Letra = "";
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                    {
                        // The header value must be at least ten characters long, so "AB12345678"
                        // gives the letter "AB" and the number "12345678".
                        _Numero = _oDocumento._Cabecera._Factura.Substring(2, 8);
                        _Letra = _oDocumento._Cabecera._Factura.Substring(0, 2);
                    }
                    else
                    {
                        _Numero = "";
                        _Letra = _cLetraDefecto;
                    }
                }
            }
        }
    }
}
