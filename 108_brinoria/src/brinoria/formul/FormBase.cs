/*
 * Partial definition of the base window that the application's forms derive from; it holds
 * per-form state and the designer-visible properties that derived forms set. Several setters do
 * more than store a value: a new non-blank _Pantalla runs Constructor_Privado, the acronym and
 * suffix flags re-run Revisar_Titulo_Formulario, _BackColor and _AplicarEstilos re-run
 * _AplicarEstilo, and _ReadOnly pushes its value through setReadOnly starting at the form itself.
 * The tooltips, the general-options list and the panel helper are created on first read and reused
 * after that. The hidden WindowState uses that panel to cap MaximumSize before the form is
 * maximized.
 */
using CallaBex.ERP.SEPA;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CallaBex.Onboarding.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;
using CallaBex.ERP.SEPA.Properties;
using brinoria.empresa;
using brinoria.ewbase.Clases;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ProgressBar;
using brinoria.ewbase;

namespace brinoria.formul
{
    /// <summary>
    /// FormBase
    /// Formulario base a utilizar en toda la aplicacion
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Form))]
    public partial class FormBase : Form, IFormBase
    {
        private bool _lConnectFallido = false;
        private bool _lAutomatico = false;
        private eMotivoSoloLectura _motivoDeSoloLectura;
        private Timer _oTimerProperties = new Timer();
        private bool estiloRevisado = false;
        private InfoTooltip _oInfoToolTip;
        /// <summary>
        /// Stays null until _OpcionesGenerales is first read, which creates it.
        /// </summary>
        private BindingList<UserGenerales> _oOpcionesGenerales = null;
        private bool _lAccesoListasPrevias = false;
        private ContextMenuStrip contextMenuStripPantalla;
        private IContainer components;
        private ToolStripMenuItem nombreFormularioToolStripMenuItem;
        private ToolStripMenuItem gestiónDeFavoritosToolStripMenuItem;
        private ToolStripMenuItem gestiónDeAccesosToolStripMenuItem;
        private ToolStripMenuItem crearAccesoDirectoToolStripMenuItem;
        private ToolStripMenuItem crearApunteCalendarioItem;
        private ToolStripMenuItem listadosPersonalizablesEditarItem;
        private ToolStripMenuItem listadosPersonalizablesDuplicarItem;
        private ToolStripMenuItem ayudaPantallaToolStripMenuItem;
        private ToolStripMenuItem crearTareaProgramadaItem;
        private ToolStripMenuItem configuracionesUsuarioItem;
        private ToolStripMenuItem toolConfiguracionesToolStripMenuItem;
        private ToolStripSeparator configuracionesUsuarioItemSeparator;
        private ToolStripMenuItem ShowPropertiesToolStripMenuItem;
        private oResultadoAyuda _oResultadoAyuda;
        public ewErrorProvider _oErrorProvider;

        //Campos para ConfigUserOptions
        private _TiposFormulario _eTipoFormulario;
        /// <summary>
        /// The form's current and default user configuration; _ConfigUserForm and
        /// _ConfigUserFormPredet get and set them directly, with no validation.
        /// </summary>
        private ConfigUserForm _oConfigUserForm;
        private ConfigUserForm _oConfigUserFormPredet;
        private Dictionary<string, IConfigUserOption> dicAllConfigUserOptions;
        private Dictionary<string, Control> dicNoConfigUserOptions;
        private List<string> listConfigUserOptionsDisabled;
        protected bool _ConfigUserOptionsAllowed = false;
        protected bool _ConfigUserOptionsEditing = false;
        protected bool _ConfigUserOptionsLoading = false;
        protected bool _CargandoEstilo = false;
        private ToolTip _oToolTip;
        private bool _oReadOnly;
        private bool _bMostrarCrearTareaProgramada = false;
        private bool _bMostrarDuplicarListado = false;
        private ButtonTittle.IActiveMenu menu;
        private bool _lMensajeAccesoMostrado;
        /// <summary>
        /// Created on demand by _FormSagePanel, and only while that property's conditions hold.
        /// Once created it stays assigned, but the property returns null whenever those conditions
        /// stop holding.
        /// </summary>
        private brinoria.formul.Forms.FormSagePanel _oFormSagePanel;
        protected bool _messageBoxAutomatic = false;
        private bool disposed;

        // Handlers get the message's parameters by ref and may change them (see _MessageBox).
        public delegate void onMessageBoxBefore_Handler(ref MessageBoxParam toMessageBoxParam);
        /// <summary>
        /// Like the before handler, this receives the parameters by ref, so a subscriber can change
        /// or replace them before later subscribers see them.
        /// </summary>
        public delegate void onMessageBoxAfter_Handler(ref MessageBoxParam toMessageBoxParam);
        public delegate void onMessageBoxInvalidate_Handler(ref MessageBoxParam toMessageBoxParam);
        public event onMessageBoxBefore_Handler onMessageBoxBefore;
        public event onMessageBoxAfter_Handler onMessageBoxAfter;
        public event onMessageBoxInvalidate_Handler onMessageBoxInvalidate;

        //Variables para hacer el Flash de la Ventana
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// Windows message identifier for system-menu commands such as move, size and close, for
        /// use with the SendMessage import above.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;

        // variables para deshabilitar la x de la barra de título
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern bool EnableWindow(IntPtr hwnd, bool bEnable);

        /// <summary>
        /// Win32 call that moves a window, resizes it or changes its Z order in one step; uFlags
        /// choose which of these apply.
        /// </summary>
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr
        hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        /// <summary>
        /// Returns a device context for the whole window, including title bar and borders, rather
        /// than only the client area.
        /// </summary>
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern IntPtr GetWindowDC(IntPtr hwnd);

        /// <summary>
        /// Win32 message that turns a window's redrawing off (wParam false) or back on (true),
        /// which fits the bool wParam of the SendMessage declaration.
        /// </summary>
        private const int WM_SETREDRAW = 11;


        // Delegate para el prototipo de la funcion que recibe nuestro evento
        public delegate bool _ExecuteCommandBeforeHandler(Form toForm, IntPtr toParam);
        // Declaración publica del evento
        public event _ExecuteCommandBeforeHandler _ExecuteCommandBefore;

        // Delegate para el prototipo de la funcion que recibe nuestro evento
        public delegate void GetOpciones_Handler(EventArgsOpciones toEnventArgOpciones);
        // Declaración publica del evento
        public event GetOpciones_Handler _GetOpciones;

        // Delegate para el prototipo de la funcion que recibe nuestro evento
        public delegate void GetOpcionesHerramientas_Handler(EventArgsOpciones toEnventArgOpciones);
        // Declaración publica del evento
        public event GetOpcionesHerramientas_Handler _GetOpcionesHerramientas;

        #region Propiedades

        /// <summary>
        /// Setting this to a different value that is not blank runs Constructor_Privado, but not in
        /// the designer. Re-assigning the same value, or assigning null, empty or whitespace, only
        /// stores it. Example: "A" then "A" runs the constructor once; "A" then "B" runs it twice.
        /// </summary>
        [Browsable(false),
            Bindable(false),
            Category("Varios"),
            DefaultValue(typeof(string), ""),
            Description("Nombre del formulario equivalente de Zallavia."),
            Localizable(false),
            ]
        public virtual string _Pantalla
        {
            get { return _cPantalla; }
            set
            {
                bool diferent = (_cPantalla != value);

                // The new value is stored before Constructor_Privado runs, so that call reads the
                // new screen name.
                _cPantalla = value;
                if (diferent && !string.IsNullOrWhiteSpace(_cPantalla) && !this.DesignMode)
                {
                    Constructor_Privado();
                }
            }
        }

        /// <summary>
        /// Taken from the runtime type, so a derived form reports its own class name, not FormBase.
        /// </summary>
        public virtual string _IDScreen
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// A plain flag: assigning it triggers no restyling, unlike _AplicarEstilos.
        /// </summary>
        [Browsable(false),
            Bindable(false),
            Category("Varios"),
            DefaultValue(false),
            Description("Estilos revisados."),
            Localizable(false),
            ]
        public virtual bool _EstiloRevisado
        {
            get
            {
                return estiloRevisado;
            }
            set
            {
                estiloRevisado = value;
            }
        }

        /// <summary>
        /// Read-only here; there is no setter, so the value only changes through the backing field.
        /// </summary>
        public string _Sufijo
        {
            get { return _cSufijo; }

        }

        protected bool _ReusingFormSettings { get; set; }

        /// <summary>
        /// Every assignment rebuilds the title through Revisar_Titulo_Formulario, even when the
        /// value is unchanged.
        /// </summary>
        public bool _MostrarAcronimo
        {
            get { return _bMostrarAcronimo; }
            set
            {
                _bMostrarAcronimo = value;
                Revisar_Titulo_Formulario();
            }
        }

        /// <summary>
        /// Like _MostrarAcronimo, every assignment rebuilds the title.
        /// </summary>
        public bool _MostrarSufijo
        {
            get { return _bMostrarSufijo; }
            set
            {
                _bMostrarSufijo = value;
                Revisar_Titulo_Formulario();
            }
        }

        /// <summary>
        /// Muestra el texto del acrónimo de la empresa, o un vacío si está filtrado
        /// </summary>
        private string _Acronimo
        {
            get
            {
                string cAcronimo = string.Empty;

                // Gives text only when the company object is an Empresa instance with a non-empty
                // acronym; in every other case it returns an empty string. Example: acronym "XY"
                // yields "XY |".
                if (EW_GLOBAL._Empresa is empresa.Empresa && !string.IsNullOrEmpty(EW_GLOBAL._Empresa._Acronimo))
                {
                    cAcronimo = string.Format("{0} |", EW_GLOBAL._Empresa._Acronimo);
                }

                return cAcronimo;
            }
        }

        /// <summary>
        /// Obtiene o establece el tooltip de formulario
        /// </summary>
        private InfoTooltip _InfoToolTip
        {
            get
            {
                if (_oInfoToolTip == null)
                {
                    // Built once, using the form's Font at creation time, and reused after that.
                    // It starts inactive, so nothing shows until something activates it. When it
                    // does show, it appears at once (InitialDelay 0) and hides after five seconds
                    // (AutoPopDelay 5000 ms).
                    _oInfoToolTip = new InfoTooltip();
                    _oInfoToolTip._Font = Font;
                    _oInfoToolTip.AutoPopDelay = 5000;
                    _oInfoToolTip.InitialDelay = 0;
                    _oInfoToolTip.ReshowDelay = 250;
                    _oInfoToolTip.ShowAlways = true;
                    _oInfoToolTip.Active = false;
                }

                return _oInfoToolTip;
            }
        }

        public BindingList<UserGenerales> _OpcionesGenerales
        {
            get
            {
                // Created empty on first read, so callers never receive null.
                if (_oOpcionesGenerales == null) { _oOpcionesGenerales = new BindingList<UserGenerales>(); }
                return _oOpcionesGenerales;
            }
        }

        /// <summary>
        /// Devuelve el text del formulario con o sin acrónimo (en función del parámetro)
        /// </summary>
        /// <param name="tlAcronimo"></param>
        /// <returns></returns>
        public string _ObtenerText(bool tlAcronimo = false)
        {
            string cText = this.Text;

            // The title already matches the request when the acronym is both shown and wanted, or
            // neither shown nor wanted; then Text is returned as it is. Otherwise, asking for the
            // acronym prepends it, and asking to leave it out while it is shown strips it with
            // _EliminarAcronimo. Example: acronym hidden, tlAcronimo true, Text "Ventas", acronym
            // "XY" gives "XY | Ventas".
            if ((_MostrarAcronimo && tlAcronimo) || (!_MostrarAcronimo && !tlAcronimo))
            {
                cText = this.Text;
            }
            else if (tlAcronimo)
            {
                cText = string.Format("{0} {1}", _Acronimo, this.Text);
            }
            else if (_MostrarAcronimo)
            {
                cText = _EliminarAcronimo(this.Text);
            }

            return cText;
        }

        [
        Browsable(false),
        Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Obtiene o establece si el formulario debe controlar los permisos de usuario."),
        Localizable(false),
        ]
        public virtual bool _Gestionar_permisos
        {
            get
            {
                return _lGestionPermisos;
            }
            set
            {
                _lGestionPermisos = value;
            }
        }

        [
        Browsable(false),
        Bindable(false),
        Category("Varios"),
        DefaultValue(false),
        Description("Obtiene o establece si se tiene acceso al formulario en modo Listas previas"),
        Localizable(false),
        ]
        public bool AccesoListasPrevias
        {
            get
            {
                return _lAccesoListasPrevias;
            }
            set
            {
                _lAccesoListasPrevias = value;
            }
        }

        [
        Browsable(false),
        Bindable(false),
        Category("Varios"),
        DefaultValue(_TiposAccesosPantalla.Completo),
        Description("Nivel de acceso del usuario en el formulario actual."),
        Localizable(false),
        ]
        virtual public _TiposAccesosPantalla _NivelAcceso
        {
            get
            {
                return _nNivelAcceso;
            }
            set
            {
                _nNivelAcceso = value;
            }
        }

        public _TiposFormulario _TipoFormulario
        {
            get
            {
                return _eTipoFormulario;
            }
            set
            {
                _eTipoFormulario = value;
            }
        }

        public ConfigUserForm _ConfigUserForm
        {
            get
            {
                return _oConfigUserForm;
            }

            set
            {
                _oConfigUserForm = value;
            }
        }

        public ConfigUserForm _ConfigUserFormPredet
        {
            get { return _oConfigUserFormPredet; }
            set { _oConfigUserFormPredet = value; }
        }

        /// <summary>
        /// Obtiene o establece el color de fondo del control.
        /// </summary>
        [Bindable(false),
        Category("Varios_Apariencia"),
        DefaultValue(typeof(Color), "Control"),
        Description("Obtiene o establece el color de fondo del control."),
        Localizable(false),
        DisplayName("Color del fondo")
        ]
        public Color _BackColor
        {
            get
            {
                return _eBackColor;
            }
            set
            {
                // Stored before _AplicarEstilo runs. That call happens on every assignment,
                // including when the value is unchanged.
                _eBackColor = value;
                _AplicarEstilo();
            }
        }

        /// <summary>
        /// Obtiene o establece si el formulario aplica los estilos de colores seleccionado.
        /// </summary>
        [
        Category("Varios_Apariencia"),
        DefaultValue(true),
        Description("Aplicar estilos visuales al control."),
        DisplayName("Aplicar estilos"),
        ]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                // Like _BackColor, every assignment re-runs _AplicarEstilo, so switching styles
                // off also goes through the styling code.
                _bAplicarEstilos = value;
                _AplicarEstilo();
            }
        }
        public virtual void _ResetAllProperties(bool tbRestablecer = false)
        {
            // Goes through the _BackColor setter, so _AplicarEstilo runs even when tbRestablecer
            // is false. Only when it is true are the form's objects also repainted.
            _BackColor = _eDefaultBackColor;

            if (tbRestablecer)
            {
                FUNCIONESESTILOS._RepintarObjectesForm(this, true, false);
            }

        }

        /// <summary>
        /// a partir del name del control busca el control en la pantalla
        /// </summary>
        /// <param name="tcControlName"></param>
        /// <returns></returns>
        public Control _FindControl(string tcControlName)
        {
            Control oControl = null;
            // Searches nested child controls at every depth by Name. The first match is returned;
            // when several controls share the name, the others are ignored, and when none match
            // the result is null.
            Control[] oLista = this.Controls.Find(tcControlName, true);

            if (oLista.Length > 0)
            {
                oControl = oLista[0];
            }

            return oControl;
        }


        /// <summary>
        /// Permite asignar tooltips a los controles del formulario.
        ///  Es necesario agregar una clase ToolTip al formulario y asignarla a esta propiedad.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(string), ""),
        Description("Permite asignar tooltips a los controles del formulario.\n Es necesario agregar una clase ToolTip al formulario y asignarla a esta propiedad."),
        Localizable(false),
        DisplayName("ToolTip")
        ]
        public System.Windows.Forms.ToolTip _ToolTip
        {
            get
            {
                // Created lazily when nothing has been assigned. Assigning null makes the next
                // read create a new ToolTip.
                if (_oToolTip == null)
                {
                    _oToolTip = new ToolTip();
                }

                return _oToolTip;

            }
            set
            {
                _oToolTip = value;

            }
        }

        /// <summary>
        /// Obtiene o establece si el control es ReadOnly(solo lectura)
        /// </summary>
        [DefaultValue(false)]
        public virtual bool _ReadOnly
        {
            get { return _oReadOnly; }
            set
            {
                // Every assignment, even of the current value, applies the read-only state again
                // through setReadOnly, starting at the form.
                _oReadOnly = value;

                setReadOnly(this, _oReadOnly);
            }
        }

        /// <summary>
        /// Obtiene o establece si el formulario muestrail menú de opciones del botón en la barra
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(false),
        Description("Muestra el botón opciones de pantalla en la barra de título del formulario."),
        Localizable(false),
        DisplayName("MenuOpcionesBoton")
        ]
        public bool _MenuOpcionesBoton
        {
            // Also decides whether _FormSagePanel exists: when this is false that property returns
            // null, and maximizing through WindowState does no size capping.
            get
            {
                return _bMenuOpcionesBoton;
            }
            set
            {
                _bMenuOpcionesBoton = value;
            }
        }

        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Muestra el acceso a favoritos en el menú de opciones de la barra"),
        Localizable(false),
        DisplayName("MostrarAccesoFavoritos")
        ]
        public bool _MostrarAccesoFavoritos
        {
            get
            {
                return _bMostrarAccesoFavoritos;
            }
            set
            {
                _bMostrarAccesoFavoritos = value;
            }
        }

        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Muestra el acceso a crear accesos directos en el menú de opciones de la barra"),
        Localizable(false),
        DisplayName("MostrarCrearAccesoDirecto")
        ]
        public bool _MostrarCrearAccesoDirecto
        {
            get
            {
                return _bMostrarCrearAccesoDirecto;
            }
            set
            {
                _bMostrarCrearAccesoDirecto = value;
            }
        }


        /// <summary>
        /// A plain flag; assigning it has no side effect.
        /// </summary>
        public bool _MostrarCrearTareaProgramada
        {
            get { return _bMostrarCrearTareaProgramada; }
            set { _bMostrarCrearTareaProgramada = value; }
        }


        /// <summary>
        /// A plain flag; assigning it has no side effect.
        /// </summary>
        public bool _MostrarDuplicarListado
        {
            get { return _bMostrarDuplicarListado; }
            set { _bMostrarDuplicarListado = value; }
        }

        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Muestra el acceso a gestión de accesos en el menú de opciones de la barra"),
        Localizable(false),
        DisplayName("MostrarGestionAccesos")
        ]
        public bool _MostrarGestionAccesos
        {
            get
            {
                return _bMostrarGestionAccesos;
            }
            set
            {
                _bMostrarGestionAccesos = value;
            }
        }

        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Muestra el triangulo para titulo, favoritos, accesos"),
        Localizable(false),
        DisplayName("_TrianguloPantallaActivo")
        ]
        public bool _TrianguloPantallaActivo
        {
            // Always reads false, and assigned values are discarded.
            get
            {
                return false;
            }
            set
            {

            }
        }

        ///<summary>
        /// Obtiene o establece un boton de ayuda para el título del formulario
        ///</summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Muestra el botón ayuda en el título del formulario"),
        Localizable(false),
        DisplayName("_BotonAyuda")
        ]
        public eAyudaContextual _BotonAyuda
        {
            // Only stores the value; nothing happens on assignment.
            get { return botonayuda; }
            set
            {
                botonayuda = value;
            }
        }

        /// <summary>
        /// Muestra o oculta la ayuda contextual F1
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Muestrar la ayuda de Sage50 al pulsar F1"),
        Localizable(false),
        DisplayName("MostrarAyudaF1")
        ]
        public bool _MostrarAyudaF1
        {
            // Only stores the value; nothing happens on assignment.
            get { return mostrarayudaf1; }
            set
            {
                mostrarayudaf1 = value;
            }
        }

        #region BINDER

        public Dictionary<string, IDisposable> _BindForm
        {
            // Returns the stored dictionary itself rather than a copy, so callers can add or
            // remove entries; there is no setter.
            get { return _dictBindForm; }
        }

        #endregion

        #endregion

        #region SagePanel
        private FormSagePanel _FormSagePanel
        {
            get
            {
                // A panel is returned only when EsPantalla0 is false, the options button is
                // enabled and the form has a border. If any of these fails the result is null on
                // every read, whether or not a panel was created earlier.
                if (!EsPantalla0 && _MenuOpcionesBoton && FormBorderStyle != System.Windows.Forms.FormBorderStyle.None)
                {
                    if (_oFormSagePanel == null)
                    {
                        // Created once with this form as its owner, then reused on later reads.
                        _oFormSagePanel = new FormSagePanel(this);
                    }
                    return _oFormSagePanel;
                }
                return null;
            }

        }

        /// <summary>
        /// Hides Form.WindowState with new, so the capping only runs when the assignment goes
        /// through a FormBase-typed reference. Code that sets it through a plain Form reference
        /// goes straight to the base property.
        /// </summary>
        public new System.Windows.Forms.FormWindowState WindowState
        {
            get { return base.WindowState; }
            set
            {
                if (value == System.Windows.Forms.FormWindowState.Maximized && _FormSagePanel != null)
                {
                    // MaximumSize is set before the state changes, so the maximized window takes
                    // the bound that the panel computes for this form.
                    MaximumSize = _FormSagePanel._GetMaximunSize(this);
                }
                base.WindowState = value;
            }
        }

        private List<IButtonBarraHerram> _oListButtonsSagePanel;
        private string _ControlNameShowing;
        private bool _lPresentandoAyuda;
        /// <summary>
        /// Declared alongside the help fields; nothing in this part of the class reads or assigns
        /// it.
        /// </summary>
        private BackgroundWorker _oBackgroundWorker;
        private FormPanelNotificaciones _oFormAyuda;
        private bool _lPantalla0Showed;
        private bool _lPantalla0ShowAfterLogin;

        #endregion
        /// <summary>
        /// Read-only view of _messageBoxAutomatic; derived forms change it through the protected
        /// field.
        /// </summary>
        public bool _MessageBoxAutomatic
        {
            get { return _messageBoxAutomatic; }
        }

    }

}
