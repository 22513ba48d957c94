/*
 * Wizard page for the firm identifier. On Load it shows the identifier already held in the wizard
 * form's connection configuration. _Valid copies the trimmed text back into that configuration and
 * saves it at once, so passing validation also persists the value. A link passes a registration
 * address to Process.Start.
 */
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Visual.Forms;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.UserControls
{
    public partial class AsistenteConfigIdDespacho : UserControl
    {
        public string _IdDespacho
        {
            // Trimmed, so surrounding spaces never reach the configuration or the emptiness check.
            get { return txtIdentificador.Text.Trim(); }
        }

        public string _Error_Message { get; set; }
        private CfgPortalCli _oPortalCli
        {
            get
            {
                // The cast assumes the hosting form is FormAsistentePortal.
                return ((FormAsistentePortal)this.FindForm())._PortalCli;
            }
        }

        public AsistenteConfigIdDespacho()
        {
            InitializeComponent();
        }

        private void AsistenteConfigIdDespacho_Load(object sender, EventArgs e)
        {
            txtIdentificador.Text = _oPortalCli._CfgConnect._IdDespacho;
            // A stored identifier becomes read-only; an empty or whitespace one leaves the box
            // editable.
            txtIdentificador.ReadOnly = !String.IsNullOrWhiteSpace(txtIdentificador.Text);
        }

        public bool _Valid()
        {
            if (String.IsNullOrWhiteSpace(_IdDespacho))
            {
                FUNCTIONS._MessageBox("Para poder seguir con el asistente debe indicar el identificador del despacho.", "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            _oPortalCli._CfgConnect._IdDespacho = _IdDespacho;
            // A failed save also makes _Valid return false, with _Error_Message taken from the
            // configuration.
            return this._Save();
        }

        public bool _Save()
        {
            bool Result = _oPortalCli._CfgConnect._Save();
            if (!Result)
                _Error_Message = _oPortalCli._CfgConnect._MensajeError;

            return Result;
        }

        private void linkLabelSageConecta_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.client-register.example/url-register-client"); 
        }
    }
}
