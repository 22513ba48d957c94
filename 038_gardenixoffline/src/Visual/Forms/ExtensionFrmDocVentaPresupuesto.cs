/*
 * Keeps a sales quote form usable while its offline add-on marks the document read-only. At
 * construction it looks up the transfer button by name and hooks its click events, and it hooks
 * the form's options-menu event, which attaches handlers to the deposit and invoicing items and to
 * the marks item. The Before handlers save the add-on's read-only flag in a shared field and clear
 * it so the action can run; the After handlers put the flag back. The marks item is cancelled
 * instead while the flag is set. Closing the form calls Dispose, which removes the handlers.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docsven.Forms;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.interficies;
using static brinoria.docsven.Docsven;
using Ew = brinoria.interficies;
using brinoria.docventatpv;
using gardenix.offline.Negocio.Documentos;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocVentaPresupuesto : IDisposable
    {
        /// <summary>
        /// Holds the read-only flag that a Before handler saved, until the matching After handler
        /// restores it and resets this field to false; the transfer button and both menu items
        /// share it.
        /// </summary>
        bool soloLectura = false;
        readonly frmDocVentaPresupuesto _oFormDocVentaPresupuesto;
        /// <summary>
        /// This initial instance is replaced by the form's control lookup, which may return null.
        /// </summary>
        ewbutton ewbtTraspasar = new ewbutton();

        /// <summary>
        /// Only a frmDocVentaPresupuesto gets wired; any other form leaves the form field null, so
        /// Dispose then returns at once.
        /// </summary>
        public ExtensionFrmDocVentaPresupuesto(IFormBase _toFormBase)
        {
            if (_toFormBase is frmDocVentaPresupuesto)
            {
                _oFormDocVentaPresupuesto = (frmDocVentaPresupuesto)_toFormBase;

                SubscripcionEventosInvalidate();

            }
        }

        public void Dispose()
        {
            if (_oFormDocVentaPresupuesto == null) return;
            // These removals run only when the button field is non-null, since the control may
            // not have been found on the form.
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore -= EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter -= EwbtTraspasar_OnClickAfter;
            }

            if (ewbtTraspasar != null)
                ewbtTraspasar = null;
            // Removing the form handlers stops the closed form from calling back into this object.
            _oFormDocVentaPresupuesto._GetOpciones -= _oFormDocVentaPresupuesto__GetOpciones;
            _oFormDocVentaPresupuesto.FormClosed -= _oFormDocVentaPresupuesto_FormClosed;
        }
        void SubscripcionEventosInvalidate()
        {
            // Casting a null lookup result gives null, so a form without this button skips the
            // button hooks below.
            ewbtTraspasar = (ewbutton)_oFormDocVentaPresupuesto._FindControl("btTraspasoVentas");

            _oFormDocVentaPresupuesto._GetOpciones += _oFormDocVentaPresupuesto__GetOpciones;

            if ( ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickBefore += EwbtTraspasar_OnClickBefore;
                ewbtTraspasar.OnClickAfter += EwbtTraspasar_OnClickAfter;

            }

            // Hooking FormClosed to Dispose releases all handlers when the form closes, even if
            // the owner never disposes this object.
            _oFormDocVentaPresupuesto.FormClosed += _oFormDocVentaPresupuesto_FormClosed;



        }


        /// <summary>
        /// Called each time the options menu is built. Each handler is removed before it is added,
        /// so an item passed in again keeps a single handler.
        /// </summary>
        void _oFormDocVentaPresupuesto__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones == null) return;
            if (toEnventArgOpciones.Opciones.Count == 0) return;

            foreach (ToolStripMenuItemBase loitem in toEnventArgOpciones.Opciones)
            {
                // Here "Facturar presupuesto" is matched with Contains, but the click handlers act
                // only when the text is exactly "Facturar presupuesto", so an item such as
                // "Facturar presupuesto parcial" receives handlers that leave the flag unchanged.
                if (loitem.Text == "Entregas a cuenta" || loitem.Text.Contains("Facturar presupuesto"))
                {
                    loitem.OnClickBefore -= ToolStripMenuItemBase_OnClickBefore;
                    loitem.OnClickBefore += ToolStripMenuItemBase_OnClickBefore;
                    loitem.OnClickAfter -= ToolStripMenuItemBase_OnClickAfter;
                    loitem.OnClickAfter += ToolStripMenuItemBase_OnClickAfter;
                }

                if (loitem.Text == "Modificar marcas del documento")
                {
                    loitem.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate;
                    loitem.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate;
                }
            }
        }
        /// <summary>
        /// If the add-on flag is true, this shows the message and sets tlCancel so the marks dialog
        /// does not open. If the flag is false, or the document has no such add-on, the click goes
        /// ahead.
        /// </summary>
        void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaPresupuesto._Documento is obveVanPRESUP)
            {
                obveVanPRESUP loDocumento = _oFormDocVentaPresupuesto._Documento;
                if (loDocumento._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDocumento._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta
                    && ((ExtensionDocPresuVenta)loDocumento._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas."
                        , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlCancel = true;
                }
            }
        }
        /// <summary>
        /// Puts the flag back on the form's current document only if the Before handler saved true.
        /// The field is cleared in every case, so the next click starts from false.
        /// </summary>
        void ToolStripMenuItemBase_OnClickAfter(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase)) return;

            string lsOpcion = ((ToolStripMenuItemBase)sender).Text;
            if (lsOpcion == "Entregas a cuenta" || lsOpcion == "Facturar presupuesto")
            {
                if (soloLectura && _oFormDocVentaPresupuesto._Documento is obveVanPRESUP)
                {
                    obveVanPRESUP c = _oFormDocVentaPresupuesto._Documento;
                    if (c._Addons.ContainsKey(OFFLINE._NombreAddOn) && c._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta)
                    {
                        ((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
                    }
                }
                soloLectura = false;
            }
        }
        /// <summary>
        /// Saves the add-on flag and then clears it, so the deposit or invoicing action runs as if
        /// the document were editable. For example, a saved true is set back by the After handler;
        /// without that After call the document would stay editable.
        /// </summary>
        void ToolStripMenuItemBase_OnClickBefore(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase)) return;

            string lsOpcion = ((ToolStripMenuItemBase)sender).Text;
            if (lsOpcion == "Entregas a cuenta" || lsOpcion == "Facturar presupuesto")
            {
                if (_oFormDocVentaPresupuesto._Documento is obveVanPRESUP)
                {
                    obveVanPRESUP c = _oFormDocVentaPresupuesto._Documento;
                    if (c._Addons.ContainsKey(OFFLINE._NombreAddOn) && c._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta)
                    {
                        soloLectura = ((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                        if (((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                        {
                            ((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same restore as the menu After handler, applied after a transfer: a saved true is
        /// written back and the field is reset.
        /// </summary>
        void EwbtTraspasar_OnClickAfter(object sender, EventArgs e)
        {
            if (soloLectura && _oFormDocVentaPresupuesto._Documento is obveVanPRESUP)
            {
                obveVanPRESUP c = _oFormDocVentaPresupuesto._Documento;
                if (c._Addons.ContainsKey(OFFLINE._NombreAddOn) && c._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta)
                {
                    ((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
                }
            }
            soloLectura = false;
        }
        /// <summary>
        /// Before a transfer, copies the add-on flag into soloLectura and clears it on the
        /// document, so the transfer is not blocked by the read-only state.
        /// </summary>
        void EwbtTraspasar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocVentaPresupuesto._Documento is obveVanPRESUP)
            {
                obveVanPRESUP c = _oFormDocVentaPresupuesto._Documento;
                if (c._Addons.ContainsKey(OFFLINE._NombreAddOn) && c._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta)
                {
                    soloLectura = ((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                    if (((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                    {
                        ((ExtensionDocPresuVenta)c._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                    }
                }
            }
        }

        /// <summary>
        /// Closing the form releases every handler this object added.
        /// </summary>
        void _oFormDocVentaPresupuesto_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
