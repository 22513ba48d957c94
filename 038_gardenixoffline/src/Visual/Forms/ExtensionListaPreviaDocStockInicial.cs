/*
 * Temporarily lifts the offline add-on's read-only flag on a stock-initial document while it is
 * being deleted, then puts the flag back. On construction it finds the form's "btBorrar" button
 * and hooks its before and after click events, and it hooks the form's options event so any
 * "Eliminar" menu item gets the same pair of handlers. Each before handler stores the current flag
 * in soloLectura and clears it on the document. The matching after handler sets the flag back to
 * true only if soloLectura recorded true, then resets soloLectura, so the two handlers must run in
 * that order for each click. Closing the form calls Dispose, which removes every subscription.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using velnetor;
using velnetor.Forms;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Clase para poder meterle comportamiento o variar funciones a los métodos del frmStockIni
    /// </summary>
    public class ExtensionListaPreviaDocStockInicial : IDisposable
    {
        private bool soloLectura;
        private readonly frmStockIni _oFormStockIni;
        /// <summary>
        /// The instance created here is replaced in SubscripcionEventosInvalidate, before any
        /// handler is attached.
        /// </summary>
        private ewbutton ewbtBorrar = new ewbutton();

        public ExtensionListaPreviaDocStockInicial(IFormBase _toFormBase)
        {
            // A form of any other type makes this cast throw InvalidCastException, so this class
            // only works with frmStockIni.
            _oFormStockIni = (frmStockIni)_toFormBase;
            SubscripcionEventosInvalidate();
        }

        public void Dispose()
        {
            if (ewbtBorrar != null)
            {
                ewbtBorrar.OnClickBefore -= EwbtBorrar_OnClickBefore;
                ewbtBorrar.OnClickAfter -= EwbtBorrar_OnClickAfter;
                // Setting the field to null means a second Dispose skips the button
                // unsubscription.
                ewbtBorrar = null;
            }
            _oFormStockIni._GetOpciones -= _oFormStockIni__GetOpciones;
            _oFormStockIni.FormClosed -= _oFormStockIni_FormClosed;
        }

        /// <summary>
        /// Subscribe los eventos producidos al recibir nuevo documento
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            // A control that is not an ewbutton makes the cast throw. A null result leaves the
            // field null, and the button hooks are skipped.
            ewbtBorrar = (ewbutton)(_oFormStockIni._FindControl("btBorrar"));
            if (ewbtBorrar != null)
            {
                ewbtBorrar.OnClickBefore += EwbtBorrar_OnClickBefore;
                ewbtBorrar.OnClickAfter += EwbtBorrar_OnClickAfter;
            }

            _oFormStockIni._GetOpciones += _oFormStockIni__GetOpciones;
            _oFormStockIni.FormClosed += _oFormStockIni_FormClosed;
        }

        private void _oFormStockIni__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // Returns at once for a null or empty option list, so no menu item is hooked.
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0) return;
            foreach (ToolStripMenuItemBase item in toEnventArgOpciones.Opciones)
            {
                // Menu items are matched by their visible text, so only an item labelled exactly
                // "Eliminar" gets the read-only handlers.
                if (item.Text == "Eliminar")
                {
                    // Each handler is removed before being added here, so an item passed again
                    // through this event keeps a single subscription.
                    item.OnClickBefore -= ToolStripMenuItemBase_OnClickBefore;
                    item.OnClickAfter -= ToolStripMenuItemBase_OnClickAfter;
                    item.OnClickBefore += ToolStripMenuItemBase_OnClickBefore;
                    item.OnClickAfter += ToolStripMenuItemBase_OnClickAfter;
                }
            }
        }

        private void ToolStripMenuItemBase_OnClickAfter(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase)) { return; }
            if (((ToolStripMenuItemBase)sender).Text == "Eliminar")
            {
                // The flag is restored only when the before handler saw it as true. Example: flag
                // true, so the before handler stores true and clears it; the delete runs; this
                // branch sets it back to true.
                if (soloLectura
                    && _oFormStockIni._Documento is StockINI)
                {
                    StockINI doc = _oFormStockIni._Documento;
                    if (doc._Addons.ContainsKey(OFFLINE._NombreAddOn)
                        && doc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocStockIni)
                    {
                        ((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura = true;
                    }
                }

                // The reset sits outside the document check, so the stored value never carries
                // over into the next click, even when the document is no longer a StockINI.
                soloLectura = false;

            }
        }

        private void ToolStripMenuItemBase_OnClickBefore(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase)) { return; }
            if (((ToolStripMenuItemBase)sender).Text == "Eliminar"
                && _oFormStockIni._Documento is StockINI)
            {
                StockINI doc = _oFormStockIni._Documento;
                if (doc._Addons.ContainsKey(OFFLINE._NombreAddOn)
                        && doc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocStockIni)
                {
                    // The flag is saved before it is cleared, because the after handler relies on
                    // this saved value to decide whether to restore it.
                    soloLectura = ((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura;
                    if (((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura)
                    {
                        ((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura = false;
                    }
                }

            }
        }

        private void EwbtBorrar_OnClickAfter(object sender, EventArgs e)
        {
            // Same restore logic as the menu path, driven by the value btBorrar's before handler
            // saved.
            if (soloLectura
                && _oFormStockIni._Documento is StockINI)
            {
                StockINI doc = _oFormStockIni._Documento;
                if (doc._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && doc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocStockIni)
                {
                    ((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura = true;
                }
            }

            soloLectura = false;

        }

        private void EwbtBorrar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormStockIni._Documento is StockINI)
            {
                StockINI doc = _oFormStockIni._Documento;
                if (doc._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && doc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocStockIni)
                {
                    soloLectura = ((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura;
                    if (((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura)
                    {
                        ((Negocio.Documentos.ExtensionDocStockIni)(doc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura = false;
                    }
                }
            }
        }

        /// <summary>
        /// Closing the form releases the subscriptions so the form's events no longer reach this
        /// instance.
        /// </summary>
        private void _oFormStockIni_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
