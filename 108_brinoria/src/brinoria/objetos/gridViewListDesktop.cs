/*
 * Shows a saved report as a grid widget on the desktop, driven by a small string dictionary of
 * settings. _Loading reads that dictionary into fields such as _Pantalla, _Filtros, _Opciones,
 * _Columnas, the VAT flag and the currency JSON. _OnRefresh then loads data in one of two ways. In
 * the background path, _Before_RunWorkerAsync asks for a password if needed,
 * _WidgetExecuteRunWorker builds and runs the report, and _WidgetRunWorkerCompleted applies
 * columns, colours and the context menu. _ShowConfig, _Validate and
 * _GetWidgetConfig_BeforeFormListadoDispose handle the config control, and _Saving turns the
 * current state back into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using System.Drawing;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using brinoria.objetos;
using brinoria.botones;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.images;
using brinoria.db;
using brinoria.objetos.Widgets;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using Newtonsoft.Json;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;

namespace brinoria.objetos
{
    /// <summary>
    /// Clase para añadir un listado en el Escritorio
    /// </summary>
    [TypeConverter(typeof(brinoria.objetos.Widgets.PropertyTypeConverterDesktop))]
    public class gridViewListDesktop : brinoria.objetos.gridViewList, IElemento, IElementoPersonalizable,
                                        IElementoMenu, IElementoTitulo, IElementoContorno, IElementoResizable,
                                        IElementoListadoConfig, IElementoBackgroudWorker
    {
        #region [_Properties]

        #region Properties

        /// <summary>
        /// Starts at 200, the same as the DefaultValue attribute, so the property grid treats an
        /// untouched height as the default and does not show it as changed.
        /// </summary>
        private int _nAlto = 200;
        [Category("General")]
        [DisplayName("Alto")]
        [DefaultValue(200)]
        [Description("Alto del objeto expresado en píxeles.")]
        [Browsable(true)]
        public int _Alto
        {
            get
            {
                return this._nAlto;
            }
            set
            {
                this._nAlto = value;
            }
        }

        /// <summary>
        /// Starts at 400, the same as the DefaultValue attribute, so an untouched width counts as
        /// the default.
        /// </summary>
        private int _nAncho = 400;
        [Category("General")]
        [DisplayName("Ancho")]
        [DefaultValue(400)]
        [Description("Ancho del objeto expresado en píxeles.")]
        [Browsable(true)]
        public int _Ancho
        {
            get
            {
                return this._nAncho;
            }
            set
            {
                this._nAncho = value;
            }
        }

        /// <summary>
        /// _X and _Y have no default attribute and start at 0 until the desktop assigns a position.
        /// </summary>
        [Category("General")]
        [DisplayName("X")]
        [Description("Indica la posición horizontal del widget")]
        public int _X
        { get; set; }

        [Category("General")]
        [DisplayName("Y")]
        [Description("Indica la posición vertical del widget")]
        public int _Y
        { get; set; }

        [Browsable(false)]
        public Image _ImagenPersonalizable
        { set; get; }


        private string _cNombreID = "";
        [Category("Widget")]
        [DisplayName("ID")]
        [Description("Indica el identificador interno del widget")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string _NombreID
        {
            get
            {
                return this._cNombreID;
            }
            set
            {
                this._cNombreID = value;
            }
        }


        private bool _lEditando = false;
        [Browsable(false)]
        public bool _Editando
        {
            get
            {
                return this._lEditando;
            }
            // Any assignment turns on the base grid's _ReorderGridView, whether the new value is
            // true or false. The constructor leaves that flag off until this setter runs.
            set
            {
                this._ReorderGridView = true;
                this._lEditando = value;
            }
        }

        [Browsable(false)]
        public bool _Refrescar
        { set; get; }

        [Browsable(false)]
        public int _Intervalo
        { set; get; }


        [Browsable(false)]
        public ewcontextmenustrip _Menu
        { get; set; }


        private string _cNombreGrafica = "";
        [Category("Widget")]
        [DisplayName("Título")]
        [Description("Indica el título que presentará el widget en el escritorio")]
        [TypeConverter(typeof(cmb_ListNames))]
        [Browsable(true)]
        public string _Titulo
        {
            get
            {
                return this._cNombreGrafica;
            }
            set
            {
                this._cNombreGrafica = value;
            }
        }

        private Color _oForeColorTitulo = System.Drawing.Color.Black;
        [Category("Widget")]
        [DisplayName("Color de fuente del título")]
        [DefaultValue(typeof(System.Drawing.Color), "Black")]
        [Description("Indica el color de la fuente para el título")]
        [Browsable(true)]
        public System.Drawing.Color _ForeColorTitulo
        {
            get
            {
                return this._oForeColorTitulo;
            }
            set
            {
                this._oForeColorTitulo = value;
            }
        }

        private Color _oBackColorTitulo = System.Drawing.Color.LightSteelBlue;
        [Category("Widget")]
        [DisplayName("Color de fondo del título")]
        [DefaultValue(typeof(System.Drawing.Color), "LightSteelBlue")]
        [Description("Indica el color de fondo para el título")]
        [Browsable(true)]
        public System.Drawing.Color _BackColorTitulo
        {
            get
            {
                return this._oBackColorTitulo;
            }
            set
            {
                this._oBackColorTitulo = value;
            }
        }

        /// <summary>
        /// Each instance creates its own Font here, and Dispose releases the one held when the
        /// widget is disposed.
        /// </summary>
        private System.Drawing.Font _oFontTitulo = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
        [Category("Widget")]
        [DisplayName("Fuente del título")]
        [Description("Indica la fuente para el título")]
        [DefaultValue(typeof(System.Drawing.Font), "Segoe UI,9.5F,FontStyle.Bold")]
        public System.Drawing.Font _FuenteTitulo
        {
            get
            {
                return this._oFontTitulo;
            }
            set
            {
                this._oFontTitulo = value;
            }
        }


        private bool _lEscalable = true;
        [Category("General")]
        [DisplayName("Escalable")]
        [Description("Indica si el widget es escalable")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Escalable
        {
            get
            {
                return this._lEscalable;
            }
            set
            {
                this._lEscalable = value;
            }
        }

        private bool _lResizable = true;
        [Category("Widget")]
        [DisplayName("Resizable")]
        [Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Resizable
        {
            get
            {
                return this._lResizable;
            }
            set
            {
                this._lResizable = value;
            }
        }

        private bool _lContorno = false;
        [Category("General")]
        [DisplayName("Contorno")]
        [Description("Indica si se debe de presentar el contorno del widget")]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        public bool _Contorno
        {
            // The getter syncs the read-only state too, because RefreshProperties.All makes the
            // property grid re-read this value after any change. _ColorContorno is editable only
            // while the outline is on, and only in edit mode.
            get
            {
                if (this._Editando)
                    brinoria.objetos.Widgets.WidgetsExtensions.__ChangeReadOnlyProperty(this, "_ColorContorno", !this._lContorno);

                return this._lContorno;
            }
            set
            {
                if (this._Editando)
                    brinoria.objetos.Widgets.WidgetsExtensions.__ChangeReadOnlyProperty(this, "_ColorContorno", !value);

                this._lContorno = value;
            }
        }

        /// <summary>
        /// Starts read-only. While editing, _Contorno unlocks it whenever the outline is switched
        /// on.
        /// </summary>
        [Category("General")]
        [DisplayName("Color del contorno")]
        [Description("Indica el color de la línea del contorno del widget")]
        [ReadOnly(true)]
        public Color _ColorContorno
        { get; set; }

        [Browsable(false)]
        public ControladorDesktop _ControladorDesktop
        { get; set; }

        /// <summary>
        /// Host element that runs the background worker. If it is null, an asynchronous refresh
        /// does nothing.
        /// </summary>
        private IUserElementoDesktop_GetData_Async _oUserElementoDesktop;
        public IUserElementoDesktop_GetData_Async _UserElementoDesktop
        {
            get { return this._oUserElementoDesktop; }
            set { this._oUserElementoDesktop = value; }
        }


        private int _nTiempoMaximo = 10;
        public int _TiempoMaximo
        {
            get {return this._nTiempoMaximo;}
            set {this._nTiempoMaximo = value;}
        }

        private string _cPantalla = string.Empty;
        public string _Pantalla
        {
            get {return this._cPantalla;}
            // A blank value keeps the earlier permission result, because the check only runs for a
            // non-blank screen. The menu is then rebuilt from scratch, which drops any column or
            // navigation submenus added earlier.
            set {
                    this._cPantalla = value;
                    if (!string.IsNullOrWhiteSpace(this._cPantalla))
                        this._lSinAccesoPantalla = FUNCTIONS._PermisoDenegadoUsuarioPantalla(this._Pantalla, false);

                    crearMenuContextual();
                }
        }

        public string _Filtros = string.Empty;
        public string _Opciones = string.Empty;
        private brinoria.formul.Forms.FormListado _FormListado;
        private ListadosDesktopConfig _WidgetConfig;
        /// <summary>
        /// Set to the same dictionary object passed to _Loading, not a copy. _OnShow reads its
        /// Count, so _Loading must run first.
        /// </summary>
        public Dictionary<string, string> _Configuracion;
        private bool _lSinAccesoPantalla;
        /// <summary>
        /// Column layout as XML. It is saved under the "columnas" key and rebuilt from the grid by
        /// _GetPresentacion.
        /// </summary>
        public XElement _Columnas;
        /// <summary>
        /// Password typed in _Before_RunWorkerAsync, held until the worker encrypts it into the
        /// report's signature and then clears it.
        /// </summary>
        private string _Password = "";
        /// <summary>
        /// Currency settings as the JSON produced by _DivisaConfig._ToJson, applied back with
        /// _FromJson before each run.
        /// </summary>
        private string _DivisaConfiguracion = "";
        private bool _AplicarIvaIncluido;

        /// <summary>
        /// Default true. _OnRefresh uses it to choose the background or inline load, and
        /// MenuContextual_Click uses it to decide whether to build a fresh FormListado.
        /// </summary>
        private bool _lDatosAsincronos = true;
        [Category("Personalizado")]
        [DisplayName("Segundo plano")]
        [DefaultValue(true)]
        [Description("Obtiene o establece si hay que obtener los datos de forma trabajando en segundo plano o en linea. El trabajo en segundo plano evita que el programa se congele esperando los resulatdos.")]
        [Browsable(false)]
        public bool _Datos_Asincronos
        {
            get {
                    return this._lDatosAsincronos;
                }
            set {
                    this._lDatosAsincronos = value;
                }
        }

        #endregion


        #endregion


        #region Constructor

        public gridViewListDesktop()
        {
            // Header colours set through cell styles only take effect once visual styles are
            // turned off for the headers.
            this.EnableHeadersVisualStyles = false;
            this._ImagenPersonalizable = images.Properties.Resources.widget_report_no_configure;
            this._Refrescar = true;
            this._ReorderGridView = false;
            // Runs before any screen is set. _lSinAccesoPantalla is still false at this point, so
            // the full menu is built.
            crearMenuContextual();
            this.CellClick += gridViewListDesktop_CellClick;
            // Moving or reordering a column saves the widget at once through the desktop
            // controller, so _ControladorDesktop must be set before the user can drag columns.
            this._AfterColumnReposition += gridViewListDesktop__ColumnChanged;
            this._AfterColumnReorder += gridViewListDesktop__ColumnChanged;
            _ChangeGridColors();
        }

        #endregion


        #region Menu

        /// <summary>
        /// Always replaces _Menu with a new strip. A user with no access to the screen gets an
        /// empty menu. Zoom has no Tag, so MenuContextual_Click passes an empty choice to
        /// _ShowResult for it. The other two items pass "imprimir" or "exportar".
        /// </summary>
        private void crearMenuContextual()
        {
            this._Menu = new ewcontextmenustrip();

            if (!this._lSinAccesoPantalla)
            {
                this._Menu.Items.Add("Zoom", brinoria.images.Properties.Resources.zoom_16, MenuContextual_Click);
                System.Windows.Forms.ToolStripMenuItem loAdd1 = new System.Windows.Forms.ToolStripMenuItem("Imprimir listado", brinoria.images.Properties.Resources.doc_print_16, MenuContextual_Click) { Tag = "imprimir" };
                this._Menu.Items.Add(loAdd1);
                System.Windows.Forms.ToolStripMenuItem loAdd3 = new System.Windows.Forms.ToolStripMenuItem("Exportar listado", brinoria.images.Properties.Resources.exportw_16, MenuContextual_Click) { Tag = "exportar" };
                this._Menu.Items.Add(loAdd3);

            }
        }

        #endregion


        #region Dispose

        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {
            // Guards against a second call, since the objects below are already disposed and set
            // to null after the first.
            if (disposed)
                return;

            if (disposing)
            {
                // Limpiar recursos administrados
                this._ImagenPersonalizable?.Dispose();
                this._ImagenPersonalizable = null;

                this._Configuracion?.Clear();
                this._Configuracion = null;

                this._oFontTitulo?.Dispose();
                this._oFontTitulo = null;

                this._Menu?.Items.Clear();
                this._Menu = null;

                this._WidgetConfig?.Dispose();
                this._WidgetConfig = null;

                // Detaches the same three handlers the constructor attached.
                this.CellClick -= this.gridViewListDesktop_CellClick;
                this._AfterColumnReposition -= this.gridViewListDesktop__ColumnChanged;
                this._AfterColumnReorder -= this.gridViewListDesktop__ColumnChanged;
            }

            base.Dispose(disposing);
            this.disposed = true;
        }
        #endregion

        #region Eventos

        /// <summary>
        /// With an empty configuration, which means no report chosen yet, returns false and loads
        /// nothing.
        /// </summary>
        public bool _OnShow()
        {
            if (this._Configuracion.Count > 0 && this._OnRefresh())
                return true;

            return (false);
        }

        /// <summary>
        /// True means a load was started or, in background mode, handed to the host. It does not
        /// mean data has arrived. A blank screen or denied access returns false.
        /// </summary>
        public bool _OnRefresh()
        {
            if (!string.IsNullOrWhiteSpace(_Pantalla) && !this._lSinAccesoPantalla)
            {
                if (this._lDatosAsincronos)
                    this._GetData_Async();
                else
                    this._GetData_Sync();

                return true;
            }
            return (false);
        }

        /// <summary>
        /// Two sources. If the config control is open with a report form, a new dictionary is built
        /// from it. Otherwise the stored _Configuracion is reused as the same object, so the
        /// "columnas" update below writes into it directly.
        /// </summary>
        public Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> loDictToSave = new Dictionary<string, string>();
            if (this._WidgetConfig != null && this._WidgetConfig._FormListado != null)
            {
                loDictToSave["pantalla"] = this._WidgetConfig._Pantalla;
                loDictToSave["_Titulo"] = this._Titulo;

                // A new report has different columns, so the old layout is dropped. The setter for
                // _Pantalla also re-checks access and rebuilds the menu.
                if (this._Pantalla != this._WidgetConfig._Pantalla)
                {
                    this._Pantalla = this._WidgetConfig._Pantalla;
                    this._Columnas = null;
                    this.Columns.Clear();
                }

                loDictToSave["aplicarivaincluido"] = Convert.ToString(this._WidgetConfig._AplicarIvaIncluido);
                loDictToSave["divisaconfiguracion"] = this._WidgetConfig._DivisaConfiguracion;
                // Filters and options come from the fields filled by
                // _GetWidgetConfig_BeforeFormListadoDispose, not from the config control.
                loDictToSave["filtros"] = this._Filtros;
                loDictToSave["opciones"] = this._Opciones;

                // The config control is released once its values are copied, so the next _Saving
                // call takes the else branch.
                this._WidgetConfig.Dispose();
                this._WidgetConfig = null;
            }
            else
                loDictToSave = this._Configuracion;


            if (loDictToSave.Count > 0)
            {
                if (loDictToSave.ContainsKey("columnas"))
                    loDictToSave.Remove("columnas");

                // "columnas" always reflects the grid as it is now, including columns hidden or
                // moved since the last save.
                this._Columnas = this._GetPresentacion();
                loDictToSave["columnas"] = this._Columnas.ToString();
            }

            return loDictToSave;
        }

        /// <summary>
        /// Called with the report before its form is disposed, to copy its VAT flag, currency JSON
        /// and serialized filters and options. EnWidget is set first so the serialization runs in
        /// widget mode. The fields keep their old values if serialization returns false.
        /// </summary>
        public void _GetWidgetConfig_BeforeFormListadoDispose(IListados toListado)
        {
            if (this._WidgetConfig != null)
            {
                this._WidgetConfig._AplicarIvaIncluido = toListado._AplicarIVAIncluido;
                this._WidgetConfig._DivisaConfiguracion = toListado._DivisaConfig._ToJson();
                string lcFiltros = string.Empty;
                string lcOpciones = string.Empty;
                toListado.EnWidget = true;
                if (toListado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones))
                {
                    this._Filtros = lcFiltros;
                    this._Opciones = lcOpciones;
                }
            }
        }

        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Keeps the caller's dictionary itself. Nothing else is read unless the "pantalla" key
            // is present, and the method always returns true.
            this._Configuracion = tdictPersonalizado;

            if (this._Configuracion.ContainsKey("pantalla"))
            {
                // Assigning through the property runs the permission check and rebuilds the
                // context menu.
                this._Pantalla = this._Configuracion["pantalla"];

                if (this._Configuracion.ContainsKey("filtros"))
                    this._Filtros = this._Configuracion["filtros"];
                if (this._Configuracion.ContainsKey("opciones"))
                    this._Opciones = this._Configuracion["opciones"];
                if (this._Configuracion.ContainsKey("columnas"))
                    this._Columnas = XElement.Parse(this._Configuracion["columnas"]);
                if (this._Configuracion.ContainsKey("aplicarivaincluido"))
                    this._AplicarIvaIncluido = Convert.ToBoolean(this._Configuracion["aplicarivaincluido"]);

                if (this._Configuracion.ContainsKey("_Titulo"))
                    this._Titulo = Convert.ToString(this._Configuracion["_Titulo"]);

                if (this._Configuracion.ContainsKey("divisaconfiguracion"))
                    this._DivisaConfiguracion = this._Configuracion["divisaconfiguracion"];

                if (!string.IsNullOrWhiteSpace(this._Pantalla) && this._Menu.Items.ContainsKey("lSubMenu"))
                {
                    this._Menu.Items.RemoveByKey("lSubMenu");
                    this._Menu.Items.RemoveByKey("lSubMenuNavigate");
                }
            }

            return (true);
        }

        /// <summary>
        /// Copies filters, options and currency from an open report form, if serialization
        /// succeeds, and then always discards the config control.
        /// </summary>
        private void _GetFilterOptionsAndRemoveFormListado()
        {
            string lcFiltros = string.Empty;
            string lcOpciones = string.Empty;
            if (this._WidgetConfig != null && this._WidgetConfig._FormListado != null && this._WidgetConfig._FormListado._Listado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones))
            {
                this._Filtros = lcFiltros;
                this._Opciones = lcOpciones;
                this._DivisaConfiguracion = this._WidgetConfig._FormListado._Listado._DivisaConfig._ToJson();
            }

            this._WidgetConfig?.Dispose();
            this._WidgetConfig = null;
        }

        public Control _ShowConfig()
        {
            // This call always leaves _WidgetConfig null, so the block below runs every time and a
            // new config control is built on each call.
            this._GetFilterOptionsAndRemoveFormListado();

            if (this._WidgetConfig == null)
            {
                this._WidgetConfig = new ListadosDesktopConfig(1, this._AplicarIvaIncluido, "", this._DivisaConfiguracion, this);

                // Stored filters and options are passed on only when a report is already chosen.
                // For a new widget the control starts empty.
                if (!string.IsNullOrWhiteSpace(this._Pantalla))
                {
                    this._WidgetConfig._Filtros = this._Filtros;
                    this._WidgetConfig._Opciones = this._Opciones;
                }

                this._WidgetConfig.ewComboSeleccion.SelectedIndex = -1;

                if (!string.IsNullOrWhiteSpace(_Pantalla))
                {
                    this._WidgetConfig._Pantalla = this._Pantalla;
                }
            }

            return (this._WidgetConfig);
        }

        public bool _Validate(ref string tcError)
        {
            tcError = "";

            // With no config control open there is nothing to check, and validation passes.
            if (this._WidgetConfig != null)
            {
                brinoria.formul.Forms.FormListado loForm = this._WidgetConfig._FormListado;

                if (loForm == null)
                {
                    tcError = "No se ha seleccionado ningún listado de la lista de opciones.";
                    return (false);
                }

                if (loForm._Listado == null)
                {
                    tcError = "No se ha inicializado correctamente el listado.";
                    return (false);
                }

                // The error message is read right after this handler runs, so any problem it
                // records is reported. The message is then cleared so it is not shown again on a
                // later validation.
                loForm.Evento_Opcion_Changed(null, null);

                if (!string.IsNullOrWhiteSpace(loForm._Listado._Error_Message))
                {
                    tcError = loForm._Listado._Error_Message;
                    loForm._Listado._Error_Message = "";
                    return (false);
                }

                if (!loForm._ValidateConfiguration(false))
                {
                    tcError = loForm._Listado._Error_Message;
                    loForm._Listado._Error_Message = "";
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Deleting the widget is never blocked.
        /// </summary>
        public bool _Deleting()
        {
            return (true);
        }

        /// <summary>
        /// Always true, with no filtering done.
        /// </summary>
        public bool _Filtrar(bool tlBefore = false)
        {
            return (true);
        }

        private void gridViewListDesktop__ColumnChanged()
        {
            this._ControladorDesktop._Save(this, true);
        }

        /// <summary>
        /// Link cells hold the target program name in their Tag. The row sent to _Navigate is the
        /// current cell's row, looked up by position in _ResultadoOriginal, so grid rows are taken
        /// to line up with the original result rows.
        /// </summary>
        private void gridViewListDesktop_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && this.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewLinkCell)
            {
                string lcNamePrograma = this.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag.ToString();
                int lnRowIndex = this.CurrentCellAddress.Y;
                if (this._Listado != null && this != null && !string.IsNullOrWhiteSpace(lcNamePrograma) && lnRowIndex > -1)
                {
                    this._Listado._Navigate(lcNamePrograma, this._Listado._ResultadoOriginal.Rows[lnRowIndex]);
                }
            }
        }
        #endregion


        #region ListadosMenuContext

        /// <summary>
        /// Rejects "bold" and "_ids50" in any letter case, and any result column whose "Visible"
        /// extended property is false. For example, "Bold" gives false, and so does a column with
        /// Visible = "False". Needs _Listado to be set, since it reads _Resultados.
        /// </summary>
        private bool _ColumnIsValid(string lcColumnName)
        {
            if (lcColumnName.ToLower() == "bold" ||
                    lcColumnName.ToLower() == "_ids50" ||
                    (this._Listado._Resultados.Columns.Contains(lcColumnName) &&
                          this._Listado._Resultados.Columns[lcColumnName].ExtendedProperties.ContainsKey("Visible") &&
                          !Convert.ToBoolean(this._Listado._Resultados.Columns[lcColumnName].ExtendedProperties["Visible"])))
                return false;

            return true;
        }

        /// <summary>
        /// The show/hide submenu is built only once, keyed "lSubMenu", and a rebuilt menu starts
        /// without it. The navigation submenu is removed and rebuilt on every call.
        /// </summary>
        protected void _LoadListadoColumnsInMenuContext()
        {
            if (this._Listado != null && this._Menu != null)
            {
                if (!this._Menu.Items.ContainsKey("lSubMenu"))
                {
                    System.Windows.Forms.ToolStripMenuItem lSubMenu = new System.Windows.Forms.ToolStripMenuItem()
                    {
                        Name = "lSubMenu",
                        Image = brinoria.images.Properties.Resources.columns_16,
                        Text = "Mostrar/Ocultar columnas"
                    };

                    lSubMenu.DropDown.Closing += DropDown_Closing;

                    // Sorted by header text so the menu lists columns alphabetically, whatever
                    // their order in the grid.
                    foreach (System.Windows.Forms.DataGridViewColumn col in this.Columns.Cast<DataGridViewColumn>()
                                                                                        .OrderBy(t => t.HeaderText)
                                                                                        .ToList())
                    {
                        if (!string.IsNullOrWhiteSpace(col.HeaderText) && !string.IsNullOrWhiteSpace(col.Name))
                        {
                            var lnAddedColumns = this._Listado._AddedColumns.Where(loCol => loCol._Codigo == col.Name);

                            // Columns added through _AddedColumns, and those _ColumnIsValid
                            // rejects, are left out of the show/hide list.
                            if (this._ColumnIsValid(col.Name) && lnAddedColumns.Count() == 0)
                            {
                                System.Windows.Forms.ToolStripMenuItem lSubMenuItem = new System.Windows.Forms.ToolStripMenuItem()
                                {
                                    Text = col.HeaderText,
                                    Checked = col.Visible,
                                    CheckOnClick = true,
                                };

                                // Items carry only the header text, and
                                // lSubMenuItem_CheckedChanged uses that text to find the column.
                                lSubMenuItem.CheckedChanged += lSubMenuItem_CheckedChanged;

                                lSubMenu.DropDownItems.Add(lSubMenuItem);
                            }
                        }
                    }

                    this._Menu.Items.Add(lSubMenu);
                }

                if (this._Menu.Items.ContainsKey("lSubMenuNavigate"))
                {
                    this._Menu.Items.RemoveByKey("lSubMenuNavigate");
                }
                //Si tiene navegadores, se añaden al menú
                if (this._Listado._NavigateButtons.Count > 0)
                {
                    ToolStripMenuItem ltSubMenuNavigate = new ToolStripMenuItem()
                    {
                        Name = "lSubMenuNavigate",
                        Image = brinoria.images.Properties.Resources.navigate_16,
                        Text = "Navegación"
                    };

                    foreach (KeyValuePair<string, string> kvp in this._Listado._NavigateButtons)
                    {
                        ToolStripMenuItem ltBtnMenu = new ToolStripMenuItem()
                        {
                            Tag = kvp.Key,
                            Text = kvp.Value
                        };
                        ltBtnMenu.Click += this._Navigate;
                        ltSubMenuNavigate.DropDownItems.Add(ltBtnMenu);
                    }

                    this._Menu.Items.Add(ltSubMenuNavigate);
                }
                //Si tiene columnas de navegación mante, se añaden al menú
                if (this._Listado._GetNavigateAddedColumns().Count > 0)
                {
                    ToolStripMenuItem ltSubMenuNavigateMante;
                    if (!this._Menu.Items.ContainsKey("lSubMenuNavigate"))
                    {
                        ltSubMenuNavigateMante = new ToolStripMenuItem()
                        {
                            Name = "lSubMenuNavigate",
                            Image = brinoria.images.Properties.Resources.navigate_16,
                            Text = "Navegación"
                        };

                        this._Menu.Items.Add(ltSubMenuNavigateMante);
                    }
                    else
                        ltSubMenuNavigateMante = (ToolStripMenuItem)this._Menu.Items["lSubMenuNavigate"];

                    foreach (ColumnDefinition loAddedColumn in this._Listado._GetNavigateAddedColumns())
                    {
                        ToolStripMenuItem ltBtnMenu;
                        string lcCode = loAddedColumn._GetCodigoParent();
                        btNavigateMante btnNavMante = new btNavigateMante(this._Listado, this, loAddedColumn._Mante, lcCode);
                        // Keys are built from the parent code. For a code "ABC" the button is
                        // named "btNavigateManteABC" and its item "keybtNavigateManteABC", so two
                        // columns with the same parent code add only one entry.
                        string key = string.Format("btNavigateMante{0}", lcCode);
                        string keyMenu = string.Format("key{0}", key);

                        if (!ltSubMenuNavigateMante.DropDownItems.ContainsKey(keyMenu))
                        {
                            btnNavMante.Name = key;
                            ltBtnMenu = new ToolStripMenuItem()
                            {
                                Name = keyMenu,
                                Tag = btnNavMante,
                                Text = loAddedColumn._TituloNavegacion
                            };
                            // The item keeps the button in its Tag, and _NavigateMante clicks that
                            // button.
                            ltBtnMenu.Click += this._NavigateMante;

                            ltSubMenuNavigateMante.DropDownItems.Add(ltBtnMenu);
                        }
                    }
                }
            }

            this.Focus();
        }

        /// <summary>
        /// Método para ejecutar el botón de navegación
        /// </summary>
        private void _Navigate(object sender, EventArgs e)
        {
            // Navigation works on the selected row. Without a current cell the user gets a warning
            // and nothing runs.
            if (this.CurrentCell != null && this.CurrentCell.RowIndex >= 0 && this.CurrentCell.ColumnIndex >= 0)
            {
                string lcNamePrograma = "";
                if (((ToolStripMenuItem)sender).Tag != null)
                    lcNamePrograma = ((ToolStripMenuItem)sender).Tag.ToString().Trim();

                int lnRowIndex = this.CurrentCellAddress.Y;
                if (this._Listado != null && this != null && !string.IsNullOrWhiteSpace(lcNamePrograma) && lnRowIndex > -1)
                {
                    this._Listado._Navigate(lcNamePrograma, this._Listado._ResultadoOriginal.Rows[lnRowIndex]);
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Debe seleccionar una fila del listado.", "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Método para ejecutar el botón de navegación Mante
        /// </summary>
        private void _NavigateMante(object sender, EventArgs e)
        {
            if (this.CurrentCell != null && this.CurrentCell.RowIndex >= 0 && this.CurrentCell.ColumnIndex >= 0)
            {
                if (((ToolStripMenuItem)sender).Tag is btNavigateMante ltBtnNavMante)
                {
                    ltBtnNavMante.PerformClick();
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Debe seleccionar una fila del listado.", "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the column list open after a click, so several columns can be toggled in one
        /// visit.
        /// </summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        private void lSubMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            var ltExtToolStripMenuItem = (System.Windows.Forms.ToolStripMenuItem)sender;
            // Finds the column by header text. Every change is saved at once, so the layout
            // survives a restart.
            this._ShowHideCol(ltExtToolStripMenuItem.Text, ltExtToolStripMenuItem.Checked);
            this._ControladorDesktop._Save(this, true);
        }
        #endregion


        #region Zoom

        /// <summary>
        /// Handles Zoom, Print and Export. In background mode a fresh form is built from the saved
        /// screen, filters and options. In inline mode it reuses the form left by _GetData_Sync.
        /// </summary>
        private void MenuContextual_Click(object sender, EventArgs e)
        {
            if (_lDatosAsincronos)
            {
                this._FormListado = new brinoria.formul.Forms.FormListado(this._Pantalla, this._Filtros, this._Opciones);
                // The form is created before this check, but with no screen chosen there is
                // nothing to show.
                if (string.IsNullOrWhiteSpace(this._Pantalla))
                    return;

                // En el caso que hay una columna "IVA Incluido en la cuenta" le cojo la configuración del widget
                if (this._FormListado._Opciones.ContainsKey("txtSelIva"))
                {
                    ((txtSelIva)this._FormListado._Opciones["txtSelIva"])._lIvaIncluido = this._AplicarIvaIncluido;
                }

                // Currency is applied to the report first, so the currency combo below can take
                // its code from the result.
                this._FormListado._Listado._DivisaConfig._FromJson(this._DivisaConfiguracion);

                if (this._FormListado._Opciones.ContainsKey("cmbdivisa"))
                {
                    ((txtDivisaBase)this._FormListado._Opciones["cmbdivisa"])._Codigo = this._FormListado._Listado._DivisaConfig._DivisaCodigo;
                }
            }


            string lcMenuSeleccionado = string.Empty;
            if (((System.Windows.Forms.ToolStripMenuItem)sender).Tag != null)
            {
                // Lower-cased and trimmed to match how _ShowResult receives the choice. It stays
                // empty for Zoom, which has no Tag.
                lcMenuSeleccionado = ((System.Windows.Forms.ToolStripMenuItem)sender).Tag.ToString().ToLower().Trim();
            }
            // Carries the grid's selected configuration over, so the zoomed view uses the same
            // layout as the widget.
            if (this._Listado != null)
                this._FormListado._Listado._SelectedConfig = this._Listado._SelectedConfig;
            this._FormListado._ShowResult(lcMenuSeleccionado);
        }
        #endregion


        #region [Asíncrono]

        /// <summary>
        /// Builds the report on the calling thread and runs it only if it validates. An empty title
        /// takes the report's name. It also serves as the fallback when the background run fails.
        /// </summary>
        private void _GetData_Sync()
        {
            this._FormListado = new brinoria.formul.Forms.FormListado(this._Pantalla, this._Filtros, this._Opciones);
            this._FormListado._Listado._AplicarIVAIncluido = this._AplicarIvaIncluido;
            this._FormListado._Listado._DivisaConfig._FromJson(this._DivisaConfiguracion);

            if (this._FormListado._Listado._Valid())
                this._FormListado._Listado._Execute();

            if (string.IsNullOrWhiteSpace(_Titulo))
                _Titulo = _FormListado._Listado._Nombre;
        }

        /// <summary>
        /// Runs before the worker starts. It shows the busy image and creates the report only to
        /// see if it has a signature. A signed report needs a password, and a blank one shows the
        /// report's message and returns false.
        /// </summary>
        public bool _Before_RunWorkerAsync()
        {
            bool lResult = true;

            this._SetWorkingImage();

            IListados loListado = Listados._CrearListado(_Pantalla);
            if (!string.IsNullOrWhiteSpace(loListado.Firma))
            {
                this._Password = loListado.PromptPassword();

                if (string.IsNullOrWhiteSpace(this._Password))
                {
                    FUNCTIONS._MessageBox(loListado._Error_Message, "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
            }

            return (lResult);
        }

        private void _GetData_Async()
        {
            // Does not start a second load while the host's worker is still running.
            if (this._oUserElementoDesktop != null)
            {
                if (!this._oUserElementoDesktop._BackgroudWorkerIsRunning)
                    this._oUserElementoDesktop._GetData_Async();
            }
        }

        /// <summary>
        /// Worker body. It builds the report, signs it with the held password, applies filters,
        /// options, VAT and currency, loads its default configuration, then validates and runs it.
        /// The report is returned in the result under "_Listado".
        /// </summary>
        public void _WidgetExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                WidgetResultadoBackgroundWorker loWidgetResult = ((WidgetResultadoBackgroundWorker)e.Result);
                IListados loListado = Listados._CrearListado(this._Pantalla);
                loListado.EnWidget = true;

                if (loListado._PropiedadesListado != null && loListado._PropiedadesListado["firma"] != null && !string.IsNullOrWhiteSpace(this._Password))
                {
                    // The password is used once and then cleared, so a later refresh of a signed
                    // report asks again.
                    loListado._PropiedadesListado["firma"] = brinoria.listados.Clases.ListadosPersonalizables._EncriptaFirma(this._Password);
                    this._Password = "";
                }

                loListado._DeserializeFiltrosOpciones(this._Filtros, this._Opciones);
                loListado._AplicarIVAIncluido = this._AplicarIvaIncluido;
                loListado._DivisaConfig._FromJson(this._DivisaConfiguracion);

                loListado._LoadDefaultConfig();

                if (loListado._Valid())
                    loListado._Execute();

                if (string.IsNullOrWhiteSpace(this._Titulo))
                    this._Titulo = loListado._Nombre;

                loWidgetResult._Resultado["_Listado"] = loListado;
                e.Result = loWidgetResult;
            }
            catch (Exception ex)
            {
                e.Result = null;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.App, ex);
            }
        }

        /// <summary>
        /// Applies a finished load. Any saved configuration sets the presentation first. Columns
        /// are then sized to their content and fixed. The stored layout is applied or replaced, and
        /// rejected columns are hidden before colours and menus are added.
        /// </summary>
        public void _WidgetRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && e.Result != null)
            {
                WidgetResultadoBackgroundWorker loResult = (WidgetResultadoBackgroundWorker)e.Result;
                _Listado = (IListados)loResult._Resultado["_Listado"];
                ManagerColumns loManagerColumns = null;

                if (_Listado._SelectedConfig != null)
                {
                    loManagerColumns = new ManagerColumns(this,_Listado);
                    loManagerColumns._Load(_Listado._SelectedConfig);
                    this._RefreshPresentacion(loManagerColumns._PresentacionActual.Values.ToList(), true);
                    ((brinoria.listados.Clases.Listados)_Listado)._HabilitarColorFondoColumnas = true;
                }

                // Auto-sizing to all cells measures each column once. Each width is then fixed so
                // later data does not keep resizing columns.
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                int lnWidth = 0;
                foreach (DataGridViewColumn loCol in this.Columns)
                {
                    lnWidth = loCol.Width;
                    loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    loCol.Width = lnWidth;
                }

                bool lSaveConfig = false;
                if (this._Editando)
                {
                    // A layout saved for a different column count cannot be applied. For example,
                    // a saved layout of 8 columns and a grid of 10 means the layout is dropped and
                    // saved again from the grid as it is now.
                    if (this._Columnas.Elements("Columna").Count() != this.Columns.Count 
                            || loManagerColumns != null && loManagerColumns._PresentacionActual.Count != this.Columns.Count)
                    {
                        this._Columnas = null;
                        lSaveConfig = true;
                    }
                }

                if (this._Columnas != null)
                    this._LoadPresentacion(this._Columnas, loManagerColumns);

                if (lSaveConfig)
                {
                    this._Columnas = this._GetPresentacion();
                    // Its return value is not needed here. When no config control is open, this
                    // call writes the new "columnas" into _Configuracion.
                    this._Saving();
                }

                foreach (DataGridViewColumn col in this.Columns)
                {
                    // Runs after the layout is applied, so a saved layout cannot show the internal
                    // columns again.
                    if (!this._ColumnIsValid(col.Name))
                        col.Visible = false;
                }

                this._SetAnalisis();
                this._LoadListadoColumnsInMenuContext();
            }
            else
            {
                // A worker exception is traced and the load retried inline. A cancelled run, or a
                // null result, leaves the grid as it was.
                if (e.Error != null)
                {
                    EwTools._WriteTrace(EwTools.eMethodStatus.Exception, "Excepcion Asincrona");
                    this._GetData_Sync();
                }
            }
        }

        #endregion


        #region [Análisis Columnas Desktop]
        /// <summary>
        /// Clears earlier cell rules, then sets foreground and background rules for each column in
        /// AnalisisResultados. Keys are matched after trimming and lower-casing, so "ForeColor "
        /// counts as "forecolor".
        /// </summary>
        private void _SetAnalisis()
        {
            string lcColumnName;
            System.Drawing.Color loForeColor = System.Drawing.Color.Empty;
            System.Drawing.Color loBackColor = System.Drawing.Color.Empty;

            this._ResetEvaluadorCeldasNegocio();
            if (_Listado.AnalisisResultados.Count > 0)
            {
                foreach (KeyValuePair<string, Dictionary<string, object>> kvpAnalisis in _Listado.AnalisisResultados)
                {
                    lcColumnName = kvpAnalisis.Key;
                    foreach (KeyValuePair<string, object> kvpPropiedades in kvpAnalisis.Value)
                    {
                        switch (kvpPropiedades.Key.Trim().ToLower())
                        {
                            case "forecolor":
                                loForeColor = (Color)kvpPropiedades.Value;
                                break;
                            case "backcolor":
                                loBackColor = (Color)kvpPropiedades.Value;
                                break;
                        }
                    }

                    this._AnalyzeInGridViewOptimized(lcColumnName, _GridViewList_Tipo_Expresion_Analizar.ForeColor, loForeColor, Color.Black);
                    this._AnalyzeInGridViewOptimized(lcColumnName, _GridViewList_Tipo_Expresion_Analizar.BackColor, loBackColor, Color.White);
                }
            }
        }

        private void _ChangeGridColors()
        {
            base._oDefaultBackgroundColor = System.Drawing.Color.White;
            this.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            // Light grey grid lines.
            this.GridColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        }

        private void _SetWorkingImage()
        {
            // Scrollbars are hidden while the busy image shows, until the load finishes.
            this.ScrollBars = ScrollBars.None;
            if (this._oUserElementoDesktop != null)
                this._oUserElementoDesktop._SetWorkingImage(images.Properties.Resources.offline_process);
        }

        #endregion

    }
}
