/*
 * Models a stock transfer between an origin and a destination warehouse, with a header kept in the
 * base class's field dictionary (table C_ALBATR) and lines in the nested detail class (table
 * D_ALBATR). The header setters write into _lisCampos entries. Once a number exists, a change to
 * the date, either warehouse, the work or the operator triggers a header update through one shared
 * handler. A line edited outside loading saves itself and then posts two stock movements through
 * its Update_Stocks helper: AlbaTrasOri for the origin warehouse and AlbaTrasDest for the
 * destination. Document numbers come from the TRASPASO counter on the company row, which is raised
 * or lowered with direct SQL.
 */
using brinoria.db;

using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.global;
using brinoria.ewbase;
using brinoria.interficies;

namespace velnetor {
	// ****************************************************************************************************************
	// Albaranes de Traspaso
	// ****************************************************************************************************************
	public class AlbaranTraspaso : DocumentoBase {

		/// <summary>
		/// Shared by every instance and by the nested line class. It supplies the company code, the
		/// optional line columns, the cost valuation method and the operator requirement used
		/// throughout the document.
		/// </summary>
		public static FuncsDocsStock _DocStockConfig = new FuncsDocsStock();

		public int _TipoValoracion;

		// *********************************************************************************
		// Campos de cabecera
		// *********************************************************************************

		public string _Empresa { get {
									// Each header property reads and writes through the base
									// class's _lisCampos dictionary. When the key is absent, the
									// getter returns an empty string and the setter does nothing,
									// so an unknown field never throws.
									if (_lisCampos.ContainsKey("EMPRESA")) {
										return Convert.ToString(_lisCampos["EMPRESA"]._NewVal);
									}
									return string.Empty;
								}
								set {
									if (_lisCampos.ContainsKey("EMPRESA")) {
										_lisCampos["EMPRESA"]._NewVal = value;
									}
								}
							}

		/// <summary>
		/// Albarán
		/// </summary>
		[ReportProperty("Numero", "", "NUMERO:")]
		public string _Numero { get {
									if (_lisCampos.ContainsKey("NUMERO")) {
										return Convert.ToString(_lisCampos["NUMERO"]._NewVal);
									}
									return string.Empty;
								}
								set {
									if (_lisCampos.ContainsKey("NUMERO")) {
										// Runs before the value is stored: AsignarValoresClave
										// fills a blank company from the stock configuration and,
										// when a form is attached, reloads the document.
										AsignarValoresClave();
										
										// The number is stored right-aligned to width 10, so "42"
										// becomes eight spaces followed by "42".
										// _Comprobar_Existe_Documento and _Resta_Numero pad the
										// same way so that their lookups match.
										value = value.PadLeft(10);
										_lisCampos["NUMERO"]._NewVal = value;
									}
								}
							}

		/// <summary>
		/// Fecha
		/// </summary>
		[ReportProperty("Fecha", "", "FECHA:")]
		public DateTime _Fecha { get {
									if (_lisCampos.ContainsKey("FECHA")) {
										// Only the date part is kept; with no FECHA field the
										// getter falls back to today's date.
										return Convert.ToDateTime(_lisCampos["FECHA"]._NewVal).Date;
									}
									return DateTime.Now.Date;
								}
								set {
									if (_lisCampos.ContainsKey("FECHA")) {
										BindingList<AlbaranTraspasoDetalle.Linia> loLineas = _Detalle._Items;
										// Sets _Error_Message when the document is not empty and
										// at least one line has units other than zero.
										// _Documento_Vacio treats a document without a number as
										// empty.
										if(!_Documento_Vacio() && loLineas.Where(loEle => loEle._Unidades != 0.0M).Count() > 0) {
											_Error_Message = "No se permite cambiar de fecha cuando hay líneas con unidades informadas.";
										}

										_lisCampos["FECHA"]._NewVal = value.Date;
									}
								}
							}


		/// <summary>
		/// Almacén
		/// </summary>
		public string _Almacen { get {
								// Read-only alias of the origin warehouse, matching the line-level
								// _Almacen further down.
								return _Almorig;
							}
		}

		/// <summary>
		/// Almacén
		/// </summary>
		[ReportProperty("Almorig", "", "ALMORIG:")]
		public string _Almorig { get {
									if (_lisCampos.ContainsKey("ALMORIG")) {
										return Convert.ToString(_lisCampos["ALMORIG"]._NewVal);
									}
									return string.Empty;
								}
								set {
									if (_lisCampos.ContainsKey("ALMORIG")) {
										_lisCampos["ALMORIG"]._NewVal = value;
										// Line costs are valued at the origin warehouse, so only a
										// real change recalculates every line's cost through
										// _Actualizar_Coste.
										if (_lisCampos["ALMORIG"]._Changed()) {
											_Detalle._Actualizar_Coste();
										}
									}
								}
							}

