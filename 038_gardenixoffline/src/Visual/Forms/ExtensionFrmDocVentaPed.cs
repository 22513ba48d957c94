/*
 * Lets actions on a read-only sales order run with the offline add-on's read-only flag lifted, and
 * blocks editing marks on such an order. The transfer button and the "Entregas a cuenta" and
 * "Facturar pedido" menu options share one pattern. Before the click, the flag is copied into
 * soloLectura and cleared on the add-on; after the click, it is set back when the copy was true.
 * Menu options are hooked, matched by their text, each time the form raises _GetOpciones. Closing
 * the form runs Dispose, which removes the subscriptions.
 */
namespace gardenix.offline.Visual.Forms
{
    #region

    using System;
    using System.Windows.Forms;

    using brinoria.docsven;
    using static brinoria.docsven.Docsven;
    using brinoria.docsven.Forms;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.objetos;

    #endregion

    /// <summary>
    ///     Extensión del formulario 'frmDocVentaPed' que conserva el estado de sólo lectura del documento en el
    ///     traspaso, las entregas a cuenta y la facturación, e impide modificar marcas si es de sólo lectura
    /// </summary>
    public class ExtensionFrmDocVentaPed : IDisposable
    {
        /// <summary>
        /// Null when the constructor leaves early, in which case Dispose skips the form-level
        /// unsubscriptions.
        /// </summary>
        private readonly frmDocVentaPed _oFormDocVentaPedido;
        private ewbutton ewbtTraspasar = new ewbutton();
        /// <summary>
        /// Shared by the transfer button and both menu options. A before-click handler sets it, and
        /// the matching after-click handler reads it and resets it to false, so each pair must run
        /// in that order for one click at a time.
        /// </summary>
        private bool soloLectura;

        public ExtensionFrmDocVentaPed(IFormBase _toFormBase)
        {
            // Forms of any other type leave the extension without subscriptions.
            if (!(_toFormBase is frmDocVentaPed || _toFormBase is frmListasPrevias))
            {
                return;
            }

            _oFormDocVentaPedido = (frmDocVentaPed)_toFormBase;
            SubscripcionEventosInvalidate();
        }

        #region IDisposable Members

        /// <summary>
        ///     Metodo dispose
        /// </summary>
        public void Dispose()
        {
            // The transfer button may be missing. The options and FormClosed subscriptions are
            // removed whenever the form was set.
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore -= this.EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter -= this.EwbtTraspasar_OnClickAfter;
                ewbtTraspasar = null;
            }

            if (_oFormDocVentaPedido != null)
            {
                _oFormDocVentaPedido._GetOpciones -= this._oFormDocVentaPedido__GetOpciones;
                _oFormDocVentaPedido.FormClosed -= this._oFormAsientos_FormClosed;
            }
        }

        #endregion

