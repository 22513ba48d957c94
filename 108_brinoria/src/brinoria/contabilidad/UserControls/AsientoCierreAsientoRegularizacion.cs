/*
 * Shows the regularization and closing entries computed by an AsientoCierreRegularizacion business
 * object in two grids, plus an editable currency-rate grid whenever that object reports exchange
 * rates. The constructor creates the business object, and OnCreateControl, outside the designer,
 * builds the buttons, grid columns, bindings and event handlers in that order. Editing a closing
 * rate or toggling the exchange-differences checkbox recomputes the entries inside a ProcessBar
 * and then rebinds both grids. The host form's generate button is hooked so that, when the last
 * rows of the two entries do not mirror each other, the user must confirm and can inspect
 * diagnostic results before anything is generated.
 */
using brinoria.db;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.botones.Clases;
using brinoria.contabilidad.Clases;
using brinoria.contabilidad.Diagnostico;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public partial class AsientoCierreAsientoRegularizacion : AsientoCierreAsientoBase
    {
        #region Data
        /// <summary>
        /// Typed view of the inherited _AsientoCierre; with "as" it is null when that field is null
        /// or holds another type, and most members below dereference it without a check.
        /// </summary>
        private AsientoCierreRegularizacion _Negocio => _AsientoCierre as AsientoCierreRegularizacion;

        /// <summary>
        /// Mask built from the global totals mask; it supplies the decimal places, range and .NET
        /// format of every amount column, and the upper limit for the closing exchange rate.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(
            Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total)));

        /// <summary>
        /// Shared red used for the legend box, the error label and the closing rows flagged with
        /// ErrorDiferencias.
        /// </summary>
        private Color _ColorRed { get; } = Color.FromArgb(205, 56, 75);
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent runs first so every designer control exists before any logic touches
        /// them.
        /// </summary>
        public AsientoCierreAsientoRegularizacion()
        {
            InitializeComponent();

            // Only the business object is created here; grids and bindings are built later in
            // OnCreateControl.
            _AsientoCierre = new AsientoCierreRegularizacion();
        }

        /// <summary>
        /// Initialization waits until the control is created and is skipped in the designer,
        /// because it reads business data and looks up the hosting form with FindForm, which needs
        /// a parent.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.DesignMode)
            {
                InicializarControl();
            }
        }
        #endregion

        /// <summary>
        /// Reloads the business data and rebuilds the grid columns and data sources from scratch.
        /// It does nothing while _AsientoCierre is still null.
        /// </summary>
        public override void _Reload()
        {
            if (_AsientoCierre != null)
            {
                _Negocio.Reload();
                // Runs after event subscription, so the Checked assignment inside can fire
                // ewCkGenerarDiferencias_CheckedChanged and trigger a recompute.
                InicializarGrid();
            }
        }

        /// <summary>
        /// Rebinds both entry grids to the current lists without rebuilding their columns, then
        /// reselects the last row of the visible tab.
        /// </summary>
        public override void _Refresh()
        {
            GridRegularizacion.DataSource = _Negocio.ItemsRegularizacion;
            GridCierre.DataSource = _Negocio.ItemsCierre;
            InicializarGridTotales();
        }

        #region Inicializar el control

        /// <summary>
        /// The order matters: InicializarGrid sets ewCkGenerarDiferencias from the exchange-rate
        /// count before InicializarBindings copies that state into the business object, and the
        /// handlers are subscribed last so these programmatic Checked changes do not fire them on
        /// the first pass.
        /// </summary>
        private void InicializarControl()
        {
            InicializarBonones();
            InicializarGrid();
            InicializarBindings();
            SuscripcionEventos();

            // Chained assignment, so the legend background, the label colour and the label's style
            // colour all get _ColorRed.
            ewLeyenda.BackColor = 
            ewLabelError.ForeColor = ewLabelError._PropiedadesDeEstilos._ColorFuente = _ColorRed;

            // When the base class reports the generate checkbox changing, the opening-entry
            // checkbox is kept consistent.
            _AfterGenerarChekedChanged += AsientoCierreAsientoRegularizacion__AfterGenerarChekedChanged;
        }

        /// <summary>
        /// The statistics button gets a graph icon, and the three listing buttons share the report
        /// icon.
        /// </summary>
        private void InicializarBonones()
        {
            ConfigurarBoton(btEstadistica, brinoria.images.Properties.Resources.mant_graph);

            ConfigurarBoton(btExtracto, brinoria.images.Properties.Resources.icon_report);
            ConfigurarBoton(btMayor, brinoria.images.Properties.Resources.icon_report);
            ConfigurarBoton(btRevision, brinoria.images.Properties.Resources.icon_report);
        }

        /// <summary>
        /// Builds the two entry grids: regularization without currency columns and closing with
        /// them. It then shows or hides every currency-related element depending on whether the
        /// business object has exchange rates.
        /// </summary>
        private void InicializarGrid()
        {
            InicializarGridItem(ref GridRegularizacion, false);
            InicializarGridItem(ref GridCierre, true);
            InicializarGridItemCambios(ref ewGridCambiosDivisa);
            GridRegularizacion.DataSource = _Negocio.ItemsRegularizacion;
            GridCierre.DataSource = _Negocio.ItemsCierre;
            // With at least one exchange rate, the currency columns, the rate tab and the
            // differences checkbox are shown, and the checkbox starts checked; with none, all of
            // them are hidden and the checkbox is unchecked.
            if (_Negocio._Cambios.Count > 0)
            {
                // These column names must match those created in InicializarGridItem with tlDivisa
                // true; a renamed column makes this lookup fail.
                GridCierre.Columns["Divisa"].Visible = true;
                GridCierre.Columns["DebeDiv"].Visible = true;
                GridCierre.Columns["HaberDiv"].Visible = true;
                ewGridCambiosDivisa.DataSource = _Negocio._Cambios;
                // The Contains check keeps repeated calls from _Reload from inserting the tab
                // twice; index 0 makes it the first tab.
                if (!tpGridsDatos.TabPages.Contains(tpDivisas))
                {
                    tpGridsDatos.TabPages.Insert(0, tpDivisas);
                }
                ewCkGenerarDiferencias.Visible = true;
                ewCkGenerarDiferencias.Checked = true;
            }
            else
            {
                GridCierre.Columns["Divisa"].Visible = false;
                GridCierre.Columns["DebeDiv"].Visible = false;
                GridCierre.Columns["HaberDiv"].Visible = false;
                ewCkGenerarDiferencias.Visible = false;
                ewCkGenerarDiferencias.Checked = false;
                // Removing the page only detaches it, so a later reload with exchange rates can
                // insert the same page again.
                if (tpGridsDatos.TabPages.Contains(tpDivisas))
                {
                    tpGridsDatos.TabPages.Remove(tpDivisas);
                }
            }

            InicializarGridTotales();
        }

        /// <summary>
        /// Only the last-row selection is done here.
        /// </summary>
        private void InicializarGridTotales()
        {
            SeleccionarUltimoRegistro();
        }

        /// <summary>
        /// Defines the exchange-rate grid columns by hand, bound to properties of the items in
        /// _Cambios. _CambioCierre is the only column that is not read-only; it accepts 0 up to the
        /// mask maximum with 6 decimals.
        /// </summary>
        private void InicializarGridItemCambios(ref ewgrid toGrid)
        {
            toGrid.Columns.Clear();
            toGrid.AutoGenerateColumns = false;
            toGrid.AllowUserToAddRows = false;
            toGrid.RowHeadersVisible = false;
            toGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            using (ewDataGridViewTextBoxColumn _Divisa = new ewDataGridViewTextBoxColumn())
            {
                _Divisa.Name = "_Divisa";
                _Divisa.HeaderText = "Divisa";
                _Divisa.ValueType = typeof(string);
                _Divisa.DataPropertyName = "_CodigoDivisa";
                _Divisa.MinimumWidth = 100;
                _Divisa.Visible = true;
                _Divisa._NoParar = true;
                _Divisa.ReadOnly = true;
                _Divisa.ToolTipText = "Código de la divisa";
                toGrid.Columns.Add(_Divisa);
            }

            using (ewDataGridViewTextBoxColumn _Nombre = new ewDataGridViewTextBoxColumn())
            {
                _Nombre.Name = "_Nombre";
                _Nombre.HeaderText = "Nombre";
                _Nombre.ValueType = typeof(string);
                _Nombre.DataPropertyName = "_Nombre";
                _Nombre.MinimumWidth = 250;
                _Nombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _Nombre.Visible = true;
                _Nombre._NoParar = true;
                _Nombre.ReadOnly = true;
                _Nombre.ToolTipText = "Nombre de la divisa";
                toGrid.Columns.Add(_Nombre);
            }

            using (ewDataGridViewTextBoxColumn _FechaCotizacion = new ewDataGridViewTextBoxColumn
            {
                Name = "_FechaCotizacion",
                HeaderText = "Fecha cotización",
                ValueType = typeof(string),
                DataPropertyName = "_FechaCotizacion",
                Width = 135,
                MinimumWidth = 135,
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = "Fecha de la cotización",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
            })
            {
                toGrid.Columns.Add(_FechaCotizacion);
            }

            // Shows the quoted rate with an up-down cell, but it is read-only, so only
            // _CambioCierre below can be edited.
            using (DataGridViewNumericUpDownColumn _CambioCotizacion = new DataGridViewNumericUpDownColumn
            {
                Name = "_CambioCotizacion",
                HeaderText = "Cambio cotización",
                ValueType = typeof(decimal),
                DataPropertyName = "_CambioCotizacion",
                Width = 200,
                MinimumWidth = 150,
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = "Cambio de la cotización",
                DefaultCellStyle = {  Alignment = DataGridViewContentAlignment.MiddleRight },
                Increment = 1,
                ThousandsSeparator = false
            })
            {
                toGrid.Columns.Add(_CambioCotizacion);
            }

            using (DataGridViewNumericUpDownColumn _CambioCierre = new DataGridViewNumericUpDownColumn
            {
                Name = "_CambioCierre",
                HeaderText = "Cambio para cierre",
                ValueType = typeof(decimal),
                DataPropertyName = "_CambioCierre",
                Width = 200,
                MinimumWidth = 150,
                Visible = true,
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Cambio para el cierre",
                DecimalPlaces = 6,
                Maximum = _oMascaraImporte._Rango_Max,
                Minimum = 0,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
                Increment = 1,
                ThousandsSeparator = false
            })
            {
                toGrid.Columns.Add(_CambioCierre);
            }

            // Removing the handler before adding it keeps exactly one subscription, even though
            // every _Reload calls this method again.
            toGrid.CellValueChanged -= ToGrid_CellValueChanged;
            toGrid.CellValueChanged += ToGrid_CellValueChanged;
        }

        /// <summary>
        /// Any value change in the rate grid recomputes the entries and rebinds the regularization
        /// and closing grids.
        /// </summary>
        private void ToGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _RefreshCambios();
        }

        /// <summary>
        /// When _NoHayDatos() returns true, the exchange-rate recompute runs first inside a
        /// non-cancellable ProcessBar, and the base validation runs only in the completion
        /// callback. The early return keeps the base call from also running immediately. Otherwise
        /// the base validation runs straight away.
        /// </summary>
        public override void _ValidacionVisual()
        {
            ProcessBar loProgress = new ProcessBar(true, "Recalculando asientos de regularización y cierre");
            if(_Negocio._NoHayDatos())
            {
                loProgress._SleepTime = 250;
                loProgress._Delegar_Work += new ProcessBar.Delegar_Work(() =>
                {
                    _RefreshCambios(loProgress);
                });

                loProgress._Delegar_OnCompleteWork += () =>
                {
                    base._ValidacionVisual();
                };

                loProgress._CancelationAllowed = false;
                loProgress._Start();
                return;
            }

            base._ValidacionVisual();
        }

        /// <summary>
        /// Recomputes inside a non-cancellable ProcessBar; the work delegate passes the bar to the
        /// business object, and the completion callback rebinds the grids with the new lists.
        /// </summary>
        private void _RefreshCambios()
        {
            ProcessBar loProgress = new ProcessBar(true, "Recalculando asientos de regularización y cierre");
            loProgress._SleepTime = 250;
            loProgress._Delegar_Work += new ProcessBar.Delegar_Work(() =>
            {
                _RefreshCambios(loProgress);
            });

            loProgress._Delegar_OnCompleteWork += () =>
            {
                _MostrarResultados(loProgress);
            };

            loProgress._CancelationAllowed = false;
            loProgress._Start();
        }

        /// <summary>
        /// Passes the bar to the business object before recomputing, so the business object holds
        /// the bar that _RefescarDatosCambios runs under.
        /// </summary>
        private void _RefreshCambios(ProcessBar loProgress)
        {
            _Negocio._ProcessBar = loProgress;
            _Negocio._RefescarDatosCambios();           
        }

        /// <summary>
        /// Reassigning the data sources makes GridCierre raise DataBindingComplete, which repaints
        /// the rows flagged with exchange-difference errors and shows or hides the legend.
        /// </summary>
        private void _MostrarResultados(ProcessBar loProgress)
        {
            GridRegularizacion.DataSource = _Negocio.ItemsRegularizacion;
            GridCierre.DataSource = _Negocio.ItemsCierre;
        }

        /// <summary>
        /// Builds the columns shared by both entry grids: account, concept (fill), a hidden total
        /// flag, debit and credit. Currency name and currency debit/credit columns are added only
        /// when tlDivisa is true, which is the case only for GridCierre.
        /// </summary>
        private void InicializarGridItem(ref ewgrid toGrid, bool tlDivisa)
        {
            toGrid.Columns.Clear();
            toGrid.AutoGenerateColumns = false;
            toGrid.AllowUserToAddRows = false;
            toGrid.RowHeadersVisible = false;
            toGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;


            using (ewDataGridViewTextBoxColumn _CuentaColumn = new ewDataGridViewTextBoxColumn())
            {
                _CuentaColumn.Name = "CUENTA";
                _CuentaColumn.HeaderText = "Cuenta";
                _CuentaColumn.ValueType = typeof(string);
                _CuentaColumn.DataPropertyName = "Cuenta";
                _CuentaColumn.MinimumWidth = 100;
                _CuentaColumn.Visible = true;
                _CuentaColumn._NoParar = true;
                _CuentaColumn.ReadOnly = true;
                _CuentaColumn.ToolTipText = "Código de cuenta contable";
                toGrid.Columns.Add(_CuentaColumn);
            }

            using (ewDataGridViewTextBoxColumn _NombreColumn = new ewDataGridViewTextBoxColumn())
            {
                _NombreColumn.Name = "NOMBRE";
                _NombreColumn.HeaderText = "Concepto";
                _NombreColumn.ValueType = typeof(string);
                _NombreColumn.DataPropertyName = "Nombre";
                _NombreColumn.MinimumWidth = 100;
                _NombreColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _NombreColumn.Visible = true;
                _NombreColumn._NoParar = true;
                _NombreColumn.ReadOnly = true;
                _NombreColumn.ToolTipText = "Nombre de la cuenta contable";
                toGrid.Columns.Add(_NombreColumn);
            }

            if (tlDivisa)
            {
                using (ewDataGridViewTextBoxColumn _NombreDivisaColumn = new ewDataGridViewTextBoxColumn())
                {
                    _NombreDivisaColumn.Name = "Divisa";
                    _NombreDivisaColumn.HeaderText = "Divisa";
                    _NombreDivisaColumn.ValueType = typeof(string);
                    _NombreDivisaColumn.DataPropertyName = "NombreDivisa";
                    _NombreDivisaColumn.Width = 100;
                    _NombreDivisaColumn.MinimumWidth = 60;
                    _NombreDivisaColumn.Visible = true;
                    _NombreDivisaColumn._NoParar = true;
                    _NombreDivisaColumn.ReadOnly = true;
                    _NombreDivisaColumn.ToolTipText = "Nombre de la divisa";
                    toGrid.Columns.Add(_NombreDivisaColumn);
                }
            }

            // Kept hidden; the formatting handlers read EsUnTotal from the bound item, not from
            // this column.
            using (ewDataGridViewTextBoxColumn _EsUnTotal = new ewDataGridViewTextBoxColumn())
            {
                _EsUnTotal.Name = "EsUnTotal";
                _EsUnTotal.HeaderText = "EsUnTotal";
                _EsUnTotal.ValueType = typeof(bool);
                _EsUnTotal.DataPropertyName = "EsUnTotal";
                _EsUnTotal.Visible = true;
                _EsUnTotal._NoParar = true;
                _EsUnTotal.ReadOnly = true;
                _EsUnTotal.Visible = false;
                _EsUnTotal.ToolTipText = "Marca de si se trata una columna de totalización";
                toGrid.Columns.Add(_EsUnTotal);
            }

            using (DataGridViewNumericUpDownColumn _DebeColumn = new DataGridViewNumericUpDownColumn())
            {
                _DebeColumn.Name = "Debe";
                _DebeColumn.HeaderText = "Debe";
                _DebeColumn.ValueType = typeof(decimal);
                _DebeColumn.DataPropertyName = "Debe";
                _DebeColumn.Width = 140;
                _DebeColumn.MinimumWidth = 100;
                _DebeColumn.Visible = true;
                _DebeColumn._NoParar = true;
                _DebeColumn.ReadOnly = true;
                _DebeColumn.ToolTipText = "Saldo contable DEBE de la cuenta";
                // Decimal places, range and display format all come from the totals mask, so
                // amounts follow the global configuration.
                _DebeColumn.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                _DebeColumn.Maximum = _oMascaraImporte._Rango_Max;
                _DebeColumn.Minimum = _oMascaraImporte._Rango_Min;
                _DebeColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                _DebeColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                _DebeColumn.Increment = 1;
                _DebeColumn.ThousandsSeparator = false;

                toGrid.Columns.Add(_DebeColumn);
            }

            using (DataGridViewNumericUpDownColumn _HaberColumn = new DataGridViewNumericUpDownColumn())
            {
                _HaberColumn.Name = "Haber";
                _HaberColumn.HeaderText = "Haber";
                _HaberColumn.ValueType = typeof(decimal);
                _HaberColumn.DataPropertyName = "Haber";
                _HaberColumn.Width = 140;
                _HaberColumn.MinimumWidth = 100;
                _HaberColumn.Visible = true;
                _HaberColumn._NoParar = true;
                _HaberColumn.ReadOnly = false;
                _HaberColumn.ToolTipText = "Saldo contable HABER de la cuenta";
                _HaberColumn.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                _HaberColumn.Maximum = _oMascaraImporte._Rango_Max;
                _HaberColumn.Minimum = _oMascaraImporte._Rango_Min;
                _HaberColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                _HaberColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                _HaberColumn.Increment = 1;
                _HaberColumn.ThousandsSeparator = false;
                
                toGrid.Columns.Add(_HaberColumn);
            }

            if (tlDivisa)
            {
                using (DataGridViewNumericUpDownColumn _DebeDivColumn = new DataGridViewNumericUpDownColumn())
                {
                    _DebeDivColumn.Name = "DebeDiv";
                    _DebeDivColumn.HeaderText = "Debe divisa";
                    // Typed as string and bound to the ...Text property, so the bound item
                    // supplies the already formatted currency amount.
                    _DebeDivColumn.ValueType = typeof(string);
                    _DebeDivColumn.DataPropertyName = "DebeDivisaText";
                    _DebeDivColumn.Width = 140;
                    _DebeDivColumn.MinimumWidth = 100;
                    _DebeDivColumn.Visible = true;
                    _DebeDivColumn._NoParar = true;
                    _DebeDivColumn.ReadOnly = true;
                    _DebeDivColumn.ToolTipText = "Saldo contable DEBEDIV de la cuenta";
                    _DebeDivColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _DebeDivColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;

                    toGrid.Columns.Add(_DebeDivColumn);
                }

                using (DataGridViewNumericUpDownColumn _HaberDivColumn = new DataGridViewNumericUpDownColumn())
                {
                    _HaberDivColumn.Name = "HaberDiv";
                    _HaberDivColumn.HeaderText = "Haber divisa";
                    _HaberDivColumn.ValueType = typeof(string);
                    _HaberDivColumn.DataPropertyName = "HaberDivisaText";
                    _HaberDivColumn.Width = 140;
                    _HaberDivColumn.MinimumWidth = 100;
                    _HaberDivColumn.Visible = true;
                    _HaberDivColumn._NoParar = true;
                    _HaberDivColumn.ReadOnly = true;
                    _HaberDivColumn.ToolTipText = "Saldo contable HABERDIV de la cuenta";
                    _HaberDivColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _HaberDivColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;

                    toGrid.Columns.Add(_HaberDivColumn);
                }
            }

        }

        /// <summary>
        /// Incializar los datos del visualizador
        /// </summary>

        private void InicializarBindings()
        {
            // Binds the date, pushes the current checkbox states into the business object and
            // fills in the next exercise in the opening checkbox text.
            if (_Negocio == null) return;

            // Only the first binding is removed; this method adds a single binding, and binding
            // "Text" a second time would make WinForms throw.
            if (ewdateAsiento.DataBindings.Count > 0)
            {
                ewdateAsiento.DataBindings.RemoveAt(0);
            }

            // The date shows _FechaAsiento from the business object with formatting enabled, and
            // is disabled so the user cannot edit it.
            ewdateAsiento.DataBindings.Add("Text", _Negocio, "_FechaAsiento", true);
            ewdateAsiento.Enabled = false;

            // The business flags start from the current UI state; afterwards only the
            // CheckedChanged handlers keep them in sync.
            _Negocio._GenerarCierre = _GenerarAsiento;
            _Negocio._GenerarApertura = chkGenerarAsientoApertura.Checked;
            _Negocio._GenerarAsientoDiferenciasCambio = ewCkGenerarDiferencias.Checked;
            // The replacement happens only once: after the first call the text no longer contains
            // XXXX, so a later call leaves it unchanged.
            chkGenerarAsientoApertura.Text = chkGenerarAsientoApertura.Text.Replace("XXXX", _Negocio._SiguienteEjercicio);
        }

        /// <summary>
        /// ConfigurarBoton
        /// </summary>
        /// <param name="boton"></param>
        /// <param name="toImage"></param>
        private void ConfigurarBoton(ewbutton boton, Image toImage)
        {
            // Only the image is set.
            boton.Image = toImage;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Wires the grid, button, checkbox and tab events. It also hooks the host form's generate
        /// button when the control sits inside frmAsientoCierre; FindForm returning null simply
        /// fails the type test.
        /// </summary>
        private void SuscripcionEventos()
        {
            if (this.DesignMode) return;

            GridRegularizacion.CellClick += GridRegularizacion_CellClick;
            GridRegularizacion.CellFormatting += GridRegularizacion_CellFormatting;

            GridCierre.CellClick += GridCierre_CellClick;
            GridCierre.CellFormatting += GridCierre_CellFormatting;


            btRevision.Click += VerRevision_Click;
            btMayor.Click += VerMayor_Click;
            btExtracto.Click += VerExtracto_Click;
            btEstadistica.Click += VerEstadistica_Click;

            chkGenerarAsientoApertura.CheckedChanged += ChkGenerarAsientoApertura_CheckedChanged;
            ewCkGenerarDiferencias.CheckedChanged += ewCkGenerarDiferencias_CheckedChanged;
            tpGridsDatos.SelectedIndexChanged += TpGridsDatos_SelectedIndexChanged;
            GridCierre.DataBindingComplete += GridCierre_DataBindingComplete;
            // OnClickInvalidate passes tlCancel by reference, so the handler below can stop
            // generation.
            if (FindForm() is frmAsientoCierre)
            {
                ((frmAsientoCierre)FindForm())._GenerarButton.OnClickInvalidate += _GenerarButton_OnClickInvalidate;
            }
        }

        /// <summary>
        /// After binding, every closing row whose item has ErrorDiferencias is painted red, and the
        /// red legend and explanatory label are shown. When no row has that flag, both are hidden.
        /// </summary>
        private void GridCierre_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (!(sender is ewgrid loGrid))
            {
                return;
            }

            // The Any check over ItemsCierre decides whether the rows are scanned at all.
            if (_Negocio.ItemsCierre.Any(f => f.ErrorDiferencias))
            {
                foreach (DataGridViewRow loDataGridViewRow in loGrid.Rows)
                {
                    if (loDataGridViewRow.DataBoundItem is AsientoCierreRegularizacion.SaldoCierre sliem &&
                        sliem.ErrorDiferencias)
                    {
                        loDataGridViewRow.DefaultCellStyle.ForeColor = _ColorRed;
                    }
                }

                ewLeyenda.Visible =
                    ewLabelError.Visible = true;
            }
            else
            {
                ewLeyenda.Visible =
                    ewLabelError.Visible = false;
            }
        }

        /// <summary>
        /// Runs only when _HayDescuadre finds the two entries out of balance. It asks with Yes/No
        /// and defaults to No. In a multi-currency close (not _CierreUnicaDivisa and at least one
        /// exchange rate) with any diagnostic Error, a third "Ver diferencias" button mapped to
        /// Cancel is added and made the default.
        /// </summary>
        private void _GenerarButton_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (_HayDescuadre())
            {
                #region Mensaje de pregunta

                DialogResult lrHayDescuadre = DialogResult.No;
                MessageBoxButtons lyBotonesMensaje = MessageBoxButtons.YesNo;
                MessageBoxDefaultButton lyBoton2Mensaje = MessageBoxDefaultButton.Button2;
                Dictionary<eBotonesMessagebox, string> lcTexts = new Dictionary<eBotonesMessagebox, string>();
                lcTexts.Add(eBotonesMessagebox.Yes, "Sí");
                lcTexts.Add(eBotonesMessagebox.No, "No");

                // The diagnostics run on every imbalance, even when the currency condition below
                // then leaves the third button out.
                List<IResultadoPruebaDiagnostica> liPruebaDiagnostica = _GetResultPruebasDiagnosticas();
                if (!_Negocio._CierreUnicaDivisa && _Negocio._Cambios.Count > 0)
                {
                    if (liPruebaDiagnostica.Any(f => f.Resultado == TipoResultadoPruebaDiagnostica.Error))
                    {
                        lrHayDescuadre = DialogResult.Cancel;
                        lyBotonesMensaje = MessageBoxButtons.YesNoCancel;
                        lyBoton2Mensaje = MessageBoxDefaultButton.Button3;
                        lcTexts.Add(eBotonesMessagebox.Cancel, "Ver diferencias");
                    }
                }

                lrHayDescuadre = FUNCTIONS._MessageBox(
                    "El importe de cuenta 129 de los asientos de regularización y cierre que se van a crear no es el mismo. ¿Desea continuar con la creación de asientos de regularización y cierre?",
                    "", lyBotonesMensaje,
                    MessageBoxIcon.Question,
                    lyBoton2Mensaje, lcTexts
                );

                #endregion

                // Generation continues only on Yes. No cancels, and Cancel both cancels and opens
                // the diagnostic browser.
                tlCancel = lrHayDescuadre == DialogResult.Cancel || lrHayDescuadre == DialogResult.No;

                if (lrHayDescuadre == DialogResult.Cancel)
                {
                    _ShowResultPruebasDiagnosticas(liPruebaDiagnostica);
                }
            }
        }

        /// <summary>
        /// Runs four diagnostic tests and stamps each result with a fixed description of its test;
        /// the list keeps the tests' order.
        /// </summary>
        private List<IResultadoPruebaDiagnostica> _GetResultPruebasDiagnosticas()
        {
            var liResultadoPruebaDiagnostica = new List<IResultadoPruebaDiagnostica>();
            liResultadoPruebaDiagnostica.AddRange(_GetResultados(new DesviacionCambioDivisa(), "El cambio del asiento puede ser incorrecto."));
            liResultadoPruebaDiagnostica.AddRange(_GetResultados(new DiferenciasCambioDivisa(), "El asiento tiene cuentas de diferencias de cambio y moneda diferente a la de empresa."));
            liResultadoPruebaDiagnostica.AddRange(_GetResultados(new DiferenciasCambioNoMarcadas(), "El asiento tiene cuentas de diferencias de cambio y no son de tipo de diferencias de cambio."));
            liResultadoPruebaDiagnostica.AddRange(_GetResultados(new CuentasVariasMonedas(), "Existen cuentas que utilizan varias divisas diferentes."));
            return liResultadoPruebaDiagnostica;
        }

        /// <summary>
        /// Materializes the results of one test and overwrites the Descripcion of every result with
        /// tcDesc.
        /// </summary>
        private List<IResultadoPruebaDiagnostica> _GetResultados(PruebaDiagnostica toPrueba, string tcDesc)
        {
            var liResultado = toPrueba.Ejecutar().ToList();
            liResultado.ForEach(f => { f.Descripcion = tcDesc; });
            return liResultado;
        }

        /// <summary>
        /// Lists the entries behind every Error result: each result's Query is run and its rows are
        /// grouped by NUMERO, so an entry appears once per test, with ASI taken from its first row.
        /// For example, rows numbered 5, 5 and 7 give two lines, 5 and 7. The same number from two
        /// tests gives two lines.
        /// </summary>
        private void _ShowResultPruebasDiagnosticas(List<IResultadoPruebaDiagnostica> toResultadoPruebaDiagnostica)
        {
            var loDt = new System.Data.DataTable();
            loDt.Columns.Add("NUMERO", typeof(int)).Caption = "Número";
            loDt.Columns.Add("DESCRIPCION").Caption = "Descripción";
            // ASI and EJERCICIO are marked NoVisible; the grid hides them, but they are still read
            // for navigation.
            loDt.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
            loDt.Columns.Add("EJERCICIO").ExtendedProperties.Add("NoVisible", true);

            Seleccionar loForm;
            foreach (IResultadoPruebaDiagnostica loResultadoPrueba in toResultadoPruebaDiagnostica.Where(f => f.Resultado == TipoResultadoPruebaDiagnostica.Error).ToList())
            {
                var loRes = new DataTable();
                DB.SQLExec(loResultadoPrueba.Query, ref loRes);
                foreach (var g in loRes
                    .AsEnumerable()
                    .GroupBy(loRowGroup => new
                    {
                        Numero = Convert.ToInt32(loRowGroup["NUMERO"])
                    })
                    .Select(g => new
                    {
                        Numero = g.Key.Numero,
                        Asi = Convert.ToString(g.First()["ASI"]),
                        Descripcion = loResultadoPrueba.Descripcion,
                    }))
                {
                    var loRow = loDt.NewRow();
                    loRow["NUMERO"] = g.Numero;
                    loRow["ASI"] = g.Asi;
                    loRow["DESCRIPCION"] = g.Descripcion;
                    // Every row gets the current exercise from DB.Ejercicio_EW, which navigation
                    // later uses together with ASI.
                    loRow["EJERCICIO"] = DB.Ejercicio_EW;
                    loDt.Rows.Add(loRow);
                }
            }

            loDt.DefaultView.Sort = "NUMERO ASC";
            loForm = _GetFormAsientos(loDt);
            // Each OK with a selected row opens that entry and then shows a fresh dialog over the
            // same table. The loop ends when the user exits or confirms with nothing selected.
            while (loForm.ShowDialog() == DialogResult.OK && loForm._DataRowSelect != null)
            {
                NavegarAsientoOp loOpNavegarAsiento =
                    new NavegarAsientoOp(Convert.ToString(loForm._DataRowSelect["EJERCICIO"]), Convert.ToString(loForm._DataRowSelect["ASI"]));

                loOpNavegarAsiento._Execute();

                loForm = _GetFormAsientos(loDt);
            }
        }

        /// <summary>
        /// Read-only, resizable 700x600 selection dialog; its accept button opens the chosen entry.
        /// </summary>
        private Seleccionar _GetFormAsientos(System.Data.DataTable loDt)
        {
            return new Seleccionar
            {
                _Titulo = "Seleccione el asiento",
                _Boto_Aceptar = true,
                _Width = 700,
                _Height = 600,
                _Texto_Aceptar = "Ver asiento",
                _Texto_Cancelar = "Salir",
                _Solo_lectura = true,
                _Redimensionable = true,
                _DataTable = loDt,
            };
        }

        /// <summary>
        /// Compares the last item of each list. Regularization debit must equal closing credit, and
        /// regularization credit must equal closing debit, with an empty list counting as 0. For
        /// example, regularization 1500/0 against closing 0/1500 balances, but a closing credit of
        /// 1499.99 reports an imbalance.
        /// </summary>
        private bool _HayDescuadre()
        {
            AsientoCierreRegularizacion.SaldoCierre loItemRegularizacion = _Negocio.ItemsRegularizacion.Select(loItem => loItem).LastOrDefault(), loItemCierre = _Negocio.ItemsCierre.Select(loItem => loItem).LastOrDefault();
            decimal lfRegularizacionDebe = loItemRegularizacion?.Debe ?? 0.0m,
                lfRegularizacionHaber = loItemRegularizacion?.Haber ?? 0.0m,
                lfCierreDebe = loItemCierre?.Debe ?? 0.0m,
                lfCierreHaber = loItemCierre?.Haber ?? 0.0m;

            return lfRegularizacionDebe != lfCierreHaber || lfRegularizacionHaber != lfCierreDebe;
        }

        /// <summary>
        /// Seleccionar la fila del ultimo registro del Grid
        /// </summary>
        private void SeleccionarUltimoRegistro()
        {
            if (tpGridsDatos.SelectedTab == tpRegularizacion &&
                GridRegularizacion.Rows.Count > 0)
            {
                // The last visible row gets focus in column 0.
                int lnLastRowIndex = GridRegularizacion.Rows.GetLastRow(DataGridViewElementStates.Visible);

                GridRegularizacion.CurrentCell =
                    GridRegularizacion[0, lnLastRowIndex];
            }
            else if (tpGridsDatos.SelectedTab == tpAsientoCierre &&
                GridCierre.Rows.Count > 0)
            {
                int lnLastRowIndex = GridCierre.Rows.GetLastRow(DataGridViewElementStates.Visible);

                GridCierre.CurrentCell =
                    GridCierre[0, lnLastRowIndex];
            }
        }

        /// <summary>
        /// Switching tabs moves the focus to the last row of the newly shown grid.
        /// </summary>
        private void TpGridsDatos_SelectedIndexChanged(object sender, EventArgs e)
        {
            SeleccionarUltimoRegistro();
        }

        /// <summary>
        /// Colocar el aspecto de los datos en el control.
        /// Poner en rojo las cuentas totalizadoras con importe y en verde las que no lo tienen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCierre_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only total rows are coloured, and only in the closing grid is Haber tested: a
            // non-zero credit gives red and exactly 0 gives green, so a total of 0.00 shows green.
            if (sender != null && e.RowIndex >= 0)
            {
                AsientoCierreRegularizacion.SaldoCierre loSaldo = (AsientoCierreRegularizacion.SaldoCierre)((ewgrid)sender).Rows[e.RowIndex].DataBoundItem;

                //Rojo
                if (loSaldo.EsUnTotal)
                {
                    Color lcColor = loSaldo.Haber.CompareTo(0) != 0 ? Color.Red : Color.Green;
                    e.CellStyle.ForeColor = lcColor;
                }
            }
        }

        /// <summary>
        /// Colocar el aspecto de los datos en el control.
        /// Poner en rojo las cuentas totalizadoras con importe y en verde las que no lo tienen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridRegularizacion_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same rule as the closing grid, but it tests Debe, because the regularization totals
            // sit on the debit side.
            if (sender != null && e.RowIndex >= 0)
            {
                AsientoCierreRegularizacion.SaldoCierre loSaldo = (AsientoCierreRegularizacion.SaldoCierre)((ewgrid)sender).Rows[e.RowIndex].DataBoundItem;

                //Rojo
                if (loSaldo.EsUnTotal)
                {
                    Color lcColor = loSaldo.Debe.CompareTo(0) != 0 ? Color.Red : Color.Green;
                    e.CellStyle.ForeColor = lcColor;
                }
            }
        }

        /// <summary>
        /// Cambio en el Checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkGenerarAsientoApertura_CheckedChanged(object sender, EventArgs e)
        {
            // Checking is refused while the base generate option is off. Resetting Checked to
            // false re-enters this handler, which then passes the guard and stores false in
            // _GenerarApertura.
            if (!_GenerarAsiento && chkGenerarAsientoApertura.Checked)
            {
                FUNCTIONS._MessageBox("No se puede generar el asiento de apertura si no se generan los asientos de regularización y cierre.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                chkGenerarAsientoApertura.Checked = false;
                return;
            }
            _Negocio._GenerarApertura = chkGenerarAsientoApertura.Checked;
        }

        private void ewCkGenerarDiferencias_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the opening checkbox. An accepted change also recomputes and rebinds
            // the grids, because the flag changes the business calculation.
            if (!_GenerarAsiento && ewCkGenerarDiferencias.Checked)
            {
                FUNCTIONS._MessageBox("No se puede marcar el asiento de diferencias de cambio si no se generan los asientos de regularización y cierre.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ewCkGenerarDiferencias.Checked = false;
                return;
            }
            _Negocio._GenerarAsientoDiferenciasCambio = ewCkGenerarDiferencias.Checked;
            _RefreshCambios();
        }

        /// <summary>
        /// Evento que salta al generarChecked cambia
        /// </summary>
        /// <param name="sender"></param>
        private void AsientoCierreAsientoRegularizacion__AfterGenerarChekedChanged(object sender)
        {
            // Only an unchecked generate box has an effect. Clearing the opening checkbox fires
            // its handler, which stores false in the business object; the differences checkbox is
            // left alone.
            if (sender is ewcheckbox loChkGenerar && !loChkGenerar.Checked)
            {
                chkGenerarAsientoApertura.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Evento al hacer clic sobre un Grid
        /// </summary>
        /// <param name="e"></param>
        private void GridCierre_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The clicked row's item becomes CurrentItem, which the statistics and listing buttons
            // use as the default account. It is read through CurrentRow, which the click has
            // already moved.
            if (sender != null && e.RowIndex >= 0)
            {
                _Negocio.CurrentItem = (AsientoCierreRegularizacion.SaldoCierre)GridCierre.CurrentRow.DataBoundItem;
            }
        }

        /// <summary>
        /// Evento al hacer clic sobre un Grid
        /// </summary>
        /// <param name="e"></param>
        private void GridRegularizacion_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same as the closing grid; whichever grid was clicked last sets CurrentItem.
            if (sender != null && e.RowIndex >= 0)
            {
                _Negocio.CurrentItem = (AsientoCierreRegularizacion.SaldoCierre)GridRegularizacion.CurrentRow.DataBoundItem;
            }
        }

        /// <summary>
        /// Click en el botón de estadistica
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerEstadistica_Click(object sender, EventArgs e)
        {
            // With no row clicked yet, the statistics form opens with an empty account and
            // description.
            string lcCuenta = (_Negocio.CurrentItem != null) ? _Negocio.CurrentItem.Cuenta : "";
            string lcDescrip = (_Negocio.CurrentItem != null) ? _Negocio.CurrentItem.Nombre : "";

            frmListEstCuentaContables oFormListado = new frmListEstCuentaContables()
            {
                _Cuenta = lcCuenta,
                _DescripCuenta = lcDescrip,
            };

            oFormListado._ShowDialog();
        }

        /// <summary>
        /// Click en el botón del extracto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerExtracto_Click(object sender, EventArgs e)
        {
            VerListado("ESTRAC");
        }

        /// <summary>
        /// Click en el botón de mayor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerMayor_Click(object sender, EventArgs e)
        {
            VerListado("MAYOR");
        }

        /// <summary>
        /// Click en el botón de revisión
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VerRevision_Click(object sender, EventArgs e)
        {
            VerListado("REV_AS");
        }

        /// <summary>
        /// Ver listado
        /// </summary>
        /// <param name="nomreListado"></param>
        private void VerListado(string nomreListado)
        {
            // Opens the named listing through a btListados instance. When an item was selected it
            // pre-fills the txtCuentaDesdeHasta filter with its account, and PerformClick then
            // runs the listing.
            btListados loBtListados = new btListados()
            {
                _NombreListado = nomreListado
            };

            if (_Negocio.CurrentItem != null)
            {
                loBtListados._SetDefaultValues("txtCuentaDesdeHasta", _Negocio.CurrentItem.Cuenta);
            }

            loBtListados.PerformClick();
        }

        private void ewdateAsiento_Validated(object sender, EventArgs e)
        {
            // The Created check skips the validation during setup, before the control exists.
            if (ewdateAsiento.Created)
            {
                _ValidacionVisual();
            }
        }
    }
}
