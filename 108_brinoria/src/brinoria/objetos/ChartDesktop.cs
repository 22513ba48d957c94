/*
 * A desktop widget that shows a chart listing inside a tool strip container, with an optional
 * chart-style toolbar and a right-click Zoom entry. Its setup runs in this order: _Loading copies
 * a saved dictionary into fields and chart properties, and _OnShow then calls _OnRefresh, which
 * loads data. Data is loaded either on the calling thread in _GetData_Sync or through the host's
 * background worker, which calls _Before_RunWorkerAsync, then _WidgetExecuteRunWorker, then
 * _WidgetRunWorkerCompleted. _ShowConfig builds a configuration panel, _Validate checks it and
 * _Saving turns it back into a dictionary. DeterminarEjercicios works out which years to analyse
 * and shifts the date filters to match. A nested converter lists chart names read from the
 * database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using brinoria.enumerations;
using brinoria.@global;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.objetos.UserControls;
using brinoria.objetos.Widgets;
using brinoria.txtbox.UserControls;

using brinoria.db;
using brinoria.formul.Forms;
using brinoria.txtbox;
using System.Web.Script.Serialization;
using System.Linq;
using CallaBex.S50.Addons;

namespace brinoria.objetos
{
	/// <summary>
	/// Widget de escritorio que muestra una gráfica.
	/// </summary>
	[TypeConverter(typeof(PropertyTypeConverterDesktop))]
	public class ChartDesktop : UserControlIWidgetTitulo, IElemento, IElementoPersonalizable, IElementoMenu, IElementoTitulo, IElementoContorno, IElementoListadoConfig, IElementoBackgroudWorker
	{
		#region Atributos

		/// <summary>
		/// The screen name, serialized filters and serialized options of the charted listing.
		/// _Loading fills them, and the config panel and _GetWidgetConfig_BeforeFormListadoDispose
		/// overwrite them. Every data path rebuilds the listing from these three strings. With an
		/// empty _Pantalla, _OnRefresh returns false and the zoom shows nothing.
		/// </summary>
		public string _Pantalla = string.Empty;
		public string _Filtros = string.Empty;
		public string _Opciones = string.Empty;

		/// <summary>
		/// The full-screen form used by the zoom menu. In synchronous mode it is reused across
		/// clicks, in asynchronous mode it is replaced on each click, and Dispose releases it.
		/// </summary>
		private FormListado _FormListado;

		/// <summary>
		/// The configuration panel created by _ShowConfig. While it exists, _Saving and _Validate
		/// read from it. Both _Saving and _GetFilterOptionsAndRemoveFormListado dispose it and set
		/// it back to null.
		/// </summary>
		private ListadosDesktopConfig _WidgetConfig;

		//4.30 - Para Widget - SI0016634 - Guarda los filtros iniciales al añadir los Widgets de Listados nada más añadirlo a la clase Widgets.cs
		public Dictionary<string, string> _Configuracion;

		//Control de gráfica
		clsChart _oChart;

		/// <summary>
		/// Filled by _Before_RunWorkerAsync from the password prompt and used once by
		/// _WidgetExecuteRunWorker, which encrypts it into the listing's firma property and then
		/// clears it.
		/// </summary>
		private string _Password = "";

		private string _DivisaConfiguracion = "";

		private bool _AplicarIvaIncluido = false;

		/// <summary>
		/// Chooses the data path in _OnRefresh. True hands the work to the host's background
		/// worker; false runs the listing on the calling thread.
		/// </summary>
		bool _lDatosAsincronos = true;

		bool _lUsarToolBar = false;

		/// <summary>
		/// The wanted legend state. The _Leyenda getter pushes it back into the chart whenever the
		/// two differ.
		/// </summary>
		bool _usarLeyenda = true;
		private int _nTiempoMaximo = 10;
		private bool tipoDeDatoCambiado;

		private IUserElementoDesktop_GetData_Async _oUserElementoDesktop;

		private IContainer components;
		private ewToolStripContainer _oToolStripContainer;
		private btToolStripTiposGrafica _oMenuBar;
		private ContextMenuStrip _oContextMenuStrip;

		/// <summary>
		/// Gives a property grid a fixed drop-down of chart listing names. Its data access object
		/// is created on first use and kept for later calls on the same instance.
		/// </summary>
		public class GraficNameConverter : StringConverter
		{
			private IBaseDA _dataAccess;

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return new StandardValuesCollection(_GetGraficas());
			}

			/// <summary>
			/// Stores the given data access so that this call and every later call on the same
			/// converter use it.
			/// </summary>
			public string[] _GetGraficas(IBaseDA dataAccess)
			{
				_dataAccess = dataAccess;
				return _GetGraficas();
			}

			public string[] _GetGraficas()
			{
				// A BaseDA is created only when nothing was injected, so an injected data access
				// is never replaced.
				_dataAccess = _dataAccess ?? new BaseDA();

				string lcSQL = string.Empty;
				lcSQL = "Select nombre from " + _dataAccess.SQLDatabase("COMUNES", "listados") + " WHERE TIPO = " + ((int)brinoria.listados.Clases.Listados._TipoListadoTabla.Grafica).ToString();
				DataTable ldtListados = new DataTable();
				DataTable noUse = new DataTable();

				// The addon merge runs only when the base query succeeds with at least one row. On
				// failure or zero rows an empty array is returned.
				if (_dataAccess.SQLExec(lcSQL, ref ldtListados) && ldtListados.Rows.Count > 0)
				{
					AddonsController.Instance.Commands.MergeListados(noUse, ldtListados, (int)brinoria.listados.Clases.Listados._TipoListadoTabla.Grafica, _dataAccess);
					
					DataView dv = ldtListados.DefaultView;
					// Sorting happens after the merge, so rows added by addons are ordered by
					// nombre together with the database rows.
					dv.Sort = "nombre asc";
					ldtListados = dv.ToTable();

					string[] ldtaCodigos = new string[ldtListados.Rows.Count];
					for (int i = 0; i < ldtListados.Rows.Count; i++)
					{
						// Trailing blanks are trimmed, so padded names show without the padding.
						ldtaCodigos[i] = Convert.ToString(ldtListados.Rows[i]["nombre"]).TrimEnd();
					}
					return ldtaCodigos;
				}
				return new string[0];
			}
		}

		public class _GraficaName : Attribute
		{
			public string[] Values { get; set; }

			public _GraficaName(params string[] values)
			{
				this.Values = values;
			}
		}
		#endregion Atributos

		#region Propiedades
		[Category("Personalizado")]
		[DisplayName("Presentar barra")]
		[DefaultValue(false)]
		[Description("Indica si se debe presentar la barra de herramientas para su posterior configuración")]
		[Browsable(true)]
		public bool _Usar_ToolBar
		{
			get { return _lUsarToolBar; }
			set
			{
				// The change check matters: each call to _Barra_Herramientas(true) adds the
				// toolbar handlers again, so repeated true assignments would subscribe them twice.
				if (_lUsarToolBar != value)
				{
					_lUsarToolBar = value;
					_Barra_Herramientas(_lUsarToolBar);
				}
			}
		}

		[Category("Personalizado")]
		[DisplayName("Segundo plano")]
		[DefaultValue(true)]
		[Description("Obtiene o establece si hay que obtener los datos de forma trabajando en segundo plano o en linea. El trabajo en segundo plano evita que el programa se congele esperando los resulatdos.")]
		[Browsable(false)]
		public bool _Datos_Asincronos
		{
			get { return _lDatosAsincronos; }
			set { _lDatosAsincronos = value; }
		}

		[Category("Personalizado")]
		[DisplayName("Estilo")]
		[Description("Indica el estilo de representación (barras, líneas, círculo, etc.)")]
		[DefaultValue(eGaleriaGraficas.Columnas)]
		[Browsable(true)]
		public eGaleriaGraficas _TipoGrafica
		{
			// The gallery value is converted both ways by the two switch methods. Column, and any
			// value those switches do not list, maps to Columnas and Column.
			get { return _TipoGrafica_To_Galeria(_oChart._Tipo_Grafica); }
			set { _oChart._Tipo_Grafica = _GaleriaGraficas_To_TipoGrafica(value); }

		}

		[Category("Personalizado")]
		[DisplayName("Paleta")]
		[Description("Indica la paleta de colores que se utilizará en el estilo")]
		[DefaultValue(System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.BrightPastel)]
		[Editor(typeof(ChartColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		public System.Windows.Forms.DataVisualization.Charting.ChartColorPalette _Paleta
		{
			get { return _oChart._Paleta; }
			set { _oChart._Paleta = value; }
		}

		[Category("Personalizado")]
		[DisplayName("Leyenda")]
		[Description("Indica si se debe mostrar la leyenda")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool _Leyenda
		{
			get
			{
				// Reading the property also corrects the chart if its legend flag has drifted from
				// _usarLeyenda.
				if (_oChart._Leyenda != _usarLeyenda)
				{
					_oChart._Leyenda = _usarLeyenda;
				}
				return _usarLeyenda;
			}
			set
			{
				_usarLeyenda = value;
				_oChart._Leyenda = value;
			}
		}

		[Category("Personalizado")]
		[DisplayName("Datos")]
		[Description("Configura los tipos de datos a mostrar. Tenga en cuenta que algunas gráficas, como pueden ser las de contabiliad, no generan datos en porcetaje.")]
		[DefaultValue(DatosRepresentables.Valores)]
		[Browsable(true)]
		public DatosRepresentables _TipoDeDato
		{
			get { return _oChart._Representar; }
			set
			{
				tipoDeDatoCambiado = _oChart._Representar != value;
				_oChart._Representar = value;
			}
		}

		#endregion Propiedades

		#region Constructores

		/// <summary>
		/// Constructor de la clase Grafica
		/// </summary>
		public ChartDesktop()
		{
			// InitializeComponent must run first because the chart goes into the content panel it
			// creates. _oChart must exist before _Paleta is set below, because the chart
			// properties pass straight through to it.
			InitializeComponent();

			_ImagenPersonalizable = images.Properties.Resources.widget_graphic_no_configure;

			_oChart = new clsChart();
			this._oToolStripContainer.ContentPanel.Controls.Add(_oChart);

			_oChart.Dock = DockStyle.Fill;
			// _lUsarToolBar already starts false, so this assignment never reaches
			// _Barra_Herramientas. The menu bar visibility is set explicitly at the end of the
			// constructor instead.
			_Usar_ToolBar = false;
			if (!this.DesignMode)
			{
				_Paleta = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SeaGreen;
				this.Size = new Size(300, 300);
				_Menu = new ewcontextmenustrip();
				_Menu.Items.Add("Zoom", images.Properties.Resources.zoom, MenuContextualZoom_Click);
			}
			// The bar is visible only in the designer until _Usar_ToolBar later switches it on.
			this._oMenuBar.Visible = this.DesignMode;
		}

		#endregion Constructores

		#region Métodos Públicos Propios

		private bool disposed = false;

		protected override void Dispose(bool disposing)
		{
			// The disposed flag turns a repeated Dispose into a no-op, so child objects are not
			// released twice.
			if (disposed)
				return;

			if (disposing)
			{
				// Managed children are released only when disposing is true. The base class is
				// called last, after the flag is set.
				if (_FormListado != null)
				{
					_FormListado.Dispose();
					_FormListado = null;
				}
				_WidgetConfig?.Dispose();
				_WidgetConfig = null;
				_oContextMenuStrip?.Items.Clear();
				_oContextMenuStrip?.Dispose();
				_oContextMenuStrip = null;
				_oMenuBar?.Dispose();
				_oChart?.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			disposed = true;
			base.Dispose(disposing);
		}

		#endregion Métodos Públicos Propios

		#region Propiedades Métodos y Eventos Implementación de IElemento Desktop

		/// <summary>
		/// Obtiene o establece el menú contextual
		/// </summary>
		[Category("General")]
		[DisplayName("Menú")]
		[DefaultValue(null)]
		[Description("Obtiene o establece el menú contextual")]
		[Browsable(false)]
		public ewcontextmenustrip _Menu { get; set; }

		/// <summary>
		/// Método que llaman para que el elemento haga cualquier tarea después de aplicar unos valores personalizados recibidos, 
		/// es el lugar donde poder copiar una serie de parámetros al portapapeles y que luego el control se pueda pegar con la 
		/// misma configuración. También se pueden asignar propiedades deslocalizadas o no capturadas por las propiedades asociadas 
		/// a los diseñadores habilitados.
		/// </summary>
		/// <param name="tdictPersonalizado">parámetros personalizados</param>
		/// <returns>Si todo ha ido bien</returns>
		public bool _Loading(Dictionary<string, string> tdictPersonalizado)
		{
			// The dictionary is kept by reference, and its keys match the ones _Saving writes. A
			// null dictionary is not accepted, because Count is read first. Convert.ToBoolean
			// expects "True" or "False" and Convert.ToInt32 expects digits; other text throws
			// FormatException. Enum values are cast from integers without a range check. Assigning
			// through the properties means _Usar_ToolBar set to true subscribes the toolbar
			// events, and chart settings reach _oChart at once.
			_Configuracion = tdictPersonalizado;

			if (_Configuracion.Count > 0)
			{
				if (_Configuracion.ContainsKey("pantalla"))
					_Pantalla = _Configuracion["pantalla"];

				if (_Configuracion.ContainsKey("filtros"))
					_Filtros = _Configuracion["filtros"];

				if (_Configuracion.ContainsKey("opciones"))
					_Opciones = _Configuracion["opciones"];

				if (_Configuracion.ContainsKey("aplicarivaincluido"))
					_AplicarIvaIncluido = Convert.ToBoolean(_Configuracion["aplicarivaincluido"]);

				if (_Configuracion.ContainsKey("divisaconfiguracion"))
					_DivisaConfiguracion = _Configuracion["divisaconfiguracion"];

				if (_Configuracion.ContainsKey("_Usar_ToolBar"))
					_Usar_ToolBar = Convert.ToBoolean(_Configuracion["_Usar_ToolBar"]);

				if (_Configuracion.ContainsKey("_Datos_Asincronos"))
					_Datos_Asincronos = Convert.ToBoolean(_Configuracion["_Datos_Asincronos"]);

				if (_Configuracion.ContainsKey("_Titulo"))
					_Titulo = Convert.ToString(_Configuracion["_Titulo"]);

				if (_Configuracion.ContainsKey("_TipoGrafica"))
					_TipoGrafica = (eGaleriaGraficas)Convert.ToInt32(_Configuracion["_TipoGrafica"]);

				if (_Configuracion.ContainsKey("_Paleta"))
					_Paleta = (System.Windows.Forms.DataVisualization.Charting.ChartColorPalette)Convert.ToInt32(_Configuracion["_Paleta"]);

				if (_Configuracion.ContainsKey("_Leyenda"))
					_Leyenda = Convert.ToBoolean(_Configuracion["_Leyenda"]);

                if (_Configuracion.ContainsKey("_TipoDeDato"))
                    _TipoDeDato = (DatosRepresentables)Convert.ToInt32(_Configuracion["_TipoDeDato"]);
			}

			return true;
		}

		/// <summary>
		/// Método que llaman para que el elemento haga cualquier tarea después de borrar el elemento, es el lugar donde realizar 
		/// cualquier subproceso posterior de carácter secundario como reby eliminar procesos asociados. La responsabilidad de 
		/// lanzar este método es del contenedor.
		/// </summary>
		/// <returns>Si todo ha ido bien</returns>
		public bool _Deleting()
		{
			return true;
		}

		/// <summary>
		/// Método que se llama cuando se ha de refrescar los filtros generales asociados al elemento
		/// </summary>
		/// <param name="tlBefore">Indica si es antes que se deba refrescar los filtros generales</param>
		/// <returns>Si todo ha ido bien</returns>
		public bool _Filtrar(bool tlBefore = false)
		{
			return true;
		}

		public bool _OnRefresh()
		{
			// The legend is reset on every refresh to table style, docked right and near-aligned,
			// before data is requested.
			_oChart._Configurar_leyenda(System.Windows.Forms.DataVisualization.Charting.LegendStyle.Table, System.Windows.Forms.DataVisualization.Charting.Docking.Right, StringAlignment.Near, true, "", "");

			if (!string.IsNullOrWhiteSpace(_Pantalla))
			{
				// Either path paints only when the data arrives: the async path paints later in
				// _WidgetRunWorkerCompleted, the sync path before it returns.
				if (_lDatosAsincronos)
				{
					_GetData_Async();
				}
				else
				{
					_GetData_Sync();
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Método que se lanza cuando el control se ha de mostrar al usuario.
		/// </summary>
		/// <returns>Indica si se ha de carga los datos en ese momento</returns>
		public bool _OnShow()
		{
			this.Dock = DockStyle.Fill;

			// An empty configuration returns false without loading any data.
			return _Configuracion.Count > 0 ? _OnRefresh() : false;
		}

		/// <summary>
		/// Método que llamana antes de guardar el val
		/// </summary>
		/// <returns>Val</returns>
		public Dictionary<string, string> _Saving()
		{
			Dictionary<string, string> ldictPersonalizados = new Dictionary<string, string>();

			// Output is built only when the config panel holds a listing form; otherwise the
			// dictionary received by _Loading is returned. Booleans are written with ToString as
			// "True" or "False" and enums as their integer values, which is what _Loading reads
			// back. Because the panel is disposed afterwards, a second call returns
			// _Configuracion.
			if (_WidgetConfig != null && _WidgetConfig._FormListado != null)
			{
				ldictPersonalizados["pantalla"] = this._WidgetConfig._Pantalla;
				ldictPersonalizados["_Usar_ToolBar"] = this._lUsarToolBar.ToString();
				ldictPersonalizados["_Datos_Asincronos"] = this._lDatosAsincronos.ToString();
				ldictPersonalizados["_Titulo"] = this._Titulo;
				ldictPersonalizados["_TipoGrafica"] = ((int)this._TipoGrafica).ToString();
				ldictPersonalizados["_Paleta"] = ((int)this._Paleta).ToString();
				ldictPersonalizados["_Leyenda"] = this._Leyenda.ToString();
				ldictPersonalizados["_TipoDeDato"] = ((int)this._TipoDeDato).ToString();

				ldictPersonalizados["aplicarivaincluido"] = Convert.ToString(_WidgetConfig._AplicarIvaIncluido);
				ldictPersonalizados["divisaconfiguracion"] = _WidgetConfig._DivisaConfiguracion;

				// Filters and options come from the fields, which
				// _GetWidgetConfig_BeforeFormListadoDispose refreshed from the listing.
				ldictPersonalizados["filtros"] = _Filtros;
				ldictPersonalizados["opciones"] = _Opciones;

				_WidgetConfig.Dispose();
				_WidgetConfig = null;

				return ldictPersonalizados;
			}
			return _Configuracion;
		}

		public void _GetWidgetConfig_BeforeFormListadoDispose(IListados toListado)
		{
			// The IVA flag and currency JSON go into the panel, where _Saving reads them. Filters
			// and options are copied into the fields only when the listing serializes them
			// successfully.
			if (this._WidgetConfig != null)
			{
				this._WidgetConfig._AplicarIvaIncluido = toListado._AplicarIVAIncluido;
				this._WidgetConfig._DivisaConfiguracion = toListado._DivisaConfig._ToJson();

				string lcFiltros = string.Empty, lcOpciones = string.Empty;
				if (toListado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones))
				{
					this._Filtros = lcFiltros;
					this._Opciones = lcOpciones;
				}
			}
		}

		/// <summary>
		/// Método que retorna el control de configuración del elemento
		/// </summary>
		/// <returns>Control de configuración</returns>
		public Control _ShowConfig()
		{
			// Harvesting first disposes any existing panel and sets _WidgetConfig to null, so the
			// check below always builds a fresh panel. That panel is seeded with the current IVA
			// flag, the chart appearance as JSON and the currency configuration.
			_GetFilterOptionsAndRemoveFormListado();

			if (this._WidgetConfig == null)
			{
				this._WidgetConfig = new ListadosDesktopConfig((int)brinoria.listados.Clases.Listados._TipoListadoTabla.Grafica, _AplicarIvaIncluido, _oChart._ToJson(), _DivisaConfiguracion, this);

				if (!string.IsNullOrWhiteSpace(this._Pantalla))
				{
					// Filters and options are carried over only when a screen is already
					// configured. They are set before _Pantalla is assigned below.
					this._WidgetConfig._Filtros = _Filtros;
					this._WidgetConfig._Opciones = _Opciones;
				}
				this._WidgetConfig.ewComboSeleccion.SelectedIndex = -1;	//Para que no cargue por defecto ninguna gráfica, hasta que se seleccione alguna
				// The screen is assigned after the selection index is cleared, so a configured
				// widget reopens with its own chart.
				if (!string.IsNullOrWhiteSpace(_Pantalla))
					this._WidgetConfig._Pantalla = _Pantalla;

			}

			return _WidgetConfig;
		}

		private void _GetFilterOptionsAndRemoveFormListado()
		{
			// Filters, options and currency are saved back to the fields only when the panel has a
			// listing and serialization succeeds. The panel is disposed either way.
			if (_WidgetConfig != null)
			{
				string lcFiltros = string.Empty, lcOpciones = string.Empty;
				if(_WidgetConfig._FormListado != null)
					if (_WidgetConfig._FormListado._Listado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones))
					{
						this._Filtros = lcFiltros;
						this._Opciones = lcOpciones;
						this._DivisaConfiguracion = _WidgetConfig._FormListado._Listado._DivisaConfig._ToJson();
					}
				_WidgetConfig.Dispose();
				_WidgetConfig = null;
			}
		}


		#endregion Propiedades y Métodos Implementación de IElemento Desktop

		#region Propiedades y Métodos Implementación de IElementoPersonalizable Desktop
		/// <summary>
		/// Obtiene o establece la imagen a mostra cuando el control carece de configuración
		/// </summary>
		[Category("General")]
		[DisplayName("Imagen sin configuración")]
		[Description("Obtiene o establece la imagen a mostra cuando el control carece de configuración")]
		[Browsable(false)]
		public Image _ImagenPersonalizable { get; set; }

		/// <summary>
		/// Valida la configuración del elemento
		/// </summary>
		/// <param name="tcError">Texto del error para mostrar al usuario</param>
		/// <returns>Si la configuración del usuario es correcta</returns>
		public bool _Validate(ref string tcError)
		{
			tcError = "";
			// Checks run only while a config panel is open; otherwise the configuration counts as
			// valid. The order is: a listing form was chosen, its listing exists, the data type
			// suits it, and a real generation run succeeds.
			if (this._WidgetConfig != null)
			{
				FormListado loFormListado = _WidgetConfig._FormListado;

				if (loFormListado == null)
				{
					tcError = "No se ha seleccionado ninguna gráfica de la lista de opciones.";
					return false;
				}
				if (loFormListado._Listado == null)
				{
					tcError = "No se ha inicializado correctamente la gráfica.";
					return false;
				}

				//Evita configurar los datos en PORCENTAJES de una gráfica que solo usa datos EN VALORES
				if (loFormListado._Listado is ComparativoMensualContable && _TipoDeDato == DatosRepresentables.Porcetajes)
				{
					tcError = "El tipo de dato seleccionado no es adecuado para esta gráfica.";
					return false;
				}
				

				//Forzamos que compruebe los datos con el evento real de generar gráfica y captura de error
                loFormListado.Evento_Opcion_Changed(null, null);

                // Any error message left by that generation run becomes the validation error.
                if (!string.IsNullOrWhiteSpace(loFormListado._Listado._Error_Message))
				{
					tcError = loFormListado._Listado._Error_Message;

					return false;
				}
			}


			return true;
		}

		public IUserElementoDesktop_GetData_Async _UserElementoDesktop
		{
			get { return _oUserElementoDesktop; }
			set { _oUserElementoDesktop = value; }
		}

		public int _TiempoMaximo
		{
			get { return _nTiempoMaximo; }

			set { _nTiempoMaximo = value; }
		}

		#endregion Propiedades y Métodos Implementación de IElementoPersonalizable Desktop

		#region Métodos Propios
		/// <summary>
		/// Método interface.
		/// Nos permite habilitar la barra de utilidades del control.
		/// </summary>
		/// <param name="tlActivar">TRUE indica que se desea habilitar la barra y FALSE que se desea general la ocultación.</param>
		private void _Barra_Herramientas(bool tlActivar)
		{
			// In design mode the bar is always shown and no handlers are attached. At runtime
			// visibility and event subscription are switched together.
			if (tlActivar)
			{
				this._oMenuBar.Visible = true;
				if (!this.DesignMode)
				{
					this._Suscripcion_Eventos_Barras();
				}
			}
			else
			{
				this._oMenuBar.Visible = this.DesignMode;
				if (!this.DesignMode)
				{
					this._Cancelar_Suscripcion_Eventos_Barras();
				}
			}
		}

		#region Eventos de Acción Barra de herramientas

		private void _Suscripcion_Eventos_Barras()
		{
			this._oMenuBar._Evento_Cambio_Estilo += new UserControls.btToolStripTiposGrafica._Cambio_Estilo_Visual_Handler(this.EventoToolBar_Cambio_Estilo);
			this._oMenuBar._Tipo_Grafica_3D += new UserControls.btToolStripTiposGrafica._Event_3D_Mode_Handler(this.EventoToolBar_Tipo_Grafica_3D);
			this._oMenuBar._Tipo_Grafica_Valores += new UserControls.btToolStripTiposGrafica._Event_ShowHide_Values_Handler(this.EventoToolBar_Tipo_Grafica_Valores);
			this._oMenuBar._Color_Seleccionado += new UserControls.btToolStripTiposGrafica._btToolStripTiposGrafica_Color_Handler(this.EventoToolBar_Color_Seleccionado);

			// The chart receives a reference to the bar so it can work with the toolbar itself.
			this._oChart._ToolStripTiposGrafica = this._oMenuBar;

			_oMenuBar._ShowHide_Columna += new btToolStripTiposGrafica._Event_ShowHide_Columns_Handler(this.EventoToolBar_ColumnasVisibles_Click);
		}

		private void _Cancelar_Suscripcion_Eventos_Barras()
		{
			// The removals build new delegates for the same target and method. C# delegate
			// equality matches them to the ones added earlier, so those handlers are removed.
			this._oMenuBar._Evento_Cambio_Estilo -= new UserControls.btToolStripTiposGrafica._Cambio_Estilo_Visual_Handler(this.EventoToolBar_Cambio_Estilo);
			this._oMenuBar._Tipo_Grafica_3D -= new UserControls.btToolStripTiposGrafica._Event_3D_Mode_Handler(this.EventoToolBar_Tipo_Grafica_3D);
			this._oMenuBar._Tipo_Grafica_Valores -= new UserControls.btToolStripTiposGrafica._Event_ShowHide_Values_Handler(this.EventoToolBar_Tipo_Grafica_Valores);
			this._oMenuBar._Color_Seleccionado -= new UserControls.btToolStripTiposGrafica._btToolStripTiposGrafica_Color_Handler(this.EventoToolBar_Color_Seleccionado);

			_oMenuBar._ShowHide_Columna -= new btToolStripTiposGrafica._Event_ShowHide_Columns_Handler(this.EventoToolBar_ColumnasVisibles_Click);
		}
		#endregion Eventos de Acción Barra de herramientas

		private void EventoToolBar_Cambio_Estilo(object sender, brinoria.objetos.UserControls.EventArgsGrafica e)
		{
			// A null argument leaves the chart type unchanged.
			if (e != null)
			{
				_oChart._Tipo_Grafica = e.eTipoGrafica;
			}
		}

		private void EventoToolBar_ColumnasVisibles_Click(object sender, EventArgs e)
		{
			// En caso de necesitar el nombre del Eje Y, podriamos usar el objeto e con la siguiente propiedad IsTopLevelItem;
			string lcNombreEjeY = string.Empty;

			// The series name is the menu item's Name; for any other sender, its ToString text is
			// used.
			if (sender is ToolStripMenuItem)
			{
				lcNombreEjeY = ((ToolStripMenuItem)sender).Name;
			}
			else
			{
				lcNombreEjeY = sender.ToString();
			}

			_oChart._Visibilidad_Columna(lcNombreEjeY);
		}

		private void EventoToolBar_Tipo_Grafica_3D(object sender, EventArgs e)
		{
			// Each click flips 3D mode, so two clicks restore the original state.
			_oChart._3DEnabled = !_oChart._3DEnabled;
		}


		private void EventoToolBar_Color_Seleccionado(object sender, EventArgs e)
		{
			if (sender != null)
			{
				System.Windows.Forms.DataVisualization.Charting.ChartColorPalette colorPaleta;
				// If the item name is not a palette member, TryParse leaves colorPaleta at the
				// enum's default value (0), and that value is still applied to the chart.
				Enum.TryParse(((ToolStripItem)sender).Name, out colorPaleta);

				_oChart._Paleta = colorPaleta;
			}
		}

		private void EventoToolBar_Tipo_Grafica_Valores(object sender, EventArgs e)
		{
			_oChart._Visibilidad_Valores();
		}

		/// <summary>
		/// Abre la ventana de la grafica a pantalla completa
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuContextualZoom_Click(object sender, EventArgs e)
		{
			// In asynchronous mode a new form is built from the current fields on every click. In
			// synchronous mode the first form is kept and reused.
			if (_FormListado == null || _lDatosAsincronos)
			{
				_FormListado = new FormListado(this._Pantalla, this._Filtros, this._Opciones);
			}

			if (string.IsNullOrWhiteSpace(this._Pantalla))
				return;

			// The IVA option control is given the widget's flag when the listing offers it.
			if (_FormListado._Opciones.ContainsKey("txtSelIva"))
			{
				((txtSelIva)_FormListado._Opciones["txtSelIva"])._lIvaIncluido = _AplicarIvaIncluido;
			}

			// The currency configuration is restored from JSON first, so the currency combo can
			// then be set to its code.
			_FormListado._Listado._DivisaConfig._FromJson(_DivisaConfiguracion);
			if (_FormListado._Opciones.ContainsKey("cmbdivisa"))
			{
				((txtDivisaBase)_FormListado._Opciones["cmbdivisa"])._Codigo = _FormListado._Listado._DivisaConfig._DivisaCodigo;
			}

			// DeterminarEjercicios may rewrite date filters inside the form's filter dictionary
			// while it works out the years.
			string[] laRangoEjer = DeterminarEjercicios(_FormListado._Filtros);
			_FormListado._Listado._Ejercicios = laRangoEjer;

			// Only a single year equal to the global wc_any value makes the visual filter controls
			// get corrected to match.
			if (laRangoEjer.Length == 1 && (brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString().TrimEnd()) == laRangoEjer.FirstOrDefault())
            {
                correccionFiltradoEjercicios(laRangoEjer);
			}

			// The widget's chart appearance is passed as JSON, so the zoomed chart uses the same
			// style.
			_FormListado._Aspecto_Grafica = this._oChart._ToJson();

			_FormListado._ShowResult();
		}

        private void correccionFiltradoEjercicios(string[] laRangoEjer)
        {
			// The year range control is set to that single year when the form has one.
			if (_FormListado._Filtros.ContainsKey("txtEjercicioDesdeHasta"))
			{
				ConfiguradorFiltroVisual loAdapterEje = new ConfiguradorFiltroVisual { _Unico = laRangoEjer.FirstOrDefault() };
				((txtEjercicioDesdeHasta)_FormListado._Filtros["txtEjercicioDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(loAdapterEje);
			}
			// The date range control is shifted only while the global wl_Parti is false.
			if (_FormListado._Filtros.ContainsKey("txtFechaDesdeHasta") && !Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Parti")))
			{
				txtFechaDesdeHasta txtDesdeHasta = (txtFechaDesdeHasta)_FormListado._Filtros["txtFechaDesdeHasta"];
				DateTime loDate = new DateTime();
				ConfiguradorFiltroVisual loAdapterFecha = new ConfiguradorFiltroVisual();

				// Each bound keeps its day and month and moves to the target year. For example,
				// target "2024" and a Desde in 2021 give AddYears(3). A bound that does not parse
				// falls back to the global period start or end.
				if (DateTime.TryParse(txtDesdeHasta._Desde, out loDate))
				{
					int lnDiferencia = Convert.ToInt32(laRangoEjer[0]) - loDate.Year;
					loDate = loDate.AddYears(lnDiferencia);
					loAdapterFecha._Desde = loDate.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);
				}
				else
				{
					loAdapterFecha._Desde = getPeriodoIni();
				}
				if (DateTime.TryParse(txtDesdeHasta._Hasta, out loDate))
				{
					int lnDiferencia = Convert.ToInt32(laRangoEjer[0]) - loDate.Year;
					loDate = loDate.AddYears(lnDiferencia);
					loAdapterFecha._Hasta = loDate.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);
				}
				else
				{
					loAdapterFecha._Hasta = getPeriodoFin();
				}

				txtDesdeHasta._SetValuesFrom_ConfiguradorFiltroVisual(loAdapterFecha);
			}
		}

        private static string getPeriodoIni()
        {
			// Both helpers format the global period bounds with the custom date format.
			// Convert.ToDateTime throws if the stored variable cannot be converted.
			return Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini")).ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);
		}
        private static string getPeriodoFin()
        {
			return Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin")).ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);
		}

		/// <summary>
		/// Obtiene los datos en linea y lanza el pintado de la gráfica
		/// </summary>
		private void _GetData_Sync()
		{
			// Runs entirely on the calling thread. The form is built only to get a listing
			// configured from the stored strings.
			FormListado loFormListado = new FormListado(this._Pantalla, this._Filtros, this._Opciones);

			loFormListado._Listado._AplicarIVAIncluido = this._AplicarIvaIncluido;

			loFormListado._Listado._DivisaConfig._FromJson(_DivisaConfiguracion);

			string[] laRangoEjer = DeterminarEjercicios(loFormListado._Listado._Filtros);
			loFormListado._Listado._Ejercicios = laRangoEjer;

			// With no filters at all, DeterminarEjercicios has returned exactly one year, so
			// FirstOrDefault is not null. Defaults are added: that year plus the global period
			// dates.
			if (loFormListado._Listado._Filtros.Count == 0)
			{
				loFormListado._Listado._Filtros.Add("EjercicioUnico", loFormListado._Listado._Ejercicios.FirstOrDefault().TrimEnd());
				loFormListado._Listado._Filtros.Add("FechaDesde", getPeriodoIni());
				loFormListado._Listado._Filtros.Add("FechaHasta", getPeriodoFin());
			}

			// The data and the X-axis field must both be set before _PintarGrafico draws them.
			this._oChart._Datos = loFormListado._Listado._Execute();
			this._oChart._Eje_X = loFormListado._Listado._Eje_X_Graficos;
			this._oChart._PintarGrafico();
		}

        public bool _Before_RunWorkerAsync()
        {
			IListados loCrea = Listados._CrearListado(this._Pantalla);

			// A listing without a firma needs no password.
			if (string.IsNullOrWhiteSpace(loCrea.Firma)) return true;

			_Password = loCrea.PromptPassword();
			// An empty answer shows the listing's error message and returns false. Otherwise the
			// password waits in _Password for the worker.
			if (string.IsNullOrWhiteSpace(_Password))
			{
				brinoria.functions.FUNCTIONS._MessageBox(loCrea._Error_Message, "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;

			}

			return true;
		}

        /// <summary>
        /// Obtiene los datos de forma asincrona para no congelar el programa
        /// </summary>
        private void _GetData_Async()
		{
			// A request made while the host's worker is busy is dropped, not queued.
			if (_oUserElementoDesktop != null && !_oUserElementoDesktop._BackgroudWorkerIsRunning)
			{
				this._oUserElementoDesktop._GetData_Async();
			}
		}

		public void _WidgetExecuteRunWorker(object sender, DoWorkEventArgs e)
		{
			try
			{
				// The completed handler expects a WidgetResultadoBackgroundWorker holding the keys
				// "_Datos" and "_Eje_X". Because e.Result is nulled first, any exception leaves it
				// null, and the completed handler then traces "Sin datos".
				WidgetResultadoBackgroundWorker loRetorno = (WidgetResultadoBackgroundWorker)e.Result;
				e.Result = null; // Si al liberar memoria se intentara liberar el Result y este tuviera un resultado asignado provocaria el cuelgue del programa.

				// The listing is rebuilt straight from the screen name and serialized strings,
				// without a FormListado.
				IListados loListado = Listados._CrearListado(this._Pantalla);
				loListado._Pantalla = this._Pantalla;

				if (loListado._PropiedadesListado != null)
				{
					if (loListado._PropiedadesListado["firma"] != null)
					{
						// The password replaces the firma only when the listing has that property
						// and a password was captured. It is cleared so it serves a single run.
						if (!string.IsNullOrWhiteSpace(_Password))
						{
							loListado._PropiedadesListado["firma"] = ListadosPersonalizables._EncriptaFirma(_Password);

							_Password = "";
						}
					}
				}

				loListado._DeserializeFiltrosOpciones(this._Filtros, this._Opciones);
				// The years are computed after deserialization because DeterminarEjercicios reads
				// the filters and may shift their date values.
				loListado._Ejercicios = DeterminarEjercicios(loListado._Filtros);
				loListado._DivisaConfig._FromJson(_DivisaConfiguracion);

				loListado._AplicarIVAIncluido = this._AplicarIvaIncluido;

				// Defaults are added when there are no filters, or when no key starts with
				// Ejercicio or Fecha, for example a listing whose only filter is "Cuenta". Either
				// condition guarantees the added keys are absent, so Add cannot throw on a
				// duplicate.
				if (loListado._Filtros.Count == 0)
				{
					loListado._Filtros.Add("EjercicioUnico", loListado._Ejercicios.FirstOrDefault().TrimEnd());
					loListado._Filtros.Add("FechaDesde", getPeriodoIni());
					loListado._Filtros.Add("FechaHasta", getPeriodoFin());
				}
				else if (NiFiltrosDeEjercicioNiDeFecha(loListado))
                {
					loListado._Filtros.Add("EjercicioUnico", loListado._Ejercicios.FirstOrDefault().TrimEnd());
					loListado._Filtros.Add("FechaDesde", getPeriodoIni());
					loListado._Filtros.Add("FechaHasta", getPeriodoFin());
				}

				// The listing runs on the worker thread. The keys written here are the ones
				// _WidgetRunWorkerCompleted reads.
				loRetorno._Resultado["_Datos"] = loListado._Execute();
				loRetorno._Resultado["_Eje_X"] = loListado._Eje_X_Graficos;

				e.Result = loRetorno;
			}
			catch (Exception loEx)
			{
				// The exception is logged and swallowed, so the worker completes without an error
				// and with a null result.
				brinoria.db.DB.Escribir_En_Log_Error(brinoria.db.DB.Modo_Registro.OnLogSeguimientoYBBDD, loEx);
			}
		}

        private bool NiFiltrosDeEjercicioNiDeFecha(IListados listado)
        {
			// True only when no key starts with Ejercicio or Fecha. {"Cuenta"} gives true;
			// {"FechaDesde", "Cuenta"} gives false.
			return !(listado._Filtros.Keys.Any(k => k.StartsWith("Ejercicio")) || listado._Filtros.Keys.Any(k => k.StartsWith("Fecha")));
        }

		private static string[] DeterminarEjercicios(Dictionary<string, object> toDicFiltros)
        {
			#region Ejercicios a analizar
			// An empty dictionary returns the global wc_any value and skips the date correction.
			// Otherwise the precedence is EjercicioUnico, then the EjercicioDesde and
			// EjercicioHasta pair, then EjercicioLista, then wc_any.
			if (toDicFiltros.Keys.Count == 0)
			{
				return new string[1] { Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")) };
			}
			string[] laRangoEjer;
            if (toDicFiltros.ContainsKey("EjercicioUnico"))
            {
				laRangoEjer = new string[1] { Convert.ToString(toDicFiltros["EjercicioUnico"]) };
			}
            else if (toDicFiltros.ContainsKey("EjercicioDesde") && toDicFiltros.ContainsKey("EjercicioHasta"))
            {
				int lnDesde = Convert.ToInt32(toDicFiltros["EjercicioDesde"]);
				int lnHasta = Convert.ToInt32(toDicFiltros["EjercicioHasta"]);
                if (lnDesde == lnHasta)
                {
					laRangoEjer = new string[1] { lnDesde.ToString() };
				}
                else
                {
					// One slot per year, both ends included. For example, 2020 to 2022 gives size
					// 3 and "2020", "2021", "2022".
					laRangoEjer = new string[lnHasta - lnDesde + 1];
					int lnIterador = 0;
					while (lnDesde <= lnHasta)
					{
						laRangoEjer[lnIterador] = Convert.ToString(lnDesde);
						lnDesde++; lnIterador++;
					}
				}
			}
            else if (toDicFiltros.ContainsKey("EjercicioLista"))
            {
				// The list is split on commas without trimming, so "2021, 2022" keeps the leading
				// space on the second item.
				laRangoEjer = toDicFiltros["EjercicioLista"].ToString().Split(',');
			}
			else
			{
				laRangoEjer = new string[1] { Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")) };
			}
			#endregion Ejercicios a analizar
			#region Correccion de filtrado
			// Any single-year result is replaced by the wc_any value, even one taken from
			// EjercicioUnico or a one-item list. Every Fecha key that parses then moves to that
			// year with the same day and month. For example, wc_any "2024" and FechaHasta in 2022
			// give AddYears(2). Values that do not parse are left as they are.
			if (laRangoEjer.Length == 1)
            {
				laRangoEjer[0] = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
				try //Prefiltrado para evitar errores de fechas
				{
					// Changes are collected first because assigning into a dictionary while
					// enumerating its Keys throws InvalidOperationException. They are then written
					// back into the caller's dictionary, which callers later use as their listing
					// filters.
					Dictionary<string, object> loDictActualizado = new Dictionary<string, object>();
					foreach (string loKey in toDicFiltros.Keys)
					{
						if (loKey.StartsWith("Fecha"))
						{
							DateTime loDate = new DateTime();
							if (DateTime.TryParse(toDicFiltros[loKey].ToString(), out loDate))
							{
								int lnDiferencia = Convert.ToInt32(laRangoEjer[0]) - loDate.Year;
								loDate = loDate.AddYears(lnDiferencia);
								loDictActualizado.Add(loKey, loDate.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate));
							}
						}
					}
					foreach (var kvp in loDictActualizado)
					{
						toDicFiltros[kvp.Key] = loDictActualizado[kvp.Key];
					}
				}
				catch (Exception toEx)
				{
					// An error such as a non-numeric year is logged. The year array is still
					// returned, holding the wc_any value.
					DB.Registrar_Error(toEx);
				}
			}
			#endregion Correccion de filtrado

			return laRangoEjer;
        }

        /// <summary>
        /// Convierte de eTipoGrafica a TipoGrafica
        /// </summary>
        /// <param name="teTipo"></param>
        /// <returns></returns>
        private eGaleriaGraficas _TipoGrafica_To_Galeria(Listados.TipoGrafica teTipo)
		{
			// This is the inverse of _GaleriaGraficas_To_TipoGrafica for the five named types.
			// Everything else becomes Columnas.
			switch (teTipo)
			{
				case Listados.TipoGrafica.Area:
					return eGaleriaGraficas.Area;
				case Listados.TipoGrafica.Bar:
					return eGaleriaGraficas.Barras;
				case Listados.TipoGrafica.Line:
					return eGaleriaGraficas.Lineas;
				case Listados.TipoGrafica.Pie:
					return eGaleriaGraficas.Circular;
				case Listados.TipoGrafica.Point:
					return eGaleriaGraficas.Puntos;

				default:
					return eGaleriaGraficas.Columnas;
			}
		}

		/// <summary>
		/// Convierte de TipoGrafica a eTipoGrafica
		/// </summary>
		/// <param name="teTipo"></param>
		/// <returns></returns>
		private Listados.TipoGrafica _GaleriaGraficas_To_TipoGrafica(eGaleriaGraficas teTipo)
		{
			switch (teTipo)
			{
				case eGaleriaGraficas.Puntos:
					return Listados.TipoGrafica.Point;
				case eGaleriaGraficas.Lineas:
					return Listados.TipoGrafica.Line;
				case eGaleriaGraficas.Barras:
					return Listados.TipoGrafica.Bar;
				case eGaleriaGraficas.Area:
					return Listados.TipoGrafica.Area;
				case eGaleriaGraficas.Circular:
					return Listados.TipoGrafica.Pie;

				default:
					return Listados.TipoGrafica.Column;
			}
		}

		/// <summary>
		/// Método invocado tras realizar la generación de la gráfica a través del DoWork en segundo plano
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void _WidgetRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			// Nothing happens once the control is disposed or disposing, so results arriving late
			// never touch released controls.
			if (!this.IsDisposed && !this.Disposing)
			{
				// A cancelled or failed run leaves the previous chart data in place and only
				// writes a trace.
				if (!e.Cancelled && e.Error == null)
				{
					if (e.Result != null)
					{
						WidgetResultadoBackgroundWorker loResultado = (WidgetResultadoBackgroundWorker)e.Result;

						// These casts depend on the keys and types written by
						// _WidgetExecuteRunWorker.
						this._oChart._Datos = (DataTable)loResultado._Resultado["_Datos"];
						this._oChart._Eje_X = Convert.ToString(loResultado._Resultado["_Eje_X"]);
						this._oChart._PintarGrafico();
					}
					else
						EwTools._WriteTrace(EwTools.eMethodStatus.Error, "Excepcion Asincrona: Sin datos");
				}
				else if (e.Error != null)
					EwTools._WriteTrace(EwTools.eMethodStatus.Error, "Excepcion Asincrona");

				// The container is made visible for every outcome that reaches this point,
				// including runs with errors.
				_oToolStripContainer.Visible = true;
			}
		}

		private void _SetWorkingImage()
		{
			if (_oUserElementoDesktop != null)
			{
				_oUserElementoDesktop._SetWorkingImage(images.Properties.Resources.offline_process);
			}
		}

		#endregion Métodos Propios

		#region Diseñador

		/// <summary>
		/// Designer layout: the menu bar sits in the top tool strip panel, and the constructor adds
		/// the chart to the content panel afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this._oContextMenuStrip = new ContextMenuStrip(this.components);
			this._oToolStripContainer = new ewToolStripContainer();
			this._oMenuBar = new btToolStripTiposGrafica();
			this._oToolStripContainer.TopToolStripPanel.SuspendLayout();
			this._oToolStripContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// _oContextMenuStrip
			// 
			this._oContextMenuStrip.Name = "_oContextMenuStrip";
			this._oContextMenuStrip.Size = new Size(61, 4);
			// 
			// _oToolStripContainer
			// 
			this._oToolStripContainer.BottomToolStripPanel.BackColor = SystemColors.Control;
			this._oToolStripContainer.ContentPanel.Size = new Size(416, 313);
			this._oToolStripContainer.Dock = DockStyle.Fill;
			this._oToolStripContainer.LeftToolStripPanel.BackColor = SystemColors.Control;
			this._oToolStripContainer.Location = new Point(0, 0);
			this._oToolStripContainer.Name = "_oToolStripContainer";
			this._oToolStripContainer.RightToolStripPanel.BackColor = SystemColors.Control;
			this._oToolStripContainer.Size = new Size(416, 338);
			this._oToolStripContainer.TabIndex = 2;
			this._oToolStripContainer.Text = "ewToolStripContainer1";
			this._oToolStripContainer.TopToolStripPanel.BackColor = SystemColors.Control;
			this._oToolStripContainer.TopToolStripPanel.Controls.Add(this._oMenuBar);
			// 
			// _oMenuBar
			// 
			this._oMenuBar.Dock = DockStyle.None;
			this._oMenuBar.Font = new Font("Arial", 9.5f);
			this._oMenuBar.Location = new Point(3, 0);
			this._oMenuBar.Name = "_oMenuBar";
			this._oMenuBar.Size = new Size(413, 25);
			this._oMenuBar.TabIndex = 0;
			// 
			// ChartDesktop
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._oToolStripContainer);
			this.Name = "ChartDesktop";
			this.Size = new Size(416, 338);
			this._oToolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this._oToolStripContainer.TopToolStripPanel.PerformLayout();
			this._oToolStripContainer.ResumeLayout(false);
			this._oToolStripContainer.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion Diseñador


		private struct oResutado
		{
			private string _cEje_X;
			private DataTable _dtDatos;

			public string _Eje_X
			{
				get { return _cEje_X; }
				set { _cEje_X = value; }
			}

			public DataTable _Datos
			{
				get { return _dtDatos; }
				set { _dtDatos = value; }
			}

		}
	}
}
