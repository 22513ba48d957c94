/*
 * Shows the stock of one article in each warehouse, with its maximum, minimum and total stock.
 * _Cargar_Datos asks an Articulo for the stock rows and the max/min values, filtered by the
 * warehouse, size and colour properties, then sums the STOCK column into the total. It also fills
 * the grid and loads the print control with the same table and its header filters. The Shown
 * handler lays out the grid, moves the size/colour panel into the filter bar and binds txtTalla
 * and txtColor to _Talla and _Color. Each code change in either control stores the new code and
 * reloads the data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.articulo;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Listado de Estados En Almacenes
    /// </summary>
    public partial class frmEstadoAlmacenes : FormSalirClienteArticulo
    {
        #region "Declaraciones"

        /// <summary>
        /// Variable de configuración wl_stalm
        /// </summary>
        private bool _lStalm = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"));

        /// <summary>
        /// Código De Almacen
        /// </summary>
        [Description("Código de almacen")]
        [DefaultValue("")]

        public string _Almacen { get; set; } = string.Empty;

        /// <summary>
        /// Código De Talla
        /// </summary>
        public string _Talla { get; set; } = string.Empty;

        /// <summary>
        /// Código De Color
        /// </summary>
        public string _Color { get; set; } = string.Empty;
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor vacío
        /// </summary>
        public frmEstadoAlmacenes()
        {
            // InitializeComponent must run first because it creates the size/colour controls that
            // the next call hides.
            InitializeComponent();
            _Pantalla = "TRASALM";

            // Size/colour controls start hidden, and only _Cargar_Datos shows them once the
            // article is known.
            Form_Visibilidad_Controles_TyC(false);
        }

        /// <summary>
        /// Constructor principal
        /// </summary>
        /// <remarks>A partir de un articulo</remarks>
        public frmEstadoAlmacenes(Articulo toArticulo) : base(toArticulo)
        {
            InitializeComponent();
            _Pantalla = "TRASALM";

            Form_Visibilidad_Controles_TyC(false);
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Permite rellenar los datos del formulario en datos.
        /// Consulta el estado de los almacenes del artículo y configura el grid y la impresión.
        /// </summary>
        protected override void _Cargar_Datos()
        {
            decimal ldStockMinimo = 0.0M;
            decimal ldStockMaximo = 0.0M;
            bool llTyC = false;
            // Built from the current article code and read for its LCOLOR flag before the stock
            // query runs.
            Articulo loArticulo = new Articulo(_Articulo, "", "");
            DataTable tEstadoAlmacenes = new DataTable();

            // Both flags must be true: if the global wl_color setting is false, the article's own
            // LCOLOR value makes no difference and the controls stay hidden.
            llTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToBoolean(loArticulo._Campo("LCOLOR"));
            Form_Visibilidad_Controles_TyC(llTyC);

            // Passes the current warehouse, size and colour filters, and receives the maximum, the
            // minimum and the row table through the ref arguments.
            loArticulo._EstadoAlmacenes(_Almacen, _Talla, _Color, ref ldStockMaximo, ref ldStockMinimo, ref tEstadoAlmacenes);



            // Each row's STOCK is summed as a decimal, keeping fractional quantities, so rows of
            // 2.5 and 3.5 total 6.0. An empty table gives a total of 0.
            decimal stockTotal = tEstadoAlmacenes.AsEnumerable().Select(r => r.Field<decimal>("STOCK")).Sum();

            // ToString uses the current culture, so the decimal separator shown follows the user's
            // regional settings.
            txtTotal.Text = stockTotal.ToString();
            txtStockMaximo.Text = ldStockMaximo.ToString();
            txtStockMinimo.Text = ldStockMinimo.ToString();
            ewgridDatos.DataSource = tEstadoAlmacenes;
            // Moves the stock column to the last display position, whatever its place in the
            // returned table.
            ewgridDatos.Columns["stock"].DisplayIndex = ewgridDatos.Columns.Count - 1;

            // Must come after DataSource is set, because the grid generates its columns from the
            // bound table.
            _Configurar_Grid();

            // The units mask formats the maximum, the minimum and the printed stock column, while
            // the total mask below formats only the printed stock total.
            ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));

            // --------------------------------------------------------------------------------
            // CONFIGURAR EL USER-CONTROL DE IMPRESIÓN
            // --------------------------------------------------------------------------------

            ewMascara lomascaraimporte = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

            // A second Articulo is loaded fully so that its _Nombre can label the printed report
            // header.
            Articulo lArticulo = new Articulo(_Articulo, "", "");
            lArticulo._Load();

            // <-- Asignación de filtros en el control imprimir -->
            btImprimir1._Filtros.Clear();
            // The filters are cleared first, so every reload after a size or colour change starts
            // from an empty set and does not keep the previous load's entries.
            btImprimir1._Filtros.Add("Titulo", this.Text.ToUpper());
            btImprimir1._Filtros.Add("Ejercicio", DB.Ejercicio_EW);
            btImprimir1._Filtros.Add("Articulo", string.Format("{0} - {1}", _Articulo, lArticulo._Nombre   ));
            // With no current company, the null-conditional operators leave both parts blank,
            // giving " - ".
            btImprimir1._Filtros.Add("Empresa", string.Format("{0} - {1}", EW_GLOBAL._Empresa?._Codigo, EW_GLOBAL._Empresa?._Nombre));
            // The mask is inserted into a composite format string, so a mask of #,##0.00 turns
            // 1234.5 into 1,234.50 under an English culture.
            btImprimir1._Filtros.Add("StockMaximo", string.Format("{0:" + loMascara._Mascara_Net + "}", ldStockMaximo));
            btImprimir1._Filtros.Add("StockMinimo", string.Format("{0:" + loMascara._Mascara_Net + "}", ldStockMinimo));
            btImprimir1._Filtros.Add("StockTotal", string.Format("{0:" + lomascaraimporte._Mascara_Net + "}", stockTotal));

            // The table is created anew on each load, so this property key is added once per
            // table.
            if (tEstadoAlmacenes.Columns.Contains("stock"))
            {
                tEstadoAlmacenes.Columns["stock"].ExtendedProperties.Add("Mascara", loMascara._Mascara_Net);
            }

            btImprimir1._DataTable = tEstadoAlmacenes;
            // The chained assignment gives the preview title, report name and title the same text.
            btImprimir1._TitlePreview = btImprimir1._ReportName = btImprimir1._Title = _ObtenerText(false);
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Asignar datos a campos
        /// </summary>
        private void frmEstadoAlmacenes_Shown(object sender, EventArgs e)
        {
            // Shown runs after the form first appears, so the layout sizes calculated here use the
            // final dimensions of the base form's panels.
            _FiltrarArticulo = true;
            txtArticulo._Codigo = _Articulo;
            _Cliente = "";
            _FiltrarCliente = false;
            _FiltrarDivisa = false;
            btRefrescar.Visible = false;

            // Moving the panel into the horizontal filter bar places the size and colour pickers
            // next to the base form's filters.
            _oFiltroHorizontal.Controls.Add(ewpanelTyc);

            _oTablePpal.Width = _CalcularAnchoControlCabecera() + 14;

            ewgridDatos.Location = _CalcularLocationDatos();
            // The 31 and 35 pixel reductions leave room for the stock labels, the total and the
            // buttons anchored at the bottom.
            ewgridDatos.Size = new System.Drawing.Size(Width - 31, _CalcularAlturaDisponible() - 35);
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.AllowUserToAddRows = false;
            txtStockMaximo.ReadOnly = true;
            txtStockMinimo.ReadOnly = true;
            txtTotal.ReadOnly = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            // Subscribed here instead of in the constructor, so these handlers react only to code
            // changes made after the form is shown.
            txtColor._Codigo_Cambiado += Evento_txtColor__Codigo_Cambiado;
            txtTalla._Codigo_Cambiado += Evento_txtTalla__Codigo_Cambiado;

            // Runs last so the current _Talla and _Color values are pushed into the controls that
            // are now subscribed.
            Form_binding();
        }

        /// <summary>
        /// Realiza los bindings pertinentes
        /// </summary>
        private void Form_binding()
        {
            // The indexer returns null when no binding exists for _Codigo, so a binding is added
            // only once and later calls just re-read the property.
            if (txtTalla.DataBindings["_Codigo"] is null)
            {
                txtTalla.DataBindings.Add("_Codigo", this, nameof(_Talla), true);
            }
            else
            {
                // ReadValue copies the form property back into the control, and index 0 is taken
                // to be the _Codigo binding added above.
                txtTalla.DataBindings[0].ReadValue();
            }

            if (txtColor.DataBindings["_Codigo"] is null)
            {
                txtColor.DataBindings.Add("_Codigo", this, nameof(_Color), true);
            }
            else
            {
                txtColor.DataBindings[0].ReadValue();
            }
        }


        /// <summary>
        /// Muestra o oculta los componentes relativos a Tallas y Colores dependiendo de si el artículo posee dichas caracteristicas
        /// </summary>
        /// <param name="llArticuloTyC">Booleano para comprobar existencia de T Y C.</param>
        private void Form_Visibilidad_Controles_TyC(bool llArticuloTyC)
        {
            // The chained assignment shows or hides both labels and both pickers together.
            ewlabelColor.Visible = ewlabelTalla.Visible = txtTalla.Visible = txtColor.Visible = llArticuloTyC;
        }

        /// <summary>
        /// Carga datos al cambiar la talla
        /// </summary>
        private void Evento_txtTalla__Codigo_Cambiado()
        {
            // The property is updated before reloading because _Cargar_Datos reads _Talla as its
            // filter.
            _Talla = txtTalla._Codigo;
            _Cargar_Datos();
        }

        /// <summary>
        /// Carga datos al cambiar el color
        /// </summary>
        private void Evento_txtColor__Codigo_Cambiado()
        {
            // As with size, _Color must hold the new code before the reload reads it.
            _Color = txtColor._Codigo;
            _Cargar_Datos();
        }

        /// <summary>
        /// Recargar datos
        /// </summary>
        protected override void OnRefrescarClick()
        {
            // Reloads with whatever warehouse, size and colour filters are currently stored.
            _Cargar_Datos();
        }

        /// <summary>
        /// Establecer valores del grid
        /// </summary>
        private void _Configurar_Grid()
        {
            // The grid uses this fixed mask, while the print output uses the configured units
            // mask.
            ewMascara loMascaraKp = new ewMascara("99,999.99");
            ewgridDatos.Columns["stock"].ValueType = typeof(decimal);
            ewgridDatos.Columns["stock"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewgridDatos.Columns["stock"].DefaultCellStyle.Format = loMascaraKp._Mascara_Net;
            ewgridDatos.Columns["almacen"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // The name column fills the remaining width, and the code, size, colour and stock
            // columns shrink to fit their content.
            ewgridDatos.Columns["nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Size and colour columns appear only in some results, so each is adjusted only if
            // present.
            if (ewgridDatos.Columns.Contains("talla"))
            {
                ewgridDatos.Columns["talla"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            if (ewgridDatos.Columns.Contains("color"))
            {
                ewgridDatos.Columns["color"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            ewgridDatos.Columns["stock"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            foreach (DataGridViewColumn column in ewgridDatos.Columns)
            {
                // ToTitleCase turns "nombre" into "Nombre" but leaves an all-uppercase header such
                // as "STOCK" unchanged.
                column.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(column.HeaderText).Trim();
            }
        }

        #endregion
    }
}
