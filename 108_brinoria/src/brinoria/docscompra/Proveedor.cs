/*
 * Maintains a supplier record on top of ewMante. Most properties read and write a column of the
 * current record through _Campo and then call _Exportar_Null. Address fields also pass their value
 * to setCampoDireccPredet. Contact, phone, fax and email go through the _TRelContacTelefs contact
 * list, and the _BancoPredet_* properties go through getCampoBancoPredet and setCampoBancoPredet.
 * Setters that take a code (country, language, payment form, VAT type) look it up with DB.SQLValor
 * first; an unknown code only sets _Error_Message. The constructors fix the table, key and screen
 * metadata before anything else, and only the code constructor loads a record.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using brinoria.interficies;
    using brinoria.db;
    using System.ComponentModel;
    using CallaBex.S50.Comunicados.Negocio.Clases;

    public partial class Proveedor : brinoria.ewbase.ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        /// <summary>
        /// Created in inicializarConstructor with the same data access object as the supplier, so
        /// each constructor must assign _proveedorDA before calling inicializarConstructor.
        /// </summary>
        public ProveedorAut _AutoFacturaCompras;
        /// <summary>
        /// Backing field for _HistorialComunicados. Nothing in this class fills it, so it stays
        /// null until a caller assigns a table.
        /// </summary>
        private DataTable _dtHistorialComunicados;
        /// <summary>
        /// Cache for _GrupoDestinatariosComunicados. It is created on the first read and reused
        /// afterwards, reloading when the supplier code changes.
        /// </summary>
        private GrupoDestEntidadComunicados _oGrupoDestComunicados;

        /// <summary>
        /// The _Get* methods return the current values of the matching properties, so they follow
        /// the same rules as those properties. _GetDireccion reads the DIRECCION column directly,
        /// while _GetEmail and _GetTelefono go through the contact list.
        /// </summary>
        public string _GetCodigo()
        {
            return this._Codigo;
        }

        public string _GetNombre()
        {
            return this._Nombre;
        }

        public string _GetDireccion()
        {
            return this._Direccion;
        }

        public string _GetCodigoPostal()
        {
            return this._CodPost;
        }

        public string _GetPoblacion()
        {
            return this._Poblacion;
        }

        public string _GetProvincia()
        {
            return this._Provincia;
        }

        public string _GetPais()
        {
            return this._Pais;
        }

        /// <summary>
        /// Goes through _Email, so the result may come from the default contact rather than the
        /// EMAIL column.
        /// </summary>
        public string _GetEmail()
        {
            return this._Email;
        }

        public string _GetTelefono()
        {
            return this._Telefono;
        }

        /// <summary>
        /// Reads _Telefono, so it returns the phone of the default contact, or of the only contact,
        /// or "" when neither exists.
        /// </summary>
        public string _GetMovil()
        {
            return this._Telefono;
        }

        public string _GetCif()
        {
            // The fiscal identifier is held in the CIF column, exposed as _NIF.
            return this._NIF;
        }


        //RGPD(450)
        public DataTable _GetCategoriasTratamientoDatosRgpd()
        {
            DataTable dtRetorno = new DataTable();

            if (!brinoria.global.EW_GLOBAL._ModuloActivo("RGPD"))
                return dtRetorno;

            return dtRetorno;
        }

        //RGPD(450)
        public DataTable _GetCamposCategoriasTratamientoDatosRgpd()
        {
            DataTable dtRetorno = new DataTable();

            if (!brinoria.global.EW_GLOBAL._ModuloActivo("RGPD"))
                return dtRetorno;

            return dtRetorno;
        }

        /// <summary>
        /// Propiedad con la que indicamos el tipo de entidad que estamos gestionando. 
        /// En este caso TipoDestinatarios.Proveedores
        /// </summary>
        public TipoDestinatarios _TipoEntidad
        {
            get
            {
                // Fixed value, whatever record is loaded.
                return TipoDestinatarios.Proveedores;
            }
        }

        /// <summary>
        /// Propiedad que intercambiará con el ViewModel un objeto DataTable con el histórico de cartas y emails enviadas a la entidad
        /// </summary>
        public DataTable _HistorialComunicados
        {
            get
            {
                return _dtHistorialComunicados;
            }
            set
            {
                _dtHistorialComunicados = value;
            }
        }

        /// <summary>
        /// Propiedad que nos da los grupos de destinatarios a los que pertenece la entidad. Intercambiaremos información
        /// con el View bajo el estándarÑ
        /// -El objeto que expongamos tendra las siguientes propiedades:
        /// - _ListaElementosGrupoDestinatarios que será un List <DatosElementosGrupoDestinatarios>
        /// - _ControlAplicaCriterios que será de tipo ControlAplicaCriterios donde nos informarán lo siguiente: 
        ///                         - _CodigoEntidad
        ///                         - _AplicarCriteriosSeleccion          (true/false) 
        ///                         - _AplicarCriteriosNoSeleccion        (true/false)
        ///                         - _MantenerEnBlanco 
        ///                         - _AplicarCriterioAlNuevoItem         (true/false)
        /// </summary>
        public GrupoDestEntidadComunicados _GrupoDestinatariosComunicados
        {
            get
            {

                // First read: the group is built for the current code and linked back to this
                // record through _ewMantePrincipal before _Load, so the load runs with its parent
                // already set.
                if (_oGrupoDestComunicados == null)
                {
                    _oGrupoDestComunicados = new GrupoDestEntidadComunicados(this._Codigo);
                    _oGrupoDestComunicados._ewMantePrincipal = this;
                    _oGrupoDestComunicados._Load();
                }
                else if (Convert.ToString(_oGrupoDestComunicados._Claves._Clave._Valor) != this._Codigo)
                {
                    // The cached group belongs to a different code, for example after another
                    // supplier is loaded into this same instance. The key is rewritten and the
                    // group reloaded instead of building a new object, so references already
                    // handed out stay valid.
                    _oGrupoDestComunicados._Claves._Clave._Valor = this._Codigo;
                    _oGrupoDestComunicados._Load();
                }

                // Runs on every read, whether the group was just created, reloaded or taken
                // unchanged from the cache.
                _AddManteTRel(_oGrupoDestComunicados);

                return _oGrupoDestComunicados;
            }
        }

        /// <summary>
        /// Propiedad donde guardaremos la etiqueta que le damos a la entidad.
        /// </summary>
        public string _EtiquetaComunicados
        {
            get
            {
                // The label is kept in the ETICOMU column of the supplier record.
                return Convert.ToString(this._Campo("ETICOMU"));
            }
            set
            {
                this._Campo("ETICOMU",value);
                this._Exportar_Null();
            }

        }

        /// <summary>
        /// Propiedad donde guardaremos si queremos que la entidad no reciba comunicados por Email
        /// </summary>
        [DefaultValue(false)]
        public Boolean _NoComunicadoEmail
        {
            get
            {
                // A null column converts to false through Convert.ToBoolean, so a record without a
                // value reads as "receives email".
                return Convert.ToBoolean(this._Campo("NOCOMUEMA"));
            }
            set
            {
                this._Campo("NOCOMUEMA", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Propiedad donde guardaremos si queremos que la entidad no reciba comunicados por Carta
        /// </summary>
        [DefaultValue(false)]
        public Boolean _NoComunicadoCarta
        {
            get
            {
                return Convert.ToBoolean(this._Campo("NOCOMUCAR"));
            }
            set
            {
                this._Campo("NOCOMUCAR", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Propiedad donde guardaremos la fecha de bloqueo del envío de comunicados Email
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoEmail
        {
            get
            {
                // Both null and DBNull map to null, so a blank date in the record reads as "no
                // block date". Any other value is converted with Convert.ToDateTime.
                var lcValue = this._Campo("FBLOQNOEMA");
                return (lcValue != DBNull.Value && lcValue != null) ? Convert.ToDateTime(lcValue) : null;
            }
            set
            {
                // A null assignment is passed to _Campo as null, not converted to DBNull here.
                this._Campo("FBLOQNOEMA", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Propiedad donde guardaremos la fecha de bloqueo del envío de comunicados Carta
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoCarta
        {
            get
            {
                // Same null and DBNull handling as _FechaBloqComunicadoEmail, applied to the
                // FBLOQNOCAR column.
                var lcValue = this._Campo("FBLOQNOCAR");
                return (lcValue != DBNull.Value && lcValue != null) ? Convert.ToDateTime(lcValue) : null;
            }
            set
            {
                this._Campo("FBLOQNOCAR", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Propiedad donde guardaremos la observación de porqué la entidad no recibe comunicados
        /// </summary>
        [DefaultValue("")]
        public String _NoComunicadoObserv
        {
            get
            {
                return Convert.ToString(this._Campo("NOCOMUOBS"));
            }
            set
            {
                this._Campo("NOCOMUOBS",value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Propiedad encargada de incluir los filtros específicos de la pantalla
        /// </summary>
        /// <param name="tdicParametros"></param>
        /// <returns></returns>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Builds a flat dictionary of wc_* keys with the supplier data for report headers. The
            // address and phone come from the default address and contact, not from the DIRECCION
            // column.
            Dictionary<string, object> ldicReportView = new Dictionary<string, object>();
            Dictionary<string, object> ldicDireccion = new Dictionary<string, object>();
            string lcFormaPago = Convert.ToString(_Campo("FPAG")).Trim();

            // The phone is taken from the default contact data through _TelefonoPredeterminado,
            // not from the _Telefono property.
            string lcTelefono = this._TelefonoPredeterminado();
            string lcDireccion = "";
            string lcPoblacion = "";
            string lcCodPost = "";
            string lcProvincia = "";
            string lcEmail = Convert.ToString(_Campo("EMAIL")).Trim();
            string lcWeb = Convert.ToString(_Campo("HTTP")).Trim();
            // When there is no default address, the dictionary is null and the four address parts
            // stay "".
            ldicDireccion = _Direccion_Predeterminada();
            if (ldicDireccion != null)
            {
                lcDireccion = Convert.ToString(ldicDireccion["direccion"]);
                lcPoblacion = Convert.ToString(ldicDireccion["poblacion"]);
                lcCodPost = Convert.ToString(ldicDireccion["codpos"]);
                lcProvincia = Convert.ToString(ldicDireccion["provincia"]);
            }
            // The block has three lines. With direccion "C/ Mayor 1", codpos "28001", poblacion
            // "Madrid" and provincia "Madrid", the result is "C/ Mayor 1", then "28001 Madrid",
            // then "Madrid". With no default address, the result is a newline, a single space and
            // another newline.
            string lcDireccionProveedor = string.Format("{0}{1}", lcDireccion.Trim(), Environment.NewLine);
            lcDireccionProveedor += string.Format("{0} {1}{2}", lcCodPost.Trim(), lcPoblacion.Trim(), Environment.NewLine);
            lcDireccionProveedor += lcProvincia.Trim();
            ldicReportView.Add("wc_DireccionProveedor", lcDireccionProveedor);
            // The code is added untrimmed, unlike every other value in the dictionary.
            ldicReportView.Add("wc_Proveedor", this._Codigo);
            ldicReportView.Add("wc_ProveedorNIF", this._NIF.Trim());
            ldicReportView.Add("wc_NombreProveedor2", this._RazonComercial.Trim());
            //160486
            if (string.IsNullOrWhiteSpace(this._Nombre) && contabilidad.CONTABILIDAD._EsDeudaCortoLargoPlazo(this._Codigo))
            {
                // A blank supplier name is replaced by the NOMBRE of the CUENTAS row with the same
                // code in the GESTION database, but only when CONTABILIDAD._EsDeudaCortoLargoPlazo
                // is true for the code. Otherwise the name is used even if blank.
                ldicReportView.Add("wc_NombreProveedor", DB.SQLValor("CUENTAS", "CODIGO", this._Codigo, "NOMBRE", "GESTION").ToString().Trim());
            }
            else
            {
                ldicReportView.Add("wc_NombreProveedor", this._Nombre.Trim());
            }

            ldicReportView.Add("wc_TelefonoProveedor", lcTelefono.Trim());
            ldicReportView.Add("wc_PoblacionProveedor", lcPoblacion.Trim());
            ldicReportView.Add("wc_ProvinciaProveedor", lcProvincia.Trim());
            ldicReportView.Add("wc_CPProveedor", lcCodPost.Trim());
            ldicReportView.Add("wc_DomicilioProveedor", lcDireccion.Trim());
            ldicReportView.Add("wc_EmailProveedor", lcEmail.Trim());
            ldicReportView.Add("wc_WebProveedor", lcWeb.Trim());
            return ldicReportView;
        }

        // **********************************
        // ** CONSTRUCTORS Y CLAVES/CAMPOS ***
        // **********************************

        /// <summary>
        /// Método constructor.
        /// <remarks>No se incluye cobertura de pruebas por impedir la instanciación de un objeto (propiedad _Codigo)</remarks>
        /// </summary>
        public Proveedor()
        {
            // Default data access object and empty code. No record is loaded, so the instance
            // starts empty.
            _proveedorDA = new DataAccess.ProveedorDA();
            inicializarConstructor("");
        }

        /// <summary>
        /// Método constructor.
        /// </summary>
        /// <param name="tcCodigo">Código del proveedor ("" por defecto)</param>
        [ExcludeFromCodeCoverage]
        public Proveedor(string tcCodigo)
        {
            // Builds the instance with the default data access object, then loads the record for
            // tcCodigo. The code is stored before _Load, so it passes through the _Codigo setter
            // and may be converted first.
            _proveedorDA = new DataAccess.ProveedorDA();

            inicializarConstructor(tcCodigo);
            _Load();
        }

        public Proveedor(DataAccess.IProveedorDA oProveedorDA)
        {
            // Uses the given data access object and leaves the code empty without loading. This
            // lets the instance work against any IProveedorDA implementation.
            _proveedorDA = oProveedorDA;
            inicializarConstructor();
        }

        /// <summary>
        /// Inicializa el constructor
        /// </summary>
        /// <param name="tcCodigo"></param>
        void inicializarConstructor(string tcCodigo = "")
        {
            // Must come first and after _proveedorDA is set, because ProveedorAut receives the
            // same data access object.
            _AutoFacturaCompras = new ProveedorAut(_proveedorDA);

            // Both global settings are read once, at construction. Later changes to wc_moneda or
            // wl_divisacompra do not reach an existing instance. _llDivisaCompra decides whether
            // _Pais also sets the currency.
            _lcMonedaDefecto = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
            _llDivisaCompra = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_divisacompra"));
            // These values tell the ewMante base which key column, database, table and screen
            // belong to suppliers. They also set which form and browser button to use for editing
            // and selection.
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Proveed";
            _Pantalla = "PROVEED";
            _FormManteBaseType = typeof(brinoria.docscompra.Forms.frmProveedor);
            _Browser_Titulo = "Selección de proveedores";
            _BrowserButtonType = typeof(brinoria.botones.btBrowProveedor);
            // Assigned last and through the overridden setter, so a short numeric code is
            // converted just as if a caller had set it.
            _Codigo = tcCodigo;
        }

        #region NEEDED > PROPERTIES: Para la gestión base de la entidad
        public bool _VeDeCuentas;
        #endregion

        #region ACCESSORS CLAVES/CAMPOS ***
        /// <summary>
        /// Tipo que fija el código del proveedor
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Blank values, including null, are stored as they are.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // A value shorter than the wn_digitos field length goes through
                    // FUNCTIONS._Numero_A_Codigo_Proveedor, while a value at full length or longer
                    // is stored unchanged. For example, with a length of 8, "25" is converted and
                    // "40000025" is kept as given.
                    if (value.Length < Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)))
                    {
                        base._Codigo = functions.FUNCTIONS._Numero_A_Codigo_Proveedor(value);
                    }
                    else
                    {
                        base._Codigo = value;
                    }
                }
                else
                {
                    base._Codigo = value;
                }
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [brinoria.ewbase.Attributes.FieldName("NOMBRE")]
        public override string _Nombre { get { return Convert.ToString(_Campo(GetFieldName("_Nombre"))); } set { _Campo(GetFieldName("_Nombre"), value); _Exportar_Null(); } }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [brinoria.ewbase.Attributes.FieldName("DIRECCION")]
        [DefaultValue("")]
        public string _Direccion { get { return Convert.ToString(_Campo(GetFieldName("_Direccion"))); } set { this._Campo(GetFieldName("_Direccion"), value); _Exportar_Null(); setCampoDireccPredet("_Direccion", value); } }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [brinoria.ewbase.Attributes.FieldName("ENV_PRO")]
        public int _Env_pro { get { return Convert.ToInt32(_Campo(GetFieldName("_Env_pro"))); } set { if (value != Convert.ToInt32(_Campo(GetFieldName("_Env_pro")))) { _Campo(GetFieldName("_Env_pro"), value); _Exportar_Null(); } } }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [brinoria.ewbase.Attributes.FieldName("CODPOST")]
        [DefaultValue("")]
        public string _CodPost
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CodPost")));
            }
            set
            {
                // The key passed to setCampoDireccPredet is "_CodPos", which differs from the
                // property name.
                _Campo(GetFieldName("_CodPost"), value); _Exportar_Null(); setCampoDireccPredet("_CodPos", value);
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _Contacto
        {
            get
            {
                // Lookup order: first the contact marked as default, then the only contact when
                // there is exactly one, otherwise "". For example, with two contacts and neither
                // marked as default, the result is "".
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Predet);
                if (loContacto != null)
                {
                    return loContacto._Persona;
                }
                if (_TRelContacTelefs._Items.Count == 1)
                {
                    return _TRelContacTelefs._Items[0]._Persona;
                }
                return "";
            }
            set
            {
                // Writes to the same contact the getter would read. With no default and more or
                // fewer than one contact, a new default contact is created, so the next read
                // returns this value.
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Predet);
                if (loContacto != null)
                {
                    loContacto._Persona = value;
                }
                else if (_TRelContacTelefs._Items.Count == 1)
                {
                    _TRelContacTelefs._Items[0]._Persona = value;
                }
                else
                {
                    Proveedor.ContacTelefs.ContacTelef loNuevo = _TRelContacTelefs._NewItem(-1);
                    loNuevo._Persona = value;
                    loNuevo._Predet = true;
                }
                // The contact name also goes to the default address under its "_Nombre" key.
                setCampoDireccPredet("_Nombre", value);
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _Telefono
        {
            get
            {
                // Like _Contacto, the default contact comes first. With no default, a single
                // contact is used, as the setter writes to it. Otherwise the result is "".
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Predet);
                if (loContacto != null)
                {
                    return loContacto._Telefono;
                }
                if (_TRelContacTelefs._Items.Count == 1)
                {
                    return _TRelContacTelefs._Items[0]._Telefono;
                }
                return "";
            }
            set
            {
                // Mirrors the _Contacto setter. With no default and a contact count other than
                // one, it creates a new contact marked as default to hold the number.
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Predet);
                if (loContacto != null)
                {
                    loContacto._Telefono = value;
                }
                else if (_TRelContacTelefs._Items.Count == 1)
                {
                    _TRelContacTelefs._Items[0]._Telefono = value;
                }
                else
                {
                    Proveedor.ContacTelefs.ContacTelef loNuevo = _TRelContacTelefs._NewItem(-1);
                    loNuevo._Telefono = value;
                    loNuevo._Predet = true;
                }
                // The number also goes to the default address under "_Telefono".
                setCampoDireccPredet("_Telefono", value);
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _Fax
        {
            get
            {
                // The fax is the phone of the first contact whose trimmed _Observa is exactly
                // "FAX", so a contact marked as "Fax" is not matched.
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Observa.Trim() == "FAX");
                if (loContacto != null)
                {
                    return loContacto._Telefono;
                }
                return "";
            }
            set
            {
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Observa.Trim() == "FAX");
                if (loContacto != null)
                {
                    loContacto._Telefono = value;
                }
                else
                {
                    // The new contact is tagged "FAX" but not marked as default. Setting the fax
                    // therefore never changes which contact _Contacto, _Telefono and _Email use.
                    Proveedor.ContacTelefs.ContacTelef loNuevo = _TRelContacTelefs._NewItem(-1);
                    loNuevo._Telefono = value;
                    loNuevo._Observa = "FAX";
                }
            }
        }

        private Proveedor.ContacTelefs loParent;

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("POBLACION")]
        public string _Poblacion
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Poblacion")));
            }
            set
            {
                _Campo(GetFieldName("_Poblacion"), value); _Exportar_Null(); setCampoDireccPredet("_Poblacion", value);
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("PROVINCIA")]
        public string _Provincia
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Provincia")));
            }
            set
            {
                _Campo(GetFieldName("_Provincia"), value); _Exportar_Null(); setCampoDireccPredet("_Provincia", value);
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("PAIS")]
        public string _Pais
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Pais")));
            }
            set
            {
                // Returns early when the new value equals the stored one after trimming.
                // Reassigning the same country then does not recompute the supplier type or
                // currency.
                if (value.Trim() == _Pais.Trim()) { return; }
                if (!string.IsNullOrWhiteSpace(value))
                {
                    var ldicCampos = new Dictionary<string, object>();
                    // Reads the whole PAISES row for the code from the COMUNES database. A
                    // non-blank "codigo" in the result is what marks the country as existing.
                    ldicCampos = DB.SQLREGValor("PAISES", "CODIGO", value, "COMUNES");

                    string lcValor = string.Empty;
                    if (ldicCampos.ContainsKey("codigo"))
                    { lcValor = Convert.ToString(ldicCampos["codigo"]); }
                    if (!string.IsNullOrWhiteSpace(lcValor))
                    {
                        // The country is stored before the type is computed, and the type depends
                        // only on the company country and the CEE flag of this row.
                        _Campo(GetFieldName("_Pais"), value);
                        bool llCEE = Convert.ToBoolean(DB.SQLValor("PAISES", "CODIGO", value, "CEE", "COMUNES"));
                        string lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emppais")).ToString().Trim();

                        // If value equals the company country in wc_emppais, the supplier is
                        // Nacional. Otherwise it is Comunitario when the country's CEE flag is
                        // set, and Extracomunitario if not. For example, with company country "A",
                        // assigning "A" gives Nacional even if "A" has CEE set.
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && lcEmpresa == value)
                        {
                            _TipoProveedor = TipoProveedor.Nacional;
                        }
                        else if (llCEE)
                        {
                            _TipoProveedor = TipoProveedor.Comunitario;
                        }
                        else
                        {
                            _TipoProveedor = TipoProveedor.Extracomunitario;
                        }
                        // The country's currency is copied only with purchase currencies enabled
                        // and _RECC false. It must also be non-blank and present in the MONEDA
                        // table of GESTION; otherwise _Moneda keeps its current value.
                        if (_llDivisaCompra)
                        {
                            if (!_RECC)
                            {
                                string lcMoneda = Convert.ToString(ldicCampos["moneda"]);
                                if (!string.IsNullOrWhiteSpace(lcMoneda) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", lcMoneda, "CODIGO", "GESTION"))))
                                {
                                    _Moneda = lcMoneda;
                                }
                            }
                        }
                        _Exportar_Null();
                        setCampoDireccPredet("_Pais", value);
                    }
                    else
                    {
                        // An unknown country leaves the column, the supplier type, the currency
                        // and the default address unchanged, and only reports the error.
                        _Error_Message = "Código de país \"" + value + "\" inexistente.";
                    }
                }
                else
                {
                    // A blank country is accepted without lookup and always makes the supplier
                    // Nacional.
                    _Campo(GetFieldName("_Pais"), value);
                    _TipoProveedor = TipoProveedor.Nacional;
                    _Exportar_Null();
                    setCampoDireccPredet("_Pais", value);
                }
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("EMAIL")]
        public string _Email
        {
            get
            {
                // With a default contact, its email is returned, falling back to the EMAIL column
                // when that email is blank. With no default and exactly one contact, that
                // contact's email is returned even if blank. Otherwise the column is used.
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Predet);
                if (loContacto != null)
                {
                    if (string.IsNullOrWhiteSpace(loContacto._Email))
                    {
                        return Convert.ToString(_Campo(GetFieldName("_Email")));
                    }
                    return loContacto._Email;
                }
                if (_TRelContacTelefs._Items.Count == 1)
                {
                    return _TRelContacTelefs._Items[0]._Email;
                }
                return Convert.ToString(_Campo(GetFieldName("_Email")));
            }
            set
            {
                // The contact is chosen as in the other contact setters. Unlike them, the value is
                // also always written to the EMAIL column, so the column fallback in the getter
                // holds the last assigned email.
                Proveedor.ContacTelefs.ContacTelef loContacto = _TRelContacTelefs._Items.ToList().Find(p => p._Predet);
                if (loContacto != null)
                {
                    loContacto._Email = value;
                }
                else if (_TRelContacTelefs._Items.Count == 1)
                {
                    _TRelContacTelefs._Items[0]._Email = value;
                }
                else
                {
                    Proveedor.ContacTelefs.ContacTelef loNuevo = _TRelContacTelefs._NewItem(-1);
                    loNuevo._Email = value;
                    loNuevo._Predet = true;
                }
                _Campo(GetFieldName("_Email"), value); _Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("HTTP")]
        public string _PaginaWeb
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_PaginaWeb")));
            }
            set
            {
                _Campo(GetFieldName("_PaginaWeb"), value); _Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("FACEBOOK")]
        public string _Facebook
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Facebook")));
            }
            set
            {
                _Campo(GetFieldName("_Facebook"), value); _Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("TWITTER")]
        public string _Twitter
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Twitter")));
            }
            set
            {
                _Campo(GetFieldName("_Twitter"), value); _Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("SKYPE")]
        public string _Skype
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Skype")));
            }
            set
            {
                _Campo(GetFieldName("_Skype"), value); _Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("IDIOMA_IMP")]
        public string _Idioma
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Idioma")));
            }
            set
            {
                // A non-blank language is stored only if it exists in the IDIOMA table of GESTION.
                // Blank is stored without a lookup.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("IDIOMA", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo(GetFieldName("_Idioma"), value); _Exportar_Null();
                    }
                    else { _Error_Message = "Código de idioma \"" + value + "\" inexistente."; }
                }
                else { _Campo(GetFieldName("_Idioma"), value); _Exportar_Null(); }
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("NOMBRE2")]
        public string _RazonComercial { get { return Convert.ToString(_Campo(GetFieldName("_RazonComercial"))); } set { _Campo(GetFieldName("_RazonComercial"), value); _Exportar_Null(); } }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        [brinoria.ewbase.Attributes.FieldName("CIF")]
        public string _NIF { get { return Convert.ToString(_Campo(GetFieldName("_NIF"))); } set { _Campo(GetFieldName("_NIF"), value); _Exportar_Null(); } }

        /// <summary>
        /// Campo del formulario: TipoIdentificacionFiscal
        /// </summary>
        [DefaultValue(0)]
        public contabilidad.TipoIdentificacionFiscal _TipoIdentificacionFiscal { get; set; }
        private brinoria.contabilidad.TipoIdentificacionFiscal _oTipoIdentificacionFiscalInicial;

        /// <summary>
        /// Banco predeterminado
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Codigo { get { return Convert.ToString(this.getCampoBancoPredet("_Codigo")); } }

        /// <summary>
        /// Banco predeterminado: Nombre banco predet.
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Nombre { get { return Convert.ToString(this.getCampoBancoPredet("_Banco")); } set { this.setCampoBancoPredet("_Banco", value); } }

        /// <summary>
        /// Banco predeterminado: Dirección banco predet.
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Direccion { get { return Convert.ToString(this.getCampoBancoPredet("_Direccion")); } set { this.setCampoBancoPredet("_Direccion", value); } }

        /// <summary>
        /// Banco predeterminado: Código postal banco predet.
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Codpos { get { return Convert.ToString(this.getCampoBancoPredet("_CodPos")); } set { this.setCampoBancoPredet("_CodPos", value); } }

        /// <summary>
        /// Banco predeterminado: Población banco predet.
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Poblacion { get { return Convert.ToString(this.getCampoBancoPredet("_Poblacion")).Trim(); } set { this.setCampoBancoPredet("_Poblacion", value.Trim()); } }

        /// <summary>
        /// Banco predeterminado: Tipo de cuenta
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_TipoCta { get { return Convert.ToString(this.getCampoBancoPredet("_TipoCta")); } set { this.setCampoBancoPredet("_TipoCta", value); } }

        /// <summary>
        /// Banco predeterminado: IBAN
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Iban { get { return Convert.ToString(this.getCampoBancoPredet("_Iban")); } set { this.setCampoBancoPredet("_Iban", value); } }

        /// <summary>
        /// Banco predeterminado: Código banco
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Codban { get { return Convert.ToString(this.getCampoBancoPredet("_CtaBanco")); } set { this.setCampoBancoPredet("_CtaBanco", value); } }

        /// <summary>
        /// Banco predeterminado: Código sucursal
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Succur { get { return Convert.ToString(this.getCampoBancoPredet("_CtaSucur")); } set { this.setCampoBancoPredet("_CtaSucur", value); } }

        /// <summary>
        /// Banco predeterminado: Código dígito control
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Digcon { get { return Convert.ToString(this.getCampoBancoPredet("_DigCon")); } set { this.setCampoBancoPredet("_DigCon", value); } }

        /// <summary>
        /// Banco predeterminado: Código banco
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_CtaCuenta { get { return Convert.ToString(this.getCampoBancoPredet("_CtaCuenta")); } set { this.setCampoBancoPredet("_CtaCuenta", value); } }

        /// <summary>
        /// Banco predeterminado: Swift
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Swift { get { return Convert.ToString(this.getCampoBancoPredet("_Swift")); } set { this.setCampoBancoPredet("_Swift", value); } }

        /// <summary>
        /// Banco predeterminado: CuentaIban
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_CuentaIban { get { return Convert.ToString(this.getCampoBancoPredet("_CuentaIban")); } set { this.setCampoBancoPredet("_CuentaIban", value); } }

        /// <summary>
        /// Banco predeterminado: Cuenta
        /// </summary>
        [DefaultValue("")]
        public string _BancoPredet_Cuenta
        {
            get
            {
                string lcBanco = "";
                string lcIban = _BancoPredet_Iban;
                string lcCuentaIban = _BancoPredet_CuentaIban;

                // No account digits means no formatted account, whatever the IBAN prefix holds.
                if (string.IsNullOrWhiteSpace(lcCuentaIban))
                { return ""; }

                if (_BancoPredet_TipoCta == "IBAN")
                {
                    // With TipoCta "IBAN", prints the IBAN prefix and then the account in blocks
                    // of four, with whatever is left after 28 characters at the end. CuentaIban is
                    // padded to 36 first, as txtCuentaBancaria pads it, so missing blocks are blank.
                    lcCuentaIban = lcCuentaIban.PadRight(36);
                    lcBanco = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}", lcIban, lcCuentaIban.Substring(0, 4), lcCuentaIban.Substring(4, 4),
                    lcCuentaIban.Substring(8, 4), lcCuentaIban.Substring(12, 4), lcCuentaIban.Substring(16, 4), lcCuentaIban.Substring(20, 4),
                    lcCuentaIban.Substring(24, 4), lcCuentaIban.Substring(28));
                }
                else
                {
                    // Outside the IBAN type, the first 20 characters are split 4, 4, 2 and 10. For
                    // example, "12345678061234567890" gives "1234 5678 06 1234567890". The value
                    // needs at least 20 characters, or Substring throws.
                    lcBanco = string.Format("{0} {1} {2} {3}", lcCuentaIban.Substring(0, 4), lcCuentaIban.Substring(4, 4),
                        lcCuentaIban.Substring(8, 2), lcCuentaIban.Substring(10, 10));
                }
                return lcBanco;
            }
            set
            {

            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _MensajePedAlba
        {
            get
            {
                // Free text held in the MENSAJE column.
                return Convert.ToString(this._Campo("MENSAJE"));
            }
            set
            {
                this._Campo("MENSAJE", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _Observaciones
        {
            get
            {
                return Convert.ToString(this._Campo("OBSERVACIO"));
            }
            set
            {
                this._Campo("OBSERVACIO", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _FormaPago
        {
            get
            {
                return Convert.ToString(this._Campo("FPAG"));
            }
            set
            {
                // A non-blank payment form is stored only if it exists in the FPAG table of
                // GESTION. Otherwise only _Error_Message is set. Blank is stored directly.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("FPAG", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        this._Campo("FPAG", value);
                        this._Exportar_Null();
                    }
                    else
                    { _Error_Message = "Código de forma de pago \"" + value + "\" inexistente."; }
                }
                else { this._Campo("FPAG", value); this._Exportar_Null(); }
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue(false)]
        public bool _GirosMesesCompletos
        {
            get
            {
                // A null column reads as false through Convert.ToBoolean.
                return Convert.ToBoolean(this._Campo("GIRMESCOMP"));
            }
            set
            {
                this._Campo("GIRMESCOMP", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario para saber si el cliente paga la recargo
        /// </summary>
        [DefaultValue(false)]
        public bool _Recargo
        {
            get
            {
                return Convert.ToBoolean(this._Campo("RECARGO"));
            }
            set
            {
                this._Campo("RECARGO", value);
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue(false)]
        public bool _RetencionFiscal
        {
            get
            {
                return Convert.ToBoolean(this._Campo("RETENCION"));
            }
            set
            {
                this._Campo("RETENCION", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Campo del formulario
        /// </summary>
        [DefaultValue("")]
        public string _TipoIVA
        {
            get
            {
                return Convert.ToString(this._Campo("TIPO_IVA"));
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // A non-blank VAT type must exist in the TIPO_IVA table of GESTION before it
                    // is stored. Blank clears it without a lookup.
                    if (!string.IsNullOrWhiteSpace(DB.SQLValor("TIPO_IVA", "CODIGO", value, "CODIGO", "GESTION").ToString()))
                    {
                        this._Campo("TIPO_IVA", value);
                        this._Exportar_Null();
                    }
                    else
                    {
                        // The error text uses the tax label from the wc_iva global variable,
                        // trimmed. For example, with wc_iva " IVA" and value "X9", the message is
                        // Código de tipo de IVA "X9" inexistente.
                        var lcIva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));
                        lcIva = lcIva.Trim();
                        this._Error_Message = "Código de tipo de " + lcIva + " \"" + value + "\" inexistente.";
                    }
                }
                else
                {
                    this._Campo("TIPO_IVA", value);
                    this._Exportar_Null();
                }
            }
        }


        #endregion

        #region INSTANCE EXTERNAL OBJECTS

        /// <summary>
        /// Backing fields for the related collections of the supplier: contacts, addresses, bank
        /// data, holidays, activities, transfers, discounts, images, deliveries and extra fields.
        /// </summary>
        private Proveedor.ContacTelefs _oContacTelefs;
        private Proveedor.Direcciones _oDirecciones;
        private Proveedor.DatosBancarios _oDatosBancarios;
        private Proveedor.Vacaciones _oVacaciones;
        private Proveedor.Actividades _oActividades;
        private Proveedor.Giros _oGiros;
        private Proveedor.Descuentos _oDescuentos;
        private brinoria.ewbase.Clases.Imagenes _oImagenes;
        private Proveedor.EntregasProveedor _oEntregas;
        private brinoria.ewbase.ListCamposAdicionales _oListCamposAdicionales;
        /// <summary>
        /// Set by each constructor before anything else, and shared with _AutoFacturaCompras.
        /// </summary>
        private brinoria.docscompra.DataAccess.IProveedorDA _proveedorDA;
        #endregion

        #region FIELDS VARIABLES***
        /// <summary>
        /// Default currency from the wc_moneda global variable, captured once in
        /// inicializarConstructor.
        /// </summary>
        protected internal string _lcMonedaDefecto;
        /// <summary>
        /// From the wl_divisacompra global variable. When true, and _RECC is false, a valid country
        /// assignment also copies that country's currency into _Moneda.
        /// </summary>
        protected internal bool _llDivisaCompra;
        #endregion

        private string _lcPrefijoTelefonico = "";
    }

}
