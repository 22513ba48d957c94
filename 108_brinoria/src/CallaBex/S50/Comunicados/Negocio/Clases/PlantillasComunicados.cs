/*
 * Maintains communication templates stored in the pltcomu table of the Gestion database, on top of
 * the ewMante base maintenance. Typed properties wrap the TIPO_ENVIO, TIPO_PLAN, DESTTARIOS,
 * ASUNTO, CUERPO, GRUPODEST and CONFIG fields, read and written through _Campo, and coerce
 * undefined enum codes to defaults. A cached ConfiguracionExpresionesListados is built on demand
 * from CONFIG, discarded on load and on clearing, and serialised back into CONFIG on save.
 * _Save_Before validates recipients, the expression configuration and embedded image size, while
 * the constructor sets up the browser query and helpers generate codes, check existence and list
 * templates.
 */
using brinoria.db;
using brinoria.functions;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
	public class PlantillasComunicados : brinoria.ewbase.ewMante, IConfiguracionComunicadosListados
	{
		/// <summary>
		/// Raised after the base load, once the cached configuration has been discarded.
		/// </summary>
		public event _Load_After_EventHandler _Load_After_Event;
		public delegate void _Load_After_EventHandler();

		public event _Save_Before_EventHandler _Save_Before_Event;
		public delegate void _Save_Before_EventHandler();

		public event _DescargarDatos_EventHandler _DescargarDatos_Event;
		public delegate void _DescargarDatos_EventHandler();

		//PROPIEDADES
		[DefaultValue(TipoEnvioPlantillas.EMail)]
		public TipoEnvioPlantillas _TipoEnvio
		{
			get
			{
				if (!Enum.IsDefined(typeof(TipoEnvioPlantillas), _nTipoEnvio))
				{
					_nTipoEnvio = (int)TipoEnvioPlantillas.EMail;
				}
				return (TipoEnvioPlantillas)_nTipoEnvio;
			}
			set { _nTipoEnvio = (int)value; }
		}

		[DefaultValue((int)TipoEnvioPlantillas.EMail)]
		public int _nTipoEnvio
		{
			get
			{
				// Any stored code not defined in TipoEnvioPlantillas, for example 99, is reported
				// as EMail, and the stored field itself is left unchanged.
				int iRetorno = Convert.ToInt32(_Campo("TIPO_ENVIO"));
				if (!Enum.IsDefined(typeof(TipoEnvioPlantillas), iRetorno))
				{
					iRetorno = (int)TipoEnvioPlantillas.EMail;
				}
				return Convert.ToInt32(iRetorno);
			}
			set
			{
				// Writes are dropped when the field list has no TIPO_ENVIO entry, and undefined
				// values are stored as EMail.
				if (_lisCampos.ContainsKey("TIPO_ENVIO"))
				{
					int iRetorno = value;
					if (!Enum.IsDefined(typeof(TipoEnvioPlantillas), iRetorno))
					{
						iRetorno = (int)TipoEnvioPlantillas.EMail;
					}
					this._Campo("TIPO_ENVIO", iRetorno);
				}
			}
		}

		[DefaultValue("")]
		public string _Asunto
		{
			get { return Convert.ToString(_Campo("ASUNTO")).Trim(); }
			set { _Campo("ASUNTO", value); }
		}

		[DefaultValue(TipoPlantillaComunicados.Personalizada)]
		public TipoPlantillaComunicados _TipoPlantilla
		{
			get
			{
				// An undefined stored code is written back as 0 through the setter, so reading
				// this property can change TIPO_PLAN.
				if (!Enum.IsDefined(typeof(TipoPlantillaComunicados), _nTipoPlantilla))
				{
					_nTipoPlantilla = 0; //Personalizada
				}
				return (TipoPlantillaComunicados)_nTipoPlantilla;
			}
			set { _nTipoPlantilla = (int)value; }
		}

		[DefaultValue(0)]
		public int _nTipoPlantilla
		{
			// Unlike _nTipoEnvio, this getter returns the stored code without checking it against
			// the enum.
			get { return Convert.ToInt32(_Campo("TIPO_PLAN")); }
			set
			{
				if (_lisCampos.ContainsKey("TIPO_PLAN"))
				{
					int iRetorno = value;
					if (!Enum.IsDefined(typeof(TipoPlantillaComunicados), iRetorno))
					{
						iRetorno = 0;
					}
					this._Campo("TIPO_PLAN", iRetorno);
				}
			}
		}
		[DefaultValue(TipoDestinatarios.NoDefinido)]
		public TipoDestinatarios _TipoDestinatarios
		{
			get
			{
				// An undefined stored code is written back as Clientes, so reading this property
				// can change DESTTARIOS.
				if (!Enum.IsDefined(typeof(TipoDestinatarios), _nTipoDestinatarios))
				{
					_nTipoDestinatarios = (int)TipoDestinatarios.Clientes;
				}
				return (TipoDestinatarios)_nTipoDestinatarios;
			}

			set
			{
				_nTipoDestinatarios = (int)value;
				// The group code only goes with external-file recipients, so any other type clears
				// GRUPODEST. For example, switching to Clientes blanks it.
				if (_nTipoDestinatarios != (int)TipoDestinatarios.FicheroExterno)
				{
					_GrupoDest = "";
				}
			}
		}

		[DefaultValue((int)TipoDestinatarios.Clientes)]
		public int _nTipoDestinatarios
		{
			get { return Convert.ToInt32(_Campo("DESTTARIOS")); }
			set
			{
				// Ignored when DESTTARIOS is missing from the field list, and undefined codes are
				// stored as Clientes.
				if (_lisCampos.ContainsKey("DESTTARIOS"))
				{
					int iRetorno = value;
					if (!Enum.IsDefined(typeof(TipoDestinatarios), iRetorno))
					{
						iRetorno = (int)TipoDestinatarios.Clientes;
					}
					this._Campo("DESTTARIOS", iRetorno);
				}
			}
		}

		[DefaultValue("")]
		public string _GrupoDest
		{
			get { return Convert.ToString(_Campo("GRUPODEST")).Trim(); }
			set { _Campo("GRUPODEST", value); }
		}

		[DefaultValue("")]
		public string _Cuerpo
		{
			get { return Convert.ToString(_Campo("CUERPO")).Trim(); }
			set { _Campo("CUERPO", value); }
		}

		ConfiguracionExpresionesListados _oConfiguracionComunicadosListados;
		public ConfiguracionExpresionesListados _ConfiguracionComunicadosListados
		{
			get
			{
				// Built on first use from the CONFIG text and bound to this maintenance, so its
				// validations can read the record's data.
				if (_oConfiguracionComunicadosListados == null)
				{
					_oConfiguracionComunicadosListados = ConfiguracionExpresionesListados._GetConfiguracion(Convert.ToString(this._Config)); //Recuperar la configuración de la plantilla de comunicados
					_oConfiguracionComunicadosListados._Mante = this; //Asociar el mantenimiento a la clase ConfiguracionComunicadosListados, para poder acceder al datatable de datos en cada validación
				}
				else if (_oConfiguracionComunicadosListados._Mante == null) //Es posible que exista a nivel estático, pero no tenga ningún mantenimiento asociado
				{
					_oConfiguracionComunicadosListados._Mante = this;
				}

				return _oConfiguracionComunicadosListados;
			}
		}

		public string _Config
		{
			get { return Convert.ToString(_Campo("CONFIG")).Trim(); }
			set
			{
				_Campo("CONFIG", value);
				// Replacing CONFIG rebuilds the configuration at once, and _Mante is attached on
				// the next read of _ConfiguracionComunicadosListados.
				_oConfiguracionComunicadosListados = ConfiguracionExpresionesListados._GetConfiguracion(value);
			}
		}


		public PlantillasComunicados()
		{
			constructorVarios();
		}

		public PlantillasComunicados(string tcCodigo)
		{
			constructorVarios();
			_Codigo = tcCodigo;
		}

		private void constructorVarios()
		{
			base._lTodos = true;

			base._Clave = "Codigo";
			base._DataBase = "Gestion";
			base._Tabla = "pltcomu";
			base._Pantalla = "PLTCOMU"; // para acceder a los permisos por opciones de menú
			base._Browser_Titulos_Campos = "Código, Nombre, Envío, Plantilla, Asunto";
			base._Browser_Clave = "Código";
			string loSQL = "";
			int ii = 1;
			TipoEnvioPlantillas[] TiposEnvioPlantilla = (TipoEnvioPlantillas[])Enum.GetValues(typeof(TipoEnvioPlantillas));
			string tcDescEnum = "";
			// Nests SQLIif expressions from the highest enum code to the lowest. With codes 0, 1
			// and 2, the first pass gives IIF(tipo_envio=2,'d2',SPACE(30)) and the next wraps it
			// as IIF(tipo_envio=1,'d1',...), leaving code 0 outermost, so unknown codes show 30
			// spaces.
			foreach (TipoEnvioPlantillas tipoEnviosEnum in TiposEnvioPlantilla.Cast<TipoEnvioPlantillas>().OrderByDescending(x => x))
			{
				tcDescEnum = FUNCTIONS._GetEnumDescription(tipoEnviosEnum);
				if (ii == 1)
				{
					loSQL = DB.SQLIif("p.tipo_envio=" + Convert.ToString((int)tipoEnviosEnum), "'" + tcDescEnum + "'", "SPACE(" + 30 + ")");
				}
				else
				{
					loSQL = DB.SQLIif("p.tipo_envio=" + Convert.ToString((int)tipoEnviosEnum), "'" + tcDescEnum + "'", loSQL);
				}
				ii = ii + 1;
			}
			loSQL = loSQL + " as Envío";
			string loSQL2 = "";
			ii = 1;
			TipoPlantillaComunicados[] TiposPlantillaComuni = (TipoPlantillaComunicados[])Enum.GetValues(typeof(TipoPlantillaComunicados));
			tcDescEnum = "";
			// Same nesting for tipo_plan, producing the Plantilla column.
			foreach (TipoPlantillaComunicados tipoPlantillaEnum in TiposPlantillaComuni.Cast<TipoPlantillaComunicados>().OrderByDescending(x => x))
			{
				tcDescEnum = FUNCTIONS._GetEnumDescription(tipoPlantillaEnum);
				if (ii == 1)
				{
					loSQL2 = DB.SQLIif("p.tipo_plan=" + Convert.ToString((int)tipoPlantillaEnum), "'" + tcDescEnum + "'", "SPACE(" + 30 + ")");
				}
				else
				{
					loSQL2 = DB.SQLIif("p.tipo_plan=" + Convert.ToString((int)tipoPlantillaEnum), "'" + tcDescEnum + "'", loSQL2);
				}
				ii = ii + 1;
			}
			loSQL2 = loSQL2 + " as Plantilla";

			// The aliases match the titles in _Browser_Titulos_Campos, and Código is the browser
			// key.
			base._Browser_Consulta_Personalizada = "SELECT p.codigo as Código, p.nombre as Nombre, " + loSQL + ", " + loSQL2 + ", p.asunto as Asunto " +
				"  from " + DB.SQLDatabase("gestion", "pltcomu") + " p order by p.codigo ";
			base._Browser_Titulo = "Listado de plantillas de comunicados";
			base._BrowserButtonType = typeof(CallaBex.S50.Comunicados.Visual.UserControls.btBrowPlantillasComunicados);
			base._TituloMantenimiento = "Mantenimiento de plantillas de comunicados";
			base._TituloCabecera = "Plantillas de comunicados";

			base._FormManteBaseType = typeof(frmPlantillasComunicados);
		}
		public override void _Load()
		{
			// Dropping the cached configuration before loading makes it rebuild from the newly
			// loaded CONFIG on next access.
			_oConfiguracionComunicadosListados = null;
			base._Load();
			if (_Load_After_Event != null)
			{
				_Load_After_Event();
			}
		}

		public override bool _Delete()
		{
			System.Data.DataTable loTabla = new System.Data.DataTable();
			// Counts communications in C_COMUNI whose plantilla is this code. Single quotes are
			// doubled so the literal stays intact, and a null code is compared as an empty string.
			DB.SQLExec("SELECT COUNT(*) as cuantos FROM " + DB.SQLDatabase("GESTION", "C_COMUNI") + " WHERE plantilla = '" + (this._Codigo ?? "").Replace("'", "''") + "'", ref loTabla);
			// Any reference blocks the delete with a message, and the base delete is not
			// attempted.
			if (loTabla != null && loTabla.Rows.Count > 0 && Convert.ToInt32(loTabla.Rows[0]["cuantos"]) > 0)
			{
				_Error_Message = "Este plantilla está asignada en comunicados." + Environment.NewLine + Environment.NewLine + "No se puede borrar la plantilla.";
				return false;
			}
			return base._Delete();
		}

		public override bool _Save()
		{
			// Subscribers run first, so field changes they make are included in the CONFIG rebuild
			// and the save.
			if (_Save_Before_Event != null)
			{
				_Save_Before_Event();
			}

			// The in-memory configuration is serialised back into CONFIG before the base save;
			// with none built, it is first rebuilt from the stored CONFIG.
			_Config = _ConfiguracionComunicadosListados.ToString();

			return base._Save();
		}

		public override bool _Save_Before()
		{
			// The recipient checks only run when the base validation passed, and the later checks
			// also depend on lbOK.
			var lbOK = base._Save_Before();

			//Comprobar si es una plantilla para un comunicado y en entrada hemos obtenido el valor de lTodos ó _LinkForm (llamada desde comunicados, "Comunicados_a_enviar")
			//siempre utilizará el valor de "Clientes" por defecto 
			if (lbOK == true)
			{
				// State 0 together with _LinkForm forces Clientes as the recipient type.
				if ((int)this._Estado == 0 && this._LinkForm)
				{
					this._TipoDestinatarios = TipoDestinatarios.Clientes; //"Comunicados_a_enviar"
				}
				// Any state other than editing or entering new returns success here, skipping the
				// recipient, configuration and image checks.
				if (this._Estado != _EstadosMantenimiento.EditandoRegistro && this._Estado != _EstadosMantenimiento.EntrandoNuevo)
				{
					return true;
				}

				if (this._TipoDestinatarios == TipoDestinatarios.NoDefinido)
				{
					this._Error_Message = "Debe declarar obligatoriamente el tipo de destinatarios a utilizar en la plantilla.";
					lbOK = false;
				}

				if (this._TipoDestinatarios == TipoDestinatarios.FicheroExterno && !String.IsNullOrWhiteSpace(this._GrupoDest))
				{
					// Looks up the group's TIPO in c_grude. An empty group is not checked, and
					// only a non-empty group whose type is not 5 is rejected.
					int tnTipo = Convert.ToInt32(brinoria.db.DB.SQLValor("c_grude", "codigo", this._GrupoDest, "TIPO", "GESTION"));
					if (tnTipo != 5)// 5 = "Fichero Externo"
					{
						_Error_Message = "El código de grupo declarado tiene que ser de tipo 'Fichero Externo'.";
						lbOK = false;
					}
				}
			}
			//Comprobar si existe alguna expresion del listado con error.
			if (lbOK && !this._oConfiguracionComunicadosListados._Validate())
			{
				this._Error_Message = _oConfiguracionComunicadosListados._ErrorMessage;
				lbOK = false;
			}

			// Checks the total size of images embedded in the body against the limit of 1473500
			// passed to FunctionsComu._ControlImagenes.
			if (lbOK && !FunctionsComu._ControlImagenes(this._Cuerpo, 1473500))
			{
				this._Error_Message = "No se puede guardar la plantilla de comunicados porque el tamaño total de las imágenes incluidas es superior a 1 MB.";
				lbOK = false;
			}

			return lbOK;
		}

		public override brinoria.ewbase.IResultadoDuplicacion _Duplicar(string tcCodigo)
		{
			// A blank code is replaced by the next numeric code without prefix.
			if (string.IsNullOrWhiteSpace(tcCodigo)) // codigo vacio
			{
				tcCodigo = this._ObtenerCodigoNuevo("");
			}
			// The trimmed code must fill the width of pltcomu.codigo exactly. For example, with a
			// width of 6, 'A1' is rejected.
			if (tcCodigo.Trim().Length != DB.SQLAnchuraCampo("gestion", "pltcomu", "codigo")) //codigo con longitud incorrecta
			{
				return ResultadoDuplicacion.Fallida("El código propuesto no tiene la longitud correcta.");
			}
			return base._Duplicar(tcCodigo);
		}

		protected override void _DescargarDatos()
		{
			base._DescargarDatos();

			// Clearing resets send type and template type to their defaults and empties body and
			// subject.
			this._nTipoEnvio = (int)TipoEnvioPlantillas.EMail;
			this._nTipoPlantilla = (int)TipoPlantillaComunicados.Personalizada;
			this._Cuerpo = "";
			this._Asunto = "";

			// The configuration cache is cleared so it is rebuilt from the cleared CONFIG.
			this._oConfiguracionComunicadosListados = null;

			if (_DescargarDatos_Event != null)  //Suscrito a PlantillasComunicados, frmPlantillasComunicados
			{
				_DescargarDatos_Event();
			}
		}

		public string _ObtenerCodigoNuevo(string tcPrefix = "")
		{
			int ii = 0;
			int liLongCard = 0;
			string tcRetorno = "";
			string tcCampo;
			string loCondicion = "";

			System.Data.DataTable loTemporal = new System.Data.DataTable();
			int tnAnchoCampo = DB.SQLAnchuraCampo("gestion", "pltcomu", "codigo");
			// Digits available after the prefix. This uses the untrimmed prefix length, while the
			// condition below uses the trimmed one.
			liLongCard = tnAnchoCampo - tcPrefix.Length;
			// With a prefix, only codes whose part after the prefix is numeric are considered.
			if (!String.IsNullOrEmpty(tcPrefix) && tnAnchoCampo > tcPrefix.Trim().Length)
			{
				loCondicion = " and isnumeric(substring(codigo, " + (tcPrefix.Trim().Length + 1) + ", " + tnAnchoCampo + ")) = " + DB.SQLTrue(); //Si tcPrefix no está informado se obvia
			}

			// Descending order on codigo is a text order, so the top row holds the highest number
			// only when codes are zero-padded to one width.
			DB.SQLExec("select top 1 codigo as codigo from " + DB.SQLDatabase("gestion", "pltcomu") +
				" where " + (String.IsNullOrEmpty(tcPrefix) ? " isnumeric(codigo)=" + DB.SQLTrue() + " " : " codigo like '" + tcPrefix.Replace("'", "''") + "%' " + loCondicion) +//no siempre tiene prefijo; comprueba que el resto sea numérico
				" order by codigo desc ", ref loTemporal);

			if (loTemporal.Rows.Count == 0)
			{
				// No match found. With width 6, no prefix gives 000001 and prefix 'PL' gives
				// PL0001.
				tcRetorno = tcPrefix + new string('0', liLongCard - 1) + "1";
			}
			else
			{
				tcCampo = Convert.ToString(loTemporal.Rows[0]["codigo"]);
				if (!String.IsNullOrEmpty(tcPrefix))
				{
					// With width 6 and prefix 'PL', top code PL0009 becomes 0009, parses to 9 and
					// returns PL0010. Without a prefix, 000041 returns 000042. Replace removes
					// every occurrence of the prefix, not only the leading one.
					tcCampo = tcCampo.Replace(tcPrefix, "");
				}
				// If the remaining text does not parse as int, an empty string is returned.
				if (int.TryParse(tcCampo, out ii))
				{
					tcRetorno = (ii + 1).ToString().Trim().PadLeft(liLongCard, '0');
					tcRetorno = tcPrefix + tcRetorno;
				}
			}
			brinoria.functions.FUNCTIONS._DisposeDatatable(loTemporal);
			return tcRetorno;
		}

		public bool _ExisteCodigo(String tcCodigo)
		{
			bool tlRetorno = false;
			// The comparison is exact, so a stored code that differs from tcCodigo in spacing or
			// case yields false.
			if (Convert.ToString(brinoria.db.DB.SQLValor("pltcomu", "codigo", tcCodigo, "codigo", "GESTION")) == tcCodigo)
			{
				tlRetorno = true;
			}
			return tlRetorno;
		}

		public DataTable _GetPlantillas(int tnTipo = -1)
		{
			DataTable ptRetorno = new DataTable();
			string posFiltro = string.Empty;
			// -1 lists all templates, and any other value filters by tipo_plan.
			if (tnTipo != -1)
			{
				posFiltro = " where tipo_plan = " + brinoria.db.DB.SQLString(tnTipo);
			}

			DB.SQLExec("select codigo, nombre, tipo_envio, asunto, cuerpo, tipo_plan from " + DB.SQLDatabase("gestion", "pltcomu") + " " + posFiltro, ref ptRetorno);
			return ptRetorno;
		}
	}
}
