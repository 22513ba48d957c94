/*
 * Maintains one row of the VENDEDOR table in the GESTION database: code validation, typed
 * properties over the row's columns, linked-record checks before deletion, and the data needed for
 * communications and charts. A nested Comisiones relation edits the vendor's lines in the Art_Comi
 * table of the Comunes database as a grid, keyed by vendor code and line number. The vendor
 * creates that relation lazily on first access, re-keys and reloads it in _Load, and saves it
 * after its own row saves successfully. Several setters read the global wl_torbetro flag to decide
 * whether ERP codes drive province, town and client values through database lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.cliente.Forms;
using brinoria.botones;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.enumerations;
using TipoDestinatarios = CallaBex.S50.Comunicados.Negocio.Clases.TipoDestinatarios;
using brinoria.interficies;
using CallaBex.S50.Comunicados.Negocio.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
    public class Vendedor : ewMante, IEntidadComunicado, IManteEntidadComunicados
	{

        #region Codigo
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }

            set
            {
                // llValido decides the outcome: when it stays false the stored code becomes empty
                // and _Error_Message holds the reason.
                bool llValido = false;
                long lnNum = 0;

                // Numeric validation only applies when wl_torbetro is set; otherwise any code,
                // including blank, is accepted as typed.
                if (_Torbetro && !string.IsNullOrWhiteSpace(value))
                {
                    // TryParse rejects text such as "12A" before Convert runs, so Convert.ToInt64
                    // below cannot fail on format here.
                    if (long.TryParse(value, out lnNum))
                    {
                        long lnCod = Convert.ToInt64(value);
                        // Negative numbers parse but fail this range check. For example "-5"
                        // leaves the code empty and sets the maximum-value message.
                        if (lnCod >= 0 && lnCod <= 999999999)
                        {
                            // Normalises the typed code to its canonical number: "00123" parses to
                            // 123, and since "00123" differs from "123" the stored code becomes
                            // "123"; "+7" likewise becomes "7".
                            if (value.Trim() != Convert.ToString(lnCod).Trim())
                                value = Convert.ToString(lnCod).Trim();
                            llValido = true;
                        }
                        else
                            _Error_Message = "El valor máximo que puede indicar para el código de vendedor es de 999999999.";
                    }
                    else
                        _Error_Message = "Solo se pueden especificar valores númericos para el código de vendedor.";
                }
                else
                    llValido = true;

                if (llValido)
                    base._Codigo = value.Trim();
                else
                    base._Codigo = string.Empty;
            }
        }
        #endregion

        #region Campos
        #region Foto
        /// <summary>
        /// Most column properties in this region read and write the _NewVal of the entry in
        /// _lisCampos with the column's name. When the column is absent from the loaded structure,
        /// the getter returns an empty or default value and the setter silently does nothing.
        /// </summary>
        public string _Foto
        {
            get
            {
                return _lisCampos.ContainsKey("FOTO") ? Convert.ToString(_lisCampos["FOTO"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("FOTO"))
                {
                    _lisCampos["FOTO"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Comision
        public decimal _ComisionTPC
        {
            get
            {
                // Converted with Convert.ToDecimal, so the stored value must be numeric or
                // convertible; a missing column gives 0.
                return _lisCampos.ContainsKey("COMISION") ? Convert.ToDecimal(_lisCampos["COMISION"]._NewVal) : 0;
            }

            set
            {
                if (_lisCampos.ContainsKey("COMISION"))
                {
                    _lisCampos["COMISION"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Direccion
        public string _Direccion
        {
            get
            {
                return _lisCampos.ContainsKey("DIRECCION") ? Convert.ToString(_lisCampos["DIRECCION"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("DIRECCION"))
                {
                    _lisCampos["DIRECCION"]._NewVal = value;
                }

            }

        }
        #endregion

        #region CPostal
        public string _CPostal
        {
            get
            {
                return _lisCampos.ContainsKey("CODPOST") ? Convert.ToString(_lisCampos["CODPOST"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("CODPOST"))
                {
                    _lisCampos["CODPOST"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Poblacion
        public string _Poblacion
        {
            get
            {
                if (_lisCampos.ContainsKey("POBLACION"))
                {
                    return Convert.ToString(_lisCampos["POBLACION"]._NewVal);
                }
                else
                    return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("POBLACION"))
                {
                    if (_Torbetro)
                        _lisCampos["POBLACION"]._NewVal = value;
                    else
                        _lisCampos["POBLACION"]._NewVal = value;
                }

            }
        }
        #endregion

        #region Provincia
        public string _Provincia
        {
            get
            {
                return _lisCampos.ContainsKey("PROVINCIA") ? Convert.ToString(_lisCampos["PROVINCIA"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("PROVINCIA"))
                {
                    _lisCampos["PROVINCIA"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Telefono
        public string _Telefono
        {
            get
            {
                return _lisCampos.ContainsKey("TELEFON") ? Convert.ToString(_lisCampos["TELEFON"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("TELEFON"))
                {
                    _lisCampos["TELEFON"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Movil
        public string _Movil
        {
            get
            {
                return _lisCampos.ContainsKey("MOBIL") ? Convert.ToString(_lisCampos["MOBIL"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("MOBIL"))
                {
                    _lisCampos["MOBIL"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Fax
        public string _Fax
        {
            get
            {
                return _lisCampos.ContainsKey("FAX") ? Convert.ToString(_lisCampos["FAX"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("FAX"))
                {
                    _lisCampos["FAX"]._NewVal = value;
                }

            }

        }
        #endregion

        #region DNI
        public string _DNI
        {
            get
            {
                return _lisCampos.ContainsKey("DNI") ? Convert.ToString(_lisCampos["DNI"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("DNI"))
                {
                    _lisCampos["DNI"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Pais
        public string _Pais
        {
            get
            {
                return _lisCampos.ContainsKey("PAIS") ? Convert.ToString(_lisCampos["PAIS"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("PAIS"))
                {
                    _lisCampos["PAIS"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Empresa
        public string _Empresa
        {
            get
            {
                return _lisCampos.ContainsKey("EMPRESA") ? Convert.ToString(_lisCampos["EMPRESA"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("EMPRESA"))
                {
                    _lisCampos["EMPRESA"]._NewVal = value;
                }

            }

        }
        #endregion

        #region Matricula
        public string _Matricula
        {
            get
            {
                return _lisCampos.ContainsKey("MATRICULA") ? Convert.ToString(_lisCampos["MATRICULA"]._NewVal) : string.Empty;
            }


            set
            {
                if (_lisCampos.ContainsKey("MATRICULA"))
                {
                    _lisCampos["MATRICULA"]._NewVal = value;
                }
            }
        }
        #endregion

        #region Observa
        public string _Observa
        {
            get
            {
                return _lisCampos.ContainsKey("OBSERVACIO") ? Convert.ToString(_lisCampos["OBSERVACIO"]._NewVal) : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("OBSERVACIO"))
                {
                    _lisCampos["OBSERVACIO"]._NewVal = value;
                }

            }

        }
        #endregion

        #region ClavePOL
        /// <summary>
        /// The getter passes the stored value through FUNCTIONS._Encripta with a fixed key before
        /// returning it, while the setter stores the value exactly as given. Reading and writing
        /// are therefore not a plain round trip. When the column is missing, the getter returns
        /// empty without calling _Encripta.
        /// </summary>
        public string _ClavePOL
        {
            get
            {
                if (!_lisCampos.ContainsKey("CLAVEPOL"))
                    return string.Empty;

                string _lUsaEncriptado = Convert.ToString(_lisCampos["CLAVEPOL"]._NewVal);

                _lUsaEncriptado = FUNCTIONS._Encripta(_lUsaEncriptado, "ENCRYPTION_KEY_PLACEHOLDER");
                return _lUsaEncriptado;
            }

            set
            {
                if (_lisCampos.ContainsKey("CLAVEPOL"))
                {
                    _lisCampos["CLAVEPOL"]._NewVal = value;
                }

            }
        }
        #endregion

        #region Com_Dto
        public bool _ComDto
        {
            get
            {
                // A missing column reads as false, so callers cannot tell "not loaded" from
                // "unchecked".
                return _lisCampos.ContainsKey("COM_DTO") ? Convert.ToBoolean(_lisCampos["COM_DTO"]._NewVal) : false;
            }

            set
            {
                if (_lisCampos.ContainsKey("COM_DTO"))
                {
                    _lisCampos["COM_DTO"]._NewVal = value;
                }

            }

        }
        #endregion

        #region MenosComi
        public bool _MenosComi
        {
            get
            {
                return _lisCampos.ContainsKey("MENOSCOMI") ? Convert.ToBoolean(_lisCampos["MENOSCOMI"]._NewVal) : false;
            }

            set
            {
                if (_lisCampos.ContainsKey("MENOSCOMI"))
                {
                    _lisCampos["MENOSCOMI"]._NewVal = value;
                }

            }

        }
        #endregion

        #region provinERP
        public string _ProvinERP
        {
            get
            {
                // Trimmed on read, so padded ERP codes compare cleanly against lookup values.
                return _lisCampos.ContainsKey("PROVINERP") ? Convert.ToString(_lisCampos["PROVINERP"]._NewVal).Trim() : string.Empty;
            }

            set
            {
                // With wl_torbetro set, choosing a province code also fills the province name; a code
                // that is not found keeps the current name, and a blank code clears it.
                if (_llTorbetro)
                {
                    string lcProv = string.Empty;
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // Looks up NOMBRE in the PROVINCIAS table of the COMUNES database where
                        // CODIGO equals the new code.
                        lcProv = Convert.ToString(DB.SQLValor("PROVINCIAS", "CODIGO", value, "NOMBRE", "COMUNES"));
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        _lisCampos["PROVINCIA"]._NewVal = "";
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lcProv))
                        {
                            _lisCampos["PROVINCIA"]._NewVal = lcProv;
                        }
                    }

                }

                // The ERP code is stored after the name handling and independently of the flag,
                // but only when the column exists.
                if (_lisCampos.ContainsKey("PROVINERP"))
                {
                    _lisCampos["PROVINERP"]._NewVal = value;
                }
                


            }

        }
        #endregion

        #region poblaERP
        public string _PoblacERP
        {
            get
            {
                return _lisCampos.ContainsKey("POBLACERP") ? Convert.ToString(_lisCampos["POBLACERP"]._NewVal).Trim() : string.Empty;
            }

            set
            {
                // Mirrors _ProvinERP for towns: with the flag set, a blank code clears POBLACION,
                // a found MUNICIPIOS code writes its name, and a code that is not found keeps the
                // current town name.
                if (_llTorbetro)
                {
                    string lcNom = string.Empty;
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        lcNom = Convert.ToString(DB.SQLValor("MUNICIPIOS", "CODIGO", value, "NOMBRE", "COMUNES"));
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        _lisCampos["POBLACION"]._NewVal = "";
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lcNom))
                        {
                            _lisCampos["POBLACION"]._NewVal = lcNom;
                        }
                    }
                }

                if (_lisCampos.ContainsKey("POBLACERP"))
                {
                    _lisCampos["POBLACERP"]._NewVal = value;
                }
            }

        }
        #endregion
        #endregion

        #region Relaciones
        /// <summary>
        /// Read once, when the instance is created, from the global wl_torbetro variable. Changing
        /// the global later does not affect an existing vendor.
        /// </summary>
        protected internal bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        [System.ComponentModel.DefaultValue("")]
		public string _DelegaERP
		{
            // Goes through the _Campo helper instead of _lisCampos directly, like the
            // communication properties further down.
            get	{return Convert.ToString(_Campo("DELEGERP"));	}
            set	{	_Campo("DELEGERP",value);	}
		}
		#endregion

		private Vendedor.Comisiones _oComisiones;
		/// <summary>
		/// Lazy: the first read builds the relation with the current vendor code, links it back to
		/// this vendor, and loads its rows. Later code changes reach it only through _Load.
		/// </summary>
		public Vendedor.Comisiones _Comisiones
		{
			get
			{
				if (_oComisiones == null)
				{
					_oComisiones = new Vendedor.Comisiones(this._Codigo);
					_oComisiones._ewMantePrincipal = this;
					_oComisiones._Load();
				}
				return _oComisiones;
			}
		}

		/// <summary>
		/// Fixed to Informar for vendors.
		/// </summary>
		override public brinoria.enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = brinoria.enumerations.AccionTraspasoUltimoEjercicio.Informar;

		#region Email
		public string _Email
		{
			get
			{
				return _lisCampos.ContainsKey("EMAIL") ? Convert.ToString(_lisCampos["EMAIL"]._NewVal) : string.Empty;
			}

			set
			{
				if (_lisCampos.ContainsKey("EMAIL"))
				{
					_lisCampos["EMAIL"]._NewVal = value;
				}

			}

		}
		#endregion

		#region Constructors
		public Vendedor()
		{
			_Inicializar_Constructor("");
		}

		public Vendedor(string tcCodigo)
		{
			_Inicializar_Constructor(tcCodigo);
		}
		#endregion

		/// <summary>
		/// Sets the maintenance metadata before the code: key column CODIGO, table VENDEDOR in
		/// GESTION, and the form and browse-button types used by the base class. The code is
		/// assigned last and goes through the validating _Codigo setter, so the same numeric rules
		/// apply to constructor input.
		/// </summary>
		private void _Inicializar_Constructor(string tcCodigo = "")
		{
			_Clave = "CODIGO";
			_DataBase = "GESTION";
			_Tabla = "VENDEDOR";
			_TituloMantenimiento = "Mantenimiento de vendedores";
			_Pantalla = "VENDEDOR";
			_FormManteBaseType = typeof(frmVendedor);
			_BrowserButtonType = typeof(btBrowVendedor);

			_Codigo = tcCodigo;
		}

		/// <summary>
		/// After the base row loads, a relation that already has a grid is re-keyed to the possibly
		/// new code and reloaded. A relation without a grid is dropped instead, so the next read of
		/// _Comisiones rebuilds it for the current code.
		/// </summary>
		public override void _Load()
		{
			base._Load();

			if (_oComisiones != null)
			{
				if (_oComisiones._Grid != null)
				{
					_oComisiones._Claves._Vendedor._Valor = _Codigo;
					_oComisiones._Load();
				}
				else
					_oComisiones = null;
			}
		}

		/// <summary>
		/// _Exportar_Null runs before the base save. Commission lines are saved only after the
		/// vendor row saves, and only when the relation has been created. The return value reflects
		/// only the base save.
		/// </summary>
		public override bool _Save()
		{
			bool llOk = true;

			_Exportar_Null();

			if (base._Save())
			{
				if (_oComisiones != null)
				{
					_oComisiones._Save();
				}
			}
			else
			{
				llOk = false;
			}

			return llOk;
		}

		public override bool _Delete()
		{
			bool llOk = true;

			// Deletion is refused while any listed table references the vendor through its
			// VENDEDOR column. COMUNES tables are checked first, then GESTION tables. Both cases
			// produce the same linked-records message.
			if (!_Existen_Registros("COMUNES", new List<string>() { "PREVI_CL", "OBRA", "GRUPOCNT", "OBRA_TIT", "ART_NO_COM" }, "VENDEDOR"))
			{
				if (!_Existen_Registros("GESTION", new List<string>() { "C_PEDIVE", "C_ALBVEN", "C_ALBDEP", "D_ALBVEN", "CLIENTES", "C_PRESUV", "CODIGOS", "CONTAUTO" }, "VENDEDOR"))
				{
					if (base._Delete())
					{
						// Reading _Comisiones here creates and loads the relation if it did not
						// exist yet, so its lines are removed even when the grid was never opened.
						_Comisiones._Delete();
					}
					else
					{
						_Error_Message = string.Format("Error al borrar el vendedor {0} ({1})", _Nombre, _Codigo);
						llOk = false;
					}
				}
				else
				{
					_Error_Message = string.Format("Existen registros vinculados al vendedor {0} ({1})", _Nombre, _Codigo);
					llOk = false;
				}
			}
			else
			{
				_Error_Message = string.Format("Existen registros vinculados al vendedor {0} ({1})", _Nombre, _Codigo);
				llOk = false;
			}

			return llOk;
		}

		/// <summary>
		/// Before a chart listing opens, its vendor range filter is narrowed to this single vendor
		/// code. tlOk is left unchanged, so the chart still shows.
		/// </summary>
		public override void _Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
		{
			txtVendedorDesdeHasta loTxtVend = (txtVendedorDesdeHasta)toForm._Filtros["txtVendedorDesdeHasta"];
			loTxtVend._SetValorUnico(this._Codigo);

			return;
		}

		#region Metodos Ver Comisiones
		/// <summary>
		/// Muestra la pantalla de Comisiones del Vendedor directamente
		/// Tanto si ya se ha Load el vendedore o no
		/// </summary>
		public void _ShowComisiones(string tcCodigoVendedor = "")
		{
			// A supplied code replaces the current one and reloads the row; with no argument, the
			// vendor already in memory is shown. The tab is selected after _Show because the form
			// must exist before its page control can be reached.
			if (!string.IsNullOrWhiteSpace(tcCodigoVendedor))
			{
				_Codigo = tcCodigoVendedor;
				_Load();
			}
			_Show();

			((FormMante)_FormMante).ewtcPaginas.SelectTab("tpComisiones");
		}
		#endregion

		#region MetodosMEJORA360
		/// <summary>
		/// Exposes the vendor's data through plain getters; the tax identifier is taken from the
		/// DNI column.
		/// </summary>
		public string _GetCodigo()
		{
			return _Codigo;
		}
		public string _GetNombre()
		{
			return _Nombre;
		}
		public string _GetDireccion()
		{
			return _Direccion;
		}
		public string _GetCodigoPostal()
		{
			return _CPostal;
		}
		public string _GetPoblacion()
		{
			return _Poblacion;
		}
		public string _GetProvincia()
		{
			return _Provincia;
		}
		public string _GetPais()
		{
			return _Pais;
		}
		public string _GetEmail()
		{
			return _Email;
		}
		public string _GetTelefono()
		{
			return _Telefono;
		}
		public string _GetMovil()
		{
			return _Movil;
		}
		public string _GetCif()
		{
			return _DNI;
		}
		#endregion

		#region MetodostIEntidadComunicado
		public TipoDestinatarios _TipoEntidad
		{
			get
			{
				// Constant: every vendor is addressed as the Vendedores recipient type.
				return TipoDestinatarios.Vendedores;
			}
		}

		public DataTable _HistorialComunicados { get; set; }
		#endregion

		#region MetodosIManteEntidadComunicados
		private GrupoDestEntidadComunicados _oGrupoDestComunicados;
		/// <summary>
		/// Lazy like _Comisiones, but it also checks the key on every read. If the stored key
		/// differs from the current vendor code, the key is rewritten and the group reloads, so
		/// changing vendors never returns another vendor's recipients. The group is passed to
		/// _AddManteTRel on each read, not only on creation.
		/// </summary>
		public GrupoDestEntidadComunicados _GrupoDestinatariosComunicados
		{
			get
			{
				if (_oGrupoDestComunicados == null)
				{
					_oGrupoDestComunicados = new GrupoDestEntidadComunicados(_Codigo);
					_oGrupoDestComunicados._ewMantePrincipal = this;
					_oGrupoDestComunicados._Load();
				}
				else
				{
					if (Convert.ToString(_oGrupoDestComunicados._Claves._Clave._Valor) != _Codigo)
					{
						_oGrupoDestComunicados._Claves._Clave._Valor = _Codigo;
						_oGrupoDestComunicados._Load();
					}
				}
				_AddManteTRel(_oGrupoDestComunicados);
				return _oGrupoDestComunicados;
			}
		}

		public string _EtiquetaComunicados
		{
			get { return Convert.ToString(_Campo("ETICOMU")); }
			// Each communication setter writes through _Campo and then calls _Exportar_Null on the
			// row.
			set { _Campo("ETICOMU", value); _Exportar_Null(); }
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool _NoComunicadoEmail
		{
			get { return Convert.ToBoolean(_Campo("NOCOMUEMA")); }
			set { _Campo("NOCOMUEMA", value); _Exportar_Null(); }
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool _NoComunicadoCarta
		{
			get { return Convert.ToBoolean(_Campo("NOCOMUCAR")); }
			set { _Campo("NOCOMUCAR", value); _Exportar_Null(); }
		}

		[System.ComponentModel.DefaultValue(null)]
		public DateTime? _FechaBloqComunicadoEmail
		{
			get
			{
				// Both DBNull and null read as "no block date", so an unset column returns null
				// instead of throwing in Convert.ToDateTime.
				object loValor = _Campo("FBLOQNOEMA");
				if (loValor != DBNull.Value && loValor != null)
					return Convert.ToDateTime(loValor);
				else
					return null;
			}
			set { _Campo("FBLOQNOEMA", value); _Exportar_Null(); }
		}

		[System.ComponentModel.DefaultValue(null)]
		public DateTime? _FechaBloqComunicadoCarta
		{
			get
			{
				object loValor = _Campo("FBLOQNOCAR");
				if (loValor != DBNull.Value && loValor != null)
					return Convert.ToDateTime(loValor);
				else
					return null;
			}
			set { _Campo("FBLOQNOCAR", value); _Exportar_Null(); }
		}

		[System.ComponentModel.DefaultValue("")]
		public string _NoComunicadoObserv
		{
			get { return Convert.ToString(_Campo("NOCOMUOBS")); }
			set { _Campo("NOCOMUOBS", value); _Exportar_Null(); }
		}
		#endregion


		//Creamos clase Comisiones para atacar a la tabla Art_Comi de Comunes y añadir un grid del Browser
		#region ART_COMI (Comunes)

		public class Comisiones : ewManteTRel<Comisiones.Comision, Comisiones.Clave>
		{
			/// <summary>
			/// Raised from Evento_ErrorAlValidarValor so the owning screen can show validation
			/// messages for commission cells.
			/// </summary>
			public delegate void _Error_Validar_Comisiones_Handler(string tcErrorMessage);
			public event _Error_Validar_Comisiones_Handler _Error_Validar_Comisiones;

			protected bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

			#region Constructores
			/// <summary>
			/// Both constructors build the column structure. Only the second one sets the vendor
			/// filter key, so the parameterless form starts unfiltered with an empty vendor.
			/// </summary>
			public Comisiones()
			{
				CrearEstructura();
			}

			public Comisiones(string tcCodigoVendedor)
			{
				CrearEstructura();
				this._Claves._Vendedor._Valor = tcCodigoVendedor;
			}

			#endregion

			#region Metodos
			private void CrearEstructura()
			{
				// Subscribes before the columns are added, so base validation errors from any
				// column are routed through Evento_ErrorAlValidarValor.
				base._Error_Validar_Valor += new ewManteTRel<Comision, Clave>._Error_Validar_Valor_Handler(this.Evento_ErrorAlValidarValor);

				this._DataBase = "Comunes";
				this._Tabla = "Art_Comi";
				this._Condicion = "";

				this._Titulo_Browser = "Buscar Comision";

				//Las columnas, actuan en el orden en el que se han especificado

				//En la tabla Art_Comi y en los browers es el campo Vendedor, pero en el grid de la pantalla de listado es el campo _Codigo
				base._AddCampoTRel("_Vendedor", "Vendedor", ewCampoTRel.Visible.No,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");

				// Hidden line-number column; together with the vendor it forms the row key
				// declared in Clave.
				base._AddCampoTRel("_Linia", "Linia", ewCampoTRel.Visible.No,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número, null, 0, null, "");

				ewCampoTRel __oTrel;


				// Visible but not updatable: its value is never written to Art_Comi. The row
				// stores the client only through the hidden _Cliente column that follows, which
				// Comision keeps in step.
				__oTrel = base._AddCampoTRel("_Clienteerp", "", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Cliente", gridColumnsTypes.Texto, null, 0, null, "");
				// The visible client column validates against Clienteerp when wl_torbetro is set and
				// against Codigo otherwise, matching how _Clienteerp maps back to _Cliente.
				__oTrel._ExpandirPunto = true;
				__oTrel._PermiteDuplicados = true;
				__oTrel._Validar_Dato_BaseDatos = "Gestion";
				__oTrel._Validar_Dato_Tabla = "Clientes";
				__oTrel._Validar_Dato_Clave = (_lTorbetro ? "Clienteerp" : "Codigo");
				__oTrel._Validar_Dato_Campos = "Nombre";
				// _Validar_Dato_CampoTRel_Asignar makes a successful lookup copy the client's
				// Nombre into the row's _Nombre column.
				__oTrel._Validar_Asignar_Cargando = true;
				__oTrel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
				__oTrel._Error_Duplicados = "Este cliente ya está asignado al vendedor." + Environment.NewLine +
											"No se permiten valores duplicados en el cliente.";
				__oTrel._Error_Validar_Dato = "El código de cliente indicado no existe.";

				__oTrel._Browser = new btBrowCliente();
				__oTrel._Mante = new btManteClientes();

				//Campo auxiliar para almacenar el Cliente. En pantalla se ocutan, no los mostramos, pero necesitamos que exista en la Trel para trabajar
				//Y lo ponemos detrás del de la pantalla, para cuando no existe tabla siga apareciendo el de la pantalla.
				__oTrel = base._AddCampoTRel("_Cliente", "Cliente", ewCampoTRel.Visible.No,
												ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cliente", gridColumnsTypes.Texto, null, 0, null, "");
				__oTrel._PermiteDuplicados = true;
				__oTrel._Validar_Dato_BaseDatos = "Gestion";
				__oTrel._Validar_Dato_Tabla = "Clientes";
				__oTrel._Validar_Dato_Clave = "Codigo";
				__oTrel._Validar_Dato_Campos = "Nombre";
				__oTrel._Validar_Asignar_Cargando = true;
				__oTrel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
				__oTrel._Error_Duplicados = "Este cliente ya está asignado al vendedor." + Environment.NewLine +
											"No se permiten valores duplicados en el cliente.";
				__oTrel._Error_Validar_Dato = "El código de cliente indicado no existe.";

				// The currency column is a combo filled from Divisa._ListaDivisas and then
				// configured by FUNCTIONS.ConfigurarColumnaTRelDivisa for this relation.
				FUNCTIONS.ConfigurarColumnaTRelDivisa(base._AddCampoTRel("_Moneda", "Moneda", DataGridViewAutoSizeColumnMode.DisplayedCells, true, true, true,
												"Divisa", gridColumnsTypes.Combo, null, Divisa._ListaDivisas(), ""), this);

				__oTrel = base._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo", gridColumnsTypes.Texto, null, 0, null, "");
				__oTrel._PermiteDuplicados = true;
				__oTrel._Validar_Dato_BaseDatos = "Gestion";
				__oTrel._Validar_Dato_Tabla = "Articulo";
				__oTrel._Validar_Dato_Clave = "Codigo";
				__oTrel._Validar_Dato_Campos = "Nombre";
				__oTrel._Validar_Asignar_Cargando = true;
				__oTrel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
				__oTrel._Error_Duplicados = "Este artículo ya está asignado al vendedor." + Environment.NewLine +
											"No se permiten valores duplicados en el artículo.";
				__oTrel._Error_Validar_Dato = "El código de artículo indicado no existe.";

				// The article column gets a generic browser configured by hand (fields, default
				// field, key and titles of the Articulo table) instead of a dedicated browse
				// button.
				__oTrel._Browser = new btBrowser();
				{
					__oTrel._Browser._Campos = "Codigo,Nombre";
					__oTrel._Browser._Campo_Predet = "Nombre";
					__oTrel._Browser._Clave = "Codigo";
					__oTrel._Browser._DataBase = "Gestion";
					__oTrel._Browser._Tabla = "Articulo";
					__oTrel._Browser._Titulo = "Listado de artículos";
					__oTrel._Browser._Titulos_Campos = "Código,Nombre";
					__oTrel._Browser.NombreMantenimiento = "ARTICULO";
				}
				__oTrel._Mante = new btManteArticulos();

				// Column width is at least 5: with a configured family length of 3 the column is 5
				// wide; with 8 it is 8. _Relleno '0' pads family codes with zeros.
				__oTrel = base._AddCampoTRel("_Familia", "Familia", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Familia", gridColumnsTypes.Texto, null,
					Math.Max(5, EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familias)), null, "");
				__oTrel._PermiteDuplicados = true;
				__oTrel._Validar_Dato_BaseDatos = "Gestion";
				__oTrel._Validar_Dato_Tabla = "Familias";
				__oTrel._Validar_Dato_Clave = "Codigo";
				__oTrel._Validar_Dato_Campos = "Nombre";
				__oTrel._Validar_Asignar_Cargando = true;
				__oTrel._Relleno = '0';
				__oTrel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
				__oTrel._Error_Duplicados = "Esta familia ya está asignado al vendedor." + Environment.NewLine +
											"No se permiten valores duplicados en la familia.";
				__oTrel._Error_Validar_Dato = "El código de familia indicado no existe.";

				__oTrel._Browser = new btBrowFamilia();
				__oTrel._Mante = new btMante();
				__oTrel._Mante._NombreManteNet = "FAMILIAS";

				// The description column is neither updatable nor editable; it is filled only by
				// the lookups in Comision's setters and by column validation.
				__oTrel = base._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Descripción", gridColumnsTypes.Texto, null, 0, null, "");

				// The company currency symbol is appended to the amount headers, for example
				// "Prima (€)" when the symbol is €.
				string __cSimbMoneda = $"({EW_GLOBAL._Moneda._Simbolo})";
				base._AddCampoTRel("_Comision", "Comision", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% Comisión", gridColumnsTypes.Número,
					new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc), 6, null, "");
				base._AddCampoTRel("_Prima", "Prima", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Prima " + __cSimbMoneda, gridColumnsTypes.Número,
					new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven), 5, null, "");
				base._AddCampoTRel("_Imp_uni", "Imp_uni", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Importe unidades " + __cSimbMoneda, gridColumnsTypes.Número,
					new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven), 10, null, "");
				base._AddCampoTRel("_Dto", "Dto", ewCampoTRel.Visible.Si,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Descuento", gridColumnsTypes.Número,
					new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc), (decimal)5.5, null, "");
				base._AddCampoTRel("_Libre_1", "Libre_1", ewCampoTRel.Visible.No,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 1", gridColumnsTypes.Texto, null, 0, null, "");
				base._AddCampoTRel("_Libre_2", "Libre_2", ewCampoTRel.Visible.No,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 2", gridColumnsTypes.Texto, null, 0, null, "");
				base._AddCampoTRel("_Libre_3", "Libre_3", ewCampoTRel.Visible.No,
					ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 3", gridColumnsTypes.Texto, null, 0, null, "");

			}
			#endregion

			#region Eventos
			/// <summary>
			/// The message is forwarded and the grid refreshed only when someone handles
			/// _Error_Validar_Comisiones. With no subscriber, the error is dropped and no refresh
			/// happens.
			/// </summary>
			private void Evento_ErrorAlValidarValor(string tcErrorMessage)
			{
				if (_Error_Validar_Comisiones != null)
				{
					this._Error_Validar_Comisiones(tcErrorMessage);
					//Tenemos que hacer una llamada a Refresh("") 
					//para solventar el bug de que la celda sigue en modo edición aunque se haya detectado que es inválido el valor.
					this._Refresh("");
				}
			}

			#endregion

			/// <summary>
			/// Row key: the vendor acts as a filter shared by every line, and _Linia is the
			/// per-line number, starting at 0.
			/// </summary>
			public class Clave : IClaves
			{
				public ClaveTRel _Vendedor { get; set; }

				public ClaveTRel _Linia { get; set; }

				public Clave()
				{
					this._Vendedor = new ClaveTRel();
					{
						this._Vendedor._EsFiltro = true;
						this._Vendedor._Valor = "";
					}

					this._Linia = new ClaveTRel();
					{
						this._Linia._EsCampoLinea = true;
						this._Linia._Valor = 0;
					}
				}
			}

			public class Comision : ILinTRel
			{
				protected bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

				#region variablesLocales
				/// <summary>
				/// Kept separately from _cMoneda as the fallback currency when a client record has
				/// no value of its own.
				/// </summary>
				private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));

				private string _cVendedor = "";
				private string _cCliente = "";
				private string _cClienteerp = "";
				private string _cArticulo = "";
				private string _cFamilia = "";
				private string _cNombre = "";
				private string _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));

				private int _nLinia;
				private decimal _nComision;
				private decimal _nPrima;
				private decimal _nImp_uni;
				private decimal _nDto;
				private string _cLibre_1 = "";
				private string _cLibre_2 = "";
				private string _cLibre_3 = "";
				#endregion

				#region Propiedades_ILinForm
				public string _Vendedor
				{
					get { return _cVendedor; }
					set { _cVendedor = value; }
				}

				public int _Linia
				{
					get { return _nLinia; }
					set { _nLinia = value; }
				}

				/// <summary>
				/// Sequence: normalise the code with FUNCTIONS._Punto_Por_Ceros, validate only when
				/// it changed and a parent is attached, store it, then look up the client in
				/// GESTION to fill name, ERP code and currency. The lookup runs on every
				/// assignment, including unchanged or empty values.
				/// </summary>
				public string _Cliente
				{
					get { return _cCliente; }
					set
					{
						if (!string.IsNullOrWhiteSpace(value))
						{
							value = FUNCTIONS._Punto_Por_Ceros(value.Trim(), 0);
						}

						if (_cCliente != value && loParent != null)
						{
							object loRetorno;
							// A true result means the value was rejected, so the previous client
							// is kept. On false, the normalised value returned by validation is
							// used.
							if (loParent.CamposTRel_Validar_Valor("_Cliente", value, this, out loRetorno))
							{
								value = _cCliente;
							}
							else
							{
								value = loRetorno.ToString();
							}
						}
						_cCliente = value;

						// Looks up CLIENTES in GESTION by CODIGO. The name and currency are only
						// touched when the record is found, since the result is checked for a
						// "nombre" key.
						Dictionary<string, object> __loDatosCli = DB.SQLREGValor("CLIENTES", new string[] { "CODIGO" }, new string[] { value }, "GESTION");
						string __lcClienteErp = string.Empty;
						if (__loDatosCli.ContainsKey("nombre"))
						{
							this._Nombre = Convert.ToString(__loDatosCli["nombre"]);
							if (_lTorbetro)
							{
								__lcClienteErp = Convert.ToString(__loDatosCli["clienteerp"]);
							}

							// The currency is left alone while the relation is loading, so stored
							// lines keep their saved currency. When editing, the client's "idioma"
							// value is used, or the company currency if that is blank.
							if (loParent != null && !loParent._bIsLoading)
							{
								string __cMonedaDestino = Convert.ToString(__loDatosCli["idioma"]);
								if (string.IsNullOrWhiteSpace(__cMonedaDestino))
								{
									__cMonedaDestino = _cMonedaEmpresa;
								}

								if (!string.IsNullOrWhiteSpace(__cMonedaDestino) && __cMonedaDestino != this._Moneda)
								{
									this._Moneda = __cMonedaDestino;
								}
							}
						}

						// With wl_torbetro set, the visible client column holds the ERP code taken
						// from the client record; otherwise both columns hold the same code. If
						// the client does not exist, the ERP code becomes empty.
						if (_lTorbetro)
						{
							_cClienteerp = __lcClienteErp;
						}
						else
						{
							_cClienteerp = value;
						}
					}
				}

				/// <summary>
				/// Entry point for the visible client column. A new non-blank client clears the
				/// article and family, so a line targets only one of the three. The value is then
				/// passed to _Cliente, converted from ERP code to internal code by a CLIENTES
				/// lookup when the flag is set.
				/// </summary>
				public string _Clienteerp
				{
					get { return _cClienteerp; }
					set
					{
						if (_cClienteerp != value)
						{
							_cClienteerp = value;
							if (!string.IsNullOrWhiteSpace(value))
							{
								this._Articulo = "";
								this._Familia = "";
							}
						}

						if (_lTorbetro)
						{
							this._Cliente = Convert.ToString(DB.SQLValor("CLIENTES", "CLIENTEERP", value, "CODIGO", "GESTION"));
						}
						else
							this._Cliente = value;

					}
				}

				public string _Articulo
				{
					get { return _cArticulo; }
					set
					{
						// Validation runs only for changed values with a parent attached. A true
						// result rejects the new article and keeps the old one.
						if (_cArticulo != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
						{
							value = _cArticulo;
						}

						if (_cArticulo != value)
						{
							_cArticulo = value;
							// A line names a client, an article or a family. Setting an article
							// clears the other two through their setters and takes the article's
							// name as the description.
							if (!string.IsNullOrWhiteSpace(value))
							{
								this._Cliente = "";
								this._Familia = "";
								this._Nombre = DB.SQLValor("ARTICULO", "CODIGO", value, "NOMBRE", "GESTION").ToString();
							}
						}
					}
				}

				public string _Familia
				{
					get { return _cFamilia; }
					set
					{
						// Codes shorter or longer than the configured family length are padded on
						// the left with zeros before validation. For example, with a length of 4,
						// "12" becomes "0012". Longer input is only trimmed, because PadLeft never
						// shortens.
						if (_cFamilia != value && loParent != null)
						{
							int __nFam = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia);
							if (!string.IsNullOrWhiteSpace(value) && value.Trim().Length != __nFam)
							{
								value = value.Trim().PadLeft(__nFam, '0');
							}
							object loRetorno;
							// Same convention as for clients: true rejects the value, false uses
							// the value returned by validation.
							if (loParent.CamposTRel_Validar_Valor("_Familia", value, this, out loRetorno))
							{
								value = _cFamilia;
							}
							else
							{
								value = loRetorno.ToString();
							}
						}

						if (_cFamilia != value)
						{
							_cFamilia = value;
							// Setting a family clears the client and article and loads the
							// family's name from FAMILIAS. Clearing a family does not touch the
							// other fields.
							if (!string.IsNullOrWhiteSpace(value))
							{
								this._Cliente = "";
								this._Articulo = "";
								this._Nombre = DB.SQLValor("FAMILIAS", "CODIGO", value, "NOMBRE", "GESTION").ToString();
							}
						}

					}
				}

				public string _Nombre
				{
					get { return _cNombre; }
					set { _cNombre = value; }
				}

				public decimal _Comision
				{
					get { return _nComision; }
					set { _nComision = value; }
				}

				public decimal _Prima
				{
					get { return _nPrima; }
					set { _nPrima = value; }
				}

				public decimal _Imp_uni
				{
					get { return _nImp_uni; }
					set { _nImp_uni = value; }
				}

				public string _Moneda
				{
					get { return _cMoneda; }
					set { _cMoneda = value; }
				}

				public decimal _Dto
				{
					get { return _nDto; }
					set { _nDto = value; }
				}

				public string _Libre_1
				{
					get { return _cLibre_1; }
					set { _cLibre_1 = value; }
				}

				public string _Libre_2
				{
					get { return _cLibre_2; }
					set { _cLibre_2 = value; }
				}

				public string _Libre_3
				{
					get { return _cLibre_3; }
					set { _cLibre_3 = value; }
				}
				#endregion

				#region Funciones Dichosas
				/// <summary>
				/// Set by the relation when a line is attached; anything other than a
				/// Vendedor.Comisiones or null fails the cast. The setters skip validation while no
				/// parent is attached.
				/// </summary>
				public object _Parent
				{
					get { return loParent; }
					set { loParent = (Vendedor.Comisiones)value; }
				}

				private Vendedor.Comisiones loParent;

				#endregion

				#region Metodos_Comissions
				public Comision()
				{
				}

				/// <summary>
				/// A line counts as filled when it names an article, a family or a client; one of
				/// them is enough.
				/// </summary>
				public bool Fila_Plena()
				{
					return (this._Articulo != "" || !string.IsNullOrWhiteSpace(this._Familia) || !string.IsNullOrWhiteSpace(this._Cliente));
				}
				#endregion

			}

		}
		#endregion
	}
}
