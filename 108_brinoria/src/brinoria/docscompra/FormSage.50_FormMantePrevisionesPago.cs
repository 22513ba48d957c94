/*
 * Backs a maintenance form for payment forecasts: it shows the forecast's grouping in a grid,
 * reacts to currency and exchange-rate changes from the `oDivisaCambio` control, writes the
 * document-currency amount back to the forecast, refreshes the form when a record is shown, and
 * flags F4 in some fields while a code is awaited. A currency change flows through
 * `oDivisaCambio__cambio_moneda`, which may set or compute the rate, pushes it into the rate
 * control and ends by rebuilding the grouping grid with `_Binding_Agrupacion`. The handlers share
 * `_oPrevisionPago`, `oDivisaCambio` and the maintenance state `_ewMante._Estado`. That state
 * decides whether control values are copied into the forecast object.
 */
#region
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.reports;
using brinoria.docscompra;
using brinoria.txtbox.UserControls;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.formul.Forms;
using brinoria.contabilidad;
#endregion

namespace brinoria.docscompra
{
    public partial class frmPrevisionPagoMante : FormMante
    {

        /// <summary>
        /// Without an invoice on the forecast, the method only resets the grouping and returns,
        /// leaving the grid columns as they were. With an invoice, it keys the grouping by invoice
        /// and supplier code, loads its detail, then rebuilds every grid column and binds the
        /// detail items.
        /// </summary>
        private void _Binding_Agrupacion()
        {
            if (string.IsNullOrWhiteSpace(_oPrevisionPago._Factura))
            {
                // The reset runs only when the grouping already has a code. With an empty code,
                // neither the grouping fields nor its item list are touched.
                if (!string.IsNullOrWhiteSpace(agrupacionPrevisionesPago._Codigo))
                {
                    agrupacionPrevisionesPago._Numero = "";
                    agrupacionPrevisionesPago._Proveedor = "";
                    agrupacionPrevisionesPago._Detalle._Items.Clear();

                }
                return;
            }
            // Both key fields are assigned before `_Load` is called on the detail.
            agrupacionPrevisionesPago._Numero = _oPrevisionPago._Factura;
            agrupacionPrevisionesPago._Proveedor = txtProveedor._Codigo;

            agrupacionPrevisionesPago._Detalle._Load();

            {
                // The method runs again after every currency change, so clearing first keeps
                // repeated calls from adding a second set of columns. With `AutoGenerateColumns`
                // off, binding the data source creates no columns beyond the ones defined here.
                ewgridAgrupacion.Columns.Clear();
                ewgridAgrupacion.AutoGenerateColumns = false;

                ewDataGridViewTextBoxColumn cCoFactura = new ewDataGridViewTextBoxColumn();
                cCoFactura.DataPropertyName = "_Factura";
                cCoFactura.Name = "Factura";
                cCoFactura.HeaderText = "Factura";
                cCoFactura.ValueType = typeof(string);
                cCoFactura.Visible = true;
                cCoFactura.ReadOnly = true;
                cCoFactura.Width = (105);
                cCoFactura.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoFactura.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoFactura.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoFactura.ToolTipText = "Número factura";
                ewgridAgrupacion.Columns.Add(cCoFactura);

                ewDataGridViewTextBoxColumn cCoOrden = new ewDataGridViewTextBoxColumn();
                cCoOrden.DataPropertyName = "_Orden";
                cCoOrden.Name = "ORDEN";
                cCoOrden.HeaderText = "Orden";
                cCoOrden.ValueType = typeof(string);
                cCoOrden.Visible = true;
                cCoOrden.ReadOnly = true;
                cCoOrden.Width = (50);
                cCoOrden.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoOrden.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoOrden.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoOrden.ToolTipText = "Orden";
                ewgridAgrupacion.Columns.Add(cCoOrden);

                CalendarColumn cCoFechaEmision = new CalendarColumn();
                cCoFechaEmision.DataPropertyName = "_Fecha_Emision";
                cCoFechaEmision.Name = "EMISION";
                cCoFechaEmision.HeaderText = "Emisión";
                cCoFechaEmision.ValueType = typeof(DateTime);
                cCoFechaEmision.Visible = true;
                cCoFechaEmision.ReadOnly = true;
                cCoFechaEmision.Width = (70);
                cCoFechaEmision.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoFechaEmision.ToolTipText = "Fecha de emisión";
                ewgridAgrupacion.Columns.Add(cCoFechaEmision);

                //MANEJO DIVISAS
                ewDataGridViewTextBoxColumn cCoDivisa1 = new ewDataGridViewTextBoxColumn();
                cCoDivisa1.DataPropertyName = "_Divisa";
                cCoDivisa1.Name = "divisa1";
                cCoDivisa1.HeaderText = "Divisa";
                cCoDivisa1.ValueType = typeof(string);
                cCoDivisa1.Visible = true;
                cCoDivisa1.ReadOnly = true;
                cCoDivisa1.Width = (60);
                cCoDivisa1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoDivisa1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoDivisa1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoDivisa1.ToolTipText = "Divisa";
                ewgridAgrupacion.Columns.Add(cCoDivisa1);
                // Visibility follows one test, used again for the rate and foreign-amount columns:
                // the control's currency differs from `_lcMonedaEmpresa`. With the company
                // currency selected, all three columns are hidden.
                if (oDivisaCambio._Divisa != _lcMonedaEmpresa)
                {
                    ewgridAgrupacion.Columns["divisa1"].Visible = true;
                }
                else
                {
                    ewgridAgrupacion.Columns["divisa1"].Visible = false;
                }

                DataGridViewNumericUpDownColumn cCoCambio = new DataGridViewNumericUpDownColumn();
                cCoCambio.DataPropertyName = "_Cambio";
                cCoCambio.Name = "Cambio";
                cCoCambio.HeaderText = "Cambio";
                cCoCambio.ValueType = typeof(decimal);
                cCoCambio.Visible = true;
                cCoCambio.ReadOnly = true;
                cCoCambio.Width = (75);
                if (oDivisaCambio._Divisa != _lcMonedaEmpresa)
                {
                    cCoCambio.Visible = true;
                }
                else
                {
                    cCoCambio.Visible = false;
                }
                cCoCambio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoCambio.ThousandsSeparator = false;
                cCoCambio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoCambio.ToolTipText = "Cambio";
                ewgridAgrupacion.Columns.Add(cCoCambio);



                DataGridViewNumericUpDownColumn cCoImporte = new DataGridViewNumericUpDownColumn();
                cCoImporte.DataPropertyName = "_Importe";
                cCoImporte.Name = "Importe";
                cCoImporte.HeaderText = "Importe";
                cCoImporte.ValueType = typeof(decimal);
                cCoImporte.Visible = true;
                cCoImporte.ReadOnly = true;
                cCoImporte.Width = (75);
                cCoImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The amount column uses the company-currency mask held in `_oMascaraImport`.
                cCoImporte.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                cCoImporte.ThousandsSeparator = false;
                cCoImporte.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoImporte.ToolTipText = "Importe";
                ewgridAgrupacion.Columns.Add(cCoImporte);

                DataGridViewNumericUpDownColumn cCoImporteDiv = new DataGridViewNumericUpDownColumn();
                cCoImporteDiv.DataPropertyName = "_ImporteDiv";
                cCoImporteDiv.Name = "ImporteDiv";
                // The header carries the symbol of the currency currently chosen in the currency
                // control, so it changes each time the grid is rebuilt after a currency change.
                cCoImporteDiv.HeaderText = "Importe (" + ewbase.Divisa._ObtenerSimboloDivisa(oDivisaCambio._Divisa) + ")";
                cCoImporteDiv.ValueType = typeof(decimal);
                cCoImporteDiv.Visible = true;
                cCoImporteDiv.ReadOnly = true;
                cCoImporteDiv.Width = (85);
                cCoImporteDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // In the company currency, the foreign-amount column reuses the company mask.
                // Otherwise a mask is built from the chosen currency's "grantotal" field, and its
                // format and decimal places are applied to the column.
                if (oDivisaCambio._Divisa == _lcMonedaEmpresa)
                {
                    cCoImporteDiv.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                    cCoImporteDiv.DecimalPlaces = _oMascaraImport._Num_Decimales;
                }
                else
                {
                    ewMascara _oMascaraDiv = new ewMascara(System.Convert.ToString((new ewbase.Divisa(System.Convert.ToString(oDivisaCambio._Divisa)))._Campo("grantotal")));
                    cCoImporteDiv.DefaultCellStyle.Format = _oMascaraDiv._Mascara_Net;
                    cCoImporteDiv.DecimalPlaces = _oMascaraDiv._Num_Decimales;
                }
                cCoImporteDiv.ThousandsSeparator = false;
                cCoImporteDiv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cCoImporteDiv.ToolTipText = "Importe divisa";
                ewgridAgrupacion.Columns.Add(cCoImporteDiv);
                if (oDivisaCambio._Divisa != _lcMonedaEmpresa)
                {
                    cCoImporteDiv.Visible = true;
                }
                else
                {
                    cCoImporteDiv.Visible = false;
                }
                //FIN MANEJO DIVISAS

                ewDataGridViewTextBoxColumn cCuenta = new ewDataGridViewTextBoxColumn();
                // This column and the next three (company, period and unpaid number) are hidden
                // but still bound. Their values stay reachable by column name on each row.
                cCuenta.DataPropertyName = "_Cuenta";
                cCuenta.Name = "CUENTA";
                cCuenta.HeaderText = "Cuenta";
                cCuenta.ValueType = typeof(string);
                cCuenta.Visible = false;
                cCuenta.ReadOnly = true;
                cCuenta.Width = (100);
                cCuenta.ToolTipText = "Cuenta contable";
                ewgridAgrupacion.Columns.Add(cCuenta);

                ewDataGridViewTextBoxColumn cEmpresa = new ewDataGridViewTextBoxColumn();
                cEmpresa.DataPropertyName = "_Empresa";
                cEmpresa.Name = "EMPRESA";
                cEmpresa.HeaderText = "empresa";
                cEmpresa.ValueType = typeof(string);
                cEmpresa.Visible = false;
                cEmpresa.ReadOnly = true;
                cEmpresa.Width = (100);
                cEmpresa.ToolTipText = "empresa";
                ewgridAgrupacion.Columns.Add(cEmpresa);

                ewDataGridViewTextBoxColumn cCoPeriodo = new ewDataGridViewTextBoxColumn();
                cCoPeriodo.DataPropertyName = "_Periodo";
                cCoPeriodo.Name = "PERIODO";
                cCoPeriodo.HeaderText = "Periodo";
                cCoPeriodo.ValueType = typeof(string);
                cCoPeriodo.Visible = false;
                cCoPeriodo.ReadOnly = true;
                cCoPeriodo.Width = (50);
                cCoPeriodo.ToolTipText = "Periodo";
                ewgridAgrupacion.Columns.Add(cCoPeriodo);

                ewDataGridViewTextBoxColumn cCoImpago = new ewDataGridViewTextBoxColumn();
                cCoImpago.Name = "NUM_IMPAGO";
                cCoImpago.DataPropertyName = "_Impago";
                cCoImpago.HeaderText = "Impago";
                cCoImpago.ValueType = typeof(string);
                cCoImpago.Visible = false;
                cCoImpago.ReadOnly = true;
                cCoImpago.Width = (60);
                cCoImpago.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                cCoImpago.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                cCoImpago.ToolTipText = "Nº Impago";
                ewgridAgrupacion.Columns.Add(cCoImpago);

                // Binding happens last, after every column has its `DataPropertyName`, so each
                // column picks up its property from the detail items.
                ewgridAgrupacion.DataSource = agrupacionPrevisionesPago._Detalle._Items;

            }

        }
        /// <summary>
        /// Handles a currency change. The steps run in this order: update the amount label, fill an
        /// empty forecast currency, reset the rate to 1 outside editing, stop early when currencies
        /// are not shown, set the symbol, look up the supplier's agreed rate for new records, copy
        /// the rate into the rate control, and rebuild the grid.
        /// </summary>
        private void oDivisaCambio__cambio_moneda(object sender, DivisaEventArgs e)
        {
            string moneda = e._Divisa;
            _SetLabelImporte();

            // A currency already stored on the forecast is kept. Only an empty or whitespace value
            // is replaced with the newly chosen one.
            if (string.IsNullOrWhiteSpace(_oPrevisionPago._Divisa))
            {
                _oPrevisionPago._Divisa = moneda;
            }

            //Cambio de divisa desde el panel sin editar => cambio = 1
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                // Si divisa principal, entonces valor por defecto para cambio 1.
                if (moneda.CompareTo(EW_GLOBAL._Moneda._Codigo) == 0)
                {
                    // Choosing the main currency outside editing forces a rate of 1. This check
                    // compares against `EW_GLOBAL._Moneda._Codigo`, while the grid compares
                    // against `_lcMonedaEmpresa`.
                    oDivisaCambio._Cambio = 1;
                }
            }