		/// <summary>
		/// Almacén destino
		/// </summary>
		[ReportProperty("Almdest", "", "ALMDEST:")]
		public string _Almdest { get {
									if (_lisCampos.ContainsKey("ALMDEST")) {
										return Convert.ToString(_lisCampos["ALMDEST"]._NewVal);
									}
									return string.Empty;
								}
								set {
									if (_lisCampos.ContainsKey("ALMDEST")) {
										_lisCampos["ALMDEST"]._NewVal = value;
									}
								}
							}

		/// <summary>
		/// obra
		/// </summary>
		[ReportProperty("Obra", "", "OBRA:")]
		public string _Obra { get {
									if (_lisCampos.ContainsKey("OBRA")) {
										return Convert.ToString(_lisCampos["OBRA"]._NewVal);
									}
									return string.Empty;
								}
								set {
									if (_lisCampos.ContainsKey("OBRA")) {
										_lisCampos["OBRA"]._NewVal = value;
									}
								}
							}

		/// <summary>
		/// Operario
		/// </summary>
		[ReportProperty("Operario", "", "OPERARIO:")]
		public string _Operario { get {
									if (_lisCampos.ContainsKey("OPERARIO")) {
										return Convert.ToString(_lisCampos["OPERARIO"]._NewVal);
									}
									return string.Empty;
								}
								set {
									if (_lisCampos.ContainsKey("OPERARIO")) {
										_lisCampos["OPERARIO"]._NewVal = value;
									}
								}
							}

		/// <summary>
		/// Observaciones del documento
		/// </summary>
		[ReportProperty("Observaciones", "", "OBSERVACIONES:")]
		public string _Observaciones { get {
										if(_lisCampos.ContainsKey("OBSERVACIO")) {
											return Convert.ToString(_lisCampos["OBSERVACIO"]._NewVal);
										}
										return string.Empty;
									}
									set {
										if(_lisCampos.ContainsKey("OBSERVACIO")) {
											_lisCampos["OBSERVACIO"]._NewVal = value;
										}
									}
								}

		/// <summary>
		/// Almacén Origen
		/// </summary>
		public string _AlmacenOrigen { get {
									// Both aliases route through _Almorig and _Almdest, so setting
									// the origin here also triggers the cost recalculation.
									return _Almorig;
								}
								set {
									_Almorig = value;
								}
							}

		/// <summary>
		/// Almacén Destino
		/// </summary>
		public string _AlmacenDestino {   get {
											return _Almdest;
									   }
									   set {
											_Almdest = value;
									   }
							   }

		/// <summary>
		/// Returns the detail's item list typed as dynamic, so callers use it without casting to
		/// the line type.
		/// </summary>
		public dynamic _Lineas {
								get {
									return detalleDocumento._Items;
								}
							}
		public ewBonotera _Navegacion {
								get {
									return Navegacion;
								}
		}

		// *********************************************************************************
		// Tipo de documento
		// *********************************************************************************
		public eTipoDocumentoGeneral _TipoDocumentoGeneral {
			get {
				return eTipoDocumentoGeneral.Stocks;
			}
		}

		// *********************************************************************************
		// Constructores
		// *********************************************************************************
		public AlbaranTraspaso() {
			// Navigation is limited to rows of the current company, taken from the global
			// wc_empresa variable.
			Navegacion._Condicion = "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false);

			// All five header fields share one handler, which rewrites the header only once a
			// document number exists.
			_lisCampos["FECHA"]._NewVal_Establecido += AlbaranTraspaso__NewVal_Establecido;
			_lisCampos["ALMORIG"]._NewVal_Establecido += AlbaranTraspaso__NewVal_Establecido;
			_lisCampos["ALMDEST"]._NewVal_Establecido += AlbaranTraspaso__NewVal_Establecido;
			_lisCampos["OBRA"]._NewVal_Establecido += AlbaranTraspaso__NewVal_Establecido;

			_lisCampos["OPERARIO"]._NewVal_Establecido += AlbaranTraspaso__NewVal_Establecido;
		}

		private void AlbaranTraspaso__NewVal_Establecido(object sender) {
			if (!string.IsNullOrWhiteSpace(_Numero)) {
				_Update_Cabecera();
			}
		}
		// *********************************************************************************

