/*
 * Adds the action menu to the collection-forecast maintenance form and overrides its new, edit,
 * save, cancel and close steps. Save runs every field check first: client, issue and due dates,
 * issue date inside the fiscal year, mandate against client, and both bank accounts. It calls the
 * base save only when all checks pass, then refreshes. Menu actions that work on the forecast
 * through another dialog or a domain method reload _oPrevisionCobro and call _Refresh afterwards,
 * so the form shows the stored state. The cash checkbox, the bank combo and _RefrescarBanco keep
 * the bank number, account control and mandate in step, with _lRecargaBancos and the remembered
 * old bank and mandate values shared between them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.db;
using brinoria.objetos;
using brinoria.global;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.cliente.UserControls;

using brinoria.tpv;
using brinoria.tpv.Clases;
using brinoria.contabilidad;
using brinoria.ewbase;

namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        #region Sobreescritura de métodos ewform

        /// <summary>
        /// Builds the right-click menu. Each item is added by text, and the last entry of the
        /// collection then gets its name and click handler. This relies on Add appending at the
        /// end, so a new item must be added and configured in that same order. "Ver factura" and
        /// "Ver previsiones del cliente" are added in every mode.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Ver factura");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verfactura";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiVerFactura_Click);

            // In Torbetro mode the journal-entry view and every option that changes or prints the
            // forecast are left out of the menu.
            if (!_Torbetro)
            {
                toMenuStrip.Items.Add("Ver asiento");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verasiento";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiVerAsiento_Click);
            }

            toMenuStrip.Items.Add("Ver previsiones del cliente");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verprevis";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiVerPrevisiones_Click);

            // This second mode check wraps the separator, the split, post, cancel,
            // mark-as-collected and unpaid actions, and the print option. In that mode the menu
            // therefore ends after the client forecasts item.
            if (!_Torbetro)
            {
                //opciones
                toMenuStrip.Items.Add(new ToolStripSeparator());

                toMenuStrip.Items.Add("Dividir");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "dividir";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiDividirPrevision_Click);

                toMenuStrip.Items.Add("Contabilizar cobro");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "contabilizar";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiContabilizarCobro_Click);

                toMenuStrip.Items.Add("Anular cobro");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "anular";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiAnularCobro_Click);

                toMenuStrip.Items.Add("Marcar como cobrada");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "perdonar";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiMarcarCobrada_Click);

                toMenuStrip.Items.Add("Impagar previsión");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "impagar";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiImpagarPrevision_Click);

                //imprimir
                toMenuStrip.Items.Add(new ToolStripSeparator());
                toMenuStrip.Items.Add("Imprimir recibo");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "imprimirrecibo";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiImprimirRecibo_Click);
            }
        }

        /// <summary>
        /// After the base reset, a new forecast starts with order 1 and with the period taken from
        /// the global variable wc_any. Convert.ToInt32 throws if that variable is not numeric.
        /// Focus then moves to the number part of the invoice control.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();

            this.nudOrden.Value = 1;
            this.nudPeriodo.Value = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            this.txtFactura._Pasar_Foco_Numero();
        }

        protected override void _Editar()
        {
            bool _lEditar = true;

            // A non-blank _Refundir marks the forecast as part of a grouping. Editing is refused
            // with a stop message, and base._Editar is never reached, so the form stays in its
            // current mode.
            if (!string.IsNullOrWhiteSpace(_oPrevisionCobro._Refundir))
            {
                string _cLiteral = "La previsión que intenta modificar es de una agrupación y que para modificarla deberá modificar la agrupación en el formulario de agrupación manual de previsiones de cobro.";
                FUNCTIONS._MessageBox(_cLiteral, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);

                _lEditar = false;
            }

            if (_lEditar)
            {
                base._Editar();
            }
        }

        /// <summary>
        /// Every check runs even after an earlier one fails, so all error icons appear at once.
        /// Bank errors go into _lBien1 and _lBien2 rather than _lBien, but all three are combined
        /// before saving.
        /// </summary>
        protected override bool _Guardar()
        {
            bool _lBien = true;
            bool _lBien1 = true, _lBien2 = true;

            // ##################### Controles @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
            if (string.IsNullOrWhiteSpace(_CodigoCliente))
            {
                _ControlError(txtCliente, "Debe introducir el código de cliente", ErrorIconAlignment.MiddleLeft);
                _lBien = false;
            }

            // A null issue or due date flags its control. The comparisons further down are lifted
            // nullable comparisons, which are false for null and add no second error in the
            // current-year branch.
            if (_oPrevisionCobro._Fecha_Emision == null)
            {
                _ControlError(txtEmision, "Debe introducir la fecha de emisión de la previsión", ErrorIconAlignment.MiddleLeft);
                _lBien = false;
            }

            if (_oPrevisionCobro._Fecha_Vencim == null)
            {
                _ControlError(txtVencimiento, "Debe introducir la fecha de vencimiento de la previsión", ErrorIconAlignment.MiddleLeft);
                _lBien = false;
            }

            // Validamos la al fecha de la previsión corresponde con la del ejercicio
            DateTime ldDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            string lcEjercicio = DB.Ejercicio_EW;
            // When the forecast belongs to the working fiscal year (DB.Ejercicio_EW), the issue
            // date must fall between wd_periodoini and wd_periodofin inclusive. For any other year
            // only the calendar year of the date must equal _Ejercicio. For example, a forecast of
            // a past year dated one day before 1 January of that year fails.
            if (_oPrevisionCobro._Ejercicio == Convert.ToInt32(lcEjercicio))
            {
                if (_oPrevisionCobro._Fecha_Emision < ldDesde || _oPrevisionCobro._Fecha_Emision > ldHasta)
                {
                    _ControlError(txtEmision, "No se puede crear una previsión con una fecha de emisión no contenida en el año de esta.", ErrorIconAlignment.MiddleLeft);
                    _lBien = false;
                }
            }
            else
            {
                // A null issue date reaches Convert.ToDateTime as a null object and becomes
                // DateTime.MinValue (year 1). In this branch that mismatches and adds a second
                // error on the emission field.
                DateTime lFecha = Convert.ToDateTime(_oPrevisionCobro._Fecha_Emision);
                if (lFecha.Year != _oPrevisionCobro._Ejercicio)
                {
                    _ControlError(txtEmision, "No se puede crear una previsión con una fecha de emisión no contenida en el año de esta.", ErrorIconAlignment.MiddleLeft);
                    _lBien = false;
                }
            }

            //Validamos que el mandato pertenezoc al cliente indicado en la previsión
            string _cNewValue = string.Empty;
            string _cOldValue = string.Empty;
            if (!string.IsNullOrEmpty(txtMandatos._Codigo)) _cNewValue = Convert.ToString(this.txtMandatos._Codigo).Trim();
            _cOldValue = Convert.ToString(txtMandatos.Tag).Trim();
            // The mandate is checked only when the bank code is non-null and both mandate and
            // client are filled in. It is validated against the client and the two IBAN pieces
            // joined. The last argument tells the validator whether the mandate code changed from
            // its Tag value.
            if (txtBanco._Codigo != null && !string.IsNullOrWhiteSpace(txtMandatos._Codigo) && !string.IsNullOrWhiteSpace(_CodigoCliente))
            {
                string _cError = Mandatos._ValidaMandato(_CodigoCliente, txtCuentaBancaria._Iban + txtCuentaBancaria._CuentaIban, txtMandatos._Codigo, _cNewValue != _cOldValue);

                if (!string.IsNullOrEmpty(_cError))
                {
                    this._ControlError(txtMandatos, _cError, ErrorIconAlignment.MiddleLeft);
                    _lBien = false;
                    // Traemos la página en cuestion
                    ewtcPaginas.SelectedIndex = tpGeneral.TabIndex;
                }
            }

            // Collection bank: the account is validated only when the trimmed code differs from
            // the Tag value. A failure sets _lBien1 and shows the collection tab.
            string _cNewBanco = string.Empty;
            string _cOldBanco = string.Empty;
            if (!string.IsNullOrEmpty(txtBanco._Codigo)) _cNewBanco = Convert.ToString(this.txtBanco._Codigo).Trim();
            _cOldBanco = Convert.ToString(txtBanco.Tag).Trim();
            if (txtBanco._Codigo != null)
            {
                if (!string.IsNullOrEmpty(txtBanco._Codigo.Trim()) && !string.IsNullOrWhiteSpace(_CodigoCliente))
                {
                    if (_cNewBanco != _cOldBanco)
                    {
                        string _lcError = _oPrevisionCobro._Validar_Cuentas_Bancarias(_cNewBanco);
                        if (!string.IsNullOrEmpty(_lcError))
                        {
                            _lBien1 = false;
                            this._ControlError(txtBanco, _lcError, ErrorIconAlignment.MiddleLeft);
                            // Traemos la página en cuestion
                            ewtcPaginas.SelectedIndex = tpCobro.TabIndex;
                        }
                    }

                    // A save that has a collection bank and a client stamps today's date as the
                    // collection date, truncated to the date format, only when the bank changed.
                    if (_cNewBanco != _cOldBanco)
                        _oPrevisionCobro._Fecha_Cobro = Convert.ToDateTime(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
                }
                else if (!string.IsNullOrWhiteSpace(_CodigoCliente) && string.IsNullOrEmpty(_cNewBanco) && !string.IsNullOrEmpty(_cOldBanco) && _cNewBanco != _cOldBanco)
                {
                    _oPrevisionCobro._Fecha_Cobro = null;
                }
            }

            // The planned bank gets the same changed-only account validation as the collection
            // bank. A failure sets _lBien2 and shows the collection tab, but it never touches the
            // collection date.
            string _cNewBancoPrevisto = string.Empty;
            string _cOldBancoPrevisto = string.Empty;
            if (!string.IsNullOrEmpty(txtBancoPrevisto._Codigo)) _cNewBancoPrevisto = Convert.ToString(this.txtBancoPrevisto._Codigo).Trim();
            _cOldBancoPrevisto = Convert.ToString(txtBancoPrevisto.Tag).Trim();
            if (txtBancoPrevisto._Codigo != null && !string.IsNullOrEmpty(txtBancoPrevisto._Codigo.Trim()) && !string.IsNullOrWhiteSpace(_CodigoCliente) && _cNewBancoPrevisto != _cOldBancoPrevisto)
            {
                string _lcError = _oPrevisionCobro._Validar_Cuentas_Bancarias(_cNewBancoPrevisto);
                if (!string.IsNullOrEmpty(_lcError))
                {
                    _lBien2 = false;
                    this._ControlError(txtBancoPrevisto, _lcError, ErrorIconAlignment.MiddleLeft);
                    // Traemos la página en cuestion
                    ewtcPaginas.SelectedIndex = tpCobro.TabIndex;
                }
            }
            // ##################### Fin Controles @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@

            _lBien = _lBien && _lBien1 && _lBien2 && base._Guardar();

            // Provocamos un refresco del control, esto lo hacemos por los controles del tab de mandatos
            if (_lBien)
            {
                _Refresh();
            }

            return _lBien;
        }

        /// <summary>
        /// After the base cancel restores the record, focus goes back to the invoice control.
        /// </summary>
        protected override void _Cancelar()
        {
            base._Cancelar();

            // Se pone foco a factura
            txtFactura.Focus();
        }

        /// <summary>
        /// The grouping document is unlocked before base.OnFormClosing raises the closing event.
        /// The unlock therefore happens even if a FormClosing handler later sets e.Cancel.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            agrupacionPrevisionesCobro._Bloquear_Documento(false);

            base.OnFormClosing(e);
        }

        #endregion

        #region Eventos del formulario
        // **********************************  MENU Opciones **********************************
        private void ltsiVerPrevisiones_Click(object sender, EventArgs e)
        {
            // An empty client control is filled from the forecast so the forecasts dialog opens
            // for that client. Afterwards the forecast is reloaded and the form refreshed, since
            // the dialog works on the same records.
            if (string.IsNullOrEmpty(txtCliente._Codigo) && !string.IsNullOrEmpty(_oPrevisionCobro._Cliente))
                txtCliente._Codigo = _oPrevisionCobro._Cliente;

            new frmPrevisionCobro(txtCliente._Codigo)._ShowDialog();
            _oPrevisionCobro._Load();
            this._Refresh();
        }

        private void ltsiVerFactura_Click(object sender, EventArgs e)
        {
            // The invoice is shown, then the forecast is reloaded and the form refreshed.
            this._oPrevisionCobro._Show_Factura();
            this._oPrevisionCobro._Load();
            this._Refresh();
        }

        private void ltsiVerAsiento_Click(object sender, EventArgs e)
        {
            // Posted forecasts that have a collection date and whose _Asi text is CONTAPLUS or
            // FACTURAPLUS (trimmed, any case) have no entry to open. The method shows a message
            // and returns before _Show_Asiento and before any reload.
            if (_oPrevisionCobro._Asiento && _oPrevisionCobro._Fecha_Cobro != null && _oPrevisionCobro._Asi != null && !string.IsNullOrWhiteSpace(_oPrevisionCobro._Asi))
            {
                if (_oPrevisionCobro._Asi.Trim().ToUpper() == "CONTAPLUS" || _oPrevisionCobro._Asi.Trim().ToUpper() == "FACTURAPLUS")
                {
                    string lcMensaje = "No hay asiento de cobro asociado ya que esta previsión se ha traspasado desde ContaPlus/FacturaPlus.";
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            this._oPrevisionCobro._Show_Asiento();
            // The code is captured before reloading and reassigned, so _Load(_cCodigo) reads the
            // same record again after the entry viewer closes.
            string _cCodigo = _oPrevisionCobro._Codigo;
            // Se recarga la previsión 
            _oPrevisionCobro._Codigo = _cCodigo;
            this._oPrevisionCobro._Load(_cCodigo);

            this._Refresh();
        }

        /// <summary>
        /// Posting a collection is refused for read-only access. Otherwise the entered amount is
        /// compared with the forecast amount, the form is saved, and the collection goes either to
        /// the point-of-sale collection screen or to the collections dialog followed by
        /// _Contabilizar.
        /// </summary>
        public void ltsiContabilizarCobro_Click(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de cobro. No tiene permisos para contabilizar cobro de la previsión.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            bool _lBien = true;
            // Comprobamos que si la divisa de la previsión no está en divisa se utilice el importe en divisa, si no el normal.
            // dependiendo de si es divisa o no, tendremos que utilizar el importe o el importe div.
            decimal _nImporteOriginal = !string.IsNullOrWhiteSpace(_oPrevisionCobro._Divisa) && _oPrevisionCobro._Divisa != _lcMonedaEmpresa ? _oPrevisionCobro._ImporteDiv : _oPrevisionCobro._Importe;
            decimal _nImporteCobro = !string.IsNullOrWhiteSpace(_oPrevisionCobro._Divisa) && _oPrevisionCobro._Divisa != _lcMonedaEmpresa ? txtImporteDiv.Value : txtImporte.Value;
            if (Math.Abs(_nImporteCobro) > Math.Abs(_nImporteOriginal))
            {
                string lcCobro = _nImporteCobro.ToString().Trim();
                string lcOriginal = _nImporteOriginal.ToString().Trim();
                String lcError = "El importe que se cobra (" + lcCobro + ") no puede superar el importe de la previsión (" + lcOriginal + "), _Contabilizar";

                _MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _lBien = false;
            }

            if (_lBien)
            {
                // This fresh object only carries the currency, exchange rate type, rate and client
                // into frmCobros. It is not the forecast being posted.
                PrevisionCobro _oPrevisionGuardar = new PrevisionCobro();

                // Pending edits are saved before posting so the collection works on the stored
                // forecast.
                this._Guardar();

                // When wl_sage50 is true, the TPV module must be active; otherwise this part is
                // always true. A non-blank wc_CajaTPV is also required. In that case the
                // point-of-sale collection screen is opened with a list holding only this
                // forecast.
                if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) ? EW_GLOBAL._ModuloActivo("TPV")
                                                                            : true) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"))))
                {
                    CobrosPrevision oPrevCobroMain = new CobrosPrevision() { _Divisa = this._oPrevisionCobro._Divisa };
                    oPrevCobroMain._lisPrevis = new List<PrevisionCobro>() { this._oPrevisionCobro };
                    oPrevCobroMain._Load();
                    oPrevCobroMain._Show();
                }
                else
                {
                    _oPrevisionGuardar._Divisa = oDivisaCambio._Divisa;
                    eTipoCambio _oTipoCambioBase;

                    // The rate is the client's agreed rate for the forecast currency at today's
                    // date, truncated through the date format. The out parameter returns the rate
                    // type used.
                    decimal _lnCambio = _oPrevisionCobro._oCliente._CambioPactado(_oPrevisionCobro._Divisa, Convert.ToDateTime(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate)), out _oTipoCambioBase);

                    _oPrevisionGuardar._TipoCambio = _oTipoCambioBase;
                    _oPrevisionGuardar._Cambio = _lnCambio;
                    _oPrevisionGuardar._oCliente = _oPrevisionCobro._oCliente;

                    // The dialog receives the client, the planned bank and the due date. Its bank
                    // is preset to the actual collection bank when one is set, else to the planned
                    // bank.
                    frmCobros _frmCobros = new frmCobros(_oPrevisionCobro._Cliente, false, _oPrevisionGuardar, _oPrevisionCobro._BancoPrevisto, true, _oPrevisionCobro._Fecha_Vencim);
                    _frmCobros._Banco = !string.IsNullOrWhiteSpace(_oPrevisionCobro._Banco)? _oPrevisionCobro._Banco : _oPrevisionCobro._BancoPrevisto;
                    _frmCobros._ShowDialog();

                    if (_frmCobros.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // Posting continues only when the dialog returns OK with both a date and a
                        // bank. A date in a closed month shows an error and returns, which also
                        // skips the reload and refresh at the end.
                        if (_frmCobros._FechaCobro != null && !string.IsNullOrWhiteSpace(_frmCobros._Banco))
                        {
                            DateTime ldFecha = _frmCobros._FechaCobro.Value;
                            //comprovamos que el mes no esté cerrado
                            if (FUNCTIONS._Comprovar_Mes_Cerrado(ldFecha) == true)
                            {
                                _MessageBox("La fecha de cobro de la previsión (asiento de cobro) pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                return;
                            }

                            //Contabilizamos el cobro
                            decimal? _lnCambioAsiento = _frmCobros._Cambio;
                            string lcBancoCliente = _frmCobros._Banco;

                            // The full forecast amount in its own currency is posted, not the
                            // amount typed in the form. That is _Importe when the currency equals
                            // the company currency, else _ImporteDiv.
                            decimal _ImporteDivisa = _oPrevisionCobro._Divisa == EW_GLOBAL._Empresa._Moneda ? _oPrevisionCobro._Importe : _oPrevisionCobro._ImporteDiv;
                            _oPrevisionCobro._Mostrar_Mensajes = true;
                            if (string.IsNullOrEmpty(_oPrevisionCobro._Cliente))
                                _oPrevisionCobro._Cliente = _CodigoCliente;
                            // A null dialog rate becomes 0 through Convert.ToDecimal. On a
                            // successful post the collection date stored by _Contabilizar is shown
                            // in the general tab.
                            if (_oPrevisionCobro._Contabilizar(lcBancoCliente, ldFecha, _ImporteDivisa, Convert.ToDecimal(_lnCambioAsiento), null, false, false))
                            {
                                txtCobroGeneral.Value = Convert.ToDateTime(_oPrevisionCobro._Fecha_Cobro);
                            }
                        }
                    }
                }

                // Both posting paths end here, so the form always shows what was actually stored.
                _oPrevisionCobro._Load();
                this._Refresh();
            }
        }

        /// <summary>
        /// Marking as collected is refused for read-only access. Otherwise the form is saved first,
        /// then _Perdonar runs on the stored forecast, followed by a reload.
        /// </summary>
        private void ltsiMarcarCobrada_Click(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de cobro. No tiene permisos para marcar como cobrada la previsión.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            this._Guardar();
            this._oPrevisionCobro._Perdonar();
            this._oPrevisionCobro._Load();
            this._Refresh();
        }

        /// <summary>
        /// Cancelling the collection is refused for read-only access. _Descontabilizar(false) is
        /// followed only by _Refresh, with no explicit _Load, so the form shows the object as that
        /// method left it.
        /// </summary>
        public void ltsiAnularCobro_Click(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de cobro. No tiene permisos para anular cobro de la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            this._oPrevisionCobro._Descontabilizar(false);
            this._Refresh();
        }

        /// <summary>
        /// The unpaid dialog edits this same forecast object with _Linkado set. On OK the unpaid
        /// entry is dated with _ImpagoGastosBancariosFecha when the dialog filled it, else today. A
        /// closed month aborts before _Impagar and skips the reload. Any other outcome, including a
        /// cancelled dialog, reloads and refreshes.
        /// </summary>
        private void ltsiImpagarPrevision_Click(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de cobro. No tiene permisos para impagar la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            frmPrevisionCobroImpagos _frmPrevisionCobroImpagos = new frmPrevisionCobroImpagos() { _PrevisionCobro = _oPrevisionCobro };
            _frmPrevisionCobroImpagos._PrevisionCobro._Linkado = true;
            _frmPrevisionCobroImpagos._ShowDialog();
            if (_frmPrevisionCobroImpagos.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                DateTime _Fecha = DateTime.Today;
                if (_oPrevisionCobro._ImpagoGastosBancariosFecha != null)
                {
                    _Fecha = Convert.ToDateTime(_oPrevisionCobro._ImpagoGastosBancariosFecha);
                }

                if (FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha) == true)
                {
                    _MessageBox("La fecha del impago de la previsión (asiento de impago) pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.", MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                _oPrevisionCobro._Impagar(_Fecha);
            }

            _oPrevisionCobro._Load();
            this._Refresh();
        }

        /// <summary>
        /// A new print document is bound to the forecast before _Print(true) runs, so the receipt
        /// is built from the current forecast data.
        /// </summary>
        private void ltsiImprimirRecibo_Click(object sender, EventArgs e)
        {
            _oPrevisionCobro._DocPrint = new DocPrintPrevisionCobro(_oPrevisionCobro);
            this._oPrevisionCobro._Print(true);
        }

        /// <summary>
        /// Splitting is refused for read-only access. Otherwise the split dialog works on this
        /// forecast, and the form reloads afterwards to show the changed amounts.
        /// </summary>
        private void ltsiDividirPrevision_Click(object sender, EventArgs e)
        {
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de cobro. No tiene permisos para dividir la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            new frmPrevisionDividir(this._oPrevisionCobro)._ShowDialog();
            _oPrevisionCobro._Load();
            this._Refresh();
        }

        #endregion

        #region Eventos de control

        /// <summary>
        /// Cash payment disables the bank combo and account control and makes the mandate
        /// read-only. The mandate control's Enabled state is changed only when the currency differs
        /// from the company currency. _RefrescarBanco then clears or restores the bank data.
        /// </summary>
        private void chkContado_CheckedChanged(object sender, EventArgs e)
        {
            bool _lCtbancaria = !this.chkContado.Checked;

            this.cmbBancos.Enabled = this.txtCuentaBancaria.Enabled = _lCtbancaria;
            this.txtMandatos._ReadOnly = this.chkContado.Checked;
            if (this.oDivisaCambio._Divisa != this._lcMonedaEmpresa)
            {
                this.txtMandatos.Enabled = _lCtbancaria;
            }

            _RefrescarBanco();
        }

        /// <summary>
        /// A checked RECC box locks the collection bank control.
        /// </summary>
        private void chkRECC_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBanco.Enabled = !chkRECC.Checked;
        }

        /// <summary>
        /// _lRecargaBancos is true while _RefrescarBanco sets the combo programmatically. In that
        /// case this handler skips its work, so the remembered mandate is not replaced by the
        /// client's default.
        /// </summary>
        private void cmbBancos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lo hacemos así xqq al refrescar también hacemos lo mismo que aquí y me provocaría un problema.
            if (!_lRecargaBancos)
            {
                // The chosen bank number is pushed to the forecast, the account control and the
                // mandate control. The default mandate for that client and bank then replaces the
                // current one, and WriteValue copies it to the bound data source.
                _oPrevisionCobro._Num_Banco = Convert.ToInt32(cmbBancos.SelectedValue);

                txtCuentaBancaria._Banco = Convert.ToString(_oPrevisionCobro._Num_Banco);
                txtMandatos._Banc_Cli = _oPrevisionCobro._Num_Banco;
                // Cargamos el mandato predeterminado para el cliente y la cuanta seleccionada
                txtMandatos._Codigo = Mandatos._MandatoPorDefecto(_oPrevisionCobro._oCliente._TRelMandatos, _oPrevisionCobro._Num_Banco, true);

                // Forzamos un writeValue en el control de mandatos para que se refresque.
                if (txtMandatos.DataBindings.Count > 0) txtMandatos.DataBindings[0].WriteValue();
            }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Toggling cash saves the current mandate and bank in _cOldValueMandato and
        /// _cOldValueBanco before clearing the account, setting the combo to 0 and the bank number
        /// to 99. Unchecking restores them. For example, bank "2" with mandate M becomes 99 with no
        /// mandate, then goes back to 2 with M.
        /// </summary>
        private void _RefrescarBanco()
        {
            if (this.chkContado.Checked)
            {
                _cOldValueMandato = txtMandatos._Codigo;
                _cOldValueBanco = txtCuentaBancaria._Banco;

                txtCuentaBancaria._Cliente = null;
                this.txtCuentaBancaria._Iban = this.txtCuentaBancaria._Cuenta = this.txtCuentaBancaria._CuentaIban = "";
                this.cmbBancos.SelectedValue = 0;
                this.txtMandatos._Codigo = "";
                _oPrevisionCobro._Num_Banco = 99;
            }
            else
            {
                // With no remembered bank, the bank comes from the forecast's _Num_Banco and is
                // written back through the account control. The mandate is taken from the
                // forecast's _Mandato.
                txtCuentaBancaria._Cliente = new Cliente(txtCliente._Codigo);

                if(!string.IsNullOrEmpty(_cOldValueBanco)) {
                    txtCuentaBancaria._Banco = Convert.ToString(_cOldValueBanco);
                    _oPrevisionCobro._Num_Banco = Convert.ToInt32(_cOldValueBanco);
                    txtMandatos._Codigo = _cOldValueMandato;
                } else {
                    txtCuentaBancaria._Banco = Convert.ToString(_oPrevisionCobro._Num_Banco);
                    _oPrevisionCobro._Num_Banco = Convert.ToInt32(txtCuentaBancaria._Banco);
                    txtMandatos._Codigo = this._oPrevisionCobro._Mandato;
                }
                

                // The flag is raised around the combo assignment so cmbBancos_SelectedIndexChanged
                // ignores this programmatic change.
                this._lRecargaBancos = true;
                this.cmbBancos.SelectedValue = txtCuentaBancaria._Banco;
                this._lRecargaBancos = false;
            }

            // Forzamos el write del refresco
            if (this.txtMandatos.DataBindings.Count > 0) this.txtMandatos.DataBindings[0].WriteValue();
        }

        #endregion
    }
}
