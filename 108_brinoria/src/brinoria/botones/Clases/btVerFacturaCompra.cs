/*
 * A button that saves the document in view and, for purchase-invoice documents, opens a
 * PrevisionPago window on its invoice and then reloads the document. It takes the document from
 * its own _Documento or, if that is unset, from the hosting frmGestionPerfil. It stops with a
 * message if no document number is set or the header has no invoice. The form stays locked while
 * the window runs.
 */
using brinoria.interficies;
using brinoria.functions;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.perfiles.Forms;
using System;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btVerFacturaCompra : brinoria.objetos.ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Dynamic, so members such as _Numero or _Cabecera are resolved at run time.
        /// </summary>
        private dynamic _oDocumento;
        public object _GridArt;

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public btVerFacturaCompra()
        {
            Text = "Ver factura";
            Click += btVerFacturaCompra_Click;
        }

        public void btVerFacturaCompra_Click(object sender, EventArgs e)
        {
            string Numero, Empresa;
            string Tercero = string.Empty;
            // This hard cast throws InvalidCastException if the button is hosted on any other form
            // type.
            frmGestionPerfil f = (frmGestionPerfil)FindForm();

            if (_Documento == null)
                _Documento = f._Documento;

            if (_Documento == null) return;

            if (_Documento._Numero.Trim() == "")
            {
                _Documento._MessageBox("Debe seleccionar un documento.",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                f._MessageBox("El documento no está facturado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Company and number are captured before saving so the same document can be reloaded
            // at the end.
            Empresa = _Documento._Empresa;
            Numero = _Documento._Numero;

            // Saving happens for every document type, even though only purchase invoices go
            // further.
            _Documento._Save();

            if (eTipoDocumento.FacturaCompra == _Documento._TipoDocumento)
            {
                Form oForm = FindForm();
                FUNCTIONS._BloquearFormulario(oForm, true);

                // _Bloquear_Documento is called only when _EnUso is false.
                if (!_Documento._EnUso)
                    _Documento._Bloquear_Documento(false);

                // The supplier is kept in Tercero because it is needed again for the reload after
                // the window closes.
                Tercero = _Documento._Cabecera._Proveedor;
                PrevisionPago f1 = new PrevisionPago();
                f1._Empresa = _Documento._Empresa;
                f1._Factura = _Documento._Cabecera._Factura;
                f1._Proveedor = Tercero;
                f1._Show_Factura();
                // Data is discarded and then reloaded by company, number and supplier, so any
                // changes made in the window are shown.
                _Documento._DescargarDatos();
                _Documento._Load(Empresa, Numero, Tercero);

                FUNCTIONS._BloquearFormulario(oForm, false);
            }
        }
    }
}