		public void _Show(Forms.frmNewAlbaranTraspaso formmante, bool nocargarewmante) {

			// La referencia del Formmante tiene que estar antes que la carga del documento
			_FormMante = formmante;

			// Navigation, the document reference and the line grid are attached before the form is
			// shown, so that a later _Cargar_Documento finds them in place.
			_FormMante.btNavegacion._Navegacion = Navegacion;
			_FormMante.Documento = this;
			detalleDocumento._Grid = _FormMante.mantegridLinies;
			
			_FormMante._Show();

			if (!string.IsNullOrWhiteSpace(_Codigo)) {
				if (_FormMante != null) {
					_FormMante._Cargar_Documento();
				}
			}
		}

		public override bool _Documento_Vacio() {
			// A document without a number counts as empty whatever the base check would say. The
			// header handler and the date setter both depend on this.
			if (string.IsNullOrWhiteSpace(_Numero)) {
				return true;
			}

			return base._Documento_Vacio();
		}

		// *********************************************************************************
		// Funciones de la clase - Solamente se volcar los campos que aceptan datos.
		// *********************************************************************************

		protected override void Inicializar() {
			// The composite key Empresa,Numero matches the filter keys of the detail class, which
			// loads lines by company and number.
			_Clave = "Empresa,Numero";
			_DataBase = "GESTION";
			_Tabla = "C_ALBATR";
			_TituloMantenimiento = "Albarán de traspaso";
			_Pantalla = "AlbaranTraspaso";
			_FormManteBaseType = typeof(Forms.frmNewAlbaranTraspaso);

			_DetalleDocumentoType = typeof(AlbaranTraspasoDetalle);
			_TypeLinea = typeof(AlbaranTraspasoDetalle.Linia);

			_ReportTitlePreview = _TituloMantenimiento;
			_ReportBase = "albarantraspaso";

			_NombreAddon = "EXTDOCBASE";
		}

		protected override void AsignarValoresClave() {
			// Called from the _Numero setter. A blank company is taken from the stock
			// configuration before the number is stored, then the attached form, if any, reloads
			// the document.
			if (string.IsNullOrWhiteSpace(_Empresa)) {
				_Empresa = _DocStockConfig._Empresa;
			}

			if (_FormMante != null) {
				_FormMante._Cargar_Documento();
			}
		}

		/// <summary>
		/// Detail of the transfer: a grid-bound list of lines keyed by company, number and line,
		/// stored in D_ALBATR.
		/// </summary>
		public class AlbaranTraspasoDetalle : ewManteTRel<AlbaranTraspasoDetalle.Linia, AlbaranTraspasoDetalle.Clave> {

			public delegate void _Error_Validar_AlbaranTraspasoDetalle_Handler(string tcErrorMessage);
			public event _Error_Validar_AlbaranTraspasoDetalle_Handler _Error_Validar_AlbaranTraspasoDetalle;

			public AlbaranTraspasoDetalle() {
				CrearEstructura();
			}

			public AlbaranTraspasoDetalle(string codigo) {
				CrearEstructura();
			}

			public AlbaranTraspaso _Parent {
				get {
					// The owning header, reached through the base class's main maintenance
					// reference. Lines use _Parent._Parent to read the header's date and
					// warehouses.
					return (AlbaranTraspaso)_ewMantePrincipal;
				}
			}

			public class Clave :IClaves {
				public ClaveTRel _Empresa { get; set; }
				public ClaveTRel _Numero { get; set; }
				public ClaveTRel _Linia { get; set; }

				/// <summary>
				/// Company and number act as filters shared with the header, while Linia is the
				/// per-line key.
				/// </summary>
				public Clave() {
					// ====< Cabecera >====
					this._Empresa = new ClaveTRel { _EsFiltro = true };
					this._Numero = new ClaveTRel {  _EsFiltro = true };

					// ====< Linia >====
					this._Linia = new ClaveTRel { _EsCampoLinea = true };
				}
			}

