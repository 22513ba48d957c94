/*
 * Shows or hides the Baja-submission status button and image on this configuration control, opens
 * the list of those submissions when the button is clicked, and releases event subscriptions and
 * components on disposal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using gardenix.factucert.Negocio.Clases;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.objetos;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
        private void EstadoEnviosBaja()
        {
            System.Drawing.Image bitmap = null;
            string tooltiptext = string.Empty;
            // The button appears only when activation, the VeriFactu system and _Baja all hold,
            // and _ExistenEnviosBaja returns true. Short-circuiting means that call, which fills
            // bitmap and tooltiptext by ref, runs only after the other checks pass.
            if (_FactuCerConfig._Activar && _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu
                && _FactuCerConfig._Baja && _enviosBaja._ExistenEnviosBaja(((Empresa)_FactuCerConfig._Mante)._Codigo, ref bitmap, ref tooltiptext))
            {
                btEstadoEnvioBaja.Visible = true;
                _toolTipEstadoEnvioBaja.IsBalloon = false;
                // With no bitmap, the button stays visible but the image is hidden and its tooltip
                // cleared.
                if (bitmap != null)
                {
                    _toolTipEstadoEnvioBaja.SetToolTip(ewImagenEstadoEnvioBaja, tooltiptext);
                    ewImagenEstadoEnvioBaja.Visible = true;
                    ewImagenEstadoEnvioBaja.Image = bitmap;
                }
                else
                {
                    _toolTipEstadoEnvioBaja.SetToolTip(ewImagenEstadoEnvioBaja, string.Empty);
                    ewImagenEstadoEnvioBaja.Visible = false;
                }
            }
            else
            {
                btEstadoEnvioBaja.Visible = false;
                ewImagenEstadoEnvioBaja.Visible = false;
            }
        }

        private void BtEstadoEnvioBaja__Click(object sender, EventArgs e)
        {
            // The company code comes from casting _Mante to Empresa, as in EstadoEnviosBaja.
            _enviosBaja._MostrarEnviosBaja(((Empresa)_FactuCerConfig._Mante)._Codigo);
        }

        #region Metodos Form
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing runs only when disposing is true, before components and the base
                // control are disposed.
                CancelarSuscripcionEventos();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
