using brinoria.docscompra.Forms;
using System;

namespace brinoria.botones
{
    public class btFacturasProveedor : btDocCompra
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        public btFacturasProveedor()
        {
            InitializeComponent();

            this.Text = "Facturas del proveedor";
        }
        #endregion

        #region Métodos
        public override frmDocumentosPorProveedor _Open_Net()
        {
            //Creamos una nueva instancia de la clase frmDocumentosPorProveedor
            // para  poder recorrer el método
            frmDocumentosPorProveedor Form_DPP = new frmDocumentosFacturasPorProveedor();
            Form_DPP._Proveedor = _Documento._Cabecera._oProveedor._Codigo;
            Form_DPP._Divisa = _Documento._Cabecera._Divisa;
            Form_DPP._ShowDialog();

            // The form is returned after the dialog closes so that the caller can read the
            // selected company, invoice and supplier.
            return Form_DPP;
        }
        /// <summary>
        /// Método que añade un evento al pulsar el documento del proveedor ya que requiere un tratamiento especial.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void btDocCompra_Click(object sender, EventArgs e)
        {
            //Creamos variables locales para almacenar los datos del formulario
            string Empresa = "";
            string Factura = "";
            string Prv = "";
            //Datos del formulario relativo a la busqueda del proveedor
            if (_Documento != null)
            {
                // A document with no number has not been saved yet, so it is saved before the
                // supplier's invoices are listed and before another invoice is loaded into it.
                if (string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    _Documento._Save();
                }

                frmDocumentosPorProveedor Form_Dpp = _Open_Net();
                Empresa = Form_Dpp._Empresa;
                Factura = Form_Dpp._Factura;
                Prv = Form_Dpp._Proveedor;
                //Comprobamos que los campos que procesamos no están en blanco
                if (!string.IsNullOrWhiteSpace(Empresa) && !string.IsNullOrWhiteSpace(Factura))
                {
                    //Descargamos los datos del documento
                    _Documento._DescargarDatos();
                    //Cargamos la factura seleccionada
                    _Documento._Load(Empresa, Factura, Prv);
                }
            }
        }

        #endregion

        #region InicializarComponentes
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
