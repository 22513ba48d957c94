/*
 * Button that, when clicked, checks the document assigned to it and only then opens the mandate
 * screen for that document's client. The checks run in a fixed order, each showing its own message
 * through the document and stopping at the first failure: document number present, client code
 * present, not document type 1, a delivery note not already invoiced, and the company's currency
 * when the document handles currencies. _Documento must be set before a click for anything to
 * happen.
 */
using System;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.images;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docventatpv.Clases
{
    public class btMandatos : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Backing store typed as object, so the property below can expose it as dynamic.
        /// </summary>
        object _oDocumento;
        /// <summary>
        /// Because this is dynamic, every member used in the click handler is bound at run time, so
        /// a document lacking one of them throws when the button is clicked.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public btMandatos()
        {
            Text = "Mandato";
            Image = (System.Drawing.Image)brinoria.images.Properties.Resources.Mandato_32x32;
            ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // Wired in the constructor, so each instance handles its own clicks without further
            // setup.
            Click += btMandatos_Click;
        }
        public void btMandatos_Click(object sender, EventArgs e)
        {
            // With no document assigned the click is ignored and no message is shown.
            if (_Documento == null)
            {
                return;
            }
            else if (String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Para consultar/asignar un mandato debe haber un documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else if (String.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para consultar/asignar un mandato debe haber código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else if(_Documento._Cabecera._Tipo_Doc == 1)            // El ticket tampoco puede tener mandato
            {
                _Documento._MessageBox("No se puede especificar un mandato en un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else 
            {
                // Only delivery notes are checked for an invoice reference; other document types
                // go on to the currency check.
                if (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                {
                    _Documento._MessageBox("El albarán está facturado. Para consultar el mandato asignado debe hacerlo desde la factura de venta.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                else
                {
                    // Documents that do not implement IDivisaOperable skip the currency check and
                    // open the mandate screen directly.
                    if (_Documento is IDivisaOperable)
                        // la factura tiene que estar en la misma divisa que la codificacion de la empresa
                        if (!((IDivisaOperable)_Documento)._oDivisa._EsDivisaEmpresa())
                        {
                            _Documento._MessageBox("La divisa del documento es distinta de la de la empresa. No se pueden asignar mandatos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return;
                        }

                    // mandatos disponibles para el cliente que estoy consultando
                    _Documento._Show_Mandato(_Documento._Cabecera._oCliente, _Documento);
                }

            }
        }
    }
}
