using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using brinoria.botones.Clases;
using sage._50;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using System.Diagnostics.CodeAnalysis;
using brinoria.listados.Clases;

using CallaBex.S50.Addons;
using CallaBex.S50.Addons.Virtual;
using CallaBex.S50.NuevoEjercicio;
using brinoria.netvfp;
using brinoria.formul;
using brinoria.images;
using System.Drawing.Drawing2D;
using brinoria.usuario.Forms;
using System.Linq;
using brinoria.objetos.Widgets;
using PerfilesForms = brinoria.perfiles.Forms;
using brinoria.usuario;
using System.Web.Script.Serialization;
using System.Web;
using Newtonsoft.Json;

namespace brinoria.objetos
{
    /// <summary>
    /// Control para colocar un menu en el Desktop
    /// </summary>
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class Menu50 : ewmenustrip, brinoria.interficies.IElemento, brinoria.interficies.IElementoDock, brinoria.interficies.IElementoBackColor
    {
        #region Propiedades
        /// <summary>
        /// Line colour shared by every separator this class and MenuUsuario create;
        /// ExtendedToolStripSeparator receives it as its second (foreground) argument and draws the
        /// horizontal rule with it.
        /// </summary>
        private static Color _oColorSeparadorMenu = Color.FromArgb(203, 203, 201);
        /// <summary>
        /// Fill colour for those separators, passed first to ExtendedToolStripSeparator and painted
        /// over the whole separator rectangle before the rule is drawn.
        /// </summary>
        private static Color _oColorBackSeparadorMenu = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Backing field of _Editando; ChangeDesktopAddon reads it directly so that a module switch
        /// never loads another desktop while the widget is being designed.
        /// </summary>
        private bool _bEditando;
        /// <summary>
        /// Widget height in pixels reported through _Alto; the default of 50 lasts only until the
        /// _Dock setter or _EstablecerEstilo recomputes it from the strip height and _Altura.
        /// </summary>
        private int _nAlto = 50;
        /// <summary>
        /// Widget width reported through _Ancho; the _Dock setter replaces it with 150 when the
        /// menu moves from a horizontal to a vertical dock.
        /// </summary>
        private int _nAncho = 151;
        private bool _lEscalable;
        private brinoria.ewbase._oManager messageManager;

        /// <summary>
        /// Maps the text of each add-on help item to its help URL. AddToolStripMenuItem_Ayuda fills
        /// it and UrlAyudaAddonClickHandler reads it back by the clicked item's text, so the first
        /// URL registered under a given text is the one opened.
        /// </summary>
        Dictionary<string, string> loUrlAyudaAddon = new Dictionary<string, string>();
        /// <summary>
        /// Stored dock position of the widget; the _Dock setter only lets Top, Bottom, Left or
        /// Right in, and _Saving writes it as XML.
        /// </summary>
        DockStyle _oDock = DockStyle.Top;
        [System.ComponentModel.Category("General"),
        System.ComponentModel.DisplayName("X"),
        System.ComponentModel.Description("Indica la posición horizontal del widget"),
        System.ComponentModel.Browsable(false)]
        public int _X { get; set; }

        [System.ComponentModel.Category("General"),
        System.ComponentModel.DisplayName("Y"),
        System.ComponentModel.Description("Indica la posición vertical del widget"),
        System.ComponentModel.Browsable(false)]
        public int _Y { get; set; }

        /// <summary>
        /// The height is set from code (by the _Dock setter and _EstablecerEstilo), not by the
        /// user, so the grid hides it.
        /// </summary>
        [System.ComponentModel.Category("General"),
        System.ComponentModel.DisplayName("Alto"),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.Description("Alto del objeto expresado en píxelesDDDDDDD.")]
        public int _Alto
        {
            get { return _nAlto; }
            set
            {
                _nAlto = value;
            }
        }

        /// <summary>
        /// Read-only in the property grid by default; the _Dock getter clears that flag while
        /// editing when the menu is docked Left or Right, the only case where a width is
        /// meaningful.
        /// </summary>
        [System.ComponentModel.Category("General"),
         System.ComponentModel.DisplayName("Ancho"),
         System.ComponentModel.Browsable(true),
          System.ComponentModel.Description("Ancho del objeto expresado en píxeles."),
          System.ComponentModel.ReadOnly(true)]
        public int _Ancho
        {
            get { return _nAncho; }
            set
            {
                _nAncho = value;
            }
        }

        /// <summary>
        /// Identifier compared in _RevisarDockMenu to tell whether this widget is already among the
        /// controller's Menu50 widgets, and passed to the favourites refresh whenever _Modulo
        /// changes.
        /// </summary>
        [System.ComponentModel.Category("Widget"),
         System.ComponentModel.DisplayName("ID"),
         System.ComponentModel.Description("Indica el identificador interno del widget"),
         System.ComponentModel.ReadOnly(true)]
        public string _NombreID { get; set; }

        /// <summary>
        /// Desktop controller used for saving, deleting, listing sibling widgets and switching
        /// desktops; every such call casts it, and only _Loading checks it for null.
        /// </summary>
        public ControladorDesktop _ControladorDesktop { get; set; }

        [Browsable(false)]
        public bool _Editando
        {
            get
            {
                return _bEditando;
            }
            // Work runs only on a real change. Entering edit mode first runs _RevisarDockMenu so a
            // new menu can move off the top edge. Both directions then rebuild the strip through
            // _OnRefresh, because check marks, the delete and properties buttons and the fiscal
            // year menu all depend on the mode.
            set
            {
                if (value != _bEditando)
                {
                    _bEditando = value;
                    if (_bEditando)
                    {
                        _RevisarDockMenu();
                    }

                    this._OnRefresh();
                }
            }
        }

        [Browsable(false)]
        public int _Intervalo { get; set; }

        [Browsable(false)]
        public bool _Refrescar { get; set; }

        [Browsable(false)]
        public ewcontextmenustrip _Menu { get; set; }

        public Color _ColorLetra { get; set; }

        /// <summary>
        /// Evaluated once when the widget is created: a wn_TipoProd of 0 makes crearMenuItem drop
        /// any shortcut whose key token is R.
        /// </summary>
        private bool llEssential = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 0;

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Anclaje"),
        System.ComponentModel.Description("Indica la posición en la que irá situado el menú (izquierda, derecha, arriba y abajo)"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(DockStyle.Top),
        System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public DockStyle _Dock
        {
            // Reading the dock has a side effect while editing: _Ancho is switched to editable for
            // Left/Right and back to read-only for Top/Bottom, so the grid reflects the current
            // dock each time it asks for the value.
            get
            {
                if (_Editando)
                {
                    if (_oDock == DockStyle.Left || _oDock == DockStyle.Right)
                    {
                        this.__ChangeReadOnlyProperty("_Ancho", false);
                    }
                    else
                    {
                        this.__ChangeReadOnlyProperty("_Ancho", true);
                    }
                }

                return _oDock;
            }
            set
            {
                // None and Fill are refused with a message and the stored dock stays as it was, so
                // _oDock can only hold the four edge values.
                if (value == DockStyle.None || value == DockStyle.Fill)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se puede poner un anclaje vacío o de relleno en el Widget de menú. Los valores posibles son: Arriba, Abajo, Izquierda, Derecha");
                }
                else
                {
                    if (value == DockStyle.Left || value == DockStyle.Right)
                    {
                        // Only a move from a horizontal to a vertical dock resets the width to
                        // 150; going from Left to Right keeps whatever width was set.
                        if (_oDock != DockStyle.Left && _oDock != DockStyle.Right)
                        {
                            _Ancho = 150;
                        }
                    }
                    _oDock = value;
                    // Horizontal docks get a height of 18 plus the extra height, e.g. _Altura 18
                    // gives 36. _Loading applies the dock before _LoadingEstiloMenu sets _Altura,
                    // so at that point the field may still be 0 and the result is 18. Vertical
                    // docks copy the control's current Height.
                    if (value == DockStyle.Top || value == DockStyle.Bottom)
                    {
                        _Alto = 18 + _Altura;
                    }
                    else
                    {
                        _Alto = this.Height;
                    }
                }
            }
        }

        [System.ComponentModel.Category("General"),
        System.ComponentModel.DisplayName("Escalable"),
        System.ComponentModel.Description("Indica si debe el widget es escalable"),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DefaultValue(false)]
        public bool _Escalable
        {
            get
            {
                return _lEscalable;
            }
            set
            {
                _lEscalable = value;
            }
        }

        /// <summary>
        /// User captured when the widget is created; _OnRefresh swaps it for Usuario._This when the
        /// global wc_usuario no longer matches its _Codigo, and its code filters the usrmenu joins
        /// in _CargarTablaMenus.
        /// </summary>
        Usuario _oUsuario = Usuario._This;
        public Usuario _Usuario
        {
            get
            {
                return _oUsuario;
            }
        }

        /// <summary>
        /// Both profile flags are read once at construction and used by crearMenuItem to strip
        /// shortcuts; _CargarTablaMenus and obtenerEscritoriosBase read fresh local copies instead.
        /// </summary>
        bool llSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
        int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

        /// <summary>
        /// Name of the global variable that, when true, lets an accounting-advisor profile keep the
        /// F and J shortcuts in crearMenuItem.
        /// </summary>
        string _VarConcepFactur = "wl_ConceptosFacturables";

        string _oModulo;

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Módulo"),
        System.ComponentModel.TypeConverter(typeof(cmb_Modulos_Menu50)),
        System.ComponentModel.Description("Indica la lista de módulos instalados (Ventas, Compras, Contabilidad, etc.)"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue("")]
        public string _Modulo
        {
            get
            {
                return _oModulo;
            }
            set
            {
                // Every assignment, including the fallbacks chosen in the load routine and in
                // _Loading, refreshes the favourites widgets tied to this widget's ID and
                // republishes the module, uppercased and trimmed, as the global wc_modulo.
                _oModulo = value;

                FavoritosTreeView._RefrescarWidgetsFavoritos(_NombreID);
                EW_GLOBAL._SetVariable("wc_modulo", _Modulo.ToUpper().Trim());
            }
        }

        DataTable ldtMenu50 = new DataTable();

        /// <summary>
        /// Module tables filled together with _lstModulos by FUNCTIONS._Modulos; _dtModulos is also
        /// handed to WidgetsExtensions when resolving a module's database name. Descargar,
        /// _OnRefresh and _CargarTablaMenus set them to null to force a reload.
        /// </summary>
        DataTable _dtModulos;
        /// <summary>
        /// Cached fiscal years read from COMUNES EJERCICI; null means the next fiscal year build
        /// queries the database again.
        /// </summary>
        DataTable _dtEjercicios;
        DataTable _dtModVisible;
        /// <summary>
        /// Cached report list from FUNCTIONS._GetListados; once filled it is reused by every
        /// rebuild of the custom reports menu.
        /// </summary>
        DataTable _dtLisPers;
        /// <summary>
        /// Installed module names. An empty list is the signal for _Modulos to load them again,
        /// which is why the cache resets call Clear rather than replacing the list.
        /// </summary>
        List<string> _lstModulos = new List<string>();
        public List<string> _Modulos
        {
            get
            {
                // Lazy load: the first read after construction or after a cache reset calls
                // FUNCTIONS._Modulos, which fills this list and both module tables by reference.
                if (_lstModulos.Count == 0)
                {
                    FUNCTIONS._Modulos(_oUsuario, ref _lstModulos, ref _dtModulos, ref _dtModVisible);
                }

                return _lstModulos;
            }
        }

        /// <summary>
        /// When true and the widget is not being edited, _CargarTablaMenus inner-joins usrmenu on
        /// personal = 1, so only the user's favourite options are shown;
        /// TogglePersonalizadoClickHandler flips it and saves.
        /// </summary>
        bool _bPersonalizado;
        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Personalizado"),
        System.ComponentModel.Description("Indica si el menú a presentar es el menú general de la aplicación o el personalizado del usuario"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue("")]
        public bool _Personalizado
        {
            get
            {
                return _bPersonalizado;
            }
            set
            {
                _bPersonalizado = value;
            }
        }

        string _cGrupo = string.Empty;
        string _cEmpresa = string.Empty;

        private string _cGrupoEmpresaActual
        {
            get
            {
                // Company group code, taken as the four characters starting at index 4 of
                // DB.DbComunes; Descargar compares it with the value recorded on the previous
                // show.
                return DB.DbComunes.Substring(4, 4);
            }
        }

        private string _cEmpresaActual
        {
            get
            {
                // Current company code from the wc_empresa global, compared by Descargar in the
                // same way as the group.
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
        }

        /// <summary>
        /// Navigator created on demand by Navigate and set back to null after each navigation, so
        /// every menu click uses a new instance.
        /// </summary>
        Widgets.WidgetsNavigateClass _oNavigate;
        Font _oFuenteMenu;

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Fuente"),
        System.ComponentModel.Description("Indica el tipo de fuente del menú"),
        System.ComponentModel.Browsable(true)]
        public Font _FuenteMenu
        {
            get
            {
                return _oFuenteMenu;
            }
            set
            {
                // Sizes above 9.5pt are clamped while family and style are kept, and the user is
                // told; e.g. a 12pt Segoe UI font becomes 9.5pt Segoe UI.
                if (value.SizeInPoints > 9.5)
                {
                    value = new Font(value.FontFamily, 9.5f, value.Style);
                    FUNCTIONS._MessageBox("No se puede poner un tamaño de letra superior a 9.5pt", "Tamaño de la letra");
                }

                _oFuenteMenu = value;
            }
        }

        Color _oBackgroundMenu = Color.FromArgb(235, 237, 239);

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Color de fondo"),
        System.ComponentModel.Description("Indica el color de fondo para el menú"),
        System.ComponentModel.Browsable(true)]
        public Color _BackColor
        {
            get
            {
                return _oBackgroundMenu;
            }
            set
            {
                // In edit mode a new background is shown at once by rebuilding the strip; outside
                // edit mode it takes effect on the next rebuild.
                _oBackgroundMenu = value;
                if (_Editando)
                {
                    _CargarMenuSage50();
                }
            }
        }

