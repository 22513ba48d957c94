/*
 * Routes the "btTraspasar" button and any "Traspasar" menu item of a preview-list form through one
 * transfer routine for a deposit sale document. Both routes pass their cancel flag to Traspasar.
 * That routine saves the offline add-on's read-only flag and clears it. It then runs a temporary
 * btTraspasoVentas bound to the document, downloads the document's data and refreshes it. Finally
 * it sets the flag back to true if it had been true. Every subscription removes the handler before
 * adding it, so a repeated call leaves one handler per event. Closing the form calls Dispose.
 */
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Clase para poder meterle comportamiento o variar funciones a los métodos del frmListasPrevias
    /// </summary>
    public class ExtensionListaPreviaDocVentaDeposito
    {
        private bool soloLectura;
        private readonly frmListasPrevias _oFormListaPrevia;
        /// <summary>
        /// Set in the constructor, but Traspasar reads the form's document again on every call.
        /// </summary>
        private obveVanDEPOSITO loDoc;
        private ewbutton ewbtTraspasar = new ewbutton();

        public ExtensionListaPreviaDocVentaDeposito(IFormBase _toFormBase)
        {
            // Any other form type leaves the instance without subscriptions, and Dispose then has
            // nothing to remove.
            if (_toFormBase is frmListasPrevias)
            {
                _oFormListaPrevia = (frmListasPrevias)_toFormBase;
                // Casting null gives null, so an empty form skips this assignment. A non-null
                // document of another type makes the cast throw.
                if ((obveVanDEPOSITO)_oFormListaPrevia._Documento != null)
                {
                    loDoc = (obveVanDEPOSITO)_oFormListaPrevia._Documento;
                }
                SubscripcionEventosInvalidate();
            }
        }

        /// <summary>
        /// Elimina las suscripciones a eventos
        /// </summary>
        public void Dispose()
        {
            // When the constructor received a form that is not a frmListasPrevias, nothing was
            // subscribed and there is nothing to remove.
            if (_oFormListaPrevia == null) return;
            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickInvalidate -= EwbtTraspasar_OnClickInvalidate;
                ewbtTraspasar = null;
            }
            _oFormListaPrevia._GetOpciones -= _oFormListaPreviaDocVentaDeposito__GetOpciones;
            _oFormListaPrevia.FormClosed -= _oFormListaPreviaDocVentaDeposito_FormClosed;
        }

        /// <summary>
        /// Subscribe los eventos producidos al recibir nuevo documento
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            ewbtTraspasar = (ewbutton)(_oFormListaPrevia._FindControl("btTraspasar"));

            // Removing the handler before adding it keeps a single subscription if this method
            // runs more than once.
            _oFormListaPrevia._GetOpciones -= _oFormListaPreviaDocVentaDeposito__GetOpciones;
            _oFormListaPrevia._GetOpciones += _oFormListaPreviaDocVentaDeposito__GetOpciones;

            if (ewbtTraspasar != null)
            {
                ewbtTraspasar.OnClickInvalidate -= EwbtTraspasar_OnClickInvalidate;
                ewbtTraspasar.OnClickInvalidate += EwbtTraspasar_OnClickInvalidate;
            }

            _oFormListaPrevia.FormClosed -= _oFormListaPreviaDocVentaDeposito_FormClosed;
            _oFormListaPrevia.FormClosed += _oFormListaPreviaDocVentaDeposito_FormClosed;

        }

        #region EVENTOS

        private void EwbtTraspasar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            tlCancel = Traspasar();
        }

        private bool Traspasar()
        {
            // Takes the document the form holds now, not the one captured at construction.
            loDoc = (obveVanDEPOSITO)_oFormListaPrevia._Documento;
            //Si lleva el AddOn informado es porque es un depósito creado por el punto de venta
            if (loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn)
                && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocDepoVenta)
            {
                // The flag is saved before it is cleared, so it can be restored once the transfer
                // has finished.
                soloLectura = ((Negocio.Documentos.ExtensionDocDepoVenta)(loDoc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura;
                if (((Negocio.Documentos.ExtensionDocDepoVenta)(loDoc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura)
                {
                    ((Negocio.Documentos.ExtensionDocDepoVenta)(loDoc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura = false;
                }
            }
            // The using block disposes the temporary button after the click and the data download.
            using (btTraspasoVentas btTraspasoVentas = new btTraspasoVentas())
            {
                btTraspasoVentas._Documento = loDoc;
                btTraspasoVentas.Enabled = true;
                // The transfer itself runs inside btTraspasoVentas' click logic, using the
                // document assigned just above.
                btTraspasoVentas.PerformClick();
                btTraspasoVentas._Documento._DescargarDatos();
            }

            // The document is refreshed before the flag is restored, so the add-on check below
            // looks at the document after the transfer.
            loDoc._Refresh(false);

            // Restores true only when it was true beforehand. Example: flag true, so it is saved
            // as true and cleared; the transfer runs; this sets it back to true.
            if (soloLectura
                && loDoc._Addons.ContainsKey(OFFLINE._NombreAddOn)
                && loDoc._Addons[OFFLINE._NombreAddOn] is Negocio.Documentos.ExtensionDocDepoVenta)
            {
                ((Negocio.Documentos.ExtensionDocDepoVenta)(loDoc._Addons[OFFLINE._NombreAddOn]))._bSoloLectura = true;
            }

            // The reset keeps the saved value from leaking into the next transfer.
            soloLectura = false; 

            // Every call returns true, so both callers always set tlCancel to true.
            return true;
        }

        private void _oFormListaPreviaDocVentaDeposito__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0) return;
            foreach (ToolStripMenuItemBase item in toEnventArgOpciones.Opciones)
            {
                // Matching is by the item's text, so only an item labelled exactly "Traspasar" is
                // rerouted to Traspasar.
                if (item.Text == "Traspasar") 
                {
                    item.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate;
                    item.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate;
                }
            }
        }

        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            tlCancel = Traspasar();
        }

        private void _oFormListaPreviaDocVentaDeposito_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the button, options and close subscriptions when the form closes.
            Dispose();
        }

        #endregion EVENTOS
    }
}
