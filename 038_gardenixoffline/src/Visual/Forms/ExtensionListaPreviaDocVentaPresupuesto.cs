/*
 * Adds a transfer action to a frmListasPrevias form that holds an obveVanPRESUP document. The
 * btTraspasar button and any "Traspasar" option both run Traspasar. Traspasar re-reads the form's
 * document, clears the read-only flag of its ExtensionDocPresuVenta add-on, and clicks a temporary
 * btTraspasoVentas bound to that document. It then downloads and refreshes the document and sets
 * the flag again if it had been set. Subscriptions are made in the constructor and removed when
 * the form closes.
 */
using gardenix.offline.Negocio.Documentos;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionListaPreviaDocVentaPresupuesto
    {
        /// <summary>
        /// Saved copy of the add-on's read-only flag, valid only while one Traspasar call runs.
        /// </summary>
        private bool soloLectura;
        private readonly frmListasPrevias _oFormListaPrevia;
        private brinoria.docsven.obveVanPRESUP loDoc;
        private ewbutton ewbtTraspasar = new ewbutton();

        public ExtensionListaPreviaDocVentaPresupuesto(IFormBase _toFormBase)
        {
            // If the argument is not a frmListasPrevias, no handler is attached and Dispose
            // returns at once.
            if (_toFormBase is frmListasPrevias)
            {
                _oFormListaPrevia = (frmListasPrevias)_toFormBase;
                if ((obveVanPRESUP)_oFormListaPrevia._Documento != null)
                {
                    loDoc = (obveVanPRESUP)_oFormListaPrevia._Documento;
                }
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            if (_oFormListaPrevia == null) return;
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickInvalidate -= EwbtTraspasar_OnClickInvalidate;
                ewbtTraspasar = null;
            }

            _oFormListaPrevia._GetOpciones -= _oFormListaPreviaDocVentaPresupuesto__GetOpciones;
            _oFormListaPrevia.FormClosed -= _oFormListaPreviaDocVentaPresupuesto_FormClosed;
        }

        #region Invalidate

        private void SubscripcionEventosInvalidate()
        {
            // When this lookup returns null, the button handler is skipped and only the option and
            // close events are hooked.
            ewbtTraspasar = (ewbutton)_oFormListaPrevia._FindControl("btTraspasar"); // nos permite acceder al botón Traspasar.
            // Unsubscribing first ensures that a repeated call does not fire the handler twice.
            _oFormListaPrevia._GetOpciones -= _oFormListaPreviaDocVentaPresupuesto__GetOpciones;
            _oFormListaPrevia._GetOpciones += _oFormListaPreviaDocVentaPresupuesto__GetOpciones;
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickInvalidate -= EwbtTraspasar_OnClickInvalidate;
                ewbtTraspasar.OnClickInvalidate += EwbtTraspasar_OnClickInvalidate;
            }

            _oFormListaPrevia.FormClosed -= _oFormListaPreviaDocVentaPresupuesto_FormClosed;
            _oFormListaPrevia.FormClosed += _oFormListaPreviaDocVentaPresupuesto_FormClosed;
        }

        #endregion

        private void EwbtTraspasar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // tlCancel always becomes true, because Traspasar has no other return value.
            tlCancel = Traspasar();
        }

        private bool Traspasar()
        {
            // The document is taken from the form at click time, so the value set in the
            // constructor is replaced.
            loDoc = (obveVanPRESUP)_oFormListaPrevia._Documento;
            // Only an add-on registered under OFFLINE._NombreAddOn and of type
            // ExtensionDocPresuVenta is touched. Example: a read-only add-on is unlocked for the
            // transfer and locked again afterwards; an editable one is left as is.
            if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta)
            {
                soloLectura = ((ExtensionDocPresuVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                if (((ExtensionDocPresuVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    ((ExtensionDocPresuVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                }
            }

            // The using block disposes the temporary button once _DescargarDatos has been called
            // on its document.
            using (btTraspasoVentas c = new btTraspasoVentas())
            {
                c._Documento = loDoc;
                c.Enabled = true;
                c.PerformClick();
                ((dynamic)c._Documento)._DescargarDatos();
            }

            loDoc._Refresh();

            // Restores the flag only when it was true before and the add-on is still present.
            if (soloLectura && loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is ExtensionDocPresuVenta)
            {
                ((ExtensionDocPresuVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
            }

            // Reset so that the flag saved by this call does not carry over to the next one.
            soloLectura = false;
            return true;
        }

        private void _oFormListaPreviaDocVentaPresupuesto__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // Returns early when there are no options to inspect.
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
            {
                return;
            }

            foreach (ToolStripMenuItemBase o in toEnventArgOpciones.Opciones)
            {
                // Only options whose text equals "Traspasar" get the handler; the remove-then-add
                // pattern keeps a single subscription per item.
                if (o.Text == "Traspasar")
                {
                    o.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate;
                    o.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate;
                }
            }
        }

        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            tlCancel = Traspasar();
        }

        private void _oFormListaPreviaDocVentaPresupuesto_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Called on close to detach every handler; nulling the button field makes a repeat
            // call skip the button.
            Dispose();
        }
    }
}
