/*
 * Base class for stock documents whose header holds a company, warehouse, date, stock date and
 * observations, and whose lines live in a bindable list of `IDocStockLinea` items. Instance fields
 * take their settings from global variables once, when the object is built. Changing the warehouse
 * or the observations saves the lines as soon as any exist. `_Load` locks the document. `_Save`
 * saves each line while this instance is editing. `_Delete` removes lines one at a time, while
 * `DeleteOptimizado` removes them with one SQL statement and then recalculates stock; both report
 * progress to the subscribed observers. `_Abandonar_Documento` validates, saves, unlocks and
 * resets the document. Add-on hooks wrap most operations, and a false "Before" result stops the
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.ERP.SEPA;

using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;
using System.Xml.Linq;



namespace velnetor
{
	public partial class DocumentStock<_TipoDocumentLinea> : brinoria.ewbase.ewMante,
	brinoria.interficies.IDocumentoBase,
	IMante,
	IDocumentoImprimible,
	ISageReportsFilterProvider,
	ISageReportsDataProvider,
	IDocument<_TipoDocumentLinea>,
	IGestionDocumental,
	IProgresoObservable<ProgresoProceso>,
	IProgresoObserver<ProgresoProceso>
		where _TipoDocumentLinea : IDocStockLinea
	{
		/// <summary>
		/// Backing field for `_OpereationBroker`, which creates it the first time it is read.
		/// </summary>
		private OperationBroker _lOpereationBroker;
		/// <summary>
		/// Like the other initializers below, this reads the global variable once per instance, so
		/// later changes to the global are not seen by an existing document.
		/// </summary>
		protected internal bool _llCajas = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
		protected internal bool _llPeso = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
		protected internal int _nLongArt = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
		protected internal int _nLongFamilia = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_familia);
		protected internal int _nLongColor = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color);
		protected internal int _nLongTalla = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
		protected internal bool _llColor = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
		protected internal bool _llColorGrupem = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem"));
		protected internal string _lcGrupo = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo"));
		protected internal string _lcKeyCopy = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
		/// <summary>
		/// The user name carries an "_NET" suffix, so it never equals the raw global value.
		/// </summary>
		protected internal string _lcUsuario = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
		protected internal string _lcTerminal = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
		protected internal string _lcAny = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
		protected internal string _lcAlmacen = EW_GLOBAL._GetVariable("wc_almacen").ToString().Trim();
		protected internal bool _llAlmacen = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_almacen"));
		protected internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

		protected internal bool _bOperario = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
		protected internal DateTime _ldPeriodoIni = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
		protected internal DateTime _ldPeriodoFin = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
		protected internal List<Tuple<string, string, string, int>> _oListaNoExisten = new List<Tuple<string, string, string, int>>();
		protected internal bool instalacionConSeries = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_series"));
		LotesConfig _oLotesConfig = (LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig");
		/// <summary>
		/// Holds the same module flag as `_llLotes`; `DeleteOptimizado` uses this copy to decide
		/// whether lot lines are deleted one by one.
		/// </summary>
		protected internal bool instalacionConLotes = ((LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

		protected internal string _cEmpresa = "";
		/// <summary>
		/// These `ewCampo` fields keep a `_NewVal`/`_OldVal` pair, which the setters shift so that
		/// `_Changed()` can detect an edit.
		/// </summary>
		protected internal ewCampo _cAlmacen = new ewCampo();
		protected internal ewCampo _dFecha = new ewCampo();
		protected internal ewCampo _dFechaStock = new ewCampo();
		protected internal string _cObservaciones = "";
		protected internal string _cKeyCopy = "";
		protected internal string _cMensaje_Error = "";
		protected internal string _cTablaDatos = "";
		protected internal bool _lSolo_Lectura;
		protected internal bool _lEnUso;
		protected internal int _nLinMax;
		protected internal ewBonotera _oNavegacion;
		protected internal brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
		protected internal bool _llSeries = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
		protected internal bool _llLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
		protected internal bool _llStock = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
		protected internal bool _llEscProd = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));

		/// <summary>
		/// A `BindingList`, so grids bound to it see lines being added and removed.
		/// </summary>
		protected internal System.ComponentModel.BindingList<_TipoDocumentLinea> _oDocumentLineas = new System.ComponentModel.BindingList<_TipoDocumentLinea>();
		protected internal EnUso _loEnUso = new EnUso();
		protected internal System.Nullable<System.DateTime> _dExportar;
		bool _lCarregantDocGuardat = false;

		public brinoria.formul.FormBase _oForm;
		protected bool OperacionArticulosZeroEnCurso = false;

		public ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
		public ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
		public ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
		public ewMascara _oMascaraCajas = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas));

		private velnetor.Clases.DocPrintDocumentStock _oDocPrint;

		/// <summary>
		/// Lazily creates the broker on first read; assigning null makes the next read create a new
		/// one.
		/// </summary>
		protected OperationBroker _OpereationBroker
		{
			get
			{
				if (_lOpereationBroker == null)
				{
					_lOpereationBroker = new OperationBroker();
				}
				return _lOpereationBroker;
			}
			set
			{
				_lOpereationBroker = value;
			}
		}

		public string _Empresa
		{
			get
			{
				return _cEmpresa;
			}
			set
			{
				_cEmpresa = value;
			}
		}
		public string _Almacen
		{
			// Turns a null value into an empty string and stores it, so reading the warehouse
			// writes to the field as a side effect.
			get
			{
				if (_cAlmacen._NewVal == null)
				{
					_cAlmacen._NewVal = string.Empty;
				}
				return System.Convert.ToString(_cAlmacen._NewVal);
			}
			set
			{
				// A null value is ignored. A different value is looked up by `CODIGO` in the
				// `ALMACEN` table of `GESTION`. If a non-blank code comes back empty from that
				// lookup, only the error message is set and the warehouse stays unchanged. A blank
				// value is always accepted.
				if (value == null)
				{
					return;
				}
				if (_cAlmacen._NewVal == null)
				{
					_cAlmacen._NewVal = string.Empty;
				}
				string oldAlmacen = System.Convert.ToString(_cAlmacen._NewVal);
				if (oldAlmacen != value)
				{
					oldAlmacen = DB.SQLValor("ALMACEN", "CODIGO", value, "CODIGO", "GESTION").ToString();
				}
				if (!string.IsNullOrWhiteSpace(value) && string.IsNullOrEmpty(oldAlmacen))
				{
					_Mensaje_Error = "El almacén no existe.";
				}
				else
				{
					// On a real change, existing lines are saved before `_Update()` commits the
					// field, so `_Save` runs while the field still reports the change. Setting the
					// same code again skips the lookup, and `_Changed()` then returns nothing to
					// save.
					_cAlmacen._OldVal = _cAlmacen._NewVal;
					_cAlmacen._NewVal = value;
					if (_cAlmacen._Changed())
					{
						if (_DocumentLineas.Count > 0)
						{
							_Save();
						}
						_cAlmacen._Update();
					}
				}
			}
		}

		public virtual System.Nullable<System.DateTime> _Fecha
		{
			// An unset date reads as today, with the time part stripped, and is stored, so the
			// value returned is never null.
			get
			{
				if (_dFecha._NewVal == null)
				{
					_dFecha._NewVal = System.DateTime.Now.Date;
				}
				return System.Convert.ToDateTime(_dFecha._NewVal);
			}
			// A null value is accepted. The next read replaces it with today's date.
			set
			{
				if (_dFecha._NewVal == null)
				{
					_dFecha._NewVal = System.DateTime.Now.Date;
				}
				_dFecha._OldVal = _dFecha._NewVal;
				_dFecha._NewVal = value;
			}
		}
		public System.DateTime _FechaStock
		{
			get
			{
				if (this._dFechaStock._NewVal == null)
				{
					this._dFechaStock._NewVal = System.DateTime.Now.Date;
				}
				return System.Convert.ToDateTime(this._dFechaStock._NewVal);
			}
			set
			{
				if (this._dFechaStock._NewVal == null)
				{
					this._dFechaStock._NewVal = System.DateTime.Now.Date;
				}
				this._dFechaStock._OldVal = this._dFechaStock._NewVal;
				this._dFechaStock._NewVal = value;
			}
		}
		public string _Observaciones
		{
			get
			{
				return _cObservaciones;
			}
			set
			{
				_cObservaciones = value;
				// Loaders set `IsLoading` so that filling the header does not save the lines.
				if ((!IsLoading) && _DocumentLineas.Count > 0)
				{
					_Save();
				}
			}
		}
		public System.Nullable<System.DateTime> _Exportar
		{
			get
			{
				return _dExportar;
			}
			set
			{
				_dExportar = value;
			}
		}
		public brinoria.usuario.Usuario _Usuario
		{
			get
			{
				return _oUsuario;
			}
			set
			{
				_oUsuario = value;
			}
		}
		public bool _EnUso
		{
			// True only when the lock object reports the document in use and this instance is not
			// the one editing it.
			get
			{
				return _loEnUso != null && (_loEnUso._EnUso && !_loEnUso._Editando);
			}
			set
			{
				if (_loEnUso != null)
				{
					_loEnUso._CambiarBloqueo(value);
				}
			}
		}
		public string _MensajeEnUso
		{
			get
			{
				if (_loEnUso != null)
				{
					return _loEnUso._MensajeEnUso("documento");
				}
				return "";
			}
		}
		public virtual bool _Solo_Lectura
		{
			// Access rights are checked on `_Tabla`, except for `C_ALBARE` and `C_ALBATR`, which
			// use the access keys `ALBAREGU` and `TRASPASO`. The document is read-only if it is in
			// use, access is denied or read-only, or `_Validar_Solo_Lectura_DocStock()` says so.
			// Otherwise it is read-only only when `_Exportar` holds a date other than 1899-01-01;
			// that date counts as "not exported".
			get
			{
				var tAcceso = _oUsuario._Acceso(_Tabla);
				if(_Tabla == "C_ALBARE")
				{
					tAcceso = _oUsuario._Acceso("ALBAREGU");
				}
				if (_Tabla == "C_ALBATR")
				{
					tAcceso = _oUsuario._Acceso("TRASPASO");
				}
				if ((((!_EnUso) && tAcceso != brinoria.formul._TiposAccesosPantalla.Denegado) && tAcceso != brinoria.formul._TiposAccesosPantalla.SoloLectura) && !_Validar_Solo_Lectura_DocStock())
				{
					if (_Exportar != null && _Exportar != new DateTime(1899, 01, 01))
					{
						return true;
					}
					return false;
				}
				return true;
			}
		}
		public string _KeyCopy
		{
			get
			{
				return _cKeyCopy;
			}
		}
		public string _Mensaje_Error
		{
			get
			{
				return _cMensaje_Error;
			}
			// Setting an error also shows it in a message box when a form is attached, so
			// assigning this property can block on user input.
			set
			{
				_cMensaje_Error = value;
				if (_oForm != null)
				{
					_MessageBoxDoc(_cMensaje_Error);
				}
			}
		}
		public ewBonotera _Navegacion
		{
			get
			{
				if (_oNavegacion == null)
				{
					// Builds the object through reflection with its parameterless constructor,
					// only on first access.
					_oNavegacion = (ewBonotera)System.Activator.CreateInstance(typeof(ewBonotera));
				}
				return this._oNavegacion;
			}
			set
			{
				_oNavegacion = value;
			}
		}
		public virtual System.ComponentModel.BindingList<_TipoDocumentLinea> _DocumentLineas
		{
			get
			{
				if (_oDocumentLineas == null)
				{
					_oDocumentLineas = new System.ComponentModel.BindingList<_TipoDocumentLinea>();
				}
				return _oDocumentLineas;
			}
			set
			{
				_oDocumentLineas = value;
			}
		}
		public virtual System.ComponentModel.BindingList<_TipoDocumentLinea> _Lineas
		{
			get
			{
				return _DocumentLineas;
			}
			set
			{
				_DocumentLineas = value;
			}
		}
		public bool _CarregantDocGuardat
		{
			get
			{
				return _lCarregantDocGuardat;
			}
			set
			{
				_lCarregantDocGuardat = value;
			}
		}
		public string _TablaDatos
		{
			get
			{
				return _cTablaDatos;
			}
			set
			{
				_cTablaDatos = value;
			}
		}
		public brinoria.formul.FormBase _FormDocumento
		{
			get
			{
				return _oForm;
			}
		}

		public override bool _GestEjercicio
		{
			get
			{
				return true;
			}
		}
		public override Dictionary<string, string> _Keys
		{
			get
			{
				// Maps table columns to the property names that make up the document key: company,
				// warehouse and date. A new dictionary is built on every read.
				return new Dictionary<string, string>
				{
					{"EMPRESA","_Empresa"},
					{"ALMACEN","_Almacen"},
					{"FECHA","_Fecha"}
				};
			}
		}

		public brinoria.@global.eTipoDocumentoGeneral _TipoDocumentoGeneral
		{
			get
			{
				return brinoria.@global.eTipoDocumentoGeneral.Stocks;
			}
		}

		protected System.Collections.Generic.List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new System.Collections.Generic.List<IProgresoObserver<ProgresoProceso>>();
		/// <summary>
		/// Removes the observer only if it is registered, so an unknown observer is a no-op.
		/// </summary>
		public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
		{
			if (_lisObservadores.Contains(toObservador))
			{
				_lisObservadores.Remove(toObservador);
			}
		}
		/// <summary>
		/// These three methods forward to every registered observer, so this document can relay the
		/// progress of another observable it subscribes to.
		/// </summary>
		public void OnStart()
		{
			_lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> o) { o.OnStart(); });
		}
		public void OnCompleted()
		{
			_lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> o) { o.OnCompleted(); });
		}
		public void OnNext(ProgresoProceso value)
		{
			_lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> o) { o.OnNext(value); });
		}
		public System.Windows.Forms.DialogResult _MessageBoxDoc(string tcMensaje, string tcTitulo = "", System.Windows.Forms.MessageBoxButtons toButtons = System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon toIcon = System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton toDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1)
		{
			// An empty or blank title falls back to the caption of the attached form.
			if (string.IsNullOrWhiteSpace(tcTitulo) && _oForm != null)
			{
				tcTitulo = _oForm.Text;
			}
			return FUNCTIONS._MessageBox(tcMensaje, tcTitulo, toButtons, toIcon, toDefaultButton, _oForm);
		}

		/// <summary>
		/// Set during header loading so that property setters skip their automatic `_Save`.
		/// </summary>
		protected bool IsLoading { get; set; } = false;

		public DocumentStock()
		{
			// Company comes from the global setting, and the warehouse starts empty. A null date
			// makes the first read of `_Fecha` return today.
			_cEmpresa = _lcEmpresa;
			_cAlmacen._NewVal = _cAlmacen._OldVal = "";

			this._dFecha._NewVal = this._dFecha._OldVal = null;
			this._dExportar = null;

			_Addons_Cargar();
		}
		/// <summary>
		/// Runs on the finalizer thread when the object is collected and tries to release the
		/// document lock.
		/// </summary>
		~DocumentStock()
		{
			_Bloquear_Documento(false);
		}
		public virtual bool _Load()
		{
			if (!_Addons_Load(TipoExecute.Before))
			{
				return false;
			}
			// Checks the copy key before locking. The lock is taken only if the document is not
			// already marked in use.
			_Comprovar_KeyCopy();
			if (!_loEnUso._EnUso)
			{
				_Bloquear_Documento(true);
			}
			FUNCTIONS._DocumentosGestionDocumental(this);
			_Addons_Load(TipoExecute.After);
			return true;
		}
		public virtual bool _Consulta_Datos(ref DataTable tdtDatos)
		{
			return true;
		}
		public virtual void _Load_Cabecera(DataRow toLin)
		{
			// Sets new and old values to the same data, so freshly loaded header fields do not
			// count as changed. `_dExportar` is cleared here.
			this._cEmpresa = toLin["EMPRESA"].ToString();
			this._dFecha._NewVal = this._dFecha._OldVal = System.Convert.ToDateTime(toLin["FECHA"]);
			this._dFechaStock._NewVal = this._dFechaStock._OldVal = System.Convert.ToDateTime(toLin["FECHASTOCK"]);
			this._cAlmacen._NewVal = this._cAlmacen._OldVal = toLin["ALMACEN"].ToString();
			this._cObservaciones = toLin["OBSERVACIONES"].ToString();
			this._dExportar = null;
		}
		public virtual bool _Save()
		{
			if (!this._Addons_Save(TipoExecute.Before))
			{
				return false;
			}
			// When there is no lock object, or this instance is not editing, nothing is saved, but
			// the call still returns true and the "After" hook is skipped.
			if (this._loEnUso == null || !this._loEnUso._Editando)
			{
				return true;
			}
			bool flag = true;
			foreach (_TipoDocumentLinea documentLinea in this._DocumentLineas)
			{
				// The `&&` short-circuit stops calling `_Save` after the first failure. For
				// example, with lines A (saves), B (fails) and C, C is never saved and the result
				// is false. The "After" hook still runs.
				flag = (flag && documentLinea._Save());
			}
			this._Addons_Save(TipoExecute.After);
			return flag;
		}

		public virtual bool _SaveNew()
		{
			return this._Save();
		}

		public virtual bool _Delete()
		{
			bool flag = true;
			if (!this._Addons_Delete(TipoExecute.Before))
			{
				return false;
			}
			int lnProgres = 0;

			int lnProgres2 = 0;
			// Each line adds 99/count percent. With 4 lines the step is 24.75, and
			// `Convert.ToInt32` rounds 24.75, 49.5, 74.25 and 99 to 25, 50, 74 and 99.
			decimal num = (this._DocumentLineas.Count > 0) ? (99.0m / this._DocumentLineas.Count) : 0m;
			this._lisObservadores.ForEach(delegate (IProgresoObserver<ProgresoProceso> loEle)
			{
				loEle.OnStart();
			});
			// Always takes index 0, so it relies on each successful line `_Delete` removing that
			// line from `_DocumentLineas`.
			while (this._DocumentLineas.Count > 0)
			{
				lnProgres2++;
				lnProgres = System.Convert.ToInt32(lnProgres2 * num);
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", lnProgres, ""));
				});
				flag = this._DocumentLineas[0]._Delete();
				if (!flag)
				{
					break;
				}
			}
			// The document-management entries are removed, the lock released and the data unloaded
			// only when every line was deleted. A failure keeps the lock and the lines that are
			// left.
			if (flag)
			{
				FUNCTIONS._DeleteGestionDocumental(this);
				if (!this._EnUso)
				{
					this._Bloquear_Documento(false);
				}
				this._loEnUso._DescargarDatos();
			}
			this._Addons_Delete(TipoExecute.After);
			this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
			{
				loEle.OnCompleted();
			});
			return flag;
		}

		protected bool DeleteOptimizado()
		{
			// Only the type of the first line is checked. A document with no lines passes, skips
			// the whole line block and still runs the cleanup.
			if (this._DocumentLineas.Count > 0)
			{
				bool flag = this._DocumentLineas.First() is StockInventario.ArticuloStockInventario;
				bool flag2 = this._DocumentLineas.First() is StockINI.ArticuloStockINI;
				if (!flag && !flag2)
				{
					throw new NotSupportedException("Tipo de documento no soportado para la función optimizada.");
				}
			}
			if (this._Solo_Lectura)
			{
				this._Mensaje_Error = "Documento de sólo lectura, no es posible borrar el documento.";
				return false;
			}
			if (!this._Addons_Delete(TipoExecute.Before))
			{
				return false;
			}
			bool result = true;
			this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
			{
				loEle.OnStart();
			});
			// Progress is reported at fixed milestones (5 to 75), whatever the number of lines.
			if (this._DocumentLineas.Count > 0)
			{
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 5, ""));
				});
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 8, ""));
				});
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 10, ""));
				});
				if (this.instalacionConSeries)
				{
					// Lines that use serial numbers are deleted through their own `_Delete`, and
					// so are lot lines below. Every remaining line is removed by the single
					// `DELETE` built from `_Tabla` and `_Where()`.
					foreach (_TipoDocumentLinea current in 
						(from l in this._DocumentLineas
						where l._UsaSeries
						select l).ToList())
					{
						// After one failure, result stays false and later lines are skipped. The
						// lots loop and the bulk DELETE below are then skipped as well.
						result = (result && current._Delete());
						if (!result)
						{
							break;
						}
					}
				}
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 20, ""));
				});
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 25, ""));
				});
				if (this.instalacionConLotes)
				{
					foreach (_TipoDocumentLinea current2 in 
						(from l in this._DocumentLineas
						where l._UsaLotes
						select l).ToList())
					{
						result = (result && current2._Delete());
						if (!result)
						{
							break;
						}
					}
				}
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 45, ""));
				});
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 50, ""));
				});
				string arg = "DELETE FROM " + DB.SQLDatabase(this._DataBase, this._Tabla) + " " + this._Where();
				// Keeps the warehouse code for the stock recalculation that follows the bulk
				// delete.
				string empreasDoc = this._Almacen;
				result = result && DB.SQLExec(arg);
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 70, ""));
				});
				this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
				{
					loEle.OnNext(new ProgresoProceso(this, "", 75, ""));
				});
				if (result)
				{
					// Runs only when every step so far succeeded. It passes an empty first
					// argument and the document's warehouse as the other two.
					Recalculo_Stocks recalculo_Stocks = new Recalculo_Stocks();
					string empresaDoc = "";
					string empreasDoc2 = empreasDoc;
					recalculo_Stocks._Recalcular_Stocks(empresaDoc, empreasDoc, empreasDoc2);
				}
			}
			// Same cleanup as `_Delete`: document-management removal, unlocking and unloading
			// happen only on success, and the "After" hooks and completion notice run either way.
			if (result)
			{
				FUNCTIONS._DeleteGestionDocumental(this);
				if (!this._EnUso)
				{
					this._Bloquear_Documento(false);
				}
				this._loEnUso._DescargarDatos();
			}
			this._Addons_Delete(TipoExecute.After);
			this._lisObservadores.ForEach(delegate(IProgresoObserver<ProgresoProceso> loEle)
			{
				loEle.OnCompleted();
			});
			return result;
		}

		public override void _New(string tcCodigo = "")
		{
			// `Inicializar` runs before the "Before" hook, so a blank code resets the document
			// even when an add-on then cancels the rest of `_New`.
			if (string.IsNullOrWhiteSpace(tcCodigo))
			{
				Inicializar();
			}
			if (!_Addons_New(TipoExecute.Before))
			{
				return;
			}
			base._New(tcCodigo);
			_Addons_New(TipoExecute.After);
		}
		/// <summary>
		/// Resets the document without add-on hooks or `base._New`. `_Abandonar_Documento` uses it
		/// after a valid exit.
		/// </summary>
		public virtual void _New()
		{
			Inicializar();
		}
		public virtual void _Recalcular_Stock()
		{
			Recalculo_Stocks recalculo_Stocks = new Recalculo_Stocks();
			// Recalculates stock with all three arguments empty, unlike the warehouse-specific
			// call in `DeleteOptimizado`.
			recalculo_Stocks._Recalcular_Stocks("", "", "");
		}

		public virtual bool _Es_Valido()
		{
			// `_Fecha.Value` cannot throw here, because the getter supplies today when unset. A
			// year of 1950 or earlier fails, yet the message still names only the warehouse.
			bool result = !string.IsNullOrWhiteSpace(_Almacen) && _Fecha.Value.Year > 1950;
			if (!result)
			{
				_Mensaje_Error = "Debe rellenar el almacén en la cabecera";
			}
			return result;
		}

		public virtual bool _Abandonar_Documento(bool tbNoValidarDocumento = false)
		{
			bool lbValido = true;
			bool lbDocumento_Vacio_Con_Lineas = false;
			bool lbDocumento_Vacio = false;
			// Never changes in this method; it is only passed to both add-on hook calls.
			bool lbEliminPuntoVacio = false;

			if (!_Addons_Abandonar_Documento(TipoExecute.Before, tbNoValidarDocumento, lbEliminPuntoVacio))
			{
				return false;
			}

			if (!_Solo_Lectura)
			{
				// Taken before `_Documento_Vacio`, which may drop a trailing blank line. Both
				// flags being true later means the document had lines but is now considered empty.
				lbDocumento_Vacio_Con_Lineas = _DocumentLineas.Count > 0;

				lbDocumento_Vacio = _Documento_Vacio();

				// Empty documents and callers passing `tbNoValidarDocumento` skip validation but
				// are still saved.
				if (!(lbDocumento_Vacio) && !tbNoValidarDocumento)
				{
					lbValido = _Es_Valido();
				}

				// A failed validation short-circuits the save, so invalid data is not written.
				lbValido = lbValido && _Save();
			}

			// The lock is released only when this instance holds it and the document has a key.
			if (!_EnUso && !string.IsNullOrWhiteSpace(_Obtener_Clave_Documento()))
			{
				_Bloquear_Documento(false);
			}
			_loEnUso._DescargarDatos();
			_loEnUso._RefreshSello();
			// On an invalid result the document stays loaded, so the user can correct it.
			// Otherwise its document-management entries are removed if it ended up empty, and it
			// is reset.
			if (lbValido)
			{
				if (lbDocumento_Vacio_Con_Lineas && lbDocumento_Vacio)
				{
					FUNCTIONS._DeleteGestionDocumental(this);
				}
				_New();
			}

			_Addons_Abandonar_Documento(TipoExecute.After, tbNoValidarDocumento, lbEliminPuntoVacio);

			return lbValido;
		}

		public virtual bool _Documento_Vacio()
		{
			bool lbVacio = false;
			IDocStockLinea loLin = null;

			// Only one trailing line without an article is removed, not a run of them.
			if (_oDocumentLineas.Count > 0)
			{
				IDocStockLinea loLinFin = _oDocumentLineas[_oDocumentLineas.Count - 1];
				if (loLinFin != null && string.IsNullOrWhiteSpace(loLinFin._Articulo))
				{
					_DeleteLinea(_oDocumentLineas.Count - 1);
				}
			}

			if (_oDocumentLineas.Count > 0)
			{
				loLin = _oDocumentLineas[0];
			}


			// For example, lines [X, blank] lose the blank line and are not empty. [blank] loses
			// its only line and is empty. [blank, Y] keeps both lines but is empty, because the
			// first line has no article.
			if (_oDocumentLineas.Count == 0 || (loLin != null && string.IsNullOrWhiteSpace(loLin._Articulo)))
			{
				lbVacio = true;
			}

			return lbVacio;
		}
	}
}
