/*
 * Handles F4 and F5 on the customer field of a sales document. A non-empty document is saved
 * first; unless the user is an accounting advisor, a menu then offers regular customers or
 * prospective customers, and the pressed key is kept in lastPressedKey. Choosing prospects runs
 * the prospect field's browser (F4) or maintenance form (F5), with this control's own before-click
 * handler detached during the click. Two helpers swap which customer box is visible, enabled and
 * focused, and update the label and side buttons.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.botones;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.objetos;
using System.Data.SqlClient;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region Metodos

        /// <summary>
        /// tlOk is false only when F4 or F5 opened the menu. It stays true for every other key and
        /// for advisors, who never get the menu.
        /// </summary>
        private void txtCliente1__Delegar_ProcessCmdKey(ref bool tlOk, Keys keyData)
        {
            // The save happens before the menu appears, so it runs even if the user then closes
            // the menu without choosing.
            if ((keyData == Keys.F4 || keyData == Keys.F5) && !_oDocumento._Documento_Vacio())
            {
                _oDocumento._Save();
            }

            if(keyData == Keys.F4 || keyData == Keys.F5)
            {
                //mostramos el menu despegable para elegir donde buscar
                if (!EW_GLOBAL._EsAsesorContable)
                {
                    ewcontextmenustrip menu = new ewcontextmenustrip();

                    menu.Items.Clear();
                    menu.Items.Add("Clientes");
                    menu.Items[0].Name = "Clientes";
                    menu.Items[0].Click += loMenuItemCli_Click;
                    // Preselects the regular customer entry.
                    menu.Items[0].Select();
                    menu.Items.Add("Clientes potenciales");
                    menu.Items[1].Name = "FuturosClientes";
                    menu.Items[1].Click += loMenuItemFut_Click;
                    // Converts the text box location to screen coordinates so the menu opens over
                    // the field.
                    menu.Show(this.PointToScreen(txtCliente1.Location));


                    tlOk = false;
                    // Remembers whether F4 or F5 opened the menu, because the click handler
                    // branches on it.
                    lastPressedKey = keyData;
                    return;
                }
            }

            tlOk = true;
            // Cleared so a menu click that no key started returns early in loMenuItemFut_Click.
            lastPressedKey = null;
        }

        //con esto muestro el txtCliente y oculto txtFuturoCliente
        void _ShowCliente()
        {
            // Al cambiar de Presupuesto-Factura o Factura-Presupuesto se pierde el foco en txtCliente1 y no se puede hace F5, las propiedades de los botones
            // lbCliente no están inicializadas hasta que txtCliente1 gana el foco por lo que son nulas. Se corrige entrando sólo si era Visible y está Enabled
            if (EsDocumentoPresupuesto && txtCliente1.Visible && !txtFuturoCliente1.Visible)
                return;
            // Runs only when the early return above did not apply: any non-budget document, or a
            // budget whose customer box is hidden or whose prospect box is visible.
            lblCliente.Text = "Cliente:";

            txtCliente1.Focus();
            txtCliente1.BringToFront();


            // The prospect box is hidden before the customer box is shown. The address and notes
            // buttons are re-enabled because prospect mode turns them off.
            txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = false;
            txtCliente1.Enabled = txtCliente1.Visible = true;
            btDirecciones1.Enabled = btObservaciones.Enabled = true;

        }

        //con esto muestro el txtFuturoCliente y oculto txtCliente
        void _ShowFuturoCliente()
        {

            lblCliente.Text = "Cliente potencial:";

            txtFuturoCliente1.Focus();
            txtFuturoCliente1.BringToFront();


            txtCliente1.Enabled = txtCliente1.Visible = false;
            txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = true;
            btObservaciones.Enabled = false;
            btDirecciones1.Enabled = false;

            // Sends Tab to move past the field only when a prospect code is set. For budgets, the
            // document must also have a number.
            if (txtFuturoCliente1.Visible && !String.IsNullOrWhiteSpace(_oFuturoCliente._Codigo)
                && SendKeysTabFocoCliente())
            {
                SendKeys.Send("{TAB}");
            }


        }

        // Devuelve true en todos los documentos excepto en presupuestos donde sólo es true cuando tiene número de presupuesto asignado
        bool SendKeysTabFocoCliente()
        {
            bool documentoPresupuesto = EsDocumentoPresupuesto;
            if(documentoPresupuesto)
            {
                // For example, a budget whose number is empty or only spaces gets false, so no Tab
                // is sent.
                bool existePresupuesto = !string.IsNullOrWhiteSpace(_oDocumento._Numero);
                return existePresupuesto;
            }
            else
                return true;
        }

        private void loMenuItemFut_Click(object sender, EventArgs e)
        {
            if(!lastPressedKey.HasValue)
            {
                return;
            }

            // Saves again, since the document may have changed while the menu was open.
            if (!_oDocumento._Documento_Vacio())
            {
               _oDocumento._Save();
            }

            txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = true;

            switch (lastPressedKey)
            {
                case Keys.F4:
                    // The browser's after-click handler is attached and the before-click handler
                    // detached only for this synchronous PerformClick. Both are then restored to
                    // their previous state.
                    txtFuturoCliente1._btBrowser._Click_Before -= _btBrowser__Click_Before;
                    txtFuturoCliente1._Browser_Click_After += txtFuturoCliente1__Browser_Click_After;
                    txtFuturoCliente1._btBrowser.PerformClick();
                    txtFuturoCliente1._btBrowser._Click_Before += _btBrowser__Click_Before;
                    txtFuturoCliente1._Browser_Click_After -= txtFuturoCliente1__Browser_Click_After;
                    break;   
                case Keys.F5:

                    txtFuturoCliente1._btMante._Click_Before -= _btMante__Click_Before;
                    txtFuturoCliente1._btMante.PerformClick();
                    txtFuturoCliente1._btMante._Click_Before += _btMante__Click_Before;

                    // Reads the code left in the prospect box after the maintenance form closes.
                    string lcCodigo = this.txtFuturoCliente1._GetTextBox().Text;


                    if (_oDocumento._Documento_Vacio() && !String.IsNullOrWhiteSpace(lcCodigo))
                    {
                        using (FuturoCliente oFuturoCliente = new FuturoCliente(lcCodigo))
                        {
                            // On a still-empty document, a code with no matching prospect record
                            // is cleared, and the view returns to the regular customer box.
                            if (!oFuturoCliente._Existe_Registro())
                            {
                                _oFuturoCliente._Codigo = "";
                                txtFuturoCliente1._GetTextBox().Text = _oFuturoCliente._Codigo;
                                _ShowCliente();
                            }
                        }
                    }
                    break;
            }

            // Reset so the next menu click needs a new F4 or F5.
            lastPressedKey = null;
        }
        #endregion
    }
}
