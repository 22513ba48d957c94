/*
 * Shows and edits a grid of twelve decimal amount columns plus a total, bound to the
 * _DepositoCuentasECPNB list held by the DepositoCuentas model passed in as _ewMante. _Binding
 * rebuilds the columns, fills the txtFiltroBalance selector and loads the list if needed, then
 * RefrescarGrid binds the list and names the amount columns from the _dtColumnas rows. When the
 * user edits an amount, the change handler sets the matching hidden _ColorColumna flag, asks the
 * model to recalculate its formulas and rebinds, and RowPrePaint draws flagged cells in red.
 * CellEnter and CellBeginEdit save the prior value in _nOldValue so a refused edit can be put
 * back, and all three grid handlers share the _lRecursiu flag to ignore the events their own cell
 * writes raise. Changing the selector code or receiving a report-type notification from the form
 * reloads the page.
 */
using brinoria.functions;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.@global.EW_GLOBAL;
using brinoria.global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// A page of the DepositoCuentas maintenance form that also observes CambioTipoInforme
    /// notifications, subscribing to frmDepositoCuentas in ConstructorVarios. Every member casts
    /// _ewMante to DepositoCuentas, so the page works only with that model type.
    /// </summary>
    public class DepositoCuentasECPNB : PaginaManteBase, ITabMante, IObserver<CambioTipoInforme>
    {
        #region Variables globales

        /// <summary>
        /// Amount mask whose _Mascara_Net, _Num_Decimales, _Rango_Max and _Rango_Min set the
        /// display format, decimal places and allowed range of all thirteen numeric columns built
        /// in ConfigurarGrid.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal));

        private string _lcAny = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Converts wc_any to an integer, subtracts one and turns it back into text, so "5" gives
        /// "4"; a non-numeric wc_any makes Convert.ToInt32 throw while the control is being
        /// constructed.
        /// </summary>
        private string _lcAnterior = System.Convert.ToString(System.Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) - 1);

        /// <summary>
        /// Re-entrancy guard shared by CellValueChanged, CellBeginEdit and CellEnter: it is set
        /// while one of them runs, so the grid events raised by their own cell writes return at
        /// once instead of nesting.
        /// </summary>
        private bool _lRecursiu = false;

        /// <summary>
        /// Value of the current cell as it was when the cell was entered or began editing;
        /// CellValueChanged writes it back when the user refuses to clear an amount or the model
        /// can't be modified.
        /// </summary>
        private decimal _nOldValue = 0m;

        /// <summary>
        /// Normal text colour for amount cells, taken from the grid's default cell style at the end
        /// of ConfigurarGrid and used by RowPrePaint for cells whose flag is not set.
        /// </summary>
        private Color _oForeColor = Color.Black;

        #endregion Variables globales

        #region Annexo V3

        /// <summary>
        /// Called by frmDepositoCuentas when the report type changes; repaints the control, then
        /// rebinds, which rebuilds the columns and reloads the selector for the model's new
        /// _Tipo_Informe.
        /// </summary>
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            this.Refresh();
            _Binding();
        }

        /// <summary>
        /// Errors and completion signals from the observed form are ignored; only OnNext acts.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        #endregion Annexo V3

        #region Constructor

        /// <summary>
        /// Parameterless constructor used by the designer; it only builds the child controls, with
        /// no model, form or event wiring.
        /// </summary>
        public DepositoCuentasECPNB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor. The model and form are stored and events hooked up only outside
        /// design mode. ConstructorVarios casts loForm to frmDepositoCuentas and calls Subscribe on
        /// it, so a caller must pass a frmDepositoCuentas; with the default null the Subscribe call
        /// throws NullReferenceException.
        /// </summary>
        public DepositoCuentasECPNB(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();

                // _ewMante and _oForm must be assigned before ConstructorVarios runs, because it
                // reads _oForm.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;

                ConstructorVarios();
            }
        }

        #endregion Constructor

        #region Metodos publicos

        /// <summary>
        /// Switches the page between read-only and editable: true disables the selector and the
        /// Generar button, makes the grid read-only and hides the red-text notice; false does the
        /// opposite.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtFiltroBalance.Enabled = !llReadOnlyPaginas;

            ewcmdGenerar.Enabled = !llReadOnlyPaginas;
            ewcmdPDF.Enabled = !llReadOnlyPaginas;

            ewgridECPNB.ReadOnly = llReadOnlyPaginas;

            ewlabelAviso.Visible = !llReadOnlyPaginas;

            // The PDF button is hidden in both modes, whatever the argument.
            ewcmdPDF.Visible = false;

            // Rebinding reapplies the column data mappings and headers after the state change.
            RefrescarGrid();
        }

        /// <summary>
        /// Order matters here: the columns are rebuilt first because RefrescarGrid maps each
        /// existing column to a property of the same name and relabels headers, so it needs the
        /// full column set in place.
        /// </summary>
        public override void _Binding()
        {
            ConfigurarGrid();

            // Fills the selector with the codes for the model's current report type, with
            // _Fitxer_ECPNB as the selected code.
            txtFiltroBalance._CargarDatos("T", ((DepositoCuentas)_ewMante)._Tipo_Informe, ((DepositoCuentas)_ewMante)._Fitxer_ECPNB);

            // Binds the selector's _Codigo to the model's _Fitxer_ECPNB so the chosen code flows
            // into the model.
            ReBindearControlPropiedadMante(txtFiltroBalance, _ewMante, "_Codigo", "_Fitxer_ECPNB");

            // The list is loaded lazily, only when the model holds none yet, so a list already
            // loaded or edited in memory survives a rebind.
            if (((DepositoCuentas)_ewMante)._DepositoCuentasECPNB == null)
            {
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasECPNB();
            }

            this.RefrescarGrid();
        }

        /// <summary>
        /// Discards the in-memory list so that the following _Binding reloads it through
        /// _LoadDepositoCuentasECPNB, dropping any grid edits not yet saved by the model.
        /// </summary>
        public void _Cancelar()
        {
            ((DepositoCuentas)_ewMante)._DepositoCuentasECPNB = null;
            _Binding();
        }

        #endregion Metodos publicos

        #region Metodos privados

        /// <summary>
        /// Binds the grid to the model's list and maps its columns. Setting DataPropertyName to
        /// Name makes each column show the bound item's property of the same name. For an amount
        /// column the number after the 13-character prefix "_SaldoColumna" picks a row of
        /// _dtColumnas: "_SaldoColumna10".Substring(13) is "10", so row 10's definicio becomes the
        /// header. With 3 rows in _dtColumnas only columns 0 to 2 are renamed and the rest keep
        /// their "ColumnaN" headers.
        /// </summary>
        private void RefrescarGrid()
        {
            ewgridECPNB.DataSource = ((DepositoCuentas)_ewMante)._DepositoCuentasECPNB;

            int nColumna = 0;
            string lcValor = String.Empty;

            foreach (DataGridViewColumn column in ewgridECPNB.Columns)
            {
                column.DataPropertyName = column.Name;

                if (column.Name.Contains("_SaldoColumna"))
                {
                    nColumna = Convert.ToInt32(column.Name.Substring(13));
                    if (((DepositoCuentas)_ewMante)._dtColumnas.Rows.Count > nColumna)
                    {
                        lcValor = ((DepositoCuentas)_ewMante)._dtColumnas.Rows[nColumna]["definicio"].ToString().Trim().ToLower();
                        // Renamed columns size themselves to their header text but never narrower
                        // than 140 pixels.
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                        column.MinimumWidth = 140;
                        // The text was trimmed and lowered above, then only its first character is
                        // upper-cased: "  ACTIVO NETO " becomes "Activo neto".
                        column.HeaderText = lcValor.First().ToString().ToUpper() + lcValor.Substring(1).ToString().ToLower().Trim();
                    }
                }
            }

            // Repaints so the new headers and data appear at once.
            this.ewgridECPNB.Refresh();
        }

        /// <summary>
        /// Rebuilds the grid's columns from scratch. Clear comes first so repeated _Binding calls
        /// don't stack duplicate columns, and AutoGenerateColumns is off so only these columns
        /// appear. The layout is a frozen description, a code column, twelve editable amount
        /// columns, a read-only total and thirteen hidden boolean flag columns that RowPrePaint
        /// reads to colour edited cells.
        /// </summary>
        private void ConfigurarGrid()
        {
            ewgridECPNB.Columns.Clear();

            ewgridECPNB.AutoGenerateColumns = false;
            ewgridECPNB.AllowUserToAddRows = false;
            ewgridECPNB.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            ewgridECPNB.ScrollBars = ScrollBars.Both;

            // Frozen so the description stays in view while scrolling the amount columns sideways;
            // it is 420 pixels wide instead of 480 when the model's _MostrarImpuestoSociedades is
            // set.
            var _cdescripcion = new ewDataGridViewTextBoxColumn
            {
                Name = "_Definicion",
                HeaderText = "Definición",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades ? 420 : 480,
                Frozen = true
            };
            ewgridECPNB.Columns.Add(_cdescripcion);

            var _cCodigoCuenta = new ewDataGridViewTextBoxColumn
            {
                Name = "_CodigoDepositoCuentas",
                HeaderText = "",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 60,
                Frozen = false
            };
            ewgridECPNB.Columns.Add(_cCodigoCuenta);

            // Amount columns 0 to 11 differ only in name and header. Their names must keep the
            // "_SaldoColumna" prefix followed by the index, since RefrescarGrid and
            // CellValueChanged read the index from character 13 on. All use the mask's format,
            // decimals and range, step by 1 and show no thousands separator.
            var _cSaldoColumna00 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna0",
                HeaderText = "Columna0",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna00.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna00.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna00.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna00.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna00.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna00.Increment = 1;
            _cSaldoColumna00.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna00);

            var _cSaldoColumna01 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna1",
                HeaderText = "Columna1",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna01.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna01.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna01.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna01.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna01.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna01.Increment = 1;
            _cSaldoColumna01.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna01);

            var _cSaldoColumna02 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna2",
                HeaderText = "Columna2",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna02.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna02.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna02.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna02.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna02.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna02.Increment = 1;
            _cSaldoColumna02.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna02);

            var _cSaldoColumna03 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna3",
                HeaderText = "Columna3",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna03.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna03.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna03.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna03.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna03.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna03.Increment = 1;
            _cSaldoColumna03.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna03);

            var _cSaldoColumna04 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna4",
                HeaderText = "Columna4",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna04.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna04.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna04.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna04.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna04.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna04.Increment = 1;
            _cSaldoColumna04.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna04);

            var _cSaldoColumna05 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna5",
                HeaderText = "Columna5",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna05.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna05.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna05.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna05.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna05.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna05.Increment = 1;
            _cSaldoColumna05.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna05);

            var _cSaldoColumna06 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna6",
                HeaderText = "Columna6",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna06.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna06.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna06.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna06.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna06.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna06.Increment = 1;
            _cSaldoColumna06.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna06);

            var _cSaldoColumna07 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna7",
                HeaderText = "Columna7",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna07.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna07.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna07.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna07.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna07.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna07.Increment = 1;
            _cSaldoColumna07.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna07);

            var _cSaldoColumna08 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna8",
                HeaderText = "Columna8",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna08.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna08.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna08.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna08.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna08.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna08.Increment = 1;
            _cSaldoColumna08.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna08);

            var _cSaldoColumna09 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna9",
                HeaderText = "Columna9",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna09.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna09.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna09.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna09.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna09.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna09.Increment = 1;
            _cSaldoColumna09.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna09);

            var _cSaldoColumna10 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna10",
                HeaderText = "Columna10",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna10.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna10.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna10.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna10.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna10.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna10.Increment = 1;
            _cSaldoColumna10.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna10);

            var _cSaldoColumna11 = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoColumna11",
                HeaderText = "Columna11",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = false
            };
            _cSaldoColumna11.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoColumna11.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoColumna11.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoColumna11.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoColumna11.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoColumna11.Increment = 1;
            _cSaldoColumna11.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoColumna11);

            // The total uses the same mask but is read-only and fixed at 120 pixels; it only shows
            // what the bound item holds.
            var _cSaldoTotal = new DataGridViewNumericUpDownColumn
            {
                Name = "_SaldoTotal",
                HeaderText = "Total",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 120
            };
            _cSaldoTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _cSaldoTotal.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            _cSaldoTotal.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            _cSaldoTotal.Maximum = _oMascaraImporte._Rango_Max;
            _cSaldoTotal.Minimum = _oMascaraImporte._Rango_Min;
            _cSaldoTotal.Increment = 1;
            _cSaldoTotal.ThousandsSeparator = false;
            ewgridECPNB.Columns.Add(_cSaldoTotal);

            // Hidden flag columns, one per amount column plus the total, bound through
            // RefrescarGrid to the item's properties of the same name; CellValueChanged sets a
            // flag to true when the user edits that amount, and RowPrePaint reads the flag from
            // the bound item.
            var _ccColorColumna00 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna0",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna00);

            var _ccColorColumna01 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna1",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna01);

            var _ccColorColumna02 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna2",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna02);

            var _ccColorColumna03 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna3",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna03);

            var _ccColorColumna04 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna4",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna04);

            var _ccColorColumna05 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna5",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna05);

            var _ccColorColumna06 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna6",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna06);

            var _ccColorColumna07 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna7",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna07);

            var _ccColorColumna08 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna8",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna08);

            var _ccColorColumna09 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna9",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna09);

            var _ccColorColumna10 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna10",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna10);

            var _ccColorColumna11 = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorColumna11",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorColumna11);

            var _ccColorTotal = new ewDataGridViewCheckBoxColumn
            {
                Name = "_ColorTotal",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = false
            };
            ewgridECPNB.Columns.Add(_ccColorTotal);

            // Captured once the columns exist; the designer sets this style's ForeColor to
            // WindowText.
            _oForeColor = ewgridECPNB.DefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Hooks the grid and selector events, sets the button images and subscribes to the form
        /// for report-type notifications. It runs once from the runtime constructor; calling it
        /// again would attach every handler a second time.
        /// </summary>
        private void ConstructorVarios()
        {
            ewgridECPNB.CellValueChanged += EwgridECPNB_CellValueChanged;
            ewgridECPNB.CellEnter += EwgridECPNB_CellEnter;
            ewgridECPNB.CellBeginEdit += EwgridECPNB_CellBeginEdit;
            ewgridECPNB.RowPrePaint += EwgridECPNB_RowPrePaint;
            txtFiltroBalance._Codigo_Cambiado_Before += TxtFiltroBalance__Codigo_Cambiado_Before;
            txtFiltroBalance._Codigo_Cambiado += TxtFiltroBalance__Codigo_Cambiado;

            ewcmdGenerar.Image = Resources._16_data_management;
            ewcmdPDF.Image = Resources._16_doc_pdf;

            ((frmDepositoCuentas)this._oForm).Subscribe(this);
        }

        /// <summary>
        /// Runs after the selector code has changed. Only while the record is being edited does it
        /// clear the current balance data, store the new code, reload the list and rebind; outside
        /// edit mode the grid keeps its data.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado()
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                ((DepositoCuentas)_ewMante).ForzarBorradoBalanceECPNB();
                ((DepositoCuentas)_ewMante)._Fitxer_ECPNB = txtFiltroBalance._Codigo;
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasECPNB();
                RefrescarGrid();
            }
        }

        /// <summary>
        /// Runs before the selector code changes and reports back through the ref tlOk. The
        /// question appears only while editing and only when balance data already exist; the
        /// default button is No, so pressing Enter keeps the current selection.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (((DepositoCuentas)_ewMante).ExistenDatosECPNB())
                {
                    if (FUNCTIONS._MessageBox("Si desea cambiar el estado total de cambios tendrá que generar el nuevo balance seleccionado. ¿Desea continuar? ",
                        "Estado total de cambios", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // Answering No sets tlOk to false for the selector to act on.
                        tlOk = false;
                    }
                }
            }
        }

        #endregion Metodos privados

        #region Eventos atipicos

        /// <summary>
        /// Colours each amount cell of the row about to be painted: red when the bound
        /// DepositoCuentas_ECPNB has the matching _ColorColumnaN flag set, the saved default colour
        /// otherwise. Both branches are needed because a cell's style persists between paints, so a
        /// cleared flag must restore the colour. The total column's colour is not set here.
        /// </summary>
        private void EwgridECPNB_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // AllowUserToAddRows is off in ConfigurarGrid, so every painted row has a bound item
            // to cast.
            DepositoCuentas_ECPNB oCelda = (DepositoCuentas_ECPNB)ewgridECPNB.Rows[e.RowIndex].DataBoundItem;

            if (oCelda._ColorColumna0)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna0"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna0"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna1)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna1"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna1"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna2)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna2"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna2"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna3)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna3"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna3"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna4)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna4"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna4"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna5)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna5"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna5"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna6)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna6"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna6"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna7)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna7"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna7"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna8)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna8"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna8"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna9)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna9"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna9"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna10)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna10"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna10"].Style.ForeColor = _oForeColor;
            }

            if (oCelda._ColorColumna11)
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna11"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridECPNB.Rows[e.RowIndex].Cells["_SaldoColumna11"].Style.ForeColor = _oForeColor;
            }
        }

        /// <summary>
        /// Handles an edited amount. It returns early while a nested call is running, when no cell
        /// is current, or when the event comes from the header row, whose index is negative.
        /// </summary>
        private void EwgridECPNB_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu) { return; }

            if (currentCell == null) { return; }

            if (e.RowIndex < 0) { return; }

            // Set before any cell write below, since each write raises this event again; it is
            // cleared at the end of the method.
            _lRecursiu = true;

            // The model decides whether the page may change; otherwise the edit is undone in the
            // else branch.
            if (((DepositoCuentas)_ewMante).SePuedeModificarECPNB())
            {
                String lcColumna;
                lcColumna = currentCell.OwningColumn.Name;
                DialogResult loDialogResult = System.Windows.Forms.DialogResult.None;

                // A zero value asks for confirmation; Convert.ToDecimal turns a null value into 0,
                // so it counts as zero too. Answering No puts back the saved value and skips the
                // flagging below, so the cell stays uncoloured.
                if (Convert.ToDecimal(currentCell.Value) == 0)
                {
                    loDialogResult = FUNCTIONS._MessageBox("¿Desea dejar sin importe el epígrafe actual?",
                            "Estado total de cambios", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (loDialogResult == System.Windows.Forms.DialogResult.No)
                    {
                        currentCell.Value = _nOldValue;
                    };
                }

                // For amount columns 0 to 11, flags the edited cell as changed by hand so
                // RowPrePaint draws it red; any other column falls to the default case and is not
                // flagged.
                if (loDialogResult != System.Windows.Forms.DialogResult.No)
                {
                    switch (currentCell.OwningColumn.Name)
                    {
                        case "_SaldoColumna0":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna0"].Value = true;
                            break;

                        case "_SaldoColumna1":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna1"].Value = true;
                            break;

                        case "_SaldoColumna2":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna2"].Value = true;
                            break;

                        case "_SaldoColumna3":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna3"].Value = true;
                            break;

                        case "_SaldoColumna4":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna4"].Value = true;
                            break;

                        case "_SaldoColumna5":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna5"].Value = true;
                            break;

                        case "_SaldoColumna6":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna6"].Value = true;
                            break;

                        case "_SaldoColumna7":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna7"].Value = true;
                            break;

                        case "_SaldoColumna8":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna8"].Value = true;
                            break;

                        case "_SaldoColumna9":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna9"].Value = true;
                            break;

                        case "_SaldoColumna10":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna10"].Value = true;
                            break;

                        case "_SaldoColumna11":
                            ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna11"].Value = true;
                            break;

                        default:

                            break;
                    }
                }

                // Sets the flag by building its name from the column's numeric suffix:
                // "_SaldoColumna7" gives "_ColorColumna7".
                if (loDialogResult != System.Windows.Forms.DialogResult.No && lcColumna.Contains("_SaldoColumna"))
                {
                    ewgridECPNB.Rows[e.RowIndex].Cells["_ColorColumna" + lcColumna.Substring(13)].Value = true;
                }

                ((DepositoCuentas)_ewMante).CalcularFormulasECPNB();

                // After the model recalculates its formulas, rebinding shows the recalculated
                // values.
                RefrescarGrid();
            }
            else
            {
                // When the model can't be modified, the cell goes back to the value saved when it
                // was entered or began editing.
                if (currentCell.OwningColumn.Name != "_SaldoColumna")
                {
                    currentCell.Value = _nOldValue;
                }
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Before an edit starts on an amount column, takes the read-only state from the row's
        /// _ReadOnly in the model's list and cancels the edit when it is set; the description, code
        /// and total columns are skipped. The list is indexed by grid row, which lines up because
        /// the grid is bound directly to that list.
        /// </summary>
        private void EwgridECPNB_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu) { return; }

            if (currentCell == null) { return; }

            _lRecursiu = true;
            if (currentCell.OwningColumn.Name != "_Definicion" && currentCell.OwningColumn.Name != "_CodigoDepositoCuentas" && currentCell.OwningColumn.Name != "_SaldoTotal")
            {
                currentCell.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasECPNB[currentCell.RowIndex]._ReadOnly;
                // Saved so CellValueChanged can restore it; a null value is stored as 0.
                _nOldValue = Convert.ToDecimal(currentCell.Value);
                if (currentCell.ReadOnly)
                {
                    e.Cancel = true;
                }
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Does the same read-only and saved-value step as CellBeginEdit as soon as a cell gets
        /// focus, so _nOldValue is ready before any edit; it cancels nothing.
        /// </summary>
        private void EwgridECPNB_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu) { return; }

            if (currentCell == null) { return; }

            _lRecursiu = true;
            if (currentCell.OwningColumn.Name != "_Definicion" && currentCell.OwningColumn.Name != "_CodigoDepositoCuentas" && currentCell.OwningColumn.Name != "_SaldoTotal")
            {
                currentCell.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasECPNB[currentCell.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(currentCell.Value);
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Asks the model to generate the balance data and rebinds, so the grid shows whatever the
        /// model's list holds afterwards.
        /// </summary>
        private void ewcmdGenerar_Click(object sender, EventArgs e)
        {
            ((DepositoCuentas)_ewMante)._GenerarECPNB();
            this.RefrescarGrid();
        }

        /// <summary>
        /// Builds the PDF only when the _ECPN flag is set on the model's _DepositoCuentas_InsP
        /// data; otherwise it sets an info message telling the user to tick that field first.
        /// </summary>
        private void ewcmdPDF_Click(object sender, EventArgs e)
        {
            if (((DepositoCuentas)_ewMante)._DepositoCuentas_InsP._ECPN)
            {
                ((frmDepositoCuentas)_oForm).creacionDinamicaContenidoPagina(true);

                ((frmDepositoCuentas)this._oForm)._MensajeEstado = "Un momento por favor, generando PDF ...";
                // DoEvents lets the form paint the status text before the _GenerarPDF call holds
                // the UI thread.
                Application.DoEvents();

                ((DepositoCuentas)_ewMante)._GenerarPDF();

                ((frmDepositoCuentas)this._oForm)._MensajeEstado = "";
                // Lets the cleared status text reach the screen.
                Application.DoEvents();
            }
            else
            {
                ((DepositoCuentas)_ewMante)._Info_Message = "Si desea sacar el PDF del infome ECPN tendrá que marcar previamente este campo en la pestaña de instancia, presentación de documentos";
            }
        }

        #endregion Eventos atipicos

        #region Diseñador

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container's components when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel, selector, buttons, grid and notice label. Layout is suspended and the
        /// grid's setup is bracketed by BeginInit and EndInit so its properties are applied
        /// together; the Click handlers of both buttons are wired here, the remaining events in
        /// ConstructorVarios.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DepositoCuentasECPNB));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.panelBalanceECPNB = new ewPanelTitulo();
            this.txtFiltroBalance = new brinoria.txtbox.UserControls.txtFiltroBalance();
            this.ewcmdPDF = new ewbutton();
            this.ewcmdGenerar = new ewbutton();
            this.ewgridECPNB = new ewgrid();
            this.ewlabelAviso = new ewlabel();
            this.panelBalanceECPNB._Panel.SuspendLayout();
            this.panelBalanceECPNB.SuspendLayout();
            ((ISupportInitialize)(this.ewgridECPNB)).BeginInit();
            this.SuspendLayout();
            //
            // panelBalanceECPNB
            //
            this.panelBalanceECPNB._Panel.Controls.Add(this.txtFiltroBalance);
            this.panelBalanceECPNB._Panel.Controls.Add(this.ewcmdPDF);
            this.panelBalanceECPNB._Panel.Controls.Add(this.ewcmdGenerar);
            this.panelBalanceECPNB._Panel.Controls.Add(this.ewgridECPNB);
            this.panelBalanceECPNB._Panel.Controls.Add(this.ewlabelAviso);
            this.panelBalanceECPNB._Panel.Dock = DockStyle.Fill;
            this.panelBalanceECPNB._Panel.Location = new Point(0, 0);
            this.panelBalanceECPNB._Panel.Name = "_Panel";
            this.panelBalanceECPNB._Panel.Size = new Size(1002, 436);
            this.panelBalanceECPNB._Panel.TabIndex = 1;
            this.panelBalanceECPNB._Titulo = "Estado total de cambios";
            this.panelBalanceECPNB.AllowDrop = true;
            this.panelBalanceECPNB.BackColor = SystemColors.Control;
            this.panelBalanceECPNB.Dock = DockStyle.Fill;
            this.panelBalanceECPNB.Font = new Font("Segoe UI", 9.75F);
            this.panelBalanceECPNB.Location = new Point(0, 0);
            this.panelBalanceECPNB.Margin = new Padding(0);
            this.panelBalanceECPNB.Name = "panelBalanceECPNB";
            this.panelBalanceECPNB.Size = new Size(1002, 436);
            this.panelBalanceECPNB.TabIndex = 51;
            //
            // txtFiltroBalance
            //
            this.txtFiltroBalance._Alto_Despleg_Combo = 106;
            this.txtFiltroBalance._Ancho_Despleg_Combo = 255;
            this.txtFiltroBalance._AnchoCombo = 0;
            this.txtFiltroBalance._Autoload_Mante_FirstValue = false;
            this.txtFiltroBalance._CaracterAncho = ' ';
            this.txtFiltroBalance._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFiltroBalance._CrearManteSiCodigoNoExiste = true;
            this.txtFiltroBalance._Font = new Font("Segoe UI", 9.5F);
            this.txtFiltroBalance._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtFiltroBalance._ListaTodosCodigos")));
            this.txtFiltroBalance._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFiltroBalance._Mostrar_Browser = false;
            this.txtFiltroBalance._Mostrar_Mante = false;
            this.txtFiltroBalance._Mostrar_Mensaje = true;
            this.txtFiltroBalance._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFiltroBalance._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtFiltroBalance.Font = new Font("Segoe UI", 9.5F);
            this.txtFiltroBalance.Location = new Point(15, 47);
            this.txtFiltroBalance.Margin = new Padding(2);
            this.txtFiltroBalance.Name = "txtFiltroBalance";
            this.txtFiltroBalance.Size = new Size(300, 25);
            this.txtFiltroBalance.TabIndex = 50;
            //
            // ewcmdPDF
            //
            this.ewcmdPDF._Localizacion = LocalizacionOpcion.Bottom;
            this.ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcmdPDF._Tooltip = "";
            this.ewcmdPDF.Font = new Font("Segoe UI", 9.5F);
            this.ewcmdPDF.Location = new Point(446, 38);
            this.ewcmdPDF.Name = "ewcmdPDF";
            this.ewcmdPDF.Size = new Size(100, 41);
            this.ewcmdPDF.TabIndex = 28;
            this.ewcmdPDF.Text = "PDF";
            this.ewcmdPDF.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.ewcmdPDF.UseVisualStyleBackColor = true;
            this.ewcmdPDF.Click += new EventHandler(this.ewcmdPDF_Click);
            //
            // ewcmdGenerar
            //
            this.ewcmdGenerar._Localizacion = LocalizacionOpcion.Bottom;
            this.ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcmdGenerar._Tooltip = "";
            this.ewcmdGenerar.Font = new Font("Segoe UI", 9.5F);
            this.ewcmdGenerar.Location = new Point(340, 38);
            this.ewcmdGenerar.Name = "ewcmdGenerar";
            this.ewcmdGenerar.Size = new Size(100, 41);
            this.ewcmdGenerar.TabIndex = 27;
            this.ewcmdGenerar.Text = "Generar";
            this.ewcmdGenerar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.ewcmdGenerar.UseVisualStyleBackColor = true;
            this.ewcmdGenerar.Click += new EventHandler(this.ewcmdGenerar_Click);
            //
            // ewgridECPNB
            //
            this.ewgridECPNB._BackgroundColor = SystemColors.Window;
            this.ewgridECPNB.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewgridECPNB.BackgroundColor = SystemColors.Window;
            this.ewgridECPNB.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridECPNB.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridECPNB.EnableHeadersVisualStyles = false;
            this.ewgridECPNB.Font = new Font("Segoe UI", 9.5F);
            this.ewgridECPNB.Location = new Point(15, 88);
            this.ewgridECPNB.Name = "ewgridECPNB";
            this.ewgridECPNB.RowHeadersVisible = false;
            this.ewgridECPNB.Size = new Size(984, 332);
            this.ewgridECPNB.TabIndex = 47;
            //
            // ewlabelAviso
            //
            this.ewlabelAviso._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelAviso._PropiedadesDeEstilos._ColorFuente = Color.Red;
            this.ewlabelAviso.AutoSize = true;
            this.ewlabelAviso.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelAviso.Location = new Point(600, 53);
            this.ewlabelAviso.Name = "ewlabelAviso";
            this.ewlabelAviso.Size = new Size(376, 17);
            this.ewlabelAviso.TabIndex = 46;
            this.ewlabelAviso.Text = "Se muestran en color rojo los datos modificados manualmente";
            this.ewlabelAviso.TextAlign = ContentAlignment.TopRight;
            //
            // DepositoCuentasECPNB
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panelBalanceECPNB);
            this.Name = "DepositoCuentasECPNB";
            this.Size = new Size(1002, 436);
            this.panelBalanceECPNB._Panel.ResumeLayout(false);
            this.panelBalanceECPNB._Panel.PerformLayout();
            this.panelBalanceECPNB.ResumeLayout(false);
            ((ISupportInitialize)(this.ewgridECPNB)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Child controls created in InitializeComponent and used by the methods above.
        /// </summary>
        private ewPanelTitulo panelBalanceECPNB;
        private ewbutton ewcmdPDF;
        private ewbutton ewcmdGenerar;
        private ewgrid ewgridECPNB;
        private ewlabel ewlabelAviso;
        private brinoria.txtbox.UserControls.txtFiltroBalance txtFiltroBalance;

        #endregion Diseñador
    }
}
