/*
 * Shows a supplier's RGPD notice on the supplier box of a purchase document form. The load,
 * supplier-change, abandon and delete hooks all call AvisoEntidadDocumento. That method builds a
 * notice from the supplier's "RGPD" addon, or with no data when clearing, and passes it to
 * RefrescarDatosProveedor, which styles the "txtProveedorDocCompra" control. A stored supplier
 * code tells the refresh whether the supplier changed, so an existing display is reset only on a
 * change.
 */
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.tools;
using System;
using System.Drawing;

namespace gardenix.rgpd.Negocio.Clases
{
    public class ExtDocCompraRgpd : _ExtensionDocCompraDocumento
    {
        /// <summary>
        /// Code of the last supplier whose notice was processed; it is compared with the current
        /// supplier, and emptied when the notice is cleared.
        /// </summary>
        private string _cProveedorDocumento = string.Empty;
        /// <summary>
        /// Set to true when no supplier code was stored before the current notice call.
        /// </summary>
        private Boolean _llVacio = true;

        public override Boolean _Load(String tcEmpresa, String tcNumero, String tcProveedor = "")
        {
            var llOk = base._Load(tcEmpresa, tcNumero, tcProveedor);

            // The notice needs a successful base load, an open form, and both a supplier code and
            // a supplier object in the header.
            if (llOk && base._Documento._FormDocumento != null
                && !String.IsNullOrWhiteSpace(base._Documento._Cabecera._Proveedor)
                && base._Documento._Cabecera._oProveedor != null)
                AvisoEntidadDocumento();

            return llOk;
        }

        public override Boolean _CodigoCambiado(CampsDocCompraCab teCampo, ewCampo teValor)
        {
            // Acts only after the supplier field has actually changed; returning true never blocks
            // the edit.
            if (this._eBeforeAfter == TipoExecute.After
                && teCampo == CampsDocCompraCab.Proveedor
                && teValor._Changed())
                AvisoEntidadDocumento();

            return true;
        }

        public override Boolean _Abandonar_Documento(Boolean tbNoValidarDocumento = false, Boolean tlSalirDocumento = false)
        {
            var llOk = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            // Clears the notice after abandoning, or before abandoning an editable document that
            // is empty.
            if (llOk && ((this._eBeforeAfter == TipoExecute.Before && !base._Documento._Solo_Lectura && base._Documento._Documento_Vacio())
                || this._eBeforeAfter == TipoExecute.After))
                AvisoEntidadDocumento(true);

            return llOk;
        }

        public override Boolean _Delete()
        {
            // Once a numbered document is deleted, the notice is cleared before the base delete
            // runs.
            if (this._eBeforeAfter == TipoExecute.After
                && !string.IsNullOrWhiteSpace(base._Documento._Numero))
                AvisoEntidadDocumento(true);

            return base._Delete();
        }

        private void AvisoEntidadDocumento(Boolean tlSinDatos = false)
        {
            // A loaded supplier without an "RGPD" addon gets no notice and leaves the box
            // untouched; a null supplier object still continues.
            if (base._Documento._Cabecera._oProveedor != null
                && (base._Documento._Cabecera._oProveedor._Addons == null
                || !base._Documento._Cabecera._oProveedor._Addons.ContainsKey("RGPD")))
                return;

            // Without a linked form there is no control to update.
            if (base._Documento._LinkForm && base._Documento._FormDocumento != null)
            {
                AvisoEntidad toAvisoEntidad = new AvisoEntidad();
                Boolean tlMismoProveedor = false;

                if (!tlSinDatos
                    && !String.IsNullOrWhiteSpace(base._Documento._Cabecera._Proveedor)
                    && base._Documento._Cabecera._oProveedor != null)
                {
                    // The comparison must run before the stored code is overwritten: stored "P1"
                    // and current "P1" give tlMismoProveedor true.
                    _llVacio = string.IsNullOrEmpty(_cProveedorDocumento);
                    tlMismoProveedor = this._cProveedorDocumento == base._Documento._Cabecera._oProveedor._Codigo;
                    this._cProveedorDocumento = base._Documento._Cabecera._oProveedor._Codigo;

                    // The addon is loaded only when both its instance and entity codes are blank.
                    if (!String.IsNullOrWhiteSpace(base._Documento._Cabecera._oProveedor._Codigo)
                        && String.IsNullOrWhiteSpace(base._Documento._Cabecera._oProveedor._Addons["RGPD"]._CodigoInstancia)
                        && String.IsNullOrWhiteSpace(base._Documento._Cabecera._oProveedor._Addons["RGPD"]._CodigoEntidad))
                        base._Documento._Cabecera._oProveedor._Addons["RGPD"]._Load();

                    toAvisoEntidad = base._Documento._Cabecera._oProveedor._Addons["RGPD"]._ValorAvisoEntidad();
                }
                else if (tlSinDatos)
                {
                    // The notice stays a new AvisoEntidad and tlMismoProveedor stays false, so the
                    // refresh may reset the box.
                    this._cProveedorDocumento = string.Empty;
                }

                RefrescarDatosProveedor(toAvisoEntidad, tlMismoProveedor);
            }
        }

        private void RefrescarDatosProveedor(AvisoEntidad toAvisoEntidad, Boolean tlMismoProveedor)
        {
            // The search is recursive, so the control is found in nested containers; only the
            // first match is used.
            System.Windows.Forms.Control[] toControls = base._Documento._FormDocumento.Controls.Find("txtProveedorDocCompra", true);

            if (toControls.Length > 0)
            {                
                var loControl = new System.Windows.Forms.Control();
                loControl = toControls[0];

                // A notice with text and a colour other than green is shown in upper case with "
                // (RGPD)". Otherwise the box is reset to red with no text, but only when the
                // supplier changed.
                if (!String.IsNullOrWhiteSpace(toAvisoEntidad._Texto) && toAvisoEntidad._ForeColor != Color.Green)
                {
                    ((txtProveedorDocCompra)loControl)._ColorFondoOferta = toAvisoEntidad._ForeColor;
                    ((txtProveedorDocCompra)loControl)._TextoOferta = toAvisoEntidad._Texto.Trim().ToUpper() + " (RGPD)";
                    ((txtProveedorDocCompra)loControl)._Oferta = true;
                    ((txtProveedorDocCompra)loControl)._ToolTipOferta = toAvisoEntidad._ToolTipText.Trim();
                }
                else if (!tlMismoProveedor)
                {
                    ((txtProveedorDocCompra)loControl)._ColorFondoOferta = Color.Red;
                    ((txtProveedorDocCompra)loControl)._TextoOferta = "";
                    ((txtProveedorDocCompra)loControl)._Oferta = false;
                    ((txtProveedorDocCompra)loControl)._ToolTipOferta = "";
                }
            }
        }
    }
}
