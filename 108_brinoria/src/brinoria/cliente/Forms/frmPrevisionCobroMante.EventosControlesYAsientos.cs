/*
 * Handles the control events and context-menu state for a record held in _oPrevisionCobro, which
 * the Load handler casts from _ewMante so both names refer to the same object.
 * _RevisarOpcionesMenu works out the read-only flag and which menu entries are active from
 * _EstadoPrevision, _lIncluidaEnDocumento and fields of that record. _Cambio_Cliente rebinds the
 * bank list and, for a new record, fills blank fields with the client's defaults. The button and
 * grid handlers open related records as dialogs, and the grid handlers then reload the record and
 * call _Refresh. The entry-navigation helpers check a 20-character prefix of a concepto and either
 * show one Asientos record or offer two of them in a popup menu.
 */
using System;
using brinoria.botones.Clases;
using brinoria.cliente.Clases;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.reports;
using System.Windows.Forms;
using _EstadosMantenimiento = brinoria.ewbase.ewMante._EstadosMantenimiento;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        #region Métodos y funciones

        /// <summary>
        /// Recomputes the edit and delete permissions and the context menu from the current state.
        /// Order matters: the switch sets entries for each _EstadoPrevision, and the _Recc and
        /// read-only checks run afterwards so they override anything the switch enabled.
        /// Perdonar.Enabled is reset to true first because the switch only sets its Visible
        /// property, and only the _Recc check turns Enabled off again.
        /// </summary>
        private void _RevisarOpcionesMenu() // Manz: [FSS00907]
        {
            // A record that is Cobrada, or already included in a document, can be neither deleted
            // nor edited, so _ReadOnly below is always the exact negation of both permissions.
            _Permitir_borrado_Menu = _EstadoPrevision != eEstadoPrevision.Cobrada && !_lIncluidaEnDocumento;
            _Permitir_edicion_Menu = _EstadoPrevision != eEstadoPrevision.Cobrada && !_lIncluidaEnDocumento;
            _ewMante._ReadOnly = _EstadoPrevision == eEstadoPrevision.Cobrada || _lIncluidaEnDocumento;

            // Items are fetched by name, so each of these names must exist in
            // _MenuContext_OpcProc; an unknown name gives a null item, and the assignments below
            // would then fail.
            var lcMenuItem_FactEmitida = _MenuContext_OpcProc.Items["verfactura"];
            var lcMenuItem_AsientoEmitido = _MenuContext_OpcProc.Items["verasiento"];
            var lcMenuItem_VerPrevision = _MenuContext_OpcProc.Items["verprevis"];
            var lcMenuItem_Dividir = _MenuContext_OpcProc.Items["dividir"];
            var lcMenuItem_Contabilizar = _MenuContext_OpcProc.Items["contabilizar"];
            var lcMenuItem_Perdonar = _MenuContext_OpcProc.Items["perdonar"];
            var lcMenuItem_Impagar = _MenuContext_OpcProc.Items["impagar"];
            var lcMenuItem_Anular = _MenuContext_OpcProc.Items["anular"];
            
            // Holds the first three characters of the trimmed _Factura, or an empty string when it
            // is shorter. For example, " A00123" gives "A00", and that value keeps Dividir
            // disabled in the Normal case.
            String lcSerieAbono = _oPrevisionCobro._Factura.Trim().Length > 2 ? _oPrevisionCobro._Factura.Trim().Substring(0, 3) : ""; // FLP00332
            Boolean lSoloLectura = _oPrevisionCobro._Validar_Solo_Lectura();  // FLP00332

            lcMenuItem_Perdonar.Enabled = true;
            switch (_EstadoPrevision)
            {
                // With an empty record the view entries are switched off, and every other entry is
                // switched off as well unless _Torbetro is set.
                case eEstadoPrevision.Vacia:
                    lcMenuItem_FactEmitida.Enabled = lcMenuItem_VerPrevision.Enabled = false;
                    // When _Torbetro is set, only the view options are touched. Processing options
                    // keep whatever state they had before.
                    if (!_Torbetro)
                    {
                        lcMenuItem_AsientoEmitido.Enabled = lcMenuItem_Contabilizar.Enabled = lcMenuItem_Impagar.Enabled = lcMenuItem_Dividir.Enabled = lcMenuItem_Perdonar.Visible = lcMenuItem_Anular.Enabled = false; // AMG04I22892
                    }
                    break;

                case eEstadoPrevision.Normal:
                    // A normal forecast always offers the invoice and forecast views, whatever
                    // _Torbetro is.
                    lcMenuItem_FactEmitida.Enabled = lcMenuItem_VerPrevision.Enabled = true;
                    if (!_Torbetro)
                    {
                        // Contabilizar, and whether Perdonar is visible, require a blank _Pagare,
                        // a _Remesa of zero or less, and a blank _Refundir. For example, _Remesa =
                        // 5 turns off both Contabilizar and Dividir.
                        lcMenuItem_Perdonar.Visible = lcMenuItem_Contabilizar.Enabled = (String.IsNullOrWhiteSpace(_oPrevisionCobro._Pagare) && _oPrevisionCobro._Remesa <= 0 && String.IsNullOrWhiteSpace(_oPrevisionCobro._Refundir));   // AMG04I22892
                        // Splitting needs the same conditions as Contabilizar and, in addition, a
                        // series other than "A00".
                        lcMenuItem_Dividir.Enabled = lcMenuItem_Contabilizar.Enabled && !lcSerieAbono.Equals("A00"); // FLP00332 
                        lcMenuItem_AsientoEmitido.Enabled = lcMenuItem_Impagar.Enabled = lcMenuItem_Anular.Enabled = false;
                    }
                    // This check runs after the _Torbetro block, so a record still being entered never
                    // allows splitting, whatever _Torbetro is.
                    if (_ewMante._Estado == _EstadosMantenimiento.EntrandoNuevo)
                    {
                        lcMenuItem_Dividir.Enabled = false;  // FLP00332
                    }
                    break;

                // Cobrada and ContabilizadaSinEnlace follow the same rules. When _Torbetro is set,
                // this case changes nothing at all, not even the view entries.
                case eEstadoPrevision.Cobrada:
                case eEstadoPrevision.ContabilizadaSinEnlace:
                    if (!_Torbetro)
                    {
                        lcMenuItem_FactEmitida.Enabled = lcMenuItem_Impagar.Enabled = lcMenuItem_VerPrevision.Enabled = lcMenuItem_Anular.Enabled = true;
                        lcMenuItem_Perdonar.Visible = lcMenuItem_Contabilizar.Enabled = lcMenuItem_Dividir.Enabled = false;
                        // The entry view is offered only when _Asi is filled in and the forecast
                        // belongs to no _Refundir grouping.
                        lcMenuItem_AsientoEmitido.Enabled = (String.IsNullOrWhiteSpace(_oPrevisionCobro._Refundir) && !String.IsNullOrWhiteSpace(_oPrevisionCobro._Asi));   // AMG04I22892
                    }
                    break;

                case eEstadoPrevision.Impagada:
                    lcMenuItem_FactEmitida.Enabled = lcMenuItem_VerPrevision.Enabled = true;
                    if (!_Torbetro)
                    {
                        lcMenuItem_Impagar.Enabled = lcMenuItem_Anular.Enabled = false;
                        // A nonzero _Impagado turns on the entry view. A zero _Impagado, together
                        // with no positive _Remesa and no _Pagare, turns on Contabilizar, Dividir
                        // and Perdonar's visibility instead, so this case never enables both
                        // groups at once.
                        lcMenuItem_AsientoEmitido.Enabled = _oPrevisionCobro._Impagado != 0; // AMG04J13601 Solo cuando ya no tenga el botón _EMITIDA activo
                        lcMenuItem_Perdonar.Visible = lcMenuItem_Contabilizar.Enabled = lcMenuItem_Dividir.Enabled = (_oPrevisionCobro._Impagado == 0 && _oPrevisionCobro._Remesa <= 0 && String.IsNullOrEmpty(_oPrevisionCobro._Pagare)); // AMG04I22892
                    }
                    break;

                // Only Contabilizar and Anular stay active. The invoice view is turned off whether
                // or not _Torbetro is set.
                case eEstadoPrevision.NoContabilizada:
                    lcMenuItem_VerPrevision.Enabled = true;
                    lcMenuItem_FactEmitida.Enabled = false;
                    if (!_Torbetro)
                    {
                        lcMenuItem_Contabilizar.Enabled = lcMenuItem_Anular.Enabled = true;
                        lcMenuItem_Perdonar.Visible = lcMenuItem_AsientoEmitido.Enabled = lcMenuItem_Impagar.Enabled = lcMenuItem_Dividir.Enabled = false;
                    }
                    break;
            }

            // This check runs after the switch, so a set _Recc disables Perdonar in every state,
            // including states where _Torbetro left the menu untouched.
            if (_oPrevisionCobro._Recc)
            {
                lcMenuItem_Perdonar.Enabled = false;
            }

            // When a saved record is being shown and _Validar_Solo_Lectura reports it as
            // read-only, splitting is blocked, whatever the switch set.
            if (_ewMante._Estado == _EstadosMantenimiento.MostrandoRegistro & lSoloLectura)
            {
                lcMenuItem_Dividir.Enabled = false;  // FLP00332
            }
        }

        /// <summary>
        /// Copies the control's value into _Importe only when the state is neither
        /// MostrandoRegistro nor zero, so moving through records never writes back into the record.
        /// The label is refreshed in every state.
        /// </summary>
        private void txtImporte_ValueChanged(object sender, System.EventArgs e) // Manz: [FSS00907]
        {
            // Manz.I [FSS00907]
            var lcImporte = ((NumericUpDown)sender).Value;
            if (_ewMante._Estado != _EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != 0)
            {
                _oPrevisionCobro._Importe = lcImporte;
            }
            _SetLabelImporte();
            // Manz.F [FSS00907]
        }

        /// <summary>
        /// Runs when the client code changes and passes _CodigoCliente on to _Cambio_Cliente.
        /// </summary>
        private void txtCliente__Codigo_Cambiado()
        {
            // Manz.I [FSS00907]
            _Cambio_Cliente(_CodigoCliente);
            // Manz.F [FSS00907]
        }

        /// <summary>
        /// Sets the client on the record and rebinds cmbBancos to that client's banks. For a new
        /// record it then chooses a bank number; for an existing record it selects the stored bank
        /// in the combo. For a new record with a client code, it also fills blank fields with the
        /// client's defaults. _lRecargaBancos stays true from the rebinding until the end of the
        /// method.
        /// </summary>
        private void _Cambio_Cliente(String tcCliente) // Manz: [FSS00907]
        {
            // Manz.I [FSS00907]
            _oPrevisionCobro._Cliente = tcCliente;
            var lcCliente = _oPrevisionCobro._oCliente;

            // The flag is raised before DataSource is replaced, because replacing a combo's
            // DataSource can raise its selection events while the new list is still loading.
            _lRecargaBancos = true;
            // ValueMember and DisplayMember are set before DataSource, so the combo binds to the
            // CODIGO and BANCO columns from the start.
            cmbBancos.ValueMember = "CODIGO";
            cmbBancos.DisplayMember = "BANCO";
            cmbBancos.DataSource = lcCliente._Bancos();

            if (_ewMante._Estado == _EstadosMantenimiento.EntrandoNuevo)
            {
                if (this.cmbBancos.SelectedValue != null)
                {
                    var lcdBanco = lcCliente._Banco_Predeterminado();
                    // A default bank whose codigo is 0 counts as no default, and the record falls
                    // back to bank 1. For example, codigo 3 gives _Num_Banco = 3, while a null row
                    // or codigo 0 gives 1.
                    if (lcdBanco != null && System.Convert.ToInt32(lcdBanco["codigo"]) != 0)
                    {
                        _oPrevisionCobro._Num_Banco = System.Convert.ToInt32(lcdBanco["codigo"]);
                    }
                    else
                    {
                        _oPrevisionCobro._Num_Banco = 1;
                    }
                }
                else
                {
                    _oPrevisionCobro._Num_Banco = 1;
                }

                // RECC always starts cleared and disabled on a new record, and only the check
                // below can enable it again.
                _oPrevisionCobro._Recc = false;
                chkRECC.Checked = false;
                chkRECC.Enabled = false;

                // RECC can be enabled only when the client has _RECC set, the record's _Ejercicio
                // equals DB.Ejercicio_EW as an integer, and the C_ALBVEN value fetched for this
                // empresa and factura is blank.
                if ((_oPrevisionCobro._oCliente._RECC) && Convert.ToInt32(DB.Ejercicio_EW) == _oPrevisionCobro._Ejercicio)
                {
                    String lcDivisa_AlbaranVenta = DB.SQLValor("C_ALBVEN", new[] { "EMPRESA", "FACTURA" }, new object[] { _oPrevisionCobro._Empresa, _oPrevisionCobro._Factura }, "FACTURA", "GESTION").ToString();

                    chkRECC.Enabled = String.IsNullOrWhiteSpace(lcDivisa_AlbaranVenta);
                }
            }
            else if (this.cmbBancos.SelectedValue != null && _oPrevisionCobro._Num_Banco - 1 >= 0
                && _oPrevisionCobro._Num_Banco != 99 && _oPrevisionCobro._Num_Banco < this.cmbBancos.Items.Count)
            {

                // The stored bank number counts from 1, so bank 1 selects index 0. The guard
                // accepts only numbers from 1 to Items.Count - 1, excluding 99. For example,
                // _Num_Banco = 3 with five items selects index 2.
                this.cmbBancos.SelectedIndex = _oPrevisionCobro._Num_Banco - 1;
            }

            // A bank number of 99 ticks chkContado. The branches below then either bind the
            // account control to the client, or clear the account, IBAN, bank selection and
            // mandate.
            chkContado.Checked = (_oPrevisionCobro._Num_Banco == 99);

            if (!chkContado.Checked)
            {
                txtCuentaBancaria._Cliente = lcCliente;
                // Only a real bank number, positive and not 99, is passed to txtCuentaBancaria as
                // text. The combo is then aligned with whatever bank the account control holds.
                if (_oPrevisionCobro._Num_Banco > 0 && _oPrevisionCobro._Num_Banco != 99)
                {
                    txtCuentaBancaria._Banco = System.Convert.ToString(_oPrevisionCobro._Num_Banco);
                }
                if (txtCuentaBancaria._Banco != null)
                {
                    this.cmbBancos.SelectedValue = txtCuentaBancaria._Banco;
                }
            }
            else    // _lClieSinBanc
            {
                txtCuentaBancaria._Cliente = null;
                txtCuentaBancaria._Cuenta = txtCuentaBancaria._CuentaIban = "";
                this.cmbBancos.SelectedValue = 0;
                txtMandatos._Codigo = "";
            }

            // Except for _Divisa, these defaults fill only blank fields, so values that were
            // already loaded or typed are kept.
            if (_ewMante._Estado == _EstadosMantenimiento.EntrandoNuevo && !String.IsNullOrWhiteSpace(tcCliente))
            {
                if (String.IsNullOrWhiteSpace(_oPrevisionCobro._BancoPrevisto))
                {
                    _oPrevisionCobro._BancoPrevisto = lcCliente._BancoPrevisto;
                }

                if (String.IsNullOrWhiteSpace(_oPrevisionCobro._Forma_Pago))
                {
                    _oPrevisionCobro._Forma_Pago = lcCliente._FormaPago;
                }

                // _lVencob also decides whether the vendor and cobrador controls are visible (see
                // the Load handler). Both fields default to the client's _Vendedor.
                if (_lVencob)
                {
                    if (String.IsNullOrWhiteSpace(_oPrevisionCobro._Vendedor))
                    {
                        _oPrevisionCobro._Vendedor = lcCliente._Vendedor; // ManuelJi FSS01033
                    }

                    if (String.IsNullOrWhiteSpace(_oPrevisionCobro._Cobrador))
                    {
                        _oPrevisionCobro._Cobrador = lcCliente._Vendedor; // ManuelJi FSS01033
                    }
                }

                // A blank _Divisa takes the client's _Moneda, or oDivisaCambio._Divisa when the
                // client has none. A filled-in _Divisa is overwritten with the client's _Moneda,
                // or with the company currency when that is blank.
                if (String.IsNullOrWhiteSpace(_oPrevisionCobro._Divisa))            // AMG04I20540 [FSS02032]
                {
                    if (!String.IsNullOrWhiteSpace(lcCliente._Moneda))              // Si el cliente tiene divisa asignada
                    {
                        _oPrevisionCobro._Divisa = lcCliente._Moneda;               // Pondremos por defecto la divisa que tiene el cliente asignada
                    }
                    else                                                            // Si no es así
                    {
                        _oPrevisionCobro._Divisa = oDivisaCambio._Divisa;
                    }
                }
                else
                {
                    _oPrevisionCobro._Divisa = string.IsNullOrEmpty(lcCliente._Moneda.Trim()) ? EW_GLOBAL._Empresa._Moneda : lcCliente._Moneda;
                }
                // Any currency other than _lcMonedaEmpresa disables the mandate control, and a
                // default mandate is looked for only when the currency is the company currency.
                if (_oPrevisionCobro._Divisa != _lcMonedaEmpresa)
                {
                    txtMandatos.Enabled = false;
                }
                if (String.IsNullOrWhiteSpace(_oPrevisionCobro._Mandato) && _oPrevisionCobro._Divisa == _lcMonedaEmpresa)
                {
                    // Manz.I [FSS00907]
                    var lnBanco = _oPrevisionCobro._Num_Banco == 0 || _oPrevisionCobro._Num_Banco == 99 ? -1 : _oPrevisionCobro._Num_Banco;
                    // A bank number of 0 or 99 is passed to _MandatoPorDefecto as -1; any other
                    // number is passed as it is. The result is also stored in _cOldValueMandato as
                    // the starting value.
                    _oPrevisionCobro._Mandato = Mandatos._MandatoPorDefecto(_oPrevisionCobro._oCliente._TRelMandatos, lnBanco, true);
                    _cOldValueMandato = _oPrevisionCobro._Mandato;
                }

                // Refreshes oDivisaCambio after _Divisa has been set above.
                oDivisaCambio._Refresh(); // FLP00332
            }

            _lRecargaBancos = false;
            // Manz.F [FSS00907]
        }

        private void nudOrden_Validated(object sender, System.EventArgs e)
        {
            // After the order field is validated, the period is reset from the global variable
            // wc_any, converted to an integer.
            this.nudPeriodo.Value = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")); // FLP00332
        }

        #endregion

        /// <summary>
        /// A validated invoice number resets the order to 1 only in states other than showing or
        /// editing a record.
        /// </summary>
        private void txtFactura_Validated(object sender, System.EventArgs e) ////#I[JJD20251010.PAS00076.FSS02471] ANT#I[MTV20181120.TKT00004.FSS01372]
        {
            if (_ewMante._Estado != _EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != _EstadosMantenimiento.EditandoRegistro) //MTV. Protección para evitar recargar el maestro durante la navegación al cambiar el valor del campo y que cambien los valores. #I[MTV20181120.TKT00004.FSS01372]
            {
                this.nudOrden.Value = 1;
            }
        } // #F[JJD20251010.PAS00076.FSS02471] ANT#F[MTV20181120.TKT00004.FSS01372]
        /// <summary>
        /// In design mode the method returns at once. At run time, when _lcCajaTPV is not blank and
        /// _Obtener_Cuentas_Bancarias returns a non-blank condition, the browser is limited to that
        /// condition wrapped in parentheses. tlOk is left as it was.
        /// </summary>
        private void txtBancoPrevisto__Browser_Click_Before(ref bool tlOk)
        {
            if (this.DesignMode) { return; }

            if (!string.IsNullOrWhiteSpace(_lcCajaTPV))
            {
                string lcBancosCaja = FUNCTIONS._Obtener_Cuentas_Bancarias();
                if (!string.IsNullOrWhiteSpace(lcBancosCaja))
                {
                    txtBancoPrevisto._Browser_Condicion = " ( " + lcBancosCaja + " ) ";
                }
            }
        }

        /// <summary>
        /// In any nonzero state, a missing _Fecha_Operacion is filled from txtEmision, and the
        /// control is switched to date format and given the same value. _Fecha_Operacion is set
        /// before Value, so when setting Value raises this handler again the HasValue check stops
        /// it after one pass.
        /// </summary>
        private void txtOperacion_ValueChanged(object sender, System.EventArgs e)
        {
            if (_ewMante._Estado != 0)
            {
                //FLP00894:Control de envío a pagare cambia banco dejando la fecha sin emitir
                if (!_oPrevisionCobro._Fecha_Operacion.HasValue)
                {
                    this.txtOperacion.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                    _oPrevisionCobro._Fecha_Operacion = txtEmision.Value;
                    this.txtOperacion.Text = Convert.ToString(txtEmision.Value);
                    this.txtOperacion.Value = txtEmision.Value;
                }
            }

        }

        /// <summary>
        /// Applies the same cash-box account filter as the forecast-bank browser, but to txtBanco.
        /// </summary>
        private void txtBanco__Browser_Click_Before(ref bool tlOk)//AMG04C26647
        {
            if (this.DesignMode) { return; }

            if (!string.IsNullOrWhiteSpace(_lcCajaTPV))
            {
                string lcBancosCaja = FUNCTIONS._Obtener_Cuentas_Bancarias();
                if (!string.IsNullOrWhiteSpace(lcBancosCaja))
                {
                    txtBanco._Browser_Condicion = " ( " + lcBancosCaja + " ) ";
                }
            }
        }

        private void btManteRemesa__Click_Before(ref bool tlOk) { tlOk = false; } // AMG04C03174

        /// <summary>
        /// Opens the remittance whose number is in txtRemesa, so the text must convert to an
        /// integer. A zero shows a "does not exist" message; a number that _ExisteRemesaCobro does
        /// not find shows a message about the active fiscal year; otherwise a RemesaBancariaCobro
        /// is shown.
        /// </summary>
        private void btManteRemesa_Click(object sender, System.EventArgs e) // AMG04C01700
        {
            // Manz.I [FSS00907]
            if (Convert.ToInt32(this.txtRemesa.Text) == 0)
            {
                FUNCTIONS._MessageBox("La remesa que pretende consultar no existe.", "Previsiones de cobro", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (CONTABILIDAD._ExisteRemesaCobro(Convert.ToInt32(this.txtRemesa.Text))) // AMG04G08618
            {
                RemesaBancariaCobro lcRemesa = new RemesaBancariaCobro(Convert.ToInt32(this.txtRemesa.Text));
                lcRemesa._Show();
            }
            else
            {
                // AMG04G08618  I.
                string lcTitle = "Previsiones de cobro";
                string lcMessage = "La remesa que pretende consultar no se encuentra en el ejercicio activo." + Environment.NewLine + Environment.NewLine
                                 + "Para acceder a la remesa, deberá hacerlo accediendo a la previsión de cobro desde el ejercicio en el que se generó la remesa.";
                FUNCTIONS._MessageBox(lcMessage, lcTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
                // AMG04G08618  F.
            }
            // Manz.F [FSS00907]
        }

        private void btMantePagare_Click(object sender, System.EventArgs e) // AMG04C01700
        {
            PagareCobro Gestion = new PagareCobro();
            Gestion._Empresa = _lcEmpresa;
            Gestion._Cliente = _CodigoCliente;
            Gestion._Pagare = this.txtPagare.Text;
            // The key joins empresa, client and note with "|". For example, empresa "01", client
            // "4300" and note "P12" give "01|4300|P12".
            Gestion._Codigo = _lcEmpresa + "|" + _CodigoCliente + "|" + this.txtPagare.Text;
            Gestion._ForzarShowDialog = true;

            Gestion._Show();
        }

        private void btMantePagare__Click_Before(ref bool tlOk) { tlOk = false; } // AMG04C03174

        private void btManteRefundida__Click_Before(ref bool tlOk) { tlOk = false; } // AMG04C03161

        /// <summary>
        /// An empty txtRefundida shows an information message; otherwise the grouping with that
        /// code is opened.
        /// </summary>
        private void btManteRefundida_Click(object sender, System.EventArgs e) // AMG04G21001
        {
            // Manz.I [FSS00907]
            if (string.IsNullOrWhiteSpace(this.txtRefundida.Text))
            {
                _MessageBox("Esta previsión no está vinculada a ninguna agrupación.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else
            {
                var lcAgrupacionPrevisionesCobro = new AgrupacionPrevisionesCobro(this.txtRefundida.Text);
                lcAgrupacionPrevisionesCobro._Show();
            }
            // Manz.F [FSS00907]
        }

        private void ewtcPaginas_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both stamp controls are redrawn every time the selected tab changes.
            this.ewSelloCobrada.Refresh();
            this.ewSelloAgrupacion.Refresh();
        }

        /// <summary>
        /// Opens the selected history row as a dialog through btMantes. Type PC opens PREV_COB with
        /// empresa|periodo|factura|orden|num_impago|0, type PP opens PREV_PAG with
        /// empresa|periodo|cuenta|factura|orden|0, and any other type opens nothing. Whenever a row
        /// is selected, the current record is reloaded and refreshed afterwards.
        /// </summary>
        private void cmdVerPrevision_Click(object sender, System.EventArgs e) // AMG04C205011, AMG04C03174
        {
            // Manz.I [FSS00907]
            if (ewgridHistorico.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else
            {
                int lnFilaSel = ewgridHistorico.CurrentCell.RowIndex;
                // The tipo cell must not be null, because its value is converted with ToString.
                string lcTipoPrevision = ewgridHistorico["tipo", lnFilaSel].Value.ToString();

                btMantes oBtMantes = new btMantes();
                oBtMantes._ShowDialog = true;

                switch (lcTipoPrevision)
                {
                    case "PC":
                        oBtMantes._NombreMante = "PREV_COB";
                        // The factura is trimmed and right-aligned to width 10. For example,
                        // empresa "01", periodo 3, factura "123", orden 1 and num_impago 0 give
                        // "01|3|       123|1|0|0".
                        oBtMantes._Codigo = Convert.ToString(ewgridHistorico["empresa", lnFilaSel].Value) + "|" +
                            Convert.ToInt16(ewgridHistorico["periodo", lnFilaSel].Value).ToString() + "|" +
                            Convert.ToString(ewgridHistorico["factura", lnFilaSel].Value).Trim().PadLeft(10) + "|" +
                            Convert.ToInt16(ewgridHistorico["orden", lnFilaSel].Value).ToString() + "|" +
                            Convert.ToInt16(ewgridHistorico["num_impago", lnFilaSel].Value).ToString() + "|" +
                            0.ToString();
                        oBtMantes.PerformClick();
                        break;

                    case "PP":
                        // For PP, the factura width comes from the configured wn_factcompra length
                        // instead of the fixed 10 used for PC.
                        Int32 lnLenCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                        oBtMantes._NombreMante = "PREV_PAG";
                        oBtMantes._Codigo = Convert.ToString(ewgridHistorico["empresa", lnFilaSel].Value) + "|" +
                            Convert.ToInt16(ewgridHistorico["periodo", lnFilaSel].Value).ToString() + "|" +
                            Convert.ToString(ewgridHistorico["cuenta", lnFilaSel].Value) + "|" +
                            Convert.ToString(ewgridHistorico["factura", lnFilaSel].Value).Trim().PadLeft(lnLenCampo) + "|" +
                            Convert.ToInt16(ewgridHistorico["orden", lnFilaSel].Value).ToString() + "|" +
                            0.ToString();
                        oBtMantes.PerformClick();
                        break;

                    default:
                        break;
                }
            }

            _oPrevisionCobro._Load();
            _Refresh();
            // Manz.F [FSS00907]
        }

        /// <summary>
        /// Works like the PC branch of cmdVerPrevision_Click, but reads from ewgridAgrupacion and
        /// always opens PREV_COB, without checking a type column.
        /// </summary>
        private void cmdVerPrevisionAgrupacion_Click(object sender, System.EventArgs e) // AMG04C205011 
        {
            // Manz.I [FSS00907]
            if (ewgridAgrupacion.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else
            {
                int lnFilaSel = ewgridAgrupacion.CurrentCell.RowIndex;

                btMantes oBtMantes = new btMantes();
                oBtMantes._ShowDialog = true;
                oBtMantes._NombreMante = "PREV_COB";
                oBtMantes._Codigo = Convert.ToString(ewgridAgrupacion["empresa", lnFilaSel].Value) + "|" +
                    Convert.ToInt16(ewgridAgrupacion["periodo", lnFilaSel].Value).ToString() + "|" +
                    Convert.ToString(ewgridAgrupacion["factura", lnFilaSel].Value).Trim().PadLeft(10) + "|" +
                    Convert.ToInt16(ewgridAgrupacion["orden", lnFilaSel].Value).ToString() + "|" +
                    Convert.ToInt16(ewgridAgrupacion["num_impago", lnFilaSel].Value).ToString() + "|" +
                    0.ToString();
                oBtMantes.PerformClick();
            }

            _oPrevisionCobro._Load();
            _Refresh();
            // Manz.F [FSS00907]
        }

        /// <summary>
        /// Passes the row's trimmed guid_id to DB.SQLREGValor with IMPAGOS and GUID_IDDES, then
        /// routes on the tipo of the result: PREV_REPER and PREV_FACT, PREV_PAGO, and PREV_NUEVA
        /// each go to their own navigation helper. A blank guid, a null result or any other tipo
        /// shows the no-entry message. After any of these outcomes the record is reloaded.
        /// </summary>
        private void cmdVerAsiento_Click(object sender, System.EventArgs e)//AMG04C205011   //  AMG04X11777
        {
            // Manz.I [FSS00907]
            if (ewgridHistorico.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else
            {
                int lnFilaSel = ewgridHistorico.CurrentCell.RowIndex;
                var lcGuid_idOri = ewgridHistorico["guid_id", lnFilaSel].Value.ToString().Trim();
                var lcAsi = ewgridHistorico["asi", lnFilaSel].Value.ToString().Trim();

                if (!String.IsNullOrWhiteSpace(lcGuid_idOri))
                {
                    var lcImpaDev = DB.SQLREGValor("IMPAGOS", "GUID_IDDES", lcGuid_idOri, "COMUNES");
                    if (lcImpaDev != null)
                    {
                        switch (Convert.ToString(lcImpaDev["tipo"]).Trim())
                        {
                            case "PREV_REPER":
                            case "PREV_FACT":
                                _Navegar_Asientos_Gastos_Repercutidos(lcGuid_idOri);
                                break;

                            case "PREV_PAGO":
                                _Navegar_Asientos_Gastos_Factura(lcGuid_idOri);
                                break;

                            case "PREV_NUEVA":
                                _Navegar_Asientos_Gastos_Contabilizar(lcGuid_idOri, lcAsi);
                                break;

                            default:
                                _MessageBox("No existe ningún asiento relacionado con la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                break;
                        }
                    }
                    else
                    {
                        _MessageBox("No existe ningún asiento relacionado con la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    _MessageBox("No existe ningún asiento relacionado con la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            _oPrevisionCobro._Load();
            _Refresh();
            // Manz.F [FSS00907]
            // AMG04X11777 I.
        }

        /// <summary>
        /// When the guid is set and the PREVI_CL result is not null, the lcAsi argument is replaced
        /// by that result's asi. If the concepto starts with the fixed 20-character prefix, a
        /// two-item menu is offered. Otherwise, or when the guid is blank, lcAsi is shown directly.
        /// When the guid is set but the result is null, nothing is shown.
        /// </summary>
        private void _Navegar_Asientos_Gastos_Contabilizar(string lcGuid_idOri, string lcAsi)
        {
            if (!String.IsNullOrWhiteSpace(lcGuid_idOri))
            {
                var lcPrevisiones = DB.SQLREGValor("PREVI_CL", "GUID_ID", lcGuid_idOri, "COMUNES");
                if (lcPrevisiones != null)
                {
                    lcAsi = Convert.ToString(lcPrevisiones["asi"]).Trim();
                    String lcConcepto = Convert.ToString(lcPrevisiones["concepto"]).Trim();

                    // The length check runs first so that Substring(0, 20) is never called on a
                    // concepto shorter than the prefix.
                    if (lcConcepto.Length >= 20 && lcConcepto.Substring(0, 20) == "ASIENTO DEVOLUCION  ")
                    {
                        // A new popup menu is built on each call. Each option's handler captures
                        // lcAsi or lcConcepto, so a click uses the values read here.
                        ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();

                        menu.Items.Clear();
                        menu.Items.Add("Ver asiento de cobro impagado");
                        menu.Items[0].Name = "Opcion1";
                        menu.Items[0].BackColor = System.Drawing.SystemColors.Menu;
                        menu.Items[0].Enabled = true;
                        menu.Items["Opcion1"].Click += new System.EventHandler((object a, EventArgs b) =>
                        {
                            _Mostrar_Asiento(lcAsi);
                        });

                        menu.Items.Add("Ver asiento de devolución");
                        menu.Items[1].Name = "Opcion2";
                        menu.Items[1].BackColor = System.Drawing.SystemColors.Menu;
                        menu.Items[1].Enabled = true;
                        menu.Items["Opcion2"].Click += new System.EventHandler((object a, EventArgs b) =>
                        {
                            // Takes up to 20 characters after the prefix, so a shorter
                            // concepto (after Trim) is read to its end.
                            _Mostrar_Asiento(lcConcepto.Substring(20, Math.Min(20, lcConcepto.Length - 20)));
                        });

                        menu.AutoClose = true;
                        // The menu appears at the current mouse position, and AutoClose lets it
                        // close without a choice being made.
                        menu.Show(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
                        menu.Select();
                    }
                    else
                    {
                        _Mostrar_Asiento(lcAsi);
                    }
                }
            }
            else
            {
                _Mostrar_Asiento(lcAsi);
            }
        }  //  AMG04X11777

        /// <summary>
        /// Reads the PREVIS result for the guid. A concepto that starts with the fixed 20-character
        /// prefix carries a second entry number in characters 20 to 39. With an asi, both entries
        /// are offered in a menu; without one, only the entry from the concepto is shown. Any other
        /// concepto shows the asi. Substring(20, 20) needs a trimmed concepto of at least 40
        /// characters.
        /// </summary>
        private void _Navegar_Asientos_Gastos_Factura(String lcGuid_id)
        {
            String lcConcepto, lcAsi;

            var lcPrevisiones = DB.SQLREGValor("PREVIS", "GUID_ID", lcGuid_id, "COMUNES");
            if (lcPrevisiones != null)
            {
                lcConcepto = Convert.ToString(lcPrevisiones["concepto"]).Trim();
                lcAsi = Convert.ToString(lcPrevisiones["asi"]).Trim();

                if (lcConcepto.Length >= 20 && lcConcepto.Substring(0, 20) == "ASIENTO PREVISIÓN   ")
                {

                    if (!String.IsNullOrWhiteSpace(lcAsi))
                    {
                        ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();

                        menu.Items.Clear();
                        menu.Items.Add("Ver asiento de la factura de los gastos bancarios");
                        menu.Items[0].Name = "Opcion1";
                        menu.Items[0].BackColor = System.Drawing.SystemColors.Menu;
                        menu.Items[0].Enabled = true;
                        menu.Items["Opcion1"].Click += new System.EventHandler((object a, EventArgs b) =>
                        {
                            // Takes the 20 characters that follow the prefix, which are characters
                            // 20 to 39 of the trimmed concepto.
                            _Mostrar_Asiento(lcConcepto.Substring(20, 20));
                        });

                        menu.Items.Add("Ver asiento de la contabilización de los gastos bancarios");
                        menu.Items[1].Name = "Opcion2";
                        menu.Items[1].BackColor = System.Drawing.SystemColors.Menu;
                        menu.Items[1].Enabled = true;
                        menu.Items["Opcion2"].Click += new System.EventHandler((object a, EventArgs b) =>
                        {
                            _Mostrar_Asiento(lcAsi);
                        });

                        menu.AutoClose = true;
                        menu.Show(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
                        menu.Select();
                    }
                    else
                    {
                        _Mostrar_Asiento(lcConcepto.Substring(20, 20));
                    }
                }
                else
                {
                    _Mostrar_Asiento(lcAsi);
                }
            }
        }
        
        /// <summary>
        /// Follows the same pattern as _Navegar_Asientos_Gastos_Factura, but reads the PREVI_CL
        /// result and checks its own prefix. The first option shows the entry taken from the
        /// concepto, and the second shows the asi.
        /// </summary>
        private void _Navegar_Asientos_Gastos_Repercutidos(String lcGuid_id)
        {
            String lcConcepto, lcAsi;

            var lcPrevisiones = DB.SQLREGValor("PREVI_CL", "GUID_ID", lcGuid_id, "COMUNES");
            if (lcPrevisiones != null)
            {
                lcConcepto = Convert.ToString(lcPrevisiones["concepto"]).Trim();
                lcAsi = Convert.ToString(lcPrevisiones["asi"]).Trim();

                if (lcConcepto.Length >= 20 && lcConcepto.Substring(0, 20) == "ASIENTO REPERCUTIR  ")
                {
                    if (!String.IsNullOrWhiteSpace(lcAsi))
                    {
                        ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();

                        menu.Items.Clear();
                        menu.Items.Add("Ver asiento de la factura de los gastos repercutidos al cliente");
                        menu.Items[0].Name = "Opcion1";
                        menu.Items[0].BackColor = System.Drawing.SystemColors.Menu;
                        menu.Items[0].Enabled = true;
                        menu.Items["Opcion1"].Click += new System.EventHandler((object a, EventArgs b) =>
                        {
                            _Mostrar_Asiento(lcConcepto.Substring(20, 20)); 
                        });

                        menu.Items.Add("Ver asiento del cobro de la previsión");
                        menu.Items[1].Name = "Opcion2";
                        menu.Items[1].BackColor = System.Drawing.SystemColors.Menu;
                        menu.Items[1].Enabled = true;
                        menu.Items["Opcion2"].Click += new System.EventHandler((object a, EventArgs b) =>
                        {
                            _Mostrar_Asiento(lcAsi); 
                        });

                        menu.AutoClose = true;
                        menu.Show(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
                        menu.Select();
                    }
                    else
                    {
                        _Mostrar_Asiento(lcConcepto.Substring(20, 20));
                    }
                }
                else
                {
                    _Mostrar_Asiento(lcAsi);
                }
            }
        }
        
        /// <summary>
        /// A blank number shows the no-entry message. Otherwise an Asientos object is built with
        /// origin Defecto and shown only when its _Numero is positive, so a number that gives no
        /// positive _Numero shows neither a window nor a message.
        /// </summary>
        private void _Mostrar_Asiento(string tcAsi = "")
        {
            // Manz.I [FSS00907]
            if (string.IsNullOrWhiteSpace(tcAsi) == true)
            {
                _MessageBox("No existe ningún asiento relacionado con la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            var lcAsiento = new Asientos(tcAsi, eTipoOrigenAsiento.Defecto);
            if (lcAsiento._Numero > 0)
                lcAsiento._Show();
            // Manz.F [FSS00907]
        }

        /// <summary>
        /// _oPrevisionCobro is assigned here from _ewMante, so the handlers above can use it only
        /// after Load has run. The cast fails unless the object is a PrevisionCobro. Without
        /// _lVencob, the vendor and cobrador controls are hidden and chkRECC moves up to
        /// txtVendedor's row. _lRECC alone decides whether RECC is visible.
        /// </summary>
        private void frmPrevisionCobroMante_Load(object sender, System.EventArgs e)
        {
            _oPrevisionCobro = (PrevisionCobro)_ewMante;
            _oPrevisionCobro._Mostrar_Mensajes = true;
            ewlblVendedor.Visible = _lVencob;
            ewlblCobrador.Visible = _lVencob;
            txtVendedor.Visible = _lVencob;
            txtCobrador.Visible = _lVencob;
            if (!_lVencob)
                chkRECC.Top = txtVendedor.Top;
            chkRECC.Visible = _lRECC;
            _Refresh();
            VisibilidadDivisas();
        }
    }
}
