/*
 * Manages the retention, installment, bank and concept parts of the account form, all through the
 * record held in _Cuenta._DatosRelacionados. Most handlers branch on the related-data type and
 * cast _Entidad to Cliente, Proveedor or Cuenta, so the entity's real type must match that type or
 * the cast throws. The retention handlers act only while _ewMante is editing or entering a new
 * record and the code box is not blank. When they run, they keep fiscal and non-fiscal client
 * retention mutually exclusive by writing to the entity and then refreshing the controls.
 * Installment rows are added to or removed from the entity's _TRelGiros collection, and the grid
 * is rebound for clients and providers. IBAN data entered in the control is copied into the
 * related bank data. The IRPF and EOS concept fields are kept in step and checked as a pair.
 */
using brinoria.cliente;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.docscompra;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        #region Notificacion cambios checks retención fiscal
        /// <summary>
        /// Cuando marcamos la casilla ewchRetencionFiscal, debemos poner a false la retencion no fiscal. Y viceversa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwchRetencionFiscal_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is only wired to an ewcheckbox.
            ewcheckbox ewchRetencionFiscal = (ewcheckbox)sender;
            // Outside edit or new-record state, such as while a record is shown, a change of the
            // box has no side effects: no message is shown and no entity value is reset.
            if (ewchRetencionFiscal.Enabled && (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                 _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                // A blank account code skips everything, including the final _BindingCondiciones.
                if (!string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
                {
                    if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                    {
                        // Casting to Cliente is correct only because the branch above tested the
                        // related-data type.
                        cliente.Cliente oCliente = (cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;
                        if (ewchRetencionFiscal.Checked)
                        {
                            // The reminder is shown each time the box becomes checked in an
                            // editable state.
                            _MessageBox("Recuerde que la retención solo se está aplicando en esta empresa y que en caso que la cuenta lo precise, deberá marcarlo también en las demás empresas.",
                                          MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                            ewcomboRetFiscalBaseFactura.Enabled = true;
                            txtTipoRetFiscal._ReadOnly = false;

                            // A default base is only set when none is chosen, keeping a value the
                            // user already picked; _Torbetro selects "on base" instead of "on
                            // invoice".
                            if (oCliente._RetencionBaseFactura == cliente.Cliente.TipoRetencion.SinRetencion)
                                oCliente._RetencionBaseFactura = _Torbetro ? cliente.Cliente.TipoRetencion.SobreBase : cliente.Cliente.TipoRetencion.SobreFactura; ;

                            // Checked is true here, so this always sets _RetencionNoFiscal to
                            // false. The non-fiscal base, its percentage and its controls are then
                            // cleared, which keeps only one kind of client retention active.
                            oCliente._RetencionNoFiscal = !ewchRetencionFiscal.Checked;
                            oCliente._RetencionNoFiscalBaseFactura = cliente.Cliente.TipoRetencion.SinRetencion;
                            ewcomboRetNoFiscalBaseFactura.Enabled = false;
                            oCliente._RetencionNoFiscalTPC = 0.0M;
                            ewnuRetNoFiscalPrc._ReadOnly = true;
                            ewnuRetNoFiscalPrc.Enabled = false;
                        }
                        else
                        {
                            // Unchecking clears the fiscal base to SinRetencion and the type code
                            // to an empty string, and locks both controls.
                            ewcomboRetFiscalBaseFactura.Enabled = false;
                            txtTipoRetFiscal._ReadOnly = true;
                            oCliente._RetencionBaseFactura = cliente.Cliente.TipoRetencion.SinRetencion;
                            oCliente._RetencionTipo = "";
                        }
                    }
                    else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
                    {
                        // In this branch the provider entity holds its own _RetencionFiscal flag,
                        // and the handler sets that flag directly.
                        Proveedor proveedor = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                        if (((ewcheckbox)sender).Checked)
                        {
                            // The warning appears only when the provider did not already have
                            // fiscal retention, so checking the box again for such a provider is
                            // silent.
                            if (!proveedor._RetencionFiscal)
                            {
                                FUNCTIONS._MessageBox("Recuerde que la retención solo se está aplicando en esta empresa y que en caso que la cuenta lo precise, deberá marcarlo también en las demás empresas.", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                            }
                            txtTipoRetFiscal._ReadOnly = false;
                            ewcomboRetFiscalBaseFactura.Enabled = true;

                            proveedor._RetencionFiscal = true;
                            // The numeric type is set to 2 together with the combo's SobreFactura
                            // choice.
                            proveedor._TipoRetencion = 2;
                            // Unlike the client branch, any base already chosen is replaced: every
                            // check selects SobreFactura.
                            ewcomboRetFiscalBaseFactura.SelectedValue = Proveedor.TipoRetencion.SobreFactura;
                            // Returning here skips _BindingCondiciones. The checked-provider case
                            // is the only path past the guards that does not reach it.
                            return;
                        }
                        else
                        {
                            // Unchecking turns off the flag, empties the type code and sets the
                            // numeric type to 0.
                            proveedor._RetencionFiscal = false;
                            proveedor._RetencionTipo = "";
                            proveedor._TipoRetencion = 0;

                            txtTipoRetFiscal._ReadOnly = true;
                            ewcomboRetFiscalBaseFactura.Enabled = false;
                        }
                    }
                    // Runs after the client branch, after a provider uncheck, and for any other
                    // related type. It reloads the bindings so that the controls show the entity
                    // values set above.
                    _BindingCondiciones();
                }
            }
        }

        /// <summary>
        /// Cuando marcamos la casilla ewchRetencionNoFiscal, debemos poner a false la retencion fiscal. Y viceversa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwchRetencionNoFiscal_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the fiscal handler: the control must be enabled, the form must be in
            // edit or new state, and the code must not be blank.
            ewcheckbox ewchRetencionNoFiscal = (ewcheckbox)sender;
            if (ewchRetencionNoFiscal.Enabled && (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                 _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                if (!string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
                {
                    // No branch on the related-data type here. The entity is cast straight to
                    // Cliente.
                    cliente.Cliente oCliente = (cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;
                    if (ewchRetencionNoFiscal.Checked)
                    {
                        ewcomboRetNoFiscalBaseFactura.Enabled = true;
                        ewnuRetNoFiscalPrc._ReadOnly = false;
                        ewnuRetNoFiscalPrc.Enabled = true;

                        // A default base is set only when none is stored. _Torbetro picks
                        // SobreBase instead of SobreFactura. The combo is then synced from the
                        // entity value.
                        if (oCliente._RetencionNoFiscalBaseFactura == cliente.Cliente.TipoRetencion.SinRetencion)
                        {
                            oCliente._RetencionNoFiscalBaseFactura = _Torbetro ? cliente.Cliente.TipoRetencion.SobreBase : cliente.Cliente.TipoRetencion.SobreFactura;
                            ActualizarControlVisualConValorDeNegocio(ewcomboRetNoFiscalBaseFactura);
                        }

                        // Checked is true, so the fiscal flag becomes false. Each entity change
                        // below is followed by ActualizarControlVisualConValorDeNegocio for its
                        // control, instead of one _BindingCondiciones call at the end.
                        oCliente._RetencionFiscal = !ewchRetencionNoFiscal.Checked;
                        ActualizarControlVisualConValorDeNegocio(ewchRetencionFiscal);
                        oCliente._RetencionBaseFactura = cliente.Cliente.TipoRetencion.SinRetencion;
                        ActualizarControlVisualConValorDeNegocio(ewcomboRetFiscalBaseFactura);
                        ewcomboRetFiscalBaseFactura.Enabled = false;
                        oCliente._RetencionTipo = "";
                        ActualizarControlVisualConValorDeNegocio(txtTipoRetFiscal);
                        txtTipoRetFiscal._ReadOnly = true;
                    }
                    else
                    {
                        // Unchecking locks the non-fiscal controls and resets the base to
                        // SinRetencion and the percentage to 0, then syncs both controls.
                        ewcomboRetNoFiscalBaseFactura.Enabled = false;
                        ewnuRetNoFiscalPrc._ReadOnly = true;
                        ewnuRetNoFiscalPrc.Enabled = false;

                        oCliente._RetencionNoFiscalBaseFactura = cliente.Cliente.TipoRetencion.SinRetencion;
                        ActualizarControlVisualConValorDeNegocio(ewcomboRetNoFiscalBaseFactura);
                        oCliente._RetencionNoFiscalTPC = 0.0M;
                        ActualizarControlVisualConValorDeNegocio(ewnuRetNoFiscalPrc);
                    }
                }
            }
        }

        /// <summary>
        /// Retención trabaja
        /// </summary>
        private void ewchRetencionFiscalTrabajador_CheckedChanged(object sender, EventArgs e)
        {
            // Handles the worker retention box. It uses the same enabled, state and blank-code
            // guards as the two handlers above.
            ewcheckbox ewchRetencionFiscalTrabajador = (ewcheckbox)sender;
            if (ewchRetencionFiscalTrabajador.Enabled && (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                 _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                if (!string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
                {
                    // Acts only when CONTABILIDAD._EsTrabajador accepts the code of _oCuenta. For
                    // other accounts the box changes nothing.
                    if (CONTABILIDAD._EsTrabajador(_oCuenta._Codigo))
                    {
                        if (ewchRetencionFiscalTrabajador.Checked)
                        {
                            // The if covers only the message: while _lCargandoPantalla is true the
                            // reminder is suppressed, but the controls below are still unlocked.
                            if(!_lCargandoPantalla)
                            _MessageBox("Recuerde que la retención solo se está aplicando en esta empresa y que en caso que la cuenta lo precise, deberá marcarlo también en las demás empresas.",
                                          MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            txtTipoRetFiscalTrabajador._ReadOnly = false;
                            ewnumericupPorcenRetTrabajador._ReadOnly = false;
                            ewnumericupPorcenRetTrabajador.Enabled = true;
                        }
                        else
                        {
                            // Unchecking clears the controls and also writes a zero percentage and
                            // an empty type straight onto _Cuenta, not onto a related entity.
                            txtTipoRetFiscalTrabajador._ReadOnly = true;
                            ewnumericupPorcenRetTrabajador._ReadOnly = true;
                            ewnumericupPorcenRetTrabajador.Enabled = false;
                            txtTipoRetFiscalTrabajador._Codigo = "";
                            ewnumericupPorcenRetTrabajador.Value = 0.00M;
                            _Cuenta._RetencionPorcen = 0.00M;
                            _Cuenta._RetencionTipo = "";
                        }
                    }
                }
            }
        }

        #endregion Notificacion cambios checks retención fiscal

        #region Comprobaciones
        /// <summary>
        /// En este proveedor el valor IVA textbox trae el tipo de iva, por lo que si se comprueba que el tipo de proveedor sea comunitario, 
        /// debemos avisar al usuario de que será recomendable asignarselo vacío.
        /// </summary>
        private void TxtTipoIva__Codigo_Cambiado()
        {
            // Only provider accounts are checked. Other types accept any IVA code without a
            // prompt.
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
            {
                if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    Proveedor proveedor = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                    // The prompt appears only for a non-blank code on a provider whose type is
                    // Comunitario.
                    if (!String.IsNullOrWhiteSpace(txtTipoIva._Codigo) && proveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
                    {
                        DialogResult dlgres = FUNCTIONS._MessageBox(
                        String.Format("Los proveedores comunitarios no deberían tener asignado tipo de {0}, ya que se aplicará el {0} equivalente comunitario asociado a cada tipo de {0} de los artículos en el momento de su compra. ¿ Está seguro de asignar al proveedor comunitario este tipo de {0} ?", _cIva),
                        "Proveedores",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, null);

                        // Answering No clears the code, and answering Yes keeps it. If clearing
                        // the code raises this check again, the blank code fails the test above
                        // and no second prompt appears.
                        if (DialogResult.No == dlgres)
                        {
                            txtTipoIva._Codigo = "";
                        }
                    }
                }
            }
        }
        #endregion Comprobaciones

        #region Giros
        /// <summary>
        /// Adds a new installment row to the entity's _TRelGiros. The first row gets number 1 and a
        /// 100 percentage. Each later row gets only _Giro, set to the last grid row's _Giro plus
        /// 30.
        /// </summary>
        private void MtgGiros__DataSource_Row_New_Event(int tnInsertLinea)
        {
            int li_NextGiroCount = 0;
            if(girosMante._ManteGrid._Grid.Rows.Count > 0)
            {
                // Reads the last grid row, not the largest value. For example, a last _Giro of 60
                // gives 90. A null cell converts to 0 and gives 30, and a value above Int16 range
                // throws an OverflowException.
                li_NextGiroCount = Convert.ToInt16(girosMante._ManteGrid._Grid.Rows[girosMante._ManteGrid._Grid.Rows.Count - 1].Cells["_Giro"].Value) + 30;
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    Cliente _Entidad = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                    Cliente.Giros trel_giro = _Entidad._TRelGiros;
                    // The new item receives only _Giro; _NumGiro and _Porcentaje are left as
                    // _NewItem sets them.
                    trel_giro._NewItem(-1)._Giro = li_NextGiroCount;
                    // Client and provider branches rebind their grids after the change. The
                    // Cuenta465 and DeudaCortoLargoPlazo branches add the item without calling a
                    // binding method.
                    BindingClientes(trel_giro);
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 ||
                         _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
                {
                    Cuenta _Entidad = (Cuenta)_Cuenta._DatosRelacionados._Entidad;
                    Cuenta.Giros trel_giro = _Entidad._TRelGiros;
                    trel_giro._NewItem(-1)._Giro = li_NextGiroCount;
                }
                else
                {
                    // This else covers every type other than Cliente, Cuenta465 and
                    // DeudaCortoLargoPlazo, and casts the entity to Proveedor.
                    Proveedor _Entidad = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                    Proveedor.Giros trel_giro = _Entidad._TRelGiros;
                    trel_giro._NewItem(-1)._Giro = li_NextGiroCount;
                    BindingProveedores(trel_giro);
                }
            }
            else
            {
                // With an empty grid, the row starts the series with number 1 covering 100
                // percent.
                if(_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    Cliente _Entidad = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                    Cliente.Giros trel_giro = _Entidad._TRelGiros;
                    Cliente.Giros.Giro nuevoGiro = trel_giro._NewItem(-1);
                    nuevoGiro._NumGiro = 1;
                    nuevoGiro._Porcentaje = 100;
                    BindingClientes(trel_giro);
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 ||
                         _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
                {
                    Cuenta _Entidad = (Cuenta)_Cuenta._DatosRelacionados._Entidad;
                    Cuenta.Giros trel_giro = _Entidad._TRelGiros;
                    Cuenta.Giros.Giro nuevoGiro = trel_giro._NewItem(-1);
                    nuevoGiro._NumGiro = 1;
                    nuevoGiro._Porcentaje = 100;
                }
                else
                {
                    Proveedor _Entidad = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                    Proveedor.Giros trel_giro = _Entidad._TRelGiros;
                    Proveedor.Giros.Giro nuevoGiro = trel_giro._NewItem(-1);
                    nuevoGiro._NumGiro = 1;
                    nuevoGiro._Porcentaje = 100;
                    BindingProveedores(trel_giro);
                }
            }
        }

        /// <summary>
        /// Removes the deleted grid row's bound item from the matching entity's _TRelGiros
        /// collection, then rebinds for clients and providers.
        /// </summary>
        private void MtgGiros__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // A null row is ignored.
            if(trRowDelete != null)
            {
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    // DataBoundItem must be the Giro type of the entity's branch, or the cast
                    // throws.
                    Cliente.Giros.Giro lo_Row = (Cliente.Giros.Giro)trRowDelete.DataBoundItem;
                    Cliente _Entidad = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                    Cliente.Giros trel_giro = _Entidad._TRelGiros;
                    // The Contains check makes an item that is not in the collection a no-op, so a
                    // row that was never added or was already removed does not fail.
                    if (trel_giro._Items.Contains(lo_Row))
                        trel_giro._Items.Remove(lo_Row);
                    BindingClientes(trel_giro);
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 ||
                         _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
                {
                    Cuenta.Giros.Giro lo_Row = (Cuenta.Giros.Giro)trRowDelete.DataBoundItem;
                    Cuenta _Entidad = (Cuenta)_Cuenta._DatosRelacionados._Entidad;
                    Cuenta.Giros trel_giro = _Entidad._TRelGiros;
                    if (trel_giro._Items.Contains(lo_Row))
                        trel_giro._Items.Remove(lo_Row);
                }
                else
                {
                    Proveedor.Giros.Giro lo_Row = (Proveedor.Giros.Giro)trRowDelete.DataBoundItem;
                    Proveedor _Entidad = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                    Proveedor.Giros trel_giro = _Entidad._TRelGiros;
                    if (trel_giro._Items.Contains(lo_Row))
                        trel_giro._Items.Remove(lo_Row);
                    BindingProveedores(trel_giro);
                }
            }
        }
        #endregion Giros

        #region Bancarios y click botón txtIban
        /// <summary>
        /// Copies the bank data from the IBAN control into
        /// _Cuenta._DatosRelacionados._DatosBancarios. For related types not listed here the
        /// control stays null and nothing is copied.
        /// </summary>
        private void TxtCuentaBancaria__btIban_Click_After(object sender)
        {
            txtCuentaBancaria_Base control = null;
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                // Each cast expects the control subclass for its entity type. A sender of another
                // type throws InvalidCastException.
                control = (txtCuentaBancaria)sender;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
            {
                control = (txtCuentaBancariaProveedor)sender;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Banco)
            {
                control = (txtCuentaBancariaEmpresa)sender;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 ||
                         _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
            {
                control = (txtCuentaBancariaCuentaContable)sender;
            }

            if (control != null)
            {
                // A blank account type defaults to "IBAN".
                _Cuenta._DatosRelacionados._DatosBancarios._TipoCta = String.IsNullOrWhiteSpace(control._TipoCta) ? "IBAN" : control._TipoCta;
                _Cuenta._DatosRelacionados._DatosBancarios._Iban = control._Iban;
                // An account number of at least 20 characters is cut into fixed positions: bank 4
                // chars (0-3), branch 4 (4-7), control digits 2 (8-9) and account 10 (10-19);
                // a shorter or empty one leaves those parts empty.
                if (control._CuentaIban != null && control._CuentaIban.Length >= 20)
                {
                    // For example, "12345678901234567890" gives bank "1234", branch "5678",
                    // control "90" and account "1234567890". Characters past the twentieth are not
                    // used.
                    _Cuenta._DatosRelacionados._DatosBancarios._CodBan = control._CuentaIban.Substring(0, 4);
                    _Cuenta._DatosRelacionados._DatosBancarios._Succur = control._CuentaIban.Substring(4, 4);
                    _Cuenta._DatosRelacionados._DatosBancarios._Digcon = control._CuentaIban.Substring(8, 2);
                    _Cuenta._DatosRelacionados._DatosBancarios.CtaCuenta = control._CuentaIban.Substring(10, 10);
                }
                else
                {
                    _Cuenta._DatosRelacionados._DatosBancarios._CodBan = "";
                    _Cuenta._DatosRelacionados._DatosBancarios._Succur = "";
                    _Cuenta._DatosRelacionados._DatosBancarios._Digcon = "";
                    _Cuenta._DatosRelacionados._DatosBancarios.CtaCuenta = "";
                }
                // The full string is stored whatever its length, even when the split parts were
                // cleared.
                _Cuenta._DatosRelacionados._DatosBancarios._CuentaIban = control._CuentaIban;
                _Cuenta._DatosRelacionados._DatosBancarios._Swift = control._Swift;
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    // For clients, the mandate list reloads its bank accounts and is flagged for
                    // refresh, so that it can offer the new account.
                    _Cuenta._DatosRelacionados._Entidad._TRelMandatos._CargarCuentasBancariasCliente();
                    _Cuenta._DatosRelacionados._Entidad._TRelMandatos._RefrescarCuentasBancarias = true;
                }
            }
        }
        #endregion Bancarios

        #region Concepto eos
        /// <summary>
        /// comprobaciones de conceptos
        /// </summary>
        /// <returns></returns>
        private bool ComprobacionesConceptos()
        {
            // Returns true when concepts are unused or no IRPF concept is given. It returns false,
            // setting an error on a control, when the EOS concept is missing or the IRPF and EOS
            // pair has no record.
            bool lbOk = true;
            if (!_lUsarConceptos)
                return true;
            string lGastoEOS = txtConcepto._Codigo;
             string lConceptIRPF = txtConceptoIRPF._Codigo;
            if (string.IsNullOrWhiteSpace(lConceptIRPF))
                return true;
            if (string.IsNullOrWhiteSpace(lGastoEOS))
            {
                // The error is attached to the IRPF field, because that value requires the EOS
                // concept.
                _SetError_OnControl("_ConceptoIRPF", "En caso de indicar concepto de libros IRPF debe indicar su concepto EOS correspondiente.");
                return false;
            }
            // The record is loaded by the IRPF and EOS pair, so a valid IRPF code combined with an
            // unrelated EOS code still fails.
            ConceptoIRPF lConceptoIRPF = new ConceptoIRPF();
            lConceptoIRPF._ConIRPF = lConceptIRPF;
            lConceptoIRPF._ConGasIng = lGastoEOS;
            lConceptoIRPF._Load();
            if (!lConceptoIRPF._Existe_Registro())
            {
                _SetError_OnControl("_ConceptoGastoIngreso", "El concepto EOS indicado no existe para el concepto de libros IRPF seleccionado.");
                return false;
            }
           // Reached only when the pair exists. Its value is the true set at the start.
           return lbOk;
        }

        /// <summary>
        /// Before browsing, the IRPF box receives the current EOS code. tlOk is left unchanged, so
        /// the browser still opens.
        /// </summary>
        private void TxtConceptoIRPF__Browser_Click_Before(ref bool tlOk)
        {
            txtConceptoIRPF._ConceptoEOS = txtConcepto._Codigo;
        }

        private void TxtConceptoIRPF__Browser_Click_After(bool tlAceptar)
        {
            // After browsing, whatever tlAceptar holds, the EOS concept is derived from the IRPF
            // code in the box. It is written both to the textbox and to the maintenance record
            // cast as Cuenta.
            ConceptoIRPF lConceptoFiltro = new ConceptoIRPF();
            txtConcepto._Codigo = lConceptoFiltro._ObtenerConceptoEOS(txtConceptoIRPF._Codigo);
            ((Cuenta)_ewMante)._ConceptoGastoIngreso = txtConcepto._Codigo;
            // Keeps the IRPF description label visible after the selection.
            txtConceptoIRPF._Esconder_Label = false;
        }

        private void TxtConceptoIRPF__Mante_Click_Before(ref bool tlOk)
        {
            // Before the maintenance button opens, it receives both codes joined by a pipe. For
            // example, IRPF "A1" and EOS "G05" give "A1|G05".
            txtConceptoIRPF._btMante._Codigo = txtConceptoIRPF._Codigo + "|" + txtConcepto._Codigo;
        }
        #endregion Concepto eos
    }
}