        /// <summary>
        /// Background of the module switcher item. MenuVerColours compares it with the menu
        /// background to decide whether the hover and dropdown colour handlers are attached.
        /// </summary>
        Color _oBackColorAddOns = Color.FromArgb(235, 237, 239);
        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Color de fondo Add-ons"),
        System.ComponentModel.Description("Indica el color de fondo para el cambio de Add-ons"),
        System.ComponentModel.Browsable(true)]
        public Color _BackColorAddOns
        {
            get
            {
                return _oBackColorAddOns;
            }
            set
            {
                _oBackColorAddOns = value;
                // The switcher exists only after a rebuild, hence the null test; restyling
                // reapplies the colours and bold font in place.
                if (_Editando && _oMenuVer != null)
                {
                    EstablecerEstiloMenuVer(_oMenuVer);
                }
            }
        }

        /// <summary>
        /// Foreground of the module switcher. Its initial value equals the default background, and
        /// _LoadingEstiloMenu replaces it with the saved colour or with the menu foreground.
        /// </summary>
        Color _oForeColorAddOns = Color.FromArgb(235, 237, 239);
        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Color de fuente Add-ons"),
        System.ComponentModel.Description("Indica el color de la fuente para el cambio de Add-ons"),
        System.ComponentModel.Browsable(true)]
        public Color _ForeColorAddOns
        {
            get
            {
                return _oForeColorAddOns;
            }
            set
            {
                _oForeColorAddOns = value;
                if (_Editando && _oMenuVer != null)
                {
                    EstablecerEstiloMenuVer(_oMenuVer);
                }
            }
        }

        /// <summary>
        /// Foreground used for the strip and every item, and for the switcher while its dropdown is
        /// open or hovered.
        /// </summary>
        Color _oForegroundMenu;

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Color de fuente"),
        System.ComponentModel.Description("Indica el color de la fuente para el menú"),
        System.ComponentModel.Browsable(false)]
        public Color _ForegroundMenu
        {
            get
            {
                return _oForegroundMenu;
            }
            set
            {
                _oForegroundMenu = value;
            }
        }

        /// <summary>
        /// Backing field of _BackgroundSelectedMenu; it is saved and loaded with the style and
        /// defaults to a light green on load.
        /// </summary>
        Color _oForegroundSelectedMenu;

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Color de fondo del menú seleccionado"),
        System.ComponentModel.Description("Indica el color de fondo del menú seleccionado"),
        System.ComponentModel.Browsable(false)]
        public Color _BackgroundSelectedMenu
        {
            get
            {
                return _oForegroundSelectedMenu;
            }
            set
            {
                _oForegroundSelectedMenu = value;
            }
        }

        /// <summary>
        /// Extra height in pixels. _EstablecerEstilo splits it evenly into top and bottom padding
        /// for horizontal docks and adds it to _Alto.
        /// </summary>
        int _nAltura;

        [System.ComponentModel.Category("Personalizado"),
        System.ComponentModel.DisplayName("Alto"),
        System.ComponentModel.Description("Indica el alto adicional en píxeles del menú"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Browsable(false)]
        public int _Altura
        {
            get
            {
                return _nAltura;
            }
            set
            {
                _nAltura = value;
            }
        }

        /// <summary>
        /// Stored as _MenuUsuarioVisible; _Loading derives it for configurations that lack the key.
        /// </summary>
        bool _bMenuUsuarioVisible = true;
        #endregion

        #region saving

        /// <summary>
        /// Serializes the widget into string pairs for the desktop controller. Booleans become
        /// "1"/"0", the dock becomes an XML document, and the style entries come from
        /// _SavingEstiloMenu; the keys must match those that _Loading and _LoadingEstiloMenu look
        /// for.
        /// </summary>
        public Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> toConfig = new Dictionary<string, string>();

            string lcConfigWidget = string.Empty;

            toConfig.Add("_Modulo", _Modulo);
            toConfig.Add("_Personalizado", _bPersonalizado ? "1" : "0");
            // XmlSerializer of DockStyle writes the enum member name inside a small XML document,
            // which _Loading deserializes with the same type.
            System.Xml.Serialization.XmlSerializer x1 = new System.Xml.Serialization.XmlSerializer(_oDock.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                x1.Serialize(textWriter, this._oDock);
                lcConfigWidget = textWriter.ToString();
            }
            toConfig.Add("_Dock", lcConfigWidget);
            toConfig.Add("_MenuUsuarioVisible", _bMenuUsuarioVisible ? "1" : "0");

            _SavingEstiloMenu(ref toConfig);

            return toConfig;
        }

        #endregion

        #region loading

        /// <summary>
        /// Applies a saved configuration. Each missing key falls back to a default (Contabilidad,
        /// not personalised, dock left unchanged), and the method always returns true.
        /// </summary>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            string lcTemp = string.Empty;

            if (tdictPersonalizado.ContainsKey("_Modulo"))
            {
                // Goes through the _Modulo setter, so loading also refreshes favourites and sets
                // wc_modulo.
                this._Modulo = tdictPersonalizado["_Modulo"];
            }
            else
            {
                this._Modulo = "Contabilidad";
            }

            if (tdictPersonalizado.ContainsKey("_Personalizado"))
            {
                this._Personalizado = tdictPersonalizado["_Personalizado"] == "1" ? true : false;
            }
            else
            {
                this._Personalizado = false;
            }

            // Without a saved dock the setter is not called, so the Top default and the initial
            // height of 50 stay.
            if (tdictPersonalizado.ContainsKey("_Dock"))
            {
                string value = tdictPersonalizado["_Dock"];
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DockStyle));
                using (TextReader reader = new StringReader(value))
                {
                    // Goes through the _Dock setter, so a saved None or Fill is rejected with a
                    // message, and a vertical dock resets the width to 150 when coming from Top.
                    this._Dock = (DockStyle)xmlSerializer.Deserialize(reader);
                }
            }

            if (tdictPersonalizado.ContainsKey("_MenuUsuarioVisible"))
            {
                this._bMenuUsuarioVisible = tdictPersonalizado["_MenuUsuarioVisible"] == "1" ? true : false;
            }
            else if (_ControladorDesktop != null)
            {
                // A throwaway Menu50 is passed so the controller can filter its widgets by type.
                if (_ControladorDesktop._GetWidgets(new Menu50()).Count == 0)
                {
                    this._bMenuUsuarioVisible = true;
                }
                else
                {
                    this._bMenuUsuarioVisible = false;
                }
            }

            // Style is loaded last, so font, colours and _Altura are set before _OnShow builds the
            // items.
            _LoadingEstiloMenu(tdictPersonalizado);

            return true;
        }
        #endregion

        #region deleting

        /// <summary>
        /// Nothing to release; returning true lets the controller delete the widget.
        /// </summary>
        public bool _Deleting()
        {
            return true;
        }
        #endregion

        #region filtering

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }
        #endregion

        #region onshow

        /// <summary>
        /// Entry point when the desktop shows the widget: the strip fills its host, caches are
        /// dropped if the company context changed, and the menu is built. Always returns true.
        /// </summary>
        public bool _OnShow()
        {
            // The control itself always fills its host; _Dock is kept only as a setting that
            // drives height, width and padding.
            this.Dock = DockStyle.Fill;

            Descargar();

            _CargarMenuSage50();

            return true;
        }

        /// <summary>
        /// Drops the fiscal year table, the shared opening-year item and the module caches when the
        /// group or company differs from the one recorded on the previous call. Empty recorded
        /// values, as on the first call, never trigger the reset; the current values are recorded
        /// afterwards in every case.
        /// </summary>
        private void Descargar()
        {
            if ((_cGrupo != _cGrupoEmpresaActual && !string.IsNullOrWhiteSpace(_cGrupo)) ||
                (_cEmpresa != _cEmpresaActual && !string.IsNullOrWhiteSpace(_cEmpresa)))
            {
                FUNCTIONS._DisposeDatatable(ref _dtEjercicios);
                _dtEjercicios = null;
                // Clearing the shared item lets _CargarEjercicosMenuEjercicios get past its early
                // return and rebuild the fiscal year list for the new company.
                Config._ToolStripMenuApertura = null;

                _dtModulos = null;
                _dtModVisible = null;
                _lstModulos.Clear();
            }

            // Recorded after the check so the next call compares against this show.
            _cGrupo = _cGrupoEmpresaActual;
            _cEmpresa = _cEmpresaActual;
        }

        #endregion

        #region onrefresh

        /// <summary>
        /// Called after most state changes (edit mode, module switch, favourite toggle, reset). A
        /// different logged-in user invalidates the module caches before the menu is rebuilt.
        /// Always returns true.
        /// </summary>
        public bool _OnRefresh()
        {
            if (_oUsuario != null && _oUsuario._Codigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")))
            {
                _dtModulos = null;
                _dtModVisible = null;
                _lstModulos.Clear();
                _oUsuario = Usuario._This;
            }

            this._CargarMenuSage50();

            return true;
        }
        #endregion

        #region Estructura Menu

        #region Constructor
        /// <summary>
        /// Nothing is set up here; configuration arrives through _Loading and items through
        /// _OnShow.
        /// </summary>
        public Menu50()
        {
        }
        #endregion

        /// <summary>
        /// Rebuilds the whole strip, in this order: styling, the current module's items, the
        /// switcher and fiscal years (outside edit mode), hidden items of every other module, the
        /// edit buttons, custom reports (which look for the Listados item just created) and finally
        /// add-on menus.
        /// </summary>
        private void _CargarMenuSage50()
        {
            // Every call starts from an empty strip, so the steps below add items without checking
            // for existing ones, apart from the report folder lookup.
            this.Items.Clear();
            DataTable loMenu = new DataTable();
            // Passing null styles the strip itself: font, colours, padding and _Alto.
            _EstablecerEstilo(null);
            ShowItemToolTips = true;

            // The Torbetro flavour always shows the TPV module, whatever was saved.
            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro) _Modulo = "TPV";

            string lcModulo = "";
            // Module resolution: an empty setting shows Contabilidad without storing it. A module
            // no longer installed is replaced and stored, preferring Contabilidad and otherwise
            // the first installed module; e.g. a saved module that is gone becomes Contabilidad
            // when that is installed.
            if (_Modulo == "")
            {
                lcModulo = "Contabilidad";
            }
            else
            {
                if (_Modulos.Contains(_Modulo))
                {
                    lcModulo = _Modulo;
                }
                else
                {
                    string lcModu = "Contabilidad";
                    if (!_Modulos.Contains(lcModu)) lcModu = _Modulos.First();
                    _Modulo = lcModu;
                    lcModulo = _Modulo;
                }
            }

            // Current module only (tlTodoElMenu false), with favourites restricted by
            // _Personalizado and a message if the module has no menu table.
            loMenu = _CargarTablaMenus(lcModulo, false, true, false);

            // Root level (parent 0) plus every descendant, all visible because no module is
            // excluded.
            _CargarMenus(loMenu);

            if (!_Editando)
            {
                // The same table is passed so the favourites toggle can look for personal rows
                // without another query.
                _CargarMenuVer(loMenu);
                _CargarMenuEjercicios();
            }

            #region Menu Modulos
            // Rows of every module, without the module filter. Passing the current module excludes
            // its rows and adds the rest as hidden items, which stay in Items, where
            // ShortCutKeysFormul, which does not test visibility, can still match their shortcuts.
            loMenu = _CargarTablaMenus("", false, true, true);
            _CargarMenus(loMenu, lcModulo: lcModulo);
            #endregion
            #region Menu Eliminar
            if (_Editando)
            {
                // In edit mode the switcher is built without a table, so the favourites toggle
                // queries the database to decide whether it shows.
                _CargarMenuVer();

                ToolStripMenuItem loMenuEliminar = new ToolStripMenuItem();

                loMenuEliminar = new ToolStripMenuItem();
                loMenuEliminar.Image = global::brinoria.images.Properties.Resources.desktop_delete_16;
                // Right alignment keeps the delete and properties buttons at the far end of the
                // strip; the margin adds 20 pixels on the right side of the delete button.
                loMenuEliminar.Alignment = ToolStripItemAlignment.Right;
                loMenuEliminar.Margin = new Padding(0, 0, 20, 0);
                loMenuEliminar.ToolTipText = "Eliminar";
                loMenuEliminar.ImageAlign = ContentAlignment.MiddleLeft;
                loMenuEliminar.Click += new EventHandler(ClickDeleteMenuHandler);
                this.Items.Add(loMenuEliminar);

                loMenuEliminar = new ToolStripMenuItem();
                loMenuEliminar.Image = global::brinoria.images.Properties.Resources.desktop_menu_16;
                loMenuEliminar.Alignment = ToolStripItemAlignment.Right;
                loMenuEliminar.ToolTipText = "Propiedades";
                loMenuEliminar.ImageAlign = ContentAlignment.MiddleLeft;
                loMenuEliminar.Click += new EventHandler(ClickPropiedadesMenuHandler);
                this.Items.Add(loMenuEliminar);

            }
            #endregion

            // Reports come after the module items so their folder can be nested under a Listados
            // item if the module has one.
            _CargarMenuListadosPersonalizado();

            // Add-ons add their items last, to the fully built Items collection.
            AddonsCargarMenus();
        }

        /// <summary>
        /// The switcher is shown while add-ons add their menus to the live Items collection and
        /// hidden again afterwards, so an existing switcher ends hidden after every rebuild.
        /// </summary>
        private void AddonsCargarMenus()
        {
            if (_oMenuVer != null) _oMenuVer.Visible = true;
            CallaBex.S50.Addons.AddonsController.Instance.Methods.CargarMenus(this.Items);
            if (_oMenuVer != null) _oMenuVer.Visible = false;
        }

        #region ListadoPesonalizado

        /// <summary>
        /// Adds the custom report entries: the module's report tree (not for add-on modules) and
        /// the reports flagged for every module. Nothing is added when the report list is empty.
        /// </summary>
        private void _CargarMenuListadosPersonalizado()
        {
            DataTable ldtDatos = new DataTable();
            if (_dtLisPers == null)
            {
                FUNCTIONS._GetListados(ref ldtDatos, "");
                _dtLisPers = ldtDatos;
            }
            else
            {
                ldtDatos = _dtLisPers;
            }

            if (ldtDatos.Rows.Count > 0)
            {
                // ListadoMenuPersonalizable decides whether the current module is an add-on; for
                // add-ons only the shared reports below are added.
                if (!ListadoMenuPersonalizable._ModulosIsAddon(_Modulo))
                {
                    DataTable loDatos = new DataTable();
                    ListadoMenuPersonalizableTreeView _oArbolListadosPersonalizados = new ListadoMenuPersonalizableTreeView();
                    _oArbolListadosPersonalizados._Modulo = _Modulo;
                    _oArbolListadosPersonalizados._CargarArbolInformesPersonalizables();
                    // The folder is created only when the tree has entries, so an empty tree
                    // leaves no empty folder behind.
                    if (_oArbolListadosPersonalizados._InformesPersonalizables.Count > 0)
                    {
                        ToolStripMenuItem loMenuAyuda = _CargarMenuListadosPesonalizadoCarpeta();
                        foreach (ListadoMenuPersonalizable item in _oArbolListadosPersonalizados._InformesPersonalizables)
                        {
                            _CargarMenuListadosPersonalizadoSubmenu(item, loMenuAyuda);
                        }
                    }
                }

                _CargarMenuListadosPersonalizadoTodos(ldtDatos);
            }
        }

        /// <summary>
        /// Returns the Informes personalizados folder, creating it if needed: inside the Listados
        /// item (matched by &amp;Listados or Listados) after a new separator, or at the top level
        /// when there is no Listados item. An existing folder is returned unchanged, so both
        /// callers in one rebuild share it instead of adding a second one.
        /// </summary>
        private ToolStripMenuItem _CargarMenuListadosPesonalizadoCarpeta()
        {
            ToolStripMenuItem loMenuAyuda = new ToolStripMenuItem();

            loMenuAyuda.Text = "Informes personalizados";
            loMenuAyuda.Name = "Informes personalizados";
            loMenuAyuda.TextAlign = ContentAlignment.MiddleCenter;
            loMenuAyuda.Alignment = ToolStripItemAlignment.Left;

            ToolStripMenuItem mnuListados = null;
            if (this.Items.ContainsKey("&Listados"))
                mnuListados = this.Items["&Listados"] as ToolStripMenuItem;
            else
                if (this.Items.ContainsKey("Listados"))
                mnuListados = this.Items["Listados"] as ToolStripMenuItem;

            if (mnuListados != null)
            {
                // Item keys are Names; the folder's Name equals its Text, so a lookup by Text
                // finds it.
                if (mnuListados.DropDownItems.ContainsKey(loMenuAyuda.Text))
                {
                    return mnuListados.DropDownItems[loMenuAyuda.Text] as ToolStripMenuItem;
                }
                else
                {
                    _EstablecerEstilo(loMenuAyuda);
                    ToolStripSeparator loSeparator = new ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu)
                    {
                        Text = "-"
                    };
                    mnuListados.DropDownItems.Add(loSeparator);
                    mnuListados.DropDownItems.Add(loMenuAyuda);
                }
            }
            else
            {
                if (this.Items.ContainsKey(loMenuAyuda.Text))
                {
                    return this.Items[loMenuAyuda.Text] as ToolStripMenuItem;
                }
                else
                {
                    this.Items.Add(loMenuAyuda);
                }
            }

            return loMenuAyuda;
        }

        /// <summary>
        /// Recursive: a folder row becomes a submenu and its children are added under it in turn;
        /// any other row becomes a clickable entry whose Tag holds the trimmed _Formul value used
        /// as the report name.
        /// </summary>
        private void _CargarMenuListadosPersonalizadoSubmenu(ListadoMenuPersonalizable item, ToolStripMenuItem menuAyuda)
        {
            if (item._Tipo == ListadoMenuPersonalizable.TipoRegistroMenuPersonalizable.Carpeta)
            {
                ToolStripMenuItem loMenu = new ToolStripMenuItem();
                loMenu.Text = item._Nombre.Trim();
                loMenu.TextAlign = ContentAlignment.MiddleLeft;
                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);

                // An empty folder still appears, with no children.
                if (item._InformesPersonalizables.Count > 0)
                {
                    foreach (ListadoMenuPersonalizable itemIn in item._InformesPersonalizables)
                    {
                        _CargarMenuListadosPersonalizadoSubmenu(itemIn, loMenu);
                    }
                }
            }
            else
            {
                ToolStripMenuItem loMenu = new ToolStripMenuItem();
                loMenu.Text = item._Nombre.Trim();
                loMenu.Tag = item._Formul.Trim();
                loMenu.TextAlign = ContentAlignment.MiddleLeft;
                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Click += new EventHandler(ListadoPersonalizableClickHandler);
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);
            }
        }

        private void _CargarMenuListadosPersonalizadoTodos(DataTable tdtDatos)
        {
            DataRow[] laRows;
            // DB.SQLString quotes the enum name so it can be used as a string literal inside the
            // DataTable filter expression.
            laRows = tdtDatos.Select("pers = true AND (persmodulo = '' OR persmodulo = " + DB.SQLString(UbicacionEnMenu.Todos.ToString()) + ")");

            if (laRows.Count() > 0)
            {
                DataTable ldtListadosTodos = laRows.CopyToDataTable<DataRow>();
                ToolStripMenuItem loMenuAyuda = _CargarMenuListadosPesonalizadoCarpeta();
                ToolStripMenuItem loMenu;

                foreach (DataRow item in ldtListadosTodos.Rows)
                {
                    loMenu = new ToolStripMenuItem();
                    loMenu.Text = item["nombre"].ToString().Trim();
                    loMenu.Tag = item["pantalla"].ToString().Trim();
                    loMenu.TextAlign = ContentAlignment.MiddleLeft;
                    loMenu.Alignment = ToolStripItemAlignment.Left;
                    loMenu.Click += new EventHandler(ListadoPersonalizableClickHandler);
                    loMenu.Padding = new Padding(0, 3, 0, 3);
                    _EstablecerEstilo(loMenu);
                    loMenuAyuda.DropDownItems.Add(loMenu);
                }
            }
        }

        /// <summary>
        /// Opens a custom report by creating a report button, setting its report name from the
        /// item's Tag and raising its click; an item with an empty Tag does nothing.
        /// </summary>
        private void ListadoPersonalizableClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem loMenu = (ToolStripMenuItem)sender;

            if (loMenu.Tag.ToString() != "")
            {
                btListados loBoton = new btListados();
                loBoton._NombreListado = loMenu.Tag.ToString();
                loBoton.PerformClick();
            }
        }
        #endregion

        /// <summary>
        /// Fills a help menu passed in by the caller. Each entry is guarded by its Name, so calling
        /// this again on the same menu adds only what is missing: online help, one entry per add-on
        /// help URL, the best practices guide, what's new, about, and the profile editor when a
        /// debugger is attached or EDITAR_S50 is SI in the configuration file.
        /// </summary>
        public void _CargarMenuAyuda(ToolStripMenuItem menuAyuda)
        {
            ToolStripMenuItem loMenu = null;

            if (!menuAyuda.DropDownItems.ContainsKey("mnuAyudaonline"))
            {
                loMenu = new ToolStripMenuItem();

                loMenu.Name = "mnuAyudaonline";
                loMenu.Text = "Ayuda (F1)";
                loMenu.TextAlign = ContentAlignment.MiddleLeft;
                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Click += new EventHandler(AyudaOnlineClickHandler);
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);
            }

            bool barraAgregada = false;
            // Each registered add-on is cast to IModulo. When it reports installed systems, each
            // system gets its own entry; otherwise the add-on itself is offered.
            foreach (KeyValuePair<string, object> addons in CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddons())
            {
                brinoria.interficies.IModulo modulo = (brinoria.interficies.IModulo)addons.Value;
                if (!menuAyuda.DropDownItems.ContainsKey("mnuUrlAyudaAddon" + modulo._Nombre))
                {
                    var listaModulo = new List<brinoria.nortatro.Modulo>();
                    modulo._SistemasInstalados(ref listaModulo);
                    if (listaModulo.Count > 0)
                    {
                        foreach (var item in listaModulo)
                        {
                            AddToolStripMenuItem_Ayuda(item, loMenu, menuAyuda, ref barraAgregada);
                        }
                    }
                    else
                    {
                        AddToolStripMenuItem_Ayuda(modulo, loMenu, menuAyuda, ref barraAgregada);
                    }
                }
            }

            if (!menuAyuda.DropDownItems.ContainsKey("mnuBuenasPracticas"))
            {
                ToolStripSeparator tsSeparatorBuenasPracticas = new ToolStripSeparator();
                menuAyuda.DropDownItems.Add(tsSeparatorBuenasPracticas);

                loMenu = new ToolStripMenuItem();
                loMenu.Name = "mnuBuenasPracticas";
                loMenu.Text = string.Format("Guía buenas prácticas", VersionNumber._Sage50VersionShort);
                loMenu.TextAlign = ContentAlignment.MiddleLeft;

                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Click += new EventHandler(BuenasPracticasClickHandler);
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);
            }

            if (!menuAyuda.DropDownItems.ContainsKey("mnuCarrusel"))
            {
                loMenu = new ToolStripMenuItem();

                loMenu.Name = "mnuCarrusel";
                loMenu.Text = string.Format("Novedades {0}", VersionNumber._Sage50VersionShort);
                loMenu.TextAlign = ContentAlignment.MiddleLeft;

                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Click += new EventHandler(ShowCarruselHandler);
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);
            }

            if (!menuAyuda.DropDownItems.ContainsKey("mnuAcercade"))
            {
                loMenu = new ToolStripMenuItem();

                loMenu.Name = "mnuAcercade";
                loMenu.Text = "Acerca de";
                loMenu.TextAlign = ContentAlignment.MiddleLeft;
                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Click += new EventHandler(AcercaDeClickHandler);
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);

            }

            // The comparison uses ToUpper, so si, Si and SI all enable the editor entry.
            if (System.Diagnostics.Debugger.IsAttached || Convert.ToString(FUNCTIONS.LeerConfigIni("[EDITAR_S50]", "", "")).ToUpper() == "SI")
            {
                if (!menuAyuda.DropDownItems.ContainsKey("mnuEditorperfiles"))
                {
                    ToolStripSeparator tsSeparatorEditorPerfiles = new ToolStripSeparator();
                    menuAyuda.DropDownItems.Add(tsSeparatorEditorPerfiles);

                    loMenu = new ToolStripMenuItem();
                    loMenu.Name = "mnuEditorperfiles";
                    loMenu.Text = "Editor perfiles";
                    loMenu.TextAlign = ContentAlignment.MiddleLeft;
                    loMenu.Alignment = ToolStripItemAlignment.Left;
                    loMenu.Click += new EventHandler(EditorPerfilesClickHander);
                    loMenu.Padding = new Padding(0, 3, 0, 3);
                    _EstablecerEstilo(loMenu);
                    menuAyuda.DropDownItems.Add(loMenu);
                }
            }
        }

        /// <summary>
        /// Adds one add-on help entry when the module has a help URL. The ref flag makes only the
        /// first entry of the whole loop get a separator in front. The label uses _NombreMenu, or
        /// _Nombre2 when that is blank, and the URL is remembered under that label for the click
        /// handler; the incoming loMenu value is not used.
        /// </summary>
        private void AddToolStripMenuItem_Ayuda(brinoria.interficies.IModulo modulo, ToolStripMenuItem loMenu, ToolStripMenuItem menuAyuda, ref bool barraAgregada)
        {
            if (!string.IsNullOrWhiteSpace(modulo._UrlAyudaAddon))
            {
                if (!barraAgregada)
                {
                    ToolStripSeparator tsSeparator = new ToolStripSeparator();
                    menuAyuda.DropDownItems.Add(tsSeparator);
                    barraAgregada = true;
                }

                loMenu = new ToolStripMenuItem();
                loMenu.Name = "mnuUrlAyudaAddon" + modulo._Nombre;
                loMenu.Text = "Ayuda add-on " + (string.IsNullOrWhiteSpace(modulo._NombreMenu) ? modulo._Nombre2 : modulo._NombreMenu);
                loMenu.TextAlign = ContentAlignment.MiddleLeft;
                loMenu.Alignment = ToolStripItemAlignment.Left;
                loMenu.Click += new EventHandler(UrlAyudaAddonClickHandler);
                loMenu.Padding = new Padding(0, 3, 0, 3);
                _EstablecerEstilo(loMenu);
                menuAyuda.DropDownItems.Add(loMenu);
                if (!loUrlAyudaAddon.ContainsKey(loMenu.Text))
                {
                    loUrlAyudaAddon.Add(loMenu.Text, modulo._UrlAyudaAddon);
                }
            }
        }

        /// <summary>
        /// Opens the help address in the wc_ayuda global through the shell. Everything from the
        /// first '#' on is cut, but only when '#' is not the first character; e.g. page.htm#intro
        /// becomes page.htm.
        /// </summary>
        private void AyudaOnlineClickHandler(object sender, EventArgs e)
        {
            string lcUrl = Convert.ToString(EW_GLOBAL._GetVariable("wc_ayuda")).Trim();
            int idx = lcUrl.IndexOf('#');
            if (idx > 0)
            {
                lcUrl = lcUrl.Substring(0, idx);
            }
            System.Diagnostics.Process.Start(lcUrl);
        }

        private void UrlAyudaAddonClickHandler(object sender, EventArgs e)
        {
            // Looks up the URL by the clicked item's text, as registered in
            // AddToolStripMenuItem_Ayuda, then applies the same '#' trimming before opening it.
            string lcUrl = loUrlAyudaAddon[((ToolStripMenuItem)sender).Text];
            int idx = lcUrl.IndexOf('#');
            if (idx > 0)
            {
                lcUrl = lcUrl.Substring(0, idx);
            }
            System.Diagnostics.Process.Start(lcUrl);
        }

        private void BuenasPracticasClickHandler(object sender, EventArgs e)
        {
            // Fixed guide address; it contains no '#', so the trimming below leaves it unchanged.
            string lcUrl = "https://help.example/Content/GUIAS-DE-USO/Buenas-practicas/guia-buenas-practicas.htm";
            int idx = lcUrl.IndexOf('#');
            if (idx > 0)
            {
                lcUrl = lcUrl.Substring(0, idx);
            }
            System.Diagnostics.Process.Start(lcUrl);
        }

        /// <summary>
        /// Creates the Ejercicios top-level item and fills it. The item and this widget are
        /// published through Config statics, so code outside this class can reload the list later
        /// through _CargarEjercicosMenuEjercicios.
        /// </summary>
        private void _CargarMenuEjercicios()
        {
            ToolStripMenuItem loMenu = new ToolStripMenuItem();

            loMenu.Text = "Ejercicios";
            loMenu.TextAlign = ContentAlignment.MiddleLeft;
            loMenu.Alignment = ToolStripItemAlignment.Left;

            this.Items.Add(loMenu);

            Config._ToolStripMenuEjercicios = loMenu;
            Config._Menu50 = this;

            _CargarEjercicosMenuEjercicios(loMenu);
        }

        /// <summary>
        /// Reload variant: with tlRecargarMenu true the dropdown is emptied and the cached years
        /// dropped, so the overload below queries EJERCICI again.
        /// </summary>
        public void _CargarEjercicosMenuEjercicios(ToolStripMenuItem menuEjer, bool tlRecargarMenu)
        {
            if (tlRecargarMenu)
            {
                menuEjer.DropDownItems.Clear();
                _dtEjercicios = null;
            }
            _CargarEjercicosMenuEjercicios(menuEjer);
        }

        /// <summary>
        /// Builds the fiscal year dropdown. If Config has an opening-year item it goes first,
        /// followed by a separator, and lends its image to the parent; if not, any create item is
        /// removed and the image cleared. The years are then listed newest first with the current
        /// one checked, followed by a separator and the create and transfer options.
        /// </summary>
        public void _CargarEjercicosMenuEjercicios(ToolStripMenuItem menuEjer)
        {
            // Already built with an opening-year item: nothing to do. Descargar clears
            // Config._ToolStripMenuApertura to get past this return.
            if (Config._ToolStripMenuApertura != null && menuEjer.DropDownItems.Count > 0)
            {
                return;
            }

            if (Config._GetMenuApertura())
            {
                menuEjer.DropDownItems.Clear();

                if (Config._ToolStripMenuApertura != null)
                {
                    Config._ToolStripMenuApertura.TextAlign = ContentAlignment.MiddleLeft;
                    Config._ToolStripMenuApertura.Alignment = ToolStripItemAlignment.Left;
                    Config._ToolStripMenuApertura.Click += new EventHandler(MenuEjerClickHandler);
                    Config._ToolStripMenuApertura.Padding = new Padding(0, 3, 0, 3);
                    menuEjer.DropDownItems.Add(Config._ToolStripMenuApertura);
                    ToolStripSeparator ltsSeparator = new ToolStripSeparator();
                    menuEjer.DropDownItems.Add(ltsSeparator);

                    // The opening item's image also appears on the Ejercicios item itself.
                    menuEjer.Image = Config._ToolStripMenuApertura.Image;
                }
            }
            else
            {
                if (menuEjer.DropDownItems.ContainsKey("mnuCrearNuevoEjercicio"))
                {
                    menuEjer.DropDownItems.RemoveByKey("mnuCrearNuevoEjercicio");
                }

                menuEjer.Image = null;
                // Without an opening item, a dropdown that is already populated is kept as it is.
                if (menuEjer.DropDownItems.Count > 0)
                {
                    return;
                }
            }

            #region ListaEjercicios

            DataTable ldtDatos = new DataTable();
            if (_dtEjercicios == null)
            {
                // ORDER BY [any] DESC puts the newest year first; each row becomes one item whose
                // text is the year.
                DB.SQLExec(" SELECT [any], conexion, predet  FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " ORDER BY [any] DESC", ref ldtDatos);
                _dtEjercicios = ldtDatos;
            }
            else
            {
                ldtDatos = _dtEjercicios;
            }

            if (ldtDatos != null)
            {
                ToolStripMenuItem loMenu;
                foreach (DataRow item in ldtDatos.Rows)
                {
                    loMenu = new ToolStripMenuItem();
                    loMenu.Text = Convert.ToString(item["any"]).Trim();
                    loMenu.TextAlign = ContentAlignment.MiddleLeft;
                    loMenu.Alignment = ToolStripItemAlignment.Left;
                    loMenu.Click += new EventHandler(MenuEjerClickHandler);
                    loMenu.Padding = new Padding(0, 3, 0, 3);

                    // The trimmed year is compared with the wc_any global, read again for every
                    // row.
                    if (Convert.ToString(item["any"]).Trim() == Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                    {
                        loMenu.Checked = true;
                    }
                    else
                    {
                        loMenu.Checked = false;
                    }

                    menuEjer.DropDownItems.Add(loMenu);
                }

                ToolStripItem loSeparator = new ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu)
                {
                    Text = "-"
                };
                menuEjer.DropDownItems.Add(loSeparator);

                ToolStripMenuItem loMenuEjercicio = new ToolStripMenuItem();
                loMenuEjercicio.Text = "Crear nuevo Ejercicio";
                loMenuEjercicio.TextAlign = ContentAlignment.MiddleLeft;
                loMenuEjercicio.Alignment = ToolStripItemAlignment.Left;
                loMenuEjercicio.Click += (sender, e) => MenuNewEjerClickHandler(sender, e, true);
                menuEjer.DropDownItems.Add(loMenuEjercicio);

                // The transfer option appears only when more than one fiscal year database alias
                // is known.
                if (DB._oAliasDBEjer != null && DB._oAliasDBEjer.Count > 1)
                {
                    loMenuEjercicio = new ToolStripMenuItem();
                    loMenuEjercicio.Text = "Traspaso de datos entre ejercicios";
                    loMenuEjercicio.TextAlign = ContentAlignment.MiddleLeft;
                    loMenuEjercicio.Alignment = ToolStripItemAlignment.Left;
                    loMenuEjercicio.Click += (sender, e) => MenuNewEjerClickHandler(sender, e, false);
                    menuEjer.DropDownItems.Add(loMenuEjercicio);
                }

                // The parent item is styled after its children have been added; the year entries
                // are not styled one by one here.
                _EstablecerEstilo(menuEjer);
            }
            #endregion
        }

        /// <summary>
        /// Adds one level of items: the rows whose parent is the id stored in tcMenu's Tag (0 for
        /// the strip itself). With lcModulo set, rows of that module are skipped and the rest are
        /// added hidden. Each row goes to _CargarMenusFila, which calls back here for its children,
        /// so one call with tcMenu null builds the full tree.
        /// </summary>
        private void _CargarMenus(DataTable tdtMenu, ToolStripMenuItem tcMenu = null, string tcNombreDB = "", string lcModulo = "")
        {
            int lnParentId = 0;
            DataTable loMenu = new DataTable();

            // A null or empty table adds nothing.
            if (tdtMenu == null || tdtMenu.Rows.Count == 0)
            {
                return;
            }

            if (tcMenu == null)
            {
                lnParentId = 0;
            }
            else
            {
                // tcMenu's Tag is the dictionary built by crearMenuItem, so its id entry gives the
                // parent id.
                lnParentId = Convert.ToInt32(((Dictionary<string, string>)tcMenu.Tag)["id"]);
            }

            if (string.IsNullOrWhiteSpace(lcModulo))
            {
                // Rows are picked by parent id from the whole table handed in.
                DataRow[] laSubMenu = tdtMenu.Select("[parent] = " + lnParentId);
                if (laSubMenu.Length > 0)
                {
                    loMenu = laSubMenu.CopyToDataTable();
                }
                else
                {
                    loMenu = null;
                }
            }
            else
            {
                // The module name is embedded as a quoted literal in the filter; rows of the
                // module on show were already added visibly by the previous call.
                DataRow[] laSubMenu = tdtMenu.Select("[modulo] <> '" + lcModulo + "' And [parent] = " + lnParentId);
                if (laSubMenu.Length > 0)
                {
                    loMenu = laSubMenu.CopyToDataTable();
                }
                else
                {
                    loMenu = null;
                }
            }

            // True when no module is excluded, meaning the items form the visible menu of the
            // current module.
            bool lbModulo = string.IsNullOrWhiteSpace(lcModulo);

            if (loMenu != null && loMenu.Rows.Count > 0)
            {
                foreach (DataRow row in loMenu.Rows)
                {
                    _CargarMenusFila(tdtMenu, tcMenu, tcNombreDB, row, lbModulo, lcModulo);
                }
            }
        }

        /// <summary>
        /// Turns one menu row into a separator or an item. Separators are added when their
        /// condition is empty or true. Items also need a valid checksum over the trimmed name and
        /// condition; a row failing either test is skipped together with its whole subtree, since
        /// its children are only loaded from inside this method.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void _CargarMenusFila(DataTable tdtMenu, ToolStripMenuItem tcMenu, string tcNombreDB, DataRow row, bool lbModulo = true, string lcModulo = "")
        {
            // Si es un separador
            if (Convert.ToString(row["nombre"]).Trim() == "-")
            {
                // A separator whose condition is false falls through to the item test below, where
                // the same false condition adds nothing.
                if (string.IsNullOrWhiteSpace(Convert.ToString(row["condicion"])) || (!string.IsNullOrWhiteSpace(Convert.ToString(row["condicion"])) && _EvaluarCondicion(Convert.ToString(row["condicion"]), Convert.ToString(row["id"]))))
                {
                    if (tcMenu == null)
                    {
                        ToolStripItem loSeparator = new ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu)
                        {
                            Text = "-"
                        };
                        this.Items.Add(loSeparator);
                    }
                    else
                    {
                        ToolStripItem loSeparator = new ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu)
                        {
                            Text = "-"
                        };
                        tcMenu.DropDownItems.Add(loSeparator);
                    }

                    return;
                }
            }

            // Conditions are evaluated with the row id, and the checksum column is checked against
            // the trimmed name and condition.
            if ((string.IsNullOrWhiteSpace(Convert.ToString(row["condicion"])) || (!string.IsNullOrWhiteSpace(Convert.ToString(row["condicion"])) && _EvaluarCondicion(Convert.ToString(row["condicion"]), Convert.ToString(row["id"])))) &&
                 (brinoria.functions.Clases.Criptografia.ChecksumValidoOpcion(Convert.ToString(row["nombre"]).Trim(), Convert.ToString(row["condicion"]).Trim(), Convert.ToString(row["checksum"]))))
            {
                ToolStripMenuItem loMenu = crearMenuItem(row, tcMenu);
                loMenu.Visible = lbModulo;

                if (_Editando)
                {
                    // While editing, clicking an option must not close its dropdown, so several
                    // favourites can be toggled in one pass.
                    loMenu.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
                }

                if (_Editando && !row.IsNull("personal") && Convert.ToBoolean(row["personal"]))
                {
                    loMenu.Checked = true;
                }

                if (_Editando)
                {
                    // CheckOnClick flips Checked before MenuItemClickHandler runs, and that
                    // handler then stores the new state.
                    loMenu.CheckOnClick = true;
                    if (tcMenu == null)
                    {
                        loMenu.CheckedChanged += new EventHandler(loMenuPrincipal_CheckedChanged);
                    }

                    // Top-level favourites are shown in italic; loMenuPrincipal_CheckedChanged
                    // keeps the style in step as they are toggled.
                    if (tcMenu == null && loMenu.Checked)
                    {
                        loMenu.Font = new Font(loMenu.Font, FontStyle.Italic);
                    }
                    else
                    {
                        loMenu.Font = new Font(loMenu.Font, FontStyle.Regular);
                    }
                }
                else
                {
                    loMenu.CheckOnClick = false;
                }

                if (tcMenu == null)
                {
                    this.Items.Add(loMenu);
                }
                else
                {
                    tcMenu.DropDownItems.Add(loMenu);
                }

                // The item is restyled now that it has a parent, which changes its background from
                // white to the menu colour; passing false keeps the font already set, including
                // the italic or regular style chosen above.
                _EstablecerEstilo(loMenu, false);

                // Children are looked up in the full table by this row's id; the recursive call
                // keeps the module exclusion.
                DataRow[] laSubMenu = tdtMenu.Select("[parent] = " + Convert.ToString(row["id"]));
                if (laSubMenu.Length > 0)
                {
                    _CargarMenus(tdtMenu, loMenu, tcNombreDB, lcModulo);
                }

                if (_Editando)
                {
                    if (laSubMenu.Length == 0)
                    {
                        // Only leaves are ranked by use, and only in edit mode.
                        _RevisarUsoOpcionMenu(tdtMenu, ref loMenu);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one item from a menu row. The text comes from WidgetsFunctions._NombreOpcion
        /// with the \&lt; marker removed, and Name is set to the same text, so later lookups by key
        /// depend on the displayed text. The shortcut column is parsed into Keys, and the Tag
        /// dictionary carries the row values that clicks, counters and child lookups need.
        /// </summary>
        private ToolStripMenuItem crearMenuItem(DataRow row, ToolStripMenuItem tcParentMenu = null)
        {
            ToolStripMenuItem loMenu = new ToolStripMenuItem();

            loMenu.Text = WidgetsFunctions._NombreOpcion(Convert.ToString(row["nombre"]).Trim().Replace("\\<", string.Empty), Convert.ToString(row["expresion"]));
            loMenu.Name = loMenu.Text;

            #region Shortcut
            // The add-on menu query selects no shortcut column, so items read from add-on
            // databases get no shortcut.
            if (row.Table.Columns.Contains("shortcut") && !string.IsNullOrWhiteSpace(Convert.ToString(row["shortcut"])))
            {
                // Tokens are joined by '+', e.g. Ctrl+Mayús.+F5 gives Ctrl, Mayús. and F5, each
                // ORed into lnTecla.
                List<string> llTecla = Convert.ToString(row["shortcut"]).Trim().Split('+').ToList();
                Keys lnTecla = Keys.None;
                int lnTemp;
                foreach (string lcTecla in llTecla)
                {
                    try
                    {
                        switch (lcTecla)
                        {
                            case "Ctrl":
                                lnTecla = lnTecla | Keys.Control;
                                break;
                            case "Alt":
                                lnTecla = lnTecla | Keys.Alt;
                                break;
                            case "Mayús.":
                                lnTecla = lnTecla | Keys.Shift;
                                break;
                            default:
                                #region keynumerica
                                // Digits 0–9 become the top-row number keys: adding 48 maps them
                                // onto Keys.D0 to Keys.D9, e.g. 3 becomes 51, which is Keys.D3.
                                if (int.TryParse(lcTecla, out lnTemp))
                                {
                                    if (lnTemp >= 0 && lnTemp <= 9)
                                    {
                                        #region Desactivar shortcut solofactu
                                        // Profile rules for digits: with wl_solofactu true, digits
                                        // 0–5 clear the shortcut, and with a positive
                                        // wn_AsesorContable, digits 8 and 9 do. Setting Keys.None
                                        // discards the modifiers already collected; the break
                                        // leaves only the switch, so any token after the digit is
                                        // still processed.
                                        if (llSoloFactu && lnTemp <= 5)
                                        {
                                            //wl_solofactu = .t. al menú le quitamos el shortcuts de fichas y movimientos
                                            lnTecla = Keys.None;
                                            break;
                                        }
                                        #endregion

                                        #region Desactivar shortcut asesor
                                        // Si es Asesor contable le quitamos la opción de Compras y Ventas
                                        if (lnAsesorContable > 0)
                                        {
                                            if (lnTemp == 8 || lnTemp == 9)
                                            {
                                                lnTecla = Keys.None;
                                                break;
                                            }
                                        }
                                        #endregion
                                        lnTecla = lnTecla | ((Keys)(lnTemp + 48));
                                        break;
                                    }
                                    // Other numbers are cast directly to Keys, e.g. 112 gives
                                    // Keys.F1.
                                    lnTecla = lnTecla | ((Keys)lnTemp);
                                    break;
                                }
                                #endregion

                                #region keymenu

                                // Any other token is parsed case-insensitively as a Keys member
                                // name, e.g. f5 gives Keys.F5; an unknown name throws and is
                                // handled by the catch. The letter rules below then test the raw
                                // token.
                                lnTecla = lnTecla | ((Keys)Enum.Parse(typeof(Keys), lcTecla, true));
                                #region Esential
                                // Si es esential le quitamos el canal TPV
                                if (llEssential && lcTecla == "R")
                                {
                                    // With llEssential set, a token of exactly R clears the
                                    // shortcut.
                                    lnTecla = Keys.None;
                                }
                                #endregion

                                #region master
                                // wn_solucion = 1 al menú le quitamos el shortcuts del asesor contable. Gestiones Recibidas y el acceso a bases de datos externas y Bases de datos para ficheros de traspasos.
                                if (EW_GLOBAL._Solucion == 1 && lnAsesorContable == 0)
                                {
                                    // For solution 1 without the advisor profile, any token found
                                    // in this letter list clears the shortcut.
                                    if ("CFGHIJKPQTUV".Contains(lcTecla))
                                    {
                                        lnTecla = Keys.None;
                                    }
                                }
                                #endregion

                                #region asesor
                                // Si es Asesor contable permitimos los acceso directo de las letras del menú Facturables.
                                if (lnAsesorContable > 0)
                                {
                                    // Advisor profiles keep F and J only while the
                                    // wl_ConceptosFacturables global is true; otherwise the same
                                    // letter list as above clears the shortcut.
                                    if ("FJ".Contains(lcTecla) && Convert.ToBoolean(EW_GLOBAL._GetVariable(_VarConcepFactur)))
                                    {
                                    }
                                    else
                                    {
                                        if ("CFGHIJKPQTUV".Contains(lcTecla))
                                        {
                                            lnTecla = Keys.None;
                                        }
                                    }
                                }
                                #endregion

                                // wl_solofactu also clears the shortcut for tokens found in this
                                // second list.
                                if (llSoloFactu && "BDMRSWXYZ".Contains(lcTecla))
                                {
                                    //wl_solofactu igual a .t. al menú le quitamos el shortcuts de fichas y movimientos
                                    lnTecla = Keys.None;
                                }

                                break;
                                #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing token discards the whole shortcut and logs the error; this
                        // break sits outside the switch, so it also stops parsing the remaining
                        // tokens.
                        lnTecla = Keys.None;
                        DB.Registrar_Error(ex);
                        break;
                    }
                }
                // Keys.None leaves the item without a shortcut.
                loMenu.ShortcutKeys = lnTecla;
            }
            #endregion

            // Top-level items (no parent passed) are centred and get wider padding below; dropdown
            // entries are left-aligned.
            if (tcParentMenu == null)
            {
                loMenu.TextAlign = ContentAlignment.MiddleCenter;
            }
            else
            {
                loMenu.TextAlign = ContentAlignment.MiddleLeft;
            }

            // All values are kept as strings, with a null contador stored as 0; _CargarMenus
            // parses id back to int for child lookups.
            Dictionary<string, string> _Tag = new Dictionary<string, string>();

            _Tag["pantalla"] = Convert.ToString(row["pantalla"]);
            _Tag["net"] = Convert.ToString(row["net"]);
            _Tag["id"] = Convert.ToString(row["id"]);
            _Tag["modulo"] = Convert.ToString(row["modulo"]);
            _Tag["parent"] = Convert.ToString(row["parent"]);
            _Tag["contador"] = (row.IsNull("contador") ? "0" : Convert.ToString(row["contador"]));

            loMenu.Tag = _Tag;

            if (tcParentMenu == null)
            {
                loMenu.Padding = new Padding(5, 6, 5, 6);
            }
            else
            {
                loMenu.Padding = new Padding(0, 3, 0, 3);
            }

            _EstablecerEstilo(loMenu);

            // Reset here; _CargarMenusFila switches it back on in edit mode after this returns.
            loMenu.CheckOnClick = false;
            loMenu.Click += new EventHandler(MenuItemClickHandler);

            return loMenu;
        }

        /// <summary>
        /// Builds under toParentMenuItem the options of every module whose trimmed condition equals
        /// tcCondicion, ignoring case. Rows that have children are dropped, so only leaf options
        /// are matched, and generarMenuCondicion then adds the chain of parents each one needs.
        /// </summary>
        public void _CrearMenuPorCondicion(string tcCondicion, ToolStripMenuItem toParentMenuItem)
        {
            DataTable ldtDatosMenu = _CargarTablaMenus("", false, true, true);
            tcCondicion = tcCondicion.TrimEnd();

            List<DataRow> filasCumplenCondicion = ldtDatosMenu
                    .AsEnumerable()
                    .Where(loRow => String.Compare(rowCondition(loRow), tcCondicion, true) == 0)
                    .ToList<DataRow>();

            List<DataRow> listSoloMenu = new List<DataRow>();
            foreach (DataRow filaQueCumpleCondicion in filasCumplenCondicion)
            {
                if (ldtDatosMenu.Select("[parent] = " + rowId(filaQueCumpleCondicion)).Any())
                {
                    listSoloMenu.Add(filaQueCumpleCondicion);
                }
            }
            // Removed after the loop so the list is not changed while it is being enumerated.
            listSoloMenu.ForEach(loRow => filasCumplenCondicion.Remove(loRow));

            generarMenuCondicion(filasCumplenCondicion, ldtDatosMenu, toParentMenuItem);
        }

        /// <summary>
        /// Collects each matching row with its ancestors below the root level, removes repeats, and
        /// builds one subtree for each row in that list whose parent is not itself in the list.
        /// Example: rows 1 (parent 0), 10 (parent 1) and 100 (parent 10) matched at 100 give the
        /// list 10, 100; 10 is a root here, so toParentMenuItem gets 10 with 100 under it.
        /// </summary>
        private void generarMenuCondicion(List<DataRow> tlisRows, DataTable tdtDatosMenu, ToolStripMenuItem toParentMenuItem)
        {
            if (!tlisRows.Any())
            {
                return;
            }

            #region ascendencia Opcion Menu
            //Crear lista con todos los elementos necesarios
            List<DataRow> lisHerencia = new List<DataRow>();
            foreach (DataRow rowopciones in tlisRows)
            {
                obtenerAscendenciaOpcionMenuRecursiva(rowopciones, tdtDatosMenu, ref lisHerencia);
            }
            // Shared ancestors are collected once per matched leaf; removing repeats keeps one
            // item per id before roots are looked for.
            suprimirDuplicados(ref lisHerencia);
            #endregion

            // Se revisan nodos raíz presentes en la lista
            foreach (DataRow eleRoot in lisHerencia.Where(ele => esNodoRaiz(ele, lisHerencia)))
            {
                // Y se genera un nodo recursivo para cada nodo raíz que comprenda todos sus hijos       
                crearMenuDesdeRaizRecursivo(eleRoot, lisHerencia, ref toParentMenuItem);
            }
        }

        private void crearMenuDesdeRaizRecursivo(DataRow tdrNodoActual, List<DataRow> tlisNodos, ref ToolStripMenuItem toParent)
        {
            #region Generar items del nodo actual
            // A new empty item is passed as the parent so the item is left-aligned with dropdown
            // padding, as inside any submenu.
            ToolStripMenuItem loMenu = this.crearMenuItem(tdrNodoActual, new ToolStripMenuItem());
            _EstablecerEstilo(loMenu, false);
            int lnIdNodoActual = rowId(tdrNodoActual);

            toParent.DropDownItems.Add(loMenu);
            #endregion

            #region Generar nodos y elementos hijos
            // Children are searched only within the collected list, not the full table, so
            // siblings that did not match are left out.
            foreach (DataRow nodoHijo in tlisNodos.Where(loEle => rowParentId(loEle) == lnIdNodoActual))
            {
                crearMenuDesdeRaizRecursivo(nodoHijo, tlisNodos, ref loMenu);
            }
            #endregion
        }

        /// <summary>
        /// A row is a root of the collected list when no row in that list carries its parent id.
        /// </summary>
        private bool esNodoRaiz(DataRow tdr, List<DataRow> tlistaNodos)
        {
            int lnParentId = rowParentId(tdr);
            return tlistaNodos.Where(loEle => lnParentId == rowId(loEle)).Count() == 0;
        }

        #region Suprimir duplicados
        private void suprimirDuplicados(ref List<DataRow> lisHerencia)
        {
            // Groups by id and removes every row after the first of each group, so the first
            // occurrence and its position are kept.
            foreach (DataRow dupe in lisHerencia.AsEnumerable().GroupBy(dr => rowId(dr)).Where(g => g.Count() > 1).SelectMany(g => g.Skip(1)).ToList())
            {
                lisHerencia.Remove(dupe);
            }
        }
        #endregion

        /// <summary>
        /// Obtiene una lista de objetos DataRow que es la herencia completa hasta lllegar al nodo principal del menú para tener que hai que seleccionar
        /// hasta lllegar al DataRow pasado como parámetro
        /// </summary>
        /// <param name="tdrRow">Objeto DataRow sobre el cuál queremos conocer su herencia directa</param>
        /// <param name="tdtDatosMenu">Objeto DataTable donde buscar los nodos para añadir</param>
        /// <param name="tlisHerencia">Lista a la que se irán añadiendo los menús</param>
        private void obtenerAscendenciaOpcionMenuRecursiva(DataRow tdrRow, DataTable tdtDatosMenu, ref List<DataRow> tlisHerencia)
        {
            // Rows whose parent is 0 are never added, because the recursion stops at the top
            // level; a matched row directly under the root therefore contributes nothing.
            // Otherwise the parents are added before the row, which gives a top-down order.
            int lnParentId = rowParentId(tdrRow);
            if (lnParentId != 0)
            {
                // Si no es el padre del árbol seguimos buscando su lugar en la herencia del árbol de opciones
                DataRow loPadre = (from DataRow loRow in tdtDatosMenu.AsEnumerable()
                                   where rowId(loRow) == lnParentId
                                   select loRow)
                                .ToList<DataRow>()
                                .FirstOrDefault();

                this.obtenerAscendenciaOpcionMenuRecursiva(loPadre, tdtDatosMenu, ref tlisHerencia);

                //Añadimos el objeto a la lista cuando ya esté descendente
                tlisHerencia.Add(tdrRow);
            }
        }

        #region Getter de los objetos Row para facilitar la lectura de código
        /// <summary>
        /// Column lookup by name is case-insensitive in a DataTable, so ID and PARENT match the
        /// lowercase columns of the menu query; Field&lt;int&gt; expects those columns to hold int
        /// values.
        /// </summary>
        private int rowId(DataRow tdrRow)
        {
            return tdrRow.Field<int>("ID");
        }

        private int rowParentId(DataRow tdrRow)
        {
            return tdrRow.Field<int>("PARENT");
        }

        /// <summary>
        /// Trailing spaces are trimmed so fixed-width database values compare equal to the trimmed
        /// argument.
        /// </summary>
        private string rowCondition(DataRow tdrRow)
        {
            // Limpiamos los caracteres si es que los tiene ya que la base de datos nos los da en las propiedades del datarow
            return tdrRow.Field<string>("CONDICION").TrimEnd();
        }
        #endregion

        #region Menu Usuario

        #region Destructor

        /// <summary>
        /// Destructor
        /// </summary>
        private void DisposeMenuVer()
        {
            if (_oMenuVer != null)
                _oMenuVer.Dispose();
        }
        #endregion

        #region Modulo

        /// <summary>
        /// The module switcher currently on the strip. _CargarMenuVer disposes the previous one and
        /// creates a new one on each call, and the selector widget receives a reference to it.
        /// </summary>
        ToolStripMenuItem _oMenuVer;

        /// <summary>
        /// Está ToolStripMenuItem que adquiere el equivalente al nombre del módulo
        /// </summary>
        public ToolStripMenuItem _MenuModulos { get { return _oMenuVer; } }

        /// <summary>
        /// Comprueba si se puede seleccionar el módulo de add-on indicado
        /// </summary>
        /// <param name="tcModulo"></param>
        /// <returns></returns>
        private bool _AccionSelecionarMenuAddons(string tcModulo)
        {
            // Only the Comunicaciones Offline module can be blocked. When the group is not set up
            // as an offline central or branch but is set to FOX, and the FTP configuration entry
            // with id 12 has a date on or before today, a dialog with the configured URL opens and
            // the method returns false, which ChangeDesktopAddon treats as handled.
            if (tcModulo == "Comunicaciones Offline" && GrupoEmpresaConfiguradoComoCentraloSucursalOffline() == false && GrupoEmpresaConfiguradoEnFoxOffline())
            {
                AddonsFox config = ObtenerConfigAddonsFOX("12");
                if (config != null)
                {
                    if (Convert.ToDateTime(config.Fecha) <= DateTime.Today)
                    {
                        frmAddonsPostLogin frm = new frmAddonsPostLogin()
                        {
                            Titulo = "Addon Offline",
                            URL = config.Url
                        };
                        frm._ShowDialog();
                        return false;
                    }
                }
            }

            return true;
        }

        private AddonsFox ObtenerConfigAddonsFOX(string tcId)
        {
            // Returns null for an empty configuration, or for JSON that does not deserialize into
            // AddonsFox, in which case the error is logged.
            var loConfig = FUNCTIONS._GetConfigFTP(tcId);
            if (string.IsNullOrWhiteSpace(loConfig))
            {
                return null;
            }
            AddonsFox _res = new AddonsFox();
            try
            {
                var data = new JavaScriptSerializer().Deserialize<AddonsFox>(loConfig);
                _res = data;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception("Consulta Addons discontinuados " + ex.Message));
                return null;
            }

            return _res;
        }

        private bool GrupoEmpresaConfiguradoComoCentraloSucursalOffline()
        {
            // True when the TIPOOFFLINE variable in the VARIABLES table of the OFFLINE database
            // has any non-blank value.
            return !string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "TIPOOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper());
        }

        private bool GrupoEmpresaConfiguradoEnFoxOffline()
        {
            // True when the COMUNICAOFFLINE variable equals FOX, ignoring case and surrounding
            // spaces.
            return Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "COMUNICAOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper() == "FOX";
        }

        /// <summary>
        /// Rebuilds the module switcher, inserted hidden at position 0 of the strip. Its dropdown
        /// lists Contabilidad first, then Ventas and Compras when the solution is 2 or higher
        /// without the advisor profile, then the remaining installed modules after a separator,
        /// skipping the current module and, unless series are active, Montajes; the favourites
        /// toggle comes last. The Torbetro flavour gets no switcher.
        /// </summary>
        private void _CargarMenuVer(DataTable tdtMenu = null)
        {
            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro)
                return;

            #region Limpiar ToolStripMenuItem

            // The old switcher is disposed; the caller has already cleared the strip, so it is no
            // longer on it.
            if (_oMenuVer != null)
            {
                _oMenuVer.Dispose();
            }

            #endregion

            ToolStripMenuItem loMenuVer = new ToolStripMenuItem();
            string lcDbModulo = string.Empty;
            string loMenuModulo = string.Empty;
            _oMenuVer = loMenuVer;

            #region Añadir el menú del Módulo a la cabecera
            if (!string.IsNullOrWhiteSpace(_Modulo))
            {
                // The module's add-on menu name is used when one exists, after two spaces of
                // indent; with no module set, the label is Ver.
                loMenuVer.Text = "  " + GetTextoAddonMenu(_Modulo, ref lcDbModulo);
                loMenuModulo = _Modulo;
            }
            else
            {
                loMenuVer.Text = "Ver";
                loMenuModulo = loMenuVer.Text;
            }

            loMenuVer.Image = global::brinoria.images.Properties.Resources.icon_menu_16;
            loMenuVer.TextAlign = ContentAlignment.MiddleCenter;
            // Colour handlers are attached only when the switcher has its own background or the
            // widget is being edited.
            if (MenuVerColours())
                loMenuVer.DropDown.VisibleChanged += DropDown_VisibleChanged;
            loMenuVer.Visible = false; // Siempre empezaré por no visualizarlo.
            this.Items.Insert(0, loMenuVer);

            #endregion

            List<string> lListaModulos = new List<string>(_Modulos);

            #region Moodulo actual a la cabecera

            for (int lnModuloquitar = 0; lnModuloquitar < lListaModulos.Count; lnModuloquitar++)
            {
                // The first module whose name contains Contabilidad is added and removed from the
                // working list, so the loop at the end does not add it again; the test against the
                // switcher text skips an entry with exactly that text.
                if (lListaModulos[lnModuloquitar].Contains("Contabilidad"))
                {
                    if (loMenuVer.Text != lListaModulos[lnModuloquitar])
                    {
                        _InsertarOpcionMenuVer(loMenuVer, lListaModulos[lnModuloquitar]);
                    }

                    lListaModulos.RemoveAt(lnModuloquitar);
                    break;
                }
            }

            #endregion

            int loEJ_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            #region Ventas y Compras
            // Ventas and Compras follow the same pattern, but only for solution 2 or higher
            // without the advisor profile; otherwise they stay in the general list below.
            if ((EW_GLOBAL._Solucion >= 2) && (loEJ_AsesorContable == 0))
            {
                for (int lnModuloquitar = 0; lnModuloquitar < lListaModulos.Count; lnModuloquitar++)
                {
                    if (lListaModulos[lnModuloquitar].Contains("Ventas"))
                    {
                        if (loMenuVer.Text != lListaModulos[lnModuloquitar])
                        {
                            _InsertarOpcionMenuVer(loMenuVer, lListaModulos[lnModuloquitar]);
                        }

                        lListaModulos.RemoveAt(lnModuloquitar);
                        break;
                    }
                }

                for (int lnModuloquitar = 0; lnModuloquitar < lListaModulos.Count; lnModuloquitar++)
                {
                    if (lListaModulos[lnModuloquitar].Contains("Compras"))
                    {
                        if (loMenuVer.Text != lListaModulos[lnModuloquitar])
                        {
                            _InsertarOpcionMenuVer(loMenuVer, lListaModulos[lnModuloquitar]);
                        }

                        lListaModulos.RemoveAt(lnModuloquitar);
                        break;
                    }
                }
            }
            #endregion

            // Montajes is listed only when wl_series is true under the same solution and profile
            // conditions.
            bool llSeriesActivas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")) && ((EW_GLOBAL._Solucion >= 2) && (loEJ_AsesorContable == 0));

            #region Montajes y demás módulos
            int lnPrimero = 0;
            foreach (string cModulo_i in lListaModulos)
            {
                // A separator goes in before the first module of this group, and only when the
                // dropdown already has entries above it.
                if (loMenuModulo.Trim() != cModulo_i.Trim() && ((cModulo_i != "Montajes") || llSeriesActivas))
                {
                    if (lnPrimero == 0)
                    {
                        if (loMenuVer.DropDownItems.Count > 0)
                            loMenuVer.DropDownItems.Add(new ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu) { Text = "-" });
                    }

                    _InsertarOpcionMenuVer(loMenuVer, cModulo_i);
                    lnPrimero++;
                }
            }
            #endregion

            #region Mostrar Menu Personalizado
            _MostrarTogglePersonalizado(loMenuVer, tdtMenu);
            #endregion

            // Applies the add-on colours and bold font after all entries have been added.
            EstablecerEstiloMenuVer(loMenuVer);

            #region Modulo en desktop
            // If the form contains the module selector widget, it is pointed at this menu and at
            // the new switcher, so it follows every rebuild.
            Control loWidgetSelectorModuloMenu50 = this.FindForm().__FindControlRecursive("ewSelectorModuloMenu50ModuloMenu50");
            if (loWidgetSelectorModuloMenu50 != null)
            {
                SelectorModuloMenu50 loWidgetSelectorModuloMenu = (SelectorModuloMenu50)loWidgetSelectorModuloMenu50;
                loWidgetSelectorModuloMenu._Menu50 = this;
                loWidgetSelectorModuloMenu._Menu = _oMenuVer;
            }
            #endregion
        }

        /// <summary>
        /// Adds one module entry. When the module has an add-on menu name different from the module
        /// name, that name is displayed and the module name is kept in the Tag under nombremenu,
        /// which MenuVerClickHandler uses to set _Modulo. The Tag's modulo entry holds the database
        /// module name.
        /// </summary>
        private void _InsertarOpcionMenuVer(ToolStripMenuItem toMenuVer, string tcModulo)
        {
            string lcDbModulo = string.Empty;
            ToolStripMenuItem loSubMenu = new ToolStripMenuItem();
            loSubMenu.Text = Convert.ToString(tcModulo);
            Dictionary<string, string> ltTagSubMenu = new Dictionary<string, string>();

            string lcAddon = GetTextoAddonMenu(tcModulo, ref lcDbModulo);

            ltTagSubMenu["modulo"] = lcDbModulo;

            if (!string.IsNullOrWhiteSpace(lcAddon) && lcAddon.ToLower().Trim() != tcModulo.ToLower().Trim())
            {
                ltTagSubMenu["nombremenu"] = tcModulo;
                loSubMenu.Text = lcAddon;
            }

            loSubMenu.Tag = ltTagSubMenu;

            loSubMenu.Click += new EventHandler(MenuVerClickHandler);
            loSubMenu.Padding = new Padding(0, 3, 0, 3);

            _EstablecerEstilo(loSubMenu);

            toMenuVer.DropDownItems.Add(loSubMenu);
        }

        /// <summary>
        /// Resolves the database module name for a module, returned through tcNombreDB, and returns
        /// the add-on menu name for it, or the module name itself when there is none.
        /// </summary>
        private string GetTextoAddonMenu(string tcModulo, ref string tcNombreDB)
        {
            string lcAddon = string.Empty;
            tcNombreDB = string.Empty;

            tcNombreDB = WidgetsExtensions.__WidgetObtenerDbModulo(tcModulo, _oUsuario, _dtModulos, false);
            lcAddon = GetTextoAddon(tcNombreDB); // Sacamos el addon respectivo

            lcAddon = string.IsNullOrWhiteSpace(lcAddon) ? Convert.ToString(tcModulo) : lcAddon;

            return lcAddon;
        }

        /// <summary>
        /// Looks for a menu name first among loaded add-ons, then among virtual add-ons, retrying
        /// FABRICACION as FABRICA; any exception from the virtual lookup is swallowed. Returns an
        /// empty string when nothing is found, which callers replace with the module name.
        /// </summary>
        private string GetTextoAddon(string tcAddon)
        {
            IAddonVirtual iAddon = null;
            brinoria.interficies.IModulo moduloAddon = null;

            if (moduloAddon == null)
            {
                moduloAddon = (brinoria.interficies.IModulo)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(tcAddon);
                if (moduloAddon != null)
                {
                    return moduloAddon._NombreMenu;
                }
            }

            try
            {
                iAddon = (IAddonVirtual)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddonVirtual(tcAddon);

                if (iAddon == null && tcAddon == "FABRICACION")
                {
                    tcAddon = "FABRICA";
                    iAddon = (IAddonVirtual)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddonVirtual(tcAddon);
                }

                if (iAddon != null)
                {
                    return ((brinoria.interficies.IModulo)iAddon)._NombreMenu;
                }
            }
            catch (Exception e)
            {
                var printed = e.Message;
            }

            return "";
        }

        /// <summary>
        /// Counts one use of an option: contador is incremented and modified stamped on the usrmenu
        /// row for this id, module, user and current fiscal year; if no row was updated, one is
        /// inserted with contador 1 and personal 0. The favourites code and the menu queries use
        /// rows with an empty ejercicio instead.
        /// </summary>
        private void _ContarValorMenu(ToolStripMenuItem toMenuItem)
        {
            string lcSql = string.Empty;

            Dictionary<string, string> _Tag = (Dictionary<string, string>)toMenuItem.Tag;
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            lcSql = "\r\n                    UPDATE " + DB.SQLDatabase("COMUNES", "usrmenu") + "\r\n                        SET contador = contador + 1, modified = " + DB.SQLString(DateTime.Now) + "\r\n                    WHERE id = " + DB.SQLString(_Tag["id"]) + "\r\n                            AND modulo = " + DB.SQLString(_Tag["modulo"]) + "\r\n                            AND usuario = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + "\r\n                            AND ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));

            int lnreg = 0;

            DB.SQLExec(lcSql, out lnreg);

            if (lnreg == 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "usrmenu") + " (id, modulo, usuario, ejercicio, contador, personal)  VALUES (" + DB.SQLString(_Tag["id"]) + ", " + DB.SQLString(_Tag["modulo"]) + ", " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + ", " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + ", " +
                        "1, " + //contador
                        "0" + //personal
                    ")");
            }
        }

        /// <summary>
        /// Stores the item's Checked state as its favourite flag on the usrmenu row with an empty
        /// ejercicio, inserting the row when the update touches none. A checked item then forces
        /// its owner item checked and stored, recursively, so every ancestor of a favourite becomes
        /// one too; unchecking does not reach the ancestors. E.g. checking an option inside a
        /// folder also stores the folder.
        /// </summary>
        private void _MarcarPersonalizadoValorMenu(ToolStripMenuItem toMenuItem, bool lbForzarCheck = false)
        {
            string lcSql = string.Empty;

            if (lbForzarCheck)
            {
                toMenuItem.Checked = true;
            }
            Dictionary<string, string> _Tag = (Dictionary<string, string>)toMenuItem.Tag;

            lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "usrmenu");
            lcSql += " SET personal = " + (toMenuItem.Checked ? "1" : "0");
            lcSql += " WHERE id = " + DB.SQLString(_Tag["id"]) + "\r\n                              AND ejercicio = ''\r\n                              AND modulo = " + DB.SQLString(_Tag["modulo"]) + "\r\n                              AND usuario = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario"));

            int lnreg = 0;

            DB.SQLExec(lcSql, out lnreg);

            if (lnreg == 0)
            {
                lcSql = "INSERT INTO " + DB.SQLDatabase("COMUNES", "usrmenu") + @"
                            (id, modulo, usuario, ejercicio, contador, personal) 
                             VALUES (
                            " + DB.SQLString(_Tag["id"]) + @", 
                            " + DB.SQLString(_Tag["modulo"]) + @",
                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + @", 
                            ''," +   //Ejercicio siempre vacío
                            "0, ";   //contador

                // Contador starts at 0 for favourite rows; only the personal flag depends on the
                // item.
                lcSql += toMenuItem.Checked ? "1" : "0";
                lcSql += ")";

                DB.SQLExec(lcSql);
            }

            // Para que marque los anteriores todas las opciones
            if (toMenuItem.Checked && toMenuItem.OwnerItem != null)
            {
                _MarcarPersonalizadoValorMenu((ToolStripMenuItem)toMenuItem.OwnerItem, true);
            }
        }

        /// <summary>
        /// Loads menu rows with the user's counter and favourite flag. COMUNES menu50 is queried
        /// first, filtered by profile (advisor level, solution or wl_solofactu) and, unless
        /// tlTodoElMenu, by the uppercased module. If that yields nothing and the module is not a
        /// main one, the add-on database's own menu50 is queried with the same joins; otherwise an
        /// empty table is returned.
        /// </summary>
        private DataTable _CargarTablaMenus(string tcModulo = "", bool tbForzarPersonalizado = false, bool tbMostrarMensaje = true, bool tlTodoElMenu = false)
        {
            DataTable tdtMenu = new DataTable();
            string lcNombreDb = string.Empty;
            string lcSql = "SELECT a.id, a.parent, a.nombre, a.pantalla, a.modulo, a.net, a.condicion, a.expresion, a.checksum, a.shortcut ";
            lcSql += ", b.contador, b.personal ";
            lcSql += " FROM " + DB.SQLDatabase("COMUNES", "menu50") + " as a ";

            // Favourites only: an inner join on personal = 1 for the user's rows with an empty
            // ejercicio. The USUARIO module and edit mode always take the left join, so all
            // options come back, with nullable counters.
            if ((this._Personalizado || tbForzarPersonalizado) && !_Editando && tcModulo != "USUARIO")
            {
                lcSql += " INNER JOIN " + DB.SQLDatabase("COMUNES", "USRMENU") + @" as b 
                                ON a.id = b.id AND a.modulo = b.modulo AND b.personal = 1 AND 
                                b.usuario = " + DB.SQLString(_oUsuario._Codigo) + " AND b.ejercicio = ''";
            }
            else
            {
                lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "USRMENU") + @" as b 
                               ON a.id = b.id AND a.modulo = b.modulo AND 
                               b.usuario = " + DB.SQLString(_oUsuario._Codigo) + " AND b.ejercicio = ''";
            }

            int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            bool llSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));

            if (lnAsesorContable > 0)
            {
                // Advisor level n keeps the rows whose smallprof is at most n.
                lcSql += " WHERE a.smallprof <= " + lnAsesorContable.ToString().Trim() + " ";
            }
            else
            {
                // Si no es Asesor
                if (!llSoloFactu)
                {
                    lcSql += " WHERE a.solucion <= " + DB.SQLString(EW_GLOBAL._Solucion) + " ";
                }
                else
                {
                    lcSql += " WHERE a.solofactu=" + DB.SQLTrue() + " ";
                }
            }

            if (!tlTodoElMenu)
            {
                lcSql += " AND a.modulo = " + DB.SQLString(tcModulo.ToUpper());
            }
            lcSql += " ORDER BY a.id ";

            DB.SQLExec(lcSql, ref tdtMenu);

            // Nothing found in COMUNES: with wl_cambioTipoSolucion set, the module caches are
            // dropped so the module list is rebuilt for the new solution.
            if (tdtMenu == null || tdtMenu.Rows.Count == 0)
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cambioTipoSolucion", false)))
                {
                    _dtModulos = null;
                    _dtModVisible = null;
                    _lstModulos.Clear();
                }

                var llAddonPersonalizado = false;
                tdtMenu = new DataTable();

                #region Variables
                DataTable ldtModulo = new DataTable();
                string _cNameConexion = string.Empty;
                string _cAddon = string.Empty;
                string _cMenu = tcModulo.ToUpper().Trim();
                #endregion

                #region Validacion Módulo principales
                // Main modules never fall back to an add-on database. With solution 2 or higher
                // and no advisor profile, Ventas, Compras and Contabilidad count as main;
                // otherwise only Contabilidad does. E.g. a favourites query for Contabilidad with
                // no favourites returns an empty table here, without a message.
                if ((EW_GLOBAL._Solucion >= 2 && lnAsesorContable <= 0 ? "VENTAS,COMPRAS,CONTABILIDAD" : "CONTABILIDAD").Contains(_cMenu))
                {
                    return tdtMenu;
                }
                #endregion

                #region Módulos normales
                // Two lookups for the same module: the result with the true flag names the
                // database that is checked and queried, and the result with the false flag is the
                // modulo value used in the WHERE clause.
                lcNombreDb = WidgetsExtensions.__WidgetObtenerDbModulo(tcModulo, _oUsuario, _dtModulos, true);
                #endregion

                #region Módulo addons

                // metodo que busca en el iModulo el nombre del menu ya que no viene informado en la consulta
                _cAddon = WidgetsExtensions.__WidgetObtenerDbModulo(tcModulo, _oUsuario, _dtModulos, false);

                // The Torbetro flavour always reads the TPVHERA module rows.
                if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro) _cAddon = "TPVHERA";

                #region Conexión Addons
                // The connection name and the personalised flag come from the loaded add-on when
                // there is one; otherwise they come from the MODULOS row, where tipo 3 or 6 marks
                // it as personalised.
                if (AddonsController.Instance.AddonsManager.IsLoaded(lcNombreDb))
                {
                    _cNameConexion = (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(lcNombreDb) as brinoria.interficies.IModulo)._NombreConexion;
                    llAddonPersonalizado = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._IsAddonPersonalizado(lcNombreDb);
                }
                #endregion

                if (string.IsNullOrWhiteSpace(_cNameConexion))
                {
                    DataTable loTabla = new DataTable();
                    DB.SQLExec("SELECT nom_conex,tipo FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE nombre = " + DB.SQLString(lcNombreDb), ref loTabla);
                    if (loTabla != null && loTabla.Rows.Count > 0 && !string.IsNullOrWhiteSpace(loTabla.Rows[0]["nom_conex"].ToString()))
                    {
                        _cNameConexion = loTabla.Rows[0]["nom_conex"].ToString();
                        llAddonPersonalizado = Convert.ToInt16(loTabla.Rows[0]["tipo"]) == 3 || Convert.ToInt16(loTabla.Rows[0]["tipo"]) == 6;
                    }
                }
                #endregion

                #region Comprobación base de datos
                // The add-on query runs only when the database exists and its menu50 table exists
                // on that connection; it selects no shortcut column.
                if (!string.IsNullOrWhiteSpace(lcNombreDb) && DB.SQLDatabaseExist(lcNombreDb) && DB.SQLExisteTabla("menu50", _cNameConexion))
                {
                    lcSql = "SELECT a.id, a.parent, a.nombre, a.pantalla, a.modulo, a.net, a.condicion, a.expresion, a.checksum ";
                    lcSql += ", b.contador, b.personal ";
                    lcSql += " FROM " + DB.SQLDatabase(lcNombreDb, "menu50") + " as a ";
                    // Add-on favourites are keyed by an empty ejercicio, as COMUNES rows are.
                    if ((this._Personalizado || tbForzarPersonalizado) && !_Editando)
                    {
                        lcSql += " INNER JOIN " + DB.SQLDatabase("COMUNES", "USRMENU") + @" as b 
                                    ON a.id = b.id AND a.modulo = b.modulo AND b.personal = 1 AND b.usuario = " + DB.SQLString(_oUsuario._Codigo) + " AND b.ejercicio = ''";
                    }
                    else
                    {
                        lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "USRMENU") + @" as b 
                                    ON a.id = b.id AND a.modulo = b.modulo AND b.usuario = " + DB.SQLString(_oUsuario._Codigo) + " AND b.ejercicio = ''";
                    }

                    lcSql += " WHERE a.modulo = " + DB.SQLString(_cAddon);

                    // Profile filters are added only for columns the add-on table actually has;
                    // the solution filter is also skipped for personalised add-ons under solution
                    // 1.
                    if (lnAsesorContable > 0)
                    {
                        // Si es Asesor
                        if (DB.SQLExisteCampo(lcNombreDb, "menu50", "smallprof"))
                        {
                            lcSql += " AND a.smallprof <= " + lnAsesorContable.ToString().Trim() + " ";
                        }
                    }
                    else
                    {
                        if (!llSoloFactu)
                        {
                            // No mostrar campo solucion en addons
                            if ((EW_GLOBAL._Solucion != 1 || !llAddonPersonalizado) && DB.SQLExisteCampo(lcNombreDb, "menu50", "solucion"))
                            {
                                lcSql += " AND a.solucion <= " + DB.SQLString(EW_GLOBAL._Solucion);
                            }
                        }
                        else
                        {
                            // wl_Solofactu = .t.
                            if (DB.SQLExisteCampo(lcNombreDb, "menu50", "solofactu"))
                            {
                                lcSql += " AND a.solofactu = " + DB.SQLTrue();
                            }
                        }
                    }
                    // FIN Si es Asesor

                    lcSql += " ORDER BY a.id ";

                    DB.SQLExec(lcSql, ref tdtMenu);
                }
                else
                {
                    if (tbMostrarMensaje)
                    {
                        // tbMostrarMensaje false suppresses this message, as the favourites toggle
                        // check does.
                        FUNCTIONS._MessageBox("No se han encontrado opciones para este módulo o bien no existe la tabla del menú en el módulo");
                    }
                    tdtMenu = new DataTable();
                }
                #endregion
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cambioTipoSolucion", false)))
            {
                // A successful COMUNES query also drops the module caches when
                // wl_cambioTipoSolucion is set.
                _dtModulos = null;
                _dtModVisible = null;
                _lstModulos.Clear();
            }

            return tdtMenu;
        }

        /// <summary>
        /// Gate for conditions that mention EW_GLOBAL: they are evaluated only when they contain a
        /// call of the form EW_GLOBAL._Bool( with optional spaces before the argument.
        /// </summary>
        private static bool _CondicionEvaluacionPermitida(string tcCondicion)
        {
            // Creamos una expresion que busque a EW_GLOBAL._Bool(
            System.Text.RegularExpressions.Regex regexBool = new System.Text.RegularExpressions.Regex(@"EW_GLOBAL._Bool\(\s*");

            if (regexBool.Match(tcCondicion).Success)
            {
                // En caso de que coincida la condición es evaluacionable.
                return true;
            }

            // Retornamos false por defecto
            return false;
        }

        /// <summary>
        /// Evaluates a menu row condition. EW_GLOBAL expressions go to FUNCTIONS._Eval only when
        /// the gate allows them, else the result is false. Otherwise the text is split on ||
        /// (stopping at the first true part) or, failing that, on &amp;&amp; (stopping at the first
        /// false part), and each part goes to FUNCTIONS._EvaluarCondicionFinal. A lone condition is
        /// evaluated directly and an empty one gives false; with both operators present only ||
        /// splits, so a part such as A&amp;&amp;B is passed whole.
        /// </summary>
        public static bool _EvaluarCondicion(string tcCondicion, string id = "")
        {
            bool llRetorno = false;

            tcCondicion = tcCondicion.Trim();
            if (tcCondicion.Contains("EW_GLOBAL"))
            {
                if (_CondicionEvaluacionPermitida(tcCondicion))
                {
                    llRetorno = (bool)FUNCTIONS._Eval(tcCondicion.Trim());
                }
                else
                {
                    // Si la condición no pasaba el test return false por defecto
                    return false;

                }
            }
            else if (tcCondicion.Contains("||"))
            {
                foreach (string filacondicion in tcCondicion.Split(new string[] { "||" }, StringSplitOptions.None))
                {
                    // Empty parts, as from a trailing ||, are skipped and leave the previous
                    // result in place.
                    if (filacondicion.Length > 0)
                    {
                        llRetorno = FUNCTIONS._EvaluarCondicionFinal(filacondicion, llRetorno, id);
                    }
                    if (llRetorno) break;
                }
            }
            else if (tcCondicion.Contains("&&"))
            {
                foreach (string filacondicion in tcCondicion.Split(new string[] { "&&" }, StringSplitOptions.None))
                {
                    if (filacondicion.Length > 0)
                    {
                        llRetorno = FUNCTIONS._EvaluarCondicionFinal(filacondicion, llRetorno, id);
                    }
                    if (!llRetorno) break;
                }
            }
            else if (tcCondicion.Length > 0)
            {
                llRetorno = FUNCTIONS._EvaluarCondicionFinal(tcCondicion, llRetorno, id);
            }

            return llRetorno;
        }

        /// <summary>
        /// Bolds a leaf in edit mode when it is among the most used options of the table. Rows are
        /// sorted by contador descending, and the cut is 20% of the row count rounded by
        /// Convert.ToInt32 (to even on .5). E.g. 12 rows give 2.4, so the two most used options are
        /// bold if their counter is above zero; 7 rows give 1; 2 rows give 0, so nothing is bold.
        /// The Sort stays set on the table's DefaultView after the call.
        /// </summary>
        private void _RevisarUsoOpcionMenu(DataTable ldtMenu, ref ToolStripMenuItem loMenu)
        {
            Dictionary<string, string> toTag = (Dictionary<string, string>)loMenu.Tag;
            DataView ldtView = ldtMenu.DefaultView;
            ldtView.Sort = "contador desc";
            DataTable ldtMenuSort = ldtView.ToTable();
            int lnOpcionesenTop = Convert.ToInt32(ldtMenuSort.Rows.Count * 0.2);
            int lnIdOpcionMenu = Convert.ToInt32(toTag["id"]);
            DataRow[] laCurrenMenu = ldtMenuSort.Select("[id] = " + lnIdOpcionMenu);
            if (laCurrenMenu.Length > 0)
            {
                // The position is 1-based here: IndexOf plus one must be within the cut, and a
                // null or zero counter never qualifies.
                if (ldtMenuSort.Rows.IndexOf(laCurrenMenu[0]) + 1 <= lnOpcionesenTop && laCurrenMenu[0]["contador"] != DBNull.Value && Convert.ToInt32(laCurrenMenu[0]["contador"]) > 0)
                {
                    loMenu.Font = new Font(loMenu.Font, FontStyle.Bold);
                }
                else
                {
                    loMenu.Font = new Font(loMenu.Font, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// Adds the toggle between the general and the personalised menu after a separator. In
        /// favourite mode it always appears, as Menú general; otherwise it appears as Menú
        /// personalizado only when the user has favourites in the current module, taken from the
        /// passed table or queried without a message.
        /// </summary>
        private void _MostrarTogglePersonalizado(ToolStripMenuItem toMenu, DataTable tdtMenu = null)
        {
            DataTable ldtMenu = new DataTable();

            if (!this._Personalizado)
            {
                string lcModulo = "";
                if (_Modulo == "")
                {
                    lcModulo = "Contabilidad";
                }
                else
                {
                    lcModulo = _Modulo;
                }

                if (tdtMenu != null && tdtMenu.Rows.Count > 0)
                {
                    // Rows with a null personal, which have no usrmenu row, do not match the
                    // filter.
                    ldtMenu = ExtensionesListados.__CopyToDataTable<DataRow>(tdtMenu.Select("personal = true"));
                }
                else
                {
                    // Forces the favourites join for the current module; the third argument keeps
                    // the no-menu message from showing.
                    ldtMenu = _CargarTablaMenus(lcModulo, true, false);
                }

                if (ldtMenu == null || ldtMenu.Rows.Count == 0)
                {
                    return;
                }
            }

            ToolStripMenuItem loMenuPersonalizado = new ToolStripMenuItem();

            if (_Personalizado)
            {
                loMenuPersonalizado.Text = "Menú general";
            }
            else
            {
                loMenuPersonalizado.Text = "Menú personalizado";
            }

            loMenuPersonalizado.TextAlign = ContentAlignment.MiddleLeft;
            loMenuPersonalizado.Tag = "";
            loMenuPersonalizado.Alignment = ToolStripItemAlignment.Right;
            loMenuPersonalizado.Click += new EventHandler(TogglePersonalizadoClickHandler);

            _EstablecerEstilo(loMenuPersonalizado);

            ToolStripItem loSeparator = new ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu)
            {
                Text = "-"
            };
            toMenu.DropDownItems.Add(loSeparator);
            toMenu.DropDownItems.Add(loMenuPersonalizado);
        }

        /// <summary>
        /// Replaces all usrmenu rows of the current user with the rows of tdtUsrMenu, but only when
        /// the two sets differ according to DBfunctions.SQLCompareRowsDatatable. The delete runs
        /// first and a failure stops the import; insert failures are collected and reported once at
        /// the end. Rows are written under the current user whatever usuario they carry, and the
        /// insert lists no ejercicio column.
        /// </summary>
        private bool ImportUsrMenu(DataTable tdtUsrMenu)
        {
            bool llRetorno = true;
            string lcSql;
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            if (tdtUsrMenu == null) return false;
            DataTable ldtUsrMenu = new DataTable();
            ldtUsrMenu = _ConsultarUsrMenu();
            if (!DBfunctions.SQLCompareRowsDatatable(tdtUsrMenu, ldtUsrMenu))
            {
                //borrar todos los registros del usuario existentes
                lcSql = "DELETE FROM " + DB.SQLDatabase("COMUNES", "usrmenu") + " WHERE usuario = " + DB.SQLString(lcUsuario);
                if (!DB.SQLExec(lcSql))
                {
                    FUNCTIONS._MessageBox("Se ha producido un error al actualizar los registros de la tabla 'USRMENU'.");
                    return false;
                }
                //Añadir todos los registros capturados
                foreach (DataRow Menuitem in tdtUsrMenu.Rows)
                {
                    lcSql = "INSERT INTO " + DB.SQLDatabase("COMUNES", "usrmenu") + " (id, modulo, usuario, contador, personal)  VALUES (" + DB.SQLString(Menuitem["id"]) + ", " + DB.SQLString(Menuitem["modulo"]) + ", " + DB.SQLString(lcUsuario) + ", " + DB.SQLString(Menuitem["contador"]) + ", " + DB.SQLString(Menuitem["personal"]) + ") ";
                    if (!DB.SQLExec(lcSql))
                    {
                        llRetorno = false;
                    }
                }
            }
            if (!llRetorno)
            {
                FUNCTIONS._MessageBox("Se ha producido un error al añadir los registros en la tabla 'USRMENU'.");
            }

            return llRetorno;
        }

        /// <summary>
        /// Snapshot of all usrmenu rows of the current user, ordered by module and id; the import
        /// methods take a table of this shape.
        /// </summary>
        public DataTable _ConsultarUsrMenu()
        {
            _ = string.Empty;
            DataTable ldtUsrMenu = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "usrmenu") + " WHERE usuario = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + " ORDER BY modulo,id", ref ldtUsrMenu);

            return ldtUsrMenu;
        }

        /// <summary>
        /// Public entry point to the import.
        /// </summary>
        public bool _ImportUsrMenu(DataTable tdtUsrMenu)
        {
            return ImportUsrMenu(tdtUsrMenu);
        }

        /// <summary>
        /// Same path as _ImportUsrMenu: passing a table read earlier with _ConsultarUsrMenu writes
        /// that state back.
        /// </summary>
        public bool _CancelarUsrMenu(DataTable tdtUsrMenu)
        {
            return ImportUsrMenu(tdtUsrMenu);
        }
        #endregion

        #region Menu Ayuda

        /// <summary>
        /// Opens the profile editor form without blocking the desktop.
        /// </summary>
        private void EditorPerfilesClickHander(object sender, EventArgs e)
        {
            (new PerfilesForms.frmGestionPerfil("albatpv"))._Show();
        }

        /// <summary>
        /// Opens the fixed what's-new page with the shell's default handler.
        /// </summary>
        private void ShowCarruselHandler(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/Content/TIMELINE/timeline.htm");
        }

        /// <summary>
        /// Shows the about dialog modally.
        /// </summary>
        private void AcercaDeClickHandler(object sender, EventArgs e)
        {
            (new sage._50.Forms.frmAcercaDe())._ShowDialog();
        }
        #endregion

        #region Menu Ejercicios

        /// <summary>
        /// Switches fiscal year when a year entry is clicked. Add-ons are notified before and
        /// after, and the switch stops if FUNCTIONS._ComprobarFormulariosAbiertos returns false.
        /// The year is set in wc_any before the database defaults and dictionaries are reloaded, so
        /// they pick up the new year. If the company has no record there, the company chooser
        /// opens; when the same company stays selected, the old year is restored with the same
        /// steps and an error is shown.
        /// </summary>
        private void MenuEjerClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem loMenu = (ToolStripMenuItem)sender; //El ejercicio al que se desea cambiar
            string lcNuevoEjercicio = loMenu.Text;
            string lcEjercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            ControladorDesktop loControladorDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            // The create and transfer entries built in the year list have their own handlers; this
            // branch reacts only to an item named mnuCrearNuevoEjercicio.
            if (loMenu.Name == "mnuCrearNuevoEjercicio")
            {
                frmAsistente Asistente = new frmAsistente(Config.eModoAsistente.Nuevo);
                Asistente.Show();
            }
            else
            {
                // Clicking the current year does nothing.
                if (lcNuevoEjercicio != lcEjercicioActual)
                {
                    AddonsController.Instance.Methods._CambioEjercicio(brinoria.interficies.TipoExecute.Before, lcEjercicioActual, lcNuevoEjercicio);

                    bool llFormulariosAbiertos = FUNCTIONS._ComprobarFormulariosAbiertos();
                    if (!llFormulariosAbiertos)
                    {
                        MessageBox.Show("Para cambiar de ejercicio es necesario cerrar los formularios abiertos.", "Cambio ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    // Progress indicator on the desktop; each path that gets this far sets it back
                    // to 0 before leaving.
                    loControladorDesktop._ProgressDesktop(5000);

                    EW_GLOBAL.ValorEnClave_VarGlob("wc_any", lcNuevoEjercicio);
                    DB.SQLPredeterminarGestion(Convert.ToString(lcNuevoEjercicio));

                    brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.ReCargarDiccionarios();

                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    // The company code is read from the EMPRESA table of the GESTION database
                    // after SQLPredeterminarGestion has been called with the new year; a blank
                    // result means the company is missing there.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", lcEmpresa, "CODIGO", "GESTION"))))
                    {
                        loControladorDesktop._ProgressDesktop(0);
                        Usuario._This._Show_Empresas();
                        loControladorDesktop._ProgressDesktop(5000);
                        if (lcEmpresa == Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))
                        {
                            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", lcEjercicioActual);
                            DB.SQLPredeterminarGestion(Convert.ToString(lcEjercicioActual));

                            brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.ReCargarDiccionarios();

                            FUNCTIONS._MessageBox($"No se puede cambiar al ejercicio {lcNuevoEjercicio} porque la empresa {lcEmpresa} no existe.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                            loControladorDesktop._ProgressDesktop(0);
                            return;
                        }
                    }
                    else
                    {
                        // Company found: the global company object is rebuilt for the new year.
                        EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                    }

                    object[] _Parametros = new object[] { loMenu.Text };
                    // The remaining steps run in this order: the CambiarEjercicio function with
                    // the year text, a reload of virtual add-ons, then the add-on year-change
                    // notifications.
                    NETVFP._Ejecutar_Funcion_VFP("CambiarEjercicio", _Parametros, false);
                    CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._ReCargaAddonsVirtuales();
                    AddonsController.Instance.Methods._CambioEjercicio(lcEjercicioActual, lcNuevoEjercicio);
                    AddonsController.Instance.Methods._CambioEjercicio(brinoria.interficies.TipoExecute.After, lcEjercicioActual, lcNuevoEjercicio);

                    // The sibling entries under the clicked item's owner get their check marks
                    // reset from the new wc_any.
                    foreach (ToolStripItem loMeneEjer in ((ToolStripMenuItem)loMenu.OwnerItem).DropDownItems)
                    {
                        if (loMeneEjer is ToolStripMenuItem)
                        {
                            if (loMeneEjer.Text == Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                            {
                                ((ToolStripMenuItem)loMeneEjer).Checked = true;
                            }
                            else
                            {
                                ((ToolStripMenuItem)loMeneEjer).Checked = false;
                            }
                        }
                    }
                    ((ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop"))._RefreshDesktop();
                    loControladorDesktop._ProgressDesktop(0);

                    FUNCTIONS.PostProcesosCambioGrupoEmpresaEjercicio();
                }
            }
        }

        /// <summary>
        /// Opens the fiscal year wizard in create mode when the flag is true and in transfer mode
        /// otherwise.
        /// </summary>
        private void MenuNewEjerClickHandler(object sender, EventArgs e, bool tlCrearEjercicio)
        {
            frmAsistente Asistente = new frmAsistente(tlCrearEjercicio ? Config.eModoAsistente.Nuevo : Config.eModoAsistente.Traspaso);
            Asistente.Show();
        }

        #endregion

        #region Accesos directos
        /// <summary>
        /// Runs the first item whose ShortcutKeys equal tecla, searching up to three levels below
        /// each top-level item; the top-level items themselves and deeper levels are not compared.
        /// Visibility is not tested, so hidden items of other modules match too. The click handler
        /// receives null EventArgs.
        /// </summary>
        public void ShortCutKeysFormul(Keys tecla)
        {
            foreach (ToolStripItem ltsItemMenu in this.Items)
            {
                ToolStripMenuItem ltsMenu = ltsItemMenu as ToolStripMenuItem;
                if (ltsMenu == null)
                {
                    continue;
                }

                foreach (ToolStripItem lts in ltsMenu.DropDownItems)
                {
                    ToolStripMenuItem ltsToolMenu = lts as ToolStripMenuItem;
                    if (ltsToolMenu != null && ltsToolMenu.ShortcutKeys == tecla)
                    {
                        this.MenuItemClickHandler(ltsToolMenu, null);
                        return;
                    }

                    ToolStripDropDownItem ltsMenuDrog = lts as ToolStripDropDownItem;
                    if (ltsMenuDrog != null)
                    {
                        foreach (ToolStripItem ltsMenuDrogSub in ltsMenuDrog.DropDownItems)
                        {
                            ToolStripMenuItem ltsToolMenuSub = ltsMenuDrogSub as ToolStripMenuItem;
                            if (ltsToolMenuSub != null && ltsToolMenuSub.ShortcutKeys == tecla)
                            {
                                this.MenuItemClickHandler(ltsToolMenuSub, null);
                                return;
                            }

                            ToolStripDropDownItem ltsMenuDrogSubMenuDrog = ltsMenuDrogSub as ToolStripDropDownItem;
                            if (ltsMenuDrogSubMenuDrog != null)
                            {
                                foreach (ToolStripItem ltsItem in ltsMenuDrogSubMenuDrog.DropDownItems)
                                {
                                    ToolStripMenuItem ltsToolMenuItem = ltsItem as ToolStripMenuItem;
                                    if (ltsToolMenuItem != null && ltsToolMenuItem.ShortcutKeys == tecla)
                                    {
                                        this.MenuItemClickHandler(ltsToolMenuItem, null);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// In edit mode a click stores the favourite flag that CheckOnClick has just toggled.
        /// Otherwise leaf clicks are counted, and an item with a screen is opened unless its add-on
        /// is inactive, in which case a message is shown instead.
        /// </summary>
        private void MenuItemClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem loMenu;

            if (_Editando)
            {
                loMenu = (ToolStripMenuItem)sender;
                _MarcarPersonalizadoValorMenu(loMenu);
            }
            else
            {
                #region Menu Personalizado
                loMenu = (ToolStripMenuItem)sender;

                if (!loMenu.HasDropDownItems)
                {
                    _ContarValorMenu(loMenu);
                }

                // The shortcut is kept aside here and assigned again after Navigate returns.
                Keys lcKeyShortcut = loMenu.ShortcutKeys;
                loMenu.ShortcutKeys = Keys.None; // Protección por si el programa cambia de formulario

                Dictionary<string, string> _Tag = (Dictionary<string, string>)loMenu.Tag;
                string lcPantalla = Convert.ToString(_Tag["pantalla"]).Trim();
                string lcAddon = Convert.ToString(_Tag["modulo"]).Trim();

                // Items without a screen, such as folders, open nothing.
                if (!string.IsNullOrWhiteSpace(lcPantalla))
                {
                    if (!string.IsNullOrEmpty(lcAddon))
                    {
                        if (AddonsController.Instance.AddonsManager.IsInactive(lcAddon))
                        {
                            FUNCTIONS._MessageBox("No se puede realizar la acción, el addon " + AddonsController.Instance.AddonsManager.GetInactiveAddon(lcAddon)._Nombre2 + " está deshabilitado, si desea puede volver a habilitarlo desde la consola de administración.");
                            return;
                        }
                    }
                    Navigate(loMenu, lcPantalla);

                    loMenu.ShortcutKeys = lcKeyShortcut; // Devolvemos el Shortkeys de nuevo al botón.
                }
                #endregion
            }
        }

        /// <summary>
        /// The net flag from the Tag is passed negated as the second argument of _Navigate, and a
        /// new navigator is used for each call.
        /// </summary>
        private void Navigate(ToolStripMenuItem toToolStripMenuItem, string tcPantalla)
        {
            bool llEsPrograma = Convert.ToBoolean(((Dictionary<string, string>)toToolStripMenuItem.Tag)["net"]);

            if (_oNavigate == null)
            {
                _oNavigate = new WidgetsNavigateClass();
            }

            _oNavigate._Navigate(tcPantalla, !llEsPrograma);
            _oNavigate = null;
        }

        private void Navigate(string tcPantalla)
        {
            if (_oNavigate == null)
            {
                _oNavigate = new Widgets.WidgetsNavigateClass();
            }

            _oNavigate._Navigate(tcPantalla, false);
            _oNavigate = null;
        }

        /// <summary>
        /// Flips between the general and the favourite menu, saves the widget configuration through
        /// the controller and rebuilds.
        /// </summary>
        private void TogglePersonalizadoClickHandler(object sender, EventArgs e)
        {
            this._Personalizado = !this._Personalizado;
            ((ControladorDesktop)this._ControladorDesktop)._Save(this, true);
            this._OnRefresh();
        }

        /// <summary>
        /// Decides whether picking a module is handled by loading another desktop. Edit mode always
        /// returns false, and a blocked add-on returns true so the caller leaves the module
        /// unchanged. Otherwise the controller is asked for an add-on desktop id; an id above 0
        /// that loads returns true, anything else false, so the caller then switches module in this
        /// widget.
        /// </summary>
        private bool ChangeDesktopAddon(string tcModulo)
        {
            if (_bEditando) return false;

            // Si es un botón para cambiar el módulo
            // Primero del package info.
            if (!_AccionSelecionarMenuAddons(tcModulo)) return true;
            // Segundo revisamos si es necesario para la abertura del addon cambiar de escritorio de usuario
            int lnIdDesktop = 0;
            bool llRevisarPropietario = false;
            Dictionary<string, object> toParams = new Dictionary<string, object>();
            toParams.Add("ADDON", tcModulo);
            toParams.Add("MENU50", true);
            ((ControladorDesktop)this._ControladorDesktop)._GetIdDesktopAddon(toParams, ref lnIdDesktop, ref llRevisarPropietario);

            if (lnIdDesktop > 0)
            {
                toParams.Add("IDDESKTOP", lnIdDesktop);
                if (((ControladorDesktop)this._ControladorDesktop)._LoadDesktopAddon(toParams))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The name passed to the add-on desktop check is the item text, which may be the add-on
        /// menu name rather than the module name.
        /// </summary>
        private void MenuVerClickHandler(object sender, EventArgs e)
        {
            // When no add-on desktop takes over, the module comes from the Tag's nombremenu entry
            // or from the item text, then the configuration is saved and the menu rebuilt.
            if (sender != null)
            {
                ToolStripMenuItem loMenu = (ToolStripMenuItem)sender;

                if (ChangeDesktopAddon(loMenu.Text))
                {
                    return;
                }

                Dictionary<string, string> ltTag = loMenu.Tag as Dictionary<string, string>;
                _Modulo = (ltTag != null && ltTag.ContainsKey("nombremenu")) ? ltTag["nombremenu"] : loMenu.Text;
                ((ControladorDesktop)this._ControladorDesktop)._Save(this, true);
                this._OnRefresh();
            }
        }

        /// <summary>
        /// Module change from code, with the same add-on desktop check, save and rebuild as a click
        /// on the switcher.
        /// </summary>
        protected internal void _CambiarModulo(string tcModulo)
        {
            if (ChangeDesktopAddon(tcModulo)) return;

            _Modulo = tcModulo;
            ((ControladorDesktop)this._ControladorDesktop)._Save(this, true);
            this._OnRefresh();
        }

        /// <summary>
        /// Shows a context menu at the cursor with Propiedades, a separator and Restablecer menú;
        /// lnItem tracks the index of each added item so it can be named and then reached by that
        /// name.
        /// </summary>
        private void ClickPropiedadesMenuHandler(object sender, EventArgs e)
        {
            int lnItem = 0;
            ewcontextmenustrip loPropiedadesMenu = new ewcontextmenustrip();
            loPropiedadesMenu.Items.Add("Propiedades");
            loPropiedadesMenu.Items[lnItem].Name = "Propiedades";
            loPropiedadesMenu.Items["Propiedades"].Click += new EventHandler(ClickPropiedadesContextHandler);

            lnItem++;

            ToolStripSeparator loSeparator = new ToolStripSeparator();
            loSeparator.Text = "-";
            loPropiedadesMenu.Items.Add(loSeparator);

            lnItem++;

            loPropiedadesMenu.Items.Add("Restablecer menú");
            loPropiedadesMenu.Items[lnItem].Name = "Restablecer";
            loPropiedadesMenu.Items["Restablecer"].Image = global::brinoria.images.Properties.Resources.desktop_menu_16;
            loPropiedadesMenu.Items["Restablecer"].Click += new EventHandler(ClickRestablecerMenuHandler);

            lnItem++;

            var x = Cursor.Position.X;
            var y = Cursor.Position.Y;
            loPropiedadesMenu.Show(x, y);
        }

        /// <summary>
        /// Opens the controller's property editor for this widget.
        /// </summary>
        private void ClickPropiedadesContextHandler(object sender, EventArgs e)
        {
            ((ControladorDesktop)this._ControladorDesktop)._Propiedades(this);
        }

        /// <summary>
        /// Refuses to delete the last Menu50 on the desktop; the count comes from the controller's
        /// widget list.
        /// </summary>
        private void ClickDeleteMenuHandler(object sender, EventArgs e)
        {
            List<Control> lacListWidgets = ((ControladorDesktop)this._ControladorDesktop)._GetWidgets(new Menu50());

            int lnMenus50Count = 0;
            foreach (Control loWidget in lacListWidgets)
            {
                Menu50 loMenu50 = (Menu50)loWidget;
                lnMenus50Count++;
            }

            if (lnMenus50Count <= 1)
            {
                FUNCTIONS._MessageBox("No se puede eliminar el menú si es el único existente");
                return;
            }

            ((ControladorDesktop)this._ControladorDesktop)._Delete(this);
        }

        /// <summary>
        /// After a confirmation that defaults to No, clears the favourite flag on every usrmenu row
        /// of the user for the current module, with the module name uppercased, and rebuilds.
        /// </summary>
        private void ClickRestablecerMenuHandler(object sender, EventArgs e)
        {
            if (FUNCTIONS._MessageBox("¿Desea desmarcar todas las opciones de menú personalizadas del menú actual? ", "Restablecer menú",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "USRMENU") + " SET personal = 0  WHERE usuario = " + DB.SQLString(_oUsuario._Codigo) + " AND modulo = " + DB.SQLString(_Modulo.ToUpper()));
                this._OnRefresh();
            }
        }

        /// <summary>
        /// Keeps top-level favourites italic while their check mark changes in edit mode.
        /// </summary>
        private void loMenuPrincipal_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem loMenu = (ToolStripMenuItem)sender;

            if (loMenu.Checked)
            {
                loMenu.Font = new Font(loMenu.Font, FontStyle.Italic);
            }
            else
            {
                loMenu.Font = new Font(loMenu.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Cancels only the closes caused by clicking an item, so the dropdown stays open in edit
        /// mode; any other reason closes it normally.
        /// </summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        private void EscritorioUsuarioClick(object sender, EventArgs e)
        {
            ToolStripMenuItem loMenu = (ToolStripMenuItem)sender;
            ((ControladorDesktop)this._ControladorDesktop)._LoadDesktop(Convert.ToInt32(loMenu.Tag));
        }
        #endregion

        #endregion

        #region Widget Estilo
        /// <summary>
        /// Style entries for _Saving: the font and the two menu colours as UTF-8 XML from
        /// DataContractSerializer, the add-on colours by name through FUNCTIONS.Color_To_Name, and
        /// _Altura as a decimal string.
        /// </summary>
        private void _SavingEstiloMenu(ref Dictionary<string, string> toConfig)
        {
            string lcConfig = string.Empty;

            MemoryStream ms = new MemoryStream();
            // FontStyle and GraphicsUnit are declared as known types for the font's style and
            // unit.
            DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(Font), new Type[] { typeof(FontStyle), typeof(GraphicsUnit) });
            dataContractSerializer.WriteObject(ms, _FuenteMenu);
            lcConfig = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            toConfig.Add("_FuenteMenu", lcConfig);

            ms = new MemoryStream();
            dataContractSerializer = new DataContractSerializer(typeof(Color));
            dataContractSerializer.WriteObject(ms, _ForegroundMenu);
            lcConfig = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            toConfig.Add("_ForegroundMenu", lcConfig);

            ms = new MemoryStream();
            dataContractSerializer = new DataContractSerializer(typeof(Color));
            dataContractSerializer.WriteObject(ms, _BackgroundSelectedMenu);
            lcConfig = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            toConfig.Add("_BackgroundSelectedMenu", lcConfig);

            toConfig.Add("_BackColorAddOns", FUNCTIONS.Color_To_Name(_BackColorAddOns));
            toConfig.Add("_ForeColorAddOns", FUNCTIONS.Color_To_Name(_ForeColorAddOns));

            toConfig.Add("_Altura", Convert.ToString(_Altura));
        }

        /// <summary>
        /// Reads the style entries back, each with a default when its key is missing: Segoe UI
        /// 9.5pt, black text, a light green selection colour, and the menu background and
        /// foreground for the add-on colours. The menu foreground is loaded before the add-on
        /// foreground because it serves as that default.
        /// </summary>
        private void _LoadingEstiloMenu(Dictionary<string, string> tdictPersonalizado)
        {
            string lcTemp = string.Empty;

            if (tdictPersonalizado.ContainsKey("_FuenteMenu"))
            {
                lcTemp = tdictPersonalizado["_FuenteMenu"];
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(lcTemp));
                ms.Position = 0;
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(Font), new Type[] { typeof(FontStyle), typeof(GraphicsUnit) });
                // Goes through the setter, so a saved font above 9.5pt is clamped again, with a
                // message.
                _FuenteMenu = (Font)dataContractSerializer.ReadObject(ms);
            }
            else
            {
                _FuenteMenu = new Font("Segoe UI", 9.5f, FontStyle.Regular);
            }

            if (tdictPersonalizado.ContainsKey("_ForegroundMenu"))
            {
                lcTemp = tdictPersonalizado["_ForegroundMenu"];
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(lcTemp));
                ms.Position = 0;
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(Color));
                _ForegroundMenu = (Color)dataContractSerializer.ReadObject(ms);
            }
            else
            {
                _ForegroundMenu = Color.Black;
            }

            if (tdictPersonalizado.ContainsKey("_BackgroundSelectedMenu"))
            {
                lcTemp = tdictPersonalizado["_BackgroundSelectedMenu"];
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(lcTemp));
                ms.Position = 0;
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(Color));
                _BackgroundSelectedMenu = (Color)dataContractSerializer.ReadObject(ms);
            }
            else
            {
                _BackgroundSelectedMenu = Color.FromArgb(207, 233, 207);
            }

            if (tdictPersonalizado.ContainsKey("_BackColorAddOns"))
            {
                _BackColorAddOns = FUNCTIONS.Name_To_Color(tdictPersonalizado["_BackColorAddOns"]);
            }
            else
            {
                _BackColorAddOns = _BackColor;
            }

            if (tdictPersonalizado.ContainsKey("_ForeColorAddOns"))
            {
                _ForeColorAddOns = FUNCTIONS.Name_To_Color(tdictPersonalizado["_ForeColorAddOns"]);
            }
            else
            {
                _ForeColorAddOns = _ForegroundMenu;
            }

            // Each load sets the extra height to 18, which _EstablecerEstilo turns into 9 pixels
            // of padding above and below a horizontal strip.
            _Altura = 18;
        }

        /// <summary>
        /// Property grid dropdown source for _Modulo: lists the installed modules of the Menu50
        /// being edited; an instance of another type gets an empty list, and without a full context
        /// the base list is used.
        /// </summary>
        public class cmb_Modulos_Menu50 : brinoria.objetos.Widgets.cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    List<string> llModulos = new List<string>();
                    if (context.Instance.GetType().Name == "Menu50")
                    {
                        llModulos = ((Menu50)context.Instance)._Modulos;
                    }

                    return llModulos;
                }

                return base._CargarDatos(context);
            }
        }
        #endregion

        #region Estilo Menu
        /// <summary>
        /// Gives the switcher the add-on colours and a bold version of its current font; the hover
        /// handlers are attached only when MenuVerColours is true.
        /// </summary>
        private void EstablecerEstiloMenuVer(ToolStripItem toMenu = null)
        {
            toMenu.BackColor = this._BackColorAddOns;
            toMenu.ForeColor = this._ForeColorAddOns;
            toMenu.Font = new Font(toMenu.Font.FontFamily, toMenu.Font.Size, FontStyle.Bold);
            if (MenuVerColours())
            {
                toMenu.MouseEnter += MenuVer_MouseEnter;
                toMenu.MouseLeave += MenuVer_MouseLeave;
            }
        }

        /// <summary>
        /// True when the add-on background differs from the menu background, and always while
        /// editing.
        /// </summary>
        private bool MenuVerColours()
        {
            return _BackColorAddOns != _oBackgroundMenu || _Editando;
        }

        /// <summary>
        /// While the switcher's dropdown is open its text uses the menu foreground, and the add-on
        /// foreground once it closes; the colour is written only when it changes.
        /// </summary>
        private void DropDown_VisibleChanged(object sender, EventArgs e)
        {
            bool lbVisible = false;
            if (sender is ToolStripDropDownMenu)
            {
                lbVisible = ((ToolStripDropDownMenu)sender).Visible;
            }
            if (_oMenuVer != null)
            {
                Color lcColour = lbVisible ? _ForegroundMenu : _ForeColorAddOns;
                if (lcColour != _oMenuVer.ForeColor)
                {
                    _oMenuVer.ForeColor = lcColour;
                }
            }
        }

        /// <summary>
        /// Leaving restores the add-on foreground unless the dropdown is open, in which case
        /// DropDown_VisibleChanged restores it when the dropdown closes.
        /// </summary>
        private void MenuVer_MouseLeave(object sender, EventArgs e)
        {
            if (_oMenuVer != null && _oMenuVer.DropDown != null && !_oMenuVer.DropDown.Visible)
            {
                _oMenuVer.ForeColor = _ForeColorAddOns;
            }
        }

        /// <summary>
        /// Hovering shows the menu foreground, the same colour used while the dropdown is open.
        /// </summary>
        private void MenuVer_MouseEnter(object sender, EventArgs e)
        {
            if (_oMenuVer != null)
            {
                _oMenuVer.ForeColor = this._oForegroundMenu;
            }
        }

        /// <summary>
        /// Styles the strip (null) or one item. For the strip: the font unless disabled, the
        /// colours, and for Top/Bottom a padding of 9 on the left and half of _Altura above and
        /// below, with _Alto set to Height plus _Altura; e.g. Height 30 and _Altura 18 give 9-pixel
        /// padding and _Alto 48. Vertical docks take _Alto from Height.
        /// </summary>
        private void _EstablecerEstilo(ToolStripItem toMenu = null, bool tbEstablecerFuente = true)
        {
            if (toMenu == null)
            {
                if (tbEstablecerFuente)
                {
                    this.Font = _FuenteMenu;
                }

                this.BackColor = this._BackColor;
                this.ForeColor = this._ForegroundMenu;

                if (_Dock == DockStyle.Top || _Dock == DockStyle.Bottom)
                {
                    this.Padding = new Padding(9, _Altura / 2, 0, _Altura / 2);
                    _Alto = this.Height + _Altura;
                }
                else
                {
                    _Alto = this.Height;
                }
            }
            else
            {
                if (tbEstablecerFuente)
                {
                    toMenu.Font = _FuenteMenu;
                }

                // Items not yet placed on a strip or dropdown are white, and the rest use the menu
                // background; crearMenuItem styles before the item is added, which is why
                // _CargarMenusFila styles again after adding it.
                if (toMenu.GetCurrentParent() == null)
                {
                    toMenu.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    toMenu.BackColor = _BackColor;
                }

                toMenu.ForeColor = _ForegroundMenu;
            }
        }

        /// <summary>
        /// On entering edit mode, a menu that the controller does not list yet is moved to the Left
        /// dock and saved when some listed menu is already docked Top, so two menus do not share
        /// the top edge.
        /// </summary>
        private void _RevisarDockMenu()
        {
            List<Control> lacListWidgets = ((ControladorDesktop)this._ControladorDesktop)._GetWidgets(new Menu50());

            bool llActual = false;
            bool llModificar = false;

            foreach (Menu50 menu in lacListWidgets)
            {
                if (menu._NombreID == this._NombreID)
                {
                    llActual = true;
                }

                if (menu._Dock == DockStyle.Top)
                {
                    llModificar = true;
                }
            }

            // & on two bools gives the same result as && here; both flags are already computed.
            if (!llActual & llModificar)
            {
                this._Dock = DockStyle.Left;
                ((ControladorDesktop)this._ControladorDesktop)._Save(this, true);
            }
        }

        /// <summary>
        /// Separator that paints its own background and rule with the colours given at
        /// construction.
        /// </summary>
        public class ExtendedToolStripSeparator : ToolStripSeparator
        {
            private Color _BackColor;
            private Color _ForeColor;

            public ExtendedToolStripSeparator(Color tcBackColor, Color tcForeColor)
            {
                _BackColor = tcBackColor;
                _ForeColor = tcForeColor;

                this.Paint += (new PaintEventHandler(ExtendedToolStripSeparator_Paint));
            }

            /// <summary>
            /// Fills the whole item with the back colour and draws a one-pixel line at half height,
            /// inset 4 pixels from each side; e.g. width 100 and height 7 give a line from (4,3) to
            /// (96,3).
            /// </summary>
            private void ExtendedToolStripSeparator_Paint(object sender, PaintEventArgs e)
            {
                var item = (ToolStripSeparator)sender;

                // Get the width and height of the control. 
                int width = item.Width;
                int height = item.Height;

                Color lcColourDark = _ForeColor;
                Color lcColourLight = _BackColor;

                e.Graphics.FillRectangle(new SolidBrush(lcColourLight), 0, 0, width, height);

                e.Graphics.DrawLine(new Pen(lcColourDark), 4, height / 2, width - 4, height / 2);
            }
        }

        /// <summary>
        /// Renderer that fills selected items with one colour. Built with a second colour, it also
        /// fills unselected top-level items (no owner item) with that colour, while unselected
        /// dropdown entries keep the default rendering.
        /// </summary>
        public class RendererMenu : ToolStripProfessionalRenderer
        {
            private Color _BackSelected;
            private Color _BackNotSelected;
            private bool _bNotSelected;
            /// <summary>
            /// With one colour, unselected items are drawn by the base renderer.
            /// </summary>
            public RendererMenu(Color tcBackSelected)
            {
                _BackSelected = tcBackSelected;
            }

            public RendererMenu(Color tcBackSelected, Color tcBackNotSelected)
            {
                _BackSelected = tcBackSelected;
                _BackNotSelected = tcBackNotSelected;
                _bNotSelected = true;
            }

            /// <summary>
            /// Button backgrounds use a rectangle one pixel smaller than the item in each
            /// direction; menu items below use the full item size.
            /// </summary>
            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                if (!e.Item.Selected)
                {
                    if (!_bNotSelected)
                    {
                        base.OnRenderButtonBackground(e);
                    }
                    else
                    {
                        if (e.Item.OwnerItem == null)
                        {
                            Rectangle rect = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height - 1);
                            e.Graphics.FillRectangle(new SolidBrush(this._BackNotSelected), rect);
                        }
                        else
                        {
                            base.OnRenderButtonBackground(e);
                        }

                    }


                }
                else
                {
                    Rectangle rect = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height - 1);
                    e.Graphics.FillRectangle(new SolidBrush(this._BackSelected), rect);
                }
            }

            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                if (!e.Item.Selected)
                {
                    if (!_bNotSelected)
                    {
                        base.OnRenderMenuItemBackground(e);
                    }
                    else
                    {
                        if (e.Item.OwnerItem == null)
                        {
                            var lcRectangle = new Rectangle(Point.Empty, e.Item.Size);
                            e.Graphics.FillRectangle(new SolidBrush(this._BackNotSelected), lcRectangle);
                        }
                        else
                        {
                            base.OnRenderMenuItemBackground(e);
                        }
                    }

                }
                else
                {
                    Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);
                    e.Graphics.FillRectangle(new SolidBrush(this._BackSelected), rect);
                }
            }
        }
        #endregion

        /// <summary>
        /// Maneja la apertura, configuración y métodos de los escritorios de usuario
        /// </summary>
        public class MenuUsuario : ToolStripMenuItem
        {
            #region Propiedades
            /// <summary>
            /// User captured when the submenu is built; its code filters the user options and the
            /// desktop lists.
            /// </summary>
            private Usuario _oUsuario = Usuario._This;
            private ToolStripMenuItem _oMenuAsociado;
            /// <summary>
            /// One navigator kept for the item's lifetime and used for every option click.
            /// </summary>
            private WidgetsNavigateClass _oNavigate = new WidgetsNavigateClass();

            /// <summary>
            /// Font taken from the wfnt_fuente global at construction and applied to every entry by
            /// _EstablecerEstilo.
            /// </summary>
            private Font _oFuenteMenu = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
            private Color _oBackgroundMenu;
            private Color _oForegroundMenu;
            private Color _oBackgroundSelectedMenu;

            public ControladorDesktop _ControladorDesktop { get; set; }

            public Color _BackColor
            {
                get
                {
                    return _oBackgroundMenu;
                }
                set
                {
                    _oBackgroundMenu = value;
                }
            }

            public Color _ForegroundMenu
            {
                get
                {
                    return _oForegroundMenu;
                }
                set
                {
                    _oForegroundMenu = value;
                }
            }

            public Color _BackgroundSelectedMenu
            {
                get
                {
                    return _oBackgroundSelectedMenu;
                }
                set
                {
                    _oBackgroundSelectedMenu = value;
                }
            }

            public Font _FuenteMenu
            {
                get
                {
                    return _oFuenteMenu;
                }
                set
                {
                    _oFuenteMenu = value;
                }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// The whole submenu is built inside the constructor, so the colours are assigned
            /// first: the styling done during the build reads them.
            /// </summary>
            public MenuUsuario(ToolStripMenuItem tcMenuAsociado, ControladorDesktop toControlador, Color toBackgroundSelected, Color toBackground, Color toForeground)
            {
                _oMenuAsociado = tcMenuAsociado;
                _ControladorDesktop = toControlador;
                _BackgroundSelectedMenu = toBackgroundSelected;
                _BackColor = toBackground;
                _ForegroundMenu = toForeground;
                _MostrarMenuUsuario();
            }
            #endregion

            #region Métodos de Private
            /// <summary>
            /// Llama a los métodos para mostrar las opciones del submenú del usuario
            /// </summary>
            private void _MostrarMenuUsuario()
            {
                // Fills the associated item, not this one: the Escritorio submenu, a separator,
                // then the user options.
                ToolStripMenuItem loUsrMenu = _oMenuAsociado;

                //Submenu del escritorio
                _SubmenuEscritorio(loUsrMenu);

                ToolStripItem loSeparator = new ExtendedToolStripSeparator(Menu50._oColorBackSeparadorMenu, Menu50._oColorSeparadorMenu)
                {
                    Text = "-"
                };
                loUsrMenu.DropDownItems.Add(loSeparator);

                //Suboptiones del usuario
                _SubMenuUsuario(loUsrMenu);
            }

            /// <summary>
            /// Método al que redirigen las opciones del Escritorio para llamar a los métodos del ControladorDesktop
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void UsuarioClickHandler(object sender, EventArgs e)
            {
                // Dispatches on the Tag string. Known tags call the desktop controller or open a
                // form, any other tag is passed to the navigator as a screen, and an item without
                // a Tag does nothing.
                ToolStripMenuItem loMenu = (ToolStripMenuItem)sender;

                if (loMenu.Tag == null)
                {
                    return;
                }

                string lcTag = Convert.ToString(loMenu.Tag.ToString());
                switch (lcTag)
                {
                    case "opcSalir()":
                        _oNavigate._Navigate("opcSalir()", true);
                        break;
                    case "SeleccionarEscritorioDefecto":
                        // Choosing the default desktop and setting up add-ons are both refused
                        // while the desktop is in edit state.
                        if (this._ControladorDesktop._StateEditionDesktop())
                        {
                            MessageBox.Show("Para seleccionar escritorio por defecto es necesario guardar primero el diseño actual.", "Seleccionar escritorio por defecto", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        new sage._50.Forms.frmSelDesktop()._ShowDialog();
                        break;
                    case "EditarEscritorio":
                        _ControladorDesktop._EditDesktop();
                        break;
                    case "NuevoEscritorio":
                        _ControladorDesktop._NewDesktop();
                        break;
                    case "DuplicarEscritorio":
                        _ControladorDesktop._CopyDesktop(0);
                        break;
                    case "EliminarEscritorio":
                        _ControladorDesktop._DeleteDesktop();
                        break;
                    case "ExportarEscritorio":
                        _ControladorDesktop._ExportDesktop();
                        break;
                    case "ImportarEscritorio":
                        _ControladorDesktop._ImportDesktop();
                        break;

                    case "ADDONS":
                        if (this._ControladorDesktop._StateEditionDesktop())
                        {
                            MessageBox.Show("Para instalar/activar Add-ons es necesario guardar primero el diseño actual.", "Instalación Add-ons", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        // The setup form is disposed when its modal dialog returns.
                        using (sage._50.Forms.frmSetupAddons loFormulario = new sage._50.Forms.frmSetupAddons())
                        {
                            loFormulario._ShowDialog();
                        }

                        break;
                    case "CONSOLA":
                        new sage._50.Forms.frmConsolaAdmin()._Show();
                        break;
                    default:
                        _oNavigate._Navigate(loMenu.Tag.ToString());
                        break;
                }
            }

            /// <summary>
            /// Añadir las subopciones del menú de escritorio
            /// </summary>
            /// <param name="tcUsrMenu"></param>
            private void _SubmenuEscritorio(ToolStripMenuItem tcUsrMenu)
            {
                // Escritorio
                ToolStripMenuItem loUsrMenuEscritorio = new ToolStripMenuItem();
                // Escritorio submenu: the fixed options first, then the list of desktops the user
                // can open.
                loUsrMenuEscritorio.Text = "Escritorio";
                loUsrMenuEscritorio.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenuEscritorio.Alignment = ToolStripItemAlignment.Right;
                _EstablecerEstilo(loUsrMenuEscritorio);
                tcUsrMenu.DropDownItems.Add(loUsrMenuEscritorio);

                _OpcionesEscritorio(loUsrMenuEscritorio);

                _ListadoEscritoriosUsuario(loUsrMenuEscritorio);

            }

            /// <summary>
            /// Adds the USUARIO module options below the desktop submenu, skipping the root row
            /// (parent 0) and rows whose condition is false; a - row becomes a separator and any
            /// other row an entry tagged with its trimmed screen.
            /// </summary>
            [ExcludeFromCodeCoverage]
            private void _SubMenuUsuario(ToolStripMenuItem loUsrMenu)
            {
                // Suboptiones del usuario
                ToolStripItem loSeparator;
                ToolStripMenuItem loUsrMenuPag;
                DataTable ldtDatos = _CargarTablaMenuUsuario();

                if (ldtDatos.Rows.Count > 0)
                {
                    // When the query returned nothing the table is empty and has no columns, so
                    // the loop below adds nothing.
                    ldtDatos = ldtDatos.Select("[parent] <> 0").CopyToDataTable();
                }

                foreach (DataRow row in ldtDatos.Rows)
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(row["condicion"])) || (!string.IsNullOrWhiteSpace(Convert.ToString(row["condicion"])) && Menu50._EvaluarCondicion(Convert.ToString(row["condicion"]), Convert.ToString(row["id"]))))
                    {
                        #region Separador
                        if (Convert.ToString(row["nombre"]).Trim() == "-")
                        {
                            loSeparator = new ExtendedToolStripSeparator(Menu50._oColorBackSeparadorMenu, Menu50._oColorSeparadorMenu)
                            {
                                Text = "-"
                            };
                            loUsrMenu.DropDownItems.Add(loSeparator);
                        }
                        #endregion

                        #region Submenú del Usuario
                        else
                        {
                            loUsrMenuPag = new ToolStripMenuItem();

                            loUsrMenuPag.Text = Convert.ToString(row["nombre"]);
                            loUsrMenuPag.TextAlign = ContentAlignment.MiddleLeft;
                            loUsrMenuPag.Tag = Convert.ToString(row["pantalla"]).Trim();
                            loUsrMenuPag.Alignment = ToolStripItemAlignment.Right;

                            loUsrMenuPag.Click += new EventHandler(UsuarioClickHandler);

                            _EstablecerEstilo(loUsrMenuPag);

                            loUsrMenu.DropDownItems.Add(loUsrMenuPag);
                        }
                        #endregion
                    }
                }
            }

            /// <summary>
            /// Public helper that adds a styled separator to the given menu.
            /// </summary>
            public void AddSeparadorOpciones(ToolStripMenuItem tcUsrMenuEscritorio)
            {
                ToolStripItem loSeparatorEscrit = new ExtendedToolStripSeparator(Menu50._oColorBackSeparadorMenu, Menu50._oColorSeparadorMenu)
                {
                    Text = "-"
                };
                tcUsrMenuEscritorio.DropDownItems.Add(loSeparatorEscrit);
            }

            private void AddOpcionSeleccionarEscritorioDefecto(ToolStripMenuItem tcUsrMenuEscritorio)
            {
                ToolStripMenuItem loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Seleccionar escritorio por defecto";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "SeleccionarEscritorioDefecto";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);
            }

            /// <summary>
            /// Adds the fixed desktop options in groups divided by separators, each tagged with the
            /// string that UsuarioClickHandler switches on.
            /// </summary>
            private void _OpcionesEscritorio(ToolStripMenuItem tcUsrMenuEscritorio)
            {
                //Seleccionar escritorio por defecto
                AddOpcionSeleccionarEscritorioDefecto(tcUsrMenuEscritorio);

                // Separador
                AddSeparadorOpciones(tcUsrMenuEscritorio);

                ToolStripMenuItem loUsrMenu;

                //Opcion escritorio nuevo
                loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Nuevo";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "NuevoEscritorio";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);

                //Opcion escritorio editar
                loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Editar";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "EditarEscritorio";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);

                //Opcion escritorio duplicar
                loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Duplicar";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "DuplicarEscritorio";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);

                //Opcion escritorio eliminar
                loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Eliminar";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "EliminarEscritorio";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);

                // Separador
                AddSeparadorOpciones(tcUsrMenuEscritorio);

                // Exportar escritorio actual
                loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Exportar";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "ExportarEscritorio";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);

                // Importar escritorio
                loUsrMenu = new ToolStripMenuItem();
                loUsrMenu.Text = "Importar";
                loUsrMenu.TextAlign = ContentAlignment.MiddleLeft;
                loUsrMenu.Tag = "ImportarEscritorio";
                loUsrMenu.Alignment = ToolStripItemAlignment.Right;

                loUsrMenu.Click += new EventHandler(UsuarioClickHandler);

                _EstablecerEstilo(loUsrMenu);
                tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenu);
            }

            /// <summary>
            /// Reads the USUARIO module rows from COMUNES menu50; the usrmenu join here matches the
            /// current fiscal year, unlike the main menu query. An empty result shows an error and
            /// returns an empty table without columns.
            /// </summary>
            private DataTable _CargarTablaMenuUsuario()
            {
                DataTable ldtMenu = new DataTable();
                _ = string.Empty;
                string lcSql = "SELECT a.id, a.parent, a.nombre, a.pantalla, a.modulo, a.net, a.condicion, a.expresion ";
                lcSql += ", b.contador, b.personal ";
                lcSql += " FROM " + DB.SQLDatabase("COMUNES", "menu50") + " as a ";

                lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "USRMENU") + @" as b 
                               ON a.id = b.id AND a.modulo = b.modulo AND b.usuario = " + DB.SQLString(_oUsuario._Codigo) + " AND b.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));

                lcSql += " WHERE a.modulo = " + DB.SQLString("USUARIO") + " ORDER BY a.id ";

                DB.SQLExec(lcSql, ref ldtMenu);

                if (ldtMenu == null || ldtMenu.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("Error cargando las opciones de usuario");
                    ldtMenu = new DataTable();
                }

                return ldtMenu;
            }

            /// <summary>
            /// Lists the desktops the user can open: base desktops for users with base access, then
            /// the user's own. A user without base access and without desktops gets an empty one
            /// created, and the list is read again. The current desktop is checked, and each entry
            /// loads its id on click.
            /// </summary>
            private void _ListadoEscritoriosUsuario(ToolStripMenuItem tcUsrMenuEscritorio)
            {
                DataTable ldtNameDesktop = new DataTable();
                // Si el usuario es superusuario deberá saltar otro escritorio básico que será el 1.
                if (_oUsuario._AccesoAlEscritorioBase)
                    ldtNameDesktop = this.obtenerEscritoriosBase();

                DataTable ldtNameDesktopUser = this.obtenerEscritoriosDeUsuario();

                if (!_oUsuario._AccesoAlEscritorioBase && ldtNameDesktopUser.Rows.Count == 0)
                {
                    this.crearEscritorioBaseVacio();
                    ldtNameDesktopUser = this.obtenerEscritoriosDeUsuario();
                }

                DataTable ldtNameDesktopTotal = new DataTable();

                // Without base access the first table is empty and has no columns, so Merge brings
                // in both the columns and the rows of the user list.
                ldtNameDesktopTotal = ldtNameDesktop.Copy();
                ldtNameDesktopTotal.Merge(ldtNameDesktopUser);

                if (ldtNameDesktopTotal != null && ldtNameDesktopTotal.Rows.Count > 0)
                {
                    // Separador antes de la lista.
                    ToolStripItem loSeparator = new ExtendedToolStripSeparator(Menu50._oColorBackSeparadorMenu, Menu50._oColorSeparadorMenu)
                    {
                        Text = "-"
                    };
                    tcUsrMenuEscritorio.DropDownItems.Add(loSeparator);
                    foreach (DataRow row in ldtNameDesktopTotal.Rows)
                    {
                        ToolStripMenuItem loUsrMenuEscritorio = new ToolStripMenuItem();
                        // Blank names are shown as (sin nombre); the Tag holds the desktop id as
                        // an int.
                        loUsrMenuEscritorio.Text = string.IsNullOrWhiteSpace(Convert.ToString(row["nombre"])) ? "(sin nombre)" : Convert.ToString(row["nombre"]);
                        loUsrMenuEscritorio.Tag = Convert.ToInt32(row["id"]);

                        // Para marcar el escritorio actual del usuario.
                        if (Convert.ToInt32(row["id"]) == this._ControladorDesktop._GetIdDesktop())
                            loUsrMenuEscritorio.Checked = true;

                        loUsrMenuEscritorio.TextAlign = ContentAlignment.MiddleLeft;
                        loUsrMenuEscritorio.Alignment = ToolStripItemAlignment.Right;

                        loUsrMenuEscritorio.Click += new EventHandler(EscritorioUsuarioClick);

                        _EstablecerEstilo(loUsrMenuEscritorio);
                        tcUsrMenuEscritorio.DropDownItems.Add(loUsrMenuEscritorio);
                    }
                }
            }

            /// <summary>
            /// Consulta en la base de datos los escritorios básicos del sistema
            /// </summary>
            /// <returns>Devuelve todos los escritorios básicos del sistema</returns>
            private DataTable obtenerEscritoriosBase()
            {
                // Base desktops are those with an empty usuario. Id 5 is always excluded, id 2
                // under solution 1 or an advisor profile, and id 1 when wl_solofactu is true.
                DataTable ldtNameDesktop = new DataTable();
                string lcSql = " SELECT du.id, du.nombre FROM " + DB.SQLDatabase("COMUNES", "USRDESKTOP") + " as du  WHERE du.usuario = ''";

                int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
                {
                    lcSql += " and du.id != 2";
                }

                bool llSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
                if (llSoloFactu)
                {
                    lcSql += " and du.id != 1";
                }

                lcSql += " and du.id != 5";

                DB.SQLExec(lcSql, ref ldtNameDesktop);
                return ldtNameDesktop;
            }

            /// <summary>
            /// Crea un nuevo escritorio vacío
            /// </summary>
            private void crearEscritorioBaseVacio()
            {
                // Delegates to the desktop code, passing the user code.
                sage._50.Desktop._CrearEscritorioVacio(this._oUsuario._Codigo);
            }

            /// <summary>
            /// Busca los escritorios del usuario que tienen acceso
            /// </summary>
            /// <returns></returns>
            private DataTable obtenerEscritoriosDeUsuario()
            {
                // Desktops granted in USRDESKACC, joined to USRDESKTOP and limited to a non-empty
                // owner; base desktops, which have an empty usuario, are left to the other query.
                DataTable ldtNameDesktopUser = new DataTable();
                //Busca en USRDESKACC los escritorios a los que tiene acceso y los mete en la variable
                DB.SQLExec(" SELECT d.id, d.nombre FROM " + DB.SQLDatabase("COMUNES", "USRDESKACC") + " as du  " +
                                    "INNER JOIN " + DB.SQLDatabase("COMUNES", "USRDESKTOP") + " as d ON d.id = du.desktop  " +
                                    "WHERE du.usuario = " + DB.SQLString(this._oUsuario._Codigo) + " AND d.usuario != '' ", ref ldtNameDesktopUser);

                return ldtNameDesktopUser;
            }

            /// Metodo que reinicia el escritorios completamente y aplica el nuevo
            private void EscritorioUsuarioClick(object sender, EventArgs e)
            {
                // Loads the desktop whose id was stored in the Tag.
                ToolStripMenuItem loMenu = (ToolStripMenuItem)sender;
                _ControladorDesktop._LoadDesktop(Convert.ToInt32(loMenu.Tag));
            }

            /// <summary>
            /// Establece el estilo del menu
            /// </summary>
            /// <param name="tcMenu"></param>
            private void _EstablecerEstilo(ToolStripItem tcMenu)
            {
                // Same colour rule as the widget's own styling: white before the item is placed,
                // the menu background afterwards; the font is always applied.
                tcMenu.Font = this._FuenteMenu;

                if (tcMenu.GetCurrentParent() == null)
                {
                    tcMenu.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    tcMenu.BackColor = this._BackColor;
                }
                tcMenu.ForeColor = this._ForegroundMenu;
            }
            #endregion
        }
    }
}
