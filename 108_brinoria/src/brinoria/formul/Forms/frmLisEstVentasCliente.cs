/*
 * Shows a customer's sales statistics month by month for one fiscal year, on top of the
 * customer/article base form. Each constructor runs the designer setup, then _AfterConstructor,
 * which registers the filter controls and moves the filter table into the base form's header, then
 * Init, which switches on the database cache if it was off. _Cargar_Datos is the central path: the
 * radio buttons, the year selector, refresh and OnShown all call it. It turns the current
 * customer, article, year and radio choices into filter and option dictionaries, runs a
 * ComparativoMensual listing into the grid and builds a renamed copy of the table for printing.
 * OnShown blocks loads while the base form shows, loads once if nothing has loaded yet, and then
 * restores the cache setting.
 */
using System;
using System.Data;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.@global;
using brinoria.interficies;
using System.Collections.Generic;
using brinoria.listados.Listados;
using brinoria.listados.Clases;
using System.Windows.Forms;
using System.Linq;
using brinoria.usuario;
using System.Drawing;
using brinoria.db;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{

    /// <summary>
    /// frmLisEstVentasClientes
    /// Lista de ventas de cliente con cantidades y totales en última columna.
    /// </summary>
    public partial class frmLisEstVentasCliente : FormSalirClienteArticulo, IFiltros_y_Opciones
    {
        /// <summary>
        /// While true, _Cargar_Datos returns at once; only OnShown sets it, around base.OnShown.
        /// </summary>
        private bool saltarCargaDatos = false;
        /// <summary>
        /// Set at the end of each completed _Cargar_Datos, so OnShown can skip its own load when an
        /// event has already filled the grid.
        /// </summary>
        private bool datosCargados = false;
        /// <summary>
        /// Records whether the cache was already on at construction, so restablecerEstadoUsoDeCache
        /// turns off only a cache this form turned on.
        /// </summary>
        private bool seEstabaUsandoLaCache;

        /// <summary>
        /// Both dictionaries hold controls, not values, keyed by name; _AfterConstructor fills
        /// them.
        /// </summary>
        public Dictionary<string, object> _Filtros { get; set; }
        public Dictionary<string, object> _Opciones { get; set; }

        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

        // Objetos
        private objetos.ewpanel ewpanelBotonera = new objetos.ewpanel();

        /// <summary>
        /// These controls take the ranges that _Cargar_Datos computes, so the active filters can be
        /// shown, and they are published through _Filtros.
        /// </summary>
        private txtbox.UserControls.txtClienteDesdeHasta _otxtClienteDesdeHasta = new txtbox.UserControls.txtClienteDesdeHasta();
        private txtbox.UserControls.txtArticuloDesdeHasta _otxtArticuloDesdeHasta = new txtbox.UserControls.txtArticuloDesdeHasta();
        private txtbox.UserControls.txtFechaDesdeHasta _otxtFechaDesdeHasta = new txtbox.UserControls.txtFechaDesdeHasta();
        private txtbox.UserControls.cmbDivisa _oCmbDivisa = new txtbox.UserControls.cmbDivisa();


        /// <summary>
        /// InitializeComponent must run first because _AfterConstructor reads designer controls
        /// such as _otxtEjercicio and ewradioUnidades.
        /// </summary>
        public frmLisEstVentasCliente() : base()
        {
            InitializeComponent();

            _AfterConstructor();
            Init();
        }

        /// <summary>
        /// The article goes to the base form; the setup that follows is the same as in the default
        /// constructor.
        /// </summary>
        public frmLisEstVentasCliente(Articulo toArticulo)
            : base(toArticulo)
        {
            InitializeComponent();

            _AfterConstructor();
            Init();
        }

        /// <summary>
        /// The customer goes to the base form; the setup that follows is the same as in the default
        /// constructor.
        /// </summary>
        public frmLisEstVentasCliente(Cliente toCliente)
            : base(toCliente)
        {
            InitializeComponent();

            _AfterConstructor();
            Init();
        }

        private void Init() {
            activarUsoDeCache();
        }

        /// <summary>
        /// The year defaults to the global wc_any. The currency combo is registered as an option
        /// only if it is visible at this moment.
        /// </summary>
        private void _AfterConstructor()
        {
            _otxtEjercicio._Codigo = EW_GLOBAL._GetVariable("wc_any").ToString(); // DEFAULT para filtro ejercicio en formulario
            _Filtros = new Dictionary<string, object>();
            _Opciones = new Dictionary<string, object>();
            _Filtros.Add("txtFechaDesdeHasta", _otxtFechaDesdeHasta);
            _Filtros.Add("txtClienteDesdeHasta", _otxtClienteDesdeHasta);
            _Filtros.Add("txtArticuloDesdeHasta", _otxtArticuloDesdeHasta);
            if (_oCmbDivisa.Visible) _Opciones.Add("cmbdivisa", _oCmbDivisa);

            // The global wc_desunidades overrides the label, with "Unidades" as the fallback.
            ewradioUnidades.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim();

            PrepararGrid();
        }
        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The handlers are attached only after base.OnLoad, so the Checked values set in
            // InitializeComponent never start a load. Switching a radio pair raises CheckedChanged
            // on both buttons, so each click calls _Cargar_Datos twice.
            ewradioImporte.CheckedChanged += ewradio_CheckedChanged;
            ewradioUnidades.CheckedChanged += ewradio_CheckedChanged;
            ewrdbtFecha.CheckedChanged += ewradio_CheckedChanged;
            ewrdbtFechaFac.CheckedChanged += ewradio_CheckedChanged;
            _otxtEjercicio._Codigo_Cambiado += _otxtEjercicio__Codigo_Cambiado;
            ewgridViewListDatos.DataBindingComplete += ewgridViewListDatos_DataBindingComplete;
            ewgridViewListDatos.ColumnHeadersHeightChanged += ewgridViewListDatos_ColumnHeadersHeightChanged;

            SizeChanged += frmLisEstVentasCliente_SizeChanged;
        }

        /// <summary>
        /// Acts only in the Normal window state, and only when the grid is shorter than its
        /// preferred height.
        /// </summary>
        private void frmLisEstVentasCliente_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                if (ewgridViewListDatos.Size.Height < ewgridViewListDatos.PreferredSize.Height)
                {

                    // The height is first set one pixel larger so that the exact value assigned
                    // next is always a real change, even when the grid already had that height.
                    ewgridViewListDatos.Height = _GetGridViewListHeight() + 1;
                    ewgridViewListDatos.Height = _GetGridViewListHeight();
                }
            }
        }

        /// <summary>
        /// Taller headers change the height the rows need, so the grid is fitted again.
        /// </summary>
        private void ewgridViewListDatos_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {

            ewgridViewListDatos.Height = _GetGridViewListHeight();
        }

        // ante cambio de ejercicio repintamos con datos
        private void _otxtEjercicio__Codigo_Cambiado()
        {
            _Cargar_Datos();
        }

        private void ewradio_CheckedChanged(object sender, EventArgs e)
        {
            _Cargar_Datos();            
        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            _Cargar_Datos();
        }

        private void txtArticulo_Load(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Runs once from the constructor. It sets the screen key "VEN_CLI" and a fixed 800×725
        /// size, which overrides the designer's minimum size.
        /// </summary>
        private void PrepararGrid()
        {
            _Pantalla = "VEN_CLI";
            
            _CargarSinFiltros = true;
            this.MinimumSize = this.Size = new Size(800, 725);
            _FiltrarArticulo = true;
            _FiltrarDivisa = true;

            // Moves the designer's filter table into the base form's horizontal filter area. The
            // now-empty panelFiltros is then hidden.
            _oFiltroHorizontal.Controls.Add(_otableFiltros);
            _otableFiltros.Dock = DockStyle.Fill;

            panelFiltros.Visible = false;
            _oTablePpal.Width = this._CalcularAnchoControlCabecera();

            var location = this._CalcularLocationDatos();
            ewgridViewListDatos.Location = location;
            // The grid is the form width less 41 pixels wide and as tall as the base form reports
            // is available.
            ewgridViewListDatos.Size = new Size(this.Width - 41, this._CalcularAlturaDisponible());
            ewgridViewListDatos.AutoGenerateColumns = true;
            ewgridViewListDatos.AllowUserToAddRows = false;
            ewgridViewListDatos.AllowUserToDeleteRows = false;
            ewgridViewListDatos.RowHeadersVisible = false;
            ewgridViewListDatos._NavegacionDirecta = true;
            ewgridViewListDatos.Visible = true;
            // Only the list grid is shown; the base form's other grid stays hidden.
            ewgridDatos.Visible = false;
            ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right; //Guardar pos. del grid al mover el form
        }

        /// <summary>
        /// After every bind, columns with a visible header fill the width, while blank-header
        /// columns keep their size mode; the grid is then fitted to its rows.
        /// </summary>
        private void ewgridViewListDatos_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < ewgridViewListDatos.Columns.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(ewgridViewListDatos.Columns[i].HeaderText))
                    ewgridViewListDatos.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            ewgridViewListDatos.Height = _GetGridViewListHeight();
        }

        private int _GetGridViewListHeight()
        {
            // Uses the template row height for every row, plus the headers and a 2-pixel border.
            // For example, 10 rows of 22 with 30-pixel headers give 220 + 30 + 2 = 252.
            return (ewgridViewListDatos.RowTemplate.Height * ewgridViewListDatos.Rows.Count) +
                ewgridViewListDatos.ColumnHeadersHeight + 2;
        }

        protected override void OnRefrescarClick()
        {
            _Cargar_Datos();
        }

        /// <summary>
        /// Proceso central para carga de datos.
        /// Preparar RPT con datos del cliente, artículo etc.
        /// Lanzar datos grid facturas
        /// </summary>
        protected override void _Cargar_Datos()
        {
            // Set only while base.OnShown runs.
            if (saltarCargaDatos)
                return;

            // Filtros a nuestro listado
            var _oFiltros = new Dictionary<string, object>();
            var _oOpciones = new Dictionary<string, object>();
            var oCfv = new ConfiguradorFiltroVisual();
            // Navigation is suppressed for the AsesorContable flavour, and also further down when
            // invoice dates are chosen.
            bool bOmitirNavegacion = false;

            //v3.2 Si es v. contable, omitir navegacaion
            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                bOmitirNavegacion = true;
            }

            // Filtro Cliente
            if (!string.IsNullOrWhiteSpace(_Cliente) || !string.IsNullOrWhiteSpace(_ClienteERP))
            {
                // Which customer code goes to the listing filter depends on the "wl_torbetro" setting.
                // The visual filter always shows _Cliente.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    _oFiltros.Add("ClienteUnico", _ClienteERP);
                else
                    _oFiltros.Add("ClienteUnico", _Cliente);

                oCfv._Unico = _Cliente;
                _otxtClienteDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(oCfv);
            }
            else _otxtClienteDesdeHasta._Todos = true;
            
            // Filtro Articulo
            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                // A fixed article is sent to the listing and shown as a single-value visual
                // filter; with none, the visual filter shows all articles.
                _oFiltros.Add("ArticuloUnico", _Articulo);

                oCfv = new ConfiguradorFiltroVisual();
                oCfv._Unico = _Articulo;
                _otxtArticuloDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(oCfv);
            }
            else _otxtArticuloDesdeHasta._Todos = true;


            // Ejercicio
            string[] lEjercicios = { _otxtEjercicio._Codigo.Trim() };
            // Looks up the selected year in the selector's own table. For example, code "2023"
            // with a matching row uses that row's periodoini and periodofin as the range.
            var row = _otxtEjercicio._btBrowser._DatatablePersonalizado.Select($"ano = '{_otxtEjercicio._Codigo.Trim()}'");
            if (row.Count() > 0)
            {
                _oFiltros.Add("FechaDesde", row[0].Field<DateTime>("periodoini"));
                _oFiltros.Add("FechaHasta", row[0].Field<DateTime>("periodofin"));
            }
            else
            {
                // If no row matches, the global current period is used instead.
                _oFiltros.Add("FechaDesde", (DateTime)EW_GLOBAL._GetVariable("wd_periodoini"));
                _oFiltros.Add("FechaHasta", (DateTime)EW_GLOBAL._GetVariable("wd_periodofin"));
            }

            oCfv = new ConfiguradorFiltroVisual();
            // The range is shown in the visual filter using the global date format.
            oCfv._Desde = Convert.ToDateTime(_oFiltros["FechaDesde"]).ToString(EW_GLOBAL._CustomFormatDate);
            oCfv._Hasta = Convert.ToDateTime(_oFiltros["FechaHasta"]).ToString(EW_GLOBAL._CustomFormatDate);
            _otxtFechaDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(oCfv);

            // Divisa, caso de multidivisa
            _oCmbDivisa._Codigo = _ObtenerControlDivisa()._Codigo;


            // Opciones de nuestro listado
            if (ewradioUnidades.Checked) _oOpciones.Add("nunidadesimporte", 0);
            // Option values: nunidadesimporte is 0 for units and 1 for amounts; nalbaranesfacturas
            // is 0 for delivery-note dates and 1 for invoice dates.
            if (ewradioImporte.Checked) _oOpciones.Add("nunidadesimporte", 1);
            if (ewrdbtFecha.Checked) _oOpciones.Add("nalbaranesfacturas", 0);
            if (ewrdbtFechaFac.Checked) {
                _oOpciones.Add("nalbaranesfacturas", 1);
                bOmitirNavegacion = true;

                // Matching column names are collected first and removed afterwards, because
                // removing columns while the foreach walks the same collection would change it
                // during enumeration.
                var navigates = new List<string>();
                foreach (DataGridViewColumn column in ewgridViewListDatos.Columns)
                {
                    if (column.Name.Contains("NavigateTo"))
                    {
                        navigates.Add(column.Name);
                    }
                }

                foreach (string navigate in navigates)
                {
                    ewgridViewListDatos.Columns.Remove(navigate);
                }
            }

            _oOpciones.Add("ndiasemanamestrime", 2);// pintado simple

            // A new listing is built on each call, so no filters carry over from the previous run.
            _Listado = new ComparativoMensual();
            _Listado._SuprimirNavegacion = bOmitirNavegacion;
            _Listado._Filtros = _oFiltros;
            _Listado._Opciones = _oOpciones;
            _Listado._Ejercicios = lEjercicios;
            ((ComparativoMensual)_Listado)._Mostrar_Beneficio_TPC = true;
            _Listado._AplicarIVAIncluido = false;
            _GridDataSource = _Listado;
            var tabla = _Listado._Execute();
            // Fills an empty result up to three columns and names index 1 as the year column. With
            // 0 columns, three are added and the second is renamed; with 1 column, two are added
            // and the first new one is renamed; with 2 columns, one is added with no rename.
            if (tabla != null && tabla.Columns.Count < 3)
            {
                // Caso de que no haya datos, rellenamos las 3 columnas iniciales
                for (int i = tabla.Columns.Count; i < 3; i++)
                {
                    tabla.Columns.Add();
                    if (i == 1)
                        tabla.Columns[1].ColumnName = DB.Ejercicio_EW;
                }
            }

            // The grid gets the same listing and executes it again to fill itself. The table from
            // the first run feeds only the print copy.
            ewgridViewListDatos._Listado = _Listado;
            ewgridViewListDatos._Listado._Execute();

            // gestión beneficio sobre venta
            if (ewgridViewListDatos.Columns.Contains("Beneficio %"))
                ewgridViewListDatos.Columns["Beneficio %"].Visible = false;
            
            if (ewgridViewListDatos.Columns.Contains("Beneficio venta %"))
                ewgridViewListDatos.Columns["Beneficio venta %"].Visible = false;

            //Si existe, ponemos el título más corto
            if (ewgridViewListDatos.Columns.Contains("Beneficio venta"))
                ewgridViewListDatos.Columns["Beneficio venta"].HeaderText = "Beneficio venta";
            
            // Special option "0015" hides profit-on-sale from the user, so isCapaEW is true only
            // when the user lacks that option.
            bool isCapaEW = !Usuario._This._Opcesp("0015");
            if (!isCapaEW)
            {
                //Si no existe la capa, lo dejamos oculto
                if (ewgridViewListDatos.Columns.Contains("Beneficio venta"))
                    ewgridViewListDatos.Columns["Beneficio venta"].Visible = false;
            }

            #region Imprimir
            // The print copy drops the profit columns instead of hiding them, so the report never
            // receives them.
            var tablaImp = tabla.Copy();
            if (tablaImp.Columns.Contains("Beneficio %"))
                tablaImp.Columns.Remove("Beneficio %");
            
            if (tablaImp.Columns.Contains("Beneficio venta %"))
                tablaImp.Columns.Remove("Beneficio venta %");

            //Si existe, ponemos el título más corto
            if (tablaImp.Columns.Contains("Beneficio venta"))
                tablaImp.Columns["Beneficio venta"].ColumnName = "Beneficio venta";

            if (!isCapaEW)
            {
                //Si no existe la capa, lo dejamos oculto
                if (tablaImp.Columns.Contains("Beneficio venta"))
                    tablaImp.Columns.Remove("Beneficio venta");
            }

            // From index 1 on, each column except "bold" is renamed to its position, so the report
            // can address it by index. For example, [Cliente, Ejercicio, Ene, bold] becomes
            // [Cliente, C1, C2, bold]; column 0 keeps its name.
            for (int i = 1; i < tablaImp.Columns.Count; i++) { 
                if(tablaImp.Columns[i].ColumnName.ToLower() != "bold")
                    tablaImp.Columns[i].ColumnName = $"C{i}";
            }
            
            btImprimir1._DataTable = tablaImp;
            // Cleared so that keys added by the previous load are not kept.
            btImprimir1._Filtros.Clear();
            foreach (KeyValuePair<string, object> oFiltro in _oFiltros)
                btImprimir1._Filtros.Add(oFiltro.Key, oFiltro.Value.ToString());

            // The customer label uses the ERP code when wl_torbetro is on, otherwise _Cliente,
            // followed by the customer's name.
            btImprimir1._Filtros.Add("Cliente", $"{(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? getInstanciaCliente(_Cliente)._ClienteERP : _Cliente)} - {getInstanciaCliente(_Cliente)._Nombre}");
            btImprimir1._Filtros.Add("Articulo", $"{_Articulo.Trim()} - {getInstanciaArticulo(_Articulo)._Nombre}");

            //Obtenemos los titulos para ponerlos de filtro
            Stack<string> titulos = new Stack<string>();
            // Walks the columns right to left and pushes each title, so the pops return them left
            // to right. Navigation, "Comparativo", hidden and blank-header columns are skipped.
            for (int i = ewgridViewListDatos.Columns.Count - 1; i >= 0; i--)
            {
                if (!ewgridViewListDatos.Columns[i].HeaderText.StartsWith("NavigateTo") &&
                    !ewgridViewListDatos.Columns[i].HeaderText.StartsWith("Comparativo") &&
                    ewgridViewListDatos.Columns[i].Visible &&
                    !string.IsNullOrWhiteSpace(ewgridViewListDatos.Columns[i].HeaderText))
                {
                    titulos.Push(ewgridViewListDatos.Columns[i].HeaderText);
                }
            }

            if (titulos.Count > 0) btImprimir1._Filtros.Add("TituloColumna1", titulos.Pop());
            if (titulos.Count > 0) btImprimir1._Filtros.Add("TituloColumna2", titulos.Pop());
            if (titulos.Count > 0) btImprimir1._Filtros.Add("TituloColumna3", titulos.Pop());
            if (titulos.Count > 0) btImprimir1._Filtros.Add("TituloColumna4", titulos.Pop());
            // The year is added only when a fifth usable title remains after the first four.
            if (titulos.Count > 0) btImprimir1._Filtros.Add("Ejercicio", _otxtEjercicio._Codigo);
            #endregion Imprimir

            datosCargados = true;
        }

        protected override void OnShown(EventArgs e)
        {
            // Any load requested while base.OnShown runs is skipped, so the load below sees the
            // final state of the currency filter.
            saltarCargaDatos = true;
            base.OnShown(e);
            saltarCargaDatos = false;

            _FiltrarDivisa = false;
            _ObtenerControlDivisa()._Codigo = "";

            // Loads only if no event has already done it. The cache stays on through this first
            // load and is restored just after it.
            if (!datosCargados) _Cargar_Datos();

            restablecerEstadoUsoDeCache();
        }

        /// <summary>
        /// Called from the constructor. If the cache is off, it sets the cache time to 2.
        /// </summary>
        private void activarUsoDeCache()
        {
            seEstabaUsandoLaCache = DB._UsamosCache();
            if (!seEstabaUsandoLaCache)
            {
                DB._SetTimeCacheTo(2);
            }
        }

        /// <summary>
        /// Sets the cache time back to 0 only when activarUsoDeCache found the cache off.
        /// </summary>
        private void restablecerEstadoUsoDeCache()
        {
            if (!seEstabaUsandoLaCache)
            {
                DB._SetTimeCacheTo(0);
            }
        }
    }
}
