using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.lote.Clases;
using velnetor;
using brinoria.functions;


namespace brinoria.articulo {
	#region Clase

	public partial class Articulo : ewMante, IArticulo, IMante, IGestionTipoIVA, IDisposable
	{
		#region Variables privadas

		#region ManteTRels de Artículos
		/// <summary>Diccionario de los ManteTRels cargados del artículo</summary>
		public Dictionary<ManteTRels_Articulo, bool>	_DicCargaManteTRel = new Dictionary<ManteTRels_Articulo, bool>();
		#endregion

		/// <summary> Diccionario de códigos de barras </summary>
		private Dictionary<string, object>						_dictBarras																= new Dictionary<string, object>();

		/// <summary>Código de la marca del Artículo</summary>
		private string																		_cMarca 															= string.Empty;
		/// <summary>Código de la subfamilia del Artículo</summary>
		private string																		_cSubfamilia 													= string.Empty;
		/// <summary>Código de la característica del Artículo</summary>
		private string																		_cCarac 															= string.Empty;
		/// <summary>Abreviatura del Artículo</summary>
		private string																		_cAbreviatura 												= string.Empty;
		/// <summary>Margen del origen</summary>
		private decimal																		_MargenOrigen 												= 0.0M;
		/// <summary>Código del TCP del origen</summary>
		private string																		_TcpOrigen 														= "";

		/// <summary>Datos de stock del artículo</summary>
		public StockArt																		_Stock 																= new StockArt();

