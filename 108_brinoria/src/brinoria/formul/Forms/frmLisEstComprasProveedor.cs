/*
 * Shows one supplier's purchases as a monthly comparison over a chosen fiscal year, and prepares
 * the same data for printing. The constructor registers the range controls as filters and sets up
 * the list grid. OnLoad then wires the radio buttons and the year selector, and each of them
 * reruns _Cargar_Datos. _Cargar_Datos turns the current supplier, article, year and radio choices
 * into filter and option dictionaries, runs a ComparativoMensualCompras listing, binds it to the
 * grid, and passes a copy of the table plus caption strings to the print button. The grid's height
 * follows its row count after every binding or header resize.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.docscompra;
using brinoria.listados.Clases;
using System.Linq;
using brinoria.listados.Listados;
using brinoria.db;


namespace brinoria.formul.Forms
{
    /// <summary>
    /// Supplier, article and currency selection come from inherited members such as _Proveedor,
    /// _Articulo and the divisa helpers, since none of them is declared here.
    /// </summary>
    public class frmLisEstComprasProveedor : FormSalirProveedorArticulo, IFiltros_y_Opciones
    {
        private IContainer components;
        private ewradiobutton ewrdbtFecha;
        private ewradiobutton ewrdbtFechaFac;
        private ewradiobutton ewradioUnidades;
        private ewradiobutton ewradioImporte;
        private ewpanel panelFiltros;
        private txtEjercicio _otxtEjercicio;
        private ewtablelayoutpanel _otableFiltros;
        private ewPanelTitulo ewPanelTituloEjercicio;
        private ewPanelTitulo ewPanelTituloFecha;
        private ewPanelTitulo ewPanelTituloAcumular;
        private ewpanel ewpanelFecha;
        private ewpanel ewpanelAcumular;
        private ewpanel ewpanelEjercicio;
        /// <summary>
        /// Filter and option controls keyed by name, filled once in the constructor for the
        /// IFiltros_y_Opciones contract.
        /// </summary>
        public Dictionary<string, object> _Filtros { get; set; }
        public Dictionary<string, object> _Opciones { get; set; }
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewpanel ewpanelBotonera = new ewpanel();
        private txtProveedDesdeHasta _otxtProveedDesdeHasta = new txtProveedDesdeHasta();
        private txtArticuloDesdeHasta _otxtArticuloDesdeHasta = new txtArticuloDesdeHasta();

        private txtFechaDesdeHasta _otxtFechaDesdeHasta = new txtFechaDesdeHasta();
        private cmbDivisa _oCmbDivisaCompra = new cmbDivisa();

     

        public frmLisEstComprasProveedor()
        {
            InitializeComponent();


            // The year is set before OnLoad attaches the _Codigo_Cambiado handler, so this
            // assignment does not trigger a load.
            _otxtEjercicio._Codigo = EW_GLOBAL._GetVariable("wc_any").ToString();

            _Filtros = new Dictionary<string, object>();
            _Opciones = new Dictionary<string, object>();


            _Filtros.Add("txtFechaDesdeHasta", _otxtFechaDesdeHasta);
            _Filtros.Add("txtProveedDesdeHasta", _otxtProveedDesdeHasta);
            _Filtros.Add("txtArticuloDesdeHasta", _otxtArticuloDesdeHasta);
            // The currency combo is registered as an option only while it reports itself visible.
            if (_oCmbDivisaCompra.Visible)
            {
                _Opciones.Add("cmbdivisa", _oCmbDivisaCompra);
            }


            // The units caption comes from the global wc_desunidades variable, falling back to
            // "Unidades".
            ewradioUnidades.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim();

            PrepararGrid();
        }


        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The handlers are attached only after base.OnLoad, so the default checks set in
            // InitializeComponent (Importe and Albarán) do not fire a reload during construction.
            ewradioImporte.CheckedChanged += new EventHandler(ewradio_CheckedChanged);
            ewradioUnidades.CheckedChanged += new EventHandler(ewradio_CheckedChanged);
            ewrdbtFecha.CheckedChanged += new EventHandler(ewradio_CheckedChanged);
            ewrdbtFechaFac.CheckedChanged += new EventHandler(ewradio_CheckedChanged);
            _otxtEjercicio._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(_otxtEjercicio__Codigo_Cambiado);

            ewgridViewListDatos.DataBindingComplete += ewgridViewListDatos_DataBindingComplete;
            ewgridViewListDatos.ColumnHeadersHeightChanged += ewgridViewListDatos_ColumnHeadersHeightChanged;
        }
    

        

        /// <summary>
        /// Header height is part of _GetGridViewListHeight, so any header resize must resize the
        /// grid too.
        /// </summary>
        private void ewgridViewListDatos_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            ewgridViewListDatos.Height = _GetGridViewListHeight();
        }
        #endregion
        #region Eventos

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

        #region Grid
        private void PrepararGrid()
        {
            _Pantalla = "VEN_PRO"; // Ventas por proveedor
            _CargarSinFiltros = true;

            MinimumSize = Size = new System.Drawing.Size(750, 725);

            // Esconder o desactivar lo que haga falta            
            _FiltrarArticulo = true;
            // Adding the filter table to the horizontal filter area takes it out of panelFiltros,
            // because a WinForms control has only one parent; the emptied panel is then hidden.
            _oFiltroHorizontal.Controls.Add(_otableFiltros);

            panelFiltros.Visible = false;
            ewgridViewListDatos.Location = _CalcularLocationDatos();
            // The list grid replaces ewgridDatos, which stays hidden; its starting height fits the
            // rows present at this point.
            ewgridViewListDatos.Width = 707;
            ewgridViewListDatos.Height = _GetGridViewListHeight();
            ewgridViewListDatos.AutoGenerateColumns = true;
            ewgridViewListDatos.AllowUserToAddRows = false;
            ewgridViewListDatos.AllowUserToDeleteRows = false;
            ewgridViewListDatos.RowHeadersVisible = false;
            ewgridViewListDatos._NavegacionDirecta = true;
            ewgridViewListDatos.Visible = true;
            ewgridDatos.Visible = false;

            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        #endregion
        protected override void _Cargar_Datos()
        {
            // These locals hide the _Filtros and _Opciones properties, so the dictionaries passed
            // to the listing are rebuilt on every load and hold values, not controls.
            Dictionary<string, object> _Filtros = new Dictionary<string, object>();
            Dictionary<string, object> _Opciones = new Dictionary<string, object>();

            ConfiguradorFiltroVisual configurador = new ConfiguradorFiltroVisual();
            bool verNavegacion = false;

            // A blank supplier sets the range control to "all" and adds no ProveedorUnico filter;
            // otherwise the range control shows that single code. The article is handled the same
            // way below.
            if (!string.IsNullOrWhiteSpace(_Proveedor))
            {
                _Filtros.Add("ProveedorUnico", _Proveedor);
                configurador = new ConfiguradorFiltroVisual();
                configurador._Unico = _Proveedor;
                _otxtProveedDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(configurador);
            }
            else
            {
                _otxtProveedDesdeHasta._Todos = true;
            }

            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                _Filtros.Add("ArticuloUnico", _Articulo);
                configurador = new ConfiguradorFiltroVisual();
                configurador._Unico = _Articulo;
                _otxtArticuloDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(configurador);
            }
            else
            {
                _otxtArticuloDesdeHasta._Todos = true;
            }

            string[] _Ejercicios = new string[] { _otxtEjercicio._Codigo.Trim() };

            // The year's period comes from the year selector's own table, matched on column ano.
            // When no row matches, the global wd_periodoini and wd_periodofin are used instead.
            DataRow[] filaEjercicio = _otxtEjercicio._btBrowser._DatatablePersonalizado.Select("ano = '" + _otxtEjercicio._Codigo.Trim() + "'");
            if (filaEjercicio.Count() > 0)
            {
                _Filtros.Add("FechaDesde", filaEjercicio[0].Field<DateTime>("periodoini"));
                _Filtros.Add("FechaHasta", filaEjercicio[0].Field<DateTime>("periodofin"));
            }
            else
            {
                _Filtros.Add("FechaDesde", ((DateTime)EW_GLOBAL._GetVariable("wd_periodoini")));
                _Filtros.Add("FechaHasta", ((DateTime)EW_GLOBAL._GetVariable("wd_periodofin")));
            }
            // The visible date range always shows the global period, even when the filter above
            // took its dates from the selected year's row.
            configurador = new ConfiguradorFiltroVisual();
            configurador._Desde = ((DateTime) EW_GLOBAL._GetVariable("wd_periodoini")).ToString(EW_GLOBAL._CustomFormatDate);
            configurador._Hasta = ((DateTime) EW_GLOBAL._GetVariable("wd_periodofin")).ToString(EW_GLOBAL._CustomFormatDate);
            _otxtFechaDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(configurador);
            _oCmbDivisaCompra._Codigo = this._ObtenerControlDivisa()._Codigo;


            // Radio values become numeric options: nunidadesimporte is 0 for units and 1 for
            // amount, and nalbaranesfacturas is 0 for Albarán and 1 for Factura.
            if (ewradioUnidades.Checked)
            {
                _Opciones.Add("nunidadesimporte", 0);
            }
            if (ewradioImporte.Checked)
            {
                _Opciones.Add("nunidadesimporte", 1);
            }
            if (ewrdbtFecha.Checked)
            {
                _Opciones.Add("nalbaranesfacturas", 0);
            }
            if (ewrdbtFechaFac.Checked)
            {
                _Opciones.Add("nalbaranesfacturas", 1);
                // With invoice dates, navigation is suppressed and any existing NavigateTo columns
                // are dropped. Names are collected first so the column collection is not changed
                // while it is being enumerated.
                verNavegacion = true;
                List<string> lstEliminar = new List<string>();
                // Borro los de navegación
                foreach (DataGridViewColumn col in ewgridViewListDatos.Columns)
                {
                    if (col.Name.Contains("NavigateTo"))
                    {
                        lstEliminar.Add(col.Name);
                    }
                }
                foreach (string strColumna in lstEliminar)
                {
                    ewgridViewListDatos.Columns.Remove(strColumna);
                }
            }

            // This option is always sent as the fixed value 2.
            _Opciones.Add("ndiasemanamestrime", 2);

            _Listado = new ComparativoMensualCompras();

            _Listado._SuprimirNavegacion = verNavegacion;
            _Listado._Filtros = _Filtros;
            _Listado._Opciones = _Opciones;
            _Listado._Ejercicios = _Ejercicios;

            _GridDataSource = _Listado;
            DataTable tabla = _Listado._Execute();

            // The loop pads a narrow result to four columns by inserting new columns starting at
            // ordinal 1. For example, with 1 column the loop runs for inicioTabla 1, 2 and 3. It
            // inserts the year column at 1, the year % column at 2, and an unnamed column at 3, so
            // the later Columns[1] and Columns[2] reads always find a column.
            if (tabla != null && tabla.Columns.Count < 3)
            {
                int inicioTabla = tabla.Columns.Count;
                int contador = 0;

                while (inicioTabla <= 3)
                {
                    tabla.Columns.Add().SetOrdinal(contador + 1);

                    if (contador + 1 == 1)
                    {
                        //Segunda columna es el ejercicio
                        tabla.Columns[1].ColumnName = DB.Ejercicio_EW;
                    }
                    if (contador+1 == 2)
                    {
                        //Tercer columna es el ejercicio%
                        tabla.Columns[2].ColumnName = DB.Ejercicio_EW + " %";
                    }


                    inicioTabla++;
                    contador++;
                }
            }


                // Actualizo la listado
                ewgridViewListDatos._Listado = _Listado;
            // The same listing object runs a second time here, through the grid, after _Execute
            // has already produced tabla for printing.
            ewgridViewListDatos._Listado._Execute();

            // The renaming is applied to a copy so the report sees fixed names C1 and C2, while
            // tabla keeps its real header for TituloColuma1 below.
            DataTable _DataPairTable = tabla.Copy();
            _DataPairTable.Columns[1].ColumnName = "C1";
            _DataPairTable.Columns[2].ColumnName = "C2";

            btImprimir1._DataTable = _DataPairTable;
            btImprimir1._Filtros.Clear();

            foreach (KeyValuePair<string, object> filtro in _Filtros)
            {
                // Every filter value is passed as text, so the dates use their default ToString
                // format.
                btImprimir1._Filtros.Add(filtro.Key, filtro.Value.ToString());
            }

            // Supplier and article are loaded by code only to add their names to the print
            // captions, as "code - name".
            brinoria.docscompra.Proveedor proveedor = new brinoria.docscompra.Proveedor(_Proveedor);
            proveedor._Load();
            brinoria.articulo.Articulo articulo = new brinoria.articulo.Articulo(_Articulo, "", "");
            articulo._Load();

            // Currency name and symbol are filled only when currency filtering is on; otherwise
            // both captions are empty strings.
            string _DivisaDescripcion = _FiltrarDivisa ? this._ObtenerNombreDivisa() : "";
            string _DivisaSimbolo = _FiltrarDivisa ? this._ObtenerSimboloDivisa() : "";

            btImprimir1._Filtros.Add("Proveedor", string.Format("{0} - {1}", _Proveedor.Trim(), proveedor._Nombre));
            btImprimir1._Filtros.Add("Articulo", string.Format("{0} - {1}", _Articulo.Trim(), articulo._Nombre));
            btImprimir1._Filtros.Add("TituloColuma1", tabla.Columns[1].ColumnName + " " + _DivisaSimbolo);
            btImprimir1._Filtros.Add("Ejercicio", _otxtEjercicio._Codigo);
            btImprimir1._Filtros.Add("Divisa", _DivisaDescripcion);
        }




        private void ewgridViewListDatos_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Only columns with a non-blank header are set to fill the width; the others keep
            // their sizing mode.
            for (int i = 0; i < ewgridViewListDatos.Columns.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(ewgridViewListDatos.Columns[i].HeaderText))
                {
                    ewgridViewListDatos.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            ewgridViewListDatos.Height = _GetGridViewListHeight();
        }
        private int _GetGridViewListHeight()
        {
            // Height covers every row at template height, plus the header and 2 pixels, e.g. 12
            // rows × 22 + 23 + 2 = 289.
            return (ewgridViewListDatos.RowTemplate.Height * ewgridViewListDatos.Rows.Count) + ewgridViewListDatos.ColumnHeadersHeight + 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the filter table as three columns by two rows, with titles in row 0 and the
        /// date-type, accumulate and year panels in row 1. It also sets Importe and Albarán as the
        /// default choices.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLisEstComprasProveedor));
            this.panelFiltros = new brinoria.objetos.ewpanel();
            this._otableFiltros = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelEjercicio = new ewpanel();
            this._otxtEjercicio = new txtEjercicio();
            this.ewpanelAcumular = new ewpanel();
            this.ewradioUnidades = new brinoria.objetos.ewradiobutton();
            this.ewradioImporte = new brinoria.objetos.ewradiobutton();
            this.ewpanelFecha = new ewpanel();
            this.ewrdbtFecha = new brinoria.objetos.ewradiobutton();
            this.ewrdbtFechaFac = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloEjercicio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloFecha = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloAcumular = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelFiltros.SuspendLayout();
            this._otableFiltros.SuspendLayout();
            this.ewpanelEjercicio.SuspendLayout();
            this.ewpanelAcumular.SuspendLayout();
            this.ewpanelFecha.SuspendLayout();
            this.ewPanelTituloEjercicio.SuspendLayout();
            this.ewPanelTituloFecha.SuspendLayout();
            this.ewPanelTituloAcumular.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtArticulo
            // 
            this.txtArticulo.Size = new System.Drawing.Size(420, 25);
            this.txtArticulo.Load += new System.EventHandler(this.txtArticulo_Load);
            // 
            // btCapturarArt
            // 
            this.btCapturarArt.Location = new System.Drawing.Point(12, 375);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 375);
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_est_compras_proveedor.report";
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(529, 506);
            // 
            // btSalir1
            // 
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(631, 506);
            // 
            // panelFiltros
            // 
            this.panelFiltros.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelFiltros.Controls.Add(this._otableFiltros);
            this.panelFiltros.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelFiltros.Location = new System.Drawing.Point(12, 365);
            this.panelFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.Size = new System.Drawing.Size(710, 65);
            this.panelFiltros.TabIndex = 1;
            // 
            // _otableFiltros
            // 
            this._otableFiltros.AutoSize = true;
            this._otableFiltros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._otableFiltros.ColumnCount = 3;
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._otableFiltros.Controls.Add(this.ewpanelEjercicio, 2, 1);
            this._otableFiltros.Controls.Add(this.ewpanelAcumular, 1, 1);
            this._otableFiltros.Controls.Add(this.ewpanelFecha, 0, 1);
            this._otableFiltros.Controls.Add(this.ewPanelTituloEjercicio, 2, 0);
            this._otableFiltros.Controls.Add(this.ewPanelTituloFecha, 0, 0);
            this._otableFiltros.Controls.Add(this.ewPanelTituloAcumular, 1, 0);
            this._otableFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this._otableFiltros.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._otableFiltros.Location = new System.Drawing.Point(0, 0);
            this._otableFiltros.Name = "_otableFiltros";
            this._otableFiltros.RowCount = 2;
            this._otableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._otableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._otableFiltros.Size = new System.Drawing.Size(710, 65);
            this._otableFiltros.TabIndex = 1;
            // 
            // ewpanelEjercicio
            // 
            this.ewpanelEjercicio.Controls.Add(this._otxtEjercicio);
            this.ewpanelEjercicio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelEjercicio.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelEjercicio.Location = new System.Drawing.Point(515, 28);
            this.ewpanelEjercicio.Name = "ewpanelEjercicio";
            this.ewpanelEjercicio.Size = new System.Drawing.Size(192, 34);
            this.ewpanelEjercicio.TabIndex = 29;
            // 
            // _otxtEjercicio
            // 
            this._otxtEjercicio._Alto_Despleg_Combo = 106;
            this._otxtEjercicio._Ancho_Despleg_Combo = 162;
            this._otxtEjercicio._Autoload_Mante_FirstValue = false;
            this._otxtEjercicio._CaracterAncho = ' ';
            this._otxtEjercicio._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtEjercicio._Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._otxtEjercicio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtEjercicio._ListaTodosCodigos")));
            this._otxtEjercicio._Mostrar_Mante = false;
            this._otxtEjercicio._Mostrar_Mensaje = true;
            this._otxtEjercicio._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this._otxtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._otxtEjercicio.Location = new System.Drawing.Point(2, 4);
            this._otxtEjercicio.Margin = new System.Windows.Forms.Padding(2);
            this._otxtEjercicio.Name = "_otxtEjercicio";
            this._otxtEjercicio.Size = new System.Drawing.Size(150, 26);
            this._otxtEjercicio.TabIndex = 0;
            // 
            // ewpanelAcumular
            // 
            this.ewpanelAcumular.Controls.Add(this.ewradioUnidades);
            this.ewpanelAcumular.Controls.Add(this.ewradioImporte);
            this.ewpanelAcumular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAcumular.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelAcumular.Location = new System.Drawing.Point(259, 28);
            this.ewpanelAcumular.Name = "ewpanelAcumular";
            this.ewpanelAcumular.Size = new System.Drawing.Size(250, 34);
            this.ewpanelAcumular.TabIndex = 29;
            // 
            // ewradioUnidades
            // 
            this.ewradioUnidades.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewradioUnidades.AutoSize = true;
            this.ewradioUnidades.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewradioUnidades.Location = new System.Drawing.Point(3, 8);
            this.ewradioUnidades.Name = "ewradioUnidades";
            this.ewradioUnidades.Size = new System.Drawing.Size(81, 21);
            this.ewradioUnidades.TabIndex = 10;
            this.ewradioUnidades.Text = "Unidades";
            this.ewradioUnidades.UseVisualStyleBackColor = true;
            // 
            // ewradioImporte
            // 
            this.ewradioImporte.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewradioImporte.AutoSize = true;
            this.ewradioImporte.Checked = true;
            this.ewradioImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewradioImporte.Location = new System.Drawing.Point(150, 8);
            this.ewradioImporte.Name = "ewradioImporte";
            this.ewradioImporte.Size = new System.Drawing.Size(72, 21);
            this.ewradioImporte.TabIndex = 10;
            this.ewradioImporte.TabStop = true;
            this.ewradioImporte.Text = "Importe";
            this.ewradioImporte.UseVisualStyleBackColor = true;
            // 
            // ewpanelFecha
            // 
            this.ewpanelFecha.Controls.Add(this.ewrdbtFecha);
            this.ewpanelFecha.Controls.Add(this.ewrdbtFechaFac);
            this.ewpanelFecha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFecha.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFecha.Location = new System.Drawing.Point(3, 28);
            this.ewpanelFecha.Name = "ewpanelFecha";
            this.ewpanelFecha.Size = new System.Drawing.Size(250, 34);
            this.ewpanelFecha.TabIndex = 29;
            // 
            // ewrdbtFecha
            // 
            this.ewrdbtFecha.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewrdbtFecha.AutoSize = true;
            this.ewrdbtFecha.Checked = true;
            this.ewrdbtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewrdbtFecha.Location = new System.Drawing.Point(3, 6);
            this.ewrdbtFecha.Name = "ewrdbtFecha";
            this.ewrdbtFecha.Size = new System.Drawing.Size(71, 21);
            this.ewrdbtFecha.TabIndex = 6;
            this.ewrdbtFecha.TabStop = true;
            this.ewrdbtFecha.Text = "Albarán";
            this.ewrdbtFecha.UseVisualStyleBackColor = true;
            // 
            // ewrdbtFechaFac
            // 
            this.ewrdbtFechaFac.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewrdbtFechaFac.AutoSize = true;
            this.ewrdbtFechaFac.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewrdbtFechaFac.Location = new System.Drawing.Point(150, 6);
            this.ewrdbtFechaFac.Name = "ewrdbtFechaFac";
            this.ewrdbtFechaFac.Size = new System.Drawing.Size(68, 21);
            this.ewrdbtFechaFac.TabIndex = 7;
            this.ewrdbtFechaFac.Text = "Factura";
            this.ewrdbtFechaFac.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloEjercicio
            // 
            this.ewPanelTituloEjercicio._Panel.AllowDrop = true;
            this.ewPanelTituloEjercicio._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloEjercicio._Panel.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEjercicio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEjercicio._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloEjercicio._Panel.Name = "_Panel";
            this.ewPanelTituloEjercicio._Panel.Size = new System.Drawing.Size(198, 25);
            this.ewPanelTituloEjercicio._Panel.TabIndex = 1;
            this.ewPanelTituloEjercicio._Titulo = "Ejercicio";
            this.ewPanelTituloEjercicio.AllowDrop = true;
            this.ewPanelTituloEjercicio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEjercicio.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloEjercicio.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloEjercicio.Location = new System.Drawing.Point(512, 0);
            this.ewPanelTituloEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEjercicio.Name = "ewPanelTituloEjercicio";
            this.ewPanelTituloEjercicio.Size = new System.Drawing.Size(198, 25);
            this.ewPanelTituloEjercicio.TabIndex = 13;
            // 
            // ewPanelTituloFecha
            // 
            this.ewPanelTituloFecha._Panel.AllowDrop = true;
            this.ewPanelTituloFecha._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFecha._Panel.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFecha._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFecha._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFecha._Panel.Name = "_Panel";
            this.ewPanelTituloFecha._Panel.Size = new System.Drawing.Size(256, 25);
            this.ewPanelTituloFecha._Panel.TabIndex = 1;
            this.ewPanelTituloFecha._Titulo = "Tipo de fecha";
            this.ewPanelTituloFecha.AllowDrop = true;
            this.ewPanelTituloFecha.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFecha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFecha.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloFecha.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFecha.Name = "ewPanelTituloFecha";
            this.ewPanelTituloFecha.Size = new System.Drawing.Size(256, 25);
            this.ewPanelTituloFecha.TabIndex = 10;
            // 
            // ewPanelTituloAcumular
            // 
            this.ewPanelTituloAcumular._Panel.AllowDrop = true;
            this.ewPanelTituloAcumular._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAcumular._Panel.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAcumular._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAcumular._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAcumular._Panel.Name = "_Panel";
            this.ewPanelTituloAcumular._Panel.Size = new System.Drawing.Size(256, 25);
            this.ewPanelTituloAcumular._Panel.TabIndex = 1;
            this.ewPanelTituloAcumular._Titulo = "Acumular";
            this.ewPanelTituloAcumular.AllowDrop = true;
            this.ewPanelTituloAcumular.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAcumular.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloAcumular.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloAcumular.Location = new System.Drawing.Point(256, 0);
            this.ewPanelTituloAcumular.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAcumular.Name = "ewPanelTituloAcumular";
            this.ewPanelTituloAcumular.Size = new System.Drawing.Size(256, 25);
            this.ewPanelTituloAcumular.TabIndex = 11;
            this._FiltrarArticulo = true;
            this._FiltrarDivisa = true;
            this._FiltrarProveedor = true;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._OcultarPanelFiltros = false;
            // 
            // frmLisEstComprasProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 561);
            this.Controls.Add(this.panelFiltros);
            this.Name = "frmLisEstComprasProveedor";
            this.Text = "Estadística de compras por proveedor";
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.panelFiltros, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelFiltros.ResumeLayout(false);
            this.panelFiltros.PerformLayout();
            this._otableFiltros.ResumeLayout(false);
            this.ewpanelEjercicio.ResumeLayout(false);
            this.ewpanelAcumular.ResumeLayout(false);
            this.ewpanelAcumular.PerformLayout();
            this.ewpanelFecha.ResumeLayout(false);
            this.ewpanelFecha.PerformLayout();
            this.ewPanelTituloEjercicio.ResumeLayout(false);
            this.ewPanelTituloFecha.ResumeLayout(false);
            this.ewPanelTituloAcumular.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
