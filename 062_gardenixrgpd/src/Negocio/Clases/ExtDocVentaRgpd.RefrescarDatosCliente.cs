/*
 * Shows an RGPD warning on the document form's customer field through that control's offer banner.
 * When there is no warning to show, it refreshes or clears the banner depending on whether the
 * customer changed, whether data exists and whether the document is empty.
 */
using brinoria.docsven.UserControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.rgpd.Negocio.Clases
{
    public partial class ExtDocVentaRgpd : brinoria.ewbase._ExtensionDocVentaDocumento
    {
        private void RefrescarDatosCliente(AvisoEntidad toAvisoEntidad, bool tlSinDatos, bool tlMismoCliente)
        {
            // Searches nested controls; if the field is not found, nothing happens.
            Control[] laControles = base._Documento._FormDocumento.Controls.Find("txtClienteDocVen", true);
            if (laControles.Length != 0)
            {
                txtClienteDocVen _Control = (txtClienteDocVen)laControles[0];
                // Blank text or a green colour is not shown as a banner.
                if (!string.IsNullOrWhiteSpace(toAvisoEntidad._Texto) && toAvisoEntidad._ForeColor != Color.Green)
                {
                    _Control._ColorFondoOferta = toAvisoEntidad._ForeColor;
                    _Control._TextoOferta = toAvisoEntidad._Texto.Trim().ToUpper() + " (RGPD)";
                    _Control._Oferta = true;
                    _Control._ToolTipOferta = toAvisoEntidad._ToolTipText.Trim();
                }
                else
                {
                    // For the same customer with nothing to show, the banner stays as it is.
                    if (!tlMismoCliente)
                    {
                        // With data present, _llVacio true only refreshes; otherwise the banner
                        // text is cleared first.
                        if (!tlSinDatos && (_llVacio || (!_llVacio && !base._Documento._Documento_Vacio())))
                        {
                            if (!tlSinDatos && !_llVacio && !base._Documento._Documento_Vacio())
                            {
                                _Control._TextoOferta = "";
                                _Control._ColorFondoOferta = Color.Red;
                            }
                            _Control._RefreshOferta();
                        }
                        else
                        {
                            // Without data, or with _llVacio false on an empty document, the
                            // banner is reset and turned off.
                            _Control._ColorFondoOferta = Color.Red;
                            _Control._TextoOferta = "";
                            _Control._Oferta = false;
                            _Control._ToolTipOferta = "";
                        }
                    }
                }
            }
        }
    }
}
