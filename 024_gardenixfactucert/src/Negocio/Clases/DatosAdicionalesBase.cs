/*
 * Holds the certification record kept for one sales document and turns it into SQL fragments for
 * two tables: the document's certification row and an ESTVERICER status line. A subclass fills the
 * object, through the protected _Load(DataRow) or its own _Load(object), and then splices the
 * strings from _InsertFields/_InsertValues or _UpdateFields into its own statements. The
 * ESTVERICER pair, _InsertEstvericerFields/_InsertEstvericerValues and _UpdateEstvericerFields,
 * works the same way. Several getters read session globals, configuration or the database on
 * demand, so the SQL text depends on when it is built. _DescargarDatos returns the object to its
 * configured defaults so the same instance can serve the next document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using gardenix.factucert.Negocio.Enums;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.DataAccess.Dto;
using brinoria.@global.DependencyInjection;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Abstract holder of certification data for a document. Subclasses supply deletion and
    /// loading, and use the protected SQL builders, which take all their values from the fields and
    /// properties declared here.
    /// </summary>
    public abstract class DatosAdicionalesBase
    {
        /// <summary>
        /// Deletes the certification data of the document currently held in the object; the
        /// subclass defines what is removed and what true means.
        /// </summary>
        abstract public bool _Delete();
        /// <summary>
        /// Deletes by explicit company and document number, without relying on the loaded state.
        /// </summary>
        abstract public bool _Delete(string tcEmpresa, string tcNumero);
        /// <summary>
        /// Loads from a caller-specific document object; the subclass decides how it maps onto the
        /// fields below.
        /// </summary>
        abstract public bool _Load(object documento);
        #region Fields
        /// <summary>
        /// Left empty on purpose so that the _Usuario getter builds the value from the session the
        /// first time it is read.
        /// </summary>
        protected string _cUsuario = "";
        protected string _cEmpresa = "";
        protected string _cEjercicio = "";
        protected string _cNumero = "";
        /// <summary>
        /// Number the document had when loaded. _NumeroUpdate prefers it over _cNumero, so a
        /// difference between the two signals that the number changed since loading.
        /// </summary>
        protected string _cNumeroLoad = "";
        protected string _cLetra = "";
        /// <summary>
        /// Set to NoCertificada by ValoresConfiguracion on construction and on every reset, not
        /// left at the enum default.
        /// </summary>
        protected TipoDocCrearFactura _oTipoCert;
        protected string _cTBAI = "";
        protected string _cQRTBAI = "";
        protected string _cFirma = string.Empty;
        protected string _cHuella = string.Empty;
        protected string _cHuella_Ant = string.Empty;
        protected string _cBorrador = string.Empty;
        /// <summary>
        /// Null means no certification time; _Load maps DBNull to null here rather than to a
        /// default date.
        /// </summary>
        protected DateTime? _dHora;
        protected string _cNSerie = string.Empty;
        protected string _cMensajeError;
        protected int _nSistema;
        protected int _nTerritorio;
        protected int _nEstado;
        protected int _nAnulado;
        protected int _nTipoEnvio;
        protected string _cNumSerieFactura = string.Empty;
        protected string _cFechaOperacion = string.Empty;
        protected string _cFechaExpedFactura = string.Empty;
        protected string _cTipoFactura = string.Empty;
        protected string _cEncadena = string.Empty;
        protected string _cHuellaEsvericer = string.Empty;
        protected string _cHuellaEncadenamiento = string.Empty;
        protected decimal _nCuotaTotal = 0.0M;
        protected decimal _nImporteTotal = 0.0M;
        /// <summary>
        /// Parsed form of _cHuella. The _Huella setter keeps it in step, but code that writes
        /// _cHuella directly must also refresh this, as _Load does.
        /// </summary>
        protected HuellaDetalle _oHuellaDetalle = new HuellaDetalle();
        protected HuellaDetalle _oHuellaAntDetalle = new HuellaDetalle();
        /// <summary>
        /// Lazily filled cache. Null means not loaded yet, and _DescargarDatos sets it back to
        /// null.
        /// </summary>
        protected List<RegistroCertificacion> lstRegistrosCertificacion;
        protected bool _lCertificadaTercerosNoEnviada = false;
        protected decimal _nBase;
        protected decimal _nTotaldoc;
        protected string _cCliente = string.Empty;
        protected DateTime? _dFecha_fac;
        protected string _cQRVERIFAC = "";
        protected string _cTerminal = "";
        protected string _cHusoHora = "";
        protected string _cFicheroXML = "";
        protected string _cCSV = "";
        /// <summary>
        /// MinValue stands for "no registration date"; it is written as is into FECHAREG by the
        /// ESTVERICER builders.
        /// </summary>
        protected DateTime _dFechaRegistro = DateTime.MinValue;
        /// <summary>
        /// Static, so it is resolved once from the dependency injector when the type is initialized
        /// and is shared by every instance and subclass.
        /// </summary>
        protected static ICertificationDA DataAccess = DependencyInjector.Instance.Retrieve<ICertificationDA>();
        protected string _cGuid_id = "";
        protected string _cGuid_Emp = "";
        protected string _cDivisa = "";
        protected decimal _nTotaldiv;
        /// <summary>
        /// Drives the ticket branches in the ESTVERICER builders. Anything other than Ticket is
        /// handled like an invoice there.
        /// </summary>
        protected TipoDocumentoCertificar _oTipoDocumentoCertificar = TipoDocumentoCertificar.Factura;
        protected string _cNombreClienteFinal = string.Empty;
        protected string _cId_fc = string.Empty;
        #endregion

        /// <summary>
        /// Applies configuration defaults, so a new instance already has system, territory,
        /// certification type and terminal series before any load.
        /// </summary>
        public DatosAdicionalesBase()
        {
            ValoresConfiguracion();
        }
        #region Properties
        /// <summary>
        /// When blank, the getter builds the user from the "wc_usuario" session variable plus a
        /// "_NET" suffix and caches it. For example, "ADMIN" becomes "ADMIN_NET". Assigning an
        /// empty or whitespace value makes the next read rebuild it.
        /// </summary>
        public string _Usuario
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cUsuario))
                {
                    string cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                    _cUsuario = cUsuario + "_NET";
                }
                return _cUsuario;
            }
            set { _cUsuario = value; }
        }
        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }
        /// <summary>
        /// Blank values are replaced on read by the "wc_any" session variable and cached. _Load and
        /// _DescargarDatos can therefore leave it empty without the SQL builders writing an empty
        /// year.
        /// </summary>
        public string _Ejercicio
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cEjercicio))
                {
                    _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                }
                return _cEjercicio;
            }
            set { _cEjercicio = value; }
        }
        public string _Numero
        {
            get { return _cNumero; }
            set { _cNumero = value; }
        }
        public string _Letra
        {
            get { return _cLetra; }
            set { _cLetra = value; }
        }
        public TipoDocumentoCertificar _TipoDocumentoCertificar
        {
            get { return _oTipoDocumentoCertificar; }
            set { _oTipoDocumentoCertificar = value; }
        }
        public TipoDocCrearFactura _TipoCert
        {
            get { return _oTipoCert; }
            set { _oTipoCert = value; }
        }
        public string _TBAI
        {
            get { return _cTBAI; }
            set { _cTBAI = value; }
        }
        public string _QRTBAI
        {
            get { return _cQRTBAI; }
            set { _cQRTBAI = value; }
        }
        [DefaultValue(null)]
        public DateTime? _Hora
        {
            get { return _dHora; }
            set { _dHora = value; }
        }
        public string _Borrador
        {
            get { return _cBorrador; }
            set { _cBorrador = value; }
        }
        public int _Sistema
        {
            get { return _nSistema; }
            set
            {
                _nSistema = value;
            }
        }
        public int _Territorio
        {
            get { return _nTerritorio; }
            set
            {
                _nTerritorio = value;
            }
        }
        public string _Firma
        {
            get { return _cFirma; }
            set { _cFirma = value; }
        }
        /// <summary>
        /// Assigning through this property also re-parses the fingerprint into _HuellaDetalle,
        /// keeping the two in step.
        /// </summary>
        public string _Huella
        {
            get { return _cHuella; }
            set
            {
                _cHuella = value;
                _HuellaDetalle = FunctionsFactuCert._HuellaDeserializar(value);
            }
        }

        /// <summary>
        /// Same pairing as _Huella, for the previous fingerprint and _HuellaAntDetalle.
        /// </summary>
        public string _Huella_Ant
        {
            get { return _cHuella_Ant; }
            set
            {
                _cHuella_Ant = value;
                _HuellaAntDetalle = FunctionsFactuCert._HuellaDeserializar(value);
            }
        }

        public int _Estado
        {
            get { return _nEstado; }
            set { _nEstado = value; }
        }

        public string _NSerie
        {
            get { return _cNSerie; }
            set { _cNSerie = value; }
        }

        /// <summary>
        /// Can be replaced independently of _Huella, so after a direct set the detail and the
        /// string may describe different fingerprints.
        /// </summary>
        public HuellaDetalle _HuellaDetalle
        {
            get { return _oHuellaDetalle; }
            set { _oHuellaDetalle = value; }
        }

        public HuellaDetalle _HuellaAntDetalle
        {
            get { return _oHuellaAntDetalle; }
            set { _oHuellaAntDetalle = value; }
        }

        public int _Anulado
        {
            get { return _nAnulado; }
            set { _nAnulado = value; }
        }
        public int _TipoEnvio
        {
            get { return _nTipoEnvio; }
            set { _nTipoEnvio = value; }
        }
        public string _MensajeError
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }
        public string _NumSerieFactura
        {
            get { return _cNumSerieFactura; }
            set { _cNumSerieFactura = value; }
        }
        public string _FechaOperacion
        {
            get { return _cFechaOperacion; }
            set { _cFechaOperacion = value; }
        }
        public string _FechaExpedFactura
        {
            get { return _cFechaExpedFactura; }
            set { _cFechaExpedFactura = value; }
        }
        public decimal _CuotaTotal
        {
            get { return _nCuotaTotal; }
            set { _nCuotaTotal = value; }
        }
        public decimal _ImporteTotal
        {
            get { return _nImporteTotal; }
            set { _nImporteTotal = value; }
        }
        public string _TipoFactura
        {
            get { return _cTipoFactura; }
            set { _cTipoFactura = value; }
        }
        public string _Encadena
        {
            get { return _cEncadena; }
            set { _cEncadena = value; }
        }
        public string _HuellaEsvericer
        {
            get { return _cHuellaEsvericer; }
            set { _cHuellaEsvericer = value; }
        }
        public string _HuellaEncadenamiento
        {
            get { return _cHuellaEncadenamiento; }
            set { _cHuellaEncadenamiento = value; }
        }
        /// <summary>
        /// The first read queries the database using the current company, year, letter, draft and
        /// number, and keeps the result. Later reads return the cached list even if those keys
        /// change, until _DescargarDatos drops it.
        /// </summary>
        public List<RegistroCertificacion> _RegistrosCertificacion
        {
            get
            {
                if (lstRegistrosCertificacion == null)
                {
                    LoadRegistrosCertificacion();
                }
                return lstRegistrosCertificacion;
            }
        }
        public bool _CertificadaTercerosNoEnviada
        {
            get { return _lCertificadaTercerosNoEnviada; }
            set { _lCertificadaTercerosNoEnviada = value; }
        }
        public decimal _Base
        {
            get { return _nBase; }
            set { _nBase = value; }
        }
        public decimal _TotalDocumento
        {
            get { return _nTotaldoc; }
            set { _nTotaldoc = value; }
        }
        public string _Divisa
        {
            get { return _cDivisa; }
            set { _cDivisa = value; }
        }
        public decimal _TotalDivisa
        {
            get { return _nTotaldiv; }
            set { _nTotaldiv = value; }
        }
        public string _Cliente
        {
            get { return _cCliente; }
            set { _cCliente = value; }
        }
        /// <summary>
        /// Not cached: each read runs a lookup of NOMBRE in the CLIENTES table of the GESTION
        /// database by the current _Cliente code.
        /// </summary>
        public string _NombreCliente
        {
            get
            {
                return Convert.ToString(DB.SQLValor("CLIENTES", "CODIGO", _Cliente, "NOMBRE", "GESTION"));
            }
        }
        public DateTime? _Fecha_fac
        {
            get { return _dFecha_fac; }
            set { _dFecha_fac = value; }
        }
        /// <summary>
        /// An empty terminal is filled from the "wc_terminal" session variable on read and then
        /// kept.
        /// </summary>
        public string _Terminal
        {
            get
            {
                if (string.IsNullOrEmpty(_cTerminal))
                {
                    _cTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
                }
                _cTerminal = Convert.ToString(_cTerminal);
                return _cTerminal;
            }
            set { _cTerminal = value; }

        }
        public string _Id_fc
        {
            get { return _cId_fc; }
            set { _cId_fc = value; }

        }
        /// <summary>
        /// The getter ignores the stored value and calls FunctionsFactuCert._GetHusoHora on every
        /// read. A value set here or read by _Load is therefore replaced before any SQL builder
        /// uses it.
        /// </summary>
        public string _HusoHora
        {
            get
            {
                _cHusoHora = FunctionsFactuCert._GetHusoHora();
                return _cHusoHora;
            }
            set { _cHusoHora = value; }
        }
        public string _FicheroXML
        {
            get { return _cFicheroXML; }
            set { _cFicheroXML = value; }
        }
        public string _CSV
        {
            get { return _cCSV; }
            set { _cCSV = value; }
        }
        public DateTime _FechaRegistro
        {
            get { return _dFechaRegistro; }
            set { _dFechaRegistro = value; }
        }
        public string _QRVERIFAC
        {
            get { return _cQRVERIFAC; }
            set { _cQRVERIFAC = value; }
        }

        public string _Guid_id
        {
            get { return _cGuid_id; }
            set { _cGuid_id = value; }
        }
        public string _Guid_Emp
        {
            get { return _cGuid_Emp; }
            set { _cGuid_Emp = value; }
        }
        public string _NombreClienteFinal
        {
            get { return _cNombreClienteFinal; }
            set { _cNombreClienteFinal = value; }
        }
        #endregion
        /// <summary>
        /// Maps one certification row onto the fields. Every column named here must exist in the
        /// row. DBNull in a text column converts to an empty string, while DBNull in a numeric or
        /// boolean column makes Convert throw; only hora and fecha_fac are checked for DBNull.
        /// </summary>
        protected virtual void _Load(DataRow tdrDocumento)
        {
            // User, company, year and number go through their properties; the other values are
            // written straight to the fields.
            _Usuario = Convert.ToString(tdrDocumento["usuario"]);
            _Empresa = Convert.ToString(tdrDocumento["empresa"]);
            _Ejercicio = Convert.ToString(tdrDocumento["ejercicio"]);
            _Numero = Convert.ToString(tdrDocumento["numero"]);
            _cBorrador = Convert.ToString(tdrDocumento["borrador"]);
            // Read with Convert.ToInt16, so a stored value outside the Int16 range throws an
            // OverflowException here.
            _nSistema = Convert.ToInt16(tdrDocumento["sistema"]);
            _nTerritorio = Convert.ToInt16(tdrDocumento["territorio"]);
            TipoDocCrearFactura tipoCert;
            // TryParse accepts either an enum name or a numeric string. For example, "2" yields
            // the member with value 2, and any text that fails to parse falls back to the enum's
            // default value.
            _TipoCert = (TipoDocCrearFactura)(Enum.TryParse(Convert.ToString(tdrDocumento["tipo_cert"]), out tipoCert) ? tipoCert : default(TipoDocCrearFactura));
            _TBAI = Convert.ToString(tdrDocumento["tbai"]);
            _QRTBAI = Convert.ToString(tdrDocumento["qr_tbai"]);
            _cFirma = Convert.ToString(tdrDocumento["firma"]);
            // The field is written directly, so the setter's re-parse does not run; the detail
            // objects are refreshed explicitly a few lines below.
            _cHuella = Convert.ToString(tdrDocumento["huella"]);
            _nEstado = Convert.ToInt32(tdrDocumento["estado"]);
            _nAnulado = Convert.ToInt32(tdrDocumento["anulado"]);
            _nTipoEnvio = Convert.ToInt32(tdrDocumento["tipoenvio"]);
            _cHuella_Ant = Convert.ToString(tdrDocumento["huella_ant"]);
            if (tdrDocumento["hora"] == DBNull.Value)
            {
                _dHora = null;
            }
            else
            {
                _dHora = Convert.ToDateTime(tdrDocumento["hora"]);
            }
            _cNSerie = Convert.ToString(tdrDocumento["n_serie"]);

            // Both details are rebuilt only after both fingerprint strings are loaded.
            _oHuellaDetalle = FunctionsFactuCert._HuellaDeserializar(_cHuella);
            _oHuellaAntDetalle = FunctionsFactuCert._HuellaDeserializar(_cHuella_Ant);
            _lCertificadaTercerosNoEnviada = Convert.ToBoolean(tdrDocumento["ter_no_env"]);
            _nBase = Convert.ToDecimal(tdrDocumento["base"]);
            _nTotaldoc = Convert.ToDecimal(tdrDocumento["totaldoc"]);
            _cCliente = Convert.ToString(tdrDocumento["cliente"]);
            if (tdrDocumento["fecha_fac"] == DBNull.Value)
            {
                _dFecha_fac = null;
            }
            else
            {
                _dFecha_fac = Convert.ToDateTime(tdrDocumento["fecha_fac"]);
            }
            _cHusoHora = Convert.ToString(tdrDocumento["husohora"]);
            _cQRVERIFAC = Convert.ToString(tdrDocumento["qr_verifac"]);
            _cTerminal = Convert.ToString(tdrDocumento["terminal"]);
        }

        /// <summary>
        /// Returns a comma-separated column=value list without SET or WHERE, for the caller to
        /// embed. NUMERO, N_SERIE and BORRADOR depend on whether _NumeroUpdate differs from
        /// _Numero. With loaded number "A-10" and current "A-11", N_SERIE is refreshed from the
        /// terminal series and NUMERO is written. With no loaded number, or an unchanged one,
        /// BORRADOR is written instead.
        /// </summary>
        protected string _UpdateFields()
        {
            // Stores the derived draft number, so a Borrador document with an empty draft takes
            // its own number as draft both here and in the later BORRADOR value.
            _cBorrador = NumeroBorrador();
            bool lnUpdateNSerie = _NumeroUpdate() != _Numero;
            if (lnUpdateNSerie)
            {
                // Only a renumbered document gets a fresh terminal series; otherwise N_SERIE is
                // not part of the update.
                SerieTerminal();
            }
            // HUSOHORA and TERMINAL are read through their getters, so they hold the current time
            // zone and the session terminal when the stored terminal is empty.
            string sSql =
                                " USUARIO = " + DB.SQLString(_Usuario) + ", " + Environment.NewLine +
                                " SISTEMA = " + DB.SQLString(_nSistema) + ", " + Environment.NewLine +
                                " TERRITORIO = " + DB.SQLString(_nTerritorio) + ", " + Environment.NewLine +
                                " TIPO_CERT = " + DB.SQLString(Convert.ToInt32(_TipoCert)) + ", " + Environment.NewLine +
                                " TBAI = " + DB.SQLString(_TBAI) + ", " + Environment.NewLine +
                                " QR_TBAI = " + DB.SQLString(_QRTBAI) + ", " + Environment.NewLine +
                                " FIRMA = " + DB.SQLString(_cFirma) + ", " + Environment.NewLine +
                                " ESTADO = " + DB.SQLString(_nEstado) + ", " + Environment.NewLine +
                                " ANULADO = " + DB.SQLString(_nAnulado) + ", " + Environment.NewLine +
                                " TIPOENVIO = " + DB.SQLString(_nTipoEnvio) + ", " + Environment.NewLine +
                                " HUELLA = " + DB.SQLString(_cHuella) + ", " + Environment.NewLine +
                                " HUELLA_ANT = " + DB.SQLString(_cHuella_Ant) + ", " + Environment.NewLine +
                                " HORA = " + DB.SQLString(_dHora) + ", " + Environment.NewLine +
                                " BASE = " + DB.SQLString(_nBase) + ", " + Environment.NewLine +
                                " TOTALDOC = " + DB.SQLString(_nTotaldoc) + ", " + Environment.NewLine +
                                " CLIENTE = " + DB.SQLString(_cCliente) + ", " + Environment.NewLine +
                                " FECHA_FAC = " + DB.SQLString(_dFecha_fac) + ", " + Environment.NewLine +
                                " TER_NO_ENV = " + DB.SQLString(_lCertificadaTercerosNoEnviada) + ", " + Environment.NewLine +
                                " HUSOHORA = " + DB.SQLString(_HusoHora) + Environment.NewLine +
                                ", " + Environment.NewLine +
                                " QR_VERIFAC = " + DB.SQLString(_QRVERIFAC) + Environment.NewLine +
                                ", " + Environment.NewLine +
                                " TERMINAL = " + DB.SQLString(_Terminal) + Environment.NewLine +
                                (lnUpdateNSerie ? " ,N_SERIE = " + DB.SQLString(_cNSerie) : "") + Environment.NewLine +
                                (!lnUpdateNSerie ? " ,BORRADOR = " + DB.SQLString(NumeroBorrador()) + Environment.NewLine : "") +
                                (lnUpdateNSerie ? " ,NUMERO = " + DB.SQLString(_Numero) : "");
            return sSql;
        }
        /// <summary>
        /// Builds the SET list for the ESTVERICER row. The company configuration is fetched on
        /// every call, and a non-ticket document looks up its FACTUVEN record by number first and
        /// by draft number second.
        /// </summary>
        protected string _UpdateEstvericerFields()
        {
            ModconfiDTO oDatos = DataAccess.ObtenerDatosModconfi(_Empresa);
            RegistroFactuvenDTO oRegistro = null;

            // Tickets never fetch a FACTUVEN record, so for them oRegistro stays null and the
            // SIIFRAMOD and SIINUMDER assignments are left out of the update.
            if (_oTipoDocumentoCertificar != TipoDocumentoCertificar.Ticket)
            {
                oRegistro = DataAccess.ObtenerRegistroFactuven(_Empresa, _Numero);
                if (oRegistro == null)
                {
                    oRegistro = DataAccess.ObtenerRegistroFactuven(_Empresa, _Borrador);
                }
            }

            // For documents that are not tickets the client name stays empty and is written as
            // such to NOMBRE_CLI.
            string sNombreCli = string.Empty;
            // Starts true, so XML_CE is always updated for invoices. For tickets it stays true
            // unless both letter and XML file name are present.
            bool lNoEnvia = true;
            if (_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket)
            {
                // An explicit final-client name wins; otherwise the name is looked up from the
                // client table via _NombreCliente.
                sNombreCli = string.IsNullOrEmpty(_NombreClienteFinal) ? _NombreCliente : _NombreClienteFinal;
                if (!string.IsNullOrWhiteSpace(_Letra) && !string.IsNullOrWhiteSpace(_FicheroXML))
                {
                    // The XML is written only when the file name begins with the trimmed letter.
                    // For example, letter "T " and file "T123.xml" give true, while file "X9.xml"
                    // gives false and XML_CE is not touched.
                    lNoEnvia = _FicheroXML.StartsWith(_Letra.Trim());
                }
            }

            // LINEA is always set to 1 and TIPOREG to 4 for tickets or 0 otherwise. GUID_EMP and
            // CIF_EMP appear only when company configuration was found, and the NIF is normalised
            // before writing.
            string sSql =
                                " EMPRESA = " + DB.SQLString(_Empresa) + ", " + Environment.NewLine +
                                " EJERCICIO = " + DB.SQLString(_Ejercicio) + ", " + Environment.NewLine +
                                " ID_FC = " + DB.SQLString(_Guid_id) + ", " + Environment.NewLine +
                                " TIPOREG = " + DB.SQLString(_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket ? 4 : 0) + ", " + Environment.NewLine +
                                " CODIGO_CLI = " + DB.SQLString(_Cliente) + ", " + Environment.NewLine +
                                " NOMBRE_CLI = " + DB.SQLString(sNombreCli) + ", " + Environment.NewLine +
                                " NUMERO = " + DB.SQLString(_Numero) + ", " + Environment.NewLine +
                                " LINEA = " + DB.SQLString(1) + ", " + Environment.NewLine +
                                " " + (oRegistro != null ? "SIIFRAMOD = " + DB.SQLString(_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket ? "" : oRegistro.Siiframod) + ", " + Environment.NewLine : "") + "  " +
                                 (oRegistro != null ? "SIINUMDER = " + DB.SQLString(_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket ? "" : oRegistro.Siinumder) + ", " + Environment.NewLine : "") +
                                "  TOTALDOC = " + DB.SQLString(_TotalDocumento) + ", " + Environment.NewLine +
                                " DIVISA = " + DB.SQLString(_Divisa) + ", " + Environment.NewLine +
                                " TOTALDIV = " + DB.SQLString(_TotalDivisa) + ", " + Environment.NewLine +

                                " SISTEMA = " + DB.SQLString(_Sistema) + ", " + Environment.NewLine +
                                " TERRITORIO = " + DB.SQLString(_Territorio) + ", " + Environment.NewLine +

                                " TIPOENVIO = " + DB.SQLString(_TipoEnvio) + ", " + Environment.NewLine +
                                " TERMINAL = " + DB.SQLString(_Terminal) + " , " + Environment.NewLine +

                                " " + (oDatos != null ? "GUID_EMP = " + DB.SQLString(oDatos.Guid_id) + " , " + Environment.NewLine : "") + "  " +
                                (oDatos != null ? "CIF_EMP = " + DB.SQLString(FUNCTIONS.NormalizarCaracteresNif(oDatos.Nif)) + " , " + Environment.NewLine : "") +

                                " " + (lNoEnvia ? " XML_CE = " + DB.SQLString(_FicheroXML) + ", " + Environment.NewLine : "") +

                                " FECHAREG = " + DB.SQLString(_FechaRegistro) + " , " + Environment.NewLine +
                                " HUSOHORA = " + DB.SQLString(_HusoHora) + " , " + Environment.NewLine +
                                " LETRA = " + DB.SQLString(_Letra) + Environment.NewLine;
            return sSql;

        }
        /// <summary>
        /// Column list for the certification insert. Its 26 columns must stay in the same order as
        /// the values from _InsertValues.
        /// </summary>
        protected string _InsertFields()
        {
            return "USUARIO, EMPRESA, EJERCICIO, NUMERO, " + Environment.NewLine +
                                 "BORRADOR, SISTEMA, TERRITORIO, TIPO_CERT, " + Environment.NewLine +
                                 "TBAI, QR_TBAI, FIRMA, HUELLA, HUELLA_ANT, ESTADO, ANULADO, TIPOENVIO, HORA, TER_NO_ENV, " + Environment.NewLine +
                                 "N_SERIE, BASE, TOTALDOC, CLIENTE, FECHA_FAC, HUSOHORA, QR_VERIFAC, TERMINAL ";
        }
        /// <summary>
        /// Column list for the ESTVERICER insert. Its 37 columns pair one-to-one, in order, with
        /// _InsertEstvericerValues.
        /// </summary>
        protected string _InsertEstvericerFields()
        {
            return "EMPRESA, EJERCICIO, ID_FC, " + Environment.NewLine +
                                 "ESTADO, ESTADOADM, TIPOREG, CODIGO_CLI, NOMBRE_CLI, NUMERO, LINEA, " + Environment.NewLine +
                                 "SIIFRAMOD, SIINUMDER, TOTALDOC, DIVISA, TOTALDIV, SISTEMA, TERRITORIO, TIPOENVIO, " + Environment.NewLine +
                                 "TERMINAL, GUID_EMP, CIF_EMP, XML_CE, FECHAREG, HUSOHORA, " + Environment.NewLine +
                                 "XMLRESP, CSV, INCIDENCIA, LETRA, SERIENUMFI, FECHAOPER, FECHAEXPED, CUOTATOTAL, IMPORTETOT, " + Environment.NewLine +
                                 "TIPOFACTUR, ENCADENA, HUELLA, FIRMA ";
        }
        /// <summary>
        /// Values paired with _InsertFields. BORRADOR comes from NumeroBorrador, and HUSOHORA and
        /// TERMINAL come through their getters, so they reflect the session at call time.
        /// </summary>
        protected string _InsertValues()
        {
            return DB.SQLString(this._Usuario) + " , " +
                            DB.SQLString(this._Empresa) + " , " +
                            DB.SQLString(this._Ejercicio) + " , " +
                            DB.SQLString(this._Numero) + " , " + Environment.NewLine +
                            DB.SQLString(this.NumeroBorrador()) + " , " +
                            DB.SQLString(this._nSistema) + " , " +
                            DB.SQLString(this._nTerritorio) + " , " +
                            DB.SQLString(Convert.ToInt32(this._TipoCert)) + " , " + Environment.NewLine +
                            DB.SQLString(this._TBAI) + " , " +
                            DB.SQLString(this._QRTBAI) + " , " +
                            DB.SQLString(this._cFirma) + " , " +
                            DB.SQLString(this._cHuella) + " , " +
                            DB.SQLString(this._cHuella_Ant) + " , " + Environment.NewLine +
                            DB.SQLString(this._nEstado) + " , " +
                            DB.SQLString(this._nAnulado) + " , " +
                            DB.SQLString(this._nTipoEnvio) + " , " +
                            DB.SQLString(this._dHora) + " , " +
                            DB.SQLString(this._lCertificadaTercerosNoEnviada) + " , " + Environment.NewLine +
                            DB.SQLString(this._cNSerie) + ", " +
                            DB.SQLString(this._nBase) + ", " +
                            DB.SQLString(this._nTotaldoc) + ", " +
                            DB.SQLString(this._cCliente) + ", " +
                            DB.SQLString(this._dFecha_fac) + Environment.NewLine +
                            ", " + Environment.NewLine +
                            DB.SQLString(this._HusoHora) + ", " +
                            DB.SQLString(this._cQRVERIFAC) + ", " +
                            DB.SQLString(this._Terminal);
        }
        /// <summary>
        /// Values paired with _InsertEstvericerFields. Both ESTADO and ESTADOADM start at 0.
        /// NOMBRE_CLI takes _NombreClienteFinal as is, without the client-table fallback used by
        /// the update. The HUELLA column receives _HuellaEsvericer rather than _cHuella.
        /// </summary>
        protected string _InsertEstvericerValues()
        {
            ModconfiDTO oDatos = DataAccess.ObtenerDatosModconfi(_Empresa);
            RegistroFactuvenDTO oRegistro = null;
            // Same lookup order as the update: by number first, then by draft number, and never
            // for tickets.
            if (_oTipoDocumentoCertificar != TipoDocumentoCertificar.Ticket)
            {
                oRegistro = DataAccess.ObtenerRegistroFactuven(_Empresa, _Numero);
                if (oRegistro == null)
                {
                    oRegistro = DataAccess.ObtenerRegistroFactuven(_Empresa, _Borrador);
                }
            }
            // Missing FACTUVEN data becomes empty strings; tickets also write empty strings for
            // both values below regardless.
            string sNumEnvio = oRegistro != null ? oRegistro.Siinumder : "";
            string sFrameEnvio = oRegistro != null ? oRegistro.Siiframod : "";
            string sSqlLinea = "(SELECT COALESCE(MAX(ESTVERICERLIN.LINEA) + 1,1) AS LINEA FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " ESTVERICERLIN WHERE ESTVERICERLIN.EMPRESA = " + DB.SQLString(_Empresa) + " AND ESTVERICERLIN.EJERCICIO = " + DB.SQLString(_Ejercicio) + " AND ESTVERICERLIN.ID_FC = " + DB.SQLString(_Guid_id) + ") ";
            return DB.SQLString(this._Empresa) + " , " +
                            DB.SQLString(this._Ejercicio) + " , " +
                            DB.SQLString(this._Guid_id) + " , " +
                            DB.SQLString(0) + " , " + Environment.NewLine +
                            DB.SQLString(0) + " , " +
                            DB.SQLString(_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket ? 4 : 0) + " , " +
                            DB.SQLString(this._Cliente) + " , " +
                            DB.SQLString(this._NombreClienteFinal) + " , " + Environment.NewLine +
                            DB.SQLString(this._Numero) + " , " +
                            sSqlLinea + " , " +
                            DB.SQLString(_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket ? "" : sFrameEnvio) + " , " +
                            DB.SQLString(_oTipoDocumentoCertificar == TipoDocumentoCertificar.Ticket ? "" : sNumEnvio) + " , " + Environment.NewLine +
                            DB.SQLString(this._TotalDocumento) + " , " +
                            DB.SQLString(this._Divisa) + " , " +
                            DB.SQLString(this._TotalDivisa) + " , " + Environment.NewLine +
                            DB.SQLString(this._Sistema) + " , " +
                            DB.SQLString(this._Territorio) + " , " +
                            DB.SQLString(this._TipoEnvio) + " , " +
                            DB.SQLString(this._Terminal) + ", " +
                            DB.SQLString(oDatos != null ? oDatos.Guid_id : "") + ", " +
                            DB.SQLString(oDatos != null ? brinoria.functions.FUNCTIONS.NormalizarCaracteresNif(oDatos.Nif) : "") + ", " +
                            DB.SQLString(this._FicheroXML) + ", " +
                            DB.SQLString(this._FechaRegistro) + " , " + Environment.NewLine +
                            DB.SQLString(this._HusoHora) + ", " +
                            DB.SQLString("") + ", " +
                            DB.SQLString("") + ", " + // Se queda vacío intencionadamente CSV
                            DB.SQLString("") + ", " + //Se queda vacío intencionadamente INCIDENCIA
                            DB.SQLString(this._Letra) + ", " + Environment.NewLine +
                            DB.SQLString(this._NumSerieFactura) + ", " +
                            DB.SQLString(this._FechaOperacion) + ", " +
                            DB.SQLString(this._FechaExpedFactura) + ", " + Environment.NewLine +
                            DB.SQLString(this._CuotaTotal) + ", " +
                            DB.SQLString(this._ImporteTotal) + ", " +
                            DB.SQLString(this._TipoFactura) + ", " + Environment.NewLine +
                            DB.SQLString(this._Encadena) + ", " +
                            DB.SQLString(this._HuellaEsvericer) + ", " +
                            DB.SQLString(this._Firma);
        }

        /// <summary>
        /// Returns the number captured at load when there is one, otherwise the current number.
        /// _UpdateFields compares its result with _Numero to detect renumbering.
        /// </summary>
        protected string _NumeroUpdate()
        {
            if (!string.IsNullOrWhiteSpace(_cNumeroLoad))
            {
                return _cNumeroLoad;
            }
            return _Numero;
        }
        public virtual bool _IsFacturaCERTIFICADA()
        {
            return this._TipoCert == TipoDocCrearFactura.Certificada;
        }
        /// <summary>
        /// True only for a certified document whose status is 2 or higher; for example, status 1
        /// gives false and status 2 gives true.
        /// </summary>
        public virtual bool _IsFacturaCERTIFICADAEnviada()
        {
            return _IsFacturaCERTIFICADA() && !(this._Estado < 2);
        }
        public virtual bool _IsFacturaCetificadaTerceros()
        {
            return this._TipoCert == TipoDocCrearFactura.CertificadaTerceros;
        }
        public virtual bool _IsFacturaNoCertificada()
        {
            return this._TipoCert == TipoDocCrearFactura.NoCertificada;
        }

        /// <summary>
        /// Resets the per-document state so the instance can be reused. ValoresConfiguracion also
        /// reapplies system, territory, NoCertificada and a fresh terminal series. Fields not
        /// assigned here, such as _cLetra, _cTerminal, _cQRVERIFAC and the ESTVERICER values, keep
        /// what the previous document left.
        /// </summary>
        public virtual void _DescargarDatos()
        {
            this._MensajeError = "";
            // Setting user and year to empty makes their getters rebuild them from the session on
            // the next read.
            this._Usuario = string.Empty;
            this._Empresa = string.Empty;
            this._Ejercicio = string.Empty;
            this._Numero = string.Empty;
            this._cNumeroLoad = string.Empty;
            this._cBorrador = string.Empty;
            ValoresConfiguracion();
            this._TBAI = string.Empty;
            this._cQRTBAI = string.Empty;
            this._cFirma = string.Empty;
            this._cHuella = string.Empty;
            this._nEstado = 0;
            this._nAnulado = 0;
            this._nTipoEnvio = 0;
            this._cHuella_Ant = string.Empty;
            this._dHora = null;
            this._cNSerie = string.Empty;
            // New detail objects rather than clearing the existing ones, so any reference taken
            // earlier keeps the old document's data.
            _oHuellaDetalle = new HuellaDetalle();
            _oHuellaAntDetalle = new HuellaDetalle();
            // The cached list is emptied and then dropped, so _RegistrosCertificacion
            // reloads it for the next document on its next read.
            if (lstRegistrosCertificacion != null)
            {
                lstRegistrosCertificacion.Clear();
                lstRegistrosCertificacion = null;
            }
            this._lCertificadaTercerosNoEnviada = false;
            this._nBase = 0;
            this._nTotaldoc = 0;
            this._cCliente = string.Empty;
            this._dFecha_fac = null;
        }
        /// <summary>
        /// Draft number used in the SQL. It is the stored draft unless the document is a Borrador
        /// with a blank draft, in which case the document number serves as draft. For example, a
        /// Borrador with draft "" and number "B-5" gives "B-5", while a Certificada with draft ""
        /// gives "".
        /// </summary>
        private string NumeroBorrador()
        {
            string sNumero = _cBorrador;
            if (_TipoCert == TipoDocCrearFactura.Borrador)
            {
                if (string.IsNullOrWhiteSpace(_cBorrador))
                {
                    sNumero = _cNumero;
                }
            }
            return sNumero;
        }
        /// <summary>
        /// Runs from the constructor and from _DescargarDatos, so both start from the same
        /// configured defaults.
        /// </summary>
        private void ValoresConfiguracion()
        {
            _nSistema = FACTUCERT._FactuCertConfig._Sistema;
            _nTerritorio = FACTUCERT._FactuCertConfig._Territorio;
            _oTipoCert = TipoDocCrearFactura.NoCertificada;
            SerieTerminal();
        }
        /// <summary>
        /// Replaces the stored series with the terminal series from FunctionsFactuCert, called with
        /// false. Both ValoresConfiguracion and renumbering in _UpdateFields go through here.
        /// </summary>
        private void SerieTerminal()
        {
            _cNSerie = FunctionsFactuCert._SerieTerminal(false);
        }
        /// <summary>
        /// Fills the cache with the certification log lines for the current document, ordered by
        /// line, each row wrapped in a RegistroCertificacion. The result of SQLExec is returned,
        /// but the property that calls this ignores it. The DataTable is disposed after use.
        /// </summary>
        private bool LoadRegistrosCertificacion()
        {
            DataTable cdtDatos = new DataTable();
            bool lbRetorno = true;
            // Reuses an existing list instance when present, so references to it see the reloaded
            // contents.
            if (lstRegistrosCertificacion == null)
            {
                lstRegistrosCertificacion = new List<RegistroCertificacion>();
            }
            else
            {
                lstRegistrosCertificacion.Clear();
            }
            lbRetorno = DB.SQLExec("SELECT usuario, empresa, ejercicio, letra, numero, borrador, linea, fecha, tipo_doc, tipo, motivo, xmlresp " + Environment.NewLine +
                            " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, FACTUCERT._Registro_Certificacion) + Environment.NewLine +
                            " WHERE empresa=" + DB.SQLString(_Empresa) + Environment.NewLine +
                            " AND ejercicio=" + DB.SQLString(_Ejercicio) + Environment.NewLine +
                            " AND letra=" + DB.SQLString(_Letra) + Environment.NewLine +
                            " AND borrador=" + DB.SQLString(_Borrador) + Environment.NewLine +
                            " AND numero=" + DB.SQLString(_Numero) + Environment.NewLine +
                            " ORDER BY linea", out cdtDatos);
            foreach (DataRow cdtRegistro in cdtDatos.Rows)
            {
                lstRegistrosCertificacion.Add(new RegistroCertificacion(cdtRegistro));
            }
            FUNCTIONS._DisposeDatatable(ref cdtDatos);
            return lbRetorno;
        }
    }
}
