/*
 * Extends the payment-forecast maintenance form with currency-dependent field visibility, a
 * context menu of query and payment actions, and overrides of the base new, edit, save, cancel and
 * delete steps. The menu handlers hand the real work to the _oPrevisionPago business object, then
 * reload it and call _Refresh so the form shows what was stored. Saving first checks the provider,
 * the dates against the exercise and any changed bank account, and only then runs base._Guardar.
 * Posting a payment opens a modal payment dialog, rejects a closed month and posts through
 * _Contabilizar. When a till is configured it also saves and prints a till ticket. The duplicando
 * flag is cleared by both save and cancel.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Data.SqlClient;
using brinoria.botones.Clases;
using brinoria.objetos;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;
using System.ComponentModel.Design;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul;
using System.Security.Policy;
using static brinoria.@global.EW_GLOBAL;
using brinoria.formul.Forms;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPagoMante : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Shows or hides the exchange-rate and foreign-amount controls from llDivisaVCompra and
        /// from whether the chosen currency differs from the company currency. It returns false
        /// only when currency handling is on and the document currency equals
        /// EW_GLOBAL._Moneda._Codigo. Example: llDivisaVCompra true with the company currency
        /// selected hides the rate box, rate button, foreign amount and symbol, and returns false.
        /// </summary>
        private bool VisibilidadDivisas ()
        {
            bool llMostrarDivisaDoc = true;
            if (llDivisaVCompra == true)
            {
                this.oDivisaCambio.Show();
                if (this.oDivisaCambio._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    this.oDivisaCambio.ShowoNudCotiza();
                    this.oDivisaCambio.ShowBtCotiza();
                    this.txtImporteDiv.Show();
                    this.ewlabel1.Show();
                    this.oSimbolo.Show();
                }
                else
                {
                    this.oDivisaCambio.HideoNudCotiza();
                    this.oDivisaCambio.HideBtCotiza();
                    this.txtImporteDiv.Hide();
                    this.oSimbolo.Hide();
                    llMostrarDivisaDoc = false;
                }
            }
            else
            {
                this.oDivisaCambio.Hide();
                this.txtImporteDiv.Hide();
                this.oSimbolo.Hide();
                this.ewlabel1.Hide();
            }

            // Outside plain display mode, and with a forecast code loaded, txtImporte becomes
            // read-only while a foreign currency is selected and editable again for the company
            // currency.
            if (llDivisaVCompra == true
                && this._ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro
                && this._oPrevisionPago._Codigo != "")
                this.txtImporte.ReadOnly = (this.oDivisaCambio._Divisa != EW_GLOBAL._Moneda._Codigo);

            return llMostrarDivisaDoc;
        }

        protected override void _PrepararMenu(brinoria.objetos.ewcontextmenustrip toMenuStrip)
        {
            // Opciones de consulta.
            base._PrepararMenu(toMenuStrip);

            // Items.Add(string) appends at the end, so Count - 1 is the item just added. That
            // index receives its Name key and Click handler, and the same three-line pattern
            // repeats for every entry below.
            toMenuStrip.Items.Add("Ver factura");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verfactura";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiVerFactura_Click);

            toMenuStrip.Items.Add("Ver asiento");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verasiento";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiVerAsiento_Click);

            toMenuStrip.Items.Add("Ver previsiones del proveedor");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verprevis";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiVerPrevisiones_Click);

            toMenuStrip.Items.Add("Ver recibos");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verrecibos";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiVerRecibos_Click);


            // separador diálogo de pago.

            toMenuStrip.Items.Add(new ToolStripSeparator());
            
            
            // diálogo de pago.
            toMenuStrip.Items.Add("Contabilizar pago");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "contabilizar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiContabilizarPago_Click);

            toMenuStrip.Items.Add("Marcar como pagada");
            // The "Marcar como pagada" entry is keyed "perdonar" and runs _Perdonar through
            // ltsiMarcarPagada_Click.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "perdonar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiMarcarPagada_Click);

            toMenuStrip.Items.Add("Anular pago");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "anular";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiAnularPago_Click);


            //Duplicar previsión
            toMenuStrip.Items.Add("Duplicar previsión");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this.ltsiDuplicarPrevision_Click);
            

        }

        /// <summary>
        /// A new record starts with receipt number 1 and the period taken from the global "wc_any"
        /// variable, and the cursor goes to the provider box.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();
            nudNumereb.Value = 1;
            // Convert.ToInt32 throws if "wc_any" does not hold numeric text.
            nudPeriodo.Value = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            txtProveedor._setTxtBoxFocus();
        }


        /// <summary>
        /// A forecast with a non-blank _Refundir belongs to a merge, so a stop message is shown and
        /// base._Editar is not called. Otherwise edit mode starts and the menu options are reviewed
        /// for the new state.
        /// </summary>
        protected override void _Editar()
        {
            bool llEditar = true;
            //si es de refundición, bloqueo la edición
            if (string.IsNullOrWhiteSpace(_oPrevisionPago._Refundir) == false)
            {
                FUNCTIONS._MessageBox(string.Format("La previsión que intenta modificar es de una agrupación y que para modificarla deberá modificar la agrupación en el formulario de agrupación manual de previsiones de cobro."), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                llEditar = false;
            }
            if (llEditar)
            {
                base._Editar();
                _RevisarOpcionesMenu();
            }
        }

        /// <summary>
        /// Every check runs even after one fails, so all failing fields get an error icon at once.
        /// base._Guardar is reached only when all of them passed, because the &amp;&amp; at the end
        /// short-circuits. duplicando is cleared whatever the outcome, and the form refreshes only
        /// on success.
        /// </summary>
        protected override bool _Guardar()
        {
            bool lbok = true;
            bool cuentasOK = true;

            if (string.IsNullOrWhiteSpace(txtProveedor._Codigo))
            {
                _ControlError(txtProveedor, "Debe introducir el código de proveedor", System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                lbok = false;
            }
            // A missing emission date also escapes the range check further down, because comparing
            // a null nullable date with < or > yields false.
            if (_oPrevisionPago._Fecha_Emision == null)
            {
                _ControlError(txtEmision, "Debe introducir la fecha de emisión de la previsión", System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                lbok = false;
            }
            if (_oPrevisionPago._Fecha_Vencim == null)
            {
                _ControlError(txtVencimiento, "Debe introducir la fecha de vencimiento de la previsión", System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                lbok = false;
            }
            // La fecha de emisión debe estar dentro del año de la previsión; si no, se muestra error y no se sigue con la operación.
            DateTime dfechaIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dfechaFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            string lcEjercicioActual = DB.Ejercicio_EW;
            // For the open exercise, the emission date must lie between wd_periodoini and
            // wd_periodofin. For any other exercise, only its calendar year must equal _Ejercicio.
            // Example: with _Ejercicio one year before the open exercise, an emission date in that
            // year passes and one in the open year fails.
            if (_oPrevisionPago._Ejercicio == Convert.ToInt32(lcEjercicioActual))
            {
                if (_oPrevisionPago._Fecha_Emision < dfechaIniEjer || _oPrevisionPago._Fecha_Emision > dfechaFinEjer)
                {
                    _ControlError(txtEmision, "No se puede crear una previsión con una fecha de emisión no contenida en el año de esta.", System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                    lbok = false;
                }
            }
            else
            {
                // Convert.ToDateTime turns a missing emission date into DateTime.MinValue, whose
                // year never matches, so the year error replaces the earlier missing-date message
                // on txtEmision.
                if (Convert.ToDateTime(_oPrevisionPago._Fecha_Emision).Year != _oPrevisionPago._Ejercicio)
                {
                    _ControlError(txtEmision, "No se puede crear una previsión con una fecha de emisión no contenida en el año de esta.", ErrorIconAlignment.MiddleLeft);
                    lbok = false;
                }
            }

            // Si se ha cambiado la cuenta bancaria, revisa que sea válida (sólo si se ha indicado en la caja de texto).
            string lcBanco = string.Empty;
            // lcBancoTag holds the bank code kept in the control's Tag. The account is revalidated
            // only when the typed code is non-blank, a provider is set and the code differs from
            // the Tag.
            string lcBancoTag = string.Empty;

            if (!string.IsNullOrEmpty(txtBanco._Codigo))
                lcBanco = Convert.ToString(this.txtBanco._Codigo).Trim();

            // Convert.ToString of a null Tag gives an empty string, so a missing Tag compares as
            // empty and any typed bank counts as changed.
            lcBancoTag = Convert.ToString(this.txtBanco.Tag).Trim();


            if (this.txtBanco._Codigo != null && !string.IsNullOrEmpty(this.txtBanco._Codigo.Trim()) && !string.IsNullOrWhiteSpace(this.txtProveedor._Codigo) && lcBanco != lcBancoTag)
            {
                // An empty or null result means the account is valid; any other text is the error
                // shown on txtBanco. On failure, the tab page holding the payment controls is
                // selected, using its TabIndex minus one as the page index.
                string mensaje = _oPrevisionPago._Validar_Cuentas_Bancarias(lcBanco);

                if (!string.IsNullOrEmpty(mensaje))
                {
                    cuentasOK = false;
                    this._ControlError(this.txtBanco, mensaje);
                    ewtcPaginas.SelectedIndex = this.tpPago.TabIndex - 1;
                }
            }


            lbok = lbok && cuentasOK && base._Guardar();
            duplicando = false;

            if (lbok == true)
                _Refresh();

            return lbok;
        }

        /// <summary>
        /// After the base cancel, an interrupted duplication clears its flag and the menu options
        /// are reviewed again. Focus then returns to the provider box.
        /// </summary>
        protected override void _Cancelar()
        {
            base._Cancelar();
            if (this.duplicando)
            {
                this.duplicando = false;
                _RevisarOpcionesMenu();
            }
            txtProveedor.Focus();
        }

        /// <summary>
        /// The forecast's own delete permission runs first, and the base confirmation question is
        /// asked only when that check passes. _Pregunta_Borrar is saved before and restored
        /// afterwards, so any change the base step makes to it ends with this call.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            string tmpQuestion = string.Empty;
            bool lopermite = true;

            // Guardar la pregunta original.
            tmpQuestion = _Pregunta_Borrar;

            if (_oPrevisionPago != null)
                lopermite = _oPrevisionPago._Permite_Delete_Prevision();

            // Llamar a la pregunta del procedemiento base.
            if (lopermite)
                lopermite = base._Eliminar_Before();

            // Recuperar la pregunta original.
            _Pregunta_Borrar = tmpQuestion;

            return lopermite;
        }
        protected override bool _Eliminar()
        {
            bool lbOk = true;

            // The forecast must pass the accounting-entry check and then the delete permission
            // check before the base delete runs; the result of the base delete is returned.
            lbOk = _oPrevisionPago._Prevision_EnAsiento();

            // Chequear si se puede borrar la previsión en concreto.
            if (lbOk == true)
                lbOk = _oPrevisionPago._Permite_Delete_Prevision();

            // Borrar la preivisión.
            if (lbOk == true)
                lbOk = base._Eliminar();

            return lbOk;
        }

        /// <summary>
        /// The document lock held through agrupacionPrevisionesPago is released with false before
        /// the base closing logic runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            agrupacionPrevisionesPago._Bloquear_Documento(false);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// After the receipts view closes, the form refreshes to show any change made there.
        /// </summary>
        private void ltsiVerRecibos_Click(object sender, EventArgs e)
        {
            _oPrevisionPago._Show_Recibos();
            _Refresh();
        }

        /// <summary>
        /// Opens the forecast list for the provider modally, then reloads the forecast from storage
        /// so the form reflects edits made in that list.
        /// </summary>
        private void ltsiVerPrevisiones_Click(object sender, EventArgs e)
        {
            // Si no hay proveedor en la caja de texto, se toma el de la previsión.
            if (string.IsNullOrEmpty(this.txtProveedor._Codigo) && !string.IsNullOrEmpty(_oPrevisionPago._Proveedor))
                this.txtProveedor._Codigo = _oPrevisionPago._Proveedor;

            frmPrevisionPago loForm = new frmPrevisionPago(this.txtProveedor._Codigo, "", false, "");
            loForm._ShowDialog();
            _oPrevisionPago._Load();
            _Refresh();
        }
        
        /// <summary>
        /// Opens the forecast of the selected merge-grid row in the "PREV_PAG" maintenance through
        /// a btMantes button, then reloads and refreshes this forecast. With no current cell, the
        /// user is told to pick one and nothing opens.
        /// </summary>
        private void cmdVerPrevisionAgrupacion_Click(object sender, EventArgs e)
        {
            if (this.ewgridAgrupacion.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int liNumRow = this.ewgridAgrupacion.CurrentCell.RowIndex;
            btMantes lbMante = new btMantes();
            lbMante._ShowDialog = true;
            lbMante._NombreMante = "PREV_PAG";
            // Número de caracteres del campo factura para rellenar
            int iNumCarac = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            // The key is empresa|periodo|cuenta|factura|orden|0. The invoice is trimmed and
            // left-padded with spaces to the wn_factcompra field length. Example: length 10 and
            // invoice "123" become seven spaces followed by "123". Convert.ToInt16 throws for
            // periodo or orden values beyond the Int16 range.
            lbMante._Codigo = Convert.ToString(ewgridAgrupacion["empresa", liNumRow].Value) + '|' +
                              Convert.ToInt16(ewgridAgrupacion["periodo", liNumRow].Value).ToString() + '|' +
                              Convert.ToString(ewgridAgrupacion["cuenta", liNumRow].Value) + '|' +
                              Convert.ToString(ewgridAgrupacion["factura", liNumRow].Value).Trim().PadLeft(iNumCarac) + '|' +
                              Convert.ToInt16(ewgridAgrupacion["orden", liNumRow].Value).ToString() + '|' + 0.ToString();
            lbMante.PerformClick();
            _oPrevisionPago._Load();
            _Refresh();
        }

        /// <summary>
        /// Shows the forecast's invoice, then reloads and refreshes the forecast.
        /// </summary>
        private void ltsiVerFactura_Click(object sender, EventArgs e)
        {
            _oPrevisionPago._Show_Factura();
            _oPrevisionPago._Load(); // No hay forma de actualizar un propiedad protegida, 
            // a través de sus métodos publicos, por ello realizo el "_Load" para
            // forzar a que RECUPERE aquellas propiedades que han cambiado.
            _Refresh();
        }


        /// <summary>
        /// A paid forecast with the asiento flag, a payment date and an _Asi equal to either of the
        /// two external source markers (compared trimmed and upper-cased) only shows a message. Its
        /// payment entry view is not opened, since no payment entry exists for it.
        /// </summary>
        private void ltsiVerAsiento_Click(object sender, EventArgs e)
        {
            // TRATAMIENTO ESPECIAL Pago/ContaPlus
            if (_oPrevisionPago._Asiento == true)
            {
                if (_oPrevisionPago._Fecha_Pago != null && _oPrevisionPago._Pagada == "S" && !string.IsNullOrWhiteSpace(_oPrevisionPago._Asi))
                {
                    if (_oPrevisionPago._Asi.Trim().ToUpper() == "CONTAPLUS" || _oPrevisionPago._Asi.Trim().ToUpper() == "FACTURAPLUS")
                    {
                        string lcMensajeCtiva = string.Format("No hay asiento de pago asociado ya que esta previsión se ha traspasado desde ContaPlus/FacturaPlus.");
                        _MessageBox(lcMensajeCtiva, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            // After the entry view closes, the forecast is reloaded by its current code so changes
            // made there appear.
            _oPrevisionPago._Show_Asiento();
            string lccodigo = _oPrevisionPago._Codigo;
            _oPrevisionPago._Codigo = lccodigo;
            _oPrevisionPago._Load(lccodigo);
            _Refresh();
        }

        /// <summary>
        /// Read-only users are stopped first. The typed amount must not exceed the forecast amount
        /// in absolute value. The record is then saved, and the payment dialog is fed a helper
        /// forecast that carries the currency, the agreed rate and the provider.
        /// </summary>
        private void ltsiContabilizarPago_Click(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de pago. No tiene permisos para contabilizar pago de la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            bool lbCtaPermitida = true;

            // A foreign currency means a non-blank _Divisa different from _lcMonedaEmpresa, and
            // then both amounts come from the foreign-currency fields. Example: forecast -500 and
            // typed 600 give |600| > |500|, so posting is refused; a typed -400 passes.
            decimal lcPrevImporte = !String.IsNullOrWhiteSpace(_oPrevisionPago._Divisa) && _oPrevisionPago._Divisa != _lcMonedaEmpresa ? _oPrevisionPago._ImporteDiv : _oPrevisionPago._Importe;
            decimal lcImporte = !String.IsNullOrWhiteSpace(_oPrevisionPago._Divisa) && _oPrevisionPago._Divisa != _lcMonedaEmpresa ? txtImporteDiv.Value : txtImporte.Value;

            if (Math.Abs(lcImporte) > Math.Abs(lcPrevImporte))
            {
                string lcMensajePrevImporte = "El importe que se cobra (" + lcImporte.ToString().Trim() + ") no puede superar el importe de la previsión (" + lcPrevImporte.ToString().Trim() + "), _Contabilizar";
                _MessageBox(lcMensajePrevImporte, MessageBoxButtons.OK, MessageBoxIcon.Information);
                lbCtaPermitida = false;
            }

            if (lbCtaPermitida == true)
            {
                PrevisionPago loPrevisionAux = new PrevisionPago();
                _Guardar();
                // Cálculo de la cotización en el proveedor
                loPrevisionAux._Divisa = oDivisaCambio._Divisa;
                eTipoCambio loTipoCambio = eTipoCambio.Indeterminado;
                // Asks the provider for the rate agreed for today and its exchange type.
                // Formatting DateTime.Now with _CustomFormatDate and parsing it back keeps only
                // what that format writes.
                decimal lcCambio = this._oPrevisionPago._oProveedor._CambioPactado(this._oPrevisionPago._Divisa, Convert.ToDateTime(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate)), out loTipoCambio);
                loPrevisionAux._TipoCambio = loTipoCambio;
                loPrevisionAux._Cambio = lcCambio;
                loPrevisionAux._oProveedor = _oPrevisionPago._oProveedor;

                brinoria.formul.Forms.frmPago loPago = new brinoria.formul.Forms.frmPago(_oPrevisionPago._Proveedor
                                                                                       , false
                                                                                       , loPrevisionAux
                                                                                       , this._oPrevisionPago._Banco
                                                                                       , true
                                                                                       , this._oPrevisionPago._Fecha_Vencim);
                loPago._ShowDialog();
                // Cancelling the dialog, or returning no date, skips posting but still reaches the
                // reload at the end. A closed month returns before that reload.
                if (loPago.DialogResult == DialogResult.OK)
                {
                    if (loPago._Fecha.HasValue == true)
                    {
                        DateTime ldFecha = loPago._Fecha.Value;

                        // La fecha de pago no puede pertenecer a un mes cerrado.
                        if (FUNCTIONS._Comprovar_Mes_Cerrado(ldFecha) == true)
                        {
                            _MessageBox("La fecha de pago de la previsión (asiento de pago) pertenece a un mes cerrado." + Environment.NewLine
                                       + "La fecha no es válida.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        decimal lnCambio = loPago._Cambio;
                        string lcBanco = loPago._Banco;
                        // The posted amount is the forecast's stored amount, not the typed one. It
                        // is the local amount when the forecast currency equals
                        // EW_GLOBAL._Empresa._Moneda and the foreign amount otherwise.
                        decimal lcImporteCobro = (this._oPrevisionPago._Divisa == EW_GLOBAL._Empresa._Moneda) ?
                            this._oPrevisionPago._Importe :
                            this._oPrevisionPago._ImporteDiv;
                        if (string.IsNullOrEmpty(_oPrevisionPago._Proveedor) == true)
                        {
                            _oPrevisionPago._Proveedor = txtProveedor._Codigo;
                        }

                        // _Contabilizar returns whether the posting was saved. Only then are the
                        // payment date box filled and the till ticket created.
                        bool lbPrevisionSaved = _oPrevisionPago._Contabilizar(lcBanco, ldFecha, lcImporteCobro, lnCambio);  // Contabilizar pago de la prevision
                        if (lbPrevisionSaved)
                        {
                            txtPagoGeneral.Text = Convert.ToDateTime(_oPrevisionPago._Fecha_Pago).ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);

                        }

                        // Si hay caja TPV, crea un ticket para dicho pago de previsión.
                        if (lbPrevisionSaved && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim()))
                        {
                            string concepto = string.Format("{0}/{1}/{2}", _oPrevisionPago._Proveedor, _oPrevisionPago._Factura.Trim(), _oPrevisionPago._Numereb.ToString().Trim());
                            Actualizar_Tabla_Tikets(ldFecha, lcImporteCobro*-1
                                                    , _oPrevisionPago._Divisa, lnCambio
                                                    , _oPrevisionPago._Asi, concepto
                                                    , loPago._Fpago, txtProveedor._Codigo, loPago._Operario);
                        }

                    }

                }
                _oPrevisionPago._Load();
                _Refresh();
            }
        }

        /// <summary>
        /// Guardar el pago de la previsión en la tabla de tickets del TPV.
        /// </summary>
        /// <param name="tdFecha">Fecha de contabilización del movimiento.</param>
        /// <param name="tnImporte">Importe del movimiento.</param>
        /// <param name="tcDivisa">Divisa del movimiento.</param>
        /// <param name="tnCambio">Cambio del movimiento.</param>
        /// <param name="tcAsi">Apunte del movimiento.</param>
        /// <param name="tcConcepto">Concepto del movimiento.</param>
        /// <param name="tcFormaCobro">Forma de pago del movimiento.</param>
        /// <param name="tcProveedor">Proveedor del movimiento.</param>
        /// <param name="tcOperario">Operario del movimiento.</param>
        /// <returns>True or False</returns>
        private bool Actualizar_Tabla_Tikets(DateTime tdFecha, decimal tnImporte  
                                            , string tcDivisa, decimal tnCambio
                                            , string tcAsi = "", string tcConcepto = ""
                                            , string tcFormaCobro = "", string tcProveedor = ""
                                            , string tcOperario = "")
        {
            // Builds one till movement of type PagosPrevision with a single detail line. That line
            // carries the full amount as both importe and entrega, the given rate as cotización
            // and _Cambio set to 0. The ticket is printed only when _Save succeeds, and the save
            // result is returned.
            brinoria.tpv.Clases.PagosPrevision oMovCaja = new brinoria.tpv.Clases.PagosPrevision();
            //Valores por defecto del MovCaja.
            oMovCaja._Proveedor = tcProveedor;
            oMovCaja._Empresa = _lcEmpresa;
            // The exercise and the till come from the global "wc_any" and "wc_cajatpv" variables,
            // trimmed. The series letter is left empty.
            oMovCaja._Ejercicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")).Trim();
            oMovCaja._Caja = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
            oMovCaja._Letra = "";
            oMovCaja._Tipo = brinoria.tpv.Clases.MovCaja.TipoCobro.PagosPrevision;
            oMovCaja._Operario = tcOperario;
            oMovCaja._Fecha = tdFecha;
            oMovCaja._Importe = tnImporte;
            oMovCaja._Concepto = tcConcepto;
            oMovCaja._Divisa = tcDivisa;
            brinoria.tpv.Clases.MovCajaLinea oDetalle = new brinoria.tpv.Clases.MovCajaLinea();
            oDetalle._MovCaja = oMovCaja;
            oDetalle._Asi = tcAsi;
            oDetalle._Cambio = 0;
            oDetalle._Importe = tnImporte;
            oDetalle._Divisa = tcDivisa;
            oDetalle._Cotizacion = tnCambio;
            oDetalle._Entrega = tnImporte;
            oDetalle._Forma_Cob = tcFormaCobro;
            oMovCaja._lisDetalleMov.Add(oDetalle);
            bool llok = oMovCaja._Save();
            if (llok)
                oMovCaja._Print();//Al guardar el ticket se imprime.
            return llok;
        }

        /// <summary>
        /// Read-only users are stopped with a message. Otherwise the payment posting is reversed
        /// through _Descontabilizar(false) and the form refreshes.
        /// </summary>
        private void ltsiAnularPago_Click(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de pago. No tiene permisos para anular pago de la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            _oPrevisionPago._Descontabilizar(false);                                    // Descontabilizar pago de la prevision
            _Refresh();
        }

        /// <summary>
        /// Read-only users are stopped with a message. Otherwise _Perdonar runs on the forecast and
        /// the form refreshes to show the new paid state.
        /// </summary>
        private void ltsiMarcarPagada_Click(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                _MessageBox("El usuario tiene acceso de solo lectura en el formulario de previsiones de pago. No tiene permisos para marcar como pagada la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            _oPrevisionPago._Perdonar();
            _Refresh();
        }
    }
}
