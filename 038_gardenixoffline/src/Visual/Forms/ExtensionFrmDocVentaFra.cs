/*
 * Makes the offline add-on's read-only flag apply to a sales invoice form: three menu options and
 * the posting button are blocked with a message while the document is read-only. The posting
 * button can still run its own action because its Before handler lowers the flag and its After
 * handler raises it again. The constructor wires everything only when it receives the expected
 * form type. The options handler re-attaches menu hooks each time the options list is raised. The
 * button's Before and After handlers pass state through the soloLectura field, and closing the
 * form calls Dispose to unhook the handlers.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using brinoria.functions;
using gardenix.offline.Negocio.Documentos;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Clase para añadir funcionalidad a la factura de venta
    /// </summary>
    public class ExtensionFrmDocVentaFra : IDisposable
    {
        /// <summary>
        /// Formulario para añadir funciones extra
        /// </summary>
        private readonly brinoria.docsven.Forms.frmDocVentaFra _oFormDocVentaFactura;
        /// <summary>
        /// Starts as a placeholder instance so Dispose never meets null when no form was wired;
        /// SubscripcionEventosInvalidate replaces it with the form's own button or with null.
        /// </summary>
        private brinoria.objetos.ewbutton ewbtContabilizar = new brinoria.objetos.ewbutton();
        /// <summary>
        /// Holds the add-on's read-only flag from the button's Before handler until its After
        /// handler runs, so the flag can be put back after the click.
        /// </summary>
        private bool soloLectura = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_toFormBase">Formulario de factura de venta</param>
        public ExtensionFrmDocVentaFra(brinoria.interficies.IFormBase _toFormBase)
        {
            // For any other form type, the form field stays null and no event is subscribed, so
            // the instance does nothing until it is disposed.
            if (_toFormBase is brinoria.docsven.Forms.frmDocVentaFra)
            {
                _oFormDocVentaFactura = (brinoria.docsven.Forms.frmDocVentaFra)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }
        /// <summary>
        /// Can run more than once, from FormClosed and from an outside caller. After the first call
        /// the button is null, and removing the form handlers again does nothing.
        /// </summary>
        public void Dispose()
        {
            // Removing a handler that was never added does nothing, so this also works for the
            // placeholder button.
            if (ewbtContabilizar != null)
            {
                ewbtContabilizar.OnClickBefore -= EwbtContabilizar_OnClickBefore;
                ewbtContabilizar.OnClickAfter -= EwbtContabilizar_OnClickAfter;
                ewbtContabilizar.OnClickInvalidate -= EwbtContabilizar_OnClickInvalidate;
                ewbtContabilizar = null;
            }
            if (_oFormDocVentaFactura != null)
            {
                _oFormDocVentaFactura._GetOpciones -= _oFormDocVentaFactura__GetOpciones;
                _oFormDocVentaFactura.FormClosed -= _oFormAsientos_FormClosed;
            }
        }
        #region Subscripciones
        /// <summary>
        /// Subscripciones a los eventos del formulario
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            //Subscripción a eventos del botón de contabilizar.

            ewbtContabilizar = (brinoria.objetos.ewbutton)_oFormDocVentaFactura._FindControl("btContabilizarFactura");

            // Removing before adding keeps a single handler even if this method runs twice for the
            // same form.
            _oFormDocVentaFactura._GetOpciones -= _oFormDocVentaFactura__GetOpciones;
            _oFormDocVentaFactura._GetOpciones += _oFormDocVentaFactura__GetOpciones;

            // _FindControl may return null when the form has no such button; the menu and close
            // hooks are still attached.
            if (ewbtContabilizar != null)
            {
                ewbtContabilizar.OnClickBefore += EwbtContabilizar_OnClickBefore;
                ewbtContabilizar.OnClickAfter += EwbtContabilizar_OnClickAfter;
                // Only the invalidate handler is removed before it is added; the Before and After
                // handlers are added once here.
                ewbtContabilizar.OnClickInvalidate -= EwbtContabilizar_OnClickInvalidate;
                ewbtContabilizar.OnClickInvalidate += EwbtContabilizar_OnClickInvalidate;
            }

            // Ties cleanup to the form's lifetime so the handlers on the form and the button are
            // released when it closes.
            _oFormDocVentaFactura.FormClosed += _oFormAsientos_FormClosed;

        }

        /// <summary>
        /// Runs whenever the form raises its options list. Items are matched by their exact
        /// displayed text, so a change to that text stops the hook from matching. A null or empty
        /// list does nothing.
        /// </summary>
        private void _oFormDocVentaFactura__GetOpciones(brinoria.objetos.EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones != null && toEnventArgOpciones.Opciones.Count > 0)
            {
                foreach (var loToolStripMenuItemBase in toEnventArgOpciones.Opciones)
                {
                    

                    if (loToolStripMenuItemBase.Text == "Modificar marcas del documento")
                    {
                        // The same item can come back on a later raise, so removing before adding
                        // keeps one handler per item.
                        loToolStripMenuItemBase.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate;
                        loToolStripMenuItemBase.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate;
                    }
                    if (loToolStripMenuItemBase.Text == "Mandatos")
                    {
                        loToolStripMenuItemBase.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate1;
                        loToolStripMenuItemBase.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate1;
                    }
                    if (loToolStripMenuItemBase.Text == "Comisiones")
                    {
                        loToolStripMenuItemBase.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate2;
                        loToolStripMenuItemBase.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate2;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Blocks the "Comisiones" option. The is-test fails when no document is loaded, because is
        /// returns false for null, so the action then goes ahead unchecked.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate2(brinoria.objetos.ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaFactura._Documento is (brinoria.docsven.obveVanFRA))
            {
                brinoria.docsven.obveVanFRA documento = _oFormDocVentaFactura._Documento;
                // All three conditions must hold: the add-on key exists, its value has the
                // expected type, and that value is read-only. A document without the add-on is
                // never blocked.
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactVenta
                    && ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir comisiones.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                    // Reports the cancellation back to the caller through the ref parameter after
                    // the user has seen the message.
                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// Same read-only check as the commissions hook, applied to the "Mandatos" option.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate1(brinoria.objetos.ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaFactura._Documento is (brinoria.docsven.obveVanFRA))
            {
                brinoria.docsven.obveVanFRA documento = _oFormDocVentaFactura._Documento;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactVenta
                    && ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir mandatos.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// Same read-only check, applied to the "Modificar marcas del documento" option.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate(brinoria.objetos.ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaFactura._Documento is (brinoria.docsven.obveVanFRA))
            {
                brinoria.docsven.obveVanFRA documento = _oFormDocVentaFactura._Documento;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactVenta
                    && ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// Blocks the posting button on a read-only document only when _Asi already holds a value.
        /// With an empty or blank _Asi, a read-only document passes this check.
        /// </summary>
        private void EwbtContabilizar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            if (_oFormDocVentaFactura._Documento is (brinoria.docsven.obveVanFRA))
            {
                brinoria.docsven.obveVanFRA documento = _oFormDocVentaFactura._Documento;
                // For example, a read-only document with _Asi empty is not cancelled here. Its
                // click then goes through the Before and After handlers.
                if (!string.IsNullOrWhiteSpace(documento._Asi)             
                    && documento._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactVenta
                    && ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede descontabilizar.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                    tlCancel = true;
                }
            }
        }

        /// <summary>
        /// Restores the read-only flag recorded by the Before handler. Example: the flag was true,
        /// Before stored soloLectura = true and set the flag to false; here the flag is set back to
        /// true.
        /// </summary>
        private void EwbtContabilizar_OnClickAfter(object sender, EventArgs e)
        {
            // If the document or its add-on is missing after the click, the flag is not restored,
            // but soloLectura is still cleared below.
            if (soloLectura && (_oFormDocVentaFactura._Documento is (brinoria.docsven.obveVanFRA)))
            {
                brinoria.docsven.obveVanFRA documento = _oFormDocVentaFactura._Documento;

                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactVenta)
                {
                    ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
                }
            }

            // Reset each time so a later click never inherits the value from an earlier one.
            soloLectura = false;
        }

        /// <summary>
        /// Runs before the button's action. It lowers the add-on's read-only flag so the action
        /// runs as if the document were editable, and records the previous value for the After
        /// handler.
        /// </summary>
        private void EwbtContabilizar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocVentaFactura._Documento is (brinoria.docsven.obveVanFRA))
            {
                brinoria.docsven.obveVanFRA documento = _oFormDocVentaFactura._Documento;
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn)
                    && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocFactVenta)
                {
                    // When the document or its add-on is missing, soloLectura keeps its last
                    // value, which the After handler has reset to false.
                    soloLectura = ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                    if (((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                    {
                        ((ExtensionDocFactVenta)documento._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                    }
                }
            }
        }

        /// <summary>
        /// Limpieza de recursos cuando se cierra el formulario
        /// </summary>
        private void _oFormAsientos_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks the handlers on the button and the form once the user closes the invoice
            // form.
            Dispose();
        }
        #endregion
    }
}
