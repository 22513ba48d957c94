/*
 * Keeps the RGPD consent-tracking record of one entity instance, a row of RGPD trataent matched by
 * the host's clause plus company and entity code, alongside a host maintenance object, and runs
 * its data logic in the After pass. _Load resets every value, reads the row, takes a snapshot with
 * SaveMemento and reads the stored history; _Save validates, tries an UPDATE and falls back to an
 * INSERT, then LogChanges compares the snapshot with the current values and writes a TrazaLog row
 * for each configured field that changed. The setters of the instance code, the active flag and
 * the blocking, authorization and limit dates push a recomputed AvisoEntidad status to subscribed
 * observers. The _Generar methods send a notice, upload the file it produced, store the returned
 * file id and save again. An optional tab control is re-bound after load, new and save.
 */
using gardenix.rgpd.Negocio.Clases;
using gardenix.rgpd.Negocio.Interficies;
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.files;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static gardenix.rgpd.Negocio.Clases.ManteExtEntidadesMemory;

namespace gardenix.rgpd.Negocio.Mantes
{
    /// <summary>
    /// Extension attached to a host maintenance object (_Mante) that holds one trataent row as
    /// typed properties. It is also the source of AvisoEntidad status values through IObservable:
    /// observers get nothing when they subscribe, only when a watched setter changes its value or
    /// the values are reset.
    /// </summary>
    public class ManteExtEntidades : _ExtensionMante, IRgpdInstanciaEntidad, IObservable<AvisoEntidad>
    {
        #region Membres privats
        /// <summary>
        /// Set only by the FormMante constructor, from the form's _ewMante.
        /// </summary>
        private ewMante mantePrincipal;
        private FormMante formMante;
        /// <summary>
        /// Configured tracked fields, filled by InformacionTrazaValidar from
        /// RgpdConfig._TablaTrazaRgpd and created on first access. CompararMemento logs only
        /// memento properties whose name matches one of these entries' _Propiedad, and logs nothing
        /// at all while this list is empty.
        /// </summary>
        internal List<TrazaRgpd> _TrazaRgpd { get { return this._lisTrazaRgpd ?? (this._lisTrazaRgpd = new List<TrazaRgpd>()); } }
        /// <summary>
        /// Queue of change entries built by CompararMemento and written to the TrazaLog table by
        /// InsertarTrazaLog, which empties it afterwards.
        /// </summary>
        internal List<TrazaLog> _TrazaLog { get { return this._lisTrazaLog ?? (this._lisTrazaLog = new List<TrazaLog>()); } }
        private List<TrazaRgpd> _lisTrazaRgpd;
        private List<TrazaLog> _lisTrazaLog;
        /// <summary>
        /// History shown to the user, newest first: LoadTrazaLog fills it sorted by date
        /// descending, and CompararMemento inserts new entries at index 0 to keep that order.
        /// InicializarValores clears it before each load, so reloading does not repeat entries.
        /// </summary>
        internal BindingList<TrazaLog> _RegistroActividad { get { return this._lisRegistroActividad ?? (this._lisRegistroActividad = new BindingList<TrazaLog>()); } }
        private BindingList<TrazaLog> _lisRegistroActividad;
        /// <summary>
        /// Optional tab control. Every use checks it for null, so the class also works with no user
        /// interface attached, as with the code-based constructor.
        /// </summary>
        public Visual.UserControls.rgpdTratamientoEntidad usercontrolTabManteBase;

