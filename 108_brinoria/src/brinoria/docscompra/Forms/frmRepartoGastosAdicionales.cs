/*
 * Shows how a purchase document's additional costs are split across its article lines, and lets
 * the user edit or redistribute that split. The caller assigns _GastosAdicionales first, which
 * loads the article table. The Shown event then builds a grid bound to that table, fills the
 * supplier, the document number and the currency captions, and shows the totals. Editing a cost
 * cell makes the costs object recompute that row's unit cost, then the totals are reread. The
 * distribute button reallocates the costs proportionally after the user confirms. Accept saves
 * through the costs object and closes only when the save succeeds.
 */
#pragma warning disable CS1591
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.@global;
using brinoria.@global.Diccionarios;


namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Clase de tipo Forms correspondiente a la pantalla frmRepartoGastosAdicionales
    /// </summary>
    public partial class frmRepartoGastosAdicionales : FormDialog
    {
        #region Propiedades

        /// <summary>
        /// Mask for amounts in the document header's currency. It is built in ConfigureForm, so it
        /// is null until the form is shown, and it must exist before ConfigurarGrid reads it.
        /// </summary>
        private ewMascara _oMascaraPrecioDivisa;
        /// <summary>
        /// Costs object behind every figure on screen. It must be set through _GastosAdicionales
        /// before the form is shown, because ConfigureForm and the event handlers dereference it
        /// without checks.
        /// </summary>
        private GastosAdicionales _oGastosAdicionales;
        /// <summary>
        /// Mask for default-currency amounts. It formats every amount when the document has no
        /// purchase currency, and the second, default-currency columns when it has one.
        /// </summary>
        private ewMascara _oMascaraPrecio = new ewMascara(KeyDiccionarioMascara.wc_precioven);

        /// <summary>
        /// Gastos adicionales a repartir (al asignarlos se cargan sus artículos)
        /// </summary>
        public dynamic _GastosAdicionales
        {
            get
            {
                return _oGastosAdicionales;
            }
            set
            {
                _oGastosAdicionales = value;
                // Loading on assignment means _Articulos is already filled when the Shown handler
                // binds the grid to it.
                _oGastosAdicionales._LoadArticulos(false, true);
            }
        }

        #endregion

        #region Métodos

        #region Load i Chk
        /// <summary>
        /// Evento del formulario
        /// </summary> 
        private void frmRepartoGastosAdicionales_Shown(object sender, EventArgs e)
        {
            // Configuration waits for Shown rather than the constructor because it needs
            // _GastosAdicionales, which the caller can only assign after construction.
            if (!DesignMode)
            {
                ConfigureForm();
            }
        }

        /// <summary>
        /// Evento que configura el formulario
        /// </summary> 
        private void ConfigureForm()
        {
            // Built before ConfigurarGrid, because the header-currency columns take their format,
            // decimals and range from this mask.
            _oMascaraPrecioDivisa = Divisa._MascaraDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa, "preuventa");
            ConfigurarGrid();
           
            #region Simbolo de la Divisa de la cabecera y etiqueta s de la ventana

            // In purchase-currency mode the three amount captions show the header currency's
            // symbol. Otherwise they are hidden and every amount is in the default currency.
            if (_oGastosAdicionales._llDivisaCompra)
            {
                string SimboloDivisa = Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa);
                ewlblDivisa1.Text = SimboloDivisa;
                ewlblDivisa2.Text = SimboloDivisa;
                ewlblDivisa3.Text = SimboloDivisa;
            }
            else
            {
                ewlblDivisa1.Visible = false;
                ewlblDivisa2.Visible = false; 
                ewlblDivisa3.Visible = false;
            }
            #endregion

            #region Populem els camps de cerca 
            // Supplier and number are display-only here: the code box is read-only and its browser
            // is disabled.
            txtProveedor._Codigo = _oGastosAdicionales._cProveedor;
            txtProveedor._ReadOnly = true;
            txtProveedor._Mostrar_Browser = false;

            ewTxtFactura.Text = _oGastosAdicionales._cNumero.Trim();
            ewTxtFactura.ReadOnly = true;
            // Type "0" relabels the screen as a delivery note and narrows the number box to 150
            // px. Any other type keeps the invoice wording set in the designer.
            if (_oGastosAdicionales._cTipo == "0")
            {
                ewLblFactura.Text = "Albarán:";
                Text = "Reparto de gastos adicionales del albarán";
                System.Drawing.Size tamanoFactura = ewTxtFactura.Size;
                tamanoFactura.Width = 150;
                ewTxtFactura.Size = tamanoFactura;
            }
            #endregion

            // First fill of all three totals, including total costs, since tlValueChanged defaults
            // to false.
            RefreshTotales();
        }

        /// <summary>
        /// Recaluca els totals del Gasto adicional i el repart que s'ha fet
        /// </summary>
        /// <param name="tlValueChanged">determina si s'ha modificat i el que s'ha de recalcular es el TotalGastos</param>
        private void RefreshTotales(bool tlValueChanged = false)
        {
            // The costs object recalculates first, so the distributed total and the difference
            // read below match the current rows.
            _oGastosAdicionales._RefreshTotalReparto();
            if (_oGastosAdicionales._llDivisaCompra)
            {
                // After a cell edit, the total-costs box keeps its text. For example, if total
                // costs are 100 and an edit brings the rows to 90, the box still shows 100,
                // distributed total shows 90, and the difference comes from _Diferencia.
                if (!tlValueChanged) ewtxtTotalGastos.Text = _oGastosAdicionales._TotalGastos.ToString(_oMascaraPrecioDivisa._Mascara_Net);// Total de gastos del albarán si s'ha editat algun Total de reparto e preserva per no perdre dades que no s'han modificat 
                ewtxtTotalReparto.Text = _oGastosAdicionales._TotalReparto.ToString(_oMascaraPrecioDivisa._Mascara_Net);
                ewtxtReferencia.Text = _oGastosAdicionales._Diferencia.ToString(_oMascaraPrecioDivisa._Mascara_Net);
            }
            else
            {
                // The same three totals, formatted with the default-currency mask.
                if (!tlValueChanged) ewtxtTotalGastos.Text = _oGastosAdicionales._TotalGastos.ToString(_oMascaraPrecio._Mascara_Net);// Total de gastos del albarán si s'ha editat algun Total de reparto e preserva per no perdre dades que no s'han modificat 
                ewtxtTotalReparto.Text = _oGastosAdicionales._TotalReparto.ToString(_oMascaraPrecio._Mascara_Net);
                ewtxtReferencia.Text = _oGastosAdicionales._Diferencia.ToString(_oMascaraPrecio._Mascara_Net);
            }
        }
        #endregion

        #region Configurar grid
        /// <summary>
        /// Configurar los atributos y comportamiento del Grid
        /// </summary>
        private void ConfigurarGrid()
        {
            // wix_talla holds a pixel width and is reused for the size column and then the colour
            // column. colOrder tracks the next display position.
            int wix_talla = 0;
            int colOrder = 1;
            // Only the columns defined below appear. Each column's Name later becomes its
            // DataPropertyName, so every name must match a column of _Articulos.
            ewGridReparto.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn colArticulo = new ewDataGridViewTextBoxColumn())
            {
                colArticulo.Name = "Articulo";
                colArticulo.HeaderText = "Artículo";
                colArticulo.ValueType = typeof(string);
                colArticulo.Width = 100;
                colArticulo.DisplayIndex = colOrder;
                colArticulo._NoParar = true;
                colArticulo.ReadOnly = true;
                colArticulo.ToolTipText = "Artículo del documento";
                colArticulo.SortMode = DataGridViewColumnSortMode.NotSortable;
                ewGridReparto.Columns.Add(colArticulo);
                colOrder++;
            }
            // Size and colour columns are added only when the global wl_color setting converts to
            // true.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                using (ewDataGridViewTextBoxColumn colTalla = new ewDataGridViewTextBoxColumn())
                {
                    wix_talla = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
                    // Width comes from the field length: under 5 gives 50 px, otherwise 10 px per
                    // character, so a length of 8 gives 80 px.
                    if (wix_talla < 5) wix_talla = 50;
                    else wix_talla = wix_talla * 10;
                    colTalla.Name = "Talla";
                    colTalla.HeaderText = "Talla";
                    colTalla.ValueType = typeof(string);
                    colTalla.Width = wix_talla;
                    colTalla.DisplayIndex = colOrder;
                    colTalla._NoParar = true;
                    colTalla.ReadOnly = true;
                    colTalla.ToolTipText = "Talla del documento";
                    colTalla.SortMode = DataGridViewColumnSortMode.NotSortable;
                    ewGridReparto.Columns.Add(colTalla);
                    colOrder++;
                }
                using (ewDataGridViewTextBoxColumn colColor = new ewDataGridViewTextBoxColumn())
                {
                    // Same width rule, applied to the colour field length.
                    wix_talla = Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color));
                    if (wix_talla < 5) wix_talla = 50;
                    else wix_talla = wix_talla * 10;
                    colColor.Name = "Color";
                    colColor.HeaderText = "Color";
                    colColor.ValueType = typeof(string);
                    colColor.Width = wix_talla;
                    colColor.DisplayIndex = colOrder;
                    colColor._NoParar = true;
                    colColor.ReadOnly = true;
                    colColor.ToolTipText = "Color del documento";
                    colColor.SortMode = DataGridViewColumnSortMode.NotSortable;
                    ewGridReparto.Columns.Add(colColor);
                    colOrder++;
                }
            }
            using (ewDataGridViewTextBoxColumn colNombre = new ewDataGridViewTextBoxColumn())
            {
                colNombre.Name = "Nombre";
                colNombre.HeaderText = "Definición";
                colNombre.ValueType = typeof(string);
                colNombre.Width = 300;
                colNombre.DisplayIndex = colOrder;
                colNombre._NoParar = true;
                colNombre.ReadOnly = true;
                // Fill lets the description take up spare width when the form is resized.
                colNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colNombre.ToolTipText = "Definición del documento";
                colNombre.SortMode = DataGridViewColumnSortMode.NotSortable;
                ewGridReparto.Columns.Add(colNombre);
                colOrder++;
            }
            // The only editable column. In purchase-currency mode it binds to Gastodiv, otherwise
            // to Gasto, and its format, decimals and min/max come from the matching mask.
            using (DataGridViewNumericUpDownColumn colGasto = new DataGridViewNumericUpDownColumn())
            {
                colGasto.Name = _oGastosAdicionales._llDivisaCompra ? "Gastodiv" : "Gasto";
                colGasto.HeaderText = "Gasto" + (_oGastosAdicionales._llDivisaCompra ? " (" + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa) + ")" : "");
                colGasto.Width = 150;
                colGasto.DisplayIndex = colOrder;
                colGasto.Visible = true;
                colGasto._NoParar = false;
                colGasto.ReadOnly = false;
                colGasto.ToolTipText = "Gasto adicional";
                colGasto.ValueType = typeof(decimal);
                colGasto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colGasto.DefaultCellStyle.Format = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Mascara_Net : _oMascaraPrecio._Mascara_Net;
                colGasto.DecimalPlaces = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Num_Decimales : _oMascaraPrecio._Num_Decimales;
                colGasto.Increment = Decimal.One;
                colGasto.Maximum = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Rango_Max : _oMascaraPrecio._Rango_Max;
                colGasto.Minimum = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Rango_Min : _oMascaraPrecio._Rango_Min;
                colGasto.ThousandsSeparator = false;
                ewGridReparto.Columns.Add(colGasto);
                colOrder++;
            }
            // In purchase-currency mode, a read-only Gasto column also shows each cost in the
            // default currency.
            if (_oGastosAdicionales._llDivisaCompra)
            {
                using (DataGridViewNumericUpDownColumn colGasto = new DataGridViewNumericUpDownColumn())
                {
                    colGasto.Name = "Gasto";
                    colGasto.HeaderText = "Gasto (" + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._lcMonedaDefecto) + ")";
                    colGasto.Width = 150;
                    colGasto.DisplayIndex = colOrder;
                    colGasto.Visible = true;
                    colGasto._NoParar = false;
                    colGasto.ReadOnly = false;
                    colGasto.ToolTipText = "Gasto adicional " + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._lcMonedaDefecto);
                    colGasto.ValueType = typeof(decimal);
                    colGasto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colGasto.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
                    colGasto.DecimalPlaces = _oMascaraPrecio._Num_Decimales;
                    colGasto.Increment = Decimal.One;
                    colGasto.Maximum = _oMascaraPrecio._Rango_Max;
                    colGasto.Minimum = _oMascaraPrecio._Rango_Min;
                    colGasto.ThousandsSeparator = false;
                    colGasto.ReadOnly = true;
                    ewGridReparto.Columns.Add(colGasto);
                    colOrder++;
                }
            }
            // Read-only unit cost, bound to Gasto_unit_div or Gasto_unit. Its value is
            // recalculated by the costs object when a cost cell changes.
            using (ewDataGridViewTextBoxColumn colGastoUnit = new ewDataGridViewTextBoxColumn())
            {
                colGastoUnit.Name = _oGastosAdicionales._llDivisaCompra ? "Gasto_unit_div" : "Gasto_unit";
                colGastoUnit.HeaderText = "Gasto unitario" + (_oGastosAdicionales._llDivisaCompra ? " (" + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa) + ")" : "");
                colGastoUnit.Width = 150;
                colGastoUnit.DisplayIndex = colOrder;
                colGastoUnit.Visible = true;
                colGastoUnit._NoParar = false;
                colGastoUnit.ReadOnly = true;
                colGastoUnit.ToolTipText = "Gasto unitario";
                colGastoUnit.ValueType = typeof(decimal);
                colGastoUnit.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colGastoUnit.DefaultCellStyle.Format = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Mascara_Net : _oMascaraPrecio._Mascara_Net;

                ewGridReparto.Columns.Add(colGastoUnit);
                colOrder++;
            }
            // Default-currency unit cost, added only in purchase-currency mode.
            if (_oGastosAdicionales._llDivisaCompra)
            {
                using (ewDataGridViewTextBoxColumn colGastoUnit = new ewDataGridViewTextBoxColumn())
                {
                    colGastoUnit.Name = "Gasto_unit";
                    colGastoUnit.HeaderText = "Gasto unitario (" + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._lcMonedaDefecto) + ")";
                    colGastoUnit.Width = 150;
                    colGastoUnit.DisplayIndex = colOrder;
                    colGastoUnit.Visible = true;
                    colGastoUnit._NoParar = false;
                    colGastoUnit.ReadOnly = true;
                    colGastoUnit.ToolTipText = "Gasto unitario " + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._lcMonedaDefecto);
                    colGastoUnit.ValueType = typeof(decimal);
                    colGastoUnit.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colGastoUnit.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
                    colGastoUnit.ReadOnly = true;
                    ewGridReparto.Columns.Add(colGastoUnit);
                    colOrder++;
                }
            }
            // Cell formatting is handed to the shared ExtensionesGrids handler.
            ewGridReparto.CellFormatting += ExtensionesGrids.__Grid_CellFormatting;

            // Bound only after every column exists, so the loop below can map each one.
            ewGridReparto.DataSource = _oGastosAdicionales._Articulos;

            // With AutoGenerateColumns off, this name-to-property mapping is what fills the cells;
            // a column whose name has no matching table column stays empty.
            foreach (DataGridViewColumn c in ewGridReparto.Columns)
                c.DataPropertyName = c.Name;
        }
        #endregion

        #region cancel·lar
        /// <summary>
        /// Boton de cancelar
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Closes without calling _SaveArticulos, so nothing is saved.
            Close();
        }
        #endregion

        #region Aceptar

        /// <summary>
        /// Boton de aceptar el formulario (guarda los gastos adicionales y sus repartos)
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // When the save fails the form stays open, so the user can correct the distribution.
            if (!_oGastosAdicionales._SaveArticulos(true)) return;
            Close();
        }
        #endregion

        #region Reparir gastos en el desglose

        /// <summary>
        /// Esdeveniment per generar el reparto del gastos a nivell de desglos proporcionalment als articles
        /// </summary>
        private void ewBtRepartirGastos_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter does not overwrite the current
            // distribution.
            if (_MessageBox("¿Desea repartir los gastos en los artículos?" + System.Environment.NewLine +
                            "Recuerde que los gastos se repartirán proporcionalmente.",
                            Text,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The costs object does the proportional split. RefreshTotales is called with
                // false, so total costs are redrawn too.
                _oGastosAdicionales._RepartiGastosDesglose();
                RefreshTotales();
            }
        }

        #endregion
        #endregion

        #region Events

        #region Privats

        /// <summary>
        /// Subscripció de esdeveniments
        /// </summary>
        private void FormSuscripcionEventos()
        {
            // This is the grid's only edit handler: each changed cell sends its row back to the
            // costs object for recalculation.
            ewGridReparto.CellValueChanged += GridRepartoCellValueChanged;
        }

        /// <summary>
        /// Canvi del valor d'una cel·la del Grid de reparto es modificara el gasto unitari i es recalculara el total del repart del gasto
        /// </summary>
        private void GridRepartoCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Maps the grid row to the table row by position, so it relies on the grid showing the
            // rows in table order.
            DataRow dr = _oGastosAdicionales._Articulos.Rows[e.RowIndex];
            // Recalculates that row's unit cost from its edited cost.
            _oGastosAdicionales._GastoUnitario(dr, false);           
            // Repaints so the recalculated read-only unit-cost cells show at once.
            ewGridReparto.Refresh();
            // Passing true keeps the total-costs box unchanged and refreshes only the distributed
            // total and the difference.
            RefreshTotales(true);  
        }
        #endregion
        #endregion

        #region Construct
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public frmRepartoGastosAdicionales()
        {
            // The controls must exist before FormSuscripcionEventos attaches to ewGridReparto
            // below.
            InitializeComponent();
            if (!DesignMode)
            {
                _Pantalla = "REP_GAS";
                MinimizeBox = true;
                MaximizeBox = true;
                FormSuscripcionEventos();
            }
        }
        #endregion
    }
}
#pragma warning restore CS1591
