/*
 * Adds offline read-only rules to a purchase-invoice form: the constructor attaches handlers to
 * the form, its posting button and two of its option-menu items. Those handlers check the
 * read-only flag on the document's offline add-on, an ExtensionDocFactCompra stored in _Addons
 * under OFFLINE._NombreAddOn. Where the flag is set, they show a message and cancel the action.
 * The posting button's before-click handler clears the flag and its after-click handler puts it
 * back, using the soloLectura field to carry the value between the two calls. Closing the form
 * calls Dispose, which detaches the form and button handlers.
 */
using System;
using brinoria.formul;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docscompra.Forms;
using brinoria.functions;
using brinoria.perfiles.Forms;
using gardenix.offline.Negocio.Documentos;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocCompraFactura : IDisposable
    {
        /// <summary>
        /// Stays null when the constructor gets any other form type, and Dispose then returns at
        /// once.
        /// </summary>
        readonly frmDocCompraFactura _oFormDocCompraFactura;
        /// <summary>
        /// Whether the add-on flag was set when the posting button's before-click ran, so the
        /// after-click can restore it.
        /// </summary>
        bool soloLectura = false;
        /// <summary>
        /// The starting instance is replaced by whatever _FindControl returns, which may be null if
        /// the form has no such control.
        /// </summary>
        ewbutton ewbtContabilizar = new ewbutton();

        /// <summary>
        /// Does nothing for forms that are not frmDocCompraFactura, so one extension instance can
        /// be built for any IFormBase.
        /// </summary>
        public ExtensionFrmDocCompraFactura(IFormBase _toFormBase)
        {
            if (_toFormBase is frmDocCompraFactura)
            {
                _oFormDocCompraFactura = (frmDocCompraFactura)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            // Nothing was subscribed when the form did not match, so there is nothing to detach.
            if (_oFormDocCompraFactura == null) return;
            if (ewbtContabilizar != null)
            {
                ewbtContabilizar.OnClickBefore -= new EventHandler(EwbtContabilizar_OnClickBefore);
                ewbtContabilizar.OnClickAfter -= new EventHandler(EwbtContabilizar_OnClickAfter);
                ewbtContabilizar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(this.EwbtContabilizar_OnClickInvalidate);
                // Clearing the field makes a second Dispose call skip the button block.
                ewbtContabilizar = null;
            }
            _oFormDocCompraFactura._GetOpciones -= new FormBase.GetOpciones_Handler(_oFormDocCompraFactura__GetOpciones);
            _oFormDocCompraFactura.FormClosed -= new FormClosedEventHandler(_oFormDocCompraFactura_FormClosed);
        }

        /// <summary>
        /// The cast throws if the control named "btContabilizarFactura" exists but is not an
        /// ewbutton.
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            ewbtContabilizar = (ewbutton)_oFormDocCompraFactura._FindControl("btContabilizarFactura");

            // Removing the handler before adding it keeps it attached at most once, even if this
            // method runs again.
            _oFormDocCompraFactura._GetOpciones -= new FormBase.GetOpciones_Handler(_oFormDocCompraFactura__GetOpciones);
            _oFormDocCompraFactura._GetOpciones += new FormBase.GetOpciones_Handler(_oFormDocCompraFactura__GetOpciones);

            if (ewbtContabilizar != null)
            {
                ewbtContabilizar.OnClickBefore += new EventHandler(EwbtContabilizar_OnClickBefore);
                ewbtContabilizar.OnClickAfter += new EventHandler(EwbtContabilizar_OnClickAfter);
                ewbtContabilizar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(this.EwbtContabilizar_OnClickInvalidate);
                ewbtContabilizar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(this.EwbtContabilizar_OnClickInvalidate);
            }

            _oFormDocCompraFactura.FormClosed += new FormClosedEventHandler(_oFormDocCompraFactura_FormClosed);
        }

        /// <summary>
        /// Menu items are matched by their displayed text, so renaming either entry silently drops
        /// its check. Each handler is removed before it is added, so raising this event many times
        /// leaves each handler attached once.
        /// </summary>
        private void _oFormDocCompraFactura__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0) return;

            foreach (ToolStripMenuItemBase loToolStripMenuItemBase in toEnventArgOpciones.Opciones)
            {
                if (loToolStripMenuItemBase.Text == "Modificar marcas del documento")
                {
                    loToolStripMenuItemBase.OnClickInvalidate -= new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate);
                    loToolStripMenuItemBase.OnClickInvalidate += new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate);
                }

                if (loToolStripMenuItemBase.Text == "Gastos adicionales")
                {
                    loToolStripMenuItemBase.OnClickInvalidate -= new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate1);
                    loToolStripMenuItemBase.OnClickInvalidate += new ToolStripMenuItemBase.OnClickInvalidate_Handler(LoToolStripMenuItemBase_OnClickInvalidate1);
                }
            }
        }

        /// <summary>
        /// Handler for "Gastos adicionales": sets tlCancel to block the action when the add-on
        /// marks the document read-only. Documents without the add-on, or of another type, pass.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate1(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocCompraFactura._Documento is ewDocCompraFACTURA)
            {
                var documento = _oFormDocCompraFactura._Documento as ewDocCompraFACTURA;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn) && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactCompra && (documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir gastos adicionales al documento.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// Handler for "Modificar marcas del documento", with the same read-only check and cancel
        /// as the one above.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocCompraFactura._Documento is ewDocCompraFACTURA)
            {
                var documento = _oFormDocCompraFactura._Documento as ewDocCompraFACTURA;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn) && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactCompra && (documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// A non-blank _Asi means the document already has an entry, so a click would undo the
        /// posting. Only that case is blocked for read-only documents. A read-only document with a
        /// blank _Asi may still be posted.
        /// </summary>
        private void EwbtContabilizar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (_oFormDocCompraFactura._Documento is ewDocCompraFACTURA)
            {
                ewDocCompraFACTURA documento = (ewDocCompraFACTURA)_oFormDocCompraFactura._Documento;
                if (!string.IsNullOrWhiteSpace(documento._Asi) && documento._Addons.ContainsKey(OFFLINE._NombreAddOn) && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactCompra && (documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede descontabilizar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// Restores the flag only if the before-click recorded it as set. soloLectura is then
        /// reset, so a later click starts clean. Example: flag true, then before-click sets
        /// soloLectura to true and the flag to false, the posting runs, and after-click sets the
        /// flag back to true and soloLectura to false.
        /// </summary>
        private void EwbtContabilizar_OnClickAfter(object sender, EventArgs e)
        {
            if (soloLectura && _oFormDocCompraFactura._Documento is ewDocCompraFACTURA)
            {
                var documento = _oFormDocCompraFactura._Documento as ewDocCompraFACTURA;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn) && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactCompra)
                {
                    (documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura = true;
                }
            }

            soloLectura = false;
        }

        /// <summary>
        /// Records the add-on flag and clears it, so posting code that honours the flag can run. If
        /// the add-on is missing, soloLectura keeps its last value, which after-click leaves at
        /// false.
        /// </summary>
        private void EwbtContabilizar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocCompraFactura._Documento is ewDocCompraFACTURA)
            {
                var documento = _oFormDocCompraFactura._Documento as ewDocCompraFACTURA;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn) && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactCompra)
                {
                    soloLectura = (documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura;
                    if ((documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura)
                    {
                        (documento._Addons[OFFLINE._NombreAddOn] as ExtensionDocFactCompra)._bSoloLectura = false;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the handlers when the form closes, so the form and button stop referring to
        /// this instance.
        /// </summary>
        private void _oFormDocCompraFactura_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
