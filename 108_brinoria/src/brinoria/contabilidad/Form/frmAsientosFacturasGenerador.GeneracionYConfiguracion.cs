/*
 * Drives the invoice journal-entry dialog from the accept button to the generated entry, and sets
 * up the form's layout, currency masks, event handlers and data bindings. A click runs the
 * pre-checks and start-of-invoice add-ons, then asks _oAsiFactGen to build the entry. Unless
 * FrmGenerar_Asiento_Descuadrado returns true, it continues with forecasts, the RECC VAT register
 * update, collection/payment and the final add-ons. It then presents the entry and resets the
 * form. Every control reads and writes the same _oAsiFactGen object through bindings.
 * Configurar_Formulario therefore sets the bindings before the grids, the edit state and the event
 * handlers.
 */
using System;
using System.Collections.Generic;
using brinoria.formul.Forms;
using brinoria.interficies;
using System.Windows.Forms;
using System.Drawing;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.db;

namespace brinoria.contabilidad.Form {
	public partial class frmAsientosFacturasGenerador : FormDialog {
		#region GenerarAsientoFactura
		/// <summary>
		/// Builds the due-date forecasts for the entry just generated, and shows them for editing
		/// when requested.
		/// </summary>
		protected void FrmGenerar_Generacion_Previsiones() {
			// Nothing is generated when the forecasts checkbox (bound to _GenerarPrev) is off.
			if (_oAsiFactGen._GenerarPrev == false)
				return;

			// lcGiros stays null unless the collection/payment is booked at once. In that case one
			// instalment with _Giro 0 covering 100 percent is passed, and presenting due dates is
			// turned off so the later block in this method is skipped.
			List<LineaGiro> lcGiros = null;
			if (_oAsiFactGen._ContabilizarCobroPago) {
				lcGiros = new List<LineaGiro>();
				lcGiros.Add(new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
				_oAsiFactGen._PresentarVencimientos = false;
			}

			// A zero entry total generates no forecasts at all.
			if (_oAsiFactGen._TotalFacturaAsiento != 0) {
				decimal? lnTotalEnt = null;

				//SI LA FACTURA QUE SE ESTÁ GENERANDO ES POR ALBARANES, Y HAY ENTREGAS A CUENTA, HAY QUE PASÁRSELAS,
				//YA QUE HAY QUE RESTAR ESA CANTIDAD DEL TOTAL DEL ASIENTO PARA MOSTRARLO CORRECTAMENTE EN EL FORMULARIO DEL VENCIMIENTO.
				if (_oAsiFactGen._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes) {
					// lnTotalEnt stays null unless there are deliveries on account. Delivery-note
					// deliveries win over liquidated ones even when _llEntFac is false. Example:
					// total 1000 with _EntregasAlbaranes 200 gives 800. With _EntregasAlbaranes 0,
					// _llEntFac true and 150 liquidated, it gives 850.
					if ((_llEntFac && _oAsiFactGen._EntregasCliProLiquidadas != 0) || _oAsiFactGen._EntregasAlbaranes != 0)
						lnTotalEnt = (_oAsiFactGen._TotalFacturaAsiento -
							((_oAsiFactGen._EntregasAlbaranes == 0) ? _oAsiFactGen._EntregasCliProLiquidadas : _oAsiFactGen._EntregasAlbaranes));
				}

				_oAsiFactGen._GenerarPrevisiones(_oAsiFactGen._Recc, lcGiros, _oAsiFactGen._Divisa, _oAsiFactGen._Cambio, lnTotalEnt, _oAsiFactGen._Fecha_Operacion);

				if (_oAsiFactGen._PresentarVencimientos) {
					// The global flag is raised only for the duration of _MostrarPrevisiones and
					// lowered right after, so code reading it sees true only while the forecasts
					// are shown from here.
					EW_GLOBAL.ValorEnClave_VarGlob("wl_presenvencimdesdegenfacven", true);
					_oAsiFactGen._AsientoGenerado._MostrarPrevisiones();
					EW_GLOBAL.ValorEnClave_VarGlob("wl_presenvencimdesdegenfacven", false);
				}
			}
		}

		/// <summary>
		/// Returns false only when the entry is handed to MostrarAsiento_En_FormAsiento. The caller
		/// then unlocks the form without clearing its data. Every other path returns true,
		/// including the plain confirmation message when presentation is off.
		/// </summary>
		protected bool FrmGenerar_Presentar_Asiento() {
			if (_oAsiFactGen._PresentarAsiento) {
				if (_oAsiFactGen._FormAsiento == false) {
					_AsientoGenerado._Show();
				} else {
					MostrarAsiento_En_FormAsiento();
					return false;
				}
			} else {
				FUNCTIONS._MessageBox("Se ha generado el asiento de la factura correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
			}

			return true;
		}
		#endregion

		/// <summary>
		/// Re-enables accept and resets DialogResult to None so the dialog stays open for the next
		/// invoice. It discards the generator's data (passing false) and returns the editing state
		/// to Inicial. The secondary analytic grid is relinked only when secondaries are in use.
		/// </summary>
		protected void FrmGenerar_Limpiar_Datos() {
			btDocAceptar1.Enabled = true;
			this.DialogResult = DialogResult.None;
			_oAsiFactGen._DescargarDatos(false);
			CambiarEstadoEdicion(EstadosEdicion.Inicial);
			if (_llSecundar)
				Enlazar_Grid_Secundarias();
		}

		/// <summary>
		/// Accept handler; the order of steps below matters because each stage relies on the entry
		/// stored by the previous one.
		/// </summary>
		protected void btDocAceptar1_Click(object sender, EventArgs e) {
			if (!FrmGenerar_Comprobaciones_Previas_GenFactura())
				return;

			// In square-invoice mode the checks are the whole job: the dialog closes with OK and
			// no entry is generated here.
			if (_ModoCuadrarFactura) {
				this.DialogResult = DialogResult.OK;
				Cerrar_Formulario();
				return;
			}

			// The button is disabled and the form blocked during generation. Every exit path below
			// unblocks it, either on failure or after presentation.
			btDocAceptar1.Enabled = false;
			FUNCTIONS._BloquearFormulario(this, true);
			// A false result or a null entry both count as failure; the form is unlocked and left
			// with its data for correction.
			if (!_oAsiFactGen._GenerarAsientoFactura() || _oAsiFactGen._AsientoGenerado == null) {
				FUNCTIONS._BloquearFormulario(this, false);
				btDocAceptar1.Enabled = true;
				return;
			}

			// Keeps the generated entry in the form field before the follow-up stages use it.
			_oAsientoGenerado = _oAsiFactGen._AsientoGenerado;
			// Forecasts, RECC update, collection/payment and final add-ons run only when
			// FrmGenerar_Asiento_Descuadrado returns false; presentation below runs in both cases.
			if (!FrmGenerar_Asiento_Descuadrado()) {
				FrmGenerar_Generacion_Previsiones();
				FrmGenerar_Actualizar_RegIva_Recc();
				FrmGenerar_Contabilizar_CobroPago();
				FrmGenerar_ProcesosVarios_Final();
			}

			// When the entry went to the entry form, the data is kept and only the lock is
			// released.
			if (FrmGenerar_Presentar_Asiento() == false) {
				FUNCTIONS._BloquearFormulario(this, false);
				return;
			}

			// After a normal finish the data is cleared and both dates reinitialised, and focus
			// goes to the entry date for the next invoice.
			FrmGenerar_Limpiar_Datos();
			FUNCTIONS._BloquearFormulario(this, false);
			ewdateFechaAsiento.Initialize();
			ewdateFechaFactura.Initialize();
			ewdateFechaAsiento.Focus();
		}

		#region ExtensionAsientosFacturasCompras
		/// <summary>
		/// Calls _Inicio_Factura on every registered add-on, casting each value to the purchase or
		/// sales extension type according to _TipoGenerador.
		/// </summary>
		protected void _Addons_Acciones_InicioFactura() {
			_ExtensionAsientosFacturas loAddon = null;

			if (_oAsiFactGen._Addons.Count <= 0)
				return;

			foreach (KeyValuePair<string, object> loItem in _oAsiFactGen._Addons) {
				// A failed cast or an exception from the add-on is reported by name and does not
				// stop the remaining add-ons.
				try {
					if (_oAsiFactGen._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra) {
						loAddon = (_ExtensionAsientosFacturasCompra)loItem.Value;
					} else {
						loAddon = (_ExtensionAsientosFacturasVenta)loItem.Value;
					}

					// The add-on is marked Before prior to the call.
					loAddon._eBeforeAfter = TipoExecute.Before;
					loAddon._Inicio_Factura();
				} catch (Exception ex) {
					_Addons_Messagebox(loItem.Key, "Acciones_InicioFactura", ex.Message);
				}
			}
		}

		/// <summary>
		/// Mirrors the start routine but calls _Final_Factura; it also sets _eBeforeAfter to Before
		/// and reports failures per add-on without stopping the loop.
		/// </summary>
		protected void _Addons_Acciones_FinalFactura() {
			_ExtensionAsientosFacturas loAddon = null;

			if (_oAsiFactGen._Addons.Count <= 0)
				return;

			foreach (KeyValuePair<string, object> loItem in _oAsiFactGen._Addons) {
				try {
					if (_oAsiFactGen._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra) {
						loAddon = (_ExtensionAsientosFacturasCompra)loItem.Value;
					} else {
						loAddon = (_ExtensionAsientosFacturasVenta)loItem.Value;
					}

					loAddon._eBeforeAfter = TipoExecute.Before;
					loAddon._Final_Factura();
				} catch (Exception ex) {
					_Addons_Messagebox(loItem.Key, "AccionesFinalFactura", ex.Message);
				}
			}
		}

		/// <summary>
		/// Builds the warning text as method name, add-on key, a blank line, then the exception
		/// message, shown with an exclamation icon and an OK button.
		/// </summary>
		protected void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage) {
			FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo +
				" del addon " + tcAddon + ": " +
				Environment.NewLine + Environment.NewLine + tcMessage,
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
		}
		#endregion

		/// <summary>
		/// Returns true when generation may proceed. Start-of-invoice add-ons run first, except in
		/// square-invoice mode.
		/// </summary>
		protected bool FrmGenerar_Comprobaciones_Previas_GenFactura() {
			if (!_oAsiFactGen._ModoCuadrarFactura)
				_Addons_Acciones_InicioFactura();

			//VALIDACIONES ANTES DE GENERACIÓN DE FACTURA - ERRORES.
			_oAsiFactGen._Error_Message = "";
			// Error text and number are reset so results from a previous run don't leak in. On
			// errors this method returns false without showing a message itself.
			_oAsiFactGen._Error_Num = 0;
			if (!_oAsiFactGen._GenerarAsientoFactura_Before_Errors())
				return false;

			//VALIDACIONES ANTES DE GENERACIÓN DE FACTURA - WARNINGS.
			_oAsiFactGen._Warning_Message = "";
			_oAsiFactGen._Warning_Num = 0;

			// Warnings block only when all three hold: the warnings check fails, _Warning_Num is
			// negative, and the user answers No. No is the default button. A warning with a zero
			// or positive number passes silently.
			if (!_oAsiFactGen._GenerarAsientoFactura_Before_Warnings()
				&& _oAsiFactGen._Warning_Num < 0
				&& _MessageBox(_oAsiFactGen._Warning_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
				return false;

			return true;
		}

		/// <summary>
		/// Same pattern as the invoice pre-checks, but for booking the collection/payment.
		/// </summary>
		protected bool FrmGenerar_Comprobaciones_Previas_CobroPago() {
			//VALIDACIONES ANTES DE CONTABILIZACIÓN DEL COBRO/PAGO - ERRORES.
			_oAsiFactGen._Error_Message = "";
			// Unlike the invoice check, the error text is shown here before returning false.
			// _Error_Num is not reset in this method.
			if (!_oAsiFactGen._Contabilizar_CobroPago_Before_Errors()) {
				_MessageBox(_oAsiFactGen._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
				return false;
			}

			//VALIDACIONES ANTES DE CONTABILIZACIÓN DEL COBRO/PAGO - WARNINGS.
			_oAsiFactGen._Warning_Message = "";
			_oAsiFactGen._Warning_Num = 0;

			// The user can accept negative-numbered warnings with Yes; any other warning outcome
			// lets the booking proceed.
			if (!_oAsiFactGen._Contabilizar_CobroPago_Before_Warnings()
				&& _oAsiFactGen._Warning_Num < 0
				&& _MessageBox(_oAsiFactGen._Warning_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
				return false;

			return true;
		}

		#region Rutinas de inicialización, eventos y demás
		/// <summary>
		/// Sets window style, field limits and titles, then runs the setup steps in order. Bindings
		/// must exist before grids and events. Square-invoice adjustments come last because they
		/// need the grids and the current row.
		/// </summary>
		protected virtual void Configurar_Formulario() {
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MaximizeBox = true;
			this.MinimizeBox = true;

			txtReferencia.MaxLength = 25;
			ewbtCifNomVarios.Image = images.Properties.Resources.editar_16x16;
			ewbtCifNomVarios.ImageAlign = ContentAlignment.MiddleRight;

			txtCliPro._MostrarCif = true;
			txtCliPro._DesactivarRespuestasAutomaticas = true;

			Ajustar_Tamanyo_Formulario();

			ewPanelTituloTiposIva._Titulo = "Tipos de " + _cIva.Trim().ToUpper();

			ewdateFechaAsiento.InicializarFecha();

			if (_llSecundar) {
				// The panel title depends on whether the company's analytic plan is complete, read
				// through a cast of _oAsiento to Asientos.
				ewPanelTituloSecundarias._Titulo = (((Asientos)_oAsiento)._EmpresaPlanAnaliticoCompleto ? "Códigos" : "Niveles") + " analíticos";
				_btBrowPlan._Tooltip = $"Listado de planes analíticos.";
				_btMantePlan._Tooltip = $"Mantenimiento de planes analíticos.";
			}

			Configurar_Visibilidad_Controles();
			Establecer_Bindings();
			Configurar_Grids();
			// Square-invoice mode opens in the Albaranes edit state; otherwise the form starts in
			// Inicial.
			CambiarEstadoEdicion(_ModoCuadrarFactura ? EstadosEdicion.Albaranes : EstadosEdicion.Inicial);
			Eventos_Controles();

			if (_ModoCuadrarFactura)
				Ajustes_ModoCuadrarFactura();
		}

		/// <summary>
		/// Retitles the form for invoicing delivery notes. It applies foreign-currency masks only
		/// when the generator has a non-blank currency that differs from the company currency.
		/// </summary>
		protected void Ajustes_ModoCuadrarFactura() {
			this.Text = "Facturación de albaranes";

			//PONER MÁSCARA EN DIVISA.
			if (_llDivisa && _oAsiFactGen != null && !String.IsNullOrWhiteSpace(_oAsiFactGen._Divisa) && _oAsiFactGen._Divisa != _lcMonedaEmpresa) {
				CambiarMascarasImporte_Divisa();
			}

			// With secondaries on, the current cell moves to the _Plan1 column of the current row,
			// which must exist at this point.
			if (_llSecundar)
				mtgContrapartidas._Grid.CurrentCell = mtgContrapartidas._Grid.CurrentRow.Cells[mtgContrapartidas._Grid.Columns["_Plan1"].Index];
		}

		/// <summary>
		/// Wires every handler; Cancelar_Eventos_Controles must stay the exact mirror so unwiring
		/// removes each subscription.
		/// </summary>
		protected virtual void Eventos_Controles() {
			this.KeyDown += frmAsientosFacturaGenerador_KeyDown;
			this.FormClosing += frmAsientosFacturasGenerador_FormClosing;
			this.btDocAceptar1.Click += btDocAceptar1_Click;

			this.ewchkReten.CheckedChanged += ewchkReten_CheckedChanged;

			// Enter and Click share one handler, so clicking into a field that already has focus
			// selects its whole text again.
			this.ewnumPrcDtoPP.Enter += EwnumPrcDtoPP_Enter;
			this.ewnumPrcDtoPP.Click += EwnumPrcDtoPP_Enter;

			this.ewnumPrcReten.Enter += EwnumPrcReten_Enter;
			this.ewnumPrcReten.Click += EwnumPrcReten_Enter;

			this.ewchkRecc.Click += ewchkRecc_Click;
			this.ewRdbRetenSobreBase.CheckedChanged += ewRdbRetenSobreBase_CheckedChanged;
			this.ewRdbRetenSobreFra.CheckedChanged += ewRdbRetenSobreFra_CheckedChanged;
			this.ewtxtDefinDebe.Leave += EwtxtDefin_Leave;
			this.ewtxtDefinHaber.Leave += EwtxtDefin_Leave;

			this.ewdateFechaRegistro.Enter += EwdateFechaRegistro_Enter;
			this.ewdateFechaRegistro.FormatChanged += EwdateFechaRegistro_FormatChanged;
			this.ewdateFechaRegistro.Leave += EwdateFechaRegistro_Leave;

			// The analytic-plan handlers are attached only when secondaries are enabled, and
			// detached under the same condition.
			if (_llSecundar) {
				this._btBrowPlan._Click_Before += _btBrowPlan__Click_Before;
				this.mtgContrapartidas._F4_BeforeClick += mtgContrapartidas_F4_BeforeClick;
			}

			// Entering the total or the VAT grid refreshes the debit/credit descriptions.
			this.ewnumTotalFac.Enter += Refrescar_Definiciones;
			this.mtgTiposIva.Enter += Refrescar_Definiciones;

			ewchkContabilizarCobroPago.Click += ewchkContabilizarCobroPago_Click;
			ewchkGenerarPrevisiones.Click += ewchkGenerarPrevisiones_Click;
		}

		/// <summary>
		/// Detaches the same handlers attached in Eventos_Controles, including the conditional
		/// analytic ones.
		/// </summary>
		protected virtual void Cancelar_Eventos_Controles() {
			this.KeyDown -= frmAsientosFacturaGenerador_KeyDown;
			this.FormClosing -= frmAsientosFacturasGenerador_FormClosing;
			this.btDocAceptar1.Click -= btDocAceptar1_Click;

			this.ewchkReten.CheckedChanged -= ewchkReten_CheckedChanged;

			this.ewnumPrcDtoPP.Enter -= EwnumPrcDtoPP_Enter;
			this.ewnumPrcDtoPP.Click -= EwnumPrcDtoPP_Enter;

			this.ewnumPrcReten.Enter -= EwnumPrcReten_Enter;
			this.ewnumPrcReten.Click -= EwnumPrcReten_Enter;

			this.ewchkRecc.Click -= ewchkRecc_Click;
			this.ewRdbRetenSobreBase.CheckedChanged -= ewRdbRetenSobreBase_CheckedChanged;
			this.ewRdbRetenSobreFra.CheckedChanged -= ewRdbRetenSobreFra_CheckedChanged;
			this.ewtxtDefinDebe.Leave -= EwtxtDefin_Leave;
			this.ewtxtDefinHaber.Leave -= EwtxtDefin_Leave;

			this.ewdateFechaRegistro.Leave -= EwdateFechaRegistro_Leave;
			this.ewdateFechaRegistro.Enter -= EwdateFechaRegistro_Enter;
			this.ewdateFechaRegistro.FormatChanged -= EwdateFechaRegistro_FormatChanged;

			if (_llSecundar) {
				this._btBrowPlan._Click_Before -= _btBrowPlan__Click_Before;
				this.mtgContrapartidas._F4_BeforeClick -= mtgContrapartidas_F4_BeforeClick;
			}

			this.ewnumTotalFac.Enter -= Refrescar_Definiciones;
			this.mtgTiposIva.Enter -= Refrescar_Definiciones;

			ewchkContabilizarCobroPago.Click -= ewchkContabilizarCobroPago_Click;
			ewchkGenerarPrevisiones.Click -= ewchkGenerarPrevisiones_Click;
		}

		/// <summary>
		/// Selects the whole retention percentage so typing replaces it.
		/// </summary>
		protected void EwnumPrcReten_Enter(object sender, EventArgs e) {
			ewnumPrcReten.Select(0, ewnumPrcReten.Text.Length);
		} //Método para que seleccione el valor de nuestro textbox al recibir foco

		/// <summary>
		/// Same whole-text selection for the prompt-payment discount percentage.
		/// </summary>
		protected void EwnumPrcDtoPP_Enter(object sender, EventArgs e) {
			ewnumPrcDtoPP.Select(0, ewnumPrcDtoPP.Text.Length);
		}

		/// <summary>
		/// Runs the end-of-invoice add-ons, skipped in square-invoice mode just like the start
		/// ones.
		/// </summary>
		protected virtual void FrmGenerar_ProcesosVarios_Final() {
			if (!_oAsiFactGen._ModoCuadrarFactura)
				_Addons_Acciones_FinalFactura();
		}

		/// <summary>
		/// The RECC information in the VAT register is updated only when the invoice is flagged
		/// RECC.
		/// </summary>
		protected void FrmGenerar_Actualizar_RegIva_Recc() {
			if (_oAsiFactGen._Recc == false)
				return;

			_oAsiFactGen._Actualizar_InfoRecc_RegIva();
		}

		/// <summary>
		/// Applies the currency's format mask, decimals and value range to the amount columns of
		/// both grids and to the total fields. Column and label headers get the symbol appended
		/// when the currency is not the company's, e.g. "Base (" + symbol + ") ".
		/// </summary>
		protected virtual void CambiarMascarasImporte_Divisa() {
			if (_llDivisa == false)
				return;

			string lcMascaraImporte = _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net;
			int lnDecimales = _oAsiFactGen._oDivisa._Decimales;
			decimal lnRangoMax = _oAsiFactGen._oDivisa._MascaraImporte._Rango_Max;
			decimal lnRangoMin = _oAsiFactGen._oDivisa._MascaraImporte._Rango_Min;
			// Falls back to the currency abbreviation when the symbol is blank.
			string lcSimbolo = !String.IsNullOrWhiteSpace(_oAsiFactGen._oDivisa._Simbolo) ? _oAsiFactGen._oDivisa._Simbolo : _oAsiFactGen._oDivisa._Abrev;
			string lcSimboloIso = _oAsiFactGen._oDivisa._Simbolo;

			lcSimbolo = lcSimbolo.Trim();
			lcSimboloIso?.Trim();

			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_Base"]).DefaultCellStyle.Format = lcMascaraImporte;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_Base"]).DecimalPlaces = lnDecimales;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_Base"]).Maximum = lnRangoMax;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_Base"]).Minimum = lnRangoMin;

			if (_oAsiFactGen._oDivisa._Codigo == _lcMonedaEmpresa)
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_Base"]).HeaderText = "Base ";
			else
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_Base"]).HeaderText = "Base (" + lcSimbolo + ") ";

			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalIva"]).DefaultCellStyle.Format = lcMascaraImporte;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalIva"]).DecimalPlaces = lnDecimales;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalIva"]).Maximum = lnRangoMax;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalIva"]).Minimum = lnRangoMin;

