using brinoria.docventatpv.Forms;
using brinoria.netvfp;

namespace brinoria.botones.Clases {
    public class btPresupuestosCliente : btDocVenta {
        private System.ComponentModel.IContainer components;

        public btPresupuestosCliente() => InitializeComponent();

        public override string _Open_Fox() {
            string cliente = "";
            // When the customer's _Torbetro flag is set, the old form gets the _ClienteERP code
            // instead of the customer's own _Codigo.
            if (_Documento._Cabecera._oCliente._Torbetro) cliente = (string)_Documento._Cabecera._oCliente._ClienteERP;
            else cliente = (string)_Documento._Cabecera._oCliente._Codigo;

            // The order of these arguments is what the PRESCLI form receives: customer code, name,
            // document currency and a fixed true flag.
            object[] args = new object[] { cliente, _Documento._Cabecera._oCliente._Campo("nombre"), _Documento._Cabecera._Divisa, true };
            return NETVFP._Abrir_Formulario_VFP("PRESCLI", args, FindForm());
        }

        public override frmDocumentosPorCliente _Open_Net() {
            var form = new frmDocumentosPresupuestosPorCliente {
                _EsFuturoCliente = (bool)_Documento._Cabecera._Futuro,
                _Codigo = (string)(_Documento._Cabecera._Futuro ? _Documento._Cabecera._Futuro_Cliente : _Documento._Cabecera._Cliente),
                _ClienteERP = (string)_Documento._Cabecera._ClienteERP,
                _Divisa = (string)_Documento._Cabecera._Divisa
            };
            // The form is shown modally, so it is returned only after it closes.
            form._ShowDialog();
            return form;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            //
            // btPresupuestosCliente
            //
            Text = "Presupuestos del cliente";
            ResumeLayout(false);

        }

		#endregion
    }
}
