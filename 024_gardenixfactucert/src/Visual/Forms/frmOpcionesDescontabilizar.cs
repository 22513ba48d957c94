/*
 * Dialog that asks which descontabilizar action to take and exposes the choice through
 * _AccionDescontabilizar. Each of the four buttons and the Escape key stores one
 * AccionesDescontabilizar value and then closes the form, so the caller reads the property once
 * the form has closed. Cancelar and Escape both store NoDeclarada.
 */
using System;
using System.Windows.Forms;

using brinoria;
using brinoria.db;

using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Enums;
using brinoria.docsven;
using gardenix.factucert.Negocio.Documentos;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmOpcionesDescontabilizar : brinoria.formul.FormBase
    {
        public frmOpcionesDescontabilizar()
        {
            InitializeComponent();
            IconMensaje.Image = brinoria.images.Properties.Resources.message_warning_64;
            _MenuOpcionesBoton = false;
            
            // Handlers and the configuration-dependent label text are set only at run time, so the
            // designer never reads the FACTUCERT configuration.
            if (!DesignMode)
            {
                // When the certified invoicing system is Requerido, the Anular description is
                // replaced with a text advising a rectifying invoice instead if the invoice was
                // already sent to the client.
                if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
                    ewlabel7.Text = "Anular: se elimina el asiento y se anula la factura creando un registro en Ventas/Factura anulada. Si se ha enviado la factura al cliente, no la anule y realice una factura rectificativa.";

                btAnular.Click += btAnular_Click;
                btAnularBorrador.Click += btAnulBorrador_Click;
                btAbonoRectif.Click += btAbonoRectif_Click;
                btCancelar.Click += btCancelar_Click;
                KeyPress += frmOpcionesDescontabilizar_KeyPress;
            }                                                
        }

        /// <summary>
        /// Keeps its default until a button or Escape sets it, so closing the form any other way
        /// leaves it unset.
        /// </summary>
        public AccionesDescontabilizar _AccionDescontabilizar { get; set; }

        void frmOpcionesDescontabilizar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                _AccionDescontabilizar = AccionesDescontabilizar.NoDeclarada;
                Close();
            }
        }

        private void btAnular_Click(object sender, EventArgs e)
        {
            this._AccionDescontabilizar = AccionesDescontabilizar.AnularSinGenerarBorrador;
            this.Close();
        }

        private void btAnulBorrador_Click(object sender, EventArgs e)
        {
            this._AccionDescontabilizar = AccionesDescontabilizar.AnularGenerandoBorrador;
            this.Close();
        }

        private void btAbonoRectif_Click(object sender, EventArgs e)
        {
            this._AccionDescontabilizar = AccionesDescontabilizar.AbonoRectificativa;
            this.Close();
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            this._AccionDescontabilizar = AccionesDescontabilizar.NoDeclarada;
            this.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Centering runs after the base OnShown, once the form is displayed at its final size.
            this.CenterToScreen();
        }
    }
}
