/*
 * Builds and runs a filter-and-options dialog for a report, process or chart whose layout, type
 * and class come from a properties row looked up by screen key. Setting _Pantalla loads that row
 * and creates the report object by reflection. _LoadListado then parses the row's XML into filter
 * controls (_dFiltros, shown in _dImportanciaFiltros order) and option controls (_dOpciones,
 * ordered by the position keys in _dOpcionesOrdenTab), lets bound addons add more, restores saved
 * values and lays out the panels. Accept copies the control values into the report object, and
 * _ShowResult dispatches on the row's "tipo": 1 opens result windows, 2 runs a process, 3 opens a
 * chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using CallaBex.S50.Addons;

namespace brinoria.formul.Forms;

/// <summary>
/// The form also receives progress notifications from the report object, which subscribes it in
/// OnShown and on each activation. OnStart puts the status bar with its progress bar into the
/// footer table, OnNext moves the bar, and OnCompleted hides it and gives the footer cell back to
/// the configurable-reports panel when there is one.
/// </summary>
public class FormListado : FormFiltro, IProgresoObserver<ProgresoProceso>
{
    /// <summary>
    /// Every colour property below follows one pattern: the setter stores the field and calls
    /// _AplicarEstilo. That method returns at once while _CargandoEstilo is set or
    /// _AplicarEstilosListado is false, so values read in _CargarEstilo do not repaint one by one.
    /// _AplicarEstilo pushes only the filter and options panel backgrounds, the options label
    /// colour and the title colour; the other colours are read when controls are built.
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "ControlText")]
    [Description("Obtiene o establece el color de primer plano del título del listado.")]
    [Localizable(false)]
    [DisplayName("Color título listado")]
    public Color _ColorFuenteListadoTitulo
    {
        get
        {
            return _eColorFuenteListadoTitulo;
        }
        set
        {
            _eColorFuenteListadoTitulo = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "ControlText")]
    [Description("Obtiene o establece el color de primer plano del título de opciones.")]
    [Localizable(false)]
    [DisplayName("Color título opciones")]
    public Color _ColorFuenteListadoOpciones
    {
        get
        {
            return _eColorFuenteListadoOpciones;
        }
        set
        {
            _eColorFuenteListadoOpciones = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "ControlText")]
    [Description("Obtiene o establece el color de primer plano de las opciones.")]
    [Localizable(false)]
    [DisplayName("Color fuente opciones")]
    public Color _ColorFuenteOpcionesListados
    {
        get
        {
            return _eColorFuenteOpcionesListados;
        }
        set
        {
            _eColorFuenteOpcionesListados = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "Control")]
    [Description("Obtiene o establece el color de fondo de la parte de filtros.")]
    [Localizable(false)]
    [DisplayName("Color fondo filtros")]
    public Color _ColorFondoListadosFiltros
    {
        get
        {
            return _eColorFondoListadosFiltros;
        }
        set
        {
            _eColorFondoListadosFiltros = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "Gainsboro")]
    [Description("Obtiene o establece el color de fondo de la parte de opciones.")]
    [Localizable(false)]
    [DisplayName("Color fondo opciones")]
    public Color _ColorFondoListadosOpciones
    {
        get
        {
            return _eColorFondoListadosOpciones;
        }
        set
        {
            _eColorFondoListadosOpciones = value;
            _AplicarEstilo();
        }
    }

    /// <summary>
    /// Read only in _Pintar_Controles_Opciones, when the options title panel is built.
    /// _AplicarEstilo does not touch that panel, so a later change does not repaint it.
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "DarkGray")]
    [Description("Obtiene o establece el color de fondo de la parte del título de opciones.")]
    [Localizable(false)]
    [DisplayName("Color fondo título opciones")]
    public Color _ColorFondoListadosOpcionesTitulo
    {
        get
        {
            return _eColorFondoListadosOpcionesTitulo;
        }
        set
        {
            _eColorFondoListadosOpcionesTitulo = value;
            _AplicarEstilo();
        }
    }

    /// <summary>
    /// The four filter colours (base and active background, base and active font) are copied into
    /// each filter in _AddControl. Changing them after the filters exist leaves those filters as
    /// they were.
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "Control")]
    [Description("Obtiene o establece el color de fondo de los filtros no activos.")]
    [Localizable(false)]
    [DisplayName("Color fondo filtros no activos")]
    public Color _ColorFondoListadosFiltroBase
    {
        get
        {
            return _eColorFondoListadosFiltroBase;
        }
        set
        {
            _eColorFondoListadosFiltroBase = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "#ffdcffdc")]
    [Description("Obtiene o establece el color de fondo del filtro activo.")]
    [Localizable(false)]
    [DisplayName("Color fondo filtro activo")]
    public Color _ColorFondoListadosFiltroActivo
    {
        get
        {
            return _eColorFondoListadosFiltroActivo;
        }
        set
        {
            _eColorFondoListadosFiltroActivo = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "ControlText")]
    [Description("Obtiene o establece el color de la fuente de los filtros no activos.")]
    [Localizable(false)]
    [DisplayName("Color fuente filtros no activos")]
    public Color _ColorFuenteListadosFiltroBase
    {
        get
        {
            return _eColorFuenteListadosFiltroBase;
        }
        set
        {
            _eColorFuenteListadosFiltroBase = value;
            _AplicarEstilo();
        }
    }

    [Bindable(false)]
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(typeof(Color), "ControlText")]
    [Description("Obtiene o establece el color de la fuente del filtro activo.")]
    [Localizable(false)]
    [DisplayName("Color fuente filtro activo")]
    public Color _ColorFuenteListadosFiltroActivo
    {
        get
        {
            return _eColorFuenteListadosFiltroActivo;
        }
        set
        {
            _eColorFuenteListadosFiltroActivo = value;
            _AplicarEstilo();
        }
    }

    /// <summary>
    /// Acts as a gate for _AplicarEstilo; its own setter applies nothing. _CargarEstilo turns it
    /// off while it reads the style XML and then sets it back, possibly to a value found in that
    /// XML.
    /// </summary>
    [Category("Varios_Apariencia_Listados")]
    [DefaultValue(true)]
    [Description("Aplicar estilo visual a los listados.")]
    [DisplayName("Aplicar estilo")]
    public bool _AplicarEstilosListado
    {
        get
        {
            return _bAplicarEstilosListado;
        }
        set
        {
            _bAplicarEstilosListado = value;
        }
    }

    /// <summary>
    /// Passed unchanged to the chart window that _ShowResult opens for type 3.
    /// </summary>
    [Category("Personalizado")]
    [DisplayName("Aspecto de la gráfica")]
    [DefaultValue("")]
    [Description("Asigna una configuración a la gráfica (3d, valores, paleta, columnas, etc.")]
    [Browsable(false)]
    public string _Aspecto_Grafica { get; set; }

    /// <summary>
    /// When true, _ShowFormListResultados opens each result window modally. A non-null btDocGuardar
    /// takes precedence and makes the window both modal and maximised.
    /// </summary>
    [Browsable(false)]
    public bool _ShowDialog
    {
        get
        {
            return _lShowDialog;
        }
        set
        {
            _lShowDialog = value;
        }
    }

    /// <summary>
    /// Called in _LoadListado on the report object that will run before defaults and saved values
    /// are applied, so it can adjust that object first. That object is the main one, or each
    /// addon's own object when there are several addons.
    /// </summary>
    public Action<IListados> _ConfiguradorListado { get; set; }

    /// <summary>
    /// Editing mode also switches lDebugMode on, which makes _AddOpcion and OnShown attach tooltips
    /// that name each control. While editing, addons are not bound, the saved-configuration combo
    /// and the configurable-reports panel are not added, and _PrepararPersonalizacionesAddOns does
    /// nothing.
    /// </summary>
    public bool _Editando
    {
        get
        {
            return _lEditado;
        }
        set
        {
            _lEditado = value;
            lDebugMode = value;
        }
    }

    /// <summary>
    /// Messages are shown only when this form allows them. Once a report object exists, that object
    /// must allow them too and must not be running as a scheduled task. _ShowError and the process
    /// success message both check this value.
    /// </summary>
    [DefaultValue(true)]
    public bool _MostrarAviso
    {
        get
        {
            if (_Listado == null)
            {
                return _bMostrarAviso;
            }

            return _bMostrarAviso && _Listado._MostrarAviso && !_Listado._EjecucionTareaProgramada;
        }
        set
        {
            _bMostrarAviso = value;
        }
    }

    /// <summary>
    /// A BajaSuscripcion level is reported as Completo, so such a user can still run the report.
    /// Every other level passes through unchanged, including Denegado, which _ShowResult refuses.
    /// </summary>
    public override _TiposAccesosPantalla _NivelAcceso
    {
        get
        {
            if (base._NivelAcceso != _TiposAccesosPantalla.BajaSuscripcion)
            {
                return base._NivelAcceso;
            }

            return _TiposAccesosPantalla.Completo;
        }
        set
        {
            base._NivelAcceso = value;
        }
    }

    /// <summary>
    /// Used together with _CerrarForm after a process (type 2) finishes. True hides the form in the
    /// synchronous path and closes it through the cancel path after the background run. False sets
    /// DialogResult OK instead.
    /// </summary>
    [DefaultValue(false)]
    public bool _InvisibleForm
    {
        get
        {
            return _bInvisibleForm;
        }
        set
        {
            _bInvisibleForm = value;
        }
    }

    /// <summary>
    /// True only when this form allows closing after a successful process and, if a report object
    /// exists, that object allows it as well.
    /// </summary>
    [DefaultValue(true)]
    public bool _CerrarForm
    {
        get
        {
            if (_Listado == null)
            {
                return _bCerrarForm;
            }

            return _bCerrarForm && _Listado._CerrarForm;
        }
        set
        {
            _bCerrarForm = value;
        }
    }

    /// <summary>
    /// The setter does work only when the value changes: it stores the key, hands it to the base
    /// and calls _CargarDatosListado, which loads the properties row and creates the report object.
    /// _Init sets this before InitializeComponent, so the report object exists before any control
    /// does.
    /// </summary>
    [DefaultValue("")]
    public override string _Pantalla
    {
        get
        {
            return _cPantalla;
        }
        set
        {
            if (_cPantalla != value)
            {
                _cPantalla = value;
                base._Pantalla = value;
                _CargarDatosListado(_cPantalla);
            }
        }
    }

    public Dictionary<string, string> _Conexiones
    {
        get
        {
            return _dConexiones;
        }
        set
        {
            _dConexiones = value;
        }
    }

    /// <summary>
    /// Each assignment builds a new btDocGuardar through _LoadBtDocGuardar, then adds it to the
    /// form for true or removes it for false. _ShowFormListResultados only tests btDocGuardar for
    /// null, so after any assignment result windows open maximised and modal.
    /// </summary>
    [DefaultValue(false)]
    public bool _SaveFiltersOptions
    {
        get
        {
            return _lSaveFiltersOptions;
        }
        set
        {
            _lSaveFiltersOptions = value;
            _LoadBtDocGuardar();
            if (value)
            {
                Controls.Add(btDocGuardar);
                btDocGuardar.BringToFront();
            }
            else
            {
                Controls.Remove(btDocGuardar);
            }
        }
    }

    /// <summary>
    /// Returns a new dictionary on every read, built from the bound addons and keyed by each addon
    /// module's _Nombre. Two addons with the same module name make Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, object> _Addons
    {
        get
        {
            Dictionary<string, object> loDic = new Dictionary<string, object>();
            _oPersonalizacionesAddons.ForEach((IFiltrosOpciones e) =>
            {
                loDic.Add(e._Modulo._Nombre, e._Modulo);
            });
            return loDic;
        }
    }

    /// <summary>
    /// Each colour has a current value and a matching _eDefault value that starts with the same
    /// colour. _ResetAllProperties copies the defaults back through the property setters.
    /// </summary>
    private Color _eColorFuenteListadoTitulo = SystemColors.ControlText;

    private Color _eDefaultColorFuenteListadoTitulo = SystemColors.ControlText;

    private Color _eColorFuenteListadoOpciones = SystemColors.ControlText;

    private Color _eDefaultColorFuenteListadoOpciones = SystemColors.ControlText;

    private Color _eColorFuenteOpcionesListados = SystemColors.ControlText;

    private Color _eDefaultColorFuenteOpcionesListados = SystemColors.ControlText;

    private Color _eColorFondoListadosFiltros = SystemColors.Control;

    private Color _eDefaultColorFondoListadosFiltros = SystemColors.Control;

    private Color _eColorFondoListadosOpciones = Color.Gainsboro;

    private Color _eDefaultColorFondoListadosOpciones = Color.Gainsboro;

    private Color _eColorFondoListadosOpcionesTitulo = Color.DarkGray;

    private Color _eDefaultColorFondoListadosOpcionesTitulo = Color.DarkGray;

    private Color _eColorFondoListadosFiltroBase = SystemColors.Control;

    private Color _eDefaultColorFondoListadosFiltroBase = SystemColors.Control;

    private Color _eColorFondoListadosFiltroActivo = Color.FromArgb(220, 255, 220);

    private Color _eDefaultColorFondoListadosFiltroActivo = Color.FromArgb(220, 255, 220);

    private Color _eColorFuenteListadosFiltroBase = SystemColors.ControlText;

    private Color _eDefaultColorFuenteListadosFiltroBase = SystemColors.ControlText;

    private Color _eColorFuenteListadosFiltroActivo = SystemColors.ControlText;

    private Color _eDefaultColorFuenteListadosFiltroActivo = SystemColors.ControlText;

    private bool _bAplicarEstilosListado = true;

    private bool _bDefaultAplicarEstilosListado = true;

    private bool _bMostrarAviso = true;

    /// <summary>
    /// When false, closing this form neither asks about open result windows nor cancels the close.
    /// </summary>
    public bool _AskForClose = true;

    private bool _bInvisibleForm = true;

    private bool _bCerrarForm = true;

    /// <summary>
    /// Set by constructor arguments, but overwritten from the row's "pers" column in
    /// _CargarDatosListado. A personalised listing falls back to ListadoPersonalizableBase when its
    /// class cannot be resolved, skips _RefreshScreen, and gets no error message when no report
    /// object could be created.
    /// </summary>
    public bool _Personalizado;

    public bool _NavegacionDirecta;

    private IContainer components;

    /// <summary>
    /// Holds the currency combo most recently created from the XML. _EstableceDivisaConfiguracion
    /// writes a saved configuration's currency into it.
    /// </summary>
    private txtDivisaBase _oCmbDivisaListados;

    /// <summary>
    /// True while the background-worker path of btDocAceptar1_Click runs, so a second click returns
    /// without starting another worker.
    /// </summary>
    private bool _lActivo;

    private BackgroundWorker _oBackgroundWorker;

    /// <summary>
    /// Holds the image swapped out while the background process runs. _RunWorkerCompleted puts it
    /// back on the same control it was taken from.
    /// </summary>
    private Image loImgOriginal;

    private bool _lShowDialog;

    private bool _lEditado;

    private string _cPantalla = "";

    private Dictionary<string, string> _dConexiones;

    private bool _lSaveFiltersOptions;

    /// <summary>
    /// Id of the stored filter and option set for this listing; a value above zero means one was
    /// found or saved. btDocGuardar_Click passes the current value to _SaveFiltersOptions and keeps
    /// the id that comes back.
    /// </summary>
    public int _IdList;

    /// <summary>
    /// Maps a layout key of Y * 1000 + 100 + X to an option name, so options sort by row and then
    /// by column. For example, a control at X 10, Y 40 gets 40110. A second control at the same
    /// spot gets 40111, because _AddOpcion increments the key until it is free.
    /// </summary>
    private SortedList<int, string> _dOpcionesOrdenTab = new SortedList<int, string>();

    private ewFlowLayoutPanel _InformesConfigurables;

    private List<IFiltrosOpciones> _oPersonalizacionesAddons;

    private ewFlowLayoutPanel _oFlowMain = new ewFlowLayoutPanel();

    private ewFlowLayoutPanel _oFlowFiltrosBotones = new ewFlowLayoutPanel();

    private ewFlowLayoutPanel _oFlowFiltros = new ewFlowLayoutPanel();

    private ewFlowLayoutPanel _oFlowOpciones = new ewFlowLayoutPanel();

    private ewFlowLayoutPanel _oFlowBotones = new ewFlowLayoutPanel();

    private ewcombobox _ComboBusquedas = new ewcombobox();

    private string _cOpciones_Caption_XML = string.Empty;

    private ewlabel _oLabelListado = new ewlabel();

    private ewlabel _oLabelOpciones = new ewlabel();

    /// <summary>
    /// Open result windows in opening order. Entries are removed in loForm_FormClosing, and the
    /// list drives tiling, the close prompt and the four-window cap.
    /// </summary>
    private List<FormListadoResultados> _oListadoResultados = new List<FormListadoResultados>();

    /// <summary>
    /// Minimum width of the options column and of its title panel.
    /// </summary>
    private int _nAnchoPanelOpciones = 225;

    private ewbutton btDocGuardar;

    private int _nOpciones_Coord_Y_XML;

    private int _nRecuadroOpcWidth;

    private int _nRecuadroOpcHeight;

    private int _nRecuadroFiltrosWidth;

    /// <summary>
    /// The result window opened last; the string overload of _ShowResult opens its print or export
    /// panel.
    /// </summary>
    private FormListadoResultados _oLastOpenedResultForm;

    public btDocAceptar btDocAceptar1;

    public btDocCancelar btDocCancelar1;

    /// <summary>
    /// While true, changing the saved-configuration combo does not load that configuration.
    /// </summary>
    public bool _CargandoValoresInformesConfigurables;

    /// <summary>
    /// Set when _ResizeFormToScreenSize switched the filters or options panel to scrolling. The
    /// three sizes below are saved just before that switch and restored once the screen is tall
    /// enough again.
    /// </summary>
    private bool _bVerticalBarFiltros;

    private bool _bVerticalBarOpciones;

    private Size _oSizeFlowFiltros;

    private Size _oSizeFlowOpciones;

    private Size _oSizeFlowMain;

    private ewpicturebox _oPictureBoxFiltros = new ewpicturebox();

    private ToolTip toolTipListado;

    private ewstatusstrip _oStatusBar;

    private ToolStripStatusLabel _oStatusLabel;

    private ToolStripProgressBar _oProgressBar;

    private ToolStripStatusLabel _oOperationLabel;

    /// <summary>
    /// Font used only to measure text when sizing checkboxes, combos, radio buttons and the options
    /// title.
    /// </summary>
    private Font _oFuenteStandard = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");

    /// <summary>
    /// Starts true when a debugger is attached; setting _Editando overwrites it.
    /// </summary>
    private bool lDebugMode = Debugger.IsAttached;

    private ewtablelayoutpanel _oTable;

    /// <summary>
    /// Parameterless form. At design time it returns right after InitializeComponent; at run time
    /// it only loads and applies the style, with no screen key and no report object.
    /// </summary>
    public FormListado()
    {
        InitializeComponent();
        if (base.DesignMode)
        {
            return;
        }

        _CargarEstilo();
        _AplicarEstilo();
    }

    /// <summary>
    /// A call with only a screen key binds to this constructor rather than the one with optional
    /// flags, because C# prefers the overload that needs no default arguments. _Personalizado and
    /// _Editando stay false here.
    /// </summary>
    public FormListado(string tcPantalla)
    {
        _Init(tcPantalla);
    }

    /// <summary>
    /// Editing mode is tied to the personalisable flag here, so a personalisable form starts in
    /// editing mode, with tooltips and without addons or saved configurations.
    /// </summary>
    public FormListado(string tcPantalla, bool tlPersonalizable = false, bool tlNavegacionDirecta = false)
    {
        _Personalizado = tlPersonalizable;
        _Editando = tlPersonalizable;
        _NavegacionDirecta = tlNavegacionDirecta;
        _Init(tcPantalla);
    }

    /// <summary>
    /// Same as the constructor above, but also stores a configurator that _LoadListado runs on the
    /// report object before defaults are set.
    /// </summary>
    public FormListado(string tcPantalla, bool tlPersonalizable, bool tlNavegacionDirecta, Action<IListados> toConfiguradorListado)
    {
        _Personalizado = tlPersonalizable;
        _Editando = tlPersonalizable;
        _NavegacionDirecta = tlNavegacionDirecta;
        _ConfiguradorListado = toConfiguradorListado;
        _Init(tcPantalla);
    }

    /// <summary>
    /// Serialized filters and options given here replace the stored configuration: _LoadListado
    /// deserializes them instead of calling _LoadFiltersOptions.
    /// </summary>
    public FormListado(string tcPantalla, string tcFiltros, string tcOpciones)
    {
        _Init(tcPantalla, tcFiltros, tcOpciones);
    }

    /// <summary>
    /// The extra flag marks the report object for a configurable-report run before the serialized
    /// values are applied.
    /// </summary>
    public FormListado(string tcPantalla, string tcFiltros, string tcOpciones, bool tbInformeConfigurable)
    {
        _Init(tcPantalla, tcFiltros, tcOpciones, tbInformeConfigurable);
    }

    /// <summary>
    /// Sets the screen key, which loads the report object, before InitializeComponent. It then
    /// wires events, fixes the border and box buttons and builds the whole screen. With a blank key
    /// it returns before InitializeComponent, leaving a form without controls.
    /// </summary>
    private void _Init(string tcPantalla, string tcFiltros = "", string tcOpciones = "", bool tbInformeConfigurable = false)
    {
        if (!base.DesignMode)
        {
            if (string.IsNullOrWhiteSpace(tcPantalla))
            {
                try
                {
                    // Frame 0 is _Init and frame 1 the constructor, so frame 2 is the code that
                    // created the form. The message is skipped only when that code is declared in
                    // a type named frmInformesConfigurables. Any failure here, such as a missing
                    // frame, is swallowed.
                    MethodBase method = new StackTrace().GetFrame(2).GetMethod();
                    if (method != null && method.DeclaringType.Name.Trim() != "frmInformesConfigurables")
                    {
                        _MessageBox("No se ha definido el nombre del listado a mostrar.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                    }
                }
                catch (Exception)
                {
                }

                return;
            }
            else
            {
                _Pantalla = tcPantalla;
            }
        }

        InitializeComponent();
        if (!base.DesignMode)
        {
            _CargarEstilo();
            // Handlers are wired only outside the designer. SizeChanged recentres the form each
            // time autosizing changes its size.
            base.SizeChanged += FormListado_SizeChanged;
            base.FormClosing += FormListado_FormClosing;
            base.Activated += FormListado_Activated;
            base.Deactivate += FormListado_Deactivate;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            // With saved form settings off, the restore branch at the end of
            // _ResizeFormToScreenSize does not run for forms built through _Init.
            base._SaveReuseFormSettings = false;
            _LoadListado(tcFiltros, tcOpciones, tbInformeConfigurable);
            _AplicarEstilo();
        }
    }

    /// <summary>
    /// Builds the screen once the report object exists, and the order matters. _PrepararFormulario
    /// fills _dFiltros and _dOpciones from the XML before addons add theirs, since addon options
    /// need existing option keys. The extra options and the saved-configuration combo go last so
    /// they sort to the bottom. Only then are defaults and saved values written into the controls
    /// and the panels built.
    /// </summary>
    public void _LoadListado(string tcFiltros = "", string tcOpciones = "", bool tbInformeConfigurable = false)
    {
        // Returns true whenever a properties row exists, even if no report class could be created;
        // later steps test _Listado separately.
        if (_CargarDatosListado(_cPantalla))
        {
            _EstablecerTituloFormulario(ref _oLabelListado);
            _PrepararFormulario();
            // The Articulo grouping of related controls runs here, after the filters exist; the
            // Ejercicio grouping waits for OnShown.
            _Grupos_de_Controles_Relacionados(GrupoRelacionados.Articulo);
            _PrepararPersonalizacionesAddOns();
            _Añadir_Opciones_Adicionales();
            _AddBusquedas();
        }

        if (_Listado != null)
        {
            _Listado._NavegacionDirecta = _NavegacionDirecta;

            // With more than one addon, each addon's own report object gets the properties row,
            // the configurator, defaults and saved or passed values. With exactly one addon,
            // _PrepararPersonalizacionesAddOns has already made that addon's object the main
            // _Listado, so the else branch covers it.
            if (_oPersonalizacionesAddons != null && _oPersonalizacionesAddons.Count > 1)
            {
                IListados loObjeto = null;
                foreach (IFiltrosOpciones item in _oPersonalizacionesAddons)
                {
                    if (item is IFiltrosOpcionesProcesos)
                    {
                        loObjeto = ((IFiltrosOpcionesProcesos)item)._Listado;
                    }
                    if (item is IFiltrosOpcionesListados)
                    {
                        loObjeto = ((IFiltrosOpcionesListados)item)._Listado;
                    }

                    if (loObjeto != null)
                    {
                        if (tbInformeConfigurable)
                        {
                            loObjeto._EjecucionInformeConfigurable = tbInformeConfigurable;
                        }

                        loObjeto._PropiedadesListado = _Listado._PropiedadesListado;
                        _ConfiguradorListado?.Invoke(loObjeto);
                        loObjeto._SetDefaultValues(_dFiltros, _dOpciones);
                        // No serialized values were passed, so the stored set is loaded. Its
                        // values are copied into the controls only when an id above zero comes
                        // back.
                        if (string.IsNullOrWhiteSpace(tcFiltros) && string.IsNullOrWhiteSpace(tcOpciones))
                        {
                            _IdList = loObjeto._LoadFiltersOptions();
                            if (_IdList > 0)
                            {
                                loObjeto._SetListUserValues(_Filtros, _Opciones);
                            }
                        }
                        else
                        {
                            // Passed values take precedence over stored ones. The
                            // configurable-report flag is set again here, after deserializing.
                            loObjeto._DeserializeFiltrosOpciones(tcFiltros, tcOpciones);
                            loObjeto._EjecucionInformeConfigurable = tbInformeConfigurable;
                            loObjeto._SetListUserValues(_Filtros, _Opciones);
                        }
                    }
                }
            }
            else
            {
                if (tbInformeConfigurable)
                {
                    _Listado._EjecucionInformeConfigurable = tbInformeConfigurable;
                }

                _ConfiguradorListado?.Invoke(_Listado);
                _Listado._SetDefaultValues(_dFiltros, _dOpciones);

                if (string.IsNullOrWhiteSpace(tcFiltros) && string.IsNullOrWhiteSpace(tcOpciones))
                {
                    _IdList = _Listado._LoadFiltersOptions();
                    if (_IdList > 0)
                    {
                        _Listado._SetListUserValues(_Filtros, _Opciones);
                    }
                }
                else
                {
                    _Listado._DeserializeFiltrosOpciones(tcFiltros, tcOpciones);
                    _Listado._EjecucionInformeConfigurable = tbInformeConfigurable;
                    _Listado._SetListUserValues(_Filtros, _Opciones);
                }
            }
        }

        // Panels are built only when there is a report object.
        if (_Listado != null)
        {
            Form_Construir_Paneles();
            if (!_Personalizado)
            {
                // Personalised listings skip the report object's screen refresh.
                _Listado._RefreshScreen(_dFiltros, _dOpciones);
            }

            // _AddBusquedas binds the saved-configuration combo only when there are at least two
            // rows; without a data source, the combo's row panel is hidden.
            if (_ComboBusquedas.Parent != null && _ComboBusquedas.DataSource == null)
            {
                _ComboBusquedas.Parent.Visible = false;
            }

            // The main flow panel is added last, and the form grows and shrinks to fit it.
            // _ResizeFormToScreenSize later caps this size when it exceeds the screen.
            base.Controls.Add(_oFlowMain);
            AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        // Personalised listings get no message when no report object exists.
        if (_Listado == null && !_Personalizado)
        {
            _MessageBox("No se ha inicializado correctamente el listado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
        }
    }

    /// <summary>
    /// Loads the properties row once and creates the report object once. Later calls, with both
    /// already set, only report whether the row exists. A null key makes Trim throw; callers pass
    /// _cPantalla, which starts as an empty string.
    /// </summary>
    private bool _CargarDatosListado(string tcPantalla)
    {
        if (!string.IsNullOrEmpty(tcPantalla.Trim()))
        {
            if (_PropiedadesListado == null)
            {
                _PropiedadesListado = Listados._GetInfoFromPantalla(tcPantalla);
            }

            if (_Listado == null && _PropiedadesListado != null)
            {
                string tcClase = _PropiedadesListado["clase"].ToString().Trim();
                _Personalizado = Convert.ToBoolean(_PropiedadesListado["pers"]);
                // A personalised listing with an empty class name uses the parent class name, when
                // the row has that column.
                if (_Personalizado && string.IsNullOrEmpty(tcClase) && _PropiedadesListado.Table.Columns.Contains("clasepadre"))
                {
                    tcClase = _PropiedadesListado["clasepadre"].ToString().Trim();
                }

                _LoadClass(tcClase);
                // Addons are bound after the class exists, because _AddonsBindFormsListadoProceso
                // chooses process or listing binding by testing _Listado.
                _oPersonalizacionesAddons = _AddonsBindFormsListadoProceso(tcPantalla);
            }
        }

        return _PropiedadesListado != null;
    }

    /// <summary>
    /// Rebuilds _oPersonalizacionesAddons from a copy, keeping only addons whose report object is
    /// the main report class or derives from it. For a process the addon must implement
    /// IFiltrosOpcionesProcesos; otherwise it must implement IFiltrosOpcionesListados. Kept addons
    /// have their filters and options registered like XML ones. Any error text is shown and then
    /// clears the whole list, so no addon customisation applies. Does nothing in editing mode.
    /// </summary>
    private void _PrepararPersonalizacionesAddOns()
    {
        string text = "";
        IListados loClaseListado = null;
        bool flag = false;
        IFiltrosOpciones moInterficieExtendida = null;
        List<IFiltrosOpciones> toListado = new List<IFiltrosOpciones>(_oPersonalizacionesAddons);
        IListados oListado = _Listado;

        if (!_Editando)
        {
            _oPersonalizacionesAddons.Clear();
            foreach (IFiltrosOpciones toFiltrosOpciones3 in toListado)
            {
                if (oListado is IProcesos)
                {
                    if (toFiltrosOpciones3 is IFiltrosOpcionesProcesos && ((IFiltrosOpcionesProcesos)toFiltrosOpciones3)._Listado != null)
                    {
                        moInterficieExtendida = (IFiltrosOpcionesProcesos)toFiltrosOpciones3;
                    }

                    loClaseListado = ((IFiltrosOpcionesProcesos)moInterficieExtendida)?._Listado;
                }
                else if (oListado != null)
                {
                    if (toFiltrosOpciones3 is IFiltrosOpcionesListados && ((IFiltrosOpcionesListados)toFiltrosOpciones3)._Listado != null)
                    {
                        moInterficieExtendida = (IFiltrosOpcionesListados)toFiltrosOpciones3;
                    }

                    loClaseListado = ((IFiltrosOpcionesListados)moInterficieExtendida)?._Listado;
                }

                // flag is true when the addon supplies at least one filter or at least one option.
                flag = moInterficieExtendida != null && ((moInterficieExtendida._Filtros != null && moInterficieExtendida._Filtros.Count > 0) || (moInterficieExtendida._Opciones != null && moInterficieExtendida._Opciones.Count > 0));
                if (loClaseListado != null)
                {
                    // IsAssignableFrom holds when the addon's report type is the main type or a
                    // subclass of it. An addon class deriving from the main listing class passes;
                    // a sibling class fails with the message below.
                    if (!oListado.GetType().IsAssignableFrom(loClaseListado.GetType()))
                    {
                        text = string.Format("La clase {0} no está basada en {1}, no se puede modificar el {2}.", loClaseListado.GetType(), oListado.GetType(), (oListado is IProcesos) ? "proceso" : "listado");
                    }
                    else
                    {
                        if (flag)
                        {
                            foreach (IEwFiltro item in moInterficieExtendida._Filtros)
                            {
                                // Addon filters are registered under a generated name with tipo
                                // "addon", keeping the addon's own interval and from/to values.
                                _AddControl(item, item._Intervalo, _ObtenerNombreControl(item.GetType().Name), "addon", "", item._Desde, item._Hasta);
                            }

                            IEnumerable<IGrouping<LocalizacionOpcion, IEwOpcion>> enumerable = moInterficieExtendida._Opciones.GroupBy((IEwOpcion loOpcion) => loOpcion._Localizacion);
                            int num = 0;
                            // Min and Max need at least one option already registered; on an empty
                            // _dOpcionesOrdenTab these calls throw.
                            int num2 = _dOpcionesOrdenTab.Keys.Select((int lnKey) => lnKey).Min();
                            int num3 = _dOpcionesOrdenTab.Keys.Select((int lnKey) => lnKey).Max();
                            foreach (IGrouping<LocalizacionOpcion, IEwOpcion> item2 in enumerable)
                            {
                                num = ((item2.Key == LocalizacionOpcion.Top) ? (num2 - item2.Count() * 50) : num3);
                                foreach (IEwOpcion item3 in item2)
                                {
                                    if (item3 is Control)
                                    {
                                        Control control = (Control)item3;
                                        if (string.IsNullOrEmpty(control.Name))
                                        {
                                            control.Name = _ObtenerNombreControl((item3 as Control).GetType().Name, tbRedefinir: false);
                                        }

                                        // Options marked Bottom are placed by _AddOpcion just
                                        // below the lowest existing option. Top options keep their
                                        // own Location and sort by it.
                                        _AddOpcion(control.Name, control, "x", tcTooltip: true, item2.Key == LocalizacionOpcion.Bottom);
                                        num += 50;
                                    }
                                }
                            }
                        }

                        // With a single addon, its report object takes over as _Listado after
                        // receiving the main object's properties row.
                        if (toListado.Count == 1)
                        {
                            loClaseListado._PropiedadesListado = oListado._PropiedadesListado;
                            _Listado = loClaseListado;
                        }

                        _oPersonalizacionesAddons.Add(moInterficieExtendida);
                    }
                }
                else if (flag)
                {
                    // An addon that adds filters or options but provides no report object of its
                    // own is refused.
                    text = string.Format("Para poder añadir filtros y/o opciones debe declarar la clase basada en {0} para gestionar las modificaciones del {1}.", oListado.GetType(), (oListado is IProcesos) ? "proceso" : "listado");
                }
            }

            if (!string.IsNullOrEmpty(text))
            {
                _ShowError(text);
                _oPersonalizacionesAddons.Clear();
            }
        }
    }

    /// <summary>
    /// Runs the accept or cancel action of each kept addon in order, passing the form's filter and
    /// option maps. It stops at the first action that returns false and shows that addon's message
    /// if it has one. The report object's error message is cleared first, and an empty addon list
    /// returns true.
    /// </summary>
    private bool _AccionAceptarCancelarPersonalizacionesAddOns(Func<IFiltrosOpciones, Dictionary<string, object>, Dictionary<string, object>, bool> toAction)
    {
        _Listado._Error_Message = "";
        foreach (IFiltrosOpciones item in _oPersonalizacionesAddons)
        {
            if (!toAction(item, _Filtros, _Opciones))
            {
                if (!string.IsNullOrEmpty(item._ErrorMessage))
                {
                    _ShowError(item._ErrorMessage);
                }

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Removing the handler before adding it keeps a single Activated subscription however often
    /// the form deactivates.
    /// </summary>
    private void FormListado_Deactivate(object sender, EventArgs e)
    {
        base.Activated -= FormListado_Activated;
        base.Activated += FormListado_Activated;
    }

    /// <summary>
    /// Pushes the footer table down with its top margin, so the buttons sit at the bottom of the
    /// filters column. For example, with a column 600 high and the table at top 500 with height 52,
    /// the margin becomes 600 - 500 - 52 - 5 = 43.
    /// </summary>
    private void SituarBotones()
    {
        int padding = _oFlowFiltrosBotones.Height - _oTable.Top - _oTable.Height - 5;

        _oTable.Margin = new Padding(
            _oTable.Margin.Left,
            padding,
            _oTable.Margin.Right,
            _oTable.Margin.Bottom);
    }

    /// <summary>
    /// Activated is unhooked before _BringToFront, so bringing windows forward does not re-enter
    /// this handler; Deactivate puts it back later. Deactivate itself is dropped and re-added
    /// around the call. The form also subscribes to the report object's progress on every
    /// activation, as well as in OnShown.
    /// </summary>
    private void FormListado_Activated(object sender, EventArgs e)
    {
        base.Activated -= FormListado_Activated;
        base.Deactivate -= FormListado_Deactivate;
        _BringToFront(tlFormulario: true, tlResultados: true);
        base.Deactivate += FormListado_Deactivate;
        if (_Listado != null)
        {
            _Listado.Subscribe(this);
        }
    }

    /// <summary>
    /// Runs once the form is visible. It applies the Ejercicio grouping of related controls, adds
    /// debug tooltips naming each filter's variable, applies pending defaults, and allows
    /// duplicating the listing except for processes (type 2).
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        _Grupos_de_Controles_Relacionados(GrupoRelacionados.Ejercicio);
        if (lDebugMode)
        {
            foreach (IEwFiltro value in _dFiltros.Values)
            {
                if (((Control)value).__FindControlRecursive("ewlabelTitulo") != null)
                {
                    toolTipListado.SetToolTip(((Control)value).__FindControlRecursive("ewlabelTitulo"), value.Name + " => " + FUNCTIONS._Nombre_control_listados("", value._VariableFiltro, 0, 20));
                }
            }
        }

        if (_Listado != null)
        {
            _Listado.Subscribe(this);
            _Listado._AplicarValoresPorDefectoPendientes(_dFiltros, _dOpciones);
            _MostrarDuplicarListado = ((_Listado._PropiedadesListado != null) ? (Convert.ToInt32(_Listado._PropiedadesListado["tipo"]) != 2) : true);
        }
    }

    /// <summary>
    /// Fits the form to the screen it is on. The limit is the working-area height minus 40, and the
    /// filter list may use 40 less than that, minus the title and button panel heights. For a
    /// 1040-pixel area with an 80-pixel title and a 52-pixel footer, the limit is 1000 and the
    /// filter list height is 828. If the form reaches the limit, sizes are saved and the too-tall
    /// panel switches to vertical scrolling. If the form fits and a panel was scrolling, the saved
    /// sizes are restored.
    /// </summary>
    protected override void _ResizeFormToScreenSize()
    {
        Screen screen = Screen.FromControl(this);
        if (screen != null)
        {
            int num = base.Height;
            int num2 = base.Width + SystemInformation.VerticalScrollBarWidth;
            int num3 = screen.WorkingArea.Height - 40;
            int height = num3 - 40;
            int num4 = 0;
            int num5 = 0;
            // Room reserved for a scroll bar is twice the system scroll-bar width; for example, 34
            // when the bar is 17 wide.
            int num6 = SystemInformation.VerticalScrollBarWidth * 2;
            int num7 = _oFlowFiltros.Width - num6;
            int width = _oFlowOpciones.Width;
            int height2 = _oFlowOpciones.Height;
            int height3 = _oFlowFiltros.Height;
            if (num3 <= num)
            {
                _oSizeFlowMain = _oFlowMain.Size;
                _oSizeFlowFiltros = _oFlowFiltros.Size;
                _oSizeFlowOpciones = _oFlowOpciones.Size;
                if (_oFlowFiltrosBotones.Controls != null)
                {
                    if (_oFlowFiltrosBotones.Controls.Find("PanelTituloFiltros", searchAllChildren: true).Count() > 0)
                    {
                        num5 = _oFlowFiltrosBotones.Controls.Find("PanelTituloFiltros", searchAllChildren: true)[0].Height;
                        height -= num5;
                    }

                    if (_oFlowFiltrosBotones.Controls.Find("PanelBotones", searchAllChildren: true).Count() > 0)
                    {
                        num4 = _oFlowFiltrosBotones.Controls.Find("PanelBotones", searchAllChildren: true)[0].Height;
                        height -= num4;
                    }
                }

                if (height3 + num4 + num5 > num3 || height2 + 10 > num3)
                {
                    // Autosizing is switched off while sizes are forced, otherwise the panels
                    // would grow back to their content at once. It is switched on again below,
                    // after the maximum sizes are set.
                    _LockScreen(true);
                    _oFlowOpciones.AutoSize = false;
                    _oFlowFiltros.AutoSize = false;
                    AutoSize = false;
                    _oFlowMain.AutoSize = false;
                    if (height3 + num4 + num5 > num3)
                    {
                        _oFlowFiltros.AutoScroll = true;
                        _oFlowFiltros.WrapContents = false;
                        base.Height = num3;
                        base.Width = num2;
                        base.MaximumSize = base.Size;
                        _oFlowMain.MaximumSize = base.Size;
                        _oFlowFiltros.MaximumSize = new Size(num7 + num6, height);
                        foreach (Control control in _oFlowFiltros.Controls)
                        {
                            // Filters are widened by one scroll bar so the bar does not cover
                            // them. Option controls are sized from the form width minus the filter
                            // width.
                            control.Width = num7 + SystemInformation.VerticalScrollBarWidth;
                        }

                        foreach (Control control2 in _oFlowOpciones.Controls)
                        {
                            Size size = Size;
                            control2.Width = size.Width - num7 + num6;
                        }

                        _oFlowFiltros.Size = new Size(num7 + num6, height);
                        _oFlowFiltros.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                        _bVerticalBarFiltros = true;
                    }

                    if (height2 + 10 > num3)
                    {
                        _oFlowOpciones.AutoScroll = true;
                        _oFlowOpciones.HorizontalScroll.Visible = false;
                        _oFlowOpciones.WrapContents = false;
                        // The options panel gets the same 40-pixel reserve below the limit.
                        _oFlowOpciones.Size = new Size(width + num6, num3 - 40);
                        _oFlowOpciones.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                        _bVerticalBarOpciones = true;
                    }

                    _oFlowOpciones.MaximumSize = new Size(_oFlowOpciones.Width, num3 - 40);
                    _oFlowMain.Size = new Size(num2, num);
                    AutoSize = true;
                    _oFlowMain.AutoSize = true;
                    _oFlowOpciones.AutoSize = true;
                    _oFlowFiltros.AutoSize = true;
                    _LockScreen(false);
                }
            }
            else if (_bVerticalBarFiltros || _bVerticalBarOpciones)
            {
                AutoSize = false;
                _oFlowMain.AutoSize = false;
                _oFlowOpciones.AutoSize = false;
                _oFlowFiltros.AutoSize = false;
                _oFlowFiltrosBotones.AutoSize = false;
                _oFlowFiltrosBotones.Dock = DockStyle.None;
                _oFlowMain.Size = _oSizeFlowMain;
                _oFlowMain.MaximumSize = _oSizeFlowMain;
                _oFlowFiltros.Size = _oSizeFlowFiltros;
                _oFlowFiltros.MaximumSize = _oSizeFlowFiltros;
                _oFlowOpciones.Size = _oSizeFlowOpciones;
                _oFlowOpciones.MaximumSize = _oSizeFlowOpciones;
                if (_bVerticalBarFiltros)
                {
                    _bVerticalBarFiltros = false;
                    _oFlowFiltros.Padding = new Padding(0, 0, 0, 0);
                    _oFlowFiltros.AutoScroll = false;
                    foreach (Control control3 in _oFlowFiltros.Controls)
                    {
                        // The restored filter width is a fixed 700 rather than the width saved
                        // before scrolling.
                        control3.Width = 700;
                    }

                    foreach (Control control4 in _oFlowOpciones.Controls)
                    {
                        Size size2 = Size;
                        control4.Width = size2.Width - _oFlowFiltros.Size.Width;
                    }
                }

                if (_bVerticalBarOpciones)
                {
                    _bVerticalBarOpciones = false;
                    _oFlowOpciones.Padding = new Padding(0, 0, 0, 0);
                    _oFlowOpciones.AutoScroll = false;
                }

                _oFlowFiltrosBotones.AutoSize = true;
                _oFlowFiltrosBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                _oFlowFiltrosBotones.FlowDirection = FlowDirection.TopDown;
                _oFlowFiltrosBotones.WrapContents = false;
                _oFlowFiltrosBotones.Margin = new Padding(0);
                _oFlowFiltrosBotones.Dock = DockStyle.Fill;
                AutoSize = true;
                _oFlowMain.AutoSize = true;
                _oFlowOpciones.AutoSize = true;
                _oFlowFiltros.AutoSize = true;
            }

            // The footer margin is recomputed on every pass, after any size change.
            SituarBotones();
            if (base._SaveReuseFormSettings && Usuario._This._PosicionFormulario)
            {
                using (FormManagerProperties formManagerProperties = new FormManagerProperties(this))
                {
                    base._ReusingFormSettings = formManagerProperties._SetProperties();
                }
            }
        }
    }

    /// <summary>
    /// When _ControlFormularioAbierto is true, only one form per screen key stays open: an existing
    /// one is shown and brought forward, and this one closes before base.OnLoad runs. Otherwise the
    /// filter and button columns are capped at the widest filter's drawing size, and the options
    /// column gets its minimum width before the form is fitted to the screen.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        if (_ControlFormularioAbierto)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form != this && form is FormListado && ((FormListado)form)._Pantalla == _Pantalla)
                {
                    form.BringToFront();
                    if (!form.Visible)
                    {
                        form.Visible = true;
                    }

                    Close();
                    return;
                }
            }
        }

        base.OnLoad(e);
        // With no filters this is 0, and in Windows Forms a zero maximum width means no limit.
        _nRecuadroFiltrosWidth = ObtenerMaxLongFiltros();
        _oFlowFiltros.MaximumSize = new Size(_nRecuadroFiltrosWidth, 0);
        _oFlowBotones.MaximumSize = new Size(_nRecuadroFiltrosWidth, 0);
        if (_oFlowOpciones.Size.Width < _nAnchoPanelOpciones)
        {
            _oFlowOpciones.MinimumSize = new Size(_nAnchoPanelOpciones, 0);
        }

        _ResizeFormToScreenSize();
    }

    /// <summary>
    /// Asks the addon controller for process or listing bindings, depending on the report object's
    /// type. A null answer becomes an empty list, and each returned addon is also passed to
    /// _AddBindFormClass. Editing mode returns an empty list.
    /// </summary>
    private List<IFiltrosOpciones> _AddonsBindFormsListadoProceso(string tcPantalla)
    {
        List<IFiltrosOpciones> list = new List<IFiltrosOpciones>();
        if (!_Editando)
        {
            list = ((_Listado is IProcesos) ? AddonsController.Instance.Methods.BindFormProceso(tcPantalla) : AddonsController.Instance.Methods.BindFormListado(tcPantalla));
            if (list == null)
            {
                list = new List<IFiltrosOpciones>();
            }
            else
            {
                list.ForEach((IFiltrosOpciones f) =>
                {
                    _AddBindFormClass(f);
                });
            }
        }

        return list;
    }

    /// <summary>
    /// Recentres after every size change, for example when autosizing or _ResizeFormToScreenSize
    /// resizes the form.
    /// </summary>
    private void FormListado_SizeChanged(object sender, EventArgs e)
    {
        if (!base.IsDisposed)
        {
            ReallyCenterToScreen(this);
        }
    }

    /// <summary>
    /// Starts from DialogResult Cancel, drops disposed result windows from the list, then asks
    /// whether the open result windows should be closed. Yes closes them and lets this form close.
    /// No brings them forward and Cancel does nothing; both set DialogResult Ignore, which cancels
    /// the close at the end.
    /// </summary>
    private void FormListado_FormClosing(object sender, FormClosingEventArgs e)
    {
        base.DialogResult = DialogResult.Cancel;
        int num = _oListadoResultados.Count;
        if (num > 0)
        {
            int num2 = 0;
            // The loop walks a copy and calls RemoveAt with the copy's position for each disposed
            // window; the count is then taken again.
            foreach (Form item in _oListadoResultados.Cast<Form>().ToList())
            {
                if (item.IsDisposed)
                {
                    _oListadoResultados.RemoveAt(num2);
                }

                num2++;
            }

            num = _oListadoResultados.Count;
        }

        if (num > 0 && _AskForClose)
        {
            switch (_MessageBox("Tiene " + num + " " + ((num == 1) ? "pantalla de resultados abierta" : "pantallas de resultados abiertas") + "." + Environment.NewLine + " ¿Desea cerrar " + ((num == 1) ? "la pantalla" : "las pantallas") + " de resultados?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
            {
                case DialogResult.Yes:
                    {
                        // These loops run over copies because closing a result window fires
                        // loForm_FormClosing, which removes that window from _oListadoResultados.
                        foreach (Form item2 in _oListadoResultados.Cast<Form>().ToList())
                        {
                            item2.Visible = false;
                        }

                        {
                            foreach (Form item3 in _oListadoResultados.Cast<Form>().ToList())
                            {
                                item3.Close();
                            }

                            break;
                        }
                    }
                case DialogResult.No:
                    {
                        foreach (Form item4 in _oListadoResultados.Cast<Form>().ToList())
                        {
                            item4.BringToFront();
                        }

                        base.DialogResult = DialogResult.Ignore;
                        break;
                    }
                case DialogResult.Cancel:
                    base.DialogResult = DialogResult.Ignore;
                    break;
            }
        }

        if (base.DialogResult == DialogResult.Ignore)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// The FormClosing event, and with it FormListado_FormClosing, is raised from
    /// base.OnFormClosing. When e.Cancel arrives already set, no handler runs.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (!e.Cancel)
        {
            base.OnFormClosing(e);
        }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
    }

    /// <summary>
    /// Closes only when every addon's _Cancelar accepts.
    /// </summary>
    private void btDocCancelar1_Click(object sender, EventArgs e)
    {
        if (_AccionAceptarCancelarPersonalizacionesAddOns((IFiltrosOpciones r, Dictionary<string, object> a, Dictionary<string, object> b) => r._Cancelar(a, b)))
        {
            Close();
        }
    }

    /// <summary>
    /// Although started on the worker thread, the work runs on the UI thread: Invoke blocks the
    /// worker until _ShowResult returns, and only then does RunWorkerCompleted fire. The busy image
    /// is set here only when the global flag checked here is false; when it is true, the click has
    /// already put the image on the filters picture box.
    /// </summary>
    public virtual void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
    {
        _lActivo = true;
        Invoke((MethodInvoker)delegate
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                btDocAceptar1.Image = Resources.offline_process;
            }

            _ShowResult();
        });
    }

    /// <summary>
    /// Restores the image to the control that received the busy image, re-enables Cancel and clears
    /// _lActivo. A finished process with _CerrarForm and _InvisibleForm goes through the
    /// cancel-click path, which runs the addon cancel and then Close. Anything else sets
    /// DialogResult OK, which closes the form only when it is shown modally.
    /// </summary>
    public virtual void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
        {
            _oPictureBoxFiltros.Image = loImgOriginal;
        }
        else
        {
            btDocAceptar1.Image = loImgOriginal;
        }

        btDocCancelar1.Enabled = true;
        _lActivo = false;
        if (_Listado._PropiedadesListado["tipo"].ToString().Trim() == "2" && _CerrarForm && _InvisibleForm)
        {
            btDocCancelar1_Click(sender, e);
        }
        else
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The button's designer DialogResult is OK, which Windows Forms copies to the form before
    /// raising Click. Resetting it to None first keeps a modal form open unless a later step sets a
    /// result.
    /// </summary>
    private void btDocAceptar1_Click(object sender, EventArgs e)
    {
        base.DialogResult = DialogResult.None;

        if (_Listado == null)
        {
            _MessageBox("No se ha inicializado correctamente el listado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
            return;
        }

        // Every addon must accept before anything runs.
        if (!_AccionAceptarCancelarPersonalizacionesAddOns((IFiltrosOpciones r, Dictionary<string, object> a, Dictionary<string, object> b) => r._Aceptar(a, b)))
        {
            return;
        }

        // Four fixed process screens run through a BackgroundWorker, with Cancel disabled and a
        // busy image shown. A click while one of them is running is ignored.
        if (_Listado?._PropiedadesListado["tipo"].ToString().Trim() == "2" && (_Pantalla == "REC_STOC" || _Pantalla == "CASTOINI" || _Pantalla == "REC_ULTCOS" || _Pantalla == "RECOSINI"))
        {
            if (_lActivo)
            {
                return;
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                loImgOriginal = _oPictureBoxFiltros.Image;
                _oPictureBoxFiltros.Image = Resources.offline_process;
            }
            else
            {
                loImgOriginal = btDocAceptar1.Image;
                btDocAceptar1.Image = Resources.offline_process;
            }

            btDocCancelar1.Enabled = false;
            // DoWork runs on a worker thread and hands _ShowResult to the UI thread, because it
            // reads and changes controls.
            _oBackgroundWorker = new BackgroundWorker();
            _oBackgroundWorker.WorkerSupportsCancellation = false;
            _oBackgroundWorker.WorkerReportsProgress = false;
            _oBackgroundWorker.DoWork += _ExecuteRunWorker;
            _oBackgroundWorker.RunWorkerCompleted += _RunWorkerCompleted;
            _oBackgroundWorker.RunWorkerAsync();
        }
        else
        {
            // Other processes run synchronously with both buttons disabled; the buttons are
            // re-enabled afterwards whatever the outcome.
            if (_Listado?._PropiedadesListado["tipo"].ToString().Trim() == "2")
            {
                btDocAceptar1.Enabled = false;
                btDocCancelar1.Enabled = false;
            }

            // A successful process with _CerrarForm either hides the form or sets DialogResult OK.
            // Listings and charts leave the form as it is.
            if (_ShowResult() && _Listado._PropiedadesListado["tipo"].ToString().Trim() == "2" && _CerrarForm)
            {
                if (_InvisibleForm)
                {
                    Hide();
                }
                else
                {
                    base.DialogResult = DialogResult.OK;
                }
            }

            btDocAceptar1.Enabled = true;
            btDocCancelar1.Enabled = true;
        }
    }

    /// <summary>
    /// Copies control values into the report object, saves them under the current _IdList and keeps
    /// the id returned; a result above zero counts as success.
    /// </summary>
    private void btDocGuardar_Click(object sender, EventArgs e)
    {
        if (_SaveFiltersOptions)
        {
            _Listado._ConvertVisualFiltersOptionsToObjects(_Filtros, _Opciones);
            _IdList = _Listado._SaveFiltersOptions(_IdList);
            if (_IdList > 0)
            {
                _MessageBox("Se ha guardado la configuración del listado correctamente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                _MessageBox("Se ha producido un error guardado la configuración del listado", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
            }
        }
    }

    /// <summary>
    /// Hooked to every option checkbox's CheckedChanged and every option combo's
    /// SelectedIndexChanged in _Pintar_Controles_Opciones, so the report object revalidates on each
    /// change.
    /// </summary>
    public void Evento_Opcion_Changed(object sender, EventArgs e)
    {
        if (_Listado != null)
        {
            _Listado._ConvertVisualFiltersOptionsToObjects(_Filtros, _Opciones);
            _Listado._Valid();
        }
    }

    /// <summary>
    /// Reads style overrides for this form from the appearance XML. Elements whose name is not a
    /// property of the running type are skipped; known ones are parsed as colour names or as a
    /// boolean. Styling is switched off and _CargandoEstilo set during the loop, so the setters do
    /// not repaint, and the caller must call _AplicarEstilo afterwards, as the constructors do.
    /// Outside the executable nothing is read.
    /// </summary>
    public override void _CargarEstilo()
    {
        if (!EW_GLOBAL._EsEjecutable)
        {
            return;
        }

        base._CargarEstilo();
        _CargandoEstilo = true;
        XmlNode xmlNode = FUNCIONESESTILOS._Get_Aparence_Config(this, "brinoria.formul.Forms.FormListado");
        // Holds the current flag so it survives the loop even when the XML does not mention it.
        bool aplicarEstiloPadre = _AplicarEstilosListado;
        _AplicarEstilosListado = false;
        if (xmlNode != null)
        {
            foreach (XmlElement item in xmlNode)
            {
                if (GetType().GetProperty(item.Name) == null)
                {
                    continue;
                }

                switch (item.Name)
                {
                    case "_AplicarEstilosListado":
                        aplicarEstiloPadre = Convert.ToBoolean(item.InnerText);
                        break;
                    case "_ColorFondoListadosFiltroActivo":
                        _ColorFondoListadosFiltroActivo = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFondoListadosFiltroBase":
                        _ColorFondoListadosFiltroBase = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFondoListadosFiltros":
                        _ColorFondoListadosFiltros = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFondoListadosOpciones":
                        _ColorFondoListadosOpciones = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFondoListadosOpcionesTitulo":
                        _ColorFondoListadosOpcionesTitulo = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFuenteOpcionesListados":
                        _ColorFuenteOpcionesListados = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFuenteListadoOpciones":
                        _ColorFuenteListadoOpciones = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFuenteListadoTitulo":
                        _ColorFuenteListadoTitulo = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFuenteListadosFiltroActivo":
                        _ColorFuenteListadosFiltroActivo = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                    case "_ColorFuenteListadosFiltroBase":
                        _ColorFuenteListadosFiltroBase = FUNCTIONS.Name_To_Color(item.InnerText);
                        break;
                }
            }
        }

        _CargandoEstilo = false;
        _AplicarEstilosListado = aplicarEstiloPadre;
    }

    /// <summary>
    /// Pushes background colours onto the filter, button and options panels, and font colours onto
    /// the two title labels. The main panel is set to DarkGray whatever the properties say.
    /// </summary>
    public override void _AplicarEstilo()
    {
        if (!EW_GLOBAL._EsEjecutable || !_AplicarEstilosListado || _CargandoEstilo)
        {
            return;
        }

        _oFlowFiltros.BackColor = _ColorFondoListadosFiltros;
        _oFlowFiltrosBotones.BackColor = _ColorFondoListadosFiltros;
        _oFlowBotones.BackColor = _ColorFondoListadosFiltros;
        _oFlowMain.BackColor = Color.DarkGray;
        _oFlowOpciones.BackColor = _ColorFondoListadosOpciones;
        _oLabelOpciones.ForeColor = _ColorFuenteListadoOpciones;
        _oLabelListado.ForeColor = _ColorFuenteListadoTitulo;
    }

    /// <summary>
    /// Puts the defaults back through the setters, each of which calls _AplicarEstilo, before
    /// running the base reset.
    /// </summary>
    public override void _ResetAllProperties(bool tbRestablecer = false)
    {
        _ColorFuenteListadoTitulo = _eDefaultColorFuenteListadoTitulo;
        _ColorFuenteListadoOpciones = _eDefaultColorFuenteListadoOpciones;
        _ColorFuenteOpcionesListados = _eDefaultColorFuenteOpcionesListados;
        _ColorFondoListadosFiltros = _eDefaultColorFondoListadosFiltros;
        _ColorFondoListadosOpcionesTitulo = _eDefaultColorFondoListadosOpcionesTitulo;
        _ColorFondoListadosFiltroBase = _eDefaultColorFondoListadosFiltroBase;
        _ColorFondoListadosFiltroActivo = _eDefaultColorFondoListadosFiltroActivo;
        _ColorFuenteListadosFiltroBase = _eDefaultColorFuenteListadosFiltroBase;
        _ColorFuenteListadosFiltroActivo = _eDefaultColorFuenteListadosFiltroActivo;
        _AplicarEstilosListado = _bDefaultAplicarEstilosListado;
        base._ResetAllProperties(tbRestablecer);
    }

    /// <summary>
    /// Builds a fresh save button placed at a fixed point on the form. Its DialogResult is OK, so
    /// on a modal form a click closes the form with OK after btDocGuardar_Click runs.
    /// </summary>
    protected void _LoadBtDocGuardar()
    {
        btDocGuardar = new ewbutton();
        btDocGuardar.DialogResult = DialogResult.OK;
        btDocGuardar.Font = new Font("Arial", 9.5f);
        btDocGuardar.Image = Resources.Perfil_Guardar;
        btDocGuardar.Name = "btDocGuardar1";
        btDocGuardar.Padding = new Padding(4, 0, 4, 0);
        btDocGuardar.Size = new Size(110, 40);
        btDocGuardar.TabIndex = 0;
        btDocGuardar.Text = "&Guardar";
        btDocGuardar.TextAlign = ContentAlignment.MiddleRight;
        btDocGuardar.TextImageRelation = TextImageRelation.ImageBeforeText;
        btDocGuardar.UseVisualStyleBackColor = true;
        btDocGuardar.Click += btDocGuardar_Click;
        btDocGuardar.Location = new Point(545, 10);
    }

    /// <summary>
    /// Resolves the class name within brinoria.listados and creates it with its parameterless
    /// constructor, sharing the properties row with it. Personalised listings fall back to
    /// ListadoPersonalizableBase when the name is empty or unresolved. Otherwise, an unresolved
    /// type means no report object and a result of false.
    /// </summary>
    private bool _LoadClass(string tcClase)
    {
        Type type = null;
        if (!string.IsNullOrEmpty(tcClase))
        {
            type = FUNCTIONS._GetType(tcClase, false, "brinoria.listados");
            if (type == null && _Personalizado)
            {
                type = new ListadoPersonalizableBase().GetType();
            }
        }
        else if (_Personalizado)
        {
            type = new ListadoPersonalizableBase().GetType();
        }

        if (type != null)
        {
            _Listado = (IListados)Activator.CreateInstance(type);
            _Listado._PropiedadesListado = _PropiedadesListado;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reads one filter element's children and hands them to Crear_Filtro. The filter type is
    /// lowercased unless it is in the addon namespace, and any type containing txtpersonalizado
    /// becomes exactly that word. An addon control name is cut just after the last occurrence of a
    /// registered filter key it contains; for example, &lt;namespace&gt;.txtAbc2 becomes
    /// &lt;namespace&gt;.txtAbc when txtAbc is registered. Other names are lowercased.
    /// </summary>
    private void _ObtenerFiltroXml(XmlElement toElement)
    {
        string text = string.Empty;
        string text2 = string.Empty;
        string nombreControl = string.Empty;
        string text3 = string.Empty;
        string text4 = string.Empty;
        string text5 = string.Empty;
        string val = string.Empty;
        for (int i = 0; i < toElement.ChildNodes.Count; i++)
        {
            text = toElement.ChildNodes[i].Name.ToLower().Trim();
            switch (text)
            {
                case "nombre_filtro":
                    text2 = toElement.ChildNodes[i].InnerText.Trim();
                    if (!text2.StartsWith(ListadosPersonalizables.ADDON_NAMESPACE))
                    {
                        text2 = text2.ToLower();
                    }

                    if (text2.ToLower().Contains("txtpersonalizado"))
                    {
                        text2 = "txtpersonalizado";
                    }
                    break;
                case "nom_objecte":
                    nombreControl = toElement.ChildNodes[i].InnerText.Trim();
                    if (nombreControl.StartsWith(ListadosPersonalizables.ADDON_NAMESPACE))
                    {
                        foreach (KeyValuePair<string, object> dFiltro in _dFiltros)
                        {
                            if (nombreControl.Contains(dFiltro.Key))
                            {
                                nombreControl = nombreControl.Substring(0, nombreControl.LastIndexOf(dFiltro.Key) + dFiltro.Key.Length);
                            }
                        }
                    }
                    else
                    {
                        nombreControl = nombreControl.ToLower();
                    }
                    break;
                case "caption":
                    text3 = toElement.ChildNodes[i].InnerText.Trim();
                    break;
                case "intervalo":
                    text4 = toElement.ChildNodes[i].InnerText.Trim();
                    break;
                case "vdesde":
                    text5 = toElement.ChildNodes[i].InnerText.Trim();
                    break;
                case "vhasta":
                    val = toElement.ChildNodes[i].InnerText.Trim();
                    break;
            }
        }

        Crear_Filtro(text2, nombreControl, text3, text4, text5, val);
    }

    /// <summary>
    /// Maps a filter type to a range control, gives it a generated name and registers it through
    /// _AddControl. A name in the addon namespace forces type addon; otherwise every non-letter is
    /// removed, so "filtro_fechas" arrives as "filtrofechas" and "txttiporegul1" as "txttiporegul".
    /// Unknown types show a message and register nothing, because _AddControl ignores null.
    /// </summary>
    private void Crear_Filtro(string tcTipoFiltro, string tcNombreControl, string tcNombreTxtpersonalizado, string tcIntervalo, string tcDesde = "", string tcHasta = "")
    {
        IEwFiltro txtBaseDesdeHasta = null;
        bool flag = false;
        string text = string.Empty;
        if (tcNombreControl.StartsWith(ListadosPersonalizables.ADDON_NAMESPACE))
        {
            tcTipoFiltro = "addon";
        }
        else
        {
            tcTipoFiltro = new string(tcTipoFiltro.Where(char.IsLetter).ToArray());
        }

        if (tcTipoFiltro == "txtpersonalizado" || tcTipoFiltro == "addon")
        {
            // For custom and addon filters the caption can be "Class|Title". Three class names
            // switch the type directly; for example, "txtTallaDesdeHasta|Sizes" selects
            // txtTallaDesdeHasta and later takes "Sizes" as its title.
            if (!string.IsNullOrEmpty(tcNombreTxtpersonalizado) && tcNombreTxtpersonalizado.IndexOf("|") > 0)
            {
                text = tcNombreTxtpersonalizado.Substring(tcNombreTxtpersonalizado.IndexOf("|") + 1);
                tcNombreTxtpersonalizado = tcNombreTxtpersonalizado.Substring(0, tcNombreTxtpersonalizado.IndexOf("|"));
                if (new List<string> { "txtTallaDesdeHasta", "txtColorDesdeHasta", "txtAgenciaDesdeHasta" }.Contains(tcNombreTxtpersonalizado))
                {
                    flag = true;
                    tcTipoFiltro = tcNombreTxtpersonalizado;
                }
            }
        }

        switch (tcTipoFiltro)
        {
            case "filtrofechas":
            case "filtro_fechas":
                {
                    // Flags like this one record which filter kinds are on the form, and
                    // _AddControlType also registers the control by its TypeFilter.
                    _lFiltroFechaPresente = true;
                    // The date range allows several years when the properties row's multiejer
                    // column is true.
                    txtBaseDesdeHasta = new txtFechaDesdeHasta(_Editando)
                    {
                        EsMultiejercicio = Convert.ToBoolean(_PropiedadesListado["multiejer"])
                    };
                    tcNombreControl = _ObtenerNombreControl("txtFechaDesdeHasta");
                    _AddControlType(txtBaseDesdeHasta, TypeFilter.Fecha);
                    break;
                }
            case "txtvendedores":
                txtBaseDesdeHasta = new txtVendedorDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtVendedorDesdeHasta");
                break;
            case "txtcliente":
                txtBaseDesdeHasta = new txtClienteDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtClienteDesdeHasta");
                break;
            case "txtfamilias":
                _lFiltroFamiliaPresente = true;
                txtBaseDesdeHasta = new txtFamiliaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtFamiliaDesdeHasta");
                _AddControlType(txtBaseDesdeHasta, TypeFilter.Familia);
                break;
            case "txtsubfamilias":
                _lFiltroSubfamiliaPresente = true;
                txtBaseDesdeHasta = new txtSubfamDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtSubfamDesdeHasta");
                _AddControlType(txtBaseDesdeHasta, TypeFilter.SubFamilia);
                break;
            case "txtmarcas":
                _lFiltroMarcaPresente = true;
                txtBaseDesdeHasta = new txtMarcaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtMarcaDesdeHasta");
                _AddControlType(txtBaseDesdeHasta, TypeFilter.Marca);
                break;
            case "txtarticulo":
                _lFiltroArticulosPresente = true;
                txtBaseDesdeHasta = new txtArticuloDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtArticuloDesdeHasta");
                // An article filter is single-value unless the XML interval is exactly "true".
                _lFiltroArticulosUnico = tcIntervalo != "true";
                _AddControlType(txtBaseDesdeHasta, TypeFilter.Articulo);
                break;
            case "txtserie":
                txtBaseDesdeHasta = new txtSerieDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtSerieDesdeHasta");
                // This caption is replaced by "Series" as the title.
                if (tcNombreTxtpersonalizado == "Códigos de Serie")
                {
                    tcNombreTxtpersonalizado = "Series";
                }
                break;
            case "txtrutas":
                txtBaseDesdeHasta = new txtRutaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtRutaDesdeHasta");
                break;
            case "txtoperario":
                txtBaseDesdeHasta = new txtOperariosDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtOperariosDesdeHasta");
                break;
            case "txttarifas":
                txtBaseDesdeHasta = new txtTarifaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTarifaDesdeHasta");
                break;
            case "txtfpag":
                txtBaseDesdeHasta = new txtFPagoDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtFPagoDesdeHasta");
                break;
            case "txtobra":
                txtBaseDesdeHasta = new txtObraDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtObraDesdeHasta");
                break;
            case "txtcodpos":
                txtBaseDesdeHasta = new txtCPostalDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtCPostalDesdeHasta");
                break;
            case "txtalmacenes":
                txtBaseDesdeHasta = new txtAlmacenDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtAlmacenDesdeHasta");
                break;
            case "txttalla":
            case "txtTallaDesdeHasta":
                txtBaseDesdeHasta = new txtTallaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTallaDesdeHasta");
                break;
            case "txtcolor":
            case "txtColorDesdeHasta":
                txtBaseDesdeHasta = new txtColorDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtColorDesdeHasta");
                break;
            case "txttiporegul":
            case "txttiporegul1":
                txtBaseDesdeHasta = new txtTipoRegulariDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTipoRegulariDesdeHasta");
                break;
            case "txtproveedores":
                txtBaseDesdeHasta = new txtProveedDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtProveedDesdeHasta");
                break;
            case "txtcanales":
                txtBaseDesdeHasta = new txtCanalDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtCanalDesdeHasta");
                break;
            case "txtactividades":
                txtBaseDesdeHasta = new txtActividadDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtActividadDesdeHasta");
                break;
            case "txtconceptocuota":
                txtBaseDesdeHasta = new txtConceptoCuotaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtConceptoCuotaDesdeHasta");
                break;
            case "txtcuenta":
                txtBaseDesdeHasta = new txtCuentaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtCuentaDesdeHasta");
                break;
            case "txtasiento":
                txtBaseDesdeHasta = new txtAsientoDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtAsientoDesdeHasta");
                break;
            case "txttiporevisiondesdehasta":
                txtBaseDesdeHasta = new txtTipoRevisionDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTipoRevisionDesdeHasta");
                break;
            case "txttiporevisionivadesdehasta":
                txtBaseDesdeHasta = new txtTipoRevisionIVADesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTipoRevisionIVADesdeHasta");
                break;
            case "txttipocomprobaciondesdehasta":
                txtBaseDesdeHasta = new txtTipoComprobacionDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTipoComprobacionDesdeHasta");
                break;
            case "txtniveluno":
                txtBaseDesdeHasta = new txtNivel1DesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtNivel1DesdeHasta");
                break;
            case "txtniveldos":
                txtBaseDesdeHasta = new txtNivel2DesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtNivel2DesdeHasta");
                break;
            case "txtniveltres":
                txtBaseDesdeHasta = new txtNivel3DesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtNivel3DesdeHasta");
                break;
            case "txtnivelcuatro":
                txtBaseDesdeHasta = new txtNivel4DesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtNivel4DesdeHasta");
                break;
            case "txtanaliticauno":
                txtBaseDesdeHasta = new txtAnaliticaNivel1DesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtAnaliticaNivel1DesdeHasta");
                break;
            case "txtanaliticados":
                txtBaseDesdeHasta = new txtAnaliticaNivel2DesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtAnaliticaNivel2DesdeHasta");
                break;
            case "txtAgenciaDesdeHasta":
                txtBaseDesdeHasta = new txtAgenciaDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtAgenciaDesdeHasta");
                break;
            case "txttipodocmovstockdesdehasta":
                txtBaseDesdeHasta = new txtTipoDocMovStockDesdeHasta(_Editando);
                tcNombreControl = _ObtenerNombreControl("txtTipoDocMovStockDesdeHasta");
                break;
            case "txtpersonalizado":
                {
                    if (string.IsNullOrEmpty(tcNombreTxtpersonalizado))
                    {
                        break;
                    }

                    // Resolves the class named before the pipe in brinoria.txtbox.UserControls and
                    // builds it with the editing flag. The title becomes the text after the pipe,
                    // which is empty when there was no pipe.
                    Type type = FUNCTIONS._GetType("brinoria.txtbox.UserControls." + tcNombreTxtpersonalizado, tbImprimirMensages: false, "");
                    if (type != null)
                    {
                        txtBaseDesdeHasta = (IEwFiltro)Activator.CreateInstance(type, _Editando);
                        tcNombreControl = _ObtenerNombreControl(type.Name);
                        if (tcNombreControl == "txtEjercicioDesdeHasta")
                        {
                            _lFiltroEjercicioPresente = true;
                        }
                    }

                    tcNombreTxtpersonalizado = text;
                    break;
                }
            case "addon":
                {
                    if (string.IsNullOrEmpty(tcNombreTxtpersonalizado))
                    {
                        break;
                    }

                    // The addon type is resolved from the control name. A code-label control is
                    // wrapped twice, as the from and to controls, in a txtBaseAddonDesdeHasta; a
                    // type that is already a filter is built with the editing flag. Each type test
                    // creates a throwaway instance. The title changes only when text follows the
                    // pipe.
                    Type type = FUNCTIONS._GetType(tcNombreControl, tbImprimirMensages: false);
                    if (type != null)
                    {
                        if (Activator.CreateInstance(type) is ewtxtcodlabel)
                        {
                            ewtxtcodlabel oControlD = (ewtxtcodlabel)Activator.CreateInstance(type);
                            ewtxtcodlabel oControlH = (ewtxtcodlabel)Activator.CreateInstance(type);
                            txtBaseDesdeHasta = new txtBaseAddonDesdeHasta(tcNombreTxtpersonalizado, oControlD, oControlH, _Editando);
                            tcNombreControl = _ObtenerNombreControl(type.Name);
                        }
                        else if (Activator.CreateInstance(type) is IEwFiltro)
                        {
                            txtBaseDesdeHasta = (IEwFiltro)Activator.CreateInstance(type, _Editando);
                            tcNombreControl = _ObtenerNombreControl(type.Name);
                        }
                    }

                    if (string.IsNullOrWhiteSpace(text))
                    {
                        break;
                    }

                    tcNombreTxtpersonalizado = text;
                    break;
                }
            default:
                _MessageBox("Filtro no contemplado: " + tcTipoFiltro, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                break;
        }

        // For the three direct types, the title after the pipe replaces the class name.
        if (flag && !string.IsNullOrEmpty(tcNombreTxtpersonalizado) && !string.IsNullOrWhiteSpace(text))
        {
            tcNombreTxtpersonalizado = text;
        }

        // The interval flag is true only for the exact string "true".
        _AddControl(txtBaseDesdeHasta, tcIntervalo == "true", tcNombreControl, tcTipoFiltro, tcNombreTxtpersonalizado, tcDesde, tcHasta);
    }

    /// <summary>
    /// Applies the form's filter colours and the interval flag to every created filter. Only
    /// visible filters are named, titled, given their from/to values and registered in
    /// _dImportanciaFiltros (display order by weight) and _dFiltros. A blank title, from or to
    /// value leaves the control's own value. A null control is ignored.
    /// </summary>
    private void _AddControl(IEwFiltro toControl, bool tbIntervalo, string tcNombreControl, string tcTipoFiltro, string tcNombreTxtpersonalizado = "", string tcDesde = "", string tcHasta = "")
    {
        if (toControl != null)
        {
            toControl._ColorFuenteActivo = _ColorFuenteListadosFiltroActivo;
            toControl._ColorFuenteBase = _ColorFuenteListadosFiltroBase;
            toControl._Intervalo = tbIntervalo;
            toControl._ColorBase = _ColorFondoListadosFiltroBase;
            toControl._ColorActivo = _ColorFondoListadosFiltroActivo;
            toControl._ColorFuenteActivo = _ColorFuenteListadosFiltroActivo;
            toControl._ColorFuenteBase = _ColorFuenteListadosFiltroBase;
            if (toControl.Visible)
            {
                toControl.Name = tcNombreControl;
                toControl._AnchoFijoFiltros = true;
                if (!string.IsNullOrWhiteSpace(tcNombreTxtpersonalizado))
                {
                    toControl._TituloFiltro = tcNombreTxtpersonalizado;
                }

                if (!string.IsNullOrWhiteSpace(tcDesde))
                {
                    toControl._Desde = tcDesde;
                }

                if (!string.IsNullOrWhiteSpace(tcHasta))
                {
                    toControl._Hasta = tcHasta;
                }

                _dImportanciaFiltros.Add(_ObtenerPesoControl((Control)toControl, tcTipoFiltro), tcNombreControl);
                _dFiltros.Add(tcNombreControl, toControl);
            }
        }
    }

    /// <summary>
    /// Reads one option element and builds the matching control. top, left, height and width go
    /// through Convert.ToInt32, so a non-numeric value throws, and missing ones stay 0. vdesde and
    /// vhasta mean different things per kind: a default value, a count, a mask name or a label
    /// text.
    /// </summary>
    private void _ObtenerOpcionXml(XmlElement toElement)
    {
        string text = string.Empty;
        string text2 = string.Empty;
        string nombreControl = string.Empty;
        string text3 = string.Empty;
        string text4 = string.Empty;
        string text5 = string.Empty;
        int toControl = 0;
        int toControl2 = 0;
        int toControl3 = 0;
        int toControl4 = 0;
        for (int i = 0; i < toElement.ChildNodes.Count; i++)
        {
            text = toElement.ChildNodes[i].Name.ToLower().Trim();
            switch (text)
            {
                case "nombre_filtro":
                    text2 = toElement.ChildNodes[i].InnerText.ToLower().Trim();
                    break;
                case "nom_objecte":
                    nombreControl = toElement.ChildNodes[i].InnerText.Trim();
                    if (!nombreControl.StartsWith(ListadosPersonalizables.ADDON_NAMESPACE))
                    {
                        nombreControl = nombreControl.ToLower();
                    }
                    break;
                case "caption":
                    text3 = toElement.ChildNodes[i].InnerText.Trim();
                    break;
                case "top":
                    toControl = Convert.ToInt32(toElement.ChildNodes[i].InnerText.ToLower().Trim());
                    break;
                case "left":
                    toControl2 = Convert.ToInt32(toElement.ChildNodes[i].InnerText.ToLower().Trim());
                    break;
                case "height":
                    toControl3 = Convert.ToInt32(toElement.ChildNodes[i].InnerText.ToLower().Trim());
                    break;
                case "width":
                    toControl4 = Convert.ToInt32(toElement.ChildNodes[i].InnerText.ToLower().Trim());
                    break;
                case "vdesde":
                    text4 = toElement.ChildNodes[i].InnerText.Trim();
                    break;
                case "vhasta":
                    text5 = toElement.ChildNodes[i].InnerText.Trim();
                    break;
                case "desde":
                    toElement.ChildNodes[i].InnerText.ToLower().Trim();
                    break;
            }
        }

        switch (text2)
        {
            // Builds a captioned label, or an empty panel as a separator when there is no caption,
            // placed at the XML position.
            case "lbletiqueta":
                {
                    Control control3 = null;
                    if (!string.IsNullOrWhiteSpace(text3))
                    {
                        control3 = new ewlabel();
                        nombreControl = _ObtenerNombreControl("ewlabel" + text3, tbRedefinir: false);
                        control3.Text = text3;
                    }
                    else
                    {
                        control3 = new ewpanel();
                        nombreControl = _ObtenerNombreControl("ewlabelSeparador", tbRedefinir: false);
                    }

                    control3.Name = nombreControl;
                    control3.Height = toControl3;
                    control3.Location = new Point(toControl2, toControl);
                    _AddOpcion(nombreControl, control3, "x", tcTooltip: true, tlCalcPosY: false);
                    return;
                }
            case "chkopcion":
                {
                    // A caption like "_ClassName,Library.dll" names a control class to create: the
                    // library name is lowercased, stripped of ".dll" and used as a prefix, so
                    // "_chkX,Lib.dll" resolves "lib.chkX". A date control takes vdesde as its
                    // default when it parses to a date other than MinValue. The caption must not
                    // be empty, since Substring(0, 1) throws on it.
                    if (text3.Substring(0, 1) == "_")
                    {
                        string[] array3 = text3.Split(',');
                        if (array3.Count() == 2)
                        {
                            string left = array3[0].Substring(1);
                            Type type = FUNCTIONS._GetType(array3[1].ToLower().Replace(".dll", "") + "." + left, tbImprimirMensages: false);
                            if (type != null)
                            {
                                Control control5 = (Control)Activator.CreateInstance(type);
                                control5.Location = new Point(toControl2, toControl);
                                control5.Name = nombreControl = _ObtenerNombreControl(type.Name, tbRedefinir: false);
                                if (text4 != "" && control5 is ewdate)
                                {
                                    DateTime dateTime2 = default(DateTime);
                                    if (DateTime.TryParse(text4, out dateTime2) && dateTime2 != DateTime.MinValue)
                                    {
                                        ((ewdate)control5).Value = dateTime2;
                                    }
                                }

                                _AddOpcion(nombreControl, control5, "x", tcTooltip: true, tlCalcPosY: false);
                            }
                        }
                    }
                    else if (text3 == "chTicketAlbaranFactura")
                    {
                        chTicketAlbaranFactura chTicketAlbaranFactura = new chTicketAlbaranFactura();
                        nombreControl = _ObtenerNombreControl("chTicketAlbaranFactura", tbRedefinir: false);
                        chTicketAlbaranFactura.Name = nombreControl;
                        chTicketAlbaranFactura.Location = new Point(toControl2, toControl);
                        _AddOpcion(nombreControl, chTicketAlbaranFactura, "l", tcTooltip: true, tlCalcPosY: false);
                    }
                    else
                    {
                        // Builds a plain checkbox. Captions whose measured width plus 20 fits in
                        // 275 keep the XML size; longer ones get 300 by 40. A vdesde of ".t." in
                        // any case checks it.
                        ewcheckbox ewcheckbox = new ewcheckbox();
                        nombreControl = _ObtenerNombreControl("ch" + text3, tbRedefinir: false);
                        ewcheckbox.Name = nombreControl;
                        ewcheckbox.Text = text3;
                        ewcheckbox.CheckAlign = ContentAlignment.MiddleLeft;
                        ewcheckbox.TextAlign = ContentAlignment.MiddleLeft;
                        ewcheckbox.MaximumSize = new Size(275, 40);
                        SizeF sizeF3 = TextRenderer.MeasureText(text3, _oFuenteStandard);
                        if (Convert.ToInt32(sizeF3.Width) + 20 <= ewcheckbox.MaximumSize.Width)
                        {
                            ewcheckbox.Width = toControl4;
                            ewcheckbox.Height = toControl3;
                        }
                        else
                        {
                            ewcheckbox.Width = 300;
                            ewcheckbox.Height = 40;
                        }

                        ewcheckbox.Location = new Point(toControl2, toControl);
                        bool @checked = false;
                        if (text4.ToLower() == ".t.")
                        {
                            @checked = true;
                        }

                        ewcheckbox.Checked = @checked;
                        _AddOpcion(nombreControl, ewcheckbox, "l", tcTooltip: true);
                    }

                    break;
                }
            case "opgopciones":
                {
                    // vhasta gives the number of parts N, and the caption is split on "|" into at
                    // most N parts; the last part names the control kind, with any leftover pipes
                    // blanked. For "A|B|combo" with N = 3, the items are A and B and the kind is
                    // combo. vdesde is the 1-based default, read up to any dot, so "2.00" selects
                    // index 1.
                    int num10 = Convert.ToInt32(text5.ToLower());
                    string[] array6 = new string[num10];
                    array6 = text3.Split(new char[1] { '|' }, num10);
                    array6[num10 - 1] = array6[num10 - 1].Replace('|', ' ').Trim();
                    // A part spelled "unidades" is replaced by the global unit description.
                    if (Array.IndexOf(array6, "unidades") != -1)
                    {
                        array6[Array.IndexOf(array6, "unidades")] = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
                    }

                    int num11 = 0;
                    if (text4.ToLower().Contains('.'))
                    {
                        num11 = Convert.ToInt32(text4.ToLower().Substring(0, text4.ToLower().IndexOf('.'))) - 1;
                    }
                    else
                    {
                        num11 = Convert.ToInt32(text4.ToLower()) - 1;
                    }

                    switch (array6[num10 - 1].ToLower())
                    {
                        case "combo":
                            {
                                // A first part of "_Name" creates that control type instead of a
                                // list, and a code-label control becomes a 270-wide combo. An
                                // empty name returns without adding anything; an unresolved one
                                // throws.
                                if (array6[0].ToString().Substring(0, 1) == "_")
                                {
                                    object obj = new object();
                                    string text6 = array6[0].ToString().Substring(1);
                                    if (string.IsNullOrEmpty(text6))
                                    {
                                        return;
                                    }

                                    Type type2 = FUNCTIONS._GetType(text6, tbImprimirMensages: true, "");
                                    if (type2 != null)
                                    {
                                        obj = Activator.CreateInstance(type2);
                                        nombreControl = _ObtenerNombreControl(type2.Name);
                                        ((Control)obj).Location = new Point(toControl2, toControl);
                                        if (obj is ewtxtcodlabel)
                                        {
                                            ((ewtxtcodlabel)obj).Width = 270;
                                            ((ewtxtcodlabel)obj)._AnchoCombo = 270;
                                            ((ewtxtcodlabel)obj)._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
                                        }

                                        ((Control)obj).Name = nombreControl;
                                        _AddOpcion(nombreControl, (Control)obj, "x", tcTooltip: true, tlCalcPosY: false);
                                    }
                                    else
                                    {
                                        throw new ArgumentException("Hi, Developer... No se ha podido crear tu objeto " + array6[0].ToString());
                                    }
                                }
                                else
                                {
                                    ewcombobox ewcombobox = new ewcombobox();
                                    nombreControl = _ObtenerNombreControl("cmb" + text3, tbRedefinir: false);
                                    int num12 = 0;
                                    SizeF sizeF4 = default(SizeF);
                                    ewcombobox.Name = nombreControl;
                                    ewcombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                                    // The first N-1 parts become items. The width follows the part
                                    // with the most characters, measured in the standard font,
                                    // plus a scroll bar and 25 pixels.
                                    for (int num13 = 0; num13 < num10 - 1; num13++)
                                    {
                                        ewcombobox.Items.Add(array6[num13]);
                                        if (num11 == num13)
                                        {
                                            ewcombobox.SelectedIndex = num13;
                                        }

                                        if (num12 < array6[num13].Length)
                                        {
                                            num12 = array6[num13].Length;
                                            sizeF4 = TextRenderer.MeasureText(array6[num13], _oFuenteStandard);
                                        }
                                    }

                                    ewcombobox.Width = Convert.ToInt32(sizeF4.Width) + SystemInformation.VerticalScrollBarWidth + 25;
                                    ewcombobox.Location = new Point(toControl2, toControl);
                                    _AddOpcion(nombreControl, ewcombobox, "n", tcTooltip: true, tlCalcPosY: false);
                                }

                                return;
                            }
                        case "opgagrupadodesglosado":
                            {
                                opgAgrupadoDesglosado opgAgrupadoDesglosado = new opgAgrupadoDesglosado();
                                nombreControl = _ObtenerNombreControl("opgAgrupadoDesglosado", tbRedefinir: false);
                                opgAgrupadoDesglosado.Name = nombreControl;
                                opgAgrupadoDesglosado.Location = new Point(toControl2, toControl);
                                _AddOpcion(nombreControl, opgAgrupadoDesglosado, "n", tcTooltip: true, tlCalcPosY: false);
                                return;
                            }
                        case "listbox":
                            {
                                ewlistbox ewlistbox = new ewlistbox();
                                nombreControl = _ObtenerNombreControl("lbx" + text3, tbRedefinir: false);
                                ewlistbox.Name = nombreControl;
                                for (int num14 = 0; num14 < num10 - 1; num14++)
                                {
                                    ewlistbox.Items.Add(array6[num14]);
                                    if (num11 == num14)
                                    {
                                        ewlistbox.SelectedIndex = num14;
                                    }
                                }

                                ewlistbox.Location = new Point(toControl2, toControl);
                                _AddOpcion(nombreControl, ewlistbox, "n", tcTooltip: true, tlCalcPosY: false);
                                return;
                            }
                        // Any other last part gives radio buttons for all N parts, including the
                        // last, each as wide as its text plus 25, grouped and named after the
                        // caption.
                        default:
                            {
                                ewradiobutton[] array7 = new ewradiobutton[num10];
                                for (int num15 = 0; num15 < num10; num15++)
                                {
                                    array7[num15] = new ewradiobutton();
                                    array7[num15].Text = array6[num15].Trim();
                                    SizeF sizeF5 = TextRenderer.MeasureText(array7[num15].Text, _oFuenteStandard);
                                    array7[num15].Width = 25 + Convert.ToInt32(sizeF5.Width);
                                    array7[num15].Name = "ewradiobutton" + num15;
                                    if (num11 == num15)
                                    {
                                        array7[num15].Checked = true;
                                    }
                                }

                                ewradiobuttonGroup ewradiobuttonGroup = new ewradiobuttonGroup(array7);
                                nombreControl = _ObtenerNombreControl("opg" + text3, tbRedefinir: false);
                                ewradiobuttonGroup.Name = nombreControl;
                                ewradiobuttonGroup.Location = new Point(toControl2, toControl);
                                _AddOpcion(nombreControl, ewradiobuttonGroup, "n", tcTooltip: true, tlCalcPosY: false);
                                return;
                            }
                    }
                }
            case "spnspinner":
                {
                    // Builds a numeric spinner. vhasta picks a global mask whose range and decimal
                    // places are used; unknown names use the units mask, and "sinmascara" reads
                    // its own limits.
                    ewnumericupdown ewnumericupdown = new ewnumericupdown();
                    nombreControl = _ObtenerNombreControl("nud" + text3, tbRedefinir: false);
                    ewnumericupdown.Name = nombreControl;

                    ewMascara ewMascara = null;
                    switch (text5.ToLower())
                    {
                        case "peso":
                            ewMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso));
                            break;
                        case "precio":
                            ewMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven));
                            break;
                        case "tantoporciento":
                        case "%":
                            ewMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc));
                            break;
                        case "importe":
                            ewMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));
                            break;
                        case "sinmascara":
                            ewMascara = null;
                            break;
                        default:
                            ewMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
                            break;
                    }

                    if (ewMascara != null)
                    {
                        ewnumericupdown.Maximum = ewMascara._Rango_Max;
                        ewnumericupdown.Minimum = ewMascara._Rango_Min;
                        ewnumericupdown.DecimalPlaces = ewMascara._Num_Decimales;
                    }
                    else
                    {
                        // Without a mask, decimals come from sinmasc_numdec and limits from
                        // sinmasc_maximo and sinmasc_minimo. A missing element makes the indexer
                        // return null and InnerText throw; the catch then uses the defaults, as do
                        // blank or unparsable values.
                        decimal d5 = default(decimal);
                        decimal d6 = default(decimal);
                        string text10 = "";
                        string text11 = "";
                        int nDecimales = 0;
                        try
                        {
                            text10 = toElement.GetElementsByTagName("sinmasc_numdec")[0].InnerText.ToLower().Trim();
                            if (!string.IsNullOrWhiteSpace(text10) && !int.TryParse(text10, out nDecimales))
                            {
                                nDecimales = 0;
                            }
                        }
                        catch
                        {
                            nDecimales = 0;
                        }

                        string numberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        // Default limits are ten nines followed by as many decimal nines, built in
                        // the current culture: 2 decimals give 9999999999.99 and -9999999999.99.
                        decimal d7 = Convert.ToDecimal("9999999999" + ((nDecimales != 0) ? (numberDecimalSeparator + new string('9', nDecimales)) : ""));
                        decimal num = Convert.ToDecimal("-9999999999" + ((nDecimales != 0) ? (numberDecimalSeparator + new string('9', nDecimales)) : ""));
                        try
                        {
                            text11 = toElement.GetElementsByTagName("sinmasc_maximo")[0].InnerText.ToLower().Trim();
                            if (!string.IsNullOrWhiteSpace(text11))
                            {
                                if (!decimal.TryParse(text11, out d5))
                                {
                                    d5 = d7;
                                }
                            }
                            else
                            {
                                d5 = d7;
                            }
                        }
                        catch
                        {
                            d5 = d7;
                        }

                        try
                        {
                            text11 = toElement.GetElementsByTagName("sinmasc_minimo")[0].InnerText.ToLower().Trim();
                            if (!string.IsNullOrWhiteSpace(text11))
                            {
                                if (!decimal.TryParse(text11, out d6))
                                {
                                    d6 = num;
                                }
                            }
                            else
                            {
                                d6 = num;
                            }
                        }
                        catch
                        {
                            d6 = num;
                        }

                        ewnumericupdown.Maximum = d5;
                        ewnumericupdown.Minimum = d6;
                        ewnumericupdown.DecimalPlaces = nDecimales;
                    }

                    decimal num17 = default(decimal);
                    // A spinner element must contain vdesde, because this lookup is outside any
                    // try. A blank value keeps the spinner's own starting value.
                    string text12 = toElement.GetElementsByTagName("vdesde")[0].InnerText.ToLower().Trim();
                    if (!string.IsNullOrWhiteSpace(text12))
                    {
                        string text13 = "";
                        if (decimal.TryParse(text12, out num17))
                        {
                            if (num17 > ewnumericupdown.Maximum)
                            {
                                text13 = "El valor establecido para el spinner \"" + num17 + "\" es superior al valor máximo permitido \"" + ewnumericupdown.Maximum + "\"";
                            }
                            else if (num17 < ewnumericupdown.Minimum)
                            {
                                text13 = "El valor establecido para el spinner \"" + num17 + "\" es inferior al valor mínimo permitido \"" + ewnumericupdown.Minimum + "\"";
                            }

                            // An out-of-range default is still assigned: ewnumericupdown.Value
                            // clamps it to the nearest limit, and the message below reports it.
                            ewnumericupdown.Value = num17;
                        }
                        else
                        {
                            text13 = "El valor establecido para el spinner \"" + text12 + "\" es incorrecto.";
                        }

                        if (!string.IsNullOrWhiteSpace(text13))
                        {
                            _MessageBox(text13, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                        }
                    }

                    ewnumericupdown.Width = toControl4;
                    ewnumericupdown.Height = toControl3;
                    ewnumericupdown.Location = new Point(toControl2, toControl);
                    ewnumericupdown.TextAlign = HorizontalAlignment.Right;
                    _AddOpcion(nombreControl, ewnumericupdown, "n", tcTooltip: true, tlCalcPosY: false);
                    break;
                }
            // vdesde picks the purchase, sales, accounting or generic currency combo. vhasta, when
            // not blank, becomes a label placed before it.
            case "cmbdivisa":
                {
                    switch (text4.ToLower())
                    {
                        case "compras":
                            _oCmbDivisaListados = new cmbDivisaCompra();
                            break;
                        case "ventas":
                            _oCmbDivisaListados = new cmbDivisaVenta();
                            break;
                        case "contabilidad":
                            _oCmbDivisaListados = new cmbDivisaConta();
                            break;
                        default:
                            _oCmbDivisaListados = new cmbDivisa();
                            break;
                    }

                    if (_oCmbDivisaListados != null)
                    {
                        tratamientoOpcionDivisa(_oCmbDivisaListados, new Point(toControl2, toControl), text5);
                    }

                    break;
                }
            // Builds the same combos, chosen here by the element type itself.
            case "cmbdivisacompra":
            case "cmbdivisaventa":
            case "cmbdivisaconta":
                {
                    if (text2 == "cmbdivisacompra")
                    {
                        _oCmbDivisaListados = new cmbDivisaCompra();
                    }
                    else if (text2 == "cmbdivisaventa")
                    {
                        _oCmbDivisaListados = new cmbDivisaVenta();
                    }
                    else if (text2 == "cmbdivisaconta")
                    {
                        _oCmbDivisaListados = new cmbDivisaConta();
                    }

                    if (_oCmbDivisaListados != null)
                    {
                        tratamientoOpcionDivisa(_oCmbDivisaListados, new Point(toControl2, toControl), text5);
                    }

                    break;
                }
            // Builds a text box sized and placed from the XML, with vdesde as its initial text.
            case "txttextbox":
                {
                    ewtextbox ewtextbox = new ewtextbox();
                    nombreControl = _ObtenerNombreControl("txb" + text3, tbRedefinir: false);
                    ewtextbox.Name = nombreControl;
                    ewtextbox.Width = toControl4;
                    ewtextbox.Height = toControl3;
                    ewtextbox.Location = new Point(toControl2, toControl);
                    if (!string.IsNullOrWhiteSpace(text4))
                    {
                        ewtextbox.Text = text4;
                    }

                    _AddOpcion(nombreControl, ewtextbox, "n", tcTooltip: true);
                    break;
                }
            // The control type is resolved from the nombre_filtro value and created by reflection.
            // A code-label control is shown as a 220-wide combo, and vdesde becomes the control's
            // Text. An unresolved type throws.
            case "ewbutton":
                {
                    object obj3 = new object();
                    if (string.IsNullOrEmpty(text2))
                    {
                        break;
                    }

                    Type type3 = FUNCTIONS._GetType(text2, tbImprimirMensages: true, "");
                    if (type3 != null)
                    {
                        obj3 = Activator.CreateInstance(type3);
                        nombreControl = _ObtenerNombreControl(type3.Name, tbRedefinir: false);
                        ((Control)obj3).Location = new Point(toControl2, toControl);
                        if (obj3 is ewtxtcodlabel)
                        {
                            ((ewtxtcodlabel)obj3).Width = 220;
                            ((ewtxtcodlabel)obj3)._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
                        }

                        ((Control)obj3).Name = nombreControl;
                        ((Control)obj3).Text = text4;
                        _AddOpcion(nombreControl, (Control)obj3, "x", tcTooltip: true, tlCalcPosY: false);
                        break;
                    }

                    throw new ArgumentException("Hi, Developer... No se ha podido crear tu objeto " + text3);
                }
            // Builds a checked list box sized and placed from the XML; its items toggle on a
            // single click.
            case "checkedlist":
                {
                    Control control4 = null;
                    control4 = new ewcheckedlistbox();
                    nombreControl = _ObtenerNombreControl("ewchklist" + text3, tbRedefinir: false);
                    ((ewcheckedlistbox)control4).CheckOnClick = true;
                    control4.Name = nombreControl;
                    control4.Height = toControl3;
                    control4.Width = toControl4;
                    control4.Location = new Point(toControl2, toControl);
                    _AddOpcion(nombreControl, control4, "x", tcTooltip: true, tlCalcPosY: false);
                    break;
                }
            case "ewdate":
                {
                    Control control = null;
                    control = new ewdate();
                    nombreControl = _ObtenerNombreControl("ewdate" + text3, tbRedefinir: false);
                    control.Name = nombreControl;
                    control.Height = toControl3;
                    control.Width = toControl4;
                    control.Location = new Point(toControl2, toControl);
                    _AddOpcion(nombreControl, control, "x", tcTooltip: true, tlCalcPosY: false);
                    break;
                }
            default:
                {
                    _MessageBox("Opción no contemplada: " + text2, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                    break;
                }
        }
    }

    /// <summary>
    /// Names and sizes a currency combo, with a 180-wide list and its width capped at its preferred
    /// width. An invisible combo is not registered, and the method returns an empty name. The
    /// optional label and then the combo are appended below the last option, so they appear in that
    /// order.
    /// </summary>
    private string tratamientoOpcionDivisa(txtDivisaBase toControl, Point toLocation, string tcEtiqueta)
    {
        string result = _ObtenerNombreControl("cmbdivisa", tbRedefinir: false);
        toControl.Name = result;
        toControl._AnchoCombo = 180;
        toControl.AutoSize = true;
        if (!toControl.Visible)
        {
            return "";
        }

        if (toControl.Width > toControl.PreferredSize.Width)
        {
            toControl.Width = toControl.PreferredSize.Width;
        }

        if (!string.IsNullOrWhiteSpace(tcEtiqueta) && toControl.Visible)
        {
            ewlabel ewlabel = new ewlabel();
            ewlabel.Text = tcEtiqueta;
            ewlabel.Name = _ObtenerNombreControl("ewlabel" + ewlabel.Text, tbRedefinir: false);
            _AddOpcion(ewlabel.Name, ewlabel, "x", tcTooltip: true, tlCalcPosY: true);
        }

        _AddOpcion(result, toControl, "n", tcTooltip: true, tlCalcPosY: true);
        return result;
    }

    /// <summary>
    /// Builds the filters column: a title panel with an icon and the listing title, then the
    /// filters in _dImportanciaFiltros order, then the footer. The icon depends on whether the
    /// report object is operational and on the row's type: 2 for a process, 3 for a chart, anything
    /// else for a listing. The finished column is added to the main flow panel before the options
    /// column.
    /// </summary>
    private void _Pintar_Controles_Filtros()
    {
        ewpanel ewpanel = new ewpanel();
        ewpanel.Name = "PanelTituloFiltros";
        ewpanel.BackColor = _ColorFondoListadosFiltros;
        _oPictureBoxFiltros.Name = "loPictureBox";
        if (_Listado._ListadoOperativo)
        {
            _oPictureBoxFiltros.Image = Resources.list_oper;
        }
        else
        {
            int num = 0;
            if (_PropiedadesListado != null)
            {
                num = (int)_PropiedadesListado["Tipo"];
            }

            switch (num)
            {
                case 2:
                    _oPictureBoxFiltros.Image = Resources.list_procesos;
                    break;
                case 3:
                    _oPictureBoxFiltros.Image = Resources.graphic_filter;
                    break;
                default:
                    _oPictureBoxFiltros.Image = Resources.list_filter;
                    break;
            }
        }

        _oPictureBoxFiltros.SizeMode = PictureBoxSizeMode.AutoSize;
        _oLabelListado.Font = new Font(_oLabelListado.Font.Name, 12f, FontStyle.Bold);
        _oLabelListado.Width = Convert.ToInt32(TextRenderer.MeasureText(_oLabelListado.Text, _oLabelListado.Font).Width);
        _oLabelListado.ForeColor = _ColorFuenteListadoTitulo;
        _oLabelListado._PropiedadesDeEstilos._ColorFuente = _ColorFuenteListadoTitulo;
        ewpanel.Controls.Add(_oPictureBoxFiltros);
        ewpanel.Controls.Add(_oLabelListado);
        ewpanel.AutoSize = true;
        int num2 = 15;
        // This offset centres the title on the icon. With a 48-pixel icon and a 20-pixel label,
        // (48 - 20) / 2 = 14, plus 2 gives 16.
        int num3 = Convert.ToInt32(Math.Round((_oPictureBoxFiltros.Height - _oLabelListado.Height) / 2m, 0, MidpointRounding.AwayFromZero) + 2m);
        _oPictureBoxFiltros.Location = new Point(num2, num2);
        _oPictureBoxFiltros.Padding = new Padding(0, 0, 0, num2);
        ewpanel.Height = _oPictureBoxFiltros.Location.Y + _oPictureBoxFiltros.Height + num2;
        _oLabelListado.Location = new Point(_oPictureBoxFiltros.Location.X + _oPictureBoxFiltros.Width + 15, _oPictureBoxFiltros.Location.Y + num3);
        ewpanel.Margin = new Padding(0);
        ewpanel.Location = new Point(0, 0);
        ewpanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
        ewpanel.Dock = DockStyle.Fill;
        if (ewpanel.Width < ewpanel.PreferredSize.Width)
        {
            ewpanel.Width = ewpanel.PreferredSize.Width;
        }

        Control control = new Control();
        // Drops ordering entries whose filter was never registered, so the lookup below finds
        // every name.
        if (_dFiltros.Count < _dImportanciaFiltros.Count)
        {
            List<int> list = new List<int>();
            foreach (KeyValuePair<int, string> dImportanciaFiltro in _dImportanciaFiltros)
            {
                if (!_dFiltros.ContainsKey(dImportanciaFiltro.Value))
                {
                    list.Add(dImportanciaFiltro.Key);
                }
            }

            foreach (int item in list)
            {
                _dImportanciaFiltros.Remove(item);
            }
        }

        int num4 = 0;
        foreach (string value in _dImportanciaFiltros.Values)
        {
            num4++;
            control = (Control)_dFiltros[value];
            control.Margin = new Padding(0);
            if (control is ewFiltro)
            {
                // Every filter but the last hides its bottom line, so a single line closes the
                // list.
                if (num4 < _dFiltros.Count)
                {
                    ((ewFiltro)control)._OcultarLineaInferior = true;
                }
                else
                {
                    ((ewFiltro)control)._OcultarLineaInferior = false;
                }

                if (control is txtFiltroBase)
                {
                    // One tooltip instance is shared by all text filters.
                    if (_ToolTip == null)
                    {
                        _ToolTip = new ToolTip();
                    }

                    ((txtFiltroBase)control)._ToolTip = _ToolTip;
                }
            }

            _oFlowFiltros.Controls.Add(control);
        }

        _oFlowFiltrosBotones.Name = "FlowFiltrosBotones";
        _oFlowFiltrosBotones.AutoSize = true;
        _oFlowFiltrosBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _oFlowFiltrosBotones.FlowDirection = FlowDirection.TopDown;
        _oFlowFiltrosBotones.WrapContents = false;
        _oFlowFiltrosBotones.Margin = new Padding(0);
        _oFlowFiltrosBotones.Dock = DockStyle.Fill;
        _oFlowFiltrosBotones.Controls.Add(ewpanel);
        _oFlowFiltrosBotones.Controls.Add(_oFlowFiltros);
        _Pintar_Botones(_oFlowFiltrosBotones);
        _oFlowMain.Controls.Add(_oFlowFiltrosBotones);
    }

    /// <summary>
    /// Fills the button flow and builds the footer table through FormConstruirPie. Cancel is added
    /// first, so with right-to-left flow it ends up rightmost. The status bar stays hidden until
    /// OnStart.
    /// </summary>
    private void _Pintar_Botones(Control loDestino)
    {
        _oFlowBotones.Name = "PanelBotones";
        _oFlowBotones.AutoSize = true;
        _oFlowBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _oFlowBotones.FlowDirection = FlowDirection.RightToLeft;
        _oFlowBotones.Padding = new Padding(5);
        _oFlowBotones.Margin = new Padding(0);
        _oFlowBotones.Dock = DockStyle.Fill;
        _oFlowBotones.Controls.Add(btDocCancelar1);
        _oFlowBotones.Controls.Add(btDocAceptar1);
        _oStatusBar.SizingGrip = false;
        _oStatusBar.AutoSize = true;
        _oStatusBar.Margin = new Padding(0, 0, 0, 15);
        _oStatusBar.BackColor = _oFlowBotones.BackColor;
        FormConstruirPie();
        _oTable.AutoSize = false;
        _oTable.MinimumSize = new Size(0, 52);
        _oTable.AutoSizeMode = AutoSizeMode.GrowOnly;
        _oTable.Dock = DockStyle.Fill;
        _oFlowBotones.Dock = DockStyle.Right;
        loDestino.Controls.Add(_oTable);
        _oStatusBar.Visible = false;
    }

    /// <summary>
    /// Subclasses return false to allow several forms with the same screen key.
    /// </summary>
    protected virtual bool _ControlFormularioAbierto => true;

    /// <summary>
    /// With the configurable-reports panel, the table splits 50/50 between that panel and the
    /// buttons, and the status bar stays out until OnStart swaps it in. Without the panel, the
    /// status bar takes the left cell at its own width and the buttons take the rest.
    /// </summary>
    private void FormConstruirPie()
    {
        ewFlowLayoutPanel ewFlowLayoutPanel = ComboInformesConfigurables();
        _oTable.AutoSize = true;
        _oTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _oTable.Font = new Font("Arial", 9.5f);
        _oTable.Name = "_oTable";
        _oTable.Location = new Point(3, 182);
        _oTable.RowCount = 1;
        _oTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        _oTable.Size = new Size(347, 22);
        _oTable.TabIndex = 6;
        if (ewFlowLayoutPanel != null)
        {
            _InformesConfigurables = ewFlowLayoutPanel;
            _oTable.ColumnCount = 2;
            _oTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            _oTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            _oTable.Controls.Add(_InformesConfigurables, 0, 0);
            _oTable.Controls.Add(_oFlowBotones, 1, 0);
        }
        else
        {
            _InformesConfigurables = null;
            _oTable.ColumnCount = 2;
            _oTable.ColumnStyles.Add(new ColumnStyle());
            _oTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            _oTable.Controls.Add(_oStatusBar, 0, 0);
            _oTable.Controls.Add(_oFlowBotones, 1, 0);
        }
    }

    /// <summary>
    /// The configurable-reports panel appears only when that module is active and its addon is
    /// loaded, outside editing mode, and when the report object is not a Procesos or is one that
    /// allows it. The control type is found in the addon's library and given the screen key through
    /// a dynamic call.
    /// </summary>
    private ewFlowLayoutPanel ComboInformesConfigurables()
    {
        ewFlowLayoutPanel ewFlowLayoutPanel = null;
        if (EW_GLOBAL._ModuloActivo("INFORAUT") && AddonsController.Instance.AddonsManager.IsLoaded("INFORAUT") && !_Editando && (!(_Listado is Procesos) || ((Procesos)_Listado).InformesConfigurables))
        {
            IModulo iModulo = AddonsController.Instance.AddonsManager.GetAddon("INFORAUT") as IModulo;
            Type type = FUNCTIONS._GetType("ComboInformesConfigurables", tbImprimirMensages: true, iModulo._Libreria);
            if (type != null)
            {
                ewFlowLayoutPanel = new ewFlowLayoutPanel
                {
                    Name = "PanelBotonesIzquierda",
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    FlowDirection = FlowDirection.LeftToRight,
                    Padding = new Padding(7),
                    Margin = new Padding(0),
                    Dock = DockStyle.Fill
                };
                dynamic obj = Activator.CreateInstance(type);
                obj.Pantalla = _Pantalla;
                ewFlowLayoutPanel.Controls.Add((UserControl)obj);
            }
        }

        return ewFlowLayoutPanel;
    }

    /// <summary>
    /// Configures the three flow panels and builds the filters before the options, because the
    /// options title copies the filters title height. The style is applied last.
    /// </summary>
    private void Form_Construir_Paneles()
    {
        _oFlowMain.Name = "FlowMain";
        _oFlowMain.AutoSize = true;
        _oFlowMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _oFlowMain.FlowDirection = FlowDirection.LeftToRight;
        _oFlowMain.Margin = new Padding(0);
        _oFlowFiltros.Name = "FlowFiltros";
        _oFlowFiltros.AutoSize = true;
        _oFlowFiltros.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _oFlowFiltros.FlowDirection = FlowDirection.TopDown;
        _oFlowFiltros.Margin = new Padding(0);
        _oFlowFiltros.Dock = DockStyle.Fill;
        _oFlowFiltros.MinimumSize = new Size(600, 0);
        _oFlowOpciones.Name = "FlowOpciones";
        _oFlowOpciones.AutoSize = true;
        _oFlowOpciones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _oFlowOpciones.FlowDirection = FlowDirection.TopDown;
        _oFlowOpciones.Text = _cOpciones_Caption_XML;
        _oFlowOpciones.Font = new Font(_oFlowOpciones.Font.Name, 9.5f);
        _oFlowOpciones.Margin = new Padding(3, 0, 0, 0);
        _oFlowOpciones.Dock = DockStyle.Fill;
        _Pintar_Controles_Filtros();
        _Pintar_Controles_Opciones();
        _AplicarEstilo();
    }

    /// <summary>
    /// Builds the options column: a title panel matching the filters title height, then one
    /// vertical panel per row of options. Options are taken in _dOpcionesOrdenTab order; each
    /// option not yet placed starts a row that also gathers the options near its Y through
    /// AgruparOpciones. Controls grow to their preferred size and get the options font colours.
    /// Checkbox and combo changes are then hooked to Evento_Opcion_Changed.
    /// </summary>
    private void _Pintar_Controles_Opciones()
    {
        ewpanel ewpanel = new ewpanel();
        ewpanel.Name = "PanelOpcionesTitulo";
        ewpanel.Margin = new Padding(0);
        ewpicturebox ewpicturebox = new ewpicturebox();
        ewpicturebox.Image = Resources.list_options;
        ewpicturebox.SizeMode = PictureBoxSizeMode.AutoSize;
        ewpicturebox.Padding = new Padding(15);
        ewpicturebox.Name = "ImageOpciones";
        _oLabelOpciones.Text = "Opciones";
        _oLabelOpciones.Name = "LabelOpciones";
        _oLabelOpciones.Font = new Font(_oLabelOpciones.Font.Name, 12f, FontStyle.Bold);
        int num = Convert.ToInt32(TextRenderer.MeasureText(_oLabelOpciones.Text, _oFuenteStandard).Width);
        _oLabelOpciones.Width = ((num > _oLabelOpciones.Width) ? num : _oLabelOpciones.Width);
        _oLabelOpciones.TextAlign = ContentAlignment.MiddleLeft;
        _oLabelOpciones.ForeColor = _ColorFuenteListadoOpciones;
        _oLabelOpciones._PropiedadesDeEstilos._ColorFuente = _ColorFuenteListadoOpciones;
        ewpanel.Controls.Add(ewpicturebox);
        ewpanel.Controls.Add(_oLabelOpciones);
        ewpanel.BackColor = _ColorFondoListadosOpcionesTitulo;
        ewpanel.Width = _nAnchoPanelOpciones;
        ewpanel.Height = 60;
        if (_oFlowFiltrosBotones.Controls != null && _oFlowFiltrosBotones.Controls.Find("PanelTituloFiltros", searchAllChildren: false).Count() > 0)
        {
            ewpanel.Height = _oFlowFiltrosBotones.Controls.Find("PanelTituloFiltros", searchAllChildren: false)[0].Height;
            ewpanel.AutoSize = _oFlowFiltrosBotones.Controls.Find("PanelTituloFiltros", searchAllChildren: false)[0].AutoSize;
        }

        ewpanel.MinimumSize = new Size(_nAnchoPanelOpciones, 0);
        ewpanel.Dock = DockStyle.Top;
        int num2 = Convert.ToInt32(Math.Round((ewpicturebox.Height - _oLabelOpciones.Height) / 2m, 0, MidpointRounding.AwayFromZero) + 2m);
        ewlabel oLabelOpciones = _oLabelOpciones;
        Point location = ewpicturebox.Location;
        int num3 = location.X + ewpicturebox.Width;
        location = ewpicturebox.Location;
        oLabelOpciones.Location = new Point(num3, location.Y + num2);
        _oFlowOpciones.Controls.Add(ewpanel);
        _oFlowMain.Controls.Add(_oFlowOpciones);
        Control control = new Control();
        if (_dOpcionesOrdenTab.Count > _dOpciones.Count)
        {
            List<int> list = new List<int>();
            foreach (KeyValuePair<int, string> item in _dOpcionesOrdenTab)
            {
                if (!_dOpciones.ContainsKey(item.Value))
                {
                    list.Add(item.Key);
                }
            }

            foreach (int item2 in list)
            {
                _dOpcionesOrdenTab.Remove(item2);
            }
        }

        List<string> list2 = new List<string>();
        foreach (string value2 in _dOpcionesOrdenTab.Values)
        {
            list2.Add(value2);
        }

        // list2 holds the options not yet placed. Grouping removes its members, so later keys
        // already placed in a row are skipped.
        foreach (string value3 in _dOpcionesOrdenTab.Values)
        {
            if (!list2.Contains(value3))
            {
                continue;
            }

            ewFlowLayoutPanel ewFlowLayoutPanel = new ewFlowLayoutPanel();
            ewFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            ewFlowLayoutPanel.Name = "oPanel" + value3;
            ewFlowLayoutPanel.AutoSize = true;
            ewFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewFlowLayoutPanel.Padding = new Padding(0, 0, 25, 0);
            ewFlowLayoutPanel.Margin = new Padding(0, 0, 0, 10);
            foreach (string item3 in AgruparOpciones(value3, ref list2))
            {
                control = (Control)_dOpciones[item3];
                if (control.PreferredSize.Height > control.Size.Height)
                {
                    control.Height = control.PreferredSize.Height;
                }

                if (control.PreferredSize.Width > control.Size.Width)
                {
                    control.Width = control.PreferredSize.Width;
                }

                // Labels and checkboxes start flush left; other controls are indented 18 pixels.
                if (control is ewlabel || control is ewcheckbox)
                {
                    control.Margin = new Padding(0, 5, 0, 1);
                    control.Padding = new Padding(0);
                }
                else
                {
                    control.Margin = new Padding(18, 2, 0, 1);
                    control.Padding = new Padding(0);
                }

                if (control is ewcheckbox)
                {
                    ((ewcheckbox)control)._PropiedadesDeEstilos._ColorFuente = _ColorFuenteOpcionesListados;
                    ((ewcheckbox)control)._PropiedadesDeEstilos._AplicarEstilos = false;
                    control.ForeColor = _ColorFuenteOpcionesListados;
                }

                if (control is ewlabel)
                {
                    control.ForeColor = _ColorFuenteOpcionesListados;
                    ((ewlabel)control)._PropiedadesDeEstilos._ColorFuente = _ColorFuenteOpcionesListados;
                }

                if (control is ewradiobutton)
                {
                    control.ForeColor = _ColorFuenteOpcionesListados;
                    ((ewradiobutton)control)._PropiedadesDeEstilos._ColorFuente = _ColorFuenteOpcionesListados;
                }

                if (control is ewradiobuttonGroup)
                {
                    foreach (ewradiobutton control2 in control.Controls)
                    {
                        control2._PropiedadesDeEstilos._ColorFuente = _ColorFuenteOpcionesListados;
                        control2.ForeColor = _ColorFuenteOpcionesListados;
                        control2.BackColor = _ColorFondoListadosOpciones;
                    }
                }

                ewFlowLayoutPanel.Controls.Add(control);
            }

            ewFlowLayoutPanel.Margin = new Padding(10, 0, 0, 10);
            ewFlowLayoutPanel.Dock = DockStyle.Fill;
            _oFlowOpciones.Controls.Add(ewFlowLayoutPanel);
        }

        _nRecuadroOpcWidth = _oFlowOpciones.Width + 15;
        _nRecuadroOpcHeight = _oFlowOpciones.Height + 15;
        foreach (Control value4 in _dOpciones.Values)
        {
            if (value4 is ewcheckbox)
            {
                ((ewcheckbox)value4).CheckedChanged += Evento_Opcion_Changed;
            }

            if (value4 is ewcombobox)
            {
                ((ewcombobox)value4).SelectedIndexChanged += Evento_Opcion_Changed;
            }
        }
    }

    /// <summary>
    /// Returns the given option plus, transitively, every pending option whose Y is within 30
    /// pixels of a member, removing them all from the pending list.
    /// </summary>
    private List<string> AgruparOpciones(string tcKeyDicOpciones, ref List<string> toListaPendientes)
    {
        List<string> list = new List<string>();
        list.Add(tcKeyDicOpciones);
        toListaPendientes.Remove(tcKeyDicOpciones);
        AgruparOpcionesRecursivo(tcKeyDicOpciones, ref toListaPendientes, ref list);
        return list;
    }

    /// <summary>
    /// Walks all options and pulls in each pending one lying strictly within 30 pixels above or
    /// below this one, then recurses from it. For Y values 100, 120 and 145, all three form one
    /// row: 120 is near 100 and 145 is near 120, even though 145 is 45 from 100.
    /// </summary>
    private void AgruparOpcionesRecursivo(string tcKeyDicOpciones, ref List<string> toListaPendientes, ref List<string> toListaGrupo)
    {
        int num = ((Control)_dOpciones[tcKeyDicOpciones]).Location.Y;
        foreach (KeyValuePair<string, object> dOpcione in _dOpciones)
        {
            if (toListaPendientes.Contains(dOpcione.Key))
            {
                int y = ((Control)dOpcione.Value).Location.Y;
                if (y < num + 30 && y > num - 30)
                {
                    toListaGrupo.Add(dOpcione.Key);
                    toListaPendientes.Remove(dOpcione.Key);
                    AgruparOpcionesRecursivo(dOpcione.Key, ref toListaPendientes, ref toListaGrupo);
                }
            }
        }
    }

    /// <summary>
    /// Returns the largest _MinDrawSize among the visible filters plus 5, or 0 when there are no
    /// filters.
    /// </summary>
    private int ObtenerMaxLongFiltros()
    {
        if (_dFiltros.Count == 0)
        {
            return 0;
        }

        int num = 0;
        int num2 = 0;
        foreach (IEwFiltro value in _dFiltros.Values)
        {
            if (value.Visible)
            {
                num2 = value._MinDrawSize;
                if (num2 > num)
                {
                    num = num2;
                }
            }
        }

        num += 5;
        return num;
    }

    /// <summary>
    /// Parses the row's "form" XML with no resolver, so no external resources are fetched. Each
    /// curxmlform element that has children is routed by its objecte_base: Formulari is ignored,
    /// filtro_base supplies the options caption, filtro_intervalo and filtro_fechas become filters,
    /// and anything else becomes an option. Blank or unparsable XML shows a message and builds
    /// nothing.
    /// </summary>
    private void _PrepararFormulario()
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        if (string.IsNullOrWhiteSpace(_PropiedadesListado["form"].ToString()))
        {
            _MessageBox("No se ha encontrado la estructura XML para construir el formulario.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
            return;
        }

        XmlNodeList xmlNodeList = default(XmlNodeList);
        try
        {
            xmlDocument.LoadXml(_PropiedadesListado["form"].ToString());
            xmlNodeList = xmlDocument.GetElementsByTagName("curxmlform");
        }
        catch (Exception ex)
        {
            _MessageBox("Error parseando XML : " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
            return;
        }

        foreach (XmlElement item in xmlNodeList)
        {
            if (!item.HasChildNodes)
            {
                continue;
            }

            switch (item.GetElementsByTagName("objecte_base")[0].InnerText)
            {
                case "Formulari":
                    break;
                case "filtro_base":
                    _nOpciones_Coord_Y_XML = Convert.ToInt32(item.GetElementsByTagName("top")[0].InnerText.ToLower().Trim());
                    _cOpciones_Caption_XML = item.GetElementsByTagName("caption")[0].InnerText.Trim();
                    break;
                case "filtro_intervalo":
                case "filtro_fechas":
                    _ObtenerFiltroXml(item);
                    break;
                default:
                    _ObtenerOpcionXml(item);
                    break;
            }
        }
    }

    /// <summary>
    /// Moves the named columns to the front in the given order, skipping names the table lacks. For
    /// example, columns A, B, C, D with ("C", "A") become C, A, B, D.
    /// </summary>
    private void ReorderTable(ref DataTable tdtTable, params string[] tcColumns)
    {
        int num = 0;
        for (int i = 0; i < tcColumns.Length; i++)
        {
            if (tdtTable.Columns[tcColumns[i]] != null && tdtTable.Columns[tcColumns[i]].ToString() != "")
            {
                tdtTable.Columns[tcColumns[i]].SetOrdinal(num);
                num++;
            }
        }
    }

    /// <summary>
    /// When the row's SelIva value is non-zero, adds a label and a txtSelIva combo initialised with
    /// that value. Both are placed by _AddOpcion just below the last option. With the last option
    /// at Y 200, the label lands at 201 and the combo at 202, so AgruparOpciones puts them in the
    /// same row as that option.
    /// </summary>
    private void _Añadir_Opciones_Adicionales()
    {
        int num = (int)_PropiedadesListado["SelIva"];
        if (num == 0)
        {
            return;
        }

        string text = "Presentación precios/importes";
        if (!_dOpciones.ContainsKey(text))
        {
            ewlabel ewlabel = new ewlabel();
            string text2 = _ObtenerNombreControl("ewlabel" + text, tbRedefinir: false);
            ewlabel.Name = text2;
            ewlabel.Text = text;
            ewlabel.Width = 55;
            ewlabel.Height = 19;
            ewlabel.Location = new Point(0, 1000);
            _AddOpcion(text2, ewlabel, "x", tcTooltip: true, tlCalcPosY: true);
        }

        string text3 = "txtSelIva";
        if (!_dOpciones.ContainsKey(text3))
        {
            txtSelIva txtSelIva = new txtSelIva();
            txtSelIva.Location = new Point(1, 1000);
            txtSelIva.DropDownStyle = ComboBoxStyle.DropDownList;
            SizeF sizeF = TextRenderer.MeasureText("IVA no incluido", _oFuenteStandard);
            txtSelIva.Width = Convert.ToInt32(sizeF.Width) + SystemInformation.VerticalScrollBarWidth + 10;
            txtSelIva.Name = _ObtenerNombreControl(txtSelIva.GetType().Name);
            txtSelIva._Actualizar(num);
            _AddOpcion(txtSelIva.Name, txtSelIva, "x", tcTooltip: true, tlCalcPosY: true);
        }
    }

    /// <summary>
    /// Registers an option only once: a name already present is ignored and the earlier control
    /// kept. With tlCalcPosY and at least one option already ordered, the control moves to X 0, one
    /// pixel below the option with the highest key. Its ordering key is Y * 1000 + 100 + X, raised
    /// by one until it is free. In debug mode the control gets a tooltip with its name.
    /// </summary>
    private void _AddOpcion(string tcNombreControl, Control toControl, string tcTipo = "x", bool tcTooltip = true, bool tlCalcPosY = false)
    {
        if (_dOpciones.ContainsKey(tcNombreControl))
        {
            return;
        }

        _dOpciones.Add(tcNombreControl, toControl);
        if (tlCalcPosY && _dOpcionesOrdenTab.Count > 0 && _dOpciones.ContainsKey(_dOpcionesOrdenTab[_dOpcionesOrdenTab.Keys.Max()]))
        {
            toControl.Location = new Point(0, ((Control)_dOpciones[_dOpcionesOrdenTab[_dOpcionesOrdenTab.Keys.Max()]]).Location.Y + 1);
        }

        int key = toControl.Location.Y * 1000 + (100 + toControl.Location.X);
        while (_dOpcionesOrdenTab.ContainsKey(key))
        {
            key++;
        }

        _dOpcionesOrdenTab.Add(key, tcNombreControl);
        if (tcTooltip && lDebugMode)
        {
            toolTipListado.SetToolTip(toControl, tcNombreControl + " => " + FUNCTIONS._Nombre_control_listados(tcTipo, toControl.Name, 2, 20));
        }
    }

    /// <summary>
    /// Shows saved configurations as "&lt;type&gt; : &lt;name&gt;", where the type is the
    /// TiposConfiguraciones value of the "tipo" column. Rows with a blank type keep the default
    /// text.
    /// </summary>
    private void _ComboBusquedas_Format(object sender, ListControlConvertEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(((DataRowView)e.ListItem)["tipo"].ToString()))
        {
            string arg = ((Listados.TiposConfiguraciones)Convert.ToInt32(((DataRowView)e.ListItem)["tipo"])).ToString();
            string arg2 = ((DataRowView)e.ListItem)["nombre"].ToString();
            e.Value = arg + " : " + arg2;
        }
    }

    /// <summary>
    /// Adds a separator, a caption and the saved-configuration combo at Y 9997, 9998 and 9999, so
    /// they sort after everything else and fall into one row. The combo gets a data source only
    /// when the user list has at least two rows. Skipped in editing mode or without a report
    /// object; the report object must be a Listados for the cast.
    /// </summary>
    private void _AddBusquedas()
    {
        if (_Editando || _Listado == null)
        {
            return;
        }

        DataTable toUserList = new DataTable();
        ((Listados)_Listado)._GetUserListUserC(ref toUserList);
        string text2 = "Configuraciones guardadas";
        string text3 = _ObtenerNombreControl("ewlabelBusquedas", tbRedefinir: false);
        if (!_dOpciones.ContainsKey(text3))
        {
            ewpanel ewpanel = new ewpanel();
            ewpanel.Name = _ObtenerNombreControl("ewlabelSeparadorBusquedas", tbRedefinir: false);
            ewpanel.Height = 10;
            ewpanel.Location = new Point(0, 9997);
            _AddOpcion(ewpanel.Name, ewpanel, "x", tcTooltip: false);
            ewlabel ewlabel = new ewlabel();
            ewlabel.Width = 55;
            ewlabel.Height = 19;
            ewlabel.Name = text3;
            ewlabel.Text = text2;
            ewlabel.Location = new Point(0, 9998);
            _AddOpcion(text3, ewlabel, "x", tcTooltip: false);
        }

        text3 = "ewcomboBusquedas";
        if (_dOpciones.ContainsKey(text3))
        {
            return;
        }

        _ComboBusquedas.DropDownStyle = ComboBoxStyle.DropDownList;
        _ComboBusquedas.Name = text3;
        _ComboBusquedas.ValueMember = "id";
        _ComboBusquedas.DisplayMember = "nombre";
        if (toUserList.Rows.Count > 1)
        {
            _ComboBusquedas.DataSource = toUserList;
        }

        _ComboBusquedas.SelectedIndexChanged += _ComboBusquedas_SelectedIndexChanged;
        _ComboBusquedas.DropDown += AdjustWidthComboBox_DropDown;
        _ComboBusquedas.Dock = DockStyle.Fill;
        _ComboBusquedas.Location = new Point(0, 9999);
        _AddOpcion(_ComboBusquedas.Name, _ComboBusquedas, "x", tcTooltip: true, tlCalcPosY: false);
    }

    /// <summary>
    /// Outside debug mode, the tooltip shows the selected name. When a report object exists and
    /// values are not being loaded from a configurable report, choosing an entry past index 0 loads
    /// its options and currency settings and stores the index under nomboBusquedas. It then writes
    /// the values into the controls, loads extra saved data and re-reads the bindings. Index 0
    /// changes nothing.
    /// </summary>
    private void _ComboBusquedas_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!lDebugMode)
        {
            toolTipListado.SetToolTip(_ComboBusquedas, _ComboBusquedas.Text.Trim());
        }

        if (_Listado != null && !_CargandoValoresInformesConfigurables)
        {
            string tcFiltros = "";
            string tcOpciones = "";
            string tcDivisaConfig = "";
            if (_ComboBusquedas.SelectedIndex > 0)
            {
                DataRow row = ((DataRowView)_ComboBusquedas.SelectedItem).Row;
                ((Listados)_Listado)._GetConfigurationOpciones(Convert.ToInt32(row["id"]), ref tcOpciones, ref tcDivisaConfig);
                _Listado._DeserializeFiltrosOpciones(tcFiltros, tcOpciones);
                _Listado._Opciones["nomboBusquedas"] = _ComboBusquedas.SelectedIndex;
                _Listado._SetListUserValues(_Filtros, _Opciones);
                ((Listados)_Listado)._LoadInfoAdicional(Convert.ToInt32(row["id"]), _Filtros, _Opciones);
                _Listado._ReadDataBindings(_Filtros, _Opciones);
                _EstableceDivisaConfiguracion(tcDivisaConfig);
            }
        }
    }

    /// <summary>
    /// A saved currency setting sets the currency combo's code to the specific currency, or clears
    /// it. Any exception is swallowed.
    /// </summary>
    protected void _EstableceDivisaConfiguracion(string tcDivisaConfig)
    {
        try
        {
            if (!string.IsNullOrEmpty(tcDivisaConfig) && _oCmbDivisaListados != null)
            {
                _Listado._DivisaConfig._FromJson(tcDivisaConfig);
                _oCmbDivisaListados._Codigo = (_Listado._DivisaConfig._DivisaEspecifica ? _Listado._DivisaConfig._DivisaCodigo : string.Empty);
            }
        }
        catch
        {
        }
    }

    private void AdjustWidthComboBox_DropDown(object sender, EventArgs e)
    {
        ((ewcombobox)sender).AdjustDropDownWidth();
    }

    /// <summary>
    /// Escape (character 27) closes the form.
    /// </summary>
    private void FormListado_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\u001b')
        {
            Close();
        }
    }

    /// <summary>
    /// Hook for subclasses. _ShowResult calls it only when the results have rows and the row's
    /// ADICIONAL column is not blank.
    /// </summary>
    public override DataTable _ExecuteAdicional(DataTable tdtData)
    {
        return tdtData;
    }

    /// <summary>
    /// Inside this method, _ShowResult() binds to the parameterless overload, not to this one, so
    /// there is no recursion. After a successful run, "imprimir" or "exportar" opens that panel on
    /// the result window opened last.
    /// </summary>
    public bool _ShowResult(string tlOpcion = "")
    {
        bool result = _ShowResult();
        if (result && _oLastOpenedResultForm != null)
        {
            switch (tlOpcion)
            {
                case "imprimir":
                    _oLastOpenedResultForm._ImprimirExportar._ShowPanel(ImprimirExportar.Accion.Imprimir, false);
                    break;
                case "exportar":
                    _oLastOpenedResultForm._ImprimirExportar._ShowPanel(ImprimirExportar.Accion.Exportar, false);
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// Shortcut that copies control values into the report object before running.
    /// </summary>
    public bool _ShowResult()
    {
        return _ShowResult(true);
    }

    /// <summary>
    /// After validation, runs the report according to the row's type: 1 runs the query and opens a
    /// result window (or runs the scheduled task), 2 runs the process with the visual options, 3
    /// runs the query and opens a chart window. Returns true only on success; denied access, a
    /// missing properties row, failed validation, errors and unknown types return false. Pass false
    /// to skip copying control values when they are already in the report object.
    /// </summary>
    public bool _ShowResult(bool tlConvertVisualFiltersOptionsToObjects = true)
    {
        if (_NivelAcceso.Equals(_TiposAccesosPantalla.Denegado))
        {
            return false;
        }

        if (_PropiedadesListado != null)
        {
            if (tlConvertVisualFiltersOptionsToObjects)
            {
                _Listado._ConvertVisualFiltersOptionsToObjects(_Filtros, _Opciones);
            }

            if (_Valid())
            {
                switch (Convert.ToInt32(_Listado._PropiedadesListado["tipo"]))
                {
                    case 1:
                        if (!_ValidateConfiguration())
                        {
                            return false;
                        }

                        // The selected saved-configuration row, or null for index 0, goes to the
                        // report object only when the combo has items.
                        if (_ComboBusquedas.Items.Count > 0)
                        {
                            _Listado._SelectedConfig = ((_ComboBusquedas.SelectedIndex > 0) ? ((DataRowView)_ComboBusquedas.SelectedItem).Row : null);
                        }

                        _Resultados = _Listado._Execute();
                        if (_Resultados != null)
                        {
                            if (_Resultados.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_PropiedadesListado["ADICIONAL"].ToString()))
                            {
                                _Resultados = _ExecuteAdicional(_Resultados);
                            }

                            if (_Listado._EjecucionTareaProgramada)
                            {
                                // A scheduled run hands the results to the task and resets the
                                // global message-suppression flag instead of opening a window.
                                _Listado._ScheduledTask();
                                EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", false);
                            }
                            else
                            {
                                _ShowFormListResultados();
                            }

                            return true;
                        }

                        // Null results show a generic message only when the report object has no
                        // message of its own; otherwise an empty text is passed.
                        string text2 = "";
                        if (string.IsNullOrWhiteSpace(_Listado._Error_Message))
                        {
                            text2 = "Se ha producido un error recuperando los resultados del Listado.";
                        }

                        _ShowError(text2);
                        break;
                    case 2:
                        _Listado._VisualOpciones = _Opciones;
                        if (_Listado._Execute_Process())
                        {
                            if (_MostrarAviso && !string.IsNullOrWhiteSpace(_Listado._ProcessSuccessful_Message))
                            {
                                _MessageBox(_Listado._ProcessSuccessful_Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }

                            return true;
                        }

                        if (!string.IsNullOrWhiteSpace(_Listado._Error_Message))
                        {
                            _ShowError("");
                        }

                        break;
                    case 3:
                        _Resultados = _Listado._Execute();
                        if (_Resultados != null)
                        {
                            if (_Resultados.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_PropiedadesListado["ADICIONAL"].ToString()))
                            {
                                _Resultados = _ExecuteAdicional(_Resultados);
                            }

                            // The chart window gets the filter and option panels keyed by control
                            // name (title panels left out), a copy of the results and the report
                            // object. This form hides while the chart is shown and reappears when
                            // the chart closes.
                            frmGraficasVentas frmGraficasVentas = new frmGraficasVentas();
                            SuspendLayout();
                            frmGraficasVentas._Filtros = new Dictionary<string, object>();
                            foreach (Control control in _oFlowFiltros.Controls)
                            {
                                if (control.Name != "PanelTituloFiltros" && control.Name != "PanelBotones")
                                {
                                    frmGraficasVentas._Filtros.Add(control.Name, control);
                                }
                            }

                            frmGraficasVentas._Pantalla = _Pantalla;
                            frmGraficasVentas._Opciones = new Dictionary<string, object>();
                            foreach (Control control2 in _oFlowOpciones.Controls)
                            {
                                if (control2.Name != "PanelOpcionesTitulo")
                                {
                                    frmGraficasVentas._Opciones.Add(control2.Name, control2);
                                }
                            }

                            frmGraficasVentas._Resultados = _Resultados.Copy();
                            frmGraficasVentas._PropiedadesListado = _PropiedadesListado;
                            frmGraficasVentas._Listado = _Listado;
                            frmGraficasVentas._Aspecto_Grafica = _Aspecto_Grafica;
                            frmGraficasVentas.Shown += LoForm_Shown;
                            frmGraficasVentas.FormClosed += LoForm_FormClosed;
                            frmGraficasVentas._Show();
                            ResumeLayout();
                            return true;
                        }

                        _ShowError("Se ha producido un error recuperando los resultados del Listado.");
                        break;
                }
            }
        }

        return false;
    }

    private void LoForm_Shown(object sender, EventArgs e)
    {
        Visible = false;
    }

    private void LoForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        if (!base.IsDisposed)
        {
            Visible = true;
        }
    }

    /// <summary>
    /// Only a saved configuration selected past index 0 is checked, by name, against the report
    /// object; showing the message is optional.
    /// </summary>
    public bool _ValidateConfiguration(bool tlShowMessage = true)
    {
        if (_Listado != null && _ComboBusquedas != null && _ComboBusquedas.SelectedIndex > 0)
        {
            string tcNombre = Convert.ToString(((DataRowView)_ComboBusquedas.SelectedItem).Row["nombre"]);
            if (!_Listado._ValidateConfiguration(tcNombre))
            {
                if (tlShowMessage)
                {
                    _MessageBox(_Listado._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Hides the base method, so it applies only through references typed as FormListado. Calls
    /// through a base-typed reference skip the _MostrarAviso check.
    /// </summary>
    protected new void _ShowError(string tcError = "")
    {
        if (_MostrarAviso)
        {
            base._ShowError(tcError);
        }
    }

    /// <summary>
    /// Shows the results in a plain maximised grid window. Columns listed in _ReportColumns are
    /// moved first and, when that list is not empty, are the only ones kept; columns whose name
    /// contains "bold" are always removed. Kept columns get their caption, right alignment for
    /// decimals, and the Mascara and Width extended properties. Rows whose bold value is true are
    /// drawn in bold.
    /// </summary>
    public void _ShowInNewWindow()
    {
        List<string> list = _Listado._ReportColumns;
        if (list.Count > 0)
        {
            string[] tcColumns = list.ToArray();
            ReorderTable(ref _Resultados, tcColumns);
        }

        DataGridView dataGridView = new DataGridView();
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.Location = new Point(0, 0);
        dataGridView.Name = "dataGridView1";
        dataGridView.AutoGenerateColumns = true;
        dataGridView.DataSource = _Resultados;
        new Form
        {
            WindowState = FormWindowState.Maximized,
            Controls = { dataGridView }
        }.Show();
        bool flag = false;
        List<string> list2 = _GetDeleteColumnsList(((DataTable)dataGridView.DataSource).Columns);
        int num = 0;
        foreach (DataColumn item in ((DataTable)dataGridView.DataSource).Columns)
        {
            flag = false;
            if (list.Count > 0)
            {
                if (list.Find((string lcColumna) => lcColumna == item.ColumnName) != null)
                {
                    flag = true;
                }
            }
            else
            {
                flag = true;
            }

            if (list2.Find((string lcColumna) => lcColumna.ToLower() == item.ColumnName.ToLower()) != null)
            {
                flag = false;
            }

            if (flag)
            {
                dataGridView.Columns[item.ColumnName].HeaderText = item.Caption;
                if (typeof(decimal) == item.DataType)
                {
                    dataGridView.Columns[item.ColumnName].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                if (item.ExtendedProperties["Mascara"] != null)
                {
                    dataGridView.Columns[item.ColumnName].DefaultCellStyle.Format = item.ExtendedProperties["Mascara"].ToString();
                }

                if (item.ExtendedProperties["Width"] != null)
                {
                    dataGridView.Columns[item.ColumnName].Width = Convert.ToInt32(item.ExtendedProperties["Width"]);
                }
            }
            else
            {
                dataGridView.Columns.Remove(item.ColumnName);
            }

            num++;
        }

        if (!((DataTable)dataGridView.DataSource).Columns.Contains("bold"))
        {
            return;
        }

        num = 0;
        foreach (DataRow item2 in ((DataTable)dataGridView.DataSource).Rows)
        {
            if (!string.IsNullOrWhiteSpace(item2["bold"].ToString()) && Convert.ToBoolean(item2["bold"]))
            {
                DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                dataGridViewCellStyle.Font = new Font(dataGridView.Font, FontStyle.Bold);
                // The row index follows the table order, since the grid is not sorted here.
                dataGridView.Rows[num].DefaultCellStyle = dataGridViewCellStyle;
            }

            num++;
        }
    }

    /// <summary>
    /// Returns the names of columns containing "bold" in any case, such as "Bold" and "isBoldRow";
    /// the list of words to match holds only that one.
    /// </summary>
    public List<string> _GetDeleteColumnsList(DataColumnCollection tColumns)
    {
        List<string> list = new List<string>();
        list.Add("bold");
        List<string> list2 = new List<string>();
        foreach (DataColumn tColumn in tColumns)
        {
            foreach (string item in list)
            {
                if (tColumn.ColumnName.Trim().ToLower().IndexOf(item.ToLower()) >= 0)
                {
                    list2.Add(tColumn.ColumnName);
                }
            }
        }

        return list2;
    }

    /// <summary>
    /// Opens a result window holding a clone of the report object, so each window keeps its own
    /// copy. A window opens while three or fewer are open, so up to four can exist; a fifth request
    /// shows a message. The window is registered, and all windows are retiled, before it is shown.
    /// </summary>
    private void _ShowFormListResultados()
    {
        if (_oListadoResultados.Count <= 3)
        {
            FormListadoResultados formListadoResultados = new FormListadoResultados();
            formListadoResultados._ColorFondoListadosOpciones = _ColorFondoListadosOpciones;
            formListadoResultados.FormClosing += loForm_FormClosing;
            formListadoResultados.Text = base.Text;
            _Listado._Pantalla = _Pantalla;
            formListadoResultados._Listado = _Listado._Clonar();
            formListadoResultados._ImprimirExportar.VerImportes0 = _Listado.VerImportes0;
            formListadoResultados._ImprimirExportar._Imprimir_CambiarFecha = _Listado._Imprimir_CambiarFecha;
            formListadoResultados._ImprimirExportar._Imprimir_CambiarNumPagina = _Listado._Imprimir_CambiarNumPagina;
            formListadoResultados._Listado._FormListadoResultados = formListadoResultados;
            formListadoResultados.StartPosition = FormStartPosition.Manual;
            formListadoResultados._FormListado = this;
            _AddResultados(formListadoResultados);
            _ReordenarFormListadoResultados();
            if (btDocGuardar != null)
            {
                formListadoResultados.WindowState = FormWindowState.Maximized;
                formListadoResultados._ShowDialog();
            }
            else if (_lShowDialog)
            {
                formListadoResultados._ShowDialog();
            }
            else
            {
                formListadoResultados._Show();
            }
        }
        else
        {
            _ShowError("No se pueden mostrar más de 4 pantallas de resultados para un mismo listado.");
        }
    }

    /// <summary>
    /// Tiles the result windows on the primary screen. Two windows split the width. Three or four
    /// use two rows at half the height, with the count rounded up to even and halved to give the
    /// number of columns. For three, the first two take the top halves and the third, with its
    /// width doubled, fills the bottom row; four make a 2-by-2 grid. A single window is centred and
    /// maximised. With no windows, and the form visible, top-level and not editing, saved
    /// configurations are reloaded into the combo.
    /// </summary>
    public void _ReordenarFormListadoResultados()
    {
        int count = _oListadoResultados.Count;
        if (count > 1)
        {
            int num = Screen.PrimaryScreen.WorkingArea.Width;
            int num2 = Screen.PrimaryScreen.WorkingArea.Height;
            if (count == 2)
            {
                num /= 2;
            }

            if (count > 2)
            {
                if (count % 2 != 0)
                {
                    count++;
                }

                count /= 2;
                num /= count;
                num2 /= 2;
            }

            Point location = new Point(0, 0);
            int num3 = 0;
            int num4 = 0;
            foreach (FormListadoResultados oListadoResultado in _oListadoResultados)
            {
                oListadoResultado.WindowState = FormWindowState.Normal;
                oListadoResultado.BringToFront();
                oListadoResultado.Location = location;
                if (num2 < oListadoResultado.MinimumSize.Height)
                {
                    oListadoResultado.MinimumSize = new Size(oListadoResultado.MinimumSize.Width, num2);
                }

                oListadoResultado.Height = num2;
                // Widening applies to the odd last window, which then fills its row.
                if (num3 > 0 && _oListadoResultados.Count <= num3 + 1 && (num3 + 1) % 2 != 0)
                {
                    num *= 2;
                }

                if (num2 < oListadoResultado.MinimumSize.Height)
                {
                    oListadoResultado.MinimumSize = new Size(num, oListadoResultado.MinimumSize.Height);
                }

                oListadoResultado.Width = num;
                // Y resets to 0 here; once the first row is full, the branch below moves each
                // following window to the second row.
                location = new Point(location.X + oListadoResultado.Width, 0);
                num3++;
                if (num3 >= count)
                {
                    location = ((num4 > 0) ? new Point(location.X, num2) : new Point(0, num2));
                    num4++;
                }
            }
        }
        else if (count == 1)
        {
            ReallyCenterToScreen(_oListadoResultados[0]);
            _oListadoResultados[0].WindowState = FormWindowState.Maximized;
        }
        else
        {
            if (count != 0 || _Editando || Parent != null || !Visible)
            {
                return;
            }

            DataTable toUserList = new DataTable();
            ((Listados)_Listado)._GetUserListUserC(ref toUserList);
            if (toUserList.Rows.Count > 1)
            {
                _ComboBusquedas.DataSource = toUserList;
                DataRow dataRow = Listados._FindConfigDefault(toUserList);
                if (dataRow != null)
                {
                    // The handler is unhooked while the default configuration is selected, so
                    // selecting it does not load its values.
                    _ComboBusquedas.SelectedIndexChanged -= _ComboBusquedas_SelectedIndexChanged;
                    _ComboBusquedas.SelectedValue = dataRow[_ComboBusquedas.ValueMember];
                    _ComboBusquedas.SelectedIndexChanged += _ComboBusquedas_SelectedIndexChanged;
                }

                if (_ComboBusquedas.Parent != null)
                {
                    _ComboBusquedas.Parent.Visible = true;
                }
            }
            else if (_ComboBusquedas.Parent != null)
            {
                _ComboBusquedas.Parent.Visible = false;
            }
        }
    }

    /// <summary>
    /// Centres the form within the working area of its screen, never above or left of that area.
    /// For a 1920-by-1040 area at the origin and an 800-by-600 form, the location is (560, 220); a
    /// form larger than the area is placed at the area's corner.
    /// </summary>
    protected void ReallyCenterToScreen(Form loForm)
    {
        if (!loForm.IsDisposed)
        {
            Rectangle workingArea = Screen.FromControl(loForm).WorkingArea;
            loForm.Location = new Point
            {
                X = Math.Max(workingArea.X, workingArea.X + (workingArea.Width - loForm.Width) / 2),
                Y = Math.Max(workingArea.Y, workingArea.Y + (workingArea.Height - loForm.Height) / 2)
            };
        }
    }

    /// <summary>
    /// Removes the closing window from the list, unhooks it and brings the rest forward. When none
    /// remain, it clears the result data and forces a garbage collection.
    /// </summary>
    private void loForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        FormListadoResultados formListadoResultados = (FormListadoResultados)sender;
        _oListadoResultados.Remove(formListadoResultados);
        formListadoResultados.FormClosing -= loForm_FormClosing;
        _BringToFront(tlFormulario: false, tlResultados: true);
        if (_oListadoResultados.Count == 0)
        {
            limpiarDatosComponentes();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }

    /// <summary>
    /// Clears the tables' rows before dropping references, on this form and in the report object.
    /// The report object's tables are cleared but kept.
    /// </summary>
    private void limpiarDatosComponentes()
    {
        if (_Resultados != null)
        {
            _Resultados.Clear();
        }

        if (_Listado != null)
        {
            if (_Listado._Resultados != null)
            {
                _Listado._Resultados.Clear();
            }

            if (_Listado._ResultadoOriginal != null)
            {
                _Listado._ResultadoOriginal.Clear();
            }
        }

        _Resultados = null;
        _oLastOpenedResultForm = null;
    }

    /// <summary>
    /// After closing, the results are cleared, the report object loses its filter and option maps
    /// and is dropped, and a garbage collection is forced.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        limpiarDatosComponentes();
        if (_Listado != null)
        {
            _Listado._Filtros = null;
            _Listado._Opciones = null;
        }

        _Listado = null;
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// Result windows are brought forward first, so the form, when requested, ends up on top.
    /// </summary>
    public void _BringToFront(bool tlFormulario = true, bool tlResultados = false)
    {
        if (tlResultados && _oListadoResultados.Count > 0)
        {
            foreach (FormListadoResultados oListadoResultado in _oListadoResultados)
            {
                oListadoResultado.BringToFront();
            }
        }

        if (tlFormulario)
        {
            BringToFront();
        }
    }

    /// <summary>
    /// For a result window: finds its grid by name, gives the grid the window's report object and
    /// loads the data.
    /// </summary>
    private void Form1_Shown(object sender, EventArgs e)
    {
        Control[] array = null;
        FormListadoResultados formListadoResultados = (FormListadoResultados)sender;
        array = formListadoResultados.Controls.Find("gridViewList1", searchAllChildren: true);
        if (array.Length != 0)
        {
            ((gridViewList)array[0])._Listado = formListadoResultados._Listado;
            formListadoResultados._LoadData(sender, e);
        }
    }

    /// <summary>
    /// Also records the window as the last one opened.
    /// </summary>
    public void _AddResultados(FormListadoResultados toForm)
    {
        _oListadoResultados.Add(toForm);
        _oLastOpenedResultForm = toForm;
    }

    /// <summary>
    /// Returns whether scheduled tasks may be created for this screen, and also stores that value
    /// for the base form.
    /// </summary>
    protected override bool _PresentarTareaProgramada()
    {
        bool flag = FUNCTIONS._PermitirCrearTareaProgramada(_Pantalla);
        _MostrarCrearTareaProgramada = flag;
        return flag;
    }

    /// <summary>
    /// Creates a scheduled task for this screen, run by a fixed system user. That user is first
    /// granted full access to the screen for the current company if it lacks it, and a user with no
    /// code is reloaded. The task name and description are "Proceso " or "Listado " plus the report
    /// name, depending on whether the type is 2.
    /// </summary>
    protected override void _CrearTareaProgramada(string tcPantalla)
    {
        if (_Listado == null)
        {
            _MessageBox("No se ha inicializado correctamente el listado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Abort);
            return;
        }

        Usuario usuario = new Usuario("SAGESYSTEM", bCargarAplicacionConfig: true);
        usuario._Load();
        if (usuario._Acceso(_Pantalla, true) != _TiposAccesosPantalla.Completo)
        {
            usuario._Acceso_Pantalla(_Pantalla, _TiposAccesosPantalla.Completo, true, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
        }

        string text = ((_Listado._PropiedadesListado["tipo"].ToString().Trim() == "2") ? "Proceso " : "Listado ");
        if (string.IsNullOrWhiteSpace(usuario._Codigo))
        {
            usuario = new Usuario("SAGESYSTEM", bCargarAplicacionConfig: true);
        }

        Usuario._This._CrearTareaAutomatica(text + _Listado._Nombre, text + _Listado._Nombre, _Pantalla, null, "", new List<string> { "TASK" }, false, usuario);
    }

    /// <summary>
    /// Hides the status bar and gives the footer's left cell back to the configurable-reports panel
    /// when there is one.
    /// </summary>
    public void OnCompleted()
    {
        _oStatusBar.Visible = false;
        if (_InformesConfigurables != null)
        {
            _oTable.Controls.Remove(_oStatusBar);
            _oTable.Controls.Add(_InformesConfigurables, 0, 0);
        }
    }

    /// <summary>
    /// Errors reported through the progress notifications are only logged.
    /// </summary>
    public void OnError(Exception error)
    {
        DB.Registrar_Error(error);
    }

    /// <summary>
    /// Percentages go straight into the progress bar, whose default range is 0 to 100;
    /// ToolStripProgressBar throws for values outside its range.
    /// </summary>
    public void OnNext(ProgresoProceso toProgreso)
    {
        if (toProgreso != null)
        {
            _oProgressBar.Value = toProgreso._Porcentage;
        }
    }

    /// <summary>
    /// Puts the status bar into the footer's left cell in place of the configurable-reports panel
    /// and clears its labels. It then starts the bar at the report object's initial percentage (0
    /// without a report object) and shows it 300 wide.
    /// </summary>
    public void OnStart()
    {
        if (_InformesConfigurables != null)
        {
            _oTable.Controls.Remove(_InformesConfigurables);
            _oTable.Controls.Add(_oStatusBar, 0, 0);
        }

        _oStatusLabel.Text = "";
        _oProgressBar.Value = obtenerValorInicialBarraProgreso();
        _oOperationLabel.Text = "";
        _oStatusBar.Visible = true;
        _oProgressBar.AutoSize = false;
        _oProgressBar.Width = 300;
    }

    private int obtenerValorInicialBarraProgreso()
    {
        if (_Listado == null)
        {
            return 0;
        }

        return _Listado.PorcentajeInicialNotificadorProgeso;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: OK and Cancel buttons with matching DialogResult values, the status bar
    /// with its label, progress bar and operation label in the footer table, a balloon tooltip, and
    /// Escape handling through KeyPress. _Pintar_Botones later reparents the buttons into the
    /// button flow panel.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.formul.Forms.FormListado));
        this.toolTipListado = new System.Windows.Forms.ToolTip(this.components);
        this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
        this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
        this._oStatusBar = new brinoria.objetos.ewstatusstrip();
        this._oStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this._oProgressBar = new System.Windows.Forms.ToolStripProgressBar();
        this._oOperationLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this._oTable = new brinoria.objetos.ewtablelayoutpanel();
        ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
        this._oStatusBar.SuspendLayout();
        this._oTable.SuspendLayout();
        this.SuspendLayout();
        this.toolTipListado.IsBalloon = true;
        this.btDocAceptar1._Tooltip = "";
        this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btDocAceptar1.Font = new System.Drawing.Font("Arial", 9.5F);
        this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
        this.btDocAceptar1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btDocAceptar1.Location = new System.Drawing.Point(109, 210);
        this.btDocAceptar1.Name = "btDocAceptar1";
        this.btDocAceptar1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.btDocAceptar1.Size = new System.Drawing.Size(114, 40);
        this.btDocAceptar1.TabIndex = 3;
        this.btDocAceptar1.Text = "&Aceptar";
        this.btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btDocAceptar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btDocAceptar1.UseVisualStyleBackColor = true;
        this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
        this.btDocCancelar1._Tooltip = "";
        this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btDocCancelar1.Font = new System.Drawing.Font("Arial", 9.5F);
        this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
        this.btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btDocCancelar1.Location = new System.Drawing.Point(225, 210);
        this.btDocCancelar1.Name = "btDocCancelar1";
        this.btDocCancelar1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.btDocCancelar1.Size = new System.Drawing.Size(114, 40);
        this.btDocCancelar1.TabIndex = 4;
        this.btDocCancelar1.Text = "&Cancelar";
        this.btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btDocCancelar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btDocCancelar1.UseVisualStyleBackColor = true;
        this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
        this._oStatusBar.AutoSize = false;
        this._oStatusBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        this._oStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._oStatusLabel,
            this._oProgressBar,
            this._oOperationLabel});
        this._oStatusBar.Location = new System.Drawing.Point(0, 0);
        this._oStatusBar.Name = "_oStatusBar";
        this._oStatusBar.Size = new System.Drawing.Size(347, 22);
        this._oStatusBar.SizingGrip = false;
        this._oStatusBar.TabIndex = 5;
        this._oStatusBar.Text = "ewstatusstrip1";
        this._oStatusLabel.Name = "_oStatusLabel";
        this._oStatusLabel.Size = new System.Drawing.Size(24, 17);
        this._oStatusLabel.Text = "    ";
        this._oProgressBar.Name = "_oProgressBar";
        this._oProgressBar.Size = new System.Drawing.Size(100, 16);
        this._oOperationLabel.Name = "_oOperationLabel";
        this._oOperationLabel.Size = new System.Drawing.Size(20, 17);
        this._oOperationLabel.Text = "   ";
        this._oTable.AutoSize = true;
        this._oTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this._oTable.ColumnCount = 2;
        this._oTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this._oTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._oTable.Controls.Add(this._oStatusBar, 0, 0);
        this._oTable.Font = new System.Drawing.Font("Arial", 9.5F);
        this._oTable.Location = new System.Drawing.Point(3, 182);
        this._oTable.Name = "_oTable";
        this._oTable.RowCount = 1;
        this._oTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._oTable.Size = new System.Drawing.Size(347, 22);
        this._oTable.TabIndex = 6;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.ClientSize = new System.Drawing.Size(347, 262);
        this.Controls.Add(this._oTable);
        this.Controls.Add(this.btDocCancelar1);
        this.Controls.Add(this.btDocAceptar1);
        this.Name = "FormListado";
        this.ShowIcon = false;
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormListado_KeyPress);
        ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
        this._oStatusBar.ResumeLayout(false);
        this._oStatusBar.PerformLayout();
        this._oTable.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