			private void CrearEstructura() {
				// Validation errors raised by the base class are forwarded to subscribers of
				// _Error_Validar_AlbaranTraspasoDetalle and the grid is then refreshed. With no
				// subscribers, the forwarding and the refresh are both skipped.
				_Error_Validar_Valor += AlbaranTraspasoDetalle__Error_Validar_Valor;

				this._DataBase = "GESTION";
				this._Tabla = "D_ALBATR";
				this._Condicion = "";
				this._Titulo_Browser = "Buscar ARTICULO";

				// Columns are added in this order: the three keys (Linia as an integer), then
				// article and name, then the optional columns chosen by the configuration, and
				// finally units and cost.
				_AddCampoTRel("_Empresa", "Empresa", false, true, true, "", gridColumnsTypes.Texto, null);
				_AddCampoTRel("_Numero", "Numero", false, true, true, "", gridColumnsTypes.Texto, null);
				_AddCampoTRel("_Linia", "Linia", false, true, true, "LINIA", gridColumnsTypes.Entero, null);

				_AddCampoTRel(_DocStockConfig._DefColumnas._Articulo);
				_AddCampoTRel(_DocStockConfig._DefColumnas._Nombre);

				// Optional columns follow the stock configuration; boxes are left out when _Torbetro
				// is on even if boxes are enabled.
				if (_DocStockConfig._Color) {
					_AddCampoTRel(_DocStockConfig._DefColumnas._Talla);
					_AddCampoTRel(_DocStockConfig._DefColumnas._Color);
				}
				if (_DocStockConfig._Cajas && !_DocStockConfig._Torbetro) {
					_AddCampoTRel(_DocStockConfig._DefColumnas._Cajas);
				}
				if (_DocStockConfig._Peso) {
					_AddCampoTRel(_DocStockConfig._DefColumnas._Peso);
				}

				_AddCampoTRel(_DocStockConfig._DefColumnas._Unidades);

				_AddCampoTRel(_DocStockConfig._DefColumnas._Coste);
				
			}

			private void AlbaranTraspasoDetalle__Error_Validar_Valor(string errorMessage) {
				if (_Error_Validar_AlbaranTraspasoDetalle != null) {
					_Error_Validar_AlbaranTraspasoDetalle(errorMessage);
					_Refresh("");
				}
			}
			// =================================================================================================================

			public override void _Load() {
				// The filter keys are copied from the header before base._Load, so only lines of
				// this company and number are read.
				AlbaranTraspaso oDoc = (AlbaranTraspaso)_ewMantePrincipal;

				// ====< Filtro >====
				this._Claves._Empresa._Valor = oDoc._Empresa;
				this._Claves._Numero._Valor = oDoc._Numero;

				base._Load();

				// Each loaded line records its date, article, colour, size and units in its
				// Update_Stocks helper before any edit. A later _Update_Stocks therefore starts
				// from the stored values.
				foreach (AlbaranTraspasoDetalle.Linia _Item in _Items) {
					_Item._InicializarValoresUpdate_Stock();
				}
			}

			public override bool _DeleteItem(Linia toItem) {
				// When the base removal succeeds, the line is written once more. _Delete then
				// zeroes its units, reposts both movements and removes the extension data.
				bool lbReturn = base._DeleteItem(toItem);

				if (lbReturn) {
					_UpdateItem(toItem);
					toItem._Delete();
				}

				return lbReturn;
			}

			/// <summary>
			/// Called when the origin warehouse changes. It writes only each line's _nCoste field,
			/// not the _Coste property.
			/// </summary>
			protected internal void _Actualizar_Coste() {
				foreach (Linia loItem in _Items) {
					loItem._nCoste._NewVal = loItem._Obtener_Coste();
				}
			}

			/// <summary>
			/// One transfer line. Most setters go through the base _SetValue with their property
			/// name, and ProcessLine branches on _Propertyprocessing to decide what to recalculate,
			/// save and refresh.
			/// </summary>
			public class Linia : LinTRelStock, IDocStockLinea, IDocumentLinea, IDocumentoLineaExtensiones {

				private string _privateEmpresa = "";
				public string _Empresa {
					get { return _privateEmpresa; }
					set {
						_SetValue(ref _privateEmpresa, value, "_Empresa");
					}
				}

				private string _privateNumero = "";
				public string _Numero {
					get { return _privateNumero; }
					set {
						_SetValue(ref _privateNumero, value, "_Numero");
					}
				}

				private int _privateLinia;
				public int _Linia {
					get { return _privateLinia; }
					set {
						// Unlike the other properties, the line number is assigned directly,
						// without _SetValue.
						_privateLinia = value;
					}
				}

				private string _privateArticulo = "";
				[ReportProperty("Articulo", "", "ARTICULO")]
				public string _Articulo {
					get { return _privateArticulo; }
					set {
						_SetValue(ref _privateArticulo, value, "_Articulo");
					}
				}

				private string _privateNombre = "";
				[ReportProperty("Nombre", "", "NOMBRE")]
				public string _Nombre {
					get { return _privateNombre; }
					set {
						_SetValue(ref _privateNombre, value, "_Nombre");
					}
				}

				private decimal _privateUnidades;
				[ReportProperty("Unidades", "", "UNIDADES")]
				public decimal _Unidades {
					get { return _privateUnidades; }
					set {
						_SetValue(ref _privateUnidades, value, "_Unidades");
					}
				}

				private string _privateTalla = "";
				[ReportProperty("Talla", "", "TALLA")]
				public string _Talla {
					get { return _privateTalla; }
					set {
						_SetValue(ref _privateTalla, value, "_Talla");
					}
				}

