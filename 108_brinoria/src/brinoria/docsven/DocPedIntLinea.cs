/*
 * Models one line of an internal order document, keeping each editable value as an ewCampo pair of
 * new and old values. Lines are loaded from a DataRow, edited through property setters, and
 * written back with _Save, which inserts or updates a row in the header's data table. Setting the
 * article checks it, by code or else by barcode, then reloads defaults and saves straight away.
 * Setting units may open the size/color dialog and rescales the weight. Received units come from
 * regularization records that _Calcular_Recibidas reloads into the child list, which _Save and
 * _Delete then walk.
 */
using Microsoft.VisualBasic;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.serie;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.docsven
{
	/// <summary>
	/// DocPedIntLinea -- Linea de documentos de pedido interno.
	/// </summary>
	public class DocPedIntLinea
	{
		#region Variables privadas

		/// <summary>
		/// Regularization records belonging to this line, created on first access by
		/// _DocPedIntLinAlbReg and refilled from the database by _Calcular_Recibidas; while it is
		/// non-empty the article can no longer be changed.
		/// </summary>
		protected BindingList<DocPedIntLinAlbReg> _lisDocPedIntLinAlbReg;
		private int _nLinea;
		/// <summary>
		/// Backing field for the header. _Save, _Delete, _Agrupacion and
		/// _Show_Unidades_Tallas_Colores read this field directly rather than the lazy property, so
		/// they rely on a constructor or the property having set it first.
		/// </summary>
		private DocPedInt _oDocPedInt;
		/// <summary>
		/// When true, setting _Unidades does not open the size/color selection dialog, so batch
		/// code can set quantities without user interaction.
		/// </summary>
		private bool _lProcesoAutomatico;

		#endregion

		#region Variables protegidas

		/// <summary>
		/// Settings read from the global variable store each time an instance is created; a later
		/// change to the globals does not reach lines that already exist.
		/// </summary>
		protected internal bool _llCajas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_cajas"));
		protected internal bool _llPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Peso"));
		/// <summary>
		/// Field lengths used to right-pad size and color codes before database lookups and when
		/// filling extra lines from the size/color dialog.
		/// </summary>
		protected internal int _nLongArt = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
		protected internal int _nLongColor = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_color);
		protected internal int _nLongTalla = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
		protected internal int _nLongVendedor = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_vendedor);
		protected internal int _nLongRuta = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_ruta);
		protected internal int _nLongAlmacen = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen);
		protected internal bool _llColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
		protected internal bool _llColorGrupem = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_colorgrupem"));
		protected internal string _lcGrupo = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_grupo"));
		/// <summary>
		/// Each ewCampo keeps _NewVal and _OldVal; setters copy the new value into the old one
		/// before assigning, and _Save calls _Update on them only after the SQL write succeeds.
		/// </summary>
		protected internal ewCampo _ewCampoArticulo = new ewCampo();
		protected internal brinoria.articulo.Articulo _oArti = new brinoria.articulo.Articulo();
		protected internal string _cArticulo_Nombre = string.Empty;
		protected internal ewCampo _nCajas = new ewCampo();
		protected internal ewCampo _nUnidades = new ewCampo();
		protected internal ewCampo _nPeso = new ewCampo();
		protected internal ewCampo _cTalla = new ewCampo();
		protected internal ewCampo _cColor = new ewCampo();
		protected internal ewCampo _ewCampoAlmacen = new ewCampo();
		protected internal ewCampo _ewCampoAlmacenOrigen = new ewCampo();
		protected internal ewCampo _nUnidades_Recibidas = new ewCampo();
		protected internal ewCampo _nUnidades_Confirmadas = new ewCampo();
		protected internal ewCampo _cAgrupacion = new ewCampo();
		/// <summary>
		/// Units contained in one grouping, looked up in AGRUPERP whenever _Agrupacion changes; it
		/// is a plain decimal, not an ewCampo pair.
		/// </summary>
		protected internal decimal _nUnidAgrup = 0.0m;
		protected internal ewCampo _nNumAgrup = new ewCampo();
		/// <summary>
		/// When true, _Validar_Articulo rejects an article (plus size and color when _llColor is
		/// set) that another line of the same document already holds.
		/// </summary>
		protected internal bool _llTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

		#endregion

		#region Metodos Constructores

		/// <summary>
		/// Leaves the header unset; reading _DocPedInt later creates one for this line.
		/// </summary>
		public DocPedIntLinea()
		{
			;
		}

		public DocPedIntLinea(DocPedInt toDocPedInt)
		{
			_DocPedInt = toDocPedInt;
		}

		/// <summary>
		/// Both old and new values are set from the row so a freshly loaded line reports no pending
		/// changes.
		/// </summary>
		public DocPedIntLinea(DataRow tdrLinea, DocPedInt toDocPedInt)
		{
			_nLinea = Convert.ToInt16(tdrLinea["linea"]);
			_ewCampoArticulo._NewVal = _ewCampoArticulo._OldVal = tdrLinea["articulo"].ToString();
			// The article object is pointed at the stored code so its name can be read through
			// _Campo("nombre").
			_oArticulo._Codigo = _ewCampoArticulo._NewVal.ToString();
			_cArticulo_Nombre = Convert.ToString(_oArticulo._Campo("nombre"));
			_nUnidades._NewVal = _nUnidades._OldVal = Convert.ToDecimal(tdrLinea["unidades"]);
			_nCajas._NewVal = _nCajas._OldVal = Convert.ToDecimal(tdrLinea["cajas"]);
			_nPeso._NewVal = _nPeso._OldVal = Convert.ToDecimal(tdrLinea["peso"]);
			_cColor._NewVal = _cColor._OldVal = tdrLinea["color"].ToString();
			_cTalla._NewVal = _cTalla._OldVal = tdrLinea["talla"].ToString();
			_nUnidades_Confirmadas._NewVal = _nUnidades_Confirmadas._OldVal = Convert.ToDecimal(tdrLinea["confirm"]);
			_ewCampoAlmacen._NewVal = _ewCampoAlmacen._OldVal = tdrLinea["almadest"].ToString();
			_ewCampoAlmacenOrigen._NewVal = _ewCampoAlmacenOrigen._OldVal = tdrLinea["almaini"].ToString();
			_cAgrupacion._NewVal = _cAgrupacion._OldVal = tdrLinea["codagrup"].ToString();
			_nUnidAgrup = Convert.ToDecimal(tdrLinea["uniagrup"]);
			_nNumAgrup._NewVal = _nNumAgrup._OldVal = tdrLinea["cajas"].ToString();

			// The header must be assigned before _Calcular_Recibidas, whose query filters on
			// _DocPedInt._Empresa and _Numero; without it the getter would create a new, empty
			// header instead.
			_DocPedInt = toDocPedInt;
			_Calcular_Recibidas();
		}

		#endregion

		#region Propiedades Públicas

		/// <summary>
		/// Capçalera del document, si no existeix s'instància.
		/// </summary>
		/// <value>Object DocPedInt amb la capçalera del document a travésde la relació. Si en el moment de nova línia no existeix el document es crea.</value>
		/// <returns>Object DocPedInt amb la capçalera del document a travészde la relació.</returns>
		/// <remarks></remarks>
		public DocPedInt _DocPedInt
		{
			get
			{
				// Lazily creates a header, passing this line to the DocPedInt constructor, so
				// reading the property never returns null.
				if(_oDocPedInt == null)
					this._oDocPedInt = (DocPedInt)Activator.CreateInstance(typeof(DocPedInt),new object[]{this});
				return _oDocPedInt;
			}
			set
			{
				_oDocPedInt = value;
			}
		}

		public int _Linea
		{
			get { return _nLinea; }
			set { _nLinea = value; }
		}

		/// <summary>
		/// Codi de l'article (si existeix TalColor amb el format correcte!).
		/// </summary>
		/// <value>Codi intern de l'article.</value>
		/// <returns>Codi intern de l'article.</returns>
		/// <remarks></remarks>
		public virtual string _Articulo
		{
			get
			{
				if(_ewCampoArticulo._NewVal == null)
					_ewCampoArticulo._NewVal = string.Empty;
				return Convert.ToString(_ewCampoArticulo._NewVal);
			}
			set
			{
				// A null value leaves the article unchanged and skips the save.
				if(value == null)
					return;

				if(_ewCampoArticulo._NewVal == null)
					_ewCampoArticulo._NewVal = string.Empty;
				// Once regularization records exist the article is frozen, and the user is told
				// why.
				if(_DocPedIntLinAlbReg.Count != 0)
				{
					FUNCTIONS._MessageBox("No es posible modificar el artículo, existen albaranes de regularización para éste.", "Solicitud de material", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// Nuevo articulo
				decimal nUnidaGenerar = 0.0M;
				decimal nPesoGenerar = 0.0M;
				decimal nCajasGenerar = 0.0M;
				decimal nContinuar = 0.0M;
				bool lProcesado = false;
				string cMsgGenerar = string.Empty;
				string cAgrupacion = string.Empty;
				bool lAgrupacion = false;
				bool lValidado = true;

				// The article object is reset to the entered code with empty size and color before
				// the existence check, so _Validar_Articulo compares against that empty size/color
				// pair.
				_oArticulo._Codigo = value;
				_oArticulo._Talla = _oArticulo._Color = "";
				if(_oArticulo._Existe_Registro())
				{
					lValidado = _Validar_Articulo();
				}
				else 
				{
					// Si no existe el artículo hacemos la revisión de código de barras 
					// y el generador de documentos, en el generador de documentos debe 
					// llamar al evento antes de ser llamado _Articulo

					lProcesado = _oArticulo._Buscar_Por_Barras(value, ref cMsgGenerar, 
						ref nUnidaGenerar, ref nPesoGenerar, ref lAgrupacion, ref nCajasGenerar,
						ref cAgrupacion, ref nContinuar);

					if(lProcesado)
					{
						lValidado = _Validar_Articulo();
					}
					else
					{
						lValidado = false;
					}
				}

				// On success the article object's code becomes the line's new value; defaults load
				// only when _Changed reports a difference, so re-entering the same code keeps the
				// current quantities.
				if(lValidado)
				{
					_ewCampoArticulo._OldVal = _ewCampoArticulo._NewVal;
					_ewCampoArticulo._NewVal = _oArticulo._Codigo;
					if (_ewCampoArticulo._Changed())
					{
						// Resets weight and boxes to 0 and copies size and color from the article
						// object before any barcode quantities are applied.
						Cargar_Valores_Por_Defecto();

						//Código de Barras
						if(lProcesado)
						{
							// Número de Unidades por Código
							if(nUnidaGenerar != 0)
							{
								// Units go through the property so the size/color dialog and
								// weight recalculation run. The weight and boxes below bypass
								// their setters, so a barcode weight overrides the one just
								// computed from units; for example, units 10 and article weight
								// 0.5 give 5, then a barcode weight of 4 replaces it.
								_Unidades = nUnidaGenerar;
							}

							// Cantidad de Peso por Código
							if(nPesoGenerar != 0)
							{
								_nPeso._OldVal = _nPeso._NewVal = nPesoGenerar;
							}

							// Cantidad de Cajas por Código
							if(nCajasGenerar != 0)
							{
								_nCajas._OldVal = _nCajas._NewVal = nCajasGenerar;
							}

							// Cantidad de Codigo Agrupación por Código
							if(!string.IsNullOrWhiteSpace(cAgrupacion))
							{
								// Set through the property, which looks up units per grouping and
								// may set _NumAgrup to 1, overwriting the units set above.
								_Agrupacion = cAgrupacion;
							}

						}
					}
				}
				else
				{
					// On failed validation the article object is pointed back at the code the line
					// still holds.
					_oArticulo._Codigo = (string)_ewCampoArticulo._NewVal;
				}

				// The line is saved whether or not validation passed, as long as the value was not
				// null and no regularization records exist.
				_Save();
			}
		}

		public brinoria.articulo.Articulo _oArticulo
		{
			get { return _oArti; }
			set { _oArti = value; }
		}

		public string _Articulo_nombre
		{
			get { return _cArticulo_Nombre; }
		}

		/// <summary>
		/// Unitats demanades.
		/// </summary>
		/// <value>Nombre unitats.</value>
		/// <returns>Nombre d'unitats del producte.</returns>
		/// <remarks></remarks>
		public decimal _Unidades
		{
			get
			{
				// Reading a null value stores 0 into _NewVal, so even the getter modifies the
				// field.
				if(_nUnidades._NewVal == null)
					_nUnidades._NewVal = 0.0m;
				return Convert.ToDecimal(_nUnidades._NewVal);
			}
			set
			{
				if(_nUnidades._NewVal == null)
					_nUnidades._NewVal = 0.0m;
				_nUnidades._OldVal = _nUnidades._NewVal;
				_nUnidades._NewVal = value;
				// The size/color step runs first because its dialog may replace
				// _nUnidades._NewVal; the weight step then scales using _nUnidades._OldVal and the
				// resulting units.
				TratamientoEspecificoSetUnidadesTyC();
				TratamientoEspecificoSetUnidadesPeso();
			}
		}

		/// <summary>
		/// Quantitat de caixes de l'article.
		/// </summary>
		/// <value>Quantitat de caixes demanades.</value>
		/// <returns>Quantitat de caixes demanades.</returns>
		/// <remarks></remarks>
		public decimal _Cajas
		{
			get
			{
				if(_nCajas._NewVal == null)
					this._nCajas._NewVal = 0.0m;
				return Convert.ToDecimal(_nCajas._NewVal);
			}
			set
			{
				if(_nCajas._NewVal == null)
					this._nCajas._NewVal = 0.0m;
				_nCajas._OldVal = _nCajas._NewVal;
				_nCajas._NewVal = value;
				// A change of boxes recomputes units from the article's unicaja field; for
				// example, 3 boxes with unicaja 12 sets _Unidades to 36, which in turn triggers
				// the units side effects.
				if(_nCajas._Changed())
					_Unidades = value * Convert.ToDecimal(this._oArticulo._Campo("unicaja"));
			}
		}

		/// <summary>
		/// Pes del article.
		/// </summary>
		/// <value>Pes de l'article.</value>
		/// <returns>Pes de l'article.</returns>
		/// <remarks></remarks>
		public decimal _Peso
		{
			get
			{
				if(_nPeso._NewVal == null)
					_nPeso._NewVal = 0.0m;
				return Convert.ToDecimal(_nPeso._NewVal);
			}
			set
			{
				if(_nPeso._NewVal == null)
					_nPeso._NewVal = 0.0m;
				_nPeso._OldVal = _nPeso._NewVal;
				// No side effects here; TratamientoEspecificoSetUnidadesPeso calls this setter to
				// store the rescaled weight.
				_nPeso._NewVal = value;
			}
		}

		/// <summary>
		/// Talla de artículo
		/// </summary>
		/// <value>Talla relacionada ha artículo (si falla, ten en cuenta _oArticulo._lTallaRaro).</value>
		/// <returns>Texto talla.</returns>
		/// <remarks></remarks>
		public string _Talla
		{
			get
			{
				if(_cTalla._NewVal == null)
					_cTalla._NewVal = string.Empty;
				return Convert.ToString(_cTalla._NewVal);
			}
			set
			{
				// When _llColor is false, or the size is not listed for the article, the
				// assignment is silently ignored.
				if(!_llColor)
					return;
				if(_cTalla._NewVal == null)
					_cTalla._NewVal = string.Empty;
				if(!this.Validar_Talla(value))
					return;

				_cTalla._OldVal = _cTalla._NewVal;
				_cTalla._NewVal = value;
				// A real change of size on an article whose lcolor field is true opens the
				// size/color dialog, which may rewrite this line and add others.
				if(_cTalla._Changed() && _llColor && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor")))
					this._Show_Unidades_Tallas_Colores();
			}
		}

		/// <summary>
		/// Colores de artículo
		/// </summary>
		/// <value>Color de artículo (si falla, ten en cuenta al oro artículo _oArticulo._lColorRaro).</value>
		/// <returns>Texto color.</returns>
		/// <remarks></remarks>
		public string _Color
		{
			get
			{
				if(_cColor._NewVal == null)
					_cColor._NewVal = string.Empty;
				return (string)_cColor._NewVal;
			}
			set
			{
				if(!_llColor)
					return;
				if(_cColor._NewVal == null)
					_cColor._NewVal = string.Empty;
				if(!Validar_Color(value))
					return;

				_cColor._OldVal = _cColor._NewVal;
				_cColor._NewVal = value;
				if(_cColor._Changed() && _llColor && !string.IsNullOrEmpty(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")))
					_Show_Unidades_Tallas_Colores();
			}
		}

		/// <summary>
		/// Codi del magatzem d'entrada.
		/// </summary>
		/// <value>Magatzem d'entrada.</value>
		/// <returns>Magatzem d'entrada.</returns>
		/// <remarks></remarks>
		public string _Almacen
		{
			get
			{
				if(_ewCampoAlmacen._NewVal == null)
					_ewCampoAlmacen._NewVal = string.Empty;
				return (string)_ewCampoAlmacen._NewVal;
			}
			set
			{
				// Neither warehouse field is among the columns _Save writes; they are only loaded
				// from the row.
				if(_ewCampoAlmacen._NewVal == null)
					_ewCampoAlmacen._NewVal = string.Empty;
				_ewCampoAlmacen._OldVal = _ewCampoAlmacen._NewVal;
				_ewCampoAlmacen._NewVal = value;
			}
		}

		/// <summary>
		/// Codi del magatzem d'origen.
		/// </summary>
		/// <value>Magatzem d'origen.</value>
		/// <returns>Magatzem d'origen.</returns>
		/// <remarks></remarks>
		public string _AlmacenOrigen
		{
			get
			{
				if(_ewCampoAlmacenOrigen._NewVal == null)
					_ewCampoAlmacenOrigen._NewVal = string.Empty;
				return (string)_ewCampoAlmacenOrigen._NewVal;
			}
			set
			{
				if(_ewCampoAlmacenOrigen._NewVal == null)
					_ewCampoAlmacenOrigen._NewVal = string.Empty;
				_ewCampoAlmacenOrigen._OldVal = _ewCampoAlmacenOrigen._NewVal;
				_ewCampoAlmacenOrigen._NewVal = value;
			}
		}

		/// <summary>
		/// Unitats rebudes.
		/// </summary>
		/// <value>Nombre d'unitats rebudes del producte.</value>
		/// <returns>Nombre d'unitats rebudes del producte.</returns>
		/// <remarks></remarks>
		public decimal _Unidades_Recibidas
		{
			get
			{
				// _Calcular_Recibidas stores the sum of its records' units in this field directly,
				// without going through the setter.
				if(_nUnidades_Recibidas._NewVal == null)
					_nUnidades_Recibidas._NewVal = 0.0m;
				return Convert.ToDecimal(_nUnidades_Recibidas._NewVal);
			}
			set
			{
				if(_nUnidades_Recibidas._NewVal == null)
					_nUnidades_Recibidas._NewVal = 0.0m;
				_nUnidades_Recibidas._OldVal = _nUnidades_Recibidas._NewVal;
				_nUnidades_Recibidas._NewVal = value;
			}
		}
		protected internal decimal _nUnidades_Pendientes = 0.0m;

		/// <summary>
		/// Unitats pendents de rebre.
		/// </summary>
		/// <value>Nombre d'unitats del producte pendents de rebre.</value>
		/// <returns>Nombre d'unitats del producte pendents de rebre.</returns>
		/// <remarks></remarks>
		public decimal _Unidades_Pendientes
		{
			get
			{
					return _nUnidades_Pendientes;
			}
		}
		protected internal decimal _nUnidades_Servidas = 0.0m;

		/// <summary>
		/// Unitats servides.
		/// </summary>
		/// <value>Nombre d'unitats del producte servides.</value>
		/// <returns>Nombre d'unitats del producte servides.</returns>
		/// <remarks></remarks>
		public decimal _Unidades_Servidas
		{
			get
			{
					return _nUnidades_Servidas;
			}
		}

		/// <summary>
		/// Codi d'agrupació.
		/// </summary>
		/// <value>Codi d'agrupació de l'article.</value>
		/// <returns>Codi d'agrupació de l'article.</returns>
		/// <remarks></remarks>
		public string _Agrupacion
		{
			get
			{
				if(_cAgrupacion._NewVal == null)
					_cAgrupacion._NewVal = string.Empty;
				return Convert.ToString(_cAgrupacion._NewVal);
			}
			set
			{
				if(_cAgrupacion._NewVal == null)
					_cAgrupacion._NewVal = string.Empty;
				// An invalid grouping code is ignored silently; an empty code passes validation
				// and is stored.
				if(!Validar_Agrupacion(value))
					return;

				_cAgrupacion._OldVal = _cAgrupacion._NewVal;
				_cAgrupacion._NewVal = value;

				// For example, if AGRUPERP gives 6 units for the code, the count is reset to 0 in
				// both old and new so that assigning 1 counts as a change, giving _Unidades 6 and
				// boxes 1.
				if(_cAgrupacion._Changed())
				{
					string[] aCampos = {"EMPRESA", "CODIGO", "ARTICULO"};
					string[] aValores = {_oDocPedInt._Empresa, value, _Articulo};
					_nUnidAgrup = Convert.ToDecimal(DB.SQLValor("AGRUPERP", aCampos, aValores, "UNIDADES", "TPV"));
					if(_nUnidAgrup != 0)
					{
						_nNumAgrup._OldVal = _nNumAgrup._NewVal =0;
						_NumAgrup = 1;
					}
					else
					{
						// With no units per grouping the count becomes 0; if it was already 0
						// nothing else changes.
						_NumAgrup = 0;
					}
				}

			}
		}

		/// <summary>
		/// Unitats de l'agrupació.
		/// </summary>
		/// <value>Unitats de l'agrupació.</value>
		/// <returns>Unitats de l'agrupació.</returns>
		/// <remarks></remarks>
		public decimal _UnidAgrup
		{
			get { return _nUnidAgrup; }
		}

		/// <summary>
		/// Nombre d'agrupacions.
		/// </summary>
		/// <value>Nombre d'agrupacions, actualment només permet 0 o 1.</value>
		/// <returns>Nombre d'agrupacions.</returns>
		/// <remarks></remarks>
		public decimal _NumAgrup
		{
			get
			{
				if(_nNumAgrup._NewVal == null)
					_nNumAgrup._NewVal = 0.0m;
				return Convert.ToDecimal(_nNumAgrup._NewVal);
			}
			set
			{
				if(_nNumAgrup._NewVal == null)
					_nNumAgrup._NewVal = 0.0m;
				_nNumAgrup._OldVal = _nNumAgrup._NewVal;
				_nNumAgrup._NewVal = value;
				// Units equal units per grouping times the count, and the box count is set to the
				// number of groupings. If the result is 0, for instance when _nUnidAgrup is 0, the
				// count is forced back to 0.
				if(_nNumAgrup._Changed())
				{
					_Unidades = _nUnidAgrup * value;
					_nCajas._NewVal = _nCajas._OldVal = value;
					if(_Unidades == 0)
					{
						_nNumAgrup._NewVal = _nNumAgrup._OldVal = 0;
					}
				}
			}
		}

		public BindingList<DocPedIntLinAlbReg> _DocPedIntLinAlbReg
		{
			get
			{
				if(_lisDocPedIntLinAlbReg == null)
					this._lisDocPedIntLinAlbReg = new BindingList<DocPedIntLinAlbReg>();
				return _lisDocPedIntLinAlbReg;
			}
			set { _lisDocPedIntLinAlbReg = value; }
		}

		public bool _Proceso_Automatico
		{
			get
			{
				return _lProcesoAutomatico;
			}
			set 
			{ 
				_lProcesoAutomatico = value; 
			}
		}
		
		public decimal _Unidades_Confirmadas
		{
			get
			{
				if(_nUnidades_Confirmadas._NewVal == null)
					_nUnidades_Confirmadas._NewVal = 0.0m;
				return Convert.ToDecimal(_nUnidades_Confirmadas._NewVal);
			}
			set
			{
				if(_nUnidades_Confirmadas._NewVal == null)
					_nUnidades_Confirmadas._NewVal = 0.0m;
				_nUnidades_Confirmadas._OldVal = _nUnidades_Confirmadas._NewVal;
				_nUnidades_Confirmadas._NewVal = value;
			}
		}

		#endregion

		#region Métodos Públicos

		/// <summary>
		/// Mostra albeletges de consulta de albarans de regularisació que son els fills de la linia.
		/// </summary>
		/// <remarks></remarks>
		public void _Show(bool tlAutomatico = false)
		{
			// Opens the regularization records dialog modally; once it closes, the child list and
			// the received units are reloaded from the database.
			brinoria.docsven.Forms.frmDocPedIntLinAlb oForm = new brinoria.docsven.Forms.frmDocPedIntLinAlb();
			oForm._DocPedIntLinea = this;
			oForm._Automatico = tlAutomatico;
			oForm._ShowDialog();
			_Calcular_Recibidas();
		}

		/// <summary>
		/// Guarda en màster pedres internes línia.
		/// </summary>
		/// <returns>TRUE operación correcta.</returns>
		/// <remarks></remarks>
		public bool _Save()
		{
			string cSql = string.Empty;	
			bool lRetorno = false;

			// A read-only header stops both writing and deleting, returning false.
			if(_oDocPedInt._Solo_Lectura)
				return false;

			// The row is looked up by EMPRESA, NUMERO and LINEA; an empty result chooses INSERT,
			// otherwise UPDATE. NUMERO is padded to 10 in the lookup and the insert.
			if(string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(this._oDocPedInt._cTablaDatos, new string[]{"EMPRESA", "NUMERO", "LINEA"}, new string[]{_oDocPedInt._Empresa, _oDocPedInt._Numero,Convert.ToString(_Linea)}, "NUMERO", "COMUNES"))))
				cSql = " Insert Into "+DB.SQLDatabase("COMUNES", _oDocPedInt._cTablaDatos)+" (EMPRESA,NUMERO,LINEA,ARTICULO,UNIDADES,CAJAS,PESO,TALLA,COLOR,CONFIRM,CODAGRUP,UNIAGRUP)  Values("+DB.SQLString(_oDocPedInt._Empresa, 0, ' ')+", "+DB.SQLString(_oDocPedInt._Numero, 10, ' ', true)+", "+DB.SQLString(_Linea, 0, ' ')+", "+DB.SQLString(_Articulo, 0, ' ')+", "+DB.SQLString(_Unidades, 0, ' ')+", "+DB.SQLString(_Cajas, 0, ' ')+", "+DB.SQLString(_Peso, 0, ' ')+", "+DB.SQLString(_Talla, 0, ' ')+", "+DB.SQLString(_Color, 0, ' ')+", "+DB.SQLString(_Unidades_Confirmadas, 0, ' ')+", "+DB.SQLString(_Agrupacion, 0, ' ')+", "+DB.SQLString(_UnidAgrup, 0, ' ')+")";
			else
				cSql = " Update "+DB.SQLDatabase("COMUNES", _oDocPedInt._cTablaDatos)+" Set EMPRESA = "+DB.SQLString(_oDocPedInt._Empresa, 0, ' ')+",  NUMERO = "+DB.SQLString(_oDocPedInt._Numero, 10, ' ', true)+",  LINEA = "+DB.SQLString(_Linea, 0, ' ')+",  ARTICULO = "+DB.SQLString(_Articulo, 0, ' ')+",  UNIDADES = "+DB.SQLString(_Unidades, 0, ' ')+",  CAJAS = "+DB.SQLString(_Cajas, 0, ' ')+",  PESO = "+DB.SQLString(_Peso, 0, ' ')+",  TALLA = "+DB.SQLString(_Talla, 0, ' ')+",  COLOR = "+DB.SQLString(_Color, 0, ' ')+",  CONFIRM = "+DB.SQLString(_Unidades_Confirmadas, 0, ' ')+",  CODAGRUP = "+DB.SQLString(_Agrupacion, 0, ' ')+",  UNIAGRUP = "+DB.SQLString(_UnidAgrup, 0, ' ')+"  Where EMPRESA = "+DB.SQLString(_oDocPedInt._Empresa, 0, ' ')+" And NUMERO = "+DB.SQLString(_oDocPedInt._Numero, 0, ' ')+"  And LINEA = "+DB.SQLString(_Linea, 0, ' ');		

			// Field states are committed and child records saved only after the main statement
			// succeeds; the return value reflects the main statement alone, not the children's
			// saves.
			if(DB.SQLExec(cSql))
			{
				_ewCampoArticulo._Update();
				this._nUnidades._Update();
				_nCajas._Update();
				_nPeso._Update();
				_cTalla._Update();
				_cColor._Update();
				_nUnidades_Confirmadas._Update();
				_cAgrupacion._Update();
				_nNumAgrup._Update();

				foreach(DocPedIntLinAlbReg oLinAlb in _DocPedIntLinAlbReg)
					oLinAlb._Save();
				lRetorno = true;
			}
			else
				lRetorno = false;
			return lRetorno;
		}

		/// <summary>
		/// Elimina la línia.
		/// </summary>
		/// <param name="tlCapsalera">TRUE indica si s'elimina el màster, per defecte es TRUE.</param>
		/// <returns>TRUE operación correcta, FALSE cas contrari.</returns>
		/// <remarks>Elimina la línea junto con los albaranes de regularización y también sus hijos series y lotes.</remarks>
		public virtual bool _Delete(bool tlCapsalera = true, bool tlUltimo = false)
		{
			bool lRetorno = false;

			if(_oDocPedInt._Solo_Lectura)
				return false;

			// The line's row is deleted first; its result is returned unless the header deletion
			// below replaces it.
			lRetorno = DB.SQLExec(" Delete From "+DB.SQLDatabase("COMUNES", this._oDocPedInt._cTablaDatos)+" Where EMPRESA = "+DB.SQLString(_oDocPedInt._Empresa, 0, ' ')+" And  NUMERO = "+DB.SQLString(_oDocPedInt._Numero, 10, ' ', true)+"  And  LINEA = "+DB.SQLString(_Linea, 0, ' ')+" ");
			string cAlbaranesRef = "";

			// Each regularization record has its lots and series deleted before itself, and its
			// delivery note code is collected for the closing warning.
			foreach(DocPedIntLinAlbReg oLinAlb in this._DocPedIntLinAlbReg)
			{
				foreach(brinoria.docsven.Clases.DocPedIntLineaLotes oLote in oLinAlb._DocPedIntLinLotes)
					oLote._Delete();
				foreach(brinoria.docsven.Clases.DocPedIntLineaSeries oSerie in oLinAlb._DocPedIntLinSeries)
					oSerie._Delete();
				cAlbaranesRef += (!string.IsNullOrWhiteSpace(oLinAlb._AlbaranRegularizacion) ? oLinAlb._AlbaranRegularizacion.Trim() + Environment.NewLine : "");
				oLinAlb._Delete();
			}

			// Eliminar la referencia en la colección de líneas del pedido interno
			_oDocPedInt._DocPedIntLineas.Remove(this);

			// Si no es unitario s'elimina la capçalera si s'ha de fer
			if(tlCapsalera) 
				lRetorno = _oDocPedInt._Borrar_Capsalera();

			// Lists the delivery note codes that, per the message text, stay in place; it appears
			// only when at least one code was non-blank.
			if(!string.IsNullOrWhiteSpace(cAlbaranesRef))
				FUNCTIONS._MessageBox("Se detectaron los siguientes albaranes los cuales no serán eliminados:" + Environment.NewLine + Environment.NewLine + cAlbaranesRef, "Solicitud de material", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return lRetorno;
		}

		#endregion

		#region Métodos protegidos

		/// <summary>
		/// Valida si el código de artículo introducido ya existe en el documento. Solo se valida cuando la opción _llTorbetro está activada a True.
		/// </summary>
		/// <returns>
		/// True si el artículo no se ha localizado en el documento o bien si la opción _llTorbetro está desactivada.
		/// False si el artículo se ha localizado en el documento y la opción _llTorbetro está activada.
		/// </returns>
		/// <remarks></remarks>
		protected bool _Validar_Articulo(int tnLineaExcluir = 0)
		{
			// Compares the article object's code, size and color, not this line's fields, with
			// every line of the header. A tnLineaExcluir of 0 checks all lines, including this
			// one, whose _Articulo still holds the previous code when called from the setter.
			bool lRepetido = false;

			if(_llTorbetro) // Se debe validar que el artículo introducido no se haya introducido ya
			{
				foreach(DocPedIntLinea oLinea in _DocPedInt._DocPedIntLineas)
				{
					if(tnLineaExcluir == 0 || tnLineaExcluir != oLinea._Linea)
					{
						// lRepetido is recomputed for each line, so only a full match on a single
						// line returns false.
						lRepetido = oLinea._Articulo.Trim() == _oArticulo._Codigo.Trim();
						if(_llColor) // Talla y Color activo
						{
							lRepetido &= oLinea._Talla.Trim() == _oArticulo._Talla.Trim();
							lRepetido &= oLinea._Color.Trim() == _oArticulo._Color.Trim();
						}
						if(lRepetido)
						{
							if(!string.IsNullOrWhiteSpace(_oArticulo._Talla.Trim()) || !string.IsNullOrWhiteSpace(_oArticulo._Color.Trim()))
								FUNCTIONS._MessageBox("La combinación de artículo, talla y color ya existe en el documento.", "Artículo repetido", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
							else
								FUNCTIONS._MessageBox("El artículo ya existe en el documento.", "Artículo repetido", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Only _NewVal is touched, so the old values stay until _Save calls _Update; units and the
		/// grouping are left as they are.
		/// </summary>
		protected void Cargar_Valores_Por_Defecto()
		{
			// Cargar valores de defecto de línea
			if(!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
				_cArticulo_Nombre = Convert.ToString(_oArticulo._Campo("nombre"));
			_ewCampoArticulo._NewVal = _oArticulo._Codigo;

			// Talla y color
			_cTalla._NewVal = _oArticulo._Talla;
			_cColor._NewVal = _oArticulo._Color;

			// Peso y cajas
			_nPeso._NewVal = 0;
			_nCajas._NewVal = 0;
		}
		
		protected bool _Show_Unidades_Tallas_Colores()
		{
			DataTable dtUnidTallCol = null;
			bool lExiste = true;
			// The dialog reports through lExiste whether the article has a size/color grid; if it
			// has none, dtUnidTallCol stays null and the previous values are restored below.
			brinoria.formul.Forms.frmUnidadesTallasColores oEsp = new brinoria.formul.Forms.frmUnidadesTallasColores(_oArticulo, out lExiste);
			if(lExiste)
			{
				oEsp._Talla = this._Talla;
				oEsp._Color = this._Color;
				oEsp._Unidades = this._Unidades;
				oEsp._ShowDialog();
				if(oEsp.DialogResult == DialogResult.OK)
					dtUnidTallCol = oEsp._Tallas_Colores_Sel;
			}
			// The first selected row fills this line; every further row becomes a new line created
			// through the header's _AddLinea.
			if(dtUnidTallCol != null && dtUnidTallCol.Rows.Count > 0)
			{
				object oLinea = null;
				bool lPrimera = true;
				foreach(DataRow drUnidTallCol in dtUnidTallCol.Rows)
				{
					// Padded codes are used for added lines, while the first row keeps the
					// unpadded dialog values.
					string cTalla = drUnidTallCol["talla"].ToString().Trim().PadRight(_nLongTalla);
					string cColor = drUnidTallCol["color"].ToString().Trim().PadRight(_nLongColor);
					if(lPrimera) // Rellenarem el registre actual
					{
						_oArticulo._Color = (string)(_cColor._NewVal = drUnidTallCol["color"].ToString());
						_oArticulo._Talla = (string)(_cTalla._NewVal = drUnidTallCol["talla"].ToString());
						_nUnidades._NewVal = Convert.ToDecimal(drUnidTallCol["unidades"]);
						// If the combination already exists on another line, this line's units,
						// size and color are cleared instead of rejecting the whole selection.
						if(_llTorbetro && !this._Validar_Articulo(this._Linea))
						{
							_nUnidades._NewVal = 0;
							_cColor._NewVal = _oArticulo._Color = "";
							_cTalla._NewVal = _oArticulo._Talla = "";
						}
						lPrimera = false;
					}
					else // S'agregaran noves línies
					{
						oLinea = _oDocPedInt._AddLinea();
						((DocPedIntLinea)oLinea).Cargar_Valores_Por_Defecto();
						((DocPedIntLinea)oLinea)._cArticulo_Nombre = Convert.ToString(_oArticulo._Campo("nombre"));
						((DocPedIntLinea)oLinea)._ewCampoArticulo._NewVal = _oArticulo._Codigo;
						((DocPedIntLinea)oLinea)._cColor._NewVal = _oArticulo._Color = cColor;
						((DocPedIntLinea)oLinea)._cTalla._NewVal = _oArticulo._Talla = cTalla;
						((DocPedIntLinea)oLinea)._nUnidades._NewVal = Convert.ToDecimal(drUnidTallCol["unidades"]);
						// A duplicate added line is removed at once; otherwise the header raises
						// its inserted-line event. Added lines are not saved here.
						if(_llTorbetro && !this._Validar_Articulo(((DocPedIntLinea)oLinea)._Linea)) // No es unico registro con la talla y color actuales: se elimina el añadido
						{
							_oDocPedInt._DeleteLinea(((DocPedIntLinea)oLinea));
							continue;
						}
						else
							_oDocPedInt.Lanzar_Evento_LineaTyC_Insertada(((DocPedIntLinea)oLinea));
					}
				}
				return true;
			}
			else
			{
				// A null table, meaning the dialog was cancelled or no grid exists, restores the
				// old size, color and units; an empty selection clears them.
				if(dtUnidTallCol == null)
				{
					_cColor._NewVal = _cColor._OldVal;
					_cTalla._NewVal = _cTalla._OldVal;
					_nUnidades._NewVal = _nUnidades._OldVal;
				}
				else
				{
					_cColor._NewVal = "";
					_cTalla._NewVal = "";
					_nUnidades._NewVal = 0;
				}
				return false;
			}
		}

		/// <summary>
		/// With weight 0, weight becomes article weight times units, e.g. 0.5 × 10 = 5. Otherwise
		/// unit weight is current weight divided by the previous units: weight 5, old units 10, new
		/// units 4 gives 2. If the previous units were 0, the current weight is used as the unit
		/// weight, so 5 with 3 units gives 15.
		/// </summary>
		private void TratamientoEspecificoSetUnidadesPeso()
		{
			if(this._llPeso)
			{
				decimal nPesoUnitario = 0.0m;
				if(this._Peso == 0)
				{
					string cPesoArt = string.IsNullOrWhiteSpace(this._oArticulo._Codigo) ? "" : Convert.ToString(this._oArticulo._Campo("peso"));
					if(!string.IsNullOrWhiteSpace(cPesoArt))
					{
						nPesoUnitario = Convert.ToDecimal(cPesoArt);
						this._Peso = nPesoUnitario * this._Unidades;
					}
				}
				else
				{
					nPesoUnitario = Convert.ToDecimal(this._nUnidades._OldVal) != 0 ? this._Peso / Convert.ToDecimal(this._nUnidades._OldVal) : this._Peso;
					this._Peso = nPesoUnitario * this._Unidades;
				}
			}
		}

		/// <summary>
		/// The dialog opens only for articles with lcolor set, when the line has no size yet and
		/// automatic mode is off.
		/// </summary>
		private void TratamientoEspecificoSetUnidadesTyC()
		{
			bool lTallaVacia = string.IsNullOrWhiteSpace(this._Talla) || string.IsNullOrWhiteSpace(this._Talla);
			if(this._llColor && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor")) && lTallaVacia && !this._lProcesoAutomatico)
				this._Show_Unidades_Tallas_Colores();
		}


		/// <summary>
		/// Rebuilds the child list from PEDINT_REG joined to the header table and the warehouse
		/// names; received units are the sum of the rows' unidades.
		/// </summary>
		private void _Calcular_Recibidas()
		{
			DataTable dtAlbReg = new DataTable();
			decimal nUnidades = 0;

			string cSqlAlbReg = " Select r.empresa, r.numero, r.lineapedin, r.linea, r.almdest, r.albreg, r.unidades, r.fecha, a.nombre, r.peso, r.cajas, c.almaini, r.exportar " +
				                " From "+DB.SQLDatabase("COMUNES", "PEDINT_REG")+" r " +
				                " inner join "+DB.SQLDatabase("COMUNES", "PEDINT_C")+" c " +
				                " on r.empresa = c.empresa and r.numero = c.numero " +
				                " Left join "+DB.SQLDatabase("GESTION", "ALMACEN")+" a " +
				                " on r.almdest = a.codigo " +
				                " Where r.empresa = "+DB.SQLString(_DocPedInt._Empresa, 0, ' ')+" and " +
				                " r.numero = "+DB.SQLString(_DocPedInt._Numero, 10, ' ',true)+" " +
				                " and r.lineapedin = "+DB.SQLString(_nLinea, 0, ' ');
			
			if(this._DocPedIntLinAlbReg.Count > 0)
				this._DocPedIntLinAlbReg.Clear();

			// If the query fails, the list stays empty and received units become 0.
			if(DB.SQLExec(cSqlAlbReg, ref dtAlbReg,0, false))
			{
				int nLength = dtAlbReg.Rows.Count;
				if(nLength != 0)
				{
					for(int nRow = 0; nRow < nLength; ++nRow)
					{
						DocPedIntLinAlbReg oLinAlbReg = new DocPedIntLinAlbReg(dtAlbReg.Rows[nRow], this);
						this._DocPedIntLinAlbReg.Add(oLinAlbReg);
						nUnidades += Convert.ToDecimal(dtAlbReg.Rows[nRow]["unidades"]);
					}
				}
			}
			_nUnidades_Recibidas._NewVal = nUnidades;
		}

		/// <summary>
		/// Empty sizes are accepted. Otherwise the trimmed, padded size must exist in ART_TALL for
		/// this article, and also for the group when _llColorGrupem is set.
		/// </summary>
		private bool Validar_Talla(string tcTalla)
		{
			bool lValidar = true;
			if(!string.IsNullOrWhiteSpace(tcTalla))
			{
				tcTalla = tcTalla.Trim().PadRight(_nLongTalla);
				string[] aCampos = _llColorGrupem ? new string[]{"GRUPO","ARTICULO","TALLA"} : new string[]{"ARTICULO","TALLA"};
				string[] aValores = _llColorGrupem ? new string[]{_lcGrupo,_Articulo,tcTalla} : new string[]{_Articulo,tcTalla};
				if(string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_TALL", aCampos, aValores, "TALLA", "COMUNES"))))
					lValidar = false;
			}
			return lValidar;
		}

		/// <summary>
		/// Same rule as Validar_Talla, applied to colors in ART_COLO.
		/// </summary>
		private bool Validar_Color(string tcColor)
		{
			bool lValidar = true;
			if(!string.IsNullOrWhiteSpace(tcColor))
			{
				tcColor = tcColor.Trim().PadRight(_nLongColor);
				string[] aCampos = _llColorGrupem ? new string[]{"GRUPO","ARTICULO","COLOR"} : new string[]{"ARTICULO","COLOR"};
				string[] aValores = _llColorGrupem ? new string[]{_lcGrupo,_Articulo,tcColor} : new string[]{_Articulo,tcColor};
				if(string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_COLO", aCampos, aValores, "COLOR", "COMUNES"))))
					lValidar = false;
			}
			return lValidar;
		}

		/// <summary>
		/// An empty code is accepted; otherwise AGRUPERP in the TPV database must hold the code for
		/// this company and article.
		/// </summary>
		private bool Validar_Agrupacion(string tcAgrupacion)
		{
			bool lValidar = true;
			if(!string.IsNullOrWhiteSpace(tcAgrupacion))
			{
				string[] aCampos = {"EMPRESA","CODIGO","ARTICULO"};
				string[] aValores = {_oDocPedInt._Empresa,tcAgrupacion,_Articulo};
				if(string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("AGRUPERP", aCampos, aValores, "CODIGO", "TPV"))))
					lValidar = false;
			}
			return lValidar;
		}

		#endregion
	}
}