            // With currencies hidden, the symbol, the rate lookup and the update of
            // `oNudCotizaValue` are all skipped. The grouping grid is still rebuilt before
            // returning.
            if (VisibilidadDivisas() == false)
            {
                _Binding_Agrupacion();
                return;
            }

            this.oSimbolo.Text = ewbase.Divisa._ObtenerSimboloDivisa(moneda);

            //Calcular tipo de cambio para el nuevo documento [en base a moneda y fecha documento]
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro
                && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro
                && _ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // Reached only in states other than editing, showing or waiting for a code, and
                // only for a currency other than the main one. The supplier supplies the agreed
                // rate for this currency on the forecast date, and the rate type starts as
                // `Indeterminado` until that call sets it through the out parameter.
                if (moneda.CompareTo(EW_GLOBAL._Moneda._Codigo) != 0)
                {
                    eTipoCambio tipoCambio = ewbase.eTipoCambio.Indeterminado;
                    decimal cambioCalculado = _oPrevisionPago._oProveedor._CambioPactado(moneda, _oPrevisionPago._Fecha, out tipoCambio);
                    oDivisaCambio._TipoCambio = tipoCambio;
                    oDivisaCambio._Cambio = cambioCalculado;
                }
            }
            // Whatever rate is current at this point is pushed into the rate control: 1 from the
            // reset above, the supplier's agreed rate, or the value already in place.
            oDivisaCambio.oNudCotizaValue = oDivisaCambio._Cambio;

