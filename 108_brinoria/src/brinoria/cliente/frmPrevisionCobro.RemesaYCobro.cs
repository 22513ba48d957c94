/*
 * Two button handlers turn the forecasts selected in the grid into either a SEPA direct-debit
 * remittance or a collection. Each one checks the selection first, returns at the first rule that
 * fails, and only then creates anything. The selection comes from ObtenerPrevisionesSeleccionadas
 * and, for the SEPA scheme, from the rows of dtPrev whose "sel" column is true. After a successful
 * operation, both handlers save the grid's filters, sort order and current cell into
 * lnColInd/lnRowInd before the grid is refilled. The remaining handlers keep the client range
 * consistent and add a grid row's amount or delivery to the running total in ewTxtEntrega.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.cliente.Clases;
using brinoria.tpv.Clases;
using brinoria.contabilidad;
using brinoria.docscompra;
using System.Windows.Interop;

namespace brinoria.cliente
{
	public partial class frmPrevisionCobro : brinoria.formul.Forms.FormDialog
    {
        #region Metodos

		/// <summary>
		/// Checks run in a fixed order: partial deliveries, foreign currency, mixed SEPA schemes,
		/// missing scheme, COR-1, then negative amounts. A confirmation prompt follows, and only
		/// after it is the remittance created.
		/// </summary>
		private void FrmPrevisionCobro_CrearRemesa_Click(object sender, EventArgs e)
		{
			String lcTexto = "";
			bool lbMsgBox = false;
            // lnTipoSepa holds the scheme of the row being examined and lnTipoSepaAux the previous
            // row's scheme; -1 means no row has been seen yet.
            int lnTipoSepa = -1, lnTipoSepaAux = -1;
            List<PrevisionCobro> loPrevisionesSeleccionadas = ObtenerPrevisionesSeleccionadas();
            List<PrevisionCobro> loPrevisionesNO_Incorporadas = null;

            // A forecast is rejected when its delivery is nonzero but below its amount. For
            // example, amount 100 with delivery 40 fails, while delivery 0 or 100 passes.
            if (loPrevisionesSeleccionadas.Where(p => p._Sel && p._EntregaDiv != 0 && p._EntregaDiv < p._ImporteDiv).Count() > 0)
            {
                FUNCTIONS._MessageBox(@"No está permitida la incorporación de importe parcial de previsiones al generar remesa.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            	//Lo controlamos aquí para no abrir el Asiento de cobro primero y después informar de que hay distintas monedas ...
            	if (loPrevisionesSeleccionadas.Where(p => p._Sel && !string.IsNullOrWhiteSpace(p._Divisa) && p._Divisa != EW_GLOBAL._Empresa._Moneda).Count() > 0)
            	{
                    // A forecast with a blank currency passes this check and is treated like one
                    // in the company currency.
                    lcTexto = "No puede crear remesas que incluyan previsiones de divisa diferente a Euro." + Environment.NewLine + Environment.NewLine +
                        "Si quiere cobrar varias previsiones en divisa use la opción 'Generar cobro'.";
                    FUNCTIONS._MessageBox(lcTexto,MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.None, true, "");
                    return;
            	}

            	// If no row of dtPrev has "sel" set, none of the block below runs and the handler
            	// ends without any message.
            	var llSelectedRows = dtPrev.AsEnumerable().Where(p => Convert.ToBoolean(p["sel"]));
            	if (llSelectedRows != null && llSelectedRows.Count() > 0)
            	{
					foreach (DataRow loRow in llSelectedRows)
					{
                        // A null SEPA scheme counts as 0, which the missing-scheme check further
                        // down rejects.
                        if (loRow["tiposepa"] == DBNull.Value)
						{
                            lnTipoSepa = 0;
						}
						else
						{
							lnTipoSepa = Convert.ToInt16(loRow["tiposepa"]);
						}

                        // A mismatch is flagged as soon as a row's scheme differs from the row
                        // before it. For rows with schemes 2, 2, 3, the third row sets lbMsgBox
                        // and the loop stops.
                        lbMsgBox = (lnTipoSepaAux != -1 && lnTipoSepa != -1 && lnTipoSepaAux != lnTipoSepa);      //Es correcto el orden

						lnTipoSepaAux =  lnTipoSepa;

						if (lbMsgBox)
						{
							break;
						}
					}

					if (lbMsgBox)
					{
                        lcTexto = "Existen previsiones seleccionadas con distinto tipo de esquema SEPA." + Environment.NewLine + Environment.NewLine +
                            "Para poder generar la remesa todas las previsiones seleccionadas deben tener el mismo esquema SEPA.";
                        _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.None);
                        return;
					}

                    // Aqui vendria en caso de tipo sepa nulo //
                    if (lnTipoSepa < 1)
                    {
                        // With no mismatch found, every selected row shares lnTipoSepa, so testing
                        // the last value covers them all; 0 (from a null column) or a negative
                        // value ends up here.
                        lcTexto = "Existen previsiones seleccionadas sin tipo de esquema SEPA." + Environment.NewLine + Environment.NewLine +
                            "Para poder generar la remesa todas las previsiones seleccionadas deben tener esquema SEPA.";
                        _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.None);
                        return;
                    }

                    // TIPO COR-1 //
                    if (lnTipoSepa == (int)TipoEsquemaRemesaSepa.COR1)
                    {
                        // The COR1 scheme is always refused, even when all selected rows agree on
                        // it.
                        lcTexto = "Las previsiones de cobro seleccionadas tienen tipo de esquema COR-1." + Environment.NewLine + Environment.NewLine +
                            "Las remesas con fecha de presentación posterior al 19/11/2016 y de tipo COR-1 se deben generar con el tipo de esquema CORE.";
                        _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.None);
                        return;
                    }

                    // CORE y BASICO //
                    if (lnTipoSepa > 0)
                    {
                        // Only a positive scheme reaches this point. A negative _Importe on any
                        // selected forecast blocks the remittance.
                        if (loPrevisionesSeleccionadas.Where(p => p._Sel && p._Importe < 0).Count() > 0)
                        {
                            lcTexto = "Existen previsiones seleccionadas con esquema SEPA e importe negativo." + Environment.NewLine + Environment.NewLine +
                            "Para poder generar la remesa todas las previsiones seleccionadas con esquema SEPA deben tener importe positivo.";
                            _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.None);
                            return;
                        }
                    }

                    // Enum.GetName supplies the scheme's member name for the prompt; if no member
                    // has that value it returns null, which concatenates as empty text.
                    string lcNombreEsquemaRemesaSepa = Enum.GetName(typeof(TipoEsquemaRemesaSepa), lnTipoSepa);

                    lcTexto = @"Se procederá a crear la remesa con esquema SEPA " + lcNombreEsquemaRemesaSepa + " incluyendo las previsiones seleccionadas." + Environment.NewLine
                                    + Environment.NewLine + "¿Desea continuar con la creación de la remesa?";

                    // Any answer other than Yes cancels before anything is created.
                    if (_MessageBox(lcTexto, MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.None) != DialogResult.Yes)
                    {
                        return;
                    }

                    RemesaBancariaCobro loRemesaBancariaCobro = new RemesaBancariaCobro();
                    // The remittance is dated with the current date and time. It is marked as a
                    // refund when the total in ewTxtEntrega is negative; that text must parse as a
                    // decimal, or Convert.ToDecimal throws.
                    ParamCreacionRemesaCobro loParams = new ParamCreacionRemesaCobro
                    {
                        _TipoDocumentoRemesa = TipoDocumentoRemesa.Previsiones
                        ,
                        _EsquemaSepa = (TipoEsquemaRemesaSepa)lnTipoSepa
                        ,
                        _Fecha = DateTime.Now
                        ,
                        _Abono = (Convert.ToDecimal(ewTxtEntrega.Text) < 0)
                    };

                    // Only a true result saves the grid state, opens the remittance and sets
                    // _lForzarRecarga; on false, nothing else happens here.
                    if (loRemesaBancariaCobro._CrearRemesaPrevisiones(loParams, loPrevisionesSeleccionadas, out loPrevisionesNO_Incorporadas, false))
                    {
                        ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                        ewgridDetalle._PanelFiltrosColumnas._BackupOrder();
                        
                        if (ewgridDetalle.CurrentCell != null)
                        {
                            // The current column and row are stored in form fields so that the
                            // position is known after the grid is refilled.
                            lnColInd = ewgridDetalle.CurrentCell.ColumnIndex;
                            lnRowInd = ewgridDetalle.CurrentCell.RowIndex;
                        }

                        loRemesaBancariaCobro._Show();

                        _lForzarRecarga = true;
                    }
				}
		}

		/// <summary>
		/// Validation of the selection is delegated to PrevisionCobro_CobrarPrevisiones. After
		/// that, the collection goes either through the TPV collection window or through the
		/// frmCobros dialog followed by CobrarPrevisiones. In both cases a success result triggers
		/// the credit-limit recalculation and the grid reload.
		/// </summary>
		private void FrmPrevisionCobro_CobrarPrevisiones_Click(object sender, EventArgs e)
		{
            // The TPV branch never changes lbResultado, so that branch always continues to the
            // credit recalculation and the reload.
            bool lbResultado = true;
            
            PrevisionCobro_CobrarPrevisiones loControlCobroPrevisiones = new PrevisionCobro_CobrarPrevisiones(cmbDivisa1._Codigo);

            // When the selection is invalid, the validator's message is shown and its result is
            // stored as the form's DialogResult.
            if (!loControlCobroPrevisiones.EstablecerElementos(ObtenerPrevisionesSeleccionadas()))
            {
                DialogResult = _MessageBox(loControlCobroPrevisiones._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

			// Abrir la ventana de Cobros en Caja //
			//y si es tpv tengo las distintas diferencias de cambio para calcularlas en el tpv,asï que aparezcan en el ticket final la suma de todas.
                decimal lnCambio;
			// The TPV branch is taken when the form is not in Sage50 mode or the TPV module is
			// active, and in either case a TPV till code must be set.
			if ((!_lSage50 || EW_GLOBAL._ModuloActivo("TPV")) && !string.IsNullOrWhiteSpace(_lcCajaTPV))
			{
                // Exchange differences are posted by default: lbContabilizarDiferencias stays true
                // when the currencies match or when no rate differs.
                lnCambio = default(decimal);
                bool lbContabilizarDiferencias = true;

                if (_Divisa != EW_GLOBAL._Empresa._Moneda)
				{
                    // Each selected forecast's stored rate is compared with the latest quote for
                    // the form's currency; a single differing rate is enough to ask the user.
                    lnCambio = Divisa._Ultima_Cotizacion(_Divisa);
                    if (loControlCobroPrevisiones._PrevisionesSeleccionadas.Where(loRow => loRow._Cambio != lnCambio).Count() != 0)
					{
                        string msg = @"Se han detectado diferencias de cambio.¿Desea contabilizar dichas diferencias?";
                        lbContabilizarDiferencias = _MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None) == DialogResult.Yes;
					}
				}

                CobrosPrevision loGenerarClienteCobro = new CobrosPrevision();

                loGenerarClienteCobro._GenerarDiferenciasCobro = lbContabilizarDiferencias;
                loGenerarClienteCobro._Divisa = _Divisa;
                loGenerarClienteCobro._lisPrevis = loControlCobroPrevisiones._PrevisionesSeleccionadas;
                
                loGenerarClienteCobro._Load();
                loGenerarClienteCobro._Show();
			}
			else
			{
                // Bank data is adjusted only when exactly one forecast is selected. The due date
                // passed is always taken from the first selected forecast.
                bool lbAjustarDatosBanco = (loControlCobroPrevisiones._PrevisionesSeleccionadas.Count == 1);

                frmCobros loFormCobros = new frmCobros(_Cliente, _TipoFormBusqueda == TipoBusquedaPrevisiones.Asientos, loControlCobroPrevisiones._Prevision, loControlCobroPrevisiones._Prevision._BancoPrevisto, lbAjustarDatosBanco, loControlCobroPrevisiones._PrevisionesSeleccionadas[0]._Fecha_Vencim);
				loFormCobros._ShowDialog();

				// If the collection dialog is cancelled, the form's DialogResult is set to None
				// and the handler returns without collecting or reloading.
				if (loFormCobros.DialogResult == DialogResult.OK)
				{
					loControlCobroPrevisiones._FechaAsiento = loFormCobros._FechaCobro.Value;
					loControlCobroPrevisiones._Banco = loFormCobros._Banco;
					loControlCobroPrevisiones._Cambio = loFormCobros._Cambio;
				}
				else
				{
					DialogResult = DialogResult.None;
					return;
				}

				// A collection date outside the current fiscal year needs explicit confirmation;
				// any answer other than Yes stops the collection.
				if (loControlCobroPrevisiones.FechaFueraDeEjercicio()
					&& _MessageBox("Fecha de cobro de la previsión (asiento de cobro) no está dentro del margen de fechas del ejercicio vigente."
						+ Environment.NewLine
						+ Environment.NewLine
						+ "¿ Desea continuar con el cobro ?"
						, MessageBoxButtons.YesNo
						, MessageBoxIcon.Question
						, MessageBoxDefaultButton.Button1
						, DialogResult.No) != DialogResult.Yes)
				{
					return;
				}


				// _ContabilizarDiferenciasCambio is set only when differences exist; otherwise the
				// controller keeps its own value.
				if (loControlCobroPrevisiones.ContieneDiferenciasDeCambio())
				{
					string lcText = @"Se han detectado diferencias de cambio.¿Desea contabilizar dichas diferencias?";
					DialogResult loDialogResult = _MessageBox(lcText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
					loControlCobroPrevisiones._ContabilizarDiferenciasCambio = (loDialogResult == DialogResult.Yes);
				}

				lbResultado = loControlCobroPrevisiones.CobrarPrevisiones();
			}

			// A successful collection recalculates and saves the credit limit of the client in
			// _Cliente.
			if (lbResultado)		// Si el cobro es correcto se recalcula el límite de crédito del cliente
			{
				clsLimiteCredito loLimiteCredito = new clsLimiteCredito()
				{
					_CodigoCliente = _Cliente
				};
				loLimiteCredito._RecalcularYGuardar(true, false);
			}

            if (lbResultado)
            {
                ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                ewgridDetalle._PanelFiltrosColumnas._BackupOrder();
                if (ewgridDetalle.CurrentCell != null)
                {
                    lnColInd = ewgridDetalle.CurrentCell.ColumnIndex;
                    lnRowInd = ewgridDetalle.CurrentCell.RowIndex;
                }

                Recargar_Previsiones();
            }
            else
            {
                // If the controller left no error text, a generic message is shown instead.
                string lcMsg = loControlCobroPrevisiones._ErrorMessage;
                if (string.IsNullOrWhiteSpace(lcMsg))
                {
                    lcMsg = "Se ha producido un error al ejecutar la operación de cobro de previsiones.";
                }
                DialogResult = _MessageBox(lcMsg, MessageBoxButtons.OK
                                , MessageBoxIcon.Error
                                , System.Windows.Forms.MessageBoxDefaultButton.Button1
                                , DialogResult.None);
            }
		}

		/// <summary>
		/// Whenever the start client code is non-blank, it is copied into the end code. A warning
		/// appears when an end code is set and the start code is blank, or when the trimmed end
		/// code sorts before the trimmed start code. The comparison uses string.Compare, which is
		/// culture-sensitive.
		/// </summary>
		private void TxtCliente_Codigo_Cambiado()
		{
			if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
				txtClienteFin._Codigo = txtCliente._Codigo;
			
			if (!string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim()))
			{
				if (string.IsNullOrWhiteSpace(txtCliente._Codigo.Trim())
					|| string.Compare(txtClienteFin._Codigo.Trim(), txtCliente._Codigo.Trim()) < 0)
				{
					string lcMsg = "El cliente inicial no puede ser mayor al cliente final";
					_MessageBox(lcMsg, MessageBoxButtons.OK
						, MessageBoxIcon.Warning
						, System.Windows.Forms.MessageBoxDefaultButton.Button2
						, DialogResult.None);
				}
			}

			if (!string.IsNullOrWhiteSpace(txtCliente._Codigo)
				&& string.IsNullOrWhiteSpace(txtClienteFin._Codigo)
				&& _TipoFormBusqueda != default(TipoBusquedaPrevisiones))
				txtClienteFin._Codigo = txtCliente._Codigo;
		}

        /// <summary>
        /// Adds the row's amount to the total in ewTxtEntrega. The row's "importe" column is used
        /// when the currency combo shows the global currency, and "importe divisa" otherwise. The
        /// amount is rounded to the mask's decimals before it is added, and the total is written
        /// back with the mask. For example, a total of 100.00 plus a row amount of 25.456 at 2
        /// decimals gives 125.46.
        /// </summary>
        private void CallAnotherFunction(DataGridViewRow d)
        {
			decimal lnImporteEntr = Convert.ToDecimal(ewTxtEntrega.Text);
			
			if (cmbDivisa1._Codigo == EW_GLOBAL._Moneda._Codigo)
				lnImporteEntr += FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe"].Value), loMascaraImport._Num_Decimales);
			else
				lnImporteEntr += FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe divisa"].Value), loMascaraImport._Num_Decimales);
			
			ewTxtEntrega.Text = lnImporteEntr.ToString(loMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Works like CallAnotherFunction but adds the row's delivery ("entrega" or "entrega
        /// divisa") instead of its amount. The current text must parse as a decimal, or
        /// Convert.ToDecimal throws.
        /// </summary>
        private void CallAnotherFunctionEntrega(DataGridViewRow d)
        {
			decimal lnImporteEntr = Convert.ToDecimal(ewTxtEntrega.Text);
			
			if (cmbDivisa1._Codigo == EW_GLOBAL._Moneda._Codigo)
				lnImporteEntr += FUNCTIONS._Round(Convert.ToDecimal(Convert.ToDecimal(d.Cells["entrega"].Value)), loMascaraImport._Num_Decimales);
			else
				lnImporteEntr += FUNCTIONS._Round(Convert.ToDecimal(Convert.ToDecimal(d.Cells["entrega divisa"].Value)), loMascaraImport._Num_Decimales);
			
			ewTxtEntrega.Text = lnImporteEntr.ToString(loMascaraImport._Mascara_Net);
		}
		#endregion
    }
}
