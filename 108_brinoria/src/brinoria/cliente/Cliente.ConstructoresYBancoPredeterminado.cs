using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using static brinoria.functions.FUNCTIONS;
using brinoria.clientes;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
    public partial class Cliente : brinoria.ewbase.ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider,
        INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {
        #region MANTE-TREL
        //CentrosAdministrativos

        public CentrosAdministrativosCliente _TRelCentrosAdmin
        {
            get
            {
                // The list is created lazily. Later accesses reload it only when the current code
                // differs from its key, so switching customer on the same instance refreshes it.
                if (_oCentrosAdmin == null)
                {
                    _oCentrosAdmin = new CentrosAdministrativosCliente(_Codigo);
                    _oCentrosAdmin._ewMantePrincipal = this;
                    _oCentrosAdmin._Load();
                }
                else
                {
                    if (Convert.ToString(_oCentrosAdmin._Claves._Cliente._Valor) != this._Codigo)
                    {
                        _oCentrosAdmin._Claves._Cliente._Valor = this._Codigo;
                        _oCentrosAdmin._Load();
                    }
                }
                // Registered on every access so that the main record includes the list when it
                // saves.
                _AddManteTRel(_oCentrosAdmin);
                return _oCentrosAdmin;
            }
        }

        //Imagenes
        public Imagenes _TRelImagenes
        {
            get
            {

                // The image key depends on the environment. In Torbetro it uses the ERP customer code,
                // otherwise the local code, and both are prefixed with "CLI-".
                string _Articulo;
                if (this._Torbetro)
                {
                    _Articulo = "CLI-" + this._ClienteERP.Trim();
                }
                else
                {
                    _Articulo = "CLI-" + this._Codigo.Trim();
                }

                if (_oImagenes == null)
                {
                    _oImagenes = new Imagenes(_Articulo);
                    _oImagenes._ewMantePrincipal = this;
                    _oImagenes._Load();
                }
                else if (Convert.ToString(_oImagenes._Claves._Articulo._Valor) != _Articulo)
                {
                    _oImagenes._Claves._Articulo._Valor = _Articulo;
                    _oImagenes._Load();
                }
                _AddManteTRel(_oImagenes);

                return _oImagenes;
            }
        }

        //Campos adicionales

        public ListCamposAdicionales _ListCamposAdicionales
        {
            get
            {
                // Rebuilt whenever the code changes, because this list has no re-key path like the
                // other lists.
                if (this._oListCamposAdicionales == null || this._oListCamposAdicionales._GetCodigo() != this._Codigo)
                {
                    this._oListCamposAdicionales = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Clientes, this._Codigo);
                    _oListCamposAdicionales._Load();
                }

                return this._oListCamposAdicionales;
            }
            set
            {
                this._oListCamposAdicionales = value;
            }
        }

        public Telefonos _TRelTelefonos
        {
            get
            {
                // Returns null outside Torbetro, so callers must check for null.
                if (!this._Torbetro) return null;

                if (this._oTelefonos == null)
                {
                    this._oTelefonos = new Telefonos(_Codigo);
                    this._oTelefonos._ewMantePrincipal = this;
                    this._oTelefonos._Load();
                }
                else
                {
                    if (Convert.ToString(_oTelefonos._Claves._Cliente._Valor) != this._Codigo)
                    {
                        _oTelefonos._Claves._Cliente._Valor = this._Codigo;
                        _oTelefonos._Load();
                    }
                }
                _AddManteTRel(_oTelefonos);
                return _oTelefonos;
            }
        }
        #endregion

        /// <summary>
        /// Indica si el cliente trabajar en el entorno de Torbetro
        /// </summary>
        protected bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Indica si el cliente trabajar en el entorno de Recc
        /// </summary>
        protected bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        /// <summary>
        /// Indica si el cliente trabajar en el entorno de PVerd/Verde informes
        /// </summary>
        protected bool _lPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_verinf"));
        /// <summary>
        /// País de la empresa activa
        /// </summary>
        protected string _cEmpPais = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));

        /// <summary>
        /// Empresa Activa
        /// </summary>
        protected internal string _lcEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        public Dictionary<ManteTRels_Cliente, bool> _DicCargaManteTRel = new Dictionary<ManteTRels_Cliente, bool>();


        private string _lcPrefijoTelefonico = "";

        /// <summary>
        /// -1 marks that the unpaid count has not been calculated yet.
        /// </summary>
        private int _nImpagosNumero = -1;

        //Parámetros añadidos para Torbetro
        public string _Torbetro_Prefijo = "";
        /// <summary>
        /// "N" is the default Torbetro type.
        /// </summary>
        public string _Torbetro_Tipo = "N";
        public string _Torbetro_Prefijo_Conta = "";

        /// <summary>
        /// Se utiliza en el mantenimiento de clientes para que puedan ver aun aquellos clientes que esten en blanco o que no corresponda al período único del mantenimiento. Se utiliza en la opción de efectos emitidos
        /// </summary>
        private string _cDesdeFuturoCliente = "";

        public string _TodosLosMandatosSiClienteVacio_ClienteDesde = "";

        public string _TodosLosMandatosSiClienteVacio_ClienteHasta = "";

        [DefaultValue("")]
        public string _Telefono
        {
            get
            {
                // The phone is the contact phone marked as default. With no default entry the
                // getter returns "".
                ContacTelefs.ContacTelef _oTelefono = _TRelContacTelefs._Items.ToList().Find(p => p._Predet == true);

                if (_oTelefono != null)
                {
                    return _oTelefono._Telefono;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ContacTelefs.ContacTelef _oTelefono = _TRelContacTelefs._Items.ToList().Find(p => p._Predet == true);

                if (_oTelefono != null)
                {
                    _oTelefono._Telefono = value;
                }
                else
                {
                    // A new default entry is only created for a non-blank value, so clearing a
                    // phone that does not exist adds no empty row.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        ContacTelefs.ContacTelef _Nuevo = _TRelContacTelefs._NewItem();
                        _Nuevo._Telefono = value;
                        _Nuevo._Predet = true;
                    }
                }

                // The value is also copied to the default address phone.
                setCampoDireccPredet("_Telefono", value);
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public Cliente() : base()
        {
            inicializarConstructor("");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tcCodigo">Código del cliente</param>
        public Cliente(string tcCodigo) : base()
        {
            inicializarConstructor(tcCodigo);
            // Only the constructor that takes a code loads the record. The parameterless
            // constructor leaves it empty.
            this._Load();
        }

        /// <summary>
        /// The finalizer frees resources only once. The disposed flag prevents a second release
        /// after Dispose.
        /// </summary>
        ~Cliente()
        {
            if(!disposed)
            {
                liberarRecursos();
                disposed = true;
            }
        }

        /// <summary>
        /// Deletes every related record of this customer. Before each delete, the list's key is
        /// forced to the current code and the list is reloaded, so the delete acts on this
        /// customer's rows and not on a previously loaded customer.
        /// </summary>
        private void deleteManteTRels()
        {
            //cantacot telefonos con observaciones
            if (Convert.ToString(this._TRelContacTelefs._Claves._Cliente._Valor) != this._Codigo) this._TRelContacTelefs._Claves._Cliente._Valor = this._Codigo;
            this._TRelContacTelefs._Load();
            this._TRelContacTelefs._Delete();

            //direcciones
            if (Convert.ToString(this._TRelDirecciones._Claves._Cliente._Valor) != this._Codigo) this._TRelDirecciones._Claves._Cliente._Valor = this._Codigo;
            this._TRelDirecciones._Load();
            this._TRelDirecciones._Delete();

            //bancos
            if (Convert.ToString(this._TRelDatosBancarios._Claves._Cliente._Valor) != this._Codigo) this._TRelDatosBancarios._Claves._Cliente._Valor = this._Codigo;
            this._TRelDatosBancarios._Load();
            this._TRelDatosBancarios._Delete();

            //actividades
            if (Convert.ToString(this._Actividades._Claves._Cliente._Valor) != this._Codigo) this._Actividades._Claves._Cliente._Valor = this._Codigo;
            this._Actividades._Load();
            this._Actividades._Delete();

            //vacaciones
            if (Convert.ToString(this._TRelVacaciones._Claves._Cliente._Valor) != this._Codigo) this._TRelVacaciones._Claves._Cliente._Valor = this._Codigo;
            this._TRelVacaciones._Load();
            this._TRelVacaciones._Delete();

            //Descuentos
            if (Convert.ToString(this._TRelDescuen._Claves._Cliente._Valor) != this._Codigo) this._TRelDescuen._Claves._Cliente._Valor = this._Codigo;
            this._TRelDescuen._Load();
            this._TRelDescuen._Delete();

            //Giros
            if (Convert.ToString(this._TRelGiros._Claves._Cliente._Valor) != this._Codigo) this._TRelGiros._Claves._Cliente._Valor = this._Codigo;
            this._TRelGiros._Load();
            this._TRelGiros._Delete();

            //Imagenes
            if (Convert.ToString(this._TRelImagenes._Claves._Articulo._Valor) != "CLI-" + this._Codigo.Trim()) this._TRelImagenes._Claves._Articulo._Valor = "CLI-" + this._Codigo.Trim();
            this._TRelImagenes._Load();
            this._TRelImagenes._Delete();

            //entregas
            if (Convert.ToString(this._TRelEntregas._Claves._Codigo._Valor) != this._Codigo) this._TRelEntregas._Claves._Codigo._Valor = this._Codigo;
            this._TRelEntregas._Load();
            this._TRelEntregas._Delete();

            //Centros administrativos
            if (Convert.ToString(this._TRelCentrosAdmin._Claves._Cliente._Valor) != this._Codigo) this._TRelCentrosAdmin._Claves._Cliente._Valor = this._Codigo;
            this._TRelCentrosAdmin._Load();
            this._TRelCentrosAdmin._Delete();

            //Campos adicionales
            this._ListCamposAdicionales._Delete();

            // The phone list exists only in Torbetro. _TRelTelefonos returns null otherwise, so the
            // guard is required.
            if (this._Torbetro)
            {
                if (Convert.ToString(this._TRelTelefonos._Claves._Cliente._Valor) != this._Codigo) this._TRelTelefonos._Claves._Cliente._Valor = this._Codigo;
                this._TRelTelefonos._Load();
                this._TRelTelefonos._Delete();
            }
        }

        /// <summary>
        /// Removes fees and monthly fees for this customer from the shared COMUNES database, so the
        /// delete affects all companies and not only the active one.
        /// </summary>
        private bool EliminarCuotasTodasEmpresas()
        {
            string loTableCuotas = string.Empty;
            return DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("COMUNES", "CUOTAS") + " WHERE CLIENTE = " + DB.SQLString(_Codigo) + "; DELETE FROM " + DB.SQLDatabase("COMUNES", "CUO_MES") + " WHERE CLIENTE = " + DB.SQLString(_Codigo));
        }

        /// <summary>
        /// Prepares the related lists before loading. Only related lists whose type name contains
        /// "addons" are kept registered, and the rest are dropped so that the getters register them
        /// again.
        /// </summary>
        private void accionesPreLoad()
        {
            _ListewManteTRel.RemoveAll(x => !x.GetType().FullName.Trim().ToLower().Contains("addons"));

            //cuando reutilizo el mateante para nuevos clientes, limpiar los TRELS que haya inicializado con ews
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                if (_oDirecciones != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oDirecciones._Claves._Cliente._Valor)))
                {
                    _oDirecciones._Claves._Cliente._Valor = "";
                    _oDirecciones._Load();
                }
                if (_oDatosBancarios != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oDatosBancarios._Claves._Cliente._Valor)))
                {
                    _oDatosBancarios._Claves._Cliente._Valor = "";
                    _oDatosBancarios._Load();
                }
                if (_oContacTelefs != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oContacTelefs._Claves._Cliente._Valor)))
                {
                    _oContacTelefs._Claves._Cliente._Valor = "";
                    _oContacTelefs._Load();
                }
                if (_oTelefonos != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oTelefonos._Claves._Cliente._Valor)))
                {
                    _oTelefonos._Claves._Cliente._Valor = "";
                    _oTelefonos._Load();
                }
                if (_oDescuentos != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oDescuentos._Claves._Cliente._Valor)))
                {
                    _oDescuentos._Claves._Cliente._Valor = "";
                    _oDescuentos._Load();
                }
                if (_oGiros != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oGiros._Claves._Cliente._Valor)))
                {
                    _oGiros._Claves._Cliente._Valor = "";
                    _oGiros._Load();
                }
                if (_oEntregas != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oEntregas._Claves._Codigo._Valor)))
                {
                    _oEntregas._Claves._Codigo._Valor = "";
                    _oEntregas._Load();
                }
                // Images are keyed by article, not by customer, so the article key is cleared here
                // instead.
                if (_oImagenes != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oImagenes._Claves._Articulo._Valor)))
                {
                    _oImagenes._Claves._Articulo._Valor = "";
                    _oImagenes._Load();
                }
                if (_oVacaciones != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oVacaciones._Claves._Cliente._Valor)))
                {
                    _oVacaciones._Claves._Cliente._Valor = "";
                    _oVacaciones._Load();
                }
                if (_oActividades != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oActividades._Claves._Cliente._Valor)))
                {
                    _oActividades._Claves._Cliente._Valor = "";
                    _oActividades._Load();
                }
                if (_oMandatos != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oMandatos._Claves._Cliente._Valor)))
                {
                    _oMandatos._Claves._Cliente._Valor = "";
                    _oMandatos._Load();
                }
                if (_oCuotas != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oCuotas._Claves._Cliente._Valor)))
                {
                    _oCuotas._Claves._Cliente._Valor = "";
                    _oCuotas._Load();
                }
                if (_oCentrosAdmin != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oCentrosAdmin._Claves._Cliente._Valor)))
                {
                    _oCentrosAdmin._Claves._Cliente._Valor = "";
                    _oCentrosAdmin._Load();
                }
                if (_oPlantillasVenta != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oPlantillasVenta._Claves._Cliente._Valor)))
                {
                    _oPlantillasVenta._Claves._Cliente._Valor = "";
                    _oPlantillasVenta._Load();
                }
                // Sale template lines are keyed by template, so the template key is cleared.
                if(_oPlantillasVentaLineas != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oPlantillasVentaLineas._Claves._Plantilla._Valor)))
                {
                    _oPlantillasVentaLineas._Claves._Plantilla._Valor = "";
                    _oPlantillasVentaLineas._Load();
                }
            }
        }

        /// <summary>
        /// Consulta el mandato vigente a partir del banco del cliente indicado en la cabecera del documento de venta
        /// </summary>
        private string consultarMandatoVigente(dynamic toDocVenta, ref bool tlAvisarDefecto)
        {
            // The customer's bank is taken from the sale document header, and the document is also
            // passed on to the overload.
            return consultarMandatoVigente(toDocVenta._Cabecera._Banc_Cli, ref tlAvisarDefecto, toDocVenta);
        }


        /// <summary>
        /// Envío desde o a Torbetro
        /// </summary>
        public int _Env_cli
        {
            get { return Convert.ToInt32(_Campo("ENV_CLI")); }
            set
            {
                // Changes are only written when the value differs, so setting the same value does
                // not trigger _Exportar_Null.
                if (value != Convert.ToInt32(_Campo("ENV_CLI")))
                {
                    this._Campo("ENV_CLI", value);
                    this._Exportar_Null();
                }
            }
        }

        [DefaultValue("")]
        public string _Fax
        {
            get
            {
                // The fax is the contact phone whose note trimmed equals "FAX". If several match,
                // the first one is used.
                ContacTelefs.ContacTelef _oFax = _TRelContacTelefs._Items.ToList().Find(p => p._Observa.Trim() == "FAX");

                if (_oFax != null)
                {
                    return _oFax._Telefono;
                }
                else
                {
                    return "";
                }

            }
            set
            {
                ContacTelefs.ContacTelef _oFax = _TRelContacTelefs._Items.ToList().Find(p => p._Observa.Trim() == "FAX");

                if (_oFax != null)
                {
                    _oFax._Telefono = value;
                }
                else
                {
                    // A blank fax that does not exist does not create a row.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        ContacTelefs.ContacTelef _Nuevo = _TRelContacTelefs._NewItem();
                        _Nuevo._Telefono = value;
                        _Nuevo._Observa = "FAX";
                    }
                }
            }
        }

        //Datos de Torbetro
        [DefaultValue("")]
        public string _Telefono1ERP
        {
            get
            {
                return getCampoTelefonoTorbetro("Teléfono 1");
            }

            set
            {
                setCampoTelefonoTorbetro("Teléfono 1", value);
            }
        }

        [DefaultValue("")]
        public string _Telefono2ERP
        {
            get
            {
                return getCampoTelefonoTorbetro("Teléfono 2");
            }

            set
            {
                setCampoTelefonoTorbetro("Teléfono 2", value);
            }
        }

        [DefaultValue("")]
        public string _Telefono3ERP
        {
            get
            {
                return getCampoTelefonoTorbetro("Teléfono 3");
            }

            set
            {
                setCampoTelefonoTorbetro("Teléfono 3", value);
            }
        }

        [DefaultValue("")]
        public string _FaxERP
        {
            get
            {
                return getCampoTelefonoTorbetro("FAX");
            }

            set
            {
                setCampoTelefonoTorbetro("FAX", value);
            }
        }

        //Banco predeterminado, _Linia siempre será un objeto de solo lectura puesto que no debería ser necesario poder modificar la linia del banco predeterminado
        [DefaultValue(0)]
        public int _BancoPredet_Linia
        {
            get
            {
                // Read-only. The default bank's line is not meant to be edited.
                return Convert.ToInt32(getCampoBancoPredet("_Linia")); ;
            }
        }

        [DefaultValue("")]
        public string _BancoPredet_Nombre
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_Banco"));
            }

            set
            {
                setCampoBancoPredet("_Banco", value);
            }
        }


        [DefaultValue("")]
        public string _BancoPredet_Direccion
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_Direccion"));
            }

            set
            {
                setCampoBancoPredet("_Direccion", value);
            }
        }

        [DefaultValue("")]
        public string _BancoPredet_Codpos
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_CodPos"));
            }

            set
            {
                setCampoBancoPredet("_CodPos", value);
            }
        }

        [DefaultValue("")]
        public string _BancoPredet_Poblacion
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_Poblacion"));
            }

            set
            {
                setCampoBancoPredet("_Poblacion", value);
            }
        }

        /// <summary>
        /// Sería único permitido para españa el tipo "IBAN" y el tipo cuenta "CCC"
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_TipoCta
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_TipoCta"));
            }

            set
            {
                setCampoBancoPredet("_TipoCta", value);
            }
        }


        /// <summary>
        /// Contiene el Iban como dato interno
        /// Por norma general se dejará en blanco en caso de que la cuenta no sea una cuenta extranjera
        /// Se accederá a él mediante el campo _BancoPredet_Cuenta el cual contiene el iban y todos los datos de la cuenta
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Iban
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_Iban"));
            }

            set
            {
                setCampoBancoPredet("_Iban", value);
            }
        }

        /// <summary>
        /// Contendrá el código del banco solo en caso de que el Tipo_Cta sea CCC
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Codban
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_CtaBanco"));
            }

            set
            {
                setCampoBancoPredet("_CtaBanco", value);
            }
        }

        /// <summary>
        /// Contendrá el sucursal del banco solo en caso de que el Tipo_Cta sea CCC
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Succur
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_CtaSucur"));
            }

            set
            {
                setCampoBancoPredet("_CtaSucur", value);
            }
        }

        /// <summary>
        /// Contendrá el digito de control solo en caso de que el Tipo_Cta sea CCC
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Digcon
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_DigCon"));
            }

            set
            {
                setCampoBancoPredet("_DigCon", value);
            }
        }

        /// <summary>
        /// Contendrá el número de cuenta solo en caso de que el Tipo_Cta sea CCC
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_CtaCuenta
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_CtaCuenta"));
            }

            set
            {
                setCampoBancoPredet("_CtaCuenta", value);
            }
        }

        /// <summary>
        /// Contiene el swift de la cuenta
        /// Los 8 primeros dígitos forman el Swift principal:
        /// Los 4 primeros dígitos recogen el código único de banco o entidad financiera
        /// Los 2 siguientes el código del país( ES en caso de España) en formato ISO 3166
        /// Y los 2 últimos el código de la plaza (Reflejará el código postal en caso de España)
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Swift
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_Swift"));
            }

            set
            {
                setCampoBancoPredet("_Swift", value);
            }
        }


        /// <summary>
        /// Este campo contiene el Swift principal y el numéro de cuenta en caso de que sea de tipo CCC.
        /// En caso de que sea de tipo IBAN contendrá el número completo de cuenta
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_CuentaIban
        {
            get
            {
                return Convert.ToString(getCampoBancoPredet("_CuentaIban"));
            }

            set
            {
                setCampoBancoPredet("_CuentaIban", value);
            }
        }

        /// <summary>
        /// Contendrá el número de cuenta del cliente formateado según los siguientes criterios:
        /// IBAN:
        ///     - Agrupará cada 4 dígitos con un espacio en blanco
        ///     - Añadirá el Iban principal inicial a que pertenece la cuenta en la que se agrupará los dígitos también con un espacio en blanco
        /// CCC:
        ///     - Agrupará los dígitos sin añadir el Iban inicial
        ///     - El formato de Agrupación será 4 Banco + espacio 4 Sucursal + espacio 2 dígitos de control + espacio 10 número de cuenta del cliente
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Cuenta
        {
            get
            {
                string cuenta = "";
                string CuentaIbanPrincipal = _BancoPredet_Iban;
                string CuentaIban = _BancoPredet_CuentaIban;

                // A blank account returns an empty string before any Substring call, so an unset
                // default bank never throws here.
                if (string.IsNullOrWhiteSpace(CuentaIban))
                {
                    return "";
                }
                
                if(_BancoPredet_TipoCta == "IBAN")
                {
                    // IBAN format: the stored IBAN prefix comes first, then CuentaIban is split
                    // into seven groups of 4 characters plus the remainder from position 28.
                    // CuentaIban is padded to 36 first, as txtCuentaBancaria pads it, so a
                    // shorter value leaves the missing groups blank.
                    // Example: a 28-character value gives eight groups, and the last group is
                    // blank.
                    CuentaIban = CuentaIban.PadRight(36);
                    cuenta = String.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}", CuentaIbanPrincipal, 
                                                                                    CuentaIban.Substring(0, 4), 
                                                                                    CuentaIban.Substring(4, 4), 
                                                                                    CuentaIban.Substring(8, 4), 
                                                                                    CuentaIban.Substring(12, 4), 
                                                                                    CuentaIban.Substring(16, 4), 
                                                                                    CuentaIban.Substring(20, 4), 
                                                                                    CuentaIban.Substring(24, 4),
                                                                                    CuentaIban.Substring(28));
                }
                else
                {
                    // Any type other than "IBAN" is treated as CCC and laid out as 4 bank + 4
                    // branch + 2 check digits + 10 account digits. CuentaIban must be at least 20
                    // characters long, or Substring throws. Example: "12345678901234567890" gives
                    // "1234 5678 90 1234567890".
                    cuenta = String.Format("{0} {1} {2} {3}", CuentaIban.Substring(0, 4),
                                                                CuentaIban.Substring(4, 4),
                                                                CuentaIban.Substring(8, 2), 
                                                                CuentaIban.Substring(10, 10));
                }

                return cuenta;
            }

            // The setter ignores the value. The formatted account is display-only, and changes
            // must go through the individual _BancoPredet_* fields.
            set
            {
                
            }
        }

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Codes shorter than the configured digit length are passed through
                // _Numero_A_Codigo_Cliente. Blank values and values at or above that length are
                // stored as given.
                if (!string.IsNullOrWhiteSpace(value) &&
                    value.Length < Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)))
                {
                    base._Codigo = _Numero_A_Codigo_Cliente(value);
                }
                else
                {
                    base._Codigo = value;
                }
            }
        }

        public string _DesdeFuturoCliente
        {
            get
            {
                return _cDesdeFuturoCliente;
            }

            set
            {
                _cDesdeFuturoCliente = value;
            }
        }
    }
}
