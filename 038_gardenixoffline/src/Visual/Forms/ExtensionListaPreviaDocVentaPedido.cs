/*
 * Adds a transfer action to a frmListasPrevias form that holds an obveVanPED document. It hooks
 * three things: the form's btTraspasar button, any option whose text is "Traspasar", and the
 * form's closing. Either trigger runs Traspasar, which reads the form's current document and lifts
 * the OFFLINE add-on's read-only flag. It then clicks a new btTraspasoVentas bound to that
 * document, calls _DescargarDatos and _Refresh, and restores the flag. Closing the form calls
 * Dispose, which removes the handlers.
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
    public class ExtensionListaPreviaDocVentaPedido
    {
        /// <summary>
        /// Holds the add-on's read-only flag as it was before a transfer, so that Traspasar can
        /// restore it afterwards.
        /// </summary>
        private bool soloLectura;
        private readonly frmListasPrevias _oFormListaPrevia;
        private brinoria.docsven.obveVanPED loDoc;
        private ewbutton ewbtTraspasar = new ewbutton();

        public ExtensionListaPreviaDocVentaPedido(IFormBase _toFormBase)
        {
            // For any other form type nothing is subscribed and _oFormListaPrevia stays null, so
            // Dispose does nothing.
            if (_toFormBase is frmListasPrevias)
            {
                _oFormListaPrevia = (frmListasPrevias)_toFormBase;
                if ((obveVanPED)_oFormListaPrevia._Documento != null)
                {
                    loDoc = (obveVanPED)_oFormListaPrevia._Documento;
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

            _oFormListaPrevia._GetOpciones -= _oFormListaPreviaDocVentaPedido__GetOpciones;
            _oFormListaPrevia.FormClosed -= _oFormListaPreviaDocVentaPedido_FormClosed;
        }

        #region Invalidate

        private void SubscripcionEventosInvalidate()
        {
            // Null if the form has no such control; only the option and close handlers are
            // attached then.
            ewbtTraspasar = (ewbutton)_oFormListaPrevia._FindControl("btTraspasar"); // nos permite acceder al botón Traspasar.
            // Removing before adding leaves one subscription per handler even if this method runs
            // again.
            _oFormListaPrevia._GetOpciones -= _oFormListaPreviaDocVentaPedido__GetOpciones;
            _oFormListaPrevia._GetOpciones += _oFormListaPreviaDocVentaPedido__GetOpciones;
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickInvalidate -= EwbtTraspasar_OnClickInvalidate;
                ewbtTraspasar.OnClickInvalidate += EwbtTraspasar_OnClickInvalidate;
            }

            _oFormListaPrevia.FormClosed -= _oFormListaPreviaDocVentaPedido_FormClosed;
            _oFormListaPrevia.FormClosed += _oFormListaPreviaDocVentaPedido_FormClosed;
        }

        #endregion

        private void EwbtTraspasar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Traspasar only returns true, so every click reports tlCancel as true.
            tlCancel = Traspasar();
        }

        private bool Traspasar()
        {
            // Reads the form's document on each call instead of using the one captured in the
            // constructor.
            loDoc = (obveVanPED)_oFormListaPrevia._Documento;
            // Without the OFFLINE add-on, soloLectura stays false and the transfer still runs with
            // no flag change. Example: a flag of true is saved as true and cleared here, then set
            // back to true after the refresh; a flag of false saves false and nothing is restored.
            if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is ExtensionDocPedVenta)
            {
                soloLectura = ((ExtensionDocPedVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura;
                if (((ExtensionDocPedVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura)
                {
                    ((ExtensionDocPedVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = false;
                }
            }

            // The button is created only to run its click against loDoc, and it is disposed after
            // the download call returns.
            using (btTraspasoVentas c = new btTraspasoVentas())
            {
                c._Documento = loDoc;
                c.Enabled = true;
                c.PerformClick();
                ((dynamic)c._Documento)._DescargarDatos();                
            }

            loDoc._Refresh();

            // The add-on is checked again before its flag is restored.
            if (soloLectura && loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn) && loDoc._Addons[OFFLINE._NombreAddOn] is ExtensionDocPedVenta)
            {
                ((ExtensionDocPedVenta)loDoc._Addons[OFFLINE._NombreAddOn])._bSoloLectura = true;
            }

            // Cleared so the next call cannot restore a flag saved by this one.
            soloLectura = false;
            return true;
        }

        private void _oFormListaPreviaDocVentaPedido__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // A null or empty option list has nothing to hook.
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
            {
                return;
            }

            foreach (ToolStripMenuItemBase o in toEnventArgOpciones.Opciones)
            {
                // The text must match exactly; removing the handler and then adding it avoids a
                // second handler when the same item arrives again.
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

        private void _oFormListaPreviaDocVentaPedido_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks every handler once the form closes. A second Dispose skips the button,
            // because the button field is null by then.
            Dispose();
        }
    }
}