        /// <summary>
        /// Subscripcion de eventos
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            ewbtTraspasar = (ewbutton)_oFormDocVentaPedido._FindControl("btTraspasoVentas");
            // Hooked before the button's null check, so menu options are watched even when the
            // form has no transfer button.
            _oFormDocVentaPedido._GetOpciones += this._oFormDocVentaPedido__GetOpciones;
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore += this.EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter += this.EwbtTraspasar_OnClickAfter;
            }

            _oFormDocVentaPedido.FormClosed += this._oFormAsientos_FormClosed;
        }

        private void _oFormDocVentaPedido__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // A null or empty option list has nothing to hook.
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
            {
                return;
            }

            foreach (ToolStripMenuItemBase item in toEnventArgOpciones.Opciones)
            {
                // Items are matched by visible text. "Facturar pedido" is matched by substring
                // here, but the click handlers act only on the exact text, so an item whose text
                // merely contains it is hooked and left unchanged.
                if (item.Text == "Entregas a cuenta" || item.Text.Contains("Facturar pedido"))
                {
                    // Removing before adding keeps a single handler per item when the options are
                    // raised again for the same items, so one click does not clear or restore the
                    // flag twice.
                    item.OnClickBefore -= this.ToolStripMenuItemBase_OnClickBefore;
                    item.OnClickBefore += this.ToolStripMenuItemBase_OnClickBefore;
                    item.OnClickAfter -= this.ToolStripMenuItemBase_OnClickAfter;
                    item.OnClickAfter += this.ToolStripMenuItemBase_OnClickAfter;
                }

                if (item.Text == "Modificar marcas del documento")
                {
                    // Same remove-then-add step, so the check and its message run once per click.
                    item.OnClickInvalidate -= this.LoToolStripMenuItemBase_OnClickInvalidate;
                    item.OnClickInvalidate += this.LoToolStripMenuItemBase_OnClickInvalidate;
                }
            }
        }

        /// <summary>
        /// Only an order whose offline add-on is read-only is blocked: the user gets a message and
        /// tlCancel is set to true. Any other document or add-on state leaves tlCancel as received.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaPedido._Documento is obveVanPED)
            {
                obveVanPED obveVanPedido = _oFormDocVentaPedido._Documento;
                if (obveVanPedido._Addons.ContainsKey(OFFLINE._NombreAddOn))
                {
                    if (obveVanPedido._Addons[OFFLINE._NombreAddOn]
                        is gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)
                    {
                        if (((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                            OFFLINE._NombreAddOn])._bSoloLectura)
                        {
                            FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas.");
                            tlCancel = true;
                        }
                    }
                }
            }
        }

        private void ToolStripMenuItemBase_OnClickAfter(object sender, EventArgs e)
        {
            // Only menu items carry the text used to pick the action.
            if (!(sender is ToolStripMenuItemBase))
            {
                return;
            }

            string sDescripcionMenuItemBase = ((ToolStripMenuItemBase)sender).Text;
            // Example: on a read-only order, "Facturar pedido" is clicked. The before handler sets
            // soloLectura to true and the add-on flag to false, and the invoicing runs. Here the
            // flag returns to true and soloLectura to false.
            if (sDescripcionMenuItemBase == "Entregas a cuenta" || sDescripcionMenuItemBase == "Facturar pedido")
            {
                if (soloLectura && _oFormDocVentaPedido._Documento is obveVanPED)
                {
                    obveVanPED obveVanPedido = _oFormDocVentaPedido._Documento;
                    if (obveVanPedido._Addons.ContainsKey(OFFLINE._NombreAddOn))
                    {
                        if (obveVanPedido._Addons[OFFLINE._NombreAddOn]
                            is gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)
                        {
                            ((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                                    OFFLINE._NombreAddOn])._bSoloLectura = true;
                        }
                    }
                }

                // Reset only for the two handled options, so clicks on other items never touch the
                // field.
                this.soloLectura = false;
            }
        }

        private void ToolStripMenuItemBase_OnClickBefore(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase))
            {
                return;
            }

            string sDescripcionMenuItemBase = ((ToolStripMenuItemBase)sender).Text;
            if (sDescripcionMenuItemBase == "Entregas a cuenta" || sDescripcionMenuItemBase == "Facturar pedido")
            {
                if (_oFormDocVentaPedido._Documento is obveVanPED)
                {
                    obveVanPED obveVanPedido = _oFormDocVentaPedido._Documento;
                    if (obveVanPedido._Addons.ContainsKey(OFFLINE._NombreAddOn))
                    {
                        if (obveVanPedido._Addons[OFFLINE._NombreAddOn]
                            is gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)
                        {
                            // The original value is captured before it is cleared, for the
                            // after-click handler.
                            soloLectura = ((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido
                                    ._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                            if (((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                                OFFLINE._NombreAddOn])._bSoloLectura)
                            {
                                ((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                                        OFFLINE._NombreAddOn])._bSoloLectura = false;
                            }
                        }
                    }
                }
            }
        }

        private void EwbtTraspasar_OnClickAfter(object sender, EventArgs e)
        {
            // Same restore as for the menu options, driven by the transfer button.
            if (soloLectura && _oFormDocVentaPedido._Documento is obveVanPED)
            {
                obveVanPED obveVanPedido = _oFormDocVentaPedido._Documento;
                if (obveVanPedido._Addons.ContainsKey(OFFLINE._NombreAddOn))
                {
                    if (obveVanPedido._Addons[OFFLINE._NombreAddOn]
                        is gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)
                    {
                        ((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                                OFFLINE._NombreAddOn])._bSoloLectura = true;
                    }
                }
            }

            // Reset so the next click starts from a fresh reading.
            this.soloLectura = false;
        }

        private void EwbtTraspasar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocVentaPedido._Documento is obveVanPED)
            {
                obveVanPED obveVanPedido = _oFormDocVentaPedido._Documento;
                if (obveVanPedido._Addons.ContainsKey(OFFLINE._NombreAddOn))
                {
                    if (obveVanPedido._Addons[OFFLINE._NombreAddOn]
                        is gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)
                    {
                        // The original value is captured before it is cleared, so the after-click
                        // handler knows whether to restore it.
                        soloLectura = ((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                            OFFLINE._NombreAddOn])._bSoloLectura;
                        if (((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                            OFFLINE._NombreAddOn])._bSoloLectura)
                        {
                            ((gardenix.offline.Negocio.Documentos.ExtensionDocPedVenta)obveVanPedido._Addons[
                                    OFFLINE._NombreAddOn])._bSoloLectura = false;
                        }
                    }
                }
            }
        }

        private void _oFormAsientos_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form disposes the extension, so it stops reacting to button and menu
            // events.
            Dispose();
        }
    }
}
