/*
 * Shows the results of an exchange-difference run held in _Proceso and lets the user generate the
 * accounting entry from them. When the form is shown, OnShown reads the process type. A
 * receivables or payables run keeps a single tab and binds _Proceso._Resultados directly. A
 * balance run takes one DataTable per type from the composite process, removes the tab of each
 * empty result and wires tab changes to re-point printing. Each bound grid gets columns built by
 * hand, then per-row number formats and error colouring in ToGrid_DataBindingComplete. Those
 * binding events feed the shared _bHayError flag, which decides whether the red warning panel is
 * visible on the balance tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.formul.Clases;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.reports;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    public partial class frmDiferenciasCambio : FormSalir
    {
        /// <summary>
        /// Becomes true in ToGrid_DataBindingComplete as soon as any bound row in any grid has a
        /// true "error" field. Nothing shown here resets it, so it covers all grids together. It is
        /// only used to show ewPanelError while the balance tab is active.
        /// </summary>
        private bool _bHayError;
        private readonly Color _ColorRed = Color.FromArgb(205, 56, 75);
        /// <summary>
        /// Must be assigned before the form is shown, because OnShown does nothing when it is null.
        /// In balance mode it is cast to ProcesoDiferenciasCambioSaldos to reach its per-type
        /// _ListaResultados.
        /// </summary>
        public brinoria.listados.Procesos.ProcesoDiferenciasCambio _Proceso;

        private readonly ewMascara _oMascaraPrecio =
            new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));

        /// <summary>
        /// Currency code used for rows whose "divisa" field is null or empty; Convert.ToString
        /// turns a null variable into "".
        /// </summary>
        private readonly string _lcMonedaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// Cache of loaded currencies keyed by code, so that each Divisa is loaded only once across
        /// all grids and every rebinding.
        /// </summary>
        private readonly Dictionary<string, Divisa> _oDivisas = new Dictionary<string, Divisa>();

        public frmDiferenciasCambio()
        {
            InitializeComponent();
            // Hides the favourites, shortcut and access-management options that the FormSalir base
            // offers.
            _MostrarAccesoFavoritos = _MostrarCrearAccesoDirecto = _MostrarGestionAccesos = false;
            // The legend square, the warning label text and its style colour all use the same red
            // that marks error rows, so the legend matches the highlighted rows.
            ewLeyenda.BackColor = ewLabelError.ForeColor = ewLabelError._PropiedadesDeEstilos._ColorFuente = _ColorRed;
        }

        protected override void OnShown(EventArgs e)
        {
            // Base OnShown runs first; everything below needs the controls created in
            // InitializeComponent.
            base.OnShown(e);

            if (_Proceso != null)
            {
                // Each tab is tagged with its type before any tab is removed.
                // ewtabcontrol1_SelectedIndexChanged reads the tag to learn which grid and process
                // the selected tab belongs to.
                tabDifPago.Tag = TipoDiferenciaCambio.Pagos;
                tabDifCobro.Tag = TipoDiferenciaCambio.Cobros;
                tabDifSaldo.Tag = TipoDiferenciaCambio.Saldos;
                TipoDiferenciaCambio loTipo;
                switch (_Proceso._TipoDiferenciaCambio)
                {
                    // Single-type run: the other two tabs are dropped, and the process's own
                    // result table is bound even when it has no rows.
                    case TipoDiferenciaCambio.Cobros:
                        _RemoveTabs(new List<TabPage> {tabDifSaldo, tabDifPago});
                        loTipo = TipoDiferenciaCambio.Cobros;
                        ConfigurarGrid(_Proceso._Resultados, loTipo);
                        break;
                    case TipoDiferenciaCambio.Pagos:
                        _RemoveTabs(new List<TabPage> {tabDifSaldo, tabDifCobro});
                        loTipo = TipoDiferenciaCambio.Pagos;
                        ConfigurarGrid(_Proceso._Resultados, loTipo);
                        break;
                    // Balance run: each of the three grids is filled from its own sub-result, and
                    // ConfigurarGrid(type) removes the tab of any type with no rows. The label is
                    // pluralised because several entries may be produced, and the tab-change
                    // handler is only needed here, where more than one tab can remain.
                    case TipoDiferenciaCambio.Saldos:
                        ewCKPresentarAsiento.Text = @"Presentar asientos generados";
                        ConfigurarGrid(TipoDiferenciaCambio.Pagos);
                        ConfigurarGrid(TipoDiferenciaCambio.Cobros);
                        ConfigurarGrid(TipoDiferenciaCambio.Saldos);
                        loTipo = TipoDiferenciaCambio.Saldos;
                        ewTabDiferencias.SelectedIndexChanged += ewtabcontrol1_SelectedIndexChanged;
                        break;
                    // Unknown type: no grid is bound. Because _GetDataTable has no grid for
                    // Indeterminada, the print button keeps its designer setup.
                    default:
                        loTipo = TipoDiferenciaCambio.Indeterminada;
                        break;
                }

                // Printing starts on the first type. In balance mode this is Saldos even if that
                // tab was removed; then the saldos grid has no DataTable and the print button is
                // left unchanged.
                _EstableceImpresion(loTipo);
                // The warning panel only applies to the balance view, and depends on _bHayError
                // having been set by the binding events of the grids configured above.
                ewPanelError.Visible = loTipo == TipoDiferenciaCambio.Saldos && _bHayError;
            }
        }

        /// <summary>
        /// Removes the given pages from ewTabDiferencias. The Contains check skips pages that are
        /// already gone, so calling it twice for the same page has no effect.
        /// </summary>
        private void _RemoveTabs(IEnumerable<TabPage> toTabPages)
        {
            foreach (TabPage loTabPage in toTabPages)
            {
                if (ewTabDiferencias.TabPages.Contains(loTabPage))
                {
                    ewTabDiferencias.TabPages.Remove(loTabPage);
                }
            }
        }

        /// <summary>
        /// Balance-mode loader: finds the first sub-result whose process has the requested type and
        /// takes its DataTable. If no sub-result matches, FirstOrDefault yields null, which is
        /// treated like an empty table. For example, a balance run with no receivable forecasts
        /// removes the "Previsiones cobro" tab and leaves ewGridCobros unbound.
        /// </summary>
        private void ConfigurarGrid(TipoDiferenciaCambio toTipoDiferenciaCambio)
        {
            DataTable loDt = ((brinoria.contabilidad.Procesos.ProcesoDiferenciasCambioSaldos)_Proceso)
                ._ListaResultados.Where(loRes => loRes._Proceso._TipoDiferenciaCambio == toTipoDiferenciaCambio)
                .Select(loRes => loRes._Data).FirstOrDefault();

            if (loDt == null || loDt.Rows.Count == 0)
            {
                switch (toTipoDiferenciaCambio)
                {
                    case TipoDiferenciaCambio.Cobros:
                        _RemoveTabs(new List<TabPage> {tabDifCobro});
                        break;
                    case TipoDiferenciaCambio.Pagos:
                        _RemoveTabs(new List<TabPage> {tabDifPago});
                        break;
                    case TipoDiferenciaCambio.Saldos:
                        _RemoveTabs(new List<TabPage> {tabDifSaldo});
                        break;
                    default:
                        break;
                }
            }
            else
            {
                ConfigurarGrid(loDt, toTipoDiferenciaCambio);
            }
        }

        /// <summary>
        /// Binds one result table to the grid for its type, adding each column by hand. Receivables
        /// and payables get invoice, issue date, due date and payment method; payables also get
        /// bank. Balances get balance and forecast amounts in local and foreign currency. Every
        /// type gets code, name, currency, rates, amount, foreign amount and difference.
        /// </summary>
        private void ConfigurarGrid(DataTable toData, TipoDiferenciaCambio toTipoDiferenciaCambio)
        {
            ewgrid loGrid;
            switch (toTipoDiferenciaCambio)
            {
                case TipoDiferenciaCambio.Cobros:
                    loGrid = ewGridCobros;
                    break;
                case TipoDiferenciaCambio.Pagos:
                    loGrid = ewGridPagos;
                    break;
                default:
                    // Any type other than Cobros or Pagos, including Indeterminada, lands on the
                    // saldos grid.
                    loGrid = ewGridSaldos;
                    break;
            }

            // Subscribed before DataSource is set below, so that the first binding already applies
            // the row formats and the error colouring.
            loGrid.DataBindingComplete += ToGrid_DataBindingComplete;

            // With generation off, only the columns declared here appear. Helper fields such as
            // "bold", "error" and "divisa" stay hidden but are still readable through each row's
            // DataBoundItem.
            loGrid.AutoGenerateColumns = false;

            if (toTipoDiferenciaCambio != TipoDiferenciaCambio.Saldos)
            {
                using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
                {
                    DataPropertyName = "factura", Name = "Factura", HeaderText = @"Factura",
                    ValueType = typeof(string),
                    DisplayIndex = 1, ReadOnly = true, ToolTipText = @"Factura",
                    SortMode = DataGridViewColumnSortMode.NotSortable
                })
                {
                    loGrid.Columns.Add(loColumn);
                }
            }



            // The code column binds "cliente" for Cobros, "proveedor" for Pagos and "cuenta"
            // otherwise. The name, header and tooltip follow the same three-way choice.
            using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName =
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "cliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "proveedor" : "cuenta",
                Name = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "cliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "proveedor" : "cuenta",
                HeaderText = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "Cliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "Proveedor" : "Cuenta",
                ToolTipText = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "Cliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "Proveedor" : "Cuenta",
                ValueType = typeof(string),
                DisplayIndex = 2, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable
            })
            {
                loGrid.Columns.Add(loColumn);
            }


            // The name or description column is the one that fills the remaining width, and it
            // never shrinks below 200 pixels.
            using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "nombrecliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "nomprov" : "nombre_cuenta",
                Name = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "nombrecliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "nomprov" : "nombre_cuenta",
                HeaderText = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "Nombre cliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "Nombre proveedor" : "Descripción",
                ToolTipText = toTipoDiferenciaCambio == TipoDiferenciaCambio.Cobros ? "Nombre del cliente" :
                    toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos ? "Nombre del proveedor" :
                    "Descripción de la cuenta",
                ValueType = typeof(string), DisplayIndex = 3, _NoParar = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, MinimumWidth = 200, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable
            })
            {
                loGrid.Columns.Add(loColumn);
            }


            if (toTipoDiferenciaCambio != TipoDiferenciaCambio.Saldos)
            {
                using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
                {
                    DataPropertyName = "emision",
                    Name = "emision", HeaderText = @"Emisión",
                    ValueType = typeof(string),
                    DisplayIndex = 4,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
                })
                {
                    loGrid.Columns.Add(loColumn);
                }


                using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
                {
                    DataPropertyName = "vencim",
                    Name = "vencim", HeaderText = @"Vencimiento",
                    ValueType = typeof(string),
                    DisplayIndex = 5,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
                })
                {
                    loGrid.Columns.Add(loColumn);
                }
            }


            // Shows the currency symbol but is named "divisa". The row handler reads the currency
            // code from the bound row's "divisa" field, not from this cell. The column is hidden
            // when the process is restricted to one specific currency, since every row then shares
            // it.
            using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = "simbolo",
                Name = "divisa", HeaderText = @"Divisa",
                ValueType = typeof(string),
                DisplayIndex = 12,
                Visible = !_Proceso._DivisaConfig._DivisaEspecifica,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
            })
            {
                loGrid.Columns.Add(loColumn);
            }


            if (toTipoDiferenciaCambio == TipoDiferenciaCambio.Saldos)
            {
                using (ewDataGridViewMaskedTextColumn loColumn = new ewDataGridViewMaskedTextColumn
                {
                    DataPropertyName = "saldo",
                    Name = "saldo", HeaderText = @"Saldo",
                    ValueType = typeof(decimal),
                    DisplayIndex = 7, Visible = true, ReadOnly = true, _NoParar = true,
                })
                {
                    loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    loGrid.Columns.Add(loColumn);
                }

                // The header shows "Divisa" when all currencies are included, otherwise the symbol
                // of the configured currency. The cell format comes from that currency's amount
                // mask in the process configuration.
                using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn
                {
                    DataPropertyName = "saldo_divisa",
                    Name = "saldo_divisa",
                    HeaderText =
                        $@"Saldo ({(_Proceso._DivisaConfig._DivisaTodas ? "Divisa" : Divisa._ObtenerSimboloDivisa(_Proceso._DivisaConfig._DivisaCodigo))})",
                    DisplayIndex = 10, Visible = true, _NoParar = false, ReadOnly = false, ToolTipText = @"Saldo en divisa",
                    ValueType = typeof(decimal)
                })
                {
                    loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    loColumn.DefaultCellStyle.Format = _Proceso._DivisaConfig._DivisaMascaraImporte;
                    // ReadOnly is set again after the initializer, so the column ends up read-only
                    // despite ReadOnly = false above.
                    loColumn.ReadOnly = true;
                    loGrid.Columns.Add(loColumn);
                }

                using (ewDataGridViewMaskedTextColumn loColumn = new ewDataGridViewMaskedTextColumn
                {
                    DataPropertyName = "previsiones",
                    Name = "previsiones", HeaderText = @"Previsiones",
                    ValueType = typeof(decimal),
                    DisplayIndex = 7, Visible = true, ReadOnly = true, _NoParar = true,
                })
                {
                    loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    loGrid.Columns.Add(loColumn);
                }

                using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn
                {
                    DataPropertyName = "previsiones_divisa",
                    Name = "previsiones_divisa",
                    HeaderText =
                        $@"Previsiones ({(_Proceso._DivisaConfig._DivisaTodas ? "Divisa" : Divisa._ObtenerSimboloDivisa(_Proceso._DivisaConfig._DivisaCodigo))})",
                    DisplayIndex = 10,
                    Visible = true,
                    _NoParar = false,
                    ReadOnly = false,
                    ToolTipText = @"Saldo en divisa",
                    ValueType = typeof(decimal)
                })
                {
                    loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    loColumn.ReadOnly = true;
                    loGrid.Columns.Add(loColumn);
                }
            }


            // Both rate columns use a fixed mask with six decimals, independent of the user's
            // configured masks.
            using (ewDataGridViewMaskedTextColumn loColumn = new ewDataGridViewMaskedTextColumn
            {
                DataPropertyName = "cambio",
                Name = "cambio", HeaderText = @"Cambio",
                ValueType = typeof(decimal),
                DisplayIndex = 7, Mask = new ewMascara("999,999.999999")._Mascara_Net, Visible = true, ReadOnly = true,
                _NoParar = true,
            })
            {
                loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                loGrid.Columns.Add(loColumn);
            }


            using (ewDataGridViewMaskedTextColumn loColumn = new ewDataGridViewMaskedTextColumn
            {
                DataPropertyName = "cotiza",
                Name = "cotiza", HeaderText = @"Cambio actual",
                ValueType = typeof(decimal),
                DisplayIndex = 8, Mask = new ewMascara("999,999.999999")._Mascara_Net, Visible = true, ReadOnly = true,
                _NoParar = true,
            })
            {
                loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                loGrid.Columns.Add(loColumn);
            }


            // No format is set here. ToGrid_DataBindingComplete gives each cell of this column the
            // wc_total mask.
            using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn
            {
                DataPropertyName = "importe",
                Name = "importe", HeaderText = @"Importe",
                DisplayIndex = 9, Visible = true, _NoParar = false, ReadOnly = false, ToolTipText = @"Importe",
                ValueType = typeof(decimal)
            })
            {
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.ReadOnly = true;
                loGrid.Columns.Add(loColumn);
            }


            // Rows can be in different currencies, so the format is set per row in
            // ToGrid_DataBindingComplete from each row's own currency mask.
            using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn
            {
                DataPropertyName = "divisa_importe",
                Name = "divisa_importe",
                HeaderText =
                    $@"Importe ({(_Proceso._DivisaConfig._DivisaTodas ? "Divisa" : Divisa._ObtenerSimboloDivisa(_Proceso._DivisaConfig._DivisaCodigo))})",
                DisplayIndex = 10, Visible = true, _NoParar = false, ReadOnly = false, ToolTipText = @"Importe de la divisa",
                ValueType = typeof(decimal)
            })
            {
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.ReadOnly = true;
                loGrid.Columns.Add(loColumn);
            }


            using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn
            {
                DataPropertyName = "diferencia",
                Name = "diferencia", HeaderText = @"Diferencia",
                DisplayIndex = 11, Visible = true, _NoParar = false, ReadOnly = false, ToolTipText = @"Diferencia de cambio",
                ValueType = typeof(decimal)
            })
            {
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.ReadOnly = true;
                loGrid.Columns.Add(loColumn);
            }


            // Bank column for payables only. Both paths that reach here have a process type of
            // Pagos or Saldos, so its Visible expression is true.
            if (toTipoDiferenciaCambio == TipoDiferenciaCambio.Pagos)
            {
                using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
                {
                    DataPropertyName = "nombanc",
                    Name = "nombanc", HeaderText = @"Banco",
                    ValueType = typeof(string),
                    DisplayIndex = 12,
                    Visible = _Proceso._TipoDiferenciaCambio != TipoDiferenciaCambio.Cobros,
                    SortMode =
                        DataGridViewColumnSortMode.NotSortable,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
                })
                {
                    loGrid.Columns.Add(loColumn);
                }
            }

            if (toTipoDiferenciaCambio != TipoDiferenciaCambio.Saldos)
            {
                using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn
                {
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    DataPropertyName = "nomfpag",
                    Name = "nomfpag",
                    HeaderText = @"Forma de pago",
                    ValueType = typeof(string),
                    DisplayIndex = 13,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
                })
                {
                    loGrid.Columns.Add(loColumn);
                }
            }

            // The shared cell-formatting handler from ExtensionesGrids is attached to every
            // configured grid.
            loGrid.CellFormatting += ExtensionesGrids.__Grid_CellFormatting;
            // Binding here raises DataBindingComplete, which runs the per-row formatting and the
            // error detection.
            loGrid.DataSource = toData;

            // An optional "bold" column marks rows to emphasise. Grid rows are matched to table
            // rows by position, so this assumes the grid shows them in the order of toData.Rows.
            // The empty-string test skips DBNull, whose ToString is "", before Convert.ToBoolean
            // runs. For example, values true, DBNull and false make only the first row bold.
            if (toData != null && toData.Columns.Contains("bold"))
            {
                int liCont = 0;
                DataGridViewCellStyle loStyle = new DataGridViewCellStyle {Font = new Font(loGrid.Font, FontStyle.Bold)};
                foreach (DataRow loRow in toData.Rows)
                {
                    if (loRow["bold"].ToString() != "" && Convert.ToBoolean(loRow["bold"]))
                    {
                        loGrid.Rows[liCont].DefaultCellStyle = loStyle;
                    }

                    liCont++;
                }
            }

            // Applied after the columns and data are in place, so the read-only rule covers every
            // column added above.
            ExtensionesGrids.__ReadOnly(loGrid);
            loGrid.BorderStyle = BorderStyle.FixedSingle;
        }


        /// <summary>
        /// After each binding of any of the three grids, every row backed by a DataRowView gets its
        /// currency resolved, defaulting to _lcMonedaDefecto. "diferencia" and "importe" get the
        /// wc_total mask, and "divisa_importe" gets that currency's amount mask. These three cells
        /// exist in every grid type, so the lookups by name resolve for all three grids.
        /// </summary>
        private void ToGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (sender is ewgrid)
            {
                ewgrid loGrid = sender as ewgrid;
                // One total mask per binding event, reused for every row.
                ewMascara loMascaraSaldo = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
                foreach (DataGridViewRow loRow in loGrid.Rows)
                {
                    if (loRow.DataBoundItem is DataRowView)
                    {
                        DataRowView loRowView = (DataRowView)loRow.DataBoundItem;
                        string lcMoneda = Convert.ToString(loRowView["divisa"]);
                        if (string.IsNullOrEmpty(lcMoneda))
                        {
                            lcMoneda = _lcMonedaDefecto;
                        }

                        // The first time a currency code appears, its Divisa is loaded and cached.
                        // Later rows and later grids reuse it.
                        if (!_oDivisas.ContainsKey(lcMoneda))
                        {
                            Divisa loDivisa = new Divisa(lcMoneda);
                            loDivisa._Load();
                            _oDivisas.Add(lcMoneda, loDivisa);
                        }

                        Divisa loDivisaTemp = _oDivisas[lcMoneda];
                        loRow.Cells[@"diferencia"].Style.Format = loMascaraSaldo._Mascara_Net;
                        loRow.Cells[@"divisa_importe"].Style.Format = loDivisaTemp._MascaraImporte._Mascara_Net;
                        loRow.Cells[@"importe"].Style.Format = loMascaraSaldo._Mascara_Net;
                        // The "error" field is optional; it is only read when the table has that
                        // column. A flagged row is painted red and sets the form-wide error flag.
                        if (loRowView.Row.Table.Columns.Contains("error") && Convert.ToBoolean(loRowView["error"]))
                        {
                            _bHayError = true;
                            loRow.DefaultCellStyle.ForeColor = _ColorRed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generates the entry, passing whether to present it afterwards. btGenerar carries
        /// DialogResult.OK from the designer. When _GenerarAsiento returns false this is reset to
        /// None, so the caller can tell a failed generation from a successful one. The form closes
        /// in both cases.
        /// </summary>
        private void btGenerar_Click(object sender, EventArgs e)
        {
            if (!_Proceso._GenerarAsiento(ewCKPresentarAsiento.Checked))
            {
                DialogResult = DialogResult.None;
            }

            Close();
        }

        private void ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads back the type stored in the tab's Tag by OnShown. A tab without a tag falls
            // back to the enum's default value.
            TipoDiferenciaCambio loTipo = ewTabDiferencias.SelectedTab.Tag is TipoDiferenciaCambio @value
                ? @value
                : default(TipoDiferenciaCambio);
            // Re-points printing at the grid of the newly selected tab and shows the warning panel
            // only on the balance tab.
            _EstableceImpresion(loTipo);
            ewPanelError.Visible = loTipo == TipoDiferenciaCambio.Saldos && _bHayError;
        }

        /// <summary>
        /// Points btImprimir1 at the table and report for the given type. The button is only
        /// updated when a bound table exists. Its filters are cleared and replaced by a single
        /// "Titulo" taken from the type's description, so that title changes from tab to tab.
        /// </summary>
        private void _EstableceImpresion(TipoDiferenciaCambio toTipo)
        {
            string lcReportName;
            DataTable loDataTableActual = null;
            // Fetching the table also runs the matching process's _PrintPersonalize on it, before
            // the report name is looked up.
            loDataTableActual = _GetDataTable(toTipo);
            lcReportName = _GetReportName(_Proceso, toTipo);

            if (loDataTableActual != null)
            {
                btImprimir1._Report = lcReportName;
                btImprimir1._Filtros.Clear();
                btImprimir1._WorksWithDivisa = true;
                btImprimir1._Filtros.Add(@"Titulo", toTipo.__GetDescription());
                btImprimir1._DataTable = loDataTableActual;
            }
        }

        /// <summary>
        /// Returns the DataTable bound to the grid of the given type, or null when that grid was
        /// never bound or the type has no grid. The table is handed to _PrintPersonalize on every
        /// call, including each tab change.
        /// </summary>
        private DataTable _GetDataTable(TipoDiferenciaCambio toTipo)
        {
            DataTable loRet = null;
            gridViewList loGrid = null;
            switch (toTipo)
            {
                case TipoDiferenciaCambio.Cobros:
                    loGrid = ewGridCobros;
                    break;
                case TipoDiferenciaCambio.Pagos:
                    loGrid = ewGridPagos;
                    break;
                case TipoDiferenciaCambio.Saldos:
                    loGrid = ewGridSaldos;
                    break;
            }

            // In balance mode the personalisation belongs to the sub-process of that type;
            // otherwise it belongs to the main process. The ?. covers a balance run with no
            // sub-result of that type.
            brinoria.listados.Procesos.ProcesoDiferenciasCambio loProceso =
                _Proceso._TipoDiferenciaCambio == TipoDiferenciaCambio.Saldos ? (((brinoria.contabilidad.Procesos.ProcesoDiferenciasCambioSaldos)_Proceso)._ListaResultados.Where(loRes => loRes._Proceso._TipoDiferenciaCambio == toTipo)
                .Select(loRes => loRes._Proceso)
                .FirstOrDefault()) : _Proceso;
            if (loGrid != null && loGrid.DataSource is DataTable)
            {
                loRet = loGrid.DataSource as DataTable;
                loProceso?._PrintPersonalize(loRet);
            }

            return loRet;
        }

        /// <summary>
        /// Finds the report file of the process behind the given type, using the same sub-result
        /// lookup as _GetDataTable. The only caller passes _Proceso, so the type test and the cast
        /// refer to the same object. It returns "" when no sub-result matches.
        /// </summary>
        private string _GetReportName(brinoria.listados.Procesos.ProcesoDiferenciasCambio toProceso, TipoDiferenciaCambio toTipo)
        {
            brinoria.listados.Procesos.ProcesoDiferenciasCambio loRet = null;
            if (toProceso is brinoria.contabilidad.Procesos.ProcesoDiferenciasCambioSaldos)
            {
                loRet =
                ((brinoria.contabilidad.Procesos.ProcesoDiferenciasCambioSaldos)_Proceso)
                    ._ListaResultados.Where(loRes => loRes._Proceso._TipoDiferenciaCambio == toTipo)
                                .Select(loRes => loRes._Proceso)
                                .FirstOrDefault();
            }
            else
            {
                loRet = toProceso;
            }

            if (loRet == null)
            {
                return "";
            }

         
            return loRet._ReportFile;
        }


        /// <summary>
        /// Escape clears DialogResult before closing, so the caller sees None rather than OK. The
        /// key is still passed on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.None;
                Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Disposes the designer components container when there is one, then lets the base form
        /// release its controls.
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
