/*
 * Opens a customer's deposits screen from a sales-document button, either through the Visual
 * FoxPro bridge or as a .NET dialog. Both paths take the customer and currency from the current
 * document's header.
 */
using System;
using System.ComponentModel;
using brinoria.netvfp;
using brinoria.docventatpv.Forms;

namespace brinoria.botones.Clases
{
    public class btDepositosCliente: btDocVenta
    {
        private IContainer components;

        public btDepositosCliente()
        {
            InitializeComponent();
        }

        public override String _Open_Fox()
        {
            String _Cod = "";
            
            // When _Torbetro is set, the legacy form is keyed by the ERP customer code instead of the
            // local code.
            if (_Documento._Cabecera._oCliente._Torbetro)
                _Cod = _Documento._Cabecera._oCliente._ClienteERP;
            else
                _Cod = _Documento._Cabecera._oCliente._Codigo;

            // The array is positional: customer code, the customer's "nombre" field, the document
            // currency, then a true flag, in the order the "DEPCLI" form receives them.
            dynamic[] _Parametros = new dynamic[] { _Cod, _Documento._Cabecera._oCliente._Campo("nombre"), _Documento._Cabecera._Divisa, true };
            return NETVFP._Abrir_Formulario_VFP("DEPCLI", _Parametros, this.FindForm());
        }

        public override frmDocumentosPorCliente _Open_Net()
        {
            frmDocumentosDepositosPorCliente _Frm = new frmDocumentosDepositosPorCliente();
            // Without a document, the dialog opens with no customer or currency set.
            if (_Documento != null)
            {
                // Both codes are passed here, whereas _Open_Fox sends only one, chosen by
                // _Torbetro.
                _Frm._Cliente = _Documento._Cabecera._oCliente._Codigo;
                _Frm._ClienteERP = _Documento._Cabecera._oCliente._ClienteERP;
                _Frm._Divisa = _Documento._Cabecera._Divisa;

            }
            _Frm._ShowDialog();

            return _Frm;
        }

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
            this.SuspendLayout();
            this.Text = "Depósitos del cliente";
            this.ResumeLayout(false);
        }
    }
}