				private string _privateColor = "";
				[ReportProperty("Color", "", "COLOR")]
				public string _Color {
					get { return _privateColor; }
					set {
						_SetValue(ref _privateColor, value, "_Color");
					}
				}

				private decimal _privatePeso;
				[ReportProperty("Peso", "", "PESO")]
				public decimal _Peso {
					get { return _privatePeso; }
					set {
						_SetValue(ref _privatePeso, value, "_Peso");
					}
				}
				
				private decimal _privateCajas;
				[ReportProperty("Cajas", "", "CAJAS")]
				public decimal _Cajas {
					get { return _privateCajas; }
					set {
						_SetValue(ref _privateCajas, value, "_Peso");
					}
				}

				/// <summary>
				/// Holds the cost written by _Actualizar_Coste, kept apart from the backing field
				/// of the _Coste property.
				/// </summary>
				protected internal ewCampo _nCoste = new ewCampo();
				private decimal _privateCoste;
				[ReportProperty("Coste", "", "COSTE")]
				public decimal _Coste
				{
					get { return _privateCoste; }
					set {
						_SetValue(ref _privateCoste, value, "_Coste");
					}
				}

				Update_Stocks update_Stocks;

				protected internal brinoria.articulo.Articulo _oArti;
				public brinoria.articulo.Articulo _oArticulo {
					get {
						// Created once on first read and then cached. Code, size and colour are
						// copied only if an article code is already set at that moment.
						if (_oArti == null) {
							_oArti = new brinoria.articulo.Articulo();

							if (!string.IsNullOrWhiteSpace(this._Articulo)) {
								_oArti._Codigo = this._Articulo;
								_oArti._Talla = this._Talla;
								_oArti._Color = this._Color;
							}
						}
						return _oArti;
					}
					set {
						if (_oArti == null) {
							_oArti = new brinoria.articulo.Articulo();
						}

						_oArti = value;
					}

				}

				public bool _UsaSeries {
					get {
						// Both flags read the cached _oArti directly rather than through
						// _oArticulo, so they report false until the article object exists. Lots
						// also depend on the header date.
						return (_oArti != null ? _oArti._UsaSeries : false);
					}
					set {
						
					}
				}

				public bool _UsaLotes {
					get {
						if (_oArti != null) {
							return _oArti._Con_Lotes(_Parent._Parent._Fecha);
						}
						return false;
					}
					set {

					}
				}

				public bool _LinkForm {
					get {
						return ((AlbaranTraspaso)_Parent)._LinkForm;
					}
				}

				public dynamic _StockAlbTr {
					get {
						return _Parent._Parent;
					}
				}

				public string _AlmacenDestino {
					get {
						return _Parent._Parent._Almdest;
					}
				}

				public string _Almacen {
					get {
						return _Parent._Parent._Almorig;
					}
				}

				public string _NombreArticulo {
					get {
						return _Nombre;
					}
				}

				public DateTime _Fecha {
					get {
						return _Parent._Parent._Fecha;
					}
				}

				public int _UnidadesConSerie { get; set; }

				/// <summary>
				/// Returns the base class's _Linea, which is separate from this class's _Linia
				/// property.
				/// </summary>
				public int _LineaReal {
					get {
						return _Linea;
					}
				}

				public Linia() {
					// Each line owns its own Update_Stocks helper, initialised here.
					update_Stocks = new Update_Stocks();
					update_Stocks._InicializarPropiedades();
				}

				public override void ProcessLine() {
					// Choosing an article refreshes the cost before anything is saved.
					if (_Propertyprocessing == "_Articulo") {
						this._Coste = this._Obtener_Coste();
					}

					// Nothing is saved while the detail is loading. Otherwise each processed
					// change saves the row and posts stock. Unit changes also go to the delegated
					// extension handling. Edits to article, size, colour, units, boxes or weight
					// refresh the form's stock display.
					if (!_Parent._bIsLoading) {
						_Save();

						if(this._Propertyprocessing == "_Unidades") {
							string lcError = string.Empty;
							ExtensionesStocksExt.__Gestion_Delegada_Ext_Unidades(this, _Unidades, ref lcError);
						}

						if (this._Propertyprocessing == "_Articulo" || this._Propertyprocessing == "_Talla" || this._Propertyprocessing == "_Color" || this._Propertyprocessing == "_Unidades" || this._Propertyprocessing == "_Cajas" || this._Propertyprocessing == "_Peso" ) {
							if (_Parent._Parent._FormMante != null) {
								((Forms.frmNewAlbaranTraspaso)_Parent._Parent._FormMante)._Refrescar_Stock();
							}
						}
					}
				}