			if (_oAsiFactGen._oDivisa._Codigo == _lcMonedaEmpresa)
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalIva"]).HeaderText = _cIva.ToUpper().Trim() + " ";
			else
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalIva"]).HeaderText = _cIva.ToUpper().Trim() + " (" + lcSimbolo + ") ";

			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalRecEquiv"]).DefaultCellStyle.Format = lcMascaraImporte;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalRecEquiv"]).DecimalPlaces = lnDecimales;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalRecEquiv"]).Maximum = lnRangoMax;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalRecEquiv"]).Minimum = lnRangoMin;

			if (_oAsiFactGen._oDivisa._Codigo == _lcMonedaEmpresa)
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalRecEquiv"]).HeaderText = "Recargo ";
			else
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgTiposIva._Grid.Columns["_TotalRecEquiv"]).HeaderText = "Recargo (" + lcSimbolo + ") ";

			((Mantegrid.DataGridViewNumericUpDownColumn)mtgContrapartidas._Grid.Columns["_Importe"]).DefaultCellStyle.Format = lcMascaraImporte;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgContrapartidas._Grid.Columns["_Importe"]).DecimalPlaces = lnDecimales;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgContrapartidas._Grid.Columns["_Importe"]).Maximum = lnRangoMax;
			((Mantegrid.DataGridViewNumericUpDownColumn)mtgContrapartidas._Grid.Columns["_Importe"]).Minimum = lnRangoMin;

			if (_oAsiFactGen._oDivisa._Codigo == _lcMonedaEmpresa)
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgContrapartidas._Grid.Columns["_Importe"]).HeaderText = "Importe ";
			else
				((Mantegrid.DataGridViewNumericUpDownColumn)mtgContrapartidas._Grid.Columns["_Importe"]).HeaderText = "Importe (" + lcSimbolo + ") ";

			if (_oAsiFactGen._oDivisa._Codigo == _lcMonedaEmpresa) {
				ewlblTotalFacTeorico.Text = "Total fact. teórico:";
				ewlblTotalFacturaCalculado.Text = "Total factura calculado:";
				ewlblTotalContrapartidas.Text = "Total contrapartidas:";
			} else {
				ewlblTotalFacTeorico.Text = "Total fact. teórico (" + lcSimbolo + "):";
				ewlblTotalFacturaCalculado.Text = "Total factura calculado (" + lcSimbolo + "):";
				ewlblTotalContrapartidas.Text = "Total contrapartidas (" + lcSimbolo + "):";
			}

			// The FormatString updates assume the binding set in Establecer_Bindings is the first
			// one on each control; controls without bindings are skipped.
			ewnumTotalFac.DecimalPlaces = lnDecimales;
			if (ewnumTotalAsiento.DataBindings.Count > 0)
				ewnumTotalAsiento.DataBindings[0].FormatString = _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net;
			if (ewnumTotalDtoPP.DataBindings.Count > 0)
				ewnumTotalDtoPP.DataBindings[0].FormatString = _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net;
			if (ewnumTotalReten.DataBindings.Count > 0)
				ewnumTotalReten.DataBindings[0].FormatString = _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net;
			if (ewnumTotalContrapartidas.DataBindings.Count > 0)
				ewnumTotalContrapartidas.DataBindings[0].FormatString = _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net;

			// When the entry's currency differs from the generator's, it is copied over and the
			// secondary grid is relinked so its amounts follow the new currency.
			if (_oAsiento._Divisa != _oAsiFactGen._oDivisa._Codigo) {
				_oAsiento._Divisa = _oAsiFactGen._oDivisa._Codigo;
				Enlazar_Grid_Secundarias();
			}
		}

		/// <summary>
		/// Binds each control to the matching generator property. Each control's bindings are
		/// cleared first, because adding a second binding to the same property makes WinForms
		/// throw.
		/// </summary>
		protected virtual void Establecer_Bindings() {
			if (_llDivisa) {
				// Currency and exchange-rate bindings exist only when currencies are enabled.
				divisaGenerador._Documento = _AsientosFacturasGenerador;
				divisaGenerador.DataBindings.Clear();
				divisaGenerador.DataBindings.Add("_Divisa", _oAsiFactGen, "_Divisa", true);
				divisaGenerador.DataBindings.Add("_Cambio", _oAsiFactGen, "_Cambio", true);
			}

			txtContrapartidaAsiento.DataBindings.Clear();
			txtContrapartidaAsiento.DataBindings.Add("_Codigo", _oAsiFactGen, "_ContrapartidaAsiento", true);

			this.ewdateFechaAsiento.DataBindings.Clear();
			this.ewdateFechaAsiento.DataBindings.Add("Value", _oAsiFactGen, "_Fecha_Asiento", true);

			this.ewdateFechaFactura.DataBindings.Clear();
			// The invoice date pushes to the generator on every change rather than on validation.
			this.ewdateFechaFactura.DataBindings.Add("Value", _oAsiFactGen, "_Fecha_Factura", true, DataSourceUpdateMode.OnPropertyChanged);

			this.ewnumTotalFac.DataBindings.Clear();
			this.ewnumTotalFac.DataBindings.Add("Value", _oAsiFactGen, "_TotalFacturaTeorico", true);

			this.txtReferencia.DataBindings.Clear();
			this.txtReferencia.DataBindings.Add("Text", _oAsiFactGen, "_Referencia", true);

			this.ewchkRecc.DataBindings.Clear();
			this.ewchkRecc.DataBindings.Add("Checked", _oAsiFactGen, "_Recc", true);

			this.ewtxtDefinDebe.DataBindings.Clear();
			this.ewtxtDefinDebe.DataBindings.Add("Text", _oAsiFactGen, "_Definicion_Debe", true);

			this.ewtxtDefinHaber.DataBindings.Clear();
			this.ewtxtDefinHaber.DataBindings.Add("Text", _oAsiFactGen, "_Definicion_Haber", true);

			this.ewnumTotalAsiento.DataBindings.Clear();
			// Read-only totals bind their Text with null shown as 0 and formatted with the
			// currency mask. CambiarMascarasImporte_Divisa later replaces this mask.
			this.ewnumTotalAsiento.DataBindings.Add("Text", _oAsiFactGen, "_TotalFacturaAsiento", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net);

			this.ewnumTotalContrapartidas.DataBindings.Clear();
			this.ewnumTotalContrapartidas.DataBindings.Add("Text", _oAsiFactGen, "_TotalContrapartidasSuplidosIncluidos", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net);

			this.ewnumPrcDtoPP.DataBindings.Clear();
			this.ewnumPrcDtoPP.DataBindings.Add("Value", _oAsiFactGen, "_PrcDtoPP", true);

			this.ewnumTotalDtoPP.DataBindings.Clear();
			this.ewnumTotalDtoPP.DataBindings.Add("Text", _oAsiFactGen, "_TotalDtoPP", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net);

			this.ewchkReten.DataBindings.Clear();
			this.ewchkReten.DataBindings.Add("Checked", _oAsiFactGen, "_Retencion", true);

			this.ewRdbRetenSobreBase.DataBindings.Clear();
			// The two retention radio buttons bind to separate properties, on base and on total,
			// kept in step by their CheckedChanged handlers.
			this.ewRdbRetenSobreBase.DataBindings.Add("Checked", _oAsiFactGen, "_RetencionSobreBase", true);

			this.ewRdbRetenSobreFra.DataBindings.Clear();
			this.ewRdbRetenSobreFra.DataBindings.Add("Checked", _oAsiFactGen, "_RetencionSobreTotal", true);

			this.ewnumPrcReten.DataBindings.Clear();
			this.ewnumPrcReten.DataBindings.Add("Value", _oAsiFactGen, "_PrcRetencion", true);

			this.ewnumTotalReten.DataBindings.Clear();
			this.ewnumTotalReten.DataBindings.Add("Text", _oAsiFactGen, "_TotalRetencion", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net);

			this.ewchkPresentarAsiento.DataBindings.Clear();
			this.ewchkPresentarAsiento.DataBindings.Add("Checked", _oAsiFactGen, "_PresentarAsiento", true);

			this.ewchkContabilizarCobroPago.DataBindings.Clear();
			this.ewchkContabilizarCobroPago.DataBindings.Add("Checked", _oAsiFactGen, "_ContabilizarCobroPago", true);

			this.ewchkGenerarPrevisiones.DataBindings.Clear();
			// The forecasts checkbox feeds _GenerarPrev, which FrmGenerar_Generacion_Previsiones
			// checks first.
			this.ewchkGenerarPrevisiones.DataBindings.Add("Checked", _oAsiFactGen, "_GenerarPrev", true);
		}
		#endregion
	}
}
