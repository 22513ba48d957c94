using System;
using brinoria.netvfp;
using brinoria.docventatpv.Forms;

namespace brinoria.botones.Clases
{
    public class btFacturasCliente : btDocVenta
    {
        private System.ComponentModel.IContainer components = null;

        public btFacturasCliente()
            : base()
        {
            InitializeComponent();
        }

        // Para ejecutar el código en Fox, utilice esta rutina
        public override string _Open_Fox()
        {
            string vCliente = "";

            // Si el cliente es de Torbetro se utiliza su código de cliente en el ERP
            if (_Documento._Cabecera._oCliente._Torbetro)
                vCliente = _Documento._Cabecera._oCliente._ClienteERP;
            else
                vCliente = _Documento._Cabecera._oCliente._Codigo;

            object[] ParamArray = new object[4];

            ParamArray[0] = vCliente;
            ParamArray[1] = _Documento._Cabecera._oCliente._Campo("nombre");
            ParamArray[2] = _Documento._Cabecera._Divisa;
            ParamArray[3] = true;

            return NETVFP._Abrir_Formulario_VFP("VERFACT", ParamArray, this.FindForm());
        }

        // Para ejecutar el código en .Net
        public override frmDocumentosPorCliente _Open_Net()
        {
            frmDocumentosFacturasPorCliente vForm = new frmDocumentosFacturasPorCliente();

            if (_Documento != null)
            {
                {
                    vForm._Cliente = _Documento._Cabecera._oCliente._Codigo;
                    vForm._ClienteERP = _Documento._Cabecera._oCliente._ClienteERP;

                    vForm._Divisa = _Documento._Cabecera._Divisa;
                }
            }

            vForm._ShowDialog();

            return vForm;
        }

        // Libera los recursos que se estén utilizando.
        //
        // Parámetros:
        //   disposing: True si los recursos administrados se deben desechar; false en caso contrario.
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
            // 
            // btFacturasCliente
            // 
            this.Text = "Facturas del cliente";
            this.ResumeLayout(false);
        }
    }
}
