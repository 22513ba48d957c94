/*
 * Event handlers for a maintenance form that edits one payment forecast (previsión de pago) and
 * keeps its controls, context menu and underlying _oPrevisionPago record in step. _oPrevisionPago
 * is the form's _ewMante cast at Load, and most handlers read or write it directly, so they assume
 * Load has already run. Changing the supplier rebuilds the bank list, derives cash or bank
 * settings and fills blank defaults from the supplier's account. While the bank list reloads,
 * _lRecargaBancos mutes the bank combo handler. _RevisarOpcionesMenu enables context menu items
 * from the forecast state and the form's editing state, and it reads the duplicando flag that the
 * duplicate handler raises.
 */
using System;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.txtbox;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPagoMante : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// A read-only user only gets a message. Otherwise, if _Duplicar succeeds, the form
        /// switches to EntrandoNuevo as if entering a new record. While duplicando is true,
        /// _RevisarOpcionesMenu keeps the Duplicar item disabled.
        /// </summary>
        private void ltsiDuplicarPrevision_Click(object sender, EventArgs e)
        {
            if (_NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de pago. No tiene permisos para duplicar la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if (_oPrevisionPago._Duplicar())
            {
                duplicando = true;
                _ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
                // For a foreign currency with a supplier loaded, the local amount is locked and
                // the exchange rate is reset to Indeterminado. Otherwise the user goes straight to
                // the amount box.
                if (_oPrevisionPago._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo && _oPrevisionPago._oProveedor != null)
                {
                    txtImporte.ReadOnly = true;
                    brinoria.ewbase.eTipoCambio TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
                    oDivisaCambio._TipoCambio = TipoCambio;
                }
                else
                {
                    txtImporte.Focus();
                    _Refresh();
                }
            }

            // Cleared on every path, including read-only access and a failed _Duplicar, so the
            // flag never outlives this handler.
            duplicando = false;
        }

        private void chkContado_CheckedChanged(object sender, EventArgs e)
        {
            // The variable holds the enabled state despite its name. The bank combo and account
            // box are usable only when Contado is unchecked.
            bool lDisable = !chkContado.Checked;
            cmbBancos.Enabled = txtCuentaBancaria.Enabled =
                lDisable;
            _RefrescarBanco();
            _Refresh();
        }

        private void cmbBancos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while _Cambio_Proveedor rebinds the combo's DataSource, so the selection
            // changes fired by that rebinding do not overwrite _Num_Banco.
            if (!_lRecargaBancos)
            {
                // A null SelectedValue converts to 0. The account box is then given the same bank
                // number as text.
                _oPrevisionPago._Num_Banco = Convert.ToInt32(cmbBancos.SelectedValue);
                txtCuentaBancaria._Banco = Convert.ToString(_oPrevisionPago._Num_Banco);
            }
        }

        /// <summary>
        /// Bank number 99 is the cash marker; _Cambio_Proveedor also tests for it. For a non-cash
        /// forecast the account box gets the supplier's account and the current bank number.
        /// _Num_Banco is then read back from the box, so it matches what the control holds, and a
        /// null text converts to 0.
        /// </summary>
        private void _RefrescarBanco()
        {
            if (chkContado.Checked)
            {
                _oPrevisionPago._Num_Banco = 99;
            }
            else
            {
                txtCuentaBancaria._CuentaContable = new brinoria.contabilidad.Cuenta(txtProveedor._Codigo);
                txtCuentaBancaria._Banco = Convert.ToString(_oPrevisionPago._Num_Banco);
                _oPrevisionPago._Num_Banco = Convert.ToInt32(txtCuentaBancaria._Banco);
            }
        }

        private void _RevisarOpcionesMenu()
        {
            // Deleting, editing and writing are allowed only while the forecast is neither Pagada
            // nor included in a document.
            _Permitir_borrado_Menu = _EstadoPrevision != eEstadoPrevision.Pagada && !_lIncluidaEnDocumento;
            _Permitir_edicion_Menu = _EstadoPrevision != eEstadoPrevision.Pagada && !_lIncluidaEnDocumento;
            _ewMante._ReadOnly = _EstadoPrevision == eEstadoPrevision.Pagada || _lIncluidaEnDocumento;
            // Items are looked up by key. Each key must exist in _MenuContext_OpcProc, or the
            // assignments below throw on a null item.
            ToolStripItem oToolStripItem = _MenuContext_OpcProc.Items["verfactura"];
            ToolStripItem oToolStripItem0 = _MenuContext_OpcProc.Items["verasiento"];
            ToolStripItem oToolStripItem1 = _MenuContext_OpcProc.Items["verprevis"];
            ToolStripItem oToolStripItem2 = _MenuContext_OpcProc.Items["verrecibos"];
            ToolStripItem menuContabilizar = _MenuContext_OpcProc.Items["contabilizar"];
            ToolStripItem menuAnular = _MenuContext_OpcProc.Items["anular"];
            ToolStripItem menuPerdonar = _MenuContext_OpcProc.Items["perdonar"];
            ToolStripItem menuDuplicar = _MenuContext_OpcProc.Items["duplicar"];
            // Perdonar and Duplicar start enabled. When _Factura is blank the whole block below is
            // skipped, so they stay enabled and the other items keep their previous state.
            menuPerdonar.Enabled = true;
            menuDuplicar.Enabled = true;
            bool lSoloLectura = _oPrevisionPago._Validar_Solo_Lectura();
            if (!string.IsNullOrEmpty(_oPrevisionPago._Factura.Trim()))
            {
                // A factura starting with "A00" counts as an advance. For example, "A0012" gives
                // true. The length check keeps Substring(0, 3) from throwing on a shorter text
                // such as "A0".
                bool lEsAnticipo = _oPrevisionPago._Factura.Trim().Length > 2 && _oPrevisionPago._Factura.Trim().Substring(0, 3) == "A00";
                switch (_EstadoPrevision)
                {
                    case eEstadoPrevision.Vacia:
                        // An empty forecast disables every item.
                        oToolStripItem1.Enabled = oToolStripItem.Enabled = oToolStripItem0.Enabled = menuContabilizar.Enabled = false;
                        oToolStripItem2.Enabled = menuAnular.Enabled = menuPerdonar.Enabled = menuDuplicar.Enabled = false;
                        break;
                    case eEstadoPrevision.Normal:
                        oToolStripItem.Enabled = oToolStripItem1.Enabled = oToolStripItem2.Enabled = true;
                        // Perdonar and Contabilizar require no payment number, no remesa above 0
                        // and an empty _Refundir.
                        menuPerdonar.Enabled = menuContabilizar.Enabled = string.IsNullOrWhiteSpace(_oPrevisionPago._Num_Pag)
                                               && _oPrevisionPago._Remesa <= 0 && string.IsNullOrWhiteSpace(_oPrevisionPago._Refundir);
                        // Duplicar reuses the Contabilizar result just computed, and it also
                        // excludes advances and a duplication in progress.
                        menuDuplicar.Enabled = menuContabilizar.Enabled && !lEsAnticipo && !duplicando;
                        oToolStripItem0.Enabled = menuAnular.Enabled = false;
                        if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                        {
                            menuDuplicar.Enabled = false;
                        }
                        break;
                    case eEstadoPrevision.Pagada:
                        oToolStripItem.Enabled = oToolStripItem1.Enabled = oToolStripItem2.Enabled = true;
                        menuContabilizar.Enabled = menuPerdonar.Enabled = menuDuplicar.Enabled = false;
                        // Anular and verasiento are offered only when the paid forecast is not in
                        // a grouping and has an asiento.
                        oToolStripItem0.Enabled = menuAnular.Enabled = string.IsNullOrWhiteSpace(_oPrevisionPago._Refundir)
                                                  && !string.IsNullOrWhiteSpace(_oPrevisionPago._Asi);
                        break;
                    case eEstadoPrevision.ContabilizadaSinEnlace:
                        oToolStripItem.Enabled = oToolStripItem1.Enabled = oToolStripItem2.Enabled = oToolStripItem0.Enabled =
                            menuAnular.Enabled = true;
                        menuContabilizar.Enabled = menuPerdonar.Enabled = menuDuplicar.Enabled = false;
                        break;
                    case eEstadoPrevision.Perdonada:
                        oToolStripItem.Enabled = oToolStripItem1.Enabled = oToolStripItem2.Enabled = menuContabilizar.Enabled = menuAnular.Enabled = true;
                        oToolStripItem0.Enabled = menuPerdonar.Enabled = menuDuplicar.Enabled = false;
                        break;
                }
                // _Recc disables Perdonar whatever the state set above.
                if (_oPrevisionPago._Recc)
                {
                    menuPerdonar.Enabled = false;
                }

                // Duplicar is also withheld while editing, and while a shown record is reported
                // read-only by _Validar_Solo_Lectura.
                if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    menuDuplicar.Enabled = false;
                }

                if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro & lSoloLectura)
                {
                    menuDuplicar.Enabled = false;
                }
            }
        }

        private void txtImporte_ValueChanged(object sender, EventArgs e)
        {
            decimal importe = ((NumericUpDown)sender).Value;
            // The model is written only in editable states. Values loaded into the control while
            // showing a record or waiting for a code are not copied back, but the label is
            // refreshed in every case.
            if (_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro &&
                _ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                _oPrevisionPago._Importe = importe;
            }

            _SetLabelImporte();
        }

        private void txtProveedor__Codigo_Cambiado()
        {
            _Cambio_Proveedor(txtProveedor._Codigo);
        }

        private void _Cambio_Proveedor(string tcProveedor)
        {
            // _lRecargaBancos is raised before the combo is rebound and lowered only at the end of
            // this method.
            _oPrevisionPago._Proveedor = tcProveedor;
            Cuenta oCuenta = new Cuenta(tcProveedor);
            _lRecargaBancos = true;
            //Cargar bancos para forma de pago
            System.Data.DataTable lotbBancos = oCuenta._DatosRelacionados._DatosBancarios._Bancos();
            cmbBancos.DataSource = lotbBancos;
            cmbBancos.DisplayMember = "BANCO";
            // ValueMember is set to "CODIGO" only when the table exists and has columns. Otherwise
            // it is cleared, since a bound ComboBox rejects a ValueMember naming a column it does
            // not have.
            if (lotbBancos != null && lotbBancos.Columns.Count > 0)
            {
                cmbBancos.ValueMember = "CODIGO";
            }
            else
            {
                cmbBancos.ValueMember = null;
            }

            // Cash is inferred from the stored bank number 99. If the checked state changes, this
            // fires chkContado_CheckedChanged; _RefrescarBanco then runs again.
            chkContado.Checked = _oPrevisionPago._Num_Banco == 99;
            _RefrescarBanco();
            // For a bank payment with a bank in the box, the supplier's account is set and the
            // stored bank number is restored if it is positive and not 99. The matching combo
            // entry is selected. If the model still has 0 and the box holds "2", for example,
            // _Num_Banco becomes 2.
            if (!chkContado.Checked && txtCuentaBancaria._Banco != null)
            {
                txtCuentaBancaria._CuentaContable = oCuenta;
                if (_oPrevisionPago._Num_Banco > 0 && _oPrevisionPago._Num_Banco != 99)
                {
                    txtCuentaBancaria._Banco = Convert.ToString(_oPrevisionPago._Num_Banco);
                }

                if (txtCuentaBancaria._Banco != null)
                {
                    cmbBancos.SelectedValue = txtCuentaBancaria._Banco;
                }

                if (_oPrevisionPago._Num_Banco == 0 && Convert.ToInt32(txtCuentaBancaria._Banco) > 0)
                {
                    _oPrevisionPago._Num_Banco = Convert.ToInt32(txtCuentaBancaria._Banco);
                }
            }
            else
            {
                // A cash payment, or no bank in the box, clears the account, IBAN and combo
                // selection.
                txtCuentaBancaria._CuentaContable = null;
                txtCuentaBancaria._Cuenta = txtCuentaBancaria._CuentaIban = "";
                cmbBancos.SelectedValue = 0;
            }

            // Bank and payment method come from the supplier's billing data only when still blank.
            // A bank number still at 0 falls back to 1.
            if (!string.IsNullOrWhiteSpace(tcProveedor))
            {
                //Forma de pago
                if (string.IsNullOrWhiteSpace(_oPrevisionPago._Banco))
                {
                    _oPrevisionPago._Banco = oCuenta._DatosRelacionados._DatosFacturacion._Banco;
                }

                if (string.IsNullOrWhiteSpace(_oPrevisionPago._Forma_Pago))
                {
                    _oPrevisionPago._Forma_Pago = oCuenta._DatosRelacionados._DatosFacturacion._FormaPago;
                    txtFormaPago._Codigo = _oPrevisionPago._Forma_Pago;
                }

                if (_oPrevisionPago._Num_Banco == 0)
                {
                    _oPrevisionPago._Num_Banco = 1;
                }
            }

            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                _oPrevisionPago._Proveedor = tcProveedor;
                // Only for a new forecast: a blank currency takes the supplier's currency, or else
                // the rate control's currency. A currency already set is replaced by the account's
                // billing currency, or else the company currency. The rate control is then
                // refreshed and the bindings rebuilt.
                if (string.IsNullOrWhiteSpace(_oPrevisionPago._Divisa))
                {
                    if (!string.IsNullOrWhiteSpace(_oPrevisionPago._oProveedor._Moneda))
                    {
                        _oPrevisionPago._Divisa = _oPrevisionPago._oProveedor._Moneda;
                    }
                    else
                    {
                        _oPrevisionPago._Divisa = oDivisaCambio._Divisa;
                    }
                }
                else
                {
                    _oPrevisionPago._Divisa = !string.IsNullOrEmpty(oCuenta._DatosRelacionados._DatosFacturacion._Moneda.Trim())
                                                ? oCuenta._DatosRelacionados._DatosFacturacion._Moneda
                                                : brinoria.@global.EW_GLOBAL._Empresa._Moneda;
                }

                oDivisaCambio._Refresh();
                _Binding();
            }

            // The Cuenta465 check runs before the reload flag is lowered, and the combo handler
            // resumes afterwards.
            ValidarDatosBancariosCtasAnticiposRemuneraciones(oCuenta);
            _lRecargaBancos = false;
        }

        private void ValidarDatosBancariosCtasAnticiposRemuneraciones(Cuenta toCuenta)
        {
            // The check runs only for new records and only when the whole chain of related data is
            // present and marked Cuenta465, so a missing link skips it rather than throwing.
            if (_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                 toCuenta != null &&
                !string.IsNullOrWhiteSpace(toCuenta._Codigo) &&
                toCuenta._DatosRelacionados != null &&
                toCuenta._DatosRelacionados._DatosBancarios != null &&
                toCuenta._DatosRelacionados._DatosBancarios._DatosRelacionados != null &&
                toCuenta._DatosRelacionados._DatosBancarios._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465)
            {
                CONTABILIDAD._ValidarCtasAnticiposRemuneraciones(toCuenta._Codigo);
            }
        }

        private void nudNumereb_Validated(object sender, EventArgs e)
        {
            // After the number is validated, the period is reset to the global "wc_any" variable.
            nudPeriodo.Value = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        }

        private void txtFactura_Validated(object sender, EventArgs e)
        {
            // Only while entering a new record, neither showing nor editing one, a validated
            // factura resets nudNumereb to 1.
            if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro
                && brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro != _ewMante._Estado)
            {
                nudNumereb.Value = 1;
            }
        }

        private void nudPeriodo_Leave(object sender, EventArgs e)
        {
            // A period below 2000, for example 1999, sends the form back to EsperandoCodigo, locks
            // the controls and returns focus to the period.
            if (((brinoria.objetos.ewnumericupdown)sender).Value < 2000)
            {
                _ewMante._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                _BloquearControles();
                nudPeriodo.Focus();
            }
        }

        private void txtBanco__Browser_Click_Before(ref bool tlOk)
        {
            // Nothing is queried in the designer. A blank bank account list leaves the browser
            // condition unchanged.
            if (DesignMode)
            {
                return;
            }

            string strListadoCtasBancarias = brinoria.functions.FUNCTIONS._Obtener_Cuentas_Bancarias();
            if (!string.IsNullOrWhiteSpace(strListadoCtasBancarias))
            {
                txtBanco._Browser_Condicion = " ( " + strListadoCtasBancarias + " ) ";
            }
        }

        private void btManteRemesa__Click_Before(ref bool tlOk)
        {
            // The pre-click hook returns tlOk = false. btManteRemesa_Click opens the remesa
            // itself.
            tlOk = false;
        }

        private void btManteRemesa_Click(object sender, EventArgs e)
        {
            // Remesa 0 means there is none to open. A non-numeric text would throw in
            // Convert.ToInt32.
            if (Convert.ToInt32(txtRemesa.Text) == 0)
            {
                global::brinoria.functions.FUNCTIONS._MessageBox("La remesa que pretende consultar no existe.", "Previsiones de pago", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // A remesa that is not found gets a message pointing the user to the fiscal year
                // where it was generated.
                if (CONTABILIDAD._ExisteRemesaPago(Convert.ToInt32(txtRemesa.Text)))
                {
                    new RemesaBancariaPago(Convert.ToInt32(txtRemesa.Text))._Show();
                }
                else
                {
                    global::brinoria.functions.FUNCTIONS._MessageBox("La remesa que pretende consultar no se encuentra en el ejercicio activo." + Environment.NewLine + Environment.NewLine + "Para acceder a la remesa, deberá hacerlo accediendo a la previsión de pago desde el ejercicio en el que se generó la remesa.", "Previsiones de pago", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }

        }

        private void btMantePagare_Click(object sender, EventArgs e)
        {
            PagarePago oPagare = new PagarePago();
            oPagare._Empresa = _lcEmpresa;
            oPagare._Banco = txtBanco._Codigo;
            oPagare._Pagare = txtPagare.Text;
            // The pagaré key joins company, bank and pagaré number with "|", for example "X|Y|Z".
            // The same values are also set on their own properties.
            oPagare._Codigo = _lcEmpresa + "|" + txtBanco._Codigo + "|" + txtPagare.Text;
            oPagare._ForzarShowDialog = true;
            oPagare._Show();
        }

        private void btMantePagare__Click_Before(ref bool tlOk)
        {
            // The pre-click hook returns tlOk = false, and btMantePagare_Click opens the pagaré.
            tlOk = false;
        }

        private void btManteRefundida__Click_Before(ref bool tlOk)
        {
            // The pre-click hook returns tlOk = false, and btManteRefundida_Click opens the
            // grouping.
            tlOk = false;
        }

        private void btManteRefundida_Click(object sender, EventArgs e)
        {
            // A blank refundida means the forecast is in no grouping. Otherwise the grouping opens
            // for that code and the current supplier.
            if (string.IsNullOrWhiteSpace(txtRefundida.Text))
            {
                _MessageBox("Esta previsión no está vinculada a ninguna agrupación.", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                new AgrupacionPrevisionesPago(txtRefundida.Text, txtProveedor._Codigo)._Show();
            }
        }

        private void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The paid and grouping stamps are repainted whenever the tab changes.
            ewSelloPagada.Refresh();
            ewSelloAgrupacion.Refresh();
        }

        private void txtEmision_Validated(object sender, EventArgs e)
        {
            // Focus moves to the foreign-currency amount when the rate control's currency differs
            // from the global currency, otherwise to the local amount.
            if (oDivisaCambio._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo)
            {
                txtImporteDiv.Focus();
            }
            else
            {
                txtImporte.Focus();
            }
        }

        private void txtImporte_Validated(object sender, EventArgs e)
        {
            // Once a non-zero amount is validated, the currency combo becomes read-only. It
            // reopens only when the amount goes back to 0.
            oDivisaCambio._ReadOnlyoCmbDivisa = ((brinoria.objetos.ewnumericupdown)sender).Value != 0;
        }

        private void txtImporteDiv_Validated(object sender, EventArgs e)
        {
            // The local amount box is reloaded from the model's _Importe, and the foreign amount
            // uses the document mask's decimal places.
            txtImporte.Value = _oPrevisionPago._Importe;
            txtImporteDiv.DecimalPlaces = loMascaraMonDoc._Num_Decimales;
            oDivisaCambio._ReadOnlyoCmbDivisa = ((brinoria.objetos.ewnumericupdown)sender).Value != 0;
        }

        private void frmPrevisionPagoMante_Load(object sender, EventArgs e)
        {
            // _oPrevisionPago must be assigned here before any handler that dereferences it runs.
            _oPrevisionPago = (PrevisionPago)_ewMante;
            _oPrevisionPago._Mostrar_Mensajes = true;
            _Refresh();
            VisibilidadDivisas();
        }

        private void txtOperacion_ValueChanged(object sender, EventArgs e)
        {
            // Outside EsperandoCodigo, an operation date missing from the model defaults to the
            // emission date. The format, model value, text and control value are all set so they
            // agree.
            if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (_oPrevisionPago._Fecha_Operacion == null)
                {
                    txtOperacion.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
                    _oPrevisionPago._Fecha_Operacion = txtEmision.Value;
                    txtOperacion.Text = Convert.ToString(txtEmision.Value);
                    txtOperacion.Value = txtEmision.Value;
                }
            }
        }
    }
}