        /// <summary>
        /// Observers that receive AvisoEntidad values; Subscribe keeps each observer at most once.
        /// </summary>
        protected List<IObserver<AvisoEntidad>> _lisObservadores = new List<IObserver<AvisoEntidad>>();
        private EntidadInfo _oEntidadInfo;
        /// <summary>
        /// Entity description read with EntidadInfo.ObtenerEntidad from _CodigoEntidad on first
        /// access and kept afterwards; assigning it replaces the kept value. It supplies the
        /// default entity code and the screen name that filters the category queries.
        /// </summary>
        internal EntidadInfo _EntidadInfo { get { return this._oEntidadInfo ?? (this._oEntidadInfo = EntidadInfo.ObtenerEntidad(_CodigoEntidad)); } set { this._oEntidadInfo = value; } }
        private string _privateCODENT = string.Empty;
        /// <summary>
        /// A changed entity code loads the tracked-field configuration through
        /// InformacionTrazaValidar; assigning the same value does nothing. The comparison is
        /// ordinal, so a value with trailing spaces counts as different.
        /// </summary>
        public string _CodigoEntidad { get { return _privateCODENT; } set { var loValorCodigoEntidadModificado = _privateCODENT != value;
            _privateCODENT = value;
            if (loValorCodigoEntidadModificado) {InformacionTrazaValidar();}} }
        private string _privateCODIGO = string.Empty;
        /// <summary>
        /// A changed instance code pushes a new status to observers, because _ValorAvisoEntidad
        /// returns empty text while the code is blank.
        /// </summary>
        public string _CodigoInstancia { get { return _privateCODIGO; } set { var loValorCodigoInstanciaModificado = _privateCODIGO != value;
            _privateCODIGO = value;
            if (loValorCodigoInstanciaModificado) { AsignarValorAvisoEntidad();}} }
        private string _privateEMPRESA = string.Empty;
        /// <summary>
        /// Filled from the row on load, or from wc_empresa on reset, and written to EMPRESA on
        /// save; the where clause uses the global company, not this value.
        /// </summary>
        public string _Empresa { get { return _privateEMPRESA; } set { _privateEMPRESA = value; } }
        private Boolean _privateTRATAMIE;
        /// <summary>
        /// Watched because _ValorAvisoEntidad reports no status while the treatment is inactive.
        /// </summary>
        public Boolean _TratamientoActivo { get { return _privateTRATAMIE; } set { var loValorTratamientoActivoModificado = _privateTRATAMIE != value ? true : false;
            _privateTRATAMIE = value;
            if (loValorTratamientoActivoModificado) { AsignarValorAvisoEntidad(); }} }
        private string _privateINTERESA = string.Empty;
        public string _Interesado { get { return _privateINTERESA; } set { _privateINTERESA = value; } }
        private DateTime? _privateFSOLICIT;
        public DateTime? _FechaSolicitudConsentimiento { get { return _privateFSOLICIT; } set { _privateFSOLICIT = value; } }
        private decimal _privateIDFSOL;
        public decimal _IdFicheroSolicitudConsentimiento { get { return _privateIDFSOL; } set { _privateIDFSOL = value; } }
        /// <summary>
        /// True whenever a reception date is set. The setter discards what it is given, and the
        /// other flag properties below behave the same way, each with its own date.
        /// </summary>
        public Boolean _ConsentimientoRecibido { get { return _FechaRecepcionConsentimiento.HasValue ? true : false; } set { } }
        private DateTime? _privateFCONSENT;
        public DateTime? _FechaRecepcionConsentimiento { get { return _privateFCONSENT; } set { _privateFCONSENT = value; } }
        private decimal _privateIDFCONS;
        public decimal _IdFicheroConsentimiento { get { return _privateIDFCONS; } set { _privateIDFCONS = value; } }
        private DateTime? _privateFLIMCON;
        /// <summary>
        /// Watched because the consent-expiry branch of _ValorAvisoEntidad depends on it;
        /// RealizarComprobacionesAntesDelSave also requires it to be later than the reception date.
        /// </summary>
        public DateTime? _FechaLimiteConsentimiento { get { return _privateFLIMCON; } set { var loValorFechaLimiteConsentimientoModificado = _privateFLIMCON != value ? true : false;
            _privateFLIMCON = value;
            if (loValorFechaLimiteConsentimientoModificado) { AsignarValorAvisoEntidad(); }} }
        private string _privateCODORIG = string.Empty;
        public string _CodigoOrigenDeDatos { get { return _privateCODORIG; } set { _privateCODORIG = value; } }
        private Boolean _privatePUBLICID;
        public Boolean _EnvioPublicidad { get { return _privatePUBLICID; } set { _privatePUBLICID = value; } }
        private Boolean _privateCESIDAT;
        public Boolean _CesionDeDatos { get { return _privateCESIDAT; } set { _privateCESIDAT = value; } }
        private string _privateDESCEDAT = string.Empty;
        public string _DestinatarioCesionDeDatos { get { return _privateDESCEDAT; } set { _privateDESCEDAT = value; } }
        private Boolean _privateINTERNAC;
        public Boolean _TransferenciaInternacional { get { return _privateINTERNAC; } set { _privateINTERNAC = value; } }
        private string _privateDESINTER = string.Empty;
        public string _DestinatarioInternacional { get { return _privateDESINTER; } set { _privateDESINTER = value; } }
        public Boolean _SupresionSolicitada {
            get {
                return _FechaSolicitudSupresion.HasValue ? true : false;
            }
            set {
            }
        }
        private string _privateCODSUPR = string.Empty;
        public string _CodigoMotivoSupresion { get { return _privateCODSUPR; } set { _privateCODSUPR = value; } }
        private DateTime? _privateFSOLSUPR;
        public DateTime? _FechaSolicitudSupresion { get { return _privateFSOLSUPR; } set { _privateFSOLSUPR = value; } }
        private decimal _privateIDFSOLSU;
        public decimal _IdFicheroSolicitudSupresion { get { return _privateIDFSOLSU; } set { _privateIDFSOLSU = value; } }
        public Boolean _SolicitudDeBloqueo {
            get {
                return _FechaInicioBloqueo.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFBLOQINI;
        /// <summary>
        /// Watched because a start date on or before today makes _ValorAvisoEntidad report an
        /// active block, which outranks every other state.
        /// </summary>
        public DateTime? _FechaInicioBloqueo { get { return _privateFBLOQINI; } set { var loValorFechaInicioBloqueoModificado = _privateFBLOQINI != value ? true : false;
            _privateFBLOQINI = value;
            if (loValorFechaInicioBloqueoModificado) { AsignarValorAvisoEntidad(); }} }
        private Boolean _privateDATSUPR;
        public Boolean _DatosSuprimidos { get { return _privateDATSUPR; } set { _privateDATSUPR = value; } }
        public Boolean _SolicitudPortabilidad {
            get {
                return _FechaSolicitudPortabilidad.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFSOLPORT;
        public DateTime? _FechaSolicitudPortabilidad { get { return _privateFSOLPORT; } set { _privateFSOLPORT = value; } }
        private decimal _privateIDFPORTA;
        public decimal _IdFicheroSolicitudPortabilidad { get { return _privateIDFPORTA; } set { _privateIDFPORTA = value; } }
        public Boolean _EmisionPortabilidad {
            get {
                return _FechaEmisionPortabilidad.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFEMIPORT;
        public DateTime? _FechaEmisionPortabilidad { get { return _privateFEMIPORT; } set { _privateFEMIPORT = value; } }
        private decimal _privateIDFDATPOR;
        public decimal _IdFicheroDatosPortabilidad { get { return _privateIDFDATPOR; } set { _privateIDFDATPOR = value; } }
        public Boolean _SolicitudAcceso {
            get {
                return this._FechaSolicitudAcceso.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFSOLACCE;
        public DateTime? _FechaSolicitudAcceso { get { return _privateFSOLACCE; } set { _privateFSOLACCE = value; } }
        private decimal _privateIDFSOLAC;
        public decimal _IdFicheroSolicitudAcceso { get { return _privateIDFSOLAC; } set { _privateIDFSOLAC = value; } }
        public Boolean _EmisionAcceso {
            get {
                return this._FechaConcesionAcceso.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFCONACCE;
        public DateTime? _FechaConcesionAcceso { get { return _privateFCONACCE; } set { _privateFCONACCE = value; } }
        private decimal _privateIDFCONAC;
        public decimal _IdFicheroConcesionAcceso { get { return _privateIDFCONAC; } set { _privateIDFCONAC = value; } }
        private decimal _privateIDFEMIPO;
        public decimal _IdFicheroComunicadoEmisionPortabilidad { get { return _privateIDFEMIPO; } set { _privateIDFEMIPO = value; } }
        public Boolean _AcuseReciboSolicitudSupresion {
            get {
                return _FechaAcuseReciboSolicitudSupresion.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFRECSOLS;
        public DateTime? _FechaAcuseReciboSolicitudSupresion { get { return _privateFRECSOLS; } set { _privateFRECSOLS = value; } }
        private decimal _privateIDFRECSO;
        public decimal _IdFicheroAcuseReciboSolicitudSupresion { get { return _privateIDFRECSO; } set { _privateIDFRECSO = value; } }
        public Boolean _PropuestaParaLaSupresion {
            get {
                return _FechaPropuestaParaLaSupresion.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFPROPSUP;
        public DateTime? _FechaPropuestaParaLaSupresion { get { return _privateFPROPSUP; } set { _privateFPROPSUP = value; } }
        public Boolean _AutorizacionTratamiento {
            get {
                return _FechaAutorizacionTratamiento.HasValue ? true : false;
            }
            set {
            }
        }
        private DateTime? _privateFAUTTRAT;
        /// <summary>
        /// Watched because a missing authorization date makes _ValorAvisoEntidad report Sin
        /// consentimiento.
        /// </summary>
        public DateTime? _FechaAutorizacionTratamiento { get { return _privateFAUTTRAT; } set { var loValorFechaAutorizacionTratamientoModificado = _privateFAUTTRAT != value ? true : false;
            _privateFAUTTRAT = value;
            if (loValorFechaAutorizacionTratamientoModificado) { AsignarValorAvisoEntidad(); }} }
        /// <summary>
        /// Path of a file waiting to be uploaded by
        /// _AdjuntarFicheroDelComunicadoDeSolicitudConsentimiento; LimpiarFicheroTemporal deletes
        /// the file and empties this path.
        /// </summary>
        private string _cRutaFicheroTemporal = string.Empty;
        private DataTable _dtCategoriasTratamiento;
        /// <summary>
        /// Categories and treatments configured for this entity's screen. They are queried on first
        /// read and kept until InicializarValores clears the field or a table is assigned.
        /// </summary>
        public DataTable _CategoriasTratamiento { get { return _dtCategoriasTratamiento ?? (_dtCategoriasTratamiento = GetCategoriasTratamiento()); } set { _dtCategoriasTratamiento = value; } }
        private DataTable _dtCamposCategoriasTratamiento;
        /// <summary>
        /// Fields per category and treatment for this entity's screen, queried on first read with
        /// the rows of inactive modules removed, and kept until InicializarValores clears the
        /// field.
        /// </summary>
        public DataTable _CamposCategoriasTratamiento { get { return _dtCamposCategoriasTratamiento ?? (_dtCamposCategoriasTratamiento = GetCamposCategoriasTratamiento()); } }
        private Boolean _privateBLQENVCO;
        public Boolean _NoEnviarComunicados { get { return _privateBLQENVCO; } set { _privateBLQENVCO = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Attaches to an existing host. It runs the default constructor first, so table, database,
        /// key and the After mode are already set.
        /// </summary>
        public ManteExtEntidades(IMante _mantePrincipal) : this()
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtEntidades()
        {
            _Tabla = "trataent";
            _DataBase = "RGPD";
            _Clave = "CODIGO";
            // The data logic in _Load, _New, _Save and _Delete only runs in the After pass of the
            // host's maintenance (ewMante), once its own record is loaded, new, saved or deleted;
            // set here so that calls made on this instance alone run it too.
            _eBeforeAfter = TipoExecute.After;
        }

        /// <summary>
        /// Keeps the form and its _ewMante; the default constructor has already set table, key and
        /// the After mode.
        /// </summary>
        public ManteExtEntidades(FormMante toForm) : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
            this._eBeforeAfter = TipoExecute.After;
        }


        /// <summary>
        /// Builds a standalone instance for a given entity code and instance code. It gets the
        /// entity's business object, points it at the code, registers this instance in the host's
        /// RGPD add-on slot when that slot exists, and loads the row at once. It does not chain to
        /// the default constructor, so table, database and key are set again here.
        /// </summary>
        public ManteExtEntidades(string tcCodigoEntidad, string tcCodigoInstancia)
        {
            _Tabla = "trataent";
            _DataBase = "RGPD";
            _Clave = "CODIGO";

            // The backing fields are set directly here, so the setters' side effects do not run.
            // Those side effects are loading the tracking configuration, which is done explicitly
            // below, and notifying observers.
            _privateCODENT = tcCodigoEntidad;
            _privateCODIGO = tcCodigoInstancia;
            InformacionTrazaValidar();
            this._eBeforeAfter = TipoExecute.After;

            // When no business object comes back, _Mante stays null and the host registration
            // below is skipped.
            gardenix.rgpd.Negocio.Mantes.entidad_c o = new Mantes.entidad_c(_privateCODENT);
            this._Mante = o._ObtenerInstanciaNegocio();
            if (this._Mante != null)
            {
                _Mante._Codigo = _privateCODIGO;
                // Only an existing RGPD slot is overwritten and no key is added, so the host's
                // add-on entry then refers to this instance. The cast requires the business object
                // to be an ewMante; any other type throws InvalidCastException.
                if (((ewMante)this._Mante)._Addons.ContainsKey("RGPD"))
                {
                    ((ewMante)this._Mante)._Addons["RGPD"] = this;
                }
            }

            // Reads the row now so the instance is usable right after construction; _Load resets
            // every value first and fills them from the row when one matches.
            this._Load();
        }
        #endregion

        /// <summary>
        /// Runs only after the base load succeeds and only in the After pass. It resets every
        /// value, copies the first matching row into the properties, records whether a row exists,
        /// re-binds the tab, takes the baseline snapshot for change logging and reloads the
        /// history. With no matching row the defaults stay in place and rowexist is false. A failed
        /// query also sets rowexist to false and returns false, after the same binding, snapshot
        /// and history steps.
        /// </summary>
        public override bool _Load()
        {
            bool tlOk = base._Load();
            if (tlOk && this._eBeforeAfter == TipoExecute.After)
            {
                // Resetting first means that a missing row leaves every property at its default,
                // and it clears the history list before LoadTrazaLog fills it again.
                InicializarValores();

                DataTable ldtDatos = new DataTable();
                tlOk = brinoria.db.DB.SQLExec(GetQuery_Load(), ref ldtDatos, 0, false);
                // Only the first row is used; any further matches are ignored.
                if (tlOk && ldtDatos.Rows.Count > 0)
                {
                    // TrimEnd drops trailing spaces so that the later ordinal comparison with
                    // _Mante._Codigo in _Save treats equal codes as equal. Setting the codes here
                    // also fires their setters: the entity code reloads the tracked-field list and
                    // the instance code notifies observers.
                    _CodigoEntidad = Convert.ToString(ldtDatos.Rows[0]["CODENT"]).TrimEnd();
                    _CodigoInstancia = Convert.ToString(ldtDatos.Rows[0]["CODIGO"]).TrimEnd();
                    _Empresa = Convert.ToString(ldtDatos.Rows[0]["EMPRESA"]);
                    // The boolean and decimal columns must hold a value, because Convert.ToBoolean
                    // and Convert.ToDecimal throw on DBNull; the date columns go through
                    // FormatearFechaBaseDatos instead, which maps DBNull to null.
                    _TratamientoActivo = Convert.ToBoolean(ldtDatos.Rows[0]["TRATAMIE"]);
                    _Interesado = Convert.ToString(ldtDatos.Rows[0]["INTERESA"]);
                    _FechaSolicitudConsentimiento = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FSOLICIT"]);
                    _IdFicheroSolicitudConsentimiento = Convert.ToDecimal(ldtDatos.Rows[0]["IDFSOL"]);
                    _FechaRecepcionConsentimiento = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FCONSENT"]);
                    _IdFicheroConsentimiento = Convert.ToDecimal(ldtDatos.Rows[0]["IDFCONS"]);
                    _FechaLimiteConsentimiento = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FLIMCON"]);
                    _CodigoOrigenDeDatos = Convert.ToString(ldtDatos.Rows[0]["CODORIG"]);
                    _EnvioPublicidad = Convert.ToBoolean(ldtDatos.Rows[0]["PUBLICID"]);
                    _CesionDeDatos = Convert.ToBoolean(ldtDatos.Rows[0]["CESIDAT"]);
                    _DestinatarioCesionDeDatos = Convert.ToString(ldtDatos.Rows[0]["DESCEDAT"]).TrimEnd();
                    _TransferenciaInternacional = Convert.ToBoolean(ldtDatos.Rows[0]["INTERNAC"]);
                    _DestinatarioInternacional = Convert.ToString(ldtDatos.Rows[0]["DESINTER"]).TrimEnd();
                    _CodigoMotivoSupresion = Convert.ToString(ldtDatos.Rows[0]["CODSUPR"]);
                    _FechaSolicitudSupresion = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FSOLSUPR"]);
                    _IdFicheroSolicitudSupresion = Convert.ToDecimal(ldtDatos.Rows[0]["IDFSOLSU"]);
                    _FechaInicioBloqueo = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FBLOQINI"]);
                    _DatosSuprimidos = Convert.ToBoolean(ldtDatos.Rows[0]["DATSUPR"]);
                    _FechaSolicitudPortabilidad = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FSOLPORT"]);
                    _IdFicheroSolicitudPortabilidad = Convert.ToDecimal(ldtDatos.Rows[0]["IDFPORTA"]);
                    _FechaEmisionPortabilidad = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FEMIPORT"]);
                    _IdFicheroComunicadoEmisionPortabilidad = Convert.ToDecimal(ldtDatos.Rows[0]["IDFEMIPO"]);
                    _IdFicheroDatosPortabilidad = Convert.ToDecimal(ldtDatos.Rows[0]["IDFDATPOR"]);
                    _FechaSolicitudAcceso = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FSOLACCE"]);
                    _IdFicheroSolicitudAcceso = Convert.ToDecimal(ldtDatos.Rows[0]["IDFSOLAC"]);
                    _FechaConcesionAcceso = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FCONACCE"]);
                    _IdFicheroConcesionAcceso = Convert.ToDecimal(ldtDatos.Rows[0]["IDFCONAC"]);
                    _FechaAcuseReciboSolicitudSupresion = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FRECSOLS"]);
                    _IdFicheroAcuseReciboSolicitudSupresion = Convert.ToDecimal(ldtDatos.Rows[0]["IDFRECSO"]);
                    _FechaPropuestaParaLaSupresion = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FPROPSUP"]);
                    _FechaAutorizacionTratamiento = FormatearFechaBaseDatos(ldtDatos.Rows[0]["FAUTTRAT"]);
                    _NoEnviarComunicados = Convert.ToBoolean(ldtDatos.Rows[0]["BLQENVCO"]);
                    // The save does not read this flag; it chooses between update and insert from
                    // the number of affected rows.
                    this.rowexist = true;
                }
                else
                {
                    this.rowexist = false;
                }

                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }
                // The snapshot is taken after all values are filled, so LogChanges compares the
                // next save against what was just read and not against the defaults.
                SaveMemento();
                LoadTrazaLog();
            }
            return tlOk;
        }
        
        /// <summary>
        /// Resets every property to its default: blanks and nulls, zero file ids, false flags, code
        /// 01 for origin and deletion reason, the entity code from _EntidadInfo and the company
        /// from the global wc_empresa. It also drops the cached category tables so they are queried
        /// again, clears the history list and notifies observers even when no watched value
        /// changed.
        /// </summary>
        private void InicializarValores()
        {
            // The instance code is cleared first, so every status pushed by the watched setters
            // below carries empty text.
            _CodigoInstancia = string.Empty;
            // Taking the entity code from _EntidadInfo can itself reload the tracked-field list
            // when it differs from the current code.
            _CodigoEntidad = ObtenerValorDefectoCodigoEntidad();
            _Empresa = ObtenerCodigoEmpresaActual();
            _TratamientoActivo = false;
            _Interesado = string.Empty;
            _FechaSolicitudConsentimiento = null;
            _IdFicheroSolicitudConsentimiento = 0;
            _FechaRecepcionConsentimiento = null;
            _IdFicheroConsentimiento = 0;
            _FechaLimiteConsentimiento = null;
            _CodigoOrigenDeDatos = "01";
            _EnvioPublicidad = false;
            _CesionDeDatos = false;
            _DestinatarioCesionDeDatos = string.Empty;
            _TransferenciaInternacional = false;
            _DestinatarioInternacional = string.Empty;
            _CodigoMotivoSupresion = "01";
            _FechaSolicitudSupresion = null;
            _IdFicheroSolicitudSupresion = 0;
            _FechaInicioBloqueo = null;
            _DatosSuprimidos = false;
            _FechaSolicitudPortabilidad = null;
            _IdFicheroSolicitudPortabilidad = 0;
            _FechaEmisionPortabilidad = null;
            _IdFicheroDatosPortabilidad = 0;
            _IdFicheroComunicadoEmisionPortabilidad =0;
            _FechaSolicitudAcceso = null;
            _IdFicheroSolicitudAcceso = 0;
            _FechaConcesionAcceso = null;
            _IdFicheroConcesionAcceso = 0;
            _FechaAcuseReciboSolicitudSupresion = null;
            _IdFicheroAcuseReciboSolicitudSupresion = 0;
            _FechaPropuestaParaLaSupresion = null;
            _FechaAutorizacionTratamiento = null;
            _dtCategoriasTratamiento = null;
            _dtCamposCategoriasTratamiento = null;
            _NoEnviarComunicados = false;
            _RegistroActividad.Clear();
            // The setters notify only on a change, so this call makes every observer receive the
            // reset status.
            AsignarValorAvisoEntidad();
        }

        /// <summary>
        /// Turns a database value into a nullable date: DBNull or null become null, and anything
        /// else goes through Convert.ToDateTime, which throws when the value cannot be converted.
        /// </summary>
        private DateTime? FormatearFechaBaseDatos(object toValor)
        {
            if (toValor != DBNull.Value && toValor != null)
            {
                return Convert.ToDateTime(toValor);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs only after the base new succeeds and only in the After pass. It resets all values,
        /// moves a prospective client's tracking onto the client when the host came from one, then
        /// refreshes the tab. The tab page is reset only when no code was passed in; the tab is
        /// re-bound and unlocked in both cases.
        /// </summary>
        public override bool _New(string tcCodigo = "")
        {
            bool tlOk = base._New(tcCodigo);
            if (tlOk && this._eBeforeAfter == TipoExecute.After)
            {    
                InicializarValores();
                // Runs after the reset, so _CodigoEntidad and _Empresa hold the entity default and
                // the current company that the move relies on.
                GestionEspecialNew();
 
                if (usercontrolTabManteBase != null)
                {
                    if (string.IsNullOrWhiteSpace(tcCodigo))
                    {
                        this.usercontrolTabManteBase.ResetTabPage();
                    }
                    usercontrolTabManteBase._Binding();
                    usercontrolTabManteBase._BloquearControles(false);
                }
            }
            return tlOk;
        }

        /// <summary>
        /// Runs only for entity 00000001. It reads the prospective client code that the Cliente
        /// host came from and the host's current code, moves the tracking row, then clears
        /// _DesdeFuturoCliente so that a later new does not move it again. The host must be a
        /// Cliente whenever the entity code is 00000001, or the cast throws InvalidCastException.
        /// </summary>
        private void GestionEspecialNew()
        {
            if (_CodigoEntidad == "00000001")
            {
                string lcFuturoCliente = ((Cliente)this._Mante)._DesdeFuturoCliente;
                string lcCliente = this._Mante._Codigo;
                this.OperacionesAdicionalesConvertirEnCliente(lcFuturoCliente, lcCliente);
                ((Cliente)this._Mante)._DesdeFuturoCliente = "";
            }
        }
        private bool OperacionesAdicionalesConvertirEnCliente(string tcFuturoCliente, string tcCliente)
        {
            /* hemos entrado en la pantalla cliente con seguimiento de consentimiento indicando que el cliente procede de un futuro cliente
                y hemos pulsado en alta(o modificación) de cliente. Dicho grabado signifca que hemos confirmado la creación del cliente en la
                gestion de datos de la entidad cliente(o bien utilización del futur cliente como cliente)
                En este punto hemos de gestionar los siguientes pasos
                1) borrar el seguimiento de consentimiento del cliente si hubiere
                2) asignar CODENT y CODIGO al seguimiento del consentimiento de la tabla TRATAENT anteriormente existente para el futuro cliente
             */

            bool tlOk = true;
            // When either code is blank nothing is run and the method returns true.
            if (!string.IsNullOrWhiteSpace(tcFuturoCliente) && !string.IsNullOrWhiteSpace(tcCliente))
            {
                // Removes any row the client already has under entity 00000001 first, so the moved
                // row does not sit beside an older one for the same client and company.
                tlOk = DB.SQLExec("Delete From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " WHERE EMPRESA = " + DB.SQLString(this._Empresa) + " AND CODENT = '00000001' AND CODIGO = " + DB.SQLString(tcCliente) + " ");
                // This moves the prospective client's row (entity 00000002) onto the client
                // (entity 00000001). Its where clause filters by company, entity and code. The
                // result of the delete above is overwritten here, so only this statement decides
                // the return value.
                tlOk = DB.SQLExec("UPDATE " + DB.SQLDatabase("RGPD", "TRATAENT") + " SET CODENT = '00000001', CODIGO = " + DB.SQLString(tcCliente) + " WHERE EMPRESA = " + DB.SQLString(this._Empresa) + " AND CODENT = '00000002' AND CODIGO = " + DB.SQLString(tcFuturoCliente));
            }
            return tlOk;
        }

        /// <summary>
        /// Returns an empty string when there is no entity description for the current code.
        /// </summary>
        private string ObtenerValorDefectoCodigoEntidad()
        {
            if (this._EntidadInfo == null)
                return string.Empty;
            return this._EntidadInfo._Codigo;
        }
         
        /// <summary>
        /// Reads the global wc_empresa as a string; ObtenerClausulaWhere filters by this value, not
        /// by _Empresa.
        /// </summary>
        private string ObtenerCodigoEmpresaActual()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa", ""));
        }

        /// <summary>
        /// Runs only after the base save succeeds and only in the After pass. It first re-reads the
        /// row when this instance and the host disagree on the code, then validates, writes with an
        /// UPDATE (or an INSERT when the update touched no rows), logs the changed tracked fields
        /// and re-binds the tab. A validation failure returns false and passes the message to the
        /// host.
        /// </summary>
        public override bool _Save()
        {
            bool tlOk = base._Save();
            if (tlOk && this._eBeforeAfter == TipoExecute.After)
            {
                //si se ha producido un new con dos save seguidos de elemento sin informar codigo provocarían dos 
                //insert, lo cual ocurre si el codigo de autonum es 0. Por ello sloo en estes caso realizamos un load previo al save
                if ((this._Mante != null && string.IsNullOrWhiteSpace(this._CodigoInstancia) && !string.IsNullOrWhiteSpace(this._Mante._Codigo))
                    ||
                    (this._Mante != null && !string.IsNullOrWhiteSpace(this._CodigoInstancia) && !string.IsNullOrWhiteSpace(this._Mante._Codigo) &&  this._CodigoInstancia.CompareTo(this._Mante._Codigo) != 0))
                {
                    this._Load();
                    // If the reload still leaves no instance code, for example because no row
                    // matched, the method reports success without writing anything.
                    if (string.IsNullOrWhiteSpace(this._CodigoInstancia))
                    {
                        return true;
                    }
                }
                if (!RealizarComprobacionesAntesDelSave())
                {
                    // Only a non-empty message is passed up, so a blank one never replaces the
                    // host's message.
                    if (this._Mante != null && !string.IsNullOrWhiteSpace(this._Error_Message))
                    {
                        this._Mante._Error_Message = this._Error_Message;
                    }
                    return false;
                }

                // tlExiste stays true when the update touched a row and becomes false after the
                // fallback insert; LogChanges stores it as movement type 2 or 1.
                bool tlExiste = true;
                System.Int32 toRowAffected;
                tlOk = DB.SQLExec(GetQuery_SaveWithUpdate(), out toRowAffected);
                // The insert runs whenever the update touched no rows, whether the update matched
                // nothing or failed, and its result then replaces the update's result in tlOk.
                if (toRowAffected == 0)
                {
                    tlOk = DB.SQLExec(this.GetQuery_SaveWithInsert());
                    tlExiste = false;
                }

                // Compares the snapshot from the last load or logged save with the values just
                // written, and records each tracked field that changed.
                this.LogChanges(tlExiste);

                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }
            }
            return tlOk;
        }

        private bool DeboIgnorarEsteSave()
        {
            if (string.IsNullOrWhiteSpace(this._CodigoInstancia))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks two rules on the in-memory values: a limit date needs a reception date, and when
        /// both are set the limit must be strictly later. DateTime.Compare returns 0 for equal
        /// values, which is below 1, so reception and limit both at day D 10:00 fail, while a limit
        /// at day D 10:01 passes, because the time of day counts. Each failure sets _Error_Message
        /// and returns false.
        /// </summary>
        private bool RealizarComprobacionesAntesDelSave()
        {
            /*
            Solicitud de consentimiento fecha límite con recepción del consentimiento en blanco?
            Fecha límite no puede ser inferior a fecha de recepción del consentimiento.
            */
            if (this._FechaLimiteConsentimiento != null)
            {
                if (this._FechaRecepcionConsentimiento == null)
                {
                    this._Error_Message = "Validación incorrecta de datos del RGPD:" + Environment.NewLine + Environment.NewLine + "No se puede establecer una fecha de límite de consentimiento sin definir también una fecha de recepción de consentimiento.";
                    return false;
                }
            }

            if (this._FechaRecepcionConsentimiento != null)
            {
                if (this._FechaLimiteConsentimiento != null)
                {
                    if (DateTime.Compare(((DateTime)this._FechaLimiteConsentimiento), ((DateTime)this._FechaRecepcionConsentimiento)) < 1)
                    {
                        this._Error_Message = "Validación incorrecta de datos del RGPD:" + Environment.NewLine + Environment.NewLine + "La fecha de límite de consentimiento debe ser superior a la fecha de recepción del consentimiento.";
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the INSERT for a new row. Each of the 35 values sits at the same position as its
        /// column, so a new column has to be added to both lists here, to GetQuery_SaveWithUpdate
        /// and to GetQuery_Load. Every value passes through DB.SQLString, dates, booleans and
        /// decimals included.
        /// </summary>
        private string GetQuery_SaveWithInsert()
        {
            return "Insert Into " + DB.SQLDatabase(this._DataBase, this._Tabla) +
                " (CODENT, CODIGO, EMPRESA, TRATAMIE, INTERESA, FSOLICIT, IDFSOL, FCONSENT, IDFCONS, FLIMCON, CODORIG, PUBLICID, CESIDAT, DESCEDAT, " +
                "INTERNAC, DESINTER, CODSUPR, FSOLSUPR, IDFSOLSU, FBLOQINI, DATSUPR, FSOLPORT, IDFPORTA, FEMIPORT, IDFDATPOR, IDFEMIPO " +
                ", FSOLACCE, IDFSOLAC, FCONACCE, IDFCONAC, FRECSOLS, IDFRECSO, FPROPSUP, FAUTTRAT, BLQENVCO ) Values (" +
                DB.SQLString(_CodigoEntidad) + ", " + 
                DB.SQLString(_CodigoInstancia) + ", " + 
                DB.SQLString(_Empresa) + ", " + 
                DB.SQLString(_TratamientoActivo) + ", " + 
                DB.SQLString(_Interesado) + ", " + 
                DB.SQLString(_FechaSolicitudConsentimiento) + ", " + 
                DB.SQLString(_IdFicheroSolicitudConsentimiento) + ", " + 
                DB.SQLString(_FechaRecepcionConsentimiento) + ", " + 
                DB.SQLString(_IdFicheroConsentimiento) + ", " + 
                DB.SQLString(_FechaLimiteConsentimiento) + ", " + 
                DB.SQLString(_CodigoOrigenDeDatos) + ", " + 
                DB.SQLString(_EnvioPublicidad) + ", " + 
                DB.SQLString(_CesionDeDatos) + ", " + 
                DB.SQLString(_DestinatarioCesionDeDatos) + ", " + 
                DB.SQLString(_TransferenciaInternacional) + ", " + 
                DB.SQLString(_DestinatarioInternacional) + ", " + 
                DB.SQLString(_CodigoMotivoSupresion) + ", " + 
                DB.SQLString(_FechaSolicitudSupresion) + ", " + 
                DB.SQLString(_IdFicheroSolicitudSupresion) + ", " + 
                DB.SQLString(_FechaInicioBloqueo) + ", " + 
                DB.SQLString(_DatosSuprimidos) + ", " + 
                DB.SQLString(_FechaSolicitudPortabilidad) + ", " + 
                DB.SQLString(_IdFicheroSolicitudPortabilidad) + ", " + 
                DB.SQLString(_FechaEmisionPortabilidad) + ", " + 
                DB.SQLString(_IdFicheroDatosPortabilidad) + ", " + 
                DB.SQLString(_IdFicheroComunicadoEmisionPortabilidad) + ", " +
                DB.SQLString(_FechaSolicitudAcceso) + ", " + 
                DB.SQLString(_IdFicheroSolicitudAcceso) + ", " + 
                DB.SQLString(_FechaConcesionAcceso) + ", " + 
                DB.SQLString(_IdFicheroConcesionAcceso) + ", " + 
                DB.SQLString(_FechaAcuseReciboSolicitudSupresion) + ", " + 
                DB.SQLString(_IdFicheroAcuseReciboSolicitudSupresion) + ", " + 
                DB.SQLString(_FechaPropuestaParaLaSupresion) + ", " + 
                DB.SQLString(_FechaAutorizacionTratamiento) + ", " +
                DB.SQLString(_NoEnviarComunicados) +
                ")";
        }

        /// <summary>
        /// Builds the UPDATE that rewrites every column, the key columns CODENT and CODIGO
        /// included, for the row matched by ObtenerClausulaWhere; the space before the clause keeps
        /// the last value and WHERE apart.
        /// </summary>
        private string GetQuery_SaveWithUpdate()
        {
            return 
                "Update " + DB.SQLDatabase(this._DataBase, this._Tabla) + 
                " Set CODENT = " + DB.SQLString(_CodigoEntidad) + 
                ", CODIGO = " + DB.SQLString(_CodigoInstancia) + 
                ", EMPRESA = " + DB.SQLString(_Empresa) + 
                ", TRATAMIE = " + DB.SQLString(_TratamientoActivo) +
                ", INTERESA = " + DB.SQLString(_Interesado) + 
                ", FSOLICIT = " + DB.SQLString(_FechaSolicitudConsentimiento) + 
                ", IDFSOL = " + DB.SQLString(_IdFicheroSolicitudConsentimiento) + 
                ", FCONSENT = " + DB.SQLString(_FechaRecepcionConsentimiento) + 
                ", IDFCONS = " + DB.SQLString(_IdFicheroConsentimiento) + 
                ", FLIMCON = " + DB.SQLString(_FechaLimiteConsentimiento) + 
                ", CODORIG = " + DB.SQLString(_CodigoOrigenDeDatos) + 
                ", PUBLICID = " + DB.SQLString(_EnvioPublicidad) + 
                ", CESIDAT = " + DB.SQLString(_CesionDeDatos) + 
                ", DESCEDAT = " + DB.SQLString(_DestinatarioCesionDeDatos) + 
                ", INTERNAC = " + DB.SQLString(_TransferenciaInternacional) + 
                ", DESINTER = " + DB.SQLString(_DestinatarioInternacional) + 
                ", CODSUPR = " + DB.SQLString(_CodigoMotivoSupresion) + 
                ", FSOLSUPR = " + DB.SQLString(_FechaSolicitudSupresion) + 
                ", IDFSOLSU = " + DB.SQLString(_IdFicheroSolicitudSupresion) + 
                ", FBLOQINI = " + DB.SQLString(_FechaInicioBloqueo) + 
                ", DATSUPR = " + DB.SQLString(_DatosSuprimidos) + 
                ", FSOLPORT = " + DB.SQLString(_FechaSolicitudPortabilidad) + 
                ", IDFPORTA = " + DB.SQLString(_IdFicheroSolicitudPortabilidad) + 
                ", FEMIPORT = " + DB.SQLString(_FechaEmisionPortabilidad) + 
                ", IDFDATPOR = " + DB.SQLString(_IdFicheroDatosPortabilidad) + 
                ", IDFEMIPO = " + DB.SQLString(_IdFicheroComunicadoEmisionPortabilidad) +
                ", FSOLACCE = " + DB.SQLString(_FechaSolicitudAcceso) + 
                ", IDFSOLAC = " + DB.SQLString(_IdFicheroSolicitudAcceso) + 
                ", FCONACCE = " + DB.SQLString(_FechaConcesionAcceso) + 
                ", IDFCONAC = " + DB.SQLString(_IdFicheroConcesionAcceso) + 
                ", FRECSOLS = " + DB.SQLString(_FechaAcuseReciboSolicitudSupresion) + 
                ", IDFRECSO = " + DB.SQLString(_IdFicheroAcuseReciboSolicitudSupresion) + 
                ", FPROPSUP = " + DB.SQLString(_FechaPropuestaParaLaSupresion) + 
                ", FAUTTRAT = " + DB.SQLString(_FechaAutorizacionTratamiento) +
                ", BLQENVCO = " + DB.SQLString(_NoEnviarComunicados) + " " +
                ObtenerClausulaWhere();
        }

        /// <summary>
        /// Adds company and entity to the base clause. When the base clause is empty, a WHERE on an
        /// empty CODIGO is used so that the appended AND parts still form valid SQL. The company
        /// comes from the global wc_empresa. Example: a base clause WHERE CODIGO = C001 becomes
        /// WHERE CODIGO = C001 AND EMPRESA = current company AND CODENT = entity code.
        /// </summary>
        private string ObtenerClausulaWhere()
        {
            var tcClausulaWhere = this.GetWhereClause();

            if (string.IsNullOrWhiteSpace(tcClausulaWhere))
            {
                tcClausulaWhere = " WHERE CODIGO = ''";
            }
            tcClausulaWhere += " AND EMPRESA = " + DB.SQLString(ObtenerCodigoEmpresaActual());
            tcClausulaWhere += " AND CODENT = " + DB.SQLString(_CodigoEntidad);
            return tcClausulaWhere;
        }

        /// <summary>
        /// Reads the same 35 columns as the insert, through the clause from ObtenerClausulaWhere;
        /// _Load uses only the first row returned.
        /// </summary>
        private string GetQuery_Load()
        {
            return 
                "Select CODENT, CODIGO, EMPRESA, TRATAMIE, INTERESA, FSOLICIT, IDFSOL, FCONSENT, IDFCONS, FLIMCON, CODORIG, PUBLICID, CESIDAT, DESCEDAT, " +
                "INTERNAC, DESINTER, CODSUPR, FSOLSUPR, IDFSOLSU, FBLOQINI, DATSUPR, FSOLPORT, IDFPORTA, FEMIPORT, IDFDATPOR, IDFEMIPO" +
                ", FSOLACCE, IDFSOLAC, FCONACCE, IDFCONAC" +
                " , FRECSOLS, IDFRECSO, FPROPSUP, FAUTTRAT, BLQENVCO " +
                "From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " " +
                ObtenerClausulaWhere();
        }

        /// <summary>
        /// Returns one row per category and treatment configured for this entity's screen. Names
        /// and term are taken with MAX because the query groups by the two codes only. The screen
        /// name is trimmed and lowercased before it is compared with c.pantalla.
        /// </summary>
        private DataTable GetCategoriasTratamiento()
        {
            var ldtDatos = new DataTable();

            var lcSql = @"select d.codcateg, max(ct.nombre) as desc_categ, d.codtrata, max(tr.nombre) as desc_trata, max(tr.plazo) as plazo_trata "+
                @" from " + DB.SQLDatabase("rgpd", "entidad_c") + @" c " +
                @"inner join " + DB.SQLDatabase("rgpd", "entidad_d") + @" d on c.codigo = d.codent "+
                @" inner join " + DB.SQLDatabase("rgpd", "categorias") + @" ct on d.codcateg = ct.codigo "+
                @" inner join " + DB.SQLDatabase("rgpd", "tratamientos") + @" tr on d.codtrata = tr.codigo "+
                @" where c.pantalla = " + DB.SQLString(_EntidadInfo._Pantalla.Trim().ToLower()) + @" " +
                @" group by d.codcateg, d.codtrata order by d.codcateg, d.codtrata"
                ;
            DB.SQLExec(lcSql, ref ldtDatos, 0, false);
            return ldtDatos;
        }

        private DataTable GetCamposCategoriasTratamiento()
        {
            var ldtDatos = new DataTable();

            // Lists each configured field with its category, treatment, database, table and field
            // names. The left join keeps fields whose table has no description, and SQLNvl puts
            // 254 spaces in desc_tabla for them; valor is a 254-space column added to every row.
            // The query reads the backing field _oEntidadInfo, which is filled only once
            // _EntidadInfo has been read.
            string lcSql = @"select d.codcateg, ct.nombre as desc_categ, d.codtrata, tr.nombre as desc_trata, d.bbdd as basedatos, d.tabla, " + DB.SQLNvl("ctb.nombre", "space(254)") + @" as desc_tabla, d.campo, d.nombre as desc_campo, " +
            @" d.campoins, d.valorfunc, space(254) as valor " +
            @" from " + DB.SQLDatabase("rgpd", "entidad_c") + @" c " +
            @"inner join " + DB.SQLDatabase("rgpd", "entidad_d") + @" d on c.codigo = d.codent " +
            @" inner join " + DB.SQLDatabase("rgpd", "categorias") + @" ct " +
            @" on d.codcateg = ct.codigo " +
            @" inner join " + DB.SQLDatabase("rgpd", "tratamientos") + @" tr on d.codtrata = tr.codigo " +
            @" left join " + DB.SQLDatabase("comunes", "tablas") + @" ctb on d.bbdd = ctb.basedatos and d.tabla = ctb.tabla " +
            @" where c.pantalla = " + DB.SQLString(_oEntidadInfo._Pantalla.Trim().ToLower()) +
            @" order by d.codcateg, d.bbdd, d.tabla, d.nombre ";
            DB.SQLExec(lcSql, ref ldtDatos, 0, false);
            // Rows of add-on databases whose module is not active are removed before the table is
            // kept.
            EliminarRegistdrosCamposAddonsNoInstalados(ref ldtDatos);
            return ldtDatos;
        }
        /// <summary>
        /// Removes rows whose basedatos is neither COMUNES nor GESTION and whose module
        /// EW_GLOBAL._ModuloActivo reports as inactive; the name is trimmed and uppercased first,
        /// so comunes counts too. The first AcceptChanges makes fresh rows Unchanged, so Delete
        /// only marks them and the loop indexes stay valid; Delete on an Added row would remove it
        /// from Rows at once and the loop would skip the next row. The last AcceptChanges removes
        /// the marked rows.
        /// </summary>
        private void EliminarRegistdrosCamposAddonsNoInstalados(ref DataTable tdtDatos)
        {
            var lcBBDD = "";
            tdtDatos.AcceptChanges();
            for (int i = 0; i < tdtDatos.Rows.Count; i++)
            {
                DataRow lrFila = tdtDatos.Rows[i];
                lcBBDD = Convert.ToString(lrFila["basedatos"]).Trim().ToUpper();
                if (lcBBDD != "COMUNES" && lcBBDD != "GESTION" && !EW_GLOBAL._ModuloActivo(lcBBDD))
                {
                    lrFila.Delete();
                }
            }
            tdtDatos.AcceptChanges();
        }

        /// <summary>
        /// Runs only after the base delete succeeds and only in the After pass. It removes the row
        /// matched by the base clause and entity code, then every TrazaLog entry of this entity and
        /// instance. The company is not part of either filter, and the history delete's result does
        /// not change the value returned.
        /// </summary>
        public override bool _Delete()
        {
            bool tlOk = base._Delete();
            if (tlOk && this._eBeforeAfter == TipoExecute.After)
            {
                tlOk = DB.SQLExec("Delete From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " " + this.GetWhereClause() + " AND CODENT = " + DB.SQLString(_CodigoEntidad));
                this.DeleteTrazaLog();
            }
            return tlOk;
        }

        /// <summary>
        /// Locks or unlocks the tab's controls when a tab is attached; without one the call does
        /// nothing.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
             if (usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }

        #region metodos internos
        /// <summary>
        /// Uploads the file at _RutaFicheroTemporal as the consent-request document. The temporary
        /// file is deleted whatever the upload returns. A positive id that differs from the stored
        /// one is kept, together with the current time as the request date, and saved; the same id
        /// returns true without a save. An invalid path or an id of zero or less returns false.
        /// </summary>
        internal bool _AdjuntarFicheroDelComunicadoDeSolicitudConsentimiento()
        {
            if (ValidacionesOkRutaFichero(_RutaFicheroTemporal))
            {
                // The stored decimal id is cast to int for the upload, which drops any fractional
                // part.
                var liNewId = RgpdGestdocOperation.UploadFile_SolicitudConsentimiento(this, (int)this._IdFicheroSolicitudConsentimiento, _RutaFicheroTemporal);
                LimpiarFicheroTemporal();
                if (liNewId > 0)
                {
                    var tlGuardar = true;

                    if ((int)this._IdFicheroSolicitudConsentimiento != liNewId)
                    {
                        this._IdFicheroSolicitudConsentimiento = liNewId;
                        this._FechaSolicitudConsentimiento = DateTime.Now;
                        tlGuardar = this._Save();
                    }

                    return tlGuardar;
                }
            }
            return false;
        }

        internal string _RutaFicheroTemporal { get { return _cRutaFicheroTemporal; } set { _cRutaFicheroTemporal = value; } }
        #endregion


        #region primera entrega
        #region envios de comunicados derecho acceso
        /// <summary>
        /// Sends the consent-request notice. When it runs, its first file becomes the temporary
        /// path and is attached and saved. A null or failed response shows the error box and
        /// returns false; a notice that ran but produced no file gives a null path, which the
        /// attach step rejects.
        /// </summary>
        internal bool _GenerarComunicadoSolicitudConsentimiento()
        {
            IRespuestaComunicado loRes = RgpdComunicadosOperation._MandarComunicadoDeSolicitudConsentimiento(this);
            if (loRes != null && loRes._Ejecutado)
            {
                _RutaFicheroTemporal = loRes._RutasFicheros.FirstOrDefault();
                return this._AdjuntarFicheroDelComunicadoDeSolicitudConsentimiento();
            }

            this.NotificarErrorComunicado(loRes);
            return false;
        }

        /// <summary>
        /// Shows an exclamation box with the notice's error text; with a null response the ?.
        /// yields null, which the concatenation turns into nothing, so only the fixed text shows.
        /// </summary>
        private void NotificarErrorComunicado(IRespuestaComunicado toRespuesta)
        {
            FUNCTIONS._MessageBox("La solicitud no se ha podido completar, los comunicados indican lo siguiente: " + Environment.NewLine + Environment.NewLine + toRespuesta?._MessageError, "Envio de comunicados", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Exports the entity's data to a file, sends the portability notice with it, deletes the
        /// export, then uploads the notice's first file as the portability communication and stores
        /// its new id. A failed export leaves the path empty, so the method returns false without a
        /// message; only a notice that did not run shows one. No date is set here.
        /// </summary>
        internal bool _GenerarComunicadoEmisionPortabilidadConFicheroExportacion()
        {
            var lcRutaFichero = string.Empty;
            if (RgpdFileExportManager._Exportar(this))
            {
                lcRutaFichero = RgpdFileExportManager._RutaFicheroGenerado;
            }

            if (ValidacionesOkRutaFichero(lcRutaFichero))
            {
                IRespuestaComunicado loRes = RgpdComunicadosOperation._MandarComunicadoDeEmisionPortabilidad(this, lcRutaFichero);
                //borramos el fichero exportado después de llamar al comunicado ya que el comunicado ha de incorporar el fichero exportado en su email
                BorrarFicheroPorRuta(lcRutaFichero);

                if (loRes != null && loRes._Ejecutado)
                {
                    var lcRutaFicheroCopy = loRes._RutasFicheros.FirstOrDefault();
                    if (ValidacionesOkRutaFichero(lcRutaFicheroCopy))
                    {
                        var liNewId = RgpdGestdocOperation.UploadFile_ComunicadoEmisionPortabilidad(this, (int)this._IdFicheroComunicadoEmisionPortabilidad, lcRutaFicheroCopy);
                        // The copy is deleted right after the upload, whatever its result.
                        BorrarFicheroPorRuta(lcRutaFicheroCopy);
                        if (liNewId > 0)
                        {
                            var tlGuardar = true;

                            // Saves only when the id changed; an equal id returns true without
                            // writing.
                            if ((int)this._IdFicheroComunicadoEmisionPortabilidad != liNewId)
                            {
                                this._IdFicheroComunicadoEmisionPortabilidad = liNewId;
                                tlGuardar = this._Save();
                            }
                            return tlGuardar;
                        }
                    }
                }
                else
                {
                    this.NotificarErrorComunicado(loRes);
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the confirmation of a deletion request and stores the uploaded acknowledgement's
        /// id, obtained through UploadFile_SolicitudSupresion, in
        /// _IdFicheroAcuseReciboSolicitudSupresion. A notice that ran but left no valid file
        /// returns false without a message; a notice that did not run shows the error box.
        /// </summary>
        internal bool _GenerarComunicadoAcuseReciboSolicitudSupresion()
        {
            IRespuestaComunicado loRes = RgpdComunicadosOperation._MandarComunicadoDeConfirmacionSolicitudSupresion(this);
            if (loRes != null && loRes._Ejecutado)
            {
                var lcNomFichero = loRes._RutasFicheros.FirstOrDefault();
                if (ValidacionesOkRutaFichero(lcNomFichero))
                {
                    var liNewId = RgpdGestdocOperation.UploadFile_SolicitudSupresion(this, (int)this._IdFicheroAcuseReciboSolicitudSupresion, lcNomFichero);
                    BorrarFicheroPorRuta(lcNomFichero);
                    if (liNewId > 0)
                    {
                        var tlGuardar = true;

                        if ((int)this._IdFicheroAcuseReciboSolicitudSupresion != liNewId)
                        {
                            this._IdFicheroAcuseReciboSolicitudSupresion = liNewId;
                            tlGuardar = this._Save();
                        }

                        return tlGuardar;
                    }
                }
            }
            else
            {
                this.NotificarErrorComunicado(loRes);
            }
            return false;
        }

        /// <summary>
        /// Follows the same steps for the access notification: the uploaded file's id goes to
        /// _IdFicheroConcesionAcceso, and the access grant date is not set here.
        /// </summary>
        internal bool _GenerarComunicadoDeNotificacionDeAcceso()
        {
            IRespuestaComunicado loRes = RgpdComunicadosOperation._MandarComunicadoDeNotificacionDeAcceso(this);
            if (loRes != null && loRes._Ejecutado)
            {
                var lcNomFichero = loRes._RutasFicheros.FirstOrDefault();
                if (ValidacionesOkRutaFichero(lcNomFichero))
                {
                    var liNewId = RgpdGestdocOperation.UploadFile_DerechoAcceso(this, (int)this._IdFicheroConcesionAcceso, lcNomFichero);
                    BorrarFicheroPorRuta(lcNomFichero);
                    if (liNewId > 0)
                    {
                        var tlGuardar = true;

                        if ((int)this._IdFicheroConcesionAcceso != liNewId)
                        {
                            this._IdFicheroConcesionAcceso = liNewId;
                            tlGuardar = this._Save();
                        }

                        return tlGuardar;
                    }
                }
            }
            else
            {
                this.NotificarErrorComunicado(loRes);
            }
            return false;
        }

        /// <summary>
        /// Returns the in-memory values to their defaults and notifies observers; nothing is
        /// deleted from the database.
        /// </summary>
        internal void _DescargarDatos()
        {
            this.InicializarValores();
        }

        /// <summary>
        /// Deletes the temporary file and empties its path, so a later attach call finds an empty
        /// path and returns false.
        /// </summary>
        private void LimpiarFicheroTemporal()
        {
            BorrarFicheroPorRuta(_RutaFicheroTemporal);
            _RutaFicheroTemporal = string.Empty;
        }

        /// <summary>
        /// File.Delete does nothing for a path that does not exist. Other errors, such as a null or
        /// empty path or a locked file, are written through DB.Registrar_Error instead of being
        /// thrown, so callers carry on.
        /// </summary>
        private void BorrarFicheroPorRuta(string tcRuta)
        {
            try
            {
                System.IO.File.Delete(tcRuta);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }
        /// <summary>
        /// Accepts only an absolute path with an extension that points to an existing file. A
        /// relative path such as docs\a.pdf, or an absolute one without an extension, is rejected
        /// before the disk is checked, and null or empty paths fail the first test.
        /// </summary>
        private bool ValidacionesOkRutaFichero(string tcRutaFichero)
        {
            var tlValidacionesOk = false;

            if (System.IO.Path.IsPathRooted(tcRutaFichero)
                && System.IO.Path.HasExtension(tcRutaFichero)
                && System.IO.File.Exists(System.IO.Path.GetFullPath(tcRutaFichero)))
            {
                return true;
            }
            return tlValidacionesOk;
        }
        #endregion
        #endregion



        #region log de datos
        /// <summary>
        /// Snapshot of the values at the last load or logged save, used as the baseline by
        /// LogChanges.
        /// </summary>
        private ManteExtEntidadesMemory _Memoria;
        private void SaveMemento() {
            _Memoria = new ManteExtEntidadesMemory { _Memento = new ManteExtEntidadesMemento(this) };
        }

        /// <summary>
        /// Compares the current values with the snapshot. _Memoria is set only by SaveMemento, so
        /// _Load must have run before a save reaches this point.
        /// </summary>
        private void LogChanges(bool tlExiste)
        {
            var estadoActual = new ManteExtEntidadesMemento(this);
            CompararMemento(estadoActual, _Memoria._Memento, tlExiste);
        }
        /// <summary>
        /// Walks every property of ManteExtEntidadesMemento and, for those named by a configured
        /// tracked field, compares the old and new values through ewCampo._Changed. Each change
        /// becomes a TrazaLog entry with company, user and time, both values as text, a movement
        /// type, and the field's name and group; it is queued for writing and put at the top of the
        /// history. Then a new baseline is taken and the queue is written. With no tracked fields
        /// the method returns at once and keeps the old baseline.
        /// </summary>
        private void CompararMemento(ManteExtEntidadesMemento toEstadoActual, ManteExtEntidadesMemento toEstadoInicial, bool tlExiste)
        {
            if (this._TrazaRgpd.Count == 0)
            {
                return;
            }
            this._TrazaLog.Clear();

            foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(typeof(ManteExtEntidadesMemento)))
            {
                // Names are compared after trimming, so each configured _Propiedad must equal a
                // memento property name apart from surrounding spaces; when several entries match,
                // the first one supplies id, name and group.
                var loExisteTrazaRgpd = this._TrazaRgpd.Where(lin => lin._Propiedad.Trim() == prop.Name.Trim());
                if (loExisteTrazaRgpd != null && loExisteTrazaRgpd.Count() > 0)
                {
                    // The snapshot value is the old value and the current one the new value.
                    var item = new ewCampo { _OldVal = prop.GetValue(toEstadoInicial), _NewVal = prop.GetValue(toEstadoActual) };
                    if (item._Changed())
                    {
                        var item2 = new TrazaLog
                        {
                            _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString(),
                            _Entidad = this._CodigoEntidad,
                            _IdTrazaRgpd = loExisteTrazaRgpd.First()._Id,
                            _EntidadVal = this._CodigoInstancia,
                            _Fecha = DateTime.Now,
                            _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")),
                            _ValorAnt = ValorPropiedad(item._OldVal),
                            _ValorAct = ValorPropiedad(item._NewVal),
                            _TipoMov = ((!tlExiste) ? 1 : 2),
                            _Descripcion = loExisteTrazaRgpd.First()._Nombre,
                            _Grupo = loExisteTrazaRgpd.First()._Grupo
                        };
                        this._TrazaLog.Add(item2);
                        this._RegistroActividad.Insert(0, item2);
                        item2 = null;
                    }
                }                
            }
            // The new baseline makes the next save log only what changed after this one.
            SaveMemento();
            InsertarTrazaLog();           
        }

        /// <summary>
        /// Works out the status shown for the instance. Nothing is shown unless there is an
        /// instance code and the treatment is active. Otherwise the checks run in order and the
        /// first match wins: a block start on or before today gives red Bloqueo activo; no
        /// authorization date gives red Sin consentimiento; a limit date of today gives orange and
        /// one in the past red, both Consentimiento vencido; anything else gives green
        /// Consentimiento vigente. Dates are compared by day only.
        /// </summary>
        protected internal AvisoEntidad _ValorAvisoEntidad()
        {
            var lcTexto = "";
            var loAvisoEntidad = new AvisoEntidad();

            if (!string.IsNullOrWhiteSpace(this._CodigoInstancia) && this._TratamientoActivo)
            {
                //bloqueo
                if (this._FechaInicioBloqueo != null && Convert.ToDateTime(this._FechaInicioBloqueo).Date <= DateTime.Now.Date)
                {
                    loAvisoEntidad._ForeColor = Color.Red;
                    lcTexto = "Bloqueo activo";
                    loAvisoEntidad._ToolTipText = "La fecha de inicio de bloqueo fue " + Convert.ToDateTime(this._FechaInicioBloqueo).ToString(EW_GLOBAL._CustomFormatDate);
                }
                else if (this._FechaAutorizacionTratamiento == null)
                {
                    loAvisoEntidad._ForeColor = Color.Red;
                    lcTexto = "Sin consentimiento";
                    loAvisoEntidad._ToolTipText = lcTexto + " RGPD";
                }
                else if (this._FechaLimiteConsentimiento != null && Convert.ToDateTime(this._FechaLimiteConsentimiento).Date <= DateTime.Now.Date)
                {
                    lcTexto = "Consentimiento vencido";
                    if (Convert.ToDateTime(this._FechaLimiteConsentimiento).Date == DateTime.Now.Date)
                    {
                        loAvisoEntidad._ForeColor = Color.Orange;
                        loAvisoEntidad._ToolTipText = "La fecha límite de consentimiento del RGPD es hoy";
                    }
                    else
                    {
                        loAvisoEntidad._ForeColor = Color.Red;
                        loAvisoEntidad._ToolTipText = "La fecha límite de consentimiento del RGPD fue " + Convert.ToDateTime(this._FechaLimiteConsentimiento).ToString(EW_GLOBAL._CustomFormatDate);
                    }
                }
                else
                {
                    loAvisoEntidad._ForeColor = Color.Green;
                    lcTexto = "Consentimiento vigente";
                    loAvisoEntidad._ToolTipText = lcTexto + " RGPD";
                }
            }

            loAvisoEntidad._Texto = lcTexto;
            return loAvisoEntidad;
        }

        /// <summary>
        /// Pushes the status to every subscriber; _ValorAvisoEntidad runs once per observer, so
        /// each one receives its own AvisoEntidad object.
        /// </summary>
        private void AsignarValorAvisoEntidad()
        {
            this._lisObservadores.ForEach(loEle => loEle.OnNext(this._ValorAvisoEntidad()));
        }

        /// <summary>
        /// Does nothing without an entity code. Otherwise it appends one TrazaRgpd per row of
        /// RgpdConfig._TablaTrazaRgpd to the tracked-field list used by CompararMemento, taking the
        /// rows as they are.
        /// </summary>
        private void InformacionTrazaValidar()
        {
            if (string.IsNullOrWhiteSpace(_CodigoEntidad))
            {
                return;
            }
            foreach (DataRow liFila in RgpdConfig._TablaTrazaRgpd.Rows)
            {
                this._TrazaRgpd.Add(new TrazaRgpd(liFila));
            }
        }

        /// <summary>
        /// Writes each queued entry as one TrazaLog row and empties the queue. Only the listed
        /// columns are stored, so _Descripcion and _Grupo exist only in the in-memory history.
        /// </summary>
        private void InsertarTrazaLog()
        {
            if (this._TrazaLog != null && this._TrazaLog.Count > 0)
            {
                foreach (TrazaLog loTrazaLog in this._TrazaLog)
                {
                    DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "TrazaLog") + " (empresa,entidad, idtrazrgpd, entidadval, fecha, usuario, valorant, valoract, tipomov) " +
                        "Values (" +
                        DB.SQLString(loTrazaLog._Empresa) + ", " +
                        DB.SQLString(loTrazaLog._Entidad) + ", " +
                        DB.SQLString(loTrazaLog._IdTrazaRgpd) + ", " +
                        DB.SQLString(loTrazaLog._EntidadVal) + ", " +
                        DB.SQLString(loTrazaLog._Fecha) + ", " +
                        DB.SQLString(loTrazaLog._Usuario) + ", " +
                        DB.SQLString(loTrazaLog._ValorAnt) + ", " +
                        DB.SQLString(loTrazaLog._ValorAct) + ", " +
                        DB.SQLString(loTrazaLog._TipoMov) + ")");
                }
                this._TrazaLog.Clear();
            }
        }

        /// <summary>
        /// Turns a logged value into text: null gives an empty string, dates use the application's
        /// date format, booleans become Si or No, and anything else its trimmed ToString. Example:
        /// true gives Si, a decimal 12 gives 12, and a null date gives an empty string.
        /// </summary>
        private string ValorPropiedad(object toValor)
        {
            if (toValor == null)
            {
                return string.Empty;
            }

            String lcValor = string.Empty;
            if (toValor is DateTime)
            {
                lcValor = Convert.ToDateTime(toValor).ToString(EW_GLOBAL._CustomFormatDate).Trim();
            }
            else if (toValor is bool)
            {
                lcValor = Convert.ToBoolean(toValor) ? "Si" : "No";
            }
            else
            {
                lcValor = toValor.ToString().Trim();
            }
            return lcValor;
        }

        /// <summary>
        /// Reads the stored history for this entity and instance through RegistroActividad with two
        /// filters and EnWidget set. It sorts the rows by fecha descending and adds to the history
        /// list each row that has an entidad. Without an instance code nothing is read.
        /// </summary>
        private void LoadTrazaLog()
        {
            if (string.IsNullOrWhiteSpace(_CodigoInstancia))
            {
                return;
            }
            RegistroActividad loQuery = new RegistroActividad();
            Dictionary<string, object> ldicCondicion = new Dictionary<string, object>
            {
                { "entidad_cUnico", this._CodigoEntidad},
                { "entidadvalorUnico", this._CodigoInstancia}
            };
            loQuery._Filtros = ldicCondicion;
            loQuery.EnWidget = true;

            DataTable ldtQuery = new DataTable();
            ldtQuery = loQuery._DataTable();

            // The row count check also keeps CopyToDataTable away from an empty row set, on which
            // it throws.
            if (ldtQuery != null && ldtQuery.Rows.Count > 0)
            {
                // Select with an empty filter returns every row, ordered by fecha descending.
                ldtQuery = (from row in ldtQuery.Select("", "fecha desc") select row).CopyToDataTable();
                foreach (DataRow row in ldtQuery.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(row["entidad"].ToString()))
                    {
                        this._RegistroActividad.Add(new TrazaLog(row));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every history row for this entity code and instance code, with no company
        /// filter; _Delete calls it after removing the main row.
        /// </summary>
        private bool DeleteTrazaLog()
        { 
            return DB.SQLExec("Delete From " + DB.SQLDatabase(_DataBase, "TrazaLog") + 
                " Where entidad = " + DB.SQLString(_CodigoEntidad) +
                " and entidadval = " + DB.SQLString(_CodigoInstancia));
        }

        #endregion


        #region observable
        /// <summary>
        /// Registers an observer once, and subscribing the same observer again still leaves one
        /// entry. The observer gets no value now, only later notifications. The returned handle
        /// removes it again when disposed.
        /// </summary>
        public IDisposable Subscribe(IObserver<AvisoEntidad> toObservador)
        {
            if (!_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }
            else
            {
                // The list is searched with the observer's Equals, so the entry at that index is
                // replaced by the argument and the count stays the same.
                _lisObservadores[_lisObservadores.IndexOf(toObservador)] = toObservador;
            }

            return new Desuscripcion(this, toObservador);
        }

        /// <summary>
        /// Handle returned by Subscribe. Dispose calls UnSubscribe, which tolerates being called
        /// more than once.
        /// </summary>
        private class Desuscripcion : IDisposable
        {
            private readonly ManteExtEntidades _oEntidad;
            private readonly IObserver<AvisoEntidad> _oObservador;

            public Desuscripcion(ManteExtEntidades toEntidad, IObserver<AvisoEntidad> toObservador)
            {
                _oEntidad = toEntidad;
                _oObservador = toObservador;
            }

            public void Dispose()
            {
                _oEntidad.UnSubscribe(_oObservador);
            }
        }

        /// <summary>
        /// Removes the observer if it is present; an unknown observer is ignored.
        /// </summary>
        public void UnSubscribe(IObserver<AvisoEntidad> toObservador)
        {
            if (_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        }
        #endregion

        #region clases para la interfaz IResumenTratamientoEntidad
        /// <summary>
        /// Builds a new summary of ten milestone dates and their states for display; each call
        /// creates a fresh list.
        /// </summary>
        internal BindingList<IPropiedadTratamientoEntidad> _ObtenerEstado()
        {
            var loEstado = new GestorEstado(this);
            return loEstado._GetStatus();
        }
        /// <summary>
        /// Collects the ten milestone entries in a fixed order, from consent request to portability
        /// emission.
        /// </summary>
        class GestorEstado : IResumenTratamientoEntidad
        {
            private BindingList<IPropiedadTratamientoEntidad> _Propiedades = new BindingList<IPropiedadTratamientoEntidad>();
            private GestorEstado()
            { }
            public GestorEstado(ManteExtEntidades toEntidad)
            {
                this._Propiedades.Clear();
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Solicitud consentimiento",
                    "_FechaSolicitudConsentimiento",
                    toEntidad._FechaSolicitudConsentimiento,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Recepción consentimiento",
                    "_FechaRecepcionConsentimiento",
                    toEntidad._FechaRecepcionConsentimiento,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Autorización tratamiento",
                    "_FechaAutorizacionTratamiento",
                    toEntidad._FechaAutorizacionTratamiento,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Solicitud supresión",
                    "_FechaSolicitudSupresion",
                    toEntidad._FechaSolicitudSupresion,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Recibida supresión",
                    "_FechaAcuseReciboSolicitudSupresion",
                    toEntidad._FechaAcuseReciboSolicitudSupresion,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Bloqueo",
                    "_FechaInicioBloqueo",
                    toEntidad._FechaInicioBloqueo,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Solicitud derecho de acceso",
                    "_FechaSolicitudAcceso",
                    toEntidad._FechaSolicitudAcceso,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Emisión derecho de acceso",
                    "_FechaConcesionAcceso",
                    toEntidad._FechaConcesionAcceso,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Solicitud portabilidad",
                    "_FechaSolicitudPortabilidad",
                    toEntidad._FechaSolicitudPortabilidad,
                    null));
                _AddOrUpdateProperty(new PropiedadTratamientoEntidad(
                    "Emisión portabilidad",
                    "_FechaEmisionPortabilidad",
                    toEntidad._FechaEmisionPortabilidad,
                    null));
            }

            /// <summary>
            /// Contains and IndexOf rely on Equals, which PropiedadTratamientoEntidad does not
            /// override, so the check is by reference and each newly created entry from the
            /// constructor is appended.
            /// </summary>
            private void _AddOrUpdateProperty(IPropiedadTratamientoEntidad toValorPropiedad)
            {
                if (this._Propiedades.Contains(toValorPropiedad))
                {
                    this._Propiedades[this._Propiedades.IndexOf(toValorPropiedad)] = toValorPropiedad;
                }
                else
                {
                    this._Propiedades.Add(toValorPropiedad);
                }
            }

            public BindingList<IPropiedadTratamientoEntidad> _GetStatus()
            {
                return this._Propiedades;
            }
        }

        /// <summary>
        /// One milestone: a display name, the name of the property it was read from, its date, and
        /// a state that, when not given, is true exactly when the date is set.
        /// </summary>
        class PropiedadTratamientoEntidad : IPropiedadTratamientoEntidad
        {
            private string _cNombre = string.Empty;
            private string _cPropiedad = string.Empty;
            private bool _lEstado;
            private DateTime? _dFecha;
            public string _Nombre { get { return this._cNombre; } set { this._cNombre = value; } }
            public string _Propiedad { get { return this._cPropiedad; } set { this._cPropiedad = value; } }
            public bool _Estado { get { return this._lEstado; } set { this._lEstado = value; } }
            public DateTime? _Fecha { get { return this._dFecha.HasValue ? this._dFecha.Value : null; } set { this._dFecha = value; } }
            private PropiedadTratamientoEntidad()
            { }
            public PropiedadTratamientoEntidad(string tcNombre, string tcPropiedad, DateTime? toValor, bool? tlEstado)
            {
                this._cNombre = tcNombre;
                this._cPropiedad = tcPropiedad;
                this._Fecha = toValor;
                // Every caller in GestorEstado passes null, so there the state always follows the
                // date.
                if (tlEstado.HasValue)
                {
                    this._lEstado = tlEstado.Value;
                }
                else
                {
                    this._lEstado = this._dFecha.HasValue;
                }
            }        
        }
        #endregion

        
    }
}
