/*
 * Lifts the read-only flag of the offline add-on on a deposit sales document while the transfer
 * button's click runs, then puts it back. The constructor hooks the form's transfer button and its
 * FormClosed event. The before-click handler copies the add-on flag into soloLectura and clears it
 * on the add-on. The after-click handler sets the flag again when that copy was true. Closing the
 * form calls Dispose, which removes the subscriptions.
 */
namespace gardenix.offline.Visual.Forms
{
    #region

    using System;
    using System.Windows.Forms;

    using brinoria.docsven;
    using static brinoria.docsven.Docsven;
    using brinoria.docsven.Forms;
    using brinoria.formul.Forms;
    using brinoria.interficies;
    using brinoria.objetos;

    #endregion

    /// <summary>
    ///     Extensión del formulario 'frmDocVentaDeposito' que conserva el estado de sólo lectura del documento
    ///     al pulsar el botón de traspaso
    /// </summary>
    public class ExtensionFrmDocVentaDeposito : IDisposable
    {
        /// <summary>
        /// Stays null when the constructor receives another form type, and Dispose then skips the
        /// FormClosed unsubscription.
        /// </summary>
        private readonly frmDocVentaDeposito _oFormDocVentaDeposito;
        private ewbutton ewbtTraspasar = new ewbutton();
        /// <summary>
        /// Carries the add-on flag from the before-click handler to the after-click handler; it is
        /// true only when the add-on was read-only when the click started, and it is reset to false
        /// after every click.
        /// </summary>
        private bool soloLectura;

        public ExtensionFrmDocVentaDeposito(IFormBase _toFormBase)
        {
            // Any other form type leaves the extension without subscriptions.
            if (!(_toFormBase is frmDocVentaDeposito))
            {
                return;
            }

            _oFormDocVentaDeposito = (frmDocVentaDeposito)_toFormBase;
            SubscripcionEventosInvalidate();
        }

        #region IDisposable Members

        /// <summary>
        ///     Metodo dispose
        /// </summary>
        public void Dispose()
        {
            if (ewbtTraspasar != null)
            {
                // The handlers are removed before the reference is dropped so the button no longer
                // calls into this instance, and the null makes a second Dispose skip this block.
                ewbtTraspasar.OnClickBefore -= this.EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter -= this.EwbtTraspasar_OnClickAfter;
                ewbtTraspasar = null;
            }

            if (_oFormDocVentaDeposito != null)
            {
                _oFormDocVentaDeposito.FormClosed -= this._oFormAsientos_FormClosed;
            }
        }

        #endregion

        /// <summary>
        /// Subscripcion de eventos
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            // The lookup can find no control; then only FormClosed is subscribed.
            ewbtTraspasar = (ewbutton)_oFormDocVentaDeposito._FindControl("btTraspasoVentas");
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore += this.EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter += this.EwbtTraspasar_OnClickAfter;
            }

            // Closing the form runs Dispose, so no caller has to dispose the extension.
            _oFormDocVentaDeposito.FormClosed += this._oFormAsientos_FormClosed;
        }

        private void EwbtTraspasar_OnClickAfter(object sender, EventArgs e)
        {
            // Restores the flag only when the before-click handler found it true: true, then
            // cleared for the transfer, then set true again here; a flag that was false is left as
            // the click left it.
            if (soloLectura && _oFormDocVentaDeposito._Documento is obveVanDEPOSITO)
            {
                obveVanDEPOSITO obveVanDeposito = _oFormDocVentaDeposito._Documento;
                if (obveVanDeposito._Addons.ContainsKey(OFFLINE._NombreAddOn))
                {
                    if (obveVanDeposito._Addons[OFFLINE._NombreAddOn]
                        is gardenix.offline.Negocio.Documentos.ExtensionDocDepoVenta)
                    {
                        ((gardenix.offline.Negocio.Documentos.ExtensionDocDepoVenta)obveVanDeposito._Addons[
                                OFFLINE._NombreAddOn])._bSoloLectura = true;
                    }
                }
            }

            // Reset so the next click starts from a fresh reading.
            this.soloLectura = false;
        }

        private void EwbtTraspasar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocVentaDeposito._Documento is obveVanDEPOSITO)
            {
                obveVanDEPOSITO obveVanDeposito = _oFormDocVentaDeposito._Documento;
                if (obveVanDeposito._Addons.ContainsKey(OFFLINE._NombreAddOn))
                {
                    if (obveVanDeposito._Addons[OFFLINE._NombreAddOn]
                        is gardenix.offline.Negocio.Documentos.ExtensionDocDepoVenta)
                    {
                        // The original value is recorded before it is cleared, so the after-click
                        // handler knows whether to restore it.
                        soloLectura = ((gardenix.offline.Negocio.Documentos.ExtensionDocDepoVenta)obveVanDeposito
                            ._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                        if (((gardenix.offline.Negocio.Documentos.ExtensionDocDepoVenta)obveVanDeposito._Addons[
                                OFFLINE._NombreAddOn])._bSoloLectura)
                        {
                            ((gardenix.offline.Negocio.Documentos.ExtensionDocDepoVenta)obveVanDeposito._Addons[
                                    OFFLINE._NombreAddOn])._bSoloLectura = false;
                        }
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