				protected internal decimal _Obtener_Coste() {
					decimal ldCoste = new decimal(0.0);
					decimal ldError = new decimal(0.0);

					// With _Torbetro the last cost is used; otherwise the configured valuation
					// applies, and a method not listed in the switch leaves cost at zero.
					if (_DocStockConfig._Torbetro) {
						ldCoste = Convert.ToDecimal(_oArticulo._Coste_Ultimo_TORBETRO(_Parent._Parent._Almorig, _Parent._Parent._Fecha));
					} else {
						_oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
						switch (_DocStockConfig._Valoracion) {
							case FuncsDocsStock._TipoCoste.PrecioMedioStock:
								ldCoste = _oArticulo._Coste_Medio_stock(_Parent._Parent._Almorig, _Parent._Parent._Fecha);
								break;
							case FuncsDocsStock._TipoCoste.UltimoCoste:
								ldCoste = _oArticulo._Coste_Ultimo(out ldError, _Parent._Parent._Almorig, _Parent._Parent._Fecha);
								break;
							case FuncsDocsStock._TipoCoste.PrecioMedioCompra:
								ldCoste = _oArticulo._Coste_Medio_Compra(_Parent._Parent._Almorig, _Parent._Parent._Fecha);
								break;
						}
					}
					return ldCoste;
				}
				
				public void _Update_Stocks() {
					// Only lines with an article post stock. The same units are posted twice under
					// the same number and date: first for the origin as AlbaTrasOri, then for the
					// destination as AlbaTrasDest.
					if (Fila_Plena()) {
						update_Stocks._Numero = _Numero;
						update_Stocks._Fecha._NewVal = _Parent._Parent._Fecha.Date;
						update_Stocks._Fecha._Update();
						update_Stocks._Articulo._Update(_Articulo);
						update_Stocks._Color._Update(_Color);
						update_Stocks._Talla._Update(_Talla);
						update_Stocks._Unidades._Update(_Unidades);



						// The warehouse field is overwritten between the two postings. For each
						// warehouse, the order _NewVal, _Update, _Documento and then the helper's
						// _Update must be kept.
						update_Stocks._Almacen._NewVal = _Parent._Parent._Almorig;
						update_Stocks._Almacen._Update();
						update_Stocks._Documento = Update_Stocks._TipoDocumento.AlbaTrasOri;
						update_Stocks._Update();

						update_Stocks._Almacen._NewVal = _Parent._Parent._Almdest;
						update_Stocks._Almacen._Update();
						update_Stocks._Documento = Update_Stocks._TipoDocumento.AlbaTrasDest;
						update_Stocks._Update();
					}
				}

				protected internal void _InicializarValoresUpdate_Stock() {
					// Sets the same fields as _Update_Stocks, except the warehouse, and posts
					// nothing. The helper's values then match the row as loaded.
					update_Stocks._Numero = _Numero;
					update_Stocks._Fecha._NewVal = _Parent._Parent._Fecha.Date;
					update_Stocks._Fecha._Update();
					update_Stocks._Articulo._NewVal = _Articulo;
					update_Stocks._Articulo._Update();
					update_Stocks._Color._NewVal = _Color;
					update_Stocks._Color._Update();
					update_Stocks._Talla._NewVal = _Talla;
					update_Stocks._Talla._Update();
					update_Stocks._Unidades._NewVal = _Unidades;
					update_Stocks._Unidades._Update();
				}

				public void _UpdateSilent(Dictionary<string, object> toValores) {
					// _NoSetValue is raised only while units are copied from an ewCampo under the
					// _nUnidades key. A missing key or a value of another type leaves units
					// unchanged. A conversion error is logged before the flag is cleared.
					this._NoSetValue = true;

					try {
						if (toValores.ContainsKey("_nUnidades")) {
							ewCampo loCampo = toValores["_nUnidades"] as ewCampo;
							if (loCampo != null) {
								_Unidades = Convert.ToDecimal(loCampo._NewVal);
							}
						}
					} catch (Exception ex) {
						DB.Registrar_Error(ex);
					}

					this._NoSetValue = false;
				}

				public bool _Save() {
					// Stock is posted only when the row update succeeds.
					bool ok = _Parent._UpdateItem(this);

					if (ok) {
						_Update_Stocks();
					}

					return ok;
				}

				public bool _Delete() {
					// Always returns true; the extension removal does not affect the result.
					bool ok = true;
					// Ponemos el campo a cero para que se borre la fila porque está a cero.
					this._privateUnidades = 0;
					this._Update_Stocks();

					// Gestionamos el borrado de la extensión
					ExtensionesStocksExt.__Delete_Extendido(this);
					
					return ok;
				}

