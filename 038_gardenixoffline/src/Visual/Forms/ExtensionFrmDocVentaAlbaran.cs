/*
 * Adds read-only handling to a sales document form, and only when it is given a
 * frmDocVentaAlbaran. For the "Entregas a cuenta" option and the btContabilizarFactura button,
 * each before-click handler saves the _bSoloLectura flag of the document's ExtensionDocAlbVenta
 * add-on and clears it. The matching after-click handler puts the flag back, so the action runs on
 * an editable document. The soloLectura field carries the saved value between the two handlers.
 * Four other menu options are cancelled with a message while that flag is set, and every handler
 * is removed again when the form closes.
 */
using brinoria.docsven.Forms;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// With any other IFormBase the constructor does nothing, so every field except the button
    /// stays null and no handler is attached.
    /// </summary>
    public class ExtensionFrmDocVentaAlbaran : IDisposable
    {
        /// <summary>
        /// Holds the flag value saved by a before-click handler until the matching after-click
        /// handler puts it back. It is false between clicks.
        /// </summary>
        private bool soloLectura;
        /// <summary>
        /// The new instance set here is replaced in SubscripcionEventosInvalidate by whatever
        /// _FindControl returns, null included.
        /// </summary>
        private ewbutton ewbtContabilizar = new ewbutton();
        private readonly frmDocVentaAlbaran _oFormDocVentaAlbaran;
        /// <summary>
        /// Set once in the constructor. Each handler fills it again from the form only if it has
        /// become null.
        /// </summary>
        private obveVanTPV loDoc;

        /// <summary>
        /// Precondition: the form's _Documento must be null or an obveVanTPV. The direct cast
        /// throws InvalidCastException for any other type.
        /// </summary>
        public ExtensionFrmDocVentaAlbaran(IFormBase _toFormBase)
        {
            if (_toFormBase is frmDocVentaAlbaran)
            {
                _oFormDocVentaAlbaran = (frmDocVentaAlbaran)_toFormBase;
                loDoc = (obveVanTPV)_oFormDocVentaAlbaran._Documento;
                SubscripcionEventosInvalidate();
            }
        }


        /// <summary>
        /// Runs on form close. Also unhooks from the form; an extension built for any other form
        /// has nothing to remove.
        /// </summary>
        public void Dispose()
        {
            if (_oFormDocVentaAlbaran == null) return;
            if (ewbtContabilizar != null)
            {
                ewbtContabilizar.OnClickBefore -= EwbtContabilizar_OnClickBefore;
                ewbtContabilizar.OnClickAfter -= new EventHandler(EwbtContabilizar_OnClickAfter);
                // Setting the field to null makes a second Dispose skip the button part. Removing
                // the form handlers twice does no harm, because removing a delegate that is not
                // subscribed leaves the event unchanged.
                ewbtContabilizar = null;
            }
            _oFormDocVentaAlbaran._GetOpciones -= _oFormDocVentaAlbaran__GetOpciones;
            _oFormDocVentaAlbaran.FormClosed -= new FormClosedEventHandler(_oFormAsientos_FormClosed);
        }

        private void SubscripcionEventosInvalidate()
        {
            // If no button comes back, only the options event and the close event are hooked.
            ewbtContabilizar = (ewbutton)_oFormDocVentaAlbaran._FindControl("btContabilizarFactura");
            // This event may deliver the options list more than once. That is why each menu
            // subscription below is removed before it is added.
            _oFormDocVentaAlbaran._GetOpciones += _oFormDocVentaAlbaran__GetOpciones;
            if (ewbtContabilizar != null)
            {
                ewbtContabilizar.OnClickBefore += EwbtContabilizar_OnClickBefore;
                ewbtContabilizar.OnClickAfter += new EventHandler(EwbtContabilizar_OnClickAfter);
            }
            _oFormDocVentaAlbaran.FormClosed += new FormClosedEventHandler(_oFormAsientos_FormClosed);
        }

        private void _oFormDocVentaAlbaran__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // A null or empty list returns early, so no option gets hooked.
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
                return;
            // Items are matched by exact, case-sensitive caption text. A caption that differs in
            // any character is left without a handler.
            foreach (ToolStripMenuItemBase ItemMenu in toEnventArgOpciones.Opciones)
            {
                if (ItemMenu.Text == "Entregas a cuenta")
                {
                    // Remove before add keeps one subscription even when options are handed out
                    // more than once.
                    ItemMenu.OnClickBefore -= new EventHandler(ToolStripMenuItemBase_OnClickBefore);
                    ItemMenu.OnClickBefore += new EventHandler(ToolStripMenuItemBase_OnClickBefore);
                    ItemMenu.OnClickAfter -= new EventHandler(ToolStripMenuItemBase_OnClickAfter);
                    ItemMenu.OnClickAfter += new EventHandler(ToolStripMenuItemBase_OnClickAfter);
                }
                if (ItemMenu.Text == "Modificar marcas del documento")
                {
                    ItemMenu.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate;
                    ItemMenu.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate;
                }
                if (ItemMenu.Text == "Giros del albarán")
                {
                    ItemMenu.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate1;
                    ItemMenu.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate1;
                }
                if (ItemMenu.Text == "Asignar mandato")
                {
                    ItemMenu.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate2;
                    ItemMenu.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate2;
                }
                if (ItemMenu.Text == "Comisiones / costes")
                {
                    ItemMenu.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate3;
                    ItemMenu.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate3;
                }
            }
        }

        /// <summary>
        /// Like the three handlers below, this one vetoes the click through the ref tlCancel. It
        /// only does so when the document has an ExtensionDocAlbVenta under OFFLINE._NombreAddOn
        /// whose _bSoloLectura is true. In every other case tlCancel is left as the caller passed
        /// it.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate3(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaAlbaran._Documento is obveVanTPV Dtemp && Dtemp._Addons.ContainsKey(OFFLINE._NombreAddOn))
                if (Dtemp._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta ExtDoc)
                    if (ExtDoc._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir comisiones / costes al documento.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tlCancel = true;
                    }
        }


        /// <summary>
        /// Same read-only veto, for the "Asignar mandato" option.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate2(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaAlbaran._Documento is obveVanTPV Dtemp && Dtemp._Addons.ContainsKey(OFFLINE._NombreAddOn))
                if (Dtemp._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta ExtDoc)
                    if (ExtDoc._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede asignar un mandato al documento.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tlCancel = true;
                    }
        }

        /// <summary>
        /// Same read-only veto, for the "Giros del albarán" option.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate1(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaAlbaran._Documento is obveVanTPV Dtemp && Dtemp._Addons.ContainsKey(OFFLINE._NombreAddOn))
                if (Dtemp._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta ExtDoc)
                    if (ExtDoc._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir giros al documento.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tlCancel = true;
                    }
        }

        /// <summary>
        /// Same read-only veto, for the "Modificar marcas del documento" option.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocVentaAlbaran._Documento is obveVanTPV Dtemp && Dtemp._Addons.ContainsKey(OFFLINE._NombreAddOn))
                if (Dtemp._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta ExtDoc)
                    if (ExtDoc._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tlCancel = true;
                    }
        }


        /// <summary>
        /// Second half of the save-and-restore pair. Trace: the flag starts true, so the before
        /// handler sets soloLectura = true and flag = false; the option runs; this handler sets
        /// flag = true and soloLectura = false. If the flag started false, soloLectura is false and
        /// the flag is left alone.
        /// </summary>
        private void ToolStripMenuItemBase_OnClickAfter(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase))
                return;

            if (((ToolStripMenuItemBase)sender).Text == "Entregas a cuenta")
            {
                // The restore needs both the saved true value and an obveVanTPV document.
                // Otherwise only the reset below runs.
                if (soloLectura && _oFormDocVentaAlbaran._Documento is obveVanTPV)
                {

                    if (loDoc == null) loDoc = (obveVanTPV)_oFormDocVentaAlbaran._Documento;
                    if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta)
                        ((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
                }
                // Resetting here keeps a later after-click that had no before-click from restoring
                // an old value.
                soloLectura = false;
            }
        }

        private void ToolStripMenuItemBase_OnClickBefore(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItemBase))
                return;
            if (((ToolStripMenuItemBase)sender).Text == "Entregas a cuenta")
                if (_oFormDocVentaAlbaran._Documento is obveVanTPV)
                {
                    if (loDoc == null) loDoc = (obveVanTPV)_oFormDocVentaAlbaran._Documento;
                    // The flag is read after _Refresh(false), so the saved value is the one the
                    // document holds after that call.
                    loDoc._Refresh(false);
                    if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta)
                    {
                        // The flag is saved before it is cleared. If the order were swapped,
                        // soloLectura would always record false and the after handler would never
                        // restore read-only.
                        soloLectura = ((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                        if (((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                            ((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                    }
                }
        }

        /// <summary>
        /// Same restore logic as the option handler, for the btContabilizarFactura button. There is
        /// no caption check, because only that button is subscribed to this handler.
        /// </summary>
        private void EwbtContabilizar_OnClickAfter(object sender, EventArgs e)
        {
            if (soloLectura && _oFormDocVentaAlbaran._Documento is obveVanTPV)
            {
                if (loDoc == null) loDoc = (obveVanTPV)_oFormDocVentaAlbaran._Documento;
                if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta)
                    ((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
            }
            // Cleared on every path, including non-obveVanTPV documents, so the next click starts
            // from false.
            soloLectura = false;
        }

        /// <summary>
        /// Unlike the option's before handler, this one does not call _Refresh. It reads the flag
        /// from the document exactly as it is held.
        /// </summary>
        private void EwbtContabilizar_OnClickBefore(object sender, EventArgs e)
        {
            if (_oFormDocVentaAlbaran._Documento is obveVanTPV)
            {
                if (loDoc == null) loDoc = (obveVanTPV)_oFormDocVentaAlbaran._Documento;
                if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocAlbVenta)
                {
                    soloLectura = ((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                    if (((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                        ((Negocio.Documentos.ExtensionDocAlbVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                }
            }
        }

        /// <summary>
        /// Despite its name, this handler is attached only to the albarán form's FormClosed. Its
        /// Dispose call also removes the handler itself.
        /// </summary>
        private void _oFormAsientos_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
