/*
 * Manages one table record: its key, browser, title and message settings, plus deletion, key
 * lookup, WHERE-clause building, field loading and cloning. Deletion runs the addon before-hooks,
 * then executes a DELETE filtered by _Where, and deletes the related-table objects only when that
 * DELETE succeeds. _Where builds its filter from _cCodigo for multi-field keys or from _cClave and
 * _Codigo for single keys, and prepends the company when company handling is on. _Clonar(origen)
 * copies properties into this instance by reflection, while _Clonar() builds a fresh instance of
 * the runtime type and copies selected fields.
 */
namespace brinoria.ewbase
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using brinoria.@global;
	using brinoria.db;
	using brinoria.functions;
	using brinoria.interficies;
	using brinoria.ewbase.DataAccess;

	public partial class ewMante : ewEntidad, IMante, IGestionDocumental
	{
		/// <summary>
		/// Company code read from the global variable "wc_empresa" when the object is created;
		/// _Where and ObtenerRegistroClave use it as the EMPRESA value whenever
		/// _lGestionarCampoEmpresa is set.
		/// </summary>
		String _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		public Dictionary<String, Object> _oAddons = new Dictionary<string, object>();

		//Indicimos si existen campos que no deben ser pasados en el metodo de traspaso de ejercicios
		protected virtual List<String> _CamposNoIncluidosTraspaso { get; set; } = new List<string>();


		#region "Variables / Propiedades"

		//TORBETRO
		public Boolean _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
		public String _TabSeleccionado = String.Empty;
		public string _SubPaginaSeleccion = string.Empty;
		public bool ValidarCampoNombre = true;
		public List<IManteTRel> _ListewManteTRel = new List<IManteTRel>();

		//Browser
		private System.Collections.Generic.Dictionary<string, string> _dictKeys = new Dictionary<string, string>{ { "CODIGO", "_Codigo" } };
		private String _cBrowser_Campo_Predet = "nombre";
		private String _cBrowser_Campos = "codigo,nombre";
		private String _cBrowser_Campos_No_Visibles = "";
		private String _cBrowser_Condicion = "";
		private String _cBrowser_Titulos_Campos = "Código,Nombre";
		private String _cBrowser_Titulo = "";
		private String _cBrowser_Clave = "codigo";
		private String _cBrowser_ClavePrimaria = "";
		private String _cBrowser_Tabla = "";
		private String browser_consulta_personalizada = "";
		[Category("Varios"),
		DefaultValue(false),
		Description("Consulta del datatable personalizado")]
		public string _Browser_DataTable_Personalizado_SQL { get; set; } = "";
		private String _cBrowser_GroupBy = "";

		//Variables /Propiedades de Mantenimiento
		private String _cCampo_Nombre = "NOMBRE";
		private String _cClave = "";
		private String _cClavePrimaria = "";
		private Boolean _lActualizar_Codigo_al_Completar_MultiClave = true;

		//para campos multiclave
		private Char _cSpliterClave = ',';
		/// <summary>
		/// _CargaCampos splits _Codigo on this character to get one value per key field, matched by
		/// position: "A|7" gives ["A", "7"] for keys [SERIE, NUMERO].
		/// </summary>
		private Char _cSpliterCodigo = '|';
		/// <summary>
		/// Cached result of ObtenerRegistroClave; once it is non-empty, later calls return true
		/// without querying again.
		/// </summary>
		private Dictionary<String, Object> _dicRegCodigo = new Dictionary<String, Object>();
		/// <summary>
		/// Maps each key field name to its value. ObtenerRegistroClave indexes it by every entry of
		/// _aCamposClave, so each key field must be present there or the indexer throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<String, Object> _cCodigo = new Dictionary<String, Object>();

		//Titulo/menus
		private String _cTituloMantenimiento = "";
		private String _cPantalla = "";
		private String _cTituloCabecera = "";
		private String _cTituloMenu = "";

		//Textos trabajo en batch
		private String _cError_Save = "No se han podido guardar los cambios.";
		private String _cError_Delete = "No se ha podido eliminar el registro.";
		private String _cPregunta_Borrar = "¿Seguro que desea eliminar el registro?";
		private String _cMensaje_no_encontrado = "No hay datos que mostrar con esa clave.";

		//Control de acceso
		private String _lcGrafica = string.Empty;
		private String _lcGraf_Com = string.Empty;
		private String _lcGra_Fil = string.Empty;
		protected String _cManteAdic = "";

		//Formulario de Mantenimiento
		public Type _FormManteBaseType = typeof(brinoria.formul.Forms.FormMante);
		protected brinoria.enumerations.ResultadoTraspasoSiguienteEjercicio _ResultadoTraspasoSiguienteEjercicio { get; private set; } = brinoria.enumerations.ResultadoTraspasoSiguienteEjercicio.NoTraspasado;

		#endregion

		#region virtual methods
		/// <summary>
		/// Extension point for subclasses; the base version does nothing and reports success.
		/// </summary>
		protected virtual Boolean _TraspasarSiguienteEjercicio(TipoExecute toTipoExecute, String tcEjercicio, Boolean tbIsNew)
		{
			return true;
		}
		#endregion

		#region public methods
		public override Boolean _Delete()
		{
			Boolean _tlReturn = false;

			// System records (REGBASE50 true) are refused with an error message before any hook or
			// SQL runs.
			if (!esUnRegistroNormal(true))
			{
				return false;
			}

			//El Delete de los ManteTRels solo se hace si se ha realizado el borrado del registro principal
			_tlReturn = _Addons_Delete(TipoExecute.Before);
			// A failing before-hook stops the delete: no SQL runs and the method returns false.
			if (!_tlReturn)
			{
				return false;
			}
			// The rows removed are the ones selected by _Where, that is the key plus the company
			// when it is managed.
			_tlReturn = DB.SQLExec($" Delete  From {DB.SQLDatabase(_DataBase, _Tabla)}" + _Where());
			if (!_tlReturn)
			{
				_Error_Message = DB.Error_Message;
			}
			else
			{
				foreach (IManteTRel _ManteTRel in _ListewManteTRel)
				{
					_ManteTRel._Delete();
				}
			}

			// The after-hook depends only on _Existen_Registros_Ejercicios returning false; it
			// does not look at the DELETE result.
			if (!_Existen_Registros_Ejercicios())
			{
				_Addons_Delete(TipoExecute.After);
			}

			if (_tlReturn)
			{
				HayCambios = true;
				if (lActivoLogController)
				{
					// The log entry is built from the initial property snapshot and is skipped in
					// the NoRestore state.
					if (_Estado != _EstadosMantenimiento.NoRestore)
					{
						_lLog = FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, null);
					}
				}
			}

			return _tlReturn;

		}

		/// <summary>
		/// Builds the key values from _cCodigo in _aCamposClave order and reads the row through
		/// _dataAccess.SQLREGValor. Returns true when a non-empty row dictionary comes back, and
		/// the row is cached in _dicRegCodigo.
		/// </summary>
		private bool ObtenerRegistroClave()
		{
			if (_dicRegCodigo != null && _dicRegCodigo.Count > 0)
			{
				return true;
			}

			//Comprobamos si existe el registro
			_dicRegCodigo = new Dictionary<string, Object>();

			String[] atCodigoPropio = new String[_aCamposClave.Length];
			
			for (int liIndex = 0; liIndex < _aCamposClave.Length; liIndex++)
			{
				atCodigoPropio[liIndex] = Convert.ToString(_cCodigo[_aCamposClave[liIndex]]);
			}

			if (_lGestionarCampoEmpresa)
			{
				// With company handling, both arrays grow by one and the key shifts one place so
				// EMPRESA comes first: keys [SERIE, NUMERO] with values ["A", "7"] become
				// [EMPRESA, SERIE, NUMERO] with values [_cEmpresa, "A", "7"].
				String[] _aClavePr = new String[_aCamposClave.Length + 1];
				String[] _aClaveAmpliada = new String[_aCamposClave.Length + 1];
				atCodigoPropio.CopyTo(_aClavePr, 1);
				_aClavePr[0] = _cEmpresa;
				_aCamposClave.CopyTo(_aClaveAmpliada, 1);
				_aClaveAmpliada[0] = "EMPRESA";
				_dicRegCodigo = _dataAccess.SQLREGValor(_Tabla, _aClaveAmpliada, _aClavePr, _DataBase);
			}
			else
			{
				_dicRegCodigo = _dataAccess.SQLREGValor(_Tabla, _aCamposClave, atCodigoPropio, _DataBase);
			}
			

			if (_dicRegCodigo != null && _dicRegCodigo.Count > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns false for system records and, when asked, also sets _Error_Message so callers
		/// such as _Delete can report why.
		/// </summary>
		private Boolean esUnRegistroNormal(Boolean tlGenerarMensajeError = false)
		{
			Boolean tlRegistroSistema = esUnRegistroDeSistema();

			if (tlRegistroSistema && tlGenerarMensajeError)
			{
				_Error_Message = "Esta operación no está permitida ya que este registro está marcado como registro de sistema.";
			}
			
			return (!tlRegistroSistema);
		}
		/// <summary>
		/// A record counts as a system record only if the REGBASE50 field exists and its new value
		/// converts to true; a missing field means a normal record.
		/// </summary>
		private Boolean esUnRegistroDeSistema()
		{
			Boolean tlReturn = false;
			if (_lisCampos.ContainsKey("REGBASE50"))
			{
				tlReturn = Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
			}
			return tlReturn;
		}

		/// <summary>
		/// ToCheck CONTROL NOMEN
		/// </summary>
		/// <param name="loCampo"></param>
		private void GetValueValidCheck(ewCampo loCampo)
		{
			// Collects the current new value of each comma-separated field in _Clave, skipping
			// names that are unknown or repeated, and passes them to FUNCTIONS._GetValidCheck to
			// fill loCampo.
			Dictionary<string, object> _CamposClave = new Dictionary<string, object>();
			try
			{
				foreach (string campoClave in this._Clave.Split(','))
				{
					if (this._lisCampos.ContainsKey(campoClave) && !_CamposClave.ContainsKey(campoClave))
					{
						_CamposClave.Add(campoClave, this._lisCampos[campoClave]._NewVal);
					}
				}
				loCampo._NewVal = FUNCTIONS._GetValidCheck(_CamposClave);

			}
			catch (Exception ex) 
			{
				// Errors are recorded and swallowed, so loCampo keeps its previous value.
				DB.Registrar_Error(new Exception(ex.Message));
			}

		}

		/// <summary>
		/// Creates the fields on demand when none exist yet. The name is upper-cased and one
		/// leading underscore is dropped, so "_nombre" looks up NOMBRE; unknown fields give 0.
		/// </summary>
		public virtual int _GetMaxLength(string tcCampo)
		{
			if (_lisCampos.Count <= 0)
			{
				_CrearCampos(true);
			}
			int maxlength = 0;
			String lcCampo = tcCampo.ToUpper();
			if (lcCampo.Substring(0, 1) == "_")
			{
				lcCampo = lcCampo.Substring(1);
			}
			if (_lisCampos.ContainsKey(lcCampo))
			{
				maxlength = _lisCampos[lcCampo]._MaxLength;
			}
			return maxlength;
		}

		public override void _Refresh()
		{
			// The flag stays set while both the object refresh and the form refresh run, and is
			// cleared afterwards.
			_lRefresh = true;

			// Se hace el refresh del objeto y del form par cargar los campos de se crean dinamicamente en el forms
			base._Refresh();
			if (_FormMante != null)
			{
				_FormMante._Refresh();
			}

			_lRefresh = false;
		}

		/// <summary>
		/// Reads the row for the current key and replaces, under upper-case names, only the columns
		/// listed in tcCampos (matched case-insensitively). Old and new values are both set to the
		/// value read, so the reloaded fields do not show as changed.
		/// </summary>
		protected void _CargaCampos(string[] tcCampos)
		{
			String[] tcCodigo = _Codigo.Split(_cSpliterCodigo); ;

			foreach (KeyValuePair<string, object> _CampoLeido in DB.SQLREGValor(_Tabla, _aCamposClave, tcCodigo, _DataBase).Where(kv => tcCampos.Contains(kv.Key, StringComparer.OrdinalIgnoreCase)))
			{
				ewCampo lcampo = new ewCampo();
				lcampo._OldVal = _CampoLeido.Value;
				lcampo._NewVal = _CampoLeido.Value;
				if (_lisCampos.ContainsKey(_CampoLeido.Key.ToUpper()))
					_lisCampos.Remove(_CampoLeido.Key.ToUpper());
				_lisCampos.Add(_CampoLeido.Key.ToUpper(), lcampo);
			}
		}

		protected override void _DescargarDatos()
		{
			// The log snapshot and the last log are dropped before the base class unloads its
			// data.
			_dicGetPropiedadesInicio?.Clear();
			_dicGetPropiedadesInicio = null;
			_lLog = null;
			base._DescargarDatos();
		}

		/// <summary>
		/// Single key example: _cClave "codigo" and _Codigo "001" give " WHERE codigo = " plus
		/// SQLString("001"); with company handling, "EMPRESA = ... AND " is placed in front.
		/// Multi-field keys join every _cCodigo pair with AND.
		/// </summary>
		protected override String _Where()
		{
			string _Datos_Clave = String.Empty;
			string _Separador_Clave = "";

			if (_aCamposClave.Length > 1)
			{
				foreach (KeyValuePair<String, Object> _Campos in _cCodigo)
				{
					_Datos_Clave += _Separador_Clave + _Campos.Key + "=" + DB.SQLString(_Campos.Value);
					_Separador_Clave = " AND ";
				}
				if (String.IsNullOrWhiteSpace(_Datos_Clave))
				{
					// An empty multi-field key becomes a condition that is always false, so no row
					// matches instead of every row.
					_Datos_Clave = " 1 = 2 ";
				}
			}
			else
			{
				_Datos_Clave = _cClave + " = " + DB.SQLString(_Codigo);
			}

			if (!String.IsNullOrWhiteSpace(_Datos_Clave))
			{
				if (_lGestionarCampoEmpresa)
				{
					_Datos_Clave = $"EMPRESA = { DB.SQLString(_cEmpresa) } AND " + _Datos_Clave;
				}
				_Datos_Clave = " WHERE " + _Datos_Clave;
			}

			return _Datos_Clave;
		}

		/// <summary>
		/// Walks the public properties of the source's runtime type and sets them on this instance,
		/// so this must be a type that declares them. For a related-table property, the destination
		/// object is cleared and then cloned from the source object.
		/// </summary>
		public virtual ewMante _Clonar(ewMante manteOrigen)
		{
			foreach (System.Reflection.PropertyInfo prop in manteOrigen.GetType().GetProperties())
			{
				// Matches properties whose base type, or the base type's base, has a name starting
				// with "brinoria.ewbase.ewManteTRel". Related-table objects are cleared and then
				// cloned instead of being shared.
				if ((prop.PropertyType.BaseType != null && prop.PropertyType.BaseType.ToString().Length >= "brinoria.ewbase.ewManteTRel".Length && prop.PropertyType.BaseType.ToString().Substring(0, "brinoria.ewbase.ewManteTRel".Length) == "brinoria.ewbase.ewManteTRel") ||
					(prop.PropertyType.BaseType != null && prop.PropertyType.BaseType.BaseType != null && prop.PropertyType.BaseType.BaseType.ToString().Length >= "brinoria.ewbase.ewManteTRel".Length && prop.PropertyType.BaseType.BaseType.ToString().Substring(0, "brinoria.ewbase.ewManteTRel".Length) == "brinoria.ewbase.ewManteTRel"))
				{
					IManteTRel oMTrelOrigen = (IManteTRel)prop.GetValue(manteOrigen, null);
					IManteTRel oMTrelDestino = (IManteTRel)prop.GetValue(this, null);
					if (oMTrelDestino != null)
						oMTrelDestino._Clear();
					if (oMTrelOrigen != null)
						oMTrelDestino._Clonar(oMTrelOrigen);
				}

				if (prop.CanWrite)
				{
					switch (prop.Name)
					{
						// The key is kept, a new upper-case GUID is assigned, and the creation and
						// modification stamps are set to the current time; every other writable
						// property is copied by value or reference.
						case "_Codigo":
							continue;
						case "_Guid_Id":
							prop.SetValue(this, Guid.NewGuid().ToString().ToUpper(), null);
							break;
						case "_Created":
						case "_Modified":
							prop.SetValue(this, DateTime.Now, null);
							break;
						default:
							prop.SetValue(this, prop.GetValue(manteOrigen, null), null);
							break;
					}
				}
			}

			// Subclasses adjust the copy here before it is returned.
			return _ClonarAjustesFinales(manteOrigen, this);
		}

		protected virtual ewMante _ClonarAjustesFinales(ewMante origen, ewMante destino)
		{
			return destino;
		}

		/// <summary>
		/// Builds a new instance of the runtime type through its parameterless constructor and
		/// copies the key, browser, title, table and state settings. _cCodigo is copied into a new
		/// dictionary, so changing keys on the copy leaves the original alone.
		/// </summary>
		public virtual ewMante _Clonar()
		{
			ewMante _ManteDup = (ewMante)Activator.CreateInstance(this.GetType());

			_ManteDup._cClave = _cClave;
			_ManteDup._cCodigo = new System.Collections.Generic.Dictionary<string, object>(_cCodigo);
			_ManteDup._Clave = _Clave;
			_ManteDup._Codigo = _Codigo;
			_ManteDup._Nombre = _Nombre;
			_ManteDup._cBrowser_Campo_Predet = _cBrowser_Campo_Predet;
			_ManteDup._cBrowser_Campos = _cBrowser_Campos;
			_ManteDup._cBrowser_Condicion = _cBrowser_Condicion;
			_ManteDup._cBrowser_Titulos_Campos = _cBrowser_Titulos_Campos;
			_ManteDup._cBrowser_Titulo = _cBrowser_Titulo;
			_ManteDup._cBrowser_Clave = _cBrowser_Clave;
			_ManteDup._Browser_Datatable_Personalizado = dtBrowser_Datatable_Personalizado;
			_ManteDup._Browser_Consulta_Personalizada = _Browser_Consulta_Personalizada;
			_ManteDup._cBrowser_GroupBy = _cBrowser_GroupBy;

			//duplicar titulos
			_ManteDup._cTituloMantenimiento = _cTituloMantenimiento;
			_ManteDup._cTituloMenu = _cTituloMenu;
			_ManteDup._cTituloCabecera = _cTituloCabecera;
			_ManteDup._cPantalla = _cPantalla;
			//duplicar bbdd
			_ManteDup._DataBase = _DataBase;
			_ManteDup._Tabla = _Tabla;

			_ManteDup._FormManteBaseType = _FormManteBaseType;
			_ManteDup._lTodos = _lTodos;

			_ManteDup._Estado = _Estado;

			//duplicar tablas relacionadas
			foreach (IManteTRel _MantTrel in _ManteDup._ListewManteTRel)
			{
				// Related-table objects are matched by position, so both lists must have the same
				// order and length; each copied object then points to the duplicate as its
				// principal.
				_MantTrel._Clonar(this._ListewManteTRel[_ManteDup._ListewManteTRel.IndexOf(_MantTrel)]);
			}
			_ManteDup._ListewManteTRel.ForEach(e =>
			{
				e._ewMantePrincipal = _ManteDup;
			});

			return _ManteDup;
		}

		public virtual Boolean _Suma_Numero()
		{
			return false;
		}
		public virtual Boolean _Resta_Numero()
		{
			return false;
		}

		public virtual void _Show()
		{
			// When the form's access level is 0, the fields are created but the record is neither
			// presented nor initialised.
			CargarFormulario();
			_CrearCampos(true);
			if (_FormMante != null && _FormMante._NivelAcceso == 0)
			{
				return;
			}
			_Presentar_Registro();
			_Inicializar();
		}

		public event _OnFormClose OnFormClose;

        public virtual void _Show(string tcCodigo)
		{
			CargarFormulario();
		}

		public virtual void _Show(System.Windows.Forms.Form toParent = null)
		{
			// When a code is set, the form first navigates to the key held in _cCodigo and then
			// loads, optionally under toParent.
			if (this._Codigo.Count() > 0)
			{
				Navegacion._GoTo(_cCodigo, true);
			}
			CargarFormulario(toParent);
		}

		public virtual Boolean _FindBy(String tcField, String tcValue, bool llLoad = false)
		{
			// Reads the _Clave value of the row where tcField equals tcValue; a non-blank result
			// means the row was found. With llLoad, _FindBy("NIF", "B123", true) sets that key as
			// _Codigo and loads the record.
			String lcResult = DB.SQLValor(_Tabla, tcField, tcValue, _Clave, _DataBase).ToString();
			Boolean llResult = !String.IsNullOrWhiteSpace(lcResult);
			if (llResult && llLoad)
			{
				_Codigo = lcResult;
				_Load();
			}
			return llResult;
		}
		#endregion

		#region "Constructores"
		public ewMante()
		{
			// The parameterless constructor uses BaseDA for data access, and the overloads take an
			// injected one; every constructor registers the events through InicializarEventos.
			_dataAccess = new BaseDA();
			InicializarEventos();
		}

		public ewMante(IBaseDA dataAccess)
		{
			_dataAccess = dataAccess;
			InicializarEventos();
		}

		public ewMante(Boolean tlLinkadoFormulario)
		{
			_lLinkadoFormulario = tlLinkadoFormulario;
			InicializarEventos();
		}

		public ewMante(Boolean tlLinkadoFormulario, IBaseDA dataAccess)
		{
			_lLinkadoFormulario = tlLinkadoFormulario;
			_dataAccess = dataAccess;
			InicializarEventos();
		}
		#endregion
	}
}
