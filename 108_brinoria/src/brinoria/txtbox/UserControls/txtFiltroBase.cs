using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.images;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    public partial class txtFiltroBase : ewFiltro
    {
        /// <summary>
        /// Lower-bound code box. It is created in _InitFiltrosDesdeHasta and its _Codigo is bound
        /// to this control's _Desde in _InicializarControles.
        /// </summary>
        public ewtxtcodlabel _oFiltroDesde;
        /// <summary>
        /// Upper-bound code box, bound to _Hasta. When _Intervalo is false, the layouts show only
        /// this box, with its own label.
        /// </summary>
        public ewtxtcodlabel _oFiltroHasta;
        /// <summary>
        /// Backing value for _ValidarCodigo. The setter pushes it into both boxes, and OnLoad
        /// forces it back to false once loading ends.
        /// </summary>
        private bool _bValidarCodigo;
        /// <summary>
        /// Filter notified after each code change through the _Evaluar_CodigoCambiado_* hooks. The
        /// _FiltroRelacionado setter also sets the target's _oFiltroMaster to this instance.
        /// </summary>
        private txtFiltroBase _oFiltroRelacionado;
        protected internal txtFiltroBase _oFiltroMaster;
        /// <summary>
        /// BackColor captured at the end of _Init, before any active-filter coloring has been
        /// applied.
        /// </summary>
        private Color loColorBack;
        protected internal bool _lClonandoObjeto;
        /// <summary>
        /// One ToolTip shared by the whole filter. _SetToolTips hands this same object to both code
        /// boxes.
        /// </summary>
        private ToolTip _oToolTip;
        /// <summary>
        /// 30x29 size used for the list button in _Init and in the Graficos, ShortLine and Listados
        /// layouts. The compact layouts use 30x26 instead.
        /// </summary>
        private Size _oSizeBrowser = new Size(30, 29);
        /// <summary>
        /// Image placed at the right edge of the frame, only in the Compacto2Lineas layout.
        /// </summary>
        private PictureBox _oImagen = new PictureBox();
        /// <summary>
        /// Plus/minus icon added after the title in the Graficos layouts when grouping is active.
        /// Its Tag records whether the group is currently collapsed.
        /// </summary>
        protected PictureBox _oImagenAgrupaciones = new PictureBox();
        /// <summary>
        /// Map from code to description, filled from list selections and typed codes. Every
        /// addition checks ContainsKey first, so when a code comes back the first description
        /// stored is kept.
        /// </summary>
        public Dictionary<string, string> _ListaDescripciones { get; } = new Dictionary<string, string>();
        /// <summary>
        /// When false, the filter takes a single value: the From box is disabled or hidden, and the
        /// checkbox and list button are hidden.
        /// </summary>
        private bool _lIntervalo = true;
        private bool _lMostrar_Mante = true;
        /// <summary>
        /// Decides whether keys returned by the list browser are trimmed before entering _Lista.
        /// _InicializarControles reloads it from the From box.
        /// </summary>
        private bool _lTrim_Codigo_Seleccionado = true;
        private bool _lMostrar_Browser = true;

        /// <summary>
        /// Only the Graficos layout reads this flag; the other layouts set the label's visibility
        /// themselves.
        /// </summary>
        [DefaultValue(true)]
        [Description("Establece la visibilidad del label DESDE")]
        public bool _MostrarLabelDesde { get; set; } = true;

        [DefaultValue(true)]
        [Description("Establece la visibilidad del label HASTA")]
        public bool _MostrarLabelHasta { get; set; } = true;

        /// <summary>
        /// Requested visibility for the checkbox and the list button. Either control is shown only
        /// when its flag and _lIntervalo are both true.
        /// </summary>
        private bool _lMostrarCheckTodos = true;
        private bool _lMostrarBotonLista = true;
        /// <summary>
        /// Multi-select browser behind the list button, configured by Configurar_btBrowser from the
        /// From box's browse settings. Event logic uses this field directly, while layout and
        /// imagery go through ControlBtBrowserLista.
        /// </summary>
        protected btBrowser btBrowserLista = new btBrowser();

        [DefaultValue(false)]
        [Browsable(false)]
        public bool _ValidarCodigo
        {
            get
            {
                return _bValidarCodigo;
            }
            set
            {
                // Stores the flag and propagates it at once to whichever code boxes already exist.
                _bValidarCodigo = value;
                _EstableceEstadoValidarCodigo(_bValidarCodigo);
            }
        }

        //Lista de filtros no admitidos 
        public List<Type> _TypesNoIncluidos
        {
            get
            {
                // Builds a new list on every read, so callers cannot alter the set. Types listed
                // here skip automatic alignment in _EstableceValores unless the From box is
                // hidden. _oFiltroHasta__Browser_Click_Before checks this list against the To box
                // and, on a match, narrows the To browser to codes at or above From.
                return new List<Type>()
                {
                    typeof(txtArqueo),
                    typeof(txtAsiento),
                    typeof(txtMeses),
                    typeof(txtMesesPartido),
                    typeof(txtPeriodo),
                    typeof(txtPeriodoExtendido),
                    typeof(txtAlbaranProduccionFab),
                    typeof(txtAlbaranTransformacionFab)
                };
            }
        }

        public override List<string> _Lista
        {
            get
            {
                return base._Lista;
            }
            set
            {
                // Stores the list in the base first, so Validar_Lista_Establecida sees the new
                // contents.
                base._Lista = value;
                // Revalidates only when the From box has no full code list, or when the count
                // differs from it. Example: with 20 codes in _ListaTodosCodigos, assigning 20
                // codes skips the call; assigning 3 disables both boxes and shows the check_all
                // icon; assigning 0 re-enables them.
                if (_oFiltroDesde._ListaTodosCodigos.Count <= 0 || value.Count != _oFiltroDesde._ListaTodosCodigos.Count)
                {
                    Validar_Lista_Establecida(true);
                }
            }
        }

        [DefaultValue(true)]
        [Description("Funcionamiento sin opcion de definir DESDE")]
        public override bool _Intervalo
        {
            get { return _lIntervalo; }
            set
            {
                // Only stored here; the visible effect comes at the next layout, where
                // Inicializar_Estilos and _Modificar_Estilo_Visual read _lIntervalo.
                _lIntervalo = value;
            }
        }

        [DefaultValue(true)]
        [Description("Establece la visibilidad de los mantenimientos")]
        public bool _Mostrar_Mante
        {
            get { return _lMostrar_Mante; }
            set
            {
                // Propagated immediately when the boxes exist. Every layout mode copies it into
                // both boxes again.
                _lMostrar_Mante = value;
                if (_oFiltroDesde != null)
                {
                    _oFiltroDesde._Mostrar_Mante = value;
                }
                if (_oFiltroHasta != null)
                {
                    _oFiltroHasta._Mostrar_Mante = value;
                }
            }
        }

        [DefaultValue(true)]
        [Description("Establece la visibilidad de los mantenimientos")]
        public bool _Mostrar_Browser
        {
            get { return _lMostrar_Browser; }
            set
            {
                // Same propagation as _Mostrar_Mante, applied to the boxes' browse buttons.
                _lMostrar_Browser = value;
                if (_oFiltroDesde != null)
                {
                    _oFiltroDesde._Mostrar_Browser = value;
                }
                if (_oFiltroHasta != null)
                {
                    _oFiltroHasta._Mostrar_Browser = value;
                }
            }
        }

        [DefaultValue(true)]
        [Description("Establece la visibilidad del check Todos")]
        public bool _MostrarCheckTodos
        {
            get { return _lMostrarCheckTodos; }
            set
            {
                _lMostrarCheckTodos = value;
                // Visible only in interval mode. For example, with _Intervalo false the checkbox
                // stays hidden even when the value is true.
                ewchkboxTodos.Visible = _lIntervalo && value ? true : false;
            }
        }

        [DefaultValue(true)]
        [Description("Establece la visibilidad del botón Lista")]
        public bool _MostrarBotonLista
        {
            get { return _lMostrarBotonLista; }
            set
            {
                _lMostrarBotonLista = value;
                // Goes through ControlBtBrowserLista, so a derived replacement for the list button
                // is shown or hidden the same way.
                ControlBtBrowserLista().Visible = _lIntervalo && value ? true : false;
            }
        }

        public txtFiltroBase _FiltroRelacionado
        {
            get { return _oFiltroRelacionado; }
            set
            {
                // Assigning a filter records this instance as its master, keeping the link in both
                // directions. Assigning null clears this instance's own _oFiltroMaster. The
                // _FiltroRelacioando_Establecido event fires in both cases, after the links are
                // updated.
                _oFiltroRelacionado = value;
                if (value == null)
                {
                    _oFiltroMaster = null;
                }
                else
                {
                    _oFiltroRelacionado._oFiltroMaster = this;
                }

                if (_FiltroRelacioando_Establecido != null)

                    _FiltroRelacioando_Establecido.Invoke();
            }
        }
        /// <summary>
        /// Raised by the _FiltroRelacionado setter once the new link is in place.
        /// </summary>
        public event Delegar_FiltroRelacionado_Establecido _FiltroRelacioando_Establecido;

        /// <summary>
        /// Signature of the handler for _FiltroRelacioando_Establecido; it takes no arguments.
        /// </summary>
        public delegate void Delegar_FiltroRelacionado_Establecido();

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                // Copies the color to the list button and to both inner browse buttons, so they
                // share the filter's background.
                base.BackColor = value;
                ControlBtBrowserLista().BackColor = value;
                if (_oFiltroDesde != null)
                {
                    _oFiltroDesde._btBrowser.BackColor = value;
                }
                if (_oFiltroHasta != null)
                {
                    _oFiltroHasta._btBrowser.BackColor = value;
                }
            }
        }
        private ewcombobox loComboDesign = new ewcombobox();
        /// <summary>
        /// Fixed width used by the Colapsible layout, which also reports it as _MinDrawSize.
        /// </summary>
        private int _nMinDrawSizeColapsible = 325;
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Obtiene o establece un tooltip para el control")]
        public string _TooltipText { get; set; } = "Permite acotar los datos que se van a procesar";

        [Category("Varios")]
        [DefaultValue("")]
        [Description("Obtiene o establece el objeto Tooltip del control")]
        public ToolTip _ToolTip
        {
            get { return _oToolTip; }
            set
            {
                _oToolTip = value;
                // _SetToolTips dereferences _oToolTip, so it runs only for a non-null value.
                if (value != null)
                {
                    _SetToolTips();
                }
            }
        }
        protected virtual void _SetToolTips()
        {
            _oToolTip.SetToolTip(this, _TooltipText);
            // Both boxes receive the same ToolTip before each is asked to set its own tips. The
            // checkbox and the list button are then labelled; the list button's tip goes through
            // its ewbutton _Tooltip property.
            _oFiltroDesde.toolTipTxtCodLabel = _oFiltroHasta.toolTipTxtCodLabel = _ToolTip;
            _oFiltroDesde._SetToolTips();
            _oFiltroHasta._SetToolTips();
            _oToolTip.SetToolTip(ewchkboxTodos, "Cuando está activo todos los valores son válidos");
            (ControlBtBrowserLista() as ewbutton)._Tooltip = "Permite seleccionar valores de una lista";
        }

        public virtual void _Focus(bool tbHasta = false)
        {
            // The To box is chosen only when it is requested and already holds a code (_lHasta);
            // otherwise focus goes to From. Select activates the user control first, so the inner
            // focus call lands inside it.
            ewtxtcodlabel loFiltro = tbHasta && _lHasta ? _oFiltroHasta : _oFiltroDesde;
            Select();
            loFiltro._setTxtBoxFocus();
        }

        /// <summary>
        /// Read from the global variable once per instance, at construction. When true, the title
        /// is not bold, the Colapsible box width is 165 and the inner buttons skip styling.
        /// </summary>
        bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        /// <summary>
        /// Both constructors run the same _Init; the second one also passes its editing flag to the
        /// base.
        /// </summary>
        public txtFiltroBase()
        {
            _Init();
        }

        public txtFiltroBase(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        public virtual void _InitFiltrosDesdeHasta()
        {
            // Returns early when the boxes already exist, so a second call keeps the current boxes
            // and their state.
            if (_oFiltroDesde != null)
            {
                return;
            }
            _oFiltroDesde = new ewtxtcodlabel();
            _oFiltroHasta = new ewtxtcodlabel();
        }

        public override void _ReadDataBindings()
        {
            base._ReadDataBindings();
            // Re-reads the first binding of each box, so the box shows the current _Desde/_Hasta
            // value. Boxes without bindings are left as they are.
            if (_oFiltroHasta != null && _oFiltroHasta != null && _oFiltroHasta.DataBindings.Count > 0)
            {
                _oFiltroHasta.DataBindings[0].ReadValue();
            }

            if (_oFiltroDesde != null && _oFiltroDesde != null && _oFiltroDesde.DataBindings.Count > 0)
            {
                _oFiltroDesde.DataBindings[0].ReadValue();
            }
        }

        public virtual void _Init()
        {
            // This must come before the _Lista assignment below, because the _Lista setter reads
            // _oFiltroDesde._ListaTodosCodigos.
            _InitFiltrosDesdeHasta();
            InitializeComponent();

            ewlabelTitulo.Name = "ewlabelTitulo";
            ewlabelDesde.Name = "ewlabelDesde";
            ewlabelHasta.Name = "ewlabelHasta";

            // Starts with an empty list. Through the setter this can run
            // Validar_Lista_Establecida, which for an empty list enables the boxes and sets the
            // empty-list icon.
            _Lista = new List<string>();
            // The description defaults to the runtime type name, so each subclass gets its own.
            _Descripcion = GetType().Name;
            ewRecuadro1.Text = _TituloFiltro;
            oPanelColapsible._Titulo = _TituloFiltro;

            ewchkboxTodos.Text = "Todos";
            ewchkboxTodos.AutoSize = true;
            // A new filter starts with every value accepted.
            ewchkboxTodos.Checked = true;

            ewlabelDesde.Text = "Desde";
            ewlabelDesde.AutoSize = true;
            ewlabelHasta.Text = "Hasta";
            ewlabelHasta.AutoSize = true;
            // Configured through ControlBtBrowserLista, so a derived replacement button gets the
            // same tab stop, size, docking and anchoring.
            ControlBtBrowserLista().TabStop = false;
            ControlBtBrowserLista().Size = _oSizeBrowser;
            ControlBtBrowserLista().Dock = DockStyle.None;
            ControlBtBrowserLista().Anchor = AnchorStyles.Top | AnchorStyles.Left;
            ControlBtBrowserLista().Text = "";

            ControlBtBrowserLista().Name = "btBrowserLista";
            ControlBtBrowserLista().Name = "ewchkboxTodos";

            // Double buffering cuts the flicker while the layout modes move many children at once.
            DoubleBuffered = true;
            // Captures the starting color before active-filter coloring changes it.
            loColorBack = BackColor;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Event wiring and data bindings are set up only at run time; the designer never
            // executes _InicializarControles.
            if (!DesignMode)
            {
                _InicializarControles();
            }
            // With the normal appearance, the checkbox takes its text color from the From label's
            // style. Other appearances keep their own color.
            if (ewchkboxTodos.Appearance == Appearance.Normal)
            {
                ewchkboxTodos.ForeColor = ewlabelDesde._PropiedadesDeEstilos._ColorFuente;
            }
            // Neutral colors are shown when every value is accepted or the control is disabled;
            // filter colors are shown otherwise.
            if (ewchkboxTodos.Checked || !Enabled)
            {
                _DesactivateFilterColor(this);
            }
            else
            {
                _ActivateFilterColor(this);
            }


            // These run after _InicializarControles, so once loaded the boxes neither validate
            // codes nor offer to create missing records.
            _ValidarCodigo = false;
            _oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            _oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            // From here on, _EstableceValores and _ValidarFiltro act. Code changes made during
            // setup before this point are never aligned or reset.
            _lAntes_del_Load = false;
        }

        private void _EstableceEstadoValidarCodigo(bool tbValidarCodigo)
        {
            // Each box is updated only if it exists, so the setter also works before
            // _InitFiltrosDesdeHasta has run.
            if (_oFiltroHasta != null)
            {
                _oFiltroHasta._Validar_Codigo = tbValidarCodigo;
            }
            if (_oFiltroDesde != null)
            {
                _oFiltroDesde._Validar_Codigo = tbValidarCodigo;
            }
        }

        public void _ActivarDesactivarFiltro(bool lbActivar)
        {
            if (lbActivar)
            {
                Enabled = true;
                // In WinForms, Enabled can still read false after being set to true when a parent
                // control is disabled. This check then keeps the neutral colors.
                if (ewchkboxTodos.Checked || !Enabled)
                {
                    _DesactivateFilterColor(this);
                }
                else
                {
                    _ActivateFilterColor(this);
                }
            }
            else
            {
                Enabled = false;
                // A disabled filter always shows neutral colors, whatever its values.
                _DesactivateFilterColor(this);
            }
        }

        protected void _InicializarControles()
        {
            // The browser is configured first, so the list browser has copied the From box's
            // settings before any click can happen.
            Configurar_btBrowser();

            _EventosActivar(this);

            // Empty codes are allowed in both boxes; an empty box means no bound on that side.
            _oFiltroHasta._Control_Valor_Vacio = false;
            _oFiltroDesde._Control_Valor_Vacio = false;

            // Each box's _Codigo is bound two-way to this control's _Desde/_Hasta. The bindings
            // are cleared first because WinForms throws when a second binding targets the same
            // property.
            _oFiltroDesde.DataBindings.Clear();
            _oFiltroDesde.DataBindings.Add("_Codigo", this, nameof(_Desde));
            _oFiltroHasta.DataBindings.Clear();
            _oFiltroHasta.DataBindings.Add("_Codigo", this, nameof(_Hasta));

            // The boxes' own labels are hidden because this control shows its own Desde/Hasta
            // labels.
            _oFiltroDesde._Esconder_Label = true;
            _oFiltroHasta._Esconder_Label = true;

            // Multiple selection is handled by the list button, so the boxes never ask the user
            // about it.
            _oFiltroDesde._Consultar_Usuario_Seleccion_Multiple = false;
            _oFiltroHasta._Consultar_Usuario_Seleccion_Multiple = false;

            // Saves the To browser's condition before any click changes it, so each later click
            // can rebuild the condition from this original.
            lcCondicionOriginal = _oFiltroHasta._Browser_Condicion;
            // The icon reflects whether the list browser already holds selected codes.
            if (btBrowserLista._Codigo_List == null || btBrowserLista._Codigo_List.Count == 0)
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;
            }
            else
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_all_16;
            }
            btBrowserLista.Text = "";

            // The From box's current settings become the control's values, so settings made
            // directly on the box win over earlier ones made on the control.
            _lMostrar_Mante = _oFiltroDesde._Mostrar_Mante;
            _lMostrar_Browser = _oFiltroDesde._Mostrar_Browser;
            _lTrim_Codigo_Seleccionado = _oFiltroDesde._Trim_Codigo_Seleccionado;

            #region Estilos
            // When no mode was chosen, the Graficos layout is assigned through the _ModoVisual
            // property.
            if (_eModoVisual == ewFiltro.ModoVisual.None)
            {
                _ModoVisual = ewFiltro.ModoVisual.Graficos;
            }
            #endregion
        }

        protected void _EventosActivar(txtFiltroBase toControl)
        {
            // Detaches first, so a repeated call never leaves a handler subscribed twice.
            _EventosDesactivar(toControl);

            // The handlers belong to this instance even when toControl is another filter.
            toControl.btBrowserLista._Click_Before += BtBrowserLista__Click_Before;
            toControl.btBrowserLista._Click_After += BtBrowserLista__Click_After;
            toControl._oFiltroDesde._Codigo_Cambiado += FiltroDesde__Codigo_Cambiado;
            toControl._oFiltroHasta._Codigo_Cambiado += FiltroHasta__Codigo_Cambiado;
            toControl._oFiltroHasta._Browser_Click_Before += _oFiltroHasta__Browser_Click_Before;
            toControl.ewchkboxTodos.CheckedChanged += EwchkboxTodos_CheckedChanged;
            toControl._oFiltroDesde._Codigo_Cambiado_Validated += DesdeHasta__Codigo_Cambiado_Validated;
            toControl._oFiltroHasta._Codigo_Cambiado_Validated += DesdeHasta__Codigo_Cambiado_Validated;
        }

        private void DesdeHasta__Codigo_Cambiado_Validated(object sender, bool tlOk)
        {
            // A failed validation sends focus back to the box that raised it. A null sender or a
            // successful validation does nothing.
            if (sender != null && !tlOk)
            {
                (sender as ewtxtcodlabel)._Focus();
            }
        }

        protected void _EventosDesactivar(txtFiltroBase toControl)
        {
            // Removing a handler that is not attached has no effect, so this can run before any
            // subscription exists.
            toControl.btBrowserLista._Click_Before -= BtBrowserLista__Click_Before;
            toControl.btBrowserLista._Click_After -= BtBrowserLista__Click_After;
            toControl._oFiltroDesde._Codigo_Cambiado -= FiltroDesde__Codigo_Cambiado;
            toControl._oFiltroHasta._Codigo_Cambiado -= FiltroHasta__Codigo_Cambiado;
            toControl._oFiltroHasta._Browser_Click_Before -= _oFiltroHasta__Browser_Click_Before;
            toControl.ewchkboxTodos.CheckedChanged -= EwchkboxTodos_CheckedChanged;
            toControl._oFiltroDesde._Codigo_Cambiado_Validated -= DesdeHasta__Codigo_Cambiado_Validated;
            toControl._oFiltroHasta._Codigo_Cambiado_Validated -= DesdeHasta__Codigo_Cambiado_Validated;
        }

        private void ComboDesign_SelectedValueChanged(object sender, EventArgs e)
        {
            // If parsing fails, TryParse leaves the enum's default value in result, and that value
            // is still applied.
            Enum.TryParse<ewFiltro.ModoVisual>(loComboDesign.SelectedValue.ToString(), out ewFiltro.ModoVisual result);
            _ModoVisual = result;
        }
        private void _oFiltroHasta__Browser_Click_Before(ref bool tlOk)
        {
            // Applies only when From holds a code, the filter is in interval mode, and the To
            // box's type is in _TypesNoIncluidos. Such types get a browser restriction instead of
            // automatic alignment.
            if (_lDesde && _Intervalo && _TypesNoIncluidos.Contains(_oFiltroHasta.GetType()))
            {
                // With no condition yet, only the lower-bound clause is used.
                if (string.IsNullOrWhiteSpace(_oFiltroHasta._Browser_Condicion))
                {
                    _oFiltroHasta._Browser_Condicion = _oFiltroHasta._Browser_Alias + _oFiltroHasta._Browser_Clave + " >= " + DB.SQLString(_oFiltroDesde._Codigo, 0, ' ', false);
                }
                else if (string.IsNullOrWhiteSpace(lcCondicionOriginal))
                {
                    _oFiltroHasta._Browser_Condicion = _oFiltroHasta._Browser_Alias + _oFiltroHasta._Browser_Clave + " >= " + DB.SQLString(_oFiltroDesde._Codigo, 0, ' ', false);
                }
                else
                {
                    // Example: original condition C and From code X give C + " AND " + alias + key
                    // + " >= " + the literal DB.SQLString builds for X.
                    _oFiltroHasta._Browser_Condicion = lcCondicionOriginal + " AND " + _oFiltroHasta._Browser_Alias + _oFiltroHasta._Browser_Clave + " >= " + DB.SQLString(_oFiltroDesde._Codigo, 0, ' ', false);
                }
            }
            else
            {
                // In every other case the saved original is restored, undoing any restriction from
                // an earlier click.
                _oFiltroHasta._Browser_Condicion = lcCondicionOriginal;
            }
        }
        private void EwchkboxTodos_CheckedChanged(object sender, EventArgs e)
        {
            Todos_Changed(ewchkboxTodos.Checked);
        }

        private void Todos_Changed(bool tlChecked)
        {
            if (tlChecked)
            {
                _Desde = "";
                _Hasta = "";
                _lDesde = _lHasta = false;
                _oFiltroHasta._Codigo = string.Empty;
                _oFiltroDesde._Codigo = string.Empty;
                if (btBrowserLista._Codigo_List != null)
                {
                    btBrowserLista._Codigo_List.Clear();
                    // Drops the "selected" column from the browser's custom table when present, so
                    // the next browse starts with no earlier marks.
                    if (btBrowserLista._DatatablePersonalizado != null && btBrowserLista._DatatablePersonalizado.Columns.Contains("selected"))
                    {
                        btBrowserLista._DatatablePersonalizado.Columns.Remove("selected");
                    }
                }

                if (_Lista != null)
                {
                    _Lista.Clear();
                }

                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;

                // From is re-enabled only in interval mode; To is always enabled.
                _oFiltroDesde.Enabled = _lIntervalo;
                _oFiltroHasta.Enabled = true;
                _DesactivateFilterColor(this);
                _Seleccionar_Todos_Changed(true);
            }
            else
            {
                // Unchecking keeps all values and only switches to the active colors.
                _ActivateFilterColor(this);
                _Seleccionar_Todos_Changed(false);
            }
        }

        public virtual void _Seleccionar_Todos_Changed(bool tlChecked)
        {

        }

        public virtual txtFiltroBase _Clonar()
        {
            // Set on the source while cloning; the end of _Modificar_Estilo_Visual reads it.
            this._lClonandoObjeto = true;
            // Creates a fresh instance of the runtime type through its public parameterless
            // constructor, so that instance runs its own _Init.
            object loClon = Activator.CreateInstance(this.GetType());
            txtFiltroBase loNuevoControl = (txtFiltroBase)loClon;

            // GetProperties returns the public instance properties, inherited ones included. Each
            // writable one is copied except the names listed below.
            foreach (var item in typeof(txtFiltroBase).GetProperties())
            {
                if (item.CanWrite)
                {
                    string lcNombre = item.Name;
                    if (lcNombre != nameof(_oFiltroDesde) && lcNombre != nameof(_oFiltroHasta) && lcNombre != nameof(_FiltroRelacionado) && lcNombre != "btBrowserLista" && lcNombre != "WindowTarget")
                    {
                        item.SetValue(loClon, item.GetValue(this, null), null);
                    }
                }
            }

            //Condiciones Desde y Hasta
            if (!string.IsNullOrWhiteSpace(_Hasta))
            {
                // Non-blank bounds are set again explicitly after the property copy.
                loNuevoControl._Hasta = _Hasta;
            }
            if (!string.IsNullOrWhiteSpace(_Desde))
            {
                loNuevoControl._Desde = _Desde;
            }

            // The inner boxes and the list button copy themselves into the clone's own child
            // controls.
            _oFiltroDesde._Clonar(loNuevoControl._oFiltroDesde);
            _oFiltroHasta._Clonar(loNuevoControl._oFiltroHasta);
            this.btBrowserLista._Clonar(loNuevoControl.btBrowserLista);

            if (loNuevoControl._Lista != null && loNuevoControl._Lista.Count > 0)
            {
                // With a non-empty copied list, the clone runs its list-accept handler. That
                // rebuilds _Lista, the descriptions, the box enabling and the icon from the
                // clone's browser dictionary.
                loNuevoControl.BtBrowserLista__Click_After(true);
            }

            // _lDesde and _lHasta are fields, not properties, so they were not copied above and
            // are recomputed from the clone's boxes.
            loNuevoControl.EvaluateFields();

            this._lClonandoObjeto = false;

            return loNuevoControl;
        }

        public virtual void _SetValorUnico(string tcValor)
        {
            ewchkboxTodos.Checked = false;
            _Hasta = _Desde = tcValor;
        }

        private void BtBrowserLista__Click_Before(ref bool tlOk)
        {
            // Seeds the browser dictionary from _Lista, so the current choices show as
            // preselected. Duplicate codes in _Lista are skipped because dictionary keys must be
            // unique. An empty _Lista leaves the dictionary as it is.
            if (_Lista.Count > 0)
            {

                btBrowserLista._Codigo_List = new Dictionary<string, object>();
                foreach (var lcCodigo in _Lista)
                {
                    if (!btBrowserLista._Codigo_List.ContainsKey(lcCodigo))
                    {

                        btBrowserLista._Codigo_List.Add(lcCodigo, lcCodigo);
                    }
                }
            }
        }

        private void BtBrowserLista__Click_After(bool tlAceptar)
        {

            // Only an accepted dialog rebuilds _Lista; the steps after this block run either way.
            if (tlAceptar)
            {
                // The list is rebuilt from scratch, while _ListaDescripciones is only added to.
                _Lista.Clear();
                if (btBrowserLista._Codigo_List != null)
                {
                    bool lCompuesta = false;
                    // A key definition containing commas marks a compound key.
                    string[] lClaves = btBrowserLista._Clave.Split(',');
                    string[] lDescripciones = btBrowserLista._Campo_Predet.Split(',');

                    if (lClaves.Length > 1)
                    {
                        lCompuesta = true;
                    }

                    foreach (var item in btBrowserLista._Codigo_List)
                    {
                        string lcClave = string.Empty;
                        string lcDescripcion = string.Empty;

                        if (!lCompuesta)
                        {
                            // With trimming on, a key " 001 " enters the list as "001".
                            if (_lTrim_Codigo_Seleccionado)
                            {
                                lcClave = item.Key.Trim();
                            }
                            else
                            {
                                lcClave = item.Key;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < lClaves.Length; i++)
                            {
                                if (_lTrim_Codigo_Seleccionado)
                                {
                                    lcClave += item.Key.Trim();
                                }
                                else
                                {
                                    lcClave += item.Key;
                                }
                            }
                        }

                        _Lista.Add(lcClave);

                        // The description is the dictionary value, trimmed; a description already
                        // stored for the same key is kept.
                        lcDescripcion = item.Value.ToString().Trim();
                        if (lDescripciones.Length > 0)
                        {
                            if (!_ListaDescripciones.ContainsKey(lcClave))
                            {
                                _ListaDescripciones.Add(lcClave, lcDescripcion);
                            }
                        }
                    }
                }
            }
            // When the browser reports everything selected, the list becomes a range from its
            // minimum to its maximum code. List and dictionary are then emptied, so the filter
            // keeps two bounds instead of every code.
            if (btBrowserLista._Todo_Seleccionado)
            {
                ewchkboxTodos.Checked = false;
                _oFiltroDesde.Enabled = _lIntervalo;
                _oFiltroHasta.Enabled = true;
                _Desde = _oFiltroDesde._Codigo = btBrowserLista._Minimo;
                _Hasta = _oFiltroHasta._Codigo = btBrowserLista._Maximo;

                btBrowserLista._Codigo_List.Clear();
                _Lista.Clear();
            }
            else
            {
                // Otherwise the boxes are enabled or disabled according to whether the list holds
                // codes.
                Validar_Lista_Establecida();
            }

            // The icon and the derived hook both follow whether any codes remain in the list.
            if (_Lista.Count > 0)
            {

                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_all_16;
                _Seleccionar_Elementos_Lista_Changed(true);
            }
            else
            {

                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;
                _Seleccionar_Elementos_Lista_Changed(false);
            }
        }

        protected internal void Validar_Lista_Establecida(bool tlImagen = false)
        {
            if (_Lista.Count > 0)
            {
                ewchkboxTodos.Checked = false;
                _oFiltroHasta._Codigo = string.Empty;
                _oFiltroDesde._Codigo = string.Empty;
                _oFiltroDesde.Enabled = false;
                _oFiltroHasta.Enabled = false;
                if (tlImagen)
                {
                    (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_all_16;
                }
            }
            else
            {
                _oFiltroDesde.Enabled = _lIntervalo;
                _oFiltroHasta.Enabled = true;

                if (tlImagen)
                {
                    (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;
                }
            }
        }

        public override void _CopyFilterToFilter(ref IEwFiltro toFiltroDestino)
        {
            // Copies only between filters of the same runtime type; any other target is left
            // untouched.
            if (GetType() != toFiltroDestino.GetType())
            {
                return;
            }
            if (ewchkboxTodos.Checked)
            {
                toFiltroDestino._Todos = ewchkboxTodos.Checked;
            }
            else
            {
                toFiltroDestino._Todos = false;

                if (_Lista != null && _Lista.Count > 0)
                {
                    // The target receives copies of this filter's list and its browser dictionary,
                    // so each filter keeps its own collections.
                    toFiltroDestino._Lista = new List<string>(_Lista);
                    (toFiltroDestino as txtFiltroBase)._SetBrowserList(new Dictionary<string, object>(btBrowserLista._Codigo_List, btBrowserLista._Codigo_List.Comparer));
                }
                else
                {
                    if (!string.IsNullOrEmpty(_Desde))
                    {
                        toFiltroDestino._Desde = _Desde;
                    }
                    if (!string.IsNullOrEmpty(_Hasta))
                    {
                        toFiltroDestino._Hasta = _Hasta;
                    }
                }
            }
        }

        public override void _SetValuesFrom_ConfiguradorFiltroVisual(ConfiguradorFiltroVisual toConfiguracionVisual)
        {
            // Set for the whole call, so _EstableceValores and _ValidarFiltro neither align nor
            // reset values while they are assigned one at a time.
            _CargandoConfiguracion = true;
            _Intervalo = toConfiguracionVisual._Intervalo;
            if ((toConfiguracionVisual._Lista != null && toConfiguracionVisual._Lista.Count > 0) || toConfiguracionVisual._Unico != null || !string.IsNullOrEmpty(toConfiguracionVisual._Desde) || !string.IsNullOrEmpty(toConfiguracionVisual._Hasta))
            {
                Todos_Changed(false);
            }
            else
            {
                Todos_Changed(true);
            }

            if (toConfiguracionVisual._Lista != null && toConfiguracionVisual._Lista.Count > 0)
            {
                _Todos = false;
                _Lista = toConfiguracionVisual._Lista;
                // After the list is set, the browser is reconfigured and told to preselect those
                // codes. Validar_Lista_Establecida then disables both boxes.
                Configurar_btBrowser();
                btBrowserLista._ValoresPreseleccionados = new List<string>(toConfiguracionVisual._Lista);
                Validar_Lista_Establecida();
            }
            else
            {
                if (toConfiguracionVisual._Unico != null)
                {
                    _Todos = false;
                    _Desde = toConfiguracionVisual._Unico;
                    _Hasta = toConfiguracionVisual._Unico;
                    // The binding refresh pushes the newly assigned bounds into the boxes.
                    ActualizarValoresBindingDesdeHasta();
                }
                else if (!string.IsNullOrEmpty(toConfiguracionVisual._Desde) || !string.IsNullOrEmpty(toConfiguracionVisual._Hasta))
                {
                    _Todos = false;
                    if (!string.IsNullOrEmpty(toConfiguracionVisual._Desde))
                    {
                        _Desde = toConfiguracionVisual._Desde;
                    }
                    if (!string.IsNullOrEmpty(toConfiguracionVisual._Hasta))
                    {
                        _Hasta = toConfiguracionVisual._Hasta;
                    }
                    ActualizarValoresBindingDesdeHasta();
                }
                else
                {
                    _Todos = true;
                }
            }
            _CargandoConfiguracion = false;
        }

        private void ActualizarValoresBindingDesdeHasta()
        {
            _oFiltroHasta._RefrescarBinding();
            _oFiltroDesde._RefrescarBinding();
        }

        public ConfiguradorFiltroVisual _ToConfiguradorFiltroVisual()
        {
            ConfiguradorFiltroVisual loConfigurador = new ConfiguradorFiltroVisual()
            {
                _Intervalo = _Intervalo
            };
            if (!_Todos)
            {
                if (_Lista != null && _Lista.Count > 0)
                {
                    loConfigurador._Lista = _Lista;
                }
                else if (!string.IsNullOrEmpty(_Desde) && _Desde == _Hasta)
                {
                    loConfigurador._Unico = _Desde;
                }
                else
                {
                    if (!string.IsNullOrEmpty(_Desde))
                    {
                        loConfigurador._Desde = _Desde;
                    }
                    if (!string.IsNullOrEmpty(_Hasta))
                    {
                        loConfigurador._Hasta = _Hasta;
                    }
                }
            }
            return loConfigurador;
        }

        private void _SetBrowserList(Dictionary<string, object> tdicCodigos)
        {
            // Used when another filter copies its list here. The icon follows whether the
            // dictionary has any codes.
            btBrowserLista._Codigo_List = tdicCodigos;
            if (btBrowserLista._Codigo_List.Count > 0)
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_all_16;
            }
            else
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;
            }
        }

        /// <summary>
        /// Virtual hook called after the list changes; the argument is true when the list holds
        /// codes.
        /// </summary>
        public virtual void _Seleccionar_Elementos_Lista_Changed(bool tlChecked)
        {

        }

        private void FiltroHasta__Codigo_Cambiado()
        {
            // Decisions use the trimmed code, while _Hasta receives the box value as it stands.
            string lcCodigo = _oFiltroHasta._Codigo.ToString().Trim();
            _Hasta = _oFiltroHasta._Codigo;
            if (!string.IsNullOrEmpty(lcCodigo))
            {
                _lHasta = true;
                ewchkboxTodos.Checked = false;
                if (_oFiltroHasta._Codigo.ToString().Trim() != lcCodigo)
                {
                    _oFiltroHasta._Codigo = lcCodigo;
                }

                // With both bounds set, From is pulled down to To when To falls below it, and then
                // the pair is validated. Example: From "M" and To typed as "C": "C".CompareTo("M")
                // is -1, so From becomes "C".
                if (_lDesde)
                {
                    _EstableceValores(_oFiltroHasta, _oFiltroDesde, -1);
                    _ValidarFiltro();
                }

                // Records the description of the new code unless that code already has one.
                if (!_ListaDescripciones.ContainsKey(_oFiltroHasta._Codigo))
                {
                    _ListaDescripciones.Add(_oFiltroHasta._Codigo, _oFiltroHasta._DescripcionCodigo);
                }
            }
            else
            {
                _lHasta = false;
                if (!_Intervalo)
                {
                    ewchkboxTodos.Checked = true;
                }
            }
            if (_Lista.Count > 0)
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_all_16;
            }
            else
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;
            }

            // The related filter receives the trimmed code, so it can adjust its own values to
            // match.
            if (_oFiltroRelacionado != null)
            {
                _oFiltroRelacionado._Evaluar_CodigoCambiado_FiltroHastaRelacionado(lcCodigo);
            }
        }

        private void FiltroDesde__Codigo_Cambiado()
        {
            // Unlike the To handler, _Desde is not assigned here; the binding set up in
            // _InicializarControles carries it.
            string lcCodigo = _oFiltroDesde._Codigo.ToString().Trim();
            if (!string.IsNullOrEmpty(lcCodigo))
            {
                _lDesde = true;
                ewchkboxTodos.Checked = false;
                if (_oFiltroDesde._Codigo.ToString().Trim() != lcCodigo)
                {
                    _oFiltroDesde._Codigo = lcCodigo;
                }

                // Example: To "C" and From typed as "M": "M".CompareTo("C") is 1, so To is raised
                // to "M".
                if (_lHasta)
                {
                    _EstableceValores(_oFiltroDesde, _oFiltroHasta, 1);
                    _ValidarFiltro();
                }
                else
                {
                    // Without a To value, the code is copied into To and focus moves there, so a
                    // single entry already forms a one-value range.
                    _oFiltroHasta._Codigo = _oFiltroDesde._Codigo;
                    _oFiltroHasta._setTxtBoxFocus();
                }

                if (!_ListaDescripciones.ContainsKey(_oFiltroDesde._Codigo))
                {
                    _ListaDescripciones.Add(_oFiltroDesde._Codigo, _oFiltroDesde._DescripcionCodigo);
                }
            }
            else
            {
                _lDesde = false;
                if (!_Intervalo)
                {
                    ewchkboxTodos.Checked = true;
                }
            }
            if (_Lista.Count > 0)
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_all_16;
            }
            else
            {
                (ControlBtBrowserLista() as ewbutton).Image = brinoria.images.Properties.Resources.check_none_16;
            }

            //Hay que evaluar la descripción del filtro relacionado
            if (_oFiltroRelacionado != null)
            {
                _oFiltroRelacionado._Evaluar_CodigoCambiado_FiltroDesdeRelacionado(lcCodigo);
            }
        }

        internal virtual void EvaluateFields()
        {
            // Flags are true when the trimmed code is non-empty. Other code reads _lDesde/_lHasta
            // to decide whether to align values or choose focus.
            _lDesde = !string.IsNullOrEmpty(_oFiltroDesde._Codigo.ToString().Trim());
            _lHasta = !string.IsNullOrEmpty(_oFiltroHasta._Codigo.ToString().Trim());
        }

        protected void Configurar_btBrowser()
        {
            // The list browser copies the From box's browse settings, so it offers the same
            // records with multiple selection enabled.
            btBrowserLista._Seleccion_Multiple = true;
            btBrowserLista._Clave = _oFiltroDesde._Browser_Clave;
            btBrowserLista._Campo_Predet = _oFiltroDesde._Browser_Campo_Predet;
            btBrowserLista._Campos = _oFiltroDesde._Browser_Campos;
            btBrowserLista._Condicion = _oFiltroDesde._Browser_Condicion;
            btBrowserLista._DataBase = _oFiltroDesde._Browser_Database;
            btBrowserLista._Tabla = _oFiltroDesde._Browser_Tabla;
            btBrowserLista._Titulo = _oFiltroDesde._Browser_Titulo;
            btBrowserLista._Titulos_Campos = _oFiltroDesde._Browser_Titulos_Campos;
            btBrowserLista._ConsultaPersonalizada = _oFiltroDesde._SQL_Personalizado;
            if (_oFiltroDesde._btBrowser != null)
            {
                btBrowserLista._Campos_No_Visibles = _oFiltroDesde._btBrowser._Campos_No_Visibles;
                btBrowserLista._Titulos_Campos_No_Visibles = _oFiltroDesde._btBrowser._Titulos_Campos_No_Visibles;
            }
            btBrowserLista.NombreMantenimiento = _oFiltroDesde._Mante.ToUpper();

            if (_oFiltroDesde._Browser_Datatable_Personalizado != null)
            {
                DataTable dt = new DataTable();
                dt = _oFiltroDesde._Browser_Datatable_Personalizado.Copy();
                btBrowserLista._DatatablePersonalizado = dt;
            }
        }

        public virtual void _Reset_values()
        {
            // Captures both codes before clearing; the message appears only when they differed.
            string lcValorDesdeInicial = _oFiltroDesde._Codigo;
            string lcValorHastaInicial = _oFiltroHasta._Codigo;

            _oFiltroDesde._Codigo = string.Empty;
            _lDesde = false;

            _oFiltroHasta._Codigo = string.Empty;
            _lHasta = false;

            _oFiltroDesde._Focus();

            // The hosting form must derive from FormBase for this cast and the message call to
            // work.
            FormBase loWindowActual = (FormBase)FindForm();

            if (lcValorDesdeInicial != lcValorHastaInicial)
            {
                loWindowActual._MessageBox("El valor inicial de filtro no puede ser mayor que el final.",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void _EstableceValores(ewtxtcodlabel toValorCambiado, ewtxtcodlabel toValorValidar, int tnAccion)
        {
            // Nothing happens before load ends or while a saved configuration is applied.
            if (!_lAntes_del_Load && !_CargandoConfiguracion)
            {
                // Types in _TypesNoIncluidos are skipped unless the From box is hidden.
                if (!_TypesNoIncluidos.Contains(toValorCambiado.GetType()) || !_oFiltroDesde.Visible)
                {
                    if (!string.IsNullOrWhiteSpace(toValorCambiado._Codigo) && !string.IsNullOrWhiteSpace(toValorValidar._Codigo))
                    {
                        int lnCompara;

                        // Dates and operation types are compared by parsed value; other codes use
                        // string CompareTo, which follows the current culture.
                        if (toValorCambiado is txtFecha)
                        {
                            lnCompara = Convert.ToDateTime(toValorCambiado._Codigo).CompareTo(Convert.ToDateTime(toValorValidar._Codigo));
                        }
                        else if (toValorCambiado is txtTipoOperacionAsientos)
                        {
                            lnCompara = Convert.ToInt32(toValorCambiado._Codigo).CompareTo(Convert.ToInt32(toValorValidar._Codigo));
                        }
                        else
                        {
                            lnCompara = toValorCambiado._Codigo.CompareTo(toValorValidar._Codigo);
                        }

                        // tnAccion names the out-of-order direction: -1 when To was changed and
                        // falls below From, 1 when From was changed and rises above To. Equal
                        // values or the right order leave both boxes as they are.
                        if (tnAccion == lnCompara)
                        {
                            // The corrected box's change event is suppressed, so its own handler
                            // does not run and recurse into this method.
                            toValorValidar._Desactivar_Evento_Codigo_Cambiado = true;
                            // Both bound values take the changed code, collapsing the range to
                            // that single value.
                            _Hasta = _Desde = toValorValidar._Codigo = toValorCambiado._Codigo;
                            toValorValidar._Desactivar_Evento_Codigo_Cambiado = false;
                        }
                    }
                }
            }
        }

        protected override void _ValidarFiltro()
        {
            if (!_lAntes_del_Load && !_CargandoConfiguracion)
            {
                // Order is checked only for the box types listed below, parsing the codes as
                // dates, decimals or integers. Both codes must be non-blank; a reversed pair
                // resets both boxes.
                bool lInvalido = false;
                if (_oFiltroDesde is txtFecha)
                {
                    if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        if (Convert.ToDateTime(_oFiltroDesde._Codigo).CompareTo(Convert.ToDateTime(_oFiltroHasta._Codigo)) > 0)
                        {
                            lInvalido = true;
                        }
                    }
                }
                else if (_oFiltroDesde is txtArqueo || _oFiltroDesde is txtAsiento || _oFiltroDesde is txtAlbaranProduccionFab || _oFiltroDesde is txtAlbaranTransformacionFab)
                {
                    if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        if (Convert.ToDecimal(_oFiltroDesde._Codigo).CompareTo(Convert.ToDecimal(_oFiltroHasta._Codigo)) > 0)
                        {
                            lInvalido = true;
                        }
                    }
                }
                else if (_oFiltroDesde is txtMeses && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti")))
                {
                    if (_oFiltroDesde is txtMesesPartido)
                    {
                        if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                        {
                            if (Convert.ToDecimal(_oFiltroDesde._Codigo).CompareTo(Convert.ToDecimal(_oFiltroHasta._Codigo)) > 0)
                            {
                                lInvalido = true;
                            }
                        }
                    }
                    else
                    {
                        //Validamos que no exceda el mes del periodo inicial del filtro
                        if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                        {
                            // Invalid when the range crosses the period's starting month. With a
                            // start in April (4), From 2 and To 6 is rejected, while From 5 and To
                            // 8 passes.
                            int lnMesPeriodoInical = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Month;

                            if (Convert.ToInt16(_oFiltroDesde._Codigo) < lnMesPeriodoInical && Convert.ToInt16(_oFiltroHasta._Codigo) > lnMesPeriodoInical)
                            {
                                lInvalido = true;
                            }
                        }
                    }
                }
                else if (_oFiltroDesde is txtPeriodo || _oFiltroDesde is txtPeriodoExtendido)
                {
                    if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        if (Convert.ToDecimal(_oFiltroDesde._Codigo).CompareTo(Convert.ToDecimal(_oFiltroHasta._Codigo)) > 0)
                        {
                            lInvalido = true;
                        }
                    }
                }
                else if (_oFiltroDesde is txtTipoOperacionAsientos || _oFiltroDesde is txtTipoOperacionAsientos)
                {
                    if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        if (Convert.ToInt32(_oFiltroDesde._Codigo).CompareTo(Convert.ToInt32(_oFiltroHasta._Codigo)) > 0)
                        {
                            lInvalido = true;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        if (_oFiltroDesde._Codigo.CompareTo(_oFiltroHasta._Codigo) > 0)
                        {
                            lInvalido = true;
                        }
                    }
                }
                if (lInvalido)
                {
                    // _Reset_values clears both boxes and shows a message when their codes
                    // differed.
                    _Reset_values();
                }
            }
        }

        protected virtual void _Parametrizacion_Demorada()
        {
            // Reapplies the box settings, reloads each box's properties, and only then lets the
            // base carry on.
            _oFiltroDesde._Esconder_Label = true;
            _oFiltroHasta._Esconder_Label = true;

            _oFiltroDesde._Consultar_Usuario_Seleccion_Multiple = false;
            _oFiltroHasta._Consultar_Usuario_Seleccion_Multiple = false;

            _oFiltroDesde._Reload_propiedades();
            _oFiltroHasta._Reload_propiedades();
            base._Parametrizacion_Demorada();
        }

        #region Estilos
        public override void _Modificar_Estilo_Visual(ewFiltro.ModoVisual _eModoVisual)
        {
            if (_lSage50)
            {
                // With _lSage50, the four inner buttons skip style application.
                _oFiltroDesde._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
                _oFiltroDesde._btMante._PropiedadesDeEstilos._AplicarEstilos = false;
                _oFiltroHasta._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
                _oFiltroHasta._btMante._PropiedadesDeEstilos._AplicarEstilos = false;
            }
            // All layout code uses the button returned by ControlBtBrowserLista, so a derived
            // replacement is placed the same way.
            Control loBoton = ControlBtBrowserLista();

            switch (_eModoVisual)
            {
                case ewFiltro.ModoVisual.Graficos:
                case ewFiltro.ModoVisual.GraficosSinLineas:
                    // Inicializar_Estilos hides every container and resets docking and tab order,
                    // giving each mode a clean start.
                    Inicializar_Estilos();

                    int lnMarginX = 8, lnMarginY = 10;
                    int lnMarginA = 0;
                    int lnDrawSize = 150;
                    bool lbCambiarLineasFiltro = false;

                    Form_Cambiar_imagenes_botones();
                    BorderStyle = BorderStyle.None;
                    #region Confeccion_visual

                    // Only Graficos sets up the grey 1-pixel top and bottom lines;
                    // GraficosSinLineas skips this block.
                    if (_eModoVisual == ModoVisual.Graficos)
                    {
                        ewLineTop.Visible = true;
                        ewLineTop.BackColor = Color.FromArgb(220, 220, 220);
                        ewLineTop.Margin = new Padding(0);
                        ewLineTop.Padding = new Padding(0);
                        ewLineTop.MinimumSize = new Size(0, 1);
                        ewLineTop.MaximumSize = new Size(0, 1);
                        ewLineTop.Dock = DockStyle.Top;
                        ewLineTop.AutoSize = true;

                        // The bottom line stays hidden when _OcultarLineaInferior is set.
                        ewLineBottom.Visible = !_OcultarLineaInferior;
                        ewLineBottom.BackColor = Color.FromArgb(220, 220, 220);
                        ewLineBottom.Margin = new Padding(0);
                        ewLineBottom.Padding = new Padding(0);
                        ewLineBottom.MinimumSize = new Size(0, 1);
                        ewLineBottom.MaximumSize = new Size(0, 1);
                        ewLineBottom.AutoSize = true;
                        ewLineBottom.Dock = DockStyle.Bottom;
                    }

                    //FULL GRAPHICS
                    Margin = new Padding(0);
                    // Inside a FormListado the width is fixed at 700.
                    if (FindForm() != null && FindForm() is FormListado)
                    {
                        Width = 700; //Los filtros con líneas permiten menos espacio.
                    }
                    ewRecuadro1.Width = Width;
                    lnMarginX = 8;
                    lnMarginY = 10;
                    lnMarginA = 0;
                    #endregion
                    #region Reordenamiento controles
                    ewRecuadro1.Visible = false;
                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;
                    _oFiltroDesde._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroDesde._Mostrar_Browser = _Mostrar_Browser;
                    _oFiltroHasta._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroHasta._Mostrar_Browser = _Mostrar_Browser;

                    // The children move out of their containers onto the control itself and are
                    // positioned with absolute coordinates below.
                    Controls.Add(ewLineTop);
                    Controls.Add(ewLineBottom);
                    Controls.Add(ewchkboxTodos);
                    Controls.Add(loBoton);
                    Controls.Add(ewlabelDesde);
                    Controls.Add(ewlabelHasta);
                    Controls.Add(ewlabelTitulo);
                    Controls.Add(_oFiltroDesde);
                    Controls.Add(_oFiltroHasta);
                    // When the control is narrower than all the children side by side and the From
                    // box is long, To moves to a second row. Long means over 9 characters or wider
                    // than 150 for non-date types, and over 10 characters for dates. lnMarginA
                    // then grows by To's height plus 5.
                    int lnTotalWidth = ewchkboxTodos.Width + loBoton.Width + ewlabelDesde.Width + ewlabelHasta.Width + ewlabelTitulo.Width + _oFiltroDesde.Width + _oFiltroHasta.Width;
                    if (Width < lnTotalWidth)
                    {
                        if ((_oFiltroDesde._Len > 9 || _oFiltroDesde._MinDrawSize > lnDrawSize) && !(_oFiltroDesde is txtFecha) || (_oFiltroDesde._Len > 10 && _oFiltroDesde is txtFecha))
                        {
                            lnMarginA += _oFiltroHasta.Height + 5;
                            Height += _oFiltroHasta.Height + 5;
                            lbCambiarLineasFiltro = true;
                        }
                    }

                    #endregion
                    ewlabelTitulo.Visible = true;
                    _CambiarTituloFiltro(_TituloFiltro);
                    ewlabelTitulo.Location = new Point(lnMarginX, lnMarginY + 5);
                    ewlabelTitulo.Dock = DockStyle.None;
                    ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    // The title width is limited to 140, or to 125 when the group icon must fit.
                    // The returned value is the x offset used for that icon.
                    int lnMargenTruncado = _Comprobacion_longitud_titulo(ewlabelTitulo, _AgrupacionFiltro == AgrupacionFiltro.Desactivado ? 140 : 125);

                    if (_AgrupacionFiltro != AgrupacionFiltro.Desactivado)
                    {
                        Controls.Add(_oImagenAgrupaciones);
                        _oImagenAgrupaciones.Location = new Point(lnMarginX + lnMargenTruncado, lnMarginY + 8);
                        _oImagenAgrupaciones.Click += _oImagenAgrupaciones_Click;
                        _oImagenAgrupaciones.Cursor = Cursors.Hand;
                        _oImagenAgrupaciones.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oImagenAgrupaciones.Size = new Size(13, 13);
                        _oImagenAgrupaciones.SizeMode = PictureBoxSizeMode.StretchImage;
                        _oImagenAgrupaciones.BringToFront();
                        EstableceEstadoFiltros(_AgrupacionFiltro, true);
                    }
                    // Controls after the title start at x = 140, each placed 5 pixels after the
                    // previous one.
                    lnMarginX = 140;
                    if (_lIntervalo)
                    {

                        ewchkboxTodos.Location = new Point(lnMarginX, lnMarginY + 5);
                        ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        lnMarginX = ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5;

                        loBoton.Location = new Point(lnMarginX, lnMarginY + 1);
                        loBoton.Size = _oSizeBrowser;
                        loBoton.Dock = DockStyle.None;
                        loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        lnMarginX = loBoton.Location.X + loBoton.Width + 5;

                        ewlabelDesde.Visible = _MostrarLabelDesde;
                        ewlabelDesde.Location = new Point(lnMarginX, lnMarginY + 7);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        lnMarginX = ewlabelDesde.Location.X + ewlabelDesde.Width + 5;

                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Location = new Point(lnMarginX, lnMarginY + 4);
                        // A fixed width uses the larger of 150 and the box's minimum width;
                        // otherwise the minimum width alone is used.
                        if (_AnchoFijoFiltros)
                        {
                            if (lnDrawSize > _oFiltroDesde._MinDrawSize)
                            {
                                _oFiltroDesde.Width = lnDrawSize;
                            }
                            else
                            {
                                _oFiltroDesde.Width = _oFiltroDesde._MinDrawSize;
                            }
                        }
                        else
                        {
                            _oFiltroDesde.Width = _oFiltroDesde._MinDrawSize;
                        }

                        if (lbCambiarLineasFiltro)
                        {
                            lnMarginX = ewlabelDesde.Location.X;
                            Height += _oFiltroHasta.Height + 5;
                        }
                        else
                        {
                            lnMarginX = _oFiltroDesde.Location.X + _oFiltroDesde.Width + 5;
                        }
                        // If To would not fit after From on the first row, it moves to a second
                        // row starting under the From label.
                        if (!lbCambiarLineasFiltro && (Width < lnMarginX + _oFiltroDesde.Width + 5))
                        {
                            lnMarginA += _oFiltroHasta.Height + 5;
                            Height += _oFiltroHasta.Height + 5;
                            lnMarginX = ewlabelDesde.Location.X;
                            lbCambiarLineasFiltro = true;
                        }

                        ewlabelHasta.Visible = _MostrarLabelHasta;
                        ewlabelHasta.Location = new Point(lnMarginX, lnMarginY + lnMarginA + 7);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        if (lbCambiarLineasFiltro)
                        {
                            lnMarginX = _oFiltroDesde.Location.X;
                        }
                        else
                        {
                            lnMarginX = ewlabelHasta.Location.X + ewlabelHasta.Width + 5;
                        }

                        _oFiltroHasta.Location = new Point(lnMarginX, lnMarginY + lnMarginA + 4);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // To always takes the same size as From.
                        _oFiltroHasta.Size = _oFiltroDesde.Size;

                        // The final height depends only on To's row: 14 + 24 + 10 = 48 on one row,
                        // and with a wrapped 24-pixel To box, 43 + 24 + 10 = 77.
                        Height = _oFiltroHasta.Location.Y + 24 + lnMarginY;

                    }
                    else
                    {
                        // Non-interval layout: only the To box is shown, with its own label, 490
                        // wide or at its minimum width.
                        ewchkboxTodos.Visible = false;
                        loBoton.Visible = false;
                        _oFiltroDesde.Visible = false;
                        ewlabelDesde.Visible = false;
                        ewlabelHasta.Visible = false;
                        _oFiltroHasta._Esconder_Label = false;

                        int lnSize = 490;
                        _oFiltroHasta.Location = new Point(lnMarginX, lnMarginY + 4);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        if (_AnchoFijoFiltros)
                        {
                            if (lnSize > _oFiltroHasta._MinDrawSize)
                            {
                                _oFiltroHasta.Width = lnSize;
                            }
                            else
                            {
                                _oFiltroHasta.Width = _oFiltroHasta._MinDrawSize;
                            }
                        }
                        else
                        {
                            _oFiltroHasta.Width = _oFiltroHasta._MinDrawSize;
                        }
                        Height = _oFiltroHasta.Location.Y + 24 + lnMarginY;

                    }

                    break;
                case ewFiltro.ModoVisual.Compacto:
                    Inicializar_Estilos();
                    // Compacto: the title and the checkbox (docked right) sit in a title panel;
                    // the button and the two 170-wide boxes, stacked, sit in a panel below it.
                    Width = 250;
                    ewRecuadro1.Visible = false;

                    //INICIA COMPACT
                    ewlabelTitulo.Parent = oPanelTitulos;
                    ewchkboxTodos.Parent = oPanelTitulos;

                    ewlabelTitulo.Dock = DockStyle.Left;
                    ewlabelTitulo.Text = _TituloFiltro.Trim();
                    ewlabelTitulo.TextAlign = ContentAlignment.MiddleRight;
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    
                    ewchkboxTodos.Dock = DockStyle.Right;
                    oPanelTitulos.Dock = DockStyle.Top;
                    oPanelTitulos.Height = ewlabelTitulo.Height;
                    oPanelTitulos.Visible = true;
                    oPanelTitulos.Width = Width;
                    Controls.Add(oPanelTitulos);

                    loBoton.Parent = oPanelControles;
                    ewlabelDesde.Parent = oPanelControles;
                    ewlabelHasta.Parent = oPanelControles;
                    _oFiltroDesde.Parent = oPanelControles;
                    _oFiltroHasta.Parent = oPanelControles;
                    
                    oPanelControles.Width = Width;
                    oPanelControles.Visible = true;
                    oPanelControles.Location = new Point(0, oPanelTitulos.Height);
                    Controls.Add(oPanelControles);

                    ewlabelTitulo.Visible = true;

                    _oFiltroDesde._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroDesde._Mostrar_Browser = _Mostrar_Browser;
                    _oFiltroHasta._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroHasta._Mostrar_Browser = _Mostrar_Browser;

                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    loBoton.Location = new Point(3, 3);
                    loBoton.Size = new Size(30, 26);
                    loBoton.Dock = DockStyle.None;
                    loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = false;
                    ewlabelDesde.Location = new Point(loBoton.Location.X + loBoton.Width + 3, 3);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = false;
                    ewlabelHasta.Location = new Point(loBoton.Location.X + loBoton.Width + 3, _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new Point(loBoton.Location.X + loBoton.Width + 5, loBoton.Location.Y);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new Point(loBoton.Location.X + loBoton.Width + 5, _oFiltroDesde.Location.Y + _oFiltroDesde.Height + 5);
                    _oFiltroHasta.Width = 170;

                    // Height covers the stacked boxes plus the title panel.
                    Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 5 + oPanelTitulos.Height;
                    break;
                case ewFiltro.ModoVisual.CompactoPanel:
                    Inicializar_Estilos();
                    // CompactoPanel: every child sits inside the frame, with the checkbox above
                    // the button and the two boxes stacked to the right.
                    Width = 250;
                    ewRecuadro1.Width = 250;

                    #region Confeccion_visual
                    //INICIA COMPACT
                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(loBoton);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);
                    Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;
                    ewlabelTitulo.Visible = false;

                    _oFiltroDesde._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroDesde._Mostrar_Browser = _Mostrar_Browser;
                    _oFiltroHasta._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroHasta._Mostrar_Browser = _Mostrar_Browser;

                    //CONFIGURAMOS Y POSICIONAMOS LOS CONTROLES
                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    loBoton.Location = new Point(8, ewchkboxTodos.Location.Y + ewchkboxTodos.Height + 5);
                    loBoton.Size = new Size(30, 26);
                    loBoton.Dock = DockStyle.None;
                    loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = false;
                    ewlabelDesde.Location = new Point(111, 24);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = false;
                    ewlabelHasta.Location = new Point(111, 24 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21 + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    //FINALIZA COMPACTO PANEL

                    #endregion
                    break;
                case ewFiltro.ModoVisual.Compacto2Lineas:
                    Inicializar_Estilos();
                    // Compacto2Lineas turns off active-filter coloring and shows a "Lista" label
                    // beside the button on the second row.
                    _UsarColorEnFiltrosActivos = false;
                    Form_Cambiar_imagenes_botones();
                    Width = 265;
                    ewRecuadro1.Width = 265;
                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);
                    ewRecuadro1.Controls.Add(ewlabelTitulo);
                    ewRecuadro1.Controls.Add(loBoton);

                    ewRecuadro1.Controls.Add(_oImagen);
                    Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;

                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleRight;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleRight;
                    ewchkboxTodos.Location = new Point(5, 13);
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(75, 15);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(75, 15 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelTitulo.Visible = true;
                    ewlabelTitulo.Text = "Lista";
                    ewlabelTitulo.Font = ewlabelHasta.Font;
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X, 14 + _oFiltroDesde.Height + 5);
                    ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    loBoton.Location = new Point(ewlabelTitulo.Location.X + ewlabelTitulo.Width + 2, ewlabelTitulo.Location.Y - 3);
                    loBoton.Size = new Size(30, 26);
                    loBoton.Dock = DockStyle.None;
                    loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2 + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    _oImagen.SizeMode = PictureBoxSizeMode.AutoSize;
                    Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;
                    Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 8;
                    // Width is derived from To's right edge plus the image width plus 12. The
                    // image is then placed 5 pixels from the right edge.
                    Width = ewRecuadro1.Width = _oFiltroHasta.Location.X + _oFiltroHasta.Width + _oImagen.Width + 12;
                    _oImagen.Location = new Point(Width - _oImagen.Width - 5 , 10);
                    break;
                case ewFiltro.ModoVisual.Compacto3Lineas:
                    // Compacto3Lineas: the title row holds the checkbox, the "Lista" label and the
                    // button; a second panel holds the labels and the stacked boxes.
                    Inicializar_Estilos();
                    Width = 250;
                    ewRecuadro1.Width = 250;
                    //DELANTE EL PRIMER GRUPO
                    oPanelTitulos.Controls.Add(ewlabelTitulo);
                    oPanelTitulos.Controls.Add(ewchkboxTodos);
                    oPanelTitulos.Controls.Add(loBoton);
                    oPanelTitulos.Width = ewRecuadro1.Width;
                    oPanelTitulos.Visible = true;
                    oPanelTitulos.Height = ewlabelTitulo.Height;
                    ewRecuadro1.Controls.Add(oPanelTitulos);
                    oPanelTitulos.Dock = DockStyle.Top;
                    oPanelTitulos.Location = new Point(1, 1);

                    ewchkboxTodos.Dock = DockStyle.Left;

                    loBoton.Location = new Point(Width - loBoton.Width - 5, ewchkboxTodos.Location.Y);
                    loBoton.Size = new Size(30, 26);
                    loBoton.Dock = DockStyle.Right;
                    loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelTitulo.Visible = true;
                    ewlabelTitulo.Text = "Lista";
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);

                    ewlabelTitulo.Location = new Point(loBoton.Location.X - 5 - ewlabelTitulo.Width, ewchkboxTodos.Location.Y + 2);
                    ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;
                    //ahora el 2º grupo
                    oPanelControles.Controls.Add(ewlabelDesde);
                    oPanelControles.Controls.Add(ewlabelHasta);
                    oPanelControles.Controls.Add(_oFiltroDesde);
                    oPanelControles.Controls.Add(_oFiltroHasta);
                    oPanelControles.Width = ewRecuadro1.Width - 4;
                    oPanelControles.Visible = true;
                    ewRecuadro1.Controls.Add(oPanelControles);
                    oPanelControles.Location = new Point(1, oPanelTitulos.Location.Y + oPanelTitulos.Height + 2);

                    _oFiltroDesde._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroDesde._Mostrar_Browser = _Mostrar_Browser;
                    _oFiltroHasta._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroHasta._Mostrar_Browser = _Mostrar_Browser;

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(1, 5);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(1, 5 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, 3);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    oPanelControles.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 3;
                    // Height adds the title panel to the extent of the controls panel.
                    Height = oPanelTitulos.Location.Y + oPanelTitulos.Height + _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    break;
                case ewFiltro.ModoVisual.ShortLine:
                    Inicializar_Estilos();
                    // ShortLine: one 500-wide row of button, From and To, with the checkbox in the
                    // top-right corner.
                    Width = 500;
                    ewRecuadro1.Width = 500;
                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(loBoton);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);

                    Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;
                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;
                    ewlabelTitulo.Visible = false;

                    ewchkboxTodos.Location = new Point(Width - ewchkboxTodos.Width - 5, 1);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    loBoton.Location = new Point(8, 18);
                    loBoton.Size = _oSizeBrowser;
                    loBoton.Dock = DockStyle.None;
                    loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(loBoton.Location.X + loBoton.Width + 5, 24);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    ewlabelDesde.Dock = DockStyle.None;

                    _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 5, 21);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Dock = DockStyle.None;
                    _oFiltroDesde.Width = 170;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(_oFiltroDesde.Location.X + _oFiltroDesde.Width + 5, 24);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    ewlabelHasta.Dock = DockStyle.None;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Dock = DockStyle.None;
                    _oFiltroHasta.Location = new Point(ewlabelHasta.Location.X + ewlabelHasta.Width + 5, 21);
                    _oFiltroHasta.Width = 170;

                    int lnHeight = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                    Height = lnHeight;
                    break;
                case ewFiltro.ModoVisual.Listados:
                    //El objetivo es que sea 2 filtros uno al lado del otro con sus check
                    Inicializar_Estilos();

                    // Listados: a 700-wide frame with fixed coordinates, placing From and To side
                    // by side.
                    Width = 700;
                    ewRecuadro1.Width = 700;

                    //CONTROLES JUNTOS.
                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(loBoton);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);

                    Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;
                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;
                    ewlabelTitulo.Visible = false;
                    _oFiltroDesde._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroDesde._Mostrar_Browser = _Mostrar_Browser;
                    _oFiltroHasta._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroHasta._Mostrar_Browser = _Mostrar_Browser;

                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;

                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    loBoton.Location = new Point(72, 18);
                    loBoton.Size = _oSizeBrowser;
                    loBoton.Dock = DockStyle.None;
                    loBoton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(111, 24);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(398, 24);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new Point(156, 21);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new Point(445, 21);
                    _oFiltroHasta.Width = 237;

                    Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    break;
                case ewFiltro.ModoVisual.Colapsible:
                    Inicializar_Estilos();

                    // Colapsible: the checkbox follows the same interval rule as in
                    // Inicializar_Estilos.
                    ewchkboxTodos.Visible = _lIntervalo && _MostrarCheckTodos ? true : false;
                    ewlabelDesde.Visible = true;
                    ewlabelHasta.Visible = true;
                    ewlabelTitulo.Visible = true;

                    Form_Cambiar_imagenes_botones();
                    Width = _nMinDrawSizeColapsible;
                    // Preferred box width: 165 with _lSage50, 150 otherwise.
                    lnDrawSize = _lSage50 ? 165 : 150;

                    oPanelColapsible.Width = _nMinDrawSizeColapsible;

                    oPanelColapsible.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    // A 3x3 transparent spacer fills row 3 of the table.
                    ewpanel ewPanel1 = new ewpanel()
                    {
                        BackColor = Color.Transparent,
                        Size = new Size(3, 3)
                    };
                    // The table grows by rows and sizes itself to its content; its height then
                    // sets the control's height.
                    ewtablelayoutpanel ewTableFiltros = new ewtablelayoutpanel()
                    {
                        Width = oPanelColapsible.Width,
                        Location = new Point(0, 0),
                        Name = "ewTablelayoutFiltros",
                        AutoSize = true,
                        AutoSizeMode = AutoSizeMode.GrowAndShrink,
                        GrowStyle = TableLayoutPanelGrowStyle.AddRows
                    };
                    ewTableFiltros.Controls.Add(ewchkboxTodos, 0, 0);
                    ewTableFiltros.Controls.Add(ewlabelDesde, 0, 1);
                    ewTableFiltros.Controls.Add(ewlabelHasta, 0, 2);
                    ewTableFiltros.Controls.Add(ewPanel1, 0, 3);
                    ewTableFiltros.Controls.Add(_oFiltroDesde, 1, 1);
                    ewTableFiltros.Controls.Add(_oFiltroHasta, 1, 2);
                    ewTableFiltros.Controls.Add(ewlabelTitulo, 2, 0);
                    ewTableFiltros.Controls.Add(loBoton, 3, 0);
                    ewTableFiltros.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                    ewTableFiltros.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                    ewTableFiltros.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                    ewTableFiltros.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                    ewTableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle());
                    ewTableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle());
                    ewTableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle());
                    ewTableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle());
                    // Both boxes span columns 1 to 3, under the title and the button.
                    ewTableFiltros.SetColumnSpan(_oFiltroDesde, 3);
                    ewTableFiltros.SetColumnSpan(_oFiltroHasta, 3);

                    if (_AnchoFijoFiltros)
                    {
                        // With a fixed width the box only grows. It is widened to the larger of
                        // lnDrawSize and its minimum when narrower than either; a 120-wide box
                        // with minimum 100 becomes 150.
                        if (_oFiltroDesde.Width < lnDrawSize || _oFiltroDesde.Width < _oFiltroDesde._MinDrawSize)
                        {
                            if (lnDrawSize > _oFiltroDesde._MinDrawSize)
                            {
                                _oFiltroDesde.Width = lnDrawSize;
                            }
                            else
                            {
                                _oFiltroDesde.Width = _oFiltroDesde._MinDrawSize;
                            }
                        }
                    }
                    else
                    {
                        _oFiltroDesde.Width = _oFiltroDesde._MinDrawSize;
                    }

                    _oFiltroHasta.Size = _oFiltroDesde.Size;

                    ewlabelTitulo.Text = "Lista";

                    int lnWidthTitulo = 0;
                    // The title column is as wide as five "A" characters rendered in the title
                    // font.
                    lnWidthTitulo = Convert.ToInt32(TextRenderer.MeasureText("A".PadRight(5, 'A'), ewlabelTitulo.Font).Width);
                    // Column sizing: labels and checkbox auto-size, boxes take the percentage
                    // column, the title column has a fixed width and the button column auto-sizes.
                    ewTableFiltros.ColumnStyles[0].SizeType = SizeType.AutoSize;
                    ewTableFiltros.ColumnStyles[1].SizeType = SizeType.Percent;
                    ewTableFiltros.ColumnStyles[2].SizeType = SizeType.Absolute;
                    ewTableFiltros.ColumnStyles[2].Width = lnWidthTitulo;
                    ewTableFiltros.ColumnStyles[3].SizeType = SizeType.AutoSize;

                    ewlabelDesde.Dock = ewlabelHasta.Dock = ewchkboxTodos.Dock = ewlabelTitulo.Dock = DockStyle.Left;
                    ewlabelDesde.TextAlign = ewlabelHasta.TextAlign = ewlabelTitulo.TextAlign = ContentAlignment.MiddleLeft;

                    _oFiltroDesde._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroDesde._Mostrar_Browser = _Mostrar_Browser;
                    _oFiltroHasta._Mostrar_Mante = _Mostrar_Mante;
                    _oFiltroHasta._Mostrar_Browser = _Mostrar_Browser;

                    oPanelColapsible._TableLayout = ewTableFiltros;

                    // Height equals the collapsible panel's title height plus the table's height.
                    Height = oPanelColapsible._TituloHeight + ewTableFiltros.Height;
                    oPanelColapsible.Visible = true;
                    oPanelColapsible.Dock = DockStyle.Fill;
                    oPanelColapsible.Parent = this;
                    oPanelColapsible.BorderStyle = BorderStyle.None;
                    oPanelColapsible._Titulo = _TituloFiltro;
                    oPanelColapsible._AutoScroll = false;
                    // Keeps the control's size equal to the panel's as it collapses or expands.
                    // Inicializar_Estilos detaches this handler first, so each style change leaves
                    // a single subscription.
                    oPanelColapsible._Evento_Resize_Control += PanelColapsible__Evento_Resize_Control;

                    break;
            }

            //En el caso de que se estén clonando filtros, con el cambio de estilo, se resetean los checks.
            if (_lClonandoObjeto)
            {
                // Runs with the checkbox's current state, reapplying its effects after the layout
                // change.
                EwchkboxTodos_CheckedChanged(null, null);
            }
        }

        private void _oImagenAgrupaciones_Click(object sender, EventArgs e)
        {
            // A Tag of true means collapsed, so a click expands; any other state collapses. An
            // unset Tag converts to false.
            EstableceEstadoFiltros((Convert.ToBoolean(_oImagenAgrupaciones.Tag) ? AgrupacionFiltro.Desglosado : AgrupacionFiltro.Agrupado));
        }

        protected override void _EstableceEstadoFiltros(AgrupacionFiltro toEstado)
        {
            // The plus icon marks a collapsed group. Member filters are shown only when expanded,
            // and the Tag stores whether the group is now collapsed.
            _oImagenAgrupaciones.Image = toEstado == AgrupacionFiltro.Agrupado ? brinoria.images.Properties.Resources.signo_mas : brinoria.images.Properties.Resources.signo_menos;
            foreach (IEwFiltro item in _ControlesAgrupacionFiltros)
            {
                item.Visible = toEstado == AgrupacionFiltro.Desglosado;
            }
            _oToolTip.SetToolTip(_oImagenAgrupaciones, toEstado == AgrupacionFiltro.Desglosado ? "Ocultar filtros" : "Mostrar filtros");
            _oImagenAgrupaciones.Tag = toEstado == AgrupacionFiltro.Agrupado;
        }

        public void _CambiarTituloFiltro(string tcTitulo)
        {
            ewlabelTitulo.Text = tcTitulo.Trim();
            // The title is bold except with _lSage50, where it stays regular.
            ewlabelTitulo.Font = _lSage50 ? new Font(ewlabelTitulo.Font, FontStyle.Regular) : new Font(ewlabelTitulo.Font, FontStyle.Bold);
            SizeF loSizeF = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font);
            // The label only grows to fit the title; it never shrinks.
            if (loSizeF.Width > ewlabelTitulo.Width)
            {
                ewlabelTitulo.Width = Convert.ToInt32(loSizeF.Width);
            }
        }
        #endregion

        /// <summary>
        /// Virtual, so a derived filter can supply a different control. Layout and imagery use this
        /// method, while event logic uses the btBrowserLista field.
        /// </summary>
        protected internal virtual Control ControlBtBrowserLista()
        {
            return btBrowserLista;
        }
        /// <summary>
        /// Devuelve el MinDrawSize de los filtros dependiendo de la modalidad gráfica que se esté utilizando.
        /// </summary>
        /// <returns></returns>
        public override int _MinDrawSize
        {
            get
            {
                // The Colapsible mode reports its fixed width of 325; other modes defer to the
                // base.
                if (_ModoVisual == ModoVisual.Colapsible)
                {
                    return _nMinDrawSizeColapsible;
                }

                return base._MinDrawSize;
            }
        }


        public virtual txtFiltroBase _New()
        {
            // Returns a blank instance of the same runtime type, unlike _Clonar, which copies
            // state.
            Type loType = GetType();
            return (txtFiltroBase)Activator.CreateInstance(loType);
        }
        private void Form_Cambiar_imagenes_botones()
        {
        }

        protected override void Inicializar_Estilos()
        {
            base.Inicializar_Estilos();
            // Every container is hidden so that only the chosen layout mode shows its own.
            ewRecuadro1.Visible = false;
            oPanelTitulos.Visible = false;
            oPanelControles.Visible = false;
            oPanelColapsible.Visible = false;
            ewlabelDesde.Dock = ewlabelHasta.Dock = ewchkboxTodos.Dock = ewlabelTitulo.Dock = DockStyle.None;
            // Tab order: title, checkbox, list button, From label, From box, To label, To box.
            ewlabelTitulo.TabIndex = 1;
            ewchkboxTodos.TabIndex = 2;
            ControlBtBrowserLista().TabIndex = 3;
            ewlabelDesde.TabIndex = 4;
            _oFiltroDesde.TabIndex = 5;
            ewlabelHasta.TabIndex = 6;
            _oFiltroHasta.TabIndex = 7;
            #region Localizacion de controles
            // Fallback lookups by control name, used only when a field is still null.
            if (_oFiltroDesde == null)
            {
                Control[] loControlesFiltro1 = this.Controls.Find("FiltroDesde", true);
                if (loControlesFiltro1.Length != 0)
                {
                    _oFiltroDesde = (ewtxtcodlabel)loControlesFiltro1[0];
                }
            }

            if (_oFiltroHasta == null)
            {
                Control[] loControlesFiltro2 = this.Controls.Find("FiltroHasta", true);
                if (loControlesFiltro2.Length != 0)
                {
                    _oFiltroHasta = (ewtxtcodlabel)loControlesFiltro2[0];
                }
            }

            if (btBrowserLista == null)
            {
                Control[] loControlesbtBrowserLista = this.Controls.Find("btBrowserLista", true);

                if (loControlesbtBrowserLista.Length != 0)
                {
                    btBrowserLista = (btBrowser)loControlesbtBrowserLista[0];
                }
            }

            if (ewchkboxTodos == null)
            {
                Control[] loControlesChkBoxTodos = this.Controls.Find("ewchkboxTodos", true);
                if (loControlesChkBoxTodos.Length != 0)
                {
                    ewchkboxTodos = (ewcheckbox)loControlesChkBoxTodos[0];
                }
            }
            #endregion

            _oFiltroDesde.Dock = DockStyle.None;
            _oFiltroHasta.Dock = DockStyle.None;
            ControlBtBrowserLista().Dock = DockStyle.None;

            // The checkbox and list button are shown only in interval mode and only when their own
            // flags allow.
            ewchkboxTodos.Visible = _lIntervalo && _MostrarCheckTodos ? true : false;
            ControlBtBrowserLista().Visible = _lIntervalo && _MostrarBotonLista ? true : false;
            // From stays disabled in non-interval mode and otherwise keeps its current enabled
            // state.
            _oFiltroDesde.Enabled = _oFiltroDesde.Enabled && _lIntervalo;
            // Detached here so the Colapsible branch can attach it again exactly once.
            oPanelColapsible._Evento_Resize_Control -= PanelColapsible__Evento_Resize_Control;
        }

        private void PanelColapsible__Evento_Resize_Control(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // Mirrors the panel's size onto the control; a null sender changes nothing.
                Size = (sender as ewPanelColapsable).Size;
            }
        }

        private object CtrlMethod_FindControl(string tcControlName, Type toType)
        {
            // Searches nested children by name and returns the first match, or null when there is
            // none.
            Control[] loControles = this.Controls.Find(tcControlName, true);
            if (loControles.Length != 0)
            {
                return loControles[0];
            }
            return null;
        }

        #region Overrides para gestionar los colores en función de si tenemos que colorear el filtro o no.
        public override void _MarcarFiltroActivo(Control toControl, bool tlActivo)
        {
            base._MarcarFiltroActivo(toControl, tlActivo);
        }
        #endregion
        #region Funciones virtuales para establecer los códigos desde y hasta de los filtros en función de su definición jerárquica
        /// <summary>
        /// Función virtual para que los filtros relacionados reasignen los valores en función de la jerarquía que tengan.
        /// </summary>
        public virtual void _Evaluar_Valores_FiltroRelacionado()
        {

        }

        /// <summary>
        /// Función virtual para que los filtros relacionados reasignen los valores en función de la jerarquía que tengan.
        /// </summary>
        /// <param name="tcCodigo">Código del filtro desde definido en el filtro principal</param>
        protected virtual void _Evaluar_CodigoCambiado_FiltroDesdeRelacionado(string tcCodigo)
        {

        }

        /// <summary>
        /// Función virtual para que los filtros relacionados reasignen los valores en función de la jerarquía que tengan.
        /// </summary>
        /// <param name="tcCodigo">Código del filtro hasta definido en el filtro principal</param>
        protected virtual void _Evaluar_CodigoCambiado_FiltroHastaRelacionado(string tcCodigo)
        {

        }
        #endregion
    }
}
