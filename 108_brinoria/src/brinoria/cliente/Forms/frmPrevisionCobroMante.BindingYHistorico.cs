/*
 * Binds the form's controls to the fields of the PrevisionCobro record held in _ewMante and
 * _oPrevisionCobro, and rebuilds a read-only history grid of receipts for that record. _Binding
 * first hands the record to the controls that need it, then binds each control property to a
 * record property. Some of those bindings depend on the current maintenance state. It then builds
 * the history and grouping views and finally moves off the grouping tab if that tab is empty.
 * _Binding_Historico recreates every grid column, maps each column to a table field of the same
 * name, and only then attaches the data.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.docsven.UserControls;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.contabilidad;

namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        /// <summary>
        /// Each BindearControlPropiedadMante call takes the control, the control property and the
        /// record property, in that order. The amount and date bindings are only made in some
        /// maintenance states, so the set of bound controls differs between display, new and edit
        /// modes.
        /// </summary>
        protected override void _Binding()
        {
            // The invoice box is handed the record before its _Factura binding is created.
            txtFactura._Documento = _oPrevisionCobro;

            BindearControlPropiedadMante(txtFactura, "_Factura", "_Factura");
            BindearControlPropiedadMante(nudOrden, "Text", "_Orden");
            BindearControlPropiedadMante(nudPeriodo, "Text", "_Ejercicio");
            // Which customer property backs the customer box depends on _Torbetro, so the same form
            // serves both customer code properties.
            BindearControlPropiedadMante(txtCliente, "_Codigo", _Torbetro ? "_ClienteERP" : "_Cliente");

            // The customer code is copied in directly only when the box is bound to it and it is
            // not blank, so an empty customer never overwrites what the binding put in the box.
            if (!_Torbetro && !string.IsNullOrWhiteSpace(((PrevisionCobro)_ewMante)._Cliente))
            {
                txtCliente._Codigo = ((PrevisionCobro)_ewMante)._Cliente;
            }

            // These are plain assignments, not bindings. The mandate box gets the customer and
            // bank number as they are at the moment _Binding runs, and later edits to the record
            // do not reach it through this method.
            txtMandatos._Cliente = ((PrevisionCobro)_ewMante)._Cliente;
            txtMandatos._Banc_Cli = ((PrevisionCobro)_ewMante)._Num_Banco;
            oDivisaCambio._Documento = (PrevisionCobro)_ewMante;

            // The amounts are bound only when the record is neither being shown nor entered new.
            // The ValueChanged handler is detached first so that creating the binding does not run
            // txtImporteDiv_ValueChanged, and it is attached again straight after.
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro &&_ewMante._Estado!=ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                txtImporteDiv.ValueChanged -= txtImporteDiv_ValueChanged;
                BindearControlPropiedadMante(txtImporteDiv, "Text", "_ImporteDiv");
                BindearControlPropiedadMante(txtImporte, "Text", "_Importe");
                txtImporteDiv.ValueChanged += txtImporteDiv_ValueChanged;
            }

            // The four date bindings are made in every state except EditandoRegistro.
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                BindearControlPropiedadMante(txtEmision, "Value", "_Fecha_Emision");
                BindearControlPropiedadMante(txtVencimiento, "Value", "_Fecha_Vencim");
                BindearControlPropiedadMante(txtOperacion, "Value", "_Fecha_Operacion");
                BindearControlPropiedadMante(txtCobroGeneral, "Value", "_Fecha_Cobro");
            }

            BindearControlPropiedadMante(txtFormaPago, "_Codigo", "_Forma_Pago");
            BindearControlPropiedadMante(txtVendedor, "_Codigo", "_Vendedor");
            BindearControlPropiedadMante(txtCobrador, "_Codigo", "_Cobrador");
            BindearControlPropiedadMante(txtMandatos, "_Codigo", "_Mandato");
            // The Tag keeps the mandate code as read at bind time, while the bound _Codigo follows
            // later edits.
            txtMandatos.Tag = ((PrevisionCobro)_ewMante)._Mandato;
            BindearControlPropiedadMante(chkRECC, "Checked", "_Recc");
            BindearControlPropiedadMante(txtConcepto, "Text", "_Concepto");
            BindearControlPropiedadMante(txtReferencia, "Text", "_Referencia");
            BindearControlPropiedadMante(txtFraExpedicion, "Text", "_SIIFraMod");
            BindearControlPropiedadMante(txtRemesa, "Text", "_Remesa");
            BindearControlPropiedadMante(txtRefundida, "Text", "_Refundir");
            BindearControlPropiedadMante(txtDescuento, "Value", "_Fecha_Descuento");
            BindearControlPropiedadMante(txtBancoPrevisto, "_Codigo", "_BancoPrevisto");
            // The same pattern applies to both bank boxes: the bound _Codigo plus a Tag copy of
            // the record value at bind time.
            txtBancoPrevisto.Tag = ((PrevisionCobro)_ewMante)._BancoPrevisto;
            BindearControlPropiedadMante(txtBanco, "_Codigo", "_Banco");
            txtBanco.Tag = ((PrevisionCobro)_ewMante)._Banco;
            BindearControlPropiedadMante(txtPagare, "Text", "_Pagare");
            BindearControlPropiedadMante(txtPagareVencim, "Value", "_Fecha_Vencim2");
            BindearControlPropiedadMante(txtPagareImporte, "Text", "_Imppagare");
            BindearControlPropiedadMante(txtCambioDivisaCobro, "Text", "_CambioDivisaCobro");

            // _formul is false while the record is assigned to the unpaid-items control and is set
            // back to true afterwards, so the assignment itself happens with the flag off.
            if (_ewMante != null)
            {
                previsionCobroImpagos._formul = false;
                previsionCobroImpagos._PrevisionCobro = (PrevisionCobro)_ewMante;
                previsionCobroImpagos._formul = true;
            }

            BindearControlPropiedadMante(txtObservaciones, "Text", "_Observacion");

            // History and grouping are built after all the field bindings, so they read the record
            // once those bindings are in place.
            _Binding_Historico();
            _Binding_Agrupacion();

            // If the grouping tab is the selected one but its detail list has no items, the
            // general tab is selected instead. The comparison uses each page's TabIndex as its
            // position in ewtcPaginas.
            if ((ewtcPaginas.SelectedIndex == tpAgrupacion.TabIndex) && (agrupacionPrevisionesCobro._Detalle._Items.Count <= 0))
            {
                ewtcPaginas.SelectedIndex = tpGeneral.TabIndex;
            }
        }

        /// <summary>
        /// Builds the history grid from scratch on every call. It clears the columns, adds the
        /// visible and hidden columns in display order, maps each column to a table field by name,
        /// and sets the data source last.
        /// </summary>
        private void _Binding_Historico()
        {
            DataTable dtContabilizados = new DataTable();
            // The rows come from _HistoricoRecibos on the current record, and the empty DataTable
            // created just above is replaced.
            dtContabilizados = _oPrevisionCobro._HistoricoRecibos();

            // Clearing first means that running _Binding again rebuilds the column set instead of
            // appending a second copy of every column.
            ewgridHistorico.Columns.Clear();

            #region columnas

            //Parámetros

            ewgridHistorico.AutoGenerateColumns = false;
            ewgridHistorico.AutoGenerateColumns = false;
            // Users cannot add rows or resize rows or columns, columns keep their fixed widths,
            // and only a horizontal scroll bar is offered.
            ewgridHistorico.AllowUserToAddRows = false;
            ewgridHistorico.AllowUserToResizeColumns = false;
            ewgridHistorico.AllowUserToResizeRows = false;
            ewgridHistorico.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            ewgridHistorico.AutoSize = false;
            ewgridHistorico.ScrollBars = ScrollBars.Horizontal;


            //Columnas

            var columCuenta = new ewDataGridViewTextBoxColumn
            {
                Name = "CUENTA",
                HeaderText = "Cuenta",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                Width = 60,
                ToolTipText = "Cuenta contable"
            };
            // Each Add puts the column after the previous one, so the order of these calls is the
            // left-to-right order of the grid.
            ewgridHistorico.Columns.Add(columCuenta);

            var columFactura = new ewDataGridViewTextBoxColumn
            {
                Name = "FACTURA",
                HeaderText = "Factura",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                Width = 105,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
                ToolTipText = "Número factura"
            };
            ewgridHistorico.Columns.Add(columFactura);

            var columPedido = new ewDataGridViewTextBoxColumn
            {
                Name = "ORDEN",
                HeaderText = "Orden",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                Width = 50,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
                ToolTipText = "Orden"
            };
            ewgridHistorico.Columns.Add(columPedido);

            var columImpago = new ewDataGridViewTextBoxColumn
            {
                Name = "NUM_IMPAGO",
                HeaderText = "Impago",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                Width = 60,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
                ToolTipText = "Nº Impago"
            };
            ewgridHistorico.Columns.Add(columImpago);


            // Both date columns use CalendarColumn with a DateTime value type instead of the text
            // column type used elsewhere.
            CalendarColumn columnEmision = new CalendarColumn
            {
                Name = "EMISION",
                HeaderText = "Emisión",
                ValueType = typeof(DateTime),
                Visible = true,
                ReadOnly = true,
                Width = 70,
                ToolTipText = "Fecha de emisión"
            };
            ewgridHistorico.Columns.Add(columnEmision);


            CalendarColumn columnVenci = new CalendarColumn
            {
                Name = "VENCIM",
                HeaderText = "Vencimiento",
                ValueType = typeof(DateTime),
                Visible = true,
                ReadOnly = true,
                Width = 80,
                ToolTipText = "Fecha de vencimiento"
            };
            ewgridHistorico.Columns.Add(columnVenci);

            var columDivisa1 = new ewDataGridViewTextBoxColumn
            {
                Name = "divisa1",
                HeaderText = "Divisa",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                Width = 60,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleRight } },
                ToolTipText = "Divisa"
            };
            ewgridHistorico.Columns.Add(columDivisa1);

            // The currency column shows only when the document currency differs from the company
            // currency _lcMonedaEmpresa; for a company-currency document it stays hidden.
            if (oDivisaCambio._Divisa != _lcMonedaEmpresa)
            {
                columDivisa1.Visible = true;
            }
            else
            {
                columDivisa1.Visible = false;
            }

            var columnaImporte = new DataGridViewNumericUpDownColumn
            {
                Name = "Importe",
                HeaderText = "Importe",
                ValueType = typeof(decimal),
                Visible = true,
                ReadOnly = true,
                Width = 75,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = _oMascaraImport._Mascara_Net
                },
                ThousandsSeparator = false,
                ToolTipText = "Importe"
            };
            ewgridHistorico.Columns.Add(columnaImporte);
            //importe

            var columnaImporteDivisa = new DataGridViewNumericUpDownColumn
            {
                Name = "ImporteDiv",
                HeaderText = "Importe (" + Divisa._ObtenerSimboloDivisa(oDivisaCambio._Divisa) + ")",
                ValueType = typeof(decimal),
                Visible = true,
                ReadOnly = true,
                Width = 85,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };

            // For the company currency, the foreign-amount column reuses the company amount mask
            // and its decimal count. For any other currency, an ewMascara is built from the
            // "grantotal" field of that currency's Divisa record, and both the format and the
            // DecimalPlaces come from that mask.
            if (oDivisaCambio._Divisa == _lcMonedaEmpresa)
            {
                columnaImporteDivisa.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                columnaImporteDivisa.DecimalPlaces = _oMascaraImport._Num_Decimales;
            }
            else
            {
                ewMascara _mascImpoDiv = new ewMascara(Convert.ToString(new Divisa(Convert.ToString(oDivisaCambio._Divisa))._Campo("grantotal")));
                columnaImporteDivisa.DefaultCellStyle.Format = _mascImpoDiv._Mascara_Net;
                columnaImporteDivisa.DecimalPlaces = _mascImpoDiv._Num_Decimales;
            }

            // Like the Importe column, the foreign amount is shown without a thousands separator.
            columnaImporteDivisa.ThousandsSeparator = false;
            columnaImporteDivisa.ToolTipText = "Importe divisa";
            ewgridHistorico.Columns.Add(columnaImporteDivisa);

            // This follows the same rule as the currency column: the foreign amount shows only for
            // a foreign-currency document.
            if (oDivisaCambio._Divisa != _lcMonedaEmpresa)
            {
                columnaImporteDivisa.Visible = true;
            }
            else
            {
                columnaImporteDivisa.Visible = false;
            }

            // The two checkbox columns are the only ones given SortMode Automatic and an explicit
            // DataPropertyName. The loop below overwrites that DataPropertyName with the same Name
            // value.
            var columnImpagado = new ewDataGridViewCheckBoxColumn
            {
                Name = "Impagado",
                HeaderText = "Impagado",
                ValueType = typeof(bool),
                Visible = true,
                ReadOnly = true,
                Width = 70,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                SortMode = DataGridViewColumnSortMode.Automatic,
                DataPropertyName = "Impagado"
            };
            ewgridHistorico.Columns.Add(columnImpagado);

            var columnCobrada = new ewDataGridViewCheckBoxColumn
            {
                Name = "Cobrada",
                HeaderText = "Cobrada",
                ValueType = typeof(bool),
                Visible = true,
                ReadOnly = true,
                Width = 60,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                SortMode = DataGridViewColumnSortMode.Automatic,
                DataPropertyName = "Cobrada"
            };
            ewgridHistorico.Columns.Add(columnCobrada);

            // TIPO, EMPRESA, PERIODO, ASI and GUID_ID are added hidden, so each row carries those
            // values without showing them.
            var colTipo = new ewDataGridViewTextBoxColumn
            {
                Name = "TIPO",
                HeaderText = "tipo",
                ValueType = typeof(string),
                Visible = false,
                ReadOnly = true,
                Width = 100,
                ToolTipText = "tipo"
            };
            ewgridHistorico.Columns.Add(colTipo);

            var colEmpresa = new ewDataGridViewTextBoxColumn
            {
                Name = "EMPRESA",
                HeaderText = "empresa",
                ValueType = typeof(string),
                Visible = false,
                ReadOnly = true,
                Width = 100,
                ToolTipText = "empresa"
            };
            ewgridHistorico.Columns.Add(colEmpresa);

            var columPeriodo = new ewDataGridViewTextBoxColumn
            {
                Name = "PERIODO",
                HeaderText = "Periodo",
                ValueType = typeof(string),
                Visible = false,
                ReadOnly = true,
                Width = 50,
                ToolTipText = "Periodo"
            };
            ewgridHistorico.Columns.Add(columPeriodo);

            var columnASI = new ewDataGridViewTextBoxColumn
            {
                Name = "ASI",
                HeaderText = "asi",
                ValueType = typeof(string),
                Visible = false,
                ReadOnly = true,
                Width = 100,
                ToolTipText = "asi"
            };
            ewgridHistorico.Columns.Add(columnASI);

            var columnGuidId = new ewDataGridViewTextBoxColumn
            {
                Name = "GUID_ID",
                HeaderText = "guid_id",
                ValueType = typeof(string),
                Visible = false,
                ReadOnly = true,
                Width = 100,
                ToolTipText = "guid_id"
            };
            ewgridHistorico.Columns.Add(columnGuidId);

            // Every column is mapped to the table field named like the column, so the table
            // returned by _HistoricoRecibos must use these same names. A column whose name has no
            // matching field is not filled from the table.
            foreach (DataGridViewColumn col in ewgridHistorico.Columns)
            {
                col.DataPropertyName = col.Name;
            }

            #endregion columnas


            // The data source is attached only after the columns exist. With AutoGenerateColumns
            // off, table fields without a matching column add no extra columns.
            ewgridHistorico.DataSource = dtContabilizados;
        }
    }
}