				public override bool Fila_Plena() {
					// A line counts as filled as soon as it has an article code; rows without one
					// are never posted to stock.
					return !string.IsNullOrWhiteSpace(_Articulo);
				}

				public decimal _Obtener_Stock(string almacen) {
					// Returns 0 for a missing article or warehouse. Stock is computed at today's
					// date, not at the document date.
					if (string.IsNullOrWhiteSpace(_Articulo) || string.IsNullOrWhiteSpace(almacen) || _oArticulo==null) {
						return 0;
					}

					_oArticulo._Calcular_Stock(DateTime.Now.Date, almacen, _Talla, _Color);

					return _oArticulo._Stock._Total_Existencias;
				}

				// _Add, _Validar_Articulo and _Validar_Stock written from IDocStockLinea and the stock
				// document lines (DocumentStockLinea), for a transfer line: stock leaves the origin
				// warehouse.
				public void _Add(string tcArticulo, decimal tnUnidades = 0.0m, string tcTalla = "", string tcColor = "", decimal tnCajas = 0.0m, decimal tnPeso = 0.0m) {
					_Articulo = tcArticulo;
					_Talla = tcTalla;
					_Color = tcColor;
					_Unidades = tnUnidades;
					_Cajas = tnCajas;
					_Peso = tnPeso;
				}

				public bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo, string tcCodigoCandidato = "", int tnLineaExcluir = 0) {
					// The article lookup may rewrite units, weight, units per box, the barcode
					// flag and the name through the ref parameters. A non-empty message is shown
					// and the line is rejected.
					string lcMensaje = _oArticulo._Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, this, tcCodigoCandidato);
					if (!string.IsNullOrWhiteSpace(lcMensaje)) {
						brinoria.functions.FUNCTIONS._MessageBox(lcMensaje, "Albarán de traspaso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}
					return true;
				}

				public bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "") {
					// Articles flagged "stock" are not controlled, as in the stock documents.
					if (string.IsNullOrWhiteSpace(_Articulo) || Convert.ToBoolean(_oArticulo._Campo("stock"))) {
						return true;
					}
					// Only positive new quantities are checked: origin stock plus the previous
					// quantity minus the new one must not go below zero. Example: 5 in stock, 3
					// previously on the line and 10 now gives 5 + 3 - 10 = -2, so the change is
					// refused.
					if (tnUnidadesAct > 0 && _Obtener_Stock(_Parent._Parent._Almorig) + tnUnidadesAnt - tnUnidadesAct < 0) {
						brinoria.functions.FUNCTIONS._MessageBox("No hay stock disponible para el artículo " + _Articulo + "." + Environment.NewLine + tcMensaje, "Control stock", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					return true;
				}


			}
		}

			// ===========================================================================================
			/// <summary>
			/// Resta 1 número del Contador de Traspasos guardado en Empresa.
			/// </summary>
			/// <param name="numeroactual">Número Actual del documento</param>
			/// <returns></returns>
			public override bool _Resta_Numero(string numeroactual) {
				// The counter is decremented only if its current value, trimmed and padded to 10,
				// equals the given number. Example: counter 42 with number "        42" is
				// decremented; number 41 leaves the counter as it is and still returns true. A
				// failed read returns false.
				bool ok = false;
				DataTable dt = new DataTable();

				string lcSQL = "";

				string _DataBase = "GESTION";
				string _NameEmpresa = "empresa";

				string _ValueEmpresa = _DocStockConfig._Empresa;
				
				string _NameContador = "TRASPASO";

				ok = DB.SQLExec("SELECT " + _NameContador + " FROM " + DB.SQLDatabase(_DataBase, _NameEmpresa)
							+ " WHERE codigo=" + DB.SQLString(_ValueEmpresa) + " ", ref dt);

				lcSQL = "UPDATE " + DB.SQLDatabase(_DataBase, _NameEmpresa) + " SET " + _NameContador + "= " +
						_NameContador + " - " + "1 WHERE codigo= " + DB.SQLString(_ValueEmpresa) + " ";

				if ((ok) && (dt.Rows.Count > 0) && ((Convert.ToString(dt.Rows[0][_NameContador]).Trim().PadLeft(10) == numeroactual))) {
					ok = DB.SQLExec(lcSQL);
				}
				return ok;
			}

