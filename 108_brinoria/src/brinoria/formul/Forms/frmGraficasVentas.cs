/*
 * Shows a listing's results as a chart in a form with a collapsible side bar of filters and
 * options, a data grid tab and a print/export panel. Data reach the chart in one of two ways. The
 * _Grafica setter marks the form as direct and takes the data, X axis and chart type from the
 * assigned Grafica; otherwise the form uses _Resultados and the listing's X axis. OnLoad paints
 * once and defers the heavier setup to the first Application.Idle. That idle pass clones the
 * listing's filter and option controls into the form's own dictionaries, replaces _dFiltros and
 * _dOpciones with the clones, lays out the side tables and prepares print/export; its flags keep
 * the filters button and the print/export pre-event from repeating the work. A refresh pushes the
 * visual filters back into the listing, runs it through a ProcessBar and repaints when it
 * completes, while the toolbar handlers change only the chart's type, palette, 3D mode and visible
 * values or columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.formul.Classes;
using brinoria.formul.UserControls;
using brinoria.interficies;

using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.formul;

using Hashtable = System.Collections.Hashtable;
using System.Diagnostics;
using System.Threading;
using Enum = System.Enum;
using System.Reflection;
using DataColumn = System.Data.DataColumn;
using Control = System.Windows.Forms.Control;
using CheckBox = System.Windows.Forms.CheckBox;
using brinoria.txtbox.Clases;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Form built on FormFiltro; the _Listado, _Resultados, _Filtros, _Opciones, _dFiltros and
    /// _dOpciones members it uses are the shared state that the methods below read and replace.
    /// </summary>
    public class frmGraficasVentas : FormFiltro
    {
        #region 
        #region Gestor
        /// <summary>
        /// Grouping periods listed from the shortest, day, to the longest, year.
        /// </summary>
        private enum eTipoAgrupacion { día, semana, mes, trimestre, semestre, año }
         /// <summary>
        /// ProcessBar para tratar resultados del Listado.
        /// </summary>
        private ProcessBar _oProcessBar;
        #endregion
        #region Miembros        
        public bool _3DEnabled;
        /// <summary>
        /// Set by _RefreshGrafica from the Enable3D flag of the chart area named "Area" just before
        /// the listing is re-run.
        /// </summary>
        private bool _lPrevious3DEnabled;
        /// <summary>
        /// Becomes true after the idle pass has run Form_InitImprimirExportar; until then the
        /// print/export pre-event runs that initialisation itself.
        /// </summary>
        private bool _lImprimirExportar_Cargado;
        /// <summary>
        /// Becomes true after the idle pass has built the filter dictionaries; if the Filtros
        /// button is pressed earlier, its handler builds them on demand.
        /// </summary>
        private bool _lDiccionariosCargados;
        /// <summary>
        /// Backing field of _Grafica; null unless a Grafica was assigned.
        /// </summary>
        private Grafica _oGrafica;
        /// <summary>
        /// True only after a non-null Grafica is assigned; it makes _Form_PintarGrafico and the
        /// print table read _oGrafica._Listado._Resultados, and makes OnLoad collapse the filter
        /// side bar.
        /// </summary>
        private bool _lGraficaDirecta;
        public Color _ColorFondoListadosOpciones;
        #endregion
        #region Controles
        //Filtros fijos:
        private txtEjercicioDesdeHasta _oEjercicioDesdeHasta = new txtEjercicioDesdeHasta();
        /// <summary>
        /// Default instance. _Form_ImportarDiccionarios replaces it, as it does the Ejercicio field
        /// above, with a clone of the listing's filter of the same key when the listing has one;
        /// otherwise this instance is what lands in the fixed dictionary.
        /// </summary>
        private txtFechaDesdeHasta _oFechaDesdeHasta = new txtFechaDesdeHasta();
        private ewlabel ewlabelTipoAgrupacion = new ewlabel();
        #endregion
        #region Diccionarios
        //Filtros y opciones del gráfico. Es una copia de los diccionarios de las clases "Listados" y "Listado" con 2 cambios:
        //Los fijos habrá que tenerlos en cuenta a la hora de generar el listado:
        private Dictionary<String, Object> _dFiltrosPropiosFijos = new Dictionary<String, Object>();
        /// <summary>
        /// Clones of the listing's non-fixed filters, keyed by trimmed control name; the fixed
        /// Ejercicio and Fecha clones live in the dictionary above, and _Form_SustituirDiccionarios
        /// copies both into _dFiltros, fixed ones first.
        /// </summary>
        private Dictionary<String, Object> _dFiltrosPropiosVariables = new Dictionary<String, Object>();
        private Dictionary<String, Object> _dOpcionesPropias = new Dictionary<String, Object>();
        #endregion
        #region Propiedades Chart - Ventas 50
        /// <summary>
        /// Starts as Cylinder and is overwritten with the Grafica's type each time a direct chart
        /// is painted.
        /// </summary>
        private TipoGrafica _eTipoCharArea = TipoGrafica.Cylinder;
        #endregion
        #region Paneles lateral, superior y oscurecer
        /// <summary>
        /// Added hidden to the data tab in OnLoad.
        /// </summary>
        private ewpanel ewpanelBotonera = new ewpanel();
        #endregion
        #region listas de imagenes con los dos estados
        /// <summary>
        /// Two-image lists keyed by the strings "false" and "true", one image per state.
        /// </summary>
        private ImageList _oListaImgsLeftRight = new ImageList();
        private ImageList _oListaImgsUpDown = new ImageList();
        #endregion
        #region Tablas auxiliares para filtros
        /// <summary>
        /// Holds the cloned option controls; _Form_ImportarDiccionarios sizes it to their bounding
        /// box and cargaInicialDiccionarios puts it inside the Opciones collapsible panel.
        /// </summary>
        private ewpanel _oPanelOpciones = new ewpanel();
        /// <summary>
        /// Tablas para meter los filtros y poder medir su ancho máximo y poder establecer un ancho de barra mínimo.
        /// </summary>
        private ewtablelayoutpanel _oTableLayoutPanel1Filtros = new ewtablelayoutpanel();
        /// <summary>
        /// The second table holds the variable filters and the first the fixed Ejercicio and Fecha
        /// filters; _Form_PintarDiccionarios sets both heights from their controls and derives both
        /// widths from one shared maximum.
        /// </summary>
        private ewtablelayoutpanel _oTableLayoutPanel2Filtros = new ewtablelayoutpanel();
        /// <summary>
        /// Side-bar width for the open filters, -1 until _Form_PintarDiccionarios computes it;
        /// Evento_btFiltros_Click applies it as the splitter distance.
        /// </summary>
        private int _nAnchoSplitFiltros = -1;
        #endregion
        #region Configuradores Filtros
        /// <summary>Framework para generar los controles (filtros visuales)</summary>
        private ConfiguradorFiltroVisual _oCfgFecha = new ConfiguradorFiltroVisual();      // Fecha - Flitro Visual
        /// <summary>
        /// Configurations for the Fecha and Ejercicio fixed filters, replaced in
        /// _Form_ImportarDiccionarios by the listing's visual conversion;
        /// AjustarPanelColapsableFechas reads them to decide whether each fixed control stays in
        /// the Fechas panel.
        /// </summary>
        private ConfiguradorFiltroVisual _oCfgEjercicio = new ConfiguradorFiltroVisual();  // Ejercicio - Flitro Visual
        #endregion
        #region Paneles colapsables
        /// <summary>
        /// Colour painted over the base splitter by Evento_Barra_Separacion;
        /// _Form_ColapsarPanel2Filtros sets it to the form background while filters are collapsed
        /// and back to DimGray when they open.
        /// </summary>
        private Color _oColorBarraSeparacion = Color.DimGray;
        #endregion
        #region Controles
        /// <summary>
        /// Container for the components created in InitializeComponent; disposed in Dispose.
        /// </summary>
        private IContainer components;
        #endregion
        #region Controles
        /// <summary>
        /// Panel1 holds the filter side bar, Panel2 the chart, grid and print/export area.
        /// </summary>
        private ewsplitcontainer splitBase;
        private ewtablelayoutpanel _tableLayoutPanelPie;
        private ewpanel _oPanelPieIzquierda;
        private ewpanel _oPanelPieDerecha;
        private ewbutton btRefrescar1;
        private btSalir btSalir1;
        private ContextMenuStrip _oMenuStripGrafica;
        /// <summary>
        /// Its SelectedIndexChanged is wired to the refresh handler, so switching between the chart
        /// and data tabs re-runs the refresh.
        /// </summary>
        private ewtabcontrol ewtabcontrolMain;
        private ewTabPage tabPage1;
        private ewTabPage tabPage2;
        private ContextMenuStrip _oMenuStripColumnas;
        /// <summary>
        /// Data tab grid, bound to the same listing object as the chart so hidden filters apply to
        /// both.
        /// </summary>
        private gridViewList gridViewList1;
        private ToolTip toolTipGraficas;
        #region Variables collapsable panel
        private ewtablelayoutpanel _oLayoutPanelLateral;
        private ewPanelColapsable _oPanelColapsableFechas;
        private ewPanelColapsable _oPanelColapsableFiltros;
        private ewPanelColapsable _oPanelColapsableOpciones;
        /// <summary>
        /// Panel1 carries only the Filtros button shown while the side bar is closed; Panel2
        /// carries the lateral layout with the Fechas, Filtros and Opciones panels.
        /// </summary>
        private ewsplitcontainer ewsplitFiltros;
        private ewbutton btFiltros;
        private ewpanel ewpanelTituloFiltros;
        private ewlabel ewlabelFiltrosTitulo;
        private ewbutton btCloseFiltros;
        #endregion Variables collapsable panel
        //Contenedor de imprimir - exportar 
        private ewsplitcontainer ewsplitGrfImp;
        /// <summary>
        /// Print/export side control; its pre-print and pre-export events receive the chart and a
        /// renamed copy of the results.
        /// </summary>
        private ImprimirExportar _oImprimirExportar;
        #region Controles Chart - _oChart
        private ewToolStripContainer ewToolStripGrafica;
        /// <summary>
        /// Toolbar whose events change chart type, palette, 3D mode, value labels and visible
        /// columns.
        /// </summary>
        private btToolStripTiposGrafica _oToolStripGrafica;
        #endregion
        /// <summary>
        /// Chart control; it receives the data table, X-axis field, aspect string and Grafica
        /// before _PintarGrafico draws.
        /// </summary>
        private clsChart _oChart;
        #endregion
        #region Propiedades
        /// <summary>
        /// Gráfica a pintar. Si está sin especificar, pintará su Listado.
        /// </summary>
        public Grafica _Grafica
        {
            // Assigning a non-null Grafica switches the form into direct mode and aligns the
            // listing, grid and chart type with it; assigning null only clears the direct flag and
            // leaves the previous listing in place.
            set
            {
                _oGrafica = value;
                if (_oGrafica != null)
                {
                    _lGraficaDirecta = true;
                    // The form's listing becomes the Grafica's listing, so OnLoad, refresh and
                    // printing all read the same object.
                    _Listado = _oGrafica._Listado;
                    //Hay que asegurarse que el gridViewList que muestra los datos de la gráfica es el mismo listado y así se aplican filtros ocultos
                    //Que también se aplicarán en los datos de la gráfica.
                    gridViewList1._Listado = _oGrafica._Listado;
                    // Chart type comes from the Grafica; _oChart exists here because the
                    // constructor has already run InitializeComponent.
                    _oChart._Tipo_Grafica = _oGrafica._Tipo;
                }
                else
                    _lGraficaDirecta = false;
            }
            get
            {
                return _oGrafica;
            }
        }
        /// <summary>
        /// Aspecto de la Figura
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Aspecto de la gráfica")]
        [DefaultValue("")]
        [Description("Asigna una configuración a la gráfica (3d, valores, paleta, columnas, etc.")]
        [Browsable(false)]
        public string _Aspecto_Grafica { get; set; }
        #endregion
        /// <summary>
        /// Builds the controls, sets a default 1024x768 size, decorates the footer and filter
        /// buttons and wires the splitter, print/export and toolbar events; data loading waits for
        /// OnLoad.
        /// </summary>
        public frmGraficasVentas()
        {
            // Must run first, because every following line dereferences controls it creates.
            InitializeComponent();

            //Antes de inicializar el formulario, al no poder inicializarse aquí, porque el formulario aún no está cargado, aseguramos cambiando información
            _MostrarAccesoFavoritos = false;           //Sin opción a insertar la opción actual en la barra de acceso rápido
            _MostrarCrearAccesoDirecto = false;        //Sin opción a crear un acceso directo
            this.Width = 1024;
            // Initial size only; OnLoad later maximises the window.
            this.Height = 768;


            #region Decoramos Control y Escondemos uno
            this.btRefrescar1.Image = global::brinoria.images.Properties.Resources.refresh;
            this.btRefrescar1.TextAlign = ContentAlignment.MiddleRight;
            this.btRefrescar1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btRefrescar1._PropiedadesDeEstilos._AplicarEstilos = true;

            // The footer refresh button stays hidden; refresh is reached through the print/export
            // panel's refresh event or by changing tabs.
            this.btRefrescar1.Visible = false;
            this.btSalir1.Image = global::brinoria.images.Properties.Resources.salir;
            this.btSalir1.TextAlign = ContentAlignment.MiddleRight;
            this.btSalir1.TextImageRelation = TextImageRelation.ImageBeforeText;
            #endregion
            #region ImageLists de 2 Estados: Arriba /Abajo - Derecha / Izquierda
            //Imagenes Sentido izquierda < > Derecha
            _oListaImgsLeftRight.Images.Add("false", global::brinoria.images.Properties.Resources.move_previous_16);
            _oListaImgsLeftRight.Images.Add("true", global::brinoria.images.Properties.Resources.move_next_16);
            //Imagenes Sentido Arriba < > Abajo
            _oListaImgsUpDown.Images.Add("false", global::brinoria.images.Properties.Resources.collapse_16);
            _oListaImgsUpDown.Images.Add("true", global::brinoria.images.Properties.Resources.expand_16);
            #endregion
            #region Iconos Paneles
            //Botón para desapariecer y aparecer Filtros Resumidos
            this.btFiltros.FlatAppearance.BorderSize = 0;
            this.btFiltros.Image = global::brinoria.images.Properties.Resources.filter;
            this.btCloseFiltros.FlatAppearance.BorderSize = 0;
            this.btCloseFiltros.Image = global::brinoria.images.Properties.Resources.close;
            #endregion
            #region Eventos
            // Keeps collapsible filters within the side-bar width whenever the user drags the
            // splitter.
            this.splitBase.SplitterMoved += new SplitterEventHandler(Evento_splitBase_SplitterMoved);
            _oImprimirExportar._Click_Exportar_Before += new ImprimirExportar._Click_Exportar_Option_Before(Evento_ImprimirExportar__Click_Before);
            // Printing and exporting share one pre-handler, so both receive the same prepared
            // table and title.
            _oImprimirExportar._Click_Imprimir_Before += new ImprimirExportar._Click_Imprimir_Option_Before(Evento_ImprimirExportar__Click_Before);
            _oImprimirExportar._Click_Refresh += new ImprimirExportar.Click_Refresh(_oImprimirExportar__Click_Refresh);
            // Toolbar events are hooked only now because _oToolStripGrafica is created by
            // InitializeComponent.
            _Suscripcion_Eventos_Barras();
            #endregion
        }
        /// <summary>
        /// Refresh request from the print/export panel; it takes the same path as the refresh
        /// button.
        /// </summary>
        private void _oImprimirExportar__Click_Refresh()
        {
            _RefreshGrafica();
        }
        #region Eventos de botones del menú y su gestión.
        /// <summary>
        /// Hooks each toolbar event to its handler and hands the toolbar to the chart.
        /// </summary>
        private void _Suscripcion_Eventos_Barras()
        {
            _oToolStripGrafica._Tipo_Grafica_Puntos += new btToolStripTiposGrafica._Aspecto_Puntos_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Puntos);
            _oToolStripGrafica._Tipo_Grafica_Lineas += new btToolStripTiposGrafica._Aspecto_Lineas_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Lineas);
            _oToolStripGrafica._Tipo_Grafica_Barras += new btToolStripTiposGrafica._Aspecto_Barras_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Barras);
            _oToolStripGrafica._Tipo_Grafica_Cilindros += new btToolStripTiposGrafica._Aspecto_Cilindros_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Cilindros);
            _oToolStripGrafica._Tipo_Grafica_Area += new btToolStripTiposGrafica._Aspecto_Area_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Area);
            _oToolStripGrafica._Tipo_Grafica_Circular += new btToolStripTiposGrafica._Aspecto_Circular_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Circular);
            _oToolStripGrafica._Tipo_Grafica_3D += new btToolStripTiposGrafica._Event_3D_Mode_Handler(_oToolStripTiposGrafica__Tipo_Grafica_3D);
            _oToolStripGrafica._Tipo_Grafica_Valores += new btToolStripTiposGrafica._Event_ShowHide_Values_Handler(_oToolStripTiposGrafica__Tipo_Grafica_Valores);
            _oToolStripGrafica._Color_Seleccionado += new btToolStripTiposGrafica._btToolStripTiposGrafica_Color_Handler(_oToolStripTiposGrafica__Color_Seleccionado);
            // Gives the chart a reference to the toolbar that drives it.
            _oChart._ToolStripTiposGrafica = _oToolStripGrafica;
            // Column show/hide goes through Evento_ColumnasVisibles_Click, which accepts a menu
            // item or any sender whose ToString gives the column name.
            _oToolStripGrafica._ShowHide_Columna += new btToolStripTiposGrafica._Event_ShowHide_Columns_Handler(Evento_ColumnasVisibles_Click);
        }
        #endregion

        #region Inicializaciones - carga del Listado
        /// <summary>
        /// After the base handling, applies the flag-dependent styling and then narrows the side
        /// bar to the Filtros button width plus 6, e.g. 75 + 6 = 81, so the form opens with filters
        /// closed.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Styling applies only when the global variable converts to true; Convert.ToBoolean
            // gives false for null and throws for text that is not a boolean.
            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")))
            {
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")))
                {
                    splitBase.Panel1.BackColor = Color.FromArgb(255, 245, 245, 245);
                }
                // A palette already saved in the chart configuration takes precedence; SeaGreen is
                // set only when the "_Paleta" key is absent.
                if (_oChart._DicConfiguracion.ContainsKey("_Paleta") == false)
                {
                    _oChart._Paleta = ChartColorPalette.SeaGreen;
                }
                btCloseFiltros._PropiedadesDeEstilos._AplicarEstilos = false;
            }

            // Indicamos que el panelLateral (contenedor de Filtros y Opciones) ha de mostrarse contraido al abrirse el formulario.
            this.splitBase.SplitterDistance = btFiltros.Width + 6;
        }
        /// <summary>
        /// Busca en el panel _oPanelColapsableFechas un filtro con la intención de conocer el color principal de los controles,
        /// para contextualizar el color de los paneles Fechas, Filtros y Opciones.
        /// </summary>
        private void obtenerColorFondoPanelesTitulo()
        {
            // Copies the base colour of the first txtFiltroBase found in the Fechas table onto the
            // three collapsible panels and the filters pane, with a light grey title bar; if no
            // such filter exists nothing changes and the Red default is never applied.
            Color _color = Color.Red;
            bool _encontrado = false;
            foreach (Control _oCtrl in _oPanelColapsableFechas._TableLayout.Controls)
            {
                if (_oCtrl is txtFiltroBase)
                {
                    _encontrado = true;
                    _color = ((txtFiltroBase)_oCtrl)._ColorBase;
                    break;
                }
            }

            if (_encontrado)
            {
                _oPanelColapsableFechas.BackColor = _color;
                _oPanelColapsableFiltros.BackColor = _color;
                _oPanelColapsableOpciones.BackColor = _color;
                ewsplitFiltros.Panel2.BackColor = _color;
                ewpanelTituloFiltros.BackColor = Color.FromArgb(255, 240, 240, 240);
            }
        }
        /// <summary>
        /// Binds the grid to the listing, sets the title and paints the chart in direct or listing
        /// mode, then maximises and defers the filter and print/export setup to the first idle
        /// moment.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                #region Controlar ResId - Opciones Herramienta Manipular Resultados
                //Mostrar u ocultar opciones de la herramienta para Manipular Resultados.
                ewpanelBotonera.Name = "ewpanelBotonera";
                ewpanelBotonera.Visible = false;
                tabPage2.Controls.Add(ewpanelBotonera);

                // Binds the grid to the current listing; in direct mode the _Grafica setter has
                // already made this the Grafica's listing.
                gridViewList1._Listado = _Listado;
                #endregion
            }
            catch (Exception ex)
            {
                _MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // After the message the exception is rethrown, so a failure here stops the load.
                throw ex;
            }
            #region Controlar visualizaciones dependiendo de si venimos de directo o no
            // Direct mode takes the title from the Grafica, collapses the side bar and hides both
            // refresh buttons.
            if (_lGraficaDirecta == true) //Venimos desde directo por 2ª vez {No se ha regenerado el objeto de listados}
            {
                _oChart.Titles["TituloGrafica"].Text = _oGrafica._Titulo;
                this.Text = _oGrafica._Titulo;
                splitBase.Panel1Collapsed = true;

                //Controlar Refresh
                btRefrescar1.Visible = false;
                _oImprimirExportar._RefreshButtonVisible = false;
                _Form_PintarGrafico();
            }
            else
            {
                // The title method fills a throwaway label by ref, and its text becomes both the
                // chart title and the window caption.
                ewlabel _olabel = new ewlabel();
                _EstablecerTituloFormulario(ref _olabel);
                _oChart.Titles["TituloGrafica"].Text = _olabel.Text;
                this.Text = _olabel.Text;

                //Llenaremos el gráfico con los resultados del Listado
                _Form_PintarGrafico();
                // Listing mode starts with the filter pane collapsed; the Filtros button opens it.
                _Form_ColapsarPanel2Filtros(true);
            }
            #endregion
            // Attached after the first paint; the handler rewrites doughnut legend items.
            _oChart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(chart1_CustomizeLegend);
            // The Application.Idle subscription that follows runs Evento_Aplicacion_Ociosa once,
            // after the window is up, so cloning the filters does not delay the first paint.
            WindowState = FormWindowState.Maximized;

            //Cargaremos menú y listado de imprimir - exportar en function del tiempo libre que tenga el thread principal
            //Esto hará la ventana más fluida inicialmente
            Application.Idle += new EventHandler(Evento_Aplicacion_Ociosa);
            #endregion
        }
        #region Funciones auxiliares para modificar los diccionarios.
        /// <summary>
        /// Adds or overwrites an entry after trimming trailing spaces from the key, so "txtCliente
        /// " and "txtCliente" share one slot. An overwrite is traced when a debugger is attached,
        /// and a null key throws on TrimEnd.
        /// </summary>
        private void addOrUpdateDiccitonary(Dictionary<String, Object> toDictionary, String tcKey, Object toValue)
        {
            tcKey = tcKey.TrimEnd();
            if (toDictionary.ContainsKey(tcKey))
            {
                toDictionary[tcKey] = toValue;
                Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => addOrUpdateDiccitonary => Posible caso no contemplado. Clave {0} duplicada en diccionario en thread {1}.", tcKey, Thread.CurrentThread.ManagedThreadId));
            }
            else
            {
                toDictionary.Add(tcKey, toValue);
            }
        }
        #endregion
        /// <summary>
        /// Nos basamos en las propiedades del Form y del Listado para rellenar los Diccionarios
        /// Al menos los filtros y opciones serán los que determine Usuario en las funciones DefinirFiltros() y DefinirOpciones() de la herencia.
        /// 
        /// Arrastraremos las columnas basadas en los resultados del Listado.
        /// </summary>
        private void cargaInicialDiccionarios()
        {
            // Builds the side bar in a fixed order: import clones, publish them into _dFiltros and
            // _dOpciones, lay out the filter tables, adjust the Fechas panel, attach the tables to
            // their panels and hide the search controls. Import must come first because every
            // later step reads the clones and the configurations it sets.
            Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => cargaInicialDiccionarios en thread {0}.", Thread.CurrentThread.ManagedThreadId));

            //Importar Fijos
            _Form_ImportarDiccionarios();
            //Importar Variables
            //Sustituir en los dicionarios internos generales los value de los objetos.
            _Form_SustituirDiccionarios();

            //Pintar los diccionarios en los Form 
            try
            {
                // A layout error is shown and rethrown, aborting the rest of the setup.
                _Form_PintarDiccionarios();
            }
            catch (Exception ex)
            {
                _MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                throw ex;
            }

            // Runs after the tables are filled because it removes controls from the first table
            // and shrinks heights measured there.
            AjustarPanelColapsableFechas();

            // Propiedades del panel colapsable de los filtros
            _oPanelColapsableFiltros._TableLayout = _oTableLayoutPanel2Filtros;

            // Propiedades del panel colapsable de las opciones
            _oPanelColapsableOpciones._TableLayout.Controls.Add(_oPanelOpciones);

            //Ocultamos controles:
            OcultarControles();
        }
        /// <summary>
        /// Attaches the fixed-filter table to the Fechas panel and drops each fixed control whose
        /// configuration has nothing to show, shrinking both the table and the panel by the
        /// control's height plus 16; e.g. a 40-pixel Ejercicio control removed shrinks each by 56.
        /// </summary>
        private void AjustarPanelColapsableFechas()
        {
            //Tratar los filtros fijos ( Ejercicio & Fecha )
            _oPanelColapsableFechas._TableLayout = _oTableLayoutPanel1Filtros;
            // Ejercicio is removed only when Desde, Hasta, Unico and Lista are all null; any one
            // of them set keeps the control and loads the configuration into it.
            if (_oCfgEjercicio._Desde == null && _oCfgEjercicio._Hasta == null && _oCfgEjercicio._Unico == null && _oCfgEjercicio._Lista == null)
            {
                _oPanelColapsableFechas._TableLayout.Controls.Remove(_oEjercicioDesdeHasta);
                _oPanelColapsableFechas._TableLayout.Height = _oPanelColapsableFechas._TableLayout.Height - _oEjercicioDesdeHasta.Height - 16;
                _oPanelColapsableFechas.Height = _oPanelColapsableFechas.Height - _oEjercicioDesdeHasta.Height - 16;
            }
            else
            {
                _oEjercicioDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(_oCfgEjercicio);
            }

            // Fecha depends only on _Intervalo, which _Form_ImportarDiccionarios copies from the
            // cloned control.
            if (_oCfgFecha._Intervalo == false)
            {
                _oPanelColapsableFechas._TableLayout.Controls.Remove(_oFechaDesdeHasta);
                _oPanelColapsableFechas._TableLayout.Height = _oPanelColapsableFechas._TableLayout.Height - _oFechaDesdeHasta.Height - 16;
                _oPanelColapsableFechas.Height = _oPanelColapsableFechas.Height - _oFechaDesdeHasta.Height - 16;
            }
            else
            {
                _oFechaDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(_oCfgFecha);
            }
        }
        /// <summary>
        /// Ocultamos controles que jamás habrán de mostrarse. 
        /// </summary>
        private void OcultarControles()
        {
            // Hides the search label and combo when a control of that name exists; each lookup is
            // checked for null first.
            Control _ocontrol = _FindControl("ewlabelBusquedas");
            if (_ocontrol != null)
            {
                _ocontrol.Visible = false;
            }
            _ocontrol = _FindControl("ewcomboBusquedas");
            if (_ocontrol != null)
            {
                _ocontrol.Visible = false;
            }
        }
        /// <summary>
        /// Configuraciones de las herramientas de Imprimir/Exportar. 
        /// </summary>
        private void Form_InitImprimirExportar()
        {
            //Controlar Nombre del listado
            _oImprimirExportar._ReportTitle = (_Listado._Nombre == null || string.IsNullOrEmpty(_Listado._Nombre)) ? "Gráfica" : _Listado._Nombre;
            //Controlar Nombre del fichero de configuración
            _oImprimirExportar._ReportFile = string.IsNullOrEmpty(_Listado._ReportFileGrafica) ? "list_graficas.report" : _Listado._ReportFileGrafica;
            // The user-config name is the listing name trimmed, lowercased and with spaces as
            // underscores, e.g. " Ventas Mensuales" becomes "ventas_mensuales"; a null name gives
            // an empty string. The title and report file above fall back to "Gráfica" and
            // "list_graficas.report" when the listing leaves them empty.
            _oImprimirExportar._ReportFileUserConfig = (_Listado._Nombre == null) ? "" : _Listado._Nombre.Trim().ToLower().Replace(" ", "_");
            // Loads the user configuration with an empty argument after the file names are set.
            _oImprimirExportar._LoadUserConfiguration("");

            if (_Listado != null)
            {
                // Report filters are taken from the listing; the pre-print handler later adds the
                // chart under "grafica".
                _oImprimirExportar._ReportFilters = _Listado._FiltrosReport;
            }
        }
        /// <summary>
        /// True closes the filter pane, pins the base splitter and paints the separator in the form
        /// background so it blends in; false reverses all three.
        /// </summary>
        private void _Form_ColapsarPanel2Filtros(bool tlActivo)
        {
            ewsplitFiltros.Panel2Collapsed = tlActivo;

            if (tlActivo)
            {
                _oColorBarraSeparacion = this.BackColor;
                splitBase.IsSplitterFixed = true;
            }
            else
            {
                _oColorBarraSeparacion = Color.DimGray;
                splitBase.IsSplitterFixed = false;
            }
        }
        /// <summary>
        /// Esta sub programa llena la figura con los resultados del Listado.
        /// </summary>
        private void _Form_PintarGrafico()
        {
            // Picks the data table and X-axis field from the form's listing normally, or from the
            // Grafica in direct mode, then hands them to the chart with the aspect and Grafica and
            // draws.
            DataTable _dtResultados = new DataTable();
            String _cEje = string.Empty;

            if (!_lGraficaDirecta)
            {
                _dtResultados = _Resultados;
                _cEje = _Listado._Eje_X_Graficos;
            }
            else
            {
                // Direct mode also copies the Grafica's type into _eTipoCharArea.
                _dtResultados = _oGrafica._Listado._Resultados;
                _cEje = _oGrafica._X._Campo;
                _eTipoCharArea = _oGrafica._Tipo;
            }

            _oChart._Datos = _dtResultados;
            _oChart._Eje_X = _cEje;
            _oChart._Aspecto_Grafica = _Aspecto_Grafica;
            _oChart._Grafica = _Grafica;

            // Si no tiene aspecto de gráfica y el listado tiene grabado un aspecto de gráfica por defecto (_ConfiguracionGraficosDiponible == true)
            // pinta el aspecto de gráfica preparado en el listado.
            if (String.IsNullOrWhiteSpace(_Aspecto_Grafica) && _Listado._ConfiguracionGraficosDiponible == true)
            {
                // The aspect property wins; the listing's saved JSON configuration is used only
                // when the aspect is blank or whitespace and the listing reports a configuration
                // available.
                _oChart._Aspecto_Grafica = _Listado._ConfiguracionGraficos._GetJSONConfigString();
            }

            // Draws after the data, axis, aspect and Grafica have all been assigned above.
            _oChart._PintarGrafico();

            //Poblar GridViewList con los datos de la gráfica. 
            gridViewList1._Listado = _Listado;

            //Controlar última Fila:
            if (_dtResultados.Rows.Count > 0)
            {
                int _nIndice = 1;
                if (_dtResultados.Columns.Contains("bold")) { _nIndice += 1; }
            }
        }
        /// <summary>
        /// For a chart with any doughnut series, prefixes each legend cell text with the point's
        /// axis label joined by " de ", e.g. label "Enero" and cell "25%" give "Enero de 25%";
        /// other chart types keep their legend.
        /// </summary>
        void chart1_CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            bool _lDoughnut = false;
            if (_oChart.Series.Count > 0)
            {
                for (int x = 0; x < _oChart.Series.Count; x++)
                {
                    // Looks the series up by its own name, so this tests the series at index x;
                    // the first doughnut found stops the scan.
                    if (_oChart.Series[_oChart.Series[x].Name.ToString()].ChartType == SeriesChartType.Doughnut)
                    {
                        _lDoughnut = true;
                        break;
                    }
                }
            }
            if (_lDoughnut)
            {
                foreach (LegendItem _oLegendItem in e.LegendItems)
                {
                    // Requires every legend item to have a second cell and a valid series name and
                    // point index.
                    _oLegendItem.Cells[1].Text = _oChart.Series[_oLegendItem.SeriesName].Points[_oLegendItem.SeriesPointIndex].AxisLabel + " de " + _oLegendItem.Cells[1].Text;
                }
            }
        }
        /// <summary>
        /// Resalta el elemento pasado en negrita y con el color de resaltado del menú
        /// </summary>
        /// <param name="toItem">Elemento para efectuar el marcaje</param>
        /// <param name="tlResaltar">Sólo resalta o cambia de nuevo a su estado anterior</param>
        private void Grafico_Menu_Resaltar_Seleccionados_Unitario(ToolStripMenuItem toItem, Boolean tlResaltar = false)
        {
            // Bold Arial in the menu highlight colour when highlighting, regular Arial in the menu
            // text colour otherwise; the size is kept but the previous font family is not.
            if (tlResaltar)
            {
                toItem.Font = new Font("Arial", toItem.Font.Size, FontStyle.Bold);
                toItem.ForeColor = SystemColors.MenuHighlight;
            }
            else
            {
                toItem.Font = new Font("Arial", toItem.Font.Size);
                toItem.ForeColor = SystemColors.MenuText;
            }
        }
        /// <summary>
        /// Genera imagen Bitmap con posibilidad de escoger una paleta definida
        /// </summary>
        /// <param name="toPaleta">Define el modelo de color</param>
        /// <returns>Regresa imagen generada</returns>
        private Image Grafico_Generar_Gradiente(ChartColorPalette toPaleta)
        {
            // With no palette a blank 20x14 bitmap is returned.
            if (toPaleta == ChartColorPalette.None)
                return new Bitmap(20, 14);

            Color[] _colores = Grafico_Paleta_GetColors(toPaleta);
            // Six swatch colours: palettes with 12 or more entries contribute every second one
            // (indices 0, 2, 4, 6, 8, 10), shorter ones their first six. Every table in
            // Grafico_Paleta_GetColors has at least six entries, so indexing up to 5 stays in
            // range.
            if (_colores.Length >= 12)
            {
                _colores = new Color[] { _colores[0], _colores[2], _colores[4], _colores[6], _colores[8], _colores[10] };
            }
            else
                _colores = new Color[] { _colores[0], _colores[1], _colores[2], _colores[3], _colores[4], _colores[5] };

            // The caller owns the returned bitmap; only the Graphics and brushes are disposed
            // here.
            Bitmap _oBitmap = new Bitmap(20, 14);
            using (Graphics _oGraf = Graphics.FromImage(_oBitmap))
            {
                using (SolidBrush _olBrush1 = new SolidBrush(_colores[0]))
                {
                    using (SolidBrush _olBrush2 = new SolidBrush(_colores[1]))
                    {
                        using (SolidBrush _olBrush3 = new SolidBrush(_colores[2]))
                        {
                            using (SolidBrush _olBrush4 = new SolidBrush(_colores[3]))
                            {
                                using (SolidBrush _olBrush5 = new SolidBrush(_colores[4]))
                                {
                                    using (SolidBrush _olBrush6 = new SolidBrush(_colores[5]))
                                    {
                                        // Inner height 14 - 2 = 12 leaves the top and bottom
                                        // border rows free.
                                        int _nHeight = (_oBitmap.Height - 2);
                                        // One-pixel black outline from (0,0) to (19,13) around the
                                        // 20x14 image.
                                        _oGraf.DrawRectangle(System.Drawing.Pens.Black, 0, 0, (_oBitmap.Width - 1), (_oBitmap.Height - 1));
                                        // Six 3-pixel stripes start at x = 1, 4, 7, 10, 13 and 16,
                                        // covering columns 1 to 18 inside the border.
                                        _oGraf.FillRectangle(_olBrush1, new Rectangle(1, 1, 3, _nHeight));
                                        _oGraf.FillRectangle(_olBrush2, new Rectangle(4, 1, 3, _nHeight));
                                        _oGraf.FillRectangle(_olBrush3, new Rectangle(7, 1, 3, _nHeight));
                                        _oGraf.FillRectangle(_olBrush4, new Rectangle(10, 1, 3, _nHeight));
                                        _oGraf.FillRectangle(_olBrush5, new Rectangle(13, 1, 3, _nHeight));
                                        _oGraf.FillRectangle(_olBrush6, new Rectangle(16, 1, 3, _nHeight));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _oBitmap;
        }
        /// <summary>
        /// Regresa una lista de colores en función de la paleta escogida
        /// </summary>
        /// <param name="toPaleta">Define el modelo de color</param>
        /// <returns>Regresa lista de colores</returns>
        private Color[] Grafico_Paleta_GetColors(ChartColorPalette toPaleta)
        {
            // Returns the fixed colour table for each supported palette; any other value, None
            // included, falls to the default of six entries.
            switch (toPaleta)
            {
                case ChartColorPalette.Berry:
                    return Grafico_Paleta_GetColors(
                        9055202, 12211667, 4286945, 13047173, 255, 9055202, 14315734, 8087790, 12583104, 205, 8388736);
                case ChartColorPalette.Bright:
                    return Grafico_Paleta_GetColors(
                        32768, 255, 8388736, 65280, 16711935, 32896, 16776960, 8421504, 65535, 128, 8388608, 16711680, 8421376,
                        12632256, 16737095, 16770229);
                case ChartColorPalette.BrightPastel:
                    return Grafico_Paleta_GetColors(
                        4295920, 16561217, 14696458, 353426, 12566463, 1719145, 16769922, 1219805, 13265739, 23771, 15979144, 5268353,
                        15841704, 14713610, 7902142);
                case ChartColorPalette.Chocolate:
                    return Grafico_Paleta_GetColors(10506797, 13789470, 9109504, 13468991, 10824234, 16032864, 9127187, 12599296, 11674146, 11951162);
                case ChartColorPalette.EarthTones:
                    return Grafico_Paleta_GetColors(
                        16744448, 12092939, 12599296, 7048739, 13468991, 12632064, 2263842, 13789470, 8421376, 2142890, 16032864, 49152,
                        9419915, 11674146, 9127187, 12582912);
                case ChartColorPalette.Excel:
                    return Grafico_Paleta_GetColors(
                        10066431, 10040166, 16777164, 13434879, 6684774, 16744576, 26316, 13421823, 128, 16711935, 16776960, 65535,
                        8388736, 8388608, 32896, 255);
                case ChartColorPalette.Fire:
                    return Grafico_Paleta_GetColors(
                        16766720, 16711680, 16716947, 14423100, 16747520, 16711935, 16776960, 16729344, 13047173, 14541345);
                case ChartColorPalette.Grayscale:
                    return Grafico_Paleta_GetColors(
                        13158600, 12434877, 11711154, 10987431, 10263708, 9539985, 8816262, 8092539, 7368816, 6645093, 5921370, 5197647,
                        4473924, 3750201, 3026478, 2302755);
                case ChartColorPalette.Light:
                    return Grafico_Paleta_GetColors(
                        15132410, 16773365, 16767673, 16775885, 16770273, 15794160, 15792383, 16119285, 16444375, 14745599);
                case ChartColorPalette.Pastel:
                    return Grafico_Paleta_GetColors(
                        8900331, 3329330, 12211667, 15761536, 4620980, 10145074, 4251856, 16738740, 15787660, 13808780, 9419915, 6591981,
                        14524637, 6266528, 16767673, 16752762);
                case ChartColorPalette.SeaGreen:
                    return Grafico_Paleta_GetColors(
                        3050327, 6737322, 4620980, 35723, 6266528, 3978097, 4772300, 11584734, 16777215, 8900331);
                case ChartColorPalette.SemiTransparent:
                    return Grafico_Paleta_GetColors(
                        16738665, 6946665, 6908415, 16777065, 6946815, 16738815, 13480053, 16756655, 11534255, 11513855, 16777135, 11534335,
                        16756735, 14996917, 10793094, 8494785);
                default:
                    // Six entries keep Grafico_Generar_Gradiente's six-colour selection in range.
                    return Grafico_Paleta_GetColors(0x000000, 0x000000, 0x000000, 0x000000, 0x000000, 0x000000);
            }
        }
        /// <summary>
        /// Regresa un array con colores tipo kolor finales mediante un conjunto de enteros de entrada.
        /// </summary>
        /// <param name="tnArrayValores">Valores de los colores que serán convertidos a principales kolor.</param>
        /// <returns>Regresa un array de colores kolor</returns>
        private static Color[] Grafico_Paleta_GetColors(params int[] tnArrayValores)
        {
            // Each integer goes through Color.FromArgb(int) and is then forced to alpha 255, so
            // its top byte never affects the result and a value with no alpha byte is still
            // opaque.
            return tnArrayValores.Select((value) => { return Color.FromArgb(255, Color.FromArgb(value)); }).ToArray();
        }
        /// <summary>
        /// LLena los controles del FORM Filtros visibles con los arrays de controles de la configuración - Diccionarios.
        /// </summary>
        private void _Form_PintarDiccionarios()
        {
            //Tratamos los filtros fijos Ejercicio y fecha
            int _nAltura = 0;
            // Running heights of the fixed table and the variable table; _nWidth holds the widest
            // requirement across both, so both table widths derive from it.
            int _nAltura2 = 0;
            int _nWidth = 0;
            // The fixed Ejercicio and Fecha controls are added to the first table here, before
            // AjustarPanelColapsableFechas decides whether to remove them.
            Control[] _oFiltrosFijos ={
                    _oEjercicioDesdeHasta,
                    _oFechaDesdeHasta
                };
            // Values are copied into an array so AddRange can add them in dictionary enumeration
            // order.
            Control[] _oFiltros = new Control[_dFiltrosPropiosVariables.Count];
            int _nIndex = 0;
            foreach (Control _oFiltroAux in _dFiltrosPropiosVariables.Values)
            {
                _oFiltros[_nIndex] = _oFiltroAux;
                _nIndex++;
            }

            //Dejar márgenes a 0
            _oTableLayoutPanel1Filtros.Margin = new Padding(0);
            // Table margins are zeroed, so the margin terms in the sums below add nothing.
            _oTableLayoutPanel2Filtros.Margin = new Padding(0);

            //Recorremos todos los controles para obtener la anchura y altura total de la tabla
            foreach (txtFiltroBase _oControl in _oFiltrosFijos)
            {
                // The loops cast to txtFiltroBase, so every fixed and variable entry must be a
                // txtFiltroBase or the foreach throws InvalidCastException.
                _oControl.Margin = new Padding(3, 3, 3, 3);
                int _largoY = _oControl.Height;
                //Ponemos todos los márgenes a 0 y al fijar las innerControls implementaremos el margen.
                _nAltura += _oTableLayoutPanel1Filtros.Margin.Top + _largoY + _oTableLayoutPanel1Filtros.Margin.Bottom;
                //Vemos si es más anchura la del control introducido que el máximo actual y la actualizamos en caso afirmativo.
                if (_nWidth < _oControl._MinDrawSize)
                {
                    _nWidth = _oControl._MinDrawSize;
                }
            }

            // A throwaway scrollbar is created only to read the default vertical scrollbar width.
            VScrollBar _oScroll = new VScrollBar();
            int _nScrollWidth = _oScroll.Width;
            //Recorremos el otro conjunto de filtros que hemos construido como variables
            foreach (txtFiltroBase _oControl in _oFiltros)
            {
                _oControl.Margin = new Padding(3, 3, 3, 3);

                int _largoY = _oControl.Height;
                //Ponemos mayor anchura la table para que le quepa la scrollBar y un poco de margen.
                _nAltura2 += _oTableLayoutPanel2Filtros.Margin.Top + _largoY + _oTableLayoutPanel2Filtros.Margin.Bottom;
                //Vemos si es más anchura la del control introducido que el máximo actual y la actualizamos en caso afirmativo.
                if (_nWidth < _oControl._MinDrawSize + _nScrollWidth + _oControl.Margin.Right + _oControl.Margin.Right)
                {
                    // A variable filter needs its minimum draw width plus the scrollbar and twice
                    // the right margin, e.g. 250 + 17 + 3 + 3 = 273, compared with a fixed
                    // filter's bare 250.
                    _nWidth = _oControl._MinDrawSize + _nScrollWidth + _oControl.Margin.Right + _oControl.Margin.Right;
                }
            }

            #region Añadir and Configurar estilo Visual
            _oTableLayoutPanel1Filtros.Controls.AddRange(_oFiltrosFijos);
            _oTableLayoutPanel2Filtros.Controls.AddRange(_oFiltros);

            // Styling runs after AddRange, on the tables' control collections.
            configurarEstiloVisualFiltros(_oTableLayoutPanel1Filtros.Controls);
            configurarEstiloVisualFiltros(_oTableLayoutPanel2Filtros.Controls);
            #endregion

            #region Configuramos las medidas de la tabla.
            // With zero margins the height is the sum of the control heights, e.g. two 40-pixel
            // fixed filters give 80.
            _oTableLayoutPanel1Filtros.Height = _oTableLayoutPanel1Filtros.Margin.Top + _nAltura + _oTableLayoutPanel1Filtros.Margin.Bottom;
            _oTableLayoutPanel1Filtros.Width = _nWidth;
            _oTableLayoutPanel2Filtros.Height = _oTableLayoutPanel2Filtros.Margin.Top + _nAltura2 + _oTableLayoutPanel2Filtros.Margin.Bottom;
            // The variable table subtracts the scrollbar width and its own right margin and
            // padding from the shared width, e.g. 273 - 17 - 0 minus the padding.
            _oTableLayoutPanel2Filtros.Width = _nWidth - _nScrollWidth - _oTableLayoutPanel2Filtros.Margin.Right - _oTableLayoutPanel2Filtros.Padding.Right;
            #endregion
            #region Configuramos el SplitContainer2 para que tenga la anchura de los filtros personales
            // Panel1 keeps its width when the form resizes.
            splitBase.FixedPanel = FixedPanel.Panel1;
            splitBase.IsSplitterFixed = false;
            // With the side bar collapsed, the splitter goes straight to the filter width plus 6
            // and that value is saved; otherwise the splitter is set to 81 and the filter width
            // plus 6 is saved for the Filtros button.
            if (splitBase.Panel1Collapsed == true)
            {
                splitBase.SplitterDistance = _nWidth + 6;
                _nAnchoSplitFiltros = splitBase.SplitterDistance;
            }
            else
            {
                // Ancho de seguridad para que se vean los botones de cerrar filtros y refrescar datos.
                splitBase.SplitterDistance = 81;
                // Ancho en función a los filtros visibles.
                _nAnchoSplitFiltros = _nWidth + 6;
            }
            #endregion
        }
        /// <summary>
        /// Puts every filter in collapsible mode, docked to the top and auto-sized to its content;
        /// like the layout pass, it requires each control to be a txtFiltroBase.
        /// </summary>
        private void configurarEstiloVisualFiltros(TableLayoutControlCollection toFiltros)
        {
            foreach (txtFiltroBase _oControl in toFiltros)
            {
                _oControl._ModoVisual = ewFiltro.ModoVisual.Colapsible;
                _oControl.Dock = DockStyle.Top;
                _oControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                int _nAnchuraControl = _oControl.Width;
            }
        }
        /// <summary>
        /// Importaremos los diccionarios con información del Listado a los diccionarios del Form = _Filtros y _Opciones.
        /// </summary>
        private void _Form_ImportarDiccionarios()
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => _Form_ImportarDiccionarios en thread {0}.", Thread.CurrentThread.ManagedThreadId));
            // Running right and bottom edges of the controls placed so far, reused for the options
            // after a reset.
            int _nAnchura = 0; int _nAltura = 0;

            #region Filtros
            // Nothing is imported when _Filtros is null or empty, and the fixed dictionary then
            // keeps whatever it held.
            if (_Filtros != null && _Filtros.Count > 0)
            {
                //Nos aseguramos que el primero es Ejercicio desde hasta ya que el segundo depedente del ejercicio
                List<string> _oClavesOrdenadas = new List<string>();
                // Ejercicio is moved to the front and the other keys keep their order, e.g.
                // [txtFechaDesdeHasta, txtCliente, txtEjercicioDesdeHasta] becomes
                // [txtEjercicioDesdeHasta, txtFechaDesdeHasta, txtCliente].
                if (_dFiltros.Keys.Contains("txtEjercicioDesdeHasta")) { _oClavesOrdenadas.Add("txtEjercicioDesdeHasta"); }
                _oClavesOrdenadas.AddRange(_dFiltros.Keys.Except(_oClavesOrdenadas));
                //Recorremos las Keys
                foreach (String _sKeyName in _oClavesOrdenadas)
                {
                    //Creamos los objetos a introducir.
                    Object _oClone = new Object();

                    // Keys come from _dFiltros but controls are read from _Filtros, so every key
                    // must exist in _Filtros.
                    switch (_sKeyName)
                    {
                        //En función de si es particular o no creamos una clase particular 
                        case "txtEjercicioDesdeHasta":
                            // The Ejercicio clone is rebuilt from its configuration, recoloured
                            // from the Filtros panel and marked active.
                            _oEjercicioDesdeHasta = (txtEjercicioDesdeHasta)_Form_ClonarControl(_Filtros[_sKeyName], true);
                            //Añadimos los nuevos colores a el controles clonados y los del diccionario interno.
                            _oEjercicioDesdeHasta._ColorActivo = _oPanelColapsableFiltros._ColorFondo;
                            _oEjercicioDesdeHasta._ColorBase = _oPanelColapsableFiltros._ColorFondo;
                            _oEjercicioDesdeHasta._oFiltroDesde.BackColor = _oPanelColapsableFiltros._ColorFondo;
                            _oEjercicioDesdeHasta._oFiltroDesde._btBrowser.BackColor = _oPanelColapsableFiltros._ColorFondo;
                            _oEjercicioDesdeHasta._oFiltroHasta.BackColor = _oPanelColapsableFiltros._ColorFondo;
                            _oEjercicioDesdeHasta._ColorFuenteActivo = _oPanelColapsableFiltros._ColorTextoControl;
                            _oEjercicioDesdeHasta._ColorFuenteBase = _oPanelColapsableFiltros._ColorTextoControl;

                            //Update colors filtro1
                            _oEjercicioDesdeHasta._MarcarFiltroActivo(_oEjercicioDesdeHasta, true);
                            _oEjercicioDesdeHasta._Mostrar_Mante = false;
                            // The visual configuration is recomputed from the listing's filters,
                            // not taken from the clone.
                            _oCfgEjercicio = _Listado._ConvertFilterToVisual("Ejercicio", _Listado._Filtros);
                            break;
                        case "txtFechaDesdeHasta":
                            _oFechaDesdeHasta = (txtFechaDesdeHasta)_Form_ClonarControl(_Filtros[_sKeyName], true);
                            //Añadimos los nuevos colores a el controles clonados y los del diccionario interno.
                            _oFechaDesdeHasta._ColorActivo = _oPanelColapsableFiltros._ColorFondo;
                            _oFechaDesdeHasta._ColorBase = _oPanelColapsableFiltros._ColorFondo;
                            _oFechaDesdeHasta._oFiltroDesde.BackColor = _oPanelColapsableFiltros._ColorFondo;
                            _oFechaDesdeHasta._oFiltroHasta.BackColor = _oPanelColapsableFiltros._ColorFondo;
                            _oFechaDesdeHasta._ColorFuenteActivo = _oPanelColapsableFiltros._ColorTextoControl;
                            _oFechaDesdeHasta._ColorFuenteBase = _oPanelColapsableFiltros._ColorTextoControl;

                            //Update colors filtro1
                            _oFechaDesdeHasta._MarcarFiltroActivo(_oFechaDesdeHasta, true);
                            _oFechaDesdeHasta._Mostrar_Mante = false;
                            _oCfgFecha = _Listado._ConvertFilterToVisual("Fecha", _Listado._Filtros);
                            // The interval flag follows the cloned control, so
                            // AjustarPanelColapsableFechas removes the date range when the clone
                            // has none.
                            _oCfgFecha._Intervalo = _oFechaDesdeHasta._Intervalo;
                            break;
                        //Otro en cas que tengamos dos filtros visuales personalizados con comportamientos visuales idénticos
                        default:
                            // Any other filter is cloned and filed by name; a later key whose
                            // trimmed name matches overwrites the earlier clone.
                            _oClone = _Form_ClonarControl(_Filtros[_sKeyName], true);
                            Control toControl = (Control)_oClone;
                            toControl.Margin = new Padding(0);
                            addOrUpdateDiccitonary(_dFiltrosPropiosVariables, toControl.Name, _oClone);
                            // Each clone is placed at the running right/bottom corner, e.g. a
                            // 200x30 first control at (0,0) puts the next at (200,30).
                            toControl.Location = new Point(_nAnchura, _nAltura);
                            if (_nAnchura < toControl.Location.X + toControl.Width)
                            {
                                _nAnchura = toControl.Location.X + toControl.Width;
                            }
                            if (_nAltura < toControl.Location.Y + toControl.Height)
                            {
                                _nAltura = toControl.Location.Y + toControl.Height;
                            }

                            // Only txtFiltroBase clones get the panel colours and a copy of the
                            // source filter's values.
                            txtFiltroBase _oFiltro = _oClone as txtFiltroBase;
                            if (_oFiltro != null)
                            {
                                aplicarEstiloFiltrosGraficas(ref _oFiltro);
                                IEwFiltro _oAuxClone = (txtFiltroBase)_oClone;
                                ((txtFiltroBase)_Filtros[_sKeyName])._CopyFilterToFilter(ref _oAuxClone);
                            }

                            break;
                    }
                }
                // Both fixed entries are written even when the listing had no such key; the field
                // defaults then fill the slots.
                addOrUpdateDiccitonary(_dFiltrosPropiosFijos, "txtEjercicioDesdeHasta", _oEjercicioDesdeHasta);
                addOrUpdateDiccitonary(_dFiltrosPropiosFijos, "txtFechaDesdeHasta", _oFechaDesdeHasta);
                // Links the Ejercicio control to the Fecha control as its related filter.
                _oEjercicioDesdeHasta._FiltroRelacionado = _oFechaDesdeHasta;
            }
            #endregion
            #region Opciones
            //Pintamos el panel referente a opciones añadiendo el estilo visual correspondiente.
            _oPanelOpciones.BackColor = _oPanelColapsableFiltros._ColorFondo;
            ewlabelFiltrosTitulo.ForeColor = _oPanelColapsableFiltros._ColorTextoTitulo;
            if (_Opciones != null && _Opciones.Count > 0)
            {
                //Reiniciamos variables
                _nAnchura = 0;
                _nAltura = 0;

                //Obteo de los riegistros
                foreach (Object _oRegistro in _Opciones.Values)
                {
                    // Options are cloned without the configuration path, through their _Clonar
                    // method.
                    Control toControl = (Control)_Form_ClonarControl(_oRegistro, false);
                    toControl.Margin = new Padding(0);

                    // A control with zero height gets at least 3 top and 5 right padding, e.g.
                    // (0,0,0,0) becomes (0,3,5,0); larger existing values are kept.
                    if (toControl.Height == 0)
                    {
                        int _nLeft = Math.Max(toControl.Padding.Left, 0);
                        int _nTop = Math.Max(toControl.Padding.Top, 3);
                        int _nRight = Math.Max(toControl.Padding.Right, 5);
                        int _nBottom = Math.Max(toControl.Padding.Bottom, 0);

                        toControl.Padding = new Padding(_nLeft, _nTop, _nRight, _nBottom);
                    }
                    //Ahorramos Dock a los FlowLayOutPanel para que pueda ajustarse a la anchura mínima del Panel contenedor
                    if (toControl is ewFlowLayoutPanel)
                    {
                        // Flow panels lose their Dock and start at x = 0.
                        toControl.Dock = DockStyle.None;
                        //Su altura mínima se calcula a partir de la altura de cada control más los márgenes.
                        _nAnchura = 0;
                        int _nReferenceHeight = 0;
                        foreach (Control _oControl in toControl.Controls)
                        {
                            int _nHeightSub = _oControl.Height > _oControl.PreferredSize.Height ? _oControl.Height : _oControl.PreferredSize.Height;
                            // The minimum height adds, per child, the larger of Height and
                            // PreferredSize.Height plus the flow panel's top and bottom padding;
                            // children of 20 and 24 with padding 3/0 give 23 + 27 = 50, then the
                            // options panel's top padding and 5 more.
                            _nReferenceHeight += _nHeightSub + toControl.Padding.Top + toControl.Padding.Bottom;
                        }
                        toControl.MinimumSize = new Size(0, _nReferenceHeight + _oPanelOpciones.Padding.Top + 5);
                    }
                    _oPanelOpciones.Controls.Add(toControl);

                    //Redefinimos posición del píxel top y left
                    toControl.Location = new Point(_nAnchura, _nAltura);
                    //Obtenemos máxima anchura y actualizamos la variable
                    if (_nAnchura < toControl.Location.X + toControl.Width)
                    {
                        _nAnchura = toControl.Location.X + toControl.Width;
                    }
                    //Obtenemos máxima altura y actualizamos la variable
                    if (_nAltura < toControl.Location.Y + toControl.Height)
                    {
                        _nAltura = toControl.Location.Y + toControl.Height;
                    }
                }
                // The options panel is sized to the bounding box of its children.
                _oPanelOpciones.Size = _Form_MedidaMinimaPanel(_oPanelOpciones);
            }

            #endregion
        }
        /// <summary>
        /// Gives a variable filter the same colours as the fixed ones and marks it active; the ref
        /// parameter is never reassigned.
        /// </summary>
        private void aplicarEstiloFiltrosGraficas(ref txtFiltroBase toFiltro)
        {
            toFiltro._ColorActivo = _oPanelColapsableFiltros._ColorFondo;
            toFiltro._ColorBase = _oPanelColapsableFiltros._ColorFondo;
            toFiltro._oFiltroDesde.BackColor = _oPanelColapsableFiltros._ColorFondo;
            toFiltro._oFiltroHasta.BackColor = _oPanelColapsableFiltros._ColorFondo;
            toFiltro._ColorFuenteActivo = _oPanelColapsableFiltros._ColorTextoControl;
            toFiltro._ColorFuenteBase = _oPanelColapsableFiltros._ColorTextoControl;
            toFiltro._MarcarFiltroActivo(toFiltro, true);
        }
        /// <summary>
        /// Se sustituyen los diccionarios del Form que habíamos importado. 
        /// Los basados en los Listados y enetmdido listado para ver Filtros - Opciones modificados y proponer los personales
        /// </summary>
        private void _Form_SustituirDiccionarios()
        {
            // Rebuilds _dFiltros and _dOpciones from the clones, fixed filters first, and makes
            // each clone visible.
            Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => _Form_SustituirDiccionarios en thread {0}.", Thread.CurrentThread.ManagedThreadId));

            _dFiltros.Clear();
            _dOpciones.Clear();
            foreach (Control _ocontrol in _dFiltrosPropiosFijos.Values)
            {
                _ocontrol.Visible = true;
                // Dictionary.Add throws ArgumentException if a fixed clone and a variable clone
                // share a name.
                _dFiltros.Add(_ocontrol.Name, _ocontrol);
            }
            foreach (Control _ocontrol in _dFiltrosPropiosVariables.Values)
            {
                _ocontrol.Visible = true;
                _dFiltros.Add(_ocontrol.Name, _ocontrol);
            }

            //Atacamos ahora los controles internos del panel
            _Form_ObtenerControlesRecursivo(_oPanelOpciones, ref _dOpciones);
        }

        /// <summary>
        /// Walks the options panel. Every visited control gets the panel background; containers are
        /// recursed into and made visible, and leaves are recoloured and added to the options
        /// dictionary by name. Containers themselves are not added, e.g. a panel holding label lblA
        /// and checkbox chkB yields only lblA and chkB.
        /// </summary>
        private void _Form_ObtenerControlesRecursivo(Control toControlOrigen, ref Dictionary<String, Object> toDiccionario)
        {
            toControlOrigen.BackColor = _oPanelColapsableFiltros._ColorFondo;

            // Radio groups and ewtxtcodlabel are treated as leaves even though they have children,
            // so each is registered as one entry.
            if (toControlOrigen.HasChildren &&
                toControlOrigen is ewradiobuttonGroup == false &&
                toControlOrigen is brinoria.txtbox.UserControls.ewtxtcodlabel == false)
            {
                toControlOrigen.Visible = true;
                foreach (Control _oCtrl in toControlOrigen.Controls)
                {
                    _Form_ObtenerControlesRecursivo(_oCtrl, ref toDiccionario);
                }
            }
            else
            {
                toControlOrigen.Visible = true;
                // ewlabel
                if (toControlOrigen is ewlabel)
                {
                    ((ewlabel)toControlOrigen)._PropiedadesDeEstilos._ColorFuente = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.ForeColor = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.BackColor = _oPanelColapsableFiltros._ColorFondo;
                }

                if (toControlOrigen is ewcheckbox)
                {
                    ((ewcheckbox)toControlOrigen)._PropiedadesDeEstilos._ColorFuente = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.ForeColor = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.BackColor = _oPanelColapsableFiltros._ColorFondo;
                }

                if (toControlOrigen is ewradiobutton)
                {
                    ((ewradiobutton)toControlOrigen)._PropiedadesDeEstilos._ColorFuente = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.ForeColor = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.BackColor = _oPanelColapsableFiltros._ColorFondo;
                }

                if (toControlOrigen is ewradiobuttonGroup)
                {
                    // Each child of a radio group is cast to ewradiobutton, and any other child
                    // type throws.
                    foreach (ewradiobutton _otcRB in toControlOrigen.Controls)
                    {
                        _otcRB._PropiedadesDeEstilos._ColorFuente = _oPanelColapsableFiltros._ColorTextoControl;
                        _otcRB.ForeColor = _oPanelColapsableFiltros._ColorTextoControl;
                        _otcRB.BackColor = _oPanelColapsableFiltros._ColorFondo;
                    }
                }

                if (toControlOrigen is brinoria.txtbox.UserControls.ewtxtcodlabel)
                {
                    toControlOrigen.ForeColor = _oPanelColapsableFiltros._ColorTextoControl;
                    toControlOrigen.BackColor = _oPanelColapsableFiltros._ColorFondo;
                }

                // A name seen twice keeps the last control visited.
                addOrUpdateDiccitonary(toDiccionario, toControlOrigen.Name, toControlOrigen);
            }

        }
        /// <summary>
        /// Clonamos objeto indistitamente del timpo que sea.
        /// </summary>
        /// <param name="toControl">OBJECT introducido a clonar</param>
        /// <returns></returns>
        private Object _Form_ClonarControl(Object toControl, bool tlUsarConfig = false)
        {
            // The trace argument casts toControl to Control whether or not a debugger is attached,
            // so toControl must be a Control.
            Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => _Form_ClonarControl => Control {0} en thread {1}.", ((Control)toControl).Name, Thread.CurrentThread.ManagedThreadId));
            // With tlUsarConfig a filter is rebuilt rather than copied: a new instance of the same
            // runtime type, collapsible, fixed width, loaded from the source's configuration and
            // given the source's Name. The type needs a public parameterless constructor.
            if (tlUsarConfig && toControl is txtFiltroBase)
            {
                ConfiguradorFiltroVisual _oConfig = ((txtFiltroBase)toControl)._ToConfiguradorFiltroVisual();
                Object _oClone = Activator.CreateInstance(toControl.GetType());
                ((txtFiltroBase)_oClone)._ModoVisual = ewFiltro.ModoVisual.Colapsible;
                ((txtFiltroBase)_oClone)._AnchoFijoFiltros = true;
                ((txtFiltroBase)_oClone)._SetValuesFrom_ConfiguradorFiltroVisual(_oConfig);
                ((txtFiltroBase)_oClone).Name = ((Control)toControl).Name;
                return _oClone;
            }
            else
            {
                //La necesidad de aislar el thread actual se debe a los puntos annteriores donde se requieren clones de informes que han de aplicarse a un form existente.
                    Type type = toControl.GetType();
                    // Otherwise the type must expose a public parameterless instance method named
                    // _Clonar.
                    MethodInfo _method = type.GetMethod("_Clonar", Type.EmptyTypes);
                    // A blank instance is made first, so if _Clonar is missing or fails, the error
                    // is logged and this blank instance is returned instead of an exception.
                    Object _oClone = Activator.CreateInstance(type);
                    try
                    {
                        if (_method != null)
                        {
                            _oClone = _method.Invoke(toControl, null);
                        }
                        else
                        {
                            throw new Exception("Hi, Developer... no hay método _Clonar() para un control de tipo: " + toControl.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    }
                    return _oClone;
            }
        }
        #region Medidas minimas para un panel tangente a sus controles. 
        /// <summary>
        /// Bounding box of the children measured from the panel origin, with 0x0 for an empty
        /// panel; e.g. children at (0,0) 100x20 and (0,20) 80x30 give 100x50.
        /// </summary>
        private Size _Form_MedidaMinimaPanel(ewpanel toPanel)
        {
            int _nWidth = 0, _nHeight = 0;
            foreach (Control _control in toPanel.Controls)
            {
                if (_control.Location.X + _control.Width > _nWidth)
                {
                    _nWidth = _control.Location.X + _control.Width;
                }
                if (_control.Location.Y + _control.Height > _nHeight)
                {
                    _nHeight = _control.Location.Y + _control.Height;
                }
            }
            return new Size(_nWidth, _nHeight);
        }

        /// <summary>
        /// Same measure for an ewRecuadro.
        /// </summary>
        private Size _Form_MedidaMinimaPanel(ewRecuadro toPanel)
        {
            int _nWidth = 0, _nHeight = 0;
            foreach (Control _control in toPanel.Controls)
            {
                if (_control.Location.X + _control.Width > _nWidth)
                {
                    _nWidth = _control.Location.X + _control.Width;
                }
                if (_control.Location.Y + _control.Height > _nHeight)
                {
                    _nHeight = _control.Location.Y + _control.Height;
                }
            }
            return new Size(_nWidth, _nHeight);
        }
        #endregion
        #region Eventos

        #region Eventos del menú del gráfico
        /// <summary>
        /// The palette comes from the clicked item's Name parsed as a ChartColorPalette member; on
        /// a failed parse TryParse sets the value to the enum default, None, and that value is
        /// applied.
        /// </summary>
        private void _oToolStripTiposGrafica__Color_Seleccionado(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ChartColorPalette _oPaleta = ChartColorPalette.SeaGreen;

                Enum.TryParse<ChartColorPalette>(((System.Windows.Forms.ToolStripItem)sender).Name, out _oPaleta);

                _oChart.Palette = _oPaleta;
            }
        }
        /// <summary>
        /// Toggles the value labels on the chart.
        /// </summary>
        private void _oToolStripTiposGrafica__Tipo_Grafica_Valores(object sender, EventArgs e)
        {
            _oChart._Visibilidad_Valores();
        }
        private void _oToolStripColoresGrafica__Color_Seleccionado(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ChartColorPalette _oPaleta = ChartColorPalette.SeaGreen;

                Enum.TryParse<ChartColorPalette>(((System.Windows.Forms.ToolStripItem)sender).Name, out _oPaleta);

                _oChart.Palette = _oPaleta;
            }
        }
        /// <summary>
        /// Each type handler assigns its own TipoGrafica to the chart.
        /// </summary>
        private void _oToolStripTiposGrafica__Tipo_Grafica_Circular(object sender, EventArgs e)
        {
            _oChart._Tipo_Grafica = TipoGrafica.Pie;
        }
        private void _oToolStripTiposGrafica__Tipo_Grafica_Cilindros(object sender, EventArgs e)
        {
            _oChart._Tipo_Grafica = TipoGrafica.Cylinder;
        }
        private void _oToolStripTiposGrafica__Tipo_Grafica_Lineas(object sender, EventArgs e)
        {
            _oChart._Tipo_Grafica = TipoGrafica.Line;
        }
        private void _oToolStripTiposGrafica__Tipo_Grafica_Puntos(object sender, EventArgs e)
        {
            _oChart._Tipo_Grafica = TipoGrafica.Point;
        }
        private void _oToolStripTiposGrafica__Tipo_Grafica_Barras(object sender, EventArgs e)
        {
            _oChart._Tipo_Grafica = TipoGrafica.Bar;
        }
        private void _oToolStripTiposGrafica__Tipo_Grafica_Area(object sender, EventArgs e)
        {
            _oChart._Tipo_Grafica = TipoGrafica.Area;
        }
        /// <summary>
        /// Flips the chart's own 3D flag on each press.
        /// </summary>
        private void _oToolStripTiposGrafica__Tipo_Grafica_3D(object sender, EventArgs e)
        {
            _oChart._3DEnabled = !_oChart._3DEnabled;
        }
        #endregion


        /// <summary>
        /// Reajusta la anchura de los filtros colapsables al modificar el tamaño de la barra de filtros.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_splitBase_SplitterMoved(object sender, SplitterEventArgs e)
        {
            //_oPanelColapsableFechas
            foreach (Control _oCtrlFecha in _oPanelColapsableFechas._TableLayout.Controls)
            {
                // Only collapsible filters wider than the Fechas panel are resized; switching
                // AutoSize on and then off measures the natural width.
                if ((_oCtrlFecha is txtFiltroBase && (_oCtrlFecha as txtFiltroBase)._ModoVisual == ewFiltro.ModoVisual.Colapsible) && _oPanelColapsableFechas.Width < _oCtrlFecha.Width)
                {
                    int _controlWidthActual = 0;
                    int _controlWidthInicial = _oCtrlFecha.Width;
                    (_oCtrlFecha as txtFiltroBase).AutoSize = true;
                    _controlWidthActual = _oCtrlFecha.Width;
                    (_oCtrlFecha as txtFiltroBase).AutoSize = false;

                    // The natural width is used if it changed and fits; otherwise the width
                    // becomes the panel width minus 4. E.g. with a 300 panel and a 340 control, a
                    // natural 280 gives 280 and a natural 340 gives 296.
                    if (_controlWidthActual != _controlWidthInicial && _controlWidthActual <= _oPanelColapsableFechas.Width)
                    {
                        _oCtrlFecha.Width = _controlWidthActual;
                    }
                    else
                    {
                        _oCtrlFecha.Width = _oPanelColapsableFechas.Width - 4;
                    }
                }
            }

            //_oPanelColapsableFiltros
            foreach (Control _oCtrl in _oPanelColapsableFiltros._TableLayout.Controls)
            {
                // In the Filtros panel the natural width is applied without checking that it fits.
                if ((_oCtrl is txtFiltroBase && (_oCtrl as txtFiltroBase)._ModoVisual == ewFiltro.ModoVisual.Colapsible) && _oPanelColapsableFiltros.Width < _oCtrl.Width)
                {
                    int _controlWidthActual = 0;
                    (_oCtrl as txtFiltroBase).AutoSize = true;
                    _controlWidthActual = _oCtrl.Width;
                    (_oCtrl as txtFiltroBase).AutoSize = false;

                    _oCtrl.Width = _controlWidthActual;
                }
            }
        }
        #region Eventos de Refrescar, Valores, Convertir en jpg y PaletasColores.
        /// <summary>
        /// Wired to the refresh button and to tab changes.
        /// </summary>
        private void Evento_btRefrescar1_Click(object sender, EventArgs e)
        {
            _RefreshGrafica();
        }
        /// <summary>
        /// Método usado para refrescar las graficas en el imprimir/exportar.
        /// </summary>
        public void _ImprimirExportarRefreshListado()
        {
            _RefreshGrafica();
        }
        /// <summary>
        /// Al terminar el proceso recogemos los resultados del Listado y volvemos a pintar la gráfica.
        /// </summary>
        private void _oProcessBar__Delegar_OnCompleteWork()
        {
            // The results are read back from the listing after _Execute. A null result is reported
            // as an error and the chart is not repainted.
            _Resultados = ((Listados)_Listado)._Resultados;

            if (_Resultados != null)
            {
                //Ejecutar adicional en _Resultados si existe.
                if (_Resultados.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_PropiedadesListado["ADICIONAL"].ToString()))
                {
                    // Runs only when there are rows and a non-blank ADICIONAL property; its
                    // returned table replaces _Resultados before painting.
                    _Resultados = _ExecuteAdicional(_Resultados);
                }
            }
            else
            {
                _ShowError("Se ha producido un error recuperando los resultados del Listado.");
            }
            // The chart repaints only when there are results to show.
            if (_Resultados != null)
            {
                _Form_PintarGrafico();
            }
            //Cambiamos la imagen para que indique que finalizado el proceso.
            _oImprimirExportar._RefreshImage = brinoria.images.Properties.Resources.refresh;
        }

        /// <summary>
        /// Work step: executes the listing, then closes the progress bar and drops the reference to
        /// it.
        /// </summary>
        private void _oProcessBar__Delegar_Work()
        {
            ((Listados)_Listado)._Execute();
            _oProcessBar.Close();
            _oProcessBar = null;
        }
        /// <summary>
        /// Remembers the 3D state, pushes the visual filters and options into the listing and, when
        /// _Valid passes, starts a ProcessBar that executes the listing and repaints on completion.
        /// Without listing properties, direct mode only reformats the grid columns for the report.
        /// </summary>
        private void _RefreshGrafica()
        {
            if (_oChart != null)
            {
                // Read before the listing runs, from the chart area named "Area".
                _lPrevious3DEnabled = _oChart.ChartAreas["Area"].Area3DStyle.Enable3D;
            }
            if (_PropiedadesListado != null)
            {
                _Listado._ConvertVisualFiltersOptionsToObjects(_Filtros, _Opciones);
                // An invalid filter set stops here with no run and the refresh image unchanged.
                if (_Valid())
                {
                    //Cambiamos la imagen para que indique que estamos dentro del proceso Refrescar.
                    _oImprimirExportar._RefreshImage = brinoria.images.Properties.Resources.loading_small;
                    _oProcessBar = new ProcessBar(false, "");                  
                    // Both handlers are attached before _Start, so neither step can fire
                    // unhandled.
                    _oProcessBar._Delegar_Work += new ProcessBar.Delegar_Work(_oProcessBar__Delegar_Work);
                    _oProcessBar._Delegar_OnCompleteWork += new ProcessBar.Delegar_OnCompleteWork(_oProcessBar__Delegar_OnCompleteWork);
                    _oProcessBar._Start();
                }
            }
            else if (_lGraficaDirecta)
            {
                gridViewList1._ForceColumnFormatForReport();
            }
        }
        /// <summary>
        /// Declaración de eventos - Ventas 50
        /// </summary>
        #region Eventos upper-right
        private void Evento_NovaPaleta_Click(object sender, EventArgs e)
        {
            // Same parsing as the toolbar palette handler; a failed parse yields None.
            ChartColorPalette _oPaleta = ChartColorPalette.SeaGreen;

            Enum.TryParse<ChartColorPalette>(((System.Windows.Forms.ToolStripItem)sender).Name, out _oPaleta);

            _oChart.Palette = _oPaleta;
        }
        private void Evento_btValores1_Click(object sender, EventArgs e)
        {
            _oChart._Visibilidad_Valores();
        }
        /// <summary>
        /// Runs the print/export preparation directly with a local flag.
        /// </summary>
        private void Evento_btImprimir1_Click(object sender, EventArgs e)
        {
            bool tlOk = true;
            Evento_ImprimirExportar__Click_Before(ref tlOk);
        }
        /// <summary>
        /// The column name is the menu item's Name, or the sender's ToString otherwise, e.g. a
        /// string sender "Importe" names column "Importe".
        /// </summary>
        private void Evento_ColumnasVisibles_Click(object sender, EventArgs e)
        {
            string _cColumna = string.Empty;
            if (sender is ToolStripMenuItem)
                _cColumna = ((ToolStripMenuItem)sender).Name;
            else
                _cColumna = sender.ToString();
            _oChart._Visibilidad_Columna(_cColumna);
        }
        #endregion

        /// <summary>
        /// Prepares print and export: initialises print/export if the idle pass has not, files the
        /// chart under "grafica", builds a renamed copy of the results and lets the listing's
        /// custom print take over when it chooses.
        /// </summary>
        private void Evento_ImprimirExportar__Click_Before(ref bool tlOk)
        {
            //Control de diferido en la carga del objeto cuando activamos esta pestaña.
            if (!_lImprimirExportar_Cargado) { Form_InitImprimirExportar(); }

            #region Añadimos la gráfica a la clave "grafica"
            // The chart replaces any earlier "grafica" entry, so repeated prints carry the current
            // chart.
            if (_oImprimirExportar._ReportFilters.ContainsKey("grafica"))
            {
                _oImprimirExportar._ReportFilters["grafica"] = _oChart;
            }
            else
            {
                _oImprimirExportar._ReportFilters.Add("grafica", _oChart);
            }
            #endregion

            DataTable _oTable = new DataTable();
            // The copy is renamed so the source table keeps its column names.
            if (_lGraficaDirecta)
            {
                _oTable = _oGrafica._Listado._Resultados.Copy();
            }
            else
            {
                _oTable = _Resultados.Copy();
            }

            // Columns other than "bold" are renamed by 1-based position, and the count still
            // includes the bold column; e.g. [Mes, bold, Importe] becomes [Col1, bold, Col3] with
            // DisplayIndex 1 and 3.
            for (int _nColumna = 1; _nColumna <= _oTable.Columns.Count; _nColumna++)
            {
                if (_oTable.Columns[_nColumna - 1].ColumnName.ToLower() != "bold")
                {
                    _oTable.Columns[_nColumna - 1].ColumnName = "Col" + _nColumna.ToString();

                    //Problemas en los datos de gráficas que muestran valores monetarios - Se ven reflejados los formatos pero no las divisas en impresión
                    //Mediante la propiedad Extended de la columna remarcamos manualmente la divisa a mostrar.
                    if (_oTable.Columns[_nColumna - 1].ExtendedProperties["Divisa"] != null)
                    {
                        // A column carrying a Divisa extended property gets its currency symbol in
                        // the caption, e.g. "Importe" becomes "Importe (X) " for symbol X,
                        // trailing space included.
                        _oTable.Columns[_nColumna - 1].Caption = _oTable.Columns[_nColumna - 1].Caption + " (" + ((DivisaConfiguracion)_oTable.Columns[_nColumna - 1].ExtendedProperties["Divisa"]).ObtenerSimboloDivisa() + ") ";
                    }

                    if (_oTable.Columns[_nColumna - 1].ExtendedProperties.ContainsKey("DisplayIndex"))
                    {
                        _oTable.Columns[_nColumna - 1].ExtendedProperties["DisplayIndex"] = _nColumna;
                    }
                    else
                    {
                        _oTable.Columns[_nColumna - 1].ExtendedProperties.Add("DisplayIndex", _nColumna);
                    }

                }
            }

            // tlOk is the inverse of _PrintPersonalize: when the listing handles the print itself,
            // the standard report gets an empty table.
            tlOk = !_Listado._PrintPersonalize(_oTable);
            _oImprimirExportar._ReportResults = tlOk == true ? _oTable : new DataTable();
            // The report title is the chart's current title.
            _oImprimirExportar._ReportTitle = _oChart.Titles["TituloGrafica"].Text;
        }

        private void Evento_Customizar_Grafico(object sender, EventArgs e)
        {
            // Month labels are added only when the X-axis maximum is exactly 367.
            if (_oChart.ChartAreas[0].AxisX.Maximum == 367)//sólo cuando es basado en días - modifica los dias de cada mes
            {
                //Añade los Labels - El primero is 1
                int _x = 1;

                //Meses -> 1 - 12
                int _y = 0;
                // Twelve labels named by the current culture's month names, so they follow the UI
                // language.
                for (int i = 1; i <= 12; i++)
                {
                    //Nombre del mes
                    string _cMes = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i);
                    //Inicializamos el valor obteniendo los días que tienen los meses
                    int _nDias = 0;

                    #region Escogemos el número de días a añadir con cada iteración
                    // February counts 29 days, so the twelve spans total 366.
                    switch (i)
                    {
                        case 1:
                            _nDias = 31;
                            break;
                        case 2:
                            _nDias = 29;
                            break;
                        case 3:
                            _nDias = 31;
                            break;
                        case 4:
                            _nDias = 30;
                            break;
                        case 5:
                            _nDias = 31;
                            break;
                        case 6:
                            _nDias = 30;
                            break;
                        case 7:
                            _nDias = 31;
                            break;
                        case 8:
                            _nDias = 31;
                            break;
                        case 9:
                            _nDias = 30;
                            break;
                        case 10:
                            _nDias = 31;
                            break;
                        case 11:
                            _nDias = 30;
                            break;
                        case 12:
                            _nDias = 31;
                            break;
                    }
                    #endregion

                    //_y empieza a 0. Tengamos en cuenta que el label ha de ser situado en el final del mes
                    _y += _nDias;
                    // Each label spans from the month's first day to its last: January 1-31,
                    // February 32-60, March 61-91, through December 336-366, drawn in row 1 with
                    // side line marks.
                    _oChart.ChartAreas[0].AxisX.CustomLabels.Add(_x, _y, _cMes, 1, LabelMarkStyle.LineSideMark);

                    //Ahora incrementamos por el contrario el valor de _x el cual se inicializa en 1
                    _x += _nDias;
                }
            }
        }

        private void Evento_Aplicacion_Ociosa(object sender, System.EventArgs e)
        {

            // Unsubscribes first so this runs only once, on the first idle after load.
            Application.Idle -= new EventHandler(Evento_Aplicacion_Ociosa);
            Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => Evento_Aplicacion_Ociosa en thread {0}.", Thread.CurrentThread.ManagedThreadId));

            cargaInicialDiccionarios();
            _lDiccionariosCargados = true;
            Form_InitImprimirExportar();

            _lImprimirExportar_Cargado = true;
        }
        #endregion
        #region Eventos paint para marginar con color el splitter filtros
        private void Evento_Barra_Separacion(object sender, PaintEventArgs e)
        {
            var _oCtrl = sender as SplitContainer;
            if (_oCtrl != null)
            {
                // A 50-pixel pen drawn across the middle, 5 pixels in from each side, e.g. at y =
                // 336 for a 672-pixel-high container, gives the splitter area the separator
                // colour.
                Pen _oLapiz = new Pen(_oColorBarraSeparacion, 50);
                int _nMedio = _oCtrl.Height / 2;
                Point _oPuntoI = new Point(5, _nMedio);
                Point _oPuntoF = new Point(_oCtrl.Width - 5, _nMedio);
                e.Graphics.DrawLine(_oLapiz, _oPuntoI, _oPuntoF);
            }
        }
        #endregion
        #region Eventos Pulsar botones panales desplegabkes
        /// <summary>
        /// Opens the filters: builds the dictionaries first if the idle pass has not, hides the
        /// button pane, shows the filter pane and restores the width saved by
        /// _Form_PintarDiccionarios.
        /// </summary>
        private void Evento_btFiltros_Click(object sender, EventArgs e)
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format(@"frmGraficaVentas => Evento_btFiltros_Click en thread {0}.", Thread.CurrentThread.ManagedThreadId));
            if (!_lDiccionariosCargados)
            {
                cargaInicialDiccionarios();
            }
            this.ewsplitFiltros.Panel1Collapsed = true;
            this._Form_ColapsarPanel2Filtros(false);
            this.splitBase.SplitterDistance = _nAnchoSplitFiltros;
        }
        /// <summary>
        /// Closes the filters: shows the button pane, hides the filter pane and narrows the side
        /// bar to the button pane's preferred width.
        /// </summary>
        private void Evento_btCloseFiltros_Click(object sender, EventArgs e)
        {
            this.ewsplitFiltros.Panel1Collapsed = false;
            this._Form_ColapsarPanel2Filtros(true);
            this.splitBase.SplitterDistance = this.ewsplitFiltros.Panel1.PreferredSize.Width;    
        }
        #endregion
        #endregion Eventos
        #region Metodos Fromulario
        #region IDispose - Destructor
        /// <summary>
        /// Disposes the component container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #region components



        /// <summary>
        /// Creates and lays out the controls: the side bar with its title bar and three collapsible
        /// panels, the tabs with the chart toolbar and data grid, the print/export strip and the
        /// footer. It wires the tab change to refresh, the base splitter's Paint to the separator
        /// painter and the two filter buttons. It also loads the chart's column visibility and
        /// configuration dictionaries and the report filters from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraficasVentas));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._oMenuStripGrafica = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._oMenuStripColumnas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTipGraficas = new System.Windows.Forms.ToolTip(this.components);
            this._oPanelColapsableFiltros = new brinoria.objetos.UserControls.ewPanelColapsable();
            this._oPanelColapsableOpciones = new brinoria.objetos.UserControls.ewPanelColapsable();
            this._oPanelColapsableFechas = new brinoria.objetos.UserControls.ewPanelColapsable();
            this.splitBase = new brinoria.objetos.ewsplitcontainer();
            this.ewsplitFiltros = new brinoria.objetos.ewsplitcontainer();
            this.btFiltros = new brinoria.objetos.ewbutton();
            this._oLayoutPanelLateral = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTituloFiltros = new brinoria.objetos.ewpanel();
            this.btCloseFiltros = new brinoria.objetos.ewbutton();
            this.ewlabelFiltrosTitulo = new brinoria.objetos.ewlabel();
            this.ewsplitGrfImp = new brinoria.objetos.ewsplitcontainer();
            this.ewtabcontrolMain = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new brinoria.objetos.ewTabPage();
            this.ewToolStripGrafica = new brinoria.objetos.ewToolStripContainer();
            this._oChart = new brinoria.objetos.clsChart();
            this._oToolStripGrafica = new brinoria.objetos.UserControls.btToolStripTiposGrafica();
            this.tabPage2 = new brinoria.objetos.ewTabPage();
            this.gridViewList1 = new brinoria.objetos.gridViewList();
            this._oImprimirExportar = new brinoria.formul.UserControls.ImprimirExportar();
            this._tableLayoutPanelPie = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelPieIzquierda = new brinoria.objetos.ewpanel();
            this._oPanelPieDerecha = new brinoria.objetos.ewpanel();
            this.btRefrescar1 = new brinoria.objetos.ewbutton();
            this.btSalir1 = new brinoria.botones.btSalir();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitBase)).BeginInit();
            this.splitBase.Panel1.SuspendLayout();
            this.splitBase.Panel2.SuspendLayout();
            this.splitBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitFiltros)).BeginInit();
            this.ewsplitFiltros.Panel1.SuspendLayout();
            this.ewsplitFiltros.Panel2.SuspendLayout();
            this.ewsplitFiltros.SuspendLayout();
            this._oLayoutPanelLateral.SuspendLayout();
            this.ewpanelTituloFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitGrfImp)).BeginInit();
            this.ewsplitGrfImp.Panel1.SuspendLayout();
            this.ewsplitGrfImp.Panel2.SuspendLayout();
            this.ewsplitGrfImp.SuspendLayout();
            this.ewtabcontrolMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewToolStripGrafica.ContentPanel.SuspendLayout();
            this.ewToolStripGrafica.TopToolStripPanel.SuspendLayout();
            this.ewToolStripGrafica.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oChart)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList1)).BeginInit();
            this._tableLayoutPanelPie.SuspendLayout();
            this._oPanelPieDerecha.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oMenuStripGrafica
            // 
            this._oMenuStripGrafica.Name = "_oMenuStripGrafica";
            this._oMenuStripGrafica.Size = new System.Drawing.Size(61, 4);
            // 
            // _oMenuStripColumnas
            // 
            this._oMenuStripColumnas.Name = "_oMenuStripColumnas";
            this._oMenuStripColumnas.Size = new System.Drawing.Size(61, 4);
            // 
            // _oPanelColapsableFiltros
            // 
            this._oPanelColapsableFiltros._AutoScroll = true;
            this._oPanelColapsableFiltros._Check_Enabled = true;
            this._oPanelColapsableFiltros._Checked = false;
            this._oPanelColapsableFiltros._MinHeight = 150;
            this._oPanelColapsableFiltros._TableLayout.ColumnCount = 1;
            this._oPanelColapsableFiltros._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._oPanelColapsableFiltros._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this._oPanelColapsableFiltros._TableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelColapsableFiltros._TableLayout.Location = new System.Drawing.Point(0, 0);
            this._oPanelColapsableFiltros._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelColapsableFiltros._TableLayout.MinimumSize = new System.Drawing.Size(291, 33);
            this._oPanelColapsableFiltros._TableLayout.Name = "_TableLayout";
            this._oPanelColapsableFiltros._TableLayout.RowCount = 1;
            this._oPanelColapsableFiltros._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._oPanelColapsableFiltros._TableLayout.Size = new System.Drawing.Size(349, 100);
            this._oPanelColapsableFiltros._TableLayout.TabIndex = 2;
            this._oPanelColapsableFiltros._Titulo = "Filtros";
            this._oPanelColapsableFiltros.AutoScroll = true;
            this._oPanelColapsableFiltros.BackColor = System.Drawing.SystemColors.ControlLight;
            this._oPanelColapsableFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this._oPanelColapsableFiltros.Location = new System.Drawing.Point(3, 212);
            this._oPanelColapsableFiltros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelColapsableFiltros.MinimumSize = new System.Drawing.Size(0, 30);
            this._oPanelColapsableFiltros.Name = "_oPanelColapsableFiltros";
            this._oPanelColapsableFiltros.Size = new System.Drawing.Size(349, 150);
            this._oPanelColapsableFiltros.TabIndex = 1;
            this.toolTipGraficas.SetToolTip(this._oPanelColapsableFiltros, "Filtros del gráfico");
            // 
            // _oPanelColapsableOpciones
            // 
            this._oPanelColapsableOpciones._AutoScroll = true;
            this._oPanelColapsableOpciones._Check_Enabled = true;
            this._oPanelColapsableOpciones._Checked = false;
            this._oPanelColapsableOpciones._MinHeight = 150;
            this._oPanelColapsableOpciones._TableLayout.BackColor = System.Drawing.Color.Transparent;
            this._oPanelColapsableOpciones._TableLayout.ColumnCount = 1;
            this._oPanelColapsableOpciones._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._oPanelColapsableOpciones._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this._oPanelColapsableOpciones._TableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelColapsableOpciones._TableLayout.Location = new System.Drawing.Point(0, 0);
            this._oPanelColapsableOpciones._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelColapsableOpciones._TableLayout.MinimumSize = new System.Drawing.Size(291, 33);
            this._oPanelColapsableOpciones._TableLayout.Name = "_TableLayout";
            this._oPanelColapsableOpciones._TableLayout.RowCount = 1;
            this._oPanelColapsableOpciones._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._oPanelColapsableOpciones._TableLayout.Size = new System.Drawing.Size(349, 100);
            this._oPanelColapsableOpciones._TableLayout.TabIndex = 2;
            this._oPanelColapsableOpciones._Titulo = "Opciones";
            this._oPanelColapsableOpciones.BackColor = System.Drawing.SystemColors.ControlLight;
            this._oPanelColapsableOpciones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._oPanelColapsableOpciones.Location = new System.Drawing.Point(3, 518);
            this._oPanelColapsableOpciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelColapsableOpciones.Name = "_oPanelColapsableOpciones";
            this._oPanelColapsableOpciones.Size = new System.Drawing.Size(349, 150);
            this._oPanelColapsableOpciones.TabIndex = 2;
            this.toolTipGraficas.SetToolTip(this._oPanelColapsableOpciones, "Opciones del gráfico");
            // 
            // _oPanelColapsableFechas
            // 
            this._oPanelColapsableFechas._AutoScroll = true;
            this._oPanelColapsableFechas._Check_Enabled = true;
            this._oPanelColapsableFechas._Checked = false;
            this._oPanelColapsableFechas._MinHeight = 150;
            this._oPanelColapsableFechas._TableLayout.ColumnCount = 1;
            this._oPanelColapsableFechas._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._oPanelColapsableFechas._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this._oPanelColapsableFechas._TableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelColapsableFechas._TableLayout.Location = new System.Drawing.Point(0, 0);
            this._oPanelColapsableFechas._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelColapsableFechas._TableLayout.MinimumSize = new System.Drawing.Size(291, 33);
            this._oPanelColapsableFechas._TableLayout.Name = "_TableLayout";
            this._oPanelColapsableFechas._TableLayout.RowCount = 1;
            this._oPanelColapsableFechas._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._oPanelColapsableFechas._TableLayout.Size = new System.Drawing.Size(349, 100);
            this._oPanelColapsableFechas._TableLayout.TabIndex = 2;
            this._oPanelColapsableFechas._Titulo = "Fechas";
            this._oPanelColapsableFechas.BackColor = System.Drawing.SystemColors.ControlLight;
            this._oPanelColapsableFechas.Dock = System.Windows.Forms.DockStyle.Top;
            this._oPanelColapsableFechas.Location = new System.Drawing.Point(3, 54);
            this._oPanelColapsableFechas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelColapsableFechas.Name = "_oPanelColapsableFechas";
            this._oPanelColapsableFechas.Size = new System.Drawing.Size(349, 150);
            this._oPanelColapsableFechas.TabIndex = 0;
            this.toolTipGraficas.SetToolTip(this._oPanelColapsableFechas, "Fechas del gráfico");
            // 
            // splitBase
            // 
            this.splitBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitBase.Location = new System.Drawing.Point(0, 0);
            this.splitBase.Margin = new System.Windows.Forms.Padding(0);
            this.splitBase.Name = "splitBase";
            // 
            // splitBase.Panel1
            // 
            this.splitBase.Panel1.Controls.Add(this.ewsplitFiltros);
            // 
            // splitBase.Panel2
            // 
            this.splitBase.Panel2.Controls.Add(this.ewsplitGrfImp);
            this.splitBase.Size = new System.Drawing.Size(1025, 672);
            this.splitBase.SplitterDistance = 355;
            this.splitBase.TabIndex = 1;
            this.splitBase.Paint += new System.Windows.Forms.PaintEventHandler(this.Evento_Barra_Separacion);
            // 
            // ewsplitFiltros
            // 
            this.ewsplitFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewsplitFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitFiltros.Name = "ewsplitFiltros";
            // 
            // ewsplitFiltros.Panel1
            // 
            this.ewsplitFiltros.Panel1.Controls.Add(this.btFiltros);
            this.ewsplitFiltros.Panel1Collapsed = true;
            // 
            // ewsplitFiltros.Panel2
            // 
            this.ewsplitFiltros.Panel2.Controls.Add(this._oLayoutPanelLateral);
            this.ewsplitFiltros.Size = new System.Drawing.Size(355, 672);
            this.ewsplitFiltros.SplitterDistance = 192;
            this.ewsplitFiltros.TabIndex = 17;
            // 
            // btFiltros
            // 
            this.btFiltros._Tooltip = "";
            this.btFiltros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFiltros.Location = new System.Drawing.Point(3, 4);
            this.btFiltros.Name = "btFiltros";
            this.btFiltros.Size = new System.Drawing.Size(75, 75);
            this.btFiltros.TabIndex = 0;
            this.btFiltros.Text = "Filtros";
            this.btFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btFiltros.UseVisualStyleBackColor = true;
            this.btFiltros.Click += new System.EventHandler(this.Evento_btFiltros_Click);
            // 
            // _oLayoutPanelLateral
            // 
            this._oLayoutPanelLateral.ColumnCount = 1;
            this._oLayoutPanelLateral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oLayoutPanelLateral.Controls.Add(this._oPanelColapsableFiltros, 0, 2);
            this._oLayoutPanelLateral.Controls.Add(this._oPanelColapsableOpciones, 0, 3);
            this._oLayoutPanelLateral.Controls.Add(this._oPanelColapsableFechas, 0, 1);
            this._oLayoutPanelLateral.Controls.Add(this.ewpanelTituloFiltros, 0, 0);
            this._oLayoutPanelLateral.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oLayoutPanelLateral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oLayoutPanelLateral.Location = new System.Drawing.Point(0, 0);
            this._oLayoutPanelLateral.Margin = new System.Windows.Forms.Padding(0);
            this._oLayoutPanelLateral.Name = "_oLayoutPanelLateral";
            this._oLayoutPanelLateral.RowCount = 4;
            this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oLayoutPanelLateral.Size = new System.Drawing.Size(355, 672);
            this._oLayoutPanelLateral.TabIndex = 16;
            // 
            // ewpanelTituloFiltros
            // 
            this.ewpanelTituloFiltros.Controls.Add(this.btCloseFiltros);
            this.ewpanelTituloFiltros.Controls.Add(this.ewlabelFiltrosTitulo);
            this.ewpanelTituloFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTituloFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloFiltros.Name = "ewpanelTituloFiltros";
            this.ewpanelTituloFiltros.Size = new System.Drawing.Size(355, 50);
            this.ewpanelTituloFiltros.TabIndex = 3;
            // 
            // btCloseFiltros
            // 
            this.btCloseFiltros._Tooltip = "";
            this.btCloseFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btCloseFiltros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCloseFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCloseFiltros.Location = new System.Drawing.Point(306, 0);
            this.btCloseFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.btCloseFiltros.Name = "btCloseFiltros";
            this.btCloseFiltros.Size = new System.Drawing.Size(48, 50);
            this.btCloseFiltros.TabIndex = 1;
            this.btCloseFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btCloseFiltros.Click += new System.EventHandler(this.Evento_btCloseFiltros_Click);
            // 
            // ewlabelFiltrosTitulo
            // 
            this.ewlabelFiltrosTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelFiltrosTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelFiltrosTitulo.AutoSize = true;
            this.ewlabelFiltrosTitulo.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Bold);
            this.ewlabelFiltrosTitulo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFiltrosTitulo.Location = new System.Drawing.Point(1, 15);
            this.ewlabelFiltrosTitulo.Name = "ewlabelFiltrosTitulo";
            this.ewlabelFiltrosTitulo.Size = new System.Drawing.Size(148, 19);
            this.ewlabelFiltrosTitulo.TabIndex = 0;
            this.ewlabelFiltrosTitulo.Text = "Filtros / Opciones";
            this.ewlabelFiltrosTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewsplitGrfImp
            // 
            this.ewsplitGrfImp.BackColor = System.Drawing.Color.Transparent;
            this.ewsplitGrfImp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitGrfImp.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.ewsplitGrfImp.IsSplitterFixed = true;
            this.ewsplitGrfImp.Location = new System.Drawing.Point(0, 0);
            this.ewsplitGrfImp.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitGrfImp.Name = "ewsplitGrfImp";
            // 
            // ewsplitGrfImp.Panel1
            // 
            this.ewsplitGrfImp.Panel1.Controls.Add(this.ewtabcontrolMain);
            // 
            // ewsplitGrfImp.Panel2
            // 
            this.ewsplitGrfImp.Panel2.Controls.Add(this._oImprimirExportar);
            this.ewsplitGrfImp.Size = new System.Drawing.Size(666, 672);
            this.ewsplitGrfImp.SplitterDistance = 640;
            this.ewsplitGrfImp.SplitterWidth = 1;
            this.ewsplitGrfImp.TabIndex = 7;
            // 
            // ewtabcontrolMain
            // 
            this.ewtabcontrolMain.Controls.Add(this.tabPage1);
            this.ewtabcontrolMain.Controls.Add(this.tabPage2);
            this.ewtabcontrolMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolMain.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolMain.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolMain.Margin = new System.Windows.Forms.Padding(0);
            this.ewtabcontrolMain.Name = "ewtabcontrolMain";
            this.ewtabcontrolMain.SelectedIndex = 0;
            this.ewtabcontrolMain.Size = new System.Drawing.Size(640, 672);
            this.ewtabcontrolMain.TabIndex = 6;
            this.ewtabcontrolMain.SelectedIndexChanged += new System.EventHandler(this.Evento_btRefrescar1_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ewToolStripGrafica);
            this.tabPage1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(632, 643);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Gráfica";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ewToolStripGrafica
            // 
            // 
            // ewToolStripGrafica.BottomToolStripPanel
            // 
            this.ewToolStripGrafica.BottomToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            // 
            // ewToolStripGrafica.ContentPanel
            // 
            this.ewToolStripGrafica.ContentPanel.Controls.Add(this._oChart);
            this.ewToolStripGrafica.ContentPanel.Size = new System.Drawing.Size(626, 612);
            this.ewToolStripGrafica.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ewToolStripGrafica.LeftToolStripPanel
            // 
            this.ewToolStripGrafica.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripGrafica.Location = new System.Drawing.Point(3, 3);
            this.ewToolStripGrafica.Name = "ewToolStripGrafica";
            // 
            // ewToolStripGrafica.RightToolStripPanel
            // 
            this.ewToolStripGrafica.RightToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripGrafica.Size = new System.Drawing.Size(626, 637);
            this.ewToolStripGrafica.TabIndex = 11;
            this.ewToolStripGrafica.Text = "ewToolStripContainer1";
            // 
            // ewToolStripGrafica.TopToolStripPanel
            // 
            this.ewToolStripGrafica.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripGrafica.TopToolStripPanel.Controls.Add(this._oToolStripGrafica);
            // 
            // _oChart
            // 
            this._oChart._3DEnabled = false;
            this._oChart._Columnas_Visibles = ((System.Collections.Generic.Dictionary<string, bool>)(resources.GetObject("_oChart._Columnas_Visibles")));
            this._oChart._DicConfiguracion = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("_oChart._DicConfiguracion")));
            this._oChart._Eje_X = "";
            this._oChart._Grafica = null;
            this._oChart._Leyenda = true;
            this._oChart._Paleta = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this._oChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oChart.Location = new System.Drawing.Point(0, 0);
            this._oChart.Name = "_oChart";
            this._oChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series2.ChartArea = "Area";
            series2.Legend = "Leyenda";
            series2.Name = "Series1";
            this._oChart.Series.Add(series2);
            this._oChart.Size = new System.Drawing.Size(626, 612);
            this._oChart.TabIndex = 1;
            this._oChart.Text = "ewChart1";
            title1.Name = "TituloGrafica";
            this._oChart.Titles.Add(title1);
            // 
            // _oToolStripGrafica
            // 
            this._oToolStripGrafica.Dock = System.Windows.Forms.DockStyle.None;
            this._oToolStripGrafica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oToolStripGrafica.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._oToolStripGrafica.Location = new System.Drawing.Point(3, 0);
            this._oToolStripGrafica.Name = "_oToolStripGrafica";
            this._oToolStripGrafica.Size = new System.Drawing.Size(456, 25);
            this._oToolStripGrafica.TabIndex = 7;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridViewList1);
            this.tabPage2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(632, 643);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Datos";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridViewList1
            // 
            this.gridViewList1._Listado = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewList1.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridViewList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewList1.EnableHeadersVisualStyles = false;
            this.gridViewList1.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.gridViewList1.Location = new System.Drawing.Point(0, 0);
            this.gridViewList1.Name = "gridViewList1";
            this.gridViewList1.Size = new System.Drawing.Size(632, 643);
            this.gridViewList1.TabIndex = 1;
            // 
            // _oImprimirExportar
            // 
            this._oImprimirExportar._FilterOptionVisible = false;
            this._oImprimirExportar._ReportFilters = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("_oImprimirExportar._ReportFilters")));
            this._oImprimirExportar._Tipo = 15;
            this._oImprimirExportar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oImprimirExportar.Location = new System.Drawing.Point(0, 0);
            this._oImprimirExportar.Name = "_oImprimirExportar";
            this._oImprimirExportar.Size = new System.Drawing.Size(25, 672);
            this._oImprimirExportar.TabIndex = 0;
            // 
            // _tableLayoutPanelPie
            // 
            this._tableLayoutPanelPie.ColumnCount = 3;
            this._tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this._tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this._tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this._tableLayoutPanelPie.Controls.Add(this._oPanelPieIzquierda, 0, 0);
            this._tableLayoutPanelPie.Controls.Add(this._oPanelPieDerecha, 2, 0);
            this._tableLayoutPanelPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._tableLayoutPanelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._tableLayoutPanelPie.Location = new System.Drawing.Point(0, 670);
            this._tableLayoutPanelPie.Name = "_tableLayoutPanelPie";
            this._tableLayoutPanelPie.RowCount = 1;
            this._tableLayoutPanelPie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelPie.Size = new System.Drawing.Size(1025, 60);
            this._tableLayoutPanelPie.TabIndex = 15;
            // 
            // _oPanelPieIzquierda
            // 
            this._oPanelPieIzquierda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelPieIzquierda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelPieIzquierda.Location = new System.Drawing.Point(3, 3);
            this._oPanelPieIzquierda.Name = "_oPanelPieIzquierda";
            this._oPanelPieIzquierda.Size = new System.Drawing.Size(459, 54);
            this._oPanelPieIzquierda.TabIndex = 0;
            // 
            // _oPanelPieDerecha
            // 
            this._oPanelPieDerecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelPieDerecha.Controls.Add(this.btRefrescar1);
            this._oPanelPieDerecha.Controls.Add(this.btSalir1);
            this._oPanelPieDerecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelPieDerecha.Location = new System.Drawing.Point(561, 3);
            this._oPanelPieDerecha.Name = "_oPanelPieDerecha";
            this._oPanelPieDerecha.Size = new System.Drawing.Size(461, 54);
            this._oPanelPieDerecha.TabIndex = 1;
            // 
            // btRefrescar1
            // 
            this.btRefrescar1._Tooltip = "";
            this.btRefrescar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar1.Location = new System.Drawing.Point(213, 7);
            this.btRefrescar1.Name = "btRefrescar1";
            this.btRefrescar1.Size = new System.Drawing.Size(119, 40);
            this.btRefrescar1.TabIndex = 2;
            this.btRefrescar1.Text = "&Refrescar";
            this.btRefrescar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar1.UseVisualStyleBackColor = true;
            this.btRefrescar1.Click += new System.EventHandler(this.Evento_btRefrescar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._Tooltip = "";
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(338, 7);
            this.btSalir1.Name = "btSalir1";
            this.btSalir1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btSalir1.Size = new System.Drawing.Size(110, 40);
            this.btSalir1.TabIndex = 2;
            this.btSalir1.Text = "&Salir";
            this.btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSalir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalir1.UseVisualStyleBackColor = true;
            // 
            // frmGraficasVentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1025, 730);
            this.Controls.Add(this.splitBase);
            this.Controls.Add(this._tableLayoutPanelPie);
            this.Name = "frmGraficasVentas";
            this.ShowIcon = false;
            this.Text = "frmGraficasVentas";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.splitBase.Panel1.ResumeLayout(false);
            this.splitBase.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitBase)).EndInit();
            this.splitBase.ResumeLayout(false);
            this.ewsplitFiltros.Panel1.ResumeLayout(false);
            this.ewsplitFiltros.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitFiltros)).EndInit();
            this.ewsplitFiltros.ResumeLayout(false);
            this._oLayoutPanelLateral.ResumeLayout(false);
            this.ewpanelTituloFiltros.ResumeLayout(false);
            this.ewpanelTituloFiltros.PerformLayout();
            this.ewsplitGrfImp.Panel1.ResumeLayout(false);
            this.ewsplitGrfImp.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitGrfImp)).EndInit();
            this.ewsplitGrfImp.ResumeLayout(false);
            this.ewtabcontrolMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ewToolStripGrafica.ContentPanel.ResumeLayout(false);
            this.ewToolStripGrafica.TopToolStripPanel.ResumeLayout(false);
            this.ewToolStripGrafica.TopToolStripPanel.PerformLayout();
            this.ewToolStripGrafica.ResumeLayout(false);
            this.ewToolStripGrafica.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oChart)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewList1)).EndInit();
            this._tableLayoutPanelPie.ResumeLayout(false);
            this._oPanelPieDerecha.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
