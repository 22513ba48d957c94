/*
 * An image stamp control, 200 by 200, that opens the payment or collection forecast for its
 * document's invoice when double-clicked, then reloads that document. The document comes from the
 * _Documento property or, if that is null, from the hosting frmGestionPerfil form.
 * _BloquearFormulario is called on the form with true before this work and with false after it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docsven;

namespace brinoria.objetos.UserControls
{
    public class ewSelloFacturado : ewSello, brinoria.interficies.IObjetoDocumento
    {
        private object _oDocumento;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Declared dynamic, so each member used on the document is resolved at runtime, and a
        /// missing member throws only when it is reached.
        /// </summary>
        public dynamic _Documento { 
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public ewSelloFacturado()
        {
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            base._Imagen = brinoria.images.Properties.Resources.sello_facturado;

          
            this.DoubleClick += new EventHandler(ewSelloFacturado_DoubleClick);
            

        }


        private void ewSelloFacturado_DoubleClick(object sender, EventArgs e) 
        {
            if (_Documento == null)
            {
                // The direct cast throws if the control sits on another form type. The document
                // found here is kept for later double-clicks.
                perfiles.Forms.frmGestionPerfil _Formulario = (brinoria.perfiles.Forms.frmGestionPerfil)this.FindForm();
                _Documento = _Formulario._Documento;
            }

            if (_Documento == null)
            {
                return;
            }

            // Only documents with a non-blank invoice number go on.
            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                return;
            }

            string _Letra = string.Empty;
            string _Proveedor = string.Empty;
            string _Factura = string.Empty;
            string _Empresa = _Documento._Empresa;
            string _Numero = _Documento._Numero;

            // The document is saved before the form is locked and the forecast opened.
            _Documento._Save();

            Form _Form = this.FindForm();
            brinoria.functions.FUNCTIONS._BloquearFormulario(_Form, true);

            // Purchase invoices are reloaded by supplier. Every other document type is reloaded by
            // letter.
            if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                _Proveedor = _Documento._Cabecera._Proveedor;
                _Factura = _Documento._Cabecera._Factura;

                if (!_Documento._EnUso)
                {
                    _Documento._Bloquear_Documento(false);
                }

                brinoria.docscompra.PrevisionPago _Prevision = new brinoria.docscompra.PrevisionPago();
                _Prevision._Empresa = _Empresa;
                _Prevision._Factura = _Factura;
                _Prevision._Proveedor = _Proveedor;
                _Prevision._Show_Factura();
                _Documento._DescargarDatos();
                // After _DescargarDatos, the same company and number are loaded again with the
                // supplier as the third key.
                _Documento._Load(_Empresa, _Numero, _Proveedor);
            }
            else
            {
                _Letra = _Documento._Letra;
                // The invoice number is read only after _RefacturarAlbaran, so the forecast gets
                // the value as it stands after that call.
                _Documento._RefacturarAlbaran();
                _Factura = _Documento._Cabecera._Factura;

                if (!_Documento._EnUso)
                {
                    _Documento._Bloquear_Documento(false);
                }

                brinoria.cliente.PrevisionCobro _Prevision = new brinoria.cliente.PrevisionCobro();
                _Prevision._Empresa = _Empresa;
                _Prevision._Factura = _Factura;
                _Prevision._Show_Factura();
                _Documento._DescargarDatos();
                _Documento._Load(_Empresa, _Numero, _Letra);
            }

            brinoria.functions.FUNCTIONS._BloquearFormulario(_Form, false);
        }

        /// <summary>
        /// Releases the components container, if any, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

    }
}
