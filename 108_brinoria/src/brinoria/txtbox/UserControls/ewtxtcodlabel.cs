#pragma warning disable 1591

namespace brinoria.txtbox.UserControls
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.botones;
    using brinoria.botones.UserControls;
    using brinoria.ewbase.Clases;
    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.usuario;
    #endregion

    /// <summary>
    /// Implements both sides of the observer pattern over TxtCodLabelInfo: observers registered
    /// through Subscribe receive this control and the new value from the _Codigo setter, while the
    /// observer methods of this class are empty virtual members that a derived class can override
    /// to react to another control's codes.
    /// </summary>
    public class ewtxtcodlabel : UserControl, IObservable<TxtCodLabelInfo>, IObserver<TxtCodLabelInfo>, IObjetoSuscripcionEventos, IObjetoRefresh, IConfigUserOption
    {
        /// <summary>
        /// Registered observers in subscription order. The _Codigo setter calls OnNext on each one
        /// after it stores a value, including a set whose trimmed value equals the stored one, but
        /// not when validation rejects the value and the setter returns early.
        /// </summary>
        private List<IObserver<TxtCodLabelInfo>> _lisObservadores = new List<IObserver<TxtCodLabelInfo>>();

        /// <summary>
        /// Adds the observer unless the same instance is already in the list, so subscribing twice
        /// still gives one notification per stored value. Callers detach with UnSubscribe.
        /// </summary>
        public IDisposable Subscribe(IObserver<TxtCodLabelInfo> toObservador)
        {
            if (!_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }
            return _lisObservadores as IDisposable;
        }
        /// <summary>
        /// Removes the observer when present; an observer that was never subscribed leaves the list
        /// unchanged.
        /// </summary>
        public void UnSubscribe(IObserver<TxtCodLabelInfo> toObservador)
        {
            if (_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        }
        public virtual void OnCompleted()
        {

        }
        public virtual void OnError(Exception error)
        {

        }
        /// <summary>
        /// Called when an observed control publishes a code; the base implementation ignores it.
        /// </summary>
        public virtual void OnNext(TxtCodLabelInfo toObrseved)
        {

        }

        #region Variables

        /// <summary>
        /// Raised by Codigo_Cambiado next to _Codigo_Cambiado, so it fires for changes made outside
        /// loading and the creation replay, and not while change events are suppressed.
        /// </summary>
        public event EventHandler OnConfigUserValueChanged;

        public bool _EsOpcionalConfigUser { get; set; }

        private bool _lPermitirConfigUser = true;
        public bool _PermitirConfigUser
        {
            get { return _lPermitirConfigUser; }
            set { _lPermitirConfigUser = value; }
        }

        public bool _UsuarioPermiteConfigUser { get; set; }

        public string _DescripcionOpcional { get; set; }

        private const int WM_NCPAINT = 0x85;

        private string _cDescripcionError = "";
        public string _DescripcionError
        {
            get { return this._cDescripcionError; }
            set { this._cDescripcionError = value; }
        }

        private bool _lEditMode = false;
        public bool _EditMode
        {
            get { return _lEditMode; }
            set { _lEditMode = value; }
        }

        /// <summary>
        /// Reads the _Codigo getter, so before the handle exists it returns the buffered code
        /// instead of the stored one.
        /// </summary>
        public object _GetValueUserOption()
        {
            return this._Codigo;
        }

        /// <summary>
        /// Only string values are applied; other types are ignored without error. The value goes
        /// through the full _Codigo setter, so a code rejected by validation or by a before-change
        /// handler leaves the old code in place, and that old code is what
        /// __SetBindingPropertyValue then receives.
        /// </summary>
        public void _SetValueUserOption(object toValor)
        {
            if (toValor is string)
            {
                _Codigo = Convert.ToString(toValor);
                this.__SetBindingPropertyValue(_Codigo);
            }
        }
        /// <summary>
        /// Lets the base class paint the non-client area first and then, in edit mode, draws the
        /// underline over it. The value passed to __DrawBottomLine is -2 when the control sits
        /// within 4 pixels of its parent's top or left edge and 2 otherwise; for example Top 2
        /// gives -2, while Top 10 and Left 10 give 2.
        /// </summary>
        protected override void WndProc(ref Message m)
        {       
            base.WndProc(ref m);

            //En modo edición pintamos el subrayado
            if (m.Msg == WM_NCPAINT && _EditMode)
            {
                Int32 _nValue = ((this.Top < 4 || this.Left < 4) ? -2 : 2);
                this.__DrawBottomLine(true, 0, _nValue, 0);
            }
        }

        private bool plDebug = Process.GetCurrentProcess().ProcessName == "devenv";

        /// <summary>
        /// Count of _dtVisual rows already turned into grid cells. It is the first row the next
        /// page load reads, and _Obtener_Celda_Codigo and HideScrollBars compare it with the table
        /// size to decide whether more pages remain.
        /// </summary>
        private int _nUltimoRegistro;
        /// <summary>
        /// Page size for the grid, in _dtVisual rows per call to _Cargar_Mas_Registros.
        /// _Obtener_Registros_Carga sets it, with -1 meaning every record, and
        /// _Cargar_Mas_Registros replaces -1 by the table's row count.
        /// </summary>
        private int _nRegistrosCarga;
        /// <summary>
        /// While true, Codigo_Cambiado raises _Codigo_Actualizado instead of _Codigo_Cambiado, and
        /// the grid selection handler ignores selection changes. The setter and the loaders set it
        /// around their own updates of the combo and grid so those updates do not come back into
        /// _Codigo as user changes.
        /// </summary>
        protected internal bool _Desactivar_Evento_Codigo_Cambiado;
        /// <summary>
        /// Set only during the replay of the buffered code in OnCreateControl. Besides silencing
        /// _Codigo_Cambiado, it stops the extended before-change, before-change and validated
        /// events, so restoring a designer value runs no user handler except _Codigo_Actualizado.
        /// </summary>
        private bool _Desactivar_Evento_Codigo_Cambiado_OnCreated;
        /// <summary>
        /// True while _Definir_Estilo_Visual resizes the control, so the Resize handler does not
        /// call _Definir_Estilo_Visual again from inside itself.
        /// </summary>
        private bool _lRedimensionInterna;
        /// <summary>
        /// Set by ProcessCmdKey while F4 or a plus key opens the browser, so the text box Validated
        /// event raised by the focus change does not commit half-typed text as the code.
        /// </summary>
        private bool _Desactivar_Evento_Validated;
        /// <summary>
        /// With _CargarTodosRegistros, marks that the whole table was loaded once; _Refresh then
        /// returns immediately on later calls.
        /// </summary>
        private bool _RegistrosCargados;
        protected bool _lCodigosDiccionarioBrowser;
        /// <summary>
        /// Holds a code assigned before the handle exists; the _Codigo getter returns it until
        /// creation, and OnCreateControl replays it through the setter and clears it.
        /// </summary>
        private string _cCodigoTmp = "";
        #endregion

        #region Campos de la tabla

        /// <summary>
        /// When false, _Existe_Codigo accepts any code without querying unless a caller forces
        /// validation through tlValidar. _CreaManteSiCodigoNoExiste switches it off while the
        /// creation screen runs and sets it to true afterwards.
        /// </summary>
        [Category("Validación")]
        [Description("Propiedad que establecera si se debe validar de forma automática el código introducido por el usuario")]
        public bool _Validar_Codigo = true;

        /// <summary>
        /// When true, clearing the code in the _Codigo setter keeps the current error text instead
        /// of blanking it.
        /// </summary>
        [DefaultValue(false)]
        public bool _DataAnnotationValidation { get; set; }

        /// <summary>
        /// Rows shown in Combo and Grid modes. _Refresh fills it from _DataTable when one is
        /// assigned and from RefreshDatatable's query otherwise; RefreshDatatable sets it to null
        /// when the browser database or table is empty, and the combo and grid loaders then show
        /// nothing.
        /// </summary>
        private DataTable _dtVisual = new DataTable();

        private bool _lAplicarEstilos = true;
        /// <summary>
        /// Obtiene o establece si debe aplicar estilos al control.
        /// </summary>               
        [Category("Varios_Apariencia")]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        [DefaultValue(true)]
        public bool _AplicarEstilos
        {
            get { return this._lAplicarEstilos; }
            // Pushes the flag to the browser, maintenance, text box, combo and label style
            // settings and to the grid, so one switch restyles every child.
            set
            {
                this._lAplicarEstilos = value;
                this.btMante._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.btBrowser._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextbox._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewcombobox._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabel._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;

                this.ewgrid._AplicarEstilos = this._lAplicarEstilos;
            }
        }

        public override Color BackColor
        {
            get
            { return base.BackColor; }
            set
            {
                // Also colours the flow panel and the maintenance button, so the button strip to
                // the right of the text box does not keep the old background.
                base.BackColor = value;
                this.ewFlowLayoutPanel1.BackColor = value;
                this.btMante.BackColor = value;
            }
        }

        bool _bReadOnly = false;
        [Category("Varios")]
        [Description("Bloquea/desbloquea todos los controles")]
        [DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            // The value reaches the children through _SetReadOnly, which does nothing until the
            // handle exists; OnCreateControl applies it later in that case.
            set
            {
                _bReadOnly = value;
                this._SetReadOnly();
            }
        }

        [Browsable(false)]
        public virtual string _Guid
        {
            // Empty here, so _MessageBox does not route questions through the form's automatic
            // answers for this class; a derived control returning a non-empty value enables that
            // route.
            get { return string.Empty; }
        }
        /// <summary>
        /// Returns the x coordinate where the last element ends: the maintenance button when
        /// _Mostrar_Mante is set, else the browser button when _Mostrar_Browser is set, else the
        /// text box, shifted by the flow panel's left. For example, a button at x 28 and 24 wide
        /// with the panel at 126 gives 178. A result not above PreferredSize.Width is replaced by
        /// that width.
        /// </summary>
        public virtual int _MinDrawSize
        {
            get
            {
                int _nValue = 0;

                if (this._Mostrar_Mante)
                {
                    _nValue = this.btMante.Location.X + this.btMante.Width;
                }
                else if (this._Mostrar_Browser)
                {
                    _nValue = this.btBrowser.Location.X + this.btBrowser.Width;
                }
                else
                {
                    _nValue = this.ewtextbox.Location.X + this.ewtextbox.Width;
                }

                _nValue += this.ewFlowLayoutPanel1.Location.X;

                if (_nValue <= this.PreferredSize.Width)
                {
                    return this.PreferredSize.Width;
                }

                return _nValue;
            }
        }

        private brinoria.formul.FormBase _oFormBase = null;
        /// <summary>
        /// Looks up the parent FormBase once and caches it. While FindForm finds no FormBase the
        /// field stays null and each read searches again.
        /// </summary>
        protected brinoria.formul.FormBase _FormBase
        {
            get
            {
                if(this._oFormBase == null)
                {
                    this._oFormBase = this.FindForm() as brinoria.formul.FormBase;
                }

                return this._oFormBase;
            }
        }
        /// <summary>
        /// Obtiene el browser.
        /// </summary>
        [Category("Varios")]
        [Description("Retorna el botón")]
        public btBrowser _btBrowser
        {
            get { return this.btBrowser; }
        }

        /// <summary>
        /// Obtiene el mante.
        /// </summary>
        [Category("Varios")]
        [Description("Retorna el botón")]
        public btMante _btMante
        {
            get { return this.btMante; }
        }

        private bool _lTactil = false;
        [Category("Varios")]
        [Description("Utilizar el control de forma tactil")]
        [DefaultValue(false)]
        public bool _Tactil
        {
            get { return _lTactil; }
            set
            {
                _lTactil = value;
                this.ewtextbox._Tactil = value;
            }
        }

        /// <summary>
        /// Applies _ReadOnly to the children once the handle exists: the text box becomes read-only
        /// and the combo and browser button are disabled. The maintenance button is disabled here
        /// only while the global profile-editing flag is set, and clearing _ReadOnly does not
        /// enable it again.
        /// </summary>
        void _SetReadOnly()
        {
            if (this.Created)
            {
                this.ewtextbox.ReadOnly = this._bReadOnly;
                this.ewcombobox.Enabled = !this._bReadOnly;
                this.btBrowser.Enabled = !this._bReadOnly;
                if (EW_GLOBAL._EdicionPerfiles)
                {
                    this.btMante.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Read by _Existe_Codigo when a code matches several rows: when true and the control is
        /// editable, a context menu lets the user pick the row; otherwise the first row is taken as
        /// the composite key.
        /// </summary>
        [Category("Varios")]
        [Description("Obtiene o establece si debe constultar al usuario en caso de códigos repetidos (pe. CODPOS => 25617 Varios municipios")]
        [DefaultValue(false)]
        public bool _Consultar_Usuario_Seleccion_Multiple
        {
            get
            { return this._lConsultar_Usuario_Seleccion_Multiple; }
            set { this._lConsultar_Usuario_Seleccion_Multiple = value; }
        }

        /// <summary>
        /// Read by _ActivarCondicionAutomatica: when true, short partial text in the box becomes an
        /// automatic filter for the browser.
        /// </summary>
        [Category("Varios")]
        [Description("Obtiene o establece si debe permitir el filtrado de texto parcial al abrir el brownser")]
        [DefaultValue(false)]
        public bool _PermitirFiltradoAutomaticoTextoParcial
        {
            get
            { return this._bPermitirFiltroAutomatico; }
            set { this._bPermitirFiltroAutomatico = value; }
        }

        private bool _lConsultar_Usuario_Seleccion_Multiple = true;
        private bool _bPermitirFiltroAutomatico = true;

        [Category("Varios")]
        [Description("Obtiene o establece si se debe cargar primer registro de mantenimientos para códigos no informados.")]
        [DisplayName("Cargar primer registro")]
        [DefaultValue(true)]
        public bool _Autoload_Mante_FirstValue
        {
            // Stored on the maintenance button itself; the constructor sets it to false after
            // InitializeComponent.
            get
            { return this.btMante._Autoload; }
            set { this.btMante._Autoload = value; }
        }

        private string _cOpcEsp = "";
        /// <summary>
        /// Obtiene o establece la opción especial que tendrá el usuario para saber si debe bloquear el control o no.
        /// </summary>               
        [Category("Varios")]
        [Description("Bloquea el control si el usuario no tiene permiso para la opción especial indicada.")]
        [DefaultValue("")]
        public string _OpcEsp
        {
            // Comma-separated list of special options. _EstablecerPermisos makes the control
            // read-only at the first item for which Usuario._This._Opcesp returns true; blank
            // items are skipped.
            get { return this._cOpcEsp; }
            set { this._cOpcEsp = value; }
        }

        private bool _lDesactivarRespuestasAutomaticas = false;
        /// <summary>
        /// When true, _MessageBox shows a normal dialog even when the form answers messages
        /// automatically.
        /// </summary>
        public bool _DesactivarRespuestasAutomaticas
        {
            get { return this._lDesactivarRespuestasAutomaticas; }
            set { this._lDesactivarRespuestasAutomaticas = value; }
        }

        private char _cCaracterAncho = ' ';
        /// <summary>
        /// Propiedad para indicar el carácter con el que se realizará el cálculo del ancho del control.
        /// </summary>
        [DefaultValue("")]
        public char _CaracterAncho
        {
            get { return _cCaracterAncho; }
            set
            {
                // The width computed by _Ancho_TextBox is applied to the text box by
                // _Definir_Estilo_Visual; a space means the default measuring character 'M'.
                _cCaracterAncho = value;
                _Ancho_TextBox();
            }
        }

        /// <summary>
        /// Método para establecer el foco
        /// </summary>
        public void _Focus()
        {
            this.ewtextbox.Select();
            this.ewtextbox.Focus();
        }

        /// <summary>
        /// Método para obtener el textbox
        /// </summary>
        public ewtextbox _GetTextBox()
        {
            return ewtextbox;
        }

        /// <summary>
        /// Método para obtener el label
        /// </summary>
        public ewlabel _GetLabel()
        {
            return ewlabel;
        }

        /// <summary>
        /// Establece a la propiedad _Codigo el primer valor del tipo Grid
        /// </summary>
        public void _SetFirstCellValue()
        {
            // Assigns the key stored in the Tag of the first cell of the first grid row, through
            // the full _Codigo setter, so validation and change events run. An empty grid, a
            // missing cell or a blank tag leaves the code unchanged.
            if (this.ewgrid != null)
                if (this.ewgrid.Rows.Count > 0)
                    if (this.ewgrid.Rows[0].Cells.Count > 0)
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(this.ewgrid.Rows[0].Cells[0].Tag)))
                            _Codigo = Convert.ToString(this.ewgrid.Rows[0].Cells[0].Tag);
        }


        private string _cErrorProvider = "";
        /// <summary>
        /// Propiedad para poder asignar un error provider.
        /// </summary>
        [Category("Varios Ew")]
        [Description("Obtiene o establece un mensaje de error en el control.")]
        [Browsable(false)]
        [DefaultValue("")]
        protected string _ErrorProviderText
        {
            get
            { return this._cErrorProvider; }
            // Acts only when an error provider is assigned; without one the text is not even
            // stored. A non-blank value is appended to the error already set on this control after
            // a line break, so existing 'A' and new 'B' give 'A', newline, 'B'; a blank value
            // clears the error. When the form's direct base type is named formmante the error goes
            // on this control, otherwise on the label, with the icon at the left middle.
            set
            {
                if (_ErrorProvider != null)
                {
                    this._cErrorProvider = value;
                    _ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    string _cErrorProviderTexto = "";
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        _cErrorProviderTexto = _ErrorProvider.GetError(this);
                        _cErrorProviderTexto += (!string.IsNullOrWhiteSpace(_cErrorProviderTexto) ? Environment.NewLine : string.Empty) + value;
                    }
                    Form _oForm = this.FindForm();
                    if (_oForm != null)
                    {
                        if (_oForm.GetType().BaseType.Name.ToLower().Trim() == "formmante")
                        {
                            _ErrorProvider.SetError(this, _cErrorProviderTexto);
                        }
                        else
                        {
                            _ErrorProvider.SetError(this.ewlabel, _cErrorProviderTexto);
                        }
                        _ErrorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
                    }
                }
            }
        }

        private ewErrorProvider _oErrorProvider = null;
        /// <summary>
        /// Propiedad para poder indicar el error provider.
        /// </summary>
        [Category("Varios Ew")]
        [Description("Obtiene o establece un control de tipo ewErrorProvider.")]
        [Browsable(false)]
        [DefaultValue(null)]
        protected ewErrorProvider _ErrorProvider
        {
            get { return this._oErrorProvider; }
            set { this._oErrorProvider = value; }
        }

        private bool _lMostrar_Mensaje = true;
        /// <summary>
        /// Propiedad usada para mostrar mensajes de error
        /// </summary>
        public bool _Mostrar_Mensaje
        {
            // When false, _Existe_Codigo shows no dialog and no not-found error and reports an
            // unknown code as not existing; _RefreshAfterClickMante and _CreaManteSiCodigoNoExiste
            // switch it off around their own checks.
            get { return _lMostrar_Mensaje; }
            set { _lMostrar_Mensaje = value; }
        }
        #endregion

        #region Campos de Info

        private bool _lMostrar_Info = false;
        /// <summary>
        /// Propiedad para indicar si queremos mostrar el botón de información o no
        /// </summary>
        [Category("Varios")]
        [Description("Propiedad para indicar si queremos mostrar el botón de información o no")]
        [DefaultValue(false)]
        public bool _Mostrar_Info
        {
            get { return _lMostrar_Info; }
            // The info button's visibility is updated by _Definir_Estilo_Visual only in its text
            // box layout; the Combo and Grid layouts leave it as it was.
            set
            {
                _lMostrar_Info = value;
                _Definir_Estilo_Visual();
            }
        }

        private string _cBtInfoTitulo = "";
        /// <summary>
        /// Propiedad para indicar el título que se va a mostrar en la información a visualizar al hacer click en el botón de Información
        /// </summary>
        [Category("Varios")]
        [Description("Propiedad para indicar el título que se va a mostrar en la información a visualizar al hacer click en el botón de Información")]
        [DefaultValue("")]
        public string _BtInfoTitulo
        {
            get { return _cBtInfoTitulo; }
            // The title and the paragraphs share one TextoInformacion, created by whichever of the
            // two setters runs first and attached to the info button then; later sets change that
            // same object.
            set
            {
                _cBtInfoTitulo = value;
                if (_oTextoInformacionBtInfo == null)
                {
                    _oTextoInformacionBtInfo = new TextoInformacion();
                    this.btInfo._TextoInformacion = _oTextoInformacionBtInfo;
                }
                _oTextoInformacionBtInfo._Titulo = value;
            }
        }

        private List<string> _lstBtInfoParrafos;
        /// <summary>
        /// Propiedad para indicar los párrafos de texto que se van a mostrar en la información a visualizar al hacer click en el botón de Información
        /// </summary>
        [Category("Varios")]
        [Description("Propiedad para indicar los párrafos de texto que se van a mostrar en la información a visualizar al hacer click en el botón de Información")]
        [DefaultValue(null)]
        public List<string> _BtInfoParrafos
        {
            get { return _lstBtInfoParrafos; }
            set
            {
                _lstBtInfoParrafos = value;
                if (_oTextoInformacionBtInfo == null)
                {
                    _oTextoInformacionBtInfo = new TextoInformacion();
                    this.btInfo._TextoInformacion = _oTextoInformacionBtInfo;
                }
                _oTextoInformacionBtInfo._TextoParrafos = value;
            }
        }

        private string _cTooltipInfo = "";
        [Category("Varios")]
        [Description("Tooltip del botón de información")]
        [DefaultValue("")]
        public string _TooltipInfo
        {
            get { return _cTooltipInfo; }
            set
            {
                _cTooltipInfo = value;
                // The tooltip is registered with the shared ToolTip component when it exists and
                // also stored on the inner info button.
                if (toolTipTxtCodLabel != null)
                {
                    toolTipTxtCodLabel.SetToolTip(this.btInfo._btInfo, value);
                }
                this.btInfo._btInfo._Tooltip = value;
            }
        }

        private TextoInformacion _oTextoInformacionBtInfo;
        #endregion

        #region Campos para BotonesAdicionales
        /// <summary>
        /// Obtiene la lista con los botonesAdicionales
        /// </summary>
        [Browsable(false)]
        public List<ewbutton> _BotonesAdicionales
        {
            // Buttons filled by callers; _CargaBotonesAdicionales moves them into the
            // extra-buttons panel the first time the layout runs with _MostrarBotonesAdicionales
            // set, and _CreaManteSiCodigoNoExiste searches them for a creation assistant.
            get { return _oBotonesAdicionales; }
        }

        private List<ewbutton> _oBotonesAdicionales = new List<ewbutton>();

        private bool _bMostrarBotonesAdicionales = false;
        /// <summary>
        /// Propiedad para indicar si queremos mostrar los botones Adicionales o no
        /// </summary>
        [Category("Varios")]
        [Description("Indica si se tienen que mostrar los botones adicionales")]
        [DefaultValue(false)]
        public bool _MostrarBotonesAdicionales
        {
            get { return _bMostrarBotonesAdicionales; }
            // Changing it does not lay the control out again; the panel's visibility follows it
            // the next time _Definir_Estilo_Visual runs.
            set
            {
                _bMostrarBotonesAdicionales = value;
            }
        }
        #endregion

        #region Varios

        private string _cCodigo = "";
        /// <summary>
        /// Central path of the control. Before creation the value is buffered; after creation a
        /// changed value is validated, the active child is rolled back on rejection, and an
        /// accepted value is stored, published to observers, shown in the active child and
        /// announced by the change events.
        /// </summary>
        [Category("Varios")]
        [Description("Código seleccionado por el usuario")]
        [DefaultValue("")]
        public string _Codigo
        {
            get
            {
                return this.Created ? _cCodigo : _cCodigoTmp;
            }
            set
            {
                // Before the handle exists no validation or event can run, so the value is kept
                // aside and replayed by OnCreateControl.
                if(!this.Created)
                {
                    _cCodigoTmp = value;
                    return;
                }
                // A change is detected by comparing trimmed values, or by one side being null. For
                // example ' 12' against '12 ' is no change, so validation and events are skipped,
                // while '' against null counts as a change.
                bool _lCambio = (_cCodigo != null && value == null) || _cCodigo == null && value != null || (_cCodigo != null && value != null && _cCodigo.Trim() != value.Trim());
                if (_lCambio)
                {
                    bool _lOk = true;
                    // The value '-1' is handled as an empty code.
                    if(value == "-1")
                    {
                        value = "";
                    }

                    // Clears the cached description so the next read of _DescripcionCodigo
                    // reflects the new code.
                    this._cDescripcionCodigo = string.Empty;

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // A non-blank candidate passes the extended before-change handlers, which
                        // see the candidate, then the plain ones; either can veto it through _lOk.
                        // The database check runs only in Estandar and Hibrido modes, since Combo
                        // and Grid values come from rows already loaded. _Existe_Codigo takes
                        // value by reference, so a code created through the creation screen can
                        // replace the candidate.
                        this.LanzarEvento_Codigo_Cambiado_Before_Extended(value, ref _lOk);
                        if (_lOk)
                        {
                            this.LanzarEvento_Codigo_Cambiado_Before(ref _lOk);
                        }
                        if (_lOk && (this._Tipo_Visual == _Tipos_Visuales.Estandar || this._Tipo_Visual == _Tipos_Visuales.Hibrido))
                        {
                            _lOk = this._Existe_Codigo(ref value);
                            this.LanzarEvento_Codigo_Cambiado_Validated(_lOk);
                        }
                    }
                    else
                    {
                        // Clearing skips validation. With _Control_Valor_Vacio set, a clear is
                        // rejected whenever the stored code is not null, and _cCodigo starts as an
                        // empty string, so the rejection applies even before any code was chosen.
                        if (!_DataAnnotationValidation)
                        {
                            _ErrorProviderText = "";
                        }

                        if (_Control_Valor_Vacio && _cCodigo != null)
	                    {
                            _lOk = false;
	                    }
                    }

                    // On rejection the active child is set back to the previous code and the
                    // setter returns before storing, notifying observers or raising change events.
                    if (!_lOk)
                    {
                        switch (_Tipo_Visual)
                        {
                            case _Tipos_Visuales.Estandar:
                                this.ewtextbox.Text = _cCodigo;
                                return;
                            case _Tipos_Visuales.Hibrido:
                                this.ewtextbox.Text = _cCodigo;
                                return;
                            case _Tipos_Visuales.Combo:
                                this.ewcombobox.SelectedValue = _cCodigo;
                                return;
                            case _Tipos_Visuales.Grid:
                                // In Grid mode the selection moves back to the cell holding the
                                // previous code when one is found.
                                DataGridViewCell _oCelda = null;
                                Int32 _nRowIndex;
                                if (this._Obtener_Celda_Codigo(_cCodigo, ref _oCelda, out _nRowIndex))
                                {
                                    if (_oCelda.RowIndex == -1 && _nRowIndex != -1)
                                    {
                                        _oCelda = ewgrid.Rows[_nRowIndex].Cells[_oCelda.ColumnIndex];
                                        return;
                                    }
                                    ewgrid.CurrentCell = _oCelda;
                                }
                                return;
                        }
                    }
                }

                // Reached for accepted changes and for values whose trimmed text is unchanged.
                this._cCodigo = value;

                // Observers are told about both cases, so they can receive the same code twice.
                this._lisObservadores.ForEach(loEle => loEle.OnNext(new TxtCodLabelInfo(this, value)));

                // Only a real change updates the visible child and raises events. Combo and Grid
                // updates run with _Desactivar_Evento_Codigo_Cambiado set, because moving their
                // selection would otherwise run their own handlers and assign _Codigo again.
                if (_lCambio)
                {
                    switch (_Tipo_Visual)
                    {
                        case _Tipos_Visuales.Estandar:
                            // The text box reaches _Codigo here only through its Validated
                            // handler, so setting its text does not re-enter the setter; the label
                            // then shows the new description.
                            this.ewtextbox.Text = _cCodigo;
                            this._Refrescar_Descripcion();
                            break;
                        case _Tipos_Visuales.Hibrido:
                            this.ewtextbox.Text = _cCodigo;
                            this._Refrescar_Descripcion();
                            break;
                        case _Tipos_Visuales.Combo:
                            if (_cCodigo != null)
                            {
                                this._Desactivar_Evento_Codigo_Cambiado = true;
                                this.ewcombobox.SelectedValue = _cCodigo;
                                this._Desactivar_Evento_Codigo_Cambiado = false;
                            }
                            break;
                        case _Tipos_Visuales.Grid:
                            DataGridViewCell _dgCelda = null;
                            if (_cCodigo != null)
                            {
                                _Desactivar_Evento_Codigo_Cambiado = true;
                                // A blank code clears the grid selection; otherwise the cell whose
                                // Tag matches is made current, which can load further pages
                                // through _Obtener_Celda_Codigo, and a code not in the grid leaves
                                // no current cell.
                                if (_cCodigo.Trim() == "")
                                {
                                    _Quitar_Seleccion_Grid();
                                }
                                else
                                {
                                    Int32 _nRowIndex;
                                    if (_Obtener_Celda_Codigo(_cCodigo, ref _dgCelda, out _nRowIndex))
                                    {
                                        try
                                        {
                                            // If making the found cell current throws, the current
                                            // cell is cleared first and the cell of the same
                                            // column in the found row is set again.
                                            ewgrid.CurrentCell = _dgCelda;
                                            ewgrid.CurrentCell = ewgrid.Rows[_nRowIndex].Cells[_dgCelda.ColumnIndex];
                                        }
                                        catch
                                        {
                                            ewgrid.CurrentCell = null;
                                            ewgrid.CurrentCell = ewgrid.Rows[_nRowIndex].Cells[_dgCelda.ColumnIndex];
                                        }
                                    }
                                    else
                                    {
                                        ewgrid.CurrentCell = null;
                                    }
                                }
                                _Desactivar_Evento_Codigo_Cambiado = false;
                            }
                            break;
                        default:
                            break;
                    }

                    // Raised after the child shows the new code, so handlers read the control in
                    // its final state.
                    Codigo_Cambiado();
                }
            }
        }

        /// <summary>
        /// Chooses between the user change events and _Codigo_Actualizado: changes made while
        /// loading, while syncing the combo or grid, or during the creation replay raise
        /// _Codigo_Actualizado. Exceptions from handlers are logged through DB.Registrar_Error and
        /// are not passed to the code that set _Codigo.
        /// </summary>
        private void Codigo_Cambiado()
        {
            try
            {
                if (!_Desactivar_Evento_Codigo_Cambiado && !_Desactivar_Evento_Codigo_Cambiado_OnCreated)
                {
                    if (_Codigo_Cambiado != null)
                        this._Codigo_Cambiado();

                    this.OnConfigUserValueChanged?.Invoke(this, new EventArgs());
                }
                else
                {
                    if (_Codigo_Actualizado != null)
                        this._Codigo_Actualizado();
                }
            }
            catch (Exception gEx)
            {
                DB.Registrar_Error(gEx);
            }
        }

        private string _cDescripcionCodigo = string.Empty;
        /// <summary>
        /// With a custom browser table the description comes from the virtual
        /// _Refrescar_Descripcion_Datatable_Personalizado on every read. Otherwise a cached value
        /// is returned as is (filled by _Existe_Codigo or an earlier read); an empty cache with a
        /// non-blank code runs a query for the _Concepto column of the row whose _Clave equals the
        /// code, with _Browser_Condicion added by AND. No matching row leaves the description
        /// empty.
        /// </summary>
        public virtual string _DescripcionCodigo
        {
            get
            {
                if (_Browser_Datatable_Personalizado != null)
                {
                    _cDescripcionCodigo = this._Refrescar_Descripcion_Datatable_Personalizado();
                }
                else if (string.IsNullOrEmpty(_cDescripcionCodigo) && _Codigo != null && !string.IsNullOrEmpty(_Codigo.Trim()))
                {
                    if (string.IsNullOrWhiteSpace(_Codigo))
                    {
                        return "";
                    }

                    DataTable _dtCuentas = new DataTable();
                    // Example: _Concepto 'nombre', _Clave 'codigo' and code '12' give SELECT
                    // nombre FROM <database table> WHERE codigo = <quoted 12>. This query reads
                    // _Database and _Tabla, while _Existe_Codigo reads the _Browser_Database and
                    // _Browser_Tabla pair.
                    string _cConsulta = "SELECT " + _Concepto + " FROM " + DB.SQLDatabase(_Database, _Tabla) + " WHERE " + _Clave + " = " + DB.SQLString(_Codigo) + "";
                    if (!string.IsNullOrWhiteSpace(_Browser_Condicion))
                    {
                        _cConsulta += " AND " + _Browser_Condicion;
                    }
                    DB.SQLExec(_cConsulta, ref _dtCuentas);

                    if (_dtCuentas.Rows.Count > 0)
                    {
                        _cDescripcionCodigo = _dtCuentas.Rows[0][_Concepto].ToString();
                    }
                }
                return _cDescripcionCodigo;
            }
        }

        private Dictionary<string, object> _oCodigosDiccionario = null;
        /// <summary>
        /// Propiedad que obtiene o establece, la clave del valor o valores seleccionados, además de su valor en la BBDD
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, object> _CodigosDiccionario
        {
            // Key/value pairs for a composite key: Establecer_valor_diccionario fills it with one
            // entry per part of _Browser_Clave, and btBrowser_base_Click_After copies the
            // browser's dictionary when the browser returns no single code.
            get { return this._oCodigosDiccionario; }
            set { this._oCodigosDiccionario = value; }
        }

        // Written from its callers (the designers set it): whether the current code came from the
        // browser's composite key, the flag that makes the next _Existe_Codigo skip the multi-row menu.
        [Browsable(false)]
        public bool _CodigosDiccionarioBrowser
        {
            get { return this._lCodigosDiccionarioBrowser; }
            set { this._lCodigosDiccionarioBrowser = value; }
        }

        // Written from its callers: the subtable (level) of the table the control reads, set by
        // the analytic level boxes.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _SubTabla { get; set; } = "";
        #endregion

        #region Estilo visual
        private char _cRelleno = ' ';
        [Category("Varios")]
        [Description("Carácter de relleno")]
        [DefaultValue(' ')]
        public char _Relleno
        {
            // Padding character: _ExpandirTexto pads codes with it, and
            // _ActivarCondicionAutomatica trims both ends of the text instead of only the start
            // when it is not a space.
            get { return _cRelleno; }
            set { _cRelleno = value; }
        }

        private string _cClave = "";
        [Category("Varios")]
        [Description("Nombre de la clave para obtener el valor")]
        [DefaultValue("")]
        public string _Clave
        {
            // Key column used in lookups, as the combo ValueMember and for grid cell tags.
            // RefreshDatatable reduces an aliased form to the alias after its query, so 'c.codigo
            // as cod' becomes 'cod'.
            get { return _cClave; }
            set { _cClave = value; }
        }

        private Int32 _nLen = 0;
        /// <summary>
        /// Obtiene o establece la longitud para el control ewtextbox.
        /// </summary>

        [DefaultValue(0)]
        [Description("Longitud a la que se expandirá el punto.Solo indicar si no es un valor dinámico. Por ejemplo si fuera wn_digitos NO asignar valor aquí.")]
        public Int32 _Len
        {
            // Code length: it sets MaxLength and the measured width, and is the padding target of
            // _ExpandirTexto and the partial-text limit; 0 leaves the box 20 pixels wide and turns
            // off padding on Enter.
            get { return this._nLen; }
            set
            {
                this._nLen = value;
                this._Definir_Estilo_Visual();
            }
        }

        private string _cConcepto = "nombre";
        [Category("Varios")]
        [Description("Campo utilizado para obtener la descripción que se pondrá en el label. Por defecto será 'nombre'.")]
        [DefaultValue(typeof(string), "nombre")]
        public string _Concepto
        {
            // Description column, read by the label lookup, the combo DisplayMember and the grid
            // cell text.
            get { return _cConcepto; }
            set { _cConcepto = value; }
        }

        private string _cMultiCampos = "";
        [Category("Varios")]
        [Description("Campo utilizado para indicar los distintos campos que se concatenaran para formar el campo final de concepto.")]
        [DefaultValue(typeof(string), "")]
        public string _MultiCampos
        {
            // Comma-separated columns joined in RefreshDatatable with three spaces between them
            // and aliased as _Concepto; for example 'cod,nom' gives cod+'   '+nom as nombre.
            get { return _cMultiCampos; }
            set { _cMultiCampos = value; }
        }

        private string _cCampoBackColor = "";
        [Category("Varios")]
        [Description("Campo utilizado para obtener el color de fondo a mostrar en la celda (Únicamente disponible en tipo cuadrícula)")]
        [DefaultValue(typeof(string), "")]
        public string _CampoBackColor
        {
            // Column holding a Win32 colour number, converted with ColorTranslator.FromWin32 when
            // grid cells are built; a cell that got an image keeps its default back colour.
            get { return _cCampoBackColor; }
            set { _cCampoBackColor = value; }
        }

        private string _cCampoForeColor = "";
        [Category("Varios")]
        [Description("Campo utilizado para obtener el color de la fuente a mostrar en la celda (Únicamente disponible en tipo cuadrícula)")]
        [DefaultValue(typeof(string), "")]
        public string _CampoForeColor
        {
            // Same conversion as the back colour, applied also to cells with an image.
            get { return _cCampoForeColor; }
            set { _cCampoForeColor = value; }
        }

        private string _cCampoFont = "";
        [Category("Varios")]
        [Description("Campo utilizado para obtener la fuente a mostrar en la celda (Únicamente disponible en tipo cuadrícula)")]
        [DefaultValue(typeof(string), "")]
        public string _CampoFont
        {
            // Column holding 'family,size' or 'family,size,style', parsed per cell in
            // _Cargar_Mas_Registros.
            get { return _cCampoFont; }
            set { _cCampoFont = value; }
        }

        private string _cCampoVisible = "";
        [Category("Varios")]
        [Description("Campo utilizado para saber si la celda actual estará visible o no (Únicamente disponible en tipo cuadrícula)")]
        [DefaultValue(typeof(string), "")]
        public string _CampoVisible
        {
            // RefreshDatatable appends this column compared with DB.SQLTrue() to
            // _Browser_Condicion, so only rows where it is true are loaded.
            get { return _cCampoVisible; }
            set { _cCampoVisible = value; }
        }

        private string _cImagen = "";
        [Category("Varios")]
        [Description("Campo utilizado para obtener la ruta de la imagen asociada")]
        [DefaultValue(typeof(string), "")]
        public string _Imagen
        {
            // Column with an image path for grid cells; a path not found on disk is tried again
            // with two global path variables in front.
            get { return _cImagen; }
            set { _cImagen = value; }
        }

        private bool _lImagen_y_Texto = false;
        [Category("Varios")]
        [Description("Para indicar si queremos ver imagen y texto a la vez")]
        [DefaultValue(false)]
        public bool _Imagen_y_Texto
        {
            // When true, grid cells share their width between image and text, so the image gets
            // half the cell width, capped by the row height.
            get { return _lImagen_y_Texto; }
            set { _lImagen_y_Texto = value; }
        }

        private bool _lExpandir = false;
        [Category("Varios")]
        [Description("Determinará si hay que sustituir el . por el carácter definido en la propiedad _Relleno")]
        [DefaultValue(false)]
        public bool _Expandir
        {
            // Turns on the dot expansion of _ExpandirTexto and turns off its plain left padding.
            get { return _lExpandir; }
            set { _lExpandir = value; }
        }

        private string _cInicioCodigo = "";
        [Category("Varios")]
        [Description("Para indicar un inicio de código. Sólo se tendrá en cuenta en caso de tener la propiedad _Expandir a True")]
        [DefaultValue(typeof(string), "")]
        public string _InicioCodigo
        {
            // Prefix placed before a code typed without a dot when _Expandir is on, with a dot
            // between them, provided the result fits _Len.
            get { return _cInicioCodigo; }
            set { _cInicioCodigo = value; }
        }

        /// <summary>
        /// Default font; _Definir_Estilo_Visual applies it to the text box, combo, label and grid
        /// cells.
        /// </summary>
        private Font _oFont = new Font("Segoe UI", 9.75f);
        /// <summary>
        /// Fuente a utilizar en cualquier texto dentro del txtcodlabel
        /// </summary>
        [Category("Varios")]
        [Description("Fuente a utilizar en cualquier texto dentro del txtcodlabel")]
        public Font _Font
        {
            get { return _oFont; }
            // A null font is ignored and the current one kept.
            set
            {
                if (value != null)
                {
                    _oFont = value;
                    _Definir_Estilo_Visual();
                }
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            // Keeps the base font and _Font equal, and lays the control out again through the
            // _Font setter.
            set
            {
                this._Font = base.Font = value;
            }
        }
        #endregion

        #region Varios de Base de datos

        private string _cDatabase = "";
        [Category("Varios")]
        [Description("Base de datos a la que pertenece la tabla")]
        [DefaultValue(typeof(string), "")]
        public string _Database
        {
            get { return _cDatabase; }
            set { _cDatabase = value; }
        }

        private string _cTabla = "";
        [Category("Varios")]
        [Description("Nombre de la tabla que se utilizará para obtener la descripción")]
        [DefaultValue(typeof(string), "")]
        public string _Tabla
        {
            get { return _cTabla; }
            set { _cTabla = value; }
        }

        private string _cNombre = "";
        [Category("Varios")]
        [Description("Nombre del campo que se utilizará para poner en la descripción")]
        [DefaultValue(typeof(string), "")]
        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        private string _cMante = "";
        [Category("Varios")]
        [Description("Nombre de la pantalla de Zallavia que se utilizará como mantenimiento")]
        [DefaultValue(typeof(string), "")]
        public string _Mante
        {
            get { return _cMante; }
            // The names CLIENTES and PROVEEDOR, in any letter case, become CUENTAS when the global
            // _Solucion is below 2 or wn_AsesorContable is above 0; other names are kept as given.
            // The result goes to the maintenance button and, upper-cased, to the browser.
            set
            {
                Int32 _nValor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                if (value.ToUpper() == "CLIENTES" || value.ToUpper() == "PROVEEDOR") 
                {
                    if (EW_GLOBAL._Solucion < 2 || _nValor > 0)
                    {
                        _cMante = "CUENTAS";
                    }
                    else
                    {
                        _cMante = value;
                    }
                }
                else
                {
                    _cMante = value;
                }

                this.btMante._NombreManteNet = _cMante;
                if (this._btBrowser != null)
                {
                    this._btBrowser.NombreMantenimiento = _cMante.ToUpper();
                }
            }
        }
        #endregion

        #region Varios de Browser
        private string _cSQL_Personalizado = "";
        [Category("Varios")]
        [Description("Consulta SQL personalizada. Importante: El estilo visual de el txtCodlabel debde de ser en formato 'Estandard'")]
        [DefaultValue(typeof(string), "")]
        public string _SQL_Personalizado
        {
            // Read in OnVisibleChanged: for table ARTICULO it becomes the browser's custom query;
            // otherwise, in Estandar mode, it is run once to fill both _DataTable and the custom
            // browser table.
            get { return _cSQL_Personalizado; }
            set { _cSQL_Personalizado = value; }
        }

        private string _cBrowser_Clave = "";
        [Category("Varios")]
        [Description("Campo clave para la consulta")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Clave
        {
            get { return _cBrowser_Clave; }
            // Upper-cased before storing. A comma-separated list marks a composite key:
            // Establecer_valor_diccionario builds one dictionary entry per part, and
            // _Definir_Browser then uses _Clave for the browser's automatic condition.
            set
            {
                value = value.ToUpper();
                _cBrowser_Clave = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_ClavePrimaria = "";
        [Category("Varios")]
        [Description("Campo clave para la consulta, si está rellena prevalece sobre _Browser_Clave para pasar el código de la clave a los mantes")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_ClavePrimaria
        {
            get { return _cBrowser_ClavePrimaria; }
            // Upper-cased and passed to the browser as its primary key for the maintenance
            // screens.
            set
            {
                value = value.ToUpper();
                _cBrowser_ClavePrimaria = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_Campo_Predet = "";
        [Category("Varios")]
        [Description("Campo predeterminado de la consulta")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Campo_Predet
        {
            get { return _cBrowser_Campo_Predet; }
            set
            {
                _cBrowser_Campo_Predet = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_Campos = "";
        [Category("Varios")]
        [Description("Campos de la consulta SQL que se presentarán en el browser")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Campos
        {
            get { return _cBrowser_Campos; }
            set
            {
                _cBrowser_Campos = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_Condicion = "";
        [Category("Varios")]
        [Description("Condición que se utilizará en la consulta SQL")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Condicion
        {
            get
            {
                return _cBrowser_Condicion;
            }
            set
            {
                bool _lExisteCondicion = this._cBrowser_Condicion != value;
                _cBrowser_Condicion = value;
                this._Definir_Browser();
                if (_lExisteCondicion)
                {
                    OnBrowserCondicionChanged();
                }
            }
        }

        /// <summary>
        /// Hook for derived controls; the base class does nothing when the condition changes.
        /// </summary>
        internal virtual void OnBrowserCondicionChanged()
        {
        }

        private string _cBrowser_Distinct = "";
        [Category("Varios")]
        [Description("Indica si se utilizará el DISTINCT en la consulta SQL")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Distinct
        {
            get { return _cBrowser_Distinct; }
            set
            {
                _cBrowser_Distinct = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_Database = "";
        [Category("Varios")]
        [Description("Nombre de la base de datos a la que pertenece la tabla")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Database
        {
            get { return _cBrowser_Database; }
            set
            {
                _cBrowser_Database = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_Tabla = "";
        [Category("Varios")]
        [Description("Nombre de la tabla a la que se hace referencia en la consulta SQL")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Tabla
        {
            get { return _cBrowser_Tabla; }
            // Same mapping of CLIENTES and PROVEEDOR to CUENTAS as the _Mante setter, so browser
            // lookups and the maintenance screen point at the same table.
            set
            {
                Int32 _nValor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                if (value.ToUpper() == "CLIENTES" || value.ToUpper() == "PROVEEDOR") 
                {
                    if (EW_GLOBAL._Solucion < 2 || _nValor > 0)
                    {
                        _cBrowser_Tabla = "CUENTAS";
                    }
                    else
                    {
                        _cBrowser_Tabla = value;
                    }
                }
                else
                {
                    _cBrowser_Tabla = value;
                }

                this._Definir_Browser();
            }
        }

        private string _cBrowser_Titulos_Campos = "";
        [Category("Varios")]
        [Description("Descripción separada por comas de los títulos de los campos en el browser")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Titulos_Campos
        {
            get { return _cBrowser_Titulos_Campos; }
            set
            {
                _cBrowser_Titulos_Campos = value;
                this._Definir_Browser();
            }
        }

        private string _cBrowser_Titulo = "";
        [Category("Varios")]
        [Description("Título principal para el browser")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_Titulo
        {
            get { return _cBrowser_Titulo; }
            // Acts only on a different title: the browser gets it, the layout is redone because
            // grid headers depend on the title, and _Refresh runs.
            set
            {
                if (_cBrowser_Titulo != value)
                {
                    _cBrowser_Titulo = value;
                    this._Definir_Browser();
                    this._Definir_Estilo_Visual();
                    this._Refresh();
                }
            }
        }

        private eUsarExtensionesBrowser _eBrowser_Usar_Extensiones = eUsarExtensionesBrowser.Default;
        [Category("Varios")]
        [Description("Muestra el panel de extensiones en el browser.")]
        [DisplayName("Extensiones visibles")]
        [Bindable(false)]
        [DefaultValue(eUsarExtensionesBrowser.Default)]
        [Browsable(true)]
        [Localizable(false)]
        public eUsarExtensionesBrowser _Browser_Usar_Extensiones
        {
            get { return _eBrowser_Usar_Extensiones; }
            set
            {
                _eBrowser_Usar_Extensiones = value;
                _Definir_Browser();
            }
        }

        private bool _lPresentar_Browser_Titulo = true;
        [Category("Varios")]
        [Description("Presentar el browser para el Título")]
        [DefaultValue(true)]
        public bool _Presentar_Browser_Titulo
        {
            get { return _lPresentar_Browser_Titulo; }
            set
            {
                _lPresentar_Browser_Titulo = value;
            }
        }

        private DataTable dtBrowser_Datatable_Personalizado = null;
        [Category("Varios")]
        [Description("Datatable personalizado a mostrar como Browser (no accede a BBDD)")]
        [DefaultValue(typeof(DataTable), null)]
        public DataTable _Browser_Datatable_Personalizado
        {
            // A table used instead of the database: it is passed to the browser, and while it is
            // set _Existe_Codigo accepts every code and the description comes from the virtual
            // custom-description method.
            get
            {
                return this.dtBrowser_Datatable_Personalizado;
            }
            set
            {
                this.dtBrowser_Datatable_Personalizado = value;
                this.btBrowser._DatatablePersonalizado = this.dtBrowser_Datatable_Personalizado;

            }
        }

        private string _cBrowser_ConsultaPersonalizada = "";
        [Category("Varios")]
        [Description("Consulta Sql personalizada a mostrar como Browser")]
        [DefaultValue(typeof(string), "")]
        public string _Browser_ConsultaPersonalizada
        {
            get { return _cBrowser_ConsultaPersonalizada; }
            set { _cBrowser_ConsultaPersonalizada = value; }
        }

        private string _cMensaje_No_Existe = "El código introducido no existe.";
        [Category("Varios")]
        [Description("Descripción del mensaje de error que se mostrará cuando el código introducido no exista")]
        [DefaultValue(typeof(string), "El código introducido no existe.")]
        public string _Mensaje_No_Existe
        {
            get { return _cMensaje_No_Existe; }
            set { _cMensaje_No_Existe = value; }
        }

        private string _cMensajeNoSePuedeCrear = "El código no es válido.";
        /// <summary>
        /// Message shown when a _ValidacionCrearCodigo handler refuses creation. _Existe_Codigo
        /// copies _Mensaje_No_Existe into it before calling the handlers, so a handler that wants
        /// its own text sets it during the call; an empty text shows nothing.
        /// </summary>
        [Browsable(false)]
        public string _MensajeNoSePuedeCrear
        {
            get { return _cMensajeNoSePuedeCrear; }
            set { _cMensajeNoSePuedeCrear = value; }
        }

        private Int32 _nGrid_Columnas = 2;
        [Category("Varios")]
        [Description("Número de columnas que tendrá el grid")]
        [DefaultValue(2)]
        public Int32 _Grid_Columnas
        {
            get { return _nGrid_Columnas; }
            set
            {
                // Values of zero or below are ignored. A different count reloads and relays the
                // grid, although _Refresh rebuilds rows only while _PrimeraVez is set or in design
                // mode.
                if (value > 0)
                {
                    bool _lColumnasDiferentes = !(_nGrid_Columnas == value);
                    _nGrid_Columnas = value;
                    if (_lColumnasDiferentes)
                    {
                        _Refresh();
                        _Definir_Estilo_Visual();
                    }
                }
            }
        }

        private brinoria.objetos.ewgrid.ewGridScrollBars _eewGridScrollBars = brinoria.objetos.ewgrid.ewGridScrollBars.Normal;
        [Category("Varios")]
        [Description("Tipo de barras de desplazamiento.")]
        [DefaultValue(typeof(brinoria.objetos.ewgrid.ewGridScrollBars), "Normal")]
        [Bindable(false)]
        [Browsable(true)]
        [Localizable(false)]
        public brinoria.objetos.ewgrid.ewGridScrollBars _ewGridScrollBars
        {
            // Read and written on the grid itself; the backing field is where HideScrollBars saves
            // the setting while the bars are hidden during page loads.
            get { return ewgrid._ewGridScrollBars; }
            set
            {
                ewgrid._ewGridScrollBars = value;
                _Definir_Estilo_Visual();
            }
        }

        private int _nAlto_Filas = 80;
        [Category("Varios")]
        [Description("Alto de las filas del grid")]
        [DefaultValue(80)]
        public int _Alto_Filas
        {
            get { return _nAlto_Filas; }
            set
            {
                // Values of zero or below are ignored. The height sets the grid row height and,
                // through _Obtener_Registros_Carga, the page size.
                if (value > 0)
                {
                    bool _lNoExiste = !(_nAlto_Filas == value);
                    _nAlto_Filas = value;
                    if (_lNoExiste)
                    {
                        _Refresh();
                        this._Definir_Estilo_Visual();
                    }
                }
            }
        }

        [Category("Varios")]
        [Description("Ancho del desplegable de ewComboBox cuando el txtcodlabel adopta forma de Combo")]
        public int _Ancho_Despleg_Combo
        {
            get { return ewcombobox.DropDownWidth; }
            // Non-positive values keep the current drop-down width.
            set { ewcombobox.DropDownWidth = value > 0 ? value : this.ewcombobox.DropDownWidth; }
        }

        private Int32 _nAnchoCombo = 0;
        [Category("Varios")]
        [Description("Ancho del de ewComboBox cuando el txtcodlabel adopta forma de Combo")]
        public int _AnchoCombo
        {
            // Zero means the combo takes the control width less the maintenance button; any
            // non-positive input is stored as 0.
            get { return _nAnchoCombo <= 0 ? 0 : _nAnchoCombo; }
            set { _nAnchoCombo = value > 0 ? value : 0; }
        }

        [Category("Varios")]
        [Description("Alto del desplegable de ewComboBox cuando el txtcodlabel adopta forma de Combo")]
        public int _Alto_Despleg_Combo
        {
            get { return ewcombobox.DropDownHeight; }
            set { ewcombobox.DropDownHeight = value > 0 ? value : this.ewcombobox.DropDownHeight; }
        }

        private DataTable _dtDataTable;
        /// <summary>
        /// Obtiene o establece el DataTable a asignar (no se expone en diseñador)
        /// </summary>        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable _DataTable
        {
            // Rows supplied by the caller. When set, Combo and Grid modes show them instead of
            // querying, and in Combo mode EvaluarOrigenManual hides the maintenance button and
            // calls _Set_Custom_Combo_DataSource.
            get { return _dtDataTable; }
            set { _dtDataTable = value; }
        }

        private bool _lMostrar_Mante = true;
        [Category("Varios")]
        [Description("Propiedad para indicar si queremos mostrar el botón del matenimiento o no")]
        [DefaultValue(true)]
        public bool _Mostrar_Mante
        {
            get { return _lMostrar_Mante; }
            set
            {
                _lMostrar_Mante = value;
                _Definir_Estilo_Visual();
            }
        }

        private bool _lMostrar_Brownser = true;
        [Category("Varios")]
        [Description("Propiedad para indicar si queremos mostrar el botón del brownser o no")]
        [DefaultValue(true)]
        public bool _Mostrar_Browser
        {
            get { return _lMostrar_Brownser; }
            set
            {
                _lMostrar_Brownser = value;
                _Definir_Estilo_Visual();
            }
        }

        private bool _lModo_Diseño = false;
        [Category("Varios")]
        [Description("Propiedad para indicar si queremos utilizar el control en modo diseño (sin cargar datos)")]
        [DefaultValue(false)]
        public bool _Modo_Diseño
        {
            // In design mode no query runs; the grid is filled with blank placeholder cells, and
            // _Refresh rebuilds it on each call.
            get { return _lModo_Diseño; }
            set { _lModo_Diseño = value; }
        }

        private _Tipos_Visuales _cTipo_Visual = _Tipos_Visuales.Estandar;
        [Category("Varios")]
        [Description("Nos indicará el aspecto visual del objeto")]
        public _Tipos_Visuales _Tipo_Visual
        {
            get { return _cTipo_Visual; }
            // A new type reloads and relays the control only after creation; before it,
            // OnCreateControl does both.
            set
            {
                bool lCambioTipo = !(_cTipo_Visual == value);
                _cTipo_Visual = value;
                if (lCambioTipo && this.Created)
                {
                    _Refresh();
                    _Definir_Estilo_Visual();
                }
            }
        }

        /// <summary>
        /// Redibuja el control
        /// </summary>
        public void RedibujarControl()
        {
            // Forces a full relayout without reloading data: setting the type to another value and
            // back makes the setter see two changes, each calling _Refresh and
            // _Definir_Estilo_Visual, while OmitirCargaDeDatos makes _Refresh return at once. For
            // example Grid goes to Estandar and back to Grid, and Estandar goes through Combo. The
            // flag is cleared in finally even when the layout throws.
            _Tipos_Visuales _cTipo = _cTipo_Visual;
            OmitirCargaDeDatos = true;
            try
            {


                if (_cTipo.Equals(_Tipos_Visuales.Estandar))
                {
                    _Tipo_Visual = _Tipos_Visuales.Combo;
                    _Tipo_Visual = _Tipos_Visuales.Estandar;
                }
                else
                {
                    _Tipo_Visual = _Tipos_Visuales.Estandar;
                    _Tipo_Visual = _cTipo;
                }

            }
            catch (Exception gEx)
            {
                DB.Registrar_Error(gEx);
            }
            finally
            {
                OmitirCargaDeDatos = false;
            }
        }

        /// <summary>
        /// Enumerador que contendrá los tipos visuales del objeto
        /// </summary>
        [Category("Varios")]
        [Description("Definición de los posibles tipos visuales de la clase txtcodlabel")]
        public enum _Tipos_Visuales : int
        {
            /// <summary>
            /// Estandar, Hibrido and members without their own case, such as Comprobar and
            /// SeleccionarCodigo, get the text box layout in _Definir_Estilo_Visual, while the
            /// _Codigo setter checks codes in the database only for Estandar and Hibrido.
            /// </summary>
            Estandar = 0,
            Combo = 1,
            Grid = 2,
            Hibrido = 3, //Estandar, però amb base field del DataTable
            // Written from their callers in 024 (Visual/Forms/frmEmpresaFactuCert.cs)
            Comprobar,
            SeleccionarCodigo
        }

        private bool _lValor_Vacio = false;
        [Category("Varios")]
        [Description("Propiedad para poder añadir un registro vacío en el tipo Combo")]
        [DefaultValue(false)]
        public virtual bool _Valor_Vacio
        {
            // In Combo mode RefreshTipoCombo adds a row with an empty key and LiteralValorVacio as
            // text, and shows that text instead of selecting the first row.
            get { return _lValor_Vacio; }
            set { _lValor_Vacio = value; }
        }

        private string _cLiteralValorVacio = "";
        [Category("Varios")]
        [Description("Propiedad con el texto a usar para poder añadir un registro vacío en el tipo Combo")]
        [DefaultValue("")]
        public virtual string LiteralValorVacio
        {
            get { return _cLiteralValorVacio; }
            set { _cLiteralValorVacio = value; }
        }

        private int _nIndiceValorVacio = -1;
        [Category("Varios")]
        [Description("Propiedad con la posicion a usar para poder añadir un registro vacío en el tipo Combo")]
        [DefaultValue(-1)]
        public virtual int IndiceValorVacio
        {
            // Where the empty row goes: -1 or an index past the last row appends it and sorts the
            // view by _Concepto; a valid index inserts it at that position in a sorted copy. For
            // example 0 with rows B and A gives empty, A, B.
            get { return _nIndiceValorVacio; }
            set { _nIndiceValorVacio = value; }
        }

        private Boolean _lEsconder_Label = false;
        [Category("Varios")]
        [Description("Propiedad para esconcer el label de la descripción del txtcodlabel (PE-79609)")]
        [DefaultValue(false)]
        public bool _Esconder_Label
        {
            get { return _lEsconder_Label; }
            set 
            {
                _lEsconder_Label = value; 
                ewlabel.Visible = !_lEsconder_Label; 
            }
        }

        /// <summary>
        /// Set by RedibujarControl so _Refresh returns without loading data while the type is
        /// toggled.
        /// </summary>
        [Category("Varios")]
        [Description("Omite la carga de datos")]
        [DefaultValue(false)]
        private bool OmitirCargaDeDatos { get; set; }

        private bool _lControl_Valor_Vacio = false;
        [Category("Varios")]
        [Description("Propiedad que determina si se dispara un evento '_Codigo_Cambiado_Before'  cuando _codigo se establece a ''")]
        [DefaultValue(false)]
        public bool _Control_Valor_Vacio
        {
            // Read by the _Codigo setter: when true, clearing the code is rejected while the
            // stored code is not null, and the child is set back to it.
            get { return _lControl_Valor_Vacio; }
            set { _lControl_Valor_Vacio = value; }
        }

        /// <summary>
        /// The default is the inverse of the global wl_torbetro variable, read once when the control is
        /// constructed.
        /// </summary>
        private bool _bCrearManteSiCodigoNoExiste = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        [Category("Varios")]
        [Description("Propiedad que establecerá si se debe preguntar si desea crear el mantenimiento")]
        public bool _CrearManteSiCodigoNoExiste
        {
            // Read by _Existe_Codigo: when true and _Mante is set, an unknown code on an editable
            // control leads to the offer to create it.
            get { return _bCrearManteSiCodigoNoExiste; }
            set { _bCrearManteSiCodigoNoExiste = value; }
        }

        /// <summary>
        /// Makes the page size -1, so the first grid load reads the whole table, and makes _Refresh
        /// run its load once.
        /// </summary>
        [Category("Varios")]
        [Description("Cargará todos los registros de una vez y solo una vez")]
        [DefaultValue(false)]
        public bool _CargarTodosRegistros;

        /// <summary>
        /// _Refresh loads data only while this is true or in design mode; the combo and grid
        /// loaders clear it, and _RefreshAfterClickMante sets it again to force a reload.
        /// </summary>
        [Category("Varios")]
        [Description("Propiedad que servirá para que sólo se consulten los datos y formen los grids con datos una vez. (PE-79835)")]
        [DefaultValue(true)]
        public bool _PrimeraVez = true;
        #endregion

        #region Tooltips
        private string _cTooltipBrowser = "";
        [Category("Varios")]
        [Description("Tooltip del botón browser")]
        [DefaultValue("")]
        protected string _TooltipBrowser
        {
            get
            { return _cTooltipBrowser; }
            set
            {
                // The browser tooltip is built by FUNCTIONS._MontaToolTipBrownser from the text
                // and the browser's F4 setting, and the built text is what is stored and shown.
                _cTooltipBrowser = value;
                _cTooltipBrowser = FUNCTIONS._MontaToolTipBrownser(value, btBrowser._AbrirConTeclaF4);
                if (this.toolTipTxtCodLabel != null)
                {
                    this.toolTipTxtCodLabel.SetToolTip(this.btBrowser, _cTooltipBrowser);
                }
                this.btBrowser._Tooltip = _cTooltipBrowser;
            }
        }

        private string _cTooltipMante = "";
        [Category("Varios")]
        [Description("Tooltip del botón de mantenimiento")]
        [DefaultValue("")]
        protected string _TooltipMante
        {
            get
            { return _cTooltipMante; }
            set
            {
                _cTooltipMante = value;
                if (this.toolTipTxtCodLabel != null)
                {
                    this.toolTipTxtCodLabel.SetToolTip(this.btMante, value);
                }
                this.btMante._Tooltip = value;
            }
        }
        /// <summary>
        /// Establece los tooltips de los botones browser y mantenimiento
        /// </summary>
        /// <param name="tcTooltipBrowser">Texto del tooltip</param>
        /// <param name="tcTooltipMante">Texto del tooltip</param>
        public void _SetToolTips(string tcTooltipBrowser = "", string tcTooltipMante = "")
        {
            // A blank argument re-applies the text already stored, so a call without arguments
            // refreshes both buttons' tooltips.
            if (!string.IsNullOrWhiteSpace(tcTooltipBrowser))
            {
                this._TooltipBrowser = tcTooltipBrowser;
            }
            else
            {
                this._TooltipBrowser = this._cTooltipBrowser; 
            }
            if (!string.IsNullOrWhiteSpace(tcTooltipMante))
            {
                this._TooltipMante = tcTooltipMante;
            }
            else
            {
                this._TooltipMante = this._cTooltipMante;
            }
        }
        #endregion

        #region txtsSESIONES de TRABAJO
        List<string> _oCodeList = new List<string>();

        /// <summary>
        /// Propiedad para indicar la lista ordenada de todos los códigos
        /// </summary>
        [Browsable(false)]
        public List<string> _ListaTodosCodigos
        {
            get { return _oCodeList; }
            // Sorts the given list in place and keeps that same instance, so the caller's list
            // becomes sorted too.
            set
            {
                List<String> _lstOrdanada = value;
                _lstOrdanada.Sort();
                this._oCodeList = _lstOrdanada;
            }
        }
        #endregion

        private bool _lTrim_Codigo_Seleccionado = true;
        [Category("Varios")]
        [Description("Propiedad para indicar si queremos aplicar Trim a los códigos seleccionados en la multiselección en los ewtxtcodlabel de los listados")]
        [DefaultValue(true)]
        public bool _Trim_Codigo_Seleccionado
        {
            get { return _lTrim_Codigo_Seleccionado; }
            set { _lTrim_Codigo_Seleccionado = value; }
        }

        public Dictionary<string, int> _ColumnasMultiLine
        {
            // Creates an empty dictionary on the browser at the first read, so callers can add
            // entries directly; without a browser button the getter returns null and sets are
            // ignored.
            get
            {
                if (this._btBrowser != null)
                {
                    if (this._btBrowser._ColumnasMultiLine == null)
                    {
                        this._btBrowser._ColumnasMultiLine = new Dictionary<string, int>();
                    }
                    return this._btBrowser._ColumnasMultiLine;
                }
                return null;
            }
            set
            {
                if (this._btBrowser != null)
                {
                    this._btBrowser._ColumnasMultiLine = value;
                }
            }
        }

        /// <summary>
        /// Row chosen from the multi-match context menu; reset to -1 after the dictionary is built.
        /// </summary>
        private int _nMultiSelectIndex = -1;
        /// <summary>
        /// Copy of the rows from the last lookup that matched several rows, kept until a menu item
        /// is chosen or the first row is taken, then replaced by an empty table.
        /// </summary>
        private DataTable _dtMultiSelectTable = new DataTable();
        /// <summary>
        /// False while HideScrollBars has hidden the grid bars, so the settings saved while they
        /// were visible are not overwritten by the hidden ones.
        /// </summary>
        private bool _lGridScrollVisible = true;

        /// <summary>
        /// Global flag read once per control; it switches the font at runtime in the constructor
        /// and adds a pixel to the height of the text box layout.
        /// </summary>
        System.Boolean _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        /// <summary>
        /// When false, _Montar_ContextMenuStrip returns an empty menu, so several matches offer no
        /// choice.
        /// </summary>
        [Category("Varios")]
        [Description("Mostrar menú contextual cuando existe más de un registro con el mismo código")]
        [DefaultValue(true)]
        public bool _MostrarMenuContextual = true;

        /// <summary>
        /// Prefix put before column names in the lookup and load queries, so 'a.' gives a.codigo;
        /// it is also handed to the browser.
        /// </summary>
        public string _Browser_Alias = "";

        #region Eventos
        public delegate void Delegar_Browser_After(bool tlAceptar);
        /// <summary>
        /// Delegates with a ref bool let handlers cancel the action by setting it to false.
        /// </summary>
        public delegate void Delegar_Browser_Before(ref bool tlOk);
        public delegate void Delegar_Mante_After();
        public delegate void Delegar_Mante_Before(ref bool tlOk);
        public delegate void Delegar_Codigo_Cambiado();
        /// <summary>
        /// Delegado para gestionar el actualizado del código
        /// </summary>
        public delegate void Delegar_Codigo_Actualizado();
        public delegate string Delegar_Refrescar_Descripcion_Personalizada(string tcDescripcion);
        public delegate void Delegar_Codigo_Cambiado_Before(ref bool tlOk);

        /// <summary>
        /// Receives the control and the candidate code before it is stored, unlike the plain
        /// before-change delegate, which gets no value.
        /// </summary>
        public delegate void Delegar_Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref Boolean tlOk);

        public delegate void Delegar_Codigo_Cambiado_ValidationResult(object sender, bool tlOk);
        public delegate void Delegar_Click_Celda();
        public delegate void Delegar_Click_Combo_Grid();
        public delegate void Delegar_Click_Combo_Grid_Up();
        public delegate void Delegar_Click_Combo_DropDown(bool tbCombo_Desplegado);
        /// <summary>
        /// Delegar que se disparará cuando se establezcan los pares Clave/Valor
        /// </summary>
        public delegate void Delegar_CodigoDiccionario_Establecido();
        /// <summary>
        /// Returns false to refuse creating the given code; _Existe_Codigo then shows
        /// _MensajeNoSePuedeCrear.
        /// </summary>
        public delegate bool DelegarValidacionCrearCodigo(string tcCodigo);

        public event Delegar_Browser_After _Browser_Click_After;
        public event Delegar_Browser_Before _Browser_Click_Before;
        public event Delegar_Mante_After _Mante_Click_After;
        public event Delegar_Mante_Before _Mante_Click_Before;

        /// <summary>
        /// Raised for changes made outside loading, grid or combo syncing and the creation replay.
        /// </summary>
        public event Delegar_Codigo_Cambiado _Codigo_Cambiado;
        /// <summary>
        /// Raised instead of _Codigo_Cambiado for changes made while those events are suppressed.
        /// </summary>
        public event Delegar_Codigo_Actualizado _Codigo_Actualizado;
        /// <summary>
        /// Receives the description and returns the text to use; consulted only on the custom-table
        /// description path.
        /// </summary>
        public event Delegar_Refrescar_Descripcion_Personalizada _Refrescar_Descripcion_Personalizada;
        public event Delegar_Codigo_Cambiado_Before _Codigo_Cambiado_Before;
        public event Delegar_Codigo_Cambiado_Before_Extended _Codigo_Cambiado_Before_Extended;
        /// <summary>
        /// Receives the result of the existence check in Estandar and Hibrido modes.
        /// </summary>
        public event Delegar_Codigo_Cambiado_ValidationResult _Codigo_Cambiado_Validated;

        /// <summary>
        /// Evento que se dispara cuando se hace click en una celda del grid
        /// </summary>
        public event Delegar_Click_Celda _Click_Celda;
        public event Delegar_Click_Combo_Grid _Click_Combo_Grid;
        public event Delegar_Click_Combo_Grid_Up _Click_Combo_Grid_Up;
        public event Delegar_Click_Combo_DropDown _Click_Combo_DropDown;
        /// <summary>
        /// Evento que se disparará cuando se establecen los pares de Clave/Valor
        /// </summary>
        public event Delegar_CodigoDiccionario_Establecido _CodigoDiccionario_Establecido;
        /// <summary>
        /// Evento que se disparará cuando el usuario quiera crear un código nuevo
        /// </summary>
        public event DelegarValidacionCrearCodigo _ValidacionCrearCodigo;

        /// <summary>
        /// Raised after a composite key dictionary is set, from a menu choice, the first-row
        /// fallback or the browser.
        /// </summary>
        protected void _Evento_CodigoDiccionario_Establecido()
        {
            if (_CodigoDiccionario_Establecido != null)
            {
                _CodigoDiccionario_Establecido();
            }
        }

        /// <summary>
        /// Public, so outside code can run the extended check; this and the two methods below stay
        /// silent during the creation replay.
        /// </summary>
        public void LanzarEvento_Codigo_Cambiado_Before_Extended(string tcValorCandidato, ref bool tlOk)
        {
            if (_Codigo_Cambiado_Before_Extended != null && !this._Desactivar_Evento_Codigo_Cambiado_OnCreated)
            {
                _Codigo_Cambiado_Before_Extended(this, tcValorCandidato, ref tlOk);
            }
        }
        protected void LanzarEvento_Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (_Codigo_Cambiado_Before != null && !this._Desactivar_Evento_Codigo_Cambiado_OnCreated)
            {
                _Codigo_Cambiado_Before(ref tlOk);
            }
        }

        protected void LanzarEvento_Codigo_Cambiado_Validated(bool tlResultadoValidacion)
        {
            if (_Codigo_Cambiado_Validated != null && !this._Desactivar_Evento_Codigo_Cambiado_OnCreated)
            {
                _Codigo_Cambiado_Validated(this, tlResultadoValidacion);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the children, then applies the runtime font switch under the global flag and runs
        /// the _Cargar_Propiedades hook unless the global design-mode variable is true. The browser
        /// and maintenance click handlers are attached by the Load handler, not here; the refresh
        /// after the maintenance screen closes is attached here.
        /// </summary>
        public ewtxtcodlabel()
        {
            InitializeComponent();

            // DropDownList lets the combo hold only values from its list.
            this.ewcombobox.DropDownStyle = ComboBoxStyle.DropDownList;

            if (_lSage50 && !DesignMode && EW_GLOBAL._EsEjecutable)
            {
                FUNCTIONS._Cambiar_Font(this, "Segoe UI", true);
            }

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                this.Cargar_Propiedades();
            }

            this.ewlabel.Text = "";

            this.btBrowser.Image = brinoria.images.Properties.Resources.search_16;
            this.btMante.Image = brinoria.images.Properties.Resources.maintenance_16;
            btMante._Click_After += _RefreshAfterClickMante;
            btMante._ShowDialog = true;
            //Evitar problemas con el mante que se abre automáticamente
            this._Autoload_Mante_FirstValue = false;
        }

        private void Cargar_Propiedades()
        {
            _Cargar_Propiedades();
        }

        /// <summary>
        /// Sobreposición del método OnCreateControl, para refrescar el control la primera vez.
        /// </summary>
        protected override void OnCreateControl()
        {
            //Evento estándar que lanza el ComboBox cuando se crea, lo silenciamos porqué nos hacia el tipo combo pierda el valor
            ewcombobox.SelectedIndexChanged -= new EventHandler(ewcombobox_SelectedIndexChanged);

            // Pushes the browser settings, lays out, loads data and applies read-only before the
            // buffered code is replayed, so the replay finds the rows it needs.
            this._Definir_Browser();
            this._Definir_Estilo_Visual();
            this._Refresh();
            this._SetReadOnly();

            // The buffered code is replayed with _cCodigo emptied so the setter sees a change, and
            // with the creation flag set so the replay raises only _Codigo_Actualizado. For
            // example a designer value '12' waits in _cCodigoTmp and is validated and shown here.
            if(!string.IsNullOrEmpty(this._cCodigoTmp))
            {
                this._Desactivar_Evento_Codigo_Cambiado_OnCreated = true;
                this._cCodigo = "";
                this._Codigo = this._cCodigoTmp;
                this._cCodigoTmp = "";
                this._Desactivar_Evento_Codigo_Cambiado_OnCreated = false;
            }

            base.OnCreateControl();
        }

        /// <summary>
        /// Runs after the maintenance screen closes. In Combo mode the rows are reloaded and the
        /// previous code set again, since the screen may have added or changed rows. In Estandar
        /// mode the code is checked again with validation forced and messages off, and cleared when
        /// it no longer exists; other modes do nothing.
        /// </summary>
        private void _RefreshAfterClickMante()
        {
            if (_Tipo_Visual == _Tipos_Visuales.Combo)
            {
                string _cValorActual = _Codigo;
                this._PrimeraVez = true;
                this._Refresh();
                this._Codigo = _cValorActual;
            }
            else if (_Tipo_Visual == _Tipos_Visuales.Estandar)
            {
                bool _lMensajes = this._lMostrar_Mensaje;
                string _cValorActual = _Codigo;
                this._lMostrar_Mensaje = false;
                if (!this._Existe_Codigo(ref _cValorActual, true))
                {
                    this._Codigo = "";
                }

                this._lMostrar_Mensaje = _lMensajes;
            }
        }

        /// <summary>
        /// Event subscriptions are made only at runtime; the reload and layout run in both cases.
        /// </summary>
        private void ewtxtcodlabel_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.DesignMode)
                {
                    this._Suscripcion_Eventos();
                }
                this._Refresh();
                this._Definir_Estilo_Visual();
            }
            catch (Exception gEx)
            {
                DB.Registrar_Error(gEx);
            }
        }

        #region EventoClickHijos
        /// <summary>
        /// Applies in Estandar mode with _Len above 0. A blank box is filled with _Len spaces, five
        /// for _Len 5; a filled box gets its text selected up to the last non-space character.
        /// </summary>
        private void ewtextbox_Enter(object sender, EventArgs e)
        {
            ewtextbox _oEwTextBox = (ewtextbox)sender;
            if (this._Tipo_Visual == _Tipos_Visuales.Estandar)
            {
                if (_Len > 0)
                {
                    if (string.IsNullOrWhiteSpace(_oEwTextBox.Text))
                    {
                        if (_oEwTextBox.Text.Length < _Len)
                        {
                            _oEwTextBox.Text = "".PadLeft(_Len);
                        }
                    }
                    else
                    {
                        _oEwTextBox.Select(0, 0);
                        _oEwTextBox.Select(0, this.ewtextbox.Text.TrimEnd().Length);
                    }
                }
            }
        }

        /// <summary>
        /// The menu item's Name holds the row index given by _Montar_ContextMenuStrip, which is
        /// also the row position in _dtMultiSelectTable.
        /// </summary>
        private void Evento_Codigo_Elegido(object sender, EventArgs e)
        {
            ToolStripMenuItem _oMenuItemSeleccionado = (ToolStripMenuItem)sender;
            _nMultiSelectIndex = Convert.ToInt32(_oMenuItemSeleccionado.Name);
            this.Establecer_valor_diccionario(_nMultiSelectIndex);
        }

        /// <summary>
        /// Builds the composite key dictionary from one row of _dtMultiSelectTable: one entry per
        /// part of _Browser_Clave, keyed by the part as written and valued from the column named by
        /// that part trimmed and upper-cased. For example 'EMP, COD' gives keys 'EMP' and ' COD'
        /// read from columns EMP and COD. Then it clears the multi-select state and raises
        /// _CodigoDiccionario_Establecido.
        /// </summary>
        private void Establecer_valor_diccionario(int tnIndiceSeleccionado)
        {
            string[] _aclaves = this._Browser_Clave.Split(',');
            if (_aclaves.Length == 0)
                return;

            _CodigosDiccionario = new Dictionary<string, object>();

            if (_dtMultiSelectTable.Rows[tnIndiceSeleccionado] != null)
                for (int _i = 0; _i < _aclaves.Length; _i++)
                {
                    string _cClavePorDefecto = _aclaves[_i].Trim().ToUpper();
                    _CodigosDiccionario.Add(_aclaves[_i], _dtMultiSelectTable.DefaultView[tnIndiceSeleccionado][_cClavePorDefecto]);
                }

            _nMultiSelectIndex = -1;
            _dtMultiSelectTable = new DataTable();

            this._Evento_CodigoDiccionario_Establecido();
        }

        /// <summary>
        /// Commits typed text. A read-only control only restores its text from _Codigo. Otherwise a
        /// short partial code typed while the browser button has focus is not committed but handed
        /// to the browser as its automatic condition; in other cases, unless F4 is opening the
        /// browser, the text is expanded or padded and assigned to _Codigo.
        /// </summary>
        public void ewtextbox_Validated(object sender, EventArgs e)
        {
            string _cValor = "";
            bool _lsetCondicion = false;
            if (!this._ReadOnly)
            {
                // _ActivarCondicionAutomatica also clears the row filter of the custom browser
                // table, whether or not the condition applies.
                _lsetCondicion = this._ActivarCondicionAutomatica(ref _cValor) && this.btBrowser != null && this.btBrowser.Visible && this.btBrowser.Focused;
                if (!this._Desactivar_Evento_Validated && !_lsetCondicion)
                {
                    _cValor = ewtextbox.Text;
                    if (this._ExpandirTexto(ref _cValor))
                    {
                        ewtextbox.Text = _cValor;
                    }
                    this._Codigo = Convert.ToString(ewtextbox.Text);
                }
                else if (_lsetCondicion)
                {
                    this.btBrowser._CondicionAutomaticaActiva = true;
                    this.btBrowser._CondicionAutomatica = _cValor;
                }
            }
            else
            {
                ewtextbox.Text = this._Codigo;
            }
        }

        /// <summary>
        /// Two exclusive rules. Plain padding applies when Llenar_Codigo allows it for _Tabla, the
        /// text is not blank, _Expandir is off and _Relleno is not a space: the text is trimmed and
        /// left-padded to _Len, so ' 42' with _Len 6 and '0' gives '000042'. Otherwise dot
        /// expansion applies with _Expandir. Returns true when a rule was applied.
        /// </summary>
        protected virtual bool _ExpandirTexto(ref string tcTexto)
        {

            if (Llenar_Codigo(_Tabla) && !String.IsNullOrWhiteSpace(tcTexto) && !_Expandir)
            {
                if (!string.IsNullOrWhiteSpace(_Relleno.ToString()))
                {
                    tcTexto = tcTexto.Trim().PadLeft(_Len, _Relleno);
                    return true;
                }
            }

            // _nLast is the index of the last character of the trimmed text; expansion applies
            // when it does not exceed _Len.
            Int32 _nLast = tcTexto.Trim().Length - 1;
            if (_Expandir && _nLast <= _Len)
            {
                Regex _oPuntos = new Regex("\\.");
                // With more than one dot, the dots after the first are removed, up to _Len of
                // them, so '4.3.1' becomes '4.31'.
                if (tcTexto.IndexOf('.') != tcTexto.LastIndexOf('.'))
                {
                    tcTexto = _oPuntos.Replace(tcTexto, "", _Len, tcTexto.IndexOf('.') + 1);
                    _nLast = tcTexto.Trim().Length - 1;
                }

                // A code with no dot, or with a leading dot, gets _InicioCodigo and one dot in
                // front when the result fits: with _InicioCodigo '43', text '5' and _Len 8, 0 + 2
                // + 1 is at most 8, giving '43.5'.
                if (tcTexto.IndexOf('.') <= 0
                    && !string.IsNullOrWhiteSpace(_InicioCodigo)
                    && _nLast >= 0
                    && (_nLast + _InicioCodigo.Length + 1) <= _Len)
                {
                    tcTexto = String.Format("{0}{1}{2}", _InicioCodigo, (tcTexto.StartsWith(".") ? "" : "."), tcTexto.Trim());
                    _nLast = tcTexto.Length - 1;
                }

                // The dot is replaced by enough _Relleno characters to reach _Len: '43.5' has
                // _nLast 3, so 8 - 3 = 5 fill characters give '43000005'.
                if (tcTexto.Contains("."))
                {
                    tcTexto = tcTexto.Trim().Replace(".", new string(_Relleno, _Len - _nLast));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Forwards grid mouse presses and releases to the combo/grid click events.
        /// </summary>
        private void ewgrid_CellMouseDown(object sender, EventArgs e)
        {
            if (this._Click_Combo_Grid != null)
                _Click_Combo_Grid();
        }

        private void ewgrid_CellMouseUp(object sender, EventArgs e)
        {
            if (this._Click_Combo_Grid_Up != null)
                _Click_Combo_Grid_Up();
        }

        /// <summary>
        /// User selection in the grid sets the code from the current cell's Tag and raises
        /// _Browser_Click_After as an accepted choice. Ignored while change events are suppressed,
        /// because the setter and the page loader move the selection themselves.
        /// </summary>
        private void ewgrid_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_Desactivar_Evento_Codigo_Cambiado)
                {
                    if (ewgrid.CurrentRow == null)
                        return;
                    if (ewgrid.CurrentCell.Tag == null)
                        return;
                    this._Codigo = ewgrid.CurrentCell.Tag.ToString();

                    if (this._Browser_Click_After != null)
                    {
                        _Browser_Click_After(true);
                    }
                }
            }
            catch (Exception gEx)
            {
                DB.Registrar_Error(gEx);
            }
        }

        /// <summary>
        /// A click on a header turns off sorting for that column and stops; a click on a cell sets
        /// the code from its Tag, or clears it for a cell without one, then raises _Click_Celda.
        /// </summary>
        private void ewgrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (ewgrid.CurrentRow == null)
                    return;

                //PE-7173 - Al clickar en una columna, SortMode=NotSortable 
                if (e.RowIndex < 0)
                {
                    ewgrid.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                    return;
                }

                if (ewgrid.CurrentCell.Tag != null)
                {
                    this._Codigo = ewgrid.CurrentCell.Tag.ToString();
                }
                else
                {
                    this._Codigo = string.Empty;
                }

                if (this._Click_Celda != null)
                {
                    this._Click_Celda();
                }
            }
            catch (Exception gEx)
            {
                DB.Registrar_Error(gEx);
            }
        }
        #endregion

        #region Scroll Grid
        /// <summary>
        /// Time of the last page load, used to throttle loads while scrolling.
        /// </summary>
        DateTime _GridLastLoading;
        /// <summary>
        /// Row index the grid returns to when its bars are shown again.
        /// </summary>
        Int32 _GridFirstVisibleRow;
        /// <summary>
        /// Scroll bar setting saved before the bars are hidden.
        /// </summary>
        ScrollBars _GridScrollBars;

        /// <summary>
        /// Loads the next page when a downward scroll reaches the last screenful: with 40 grid rows
        /// and 5 displayed, a new value of 35 or more loads. A scroll within 100 ms of the previous
        /// load is undone by returning to the old first row instead.
        /// </summary>
        private void ewgrid_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.Type == ScrollEventType.SmallIncrement || e.Type == ScrollEventType.LargeIncrement)
            {
                if (e.NewValue >= ewgrid.Rows.Count - GetDisplayedRowsCount())
                {
                    if ((DateTime.Now - _GridLastLoading).TotalMilliseconds > 100)
                    {
                        _GridFirstVisibleRow = e.NewValue;

                        this._Cargar_Mas_Registros();
                    }
                    else
                    {
                        ewgrid.FirstDisplayedScrollingRowIndex = e.OldValue;
                    }
                }
            }
        }
        /// <summary>
        /// Saves the current scroll bar settings while they are visible and hides the bars when the
        /// table holds at least enough rows for the next page; with a page of 12 and 24 rows
        /// loaded, hiding needs 36 rows or more. Custom Grande or Mediana bars become Ninguna, a
        /// property write that also lays the control out again.
        /// </summary>
        private void HideScrollBars()
        {
            //El scroll no es eficiente, no se puede volver a mostrar como inicio.
            _GridLastLoading = DateTime.Now;
            if (this._lGridScrollVisible)
            {
                _GridScrollBars = this.ewgrid.ScrollBars;
                this._eewGridScrollBars = this.ewgrid._ewGridScrollBars;
            }

            Int32 _nRegistros = this._nRegistrosCarga;
            _nRegistros += _nUltimoRegistro;

            if (this._dtVisual.Rows.Count >= _nRegistros)
            {
                this.ewgrid.ScrollBars = ScrollBars.None;
                if (this._eewGridScrollBars == brinoria.objetos.ewgrid.ewGridScrollBars.Grande || this._eewGridScrollBars == brinoria.objetos.ewgrid.ewGridScrollBars.Mediana)
                {
                    this._ewGridScrollBars = brinoria.objetos.ewgrid.ewGridScrollBars.Ninguna;
                }

                this._lGridScrollVisible = false;
            }
        }
        /// <summary>
        /// Restores the bars after a load: Normal bars come back from the saved setting and the
        /// grid scrolls to the remembered first row; other kinds are reapplied through the
        /// property.
        /// </summary>
        private void ShowScrollBars()
        {
            if (this._eewGridScrollBars == brinoria.objetos.ewgrid.ewGridScrollBars.Normal)
            {
                //el normal siempre se mostrará
                this.ewgrid.ScrollBars = this._GridScrollBars;
                this.ewgrid.FirstDisplayedScrollingRowIndex = this._GridFirstVisibleRow;
            }
            else
            {
                //ew propios
                this._ewGridScrollBars = this._eewGridScrollBars;
            }

            this._lGridScrollVisible = true;
        }
        /// <summary>
        /// Rows fitting in the grid height, using the height of the first displayed row and
        /// rounding up: 122 pixels with 40-pixel rows gives 4.
        /// </summary>
        private int GetDisplayedRowsCount()
        {
            //the complete rows is the height of the datagridview deviced by rows height 
            double _dRowHeight = ewgrid.Rows[ewgrid.FirstDisplayedScrollingRowIndex].Height;

            return Convert.ToInt32(Math.Ceiling(ewgrid.Height / _dRowHeight));
        }

        #endregion
        /// <summary>
        /// Assigns the selected value to _Codigo with this handler detached, so the combo update
        /// done by the setter does not call it again. A null selection gives '0' when the key
        /// column is Int32. _Browser_Click_After is then raised as an accepted choice.
        /// </summary>
        private void ewcombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ewcombobox)
            {
                if (ewcombobox != null)
                {
                    try
                    {
                        //Evitamos el cast de datos por valores nulos
                        if (!String.IsNullOrWhiteSpace(ewcombobox.ValueMember))
                        {
                            if (ewcombobox.SelectedValue != null)
                            {
                                ewcombobox.SelectedIndexChanged -= new EventHandler(ewcombobox_SelectedIndexChanged);
                                this._Codigo = ewcombobox.SelectedValue.ToString();
                                ewcombobox.SelectedIndexChanged += new EventHandler(ewcombobox_SelectedIndexChanged);
                            }
                            else if (this._dtVisual.Columns[this._Clave].DataType == typeof(Int32))
                            {
                                this._Codigo = "0";
                            }
                        }

                        if (this._Browser_Click_After != null)
                        {
                            _Browser_Click_After(true);
                        }
                    }
                    catch (Exception gEx)
                    {
                        DB.Registrar_Error(gEx);
                    }
                }
            }
        }

        /// <summary>
        /// F4, or a plus key when the browser accepts it, opens the browser on an editable control:
        /// the partial text becomes the browser's automatic condition and Validated is blocked
        /// during the click so the typed text is not committed. A plus key is then consumed so it
        /// is not typed; F4 continues to the base handling. F5 opens the maintenance screen when
        /// its button is shown, also on a read-only control.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Boolean _lValOrigen = (keyData == Keys.Oemplus || keyData == Keys.Add) && this.btBrowser._ValidarAbrirConTeclaF4();
            if (!this._ReadOnly && ((keyData == Keys.F4) || _lValOrigen))
            {
                String _cValor = String.Empty;
                btBrowser._CondicionAutomaticaActiva = this._ActivarCondicionAutomatica(ref _cValor);
                btBrowser._CondicionAutomatica = _cValor;
                this._Desactivar_Evento_Validated = true;
                this.btBrowser.PerformClick();
                this._Desactivar_Evento_Validated = false;
                if (_lValOrigen)
                {

                    return true;
                }
            }
            else if (this._Mostrar_Mante && keyData == Keys.F5)
            {
                this.btMante.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Uses _Len as the limit for partial text.
        /// </summary>
        protected virtual bool _ActivarCondicionAutomatica(ref string tcTexto)
        {
            return this._ActivarCondicionAutomatica(ref tcTexto, this._Len);
        }

        /// <summary>
        /// Clears the custom table's filter first. With partial filtering allowed, the text,
        /// start-trimmed or fully trimmed when _Relleno is not a space, becomes the condition when
        /// it is non-empty, shorter than tnLen and has no dot. With _Len 6, '12' gives '12' and
        /// true, while '1.2' or '123456' give '' and false. The length test runs before trailing
        /// spaces are cut, so a box padded to _Len on Enter yields no condition.
        /// </summary>
        protected bool _ActivarCondicionAutomatica(ref string tcTexto, Int32 tnLen)
        {
            string lcTxtCodLabelText = string.Empty;

            if (this._Browser_Datatable_Personalizado != null)
            {
                this._Browser_Datatable_Personalizado.DefaultView.RowFilter = "";
            }

            if (this._PermitirFiltradoAutomaticoTextoParcial)
            {
                lcTxtCodLabelText = (this._Relleno == ' ' ? this.ewtextbox.Text.TrimStart() : this.ewtextbox.Text.Trim());
                tcTexto = (!string.IsNullOrEmpty(lcTxtCodLabelText) && lcTxtCodLabelText.Length < tnLen) && !lcTxtCodLabelText.Contains(".") ? lcTxtCodLabelText.Trim() : string.Empty;
            }

            // With partial filtering off, the result depends only on the text the caller passed
            // in.
            return !string.IsNullOrEmpty(tcTexto);

        }

        #region Eventos ewtextbox

        private void ewtextbox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only when wl_torbetro is set: trailing spaces are trimmed after Back or Delete, and the
            // caret position is kept.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    int _nSelectionStart = this.ewtextbox.SelectionStart;
                    this.ewtextbox.Text = this.ewtextbox.Text.TrimEnd();
                    this.ewtextbox.Select(_nSelectionStart, 0);
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// Before a Ctrl+V paste the whole text is selected, so pasted text replaces the content,
        /// padding spaces included, instead of being inserted among it.
        /// </summary>
        private void ewtextbox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.V && e.Control) //se ha hecho un Ctrl-V
            {
                this.ewtextbox.SelectionStart = 0;
                this.ewtextbox.Select(0, this.ewtextbox.Text.Length);
            }
        }
        #endregion

        #region EventoClickPadre
        /// <summary>
        /// In Hibrido mode the control shows its own selection dialog and cancels the standard
        /// browser, even when nothing is chosen; in other modes the decision passes to
        /// _Browser_Click_Before handlers.
        /// </summary>
        private void btBrowser_base_Click_Before(ref bool tlOk)
        {
            if (this._Tipo_Visual == _Tipos_Visuales.Hibrido)
            {
                string _lcCodigoSeleccionado = this._Browser_Hibrido();
                if (!string.IsNullOrWhiteSpace(_lcCodigoSeleccionado))
                {
                    this._Codigo = _lcCodigoSeleccionado;
                }
                tlOk = false;
            }

            if (tlOk && this._Browser_Click_Before != null)
            {
                this._Browser_Click_Before(ref tlOk);
            }
        }
        /// <summary>
        /// After the browser closes with acceptance, a code longer than _Len is cut to _Len, so
        /// '123456' with _Len 4 becomes '1234'; a shorter code goes to the text box and to _Codigo
        /// when different. An accepted browser without a single code means a composite key.
        /// </summary>
        private void btBrowser_base_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                if (!string.IsNullOrWhiteSpace(this.btBrowser._Codigo))
                {
                    if (this._Len > 0 && this.btBrowser._Codigo.Length > _Len)
                    {
                        this._Codigo = this.btBrowser._Codigo.Substring(0, this._Len);
                    }
                    else
                    {
                        this.ewtextbox.Text = this.btBrowser._Codigo;
                        if (this._Codigo != this.btBrowser._Codigo)
                        {
                            this._Codigo = this.btBrowser._Codigo;
                        }
                    }
                }
                else
                {
                    //Si la clave del browser, es > a 2 campos, la clave va vacía - PE-96361 - 32730
                    this._CodigosDiccionario = this.btBrowser._CodigosDiccionario;
                    // The label is hidden and the flag set, so the next _Existe_Codigo does not
                    // show the multi-row menu for this dictionary choice.
                    this._Esconder_Label = true;
                    this._lCodigosDiccionarioBrowser = true;
                    this._Evento_CodigoDiccionario_Establecido();
                    this.ewtextbox.Text = _Codigo;
                }
            }

            if (tlAceptar && this._Browser_Click_After != null)
            {
                this._Browser_Click_After(tlAceptar);
            }
            // Focus goes back to the active child; Grid mode is left to its SelectionChanged
            // handler.
            switch (this._Tipo_Visual)
            {
                case _Tipos_Visuales.Estandar:
                    this._setTxtBoxFocus();
                    break;
                case _Tipos_Visuales.Hibrido:
                    this._setTxtBoxFocus();
                    break;
                case _Tipos_Visuales.Combo:
                    this.ewcombobox.Focus();
                    break;
                case _Tipos_Visuales.Grid:
                    //Ya esta todo el gestionado desde el SelectionChanged del Grid
                    break;
            }
        }

        /// <summary>
        /// Método para dar el foco al textbox
        /// </summary>
        public virtual void _setTxtBoxFocus()
        {
            // Focuses the text box and selects its text without trailing spaces, so typing
            // replaces the code.
            this.ewtextbox.Focus();
            if (!string.IsNullOrWhiteSpace(this.ewtextbox.Text))
            {
                this.ewtextbox.Select(0, 0);
                this.ewtextbox.Select(0, this.ewtextbox.Text.TrimEnd().Length);
            }
        }

        /// <summary>
        /// Moves focus to the active child first, then gives the maintenance button the screen name
        /// and the stored code, not the buffered one, before its own handlers can cancel through
        /// tlOk.
        /// </summary>
        private void btMante_base_Click_Before(ref bool tlOk)
        {
            this.PasarFoco();
            if (tlOk)
            {
                this.btMante._Form = this._cMante;
                this.btMante._Codigo = this._cCodigo;
                if (this._Mante_Click_Before != null)
                    this._Mante_Click_Before(ref tlOk);
            }
        }

        private void PasarFoco()
        {
            if (!this._ReadOnly)
            {
                switch (this._Tipo_Visual)
                {
                    case _Tipos_Visuales.Estandar:
                        this.ewtextbox.Focus();
                        break;
                    case _Tipos_Visuales.Hibrido:
                        this.ewtextbox.Focus();
                        break;
                    case _Tipos_Visuales.Combo:
                        this.ewcombobox.Focus();
                        break;
                    case _Tipos_Visuales.Grid:
                        //Ya esta todo el gestionado desde el SelectionChanged del Grid
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after the maintenance screen closes: user handlers first, then the description is
        /// read again in the text box modes. Once the Load handler has subscribed it,
        /// _RefreshAfterClickMante, attached in the constructor, runs on the same event as well.
        /// </summary>
        private void btMante_base_Click_After()
        {
            if (this._Mante_Click_After != null)
                this._Mante_Click_After();
            switch (this._Tipo_Visual)
            {
                case _Tipos_Visuales.Estandar:
                    this._Refrescar_Descripcion();
                    break;
                case _Tipos_Visuales.Hibrido:
                    this._Refrescar_Descripcion();
                    break;
            }
        }
        #endregion

        #region Eventos Propios
        /// <summary>
        /// Lays the control out again on outside resizes, but not on resizes made by the layout
        /// itself.
        /// </summary>
        private void ewtxtcodlabel_Resize(object sender, EventArgs e)
        {
            if (!_lRedimensionInterna)
            {
                _Definir_Estilo_Visual();
            }
        }

        /// <summary>
        /// Selects _Clave and _Concepto from the browser table under the browser condition and
        /// offers the rows in a touch-style selection dialog. _Browser_Distinct is written directly
        /// before _Clave, so it needs its own trailing space, as in 'distinct '. Titles from
        /// _Browser_Titulos_Campos label the columns in order, extra titles are ignored. Returns
        /// the first column of the chosen row, or empty text when the query fails, returns no rows
        /// or the dialog is cancelled.
        /// </summary>
        private string _Browser_Hibrido()
        {
            string CodigoSeleccionado = "";
            DataTable oBrowser = new DataTable();
            string sSQL = "select " + _Browser_Distinct + _Clave + "," + _Concepto + " from " + DB.SQLDatabase(_Browser_Database, _Browser_Tabla);
            if (!string.IsNullOrWhiteSpace(_Browser_Condicion))
            {
                sSQL = sSQL + " where " + _Browser_Condicion;
            }
            if (DB.SQLExec(sSQL, ref oBrowser))
            {
                if (oBrowser.Rows.Count > 0)
                {
                    brinoria.formul.Forms.Seleccionar Seleccionar = new brinoria.formul.Forms.Seleccionar();
                    Seleccionar._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;
                    Seleccionar._Imagen_Aceptar = true;
                    Seleccionar._Imagen_Cancelar = true;
                    Seleccionar._DataTable = oBrowser;
                    Seleccionar._Titulo = this._Browser_Titulo;
                    Seleccionar.Height = 700;
                    string[] _TituloCampos = _Browser_Titulos_Campos.Split(',');
                    int _i = 0;
                    int _iLen = _TituloCampos.GetLength(0);
                    foreach (DataColumn _dtCol in Seleccionar._DataTable.Columns)
                    {
                        if (_i <= _iLen - 1)
                        {
                            _dtCol.Caption = _TituloCampos[_i];
                        }
                        _i += 1;
                    }
                    Seleccionar.ShowDialog();
                    if (Seleccionar.DialogResult == DialogResult.OK)
                    {
                        CodigoSeleccionado = Seleccionar._DataRowSelect[0].ToString();
                    }
                }
            }
            return CodigoSeleccionado;
        }

        private void ewcombobox_Click(object sender, EventArgs e)
        {
            if (this._Click_Combo_Grid != null)
                this._Click_Combo_Grid();
        }

        private void ewcombobox_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion

        #region Definición visual del control
        /// <summary>
        /// Hook run by the constructor and _Reload_propiedades; derived controls set their
        /// properties here.
        /// </summary>
        protected virtual void _Cargar_Propiedades() { }

        /// <summary>
        /// True when rows were supplied through _DataTable; in Combo mode this hides the
        /// maintenance button and calls _Set_Custom_Combo_DataSource.
        /// </summary>
        protected virtual bool EvaluarOrigenManual()
        {
            return _DataTable != null;
        }

        /// <summary>
        /// Lays out the children for the current _Tipo_Visual. Before creation only the combo width
        /// and panel position are set, in Combo mode. After creation the children are moved to the
        /// top left, one child kind is shown and sized, and _lRedimensionInterna keeps the Resize
        /// handler from re-entering. Errors are logged and the flag is cleared afterwards.
        /// </summary>
        private void _Definir_Estilo_Visual()
        {
            bool _lTratamiento = EvaluarOrigenManual();
            if (this.Created)
            {
                _lRedimensionInterna = true;
                btBrowser.TabStop = false;
                btMante.TabStop = false;
                ewcombobox.Top = 0;
                ewcombobox.Left = 0;
                ewgrid.Top = 0;
                ewgrid.Left = 0;
                ewtextbox.Top = 0;
                ewtextbox.Left = 0;
                btBrowser.Top = -1;
                btMante.Top = -1;
                ewlabel.Top = 4;

                try
                {
                    switch (this._Tipo_Visual)
                    {
                        case _Tipos_Visuales.Combo:
                            {
                                ewgrid.Visible = false;
                                ewtextbox.Visible = false;
                                btBrowser.Visible = false;
                                ewlabel.Visible = false;
                                ewcombobox.Visible = true;
                                ewFlowLayoutPanel1.Visible = true;
                                btMante.Visible = !_lTratamiento && _Mostrar_Mante;
                                ewcombobox.Font = _oFont;
                                // Without a fixed _AnchoCombo the combo takes the control width
                                // less a square button and a 3-pixel gap: width 330 and combo
                                // height 24 give 303, with the button panel starting at 304.
                                ewcombobox.Width = this._AnchoCombo > 0 ? this._AnchoCombo : (this.Width - ((!_lTratamiento && _Mostrar_Mante ? ewcombobox.Height + 3 : 0)));
                                ewFlowLayoutPanel1.Left = ewcombobox.Width + 1;
                                btMante.Height = ewcombobox.Height + 2;
                                btMante.Width = btMante.Height;
                                this.Height = ewcombobox.Height + 1;
                                if (_lTratamiento) this._Set_Custom_Combo_DataSource(ewcombobox);
                                this._CargaBotonesAdicionales();

                                // Extra buttons take room from the combo: it shrinks by their
                                // panel width plus 5, and the buttons take the maintenance button
                                // height.
                                if (ewFlowLayoutPanelBotonesAdicionales.Controls.Count > 0)
                                {
                                    ewcombobox.Width = ewcombobox.Width - (ewFlowLayoutPanelBotonesAdicionales.Width + 5);
                                    ewFlowLayoutPanel1.Left = ewcombobox.Width + 1;
                                    foreach (Control item in ewFlowLayoutPanelBotonesAdicionales.Controls)
                                    {
                                        item.Height = btMante.Height;
                                    }
                                }

                            }
                            break;
                        case _Tipos_Visuales.Grid:
                            {
                                ewgrid.ReadOnly = true;
                                ewgrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                                ewgrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                                ewgrid.DefaultCellStyle.Font = _oFont;
                                //Recorrer todas las celdas para establecer la fuente requerida
                                ewgrid._oDefaultCellStyle.Font = _oFont;

                                ewgrid.RowHeadersVisible = false;
                                // Ninguna and Normal bars let the grid fill the control; other
                                // kinds size the grid by hand and leave room for the visible
                                // custom bars.
                                if (ewgrid._ewGridScrollBars == brinoria.objetos.ewgrid.ewGridScrollBars.Ninguna || ewgrid._ewGridScrollBars == brinoria.objetos.ewgrid.ewGridScrollBars.Normal)
                                {
                                    //Deja la parte del grid visible restante dependiendo del tamaño del form
                                    ewgrid.Dock = DockStyle.Fill;
                                }
                                else
                                {
                                    //El grid se redimensiona en el tamaño de este control
                                    ewgrid.Dock = DockStyle.None;
                                    ewgrid.Width = this.Width;
                                    ewgrid.Height = this.Height;
                                    if (vScrollBar1.Visible) ewgrid.Width = this.Width - vScrollBar1.Width;
                                    if (hScrollBar1.Visible) ewgrid.Height = this.Height - hScrollBar1.Height;
                                }

                                ewcombobox.Visible = false;
                                ewtextbox.Visible = false;
                                btBrowser.Visible = false;
                                btMante.Visible = false;
                                ewlabel.Visible = false;
                                ewFlowLayoutPanel1.Visible = false;

                                ewgrid.Visible = true;

                                ewgrid.MultiSelect = false;
                                ewgrid.ColumnHeadersVisible = (!string.IsNullOrWhiteSpace(_Browser_Titulo) && this._Presentar_Browser_Titulo);
                                // The page size depends on the grid height, so it is computed
                                // again on each Grid layout.
                                this._nRegistrosCarga = _Obtener_Registros_Carga();

                                ewPanelBotonesAdicionales.Visible = false;
                            }
                            break;
                        default:
                            {
                                ewgrid.Visible = false;
                                ewcombobox.Visible = false;
                                ewtextbox.Visible = true;
                                ewFlowLayoutPanel1.Visible = true;
                                btBrowser.Visible = this._Mostrar_Browser;
                                btMante.Visible = this._Mostrar_Mante;
                                btInfo.Visible = this._Mostrar_Info;
                                ewtextbox.Font = _oFont;
                                ewtextbox.MaxLength = _Len;
                                // The text box width comes from _Ancho_TextBox and the button
                                // panel starts one pixel after it; the buttons are squares one
                                // text box height plus 2 pixels wide.
                                ewtextbox.Width = _Ancho_TextBox();
                                ewFlowLayoutPanel1.Left = ewtextbox.Left + ewtextbox.Width + 1;
                                btBrowser.Height = ewtextbox.Height + 2;
                                btBrowser.Width = btBrowser.Height;
                                btMante.Height = ewtextbox.Height + 2;
                                btMante.Width = btMante.Height;
                                btInfo.Height = ewtextbox.Height + 2;
                                btInfo.Width = btInfo.Height;
                                ewlabel.Visible = !_lEsconder_Label; 
                                ewlabel.Font = _oFont;
                                // The control height follows the text box, one pixel taller, or
                                // two under the global flag read at construction.
                                this.Height = ewtextbox.Height + (this._lSage50 ? 2 : 1);
                                this._CargaBotonesAdicionales();
                            }
                            break;
                    }
                }
                catch (Exception gEx)
                {
                    DB.Registrar_Error(gEx);
                }
                _lRedimensionInterna = false;
            }
            else
            {
                if (this._Tipo_Visual == _Tipos_Visuales.Combo)
                {
                    ewcombobox.Width = (this.Width - (!_lTratamiento && _Mostrar_Mante ? ewcombobox.Height + 3 : 0));
                    ewFlowLayoutPanel1.Left = ewcombobox.Width + 1;
                }
            }
        }

        /// <summary>
        /// Moves the extra buttons into their panel once: after creation, with the flag set, a
        /// non-empty list and an empty panel. Each button is renamed with a running number, so an
        /// unnamed first button becomes 'BotonAdicional1' and a second one named 'Ok' becomes
        /// 'Ok2'. The panel's visibility follows the flag on each call.
        /// </summary>
        private void _CargaBotonesAdicionales()
        {
            Int32 _nContador = 1;
            this.ewPanelBotonesAdicionales.Visible = this._MostrarBotonesAdicionales;
            if (this.Created && 
                _MostrarBotonesAdicionales && 
                _BotonesAdicionales.Count > 0 && 
                ewFlowLayoutPanelBotonesAdicionales.Controls.Count == 0)
            {
                foreach (var _oButton in _BotonesAdicionales)
                {
                    _oButton.Name = String.Format("{0}{1}", String.IsNullOrEmpty(_oButton.Name) ? "BotonAdicional" : _oButton.Name, _nContador++);
                    _oButton.TabStop = false;
                    ewFlowLayoutPanelBotonesAdicionales.Controls.Add(_oButton);
                }
            }
        }

        /// <summary>
        /// Hook for binding a caller-supplied combo data source; the base does nothing.
        /// </summary>
        protected virtual void _Set_Custom_Combo_DataSource(ewcombobox toCombo) { }

        /// <summary>
        /// Get ComboBox
        /// </summary>
        /// <returns></returns>
        public ewcombobox _GetComboBox()
        {
            return ewcombobox;
        }

        /// <summary>
        /// Copies the browser settings to the browser button after creation; each browser property
        /// setter calls it, and OnCreateControl calls it for settings made earlier. For a composite
        /// _Browser_Clave the automatic condition field is _Clave, since the partial text is
        /// compared with one column.
        /// </summary>
        private void _Definir_Browser()
        {
            if (this.Created)
            {
                btBrowser._Clave = this._Browser_Clave;
                btBrowser._ClavePrimaria = this._Browser_ClavePrimaria;
                btBrowser._Campo_Predet = this._Browser_Campo_Predet;
                btBrowser._Campos = this._Browser_Campos;
                btBrowser._Condicion = this._Browser_Condicion;
                btBrowser._DataBase = this._Browser_Database;
                btBrowser._Tabla = this._Browser_Tabla;
                btBrowser._Titulo = this._Browser_Titulo;
                btBrowser._Titulos_Campos = this._Browser_Titulos_Campos;
                btBrowser._UsarExtensiones = this._Browser_Usar_Extensiones;
                //Para realizar la autocondición en txts
                btBrowser._CampoCondicionAutomatica = this._Browser_Clave.Contains(",") ? this._Clave : this._Browser_Clave;
                btBrowser._Alias = _Browser_Alias;
                if (this.dtBrowser_Datatable_Personalizado != null)
                {
                    this.btBrowser._DatatablePersonalizado = this.dtBrowser_Datatable_Personalizado;
                }
            }
        }

        // Written from its callers (the designers set it): a fixed text box width; 0 keeps the
        // width measured from _Len.
        [DefaultValue(0)]
        public int _TextBoxFixedWidth { get; set; }

        /// <summary>
        /// Width of the text box: a fixed width wins, _Len 0 gives 20 pixels, and otherwise it is
        /// the width of _Len copies of _CaracterAncho, or of 'M' when that is a space, in the text
        /// box font. For _Len 3 that is the width of 'MMM'.
        /// </summary>
        protected virtual int _Ancho_TextBox()
        {
            if (this._TextBoxFixedWidth > 0)
            {
                return this._TextBoxFixedWidth;
            }
            if (this._Len == 0)
            {
                return 20;
            }
            else
            {
                char x_cChar;
                if (_cCaracterAncho != ' ' && !string.IsNullOrWhiteSpace(_cCaracterAncho.ToString()))
                {
                    x_cChar = _cCaracterAncho;
                }
                else
                {
                    x_cChar = 'M';
                }
                return TextRenderer.MeasureText(string.Empty.PadRight(this._Len, x_cChar), ewtextbox.Font).Width;
            }
        }

        /// <summary>
        /// Only the text box modes have a description label. Reading _DescripcionCodigo can run a
        /// query. With the label hidden, the description becomes the text box tooltip.
        /// </summary>
        private void _Refrescar_Descripcion()
        {
            if (this._Tipo_Visual == _Tipos_Visuales.Estandar || this._Tipo_Visual == _Tipos_Visuales.Hibrido)
            {
                this.ewlabel.Text = this._DescripcionCodigo;

                //Mostramos el Tooltip del label si lo escondemos
                if (_lEsconder_Label) toolTipTxtCodLabel.SetToolTip(ewtextbox, ewlabel.Text);
            }
        }

        /// <summary>
        /// Método para refrescar la descripción personalizada del datatable
        /// </summary>
        /// <returns></returns>
        protected virtual string _Refrescar_Descripcion_Datatable_Personalizado()
        {
            // Takes the virtual overload's text when it returns true, otherwise the cached
            // description, and then lets _Refrescar_Descripcion_Personalizada handlers replace it.
            String _cResultado = String.Empty;
            if (!this._Refrescar_Descripcion_Datatable_Personalizado(out _cResultado))
            {
                _cResultado = _cDescripcionCodigo;
            }

            if (this._Refrescar_Descripcion_Personalizada != null)
            {
                _cResultado = this._Refrescar_Descripcion_Personalizada?.Invoke(_cResultado);
            }
            return _cResultado;
        }
        /// <summary>
        /// Método para refrescar la descripción personalizada del datatable
        /// </summary>
        /// <returns></returns>
        public virtual bool _Refrescar_Descripcion_Datatable_Personalizado(out string tcTextoLabel)
        {
            // The base version reports no custom text; derived controls override it to describe
            // codes from the custom table.
            tcTextoLabel = "";
            return false;
        }


        /// <summary>
        /// Método para recargar las propiedades del txtCodConcod
        /// </summary>
        public virtual void _Reload_propiedades()
        {
            // Runs the properties hook again, as OnVisibleChanged does before applying a custom
            // query.
            this._Cargar_Propiedades();
        }

        /// <summary>
        /// Finds the grid cell whose trimmed Tag equals the trimmed code and returns its row index.
        /// When it is not found and _dtVisual still has unloaded rows, the next page is loaded and
        /// the search repeats, so a code near the end loads the grid page by page. An empty code or
        /// an empty grid returns false at once.
        /// </summary>
        private bool _Obtener_Celda_Codigo(string tcCodigo, ref DataGridViewCell dgCelda, out Int32 tnRowIndex)
        {
            bool _lEncontrado = false;
            tnRowIndex = -1;
            if (tcCodigo == string.Empty)
            {
                return false;
            }
            if (ewgrid.RowCount == 0)
            {
                return false;
            }
            tcCodigo = tcCodigo.Trim();
            foreach (DataGridViewRow dr in ewgrid.Rows)
            {
                foreach (DataGridViewCell dc in dr.Cells)
                {
                    if (dc.Tag != null && dc.Tag.ToString().Trim() == tcCodigo)
                    {
                        _lEncontrado = true;
                        dgCelda = dc;
                        tnRowIndex = dc.RowIndex;
                        break;
                    }
                }
                if (_lEncontrado)
                {
                    break;
                }
            }

            if (!_lEncontrado && this._dtVisual.Rows.Count > this._nUltimoRegistro)
            {
                _Cargar_Mas_Registros();
                _lEncontrado = this._Obtener_Celda_Codigo(tcCodigo, ref dgCelda, out tnRowIndex);
            }

            return _lEncontrado;
        }

        /// <summary>
        /// Método para saber el número de registros que deberá cargar en el grid
        /// </summary>
        /// <returns></returns>
        private Int32 _Obtener_Registros_Carga()
        {
            // Page size for the grid: zero outside Grid mode, -1 for all records, otherwise the
            // rows fitting the grid height, at least one, times columns times 2. A 122-pixel grid
            // with 80-pixel rows and 2 columns gives 1 × 2 × 2 = 4 records.
            Int32 _nRegistrosCarga = 0;
            Int32 _nRegistros = 0;

            if (this._Tipo_Visual != _Tipos_Visuales.Grid)
            {
                return 0;
            }
            if (this._CargarTodosRegistros)
            {
                _nRegistrosCarga = -1;
            }
            else
            {
                _nRegistros = ewgrid.Height / _Alto_Filas;
                if (_nRegistros < 1)
                {
                    _nRegistros = 1;
                }
                _nRegistrosCarga = _nRegistros * _Grid_Columnas * 2;
            }
            return _nRegistrosCarga;
        }

        /// <summary>
        /// Método para saber si existe el código en BBDD
        /// </summary>
        /// <param name="tcCodigo">Código de la tabla de BBDD</param>
        /// <param name="tlValidar">Forzar la validación</param>
        /// <returns></returns>
        public virtual bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            // Checks a code against the browser table and fills the description cache. A custom
            // browser table, disabled validation or a blank code accepts the code. A match on
            // several rows either opens a menu or takes the first row as a composite key. An
            // unknown code can show a message, offer creation, or on a read-only control be
            // accepted with an error mark.
            if (this._Browser_Datatable_Personalizado != null)
            {
                return true;
            }
            this._ErrorProviderText = "";
            if (tlValidar || (!tlValidar && this._Validar_Codigo))
            {
                if (string.IsNullOrWhiteSpace(tcCodigo))
                {
                    return true;
                }
                bool _x_lCodigoExiste = false;
                DataTable _x_dtDatosUsuario = new DataTable();
                // An empty _Browser_Clave is filled from _Clave through its setter, which also
                // reconfigures the browser.
                if (string.IsNullOrWhiteSpace(this._Browser_Clave))
                {
                    this._Browser_Clave = this._Clave;
                }

                String lcAlias = this._Browser_Alias;
                // Example with no alias: _Browser_Clave 'CODIGO', _Concepto 'nombre', _Clave
                // 'codigo' and code '12' give SELECT CODIGO, nombre FROM <browser table> WHERE
                // codigo = <quoted 12>, with the browser condition added in brackets.
                string _cConsulta = "SELECT " + lcAlias + this._Browser_Clave + ", " + lcAlias + this._Concepto + " FROM " + DB.SQLDatabase(this._Browser_Database, this._Browser_Tabla) + " WHERE " + lcAlias + this._Clave + " = " + DB.SQLString(tcCodigo) + "";
                if (!string.IsNullOrWhiteSpace(_Browser_Condicion))
                {
                    _cConsulta += " AND (" + _Browser_Condicion + " ) ";
                }
                _x_lCodigoExiste = DB.SQLExec(_cConsulta, ref _x_dtDatosUsuario);
                if (_x_lCodigoExiste && _x_dtDatosUsuario.Rows.Count > 0)
                {
                    // The description is the last column, which is _Concepto even when
                    // _Browser_Clave lists several columns.
                    this._cDescripcionCodigo = _x_dtDatosUsuario.Rows[0][_x_dtDatosUsuario.Columns.Count - 1].ToString();
                    // Several matching rows mean the code is only part of the key. This step is
                    // skipped when the code came from the browser's composite key choice. The menu
                    // appears below the control and the dictionary is built later, when the user
                    // picks an item, so this method returns true before the choice.
                    if (_x_dtDatosUsuario.Rows.Count > 1 && !this._lCodigosDiccionarioBrowser)
                    {
                        if (this._lConsultar_Usuario_Seleccion_Multiple && !this._ReadOnly)
                        {
                            this.ContextMenuStrip = this._Montar_ContextMenuStrip(_x_dtDatosUsuario);
                            this._dtMultiSelectTable = _x_dtDatosUsuario.Copy();
                            Point _oMousePos = new Point(0, this.Height);
                            _oMousePos = this.PointToScreen(_oMousePos);

                            if(this.Visible)
                                this.ContextMenuStrip.Show(_oMousePos);
                        }
                        else
                        {
                            this._dtMultiSelectTable = _x_dtDatosUsuario.Copy();
                            Establecer_valor_diccionario(0);
                        }
                    }
                }
                else
                { // El código no existe
                    _x_lCodigoExiste = false;
                }

                // The browser flag covers one check and is reset here.
                this._lCodigosDiccionarioBrowser = false;

                //Si no existe permitimos crearlo
                if (!_x_lCodigoExiste)
                {
                    if (this._lMostrar_Mensaje)
                    {
                        // A read-only control cannot change the code, so the code is accepted and,
                        // in Estandar mode, marked with the not-found error.
                        if (this._ReadOnly)
                        {
                            if (this._Tipo_Visual == _Tipos_Visuales.Estandar)
                            {
                                this._ErrorProviderText = _Mensaje_No_Existe;
                            }
                            _x_lCodigoExiste = true;
                        }
                        else
                        {
                            // Creation is offered when enabled and a maintenance screen is named,
                            // and _ValidacionCrearCodigo handlers can refuse it. The question
                            // defaults to No; Yes starts the creation flow, which may replace
                            // tcCodigo and updates the result.
                            if (this._CrearManteSiCodigoNoExiste && !string.IsNullOrEmpty(this._cMante.Trim()))
                            {
                                this._MensajeNoSePuedeCrear = this._Mensaje_No_Existe;

                                if (this._LanzarEventoValidacionCrearCodigo(tcCodigo))
                                {
                                    // The message gets a final dot when missing, then the question
                                    // on a new line.
                                    string _tcMenssage = String.Format("{0}{1}¿Desea crearlo?", (_Mensaje_No_Existe.EndsWith(".") ? _Mensaje_No_Existe : _Mensaje_No_Existe + "."), Environment.NewLine);
                                    if (DialogResult.Yes == this._MessageBox(_tcMenssage,
                                                                             MessageBoxButtons.YesNo,
                                                                             MessageBoxIcon.Question,
                                                                             MessageBoxDefaultButton.Button2, DialogResult.No))
                                    {
                                        _CreaManteSiCodigoNoExiste(ref tcCodigo, ref _x_lCodigoExiste);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(this._MensajeNoSePuedeCrear))
                                {
                                    FUNCTIONS._MessageBox(this._MensajeNoSePuedeCrear, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                                }
                            }
                            else
                            {
                                _MessageBox(_Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                        }
                    }
                }

                return _x_lCodigoExiste;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Routes the message through the form's automatic answers when this control has a Guid,
        /// automatic answers are not disabled for it, and the form is a FormBase with
        /// _MessageBoxAutomatic set; the Guid and screen identify the question. Otherwise a normal
        /// dialog is shown. toDialogResult is passed in both cases.
        /// </summary>
        private DialogResult _MessageBox(String tcMessage, MessageBoxButtons toMessageBoxButtons, MessageBoxIcon toMessageBoxIcon,MessageBoxDefaultButton toMessageBoxDefaultButton, DialogResult toDialogResult)
        {
            if (!String.IsNullOrEmpty(this._Guid) && !this._DesactivarRespuestasAutomaticas && this._FormBase != null && this._FormBase._MessageBoxAutomatic)
            {
                return this._FormBase._MessageBox(tcMessage, toMessageBoxButtons, toMessageBoxIcon,toMessageBoxDefaultButton, toDialogResult, new MessageBoxAutomatico() { _Guid = this._Guid, _Pantalla = this._FormBase._Pantalla});

            }
            return FUNCTIONS._MessageBox(tcMessage, toMessageBoxButtons, toMessageBoxIcon, toMessageBoxDefaultButton,toDialogResult,true, "");
        }

        /// <summary>
        /// Evento que se lanza cuando el usuario quiere crear un código
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        private bool _LanzarEventoValidacionCrearCodigo(string tcCodigo)
        {
            // With no handler creation is allowed; with several handlers the value returned by the
            // last one counts, as for any multicast delegate.
            Boolean lValidacion = true;

            if (this._ValidacionCrearCodigo != null)
            {
                lValidacion = this._ValidacionCrearCodigo(tcCodigo);
            }

            return lValidacion;
        }

        /// <summary>
        /// Runs the creation screen for an unknown code. The stored code is swapped for the
        /// candidate during the run and validation is switched off. When extra buttons are shown,
        /// the first one that is a creation assistant is used; otherwise the maintenance button
        /// opens in creation mode. Afterwards the previous code returns and the candidate is
        /// checked again with validation forced and messages off. _lMostrar_Mensaje and
        /// _Validar_Codigo both end as true, whatever they held before.
        /// </summary>
        private void _CreaManteSiCodigoNoExiste(ref string tcCodigo, ref bool tlOk)
        {
            string _cValor = this._cCodigo;

            List<ewbutton> _loLstAsistentes = new List<ewbutton>();

            if (this._MostrarBotonesAdicionales && this._BotonesAdicionales.Count > 0)
            {
                _loLstAsistentes = this._BotonesAdicionales.Where(loButton => loButton is IBotonAsistente).ToList();
            }

            this._cCodigo = tcCodigo;
            this._Validar_Codigo = false;

            if (_loLstAsistentes.Count > 0)
            {
                IBotonAsistente _oAsistente = (IBotonAsistente)_loLstAsistentes.First();
                _oAsistente._ShowAsistente(tcCodigo);
                // A code returned by the assistant replaces the candidate, so the setter stores
                // the created code.
                if (!String.IsNullOrEmpty(_oAsistente._CodigoCreado.Trim()))
                {
                    tcCodigo = _oAsistente._CodigoCreado.Trim();
                }
            }
            else
            {
                this._btMante._CrearNuevoCodigo = true;
                this._btMante._Codigo = tcCodigo;
                this._btMante.btMante_Click(this._btMante, null);
            }

            this._cCodigo = _cValor; //Restauramos
            this._lMostrar_Mensaje = false; //Como estamos creando ya lanzará los mensajajes
            tlOk = this._Existe_Codigo(ref tcCodigo, true); //Renovamos la info pero sólo si hay algún cambio
            // When the candidate still does not exist the label is refreshed.
            if (!tlOk)
            {
                this._Refrescar_Descripcion();
            }
            this._lMostrar_Mensaje = true; //Reestablecemos el valor
            this._Validar_Codigo = true;
        }

        /// <summary>
        /// Returns false when no padding should be applied. Under wl_torbetro this depends on the
        /// listed table names, and under wl_sage50 on "codpos". Otherwise it returns true.
        /// </summary>
        private bool Llenar_Codigo(string tcTaula)
        {
            bool _rResultado = true;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                if (!String.IsNullOrWhiteSpace(tcTaula))
                {
                    tcTaula = tcTaula.ToLower();
                    Int32 _nPosicionGuionBajo = 0;
                    String _cTaulaSenceGuionBaix = "";
                    // The part of the name after the first '_' is used, or after '!' when there is
                    // no '_'.
                    _nPosicionGuionBajo = tcTaula.IndexOf('_');
                    if (_nPosicionGuionBajo == -1)
                    {
                        _nPosicionGuionBajo = tcTaula.IndexOf('!');
                    }

                    if (_nPosicionGuionBajo != -1)
                    {
                        _cTaulaSenceGuionBaix = tcTaula.Substring(_nPosicionGuionBajo + 1);
                    }
                    else
                    {
                        _cTaulaSenceGuionBaix = tcTaula;
                    }

                    if (!String.IsNullOrWhiteSpace(_cTaulaSenceGuionBaix))
                    {
                        // Example: 'emp_familias' leaves 'familias', which is in the list, so no
                        // padding is applied; 'x!zonas' leaves 'zonas'.
                        _rResultado = !(new List<String>() { "almacen", "idioma", "familias", "subfam", "zonas", "paises", "rutas", "activi", "zonashera", "delegacion", "vendedor", "clientes" }).Contains(_cTaulaSenceGuionBaix);
                    }
                }
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                // Under the other global flag only the table codpos skips padding.
                _rResultado = tcTaula.ToLower() != "codpos";
            }

            return _rResultado;
        }

        /// <summary>
        /// Función para redimensionar la imagen al alto y ancho especificado
        /// </summary>
        /// <param name="toImagen">Imagen a ajustar</param>
        /// <param name="tnAlto">Alto deseado</param>
        /// <param name="tnAncho">Ancho deseado</param>
        /// <returns></returns>
        private Bitmap _RedimensionarImagen(Image toImagen, Int32 tnAlto, Int32 tnAncho)
        {
            // The ratios cancel out, so the bitmap gets exactly the requested size without keeping
            // the aspect ratio: a 200 by 100 image asked for height 75 and width 35 becomes 35 by
            // 75. The graphics object is disposed here and the new bitmap goes to the caller.
            Int32 _nAnchoOriginal = toImagen.Width;
            Int32 _nAltoOriginal = toImagen.Height;
            float _fRatioAnchura = tnAncho / ((float)_nAnchoOriginal);
            float _fRatioAltura = tnAlto / ((float)_nAltoOriginal);
            Int32 _nAnchoNuevo = ((int)(_nAnchoOriginal * _fRatioAnchura));
            Int32 _nAltoNuevo = ((int)(_nAltoOriginal * _fRatioAltura));
            Bitmap _oImagen = new Bitmap(_nAnchoNuevo, _nAltoNuevo);
            Graphics _oGrafico = Graphics.FromImage(_oImagen);
            _oGrafico.InterpolationMode = InterpolationMode.HighQualityBicubic;
            _oGrafico.DrawImage(toImagen, 0, 0, _nAnchoNuevo, _nAltoNuevo);
            _oGrafico.Dispose();
            return _oImagen;
        }

        /// <summary>
        /// When the global parallel flag is off, hides the text box, label, buttons and combo.
        /// </summary>
        private void Control_Paralelismo()
        {
            if (!EW_GLOBAL._lParalelismo_Activo)
            {
                btMante.Visible = false;
                btBrowser.Visible = false;
                ewtextbox.Visible = false;
                ewlabel.Visible = false;
                ewcombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                ewcombobox.Visible = false;
            }
        }

        /// <summary>
        /// Carga el datatable personalizado
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // When the control becomes visible with a custom SQL query outside design mode, the
            // property hook runs again and the query is applied: for table ARTICULO as the
            // browser's own query; otherwise, in Estandar mode and only while _DataTable is empty,
            // by running it and using the result as both _DataTable and custom browser table, so
            // it runs once per control there.
            base.OnVisibleChanged(e);

            if (this.Visible && !this.Disposing)
            {
                if (!string.IsNullOrWhiteSpace(this._cSQL_Personalizado) && !this._Modo_Diseño)
                {
                    this._Reload_propiedades();

                    switch ((this._Browser_Tabla.Trim()).ToUpper())
                    {
                        case "ARTICULO":
                            {
                                this._Browser_ConsultaPersonalizada = this._cSQL_Personalizado;
                                break;
                            }
                        default:
                            {

                                switch (this._Tipo_Visual)
                                {
                                    case _Tipos_Visuales.Estandar:
                                        {
                                            if (this._DataTable == null)
                                            {
                                                DataTable _oResults = new DataTable();
                                                DB.SQLExec(this._cSQL_Personalizado, ref _oResults);
                                                this._DataTable = _oResults;
                                                this._Browser_Datatable_Personalizado = _oResults;
                                            }

                                            break;
                                        }
                                }

                                break;
                            }
                    }
                }
            }

        }
        #endregion

        #region Operaciones del control
        /// <summary>
        /// Se refresca al crearse, pero se podrá usar por el programador manualmente
        /// </summary>
        public virtual void _Refresh()
        {
            // Loads data and binding state after creation. It returns at once when all records
            // were loaded before or when RedibujarControl asked to skip loading, and does nothing
            // without a connection string. Rows are loaded only while _PrimeraVez is set or in
            // design mode; the binding refresh and permissions follow on each pass. Change events
            // are suppressed during the load so filling the combo or grid does not raise
            // _Codigo_Cambiado.
            if (this.Created)
            {
                if (this._CargarTodosRegistros && _RegistrosCargados || OmitirCargaDeDatos)
                {
                    return;
                }

                // An empty connection string skips the permissions step as well.
                bool _lBdConectada = !string.IsNullOrWhiteSpace(DB.Conexion);
                bool _lTratamiento = this._DataTable != null;

                if (_lBdConectada)
                {
                    this._Desactivar_Evento_Codigo_Cambiado = true;
                    try
                    {
                        if (this._PrimeraVez || this._Modo_Diseño)
                        {
                            if (this._Tipo_Visual == _Tipos_Visuales.Combo || this._Tipo_Visual == _Tipos_Visuales.Grid)
                            {
                                if (!this._Modo_Diseño)
                                {
                                    // Combo and Grid take rows from _DataTable when supplied and
                                    // from the query otherwise; the text box modes load nothing
                                    // here because they query per code.
                                    if (_lTratamiento)
                                    {
                                        _dtVisual = _dtDataTable;
                                    }
                                    else
                                    {
                                        this.RefreshDatatable();
                                    }

                                }                              

                            }
                            // Derived controls can change or replace the rows here before they are
                            // shown.
                            this._Resultados_Datatable(ref _dtVisual);
                            switch (this._Tipo_Visual)
                            {
                                case _Tipos_Visuales.Combo:
                                    this.RefreshTipoCombo();
                                    break;
                                case _Tipos_Visuales.Grid:
                                    // A grid without columns stops the refresh here.
                                    if (!this.RefreshTipoGrid()) return;
                                    break;
                                default:
                                    this._Definir_Browser();
                                    break;
                            }
                        }

                        this._RefrescarBinding();

                        if (this._CargarTodosRegistros)
                        {
                            this._RegistrosCargados = true;
                        }
                    }
                    catch (Exception gEx)
                    {
                        DB.Registrar_Error(gEx);
                    }
                    this._Desactivar_Evento_Codigo_Cambiado = false;
                    _EstablecerPermisos();
                }
            }
        }

        /// <summary>
        /// Builds and runs the query for Combo and Grid rows: key, concept or the joined
        /// _MultiCampos, then the optional image, colour and font columns, with the visibility
        /// filter, browser condition and ordering. For example, with no alias or distinct and
        /// _Browser_Campo_Predet 'nombre': select  codigo, nombre from &lt;table&gt; order by
        /// nombre. Without a browser database or table _dtVisual becomes null.
        /// </summary>
        private void RefreshDatatable()
        {

            if (!string.IsNullOrEmpty(_Browser_Database) && !string.IsNullOrEmpty(_Browser_Tabla))
            {
                DataTable _x_dtDatosUsuario = new DataTable();
                string _cSQL = "select " + _Browser_Distinct + " " + _Browser_Alias + _Clave + ", ";
                if (!string.IsNullOrWhiteSpace(_MultiCampos))
                {
                    string _cConcat = _MultiCampos.Replace(",", "+'   '+");
                    _cSQL += _cConcat + " as " + _Concepto;
                }
                else
                {
                    _cSQL += _Browser_Alias + _Concepto;
                }

                if (!string.IsNullOrWhiteSpace(_Imagen))
                {
                    _cSQL += ", " + _Browser_Alias + _Imagen;
                }
                if (!string.IsNullOrWhiteSpace(_CampoBackColor))
                {
                    _cSQL += ", " + _CampoBackColor;
                }
                if (!string.IsNullOrWhiteSpace(_CampoForeColor))
                {
                    _cSQL += ", " + _CampoForeColor;
                }
                if (!string.IsNullOrWhiteSpace(_CampoFont))
                {
                    _cSQL += ", " + _CampoFont;
                }
                _cSQL += " from " + DB.SQLDatabase(_Browser_Database, _Browser_Tabla);
                if (!string.IsNullOrWhiteSpace(_CampoVisible))
                {
                    if (!string.IsNullOrWhiteSpace(_Browser_Condicion))
                    {
                        // The visibility filter is written into _Browser_Condicion through its
                        // setter, so the stored condition keeps it after this query.
                        _Browser_Condicion += " and ";
                    }
                    _Browser_Condicion = _Browser_Condicion + _CampoVisible + " = " + DB.SQLTrue();
                }
                if (!string.IsNullOrWhiteSpace(_Browser_Condicion))
                {
                    _cSQL += " where " + _Browser_Condicion;
                }
                if (!string.IsNullOrWhiteSpace(_Browser_Campo_Predet))
                {
                    _cSQL += " order by " + _Browser_Campo_Predet;
                }

                DB.SQLExec(_cSQL, ref _x_dtDatosUsuario);
                this._dtVisual = _x_dtDatosUsuario;
                // After the query an aliased key is reduced to its alias, so later lookups find
                // the column by its name in the result.
                if (_Clave.Contains(" as "))
                {
                    this._Clave = _Clave.Substring(_Clave.IndexOf(" as ") + 4);
                }
            }
            else
            {
                this._dtVisual = null;
            }
        }


        /// <summary>
        /// Rebuilds the grid for _dtVisual. Design mode first fills it with 50 × columns blank
        /// placeholder rows. The grid gets one fill-width column per _Grid_Columnas, named col0,
        /// col1 and so on, with _Browser_Titulo as the first header. Paging restarts at row 0 and
        /// the first page loads; _PrimeraVez is cleared only when a page size exists.
        /// </summary>
        private bool RefreshTipoGrid()
        {
            if (_Grid_Columnas <= 0)
            {
                FUNCTIONS._MessageBox("Debe establecer la propiedad _Grid_Columnas para el tipo cuadrícula", "txtcodlabel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this.FindForm() as brinoria.formul.FormBase);
                return false;
            }

            if (this._Modo_Diseño)
            {
                if (this._dtVisual == null)
                {
                    this._dtVisual = new DataTable();
                }
                else
                {
                    this._dtVisual.Clear();
                }
                for (int col = 0; col < this._Grid_Columnas; col++)
                {
                    this._dtVisual.Columns.Add();
                }

                for (int i = 0; i < 50 * this._Grid_Columnas; i++)
                {
                    this._dtVisual.Rows.Add(new string[this._Grid_Columnas]);
                }
            }

            if (this._dtVisual != null)
            {
                string _cCol = "";
                ewgrid.Columns.Clear();
                ewgrid.Rows.Clear();
                for (int col = 0; col < this._Grid_Columnas; col++)
                {
                    TextAndImageColumn _cCelda = new TextAndImageColumn();
                    _cCol = "col" + col.ToString().Trim();
                    _cCelda.Name = _cCol;
                    ewgrid.Columns.Add(_cCelda);
                    ewgrid.Columns[_cCol].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgrid.Columns[_cCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    ewgrid.Columns[_cCol].Resizable = DataGridViewTriState.False;
                    if (col > 0)
                    {
                        ewgrid.Columns[col].HeaderText = "";
                    }
                    else
                    {
                        ewgrid.Columns[col].HeaderText = this._Browser_Titulo;
                    }
                }

                _nUltimoRegistro = 0;
                _nRegistrosCarga = _Obtener_Registros_Carga();

                if (_nRegistrosCarga != 0)
                {
                    _Cargar_Mas_Registros();
                    _PrimeraVez = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Binds _dtVisual to the combo, with keys as values and the concept column as text when it
        /// exists. With _Valor_Vacio an empty-key row is added and its literal shown; otherwise the
        /// first row is selected. _PrimeraVez is cleared even without rows, so later refreshes do
        /// not query again.
        /// </summary>
        private void RefreshTipoCombo()
        {
            if (this._dtVisual != null && !this._Modo_Diseño)
            {
                if (this._Valor_Vacio)
                {
                    if (IndiceValorVacio < 0 || IndiceValorVacio >= this._dtVisual.Rows.Count)
                    {
                        // The appended row fills the first two columns, which RefreshDatatable
                        // orders as key and concept.
                        this._dtVisual.Rows.Add(new Object[] { "", this.LiteralValorVacio });
                        this._dtVisual.DefaultView.Sort = this._Concepto;
                    }
                    else
                    {
                        this._dtVisual.DefaultView.Sort = this._Concepto;
                        this._dtVisual = this._dtVisual.DefaultView.ToTable();
                        DataRow _row = this._dtVisual.NewRow();
                        _row[this._Clave] = "";
                        _row[this._Concepto] = this.LiteralValorVacio;

                        this._dtVisual.Rows.InsertAt(_row, IndiceValorVacio);
                    }
                }

                // Case-sensitive comparisons keep keys differing only in letter case as separate
                // values.
                this._dtVisual.CaseSensitive = true; //PE-68446
                this.ewcombobox.DataSource = this._dtVisual;
                this.ewcombobox.ValueMember = this._dtVisual.Columns[this._Clave].ToString();

                if (this._dtVisual.Columns.Contains(this._Concepto))
                {
                    this.ewcombobox.DisplayMember = this._dtVisual.Columns[this._Concepto].ToString();
                }

                if (this._Valor_Vacio)
                {
                    this.ewcombobox.Text = this.LiteralValorVacio;
                }
                else
                {
                    if (this._dtVisual != null)
                    {
                        if (this._dtVisual.Rows.Count > 0)
                        {
                            this.ewcombobox.SelectedIndex = 0;
                            this.ewcombobox.SelectedValue = this._dtVisual.Rows[0][this._Clave];
                        }
                    }
                }
            }
            this._PrimeraVez = false;
        }

        /// <summary>
        /// Sets _ReadOnly from the parent form's _Controles_En_Formulario_De_Solo_Lectura, called
        /// dynamically, except for the control types and names listed. Then, if still editable, the
        /// first item of _OpcEsp for which Usuario._This._Opcesp returns true locks it. Each write
        /// goes through the _ReadOnly setter, so the children follow.
        /// </summary>
        private void _EstablecerPermisos()
        {
            if (this.ParentForm != null)
            {
                // On a FormMante form the form is asked only while the control is editable, so
                // there it can lock the control but not unlock it; other forms can do both.
                if ((this.ParentForm is brinoria.formul.Forms.FormMante && !this._ReadOnly) || (!(this.ParentForm is brinoria.formul.Forms.FormMante)))
                {
                    string _cTipoControl = this.GetType().Name.Trim().ToLower();
                    string _cNombreControl = this.Name.Trim().ToLower();

                    //Excepción para el txtSelTipodoc
                    if (_cTipoControl != "txtseltipodoc" && _cNombreControl != "cmbfacturadocserie")
                    {
                        if (!(_cTipoControl == "txtplananalitico" && this.ParentForm.Name == "frmZoomCuenta"))
                        {
                            this._ReadOnly = ((dynamic)this.ParentForm)._Controles_En_Formulario_De_Solo_Lectura();
                        }
                    }
                }
            }

            if (!this._ReadOnly)
            {
                foreach (string item in this._OpcEsp.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        // The loop stops at the first item that locks the control.
                        if (Usuario._This._Opcesp(item))
                        {
                            this._ReadOnly = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método para realizar una clonación de la clase reutilizable
        /// </summary>
        /// <param name="toFiltroClon"></param>
        public void _Clonar(ewtxtcodlabel toFiltroClon)
        {

            // Copies the public writable properties to another instance by reflection, each
            // through its setter, so setter side effects run on the target. Styling, the active
            // control and the window target are skipped, both tables are copied with
            // DataTable.Copy, and the browser is cloned by its own _Clonar. Other reference
            // values, such as lists and fonts, end up shared between the two controls.
            foreach (PropertyInfo _oProp in typeof(ewtxtcodlabel).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (_oProp.CanWrite)
                {
                    switch (_oProp.Name)
                    {
                        case "ActiveControl":
                            continue;
                        case "WindowTarget":
                            continue;
                        case "_AplicarEstilos":
                            continue;
                        case "BackColor":
                            continue;
                        case "_Browser_Datatable_Personalizado":
                            {
                                if (this._Browser_Datatable_Personalizado != null)
                                {
                                    toFiltroClon._Browser_Datatable_Personalizado = this._Browser_Datatable_Personalizado.Copy();
                                }

                                continue;
                            }
                        case "_DataTable":
                            {
                                if (this._DataTable != null)
                                {
                                    toFiltroClon._DataTable = this._DataTable.Copy();
                                }

                                continue;
                            }
                        case "_btBrowser":
                            {
                                this._btBrowser._Clonar(toFiltroClon._btBrowser);
                                continue;
                            }
                    }

                    _oProp.SetValue(toFiltroClon, _oProp.GetValue(this, null), null);
                }
            }
        }
        /// <summary>
        /// Método para refrescar la propiedad binging por si los datos de fuera cambian
        /// </summary>
        public virtual void _RefrescarBinding()
        {
            // Re-reads the first binding in DataBindings from its data source when a binding on
            // _Codigo exists, so outside data changes reach the control.
            if (this.DataBindings["_Codigo"] != null)
            {
                this.DataBindings[0].ReadValue();
            }
        }
        /// <summary>
        /// Método para otorgar la posibilidad al usuario/programador de alterar el contenido del datatable de resultados
        /// </summary>
        /// <param name="loResultados"></param>
        public virtual void _Resultados_Datatable(ref DataTable loResultados)
        {

        }
        /// <summary>
        /// Método que realiza la suscripción de los eventos
        /// </summary>
        public void _Suscripcion_Eventos()
        {
            // Detaches first, so a second call does not attach the handlers twice.
            this._Cancelar_Suscripcion_Eventos();
            //Browser
            btBrowser._Click_Before += btBrowser_base_Click_Before;
            btBrowser._Click_After += btBrowser_base_Click_After;

            btMante._Click_Before += btMante_base_Click_Before;
            btMante._Click_After += btMante_base_Click_After;

            ewcombobox.SelectedIndexChanged += new EventHandler(ewcombobox_SelectedIndexChanged);

            ewgrid.SelectionChanged += new EventHandler(ewgrid_SelectionChanged);
            ewgrid.CellMouseDown += new DataGridViewCellMouseEventHandler(ewgrid_CellMouseDown);
            ewgrid.CellMouseUp += new DataGridViewCellMouseEventHandler(ewgrid_CellMouseUp);
        }

        /// <summary>
        /// Método que realiza la cancelación de la suscripción de los eventos
        /// </summary>
        public void _Cancelar_Suscripcion_Eventos()
        {
            btBrowser._Click_Before -= btBrowser_base_Click_Before;
            btBrowser._Click_After -= btBrowser_base_Click_After;

            btMante._Click_Before -= btMante_base_Click_Before;
            btMante._Click_After -= btMante_base_Click_After;

            ewcombobox.SelectedIndexChanged -= ewcombobox_SelectedIndexChanged;

            ewgrid.SelectionChanged -= ewgrid_SelectionChanged;
            ewgrid.CellMouseDown -= ewgrid_CellMouseDown;
            ewgrid.CellMouseUp -= ewgrid_CellMouseUp;
        }

        /// <summary>
        /// Método para quitar la selección del grid
        /// </summary>
        public void _Quitar_Seleccion_Grid()
        {
            // Clears the current cell and the selection; the setter calls it for a blank code with
            // events suppressed.
            ewgrid.CurrentCell = null;
            ewgrid.ClearSelection();
        }

        /// <summary>
        /// Turns the next page of _dtVisual into grid rows of _Grid_Columnas cells each. The
        /// suppression flag is restored afterwards only if it was off, so an outer caller's
        /// suppression survives. Bars are hidden during the load and shown again at the end.
        /// </summary>
        private void _Cargar_Mas_Registros()
        {
            HideScrollBars();

            bool _lDesactivar = false;
            // With all records wanted the page is the whole table.
            if (this._CargarTodosRegistros)
            {
                this._nRegistrosCarga = this._dtVisual.Rows.Count;
            }

            int _i = 0;
            int _iLimite = this._nRegistrosCarga;
            DataGridViewRow _oRow = null;

            if (this._Grid_Columnas <= 0)
            {
                return;
            }

            if (_Desactivar_Evento_Codigo_Cambiado)
            {
                _lDesactivar = true;
            }
            _Desactivar_Evento_Codigo_Cambiado = true;

            // The load stops at the table end: with 10 rows, 8 loaded and a page of 4, the limit
            // is 10.
            _iLimite += _nUltimoRegistro;
            if (this._dtVisual.Rows.Count < _iLimite)
            {
                _iLimite = this._dtVisual.Rows.Count;
            }

            // Each column gets an equal share of the grid width; with images, half of it, capped
            // at the row height.
            int _nWidth = ewgrid.Width / this._Grid_Columnas;

            if (this._Imagen_y_Texto)
            {
                //Dividimos el width de la celda entre la mitad del ancho de la celda - imagen
                _nWidth = _nWidth / 2;

                if (this._nAlto_Filas < _nWidth)
                {
                    _nWidth = this._nAlto_Filas;
                }
            }

            for (int _iFila = _nUltimoRegistro; _iFila < _iLimite; _iFila++)
            {
                // A new grid row starts at the first record of the page and at each index that is
                // a multiple of the column count, so records fill rows left to right; the computed
                // page size is a multiple of the column count, which keeps later pages aligned.
                // With 2 columns, records 0 and 1 share a row, 2 and 3 the next.
                if (_iFila == _nUltimoRegistro || (_iFila % this._Grid_Columnas == 0))
                {
                    if (_oRow != null)
                    {
                        ewgrid.Rows.Add(_oRow);
                    }
                    _oRow = new DataGridViewRow();
                    _oRow.CreateCells(ewgrid);
                    _oRow.Height = this._Alto_Filas;
                    _oRow.Resizable = DataGridViewTriState.False;
                    _i = 0;
                }

                if (!this._Modo_Diseño)
                {
                    // The cell shows the trimmed concept and keeps the key in its Tag, which the
                    // click, selection and search code read.
                    TextAndImageCell _oTableCell = (TextAndImageCell)_oRow.Cells[_i];
                    _oTableCell.Value = this._dtVisual.Rows[_iFila][this._Concepto].ToString().Trim();
                    _oTableCell.Tag = this._dtVisual.Rows[_iFila][this._Clave];
                    string _cImagen = "";

                    if (!string.IsNullOrWhiteSpace(this._Imagen))
                    {
                        _cImagen = this._dtVisual.Rows[_iFila][this._Imagen].ToString();
                    }

                    var _lCelda = false;
                    if (!string.IsNullOrWhiteSpace(_cImagen))
                    {
                        // A path not found on disk is tried again under the server and photo
                        // directories from the global variables. An image that fails to load is
                        // skipped and the cell keeps its text.
                        if (!File.Exists(_cImagen))
                        {
                            _cImagen = EW_GLOBAL._GetVariable("wc_iniservidor").ToString() + EW_GLOBAL._GetVariable("wc_comunesfotos").ToString() + _cImagen;
                        }

                        if (File.Exists(_cImagen))
                        {
                            try
                            {
                                Bitmap _oImagen = this._RedimensionarImagen(Image.FromFile(_cImagen), this._nAlto_Filas - 5, _nWidth - 5);
                                _oTableCell._Imagen = _oImagen;
                                _oTableCell._AnchoImagen = _nWidth;
                                _lCelda = true;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    if (!_lCelda && !string.IsNullOrWhiteSpace(this._CampoBackColor)
                        && !String.IsNullOrEmpty(Convert.ToString(this._dtVisual.Rows[_iFila][this._CampoBackColor]).Trim()))
                    {
                        try
                        {
                            // The number is a Win32 colour, where 255 is red and 16711680 is blue;
                            // a value that is not a number is logged.
                            Int32 _i32Color = Convert.ToInt32(this._dtVisual.Rows[_iFila][this._CampoBackColor]);
                            _oTableCell.Style.BackColor = ColorTranslator.FromWin32(_i32Color);
                        }
                        catch (Exception gEx)
                        {
                            DB.Registrar_Error(gEx);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(this._CampoForeColor)
                        && !String.IsNullOrEmpty(Convert.ToString(this._dtVisual.Rows[_iFila][this._CampoForeColor]).Trim()))
                    {
                        try
                        {
                            Int32 _i32Color = Convert.ToInt32(this._dtVisual.Rows[_iFila][this._CampoForeColor]);
                            _oTableCell.Style.ForeColor = ColorTranslator.FromWin32(_i32Color);
                        }
                        catch (Exception gEx)
                        {
                            DB.Registrar_Error(gEx);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(this._CampoFont))
                    {
                        string _Font = this._dtVisual.Rows[_iFila][this._CampoFont].ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(_Font))
                        {
                            try
                            {
                                // The value is 'family,size' or 'family,size,style', such as
                                // 'Arial,10.5,Bold'. The size has its dot turned into a comma
                                // before parsing, and an unparsable size becomes 9.5. A style that
                                // Enum.Parse rejects gives a regular font; a single part sets no
                                // font.
                                string[] _aFuente = _Font.Split(',');
                                float _fFuente = 9.5f;
                                if (_aFuente.Length >= 2)
                                {
                                    if (!float.TryParse(_aFuente[1].Replace(".", ","), out _fFuente))
                                    {
                                        _fFuente = 9.5f;
                                    }
                                }
                                if (_aFuente.Length == 2)
                                {

                                    _oTableCell.Style.Font = new Font(_aFuente[0], _fFuente);
                                }
                                else if (_aFuente.Length == 3)
                                {
                                    try
                                    {
                                        FontStyle _oFontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), _aFuente[2].Trim());
                                        _oTableCell.Style.Font = new Font(_aFuente[0], _fFuente, _oFontStyle);
                                    }
                                    catch
                                    {
                                        _oTableCell.Style.Font = new Font(_aFuente[0], _fFuente);
                                    }
                                }
                            }
                            catch (Exception gEx)
                            {
                                DB.Registrar_Error(gEx);
                            }
                        }
                    }
                    // The row under construction is added when the page's last record is placed;
                    // earlier rows are added when the next row starts.
                    if ((_iFila + 1) == _iLimite)
                    {
                        ewgrid.Rows.Add(_oRow);
                    }
                }
                _i += 1;
            }

            // The next load starts where this one stopped; the bars come back only when the grid
            // has rows and a valid first displayed row.
            this._nUltimoRegistro = _iLimite;
            if (ewgrid.Rows.Count > 0 && ewgrid.FirstDisplayedScrollingRowIndex > -1 && _GridFirstVisibleRow > -1)
            {
                ShowScrollBars();
            }

            if (!_lDesactivar)
            {
                _Desactivar_Evento_Codigo_Cambiado = false;
            }
        }

        /// <summary>
        /// Parses a colour as 'r,g,b', as an HTML value starting with '#', or as a known colour
        /// name: '255,0,0' and '#FF0000' both give red.
        /// </summary>
        protected static System.Drawing.Color Name_to_Color(string tcColor)
        {
            System.Drawing.Color voColor;
            string[] aColores = tcColor.Split(',');
            if (aColores.Length > 1)
            {
                voColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(aColores[0]),
                System.Convert.ToInt32(aColores[1]), System.Convert.ToInt32(aColores[2]));
            }
            else
            {
                if (tcColor.Substring(0, 1) == "#")
                    voColor = System.Drawing.Color.FromArgb((System.Drawing.ColorTranslator.FromHtml(tcColor)).ToArgb());
                else
                    voColor = System.Drawing.Color.FromArgb(System.Drawing.Color.FromName(tcColor.Trim()).ToArgb());
            }
            return voColor;
        }

        /// <summary>
        /// Método para crear el menú contextual
        /// </summary>
        /// <param name="tdtTablaOrigen"></param>
        /// <returns></returns>
        public virtual ContextMenuStrip _Montar_ContextMenuStrip(DataTable tdtTablaOrigen)
        {
            // Builds one menu item per matching row, its Name holding the row index used by
            // Evento_Codigo_Elegido and its text and Tag joining each column with ' - ', for
            // example '12 - Centro'. The menu is empty when disabled or when the table is missing
            // or has fewer than two columns.
            if (_MostrarMenuContextual == false)
            {
                return new ContextMenuStrip();
            }

            if (tdtTablaOrigen == null || tdtTablaOrigen.Columns.Count < 2)
            {
                return new ContextMenuStrip();
            }

            ContextMenuStrip _oContectMenu = new ContextMenuStrip();
            Int32 _nIndex = 0;
            Int32 _nNumeroCol = tdtTablaOrigen.Columns.Count;
            foreach (DataRow _oRow in tdtTablaOrigen.Rows)
            {
                //Creamos el menú Item con el título : Codigo - Concepto 
                ToolStripMenuItem _oMenuItem = new ToolStripMenuItem();
                _oMenuItem.Name = _nIndex.ToString();
                for (Int32 _i = 0; _i < _nNumeroCol; _i++)
                {
                    _oMenuItem.Text += _oRow[_i].ToString().TrimEnd();
                    _oMenuItem.Tag += _oRow[_i].ToString().TrimEnd();
                    if (_i < _nNumeroCol - 1)
                    {
                        _oMenuItem.Text += " - ";
                        _oMenuItem.Tag += " - ";
                    }
                }

                _oMenuItem.Click += new System.EventHandler(Evento_Codigo_Elegido);
                _oContectMenu.Items.Add(_oMenuItem);
                _nIndex++;
            }
            return _oContectMenu;
        }

        /// <summary>
        /// Forwards the combo opening and closing as _Click_Combo_DropDown with true and false.
        /// </summary>
        private void ewcombobox_DropDown(object sender, EventArgs e)
        {
            if (this._Click_Combo_DropDown != null)
                this._Click_Combo_DropDown(true);
        }

        private void ewcombobox_DropDownClosed(object sender, EventArgs e)
        {
            if (this._Click_Combo_DropDown != null)
                this._Click_Combo_DropDown(false);
        }

        private void btBrowser__Click_Before(ref bool tlOk)
        {

        }

        #endregion
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        protected ewtextbox ewtextbox;
        private ewgrid ewgrid;
        protected ewcombobox ewcombobox;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        public System.Windows.Forms.ToolTip toolTipTxtCodLabel;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewlabel ewlabel;
        private btBrowser btBrowser;
        private btMante btMante;
        private btInfo btInfo;
        private brinoria.objetos.ewpanel ewPanelBotonesAdicionales;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelBotonesAdicionales;

        /// <summary>
        /// Disposes the designer components, which include the shared tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the flow panel holds the browser, maintenance, extra-button panel, info
        /// button and label in that order, so a hidden one lets the next move left. The grid is
        /// given the two custom scroll bars. The combo's designer handler is an empty one; the
        /// handler that sets the code is attached in _Suscripcion_Eventos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ewtxtcodlabel));
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.ewtextbox = new ewtextbox();
            this.ewcombobox = new ewcombobox();
            this.ewgrid = new ewgrid();
            this.toolTipTxtCodLabel = new System.Windows.Forms.ToolTip(this.components);
            this.ewFlowLayoutPanel1 = new ewFlowLayoutPanel();
            this.btBrowser = new btBrowser();
            this.btMante = new btMante();
            this.btInfo = new btInfo();
            this.ewlabel = new ewlabel();
            this.ewPanelBotonesAdicionales = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelBotonesAdicionales = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewFlowLayoutPanelBotonesAdicionales.SuspendLayout();
            this.SuspendLayout();
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(5, 123);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(287, 17);
            this.hScrollBar1.TabIndex = 4;
            this.hScrollBar1.Visible = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(292, 3);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 120);
            this.vScrollBar1.TabIndex = 5;
            this.vScrollBar1.Visible = false;
            // 
            // ewtextbox
            // 
            this.ewtextbox._CanChangeStyle = false;
            this.ewtextbox._NoMostrarTecladoTactil = false;
            this.ewtextbox._PasswordChar = '\0';
            this.ewtextbox._SoloNumeros = false;
            this.ewtextbox._Tactil_Teclat_Numeric = false;
            this.ewtextbox.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextbox.Location = new System.Drawing.Point(3, 0);
            this.ewtextbox.Margin = new System.Windows.Forms.Padding(2, 2, 3, 2);
            this.ewtextbox.Name = "ewtextbox";
            this.ewtextbox.Size = new System.Drawing.Size(121, 22);
            this.ewtextbox.TabIndex = 24;
            this.ewtextbox.Enter += new System.EventHandler(this.ewtextbox_Enter);
            this.ewtextbox.Validated += new System.EventHandler(this.ewtextbox_Validated);
            this.ewtextbox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ewtextbox_KeyUp);
            this.ewtextbox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ewtextbox_PreviewKeyDown);
            // 
            // ewcombobox
            // 
            this.ewcombobox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewcombobox.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox.FormattingEnabled = true;
            this.ewcombobox.Location = new System.Drawing.Point(3, 3);
            this.ewcombobox.Margin = new System.Windows.Forms.Padding(2);
            this.ewcombobox.Name = "ewcombobox";
            this.ewcombobox.Size = new System.Drawing.Size(197, 24);
            this.ewcombobox.TabIndex = 25;
            this.ewcombobox.DropDown += new System.EventHandler(this.ewcombobox_DropDown);
            this.ewcombobox.SelectedIndexChanged += new System.EventHandler(this.ewcombobox_SelectedIndexChanged_1);
            this.ewcombobox.DropDownClosed += new System.EventHandler(this.ewcombobox_DropDownClosed);
            this.ewcombobox.Click += new System.EventHandler(this.ewcombobox_Click);
            // 
            // ewgrid
            // 
            this.ewgrid._ewHScrollBar = this.hScrollBar1;
            this.ewgrid._ewVScrollBar = this.vScrollBar1;
            this.ewgrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgrid.EnableHeadersVisualStyles = false;
            this.ewgrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid.Location = new System.Drawing.Point(4, 2);
            this.ewgrid.Margin = new System.Windows.Forms.Padding(2);
            this.ewgrid.Name = "ewgrid";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ewgrid.RowHeadersVisible = false;
            this.ewgrid.RowHeadersWidth = 40;
            this.ewgrid.RowTemplate.Height = 40;
            this.ewgrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid.Size = new System.Drawing.Size(289, 122);
            this.ewgrid.TabIndex = 17;
            this.ewgrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgrid_CellClick);
            this.ewgrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ewgrid_Scroll);
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.MinimumSize = new System.Drawing.Size(65, 23);
            this.ewFlowLayoutPanel1.Controls.Add(this.btBrowser);
            this.ewFlowLayoutPanel1.Controls.Add(this.btMante);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelBotonesAdicionales);
            this.ewFlowLayoutPanel1.Controls.Add(this.btInfo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlabel);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(126, -2);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(113, 23);
            this.ewFlowLayoutPanel1.TabIndex = 26;
            // 
            // ewFlowLayoutPanelBotonesAdicionales
            // 
            this.ewFlowLayoutPanelBotonesAdicionales.AutoSize = true;
            this.ewFlowLayoutPanelBotonesAdicionales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelBotonesAdicionales.Name = "ewFlowLayoutPanelBotonesAdicionales";
            this.ewFlowLayoutPanelBotonesAdicionales.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewFlowLayoutPanelBotonesAdicionales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewFlowLayoutPanelBotonesAdicionales.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.ewFlowLayoutPanelBotonesAdicionales.TabStop = false;

            // 
            // btBrowser
            // 
            this.btBrowser._Campo_Imagen = "";
            this.btBrowser._Campo_Predet = null;
            this.btBrowser._Campos = null;
            this.btBrowser._Campos_No_Visibles = null;
            this.btBrowser._Clave = null;
            this.btBrowser._Codigo = null;
            this.btBrowser._Codigo_List = null;
            this.btBrowser._CodigosDiccionario = null;
            this.btBrowser._Condicion = null;
            this.btBrowser._DataBase = null;
            this.btBrowser._DatatablePersonalizado = null;
            this.btBrowser._Seleccion_Multiple = false;
            this.btBrowser._Tabla = null;
            this.btBrowser._Titulo = null;
            this.btBrowser._Titulos_Campos = null;
            this.btBrowser._Tooltip = "";
            this.btBrowser._ValoresPreseleccionados = new System.Collections.Generic.List<string>();
            this.btBrowser.Image = null;
            this.btBrowser.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowser.Location = new System.Drawing.Point(2, 1);
            this.btBrowser.Margin = new System.Windows.Forms.Padding(1);
            this.btBrowser.Name = "btBrowser";
            this.btBrowser.Size = new System.Drawing.Size(24, 21);
            this.btBrowser.TabIndex = 22;
            this.btBrowser.TabStop = false;
            this.btBrowser.UseVisualStyleBackColor = true;
            // 
            // btMante
            // 
            this.btMante._Codigo = null;
            this.btMante._Form = null;
            this.btMante._Tooltip = "";
            this.btMante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btMante.Image = null;
            this.btMante.Location = new System.Drawing.Point(28, 1);
            this.btMante.Margin = new System.Windows.Forms.Padding(1);
            this.btMante.Name = "btMante";
            this.btMante.Size = new System.Drawing.Size(24, 21);
            this.btMante.TabIndex = 23;
            this.btMante.TabStop = false;
            this.btMante.UseVisualStyleBackColor = true;

            // 
            // ewPanelBotonesAdicionales
            // 
            this.ewPanelBotonesAdicionales.AutoSize = true;
            this.ewPanelBotonesAdicionales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelBotonesAdicionales.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelBotonesAdicionales.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.ewPanelBotonesAdicionales.Name = "ewPanelBotonesAdicionales";
            this.ewPanelBotonesAdicionales.Controls.Add(this.ewFlowLayoutPanelBotonesAdicionales);
            this.ewPanelBotonesAdicionales.TabStop = false;
            // 
            // btInfo
            // 
            this.btInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btInfo.Location = new System.Drawing.Point(54, 0);
            this.btInfo.Margin = new System.Windows.Forms.Padding(1);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 23;
            this.btInfo.TabStop = false;
            this.btInfo.Visible = false;
            this.btInfo._btInfo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btInfo._btInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btInfo._btInfo.FlatAppearance.BorderSize = 0;
            // 
            // ewlabel
            // 
            this.ewlabel.AutoSize = true;
            this.ewlabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel.Location = new System.Drawing.Point(54, 0);
            this.ewlabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.ewlabel.Name = "ewlabel";
            this.ewlabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewlabel.Size = new System.Drawing.Size(58, 21);
            this.ewlabel.TabIndex = 15;
            this.ewlabel.Text = "ewlabel1";
            // 
            // ewtxtcodlabel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewtextbox);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.ewgrid);
            this.Controls.Add(this.ewcombobox);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ewtxtcodlabel";
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Size = new System.Drawing.Size(330, 26);
            this.Load += new System.EventHandler(this.ewtxtcodlabel_Load);
            this.Resize += new System.EventHandler(this.ewtxtcodlabel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid)).EndInit();
            this.ewFlowLayoutPanelBotonesAdicionales.ResumeLayout(false);
            this.ewFlowLayoutPanelBotonesAdicionales.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion // Component Designer generated code
    }
}
