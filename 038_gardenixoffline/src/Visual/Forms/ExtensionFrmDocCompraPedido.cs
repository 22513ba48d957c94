/*
 * Attaches extra behaviour to a purchase order form. If the document's offline add-on marks it
 * read-only, the "Modificar marcas del documento" menu option is cancelled with a message. The
 * transfer button can still run: the click-before handler saves the add-on's read-only flag and
 * clears it, and the click-after handler puts it back. Event subscriptions are made in the
 * constructor and removed in Dispose, which runs when the form closes.
 */
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docscompra.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Clase de extensión del frmDocCompraPedido
    /// </summary>
    public class ExtensionFrmDocCompraPedido : IDisposable
    {
        #region Private Attributes

        /// <summary>
        /// Holds the add-on's read-only flag between the transfer button's before and after click
        /// handlers, so the flag can be restored once the transfer ends.
        /// </summary>
        bool soloLectura = false;

        /// <summary>
        /// Stays null when the constructor receives any form other than frmDocCompraPedido; in that
        /// case no handler is attached.
        /// </summary>
        private readonly frmDocCompraPedido _oFormDocCompraPedido;

        #endregion

        #region Public Attributes

        /// <summary>
        /// Replaced in SubscripcionEventosInvalidate by the form's "btTraspasoCompras" control, and
        /// set to null by Dispose.
        /// </summary>
        private ewbutton ewbtTraspasar = new ewbutton();

        #endregion

        #region Constructors

        /// <summary>
        /// Only a frmDocCompraPedido is wired up; any other IFormBase gives an instance that does
        /// nothing.
        /// </summary>
        public ExtensionFrmDocCompraPedido(IFormBase _toFormBase)
        {
            if (_toFormBase is frmDocCompraPedido)
            {
                this._oFormDocCompraPedido = (frmDocCompraPedido)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Runs through the FormClosed handler. The null checks let it run on an instance that
        /// never got a form, and let it run a second time.
        /// </summary>
        public void Dispose()
        {
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore -= EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter -= EwbtTraspasar_OnClickAfter;
                ewbtTraspasar = null;
            }

            if (this._oFormDocCompraPedido != null)
                this._oFormDocCompraPedido.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(this._oFormAsientos_FormClosed);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Must run after _oFormDocCompraPedido is assigned, because every subscription here goes
        /// through it.
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            ewbtTraspasar = (ewbutton)this._oFormDocCompraPedido._FindControl("btTraspasoCompras");

            // Removing before adding keeps the handler from being attached twice if this method
            // runs again.
            this._oFormDocCompraPedido._GetOpciones -= this._oFormDocCompraPedido__GetOpciones;
            this._oFormDocCompraPedido._GetOpciones += this._oFormDocCompraPedido__GetOpciones;

            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore += EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter += EwbtTraspasar_OnClickAfter;
            }

            // Closing the form calls Dispose, so the button handlers are not left attached to a
            // closed form.
            this._oFormDocCompraPedido.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._oFormAsientos_FormClosed);
        }

        /// <summary>
        /// Matches menu options by their visible text. Removing then adding the handler leaves one
        /// subscription even when the options are raised several times.
        /// </summary>
        private void _oFormDocCompraPedido__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones != null && toEnventArgOpciones.Opciones.Count > 0)
            {
                foreach (ToolStripMenuItemBase loToolStripMenuItemBase in toEnventArgOpciones.Opciones)
                {
                    switch (loToolStripMenuItemBase.Text)
                    {
                        case "Modificar marcas del documento":
                            loToolStripMenuItemBase.OnClickInvalidate -= new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate);
                            loToolStripMenuItemBase.OnClickInvalidate += new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the document type first, then whether the offline add-on is present and of the
        /// expected type, and only then reads its read-only flag. Any failed check lets the click
        /// go ahead.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocCompraPedido._Documento is ewDocCompraPEDIDO)
            {
                ewDocCompraPEDIDO loEwDocCompraPEDIDO = _oFormDocCompraPedido._Documento;

                if (loEwDocCompraPEDIDO._Addons.ContainsKey(OFFLINE._NombreAddOn) && loEwDocCompraPEDIDO._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocPedCompra)
                {
                    if (((Negocio.Documentos.ExtensionDocPedCompra)loEwDocCompraPEDIDO._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas.", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        // Setting the ref flag tells the menu item to stop its own click action.
                        tlCancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Restores read-only only if OnClickBefore recorded it as true. Example: flag true before
        /// the click, false during the transfer, true again afterwards.
        /// </summary>
        private void EwbtTraspasar_OnClickAfter(object sender, EventArgs e)
        {
            if (soloLectura && this._oFormDocCompraPedido._Documento is ewDocCompraPEDIDO)
            {
                ewDocCompraPEDIDO loDocumento = this._oFormDocCompraPedido._Documento;

                if (loDocumento._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDocumento._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocPedCompra)
                    ((Negocio.Documentos.ExtensionDocPedCompra)loDocumento._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
            }

            // Reset on every call, so a later click does not see a stale value.
            soloLectura = false;
        }

        /// <summary>
        /// Must run before OnClickAfter, which depends on the value saved here.
        /// </summary>
        private void EwbtTraspasar_OnClickBefore(object sender, EventArgs e)
        {
            if (this._oFormDocCompraPedido._Documento is ewDocCompraPEDIDO)
            {
                ewDocCompraPEDIDO loDocumento = this._oFormDocCompraPedido._Documento;

                if (loDocumento._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDocumento._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocPedCompra)
                {
                    // Saves the current flag before clearing it, so the transfer runs on an
                    // editable document.
                    soloLectura = ((Negocio.Documentos.ExtensionDocPedCompra)loDocumento._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                    if (((Negocio.Documentos.ExtensionDocPedCompra)loDocumento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                        ((Negocio.Documentos.ExtensionDocPedCompra)loDocumento._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                }
            }
        }

        /// <summary>
        /// The only place where Dispose is called automatically.
        /// </summary>
        private void _oFormAsientos_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
        }

        #endregion
    }
}
