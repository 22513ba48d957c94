/*
 * Holds the settings of one listing column: title, widths, position, colours, totalling, mask,
 * navigation, Sage Reports/CSV flags, Google Maps options, value definitions and comunicados. A
 * column can be built from a DataRow, from an XML "Columna" element or from a DataColumn, and
 * _ToXElement writes the XML form back. The column's SQL type is looked up lazily from _DefEntidad
 * and cached, and that type decides the mask, the value definition and which properties the grid
 * shows. Through ICustomTypeDescriptor, GetProperties hides properties whose marker attribute does
 * not apply to this column, and _SetReadOnlyProperty toggles the read-only flag on type-level
 * descriptor attributes. _ValidaCondicion drops columns whose catalog condition evaluates false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using CallaBex.S50.Addons;

namespace brinoria.formul.Clases
{
	/// <summary>
	/// Boolean options are stored as bool fields and exposed to the grid as the Activo enum, so
	/// that EnumEditor and EnumConverter can show "Sí"/"No".
	/// </summary>
	[DefaultProperty("_Titulo")]
	public class ColumnDefinition : ColumnDefinitionBase, ICustomTypeDescriptor
	{

		#region Variables

		private int _nPosicion;
        private int _nTipoCampo;
		private bool _lPermitirNavegacion;
		/// <summary>
		/// Keeps the title exactly as it was set, including any "*" or "@" prefix, so _ToXElement
		/// saves it as Caption and reloading applies the same formatting again.
		/// </summary>
		private string _cTituloOriginal = "";
		private string _cTituloNavegacion = "";
		private string _cMante = "";
		/// <summary>
		/// Cache of the type name from DB.SQLTipoCampo, possibly changed to "memo" by _Type; an
		/// empty value means it has not been resolved yet.
		/// </summary>
		private string _cType = "";
		private int _nWidth = 100;
		/// <summary>
		/// Visible width, as distinct from the designed _nWidth; the XML constructor sets it to
		/// _Width when AnchoVisible is missing.
		/// </summary>
		private int _nUserWidth = 100;
		private bool _lIncluirSageReports = true;		
		private bool _lIncluirCSV = true;
		private bool _bInmobilizada;
		private bool _bVisible = true;
		private bool _bOculta;
		private bool _bIncluirComunicados = true;
		private Color _oColorLetra = Color.Black;
		private Color _oColorFondo = Color.White;
		private Accion _oAccion;
		/// <summary>
		/// The field starts as GrandTotal, but the XML constructor sets Ninguna when the Mascara
		/// element is absent.
		/// </summary>
		private TipoMascara _oMascara = TipoMascara.GrandTotal;
		private List<IListadoComunicado> _oComunicados = new List<IListadoComunicado>();
		private Dictionary<string, ColumnDefinition> _oColumnsList;
		private GoogleMapsConfig _oGoogleMapsConfig;
		private DefinicionValores _oDefinicionValores;
		/// <summary>
		/// Static cache shared by every column; it is filled on first access to _TypesComunicados
		/// and never rebuilt.
		/// </summary>
		private static List<Type> _oTypesComunicados;

		#endregion

		#region Propiedades

		/// <summary>
		/// On first use this collects the concrete IListadoComunicado types from the assembly that
		/// declares ListadoComunicadoBase, then adds those of each addon assembly. If one addon's
		/// GetTypes throws, the error is logged and that addon is skipped, so the list is partial
		/// but still cached.
		/// </summary>
		private static List<Type> _TypesComunicados
		{
			get
			{
				if (_oTypesComunicados == null)
				{
					_oTypesComunicados = Assembly.GetAssembly(typeof(ListadoComunicadoBase))?.GetTypes()
						.Where(f => typeof(IListadoComunicado).IsAssignableFrom(f) && !f.IsAbstract).ToList();

					foreach (IModulo ao in AddonsController.Instance.AddonsManager.GetAddons().Values)
					{
						if (ao._Assembly != null)
						{
							try { _oTypesComunicados.AddRange(ao._Assembly.GetTypes()
									.Where(f => typeof(IListadoComunicado).IsAssignableFrom(f) && !f.IsAbstract).ToList()); }
							catch (Exception ex) { DB.Registrar_Error(ex); }
						}
					}
				}

				return _oTypesComunicados;
			}
		}

		[Browsable(false)]
        public bool _ColumnAdded
        {
            // Many members depend on _DefEntidad, including _Type and _ValidaCondicion, so this
            // reports whether the column has been bound to an entity field.
            get { return _DefEntidad != null; }
        }

		[Browsable(false)]
		public bool _Oculta
		{
			get { return _bOculta; }
			set 
			{ 
				// Hiding a column also turns off Sage Reports inclusion and visibility. Setting it
				// back to false restores neither of them.
				_bOculta = value;
				if (value) { _IncluirSageReports = Activo.No; _Visible = false;  }
			}
		}

		[Browsable(false)]
		public List<IListadoComunicado> _Comunicados { get { return _oComunicados; } }

		[Comunicado]
		[Category("Propiedades de la columna")]
		[DisplayName("Comunicados")]
		[Description("Incluir los comunicados de la columna al listado")]
		[DefaultValue(1)]
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<Activo>))]
		public Activo _IncluirComunicados
		{
			get
			{
				// This getter and the ones like it only translate the bool field into the Activo
				// value the grid editor expects.
				if (!_bIncluirComunicados) { return Activo.No; }
				else { return Activo.Si; }
			}
			set
			{
				_bIncluirComunicados = value == Activo.Si;
			}
		}

		[Browsable(false)]
		public bool _Inmobilizada
		{
			get { return _bInmobilizada;}
			set { _bInmobilizada = value; }
		}

		[Category("Propiedades de la columna")]
		[DisplayName("Título")]
		[Description("Título de la columna")]
		[RefreshProperties(RefreshProperties.All)]
		public override string _Titulo
		{
			get { return base._Titulo; }
			set
			{
				// A title starting with "*" is upper-cased without its prefix ("*iva" shows
				// "IVA"). One starting with "@" keeps the rest verbatim ("@iVA" shows "iVA"). Any
				// other title goes through FUNCTIONS._Proper. An empty title is stored as is.
				_cTituloOriginal = value;
				if (value.Length > 0)
				{
					if (value.Substring(0, 1) == "*")
					{
						value = value.Substring(1).ToUpper();
					}
					else if (value.Substring(0, 1) == "@")
					{
						value = value.Substring(1);
					}
					else
					{
						value = FUNCTIONS._Proper(value);
					}
				}
				base._Titulo = value;
			}
		}

		[Category("Propiedades de la columna")]
		[DisplayName("Tamaño")]
		[Description("Tamaño de la columna")]
		[DefaultValue(100)]
		[RefreshProperties(RefreshProperties.All)]
		public int _Width
		{
			get { return _nWidth; }
			set { _nWidth = value; }
		}

		[Browsable(false)]
		public int _UserWidth
		{
			get { return _nUserWidth; }
			set { _nUserWidth = value; }
		}

		[Numeric]
		[Category("Propiedades de la columna")]
		[DisplayName("Máscara")]
		[Description("Máscara")]
		[DefaultValue(3)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<TipoMascara>))]
		public TipoMascara _Mascara
		{
			get 
			{ 
				// Non-numeric columns always report Ninguna, whatever is stored. The stored mask
				// is kept and reappears if the type resolves as numeric, but _ToXElement saves
				// this getter's value, so a non-numeric column is saved with mask 0.
				if (!_IsNumeric)
				{
					return TipoMascara.Ninguna;
				}
				else
				{
					return _oMascara;
				}
			}
			set { _oMascara = value; }
		}

		[Browsable(false)]
		public override List<ColumnDefEntidad> _ListPath
		{
			get { return base._ListPath; }
			set
			{
				// Once the path is replaced, every comunicado is stamped again with the current
				// _Codigo so it stays keyed to this column.
				base._ListPath = value;
				_ActualizarComunicados();
			}
		}

		[Numeric]
		[Category("Propiedades de la columna")]
		[DisplayName("Totalizar")]
		[Description("Acción a realizar")]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<Accion>))]
		public Accion _Accion
		{
			get { return _oAccion; }
			set { _oAccion = value; }
		}

		[EnumerationDefinition]
		[Category("Propiedades de la columna")]
		[DisplayName("Valores")]
		[Description("Valores de la columna")]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(ValuesEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EmptyConverter))]
		public DefinicionValores _DefinicionValores 
		{ 
			get 
			{ 
				// Creates an EmptyDefinition on demand, so callers such as _ColorLetra,
				// _ToSQLColumnName and GetProperties can read _Count without a null check.
				if (_oDefinicionValores == null)
				{
					_oDefinicionValores = new EmptyDefinition(this);
				}
				return _oDefinicionValores;  
			} 
			set { _oDefinicionValores = value; }
		}

		[Browsable(false)]
		public Listados._Operacion_Calculo _OperacionCalculo
		{
			get
			{
				// Maps the grid action to the listing's calculation. Ninguna, Contador and any
				// unlisted value all fall through to Count.
				switch (_oAccion)
				{
					case Accion.Suma:
						return Listados._Operacion_Calculo.Suma;
					case Accion.Media:
						return Listados._Operacion_Calculo.Avg;
					case Accion.Minimo:
						return Listados._Operacion_Calculo.Min;
					case Accion.Maximo:
						return Listados._Operacion_Calculo.Max;
					case Accion.Contador:
					default:
						return Listados._Operacion_Calculo.Count;
				}
			}
		}

		[Mante]
		[Category("Navegación")]
		[DisplayName("Permitir")]
		[Description("Permitir la navegabilidad")]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]		
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<Activo>))]
		public Activo _PermitirNavegacion
		{
			get
			{
				if (!_lPermitirNavegacion) { return Activo.No;}
				else { return Activo.Si; }
			}
			set 
			{ 
				_lPermitirNavegacion = value == Activo.Si;
				// Makes the navigation title read-only whenever navigation is off; the grid picks
				// up the change on refresh through RefreshProperties.All.
				_SetReadOnlyProperty("_TituloNavegacion", !_lPermitirNavegacion);
			}
		}

		[Category("Sage Reports")]
		[DisplayName("Añadir")]
		[Description("Si se establece el valor a \"Sí\", al editar un report la columna se añadirá automáticamente al documento")]
		[DefaultValue(1)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<Activo>))]
		public Activo _IncluirSageReports
		{
			get
			{
				if (!_lIncluirSageReports) { return Activo.No; }
				else { return Activo.Si; }
			}
			set
			{
				_lIncluirSageReports = value == Activo.Si;
			}
		}		

		[Category("Sage Reports")]
		[DisplayName("Fichero CSV")]
		[Description("Si se establece el valor a \"Sí\", el campo se incluirá en la exportación a CSV aunque no este definido en el report")]
		[DefaultValue(1)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<Activo>))]
		public Activo _IncluirExportacionCSV
		{
			get
			{
				if (!_lIncluirCSV)
				{
					return Activo.No; 
				}
				else
				{
					return Activo.Si;
				}
			}
			set
			{
				_lIncluirCSV = value == Activo.Si;
			}
		}

		[Browsable(false)]
		public bool _PermiteNavegacion
		{
			get { return _lPermitirNavegacion; }
		}

		[Browsable(false)]
		public bool _PermiteGoogleMaps
		{
			// A positive field type enables the Google Maps properties in GetProperties; zero, the
			// default, hides them.
			get { return _NTipoCampo > 0; }
		}

		[Browsable(false)]
		public bool _IncluidoSageReports
		{
			get { return _lIncluirSageReports; }
		}

		[Browsable(false)]
		public bool _IncluidoCSV
		{
			get { return _lIncluirCSV; }
		}

		[Browsable(false)]
		public bool _ColorsChanged
		{
			get
			{
				// The colours count as changed unless the background is white and the letter
				// colour is black. Comparing by ARGB makes Color.FromArgb(255,255,255,255) equal
				// to Color.White, although Color equality would treat them as different.
				if (this._oColorFondo.ToArgb() == Color.White.ToArgb())
				{
					return this._ColorLetra.ToArgb() != Color.Black.ToArgb();
				}
				else
				{
					return true;
				}
			}
		}

		[Mante]
		[Category("Navegación")]
		[DisplayName("Título")]
		[Description("Título del botón de navegación")]
		[RefreshProperties(RefreshProperties.All)]
		[ReadOnly(false)]
		public string _TituloNavegacion
		{
			get { return _cTituloNavegacion; }
			set { _cTituloNavegacion = value; }
		}

		[Editor(typeof(PosicionEditor), typeof(UITypeEditor))]
		[Category("Posición")]
		[DisplayName("Posición")]
		[Description("Posición de la columna ")]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(EmptyConverter))]
		public int _Posicion
		{
			get { return _nPosicion; }
			set { _nPosicion = value; }
		}

		[Browsable(false)]
		public string _Mante
		{
			get { return _cMante; }
			set { _cMante = value; }
		}

		[Category("Diseño")]
		[DisplayName("Color de fondo")]
		[Description("Color de fondo")]
		[DefaultValue(typeof(Color), "White")]
		[RefreshProperties(RefreshProperties.All)]
		public Color _ColorFondo 
		{
			get { return _oColorFondo; }
			set { _oColorFondo = value; }
		}

		[Category("Diseño")]
		[DisplayName("Color de la letra")]
		[Description("Colorde la letra")]
		[DefaultValue(typeof(Color), "Black")]
		[RefreshProperties(RefreshProperties.All)]
		public Color _ColorLetra
		{ 
			get { return _oColorLetra; }
			set 
			{
				_oColorLetra = value;
				// Reading _DefinicionValores creates an EmptyDefinition if there is none, so this
				// assignment always has a target for the default colour.
				_DefinicionValores._DefaultColor = this._oColorLetra;
            }
		}

		[GoogleMaps]
		[Category("Google maps")]
		[DisplayName("Presentar")]
		[Description("Permitir la navegación a google maps")]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(EnumEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(EnumConverter<Activo>))]
		public Activo _GoogleMaps
		{
			get
			{
				// The _GoogleMapsConfig getter creates a config on demand, so _Activo can be read
				// here without a null check.
				if (!_GoogleMapsConfig._Activo)
				{
					return Activo.No;
				}
				else
				{
					return Activo.Si;
				}
			}
			set
			{
				_GoogleMapsConfig._Activo = value == Activo.Si;
				// Keeps the column-selection editor read-only while Google Maps is off.
				_SetReadOnlyProperty("_GoogleMapsConfig", !_GoogleMapsConfig._Activo);
			}
		}

		[GoogleMaps]
		[Category("Google maps")]
		[DisplayName("Columnas")]
		[Description("Selecciona las columnas de navegación a google maps")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(GoogleMapsEditor), typeof(UITypeEditor))]
		[ReadOnly(false)]
		[TypeConverter(typeof(EmptyConverter))]
		public GoogleMapsConfig _GoogleMapsConfig 
		{
			get 
			{
				if (_oGoogleMapsConfig == null)
				{
					_oGoogleMapsConfig = new GoogleMapsConfig();
				}
				return _oGoogleMapsConfig; 
				
			}
			set { _oGoogleMapsConfig = value; }
		}
		[Browsable(false)]
		public GoogleMapsConfig.TipoCampo _TipoCampo 
		{
			// Stored as a plain int in _nTipoCampo; the enum view is a cast in both directions.
			get { return (GoogleMapsConfig.TipoCampo)_NTipoCampo; }
			set { _NTipoCampo = Convert.ToInt32(value); }
		}

		[Browsable(false)]
		public int _NTipoCampo 
		{
			get { return _nTipoCampo; }
			set { _nTipoCampo = value; }
		}		

		[Browsable(false)]
		public bool _IsNumeric
		{
			get { return _Type == "numerico"; }
		}

		[Browsable(false)]
		public bool _IsMemo
		{
			get { return _Type == "memo"; }
		}

		[Browsable(false)]
		public bool _IsBoolean
		{
			get { return _Type == "logico"; }
		}

		private string _Type
		{
			get
			{
				// The type is resolved only when the column has an entity field and nothing is
				// cached yet. An empty result is not cached, so the lookup runs again on the next
				// call. With no _DefEntidad the result is "" and _IsNumeric, _IsMemo and
				// _IsBoolean are all false.
				if (string.IsNullOrEmpty(_cType) && _DefEntidad != null)
				{
					_cType = DB.SQLTipoCampo(_DefEntidad._DB, _DefEntidad._Tabla, _DefEntidad._Campo);

					// "caracter" fields whose schema type is text or ntext are treated as "memo",
					// so _ToSQLColumnName casts them before sorting.
					if (_cType == "caracter")
					{
						string tcTipo = DB._TablesInformationSchema(_DefEntidad._DB, _DefEntidad._Tabla)._TipoCampo(_DefEntidad._Campo);
						if (tcTipo == "text" || tcTipo == "ntext")
						{
							_cType = "memo";
						}
					}
				}
				return _cType;
			}
		}
		[Browsable(false)]
		public bool _IsDate
		{
			get
			{
				// Fills the same _cType cache as _Type does, without the text/ntext check; only
				// "fecha" counts as a date.
				if (string.IsNullOrEmpty(_cType) && _DefEntidad != null)
				{
					_cType = DB.SQLTipoCampo(_DefEntidad._DB, _DefEntidad._Tabla, _DefEntidad._Campo);
				}
				return _cType == "fecha";
			}
		}

		[Browsable(false)]
		public Dictionary<string, ColumnDefinition> _ColumnsList
		{
			get { return _oColumnsList; }
			set { _oColumnsList = value; }
		}

		[Browsable(false)]
		public bool _Visible
		{
			get { return _bVisible; }
			set { _bVisible = value; }
		}

		[Browsable(false)]
		public string _Entidad
		{
			// The code of the first path entry only; for example, path codes CLI, DIR give "CLI".
			get { return _GetCodigo(_ListPath, 1); }
		}

		#endregion

		#region Métodos Públicos

		/// <summary>
		/// Joins the _Codigo of the first lnPosMax path entries with "_", after clamping lnPosMax
		/// to the range 0 to Count. For codes A, B, C: 2 gives "A_B", 5 gives "A_B_C", and 0 or an
		/// empty list gives "".
		/// </summary>
		public static string _GetCodigo(List<ColumnDefEntidad> loList, int lnPosMax)
		{
			if (lnPosMax < 0) { lnPosMax = 0; }
			if (loList.Count < lnPosMax) { lnPosMax = loList.Count; }

			List<string> loReturn = loList.GetRange(0, lnPosMax).Select(loDef => loDef._Codigo).ToList();
			return loReturn.Count > 0 ? loReturn.Aggregate((a, b) => a + "_" + b) : "";
		}
		/// <summary>
		/// The flag is written into the private isReadOnly field of the ReadOnlyAttribute on the
		/// type's property descriptor. The properties toggled this way declare [ReadOnly(false)] so
		/// that the attribute exists; if it is missing, nothing changes.
		/// </summary>
		private void _SetReadOnlyProperty(string tcPropertyName, bool tlValue)
		{
			ReadOnlyAttribute loAttribute = TypeDescriptor.GetProperties(GetType())[tcPropertyName].Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
			if (loAttribute != null)
			{
				loAttribute.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loAttribute, tlValue);
			}
		}
		/// <summary>
		/// The read-only flags live on type-level descriptor attributes, not on this instance, so
		/// this recomputes both of them from this column's own state.
		/// </summary>
		public void _ResetSpecialProperties()
		{
			_SetReadOnlyProperty("_GoogleMapsConfig", !_GoogleMapsConfig._Activo);
			_SetReadOnlyProperty("_TituloNavegacion", !_lPermitirNavegacion);
		}

		/// <summary>
		/// Numeric columns get the .NET format string from EW_GLOBAL._GetMascaraNet for their mask,
		/// and Ninguna gives "". Date columns get "dd/MM/yyyy", and every other type gets "".
		/// </summary>
		public string _GetMascara()
		{
			string lcMascara = "";

			if (_IsNumeric)
			{

				switch (_Mascara)
				{
					case TipoMascara.Porcentaje:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_tpc));
						break;
					case TipoMascara.Total:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_total));
						break;
					case TipoMascara.GrandTotal:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_grantotal));
						break;
					case TipoMascara.Peso:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_mascarapeso));
						break;
					case TipoMascara.Unidades:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_unidades));
						break;
					case TipoMascara.Cajas:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_mascaracajas));
						break;
					case TipoMascara.PrecioCoste:
						lcMascara = Convert.ToString(EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_precioven));
						break;
				}
				
			}
			else if (_IsDate)
			{
				lcMascara = "dd/MM/yyyy";
			}
			return lcMascara;
		}

		public string _GetCodigoParent()
		{
			// A path of n>1 entries yields the codes of its first n-1 entries (A, B, C gives
			// "A_B"). With zero or one entry the column's own _Codigo is returned.
			if ((_ListPath.Count - 1) > 0)
			{
				return _GetCodigo(_ListPath, _ListPath.Count - 1);
			}
			else
			{
				return _Codigo;
			}
		}

		/// <summary>
		/// Builds the value definition from the DataRow's VALORES text. Logical columns always get
		/// a BooleanDefinition and ignore the text. Numeric columns get a NumericDefinition only
		/// when there is text, and every other case gets an empty definition.
		/// </summary>
		private DefinicionValores _GetDefinicionValores(string tcValores)
		{
			DefinicionValores oReturn = null;

			if (_IsBoolean)
			{
				oReturn = new BooleanDefinition(this);
			}
			else if (_IsNumeric && !string.IsNullOrEmpty(tcValores))
			{
				oReturn = new NumericDefinition(this, tcValores);
			}
			else
			{
				oReturn = new EmptyDefinition(this);
			}

			return oReturn;
		}

		/// <summary>
		/// The XML counterpart of the builder above. A boolean column uses the saved element when
		/// one is present, and a numeric column needs the element to get a NumericDefinition.
		/// </summary>
		private DefinicionValores _GetDefinicionValores(XElement toValores)
		{
			DefinicionValores oReturn = null;

			if (_IsBoolean)
			{
				if (toValores != null)
				{
					oReturn = new BooleanDefinition(this, toValores);
				}
				else
				{
					oReturn = new BooleanDefinition(this);
				}
			}
			else if (_IsNumeric && toValores != null)
			{
				oReturn = new NumericDefinition(this, toValores);
			}
			else
			{
				oReturn = new EmptyDefinition(this);
			}

			return oReturn;
		}

		public string _ToSQLColumnName(string tcAlias)
		{
			// Normalises the alias to end with a dot: "t" becomes "t.", "t." stays as it is, and a
			// null or empty alias adds no prefix.
			if (!string.IsNullOrEmpty(tcAlias) && !tcAlias.Trim().EndsWith(".")) { tcAlias = string.Format("{0}.",tcAlias.Trim()); }
			string lcReturn =  string.Format("{0}{1}", tcAlias, _DefEntidad._Campo);

			// Only the first matching rule applies. A value definition with entries wraps the
			// field through _ToSQL, a memo is cast, and ARTICULO.FECHABAJA returns the date only
			// when BAJA = 1.
			if (_DefinicionValores._Count > 0)
			{
				lcReturn = _DefinicionValores._ToSQL(lcReturn);
			}
			else if (_IsMemo)
			{
				lcReturn = "CAST(" + lcReturn + " as varchar(254))"; //Si hacemos un sort que sea por los 254 primeros de los campos de memo.
			}
			else if ((_DefEntidad._Campo == "FECHABAJA") && (_DefEntidad._Tabla == "ARTICULO"))
			{
				lcReturn = DB.SQLIif(tcAlias + "BAJA = 1", tcAlias + "FECHABAJA", "NULL");
			}

			// The result is always aliased to the column code; for example, alias "t", field
			// NOMBRE and code CLI_NOMBRE give "t.NOMBRE as 'CLI_NOMBRE'".
			return lcReturn + " as '" + _Codigo + "'";
		}

		#endregion

		#region Métodos

		public ColumnDefinition() { }
		public ColumnDefinition(string tcTitulo) : base(tcTitulo) { }

		/// <summary>
		/// The base constructor reads the common columns first. The VALORES parsing comes after it
		/// because the type checks in _GetDefinicionValores read _DefEntidad.
		/// </summary>
		public ColumnDefinition(DataRow toRow, bool tlInicial = false) : base(toRow, tlInicial)
		{
			_Mante = Convert.ToString(toRow["MANTE"]).Trim();
			_NTipoCampo = Convert.ToInt32(toRow["GOOGLE"]);
            _oDefinicionValores = _GetDefinicionValores(Convert.ToString(toRow["VALORES"]).Trim());
			_oComunicados = _GetComunicados(Convert.ToString(toRow["COMUNICADOS"]).Trim());
			_ActualizarComunicados();
		}

		private List<IListadoComunicado> _GetComunicados(string tcComunicados)
		{
			List<IListadoComunicado> loComunicados = new List<IListadoComunicado>();

			// Empty text yields an empty list. This guard matters because _GetComunicadosByType
			// returns one instance of every known type when given no names.
			if (!string.IsNullOrEmpty(tcComunicados))
			{
				// Class names may be separated by commas or semicolons; for example, "A.X;A.Y"
				// gives two names.
				loComunicados = _GetComunicadosByType(tcComunicados.Split(new Char[] { ',', ';' }).ToList());
			}

			return loComunicados;
		}

		/// <summary>
		/// Creates a new instance, through its parameterless constructor, of each cached type whose
		/// FullName matches a requested name under StringComparerToLower. A null or empty list
		/// selects every type. Unmatched names are ignored, and types whose construction throws are
		/// logged and skipped.
		/// </summary>
		public static List<IListadoComunicado> _GetComunicadosByType(List<string> toClasses = null)
        {
            List<IListadoComunicado> loComunidados = new List<IListadoComunicado>();

            (toClasses == null || toClasses.Count == 0 ? _TypesComunicados : _TypesComunicados.Where(f => toClasses.Contains(f.FullName, new StringComparerToLower())).ToList()).
				ForEach(f =>
				{
					try
					{
						var loObjeto = Activator.CreateInstance(f);
						if (loObjeto is IListadoComunicado) { loComunidados.Add((IListadoComunicado)loObjeto); }
					}
					catch (Exception ex)
					{
						DB.Registrar_Error(ex);
					}
				});

			return loComunidados;
		}

		private void _ActualizarComunicados()
		{
			// Each comunicado is tied to this column through _KeyCampoListado, which is set to the
			// current _Codigo.
			_oComunicados.ForEach(f => { f._KeyCampoListado = _Codigo; });
		}

		public ColumnDefinition(XElement toElement)
		{
			TipoMascara loMasc;
			Accion loAccion;
			bool lbAttribute = false;

			// Nombre, Ancho and DisplayIndex must be present. Every other element has a default,
			// and _Nombre is set first because Caption falls back to it.
			_Nombre = toElement.Element("Nombre").Value;
			_Titulo = toElement.Element("Caption") != null ? toElement.Element("Caption").Value : _Nombre;
			_Width = Convert.ToInt32(toElement.Element("Ancho").Value);
			_UserWidth = toElement.Element("AnchoVisible") != null ? Convert.ToInt32(toElement.Element("AnchoVisible").Value) : _Width;
			_Posicion = Convert.ToInt32(toElement.Element("DisplayIndex").Value);
			_Visible = toElement.Element("Visible") != null ? Convert.ToBoolean(toElement.Element("Visible").Value) : true;
			// A present but unparseable value fails TryParse and falls back to the default. The
			// single lbAttribute variable is reused by each of these parses.
			_Inmobilizada = toElement.Element("Inmobilizada") != null && Boolean.TryParse(toElement.Element("Inmobilizada").Value, out lbAttribute) ? lbAttribute : false;
			_ColorFondo = toElement.Element("BackColor") != null ? _ToColor(toElement.Element("BackColor").Value, Color.White) : Color.White;
			_ColorLetra = toElement.Element("ForeColor") != null ? _ToColor(toElement.Element("ForeColor").Value, Color.Black) : Color.Black;
			// A present, parseable value maps true to Si and false to No; an absent or unparseable
			// value gives No here, while the two Sage Reports flags below default to Si.
			_PermitirNavegacion = toElement.Element("PermitirNavegacion") != null && Boolean.TryParse(toElement.Element("PermitirNavegacion").Value, out lbAttribute) ? lbAttribute ? Activo.Si : Activo.No : Activo.No;
			_TituloNavegacion = toElement.Element("TituloNavegacion") != null ? toElement.Element("TituloNavegacion").Value : string.Empty;
			_Mante = toElement.Element("Mante") != null ? toElement.Element("Mante").Value : string.Empty;
			_IncluirSageReports = toElement.Element("IncluirSageReports") != null && Boolean.TryParse(toElement.Element("IncluirSageReports").Value, out lbAttribute) ? lbAttribute ? Activo.Si : Activo.No : Activo.Si;
			_IncluirExportacionCSV = toElement.Element("IncluirExportacionCSV") != null && Boolean.TryParse(toElement.Element("IncluirExportacionCSV").Value, out lbAttribute) ? lbAttribute ? Activo.Si : Activo.No : Activo.Si;
			// _ToXElement saves the mask as an integer, and Enum.TryParse accepts numeric text, so
			// "3" reads back as GrandTotal. The value is assigned to the field directly, not
			// through the _Mascara getter.
			_oMascara = toElement.Element("Mascara") != null && Enum.TryParse(toElement.Element("Mascara").Value, out loMasc) ? loMasc : TipoMascara.Ninguna;
			_oAccion = toElement.Element("Totalizar") != null && Enum.TryParse(toElement.Element("Totalizar").Value, out loAccion) ? loAccion : Accion.Ninguna;
            _nTipoCampo = toElement.Element("TipoCampo") != null ? Convert.ToInt32(toElement.Element("TipoCampo").Value) : 0;
			// Setting the field directly skips the _Oculta setter, so the saved Visible and
			// IncluirSageReports values are kept as they were loaded.
			_bOculta = toElement.Element("Oculta") != null && Boolean.TryParse(toElement.Element("Oculta").Value, out lbAttribute) ? lbAttribute : false;

			_DefinicionEntidades.Clear();

			if (toElement.Element("Path") != null)
			{
				// Path entries are added in document order, and each one becomes _oDefEntidad in
				// turn. The last entry therefore ends up as the field the column selects in SQL.
				foreach (XElement loDef in toElement.Element("Path").Elements("Def"))
				{
                    ColumnDefEntidad loColDef = new ColumnDefEntidad(loDef.Element("Codigo").Value, loDef.Element("Campo").Value, loDef.Element("Tabla").Value, loDef.Element("Relacion").Value, loDef.Element("DB").Value, false);

					// DataRel is optional. When present, it gives a relation entity with an empty
					// code and an empty relation.
					if (loDef.Elements("DataRel").Count() > 0)
					{
						XElement loData = loDef.Element("DataRel");
						loColDef._DataFieldRelation = new ColumnDefEntidad("", loData.Element("Campo").Value, loData.Element("Tabla").Value, "", loData.Element("DB").Value, false);
					}

					if (loDef.Element("CampoRel") != null)
					{
						loColDef._CampoRel = Convert.ToInt32(loDef.Element("CampoRel").Value);
					}

					_oListDefEntidad.Add(loColDef);
					_oDefEntidad = loColDef;
				}
			}


			if (toElement.Element("GoogleMapsConfig") != null)
			{
				_GoogleMapsConfig = new GoogleMapsConfig(toElement.Element("GoogleMapsConfig"));
			}

			// This runs after the path is rebuilt, because _IsBoolean and _IsNumeric resolve the
			// type through _DefEntidad.
			_oDefinicionValores = _GetDefinicionValores(toElement.Element("ValoresDefinidos") != null ? toElement.Element("ValoresDefinidos") : null);

			XElement loComunicadosXml = toElement.Element("Comunicados");
			// Without a Comunicados element, the list stays empty and the include flag keeps its
			// field default of true. If the element is present but Incluir is missing, the flag is
			// set to No.
			if (loComunicadosXml != null)
			{
				_IncluirComunicados = loComunicadosXml.Element("Incluir") != null && Boolean.TryParse(loComunicadosXml.Element("Incluir").Value, out lbAttribute) ? lbAttribute ? Activo.Si : Activo.No : Activo.No;
				// A missing Clases element passes null, which yields an empty list rather than
				// every known type.
				_oComunicados = _GetComunicados(loComunicadosXml.Element("Clases") != null ? loComunicadosXml.Element("Clases").Value : null);
				_ActualizarComunicados();
			}
		}

		/// <summary>
		/// Only the name, caption and two optional extended properties are read. Width overrides
		/// the default of 100, and NoSeleccionada = true hides the column.
		/// </summary>
		public ColumnDefinition(DataColumn toElement)
		{
			_Nombre = toElement.ColumnName; 
			_Titulo = toElement.Caption;

			if (toElement.ExtendedProperties.ContainsKey("Width")) { _Width = Convert.ToInt32(toElement.ExtendedProperties["Width"]); }
			if (toElement.ExtendedProperties.ContainsKey("NoSeleccionada")) { _Visible = !Convert.ToBoolean(toElement.ExtendedProperties["NoSeleccionada"]); }
		}
		/// <summary>
		/// Parses the signed ARGB integer that _ToXElement writes. For example, -1 becomes opaque
		/// white and -16777216 becomes opaque black, while empty or non-numeric text returns the
		/// default colour.
		/// </summary>
		private Color _ToColor(string tcColor, Color toColorDefecte)
		{
			int lnBackColor = 0;
			Color loReturn = toColorDefecte;
			if (!string.IsNullOrEmpty(tcColor) && int.TryParse(tcColor, out lnBackColor)) { loReturn = Color.FromArgb(lnBackColor); }

			return loReturn;
		}

        public XElement _ToXElement()
        {
            List<XElement> loElements = new List<XElement>();
            List<XElement> loPathElements = new List<XElement>();
            loElements.Add(new XElement("Nombre", _Nombre));
            loElements.Add(new XElement("Ancho", _Width));
			loElements.Add(new XElement("AnchoVisible", _UserWidth));
			loElements.Add(new XElement("Visible", _Visible));
			loElements.Add(new XElement("DisplayIndex", _Posicion));
			// Saves the raw title with its prefix, so the XML constructor applies the same
			// formatting when it reloads it.
			loElements.Add(new XElement("Caption", _cTituloOriginal));
			loElements.Add(new XElement("Inmobilizada", _Inmobilizada ? bool.TrueString : bool.FalseString));
			loElements.Add(new XElement("BackColor", this._ColorFondo.ToArgb()));
			loElements.Add(new XElement("ForeColor", this._ColorLetra.ToArgb()));
			loElements.Add(new XElement("IncluirSageReports", _IncluidoSageReports ? bool.TrueString : bool.FalseString));
			loElements.Add(new XElement("IncluirExportacionCSV", _IncluidoCSV ? bool.TrueString : bool.FalseString));
			loElements.Add(new XElement("PermitirNavegacion", _PermiteNavegacion ? bool.TrueString : bool.FalseString));
			loElements.Add(new XElement("TituloNavegacion", _TituloNavegacion));
			loElements.Add(new XElement("Mante", _Mante));
			// Saved through the _Mascara getter, so non-numeric columns store 0 (Ninguna).
			loElements.Add(new XElement("Mascara", Convert.ToInt32(_Mascara)));
            loElements.Add(new XElement("Totalizar", Convert.ToInt32(_Accion)));
			loElements.Add(new XElement("TipoCampo", _NTipoCampo));
			loElements.Add(new XElement("Oculta", _Oculta));
			loElements.Add(new XElement("Comunicados", new object[] 
				{
					new XElement("Incluir", _bIncluirComunicados ? bool.TrueString : bool.FalseString),
					new XElement("Clases", _Comunicados.Count > 0 ? string.Join(",", _Comunicados.Select(f => f.GetType().ToString())) : "")
				}));
			
            // The Path element is written only when there are entries. Each entry always writes
            // DataRel, which needs a non-null _DataFieldRelation.
            if (_ListPath.Count > 0)
            {
                foreach (ColumnDefEntidad loDef in _ListPath)
                {
                    loPathElements.Add(new XElement("Def",
                        new XElement("Codigo", loDef._Codigo),
                        new XElement("DB", loDef._DB),
                        new XElement("Tabla", loDef._Tabla),
                        new XElement("Campo", loDef._Campo),
                        new XElement("Relacion", loDef._Relacion),
						new XElement("CampoRel", loDef._CampoRel),
                        new XElement("DataRel",
                            new XElement("DB", loDef._DataFieldRelation._DB),
                            new XElement("Tabla", loDef._DataFieldRelation._Tabla),
                            new XElement("Campo", loDef._DataFieldRelation._Campo))
						));
                }
                loElements.Add(new XElement("Path", loPathElements.ToArray()));
            }

			// The Google Maps config is written only while it is active, so an inactive config
			// reloads as a new default one.
			if (_GoogleMapsConfig._Activo) { loElements.Add(_GoogleMapsConfig._ToXElement()); }
			// Value definitions are saved only for boolean and numeric columns, the only types
			// whose XML constructor reads them back.
			if (_IsBoolean || _IsNumeric) { if (_DefinicionValores != null) { loElements.Add(_DefinicionValores._ToXElement()); } }
            
            return new XElement("Columna", loElements.ToArray());
        }

		/// <summary>
		/// Builds one (campo, basedatos, tabla) predicate per bound column and fetches the catalog
		/// rows that have a non-empty CONDICION. Each column whose condition evaluates false is
		/// removed. The same list is changed in place and returned; null returns null, and a failed
		/// or empty query leaves the list as it is.
		/// </summary>
		public static List<ColumnDefinition> _ValidaCondicion(List<ColumnDefinition> toColumns)
		{
			ColumnDefinition loCol;

			if (toColumns == null) { return null; }

			DataTable loTable = new DataTable();
			List<string> loSQL = toColumns.Where(f => f._ColumnAdded).Select(f => "(ca.campo = '" + _EscapeSQL(f._DefEntidad._Campo) + "' AND ta.BASEDATOS = '" + _EscapeSQL(f._DefEntidad._DB) + "' AND ta.TABLA = '" + _EscapeSQL(f._DefEntidad._Tabla) + "') ").ToList();

			if (loSQL.Count > 0 && DB.SQLExec("SELECT ca.CAMPO,ta.BASEDATOS, ta.TABLA, ca.CONDICION FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ca INNER JOIN " + DB.SQLDatabase("COMUNES", "TABLAS") + " ta ON ca.IDTABLA = ta.ID WHERE CONDICION <> '' AND (" + string.Join(" OR ", loSQL) + ")", ref loTable) && loTable.Rows.Count > 0)
			{
				loTable.AsEnumerable().Where(loRow => !_ValidateCondition(Convert.ToString(loRow["CONDICION"]))).ToList().ForEach(loRow =>
				{
					// Names are compared after trimming, and only the first matching column is
					// removed for each failing row.
					loCol = toColumns.Where(f => f._ColumnAdded && f._DefEntidad._Campo.Trim() == Convert.ToString(loRow["CAMPO"]).Trim() && f._DefEntidad._DB.Trim() == Convert.ToString(loRow["BASEDATOS"]).Trim() && f._DefEntidad._Tabla.Trim() == Convert.ToString(loRow["TABLA"]).Trim()).FirstOrDefault();
					if (loCol != null) { toColumns.Remove(loCol); }
				});
			}

			return toColumns;
		}

		private static string _EscapeSQL(string tcValue)
		{
			// Doubles single quotes so values can be embedded in the SQL literals; for example,
			// O'Neil becomes O''Neil. Null is returned unchanged.
			return tcValue == null ? tcValue : tcValue.Replace("'", "''");
		}

		private static bool _ValidateCondition(string tcCondition)
		{
			// A blank condition counts as satisfied; any other condition is valid only if
			// Menu50._EvaluarCondicion returns true.
			tcCondition = tcCondition.Trim();
			if (!string.IsNullOrEmpty(tcCondition))
			{
				if (string.IsNullOrEmpty(tcCondition) || !Menu50._EvaluarCondicion(tcCondition))
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Métodos ICustomTypeDescriptor

		public string GetClassName()
		{
			// Passing true to TypeDescriptor means this type's own custom descriptor is bypassed,
			// which prevents these calls from recursing back into this class.
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// Called by the property grid with attribute filters. Each descriptor is handled by the
		/// first marker it carries: Numeric for numeric columns without value entries,
		/// EnumerationDefinition for numeric or boolean columns with entries, Mante when _Mante is
		/// set, GoogleMaps for a positive field type, and Comunicado when WL_COMUNICADOS is on and
		/// comunicados exist. Unmarked properties are always kept.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			var oList = new List<PropertyDescriptor>();

			foreach (PropertyDescriptor oDescriptor in TypeDescriptor.GetProperties(this, attributes, true))
			{
				if (oDescriptor.Attributes.OfType<NumericAttribute>().Count() > 0)
				{
					if (_IsNumeric && _DefinicionValores._Count == 0)
					{
						oList.Add(oDescriptor);
					}
				}
				else if (oDescriptor.Attributes.OfType<EnumerationDefinitionAttribute>().Count() > 0)
				{
					if ((_IsNumeric  || _IsBoolean) && (_DefinicionValores._Count > 0))
					{
						oList.Add(oDescriptor);
					}
				}
				else if (oDescriptor.Attributes.OfType<ManteAttribute>().Count() > 0)
				{
					if (!string.IsNullOrEmpty(_Mante))
					{
						oList.Add(oDescriptor);
					}
				}
				else if (oDescriptor.Attributes.OfType<GoogleMapsAttribute>().Count() > 0)
				{
					if (_PermiteGoogleMaps)
					{
						oList.Add(oDescriptor);
					}
				}
				else if (oDescriptor.Attributes.OfType<ComunicadoAttribute>().Count() > 0)
				{
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_COMUNICADOS")) && _Comunicados.Count > 0)
					{
						oList.Add(oDescriptor);
					}
				}
				else
				{
					oList.Add(oDescriptor);
				}
			}

			return new PropertyDescriptorCollection(oList.ToArray());
		}

		public PropertyDescriptorCollection GetProperties()
		{
			// Unlike the overload with attributes, this returns every property without filtering.
			return TypeDescriptor.GetProperties(this, true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

		#endregion

		#region Enumeradores

		/// <summary>
		/// The values are saved as integers in the Totalizar element, so renumbering them would
		/// change how saved layouts load.
		/// </summary>
		public enum Accion
		{
			[Description("Ninguna")]
			Ninguna = 0,
			[Description("Contador")]
			Contador = 1,
			[Description("Media")]
			Media = 2,
			[Description("Mínimo")]
			Minimo = 3,
			[Description("Máximo")]
			Maximo = 4,
			[Description("Suma")]
			Suma = 5
		}

		/// <summary>
		/// Si = 1 and No = 0 match the DefaultValue(1) and DefaultValue(0) declarations on the
		/// properties that use this enum.
		/// </summary>
		public enum Activo 
		{
			[Description("Sí")]
			Si = 1,
			[Description("No")]
			No = 0
		}

		/// <summary>
		/// Saved as integers in the Mascara element; GrandTotal = 3 matches the DefaultValue(3)
		/// declared on _Mascara.
		/// </summary>
		public enum TipoMascara 
		{
			[Description("Ninguna")]
			Ninguna = 0,
			[Description("Porcentaje")]
			Porcentaje = 1,
			[Description("Total")]
			Total = 2,
			[Description("Gran total")]
			GrandTotal = 3,
			[Description("Peso")]
			Peso = 4,
			[Description("Unidades")]
			Unidades = 5,
			[Description("Cajas")]
			Cajas = 6,
			[Description("Precio/Coste")]
			PrecioCoste = 7
		}
		#endregion
	}
}
