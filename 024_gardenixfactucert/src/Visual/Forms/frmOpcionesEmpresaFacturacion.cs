/*
 * Shows a dialog for choosing the company's certified invoicing system. Each button, and the
 * Escape key, stores one AccionesEmpresaFactuCert value in _AccionEmpresaFactuCert and closes the
 * form, so the caller reads that property after the form closes. Closing the form any other way
 * leaves the property at its initial value, Cancelar.
 */
using gardenix.factucert.Negocio.Enums;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmOpcionesEmpresaFacturacion : brinoria.formul.FormBase
    {
        public frmOpcionesEmpresaFacturacion()
        {
            InitializeComponent();

            // The question icon is assigned in code, and StretchImage scales it to the 74 by 64
            // picture box.
            this.IconMensaje.Image = brinoria.images.Properties.Resources.message_question_64;
            this._MenuOpcionesBoton = false;

            if (this.DesignMode == false)
            {
                this.btTicketbai.Click += new System.EventHandler(this.btTicketbai_Click);
                this.btVerifactu.Click += new System.EventHandler(this.btVerifactu_Click);
                this.btRequerido.Click += new System.EventHandler(this.btRequerido_Click);
                this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
                this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmOpcionesEmpresaFacturacion_KeyPress);
            }
        }

        private void FrmOpcionesEmpresaFacturacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, which gives the same result as the Cancelar button.
            if (e.KeyChar == 27)
            {
                this._AccionEmpresaFactuCert = AccionesEmpresaFactuCert.Cancelar;
                this.Close();
            }
        }

        # region  Botones y acciones
        private void btTicketbai_Click(object sender, EventArgs e)
        {
            // The result is stored before Close so it is already set when the caller reads it
            // after the form closes.
            this._AccionEmpresaFactuCert = AccionesEmpresaFactuCert.TicketBai;
            this.Close();
        }

        private void btVerifactu_Click(object sender, EventArgs e)
        {
            this._AccionEmpresaFactuCert = AccionesEmpresaFactuCert.Verifactu;
            this.Close();
        }

        private void btRequerido_Click(object sender, EventArgs e)
        {
            // Requerido is the result of the button labelled "NO VERI*FACTU".
            this._AccionEmpresaFactuCert = AccionesEmpresaFactuCert.Requerido;
            this.Close();
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            this._AccionEmpresaFactuCert = AccionesEmpresaFactuCert.Cancelar;
            this.Close();
        }
        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.CenterToScreen();
        }
    }
}