		#region Variables Globales
		/// <summary>Tamaño del campo ARTICULO de todas las tablas del Gestión</summary>
		private int																				_nLongArt				= EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo);
		/// <summary>Tamaño del campo COLOR de todas las tablas del Gestión</summary>
		private int																				_nLongColor				= EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
		/// <summary>Tamaño del campo TALLA de todas las tablas del Gestión</summary>
		private int																				_nLongTalla				= EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);


		/// <summary>Pilla el código de la empresa actual</summary>
		private string																		_cEmpresa					= Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		/// <summary>Pilla el código del Grupo de la empresa actual</summary>
		private string																		_cGrupo						= Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo"));
		/// <summary>Código de la moneda general activa</summary>
		private string																		_cMoneda					= Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
		/// <summary>Mascara del campo PRECIOVEN.</summary>
		private string																		_cMascPrecioVen		= Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven));
		/// <summary>Pilla si está activo el módulo de Cajas</summary>
		private bool																			_lCajas						= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
		/// <summary>Pilla si está activo cuentas por color </summary>
		private bool																			_lColorGrupem			= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem"));
		/// <summary>Pilla si está activo el módulo de Series o NS </summary>
		private bool																			_lSeries					= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
		/// <summary>Pilla si está activo el módulo de Protrans</summary>
		private bool																			_lProTran					= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
		/// <summary>Pilla si está activo el módulo de Lote</summary>
		private bool																			_lLotes						= EW_GLOBAL._ModuloActivo("LOTES");
		/// <summary>Pilla si está activo el módulo de peso</summary>
		private bool																			_lPeso						= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
		/// <summary>Pilla si está activo el módulo de Color</summary>
		private bool																			__lColor					= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
		/// <summary>Pilla si en Albaranes se debe Coger el Coste Albaranes (1-SI \ 0-NO)</summary>
		private bool																			_lalbcost					= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albCost"));
		/// <summary>Valor de la variable global wl_pmcomp</summary>
		private bool																			_lpmcomp					= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pmcomp"));
		/// <summary>Pilla si el módulo de Referencias de Proveedor está activo o no</summary>
		private bool																			_lreferpro				= Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_referpro"));
		/// <summary>Valor para saber si se está recalculando los costes a 0</summary>
		private bool																			_lCoste0					= Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_COSTESA0"));
		/// <summary>Para obtener la máscara de monedas para precios en moneda general</summary>
		private string																		_cMascaraMon			= Convert.ToString(EW_GLOBAL._GetVariable("wc_mascaramon"));

		#endregion

		/// <summary>Formato de etiqueta por defecto</summary>
		private string																		_cFormatoDefectoEtiqueta = string.Empty;

		/// <summary>Diccionario para obtener los PVP por tarifa cuando se calculan por PVP de otro artículo</summary>
		private Dictionary<string, ModifPvp>							_dicModifPvp = new Dictionary<string, ModifPvp>();

		#endregion

		#region Propiedades Públicas

		#region Relaciones de cuenta
		/// <summary>Obtiene el PVP de la tarifa 04</summary>
		public decimal																	_Tarifa4 {
			get {
				// Queries the database on every read, with no cache. The tariff code is fixed in
				// the filter.
				return Convert.ToDecimal(DB.SQLValor("PVP", "TARIFA = '04' AND ARTICULO", _Codigo.ToString().Trim(), "PVP"));
			}
		}
		/// <summary>Obtiene el PVP de la tarifa 05</summary>
		public decimal																	_Tarifa5 {
			get {
				return Convert.ToDecimal(DB.SQLValor("PVP", "TARIFA = '05' AND ARTICULO", _Codigo.ToString().Trim(), "PVP"));
			}
		}
		/// <summary>Obtiene el PVP de la tarifa 06</summary>
		public decimal																	_Tarifa6 {
			get {
				return Convert.ToDecimal(DB.SQLValor("PVP", "TARIFA = '06' AND ARTICULO", _Codigo.ToString().Trim(), "PVP"));
			}
		}
		/// <summary>Obtiene el PVP de la tarifa 07</summary>
		public decimal																	_Tarifa7 {
			get {
				return Convert.ToDecimal(DB.SQLValor("PVP", "TARIFA = '07' AND ARTICULO", _Codigo.ToString().Trim(), "PVP"));
			}
		}
		/// <summary>Obtiene el PVP de la tarifa 08</summary>
		public decimal																	_Tarifa8 {
			get {
				return Convert.ToDecimal(DB.SQLValor("PVP", "TARIFA = '08' AND ARTICULO", _Codigo.ToString().Trim(), "PVP"));
			}
		}
		#endregion

		#region CuentaRelacionada tipo articulo gestion
		/// <summary>Flag que indica si el artículo tiene precios pendientes</summary>
		public bool _ActuaPreciosPendientes {
			get {
				return _lActuaPreciosPendientes;
			}
			set {
				_lActuaPreciosPendientes = value;
			}
		}
		#endregion

		#region ManteTRels de Artículos
		/// <summary>Pilla de la BD GESTION las diferentes variables sobre lote </summary>
		public Lote																				_Lote {
			get {
				if (_oLote == null) {
					_oLote = new Lote();
				}

				return _oLote;
			}
		}
		/// <summary>DataTable con el escandallo para poder escogerlo en los albaranes de venta</summary>
		public DataTable													Escandallo {
			get {
				DataTable loDttEscandallo = new DataTable();

				// Returns null when the query fails. It returns an empty table when the article
				// has no components.
				if (!DB.SQLExec("select * from " + DB.SQLDatabase("ESCANDAL") + " where articulo=" + DB.SQLString(_Codigo) + " order by linia", ref loDttEscandallo)) {
					return null;
				}

				return loDttEscandallo;
			}
		}

		/// <summary> Vista donde se selecciona el formato de etiqueta por producto en la BD GESTION</summary>
		public string															_FormatoDefectoEtiqueta {
			get {
				// When the REPORTETIQ field is not loaded, reads return an empty string and writes
				// are ignored.
				if (!_lisCampos.ContainsKey("REPORTETIQ")) {
					return string.Empty;
				}

				return Convert.ToString(_lisCampos["REPORTETIQ"]._NewVal);
			}
			set {
				if (_lisCampos.ContainsKey("REPORTETIQ")) {
					_lisCampos["REPORTETIQ"]._NewVal = value;
				}
			}
		}
		/// <summary>Lista de códigos de barras asociados a este artículo</summary>
		public Barras																	_Barras {
			get {
				if (_oBarras == null) {
					_oBarras = new Barras(_Codigo);
					// Links the barcodes back to this article before loading. _Categorias does the
					// same.
					_oBarras._ewMantePrincipal = this;
					_oBarras._Load();
				} else {
					// Lazy load. The collection is built on first access and reloaded only when
					// the article code changed since it was loaded. Every access registers it
					// again through _AddManteTRel, so this getter is not a pure read.
					if (Convert.ToString(_oBarras._Claves._Articulo._Valor) != _Codigo) {
						_oBarras._Claves._Articulo._Valor = _Codigo;
						_oBarras._Load();
					}
				}
				_AddManteTRel(_oBarras);
				return _oBarras;
			}
		}
		/// <summary>Códigos EAN-128 para el artículo</summary>
		public EAN128 _EAN128 {
			get {
				if (_oEAN128 == null) {
					_oEAN128 = new EAN128(_Codigo);
					_oEAN128._Load();
				} else {
					if (Convert.ToString(_oEAN128._Claves._Articulo._Valor) != _Codigo) {
						_oEAN128._Claves._Articulo._Valor = _Codigo;
						_oEAN128._Load();
					}
				}
				_AddManteTRel(_oEAN128);
				return _oEAN128;
			}
		}
		/// <summary>Ofertas del Artículo</summary>
		public Ofertas _Ofertas {
			get {
				if (_oOfertas == null) {
					_oOfertas = new Ofertas(this);
					_oOfertas._Load();
				} else {
					if (Convert.ToString(_oOfertas._Claves._Articulo._Valor) != _Codigo) {
						_oOfertas._Claves._Articulo._Valor = _Codigo;
						_oOfertas._Load();
					}
				}
				_AddManteTRel(_oOfertas);
				return _oOfertas;
			}
		}
		/// <summary>Escandallos del Artículo</summary>
		public Escandallos _Escandallos {
			get {
				if (_oEscandallos == null) {
					_oEscandallos = new Escandallos(_Codigo);
					_oEscandallos._Load();
				} else {
					if (Convert.ToString(_oEscandallos._Claves._Articulo._Valor) != _Codigo) {
						_oEscandallos._Claves._Articulo._Valor = _Codigo;
						_oEscandallos._Load();
					}
				}
				_AddManteTRel(_oEscandallos);
				return _oEscandallos;
			}
		}
		/// <summary>Precios de Tarifas</summary>
		public Precios															_Precios {
			get {
				if (_oPrecios == null) {
					_oPrecios = new Precios(this);
					_oPrecios._Load();
					// Recalculates right after the first load so that every tariff has a row, even
					// when the article has no price stored for it.
					_RecalculaPVP();
				} else {
					// The cached collection is reused while the article code stays the same. When
					// the code has changed, the key is updated and the data is reloaded in place
					// instead of being created again.
					if (Convert.ToString(_oPrecios._Claves._Articulo._Valor) != _Codigo) {
						_oPrecios._Claves._Articulo._Valor = _Codigo;
						_oPrecios._Load();
						_RecalculaPVP();
					}
				}
				_AddManteTRel(_oPrecios);
				return _oPrecios;
			}
		}
		/// <summary>Ultimos Precios Articulos</summary>
		public UltimosCostes													_UltimosCostes {
			get {
				if (_oUltimosCostes == null) {
					_oUltimosCostes = new UltimosCostes(this);
					_oUltimosCostes._Load();
				} else {
					if (Convert.ToString(_oUltimosCostes._Claves._Articulo._Valor) != _Codigo) {
						_oUltimosCostes._Claves._Articulo._Valor = _Codigo;
						_oUltimosCostes._Load();
					}
				}
				_AddManteTRel(_oUltimosCostes);
				return _oUltimosCostes;
			}
		}
		/// <summary>Precios de color y talla</summary>
		public PreciosTyC														_PreciosTyC {
			get {
				if (_oPreciosTyC == null) {
					_oPreciosTyC = new PreciosTyC(this);
					_oPreciosTyC._Load();
					// Size/colour prices are recalculated after each load, in the same way as the
					// tariff prices.
					_RecalculaPreciosTyC();
				} else {
					if (Convert.ToString(_oPreciosTyC._Claves._Articulo._Valor) != _Codigo) {
						_oPreciosTyC._Claves._Articulo._Valor = _Codigo;
						_oPreciosTyC._Load();
						_RecalculaPreciosTyC();
					}
				}
				_AddManteTRel(_oPreciosTyC);
				return _oPreciosTyC;
			}
		}
		/// <summary>Imagenes multimedia</summary>
		public Imagenes															_Imagenes {
			get {
				if (_oImagenes == null) {
					_oImagenes = new Imagenes(_Codigo);
					_oImagenes._Load();
				} else {
					if (Convert.ToString(_oImagenes._Claves._Articulo._Valor) != _Codigo) {
						_oImagenes._Claves._Articulo._Valor = _Codigo;
						_oImagenes._Load();
					}
				}
				_AddManteTRel(_oImagenes);
				return _oImagenes;
			}
		}
		/// <summary>Stock máximo, mínimo y punto de pedido</summary>
		public StockMaxMinAlmacen						_StockMaxMinAlmacen {
			get {
				if (_oStockMaxMinAlmacen == null) {
					_oStockMaxMinAlmacen = new StockMaxMinAlmacen(_Codigo);
					_oStockMaxMinAlmacen._Load();
				} else {
					if (Convert.ToString(_oStockMaxMinAlmacen._Claves._Articulo._Valor) != _Codigo) {
						_oStockMaxMinAlmacen._Claves._Articulo._Valor = _Codigo;
						_oStockMaxMinAlmacen._Load();
					}
				}

				_AddManteTRel(_oStockMaxMinAlmacen);
				return _oStockMaxMinAlmacen;
			}
		}
		/// <summary>Conjunto de EAN cuando hay pesos</summary>
		public EANPesos														_EANPesos {
			get {
				if (_oEANPesos == null) {
					_oEANPesos = new EANPesos(_Codigo);
					_oEANPesos._Load();
				} else {
					if (Convert.ToString(_oEANPesos._Claves._Articulo._Valor) != _Codigo) {
						_oEANPesos._Claves._Articulo._Valor = _Codigo;
						_oEANPesos._Load();
					}
				}
				_AddManteTRel(_oEANPesos);
				return _oEANPesos;
			}
		}
		/// <summary>Conjunto de Tallas</summary>
		public ArticuloTallas											_ArticuloTallas {
			get {
				if (_oArticuloTallas == null) {
					_oArticuloTallas = new ArticuloTallas(_Codigo);
					_oArticuloTallas._Load();
				} else {
					if (Convert.ToString(_oArticuloTallas._Claves._Articulo._Valor) != _Codigo) {
						_oArticuloTallas._Claves._Articulo._Valor = _Codigo;
						_oArticuloTallas._Load();
					}
				}
				_AddManteTRel(_oArticuloTallas);
				return _oArticuloTallas;
			}
		}
		/// <summary>Conjunto de Colores</summary>
		public ArticuloColores											_ArticuloColores {
			get {
				if (_oArticuloColores == null) {
					_oArticuloColores = new ArticuloColores(_Codigo);
					_oArticuloColores._Load();
				} else {
					if (Convert.ToString(_oArticuloColores._Claves._Articulo._Valor) != _Codigo) {
						_oArticuloColores._Claves._Articulo._Valor = _Codigo;
						_oArticuloColores._Load();
					}
				}
				_AddManteTRel(_oArticuloColores);
				return _oArticuloColores;
			}
		}
		/// <summary>Conjunto de Idiomas</summary>
		public Idiomas															_Idiomas {
			get {
				if (_oIdiomas == null) {
					_oIdiomas = new Idiomas(_Codigo);
					_oIdiomas._Load();
				} else {
					if (Convert.ToString(_oIdiomas._Claves._Articulo._Valor) != _Codigo) {
						_oIdiomas._Claves._Articulo._Valor = _Codigo;
						_oIdiomas._Load();
					}
				}
				_AddManteTRel(_oIdiomas);
				return _oIdiomas;
			}
		}
		/// <summary>Referencias de proveedor</summary>
		public Referencias													_Referencias {
			get {
				if (_oReferencias == null) {
					_oReferencias = new Referencias(this);
					_oReferencias._Load();
				} else {
					if (Convert.ToString(_oReferencias._Claves._Articulo._Valor) != _Codigo) {
						_oReferencias._Claves._Articulo._Valor = _Codigo;
						_oReferencias._Load();
					}
				}
				_AddManteTRel(_oReferencias);
				return _oReferencias;
			}
		}
		/// <summary>Categorias sectoriales del Artículo</summary>
		public Categorias _Categorias {
			get {
				if (_oCategorias == null) {
					_oCategorias = new Categorias(_Codigo);
					_oCategorias._ewMantePrincipal = this;
					_oCategorias._Load();
				} else {
					if (Convert.ToString(_oCategorias._Claves._Articulo._Valor) != _Codigo) {
						_oCategorias._Claves._Articulo._Valor = _Codigo;
						_oCategorias._Load();
					}
				}
				_AddManteTRel(_oCategorias);
				return _oCategorias;
			}
		}
		#endregion

		#region Datos Datatables
		/// <summary>Indica si tiene alguna agrupación creada</summary>
		public bool														_TieneAgrupaciones {
			get {
				if(!_lCajas || !_Torbetro) {
					return false;
				}
				// Only looked up when the tills module is on and _Torbetro is true. Otherwise the
				// article counts as having no groupings. A non-blank CODIGO means at least one
				// grouping row exists.
				return !string.IsNullOrWhiteSpace(DB.SQLValor("AGRUPERP", "ARTICULO", _Codigo, "CODIGO", "TPV").ToString());
			}
		}

		/// <summary>Nombre de la marca en artículos BBDD GESTION</summary> 
		public string														_NombreMarca {
			get {
				// Read again from MARCAS on every access, so it follows changes to the MARCA
				// field. The result is trimmed.
				_cNombreMarca = Convert.ToString(DB.SQLValor("MARCAS", "CODIGO", _Campo("MARCA").ToString(), "NOMBRE")).Trim();
				return _cNombreMarca;
			}
		}
		/// <summary>Nombre de la familia en artículos BBDD GESTION</summary>
		public string													_NombreFamilia {
			get {
				// Read again from FAMILIAS on every access and trimmed, in the same way as the
				// brand name.
				_cNombreFamilia = Convert.ToString(DB.SQLValor("FAMILIAS", "CODIGO", _Campo("FAMILIA").ToString(), "NOMBRE")).Trim();
				return _cNombreFamilia;
			}
		}
		/// <summary>Pilla al main si el producto debe juntarse en el visor de ventas de TPV o no</summary>
		public bool														_Juntar_en_Ventas {
			get {
				//si no tiene valor, miramos si tiene color o peso que el valor sera false
				DataTable loDtt = new DataTable();
				DB.SQLExec(" select juntar " + " from " + DB.SQLDatabase("TPV", "ART_REST") + " where articulo=" + DB.SQLString(_Codigo), ref loDtt);
				// When the article has no ART_REST row, the default is to group lines only if it
				// has neither weight nor sizes/colours. That default is not written back to
				// ART_REST.
				if (loDtt == null || loDtt.Rows.Count == 0) {
					_lJuntar_en_Ventas = !(_Con_Peso) && !(_Con_TallasyColores);
				} else {
					_lJuntar_en_Ventas = Convert.ToBoolean(loDtt.Rows[0]["juntar"]);
				}

				//disposing
				FUNCTIONS._DisposeDatatable(loDtt);

				return _lJuntar_en_Ventas;
			}
			set {
				DataTable loDtt = new DataTable();
				DB.SQLExec(" select juntar " + " from " + DB.SQLDatabase("TPV", "ART_REST") + " where articulo=" + DB.SQLString(_Codigo), ref loDtt);
				// Acts as an upsert. It inserts the ART_REST row the first time and updates the
				// juntar column after that.
				if (loDtt == null || loDtt.Rows.Count == 0) {
					//NO tiene ningún registro vinculado
					DB.SQLExec(" Insert into " + DB.SQLDatabase("TPV", "ART_REST") + " (articulo, juntar) " + " Values (" + DB.SQLString(_Codigo) + "," + DB.SQLString(value) + ")");
				} else {
					DB.SQLExec(" Update " + DB.SQLDatabase("TPV", "ART_REST") + " set " + " juntar = " + DB.SQLString(value) + " where articulo = " + DB.SQLString(_Codigo));
				}
				//disposing
				FUNCTIONS._DisposeDatatable(loDtt);
			}
		}
		#endregion

		#region Datos Globales
		/// <summary>Valor para saber si es Con Color o no</summary>
		public bool														_lColor {
			get {
				return __lColor;
			}
			set {
				__lColor = value;
			}
		}
		#endregion

		#region DIVISA
		/// <summary>Monedas generales que tiene la empresa</summary>
		public DataTable															_DtMonedas {
			get {
				// The company currencies are read once and cached. liberarRecursos disposes them.
				if(_oDtMonedas == null) { //metemos la lista de monedas de la empresa
					_oDtMonedas = Divisa._Monedas();
				}
				return _oDtMonedas;
			}
		}
		/// <summary>Máscara del precio máximo</summary>
		public ewMascara											_DivisaMascaraPrecio {
			get {
				if (_oDivisaMascaraPrecio == null) {
					// A single call fills both the price mask and the amount mask, so reading
					// either getter first also fills the other one.
					Divisa._obtenerMascarasMaximas(out _oDivisaMascaraPrecio, out _oDivisaMascaraImporte, "");
				}
				return _oDivisaMascaraPrecio;
			}
		}
		/// <summary>Máscara del importe máximo</summary>
		public ewMascara											_DivisaMascaraImporte {
			get {
				if (_oDivisaMascaraImporte == null) {
					Divisa._obtenerMascarasMaximas(out _oDivisaMascaraPrecio, out _oDivisaMascaraImporte, "");
				}
				return _oDivisaMascaraImporte;
			}
		}
		/// <summary>Máscara máxima posible del precio máximo de las monedas de las tarifas disponibles configurables</summary>
		public ewMascara											_DivisaMascaraPrecioTarifas {
			get {
				// The cached price mask and amount mask are filled together from the currencies of
				// all tariffs. The mask is the widest one across those currencies.
				if (_oDivisaMascaraPrecioTarifas == null) {
					brinoria.listados.Listados.Tarifas loTarifas = new brinoria.listados.Listados.Tarifas();
					DataTable ldtTarifas = loTarifas._GetTarifas();
					// Yields one entry per tariff row, so a currency can appear several times.
					List<string> laMonedas = ldtTarifas.AsEnumerable().Select(r => r.Field<string>("moneda")).ToList();

					Divisa._obtenerMascarasMaximasLista(out _oDivisaMascaraPrecioTarifas, out _oDivisaMascaraImporteTarifas, laMonedas);

					//Disposing
					FUNCTIONS._DisposeDatatable(ldtTarifas);
					laMonedas.Clear();
					laMonedas = null;
				}
				return _oDivisaMascaraPrecioTarifas;
			}
		}
		/// <summary>Máscara máxima posible del importe máximo de las monedas de las tarifas disponibles configurables</summary>
		public ewMascara											_DivisaMascaraImporteTarifas {
			get {
				if (_oDivisaMascaraImporteTarifas == null) {
					brinoria.listados.Listados.Tarifas loTarifas = new brinoria.listados.Listados.Tarifas();
					DataTable ldtTarifas = loTarifas._GetTarifas();
					List<string> laMonedas = ldtTarifas.AsEnumerable().Select(r => r.Field<string>("moneda")).ToList();

					Divisa._obtenerMascarasMaximasLista(out _oDivisaMascaraPrecioTarifas, out _oDivisaMascaraImporteTarifas, laMonedas);

					//Disposing
					FUNCTIONS._DisposeDatatable(ldtTarifas);
					laMonedas.Clear();
					laMonedas = null;
				}
				return _oDivisaMascaraImporteTarifas;
			}
		}
		#endregion

		#region Ean
		/// <summary>
		/// Flag de modificación de las referencias de proveedor
		/// </summary>
		protected internal bool _ModifReferpro {
			get {
				return _lModifReferpro;
			}
			set {
				_lModifReferpro = value;
			}
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>Constructor requerido por el framework de .NET y por la clase BindingSource</summary>
		public Articulo() {
			InicializarPropiedades();
			_Codigo = string.Empty;
			_Talla = string.Empty;
			_Color = string.Empty;
			Inicialitzar_Variables();
		}
		/// <summary>Constructor por defecto</summary>
		/// <param name="tcCodigo">Código del artículo a inicializar</param>
		/// <param name="tcTalla">Código de la talla a inicializar</param>
		/// <param name="tcColor">Código del color a inicializar</param>
		public Articulo(string tcCodigo, string tcTalla = "", string tcColor = "") {
			InicializarPropiedades();

			// A null or empty code becomes an empty string. Any other code is trimmed, and so are
			// the size and colour.
			_Codigo = (string.IsNullOrEmpty(tcCodigo) ? string.Empty : tcCodigo.Trim());
			_Talla = (string.IsNullOrEmpty(tcTalla) ? string.Empty : tcTalla.Trim());
			_Color = (string.IsNullOrEmpty(tcColor) ? string.Empty : tcColor.Trim());
			Inicialitzar_Variables();
		}
		public Articulo(IGestionTipoIVA toTipoIVA, IObra toObra = null) {
			InicializarPropiedades();

			_Codigo = string.Empty;
			_Talla = string.Empty;
			_Color = string.Empty;
			// The VAT and project sources are kept for the account-relation logic. The project
			// source is optional.
			_oTipoIVACuentaRel = toTipoIVA;
			_oTipoIVAObraCuentaRel = toObra;

			Inicialitzar_Variables();
		}
		public Articulo(bool tlLinkadoFormulario) {
			// The flag is passed to InicializarPropiedades before the keys are set.
			InicializarPropiedades(tlLinkadoFormulario);

			_Codigo = string.Empty;
			_Talla = string.Empty;
			_Color = string.Empty;
			Inicialitzar_Variables();
		}

		public Articulo(bool tlLinkadoFormulario, IGestionTipoIVA toTipoIVA, IObra toObra = null) {
			InicializarPropiedades(tlLinkadoFormulario);

			_Codigo = string.Empty;
			_Talla = string.Empty;
			_Color = string.Empty;
			_oTipoIVACuentaRel = toTipoIVA;
			_oTipoIVAObraCuentaRel = toObra;

			Inicialitzar_Variables();
		}

		public Articulo(bool tlLinkadoFormulario, string tcCodigo, string tcTalla = "", string tcColor = "") {
			InicializarPropiedades(tlLinkadoFormulario);

			_Codigo = (string.IsNullOrEmpty(tcCodigo) ? string.Empty : tcCodigo.Trim());
			_Talla = (string.IsNullOrEmpty(tcTalla) ? string.Empty : tcTalla.Trim());
			_Color = (string.IsNullOrEmpty(tcColor) ? string.Empty : tcColor.Trim());
			Inicialitzar_Variables();
		}
		#endregion

		#region Destructors
		/// <summary> Finalizador </summary>
		~Articulo() {
			// The finalizer and Dispose share the disposed flag, so resources are released only
			// once.
			if (!this.disposed) {
				liberarRecursos();
				disposed = true;
			}
		}

		/// <summary> Dispose </summary>
		public new void Dispose() {
			if (!this.disposed) {
				liberarRecursos();
				disposed = true;
			}
			// Suppressing finalization here means the finalizer never runs after an explicit
			// Dispose.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Libera todos los recursos
		/// </summary>
		private void liberarRecursos() {

			// A collection is emptied and released only when both it and its _Items exist.
			// Otherwise the reference is left as it is.
			if (_oBarras != null && _oBarras._Items != null) {
				_oBarras._Items.Clear();
				_oBarras = null;
			}
			if (_oEAN128 != null && _oEAN128._Items != null) {
				_oEAN128._Items.Clear();
				_oEAN128 = null;
			}
			if (_oOfertas != null && _oOfertas._Items != null) {
				_oOfertas._Items.Clear();
				_oOfertas = null;
			}
			if (_oEscandallos != null && _oEscandallos._Items != null) {
				_oEscandallos._Items.Clear();
				_oEscandallos = null;
			}
			if (_oPrecios != null && _oPrecios._Items != null) {
				_oPrecios._Items.Clear();
				_oPrecios = null;
			}
			if (_oCategorias != null && _oCategorias._Items != null) {
				_oCategorias._Items.Clear();
				_oCategorias = null;
			}
			if (_oEANPesos != null && _oEANPesos._Items != null) {
				_oEANPesos._Items.Clear();
				_oEANPesos = null;
			}
			if (_oArticuloColores != null && _oArticuloColores._Items != null) {
				_oArticuloColores._Items.Clear();
				_oArticuloColores = null;
			}
			if (_oArticuloTallas != null && _oArticuloTallas._Items != null) {
				_oArticuloTallas._Items.Clear();
				_oArticuloTallas = null;
			}
			if (_oIdiomas != null && _oIdiomas._Items != null) {
				_oIdiomas._Items.Clear();
				_oIdiomas = null;
			}
			if (_oStockMaxMinAlmacen != null && _oStockMaxMinAlmacen._Items != null) {
				_oStockMaxMinAlmacen._Items.Clear();
				_oStockMaxMinAlmacen = null;
			}
			if (_oImagenes != null && _oImagenes._Items != null) {
				_oImagenes._Items.Clear();
				_oImagenes = null;
			}
			if(_oListCamposAdicionales != null && _oListCamposAdicionales._ListaCampos != null) {
				_oListCamposAdicionales._ListaCampos.Clear();
				_oListCamposAdicionales = null;
			}
			if(_DicCargaManteTRel != null) {
				_DicCargaManteTRel.Clear();
				_DicCargaManteTRel = null;
			}
			if(_dictBarras != null) {
				_dictBarras.Clear();
				_dictBarras = null;
			}
			if (_dicModifPvp != null) {
				_dicModifPvp.Clear();
				_dicModifPvp = null;
			}
			//Disposing todos los datatables
			FUNCTIONS._DisposeDatatable(_oDtTarifas);
			FUNCTIONS._DisposeDatatable(_oDtTcps);
			FUNCTIONS._DisposeDatatable(_oDtMonedas);
		}


		#endregion

		#region MÈtodes Públics
		/// <summary>Cargar los datos del catálogo BBDD GESTION</summary>
		public override void _Load() {

			// The pre-load actions run before the base load and the post-load actions run after
			// it. The post-load actions see the freshly loaded fields.
			accionesPreLoad();

			base._Load();

			accionesPostLoad();
		}
		/// <summary>
		/// Carga los precios del artículo
		/// </summary>
		public void _LoadPrecios() {
			if (_oPrecios != null) {
				// Only collections already bound to a grid are reloaded in place, so the bound
				// object is kept. The others are set to null, and the next property access loads
				// them again lazily.
				if (_oPrecios._Grid != null) {
					_oPrecios._Claves._Articulo._Valor = _Codigo;
					cargarManteTRel(_oPrecios);
					_RecalculaPVP();
				} else {
					_oPrecios = null;
				}
			}
			if (_oPreciosTyC != null) {
				if (_oPreciosTyC._Grid != null) {
					_oPreciosTyC._Claves._Articulo._Valor = _Codigo;
					cargarManteTRel(_oPreciosTyC);
					_RecalculaPreciosTyC();
				} else {
					_oPreciosTyC = null;
				}
			}
		}
		/// <summary>Actualiza los precios de la variable _Precios de acuerdo con las tarifas actuales .</summary>
		public void _RecalculaPVP() {
			// An article with no code has no prices, so the collection is left untouched.
			if (string.IsNullOrWhiteSpace(_Codigo)) {
				return;
			}
			DataTable ldtTarifas = _GetTarifas();
			//Obtenemos el Grid de Precios a reflejar en los precios y lo borramos
			List<Precios.Precio> loPrecios = _Precios._Items.ToList<Precios.Precio>();
			_Precios._Items.Clear();

			foreach (DataRow loRow in ldtTarifas.Rows) {
				string lcTarifa = Convert.ToString(loRow["CODIGO"]);
				//si ya existía antes también lo metemos en la coleccion, ya todos deben estar reflejados
				Precios.Precio loPrecio = loPrecios.Where(loRowPrecios => loRowPrecios._Tarifa == lcTarifa).FirstOrDefault();
				// A tariff with no existing price gets a new row carrying its name, currency and
				// calculation type from TARIFAS. An existing row keeps its price and calculation
				// type, and only its name and currency are refreshed.
				if (loPrecio == null) {
					loPrecio = _Precios._Items.AddNew();
					loPrecio._Nombre = Convert.ToString(loRow["NOMBRE"]);
					loPrecio._Tarifa = lcTarifa;
					loPrecio._Articulo = _Codigo;
					loPrecio._Moneda = Convert.ToString(loRow["MONEDA"]);
					loPrecio._TipoCalc = Convert.ToInt16(loRow["TIPOCALC"]);
				} else {
					loPrecio._Nombre = Convert.ToString(loRow["NOMBRE"]);
					loPrecio._Moneda = Convert.ToString(loRow["MONEDA"]);
					_Precios._Items.Add(loPrecio);
				}
			}//foreach (DataRow loRow in ldtTarifas.Rows)
			// Runs after every rebuild, so stock data is refreshed whenever prices are
			// recalculated.
			Obtener_Stock(true);
		}
		/// <summary>Recalcula los precios de la variable _PreciosTyC.</summary>
		public void _RecalculaPreciosTyC() {
			if (string.IsNullOrWhiteSpace(_Codigo)) {
				return;
			}
			_PreciosTyC._Recalcular();
		}
		/// <summary> Devuelve la tabla GESTION/TARIFAS y la deja en cache</summary>
		/// <returns>La tabla GESTION/TARIFAS</returns>
		private DataTable _GetTarifas() {
			// TARIFAS is read once per instance and kept in _oDtTarifas. Tariffs created later are
			// not seen until a new instance is made. liberarRecursos disposes the table.
			if (_oDtTarifas == null) {
				_oDtTarifas = new DataTable();
				DB.SQLExec(string.Format("SELECT * FROM {0}", DB.SQLDatabase("GESTION", "TARIFAS")), ref _oDtTarifas);
			}
			return _oDtTarifas;
		}

		/// <summary> Devuelve la tabla COMUNES/TCP y la deja en cache</summary>
		/// <returns>La tabla COMUNES/TCP</returns>
		private DataTable _GetTcps() {
			// COMUNES/TCP is cached per instance in the same way as the tariffs.
			if (_oDtTcps == null) {
				_oDtTcps = new DataTable();
				DB.SQLExec(string.Format("SELECT * FROM {0}", DB.SQLDatabase("COMUNES", "TCP")), ref _oDtTcps);
			}
			return _oDtTcps;
		}
		/// <summary>Elimina los precios de talla y color del color indicado</summary>
		/// <param name="loColor">Color a eliminar</param>
		public void _RemoveColor(ArticuloColores.ArticuloColor loColor) {
			//Obtenemos el Grid de Precios a reflejar en los precios y lo borramos
			List<PreciosTyC.PrecioTyC> loPreciosTyC = _PreciosTyC._Items.ToList<PreciosTyC.PrecioTyC>();
			_PreciosTyC._Items.Clear();
			foreach (var loPrice in loPreciosTyC) {
				if (loPrice._Color != loColor._Color) {
					_PreciosTyC._Items.Add(loPrice);
				}
			}//foreach (var loPrice in loPreciosTyC)
		}
		/// <summary>Elimina Talla</summary>
		public void _RemoveTalla(ArticuloTallas.ArticuloTalla loTalla) {
			// Rebuilds the collection from a copy, keeping only the rows that pass the comparison
			// below.
			List<PreciosTyC.PrecioTyC> loPreciosTyC = _PreciosTyC._Items.ToList<PreciosTyC.PrecioTyC>();
			_PreciosTyC._Items.Clear();
			foreach (var loPrice in loPreciosTyC) {
				if (loPrice._Talla != loTalla._Talla) {
					_PreciosTyC._Items.Add(loPrice);
				}
			}//foreach (var loPrice in loPreciosTyC)
		}

		public static bool														_ExisteArticulo(string tcArticulo) {
			// A blank code never exists.
			if (string.IsNullOrWhiteSpace(tcArticulo)) {
				return false;
			}
			// Trailing spaces are ignored on both sides. Leading spaces and letter case still take
			// part in the comparison.
			return Convert.ToString(DB.SQLValor("articulo", "codigo", tcArticulo, "codigo")).TrimEnd() == tcArticulo.TrimEnd();
		}
		#endregion
	}
	#endregion

}
