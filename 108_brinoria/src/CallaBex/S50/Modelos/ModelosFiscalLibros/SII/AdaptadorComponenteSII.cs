/*
 * Prepares a tax book for submission to the SII service. _Load keeps the book, splits its selected
 * rows for the current generation territory into new, modified and cancelled lists, then reads
 * company and .ini settings, resolves the certificate and builds the services object for the
 * territory. _GenerarXML must follow a successful _Load; it passes those three lists to the
 * generator for the book type. Most state lives in fields shared by these steps, so call order
 * matters: the territory is resolved before anything reads _eTerritorio or
 * _lEsTerritorioPrincipal, and certificate data is set before Inicializar uses it. Failures return
 * false with a message in _cErrorMessage instead of throwing.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.S50c.V_1_1;
using CallaBex.SII.VNif;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Sage.DriveManagement.Interfaces;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using brinoria.contabilidad;
using System.Net.Sockets;
using System.Configuration.Internal;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        /// <summary>
        /// Holds the list exposed by _RespuestasModelos; the property stores and returns the same
        /// reference without copying it.
        /// </summary>
        private List<RespuestaFacturaBase> _lstRespuestasModelos;
        public List<RespuestaFacturaBase> _RespuestasModelos
        {
            get
            {
                return _lstRespuestasModelos;
            }
            set
            {
                _lstRespuestasModelos = value;
            }
        }

        /// <summary>
        /// The book being submitted, set by _Load; the row filters and the territory lookup read it
        /// through _Libro.
        /// </summary>
        private ILibro _oLibro;
        public ILibro _Libro
        {
            get
            {
                return _oLibro;
            }
            set
            {
                _oLibro = value;
            }
        }

        private string _cErrorMessage = "";
        /// <summary>
        /// Reading returns the accumulated text, but assigning appends instead of replacing:
        /// setting "A" and then "B" gives "AB". Code that writes _cErrorMessage directly, as _Load
        /// and ConfiguracionesGenerales do, replaces the text instead.
        /// </summary>
        public string _ErrorMessage
        {
            get
            {
                return _cErrorMessage;
            }
            set
            {
                _cErrorMessage += value;
            }
        }

        #region Properties

        /// <summary>
        /// Read from the global company object on every access, so it reflects whichever company is
        /// current at that moment, not at construction.
        /// </summary>
        private brinoria.empresa.Empresa _oEmpresa { get { return EW_GLOBAL._Empresa; } }

        /// <summary>
        /// These three values are read from global variables once, when the instance is created,
        /// and are not refreshed afterwards.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        private URLLibrosSII _oURLLibrosPRE;
        /// <summary>
        /// Built on first access for the pre-production environment of _eTerritorio and then
        /// cached, so it must not be read before ObtenerTerritorio sets the territory, or it keeps
        /// URLs for whatever value _eTerritorio held then.
        /// </summary>
        private URLLibrosSII _URLLibrosPRE
        {
            get
            {
                if (_oURLLibrosPRE == null)
                {
                    _oURLLibrosPRE = new URLLibrosSII(_eTerritorio, brinoria.contabilidad.eTipoURLSII.PRE);
                }
                return _oURLLibrosPRE;
            }
        }

        private URLLibrosSII _oURLLibrosPRO;
        /// <summary>
        /// Same lazy caching as _URLLibrosPRE, for the production environment.
        /// </summary>
        private URLLibrosSII _URLLibrosPRO
        {
            get
            {
                if (_oURLLibrosPRO == null)
                {
                    _oURLLibrosPRO = new URLLibrosSII(_eTerritorio, brinoria.contabilidad.eTipoURLSII.PRO);
                }
                return _oURLLibrosPRO;
            }
        }

        private DataTable ldtSeriesRecti;
        /// <summary>
        /// Loaded on first access with the codes of the series in the common LETRAS table flagged
        /// fact_rect; later reads return the cached table even if the database changes.
        /// </summary>
        private DataTable _ldtSeriesRecti
        {
            get
            {
                if (ldtSeriesRecti == null)
                {
                    ldtSeriesRecti = new DataTable();
                    DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "LETRAS") +
                                " WHERE fact_rect = " + DB.SQLTrue(),
                                ref ldtSeriesRecti);
                }
                return ldtSeriesRecti;
            }
        }

        #endregion

        #region Variables

        private string _cRutaSii = "";
        /// <summary>
        /// Starts at Item10 and is recalculated in ConfiguracionesGenerales from the territory; it
        /// chooses the namespace the service classes come from.
        /// </summary>
        private VersionSiiType _VersionSII = VersionSiiType.Item10;
        private bool _lEnvioAEAT = false;
        private bool _lEntornoSaaS = false;
        /// <summary>
        /// Nullable, so it stays null until _Load reads the book type; while it is null _GenerarXML
        /// matches no case.
        /// </summary>
        private TipoLibros? _eTipoLibro;
        /// <summary>
        /// The three row lists are filled by _Load and consumed by _GenerarXML; each holds only
        /// selected rows of the book's generation territory.
        /// </summary>
        private List<ILibroFila> _lstFilasAlta;
        private List<ILibroFila> _lstFilasModif;
        private List<ILibroFila> _lstFilasBaja;
        /// <summary>
        /// Set by ConfiguracionesGenerales: true only when the company has the RECM option on and
        /// its RECM date filled in.
        /// </summary>
        private bool _lAltaRECM = false;

        /// <summary>
        /// Numeric territory code from ObtenerTerritorio, 0 when none is found; _eTerritorio holds
        /// the same value as an enum, set only when the code names a defined member.
        /// </summary>
        private int _nTerritorio = 0;
        private TipoTerritorio _eTerritorio;

        private string _cNifEmpresa = "";
        private string _cNombreEmpresa = "";
        /// <summary>
        /// SII registration date for the territory being generated, taken from either the principal
        /// or the second-territory company setting.
        /// </summary>
        private DateTime? _dtAltaSii = null;
        private string _cCertificadoNombre = "";
        private string _cCertificadoEmisor = "";
        private string _cCertificadoHuella = "";
        private string _cFicheroRespuesta = "";

        // Variables genericas para forales
        private dynamic _Sii = null;
        /// <summary>
        /// True when the chosen version's underlying value is above Item10's; for Canarias the
        /// version is Item10 itself, so this is false.
        /// </summary>
        private bool _lVersion11oSuperior;
        /// <summary>
        /// On by default; the .ini section [SII_NIFMASIVO] set to NO turns off the bulk NIF check
        /// service.
        /// </summary>
        private bool _lComprobarNifsMasivo = true;
        private ISiiServicesNifMasivo _siiServicesNif = null;
        /// <summary>
        /// On by default; [SII_NOVALIDARCERT] set to SI turns it off, so the NIF service's
        /// certificate search is not restricted to valid certificates.
        /// </summary>
        private bool _lValidarCertificado = true;
        private bool _lLog = false;
        /// <summary>
        /// True when the database variable wc_version_proves_modelos_ftp holds any non-blank value.
        /// </summary>
        private bool _lForzarEnvioPRE = false;
        /// <summary>
        /// Stays true unless the book's model has two territories and the generation territory is
        /// not the principal one; it selects between the company's principal and second-territory
        /// SII settings.
        /// </summary>
        private bool _lEsTerritorioPrincipal = true;
        private bool _lFacturaIVAEuropeo = false;

        List<string> _listIVABienesInversion = new List<string>() { "DED_B1", "DED_B2", "DED_B3" };

        #endregion

        #region Methods

        public AdaptadorComponenteSII()
        {
        }

        /// <summary>
        /// Returns false with a message when the book is null, when no rows remain after filtering,
        /// or when configuration or initialization fails; exceptions are caught and turned into a
        /// message.
        /// </summary>
        public bool _Load(ILibro toLibro)
        {
            bool lResult = true;

            if (toLibro == null)
            {
                _cErrorMessage = "No se ha indicado libro a presentar.";
                return false;
            }

            try
            {

                // Stored first because the type lookup and the row filters read the book through
                // the field and the _Libro property.
                _oLibro = toLibro;

                // A book that is not a LibroBase throws InvalidCastException here, which the catch
                // below reports.
                _eTipoLibro = ((LibroBase)_oLibro)._TipoLibro;

                // Runs before the rows are filtered, so any change it makes to the rows is
                // reflected in the three lists.
                RevisarDatosAntesEnviar();

                // For received and intra-community books the new rows are sorted by invoice, then
                // order, then code, so rows of one invoice sit next to each other; other books
                // keep the book's own row order.
                if (_eTipoLibro == TipoLibros.LibroRecibidas || _eTipoLibro == TipoLibros.LibroDetOperIntracomunitarias)
                {
                    _lstFilasAlta = _Libro._Filas.Where(f => (f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion && f._ProximoEnvio == TipoEnvioModelos.Alta))
                                                    .OrderBy(f => f._Factura)
                                                        .ThenBy(f => f._Orden)
                                                            .ThenBy(f => f._Codigo)
                                                                .ToList();
                }
                else
                {
                    _lstFilasAlta = _Libro._Filas.Where(f => (f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion && f._ProximoEnvio == TipoEnvioModelos.Alta))
                                                    .ToList();
                }

                // Rows marked Nada are grouped with the modifications and go through the same
                // generator calls, rather than being skipped.
                _lstFilasModif = _Libro._Filas.Where(f => (f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion && (f._ProximoEnvio == TipoEnvioModelos.Modificacion || f._ProximoEnvio == TipoEnvioModelos.Nada)))
                                                .ToList();

                _lstFilasBaja = _Libro._Filas.Where(f => (f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion && f._ProximoEnvio == TipoEnvioModelos.Baja))
                                                .ToList();

                // Checked before any configuration work, so a book with nothing selected for this
                // territory fails without touching certificates or services.
                if (_lstFilasAlta.Count() + _lstFilasModif.Count() + _lstFilasBaja.Count() <= 0)
                {
                    _cErrorMessage = "No existen filas seleccionadas en el libro a presentar.";
                    return false;
                }

                // CONFIGURACIONES GENERALES
                lResult = ConfiguracionesGenerales();
                if (lResult == false)
                {
                    return false;
                }

                // INICIALIZACIÓN
                lResult = Inicializar();

            }
            catch (Exception e)
            {
                // Any exception from the steps above, configuration and initialization included,
                // ends here with this prefix before its message.
                _cErrorMessage = "Se ha producido la siguiente incidencia en inicialización del SII: " + e.Message;
                return false;
            }

            return lResult;
        }

        /// <summary>
        /// Needs a prior successful _Load, which fills the three lists and the book type used here.
        /// A book type with no matching case, or a null one, leaves lResult true without generating
        /// anything.
        /// </summary>
        public bool _GenerarXML()
        {
            bool lResult = true;
            try
            {
                switch (_eTipoLibro)
                {
                    #region Emitidas
                    case TipoLibros.LibroEmitidas:

                        // &= evaluates its right side every time, so each generator still runs
                        // after an earlier one returns false; the method returns true only if all
                        // of them succeeded.
                        lResult &= GenerarEmitidas(_lstFilasAlta);
                        lResult &= GenerarEmitidas(_lstFilasModif);
                        lResult &= GenerarEmitidasBajas(_lstFilasBaja);

                        break;
                    #endregion Emitidas

                    #region Recibidas
                    case TipoLibros.LibroRecibidas:

                        lResult &= GenerarRecibidas(_lstFilasAlta);
                        lResult &= GenerarRecibidas(_lstFilasModif);
                        lResult &= GenerarRecibidasBajas(_lstFilasBaja);

                        break;
                    #endregion Recibidas

                    #region Detalladas Operaciones Intracomunitarias
                    case TipoLibros.LibroDetOperIntracomunitarias:

                        lResult &= GenerarIntracomunitarias(_lstFilasAlta);
                        lResult &= GenerarIntracomunitarias(_lstFilasModif);
                        lResult &= GenerarIntracomunitariasBajas(_lstFilasBaja);

                        break;
                    #endregion Intracomunitarias

                    #region Bienes de Inversion
                    // Investment goods, RECC collections and RECC payments have no cancellation
                    // generator, so rows in _lstFilasBaja are not generated for these books.
                    case TipoLibros.LibroBienesInversion:

                        lResult &= GenerarBienes(_lstFilasAlta);
                        lResult &= GenerarBienes(_lstFilasModif);

                        break;
                    #endregion Bienes de Inversion

                    #region Cobros RECC
                    case TipoLibros.LibroCobrosRECC:

                        lResult &= GenerarCobros(_lstFilasAlta);
                        lResult &= GenerarCobros(_lstFilasModif);

                        break;
                    #endregion Cobros RECC

                    #region Pagos RECC
                    case TipoLibros.LibroPagosRECC:

                        lResult &= GenerarPagos(_lstFilasAlta);
                        lResult &= GenerarPagos(_lstFilasModif);

                        break;
                    #endregion Pagos RECC

                    #region Contratación de Seguros
                    case TipoLibros.LibroSeguros:

                        lResult &= GenerarSeguros(_lstFilasAlta);
                        lResult &= GenerarSeguros(_lstFilasModif);
                        lResult &= GenerarSegurosBajas(_lstFilasBaja);

                        break;
                    #endregion Contratación de Seguros

                    #region Cobros en Metálico
                    case TipoLibros.LibroCobrosEnMetalico:

                        lResult &= GenerarMetalico(_lstFilasAlta);
                        lResult &= GenerarMetalico(_lstFilasModif);
                        lResult &= GenerarMetalicoBajas(_lstFilasBaja);

                        break;
                    #endregion Cobros en Metálico
                }
            }
            catch (Exception e)
            {
                _cErrorMessage = "Se ha producido la siguiente incidencia en la generación del SII: " + e.Message;
                return false;
            }

            return lResult;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Order matters: the territory is resolved first because the export path, sending flag and
        /// registration date depend on _lEsTerritorioPrincipal, and the certificate is configured
        /// only after _lEnvioAEAT and _lEntornoSaaS are known. Returns false with a message when
        /// the path is blank or the certificate setup fails.
        /// </summary>
        private bool ConfiguracionesGenerales()
        {
            // Configuraciones territoriales
            _nTerritorio = ObtenerTerritorio(_Libro._TerritorioGeneracion);

            // For example, when the second territory of a two-territory model is generated, the
            // second-territory export path is used; a blank or whitespace-only path stops the
            // process.
            _cRutaSii = ((_lEsTerritorioPrincipal) ? _oEmpresa._SIIRutaExportacion : _oEmpresa._SIIRutaExportacionTerritorio2).Trim();
            if (string.IsNullOrWhiteSpace(_cRutaSii))
            {
                _cErrorMessage = "No se ha indicado la ruta para la generación de ficheros del SII";
                return false;
            }

            // Nombre del propietario
            _cNifEmpresa = FUNCTIONS._FormatoStringModelosNIF(_oEmpresa._CifTC.Trim());
            // The owner name is the surnames, a space, then the first name, each trimmed.
            _cNombreEmpresa = (_oEmpresa._ApellidosTC.Trim() + " " + _oEmpresa._NombreTC.Trim());

            // Envio
            _lEnvioAEAT = (_lEsTerritorioPrincipal) ? _oEmpresa._SIIEnvio : _oEmpresa._SIIEnvioTerritorio2;
            // Decides later whether the certificate is loaded from a file with a prompted password
            // or looked up by thumbprint.
            _lEntornoSaaS = EntornoSaaS();

            // Acogida IIRRC
            _lAltaRECM = _oEmpresa._SIIAcogidaRECM && _oEmpresa._SIIFFechaAltaRECM != null;

            // Fecha de alta en el SII
            _dtAltaSii = (_lEsTerritorioPrincipal) ? _oEmpresa._SIIFechaAlta : _oEmpresa._SIIFechaAltaTerritorio2;

            // PETICIÓN 173985 - Flag .INI para desactivar comprobación de NIF AEAT
            if (FUNCTIONS.LeerConfigIni("[SII_NIFMASIVO]", "", "").Trim().ToUpper() == "NO")
            {
                _lComprobarNifsMasivo = false;
            }

            // Only the exact value SI, after trimming and upper-casing, disables validation; any
            // other non-blank value leaves it on.
            string lcValidarCertificado = FUNCTIONS.LeerConfigIni("[SII_NOVALIDARCERT]", "", "").Trim().ToUpper();
            if (!string.IsNullOrWhiteSpace(lcValidarCertificado))
            {
                if (lcValidarCertificado == "SI")
                {
                    _lValidarCertificado = false;
                }
            }

            // Logging is on only for SI, compared after trimming and upper-casing, so "si " also
            // matches.
            _lLog = FUNCTIONS.LeerConfigIni("[SII_LOG]", "", "").Trim().ToUpper() == "SI";

            // Canarias stays on Item10 and every other territory uses Item11; this drives both the
            // service class namespace and the version flag below.
            _VersionSII = (_nTerritorio == (int)TipoTerritorio.Canarias) ? VersionSiiType.Item10 : VersionSiiType.Item11;
            _lVersion11oSuperior = Convert.ToInt16(_VersionSII) > Convert.ToInt16(VersionSiiType.Item10);

            // Opción de envío del SII

            object lcValor = null;
            // Any non-blank value of this database variable sets _lForzarEnvioPRE; a missing
            // variable leaves lcValor null and the flag false.
            EW_GLOBAL._GetDbVariable("wc_version_proves_modelos_ftp", ref lcValor);
            _lForzarEnvioPRE = (lcValor != null && !string.IsNullOrWhiteSpace(Convert.ToString(lcValor)));

            // CERTIFICADO
            if (!ConfigurarCertificado())
            {
                return false;
            }

            // CONFIGURAR PROTOCOLO TLS PARA EL SII
            brinoria.functions.FUNCTIONS.EstablecerProtocoloTLS();

            return true;
        }

        /// <summary>
        /// Returns the numeric territory for the given acronym and, as side effects, sets
        /// _eTerritorio and, for two-territory models, _lEsTerritorioPrincipal.
        /// </summary>
        private int ObtenerTerritorio(string tcSiglaTerritorio)
        {
            int lnTerritorio = 0;

            // A null model counts as single-territory: the null-conditional gives null, which
            // Convert.ToBoolean turns into false, so the company's configured SII territory is
            // used.
            if (!Convert.ToBoolean(_Libro._ModeloFiscalLibros?._DobleTerritorio))
            {
                lnTerritorio = _oEmpresa._SIITerri;
            }
            else
            {
                // An acronym with no matching territory leaves the code at 0.
                var oTerritorio = _Libro._ModeloFiscalLibros._Territorios.AsEnumerable().Where(t => t._Sigla == tcSiglaTerritorio).FirstOrDefault();

                if (oTerritorio != null)
                {
                    lnTerritorio = oTerritorio._Codigo;
                }

                // True when the acronym matches the model's principal territory.
                _lEsTerritorioPrincipal = _Libro._ModeloFiscalLibros._Territorio._Sigla == tcSiglaTerritorio;
            }

            // Enum.GetName returns null when the number matches no member, so _eTerritorio then
            // keeps its previous value instead of taking an undefined one.
            string lcTerritorio = Enum.GetName(typeof(TipoTerritorio), lnTerritorio);
            if (lcTerritorio != null)
            {
                Enum.TryParse(lcTerritorio, out _eTerritorio);
            }

            return lnTerritorio;
        }

        /// <summary>
        /// Its result fills _lEntornoSaaS, which switches ConfigurarCertificado and Inicializar
        /// between the password-file and thumbprint paths.
        /// </summary>
        private bool EntornoSaaS()
        {
            return false;
        }

        /// <summary>
        /// Obtiene los datos del certificado a utilizar para la comunicación con la AEAT
        /// </summary>
        private bool ConfigurarCertificado()
        {
            // Nothing is needed when not sending to the AEAT, so the method returns true with the
            // certificate fields left empty.
            if (_lEnvioAEAT)
            {
                _cCertificadoNombre = _oEmpresa._SIICnom;
                // Stored names encode square brackets as @CHR(91) and @CHR(93); for example "Firma
                // @CHR(91)A@CHR(93)" becomes "Firma [A]" before trimming.
                _cCertificadoNombre = _cCertificadoNombre.Replace("@CHR(91)", "[").Replace("@CHR(93)", "]").Trim();

                _cCertificadoEmisor = _oEmpresa._SIICemi;
                _cCertificadoEmisor = _cCertificadoEmisor.Replace("@CHR(91)", "[").Replace("@CHR(93)", "]").Trim();

                if (string.IsNullOrWhiteSpace(_cCertificadoNombre))
                {
                    _cErrorMessage = "No se ha indicado el certificado para la presentación del SII";
                    return false;
                }

                // In the SaaS path the name is later passed to the file-based initialization
                // instead of a thumbprint, so no lookup happens here; otherwise an empty
                // thumbprint makes the method fail.
                if (!_lEntornoSaaS)
                {
                    _cCertificadoHuella = ObtenerCertificadoAEAT(_cCertificadoNombre, _cCertificadoEmisor);
                    if (string.IsNullOrWhiteSpace(_cCertificadoHuella))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Inicializar servicios SII
        /// </summary>
        private bool Inicializar()
        {
            // Relies on ConfiguracionesGenerales having run, since it reads the sending flag,
            // territory, version and certificate data. Errors from the dynamic calls, such as a
            // member that is missing only at runtime, are caught and returned as false with a
            // message.
            string lcPassword = "";

            try
            {

                if (_lEnvioAEAT)
                {
                    // Crear Instacia servicio VNif Masivo
                    ISiiConfig siiConfigVNif = null;
                    // The NIF checker gets its own config object, created only when the bulk check
                    // is on, and is initialized below with the same certificate as the main
                    // service.
                    if (_lComprobarNifsMasivo)
                    {
                        _siiServicesNif = new CallaBex.SII.VNif.SiiServicesVNif();
                        siiConfigVNif = _siiServicesNif.CreateConfig();
                        if (!_lValidarCertificado)
                        {
                            siiConfigVNif.FindCertificationOnlyValid = "false";
                        }
                        // The bulk NIF endpoint is set here in code rather than read from
                        // configuration.
                        siiConfigVNif.EndpointVNifMasivoWsProxy = "https://www1.agenciatributaria.gob.es/wlpl/BURT-JDIT/ws/VNifV2SOAP";
                    }

                    // Crear Instancia servicios SII
                    _Sii = ObtenerObjetoServiciosSII();

                    // Configurar servicio SII
                    ISiiConfig siiConfig = ObtenerConfigSII();

                    // In SaaS the certificate password is asked for interactively; an empty answer
                    // aborts, and the message goes through _ErrorMessage, which appends.
                    if (_lEntornoSaaS)
                    {
                        lcPassword = ShowInputDialog();
                        if (string.IsNullOrWhiteSpace(lcPassword))
                        {
                            _ErrorMessage = "Es obligatorio introducir el password del certificado para la generación del SII en entorno SaaS.";
                            return false;
                        }

                        // The certificate name and password are passed first to the main service
                        // and then to the NIF service with its own config.
                        _Sii.InitializeConfigCertificationFile(_cCertificadoNombre, lcPassword, siiConfig);

                        // Configurar servicio SII VNif
                        if (_lComprobarNifsMasivo)
                        {
                            _siiServicesNif.InitializeConfigCertificationFile(_cCertificadoNombre, lcPassword, siiConfigVNif);
                        }
                    }
                    else
                    {
                        // Otherwise both services are initialized from the thumbprint found in
                        // ConfigurarCertificado.
                        _Sii.InitializeConfig(_cCertificadoHuella, siiConfig);

                        // Configurar servicio SII VNif
                        if (_lComprobarNifsMasivo)
                        {
                            _siiServicesNif.InitializeConfig(_cCertificadoHuella, siiConfigVNif);
                        }
                    }
                }
                else
                {
                    // Without sending to the AEAT a SOAP services object is built and initialized
                    // with no certificate.
                    _Sii = ObtenerObjetoServiciosSoapSII();

                    _Sii.Initialize();
                }


            }
            catch (Exception e)
            {
                _cErrorMessage = "Error en la inicialización del objeto de servicios del SII." + Environment.NewLine + e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the services class for the current territory, using the V_1_1 namespace when
        /// _VersionSII is Item11 and the older classes otherwise; the default branch covers
        /// territory 0 and any code without a case.
        /// </summary>
        private object ObtenerObjetoServiciosSII()
        {
            object computerVar;
            switch (_nTerritorio)
            {
                // The common territory (Estatal) uses the same state service classes as the
                // default branch. The version only chooses between the V_1_1 namespace and the
                // older classes.
                case (int)TipoTerritorio.TerritorioComun: // Estatal

                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.SiiServicesSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.SiiServicesSage50();
                    }
                    break;

                case (int)TipoTerritorio.Araba: // Alava
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesArabaSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.Forales.SiiServicesArabaSage50();
                    }
                    break;

                case (int)TipoTerritorio.Guipuzkoa: // Guipuzkoa
                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesGipuzkoaSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.Forales.SiiServicesGipuzkoaSage50();
                    }

                    break;

                case (int)TipoTerritorio.Bizkaia: // Bizkaia
                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesBizkaiaSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.Forales.SiiServicesBizkaiaSage50();
                    }

                    break;

                // Canarias has a single class in the V_1_1 namespace and ignores the version.
                case (int)TipoTerritorio.Canarias: // Canarias
                    computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesCanariasSage50();
                    break;

                default: // Estatal y no configurada

                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.SiiServicesSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.SiiServicesSage50();
                    }
                    break;

            }
            return computerVar;
        }

        /// <summary>
        /// Same territory and version selection as ObtenerObjetoServiciosSII, but returns the SOAP
        /// service classes used when sending to the AEAT is off.
        /// </summary>
        private object ObtenerObjetoServiciosSoapSII()
        {
            object computerVar;
            switch (_nTerritorio)
            {
                case (int)TipoTerritorio.TerritorioComun: // Estatal
                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.SiiServicesSoapSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.SiiServicesSoapSage50();
                    }
                    break;

                case (int)TipoTerritorio.Araba: // Alava
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapArabaSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.Forales.SiiServicesSoapArabaSage50();
                    }
                    break;

                case (int)TipoTerritorio.Guipuzkoa: // Guipuzkoa
                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapGipuzkoaSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.Forales.SiiServicesSoapGipuzkoaSage50();
                    }
                    break;

                case (int)TipoTerritorio.Bizkaia: // Bizkaia
                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapBizkaiaSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.Forales.SiiServicesSoapBizkaiaSage50();
                    }
                    break;

                case (int)TipoTerritorio.Canarias: // Canarias
                    computerVar = new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesSoapCanariasSage50();
                    break;

                default:
                    //Peticion 148442
                    if (_VersionSII == VersionSiiType.Item11)
                    {
                        computerVar = new CallaBex.SII.S50c.V_1_1.SiiServicesSoapSage50();
                    }
                    else
                    {
                        computerVar = new CallaBex.SII.S50c.SiiServicesSoapSage50();
                    }
                    break;
            }
            return computerVar;
        }

        #endregion

    }

}
