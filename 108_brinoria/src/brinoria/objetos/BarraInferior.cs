/*
 * Bottom-bar widget that shows the company, fiscal year, company group, cash register and
 * terminal, plus a date text, a desktop selector and an update indicator; clicks on the value
 * labels are passed to the matching FUNCTIONS calls or forms. Outside design mode, the constructor
 * runs ConfigurarWidget, which fixes size, dock and colors, creates the child widgets once and
 * wires the label clicks. It then reads the group key and subscribes to the update indicator's
 * event. The host stores settings through _Saving and restores them through _Loading as string
 * dictionaries, with defaults for missing keys. _OnShow and _OnRefresh both run DoRefresh, which
 * rereads global values into the labels and resizes table columns. Visibility changes become
 * column or row sizes of the designer tables, and Dispose removes the subscriptions before
 * disposing the children.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using brinoria.tpv;
using brinoria.ewbase;
using System.Drawing;
using System.Data;

namespace brinoria.objetos
{
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public partial class BarraInferior : UserControlIWidget, IElemento, IElementoContorno, IElementoEditorImagenSage, IElementoDock, IElementoUnico
    {
        #region Constructores
        /// <summary>
        /// The designer controls must exist before anything else runs, because ConfigurarWidget and
        /// the property setters write straight to the designer labels and tables.
        /// </summary>
        public BarraInferior()
        {
            InitializeComponent();

            // At design time no child widgets are created and no events are wired, so the fields
            // for the child widgets stay null.
            if (!DesignMode)
            {
                ConfigurarWidget();
                // Substring(4, 4) needs the trimmed DB.DbComunes to have at least eight
                // characters, or it throws ArgumentOutOfRangeException. The result is combined
                // with the same four characters again in DoRefresh's group lookup.
                _CodGrupoPripal = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
                // This runs after ConfigurarWidget, so the update indicator's handler is attached
                // only once the layout columns it resizes have been configured.
                SubscripcionEventos();
            }
        }
        #endregion

        #region Propiedades IElemento
        /// <summary>
        /// These child widgets are created by AddWidgets, so they stay null in design mode. Several
        /// setters null-check them, but _Fecha, _Notificador and _SelectorDesktop do not, so those
        /// three need ConfigurarWidget to have run first.
        /// </summary>
        private Notificador _oNotificador;
        private SelectorDesktop _oSelectorDesktop;
        private TextoConfigurable _oTextoConfigurableFecha;
        private ImagenSage _oImagenSage;
        private ControladorDesktop _oControladorDesktop;
        private string _cNombreImagen;

        /// <summary>
        /// Each of these four members hides the base member of the same name with a plain
        /// auto-property and keeps it out of the property grid. ConfigurarWidget sets _Alto to 42.
        /// </summary>
        [Category("General")]
        [DisplayName("X")]
        [Description("Indica la posición horizontal del widget")]
        [Browsable(false)]
        public new int _X { get; set; }

        [Category("General")]
        [DisplayName("Y")]
        [Description("Indica la posición vertical del widget")]
        [Browsable(false)]
        public new int _Y { get; set; }

        [Category("General")]
        [DisplayName("Alto")]
        [Description("Indica el alto del widget")]
        [Browsable(false)]
        public new int _Alto { get; set; }

        [Category("General")]
        [DisplayName("Ancho")]
        [Description("Indica el ancho del widget")]
        [Browsable(false)]
        public new int _Ancho { get; set; }
        #endregion

        #region Propiedades IElementoPadre
        /// <summary>
        /// The controller is passed on to the selector only when both the value and the selector
        /// are non-null. Setting null, as Dispose does, clears only the local reference.
        /// </summary>
        [Browsable(false)]
        public ControladorDesktop _ControladorDesktop
        {
            get => _oControladorDesktop;
            set
            {
                if (value != null && _oSelectorDesktop != null)
                {
                    _oSelectorDesktop._ControladorDesktop = value;
                }

                _oControladorDesktop = value;
            }
        }
        #endregion

        #region Propiedades IElementoUnico
        /// <summary>
        /// ConfigurarWidget sets this to true, marking the bar as a widget that can be placed once
        /// per desktop design.
        /// </summary>
        [Category("Widget")]
        [DisplayName("Único")]
        [Description("Indica si el widget únicamente se puede añadir una vez en el diseño del escritorio")]
        [Browsable(false)]
        public bool _Unico { get; set; }
        #endregion

        #region Funciones IElementoPadre heredadas
        /// <summary>
        /// Produces the flat string dictionary that _Loading reads back. Colors and fonts go
        /// through the FUNCTIONS converters, and the interval and flag go through Convert.ToString.
        /// For example, a flag of true is stored as "True", which Convert.ToBoolean in
        /// LoadingNotificador accepts again.
        /// </summary>
        public Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> d = new Dictionary<string, string>
            {
                { "Imagen", _Imagen },
                { "Fecha", _Fecha },
                { "Notificaciones", _Notificador },
                { "BackColorBadgeNotificador", FUNCTIONS.Color_To_Name(_BackColorBadgeNotificador) },
                { "ForeColorBadgeNotificador", FUNCTIONS.Color_To_Name(_ForeColorBadgeNotificador) },
                { "FuenteBadgeNotificador", FUNCTIONS._Font_To_String(_FuenteBadgeNotificador) },
                { "PeriodicidadNotificador", _PeriodicidadNotificador },
                { "CategoriaNotificador", _CategoriaNotificador },
                { "IntervaloRefrescoNotificador", Convert.ToString(_IntervaloRefrescoNotificador) },
                { "VistoAutomaticamenteNotificador", Convert.ToString(_VistoAutomaticamenteNotificador) },
                { "ForeColorEtiquetas", FUNCTIONS.Color_To_Name(_ForeColorEtiquetas) },
                { "SelectorDesktop", _SelectorDesktop }
            };

            return d;
        }

        /// <summary>
        /// Missing keys fall back to defaults: "Logo Blanco" for the image, "Fecha" for the date,
        /// "Si" for notifications and "Si" for the selector. _Fecha and _SelectorDesktop
        /// dereference their child widgets, so this must be called after construction outside
        /// design mode. The method returns true whatever the dictionary contains.
        /// </summary>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            bool llForzarSave = true;

            if (tdictPersonalizado.ContainsKey("Imagen"))
            {
                _Imagen = tdictPersonalizado["Imagen"];
                llForzarSave = false;
            }
            else
            {
                _Imagen = "Logo Blanco";
            }

            if (tdictPersonalizado.ContainsKey("Fecha"))
            {
                _Fecha = tdictPersonalizado["Fecha"];
                llForzarSave = false;
            }
            else
            {
                _Fecha = "Fecha";
            }

            // The notifier keys are handled in their own method. Only Notificaciones gets a
            // default there; the other notifier properties keep their current values when their
            // keys are absent.
            llForzarSave = LoadingNotificador(tdictPersonalizado) || llForzarSave;

            if (tdictPersonalizado.ContainsKey("SelectorDesktop"))
            {
                _SelectorDesktop = tdictPersonalizado["SelectorDesktop"];
                llForzarSave = false;
            }
            else
            {
                _SelectorDesktop = "Si";
            }

            return true;
        }

        /// <summary>
        /// Passes the update request straight to the update indicator.
        /// </summary>
        public void _Actualiza()
        {
            nuevaActualizacion._Actualiza();
        }

        #region Loading de propiedades del control de Notificador
        /// <summary>
        /// Convert.ToInt32 throws FormatException for a non-numeric interval string.
        /// Convert.ToBoolean accepts "True" or "False" in any case and throws for other text. Both
        /// exceptions are raised out through _Loading.
        /// </summary>
        private bool LoadingNotificador(Dictionary<string, string> tdictPersonalizado)
        {
            bool llForzarSave = false;

            if (tdictPersonalizado.ContainsKey("Notificaciones"))
            {
                _Notificador = tdictPersonalizado["Notificaciones"];
                llForzarSave = false;
            }
            else
            {
                _Notificador = "Si";
            }

            if (tdictPersonalizado.ContainsKey("ForeColorEtiquetas"))
            {
                _ForeColorEtiquetas = FUNCTIONS.Name_To_Color(tdictPersonalizado["ForeColorEtiquetas"]);
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("ForeColorBadgeNotificador"))
            {
                _ForeColorBadgeNotificador = FUNCTIONS.Name_To_Color(tdictPersonalizado["ForeColorBadgeNotificador"]);
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("BackColorBadgeNotificador"))
            {
                _BackColorBadgeNotificador = FUNCTIONS.Name_To_Color(tdictPersonalizado["BackColorBadgeNotificador"]);
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("FuenteBadgeNotificador"))
            {
                _FuenteBadgeNotificador = FUNCTIONS._String_To_Font(tdictPersonalizado["FuenteBadgeNotificador"]);
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("PeriodicidadNotificador"))
            {
                _PeriodicidadNotificador = tdictPersonalizado["PeriodicidadNotificador"];
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("IntervaloRefrescoNotificador"))
            {
                _IntervaloRefrescoNotificador = Convert.ToInt32(tdictPersonalizado["IntervaloRefrescoNotificador"]);
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("CategoriaNotificador"))
            {
                _CategoriaNotificador = tdictPersonalizado["CategoriaNotificador"];
                llForzarSave = false;
            }

            if (tdictPersonalizado.ContainsKey("VistoAutomaticamenteNotificador"))
            {
                _VistoAutomaticamenteNotificador = Convert.ToBoolean(tdictPersonalizado["VistoAutomaticamenteNotificador"]);
                llForzarSave = false;
            }

            return llForzarSave;
        }
        #endregion

        /// <summary>
        /// Deletion and filtering need no work for this widget, so both simply report success.
        /// </summary>
        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        /// <summary>
        /// Showing and refreshing do the same full refresh, so DoRefresh is only ever called with
        /// true.
        /// </summary>
        public bool _OnShow()
        {
            DoRefresh(true);

            return true;
        }

        public bool _OnRefresh()
        {
            DoRefresh(true);

            return true;
        }
        #endregion

        #region Propiedades de la clase ImagenSage
        /// <summary>
        /// Exposes the fixed image list to the image type converter used by _Imagen.
        /// </summary>
        [Browsable(false)]
        public IList<ImagenSage.ImageItem> _ImageItems => lstImageItems;

        /// <summary>
        /// The read-only list has three entries, indexed 0 to 2. Their names are the values _Imagen
        /// expects, and _Loading's default "Logo Blanco" is entry 2.
        /// </summary>
        private IList<ImagenSage.ImageItem> lstImageItems = new ReadOnlyCollection<ImagenSage.ImageItem>(new[]
        {
            new ImagenSage.ImageItem(0, "Logo Verde", brinoria.images.Properties.Resources.sage_logo_green, "http://vendor.example"),
            new ImagenSage.ImageItem(1, "Logo Negro", brinoria.images.Properties.Resources.sage_logo_black, "http://vendor.example"),
            new ImagenSage.ImageItem(2, "Logo Blanco", brinoria.images.Properties.Resources.sage_logo_white, "http://vendor.example"),
        });

        [RefreshProperties(RefreshProperties.All)]
        [Category("Personalizado")]
        [DisplayName("Logo")]
        [Description("Indica el color del logo del widget")]
        [TypeConverter(typeof(ImagenSage.cmb_ListImages))]
        [Browsable(false)]
        [ReadOnly(false)]
        public string _Imagen
        {
            get => _cNombreImagen;
            // The value is stored and passed on only when it changes, so assigning the same name
            // again does nothing. The image child gets the value only if it exists.
            set
            {
                if (_cNombreImagen != value)
                {
                    _cNombreImagen = value;

                    if (_oImagenSage != null)
                    {
                        _oImagenSage._Imagen = value;
                    }
                }
            }
        }
        #endregion

        #region Propiedades del control UserControl
        private Color _oBackColorWidget = Color.Transparent;

        [Category("Widget")]
        [DisplayName("Color de fondo")]
        [Description("Indica el color de fondo del widget")]
        [DefaultValue(typeof(Color), "Color.Transparent")]
        [ReadOnly(false)]
        public Color _BackColorWidget
        {
            get => _oBackColorWidget;
            // The color is applied to the control's own BackColor and, if it exists, to the image
            // child. ConfigurarWidget sets it to black together with _ColorContorno.
            set
            {
                _oBackColorWidget = value;
                BackColor = value;

                if (_oImagenSage != null)
                {
                    _oImagenSage._BackColor = value;
                }
            }
        }
        #endregion

        #region Propiedades del control TextoConfigurable
        private string cFecha = string.Empty;

        [Category("Personalizado")]
        [DisplayName("Fecha")]
        [TypeConverter(typeof(cmb_TiposFechaBarraInferior))]
        [Browsable(true)]
        [DefaultValue("")]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica si se debe de presentar la fecha en el widget")]
        public string _Fecha
        {
            get => cFecha;
            // "No" in any letter case hides the date text. Any other value shows it and becomes
            // its _Variable; for example, "Fecha" shows the date text with _Variable "Fecha". The
            // value must not be null, because ToLower is called on it.
            set
            {
                cFecha = value;
                bool llVisible = !string.Equals(value.ToLower(), "no");

                if (llVisible != _oTextoConfigurableFecha.Visible)
                {
                    _oTextoConfigurableFecha.Visible = llVisible;
                }

                if (llVisible)
                {
                    _oTextoConfigurableFecha._Variable = value;
                }
            }
        }
        #endregion

        #region Propiedades del control Notificador

        private string cNotificador = string.Empty;

        [Category("Personalizado")]
        [DisplayName("Notificaciones")]
        [TypeConverter(typeof(cmb_TiposSiNo))]
        [Browsable(false)]
        [DefaultValue("")]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica si se debe de presentar las notificaciones en el widget")]
        public string _Notificador
        {
            // In edit mode, just reading the value also refreshes which notifier properties are
            // read-only. They are editable only while the stored value is exactly "Si".
            get
            {
                if (_Editando)
                {
                    ReadOnlyPropiedadesNotificador(string.Equals(cNotificador, "Si"));
                }

                return cNotificador;
            }
            set
            {
                cNotificador = value;
                // Only the exact, case-sensitive "Si" counts as visible. "si" or "Sí" hide the
                // notifier.
                bool llVisible = string.Equals(value, "Si");

                if (_Editando)
                {
                    ReadOnlyPropiedadesNotificador(llVisible);
                }

                // Hiding is always applied. Showing is applied only in edit mode; outside it, the
                // layout handler still runs and sizes the column from the notifier's current
                // Visible value.
                if (llVisible != _oNotificador.Visible)
                {
                    if (!llVisible || _Editando)
                    {
                        _oNotificador.Visible = llVisible;
                    }

                    Notificador_VisibleChanged(_oNotificador, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Each of these properties has no storage of its own and reads and writes the notifier
        /// directly, so the notifier must exist before any of them is used. That is why _Loading
        /// sets them only after construction.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Color de fondo de nº de notificaciones")]
        [Description("Indica el color de fondo para el texto del número de notificaciones.")]
        [DefaultValue(typeof(Color), "ff51534a")]
        [Browsable(false)]
        [ReadOnly(false)]
        public Color _BackColorBadgeNotificador
        {
            get => _oNotificador._BackColorBadge;
            set => _oNotificador._BackColorBadge = value;
        }

        [Category("Personalizado")]
        [DisplayName("Color de fuente del indicador numérico de notificación")]
        [Description("Indica el color de la fuente para el indicador numérico de la notificación")]
        [DefaultValue(typeof(Color), "White")]
        [Browsable(false)]
        [ReadOnly(false)]
        public Color _ForeColorBadgeNotificador
        {
            get => _oNotificador._ForeColorBadge;
            set => _oNotificador._ForeColorBadge = value;
        }

        [Category("Personalizado")]
        [DisplayName("Fuente de nº de notificaciones")]
        [Description("Indica el tipo de fuente de letra para el texto del número de notificaciones.")]
        [DefaultValue(typeof(Font), "Segoe UI,8.5F")]
        [Browsable(false)]
        [ReadOnly(false)]
        public Font _FuenteBadgeNotificador
        {
            get => _oNotificador._FuenteBadge;
            set => _oNotificador._FuenteBadge = value;
        }

        [Category("Personalizado")]
        [DisplayName("Periodo de notificaciones")]
        [TypeConverter(typeof(Notificador.cmb_TiposPeriodos))]
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica el periodo máximo que se establecerá para comprobar si existen notificaciones. Se permitirán especificar los siguientes valores: Hoy, Desde ayer, Últimos 7 días, Último mes (valor por defecto)")]
        public string _PeriodicidadNotificador
        {
            get => _oNotificador._Periodicidad;
            set => _oNotificador._Periodicidad = value;
        }

        [Category("Personalizado")]
        [DisplayName("Categoría de notificaciones")]
        [Browsable(false)]
        [DefaultValue("")]
        [ReadOnly(false)]
        [Description("Indica el origen de la notificación para su filtrado de información. Será un texto libre, en caso de que no se indique ningún texto se mostrarán todas las categorías en el formulario de registro de notificaciones.")]
        public string _CategoriaNotificador
        {
            get => _oNotificador._Categoria;
            set => _oNotificador._Categoria = value;
        }

        /// <summary>
        /// The description gives 5 to 60 minutes as the range. This class passes the value on
        /// unchanged, so any limit is up to the notifier.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Intervalo de refresco de notificaciones")]
        [Browsable(false)]
        [DefaultValue(5)]
        [TypeConverter(typeof(IntConverter))]
        [ReadOnly(false)]
        [Description("Indica el tiempo de refresco en minutos de las notificaciones. No podrá ser inferior a 5 minutos (valor por defecto) ni superior a 60 minutos.")]
        public int _IntervaloRefrescoNotificador
        {
            get => _oNotificador._IntervaloRefresco;
            set => _oNotificador._IntervaloRefresco = value;
        }

        [Category("Personalizado")]
        [DisplayName("Visto automático de notificaciones")]
        [Browsable(false)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Marca los nuevos registros como \"leidos\" cuando se muestra el formulario de notificaciones.")]
        public bool _VistoAutomaticamenteNotificador
        {
            get => _oNotificador._VistoAutomaticamente;
            set => _oNotificador._VistoAutomaticamente = value;
        }
        #endregion

        #region Propiedades del control SelectorDesktop
        private string _cSelectorDesktop = string.Empty;

        [Category("Personalizado")]
        [DisplayName("Selector de escritorio")]
        [TypeConverter(typeof(cmb_TiposSiNo))]
        [Browsable(true)]
        [DefaultValue("")]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica si se debe de presentar el selector de escritorio")]
        public string _SelectorDesktop
        {
            get => _cSelectorDesktop;
            // This follows the same rule as _Notificador: only the exact "Si" shows the selector,
            // hiding is always applied, and showing is applied only in edit mode. The row-height
            // handler is then called directly, because it is not hooked to the selector's own
            // VisibleChanged event.
            set
            {
                _cSelectorDesktop = value;
                bool llVisible = string.Equals(value, "Si");

                if (llVisible != _oSelectorDesktop.Visible)
                {
                    if (!llVisible || _Editando)
                    {
                        _oSelectorDesktop.Visible = llVisible;
                    }

                    SelectorDesktop_VisibleChanged(_oSelectorDesktop, new EventArgs());
                }
            }
        }
        #endregion

        #region Propiedades del widget BarraInferior
        private Color _oForeColorEtiquetas = Color.Black;

        [Category("Widget")]
        [DisplayName("Color de fuente de las etiquetas")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("Indica el color de la fuente para las etiquetas")]
        [Browsable(true)]
        [ReadOnly(false)]
        public Color _ForeColorEtiquetas
        {
            get => _oForeColorEtiquetas;
            // One color is applied to all ten designer labels, both the descriptive labels and the
            // value labels, and to the date text once it exists. ConfigurarWidget sets white
            // before AddWidgets, so the date widget also picks up white from the field in its
            // initializer.
            set
            {
                _oForeColorEtiquetas = value;

                ewlbDescripcionEmpresa.ForeColor = _oForeColorEtiquetas;
                ewlblEmpresa.ForeColor = _oForeColorEtiquetas;

                ewlblDescripcionEjercicio.ForeColor = _oForeColorEtiquetas;
                ewlbEjercicio.ForeColor = _oForeColorEtiquetas;

                ewlblDescripcionGrupo.ForeColor = _oForeColorEtiquetas;
                ewlblGrupo.ForeColor = _oForeColorEtiquetas;

                ewlblDescripcionCaja.ForeColor = _oForeColorEtiquetas;
                ewlblCaja.ForeColor = _oForeColorEtiquetas;

                ewlblDescripcionTerminal.ForeColor = _oForeColorEtiquetas;
                ewlblTerminal.ForeColor = _oForeColorEtiquetas;

                if (_oTextoConfigurableFecha != null)
                {
                    _oTextoConfigurableFecha._ColorLetra = _oForeColorEtiquetas;
                }
            }
        }
        #endregion

        #region Propiedades de la clase IElementoDock
        private DockStyle _oDock = DockStyle.Top;

        [Category("Personalizado")]
        [DisplayName("Anclaje")]
        [Description("Indica la posición en la que irá situado el menú (izquierda, derecha, arriba y abajo)")]
        [Browsable(false)]
        [DefaultValue(DockStyle.Top)]
        [ReadOnly(false)]
        public DockStyle _Dock
        {
            get => _oDock;
            // Fill and None are ignored and keep the previous value, so the bar stays docked to an
            // edge. The default is Top, and ConfigurarWidget changes it to Bottom.
            set
            {
                if (value != DockStyle.Fill && value != DockStyle.None)
                {
                    _oDock = value;
                }
            }
        }
        #endregion

        #region Funciones privadas
        /// <summary>
        /// The flag is inverted: a visible notifier makes its seven related properties editable,
        /// and a hidden one makes them read-only in the property grid.
        /// </summary>
        private void ReadOnlyPropiedadesNotificador(bool tlVisible)
        {
            this.__ChangeReadOnlyProperty(nameof(_BackColorBadgeNotificador), !tlVisible);
            this.__ChangeReadOnlyProperty(nameof(_ForeColorBadgeNotificador), !tlVisible);
            this.__ChangeReadOnlyProperty(nameof(_FuenteBadgeNotificador), !tlVisible);
            this.__ChangeReadOnlyProperty(nameof(_PeriodicidadNotificador), !tlVisible);
            this.__ChangeReadOnlyProperty(nameof(_CategoriaNotificador), !tlVisible);
            this.__ChangeReadOnlyProperty(nameof(_IntervaloRefrescoNotificador), !tlVisible);
            this.__ChangeReadOnlyProperty(nameof(_VistoAutomaticamenteNotificador), !tlVisible);
        }

        /// <summary>
        /// Each helper checks its field for null first, so calling this again adds no duplicates.
        /// </summary>
        private void AddWidgets()
        {
            AddWidgetTextoConfigurableFecha();
            AddWidgetNotificador();
            AddWidgetSelectorDesktop();
        }

        private void AddWidgetTextoConfigurableFecha()
        {
            if (_oTextoConfigurableFecha == null)
            {
                _oTextoConfigurableFecha = new TextoConfigurable
                {
                    _Tipo = "Variable",
                    _Variable = "Fecha",
                    _ColorLetra = _oForeColorEtiquetas,
                    Anchor = AnchorStyles.Right,
                    AutoSize = true
                };
                
                // The date text goes into row 0 of the information table, at the column index
                // given here. It is anchored right and sized to its content.
                ewtablelayoutpanelBarraInformacion.Controls.Add(_oTextoConfigurableFecha, 9, 0);
                _oTextoConfigurableFecha._OnShow();
            }
        }

        private void AddWidgetNotificador()
        {
            if (_oNotificador == null)
            {
                // The notifier is created with a 7-pixel margin, a fixed badge background color
                // and a 7-point badge font. It is marked for use in the bottom panel.
                _oNotificador = new Notificador(false)
                {
                    Margin = new Padding(7),
                    _BackColorBadge = Color.FromArgb(0, 159, 218),
                    _FuenteBadge = new Font("Segoe UI", 7f),
                    _PanelInferior = true,
                    _VistoAutomaticamente = _VistoAutomaticamenteNotificador
                };
            }
        }

        private void AddWidgetSelectorDesktop()
        {
            if (_oSelectorDesktop == null)
            {
                _oSelectorDesktop = new SelectorDesktop
                {
                    Dock = DockStyle.Fill,
                };

                // The selector fills ewpanelSelector, which the designer put in the stretching
                // column of the selector row. It is shown immediately, so its content is ready
                // before the first DoRefresh.
                ewpanelSelector.Controls.Add(_oSelectorDesktop);
                _oSelectorDesktop._OnShow();
                // Visibility changes of the selector run the notifier column handler.
                _oSelectorDesktop.VisibleChanged += Notificador_VisibleChanged;
            }
        }

        /// <summary>
        /// This runs both from the selector's VisibleChanged event and directly from the
        /// _Notificador setter. It returns early while the notifier does not exist yet.
        /// </summary>
        private void Notificador_VisibleChanged(object sender, EventArgs e)
        {
            if (_oNotificador == null)
            {
                return;
            }

            // Column index 7 of the information row is set to 80 pixels when the notifier is
            // visible and to 0 when it is hidden. The width is written only when it differs, which
            // avoids needless layout passes.
            int tnColumnWidth = _oNotificador.Visible ? 80 : 0;

            if (!ewtablelayoutpanelBarraInformacion.ColumnStyles[7].Width.Equals(tnColumnWidth))
            {
                ewtablelayoutpanelBarraInformacion.ColumnStyles[7].Width = tnColumnWidth;
            }
        }

        private void SelectorDesktop_VisibleChanged(object sender, EventArgs e)
        {
            // Row 0 of ewtablelayoutpanelDerecho, set to 26 pixels by the designer, becomes 12
            // when the selector is visible and 0 when it is hidden.
            int tnRowHeight = _oSelectorDesktop.Visible ? 12 : 0;

            if (ewtablelayoutpanelDerecho.RowStyles[0].Height != tnRowHeight)
            {
                ewtablelayoutpanelDerecho.RowStyles[0].Height = tnRowHeight;
            }
        }

        /// <summary>
        /// This is the handler for the update indicator's _Refresh_Actualizacion event. It shows or
        /// hides the indicator and sets outer column 3 to 28 pixels when visible or 0 when hidden.
        /// The 28 matches the designer's width for that column.
        /// </summary>
        private void NuevaActualizacion_Refresh_Actualizacion(bool tlVisible)
        {
            int tnColumnWidth = tlVisible ? 28 : 0;

            if (nuevaActualizacion.Visible != tlVisible)
            {
                nuevaActualizacion.Visible = tlVisible;
            }

            if (ewtlpBarraInferior.ColumnStyles[3].Width != tnColumnWidth)
            {
                ewtlpBarraInferior.ColumnStyles[3].Width = tnColumnWidth;
            }
        }

        private void DoRefresh(bool tlOnRefresh)
        {
            // Company and fiscal year are reread from the global variables on each refresh, so a
            // change of company or year shows up on the next _OnShow or _OnRefresh.
            ewlblEmpresa.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + " - " + Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1")).Trim(); // Es necesario el Trim para quitar espacios cuando se muestra el nombre de la empresa
            ewlbEjercicio.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim(); // Es necesario el Trim para quitar espacios cuando se muestra el ejercicio

            // tcGrupo is the same four characters of DB.DbComunes that the constructor used. The
            // lookup is called with the table gruposemp, the key codigo+codpripal, the key value
            // tcGrupo plus _CodGrupoPripal, and the column nombre.
            string tcGrupo = DB.DbComunes.Substring(4, 4);
            ewlblGrupo.Text = Convert.ToString(tcGrupo + " - " + DB.SQLValor("gruposemp", "codigo+codpripal", tcGrupo + _CodGrupoPripal, "nombre", "zallaviasys")).Trim();
            // The text "GRUPO PRINCIPAL" is shown when the trimmed label text is empty.
            ewlblGrupo.Text = string.IsNullOrEmpty(ewlblGrupo.Text.Trim()) ? "GRUPO PRINCIPAL" : ewlblGrupo.Text;
            // The group column width is estimated by measuring a run of 'X' characters five longer
            // than the label text. For example, the 14-character text "0001 - Central" is measured
            // as 19 X's in 9.5-point Segoe UI, which leaves room to spare.
            int lnColumnWidth = Convert.ToInt32(TextRenderer.MeasureText(new string('X', ewlblGrupo.Text.Length + 5), new Font("Segoe UI", 9.5f)).Width);
            if (ewtablelayoutpanelBarraInformacion.ColumnStyles[3].Width != lnColumnWidth)
            {
                ewtablelayoutpanelBarraInformacion.ColumnStyles[3].Width = lnColumnWidth;
                ewtablelayoutpanelBarraInformacion.ColumnStyles[3].SizeType = SizeType.Absolute;
            }

            string tcNombreCaja = FUNCTIONS._NombreCajaActiva(false);
            // The cash-register label pair is shown only when a non-blank active register name
            // comes back. Otherwise both labels are hidden and the previous text is left in place.
            if (!string.IsNullOrWhiteSpace(tcNombreCaja))
            {
                ewlblDescripcionCaja.Visible = true;
                ewlblCaja.Visible = true;
                ewlblCaja.Text = tcNombreCaja;
            }
            else
            {
                ewlblDescripcionCaja.Visible = false;
                ewlblCaja.Visible = false;
            }

            // The terminal labels are made visible on every refresh, whatever their earlier state.
            ewlblTerminal.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
            ewlblDescripcionTerminal.Visible = true;
            ewlblTerminal.Visible = true;

            // Only the children that exist are refreshed. The date text is skipped when _Fecha is
            // exactly "No". The update indicator is always refreshed, which may raise
            // _Refresh_Actualizacion and resize outer column 3.
            if (tlOnRefresh)
            {
                if (_oTextoConfigurableFecha != null && _Fecha != "No")
                {
                    _oTextoConfigurableFecha._OnRefresh();
                }

                if (_oSelectorDesktop != null)
                {
                    _oSelectorDesktop._OnRefresh();
                }

                nuevaActualizacion._OnRefresh();
            }
        }

        /// <summary>
        /// Every click handler on the value labels does nothing while the desktop is in edit mode,
        /// so clicks in the designer do not open dialogs.
        /// </summary>
        private void ewlblEmpresa_Click(object sender, EventArgs e)
        {
            if (!_Editando)
            {
                FUNCTIONS.CambioEmpresa();
            }
        }

        private void CambiarEjercicio_Click(object sender, EventArgs e)
        {
            if (!_Editando)
            {
                DataTable ldtEjecicio = new DataTable();
                // This reads the [any] column of the fiscal-year table. Only a count of exactly
                // one rows blocks the change with an error message; zero rows or several rows go
                // on to FUNCTIONS.CambioEjercicio.
                DB.SQLExec(string.Format(" SELECT [any] FROM {0} ", DB.SQLDatabase("COMUNES", "EJERCICI")), ref ldtEjecicio, 0, false);
                if (ldtEjecicio.Rows.Count == 1)
                {
                    FUNCTIONS._MessageBox("No puede cambiar de ejercicio porqué solo existe un ejercicio fiscal.", "Cambiar de ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                FUNCTIONS.CambioEjercicio();
            }
        }

        private void CambiarCaja_Click(object sender, EventArgs e)
        {
            if (!_Editando)
            {
                // A new ActivarCaja form is created for each click and shown through its own
                // _Show.
                ActivarCaja activarCajaForm = new ActivarCaja();
                activarCajaForm._Show();
            }
        }

        private void ewlblGrupo_Click(object sender, EventArgs e)
        {
            if (!_Editando)
            {
                FUNCTIONS.CambioGrupoEmpresa();
            }
        }

        /// <summary>
        /// The update indicator handler is added here. CancelarSubscripcionEventos removes it using
        /// an equivalent delegate, which matches because it targets the same method on the same
        /// instance.
        /// </summary>
        private void SubscripcionEventos()
        {
            nuevaActualizacion._Refresh_Actualizacion += new NuevaActualizacion._Refresh_Actualizacion_Handler(NuevaActualizacion_Refresh_Actualizacion);
        }

        /// <summary>
        /// This is called from Dispose before the children are disposed. Removing a handler that
        /// was never attached, such as ewlblGrupo_Click when group management is off, leaves the
        /// event unchanged. Null checks cover children that were never created.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            if (nuevaActualizacion != null)
            {
                nuevaActualizacion._Refresh_Actualizacion -= new NuevaActualizacion._Refresh_Actualizacion_Handler(NuevaActualizacion_Refresh_Actualizacion);
            }

            if (_oNotificador != null)
            {
                _oNotificador.VisibleChanged -= Notificador_VisibleChanged;
            }

            if (_oSelectorDesktop != null)
            {
                _oSelectorDesktop.VisibleChanged -= SelectorDesktop_VisibleChanged;
            }

            ewlblEmpresa.Click -= ewlblEmpresa_Click;
            ewlblGrupo.Click -= ewlblGrupo_Click;
            
            ewlblCaja.Click -= CambiarCaja_Click;
            ewlblTerminal.Click -= EwlblTerminal_Click;
            ewlbEjercicio.Click -= CambiarEjercicio_Click;
        }

        /// <summary>
        /// The order of these steps matters. Colors are set before AddWidgets, so the date widget
        /// takes the white label color. The widgets exist before the label clicks are wired and
        /// before _Loading runs their setters.
        /// </summary>
        private void ConfigurarWidget()
        {
            _Alto = 42;
            _Escalable = false;
            _Resizable = false;
            _Unico = true;
            _Dock = DockStyle.Bottom;
            _BackColorWidget = _ColorContorno = Color.Black;
            _ForeColorEtiquetas = Color.White;
            // Outer column 2 is reduced from the designer's 45 pixels to 16.
            ewtlpBarraInferior.ColumnStyles[2].Width = 16; //Espacio de la derecha para mostrar la versión
            
            AddWidgets();
            ConfiguraEstiloEtiquetas();

            ewlblEmpresa.Click += ewlblEmpresa_Click;
            // GetGestionGruposConfig returns false only when the config value reads "NO" in any
            // case. In that case both group labels are hidden and no click handler is attached to
            // them.
            if (!GetGestionGruposConfig())
            {
                this.ewlblGrupo.Visible = false;
                this.ewlblDescripcionGrupo.Visible = false;
            }
            else
            {
                ewlblGrupo.Click += ewlblGrupo_Click;
            }
            
            ewlblCaja.Click += CambiarCaja_Click;
            ewlblTerminal.Click += EwlblTerminal_Click;
            ewlbEjercicio.Click += CambiarEjercicio_Click;

            ewlbEjercicio.Cursor = Cursors.Hand;
            // Every value label gets a hand cursor, including the group label even when it is
            // hidden.
            ewlblGrupo.Cursor = ewlblEmpresa.Cursor = ewlblCaja.Cursor = Cursors.Hand;
            ewlblTerminal.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The terminal configuration form is set to force dialog display before it is shown.
        /// </summary>
        private void EwlblTerminal_Click(object sender, EventArgs e)
        {
            if (!_Editando)
            {
                ConfTerminal _ConfigurarTerminal = new ConfTerminal();
                _ConfigurarTerminal._ForzarShowDialog = true;
                _ConfigurarTerminal._Show();
            }
        }

        /// <summary>
        /// Turns off _PropiedadesDeEstilos._AplicarEstilos for every descriptive and value label
        /// pair. These are the same ten labels that _ForeColorEtiquetas recolors.
        /// </summary>
        private void ConfiguraEstiloEtiquetas()
        {
            ewlblDescripcionEjercicio._PropiedadesDeEstilos._AplicarEstilos = ewlbEjercicio._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlbDescripcionEmpresa._PropiedadesDeEstilos._AplicarEstilos = ewlblEmpresa._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlblGrupo._PropiedadesDeEstilos._AplicarEstilos = ewlblDescripcionGrupo._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlblDescripcionCaja._PropiedadesDeEstilos._AplicarEstilos = ewlblCaja._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlblDescripcionTerminal._PropiedadesDeEstilos._AplicarEstilos = ewlblTerminal._PropiedadesDeEstilos._AplicarEstilos = false;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Set after the first call, so later Dispose calls return at once and nothing is disposed
        /// twice by this class.
        /// </summary>
        private bool disposed;

        protected override void Dispose(bool disposing)
        {
            if (disposed) return;
            // Subscriptions are removed first, then each child widget is disposed and its field
            // set to null. This way later property access sees null instead of a disposed control,
            // and the guarded setters skip it.
            if (disposing)
            {
                CancelarSubscripcionEventos();
                _oNotificador?.Dispose();
                _oNotificador = null;
                _oSelectorDesktop?.Dispose();
                _oSelectorDesktop = null;
                _oImagenSage?.Dispose();
                _oImagenSage = null;
                _oTextoConfigurableFecha?.Dispose();
                _oTextoConfigurableFecha = null;
                _oImagenSage?.Dispose();
                _oImagenSage = null;
                // Setting null goes through the property setter, which does not forward null to
                // the selector. The selector has already been released at this point anyway.
                _ControladorDesktop = null;
                components?.Dispose();
            }
            disposed = true;
            // The base class disposes the designer controls in the Controls collection, including
            // the tables, labels and update indicator.
            base.Dispose(disposing);
        }
        #endregion
    }
}
