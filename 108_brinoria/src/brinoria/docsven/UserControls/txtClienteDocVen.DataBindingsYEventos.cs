/*
 * Connects the client picker to the sales document. It subscribes handlers on its two inner boxes
 * (client and future client), binds the future-client box to the document header, and refreshes
 * what is shown after the browse or maintenance buttons run. A context-menu click replays the last
 * recorded key (F4 browse, F5 maintenance) by clicking the matching button with this control's own
 * Before handler detached, so the button runs without re-entering it. Subscriptions remove each
 * handler before adding it, so repeated calls leave one handler each.
 */
using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.botones;
using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// After maintenance closes, picks the refresh source: the document's own client data,
        /// otherwise the header code (the ERP code when _Torbetro is set) or the future-client
        /// code.
        /// </summary>
        void _btMante__Click_After()
        {
            if (EsDocumentoDatosCliente)
                this.Refresh(_oDocumento._Cliente);
            else
            {
                if (!EsFuturoCliente && _oCliente != null)
                {
                    // The loaded client is reloaded first so changes saved in maintenance show up
                    // in the refresh.
                    _oCliente._Reload();
                }

                if (!EsFuturoCliente)
                {
                    // los txtbox siempre se tienen que actualizar con el codigo.
                    this.Refresh(txtCliente1._Torbetro ? _oDocumento._Cabecera._ClienteERP : _oDocumento._Cabecera._Cliente, true);

                }
                else
                {
                    // El texbox de futuro cliente no cargando nunca el cliente real. (excepto en ciertos casos.)
                    this.Refresh(_oDocumento._Cabecera._Futuro_Cliente);
                }
            }

        }

        void txtFuturoCliente1__Browser_Click_After(bool tlAceptar)
        {
            Refrescar_Informacion();
        }

        void loMenuItemCli_Click(object sender, EventArgs e)
        {
            // Runs only when a key was recorded; the key is cleared at the end, so a later menu
            // click with no new key does nothing.
            if (lastPressedKey == null) return;

            // A non-empty document is saved before browse or maintenance opens.
            if (!_oDocumento._Documento_Vacio())
                _oDocumento._Save();

            // The client box is made visible and enabled so its buttons can be clicked from code.
            txtCliente1.Enabled = txtCliente1.Visible = true;

            switch (lastPressedKey)
            {
                case Keys.F4:
                    // The own Before handler is detached and a temporary After handler attached
                    // for this one click, then both are restored once PerformClick returns, so the
                    // refresh happens only for this menu-driven browse.
                    txtCliente1._btBrowser._Click_Before -= _btBrowser__Click_Before;
                    txtCliente1._Browser_Click_After += txtCliente1__Browser_Click_After;
                    txtCliente1._btBrowser.PerformClick();
                    txtCliente1._btBrowser._Click_Before += _btBrowser__Click_Before;
                    txtCliente1._Browser_Click_After -= txtCliente1__Browser_Click_After;
                    break;
                case Keys.F5:
                    // Same detach, click and reattach as F4, with no extra After handler.
                    txtCliente1._btMante._Click_Before -= _btMante__Click_Before;
                    txtCliente1._btMante.PerformClick();
                    txtCliente1._btMante._Click_Before += _btMante__Click_Before;
                    break;
            }

            lastPressedKey = null;

        }



        void txtCliente1__Browser_Click_After(bool tlAceptar)
        {
            Refrescar_Informacion();
        }

        void SubscripcionEventosCliente()
        {
            // Handlers are wired only for the plain client type; other types get none here.
            if (eEsFuturoCliente == eTipoCliente.Cliente)
            {
                // Removing a delegate that is not subscribed does nothing, so remove-then-add
                // keeps exactly one subscription however often this runs.
                txtCliente1._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente1__Codigo_Cambiado);
                txtFuturoCliente1._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtFuturoCliente1__Codigo_Cambiado);

                txtCliente1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente1__Codigo_Cambiado);
                txtFuturoCliente1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtFuturoCliente1__Codigo_Cambiado);

                txtFuturoCliente1._Codigo_Cambiado_Before -= new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(txtFuturoCliente1__Codigo_Cambiado_Before);
                txtFuturoCliente1._Codigo_Cambiado_Before += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(txtFuturoCliente1__Codigo_Cambiado_Before);


                // Key handling is not wired when _EsAsesorContable is set.
                if (!EW_GLOBAL._EsAsesorContable)
                {
                    txtCliente1._Delegar_ProcessCmdKey -= new txtCliente.Delegar_ProcessCmdKey(txtCliente1__Delegar_ProcessCmdKey);
                    // Both boxes share the one key handler.
                    txtFuturoCliente1._Delegar_ProcessCmdKey -= new txtFuturoCliente.Delegar_ProcessCmdKey(txtCliente1__Delegar_ProcessCmdKey);

                    txtCliente1._Delegar_ProcessCmdKey += new txtCliente.Delegar_ProcessCmdKey(txtCliente1__Delegar_ProcessCmdKey);
                    txtFuturoCliente1._Delegar_ProcessCmdKey += new txtFuturoCliente.Delegar_ProcessCmdKey(txtCliente1__Delegar_ProcessCmdKey);
                }

                txtCliente1._btBrowser._Click_Before -= new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                txtFuturoCliente1._btBrowser._Click_Before -= new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);

                txtCliente1._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                txtFuturoCliente1._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);

                txtCliente1._btMante._Click_Before -= new btMante._Click_Before_Handler(_btMante__Click_Before);
                txtFuturoCliente1._btMante._Click_Before -= new btMante._Click_Before_Handler(_btMante__Click_Before);

                txtCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);
                txtFuturoCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);

                // Enter and Leave are hooked on the inner text boxes returned by _GetTextBox, not
                // on the composite controls.
                txtCliente1._GetTextBox().Leave -= new EventHandler(txtClienteDocVen_Leave);
                txtCliente1._GetTextBox().Enter -= new EventHandler(txtClienteDocVen_Enter);
                txtFuturoCliente1._GetTextBox().Leave -= new EventHandler(txtFuturoCliente1_Leave);
                txtFuturoCliente1._GetTextBox().Enter -= new EventHandler(txtFuturoCliente1_Enter);

                txtCliente1._GetTextBox().Leave += new EventHandler(txtClienteDocVen_Leave);
                txtCliente1._GetTextBox().Enter += new EventHandler(txtClienteDocVen_Enter);
                txtFuturoCliente1._GetTextBox().Leave += new EventHandler(txtFuturoCliente1_Leave);
                txtFuturoCliente1._GetTextBox().Enter += new EventHandler(txtFuturoCliente1_Enter);
            }

        }

        private void ClearDataBindings()
        {
            // Binding the same property twice throws, so old bindings are cleared before new ones
            // are added.
            txtCliente1.DataBindings.Clear();
            txtFuturoCliente1.DataBindings.Clear();
        }

        void DataBindingsFuturoCliente()
        {
            // Skips when a binding is already in progress, or for a presupuesto document while
            // _lOnCreateControl is false.
            if (evitarbinding || (!_lOnCreateControl && EsDocumentoPresupuesto))
                return;

            evitarbinding = true;


            ClearDataBindings();

            // Only the future-client box is bound, to the header's _Futuro_Cliente; the client box
            // stays unbound after the clear.
            txtFuturoCliente1.DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_Futuro_Cliente");
            evitarbinding = false;
        }
    }
}
