/*
 * A desktop widget that hosts an onboarding/help pages control and loads its help and news content
 * on a background worker. The constructor builds the inner pages control, the help object and the
 * controller, then subscribes to the pages' events. _OnShow, _OnRefresh, _Saving and the pages'
 * refresh event all funnel into GetData. The worker waits for the controller to finish loading,
 * and its completion handler picks a full, news-only or plain refresh and records the screen,
 * company group and user it loaded for. Collapse state is shared with the pages control: it is
 * applied through WidgetOnBoarding__Collapse, which sets the width to 40 or to the expanded width,
 * and user-driven changes are persisted through SaveAyuda.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos.Widgets;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using sage._50;
using System.Threading;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.UserControls;

namespace brinoria.objetos
{
    /// <summary>
    /// Desktop element whose real content is a UserPagesOnBoarding docked to fill it; most
    /// properties either read or write that inner control or resize this one, so the inner control
    /// must exist, which only the parameterless constructor guarantees.
    /// </summary>
    [TypeConverter(typeof(brinoria.objetos.Widgets.PropertyTypeConverterDesktop))]
    public class WidgetOnBoarding : UserControlIWidgetTitulo,
        IElemento,
        IElementoContorno,
        IElementoTitulo,
        IElementoBackColor,
        IElementoMenu,
        IElementoUnico,
        IElementoPanelAcoplar,
        IElementoDock,
        IElementoMovable
    {
        /// <summary>
        /// Raised by WidgetOnBoarding__Collapse after the width has been changed, passing this
        /// control and whether it is now collapsed.
        /// </summary>
        public delegate void _CollapserOnBoarding_Handler(Control toWidget, bool tlCollapse);
        public event _CollapserOnBoarding_Handler _Collapse;

        private IOnBoardingController _oOnBoardingControllerSage50;
        private IAyudaContextual _oAyudaContextual;
        private UserPagesOnBoarding _oUserPagesOnBoarding;
        private BackgroundWorker _oBackgroundWorker; //BackgroundWorker
        /// <summary>
        /// True while a background load is running; _GetData_Async will not start a second worker
        /// until _RunWorkerCompleted clears it.
        /// </summary>
        private bool _lActivo = false;
        private string _cPagina = string.Empty;
        private bool _lExpandido = true;
        /// <summary>
        /// Set when a background load succeeds and consumed (reset to false) by _OnRefresh or
        /// _OnRefreshNoticias, so each successful load lets only one of them refresh the pages.
        /// </summary>
        private bool _lEndBackGround = false;
        /// <summary>
        /// Height to restore when Expandir runs; Contraer saves the current height here before
        /// shrinking to 20.
        /// </summary>
        private int _nAltoExpandir = 1;
        /// <summary>
        /// Selects the BackgroundWorker path in GetData; when false the data is loaded on the
        /// calling thread.
        /// </summary>
        private bool _lDatosAsincronos = true;
        /// <summary>
        /// Help screen of the last successful background load; it starts empty, so the first
        /// successful load always takes the full-refresh branch in _RunWorkerCompleted.
        /// </summary>
        private string _cPantallaLoad = "";
        /// <summary>
        /// Help screen key passed to the help object; AddUserOnBoarding turns the default
        /// WIDGET_GEST into WIDGET_CONT for solution 1 or an accounting advisor.
        /// </summary>
        private string _cPantallaAyuda = "WIDGET_GEST";
        private bool _lLog = false;
        private bool _lAcoplar = false; //Indica si a la derecha o izquierda se presenta acoplado
        private bool _lCollapsed = false; //indica si está plegado
        private int _nAnchoExpanded = 440; //Ancho del Catalogador desplegado, si es 0 utiliza el _Ancho como está ahora
        private int _nAnchoDesign = 1024; //Cuando lo estoy editando utilizo el ancho normal (lo guardo en la inicialización del control)
        private DockStyle _oDock;
        private string _cGrupo = string.Empty;
        /// <summary>
        /// Four characters starting at index 4 of DB.DbComunes, so that string needs at least eight
        /// characters; compared with _cGrupo to detect a company-group change.
        /// </summary>
        private string _cGrupoEmpresaActual => DB.DbComunes.Substring(4, 4);
        /// <summary>
        /// Set by the worker when the logged-in user differs from the controller's user, and
        /// cleared after a successful completion.
        /// </summary>
        private bool _lCambioUsuario = false;
        /// <summary>
        /// Set by the pages' refresh request so the next load reloads the controller and takes the
        /// news-refresh branch.
        /// </summary>
        private bool _lRefreshNoticias = false;
        private string _cUsuario = string.Empty;
        /// <summary>
        /// Read on every access, so it always reflects the current wc_usuario global, trimmed.
        /// </summary>
        private string _cUsuarioActual => Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        private bool _lEditando = false;
        private bool _lMovable = false;
        private bool _lUnico = true;

        /// <summary>
        /// Boxed into DoWorkEventArgs.Result so the completion handler can tell a successful load
        /// from a timeout or a caught failure.
        /// </summary>
        private struct oResultado
        {
            private bool _lResultado;
            public bool _Resultado
            {
                get { return _lResultado; }
                set { _lResultado = value; }
            }
        }

        /// <summary>
        /// Indica la pantalla relacionada con la ayuda a mostrar
        /// </summary>
        [System.ComponentModel.Category("Personalizado")]
        [DisplayName("Pantalla")]
        [Browsable(true)]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica la pantalla relacionada de la ayuda")]
        public string _PantallaAyuda
        {
            get { return _cPantallaAyuda; }
            set { _cPantallaAyuda = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _Log
        {
            get { return _lLog; }
            set { _lLog = value; }
        }
        #region Constructores
        /// <summary>
        /// Inner controls are only built outside design mode; after this, _Refrescar is off, so
        /// _OnRefresh reloads data on a user change even before any background load has finished.
        /// </summary>
        public WidgetOnBoarding()
        {
            InitializeComponent();
            if (!base.DesignMode)
            {
                this._Refrescar = false;
                AddUserOnBoarding();
            }
        }

        public WidgetOnBoarding(bool tlRefresh)
        {
        }
        #endregion

        #region Propiedades IElemento

        /// <summary>
        /// Colores del elemento.
        /// Establece el color del elemento.
        /// </summary>
        [System.ComponentModel.Category("Personalizado")]
        [DisplayName("Color de fondo")]
        [Browsable(true)]
        [Description("Indica el color de fondo para el texto")]
        [RefreshProperties(RefreshProperties.All)]
        public Color _BackColor
        {
            get
            {
                return ((_oUserPagesOnBoarding._UserOnBoarding != null) ? _oUserPagesOnBoarding._UserOnBoarding.BackColor : base.BackColor);
            }
            set
            {
                if (_oUserPagesOnBoarding._UserOnBoarding != null)
                    _oUserPagesOnBoarding._UserOnBoarding.BackColor = value;
            }
        }

        /// <summary>
        /// Menú contextual del Catalogador de navegación.
        /// </summary>
        [Browsable(false)]
        public ewcontextmenustrip _Menu { get; set; }
        #endregion

        #region IElementoValor

        /// <summary>
        /// Contenido de configuración del elemento
        /// </summary>
        /// <returns>Datos de configuración</returns>
        public virtual Dictionary<string, string> _Saving()
        {
            // Width over 40 means the widget is expanded (collapsed width is exactly 40), so only
            // then is the current width kept as the expanded width. Movable is saved as false
            // whenever the widget is docked.
            Dictionary<string, string> diccionario = new Dictionary<string, string>() { { "Pantalla", _cPantallaAyuda }, { "Anclado", Convert.ToString(_lAcoplar) } };
            if (Width > 40)
            {
                _nAnchoExpanded = Width;
            }
            diccionario.Add("AnchoExpanded", Convert.ToString(_AnchoExpanded));
            diccionario.Add("AnchoDesign", Convert.ToString(_AnchoDesign));
            diccionario.Add("Movable", Convert.ToString(_Movable && !_lAcoplar));
            // A help screen changed in the property grid is loaded right away; the dictionary is
            // returned before that load finishes when it runs asynchronously.
            if (_cPantallaAyuda != _cPantallaLoad)
            {
                GetData();
            }
            return diccionario;
        }

        /// <summary>
        /// Carga de la configuración del elemento.
        /// </summary>
        public virtual bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Each key is optional; Convert.ToBoolean and Convert.ToInt32 throw on text that is
            // not a boolean or integer, and a missing Collapsed key means expanded.
            if (tdictPersonalizado.ContainsKey("Pantalla"))
            {
                _cPantallaAyuda = Convert.ToString(tdictPersonalizado["Pantalla"]);
            }

            if (tdictPersonalizado.ContainsKey("Collapsed"))
                _lCollapsed = Convert.ToBoolean(tdictPersonalizado["Collapsed"]);
            else
                _lCollapsed = false;

            if (tdictPersonalizado.ContainsKey("Anclado"))
            {
                _lAcoplar = Convert.ToBoolean(tdictPersonalizado["Anclado"]);
            }
            else
            {
                // Without a stored Anclado value the widget is treated as undocked and expanded,
                // overriding any Collapsed value read above.
                _lAcoplar = false;
                _lCollapsed = false;
            }

            if (tdictPersonalizado.ContainsKey("Movable"))
                _lMovable = Convert.ToBoolean(tdictPersonalizado["Movable"]);

            if (tdictPersonalizado.ContainsKey("AnchoExpanded"))
                _nAnchoExpanded = Convert.ToInt32(tdictPersonalizado["AnchoExpanded"]);

            if (tdictPersonalizado.ContainsKey("AnchoDesign"))
                _nAnchoDesign = Convert.ToInt32(tdictPersonalizado["AnchoDesign"]);

            // Applies the loaded collapse state and width; it does nothing unless Movable was
            // loaded as true. A non-movable widget also tells the pages control to hide its
            // collapse option.
            CollapseWidget();
            if (!_lMovable)
                _oUserPagesOnBoarding._WithouthCollapse = true;
            return true;
        }
        
        private void CollapseWidget()
        {
            // Fixed (non-movable) widgets keep their current width and the pages' collapse state
            // untouched.
            if (!_Movable) return;
            if (_oUserPagesOnBoarding != null)
                _oUserPagesOnBoarding._CollapseAyuda(_lCollapsed);
            WidgetOnBoarding__Collapse(_lCollapsed);
        }                   
        
        /// <summary>
        /// Eliminado del elemento
        /// </summary>
        /// <returns>
        /// Devuelve informe de que el elemento se puede eliminar del escritorio
        /// </returns>
        public bool _Deleting()
        {
            return true;
        }

        /// <summary>
        /// Ejecutar el filtrado del elemento.
        /// </summary>        
        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        /// <summary>
        /// Ejecutar cuando muestra el elemento.
        /// </summary>
        public bool _OnShow()
        {
            // Colours and fonts are synced before loading so the refreshed pages use the current
            // title colour.
            RefreshPropertiesWidget();
            GetData();
            return true;
        }

        /// <summary>
        /// Ejecuta una recarga del elemento.
        /// </summary>
        public virtual bool _OnRefresh()
        {
            // Three cases. A different user after a finished load (or with refresh disabled)
            // triggers a new load. A finished load with refresh on consumes the finished flag and
            // redraws with existing data. Otherwise nothing happens; all return true.
            if ((_lEndBackGround || !_Refrescar) && _cUsuarioActual != _cUsuario)
            {
                GetData();
                return true;
            }
            else if (_lEndBackGround && _Refrescar)
            {
                _lEndBackGround = false;
                RefreshPropertiesWidget();
                _oUserPagesOnBoarding._Refresh();
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Ejecutar cuando se recibe evento background acabado cuaqndo has pedido informacion a UE o Catalogador
        /// </summary>
        public bool _OnRefreshNoticias()
        {
            // Only the first call after a successful background load refreshes the news; later
            // calls return true without work until another load succeeds.
            if (!_lEndBackGround)
                return true;
            _lEndBackGround = false;
            _oUserPagesOnBoarding._RefreshNoticias();
            return true;
        }

        /// <summary>
        /// Indica que solo admite dos instancia en el escritorio, esto quiere decir que el control se puede situar en dos posiciones distintas (pj. a la derecha y a la izquierda
        /// </summary>
        public bool _Unico
        {
            get
            {
                return _lUnico;
            }
            set
            {
                _lUnico = value;
            }
        }
        #endregion

        #region Implementación IElementoPanelAcoplar
        /// <summary>
        /// Posiciones para el acoplamiento.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Personalizado")]
        [DisplayName("Anclaje")]
        [Description("Indica la posición en la que irá situado el menú (izquierda, derecha, arriba y abajo)")]
        [Browsable(false)]
        [DefaultValue(DockStyle.Top)]
        [ReadOnly(false)]
        public DockStyle _Dock
        {
            get
            {
                return _oDock;
            }
            set
            {
                // Fill and None are ignored here, although _Acoplar itself sets the stored dock to
                // None when undocking.
                if (value != DockStyle.Fill && value != DockStyle.None)
                {
                    _oDock = value;

                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool _Editando {
            get { return _lEditando; }
            set
            {
                _lEditando = value;
                // Forwards the edit flag to the pages control; the pages control must already
                // exist.
                _oUserPagesOnBoarding._Edicion = value;
            }
        }

        [Category("Personalizado")]
        [DisplayName("Acoplar")]
        [Description("Presenta el control anclado a la derecha")]
        [Browsable(true)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        public bool _Acoplar
        {
            get
            {
                return _lAcoplar;
            }
            set
            {
                DockStyle loDock;
                // While the desktop is being edited the widget cannot be undocked: a warning
                // naming the product is shown and the value is left unchanged.
                if (_lEditando && value == false)
                {
                    string lcNombreProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
                    FUNCTIONS._MessageBox("Es necesario que el panel de " + lcNombreProducto + " se presente anclado a la derecha.", "Panel de " + lcNombreProducto, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Docking always means the right edge; undocked means DockStyle.None.
                loDock = (value == true ? DockStyle.Right : DockStyle.None);

                if (_lAcoplar != value || loDock != _oDock)
                {
                    _lAcoplar = value;
                    _oDock = (_lAcoplar == true ? DockStyle.Right : DockStyle.None);
                    // Docking while editing disables collapsing in the pages control and forces
                    // the widget expanded through _Collapsed.
                    if (_lEditando)
                    {
                        _oUserPagesOnBoarding._WithouthCollapse = true;
                        _Collapsed = false; //Si estoy editando no ignora el parámetro Collapsed(si inicialmente estaba acoplado estaba ignorando el _Collapsed)
                    }
                }
            }
        }

        /// <summary>
        /// Indica si el control esta plegado o no.
        /// </summary>
        public bool _Collapsed
        {
            get
            {
                return _lCollapsed;
            }
            set
            {
                if (_lCollapsed != value)
                {
                    _lCollapsed = value;
                    // Before a change is applied while editing, a width over 40 is kept as the
                    // expanded width, so re-expanding restores the width the user had set.
                    if (_lEditando && _Ancho > 40)
                        _AnchoExpanded = _Ancho;
                    WidgetOnBoarding__Collapse(_lCollapsed);
                }
            }
        }

        /// <summary>
        /// Ancho del Catalogador desplegado, si es 0 utiliza el _Ancho como está ahora.
        /// </summary>
        [Category("General")]
        [DisplayName("AnchoExpanded")]
        [Description("Ancho del Widget cuando está expandido")]
        [DefaultValue(440)]
        [Browsable(false)]
        public int _AnchoExpanded
        {
            get
            {
                return _nAnchoExpanded;
            }
            set
            {
                // Once the stored value is 0 this setter no longer changes it;
                // WidgetOnBoarding__Collapse then falls back to 440 when expanding. _Loading
                // writes the field directly and is not limited by this.
                if (_nAnchoExpanded != 0)
                    _nAnchoExpanded = value;
            }
        }

        /// <summary>
        /// Cuando lo estoy editando utilizo el ancho normal (lo guardo en la inicialización del control).
        /// </summary>
        [Category("Widget")]
        [DisplayName("AnchoDesign")]
        [Description("Ancho del diseño")]
        [DefaultValue(1024)]
        [Browsable(false)]
        public int _AnchoDesign
        {
            get
            {
                return _nAnchoDesign;
            }
            set
            {
                // Same rule as _AnchoExpanded: a stored 0 makes the setter ignore new values.
                if (_nAnchoDesign != 0)
                    _nAnchoDesign = value;
            }
        }        

        /// <summary>
        /// Indica si el widget es movile.
        /// </summary>
        [Category("Widget")]
        [DisplayName("Movable")]
        [Description("Indica si el widget se puede mover en tiempo de ejecución del escritorio")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Movable
        {
            get
            {
                return _lMovable;
            }
            set
            {
                _lMovable = value;
            }
        }
        #endregion

        #region Proceso Noticias
        /// <summary>
        /// Obtener datos del Widget Ayuda
        /// </summary>
        private void GetData()
        {
            // Both paths end by refreshing the pages control; only the asynchronous one updates
            // the last-loaded screen, user and group.
            if (_lDatosAsincronos)
                _GetData_Async();
            else
                _GetData_Sync();
        }

        private void RefreshPropertiesWidget()
        {
            //Poner el color seleccionado de título
            if (_oUserPagesOnBoarding._UserOnBoarding._ForeColorCategorias != _ForeColorTitulo)
            {
                _oUserPagesOnBoarding._UserOnBoarding._ForeColorCategorias = _ForeColorTitulo;
            }
            //Actualizar la fuente del los divisores dependiendo del tamaño del formulario padre
            Form formulario = this.FindForm();
            // Only forms shorter than 800 pixels get the smaller item font; taller forms keep
            // whatever font the pages control already has.
            if(formulario != null && formulario.Height < 800)
            {
                //Si baja en resolución cambia la fuente, si no deja la que tenga.
                //Justo después del inicio al hacer el InitializeComponent coge siempre el valor tipico.
                Font fuente = new Font("Segoe UI", 8.25f);
                if (_oUserPagesOnBoarding._UserOnBoarding._FontItems != fuente)
                    _oUserPagesOnBoarding._UserOnBoarding._FontItems = fuente;
            }
        }
        #endregion

        #region Menu Contextual
        /// <summary>
        /// Crear el menú Contextual del los Objetos
        /// </summary>
        private void CrearMenuContextual()
        {
        }

        private void MenuContextual_Click(object sender, EventArgs e)
        {
            string lcLabel = ((ToolStripMenuItem)sender).Text;

            // Toggles between the collapsed height of 20 and the height saved by the last
            // Contraer; the label text read above is not used to decide.
            if (_lExpandido == true)
            {
                Contraer();
            }
            else
            {
                Expandir();
            }
            _lExpandido = !_lExpandido;
            CrearMenuContextual();
        }
        
        private void Contraer()
        {
            // The height is saved before shrinking so Expandir can restore it; calling Contraer
            // twice would save 20 as the height to restore.
            _nAltoExpandir = _Alto;
            _Alto = 20;
            RedimensionarUserElementoDesktop();
        }

        private void Expandir()
        {
            _Alto = _nAltoExpandir;
            RedimensionarUserElementoDesktop();
        }
        #endregion

        private void RedimensionarUserElementoDesktop()
        {
            // Runs only when the direct parent is a live UserElementoDesktop; the size goes to the
            // element three parent levels up, which must itself be a UserElementoDesktop or the
            // cast throws.
            if (Parent is UserElementoDesktop && !Parent.IsDisposed && !Parent.Disposing)
            {
                UserElementoDesktop loPanel = (UserElementoDesktop)Parent.Parent.Parent;
                loPanel._Size = new System.Drawing.Size(_Ancho, _Alto);
            }
        }

        #region Métodos

        private void AddUserOnBoarding()
        {
            // The controller is shared by the help object and the pages control, and the
            // background worker later waits on it and can reload it.
            _oOnBoardingControllerSage50 = FUNCTIONS._OnBoardingController();
            _oAyudaContextual = new AyudaContextual(_oOnBoardingControllerSage50);
            _oUserPagesOnBoarding = new UserPagesOnBoarding(_cPantallaAyuda, _oOnBoardingControllerSage50, _oAyudaContextual, true);
            _oUserPagesOnBoarding._UserOnBoarding._ForeColorCategorias = _ForeColorTitulo;
            // The pages control was created with the screen value from before this substitution;
            // the substituted WIDGET_CONT is what later loads use, and PantallaNoticias maps it
            // back to WIDGET_GEST for news.
            int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (EW_GLOBAL._Solucion == 1 || wn_AsesorContable > 0)
            {
                if (_cPantallaAyuda == "WIDGET_GEST")
                    _cPantallaAyuda = "WIDGET_CONT";
            }
            _oUserPagesOnBoarding._Widget = true;
            _oUserPagesOnBoarding.Dock = DockStyle.Fill;
            Controls.Add(_oUserPagesOnBoarding);

            // The initial height becomes the height Expandir restores.
            _nAltoExpandir = Size.Height;
            SubscripcionEventos();
        }

        private void SubscripcionEventos()
        {
            _oUserPagesOnBoarding._CambioPagina += new UserPagesOnBoarding._Cambio_Pagina_Handler(UserPagesOnBoarding__CambioPagina);
            _oUserPagesOnBoarding._RefreshOnBoarding += new UserPagesOnBoarding._RefreshOnBoarding_Handler(UserPagesOnBoarding__RefreshOnBoarding);
            _oUserPagesOnBoarding._Collapse += new UserPagesOnBoarding._CollapserOnBoarding_Handler(UserPagesOnBoarding__Collapse);
            // Re-parenting resizes the hosting desktop element to this widget's size.
            ParentChanged += WidgetOnBoarding_ParentChanged;
        }

        private void CancelarSubscripcionEventos()
        {
            // Only the page-change and refresh handlers are removed from the pages control; the
            // control itself is disposed right after this in Dispose.
            if (_oUserPagesOnBoarding != null)
            {
                _oUserPagesOnBoarding._CambioPagina -= new UserPagesOnBoarding._Cambio_Pagina_Handler(UserPagesOnBoarding__CambioPagina);
                _oUserPagesOnBoarding._RefreshOnBoarding -= new UserPagesOnBoarding._RefreshOnBoarding_Handler(UserPagesOnBoarding__RefreshOnBoarding);
            }
            ParentChanged -= WidgetOnBoarding_ParentChanged;
        }

        /// <summary>
        /// Evento cuando lo contraigo o lo expando.
        /// tlUserAction:indica si viene del botón del control o está comportamientoado este widget especificamente.
        /// (Después de actualizar un terminado de noticias).
        /// </summary>
        private void UserPagesOnBoarding__Collapse(bool tlCollapse, bool tlUserAction)
        {
            // The width is always updated, but only a click on the pages' collapse button is
            // persisted; programmatic collapses after a news load are not saved here.
            WidgetOnBoarding__Collapse(tlCollapse);
            if (tlUserAction)
            {
                SaveAyuda(tlCollapse);
            }
        }

        /// <summary>
        /// Se ejecuta cuando he pulsado el botón de (colapsar o expandir).
        /// </summary>
        private void SaveAyuda(bool tlCollapse)
        {
            if (_oAyudaContextual == null) 
                return;
                                    
            DateTime? ldFechaAntigua = _oAyudaContextual._FechaNoVolverMostrar;
            // Expanding clears the do-not-show date and sets presentation to Si; collapsing stamps
            // the current time and sets No. Example: collapsing twice saves twice, because each
            // collapse writes a new DateTime.Now that differs from the old date.
            bool lxVisible = (tlCollapse == false);
            if (lxVisible)
            {
                if (_oAyudaContextual._FechaNoVolverMostrar != null)
                    _oAyudaContextual._FechaNoVolverMostrar = null;
            }
            else
                _oAyudaContextual._FechaNoVolverMostrar = DateTime.Now;
            Presentacion ltPresentacion = (lxVisible == true ? Presentacion.Si : Presentacion.No);
            // Saving happens only when the presentation or the do-not-show date actually changed,
            // so expanding an already visible help with no date does not save.
            if (_oAyudaContextual._PresentacionAyuda != ltPresentacion ||
                ldFechaAntigua != _oAyudaContextual._FechaNoVolverMostrar)
            {
                _oAyudaContextual._PresentacionAyuda = ltPresentacion;
                _oAyudaContextual._Save();
            }
        }

        private void LockScreen(Boolean tlLockScreen)
        {
            FormBase loForm = null;
            Form loAuxiliar = this.FindForm();

            if (loAuxiliar != null)
            {
                // The containing form is cast to FormBase, and the lock is applied only while that
                // form is visible.
                loForm = (FormBase)loAuxiliar;

                if (loForm != null && loForm.Visible)
                {
                    if (loForm != null)
                        loForm._LockScreen(tlLockScreen);
                }
            }
        }
        private void WidgetOnBoarding__Collapse(bool tlCollapse)
        {
            // The widget is hidden while its width changes and listeners handle _Collapse, and
            // shown again afterwards.
            this.Visible = false;
            if (tlCollapse)
            {
                // Collapsed width is always 40, the threshold other members use to tell collapsed
                // from expanded.
                Width = 40;
                _Ancho = 40;
            }
            else if (_lEditando == false || Width < 80)
            {
                int lnNewWidth = (_AnchoExpanded > 0 ? _AnchoExpanded : 440);
                Width = lnNewWidth;
                _Ancho = lnNewWidth;
            }

            if (_Collapse != null)
                _Collapse(this, tlCollapse);
            this.Visible = true;
        }

        private void WidgetOnBoarding_ParentChanged(object sender, EventArgs e)
        {
            RedimensionarUserElementoDesktop();
        }

        private void UserPagesOnBoarding__CambioPagina(TabControl toTabControl)
        {
            // Remembers the name of the tab now selected in the pages control.
            _cPagina = toTabControl.SelectedTab.Name;
        }

        private void UserPagesOnBoarding__RefreshOnBoarding()
        {
            // The flag makes the next worker run reload the controller first and makes the
            // completion take the news-refresh branch.
            _lRefreshNoticias = true;
            GetData();
        }

        /// <summary>
        /// Para la obtención de la lista de noticias.
        /// </summary>        
        private void _GetData_Async()
        {
            // A call while a load is running is dropped; a new worker is created for each load,
            // with completion events raised back on the creating thread.
            if (_lActivo == false)
            {
                _lActivo = true;
                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = true;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(_ExecuteRunWorker);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_RunWorkerCompleted);
                _oBackgroundWorker.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Ejecuta la lectura de noticias en segundo plano.
        /// </summary>
        private void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            int lnControl = 0;
            oResultado loResultado = new oResultado();
            try
            {
                // An explicit news refresh reloads the controller before waiting; this assumes the
                // controller is an OnBoardingControllerSage50.
                if (_lRefreshNoticias)
                {
                    ((OnBoardingControllerSage50)_oOnBoardingControllerSage50)._Reload(_lLog);
                }
                // Polls every 25 ms for the controller to finish loading, up to about 1000 polls
                // (roughly 25 seconds).
                do
                {
                    Thread.Sleep(25);
                    lnControl++;
                } while (_oOnBoardingControllerSage50 != null && (((OnBoardingControllerSage50)_oOnBoardingControllerSage50)._IsLoaded == false && lnControl <= 1000));

                if (_oOnBoardingControllerSage50 != null)
                {
                    // A user change is only recorded after some user has been stored by a previous
                    // successful load; the first load just aligns nothing and leaves the flag off.
                    if (_cUsuarioActual != _oOnBoardingControllerSage50._Usuario.Trim() &&
                        !string.IsNullOrWhiteSpace(_cUsuario))
                    {
                        _oOnBoardingControllerSage50._Usuario = _cUsuarioActual;
                        _lCambioUsuario = true;
                    }

                    // Success needs the wait to end with lnControl under 1000. Example: loaded
                    // after 40 polls gives 40, so the help is loaded; still not loaded after the
                    // last poll leaves lnControl at 1001 and the result is false.
                    if (lnControl < 1000)
                    {
                        _oAyudaContextual._Load(_cPantallaAyuda, PantallaNoticias());
                        loResultado._Resultado = true;
                    }
                    else
                        loResultado._Resultado = false;
                }
                else
                    loResultado._Resultado = false;
            }
            catch (Exception loEx)
            {
                // Exceptions are logged and end as a false result; the line after the try block
                // overwrites this null, so the completion handler sees a false result rather than
                // e.Error.
                e.Result = null;
                DB.Registrar_Error(loEx);
                loResultado._Resultado = false;
            }

            e.Result = loResultado;
        }

        private string PantallaNoticias()
        {
            // The accounting screen shares the management screen's news.
            if (_cPantallaAyuda == "WIDGET_CONT")
                return "WIDGET_GEST";
            return _cPantallaAyuda;
        }

        /// <summary>
        /// Bajo petición de la variable ganado de los procesos en segundo plano.
        /// </summary>        
        private void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared first so a new load can start even when the widget is being disposed and the
            // handler returns early.
            _lActivo = false;
            if (this.Disposing || this.IsDisposed)
                return;

            if (!e.Cancelled && e.Error == null && e.Result != null)
            {
                // A false result changes nothing: the change and refresh flags stay set, so the
                // next load retries them.
                if (((oResultado)e.Result)._Resultado)
                {
                    // A new help screen (including the very first load, since _cPantallaLoad
                    // starts empty) rebuilds the pages with the screen, controller and help
                    // object.
                    if (_cPantallaLoad != _cPantallaAyuda)
                    {
                        _cPantallaLoad = _cPantallaAyuda;
                        _oUserPagesOnBoarding._Refresh(_cPantallaAyuda, _oOnBoardingControllerSage50, _oAyudaContextual);
                    }
                    else if ((_cGrupo != _cGrupoEmpresaActual && !string.IsNullOrWhiteSpace(_cGrupo))
                            || _lCambioUsuario || _lRefreshNoticias)
                    {
                        _oUserPagesOnBoarding._RefreshNoticias();
                    }
                    else
                        _oUserPagesOnBoarding._Refresh();
                    //No está en el escritorio y hay noticias nuevas sin leer.
                    if (_Movable && _lCollapsed && _oAyudaContextual._NoticiasNuevasPendientesLeer > 0)
                    {
                        _lCollapsed = false;
                        CollapseWidget();
                        SaveAyuda(_lCollapsed);
                    }

                    // Records what this load covered, so later _OnRefresh calls and completions
                    // can compare the current user and group against it.
                    _lEndBackGround = true;
                    _cGrupo = _cGrupoEmpresaActual;
                    _cUsuario = _cUsuarioActual;
                    _lCambioUsuario = false;
                    _lRefreshNoticias = false;
                }
            }
            else if (e.Error != null)
            {
                // A worker error falls back to loading on the UI thread; a cancelled worker or a
                // false result does not.
                _GetData_Sync();
            }
        }

        private void _GetData_Sync()
        {
            // Loads and refreshes on the calling thread, without updating the last-loaded screen,
            // user or group or the finished flag.
            _oAyudaContextual._Load(_cPantallaAyuda, PantallaNoticias());
            _oUserPagesOnBoarding._Refresh();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Makes Dispose run its cleanup only once.
        /// </summary>
        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (_oBackgroundWorker != null)
                {
                    // A running worker is asked to cancel; its completion handler still runs later
                    // and returns early because this control is disposed.
                    if (_oBackgroundWorker.IsBusy || _oBackgroundWorker.CancellationPending)
                        _oBackgroundWorker?.CancelAsync();
                }
                _oBackgroundWorker?.Dispose();
                _oBackgroundWorker = null;
                CancelarSubscripcionEventos();
                // The controller reference is only dropped, not disposed, while the help object
                // and the pages control are disposed.
                _oOnBoardingControllerSage50 = null;
                _oAyudaContextual?.Dispose();
                _oAyudaContextual = null;
                _oUserPagesOnBoarding?.Dispose();
                _oUserPagesOnBoarding = null;
                _FuenteTitulo?.Dispose();
                _FuenteTitulo = null;
                // Only the menu items are cleared and the reference dropped; the menu itself is
                // not disposed here.
                _Menu?.Items.Clear();
                _Menu = null;
                _ControladorDesktop = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            disposed = true;
        }

        #endregion

        #region Diseño
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WidgetOnBoarding
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "WidgetOnBoarding";
            this.Size = new Size(420, 725);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
