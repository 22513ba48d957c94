/*
 * Works out whether the form's current document counts as sent, returning false for every case it
 * cannot check. Only obveVanFRA and obveVanTPV documents are considered. For the Factura type the
 * invoice is reloaded by company, number and series before its sent flag is read. For FacturaVenta
 * the flag is read straight from the current document.
 */
using System.Windows.Forms;
using brinoria.formul;
using brinoria.docventatpv;
using System.Data.OleDb;
using System.Xml.Serialization;
using log4net;
using Microsoft.Win32.TaskScheduler;
using brinoria.reports;

namespace brinoria.docsven
{
    public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
    {
        private bool documentoEnviadoSageNetwork()
        {
            if (_Documento == null)
            {
                return false;
            }
            else if (_Documento is obveVanFRA || _Documento is obveVanTPV)
            {
                // A TPV document goes on only when its header type is 3 and it carries an invoice
                // number; any other TPV ticket counts as not sent.
                if (_Documento is obveVanTPV && (_Documento._Cabecera._Tipo_Doc != 3 || string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura)))
                {
                    return false;
                }
                else if (_Documento._TipoDocumento is eTipoDocumento tipo)
                {
                    switch (tipo)
                    {
                        case eTipoDocumento.Factura:
                            {
                                obveVanFRA Factura = new obveVanFRA();
                                string _Numero_Factura = string.Empty;
                                string _Serie_Factura = string.Empty;
                                // With _lSerFac set, the first two characters of the invoice are
                                // the series and the rest is the number, so "AB123" loads series
                                // "AB", number "123"; otherwise the whole value is the number with
                                // an empty series.
                                if (_lSerFac)
                                {
                                    _Numero_Factura = (string)_Documento._Cabecera._Factura.Substring(2);
                                    _Serie_Factura = (string)_Documento._Cabecera._Factura.Substring(0, 2);
                                }
                                else
                                {
                                    _Numero_Factura = (string)_Documento._Cabecera._Factura;
                                    _Serie_Factura = string.Empty;
                                }
                                Factura._Load(_Documento._Empresa, _Numero_Factura, _Serie_Factura);
                                bool lEnviado = false;
                                // A loaded invoice with a blank _Asi counts as not sent, whatever
                                // its flag holds.
                                if (!string.IsNullOrWhiteSpace(Factura._Asi))
                                {
                                    lEnviado = Factura._DocumentoEnviadoSageNetwork;
                                }
                                // The reloaded invoice's data is released after the flag is copied
                                // and before returning.
                                Factura._DescargarDatos();
                                Factura = null;
                                return lEnviado;
                            }
                        case eTipoDocumento.FacturaVenta:
                            {
                                return (_Documento as obveVanFRA)._DocumentoEnviadoSageNetwork;
                            }
                        // Every other document type counts as not sent.
                        default:
                            {
                                return false;
                            }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