			/// <summary>
			/// Suma 1 al número del Contador de Traspasos guardado en Empresa.
			/// </summary>
			/// <returns></returns>
			public string _Suma_Numero() {
				// Each attempt increments the company's TRASPASO counter and reads it back inside
				// one begin/commit pair. The number is accepted when no transfer already has it,
				// and the loop runs at most 11 times. A failed update or read, or a missing
				// company row, returns an empty string.
				bool ok = false;
				bool ok1 = false;
				bool ok2 = false;
				int loContador = 0;
				string lcNum = string.Empty;
				DataTable dt = new DataTable();

				string _DataBase = "GESTION";
				string _NameEmpresa = "empresa";
				string _NameFiltroEmpresa = "codigo";
				string _ValueEmpresa = _DocStockConfig._Empresa;

				string _NameContador = "TRASPASO";

				do {
				DB.SQLBegin();

				ok1 = DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _NameEmpresa) + " SET " + _NameContador + " = " +
								_NameContador + " + 1 WHERE " + _NameFiltroEmpresa + " = " + DB.SQLString(_ValueEmpresa) + " ");

				ok2 = DB.SQLExec("SELECT " + _NameContador + " FROM " + DB.SQLDatabase(_DataBase, _NameEmpresa)
							+ " WHERE " + _NameFiltroEmpresa + "=" + DB.SQLString(_ValueEmpresa) + " ", ref dt);

				DB.SQLCommit();

				if ((!ok1) || (!ok2) || (dt.Rows.Count == 0)) {
					lcNum = string.Empty;
					ok = true;
				} else {
					lcNum = Convert.ToString(dt.Rows[0][_NameContador]);
					// The raw counter value is returned unpadded; _Comprobar_Existe_Documento pads
					// it to 10 for the lookup.
					ok = (!_Comprobar_Existe_Documento(lcNum));
				}

				// A fresh table for each attempt keeps rows from the previous read out of the next
				// check.
				dt = new DataTable();

				// pasado 10 intentos sin recibir un número, salimos del while
				loContador = loContador + 1;
				} while(!ok && (loContador <= 10));

				return lcNum;
			}

			public override bool _Comprobar_Existe_Documento(string numero) {
				bool lbStatus = false;
				DataTable ldDatos = new DataTable();

				string lcCampoEmpresa = "";
				string lcValorEmpresa = "";

				lcCampoEmpresa = "empresa";

				lcValorEmpresa = lcValorEmpresa + _DocStockConfig._Empresa;

				// Matches on the configured company and the number padded to 10 with spaces, so
				// "42" and "        42" find the same row. A failed query counts as not existing.
				if (DB.SQLExec("Select Numero From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where  " + lcCampoEmpresa + " = "
							+ DB.SQLString(lcValorEmpresa)
							+ " And Numero = " + DB.SQLString(numero.PadLeft(10, ' ')), ref ldDatos) && ldDatos.Rows.Count > 0) {
					lbStatus = true;
				}

				return lbStatus;
			}

			public override bool _Delete() {
				string numdoc = _Numero;
				return base._Delete(numdoc);
			}

			/// <summary>
			/// Comprueba que el documento sea válido.
			/// </summary>
			/// <returns>Resultado de la comprobación</returns>
			public override bool _Es_Valido() {
				// Number, date, origin and destination are checked in that order, and the first
				// failure sets the message. The operator check runs even after an earlier failure,
				// so its message can replace that one.
				bool ok = true;
				if (string.IsNullOrWhiteSpace(_Numero)) {
					ok = false;
					_Error_Message = "Debe introducir el número de documento en la cabecera.";
				}

				if (ok) {
					// Any year before 1950 is treated as a missing date.
					if (_Fecha.Year < 1950) {
						ok = false;
						_Error_Message = "Debe introducir una fecha en la cabecera.";
					}
				}
				if ((ok) && (string.IsNullOrWhiteSpace(_Almorig))) {
					ok = false;
					_Error_Message = "Debe introducir el almacén origen en la cabecera.";
				}

				if ((ok) && (string.IsNullOrWhiteSpace(_Almdest))) {
					ok = false;
					_Error_Message = "Debe introducir el almacén destino en la cabecera.";
				}

				// Sino te han entrado el operario
				if (_DocStockConfig._Operari && string.IsNullOrWhiteSpace(_Operario)) {
					ok = false;
					_Error_Message = "No se ha entrado el operario.";
				}

				return ok;
			}

			/// <summary>
			/// Obtiene si hay unidades en el Detalle
			/// </summary>
			/// <returns></returns>
			public bool _HayUnidades()
			{
				// True when at least one line has units other than zero; negative units count too.
				if ((((AlbaranTraspasoDetalle)detalleDocumento)._Items.Where(loEle => loEle._Unidades != 0.0M).Count() > 0))
				{
					return true;
				}

				return false;
			}
	}
}
