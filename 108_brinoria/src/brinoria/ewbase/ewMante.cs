/*
 * Defines a record-maintenance entity built on ewEntidad. It holds browser and message settings,
 * read-only and state flags, and the logic that turns one or more key fields into a single code
 * string and back. Assigning _Clave splits the key into field names. Those names then drive
 * _Codigo: its getter joins the per-field values in _cCodigo, and its setter splits a code, loads
 * or creates the fields, copies the parts into them, and then calls _Presentar_Registro and
 * _Inicializar. _Clave must be assigned before _Codigo is written, because the setter reads the
 * key-field array that _Clave fills. Duplication wraps an IDuplicador between addon hooks that run
 * before and after it.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;

namespace brinoria.ewbase
{
	public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
	{
		/// <summary>
		/// When true, changing _DataBase or _Tabla rebuilds the fields with _CrearCampos. The
		/// _Clave setter raises it as soon as the key has more than one part.
		/// </summary>
		private bool _lCreacionCamposObligatoria = false;

		/// <summary>
		/// Backing flag for _lLinkadoFormulario. The property also reports true while a form is
		/// linked, whatever this flag holds.
		/// </summary>
		private bool llLinkadoFormulario = false;

		protected IBaseDA _dataAccess;

		public bool _ForzarShowDialog = false;

		public object _Documento = null;

		public Type _BrowserButtonType;

		private string _cCrearNuevoCodigo = null;

		public bool _IsDuplicar = false;

		public static bool lActivoLogController = false;

		private bool _lEjercicio = false;

		private DataTable dtBrowser_Datatable_Personalizado;

		private Dictionary<string, int> _cBrowser_ColumnasMultiLine;

		private bool _lGestionarCampoEmpresa = false;

		private bool _lNombre_Multiline = false;

		/// <summary>
		/// Upper-case key field names, produced by splitting _Clave on _cSpliterClave. Their order
		/// is the order of the segments in _Codigo.
		/// </summary>
		private string[] _aCamposClave;

		/// <summary>
		/// Only ever set to true, by the _Clave setter, when the key has more than one part.
		/// </summary>
		private bool _lMultiClave = false;

		/// <summary>
		/// Raised for the whole of a real _Codigo change, so Comprobar_Multiclave_Establecida does
		/// not assign _Codigo again while field values are being written.
		/// </summary>
		protected bool _lActualizandoCodigo = false;

		private bool _lRefresh;

		private bool _bIsNew = true;

		private bool _lReadOnly = false;

		private _PosicionesIconoGrafica _lPosicionIconoGrafica = _PosicionesIconoGrafica.Nocalculada;

		private bool _lFormatoLista = false;

		/// <summary>
		/// Starts at EsperandoCodigo. Changes go through _Estado so that listeners are notified.
		/// </summary>
		private _EstadosMantenimiento _eEstado = _EstadosMantenimiento.EsperandoCodigo;

		private bool _lAutoLoadFirst = false;

		public bool HayCambios = false;

		protected internal Dictionary<string, object> _dicGetPropiedadesInicio = new Dictionary<string, object>();

		protected internal bool? _lLog = null;

		/// <summary>
		/// Non-null means a form is linked (_LinkForm). _Evaluar_ReadOnly casts it to FormBase to
		/// read the access level.
		/// </summary>
		public dynamic _FormMante = null;

		private bool disposedValue;

		public bool _IsLoading = false;

		/// <summary>
		/// The getter ORs the stored flag with _LinkForm, so assigning false has no visible effect
		/// while _FormMante is set.
		/// </summary>
		protected bool _lLinkadoFormulario
		{
			get
			{
				return llLinkadoFormulario || _LinkForm;
			}
			set
			{
				llLinkadoFormulario = value;
			}
		}

		/// <summary>
		/// Created lazily. The dictionary is assigned before _Addons_Cargar runs, so any access to
		/// _Addons during loading gets the same dictionary instead of starting another load.
		/// </summary>
		public Dictionary<string, object> _Addons
		{
			get
			{
				if (_oAddons == null)
				{
					_oAddons = new Dictionary<string, object>();
					_Addons_Cargar();
				}
				return _oAddons;
			}
		}

		/// <summary>
		/// In multi-key mode, switching the database rebuilds the field list with a delete first,
		/// so fields from the previous source are dropped.
		/// </summary>
		public override string _DataBase
		{
			get
			{
				return base._DataBase;
			}
			set
			{
				base._DataBase = value;
				if (_lCreacionCamposObligatoria)
				{
					_CrearCampos(tlCampos_Delete: true);
				}
			}
		}

		/// <summary>
		/// Same rebuild as _DataBase: in multi-key mode a new table name recreates the fields.
		/// </summary>
		public override string _Tabla
		{
			get
			{
				return base._Tabla;
			}
			set
			{
				base._Tabla = value;
				if (_lCreacionCamposObligatoria)
				{
					_CrearCampos(tlCampos_Delete: true);
				}
			}
		}

		public bool _LinkForm
		{
			get
			{
				return _FormMante != null;
			}
		}

		public string _CrearNuevoCodigo
		{
			get
			{
				return _cCrearNuevoCodigo;
			}
			set
			{
				_cCrearNuevoCodigo = value;
			}
		}

		/// <summary>
		/// Adds a related maintenance only once. The back reference to this instance is set only on
		/// that first add.
		/// </summary>
		public void _AddManteTRel(IManteTRel toManteTRel)
		{
			if (!_ListewManteTRel.Contains(toManteTRel))
			{
				_ListewManteTRel.Add(toManteTRel);
				toManteTRel._ewMantePrincipal = this;
			}
		}

		/// <summary>
		/// Getter-only and virtual with no initializer, so it yields the type's default unless a
		/// derived class overrides it.
		/// </summary>
		public virtual AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio
		{
			get;
		}

		[Obsolete("_Ejercicio está en desuso, utiliza _GestEjercicio en su lugar")]
		[DefaultValue(false)]
		public virtual bool _Ejercicio
		{
			get
			{
				return _lEjercicio;
			}
			set
			{
				_lEjercicio = value;
			}
		}

		/// <summary>
		/// Shares _lEjercicio with the obsolete _Ejercicio, so both properties always read the same
		/// value.
		/// </summary>
		[DefaultValue(false)]
		public virtual bool _GestEjercicio
		{
			get
			{
				return _lEjercicio;
			}
			set
			{
				_lEjercicio = value;
			}
		}

		public virtual Dictionary<string, string> _Keys
		{
			get
			{
				return _dictKeys;
			}
			set
			{
				_dictKeys = value;
			}
		}

		/// <summary>
		/// DefaultValue attributes in this group only describe defaults to designers and
		/// serializers. They do not initialise the backing fields.
		/// </summary>
		[DefaultValue("nombre")]
		public string _Browser_Campo_Predet
		{
			get
			{
				return _cBrowser_Campo_Predet;
			}
			set
			{
				_cBrowser_Campo_Predet = value;
			}
		}

		[DefaultValue("codigo,nombre")]
		public string _Browser_Campos
		{
			get
			{
				return _cBrowser_Campos;
			}
			set
			{
				_cBrowser_Campos = value;
			}
		}

		[DefaultValue("")]
		public string _Browser_Campos_No_Visibles
		{
			get
			{
				return _cBrowser_Campos_No_Visibles;
			}
			set
			{
				_cBrowser_Campos_No_Visibles = value;
			}
		}

		[DefaultValue("")]
		public string _Browser_Condicion
		{
			get
			{
				return _cBrowser_Condicion;
			}
			set
			{
				_cBrowser_Condicion = value;
			}
		}

		[DefaultValue("Código,Nombre")]
		public string _Browser_Titulos_Campos
		{
			get
			{
				return _cBrowser_Titulos_Campos;
			}
			set
			{
				_cBrowser_Titulos_Campos = value;
			}
		}

		[DefaultValue("")]
		public string _Browser_Titulo
		{
			get
			{
				return _cBrowser_Titulo;
			}
			set
			{
				_cBrowser_Titulo = value;
			}
		}

		[DefaultValue("codigo")]
		public string _Browser_Clave
		{
			get
			{
				return _cBrowser_Clave;
			}
			set
			{
				_cBrowser_Clave = value;
			}
		}

		[DefaultValue("")]
		public string _Browser_ClavePrimaria
		{
			get
			{
				return _cBrowser_ClavePrimaria;
			}
			set
			{
				_cBrowser_ClavePrimaria = value;
			}
		}

		[DefaultValue("")]
		public string _Browser_Tabla
		{
			get
			{
				return _cBrowser_Tabla;
			}
			set
			{
				_cBrowser_Tabla = value;
			}
		}

		public string _Browser_Consulta_Personalizada
		{
			get
			{
				return browser_consulta_personalizada;
			}
			set
			{
				browser_consulta_personalizada = value;
			}
		}

		/// <summary>
		/// Holds a table for the browser to display in place of a query result.
		/// </summary>
		[Category("Varios")]
		[DefaultValue(null)]
		[Description("Datatable personalizado a mostrar como Browser (no accede a BBDD)")]
		public DataTable _Browser_Datatable_Personalizado
		{
			get
			{
				return dtBrowser_Datatable_Personalizado;
			}
			set
			{
				dtBrowser_Datatable_Personalizado = value;
			}
		}

		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Indica si se debe refrescar el datatable personalizado del browser")]
		public bool _Browser_DataTable_Personalizado_Refrescar { get; set; }

		[DefaultValue("")]
		public string _Browser_GroupBy
		{
			get
			{
				return _cBrowser_GroupBy;
			}
			set
			{
				_cBrowser_GroupBy = value;
			}
		}

		[DefaultValue(null)]
		public Dictionary<string, int> _Browser_ColumnasMultiLine
		{
			get
			{
				return _cBrowser_ColumnasMultiLine;
			}
			set
			{
				_cBrowser_ColumnasMultiLine = value;
			}
		}

		[DefaultValue(false)]
		public bool _GestionarCampoEmpresa
		{
			get
			{
				return _lGestionarCampoEmpresa;
			}
			set
			{
				_lGestionarCampoEmpresa = value;
			}
		}

		[DefaultValue("NOMBRE")]
		protected string _Campo_Nombre
		{
			get
			{
				return _cCampo_Nombre;
			}
			set
			{
				_cCampo_Nombre = value;
			}
		}

		[DefaultValue(false)]
		public bool _Nombre_Multiline
		{
			get
			{
				return _lNombre_Multiline;
			}
			set
			{
				_lNombre_Multiline = value;
			}
		}

		/// <summary>
		/// The value is upper-cased, passed to Navegacion and split into _aCamposClave. For
		/// example, with ',' as _cSpliterClave, "emp,codigo" gives ["EMP","CODIGO"] and switches on
		/// multi-key mode, _lTodos and mandatory field creation. A single-part key leaves those
		/// flags as they were. A null value throws at ToUpper.
		/// </summary>
		public string _Clave
		{
			get
			{
				return _cClave;
			}
			set
			{
				_cClave = value.ToUpper();
				Navegacion._Clave = _cClave;
				_aCamposClave = _cClave.Split(_cSpliterClave);
				if (_aCamposClave.Length > 1)
				{
					_lMultiClave = true;
					_lTodos = true;
					_lCreacionCamposObligatoria = true;
				}
			}
		}

		/// <summary>
		/// Stored upper-cased, like _Clave.
		/// </summary>
		public string _ClavePrimaria
		{
			get
			{
				return _cClavePrimaria;
			}
			set
			{
				_cClavePrimaria = value.ToUpper();
			}
		}

		public bool _Multiclave
		{
			get
			{
				return _lMultiClave;
			}
		}

		public bool _Actualizar_Codigo_al_Completar_MultiClave
		{
			get
			{
				return _lActualizar_Codigo_al_Completar_MultiClave;
			}
			set
			{
				_lActualizar_Codigo_al_Completar_MultiClave = value;
			}
		}

		public bool _IsNew
		{
			get
			{
				return _bIsNew;
			}
		}

		/// <summary>
		/// Assigns _Codigo from the field values only when five conditions all hold: multi-key mode
		/// is on, the completion option is set, no code update is in progress, the state is
		/// EsperandoCodigo, and every key field is filled. The assignment then runs the full
		/// _Codigo setter.
		/// </summary>
		protected void Comprobar_Multiclave_Establecida()
		{
			if (_lMultiClave && _lActualizar_Codigo_al_Completar_MultiClave && !_lActualizandoCodigo && _eEstado == _EstadosMantenimiento.EsperandoCodigo && _MultiClave_Completa())
			{
				_Codigo = _MultiClave_To_String();
			}
		}

		/// <summary>
		/// Every key field must exist in _lisCampos with a non-null, non-blank _NewVal. A missing
		/// field makes the result false. An empty key array returns true.
		/// </summary>
		public virtual bool _MultiClave_Completa()
		{
			bool lConComprobacion = true;

			foreach (string cCampo in _aCamposClave)
			{
				if (_lisCampos.ContainsKey(cCampo))
				{
					lConComprobacion = lConComprobacion && (_lisCampos[cCampo]._NewVal != null && !string.IsNullOrWhiteSpace(_lisCampos[cCampo]._NewVal.ToString()));
				}
				else
				{
					lConComprobacion = false;
				}
			}
			return lConComprobacion;
		}

		/// <summary>
		/// Joins each present field's _NewVal with _cSpliterCodigo. A separator is added before
		/// every part after the first, even when an earlier field was missing. With keys A,B, '|'
		/// as separator, A missing and B set to "7", the result is "|7". If every part is blank the
		/// result is "". A present field whose _NewVal is null throws, so
		/// Comprobar_Multiclave_Establecida calls this only after _MultiClave_Completa has passed.
		/// </summary>
		public virtual string _MultiClave_To_String()
		{
			string cMulticlave = string.Empty;
			string cSpliter = "";

			foreach (string cCampo in _aCamposClave)
			{
				if (_lisCampos.ContainsKey(cCampo))
				{
					cMulticlave = cMulticlave + cSpliter + _lisCampos[cCampo]._NewVal.ToString();
				}

				cSpliter = _cSpliterCodigo.ToString();
			}
			if (_aCamposClave.Length > 1 && string.IsNullOrWhiteSpace(cMulticlave.Replace(_cSpliterCodigo.ToString(), "")))
			{
				return "";
			}
			return cMulticlave;
		}

		/// <summary>
		/// The initial success result is replaced in both branches. The Before hook can stop the
		/// duplication. The After hook runs only if Duplicar succeeded, and its result becomes the
		/// reported one. Both codes are trimmed at the end.
		/// </summary>
		public virtual IResultadoDuplicacion _Duplicar(string tcCodigo)
		{
			IResultadoDuplicacion loResultado = new ResultadoDuplicacion(true, "", "");

			IDuplicador loDuplicador = DuplicadorMante<ewMante>._GetDuplicador(this);

			loDuplicador._Origen = _Codigo.TrimEnd();
			loDuplicador._Destino = tcCodigo.TrimEnd();

			bool lDuplicar = _Addons_Duplicar(TipoExecute.Before, loDuplicador);
			if (lDuplicar)
			{
				bool lValor = loDuplicador.Duplicar();

				if (lValor)
				{
					lValor = _Addons_Duplicar(TipoExecute.After, loDuplicador);
				}

				loResultado = new ResultadoDuplicacion(lValor, loDuplicador._MensajeError, loDuplicador._Destino);
			}
			else
			{
				loResultado = new ResultadoDuplicacion(false, loDuplicador._MensajeError, loDuplicador._Destino);
			}

			return loResultado;
		}

		/// <summary>
		/// Adds one result per attempt. When the flag is set, each group makes one attempt per
		/// company row from _Obtener_Empresas_Grupo, passing that row's "codigo". Otherwise it
		/// makes one attempt per group with an empty company. An empty group list returns an empty
		/// list.
		/// </summary>
		public virtual List<IResultadoDuplicacionEnGrupos> _DuplicarEnGrupos(List<string> Grupos, bool bEnTodasEmpresasPertenecienteAlGrupoYSoloEnEsas = false)
		{
			List<IResultadoDuplicacionEnGrupos> result = new List<IResultadoDuplicacionEnGrupos>() { };
			foreach (string item in Grupos)
			{
				if (bEnTodasEmpresasPertenecienteAlGrupoYSoloEnEsas)
				{
					GrupoEmpresa loGrupoEmpresa = new GrupoEmpresa(item);
					foreach (DataRow dataRowItem in loGrupoEmpresa._Obtener_Empresas_Grupo().Rows)
					{
						// A fresh duplicator per company, with the same code as both source and
						// destination, so each copy keeps the current code.
						IDuplicador loDuplicador = DuplicadorMante<ewMante>._GetDuplicador(this);
						loDuplicador._Origen = _Codigo.TrimEnd();
						loDuplicador._Destino = _Codigo.TrimEnd();
						duplicGrupo(loDuplicador, item, ref result, dataRowItem["codigo"].ToString());
					}
				}
				else
				{
					IDuplicador loDuplicador = DuplicadorMante<ewMante>._GetDuplicador(this);
					loDuplicador._Origen = _Codigo.TrimEnd();
					loDuplicador._Destino = _Codigo.TrimEnd();
					duplicGrupo(loDuplicador, item, ref result, "");
				}
			}
			return result;
		}

		/// <summary>
		/// Same Before/Duplicate/After pattern as _Duplicar, but it appends its outcome to the
		/// caller's list instead of returning it. A refusal from the Before hook is recorded as a
		/// failure.
		/// </summary>
		private void duplicGrupo(IDuplicador loDuplicador, string cGrupo, ref List<IResultadoDuplicacionEnGrupos> result, string empresaDestino)
		{
			IResultadoDuplicacionEnGrupos loResultado = new ResultadoDuplicacionEnGrupos(true, "", "", "", "");
			bool lDuplicar = _Addons_DuplicarEnGrupos(TipoExecute.Before, loDuplicador);
			if (lDuplicar)
			{
				bool lValor = loDuplicador.DuplicarEnGrupo(cGrupo, empresaDestino);

				if (lValor)
				{
					lValor = _Addons_DuplicarEnGrupos(TipoExecute.After, loDuplicador);
				}

				loResultado = new ResultadoDuplicacionEnGrupos(lValor, loDuplicador._MensajeError, loDuplicador._Destino, cGrupo, empresaDestino);
			}
			else
			{
				loResultado = new ResultadoDuplicacionEnGrupos(false, loDuplicador._MensajeError, loDuplicador._Destino, cGrupo, empresaDestino);
			}
			result.Add(loResultado);
		}

		/// <summary>
		/// Joins the stored part of each key field from _cCodigo in key order, with _cSpliterCodigo
		/// between parts even when a part is missing. With keys EMP,COD and '-', the values "01"
		/// and "A" give "01-A". With no stored parts the result is "-", which is reduced to "". A
		/// single-field key never gets a separator.
		/// </summary>
		public virtual string _Codigo
		{
			get
			{
				string Codigo = string.Empty;
				if (_Clave == null)
				{
					return Codigo;
				}

				int iMaxBuclado = _aCamposClave.Length;

				for (int i = 0; i < _aCamposClave.Length; i++)
				{
					if (_cCodigo.ContainsKey(_aCamposClave[i]))
					{
						Codigo = Codigo + _cCodigo[_aCamposClave[i]]?.ToString();
					}
					if (i < iMaxBuclado - 1)
					{
						Codigo += _cSpliterCodigo;
					}
				}
				if (_aCamposClave.Length > 1 && string.IsNullOrWhiteSpace(Codigo.Replace(_cSpliterCodigo.ToString(), "")))
				{
					return "";
				}
				return Codigo;
			}
			// Does nothing if the code is unchanged. A blank value becomes one null part per key
			// field. Otherwise the value is split on _cSpliterCodigo.
			set
			{
				if (_Codigo == value)
				{
					return;
				}

				_lActualizandoCodigo = true;

				_dicRegCodigo = new Dictionary<string, object>();

				string[] splitValue;
				if (string.IsNullOrWhiteSpace(value))
				{
					splitValue = new string[_aCamposClave.Length];
				}
				else
				{
					splitValue = value.Split(_cSpliterCodigo);
				}


				// The part count must match the key field count. With two key fields, "01-A-X"
				// gives three parts, so only the info message is set. _Presentar_Registro and
				// _Inicializar still run after that mismatch.
				if (_aCamposClave.Length == splitValue.Length)
				{
					for (int i = 0; i < _aCamposClave.Length; i++)
					{
						_cCodigo[_aCamposClave[i]] = splitValue[i];
					}

					if (_lisCampos.Count == 0) // Si no hay campos existentes en la lista,
					{
						// With no fields loaded yet, the state is chosen by whether the record
						// exists. The full field list is then created.
						if (_Existe_Registro())
						{
							_Estado = _EstadosMantenimiento.EditandoRegistro;
						}
						else
						{
							_Estado = _EstadosMantenimiento.EntrandoNuevo;
						}
						_lTodos = true;
						_CrearCampos(tlCampos_Delete: true);
					}

					for (int i = 0; i < _aCamposClave.Length; i++)
					{
						if (_lisCampos.ContainsKey(_aCamposClave[i]))
						{
							// A part longer than the field's _MaxLength is cut to that length, for
							// example "ABCDEF" with 4 becomes "ABCD". A length of -1 keeps the
							// full text, and any other value that is not positive also keeps it.
							if (splitValue[i] != null && splitValue[i].Length > _lisCampos[_aCamposClave[i]]._MaxLength)
							{
								if (_lisCampos[_aCamposClave[i]]._MaxLength == -1)
								{
									_cCodigo[_aCamposClave[i]] = splitValue[i];
								}
								else
								{
									_cCodigo[_aCamposClave[i]] = _lisCampos[_aCamposClave[i]]._MaxLength > 0 ? splitValue[i].Substring(0, _lisCampos[_aCamposClave[i]]._MaxLength) : splitValue[i];
								}
							}

							// Unsubscribing before writing keeps this assignment from reaching
							// Evento_Campo_MultiClave_Establecido through this event. Pairing -=
							// with += also avoids adding another subscription on every code
							// change.
							_lisCampos[_aCamposClave[i]]._NewVal_Establecido -= Evento_Campo_MultiClave_Establecido;

							// A null part, as produced for a blank code, clears the field instead
							// of assigning it.
							if (_cCodigo[_aCamposClave[i]] != null)
							{
								_lisCampos[_aCamposClave[i]]._NewVal = _cCodigo[_aCamposClave[i]];
							}
							else
							{
								if (_lisCampos.TryGetValue(_aCamposClave[i], out ewCampo campo))
								{
									campo._Clear();
								}
							}
							_lisCampos[_aCamposClave[i]]._NewVal_Establecido += Evento_Campo_MultiClave_Establecido;
						}
					}
				}
				else
				{
					_Info_Message = "Se han recibido menos valores de clave que los esperados en el mantenimiento.";
				}
				// Runs after every real change, including one where the part count did not match.
				_Presentar_Registro();
				_Inicializar();

				_lActualizandoCodigo = false;
			}
		}

		[Required(ErrorMessage = "Es obligatorio cumplimentar el campo Nombre.")]
		public virtual string _Nombre
		{
			// Reads the field named by _Campo_Nombre and returns "" if that field is not loaded.
			get
			{
				if (_lisCampos.ContainsKey(_Campo_Nombre))
				{
					return _lisCampos[_Campo_Nombre]._NewVal.ToString();
				}
				else
				{
					return "";
				}
			}
			set
			{
				// Assigning a name is ignored when the name field is not loaded.
				if (_lisCampos.ContainsKey(_Campo_Nombre))
				{
					// For a protected record the current name is assigned back, so the field keeps
					// its value.
					if (impedirCambioDeNombrePorSerRegbase50(value, true))
					{
						value = _lisCampos[_Campo_Nombre]._NewVal.ToString();
					}
					_lisCampos[_Campo_Nombre]._NewVal = value;
					_Exportar_Null();
				}
			}
		}

		/// <summary>
		/// Applies only to system records in EditandoRegistro state. A temporary ewCampo holding
		/// the current name as old value and the proposed name as new value uses _Changed to detect
		/// a real change. Only then does it block, and it sets the message when asked to.
		/// </summary>
		private bool impedirCambioDeNombrePorSerRegbase50(string tcNewVal, bool tlMostraAviso)
		{
			bool lRetorno = false;

			if (esUnRegistroDeSistema() && _Estado == _EstadosMantenimiento.EditandoRegistro)
			{
				ewCampo loEwCampaux = new ewCampo() { _OldVal = _lisCampos[_Campo_Nombre]._NewVal.ToString(), _NewVal = tcNewVal };
				lRetorno = loEwCampaux._Changed();

				if (lRetorno && tlMostraAviso)
					_Info_Message = "No se permite modificar el nombre en registros del sistema.";
			}

			return lRetorno;
		}

		/// <summary>
		/// Same pattern as _Nombre, using the fixed field GUID_ID. Reading a loaded GUID_ID whose
		/// value is null throws at ToString.
		/// </summary>
		public virtual string _Guid_Id
		{
			get
			{
				if (_lisCampos.ContainsKey("GUID_ID"))
				{
					return _lisCampos["GUID_ID"]._NewVal.ToString();
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (_lisCampos.ContainsKey("GUID_ID"))
				{
					_lisCampos["GUID_ID"]._NewVal = value;
					_Exportar_Null();
				}
			}
		}

		public DateTime? _Created
		{
			get
			{
				// Both a missing CREATED field and a null or DBNull value give null. Any other
				// value goes through Convert.ToDateTime.
				if (_lisCampos.ContainsKey("CREATED"))
				{
					object lVal = _lisCampos["CREATED"]._NewVal;
					if (lVal == DBNull.Value || lVal == null)
					{
						return null;
					}
					return Convert.ToDateTime(lVal);
				}
				else
				{
					return null;
				}
			}
		}

		public DateTime? _Modified
		{
			get
			{
				if (_lisCampos.ContainsKey("MODIFIED"))
				{
					object lVal = _lisCampos["MODIFIED"]._NewVal;
					if (lVal == DBNull.Value || lVal == null)
					{
						return null;
					}
					return Convert.ToDateTime(lVal);
				}
				else
				{
					return null;
				}
			}
		}

		public string _TituloMantenimiento
		{
			get
			{
				return _cTituloMantenimiento;
			}
			set
			{
				_cTituloMantenimiento = value;
			}
		}

		[DefaultValue("")]
		public string _Pantalla
		{
			get
			{
				return _cPantalla;
			}
			set
			{
				// Only a different screen name triggers work: read-only is re-evaluated, and
				// addons are reloaded if the global dictionaries are already loaded.
				if (_cPantalla != value)
				{
					_cPantalla = value;

					_Evaluar_ReadOnly();

					if (EW_GLOBAL._Cargados_Diccionarios)
					{
						_Addons_Cargar();
					}
				}
			}
		}

		/// <summary>
		/// First, when _Torbetro is set and the screen's NIVEL in FORMULS is 1, the entity is made
		/// read-only. A linked form's access level is checked afterwards, so it replaces that
		/// result, even with false.
		/// </summary>
		private bool _Evaluar_ReadOnly()
		{
			if (_Torbetro && Convert.ToInt16(DB.SQLValor("FORMULS", "FORMUL", _cPantalla, "NIVEL", "COMUNES")) == 1)
			{
				_ReadOnly = true;
			}

			if (_FormMante != null)
			{
				FormBase lForm = (FormBase)_FormMante;
				_lReadOnly = lForm._NivelAcceso == _TiposAccesosPantalla.SoloLectura;
			}
			return _lReadOnly;
		}

		[DefaultValue(false)]
		public bool _ReadOnly
		{
			get
			{
				return _lReadOnly;
			}
			set
			{
				_lReadOnly = value;
			}
		}

		[DefaultValue(_PosicionesIconoGrafica.Nocalculada)]
		public _PosicionesIconoGrafica _PosicionIconoGrafica
		{
			get
			{
				return _lPosicionIconoGrafica;
			}
			set
			{
				_lPosicionIconoGrafica = value;
			}
		}

		[DefaultValue(false)]
		public bool _FormatoLista
		{
			get
			{
				return _lFormatoLista;
			}
			set
			{
				_lFormatoLista = value;
			}
		}

		public string _TituloCabecera
		{
			get
			{
				return _cTituloCabecera;
			}
			set
			{
				_cTituloCabecera = value;
			}
		}

		public string _TituloMenu
		{
			get
			{
				return _cTituloMenu;
			}
			set
			{
				_cTituloMenu = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("No se han podido guardar los cambios.")]
		[Description("Mensaje de error que se muestra cuando no se han podido guardar los cambios.")]
		[Localizable(false)]
		[DisplayName("Error Save")]
		[Browsable(true)]
		public string _Error_Save
		{
			get
			{
				return _cError_Save;
			}
			set
			{
				_cError_Save = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("No se ha podido eliminar el registro.")]
		[Description("Mensaje de error que se muestra cuando no se ha podido eliminar el registro.")]
		[Localizable(false)]
		[DisplayName("Error Delete")]
		[Browsable(true)]
		public string _Error_Delete
		{
			get
			{
				return _cError_Delete;
			}
			set
			{
				_cError_Delete = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("¿Seguro que desea eliminar el registro?")]
		[Description("Pregunta que se muestra al eliminar un registro.")]
		[Localizable(false)]
		[DisplayName("Pregunta Borrar")]
		[Browsable(true)]
		public string _Pregunta_Borrar
		{
			get
			{
				return _cPregunta_Borrar;
			}
			set
			{
				_cPregunta_Borrar = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("No hay datos que mostrar con esa clave.")]
		[Description("Mensaje que se muestra tras una búsqueda infructuosa en entornos de Solo Lectura.")]
		[Localizable(false)]
		[DisplayName("Mensaje no encontrado")]
		[Browsable(true)]
		public string _Mensaje_no_encontrado
		{
			get
			{
				return _cMensaje_no_encontrado;
			}
			set
			{
				_cMensaje_no_encontrado = value;
			}
		}

		public _EstadosMantenimiento _Estado
		{
			get
			{
				return _eEstado;
			}
			set
			{
				// The change event fires only when the state actually differs, and it receives the
				// new state.
				if (_eEstado != value)
				{
					_eEstado = value;

					if (_Mantenimiento_Estado_Change != null)
					{
						_Mantenimiento_Estado_Change(_eEstado);
					}
				}
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Obtiene o establece si se debe realizar la carga automática del primer registro.")]
		[Localizable(false)]
		[DisplayName("Cargar automáticamente")]
		[Browsable(true)]
		public bool _AutoLoadFirst
		{
			get
			{
				return _lAutoLoadFirst;
			}
			set
			{
				_lAutoLoadFirst = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("")]
		[Description("Nombre de la gráfica asociada (PANTALLA)")]
		[Localizable(false)]
		[DisplayName("Pantalla de la gráfica")]
		[Browsable(true)]
		public string _Grafica
		{
			get
			{
				return _lcGrafica;
			}
			set
			{
				_lcGrafica = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("")]
		[Description("Nombre de la gráfica de compras asociada (PANTALLA)")]
		[Localizable(false)]
		[DisplayName("Pantalla de la gráfica de compras")]
		[Browsable(true)]
		public string _Graf_Com
		{
			get
			{
				return _lcGraf_Com;
			}
			set
			{
				_lcGraf_Com = value;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue("")]
		[Description("Filtro de la gráfica asociada ")]
		[Localizable(false)]
		[DisplayName("Filtro de la gráfica")]
		[Browsable(true)]
		public string _Graf_Fil
		{
			get
			{
				return _lcGra_Fil;
			}
			set
			{
				_lcGra_Fil = value;
			}
		}

		public event _Mantenimiento_Estado_Change_Handler _Mantenimiento_Estado_Change;

		public event _FormMante_Created_Handler _FormMante_Created;

		public event OnMessageTraspasoPenultimoEjercicioHandler _OnMessageTraspasoPenultimoEjercicio;

		public virtual string _ManteAdic
		{
			get
			{
				return _cManteAdic;
			}
			set
			{
				// Unlike _Pantalla, a change here reloads addons without checking whether the
				// dictionaries are loaded.
				if (_cManteAdic != value)
				{
					_cManteAdic = value;
					_Addons_Cargar();
				}
			}
		}

		#region "Metodos por Defecto"

		/// <summary>
		/// Empty hook that derived classes can override. The _Codigo setter calls it at the end of
		/// every real code change, after the record is presented.
		/// </summary>
		protected virtual void _Inicializar()
		{
		}
		#endregion
	}
}
