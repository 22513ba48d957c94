/*
 * A button that switches the active cash register. It refuses while a numbered document is on
 * screen. `_Documento` is dynamic, so `_Numero` and `_MessageBox` are resolved at run time on
 * whatever object the host assigns. On click it opens the register activation form without
 * allowing deactivation. It then compares the active register before and after. Only if the
 * register changed does it ask the enclosing profile-management form to reload its values.
 */
using System;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.tpv;
using brinoria.docsven.Forms;
using brinoria.articulo;

namespace brinoria.botones.Clases
{
    public class btCambioCaja : ewbutton, IObjetoDocumento
    {
        private object _oDocumento;
        private System.ComponentModel.IContainer components = null;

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

        public btCambioCaja() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Designer constructor: registers the button with the container so the container disposes
        /// it.
        /// </summary>
        public btCambioCaja(System.ComponentModel.IContainer container)
        {            
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);
            InitializeComponent();
        }

        private void btCambioCaja_Click(object sender, EventArgs e)
        {
            // A null document, or one without a number, lets the change proceed.
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Para cambiar de caja no debe estar siturado en un documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            ActivarCaja oForm= new ActivarCaja();
            oForm._PermitirDesactivar = false;
            // Captured before the form is shown so a change can be detected afterwards.
            string lcCajaAnterior = oForm._CajaActiva;

            /// Abrimos el form
            oForm._Show();

            /// Actualizamos el perfil si ha cambiado la caja
            if (lcCajaAnterior != oForm._CajaActiva)
            {
                // Only a `frmGestionPerfil` host gets refreshed; any other form is left as is.
                brinoria.perfiles.Forms.frmGestionPerfil loForm = FindForm() as brinoria.perfiles.Forms.frmGestionPerfil;
                if (loForm != null)
                {
                    loForm._Cargar_Valores_Cambio_Caja();
                }
            }
        }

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
            // btCambioCaja
            // 
            this.Text = "Cambio de caja";
            this.Click += new System.EventHandler(this.btCambioCaja_Click);
            this.ResumeLayout(false);

        }
    }
}