            _Binding_Agrupacion();
        }

        /// <summary>
        /// Handles a change of quotation. The event's rate is copied into the forecast only outside
        /// editing; while a record is being edited, this handler leaves `_Cambio` unchanged.
        /// </summary>
        private void oDivisaCambio__cambio_cotizacion(object sender, DivisaEventArgs e)
        {
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                decimal cotizacion = e._Cotizacion;
                this._oPrevisionPago._Cambio = cotizacion;
            }

            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro
                && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // Skipped while a record is shown or a code is awaited, so browsing does not write
                // to the forecast amount.
                _oPrevisionPago._ImporteDiv = _oPrevisionPago._ImporteDiv;
            }

            // Each box is rounded to its own mask: the company-currency mask for `txtImporte` and
            // the document-currency mask for `txtImporteDiv`. The foreign box's decimal places are
            // then aligned with that same mask.
            txtImporte.Value = FUNCTIONS._Round(_oPrevisionPago._Importe, loMascaraMonEmp._Num_Decimales);
            txtImporteDiv.Value = FUNCTIONS._Round(_oPrevisionPago._ImporteDiv, loMascaraMonDoc._Num_Decimales);
            txtImporteDiv.DecimalPlaces = loMascaraMonDoc._Num_Decimales;
        }

        /// <summary>
        /// Changes to the foreign-amount box reach `_oPrevisionPago` only outside the showing and
        /// waiting-for-code states. In those two states the box can change without altering the
        /// forecast.
        /// </summary>
        private void txtImporteDiv_ValueChanged(object sender, EventArgs e)
        {
            decimal lnImporteDiv = ((NumericUpDown)sender).Value;

            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro
                 && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                _oPrevisionPago._ImporteDiv = lnImporteDiv;
            }
        }

        /// <summary>
        /// Refreshes the form for the current record. State and document refreshes run before
        /// `_lIncluidaEnDocumento` is derived from `_DocumentoPrevision`. The supplier, amount
        /// label, remittance total, status stamp and menu options follow, and controls are locked
        /// last.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();
            this._RefreshEstadoPrevision();
            this._RefreshDocumentoPrevision();

            // The forecast counts as included in a document whenever its document state is
            // anything other than none (not in a promissory note, remittance or grouping).
            _lIncluidaEnDocumento = _DocumentoPrevision != eDocumentoPrevision.Ninguno;
            _Cambio_Proveedor(_oPrevisionPago._Proveedor);

            this._SetLabelImporte();

            txtRemesaImporte.Text = 0M.ToString(loMascaraMonDoc._Mascara_Net); // por defecto
            // A positive remittance number shows that remittance's total from `CONTABILIDAD`,
            // formatted with the document-currency mask. A number of zero or less leaves the box
            // blank.
            if (_oPrevisionPago._Remesa > 0)
            {
                decimal d = CONTABILIDAD._ImporteRemesaPago(_oPrevisionPago._Remesa);
                txtRemesaImporte.Text = d.ToString(loMascaraMonDoc._Mascara_Net);
            }
            else
            {
                txtRemesaImporte.Text = "";
            }

            this._RefreshSelloEstado();
            this._RevisarOpcionesMenu();

            // Locking runs after the menu options are revised, as the final step of the refresh.
            this._BloquearControles();
        }


        /// <summary>
        /// F4 pressed while waiting for a code, with focus in the supplier, invoice, amount,
        /// `nudNumereb` or period field, sets `_AnularF4`. The key is then passed on to the base
        /// handler in every case.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if (keyData == Keys.F4 && _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if ((txtProveedor._GetTextBox().Focused
                    || txtFactura.Focused
                    || txtImporte.Focused
                    || nudNumereb.Focused
                    || nudPeriodo.Focused))
                {
                    this._AnularF4 = true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

    }

}
