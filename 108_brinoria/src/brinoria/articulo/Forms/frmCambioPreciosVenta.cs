/*
 * Shows an article's sale price for each tariff in a grid and lets the user edit either the PVP or
 * one of two markup percentages, keeping the other two in step. OnLoad loads the article, fills
 * the read-only header boxes, attaches the article's price collection to the grid, adds the two
 * percentage columns and computes their starting values, and only then wires the editing handlers.
 * Every percentage and price is worked out against the total in txtTotal, which is the net line
 * price including unit expenses. The accept button saves the article after covering the form with
 * a working image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo.Forms
{
    public partial class frmCambioPreciosVenta : FormDialog
    {
        /// <summary>
        /// Article code received from the caller. With the parameterless constructor it stays null,
        /// so OnLoad reports an error and closes.
        /// </summary>
        private string _cArticulo;
        /// <summary>
        /// Net line price including unit expenses. It is shown as the total and is the cost base
        /// for every calculation.
        /// </summary>
        private decimal _dPrecioNetoLinea;
        private Articulo _oArticulo;

        /// <summary>
        /// Used only when prices vary by size and colour, to bind the filtered row set to the grid.
        /// </summary>
        private BindingSource bs = new BindingSource();

        /// <summary>
        /// Supplies the format, number of decimals and allowed range of both percentage columns.
        /// </summary>
        private ewMascara _oMascaraPorcentaje = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        /// <summary>
        /// Supplies the format of the three header boxes and the rounding used by every
        /// calculation.
        /// </summary>
        private ewMascara _oMascaraPrecioCoste = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));

        /// <summary>
        /// True only between CellBeginEdit and CellEndEdit, so CellValidating checks a tariff only
        /// while the user is actually editing a cell.
        /// </summary>
        private bool lbCancelEdit;
        private decimal _dGastosUnitarios = new decimal(0.0);
        /// <summary>
        /// Size and colour that select the rows in per-size-and-colour mode. Both default to an
        /// empty string so the Trim calls in _Load_Grid_Precios never see null.
        /// </summary>
        private string _Talla = "";
        private string _Color = "";

        public frmCambioPreciosVenta()
        {
            InitializeComponent();
            _Pantalla = "CPVP_ART";
        }

        public frmCambioPreciosVenta(string tcArticulo, decimal tdPrecioLinea)
        {
            InitializeComponent();
            _Pantalla = "CPVP_ART";
            _cArticulo = tcArticulo;
            _dPrecioNetoLinea = tdPrecioLinea;
        }

        /// <summary>
        /// Chains to the two-argument constructor and adds the unit expenses that are split out of
        /// the net price in OnLoad.
        /// </summary>
        public frmCambioPreciosVenta(string tcArticulo, decimal tdPrecioLinea, decimal tdGastosUnitarios) : this(tcArticulo, tdPrecioLinea)
        {
            _dGastosUnitarios = tdGastosUnitarios;
        }

        /// <summary>
        /// Chains further to record the size and colour whose prices are shown when the article's
        /// prices vary by size and colour.
        /// </summary>
        public frmCambioPreciosVenta(string tcArticulo, decimal tdPrecioLinea, decimal tdGastosUnitarios, string tcTalla, string tcColor) :
            this(tcArticulo, tdPrecioLinea, tdGastosUnitarios)
        {
            _Talla = tcTalla;
            _Color = tcColor;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!string.IsNullOrWhiteSpace(_cArticulo))
                _oArticulo = new Articulo(_cArticulo, "", "");
            // Covers both a missing code and an article that loaded with no code. In either case
            // the form closes before any grid work runs.
            if (_oArticulo == null || string.IsNullOrWhiteSpace(_oArticulo._Codigo))
            {
                FUNCTIONS._MessageBox("Error en la carga del artículo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();//Sal del formulario
                return;
            }

            this.txtArt._Codigo = _cArticulo;
            // Purchase price is the net price minus expenses, and the total is the full net price.
            // Example: net 12 with expenses 2 shows 10, 2 and 12.
            txtPrecioLinea.Text = (_dPrecioNetoLinea - _dGastosUnitarios).ToString(_oMascaraPrecioCoste._Mascara_Net);
            txtGastos.Text = _dGastosUnitarios.ToString(_oMascaraPrecioCoste._Mascara_Net);
            txtTotal.Text = _dPrecioNetoLinea.ToString(_oMascaraPrecioCoste._Mascara_Net);

            // Same pink that RowPrePaint uses for rows with a negative markup over purchase, so
            // this panel works as the legend swatch.
            panelLeyendaTpc.BackColor = Color.FromArgb(245, 188, 199);

            // The designer already subscribes this handler. It is removed while the grid is filled
            // and the percentages are first computed, so those writes do not start the
            // recalculation chain.
            ewgridPrecios.CellValueChanged -= new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
            _Load_Grid_Precios();
            _Inicializar_Valores();
            ewgridPrecios.CellValueChanged += new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
            // The edit-tracking and validation handlers are attached only after loading, so the
            // initial value writes never trigger a tariff check.
            ewgridPrecios.CellEndEdit += new DataGridViewCellEventHandler(ewgridPrecios_CellEndEdit);
            ewgridPrecios.CellBeginEdit += new DataGridViewCellCancelEventHandler(ewgridPrecios_CellBeginEdit);
            ewgridPrecios.CellValidating += new DataGridViewCellValidatingEventHandler(ewgridPrecios_CellValidating);
        }

        /// <summary>
        /// Fills both percentage columns of every row from the PVP already stored for that row and
        /// its tariff.
        /// </summary>
        private void _Inicializar_Valores()
        {
            foreach (DataGridViewRow row in ewgridPrecios.Rows)
            {
                row.Cells["_TpcSobreCompra"].Value = _Calcul_Tpc1(Convert.ToDecimal(row.Cells["_Pvp"].Value), Convert.ToString(row.Cells["_Tarifa"].Value));
                row.Cells["_TpcSobreVenta"].Value = _Calcul_Tpc2(Convert.ToDecimal(row.Cells["_Pvp"].Value), Convert.ToString(row.Cells["_Tarifa"].Value));
            }
        }

        /// <summary>
        /// Markup over purchase: (net sale price − total) / total × 100, rounded with the price
        /// mask. If the tariff includes VAT, the article's VAT is stripped first. Example: PVP 15
        /// and total 10 give 50. With 21% VAT included, PVP 12.10 becomes 10 and gives 0. A total
        /// of 0 makes the division throw, and the method returns 0.
        /// </summary>
        private decimal _Calcul_Tpc1(decimal tnPrecioVenta, string tcTarifa)
        {
            decimal num1 = new decimal(0.0);
            Tarifa tarifa = new Tarifa(tcTarifa);
            if (tarifa._IVA_Inc)
            {
                TipoIVA tipoIva = new TipoIVA() { _Codigo = _oArticulo._Tipo_Iva };
                tipoIva._Load();
                tnPrecioVenta = tnPrecioVenta / (Decimal.One + tipoIva._IVA / new decimal(100));
            }
            // Reads the cost base back from the formatted text of txtTotal rather than from the
            // field, rounded with the same mask.
            decimal dValor = FUNCTIONS.redondeo(Convert.ToDecimal(txtTotal.Text), _oMascaraPrecioCoste._Mascara_Net);
            try
            {
                num1 = FUNCTIONS.redondeo((tnPrecioVenta - dValor) / dValor * new decimal(100), _oMascaraPrecioCoste._Mascara_Net);
            }
            catch (DivideByZeroException)
            {
                num1 = new decimal(0.0);
            }
            return num1;
        }

        /// <summary>
        /// Margin over sale: 100 − 100 × total / net sale price, after the same VAT stripping.
        /// Example: total 10 and PVP 20 give 50. A net sale price of 0 throws DivideByZeroException
        /// and the method returns 0.
        /// </summary>
        private decimal _Calcul_Tpc2(decimal tnPrecioVenta, string tcTarifa)
        {
            decimal num1 = new decimal(0.0);
            Tarifa tarifa = new Tarifa(tcTarifa);
            if (tarifa._IVA_Inc)
            {
                TipoIVA tipoIva = new TipoIVA() { _Codigo = _oArticulo._Tipo_Iva };
                tipoIva._Load();
                tnPrecioVenta = tnPrecioVenta / (Decimal.One + tipoIva._IVA / new decimal(100));
            }
            decimal dValor = FUNCTIONS.redondeo(Convert.ToDecimal(txtTotal.Text), _oMascaraPrecioCoste._Mascara_Net);
            try
            {
                num1 = FUNCTIONS.redondeo(new decimal(100) - new decimal(100) * dValor / tnPrecioVenta, _oMascaraPrecioCoste._Mascara_Net);
            }
            catch (DivideByZeroException)
            {
                num1 = new decimal(0.0);
            }
            return num1;
        }

        /// <summary>
        /// Inverse of _Calcul_Tpc1: total × (1 + pct/100), rounded, then VAT is added back for
        /// VAT-inclusive tariffs and the result is rounded again. Example: total 10 and 50% give
        /// 15, or 18.15 with 21% VAT.
        /// </summary>
        private decimal _Calcul_Pvp1(decimal tnTpcCompra, string tcTarifa)
        {
            decimal num1 = new decimal(0.0);
            decimal num3 = Convert.ToDecimal(txtTotal.Text);
            try
            {
                num1 = FUNCTIONS.redondeo(num3 + num3 * tnTpcCompra / new decimal(100), _oMascaraPrecioCoste._Mascara_Net);
            }
            catch (DivideByZeroException)
            {
                num1 = new decimal(0.0);
            }
            Tarifa tarifa = new Tarifa(tcTarifa);
            if (tarifa._IVA_Inc)
            {
                TipoIVA tipoIva = new TipoIVA() { _Codigo = _oArticulo._Tipo_Iva };
                tipoIva._Load();
                num1 = num1 * (Decimal.One + tipoIva._IVA / new decimal(100));
            }
            decimal num4 = FUNCTIONS.redondeo(num1, _oMascaraPrecioCoste._Mascara_Net);
            return num4;
        }

        /// <summary>
        /// Inverse of _Calcul_Tpc2: total / ((100 − pct)/100). Example: total 10 and 50% give 20.
        /// At 100% the divisor is zero and the result is 0 before VAT is applied.
        /// </summary>
        private decimal _Calcul_Pvp2(decimal tnTpcVenta, string tcTarifa)
        {
            decimal num1 = new decimal(0.0);
            decimal num3 = Convert.ToDecimal(txtTotal.Text);
            try
            {
                num1 = FUNCTIONS.redondeo(num3 / ((new decimal(100) - tnTpcVenta) / new decimal(100)), _oMascaraPrecioCoste._Mascara_Net);
            }
            catch (DivideByZeroException)
            {
                num1 = new decimal(0.0);
            }
            Tarifa tarifa = new Tarifa(tcTarifa);
            if (tarifa._IVA_Inc)
            {
                TipoIVA tipoIva = new TipoIVA() { _Codigo = _oArticulo._Tipo_Iva };
                tipoIva._Load();
                num1 = num1 * (Decimal.One + tipoIva._IVA / new decimal(100));
            }
            decimal num4 = FUNCTIONS.redondeo(num1, _oMascaraPrecioCoste._Mascara_Net);
            return num4;
        }

        /// <summary>
        /// Value 2 of _PreciosDistintos selects the per-size-and-colour price list. Any other value
        /// uses the plain per-tariff list.
        /// </summary>
        private void _Load_Grid_Precios()
        {
            if (_oArticulo._PreciosDistintos == 2)
            {
                Articulo.PreciosTyC preciosTyC = _oArticulo._PreciosTyC;
                // The column and DataSource lines below rely on the grid already having columns
                // and a BindingList source once it is attached here.
                if (preciosTyC._Grid == null)
                    preciosTyC._Grid = ewgridPrecios;

                ewgridPrecios.Columns["_Tarifa"].DisplayIndex = 0;
                ewgridPrecios.Columns["_Nombre"].DisplayIndex = 1;
                ewgridPrecios.Columns["_Talla"].DisplayIndex = 2;
                ewgridPrecios.Columns["_Color"].DisplayIndex = 3;
                ewgridPrecios.Columns["_Pvp"].DisplayIndex = 4;
                ewgridPrecios.Columns["_Talla"].ReadOnly = true;
                ewgridPrecios.Columns["_Color"].ReadOnly = true;

                // Keeps only the rows for the size and colour passed in. Only the form's values
                // are trimmed, so a row value must match the trimmed text exactly.
                bs.DataSource = (ewgridPrecios.DataSource as BindingList<Articulo.PreciosTyC.PrecioTyC>)
                                .Where(p => p._Talla == _Talla.Trim() && p._Color == _Color.Trim());
                ewgridPrecios.DataSource = bs;
            }
            else
            {
                Articulo.Precios precios = _oArticulo._Precios;
                if (precios._Grid == null)
                    precios._Grid = ewgridPrecios;
            }
            // Tariff and name identify the row and cannot be edited in either mode. Only PVP and
            // the two added percentage columns are meant to change.
            ewgridPrecios.Columns["_Tarifa"].ReadOnly = true;
            ewgridPrecios.Columns["_Nombre"].ReadOnly = true;
            ewgridPrecios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridPrecios.Columns["_Nombre"].MinimumWidth = 200;
            // The margin column is removed when present, since the two percentage columns added
            // below replace it.
            if (ewgridPrecios.Columns.Contains("_Margen"))
                ewgridPrecios.Columns.Remove("_Margen");
            ewgridPrecios.Columns["_Pvp"].HeaderText = "PVP";

            // The percentage columns are not part of the bound data. Their values live only in the
            // grid and are filled by _Inicializar_Valores and the change handler.
            using (DataGridViewNumericUpDownColumn NumericUpDownColumn1 =
                new DataGridViewNumericUpDownColumn()
                {
                    Name = "_TpcSobreCompra",
                    HeaderText = "% Sobre Compra",
                    ValueType = typeof(decimal),
                    DefaultCellStyle = { Format = _oMascaraPorcentaje._Mascara_Net, Alignment = DataGridViewContentAlignment.MiddleRight },
                    Increment = Decimal.One,
                    DecimalPlaces = _oMascaraPorcentaje._Num_Decimales,
                    Maximum = _oMascaraPorcentaje._Rango_Max,
                    Minimum = _oMascaraPorcentaje._Rango_Min,
                    ThousandsSeparator = false
                })
            {
                ewgridPrecios.Columns.Add(NumericUpDownColumn1);
            }
            using (DataGridViewNumericUpDownColumn NumericUpDownColumn2 = 
                new DataGridViewNumericUpDownColumn()
                {
                    Name = "_TpcSobreVenta",
                    HeaderText = "% Sobre Venta",
                    ValueType = typeof(decimal),
                    DefaultCellStyle = { Format = _oMascaraPorcentaje._Mascara_Net, Alignment = DataGridViewContentAlignment.MiddleRight },
                    DecimalPlaces = _oMascaraPorcentaje._Num_Decimales,
                    Maximum = _oMascaraPorcentaje._Rango_Max,
                    Minimum = _oMascaraPorcentaje._Rango_Min,
                    ThousandsSeparator = false
                })
            {
                ewgridPrecios.Columns.Add(NumericUpDownColumn2);
            }
        }

        private void ewgridPrecios_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            lbCancelEdit = true;
        }

        private void ewgridPrecios_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            lbCancelEdit = false;
        }

        private void ewgridPrecios_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A false flag means no user edit is in progress, including the EndEdit call below, so
            // nothing is checked.
            if (lbCancelEdit == false) return;
            if ((!(ewgridPrecios.Columns[e.ColumnIndex].Name == "_Pvp") &&
                !(ewgridPrecios.Columns[e.ColumnIndex].Name == "_TpcSobreCompra")) &&
                !(ewgridPrecios.Columns[e.ColumnIndex].Name == "_TpcSobreVenta")) return;
            object objNewValue = ewgridPrecios[e.ColumnIndex, e.RowIndex].Value;
            object objNewValue2 = e.FormattedValue;//Dejar la variable, aunque se muestra como no se utiliza, para coger su valor en el depurador.
            DataGridViewRow row = ewgridPrecios.Rows[e.RowIndex];
            string str1;
            // The article decides whether this row's tariff may be edited. When it refuses, str1
            // holds the message shown to the user.
            if (_oArticulo._ValidarTarifaBaseTcp(Convert.ToString(row.Cells["_Tarifa"].Value), out str1, ""))
                return;
            FUNCTIONS._MessageBox(str1, "Validación tarifa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Puts the stored cell value back into the editor before cancelling, so the rejected
            // input is dropped.
            ewgridPrecios.EditingControl.Text = Convert.ToString(objNewValue);
            e.Cancel = true;
            // Cleared before EndEdit because EndEdit raises CellValidating again. With the flag
            // false, that second pass returns at once instead of showing the message twice.
            lbCancelEdit = false;
            ewgridPrecios.EndEdit();
        }

        /// <summary>
        /// Each editable column drives the other two. PVP recomputes both percentages, while a
        /// percentage recomputes PVP and then the other percentage from the new PVP. The handler
        /// unsubscribes around its own writes so they do not re-enter it.
        /// </summary>
        private void ewgridPrecios_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row notifications carry a negative row index and are ignored.
            if (e.RowIndex < 0) return;
            if (ewgridPrecios.Columns[e.ColumnIndex].Name == "_Pvp")
            {
                ewgridPrecios.CellValueChanged -= new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
                DataGridViewRow dataGridViewRow = ewgridPrecios.Rows[e.RowIndex];
                dataGridViewRow.Cells["_TpcSobreCompra"].Value = _Calcul_Tpc1(Convert.ToDecimal(dataGridViewRow.Cells["_Pvp"].Value), Convert.ToString(dataGridViewRow.Cells["_Tarifa"].Value));
                dataGridViewRow.Cells["_TpcSobreVenta"].Value = _Calcul_Tpc2(Convert.ToDecimal(dataGridViewRow.Cells["_Pvp"].Value), Convert.ToString(dataGridViewRow.Cells["_Tarifa"].Value));
                ewgridPrecios.CellValueChanged += new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
            }
            if (ewgridPrecios.Columns[e.ColumnIndex].Name == "_TpcSobreCompra")
            {
                ewgridPrecios.CellValueChanged -= new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
                DataGridViewRow dataGridViewRow = ewgridPrecios.Rows[e.RowIndex];
                dataGridViewRow.Cells["_Pvp"].Value = _Calcul_Pvp1(Convert.ToDecimal(dataGridViewRow.Cells["_TpcSobreCompra"].Value), Convert.ToString(dataGridViewRow.Cells["_Tarifa"].Value));
                // Uses the PVP just written, so both percentages stay consistent with the same
                // rounded price.
                dataGridViewRow.Cells["_TpcSobreVenta"].Value = _Calcul_Tpc2(Convert.ToDecimal(dataGridViewRow.Cells["_Pvp"].Value), Convert.ToString(dataGridViewRow.Cells["_Tarifa"].Value));
                ewgridPrecios.CellValueChanged += new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
            }
            if (!(ewgridPrecios.Columns[e.ColumnIndex].Name == "_TpcSobreVenta")) return;
            ewgridPrecios.CellValueChanged -= new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
            DataGridViewRow dataGridViewRow1 = ewgridPrecios.Rows[e.RowIndex];
            dataGridViewRow1.Cells["_Pvp"].Value = _Calcul_Pvp2(Convert.ToDecimal(dataGridViewRow1.Cells["_TpcSobreVenta"].Value), Convert.ToString(dataGridViewRow1.Cells["_Tarifa"].Value));
            dataGridViewRow1.Cells["_TpcSobreCompra"].Value = _Calcul_Tpc1(Convert.ToDecimal(dataGridViewRow1.Cells["_Pvp"].Value), Convert.ToString(dataGridViewRow1.Cells["_Tarifa"].Value));
            ewgridPrecios.CellValueChanged += new DataGridViewCellEventHandler(ewgridPrecios_CellValueChanged);
        }

        /// <summary>
        /// Covers the whole form with a docked, transparent panel holding a centred processing
        /// image, brought in front of every other control.
        /// </summary>
        private void _SetWorkingImage()
        {
            ewpicturebox ewPictureBox = new ewpicturebox();
            ewPictureBox.Image = (Image)brinoria.images.Properties.Resources.offline_process;
            ewPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            ewpanel ewPanel = new ewpanel();
            ewPanel.Name = "WorkPanel";
            ewPanel.Controls.Add(ewPictureBox);
            ewPictureBox.Dock = DockStyle.Fill;
            ewPanel.BackColor = Color.Transparent;
            this.Controls.Add(ewPanel);
            ewPanel.Dock = DockStyle.Fill;
            ewPanel.BringToFront();
            ewPanel.Visible = true;
            ewPanel.AutoSize = true;
            ewPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        /// <summary>
        /// Saves the article whose price collection the grid was attached to in _Load_Grid_Precios,
        /// so the edited PVPs are what gets stored.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _SetWorkingImage();
            _oArticulo._Save();
        }

        /// <summary>
        /// Colours each row from its markup over purchase: pink when it is below zero, white
        /// otherwise. An empty cell converts to 0 and stays white.
        /// </summary>
        private void ewgridPrecios_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (Convert.ToDecimal(ewgridPrecios.Rows[e.RowIndex].Cells["_TpcSobreCompra"].Value) < Decimal.Zero)
                ewgridPrecios.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(245, 188, 199);
            else
                ewgridPrecios.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
        }
    }
}
