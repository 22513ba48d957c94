/*
 * Shows, for one article, a grid of average cost per warehouse (stock-based or purchase-based)
 * with a final "GENERAL" summary row. The constructor fixes the calculation type, window title and
 * screen key. On Load, _Preparar_Formulario builds the columns, fills the combo and selects the
 * stored type. Moving the combo from -1 to that index raises SelectedIndexChanged, which runs
 * _Calcular_Valores_Grid for the first time. Each later change of the combo or of the article code
 * rebuilds the columns, queries the Articulo object again and rebinds the grid. _TipoCalculo and
 * _Articulo are the shared state that the handlers write and the calculation reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.ewbase;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo.Forms
{
    public partial class frmCostesAlmacenes : FormSalir
    {
        #region Campos, Propiedades, Objetos e Inicializaciones

        #region Campos

        /// <summary>
        /// Global flag read once when the form is created; when true, _Preparar_Formulario hides
        /// the calculation-type combo even if the caller asked for it.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
        /// <summary>
        /// When true and the article has a nonzero _Peso, both the grid and the summary row get an
        /// EXIST_PESO column, and valuation uses weight instead of units.
        /// </summary>
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        /// <summary>
        /// When true, size and color columns appear for articles with sizes and colors, and
        /// purchase-type totals follow the PMC branch of the calculation.
        /// </summary>
        private bool _lNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
        private int _nTipoCalculo;
        /// <summary>
        /// Shared article object; _Calcular_Valores_Grid assigns its _Codigo before querying costs,
        /// and _Preparar_Grid reads its _Con_TallasyColores and _Peso to decide which columns
        /// exist.
        /// </summary>
        private Articulo _oArticulo = new Articulo();
        private string _cArticulo = string.Empty;
        private bool _lMostrarCombo = true;


        #endregion

        #region Propiedades


        /// <summary>
        /// Código del artículo a consultar.
        /// </summary>
        [Description("Código de artículo")]
        [DefaultValue("")]
        public string _Articulo
        {
            get
            {
                return _cArticulo;
            }
            set
            {
                _cArticulo = value;
            }
        }
        /// <summary>
        /// Tipo de cálculo a usar para el precio medio (0 = P.M. Stock, 1 = P.M. Compra).
        /// </summary>
        [Description("Tipo de cálculo (PMS/PMC)")]
        [DefaultValue(0)]
        public int _TipoCalculo
        {
            get
            {
                return _nTipoCalculo;
            }
            set
            {
                _nTipoCalculo = value;
            }
        }

        /// <summary>
        /// Indica si se muestra el combo de tipo de cálculo.
        /// </summary>
        [Description("Mostrar el combo para seleccionar el tipo de cálculo")]
        [DefaultValue(true)]
        public bool _MostrarCombo
        {
            get
            {
                return _lMostrarCombo;
            }
            set
            {
                _lMostrarCombo = value;
            }
        }

        #endregion

        #region Inicializaciones

        /// <summary>
        /// Constructor del formulario de precio medio por almacén
        /// </summary>
        public frmCostesAlmacenes()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _Pantalla = "COSTEALM";
            }
        }

        /// <summary>
        /// Constructor parametrizado con el tipo de cálculo (0 = P.M. Stock, otro = P.M. Compra).
        /// </summary>
        public frmCostesAlmacenes(int tnTipo = 0)
        {
            // A call with no arguments binds to the parameterless constructor instead, which
            // leaves _TipoCalculo at 0 and keeps the designer title.
            InitializeComponent();
            // Any nonzero value becomes 1, so _TipoCalculo is always a valid combo index (0 or 1)
            // when _Preparar_Formulario later assigns it to SelectedIndex.
            _TipoCalculo = tnTipo == 0 ? 0 : 1;
            if (!DesignMode)
            {
                if (tnTipo == 0)
                {
                    Text = "P.M. Stock por almacén";
                    _Pantalla = "COSTEALM";
                }
                else
                {
                    Text = "P.M. Compra por almacén";
                    _Pantalla = "COSTEALMC";
                }
            }
        }

        #endregion

        #endregion

        #region Eventos

        private void frmCostesAlmacenes_Load(object sender, EventArgs e)
        {
            _Preparar_Formulario();
        }

        #endregion

        #region Funciones

        private void _Preparar_Formulario()
        {
            btInfo1._UrlWeb = "https://docs.example/ayuda/Guia_Calculo_precios_medios.pdf";
            btInfo1._NavegadorExterno = true;
            // Builds an initial set of columns so the grid has a layout before any data is bound;
            // _Calcular_Valores_Grid rebuilds them once the article code has been assigned.
            _Preparar_Grid();

            // This runs after the caller may have set _MostrarCombo, so the global flag always
            // wins.
            if (_lTorbetro)
            {
                _MostrarCombo = false;
            }

            ewcomboTipoCalculo.Items.Add("P.M. Stock");
            ewcomboTipoCalculo.Items.Add("P.M. Compra");
                       
            // Assigning the code can raise _Codigo_Cambiado, but the combo has no selection yet
            // (-1), so that handler does not recalculate at this point.
            txtArticulo._Codigo = _Articulo;
            // The combo starts at -1, so this assignment raises SelectedIndexChanged and produces
            // the first calculation with the article code already stored.
            ewcomboTipoCalculo.SelectedIndex = _TipoCalculo;

            if (!_MostrarCombo)
            {
                // Gives the hidden panel's height to the grid so the layout leaves no empty gap
                // where the combo row was.
                ewgridDatos.Height += ewpanelTipoCalculo.Height;
            }

            ewpanelTipoCalculo.Visible = _MostrarCombo;
            txtStockTotal.ReadOnly = true;
            txtPrecioMedio.ReadOnly = true;
            txtValoracion.ReadOnly = true;
        }

        /// <summary>
        /// Rebuilds all columns from scratch. Column presence depends on _lNuevoCalculo, _lPeso and
        /// the current article, and headers depend on _TipoCalculo, so the method must run after
        /// those values are set.
        /// </summary>
        private void _Preparar_Grid()
        {
            //Limpiamos las columnas del Grid.
            ewgridDatos.Columns.Clear();

            //Creamos las columnas del grid
            ewgridDatos.AutoGenerateColumns = false;
            var codigo = new ewDataGridViewTextBoxColumn
            {
                Name = "ALMACEN",
                HeaderText = "Código",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 60,
                ToolTipText = "Código"
            };
            ewgridDatos.Columns.Add(codigo);

            var nombre = new ewDataGridViewTextBoxColumn
            {
                Name = "NOMBRE",
                HeaderText = "Almacén",
                ValueType = typeof(string),
                Visible = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 200,
                ToolTipText = "Nombre almacén"
            };
            ewgridDatos.Columns.Add(nombre);

            if (_lNuevoCalculo && _oArticulo._Con_TallasyColores)
            {
                var talla = new ewDataGridViewTextBoxColumn
                {
                    Name = "TALLA",
                    HeaderText = "Talla",
                    ValueType = typeof(string),
                    Visible = true,
                    ReadOnly = true,
                    Width = 100,
                    ToolTipText = "Talla"
                };
                ewgridDatos.Columns.Add(talla);

                var color = new ewDataGridViewTextBoxColumn
                {
                    Name = "COLOR",
                    HeaderText = "Color",
                    ValueType = typeof(string),
                    Visible = true,
                    ReadOnly = true,
                    Width = 100,
                    ToolTipText = "Color"
                };
                ewgridDatos.Columns.Add(color);
            }

            // The header switches between stock and purchases; the column name stays EXISTENCIAS
            // either way, so the binding and the summing code do not change.
            var Existencias = new DataGridViewNumericUpDownColumn
            {
                Name = "EXISTENCIAS",
                HeaderText = _TipoCalculo == 0 ? "Stock" : "Compras",
                ValueType = typeof(decimal),
                Visible = true,
                ReadOnly = true,
                Width = 85,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = _oMascaraUnidades._Mascara_Net
                },
                ThousandsSeparator = false,
                ToolTipText = _TipoCalculo == 0 ? "Stock" : "Compras"
            };
            ewgridDatos.Columns.Add(Existencias);

            if (_lPeso && _oArticulo._Peso != 0)
            {
                var Existencia_Peso = new DataGridViewNumericUpDownColumn
                {
                    Name = "EXIST_PESO",
                    HeaderText = _TipoCalculo == 0 ? "Stock Peso" : "Compras Peso",
                    ValueType = typeof(decimal),
                    Visible = true,
                    ReadOnly = true,
                    Width = 85,
                    DefaultCellStyle =
                    {
                        Alignment = DataGridViewContentAlignment.MiddleRight,
                        Format = _oMascaraUnidades._Mascara_Net
                    },
                    ThousandsSeparator = false,
                    ToolTipText = _TipoCalculo == 0 ? "Stock Peso" : "Compras Peso"
                };
                ewgridDatos.Columns.Add(Existencia_Peso);
            }

            var Color = new DataGridViewNumericUpDownColumn
            {
                Name = "COSTE",
                HeaderText = _TipoCalculo == 0 ? "P.M. Stock" : "P.M. Compra",
                ValueType = typeof(decimal),
                Visible = true,
                ReadOnly = true,
                Width = 85,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = _oMascaraPrecio._Mascara_Net
                },
                ThousandsSeparator = false,
                ToolTipText = _TipoCalculo == 0 ? "P.M. Stock" : "P.M. Compra"
            };
            ewgridDatos.Columns.Add(Color);

            var Valoracion = new DataGridViewNumericUpDownColumn
            {
                Name = "VALORACION",
                HeaderText = "Valoración",
                ValueType = typeof(decimal),
                Visible = true,
                ReadOnly = true,
                Width = 85,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = _oMascaraPrecio._Mascara_Net
                },
                ThousandsSeparator = false,
                ToolTipText = "Valoración"
            };
            ewgridDatos.Columns.Add(Valoracion);

            // Each column binds to the DataTable column with the same name, so the table returned
            // by _Coste_Medio_Almacen must use these names (ALMACEN, NOMBRE, EXISTENCIAS, COSTE,
            // etc.).
            foreach (DataGridViewColumn oColumna in ewgridDatos.Columns)
            {
                oColumna.DataPropertyName = oColumna.Name;
            }
        }

        /// <summary>
        /// Computes totals from the per-warehouse rows, appends a GENERAL row and binds the table.
        /// It reads _TipoCalculo and the combo index, so callers must update _TipoCalculo first.
        /// </summary>
        private void _Calcular_Valores_Grid()
        {
            DataTable dtDatosFormularios = new DataTable();
            decimal nStockTotal = 0;
            decimal nStockPesoTotal = 0;
            decimal nPreciomedio = 0;
            decimal nPonderado = 0;
            _oArticulo._Codigo = _Articulo;

            // With a blank or whitespace code, no query runs and the table stays empty; the steps
            // below still add a GENERAL row with zero totals.
            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                dtDatosFormularios = _oArticulo._Coste_Medio_Almacen(ewcomboTipoCalculo.SelectedIndex);
            }

            // Rebuilt after _oArticulo._Codigo is assigned, so the optional size/color and weight
            // columns follow the current article.
            _Preparar_Grid();

            // An empty table (no article) gets its schema from the grid columns. This is why the
            // conditions for TALLA, COLOR and EXIST_PESO below must match the ones in
            // _Preparar_Grid; otherwise assigning those fields on the new row would fail.
            if (dtDatosFormularios.Columns.Count == 0)
            {
                foreach (DataGridViewColumn oColumna in ewgridDatos.Columns)
                {
                    dtDatosFormularios.Columns.Add(oColumna.DataPropertyName, oColumna.ValueType);
                }
            }

            foreach (DataRow drRow in dtDatosFormularios.Rows)
            {
                // Every row counts toward the unit total, including negative ones. For example,
                // rows of 10 and -2 give a GENERAL stock of 8.
                nStockTotal = nStockTotal + Convert.ToDecimal(drRow["EXISTENCIAS"]);
                if (_lPeso && _oArticulo._Peso != 0)
                {
                    nStockPesoTotal = nStockPesoTotal + Convert.ToDecimal(drRow["EXIST_PESO"]);
                }

                if (_lNuevoCalculo && _TipoCalculo == 1) //(1) Si es PMC, calculamos la "media" del stock global desde el PMCS por almacén
                {
                    nPonderado = nPonderado + Convert.ToDecimal(drRow["EXISTENCIAS"]);
                    nPreciomedio = nPreciomedio + (Convert.ToDecimal(drRow["COSTE"]) * Convert.ToDecimal(drRow["EXISTENCIAS"]));
                    continue;
                }

                if (Convert.ToDecimal(drRow["EXISTENCIAS"]) > 0)
                {
                    nPonderado = nPonderado + Convert.ToDecimal(drRow["EXISTENCIAS"]);
                    nPreciomedio = nPreciomedio + (Convert.ToDecimal(drRow["COSTE"]) * Convert.ToDecimal(drRow["EXISTENCIAS"]));
                }
            }

            // Prepares the article's stock settings (today's date, this article, and the Stocks
            // type unless Peso is already set) before the general cost is requested.
            _oArticulo._Stock._Fecha = DateTime.Today;
            _oArticulo._Stock._Articulo = _oArticulo._Codigo;

            if (_oArticulo._Stock._TipoCalculo != velnetor.Stock.TipoCalculo.Peso)
                _oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;

            //(2) Si es PMC calculamos el Pm general mediante _Coste_Medio_Compra ya que el PMC del Artículo es distinto del PMCS por almacén en la mayoría de los casos, por ej: créditos
            if (_lNuevoCalculo && _TipoCalculo == 1)
                nPreciomedio = Math.Round(_oArticulo._Coste_Medio_Compra(), Divisa._Decimals_Mascara(_oMascaraPrecio._Mascara_Net));
            else
                nPreciomedio = Math.Round(_oArticulo._Coste_Medio_stock(), Divisa._Decimals_Mascara(_oMascaraPrecio._Mascara_Net));

            // The summary row has an empty warehouse code and the name GENERAL; it is added last,
            // so it appears after the per-warehouse rows.
            DataRow nuevaFila = dtDatosFormularios.NewRow();
            nuevaFila["ALMACEN"] = "";
            nuevaFila["NOMBRE"] = "GENERAL";

            if (_lNuevoCalculo && _oArticulo._Con_TallasyColores)
            {
                nuevaFila["TALLA"] = "";
                nuevaFila["COLOR"] = "";
            }

            nuevaFila["EXISTENCIAS"] = nStockTotal;

            if (_lPeso && _oArticulo._Peso != 0)
            {
                nuevaFila["EXIST_PESO"] = nStockPesoTotal;
            }

            nuevaFila["COSTE"] = nPreciomedio;

            // Valuation multiplies the general price by the weight total when the weight column
            // exists, otherwise by units. For example, 8 units at 12.35 give 98.80.
            if (_lPeso && _oArticulo._Peso != 0)
            {
                nuevaFila["VALORACION"] = nStockPesoTotal * nPreciomedio;
            }
            else
            {
                nuevaFila["VALORACION"] = nStockTotal * nPreciomedio;
            }

            dtDatosFormularios.Rows.Add(nuevaFila);

            ewgridDatos.DataSource = dtDatosFormularios;

            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // The title follows the combo index; any other index leaves the current title
            // unchanged.
            switch (ewcomboTipoCalculo.SelectedIndex)
            {
                case 0:
                    Text = "P.M. Stock por almacén";
                    break;
                case 1:
                    Text = "P.M. Compra por almacén";
                    break;
            }

        }

        #endregion

        #region Eventsos

        private void ewcomboTipoCalculo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index must be stored before recalculating, because the column headers and the
            // PMC branch of the totals read _TipoCalculo, not the combo.
            _TipoCalculo = ewcomboTipoCalculo.SelectedIndex;
            _Calcular_Valores_Grid();
        }        

        private void txtArticulo__Codigo_Cambiado()
        {
            // Stores the new code, then recalculates only once the combo has a selection. This
            // keeps the code assignment in _Preparar_Formulario from triggering a calculation
            // before the type is chosen.
            _Articulo = txtArticulo._Codigo;

            if (ewcomboTipoCalculo.SelectedIndex != -1)
            {
                _Calcular_Valores_Grid();
            }
        }

        #endregion
    }
}
