/*
 * Handles the buttons, filter checks and reload for a payment forecast grid. _Recargar_Previsiones
 * reads the range filters from the form controls and queries ListadosBusquedaPrevisiones. It binds
 * the resulting DataTable (dtPrev) to ewgridDetalle, then recomputes totals, number formats and
 * button states from that table. The view buttons back up column filters and order and record the
 * current cell in lnColInd/lnRowInd before opening a detail object. btVerPrevision also sets
 * _lForzarRecarga and re-marks the previously checked rows in dtPrev by their key. btRefrescar
 * clears column filters and raises lRecargarFiltrosColumnas around the reload, so the saved cell
 * is not restored. When _lEmpresaNormal is false (consolidated company), generating payments and
 * viewing forecasts or invoices are refused with a message.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos.UserControls;
using brinoria.listados.Clases;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using brinoria.functions;
using brinoria.objetos;
using System.Drawing;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.contabilidad;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.cliente.UserControls;
using brinoria.docscompra.UserControls;
using brinoria.cliente.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
	public partial class frmPrevisionPago : FormDialog
	{
		/// <summary>
		/// Behaviour depends on _TipoFormBusqueda. In search mode it launches payment generation
		/// through FrmPrevisionPago_PagarPrevisiones_Click, unless the company is consolidated. In
		/// the two viewing modes, the postponement mode and the manual consolidation mode it only
		/// collects the checked rows into lstSeleccionadas and does not close the form. Any other
		/// mode does nothing.
		/// </summary>
		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			switch (_TipoFormBusqueda)
			{
				case TipoBusquedaPrevisiones.Busqueda:
					{
                        if (!_lEmpresaNormal)
                        {

                            _MessageBox("En una empresa consolidada no se puede realizar ninguna generación." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            FrmPrevisionPago_PagarPrevisiones_Click(sender, e);
                        }
                        break;
					}
				case TipoBusquedaPrevisiones.VisualizarPago:
				case TipoBusquedaPrevisiones.VisualizarRecibo:
				case TipoBusquedaPrevisiones.AplazarPrevision:
				case TipoBusquedaPrevisiones.ConsolidacionManualEfectosRecibidos:
					{
						lstSeleccionadas = ObtenerPrevisionesSeleccionadas();
						break;
					}
			}
		}

		private void btDocCancelar1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btVerPrevision_Click(object sender, EventArgs e)
		{
            if (!_lEmpresaNormal)
            {

                _MessageBox("En una empresa consolidada no se pueden consultar previsiones de pago." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // With an empty table the click does nothing and shows no message.
            if (dtPrev.Rows.Count > 0)
			{
				// obtener los elementos marcados para volver a recargar los checks
				var listaSeleccionadas = ObtenerPrevisionesSeleccionadas();

                // Column filters and sort order are saved, and the current cell is recorded in
                // lnColInd/lnRowInd. _Recargar_Previsiones uses that cell to put the cursor back
                // when lRecargarFiltrosColumnas is false.
                ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                ewgridDetalle._PanelFiltrosColumnas._BackupOrder();

                if (ewgridDetalle.CurrentCell != null)
                {
                    lnColInd = ewgridDetalle.CurrentCell.ColumnIndex;
                    lnRowInd = ewgridDetalle.CurrentCell.RowIndex;

                }

                if (ewgridDetalle.CurrentRow != null)
                {
                    DataGridViewRow selrow = ewgridDetalle.CurrentRow;

                    // A row counts as a forecast only if both the factura and proveedor cells are
                    // non-blank; otherwise the warning in the else branch is shown.
                    if (!string.IsNullOrWhiteSpace(selrow.Cells["factura"].Value.ToString()) && !string.IsNullOrWhiteSpace(selrow.Cells["proveedor"].Value.ToString()))
                    {
                        // The configured invoice field length is used to left-pad the invoice
                        // number with spaces, so the key matches the stored format. For example,
                        // with a length of 10, "123" becomes seven spaces followed by "123".
                        int lnLongCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

                        EW_GLOBAL._Consolida("EMPRESA", false, false, "");

                        // instancia a la clase previsionpago seleccionada 
                        PrevisionPago _PrevisionPago = new PrevisionPago();
                        _PrevisionPago._Empresa = selrow.Cells["empresa"].Value.ToString();
                        _PrevisionPago._Ejercicio = Convert.ToInt32(selrow.Cells["periodo"].Value.ToString());
                        _PrevisionPago._Proveedor = Convert.ToString(selrow.Cells["cuenta"].Value.ToString()).Trim();
                        _PrevisionPago._Factura = Convert.ToString(selrow.Cells["factura"].Value.ToString()).Trim().PadLeft(lnLongCampo);
                        _PrevisionPago._Numereb = Convert.ToInt16(selrow.Cells["orden"].Value.ToString());
                        _PrevisionPago._Pendiente = Convert.ToInt16(selrow.Cells["pendiente"].Value.ToString());
                        // The key joins empresa, periodo, cuenta, padded factura, orden and
                        // pendiente with '|'. Periodo, orden and pendiente pass through Int16, so
                        // a cell value of " 7" is written as "7".
                        _PrevisionPago._Codigo = Convert.ToString(selrow.Cells["empresa"].Value.ToString()) + "|" + Convert.ToInt16(selrow.Cells["periodo"].Value.ToString()).ToString() + "|" + Convert.ToString(selrow.Cells["cuenta"].Value.ToString()) + "|" + Convert.ToString(selrow.Cells["factura"].Value.ToString()).Trim().PadLeft(lnLongCampo) + "|" + Convert.ToInt16(selrow.Cells["orden"].Value.ToString()).ToString() + "|" + Convert.ToInt16(selrow.Cells["pendiente"].Value.ToString()).ToString();
                        _PrevisionPago._ForzarShowDialog = true;

                        // The reload request is flagged before the forecast is shown.
                        _lForzarRecarga = true;
                        _PrevisionPago._Show();

                        // proceso que va recorriendo la lista de previsiones seleccioniadas anteriormente para volver a marcarlas
                        if (listaSeleccionadas != null && listaSeleccionadas.Count > 0)
                        {
                            foreach (var _prev in listaSeleccionadas)
                            {
                                // Rebuilds a filter for each previously checked forecast. Text
                                // fields are quoted and numeric fields inserted bare, and factura
                                // is padded to the same length as above so it compares equal.
                                DataRow[] rows = dtPrev.Select("empresa = '" + _prev._Empresa + "' " +
                                                           string.Format(" AND periodo = {0} ", _prev._Ejercicio) + " AND proveedor = '" + _prev._Proveedor + "' AND factura = '" + _prev._Factura.Trim().PadLeft(lnLongCampo) + "'" +
                                                           string.Format(" AND orden = {0}", _prev._Numereb) +
                                                           string.Format(" AND pendiente = {0}", _prev._Pendiente));

                                //si no está vacía, el resultado será  único
                                if (rows.Length > 0)
                                    rows[0]["sel"] = true; //aquí la celda se pone a true
                            }

                            //Cragamos la datasource de nuevo con la selección de checks
                            ewgridDetalle.DataSource = dtPrev;
                        }
                    }
                    else
                    {
                        _MessageBox("No está situado sobre ningún registro de previsión de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de previsión de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
			}
		}

		/// <summary>
		/// Runs once, because it disables itself first. _Proveedor is copied into both ends of the
		/// supplier range, so the filter covers just that supplier. If _NumFacturaCompra is also
		/// set, the first grid row whose factura text equals it exactly is made current, selected
		/// and focused.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Enabled = false;
			if (!string.IsNullOrWhiteSpace(_Proveedor))
			{
				txtProveedor._Codigo = _Proveedor;
				txtProveedorFin._Codigo = _Proveedor;
                if (!string.IsNullOrWhiteSpace(_NumFacturaCompra))
                {
                    int rowInd = -1;
                    try
                    {
                        // First throws when no row matches; the catch turns that into -1, so
                        // nothing is selected. The match is exact, so padding and spaces must be
                        // the same.
                        rowInd = ewgridDetalle.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["factura"].Value.ToString().Equals(_NumFacturaCompra)).First().Index;
                    }
                    catch
                    {
                        rowInd = -1;
                    }
                    if (rowInd != -1)
                    {
                        ewgridDetalle.CurrentCell = ewgridDetalle.Rows[rowInd].Cells["factura"];
                        ewgridDetalle.Rows[rowInd].Selected = true;
                        ewgridDetalle.Focus();
                    }
                }
            }

		}

		/// <summary>
		/// Reads the current row's key fields and builds a PrevisionPago through its constructor.
		/// The invoice is shown only if the resulting object has a non-blank invoice and supplier.
		/// Unlike btVerPrevision, it does not pad the invoice, record the current cell or flag a
		/// reload.
		/// </summary>
		private void btVerFactura_Click(object sender, EventArgs e)
		{
            if (!_lEmpresaNormal)
            {

                _MessageBox("En una empresa consolidada no se pueden consultar facturas de compras." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (dtPrev.Rows.Count > 0)
			{
                ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                ewgridDetalle._PanelFiltrosColumnas._BackupOrder();

                if (ewgridDetalle.CurrentRow != null)
                {
                    DataGridViewRow selrow = ewgridDetalle.CurrentRow;
                    string lcEmpresa = Convert.ToString(selrow.Cells["empresa"].Value);
                    var lnEjercicio = Convert.ToInt32(selrow.Cells["periodo"].Value);
                    string lcFactura = Convert.ToString(selrow.Cells["factura"].Value);
                    var numreb = Convert.ToInt32(selrow.Cells["orden"].Value);
                    var lnPendiente = Convert.ToInt32(selrow.Cells["pendiente"].Value);
                    var lcProveedor = Convert.ToString(selrow.Cells["cuenta"].Value);
                    var lcDivisa = Convert.ToString(selrow.Cells["divisa"].Value);

                    var _fact = new PrevisionPago(lcEmpresa, lcProveedor, lcFactura, numreb, lnPendiente, lnEjercicio,lcDivisa);
                    if (_fact != null && !string.IsNullOrWhiteSpace(_fact._Factura) && !string.IsNullOrWhiteSpace(_fact._Proveedor))
                    {
                        _fact._Show_Factura();
                    }
                    else
                    {
                        _MessageBox("No está situado sobre ningún registro de previsión de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de previsión de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
		}

		/// <summary>
		/// Rebuilds dtPrev from the current filter controls and rebinds the grid. It then resets
		/// the totals, masks and enabled states derived from that table.
		/// </summary>
		private void _Recargar_Previsiones()
		{

			string lcProveedorIni = txtProveedor._Codigo;
			string lcProveedorFin = txtProveedorFin._Codigo;
			string lcBancoIni = txtBancoIni._Codigo;
			string lcBancoFin = txtBancoFin._Codigo;
			// The management account range is always passed empty from this form.
			string lcCuentaGestionIni = "";
			string lcCuentaGestionFin= "";
            DateTime? ldFechaEmisionIni = txtFechaEmisionIni.Value;
            DateTime? ldFechaEmisionFin = txtFechaEmisionFin.Value;
			DateTime? ldFechaVencimIni = txtFechaVencimIni.Value;
			DateTime? ldFechaVencimFin = txtFechaVencimFin.Value;
			string lcNumFacturaCompraIni = txtNumFraMultiDocIni._Factura;
			string lcNumFacturaCompraFin = txtNumFraMultiDocFin._Factura;
			// Both invoice bounds are left-padded with spaces to the configured field length. A
			// value longer than that length would give new string a negative count, which throws.
			lcNumFacturaCompraIni = lcNumFacturaCompraIni.Insert(0, new string(' ', (EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra) - lcNumFacturaCompraIni.Length)));
			lcNumFacturaCompraFin = lcNumFacturaCompraFin.Insert(0, new string(' ', (EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra) - lcNumFacturaCompraFin.Length)));
			decimal lnImporteIni = txtImporteIni.Value;
			decimal lnImporteFin = txtImporteFin.Value;

            string lcDivisa = cmbDivisa1._Codigo;


			eEstadoPrevisiones _EstadoPrevisiones = ewComboEstadoPrevisionesPago._EstadoPrevisiones;
            TipoEsquemaRemesaSepaPagos _TipoEsquemaRemesaSepaPagos = ewComboEsquemaSEPAPagos1._TipoSEPA;
            // Besides the control values, the query gets a fixed TipoEsquemaRemesaSepa.Ninguno,
            // the literal "P", _lRecc and an empty final argument.
            var _lstPrevision = new ListadosBusquedaPrevisiones(new ListadosBusquedaPrevisionesParam(lcProveedorIni, lcProveedorFin, lcBancoIni, lcBancoFin, lcCuentaGestionIni, lcCuentaGestionFin, ldFechaEmisionIni, ldFechaEmisionFin, ldFechaVencimIni, ldFechaVencimFin, lcNumFacturaCompraIni, lcNumFacturaCompraFin, lnImporteIni, lnImporteFin, TipoEsquemaRemesaSepa.Ninguno, _TipoEsquemaRemesaSepaPagos, lcDivisa, _EstadoPrevisiones, "P",_lRecc, ""));

            dtPrev = _lstPrevision._DataTable();
            // The toggle runs on the grid before the new table is bound just below.
            if (_lSelTodas)
                ewgridDetalle._ToggleSeleccionChecks(0);

            ewgridDetalle.AutoGenerateColumns = false; //Nunca damos creación automática a las columnas, para evitar que se pete la app por identificar la misma columna con nombre distinto 
            ewgridDetalle.DataSource = dtPrev;
            _ConfigurarGrid(lcProveedorIni, lcProveedorFin);

            if (dtPrev.Rows.Count > 0)
			{
				// The number mask comes from the grantotal field of the first row's currency. With
				// no rows, loMascaraImport keeps whatever value it already had.
				loMascaraImport = new ewMascara(Convert.ToString(new Divisa(Convert.ToString(dtPrev.Rows[0]["divisa"]))._Campo("grantotal")));
			}

			_Divisa = cmbDivisa1._Codigo;
			// si la divisa de la empresa es igual a la seleccionada en el combo, el cálculo del total de selección las hacemos a partir de "importe"; 
			// en caso contrario, hacemos el cálculo a partir de "importe divisa" (NO es el importe en moneda funcional)

			if (cmbDivisa1._Codigo == EW_GLOBAL._Empresa._Moneda)
			{
				// Summing an empty table gives 0, so the total shows zero formatted with the mask.
				ewTxtImporte.Text = Convert.ToDecimal((from DataRow p in dtPrev.AsEnumerable() select p.Field<decimal>("importe")).Sum()).ToString(loMascaraImport._Mascara_Net);
			}
			else
			{
				// la divisa es distinta de la moneda de los importes
                ewTxtImporte.Text = Convert.ToDecimal((from DataRow p in dtPrev.AsEnumerable() select p.Field<decimal>("divisa_importe")).Sum()).ToString(loMascaraImport._Mascara_Net);
            }

			// The delivered amount and the receipt count restart at zero on every reload.
			ewTxtEntrega.Text = 0.00m.ToString(loMascaraImport._Mascara_Net);
            txtImporteIni.DecimalPlaces = loMascaraImport._Num_Decimales;
			txtImporteFin.DecimalPlaces = loMascaraImport._Num_Decimales;
            ewTxtRecibos.Text = 0.ToString(loMascaraNumRecibos._Mascara_Net);

			((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["importe divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
			((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["entrega divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;

			((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["importe divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;
			((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["entrega divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;

			// Both view buttons stay disabled while the result is empty.
			btVerFactura.Enabled = (dtPrev.Rows.Count > 0);
			btVerPrevision.Enabled = (dtPrev.Rows.Count > 0);

            if (!_lBloquearDivisa)
				cmbDivisa1._Mostrar_Mante = false;

            // When called from btRefrescar the flag is true, so the cursor is not restored.
            // Otherwise the saved cell is reapplied; if it no longer exists (say row 12 saved but
            // only 5 rows loaded), the exception is swallowed and the cursor stays where binding
            // left it.
            if (!lRecargarFiltrosColumnas)
            {
                if (lnColInd >= 0 && lnRowInd >= 0)
                {
                    try
                    {
                        ewgridDetalle.CurrentCell = this.ewgridDetalle[lnColInd, lnRowInd];

                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

		/// <summary>
		/// If the currency combo allows an empty value, that option is switched off and the code is
		/// cleared, so a blank currency can no longer be chosen.
		/// </summary>
		private void SuprimirOpcionTodas()
		{
			if (cmbDivisa1._Valor_Vacio == true)
			{
				cmbDivisa1._Valor_Vacio = false;
				cmbDivisa1._Codigo = "";
			}
		}

		/// <summary>
		/// Empty body; calling it has no effect.
		/// </summary>
		private void EvaluarReadOnlyDivisa()
		{
		}	

		/// <summary>
		/// The condition is (start set and end set) or end blank. It warns when the end supplier is
		/// blank, or when it sorts before the start by culture-sensitive string comparison; for
		/// example, start "200" with end "150" warns. It only shows a message and does not change
		/// either value.
		/// </summary>
		private void Evento_txtProveedorFin_Codigo_Cambiado()
		{
			if (!string.IsNullOrWhiteSpace(txtProveedor._Codigo.Trim())
				&& (!string.IsNullOrWhiteSpace(txtProveedorFin._Codigo.Trim()))
				|| string.IsNullOrWhiteSpace(txtProveedorFin._Codigo.Trim()))
			{
				if (string.IsNullOrWhiteSpace(txtProveedorFin._Codigo.Trim())
					|| string.Compare(txtProveedorFin._Codigo.Trim(), txtProveedor._Codigo.Trim()) < 0)
				{
					string lcMsj = "El proveedor inicial no puede ser mayor al proveedor final";
					_MessageBox(lcMsj, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.None);
				}
			}
		}

		private void Evento_txtBancoIni_Codigo_Cambiado()
		{
			// Any non-blank start bank is copied into the end bank, so a single bank is selected
			// by default.
			if (!string.IsNullOrWhiteSpace(txtBancoIni._Codigo))
			{
				txtBancoFin._Codigo = txtBancoIni._Codigo;
			}
			if (!string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim()) 
				&& ( !string.IsNullOrWhiteSpace(txtBancoIni._Codigo.Trim()))
				&& string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim()))
			{
				string lcMsj2 = "El banco inicial no puede ser mayor al banco final";
				_MessageBox(lcMsj2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.None);
			}
		}

		/// <summary>
		/// Warns only when a start bank is set and the end bank is blank or compares lower; the
		/// values are left as they are.
		/// </summary>
		private void Evento_txtBancoFin_Codigo_Cambiado()
		{
			if (!string.IsNullOrWhiteSpace(txtBancoIni._Codigo.Trim()))
			{
				if (string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim())
					|| string.Compare(txtBancoFin._Codigo.Trim(), txtBancoIni._Codigo.Trim()) < 0)
				{
					string lcMsj = "El banco inicial no puede ser mayor al banco final";
					_MessageBox(lcMsj, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.None);
				}
			}
		}

		
		private void btRefrescar_Click(object sender, EventArgs e)
		{
			// All three configured accounts must be at least 3 characters after trimming.
			// Otherwise a stop message is shown and the grid is still reloaded, without clearing
			// column filters, before returning.
			if (EW_GLOBAL._GetVariable("wc_remupenpag").ToString().Trim().Length < 3 || 
				EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Length < 3 || 
				EW_GLOBAL._GetVariable("wc_acreed").ToString().Trim().Length < 3)
			{
				FUNCTIONS._MessageBox("No se pueden mostrar las previsiones. " + Environment.NewLine +
				"Informe todas las cuentas en la configuración de 'Cuenta contables estándar' en el menú 'Archivos' de 'Contabilidad'.", 
				MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
				this._Recargar_Previsiones();
				return;
			}

            //Si se ha refrescado (Por filtro u otro motivo), quitamos los posibles filtros de columnas activos
            ewgridDetalle._PanelFiltrosColumnas._QuitarTodosFiltros();
            // The flag is raised only for this reload so _Recargar_Previsiones skips restoring the
            // saved cell; it is lowered again afterwards.
            lRecargarFiltrosColumnas = true;
            this._Recargar_Previsiones();
            lRecargarFiltrosColumnas = false;
        }

		/// <summary>
		/// With cmbEnabled true it sets _lBloquearDivisa, which stops _Recargar_Previsiones from
		/// turning off the combo's _Mostrar_Mante. The currency is written to both _Divisa and the
		/// combo.
		/// </summary>
		public void _EstableceDivisa(string tcDivisa, bool cmbEnabled = true)
		{
			if (cmbEnabled)
				_lBloquearDivisa = true;
			_Divisa = cmbDivisa1._Codigo = tcDivisa;
		}

        private void frmPrevisionPago_Shown(object sender, EventArgs e)
        {
			//Controlar si la pantalla cabe en pantalla (Al maximizar)
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Maximizes the form if it is wider or taller than the primary screen's working area.
            if ((this.Size.Width > workingArea.Width || this.Size.Height > workingArea.Height))
                this.WindowState = FormWindowState.Maximized;
        }

		/// <summary>
		/// Releases the designer's components container, if one exists, before the base class
		/// disposes the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
