/*
 * Hooks the "btTraspasoCompras" button of a purchase deposit form so that a transfer can run on a
 * document whose offline add-on is read-only. Just before the click, the add-on's _bSoloLectura
 * value is saved in soloLectura and then cleared. Just after the click, the flag is set back to
 * true if it had been true, and soloLectura is reset. The two handlers must run as a pair on the
 * same document for the flag to be restored. Closing the form calls Dispose, which unhooks
 * everything.
 */
using gardenix.offline.Negocio.Documentos;
using brinoria.botones.UserControls;
using brinoria.docscompra.Forms;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocCompraDeposito : IDisposable
    {
        /// <summary>
        /// Carries the add-on's read-only flag from OnClickBefore to OnClickAfter and is false
        /// between clicks. For example, with the flag true, Before stores true and clears the flag,
        /// and After sets the flag back to true and this field back to false.
        /// </summary>
        private bool soloLectura = false;
        private readonly frmDocCompraDeposito _oFormDocCompraDeposito;
        private ewbutton ewbtTraspasar = new ewbutton();

        public ExtensionFrmDocCompraDeposito(IFormBase _toFormBase)
        {
            var lFormDocCompraDeposito = _toFormBase as frmDocCompraDeposito;
            if (lFormDocCompraDeposito != null)
            {
                _oFormDocCompraDeposito = lFormDocCompraDeposito;

                SubscripcionEventosInvalidate();
            }

        }

        public void Dispose()
        {
            if (_oFormDocCompraDeposito == null) return;
            // A form without the "btTraspasoCompras" button has no click handlers to remove.
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore -= EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter -= EwbtTraspasar_OnClickAfter;
                // Nulling the field makes a second Dispose skip this block.
                ewbtTraspasar = null;
            }
            _oFormDocCompraDeposito.FormClosed -= _oFormAsientos_FormClosed;
        }

        private void SubscripcionEventosInvalidate()
        {
            // When no such control is found the field becomes null, and only FormClosed gets
            // hooked.
            ewbtTraspasar = (ewbutton)_oFormDocCompraDeposito._FindControl("btTraspasoCompras");
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore += EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter += EwbtTraspasar_OnClickAfter;
            }

            _oFormDocCompraDeposito.FormClosed += _oFormAsientos_FormClosed;
        }

        private void EwbtTraspasar_OnClickAfter(object sender, EventArgs e)
        {
            // soloLectura is true only when Before cleared the flag, so an editable document is
            // never turned read-only here.
            if (soloLectura && _oFormDocCompraDeposito._Documento is brinoria.docscompra.ewDocCompraDEPOSITO)
            {
                var lDocRecepcionCompra = _oFormDocCompraDeposito._Documento as brinoria.docscompra.ewDocCompraDEPOSITO;
                if (lDocRecepcionCompra._Addons.ContainsKey(OFFLINE._NombreAddOn) && lDocRecepcionCompra._Addons[OFFLINE._NombreAddOn] is ExtensionDocDepoCompra)
                {
                    // Marcar la extensión a SÓLO LECTURA
                    ((ExtensionDocDepoCompra)lDocRecepcionCompra._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
                }
            }
            // Reset on every After, whether or not the flag was restored, so the next click starts
            // from false.
            soloLectura = false;
        }

        private void EwbtTraspasar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocCompraDeposito._Documento is brinoria.docscompra.ewDocCompraDEPOSITO)
            {
                var lDocRecepcionCompra = _oFormDocCompraDeposito._Documento as brinoria.docscompra.ewDocCompraDEPOSITO;
                if (lDocRecepcionCompra._Addons.ContainsKey(OFFLINE._NombreAddOn) && lDocRecepcionCompra._Addons[OFFLINE._NombreAddOn] is ExtensionDocDepoCompra)
                {
                    // Saved before clearing so After knows whether to restore. When the add-on is
                    // missing, soloLectura keeps its previous value, which After has left false.
                    soloLectura = ((ExtensionDocDepoCompra)lDocRecepcionCompra._Addons[OFFLINE._NombreAddOn])._bSoloLectura;

                    // Marcar la extensión a EDITAR temporalmente
                    if (((ExtensionDocDepoCompra)lDocRecepcionCompra._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                    {
                        ((ExtensionDocDepoCompra)lDocRecepcionCompra._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                    }
                }
            }
        }

        private void _oFormAsientos_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
