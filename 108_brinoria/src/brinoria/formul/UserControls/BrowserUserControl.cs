/*
 * Holds the state of a data-browsing control: its selection conditions, its dictionaries of marked
 * and unmarked codes, its column-title and hidden-column settings, its extension and saved-query
 * options, and loading, refresh and reset flags that it copies into the attached Browser. Some
 * setters act as soon as they are assigned. A data-access object starts InitializeDataComponent, a
 * host form gets a Resize handler, the automatic filter flag runs AplicarFiltreAutomatic, and the
 * extension and filter-panel flags update their panels. Two query timers are created here.
 * _Dispose stops the timers, removes the message-manager and form handlers, releases the
 * extensions and filter frames, clears the lists, finishes the base disposal and forces a garbage
 * collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using System.Security;
using brinoria.enumerations;
using brinoria.docsven;
using log4net;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.@global;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// BrowserUserControl
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class BrowserUserControl : UserControl, IBrowserUIExtended, IBrowserUI, IBrowserAddons, IBrowserColumnsAddons
	{
		public event AceptarEventHandler _Aceptar;

		public event CancelarEventHandler _Cancelar;
		/// <summary>
		/// Backing delegate for _SelectedCellValueChanged; callers only change it through the
		/// custom add and remove accessors below.
		/// </summary>
		private event SelectedCellValueChangedEventHandler selectedcellvaluechanged;
		public event SelectedCellValueChangedEventHandler _SelectedCellValueChanged
		{
            // The first handler is stored as it is, so the lock below always has a non-null
            // object to lock on once a subscriber exists.
            add
            {
				if (selectedcellvaluechanged != null)
				{
					lock (selectedcellvaluechanged)
					{
						selectedcellvaluechanged += value;
					}
				}
				else
				{
					// A null first handler leaves the field null.
					selectedcellvaluechanged = value;
				}
			}
            // Does nothing while no handler is stored. Removing the last handler sets the field
            // back to null, so the next add takes the branch without the lock.
            remove
            {
				if (selectedcellvaluechanged != null)
				{
					lock (selectedcellvaluechanged)
					{
						selectedcellvaluechanged -= value;
					}
				}
			}
		}

		#region VARIABLES
		/// <summary>
		/// Set to true by _Dispose.
		/// </summary>
		private bool disposed = false;
		/// <summary>
		/// Backing fields for the select and unmark condition strings and their messages; the
		/// properties below pass values through unchanged, including null.
		/// </summary>
		private string _cCondicionSeleccionar, _cCondicionSeleccionarMensaje, _cCondicionDesmarcar, _cCondicionDesmarcarMensaje;
		public string _CampoCondicionAutomatica { get; set; }
		private string condicionautomatica;

		public string _CondicionSeleccionar { get { return _cCondicionSeleccionar; } set { _cCondicionSeleccionar = value; } }
		public string _CondicionSeleccionarMensaje { get { return _cCondicionSeleccionarMensaje; } set { _cCondicionSeleccionarMensaje = value; } }
		public string _CondicionDesmarcar { get { return _cCondicionDesmarcar; } set { _cCondicionDesmarcar = value; } }
		public string _CondicionDesmarcarMensaje { get { return _cCondicionDesmarcarMensaje; } set { _cCondicionDesmarcarMensaje = value; } }
		public string _CondicionAutomatica { get { return condicionautomatica; } set { condicionautomatica = value; } }

		/// <summary>
		/// Code collections keyed by string. Their setters accept any dictionary, including null,
		/// and _Dispose sets both to null, so callers must not touch them after disposal.
		/// </summary>
		private Dictionary<string, object> _cCodigo_List = new Dictionary<string, object>();
		public Dictionary<string, object> _Codigo_List { get { return _cCodigo_List; } set { _cCodigo_List = value; } }
		private Dictionary<string, object> _cCodigo_List_Desmarcado = new Dictionary<string, object>();
		public Dictionary<string, object> _Codigo_List_Desmarcado { get { return _cCodigo_List_Desmarcado; } set { _cCodigo_List_Desmarcado = value; } }

		/// <summary>
		/// Can be read only through _Todo_Seleccionado, which has no setter; it starts as false.
		/// </summary>
		private bool _lTodoSeleccionado = false;
		[Description("Indica si se han seleccionado todos los registros")]
		[DefaultValue(false)]
		public bool _Todo_Seleccionado
		{
			get
			{
				return _lTodoSeleccionado;
			}
		}

		/// <summary>
		/// _Maximo and _Minimo start as empty strings and are exposed read-only.
		/// </summary>
		private string _cMaximo = string.Empty;
		[Description("Si se han seleccionado todos los registros, indica el valor máximo")]
		[DefaultValue("")]
		public string _Maximo
		{
			get { return _cMaximo; }
		}

		private string _cMinimo = string.Empty;
		[Description("Si se han seleccionado todos los registros, indica el valor mínimo")]
		[DefaultValue("")]
		public string _Minimo
		{
			get { return _cMinimo; }
		}

		private string _cTitulos_Campos;
		private string _cTitulos_Campos_No_Visibles;
		private string _cCampos_No_Visibles = "";
		/// <summary>
		/// Upper-cased, trimmed column names parsed from _Campos_No_Visibles; its setter rebuilds
		/// this list.
		/// </summary>
		private List<string> lcCamposNoVisibles = new List<string>();

		[Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue("")]
		[DisplayName("Título")]
		[Description("Titulo de la ventana.")]
		[Localizable(false)]
		[Browsable(true)]
		public string _Titulo
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// Returns false when no BrowserProperties object is attached, so the total-row count stays
		/// visible by default.
		/// </summary>
		private bool _Ocultar_TotalRows
		{
			get
			{
				if (browserProperties == null) return false;
				return browserProperties.OcultarRegistrosTotales;
			}
		}

		[Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue("")]
		[DisplayName("Campos no visibles")]
		[Description("Campos incluidos en el resultado que no se van a mostrar.")]
		[Localizable(false)]
		[Browsable(true)]
		public string _Campos_No_Visibles
		{
			get
			{
				return _cCampos_No_Visibles;
			}
			set
			{
				// A null value stores an empty string and returns before the list is rebuilt, so
				// lcCamposNoVisibles keeps the names it held before.
				if (value == null)
				{
					_cCampos_No_Visibles = "";
					return;
				}
				_cCampos_No_Visibles = value;
				// Example: " a, Nombre ,,b " becomes "A", "NOMBRE", "B", because the empty entry
				// between the two commas is dropped. A blank entry such as "a, ,b" is not dropped
				// by the split and becomes an empty name after Trim.
				lcCamposNoVisibles = _cCampos_No_Visibles.ToUpper().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
			}
		}

		[Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue("")]
		[DisplayName("Titulos campos")]
		[Description("Títulos de los campos.")]
		[Localizable(false)]
		[Browsable(true)]
		public string _Titulos_Campos
		{
			get
			{
				return _cTitulos_Campos;
			}
			set
			{
				_cTitulos_Campos = value;
			}
		}

		[Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue("")]
		[DisplayName("Titulos campos no visibles")]
		[Description("Títulos de los campos no visibles.")]
		[Localizable(false)]
		[Browsable(true)]
		public string _Titulos_Campos_No_Visibles
		{
			get
			{
				return _cTitulos_Campos_No_Visibles;
			}
			set
			{
				_cTitulos_Campos_No_Visibles = value;
			}
		}

        [Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue(false)]
		[DisplayName("Selección múltiple")]
		[Description("Permite seleccionar más de un valor.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _Seleccion_Multiple { get; set; }

		/// <summary>
		/// Data-access object for the grid; assigning it may start data initialization.
		/// </summary>
		private IBrowserData browserdata;
		[Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue(null)]
		[DisplayName("BrowserData")]
		[Description("Objeto de acceso a datos.")]
		[Localizable(false)]
		[Browsable(false)]
		public IBrowserData _BrowserData
		{
			get
			{
				return browserdata;
			}
			// Every non-null assignment runs InitializeDataComponent, even when the same object is
			// assigned again. Assigning null only clears the field, which is what _Dispose relies
			// on.
			set
			{
				this.browserdata = value;
				if (this.browserdata != null)
				{ 
					this.InitializeDataComponent();
				}
			}
		}

		private FormBase formBase;
		[Bindable(false)]
		[Category("BrowserUI")]
		[DefaultValue(null)]
		[DisplayName("FormBase")]
		[Description("Formulario en el que está incrustado el browser.")]
		[Localizable(false)]
		[Browsable(false)]
		public FormBase _FormBase
		{
			get
			{
				return formBase;
			}
			// Every non-null assignment adds one more FormBase_Resize subscription to the given
			// form. _Dispose removes one subscription from the form that is held at that time.
			set
			{
				formBase = value;
				if (formBase!= null)
				{
					formBase.Resize += FormBase_Resize;
				}
			}
		}

		/// <summary>
		/// Target of the flag mirroring done by the _IsLoading, _EsRerescando and _ResetFiltros
		/// setters; while it is null, only the local fields change.
		/// </summary>
		public brinoria.formul.Clases.Browser _Browser { get; set; }

		/// <summary>
		/// Defaults to true; the getter and setter only wrap the field.
		/// </summary>
		private bool _NuevoRegistroSiNoHayNinguno = true;
		public bool AddNuevoRegistroSiNoHayNinguno { get { return _NuevoRegistroSiNoHayNinguno; } set { _NuevoRegistroSiNoHayNinguno = value; } }

		private bool _bFiltroAutomatico = false;
		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(false)]
		[DisplayName("Filtro automático")]
		[Description("Filtrar los datos sin acción del usuario.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _FiltroAutomatico
		{
			get
			{
				return _bFiltroAutomatico;
			}
			// Runs AplicarFiltreAutomatic on every assignment, even when the value does not
			// change, unlike _ShowPanelFilters, which acts only on a change.
			set
			{
				_bFiltroAutomatico = value;
				AplicarFiltreAutomatic();
			}
		}

		private bool extensiones_Visible = true;
		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(true)]
		[DisplayName("Extensiones visibles")]
		[Description("Muestra el panel de extensiones.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _Extensiones_Visible
		{
			get
			{
				return extensiones_Visible;
			}
			// The field is always stored. The checkbox and Extensiones_Visible_Change are touched
			// only while EW_GLOBAL._EsEjecutable is true; otherwise the value takes effect only
			// through later reads of the field.
			set
			{
				this.extensiones_Visible = value;
				if (EW_GLOBAL._EsEjecutable)
				{
					// Checked is written only when it differs from the new value, and
					// Extensiones_Visible_Change then runs in either case.
					if (this.ewcheckboxMostrarExtensiones.Checked != value)
					{
						this.ewcheckboxMostrarExtensiones.Checked = value;
					}
					this.Extensiones_Visible_Change(value);
				}
			}
		}

		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(true)]
		[DisplayName("Mostrar consultas personalizadas")]
		[Description("Muestra el panel de consultas personalizadas.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool MostrarConsultasPersonalizadas { get; set; } = true;

		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(0)]
		[DisplayName("Permitir extensiones")]
		[Description("Permite o bloquea el uso de extensiones.")]
		[Localizable(false)]
		[Browsable(true)]
		public eUsarExtensionesBrowser _UsarExtensiones { get; set; }

		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(null)]
		[DisplayName("Extensiones")]
		[Description("Colección de extensiones de browser.")]
		[Localizable(false)]
		[Browsable(false)]
		public Dictionary<string, IBrowserPropiedadesExtendidas> _Extensiones { get; set; }

		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(null)]
		[DisplayName("ExtensionesColumnas")]
		[Description("Lista de extensiones de columnas del browser.")]
		[Localizable(false)]
		[Browsable(false)]
		public Dictionary<string, IBrowserColumnsExtender> _ExtensionesColumnas { get; set; }

		private string nombreMantenimiento = "";
		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue("")]
		[DisplayName("Nombre mantenimiento")]
		[Description("Nombre del mantenimiento que ha iniciado el browser.")]
		[Localizable(false)]
		[Browsable(true)]
		public string NombreMantenimiento
		{
			get
			{
				return nombreMantenimiento;
			}
			set
			{
				nombreMantenimiento = value;
			}
		}

		private bool showpanelfilters = true;
		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(true)]
		[DisplayName("Mostrar panel de filtros")]
		[Description("Muestra u oculta el panel de filtros.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _ShowPanelFilters
		{
			get
			{
				return showpanelfilters;
			}
			set
			{
				// Acts only on a change. Because the field starts as true, setting true first does
				// not call ShowPanelFilters; setting false does.
				if (this.showpanelfilters != value)
				{
					this.showpanelfilters = value;
					this.ShowPanelFilters(value);
				}
			}
		}

        private object _oDocumento = null;
		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(null)]
		[Description("Documento al que está incrustado el botón")]
		[Localizable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object _Documento
		{
			get { return _oDocumento; }
			set { _oDocumento = value; }
		}

        private eTipoDocumento tipodocumento = eTipoDocumento.Indeterminado;
		[Bindable(false)]
		[Category("BrowserUIExtended")]
		[DefaultValue(typeof(eTipoDocumento), "Indeterminado")]
		[Description("Tipo de documento asociado al browser")]
		[Localizable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public eTipoDocumento _TipoDocumento
		{
			get { return this.tipodocumento; }
			set { this.tipodocumento = value; }
		}

		/// <summary>
		/// Exposes the data grid so callers can reach rows and cells directly.
		/// </summary>
		public DataGridView _Grid
		{
			get { return this.ewdataGridViewDades; }
		}

		private bool isLoading = true;
		public bool _IsLoading
		{
			get { return this.isLoading; }
			// Example: setting false while _Browser._IsLoading is true writes false to the Browser
			// too. If the Browser already holds false, it is not written again.
			set
			{
				this.isLoading = value;
				if(_Browser!=null && _Browser._IsLoading != value)
                {
					this._Browser._IsLoading = value;
                }
            }
		}

		private bool esRerescando = true;
		public bool _EsRerescando
		{
			get { return this.esRerescando; }
			// Mirrors into _Browser the same way as _IsLoading, writing only when the values
			// differ.
			set
			{
				this.esRerescando = value;
				if (_Browser != null && this._Browser._EsRerescando != value)
				{
					this._Browser._EsRerescando = value;
				}
			}
		}

		private bool resetFiltros = true;
		public bool _ResetFiltros
		{
			get { return this.resetFiltros; }
			// Mirrors into _Browser the same way as _IsLoading, writing only when the values
			// differ.
			set
			{
				this.resetFiltros = value;
				if (_Browser != null && this._Browser._ResetFiltros != value)
				{
					this._Browser._ResetFiltros = value;
				}
			}
		}

		/// <summary>
		/// Plain flag with no side effects; the getter and setter only wrap the field.
		/// </summary>
		private bool seHaCambiadoElFiltroYNoFiltrado = false;
		public bool _SeHaCambiadoElFiltroYNoFiltrado
		{
			get { return this.seHaCambiadoElFiltroYNoFiltrado; }
			set { this.seHaCambiadoElFiltroYNoFiltrado = value; }
		}

		#region GESTION DE TIMERS PARA EJECUTAR QUERYS

		/// <summary>
		/// Query timer; _Dispose stops it, removes Timerexecutaconsulta_Tick, disposes it and sets
		/// the field to null.
		/// </summary>
		private TimerExecutaConsulta timerExecutaConsulta = new TimerExecutaConsulta();

		/// <summary>
		/// Second timer, handled the same way with Timerexecutaaccions_Tick.
		/// </summary>
		private TimerExecutaConsulta timerExecutaAccions = new TimerExecutaConsulta();

        #endregion

		#endregion

		/// <summary>
		/// Returns false when browserProperties is null, so filtering then does not wait for the
		/// filter button.
		/// </summary>
		private bool _EjecutarFiltroDesdeBoton
		{
			get
			{
				if (browserProperties == null) return false;
				return browserProperties.EjecutarFiltroDesdeBoton;
			}
		}

		/// <summary>
		/// Filter expression, configuration table, sort column and direction, browser code, query
		/// name and extra configuration; all start as empty strings rather than null.
		/// </summary>
		private string expresionFiltro = "";
		private string tablaConf = "";
		private string sortColumn = "";
		private string sortColumnDirection = "";

		/// <summary>
		/// Public list of column settings; _Dispose clears it and sets it to null.
		/// </summary>
		public List<BrowserColumnsProperties> browserColumnsPropertiesList = new List<BrowserColumnsProperties>();

		private string codibrowser = "";
		private string nombreConsulta = "";
		private string otherConf = "";

		private _Vista browserExtPos;
		private bool ferShown;
		private int extensionHeight;

		/// <summary>
		/// InitializeComponent has to run first, because the later steps and the combo read below
		/// use controls that it creates. isLoading is set true again before anything runs.
		/// </summary>
		public BrowserUserControl()
		{
			isLoading = true;
			InitializeComponent();
			_tabPageFiltros_MostraIcono(false);
			InitializeConstructor();
			// Records the text of the initially selected filter so later changes can be compared
			// with it; with no selection, the previous value stays an empty string.
			if (ewcomboboxSelFiltro.SelectedItem != null)
			{
				_Anterior_ewcomboboxSelFiltro_SelectedItem = ewcomboboxSelFiltro.SelectedItem.ToString();
			}
		}

        /// <summary>
        /// Runs the full custom teardown by calling _Dispose(true).
        /// </summary>
        public void Dispose()
		{
			this._Dispose(true);
		}
        /// <summary>
        /// When disposing is true, it removes event subscriptions, stops and releases both timers,
        /// detaches six message-manager handlers and drops references to data, the Browser, the
        /// document and the host form. In every case, it then releases the custom-query data, the
        /// extensions and the filter frames, and ends with the base Dispose(true).
        /// </summary>
        public virtual void _Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }

            if (disposing)
            {
                CancelarSuscripcionEventos();

                // Stopping before removing Tick and disposing keeps the timer from firing
                // Timerexecutaconsulta_Tick while the control is being torn down.
                if (this.timerExecutaConsulta != null)
                {
                    this.timerExecutaConsulta.Stop();
                    this.timerExecutaConsulta.Tick -= Timerexecutaconsulta_Tick;
                    this.timerExecutaConsulta.Dispose();
                    this.timerExecutaConsulta = null;
                }

                if (this.timerExecutaAccions != null)
                {
                    this.timerExecutaAccions.Stop();
                    this.timerExecutaAccions.Tick -= Timerexecutaaccions_Tick;
                    this.timerExecutaAccions.Dispose();
                    this.timerExecutaAccions = null;
                }

                // Each handler added to _ExecuteAction must be removed here before the manager is
                // disposed, so that it no longer refers to this control.
                if (this.messageManager != null)
                {
                    this.messageManager._ExecuteAction -= MessageManager__Borrar_Filtros;
                    this.messageManager._ExecuteAction -= MessageManager__Búsqueda_Intermedia;
                    this.messageManager._ExecuteAction -= MessageManager__Filtrar_Automaticamente;
                    this.messageManager._ExecuteAction -= MessageManager__Desmarcar_Todo;
                    this.messageManager._ExecuteAction -= MessageManager__Aplicar_Filtros;
                    this.messageManager._ExecuteAction -= MessageManager__MostrarInfo;
                    this.messageManager.Dispose();
                    this.messageManager = null;
                }

                // Goes through the property setter; with null, InitializeDataComponent is skipped.
                this._BrowserData = null;
                this._Browser = null;

                this._oDocumento = null;

                // Removes one Resize subscription made by the _FormBase setter.
                if (this.formBase != null)
                {
                    this.formBase.Resize -= FormBase_Resize;
                }
                if (this.browserExtPos != null)
                {
                    this.browserExtPos.Dispose();
                    this.browserExtPos = null;
                }

                if (this.listColumnasFiltroName != null)
                {
                    this.listColumnasFiltroName.Clear();
                    this.listColumnasFiltroName = null;
                }

                if (this.browserColumnsPropertiesList != null)
                {
                    this.browserColumnsPropertiesList.Clear();
                    this.browserColumnsPropertiesList = null;
                }


                this.consultasBrowsers = null;
            }

            if (this.consultasBrowsers != null)
            {
                this.consultasBrowsers.Dispose();
                this.consultasBrowsers = null;
            }

			// Released through its own _Dispose(true) whatever the value of disposing is.
			if (this.browserDataPersonalizadas != null)
            {
				this.browserDataPersonalizadas._Dispose(true);
				this.browserDataPersonalizadas = null;
			}

			// These references are set to null outside the disposing branch, so they are cleared
			// on every call.
			this._Codigo_List = null;
			this._Codigo_List_Desmarcado = null;
            this._ListImagesFields = null;
            this._ColumnsImageField = null;


			this.listColumnasFiltroName = null;

			this.browserProperties = null;

			this.messageManager = null;

            // Each extension gets _Dispose(true) before the dictionary is dropped; a null
            // dictionary is skipped.
            if (this._Extensiones != null)
            {
                foreach (KeyValuePair<string, IBrowserPropiedadesExtendidas> kvp in this._Extensiones)
                {
                    kvp.Value._Dispose(true);
                }
            }
            this._Extensiones = null;

            foreach (Control c in ewpanelFiltros.Controls)
            {
                if (c is FrameFilter)
                {
                    c.Dispose();
                }
            }
            // Calls the inherited Control.Dispose(bool) so that child controls and handles are
            // released after the custom cleanup.
            this.Dispose(true);

            GC.Collect();
        }
        #region CREACION DINAMICA DE FILTROS
        /// <summary>
        /// Column-to-filter name map; null until it is created, and cleared and set to null by
        /// _Dispose.
        /// </summary>
        Dictionary<string, string> listColumnasFiltroName = null;


        private bool noresizecolumns = false;
        #endregion CREACION DINAMICA DE FILTROS

        bool noferscroll = false;

        #region PROPERTIES
        /// <summary>
        /// Optional settings object; while it is null, _Ocultar_TotalRows and
        /// _EjecutarFiltroDesdeBoton both return false.
        /// </summary>
        public BrowserProperties browserProperties;
        #endregion PROPERTIES

        #region PERSONALITZAR CONSULTAS
        private ConsultasBrowsers consultasBrowsers = null;
        #endregion PERSONALITZAR CONSULTAS

        IBrowserData browserDataPersonalizadas = null;
        /// <summary>
        /// Message manager whose _ExecuteAction event carries six handlers of this control, which
        /// are removed in _Dispose.
        /// </summary>
        private ewbase._oManager messageManager = null;
        private bool cellvaluevalidating = false;
        /// <summary>
        /// Filter text selected before the last change, first captured in the constructor.
        /// </summary>
        private string _Anterior_ewcomboboxSelFiltro_SelectedItem = "";
        private bool canchangeenable = false;
        private bool movesplitpanels = false;
        private bool paneldocked = false;
        private bool mouseonbuttonpanel = false;

        /// <summary>
        /// Private fields kept apart from the _ColumnsImageField and _ListImagesFields
        /// auto-properties below, which have their own storage.
        /// </summary>
        private Dictionary<string, string> columnsImageField;
        private Dictionary<string, Image> listImagesFields;

        /// <summary>
        /// Starts as an empty dictionary even though DefaultValue says null; _Dispose sets it to
        /// null.
        /// </summary>
        [Bindable(false)]
        [Category("BrowserUI")]
        [DefaultValue((object)null)]
        [DisplayName("ColumnsImageField")]
        [Description("Campo que contendrá el nombre de la imagen que se mostrará en cada registro.")]
        [Localizable(false)]
        [Browsable(false)]
        public Dictionary<string, string> _ColumnsImageField { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Starts as an empty dictionary; _Dispose sets it to null, so readers after disposal get
        /// null.
        /// </summary>
        [Bindable(false)]
        [Category("BrowserUI")]
        [DefaultValue((object)null)]
        [DisplayName("ListImagesFields")]
        [Description("Lista de imagenes para mostrar en los registros.")]
        [Localizable(false)]
        [Browsable(false)]
        public Dictionary<string, Image> _ListImagesFields { get; set; } = new Dictionary<string, Image>();

        /// <summary>
        /// Child controls built by InitializeComponent. The protected internal ones (the grid,
        /// status box, search box and the reset-header and locate buttons) can also be reached from
        /// derived types and from the same assembly.
        /// </summary>
        private IContainer components;
        private ewcheckbox ewcheckboxMostrarExtensiones;
        private ewcheckbox ewcheckboxOcultarRegistrosTotales;
        private ewcheckbox ewcheckboxEjecutarFiltroDesdeBoton;
        private ewcheckbox ewcheckboxMayus;
        private ewcheckbox ewcheckboxBusqInter;
        private ewcheckbox ewcheckboxFiltroAutomatico;
        private btManteConsultasBrowser btManteConsultas;
        private ewcombobox ewcomboboxConsultas;
        private ewsplitcontainer ewsplitBrowserPropsExt;
        protected internal ewgrid ewdataGridViewDades;
        private ewbuttonRestablecerColumnasBrowser ewbuttonRestablecerColumnas;
        private ewbutton ewbuttonKeysInfo;
        protected internal ewtextbox ewtextboxStatus;
        private ewpanel ewpanelCabecera;
        private ewlabel ewlabelTitolSeleccionar;
        private ewcheckbox ewcheckboxSelTodosCap;
        protected internal ewbuttonResetCabeceraBrowser ewbuttonResetCabecera;
        private ewlabel ewlabel2;
        private ewlabel ewlabelMostrando;
        private ewLine ewLineSplit;
        private ewtabcontrol ewTabControlExtensiones;
        protected internal ewtextbox ewtextboxGenericSearch;
        private ewtabcontrol ewtabcontrolPanels;
        private TabPage tabPageOpciones;
        private TabPage tabPagePersonalizadas;
        private ewbuttonleftpanel ewbuttonOpciones;
        private ewbuttonleftpanel ewbuttonPersonalizadas;
        private ewpanel ewpanelPanels;
        private Panel panelSplit;
        private ewbuttonAcoplarPanelBrowser ewbuttonAcoplarPanel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConsultasGuardadas;
        private ewcombobox ewcomboboxSelFiltro;
        private ewbutton ewbuttonDesmarcarTodo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpcionesOptimizacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpcionesSeleccionMultiple;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private TabPage tabPageFiltros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFiltros;
        private ewpanel ewpanelFiltros;
        private ewpanel ewpanelFiltrosPie;
        private ewbutton ewbuttonFiltro;
        private ewbutton ewbuttonReset;
        private ewbuttonleftpanel ewbuttonAvanzadas;
        private ewFlowLayoutPanel ewFlowLayoutPanelButtonsPanels;
        private ewpanel ewpanelFiltrosCabecera;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfBrowser;
        private ewcheckbox ewcheckboxPanelFlotante;
        private ewpanel ewpanelFiltrosCap;
        private ewpanel ewpanelOpcionesCap;
        private ewpanel ewpanelPersonalizadasCap;
        private ewlabel ewlabel1;
        private ewlabel ewlabel3;
        private ewlabel ewlabel4;
        private ewgrid ewgridPersonalizadas;
        private ewbuttonAplicarPersonalizadaBrowser ewbuttonAplicarPersonalizada;
        private ewbuttonRestaurarOriginalBrowser ewbuttonRestaurarOriginal;
        private ewpanel ewpanel1;
        private ewcheckbox ewcheckboxNumeroFiltro;
        private ewcheckbox ewcheckboxGuardarColBusqueda;
        protected internal ewbuttonResetCabeceraBrowser ewbuttonLocalizar;
    }
}
