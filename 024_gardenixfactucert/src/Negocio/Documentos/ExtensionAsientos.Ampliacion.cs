/*
 * Tracks the fiscal-book state of an accounting entry. It classifies the loaded entry as one of
 * several kinds: sale or purchase invoice, RECC collection or payment, EOS income or expense
 * without invoice, asset regularisation, insurance or business-rental operation, or DOI entry. It
 * then picks the matching book from the configured fiscal model and reads that book's rows to get
 * the entry's account, AEAT state and send type. Almost all data sits in lazily filled cached
 * fields, which _Load and _DescargarDatos reset so the next entry is queried again. The base class
 * calls the overrides in a Before and an After phase, and ActualizarHistorial relies on that
 * order: it decides in the Before phase of a delete and acts in the After phase. SelloCertificada
 * shows or hides certification stamp controls on the entry form's line panel according to the
 * invoice's certification state.
 */
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos._140;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.S50.Modelos.Interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace gardenix.factucert.Negocio.Documentos
{
    public class ExtensionAsientos : brinoria.ewbase._ExtensionAsientos
    {
        /// <summary>
        /// EOS lines joined with their EOS account, filled on first read of _LinEOS; _Load sets it
        /// back to null and _DescargarDatos hands it to FUNCTIONS._DisposeDatatable.
        /// </summary>
        private DataTable _oDtLinEOS;
        /// <summary>
        /// RECC rows (R for repercutido, S for soportado) of the current entry, filled by _IvaRecc,
        /// which also sets _oCobroPagoRecc to No before querying.
        /// </summary>
        private DataTable _oDtIvaRecc;
        /// <summary>
        /// Rows of the entry whose IVA type is configured as DOI in modtipo; any row makes
        /// EsAsientoDetOperIntracomunitarias true.
        /// </summary>
        private DataTable _oDtIvaDot;
        /// <summary>
        /// Asset item rows for entries with movement type 18 or 19, read through GetDatosBienes.
        /// </summary>
        private DataTable _oDtBienes;
        /// <summary>
        /// Cached RECC kind; SinCargar means not yet worked out, and _DescargarDatos puts it back
        /// to SinCargar.
        /// </summary>
        private CobroPagoRecc _oCobroPagoRecc;
        /// <summary>
        /// Cached result of the EOS income or expense check; SinCargar means not yet worked out.
        /// </summary>
        private GastoIngresoSinFactura _oGastoIngresoSinFactura;
        /// <summary>
        /// Additional invoice data for the entry's invoice; left null when the invoice number is
        /// blank or the load fails, so each read retries while it stays null.
        /// </summary>
        private DatosAdicionalesFacturarAlbaran _oDatosAdi;
        /// <summary>
        /// Stamp definitions, built once per instance and never cleared by _DescargarDatos, so
        /// every later entry reuses the same controls.
        /// </summary>
        private List<IStamp> _oStamps;
        /// <summary>
        /// Label manager that shows the AEAT state; created once and re-pointed at the current
        /// document on every read.
        /// </summary>
        private GestionLabelEnvioAsiento _oGestionLabelEnvioAsiento;
        /// <summary>
        /// Fiscal model, book and filters form a chain: _Libro calls GetLibro, which reads
        /// _ModeloFiscal, which is built from _ConfigFiltros; all three are cleared together in
        /// _DescargarDatos.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscal;
        private ConfiguracionFiltros _oConfigFiltros;
        private ILibro _oLibro;
        /// <summary>
        /// Book update decision for a delete: set in the Before phase, consumed and set to No in
        /// the After phase.
        /// </summary>
        private eActualizar _Actualizar;
        /// <summary>
        /// Account found by LoadEstado for the entry; ActualizarHistorial and GetRespuestas use it
        /// as the account of deletion responses.
        /// </summary>
        private string _CuentaAsiento = string.Empty;


        /// <summary>
        /// Worked out on first read from the document's EOS entries and then cached; if no line
        /// matches, the value stays SinCargar and the check runs again on the next read.
        /// </summary>
        public GastoIngresoSinFactura _GastoIngresoSinFactura
        {
            get
            {
                if (_oGastoIngresoSinFactura == GastoIngresoSinFactura.SinCargar)
                {
                    // With a null document the lifted comparison null > 0 is false, so no query of
                    // EOS data is made.
                    if (_Documento?._DatosEOS.Count() > 0)
                    {
                        // Income is checked before expense, so an entry with a blank-invoice line
                        // of _TipoEOS 1 and another of _TipoEOS 0 counts as Ingreso.
                        if (_Documento?._DatosEOS.Where(f => f._TipoEOS == 1 && String.IsNullOrEmpty(f._Factura.Trim())).Count() > 0)
                        {
                            _oGastoIngresoSinFactura = GastoIngresoSinFactura.Ingreso;
                        }
                        else if (_Documento?._DatosEOS.Where(f => f._TipoEOS == 0 && String.IsNullOrEmpty(f._Factura.Trim())).Count() > 0)
                        {
                            _oGastoIngresoSinFactura = GastoIngresoSinFactura.Gasto;
                        }
                    }
                }
                return _oGastoIngresoSinFactura;
            }
        }

        /// <summary>
        /// Loaded once per entry; _Load sets the field back to null so it is re-queried after a
        /// reload.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private DataTable _LinEOS
        {
            get
            {
                if (_oDtLinEOS == null)
                {
                    _oDtLinEOS = new DataTable();
                    // One equality predicate per EOS entry on its ASI, each value passed through
                    // DB.SQLString; two entries give "e.ASI = x OR e.ASI = y".
                    List<string> oFiltros = _Documento._DatosEOS.Select(f => { return $"e.ASI = {DB.SQLString(f._Asi)}"; }).ToList();

                    // With no EOS entries the filter is empty and the query runs without a WHERE
                    // clause.
                    String lcFiltroEOS = (oFiltros.Count > 0) ? $"WHERE {string.Join(" OR ", oFiltros)}" : string.Empty;

                    // Joins FACTUCERT LINEOS to GESTION EOS on l.ID = e.GUID_ID; the EOS account
                    // comes back as column CUENTA, which GetRespuestas reads per row as the
                    // response account.
                    DB.SQLExec($@"SELECT e.CUENTA, l.* FROM {DB.SQLDatabase("FACTUCERT", "LINEOS")} l 
                               INNER JOIN {DB.SQLDatabase("GESTION", "EOS")} e ON l.ID = e.GUID_ID 
                               {lcFiltroEOS}", ref _oDtLinEOS);
                }
                return _oDtLinEOS;
            }
        }

        /// <summary>
        /// Returns null while the document has no number; otherwise a table that is empty unless
        /// the entry is of type "0" with movement type 18 or 19.
        /// </summary>
        private DataTable _Bienes
        {
            get
            {
                if (_oDtBienes == null && _Documento._Numero > 0)
                {
                    Asientos oAsientos = _Documento as Asientos;
                    _oDtBienes = new DataTable();
                    if (_Documento._Tipo == "0")
                    {
                        if (oAsientos._Tipo_mov == 18 || oAsientos._Tipo_mov == 19)
                        {
                            // Follows ASIENTOS to ASICIERRE by company and asi, then to PARTINVE
                            // by company, account and reference, returning the asset item's guid
                            // as idfactura; DataTable column lookup ignores case, so
                            // GetDatosBienes can read it as "IDFACTURA".
                            DB.SQLExec($@"SELECT a.empresa, a.numero, ap.guid_id as idfactura FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} a INNER JOIN {DB.SQLDatabase("AMORTIZA", "ASICIERRE")} aa ON aa.empresa = a.empresa AND aa.asi = a.asi INNER JOIN {DB.SQLDatabase("AMORTIZA", "PARTINVE")} ap ON ap.empresa = aa.empresa AND ap.cuenta = aa.cuenta AND ap.referencia = aa.referencia WHERE a.empresa = {DB.SQLString(_Documento._Empresa)} AND a.numero = {DB.SQLString(_Documento._Numero)}", ref _oDtBienes); 
                        }
                    }
                }
                return _oDtBienes;
            }
        }

        /// <summary>
        /// Returns null while the document has no number; sale and purchase invoice entries get an
        /// empty table, so they never count as RECC.
        /// </summary>
        private DataTable _IvaRecc
        {
            get
            {
                if (_oDtIvaRecc == null && _Documento._Numero > 0)
                {
                    Asientos oAsientos = _Documento as Asientos;
                    // Setting No here means _CobroPagoRecc ends at No when the query finds
                    // nothing, instead of staying SinCargar and querying again.
                    _oCobroPagoRecc = CobroPagoRecc.No;
                    _oDtIvaRecc = new DataTable();
                    if (_Documento._Tipo == "0" && oAsientos._TipoAsiento != eTipoAsiento.AsientoFacturaVenta && oAsientos._TipoAsiento != eTipoAsiento.AsientoFacturaCompra)
                    {
                        string lcFiltro = string.Empty;

                        // Unions the entry's rows from ivacjreper, tagged 'R', with those from
                        // ivacjsopor, tagged 'S', keeping asirecc, guid, invoice and account for
                        // GetCuenta and GetFactura.
                        DB.SQLExec($@"Select a.empresa, a.numero, i.asirecc, 'R' as tipo, i.guid_id, i.factura, i.cuenta  From {DB.SQLDatabase("Gestion", "asientos")} a INNER JOIN {DB.SQLDatabase("Comunes", "ivacjreper")} i ON a.empresa = i.empresa AND a.asi = i.asi  Where a.empresa = {DB.SQLString(_Documento._Empresa)} and a.numero = {DB.SQLString(_Documento._Numero)}{lcFiltro} union all Select a.empresa, a.numero, i.asirecc, 'S' as tipo, i.guid_id, i.factura, i.cuenta From {DB.SQLDatabase("Gestion", "asientos")} a INNER JOIN {DB.SQLDatabase("Comunes", "ivacjsopor")} i ON a.empresa = i.empresa AND a.asi = i.asi  Where a.empresa = {DB.SQLString(_Documento._Empresa)} and a.numero = {DB.SQLString(_Documento._Numero)}{lcFiltro}", ref _oDtIvaRecc);
                    }
                }
                return _oDtIvaRecc;
            }
        }

        private CobroPagoRecc _CobroPagoRecc
        {
            get
            {
                // Reading _IvaRecc here may run its query and set the cached kind to No first;
                // this check then replaces No with Cobro or Pago when rows exist.
                if (_oCobroPagoRecc == CobroPagoRecc.SinCargar)
                {
                    if (_IvaRecc != null && _IvaRecc.Rows.Count > 0)
                    {
                        // Only the first row decides: TIPO 'R' gives Cobro, any other value gives
                        // Pago.
                        _oCobroPagoRecc = GetDatosIvaRECC<string>("TIPO") == "R" ? CobroPagoRecc.Cobro : CobroPagoRecc.Pago;
                    }
                }
                return _oCobroPagoRecc;
            }
        }

        /// <summary>
        /// Cached DOI check, queried only for a document with a positive number.
        /// </summary>
        private DataTable _IvaDot
        {
            get
            {
                if (_oDtIvaDot == null && _Documento != null && _Documento._Numero > 0)
                {
                    // Purchase invoice entries look in ivasopor and all others in ivareper; the
                    // second half of the union also picks up exempt lines from iva_exen.
                    String lcTabla = EsAsientoFacturaCompra()?"ivasopor":"ivareper";
                    _oDtIvaDot = new DataTable();
                    DB.SQLExec(
                        $@"
                                select i.asi from {DB.SQLDatabase("Gestion", lcTabla)} i 
                                inner join {DB.SQLDatabase("Gestion", "asientos")} a ON i.empresa = a.empresa AND i.asi = a.asi 
                                inner join {DB.SQLDatabase("Gestion", "modtipo")} m ON i.tipo_iva = m.tipo_iva AND i.EMPRESA = m.EMPRESA
                                where m.Tipo = 'DOI' and a.numero = {DB.SQLString(_Documento._Numero)} and m.empresa = {DB.SQLString(_Documento._Empresa)}
                                UNION
                                select e.asi from {DB.SQLDatabase("Gestion", "iva_exen")} e 
                                inner join {DB.SQLDatabase("Gestion", "asientos")} a ON e.empresa = a.empresa AND e.asi = a.asi 
                                inner join {DB.SQLDatabase("Gestion", "modtipo")} m ON e.tipo_iva = m.tipo_iva AND e.EMPRESA = m.EMPRESA
                                where m.Tipo = 'DOI' and a.numero = {DB.SQLString(_Documento._Numero)} and m.empresa = {DB.SQLString(_Documento._Empresa)}", ref _oDtIvaDot);
                }
                return _oDtIvaDot;
            }
        }

        /// <summary>
        /// Loaded only when the entry carries an invoice number; _SaveEstado and _DescargarDatos
        /// set the field to null so the next read reloads it.
        /// </summary>
        private DatosAdicionalesFacturarAlbaran _oDatosAdicionales
        {
            get
            {
                if (_oDatosAdi == null && !string.IsNullOrWhiteSpace(_Documento._Factura))
                {
                    _oDatosAdi = new DatosAdicionalesFacturarAlbaran();
                    // A failed load drops the new object, so callers see null rather than a
                    // half-filled record.
                    if (!_oDatosAdi._Load(_Documento._Empresa, _Documento._Factura, ""))
                    {
                        _oDatosAdi = null;
                    }
                }
                return _oDatosAdi;
            }
        }

        /// <summary>
        /// Each stamp pairs a control with the EstadoFactuCert values it shows for and the kind of
        /// document it belongs to; SelloCertificada filters this list to pick which ones to
        /// display.
        /// </summary>
        private List<IStamp> _Stamps
        {
            get
            {
                if (_oStamps == null)
                {
                    _oStamps = new List<IStamp>();
                    // Stamp for certified invoices still pending sending.
                    _oStamps.Add(new Stamp{
                            _Control = new SelloFactCertifNoEnv(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.PendienteEnvio},
                                _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                        });
                    // The system value is read once, when the list is first built, so a later
                    // entry with another system still gets the same split.
                    if (_oDatosAdicionales == null || _oDatosAdicionales._Sistema != 2)
                    {
                        // Without system 2, a single sent stamp covers Enviada, Aceptada and
                        // AceptadaAvisos.
                        _oStamps.Add(new Stamp{
                                _Control = new SelloFactCertifEnv(),
                                _States = new List<int>{
                                    (int)EstadoFactuCert.Enviada,
                                    (int)EstadoFactuCert.Aceptada,
                                    (int)EstadoFactuCert.AceptadaAvisos},
                                    _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                            });
                    }
                    else
                    {
                        // With system 2, AceptadaAvisos is taken out of the sent stamp and given
                        // its own stamp below.
                        _oStamps.Add(new Stamp{
                                _Control = new SelloFactCertifEnv(),
                                _States = new List<int>{
                                    (int)EstadoFactuCert.Enviada,
                                    (int)EstadoFactuCert.Aceptada},
                                    _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                            });
                        _oStamps.Add(new Stamp{
                                _Control = new SelloCertificadaEnviadaConAvisos(),
                                _States = new List<int>{
                                    (int)EstadoFactuCert.AceptadaAvisos},
                                    _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                            });
                    }
                    // Certified invoice rejected.
                    _oStamps.Add(new Stamp{
                            _Control = new SelloFactCertifRechaz(),
                            _States = new List<int>{(int)EstadoFactuCert.Rechazada},
                            _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                        });
                    // Certified invoice whose file was not found.
                    _oStamps.Add(new Stamp{
                            _Control = new SelloFactCertifIncidEnv(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.FicheroNoEncontrado},
                                _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                        });
                    // Third-party stamps set _CertificadaTercerosNoEnviada, which is what
                    // SelloCertificada matches in its not-sent branch.
                    _oStamps.Add(new Stamp{
                            _Control = new SelloCertificadaTercerosEnviada(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.Enviada,
                                (int)EstadoFactuCert.Aceptada,
                                (int)EstadoFactuCert.AceptadaAvisos},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true
                        });
                    _oStamps.Add(new Stamp{
                            _Control = new SelloCertificadaTercerosNoEnviada(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.PendienteEnvio},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true
                        });
                    _oStamps.Add(new Stamp{
                            _Control = new SelloCertificadaTercerosRechazada(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.Rechazada},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true
                        });
                    _oStamps.Add(new Stamp{
                            _Control = new SelloCertificadaTercerosIncidenciaEnvio(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.FicheroNoEncontrado},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true
                        });
                    // Ticket variants set _TipoDocumentoCertificar to Ticket; the stamps above
                    // leave it at its default, and SelloCertificada compares it with the document
                    // type taken from the invoice number.
                    _oStamps.Add(new Stamp{
                            _Control = new SelloTickCertificadoTercerosEnviado(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.Enviada,
                                (int)EstadoFactuCert.Aceptada,
                                (int)EstadoFactuCert.AceptadaAvisos},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true,
                                _TipoDocumentoCertificar = TipoDocumentoCertificar.Ticket
                        });
                    _oStamps.Add(new Stamp{
                            _Control = new SelloTickCertificadoTercerosNoEnviado(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.PendienteEnvio},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true,
                                _TipoDocumentoCertificar = TipoDocumentoCertificar.Ticket
                        });
                    _oStamps.Add(new Stamp{
                            _Control = new SelloTickCertificadoTercerosRechazado(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.Rechazada},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true,
                                _TipoDocumentoCertificar = TipoDocumentoCertificar.Ticket
                        });
                    _oStamps.Add(new Stamp{
                            _Control = new SelloTickCertificadoTercerosIncidenciaEnvio(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.FicheroNoEncontrado},
                                _TipoDocCrearFactura = TipoDocCrearFactura.CertificadaTerceros,
                                _CertificadaTercerosNoEnviada = true,
                                _TipoDocumentoCertificar = TipoDocumentoCertificar.Ticket
                        });
                    // Shown for NoCertificada, and the only stamp chosen when the additional data
                    // has system 3.
                    _oStamps.Add(new Stamp{
                            _Control = new SelloFactCertificada(),
                            _States = new List<int>{
                                (int)EstadoFactuCert.NoCertificada},
                                _TipoDocCrearFactura = TipoDocCrearFactura.Certificada
                        });
                }
                return _oStamps;
            }
        }

        /// <summary>
        /// The document is set again on every read so the label follows the current entry even
        /// though the instance is reused.
        /// </summary>
        private GestionLabelEnvioAsiento _GestionLabelEnvioAsiento
        {
            get
            {
                if (_oGestionLabelEnvioAsiento == null)
                {
                    _oGestionLabelEnvioAsiento = new GestionLabelEnvioAsiento();
                }
                _oGestionLabelEnvioAsiento._Documento = _Documento;
                return _oGestionLabelEnvioAsiento;
            }
        }

        /// <summary>
        /// Built once per entry; configured model "140" gives ModeloFiscal140 and any other value
        /// gives ModeloFiscal240.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _ModeloFiscal
        {
            get
            {
                if (_oModeloFiscal == null)
                {
                    // Both models take _ConfigFiltros, so building the model first computes the
                    // filters, which classifies the entry and may run the RECC query.
                    _oModeloFiscal = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo == "140" ? new gardenix.factucert.Negocio.ModelosFiscalLibros._140.ModeloFiscal140(_ConfigFiltros) : new gardenix.factucert.Negocio.ModelosFiscalLibros._240.ModeloFiscal240(_ConfigFiltros);
                }
                return _oModeloFiscal;
            }
        }

        /// <summary>
        /// Filters depend on the entry's classification, so they are cleared in _DescargarDatos
        /// along with the model and book.
        /// </summary>
        private ConfiguracionFiltros _ConfigFiltros
        {
            get
            {
                if (_oConfigFiltros == null)
                {
                    _oConfigFiltros = GetConfiguracionFiltros();
                }
                return _oConfigFiltros;
            }
        }

        /// <summary>
        /// Stays null when no book type applies or the model has no book of that name, and GetLibro
        /// is then called again on every read.
        /// </summary>
        private ILibro _Libro
        {
            get
            {
                if (_oLibro == null)
                {
                    _oLibro = GetLibro();
                }
                return _oLibro;
            }
        }

        /// <summary>
        /// AEAT state of the entry in its book; LoadEstado sets it, ActualizarHistorial changes it
        /// to Pendiente on deletion, and _DescargarDatos resets it.
        /// </summary>
        public EstadoAEATModelos _ModEstado { get; set; }
        public TipoEnvioModelos _TipoEnvio { get; set; }
        /// <summary>
        /// When true, _Validar_Solo_Lectura skips its checks and returns false.
        /// </summary>
        public bool _NoValidarSoloLectura { get; set; } = false;
        /// <summary>
        /// When true, _DescargarDatos clears both this flag and _NoValidarSoloLectura, so the
        /// bypass lasts for one entry.
        /// </summary>
        public bool _PermitirModificarLinea { get; set; } = false;
        /// <summary>
        /// Exposes the lazily loaded additional data, so reading it may load it.
        /// </summary>
        public DatosAdicionalesFacturarAlbaran _DatosAdicionales
        {
            get
            {
                return _oDatosAdicionales;
            }
        }

        /// <summary>
        /// A new entry has no book state, so the label is cleared with null.
        /// </summary>
        public override bool _New()
        {
            bool lbReturn = base._New();
            _GestionLabelEnvioAsiento._EstableceLabelEstado(null);
            return lbReturn;
        }

        /// <summary>
        /// Does not touch the base load; it only refreshes fiscal state in the After phase and
        /// reports success when there is no document.
        /// </summary>
        public override bool _Load()
        {
            bool lbReturn = true;
            if (_Documento == null) 
            {
                return true;
            }
            try
            {
                // Only these three caches are dropped; the RECC table, additional data and book
                // stay as they are until _DescargarDatos.
                if (_eBeforeAfter == TipoExecute.After)
                {
                    _oDtIvaDot = null;
                    _oDtLinEOS = null;
                    _oDtBienes = null;
                    // LoadEstado must come first: LoadEstadoLabel reuses the _ModEstado it sets
                    // whenever the book was resolved.
                    LoadEstado();
                    LoadEstadoLabel();
                    lbReturn = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through DB.Registrar_Error and turn into a false result
                // instead of propagating.
                DB.Registrar_Error(ex);
                lbReturn = false;
            }
            return lbReturn;
        }

        /// <summary>
        /// ActualizarHistorial runs in both phases after a successful base delete: the Before call
        /// decides whether the book must change and the After call applies it.
        /// </summary>
        public override bool _Delete()
        {
            bool lbReturn = base._Delete();
            if (lbReturn)
            {
                ActualizarHistorial(true);
                // Certification data of not-sent third-party or non-certifiable invoices is
                // removed only after the entry itself is gone.
                if (_eBeforeAfter == TipoExecute.After && (EsCertificadaTercerosNoEnviada() || EsFacturaVentaNoCertificable()))
                {
                    _EliminarDatosCertificadaTercerosNoEnviada();
                }

            }
            return lbReturn;
        }

        /// <summary>
        /// Removes the invoice's certification records for the company, the year in global variable
        /// wc_any and the entry's invoice number, along with its XML file; any exception is stored
        /// in _Documento._Mensaje_Error and not rethrown.
        /// </summary>
        private void _EliminarDatosCertificadaTercerosNoEnviada()
        {
            string lcFileName;
            DataTable odtCertificadaTercerosNoEnviada = new DataTable();
            try
            {
                // FECHA_FAC is read before the delete because the XML file name depends on the
                // invoice date.
                if (DB.SQLExec($"SELECT FECHA_FAC FROM {DB.SQLDatabase("FACTUCERT", "FCFACTUVEN")} WHERE EMPRESA = {DB.SQLString(_Documento._Empresa)} AND EJERCICIO = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))} AND NUMERO = {DB.SQLString(_Documento._Factura)}  ", ref odtCertificadaTercerosNoEnviada) && odtCertificadaTercerosNoEnviada != null && odtCertificadaTercerosNoEnviada.Rows.Count > 0)
                {
                     DB.SQLExec($"DELETE FROM {DB.SQLDatabase("FACTUCERT", "FCFACTUVEN")} WHERE EMPRESA = {DB.SQLString(_Documento._Empresa)} AND EJERCICIO = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))} AND NUMERO = {DB.SQLString(_Documento._Factura)}  ");
                    // Without a date no file name can be built, so the file is left in place.
                    if (!odtCertificadaTercerosNoEnviada.Rows[0].IsNull("FECHA_FAC"))
                    {
                        lcFileName = CertificationControler.Instance.Methods.GetXMLFileNameForInvoiceOrTicket(_Documento._Factura, Convert.ToDateTime(odtCertificadaTercerosNoEnviada.Rows[0]["FECHA_FAC"]));

                        if (System.IO.File.Exists(lcFileName)) { System.IO.File.Delete(lcFileName); }
                    }
                }

                // FCREGCERT rows are deleted whether or not an FCFACTUVEN row was found.
                DB.SQLExec($"DELETE FROM {DB.SQLDatabase("FACTUCERT", "FCREGCERT")} WHERE EMPRESA = {DB.SQLString(_Documento._Empresa)} AND EJERCICIO = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))} AND NUMERO = {DB.SQLString(_Documento._Factura)}  ");
            }
            catch (Exception ex)
            {
                _Documento._Mensaje_Error = ex.Message;
            }
        }

        /// <summary>
        /// Reading _CobroPagoRecc may run the RECC query on first use.
        /// </summary>
        private bool EsAsientoCobroPagoRECC()
        {
            return EsCobroRECC() || EsPagoRECC();
        }

        private bool EsPagoRECC()
        {
            return _CobroPagoRecc == CobroPagoRecc.Pago;
        }

        private bool EsCobroRECC()
        {
            return _CobroPagoRecc == CobroPagoRecc.Cobro;
        }

        /// <summary>
        /// Reading _IvaDot runs its query on first use.
        /// </summary>
        private bool EsAsientoDetOperIntracomunitarias()
        {
            return _Documento != null && _Documento._Numero > 0 && _IvaDot != null && _IvaDot.Rows.Count > 0;
        }

        /// <summary>
        /// Returns true when the entry must be read-only; the Before phase and the bypass flag both
        /// give false.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            if (_eBeforeAfter == TipoExecute.After && !_NoValidarSoloLectura)
            {
                // Entries that map to a fiscal book get their state label refreshed; all others
                // get it cleared.
                if (esAsientoOperacionSeguro() || esAsientoArrendamientoLocalNegocio() || EsAsientoFacturaVenta() || (EsAsientoFacturaCompra() && !EsAsientoFacturaNominas()) || (EsAsientoCobroPagoRECC() || EsAsientoDetOperIntracomunitarias() || EsIngresoSinFactura() || EsGastoSinFactura() || EsRegularizacionBien()))
                {
                    LoadEstadoLabel();
                }
                else
                {
                    _GestionLabelEnvioAsiento._EstableceLabelEstado(null);
                }
                // Third-party certified sales and not-sent third-party invoices still pending stay
                // editable.
                if (EsFacturaVentaCertificadaTerceros()) { return false; }
                if (EsAsientoFacturaVentaCertTercerosNoEnvPendiente()) { return false; }
                // Without SII on the company, or for EOS entries without invoice, an entry is
                // locked when it is a certified sale or its book state is Aceptada.
                if (!EW_GLOBAL._Empresa._SII || EsIngresoSinFactura() || EsGastoSinFactura())
                {
                    return EsAsientoFacturaVentaCertificada() || _ModEstado == EstadoAEATModelos.Aceptada;
                }
                // With SII, a certified sale is locked unless
                // EsAsientoFacturaVentaEnviadoSIIDesmarcado holds; for example, _EstadoSII
                // returning 0 with an out state of 3 makes that true, so the entry stays editable.
                return EsAsientoFacturaVentaCertificada() && !EsAsientoFacturaVentaEnviadoSIIDesmarcado();
            }
            return false;
        }

        /// <summary>
        /// EsAsientoFacturaVentaCertificada also refreshes the stamps, so this check updates the
        /// form as a side effect.
        /// </summary>
        public override bool _Asiento_SoloLectura_Modificable()
        {
            if (_eBeforeAfter == TipoExecute.After && EsAsientoFacturaVentaCertificada()) { return true; }
            return false;
        }

        /// <summary>
        /// Clears per-entry state in the After phase once the base unload succeeds, so the next
        /// entry starts with empty caches.
        /// </summary>
        public override bool _DescargarDatos()
        {
            bool lbReturn = base._DescargarDatos();
            if (lbReturn && _eBeforeAfter == TipoExecute.After)
            {
                // Reading the property may load the data; when it exists it is dropped and
                // SelloCertificada is called with null, which turns NoCertificada and hides every
                // stamp.
                if (_oDatosAdicionales != null)
                {
                    _oDatosAdi = null;
                    SelloCertificada(false, false, null);
                }
                _ModEstado = EstadoAEATModelos.Pendiente;
                _TipoEnvio = TipoEnvioModelos.Nada;
                _Actualizar = eActualizar.Pendiente;
                if (_PermitirModificarLinea)
                {
                    _NoValidarSoloLectura = false;
                    _PermitirModificarLinea = false;
                }
                _CuentaAsiento = string.Empty;
                _oLibro = null;
                _oConfigFiltros = null;
                _oModeloFiscal = null;
                // The DOI and LINEOS tables are passed without ref and the RECC table with ref;
                // the two tri-state caches below are put back to SinCargar.
                FUNCTIONS._DisposeDatatable(_oDtIvaDot);
                FUNCTIONS._DisposeDatatable(_oDtLinEOS);
                FUNCTIONS._DisposeDatatable(ref _oDtIvaRecc);
                _oCobroPagoRecc = CobroPagoRecc.SinCargar;
                _oGastoIngresoSinFactura = GastoIngresoSinFactura.SinCargar;
            }
            return lbReturn;
        }

        /// <summary>
        /// Returns the distinct model codes that the company's modtipo rows mark with type EXCLUI,
        /// leaving out 347 and 349 in the query and 303 when the company has SII.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override List<string> GetTiposExcluidos()
        {
            // With no company there is nothing to query, so an empty list comes back.
            if (String.IsNullOrWhiteSpace(_Documento._Empresa))
            {
                return new List<string>();
            }

            List<string> toModelos = new List<string>();

            //Parámetros
            List<DB.QueryParams> loParams = new List<DB.QueryParams>{
                new DB.QueryParams("@empresa", _Documento._Empresa, SqlDbType.Char),
                new DB.QueryParams("@tipo", "EXCLUI", SqlDbType.Char),
                new DB.QueryParams("@mod347", "347", SqlDbType.Char),
                new DB.QueryParams("@mod349", "349", SqlDbType.Char)
            };
            string lcSql = $@"SELECT DISTINCT modelo
                              FROM {DB.SQLDatabase("GESTION", "MODTIPO")}
                              WHERE empresa = @empresa AND tipo = @tipo AND modelo != @mod347 and modelo != @mod349";

            DataTable odtModelos = new DataTable();

            if (DB.SQLExecParams(lcSql, ref odtModelos, loParams) && odtModelos.Rows.Count > 0)
            {
                foreach (DataRow drRow in odtModelos.Rows)
                {
                    // DBNull becomes an empty string, which the blank check below skips.
                    string lcModelo = drRow["modelo"] != DBNull.Value ? Convert.ToString(drRow["modelo"]).Trim() : String.Empty;
                    if (!String.IsNullOrWhiteSpace(lcModelo) && !toModelos.Contains(lcModelo))
                    {
                        // For example, rows 303 and 390 on a company with SII give the list {390}.
                        if (lcModelo == "303" && EW_GLOBAL._Empresa._SII)
                        {
                            continue;
                        }

                        toModelos.Add(lcModelo);
                    }
                }
            }
            // The table is disposed on both success and failure of the query.
            FUNCTIONS._DisposeDatatable(ref odtModelos);
            return toModelos;
        }

        /// <summary>
        /// Writes the current state into the book and the additional data; returns false without
        /// changes when there is no book or it has no rows.
        /// </summary>
        public bool _SaveEstado()
        {
            if (_Libro == null || _Libro._Filas.Count() == 0)
            {
                return false;
            }
            // The response carries the current _ModEstado, _TipoEnvio, invoice key and account.
            IRespuestaFactura loRespuestaFactura = GetRespuestaFactura(_Libro);
            bool lbReturn = _Libro._ActualizarEstado(loRespuestaFactura);
            LoadEstadoLabel();
            // Uses the field rather than the property, so data that was never loaded is not loaded
            // here; after saving under the response's invoice number it is dropped so the next
            // read reloads it.
            if (_oDatosAdi != null)
            {
                _oDatosAdi._Estado = (int)loRespuestaFactura._Estado;
                _oDatosAdi._Save(_oDatosAdi._Empresa, loRespuestaFactura._Factura);
                _oDatosAdi = null;
            }
            return lbReturn;
        }

        /// <summary>
        /// Public access to the certified-sale check, which also refreshes the stamps.
        /// </summary>
        public bool _EsAsientoFacturaVentaCertificada()
        {
            return EsAsientoFacturaVentaCertificada();
        }

        public bool _EsFacturaVentaCertificadaTerceros()
        {
            return EsFacturaVentaCertificadaTerceros();
        }

        /// <summary>
        /// Sets _CuentaAsiento, _ModEstado and _TipoEnvio from the book; it returns false when
        /// there is no book, or when a branch needs book rows and there are none.
        /// </summary>
        private bool LoadEstado()
        {
            // Outputs are reset first, so an unresolved book leaves Pendiente, Nada and an empty
            // account.
            _CuentaAsiento = string.Empty;
            _ModEstado = EstadoAEATModelos.Pendiente;
            _TipoEnvio = TipoEnvioModelos.Nada;
            if (_Libro == null)
            {
                return false;
            }
            _Libro._Load();

            // Third-party certified sales and sales whose IVA is excluded from 340 are treated as
            // accepted without looking at the book rows.
            if (EsFacturaVentaCertificadaTerceros())
            {
                _CuentaAsiento = GetCuenta();
                _ModEstado = EstadoAEATModelos.Aceptada;
                _TipoEnvio = TipoEnvioModelos.CertificadaTerceros;
            }
            else if (EsFacturaVentaIVAExcludio())
            {
                _ModEstado = EstadoAEATModelos.Aceptada;
                _TipoEnvio = TipoEnvioModelos.CertificadaTerceros;
            }
            else
            {
                // The remaining cases need book rows; when a branch finds no matching row, the
                // reset values stay and true is still returned.
                if (_Libro._Filas.Count() == 0)
                {
                    return false;
                }
                if (EsGastoSinFactura() || EsIngresoSinFactura())
                {
                    // EOS entries match the book row by the composed invoice key GetFactura builds
                    // from the first LINEOS row, such as "<FECHA as
                    // dd-MM-yyyy>.<MODIAE>.<CUENTAIG>.<LINEA>" for an expense.
                    if (_LinEOS.Rows.Count > 0)
                    {
                        string lcFactura = GetFactura();
                        List<ILibroFila> oLibroFilasEmitidas = _Libro._Filas.Where(f => f._Factura == lcFactura).ToList();
                        if (oLibroFilasEmitidas.Count > 0)
                        {
                            _CuentaAsiento = oLibroFilasEmitidas.First()._Codigo;
                            _ModEstado = oLibroFilasEmitidas.First()._EstadoAEAT;
                            _TipoEnvio = oLibroFilasEmitidas.First()._TipoEnvio;
                        }
                    }
                }
                else if (EsRegularizacionBien())
                {
                    // Asset regularisations match on _IdentificacionFactura equal to the asset
                    // item guid, and that guid becomes the account value.
                    string lcFactura = GetFactura();
                    List<ILibroFila> oLibroFilasEmitidas = _Libro._Filas.Where(f => f._IdentificacionFactura == lcFactura).ToList();
                    if (oLibroFilasEmitidas.Count > 0)
                    {
                        _CuentaAsiento = lcFactura;
                        _ModEstado = oLibroFilasEmitidas.First()._EstadoAEAT;
                        _TipoEnvio = oLibroFilasEmitidas.First()._TipoEnvio;
                    }
                }
                else if (esAsientoOperacionSeguro())
                {
                    // Insurance entries match the first row with the entry's account and the same
                    // operation code as the entry.
                    _CuentaAsiento = GetCuenta();
                    List<ILibroFila> oFiltroLibro = _Libro._Filas.Where(f => f._Codigo == _CuentaAsiento && ((IDatosIVA)f)._Operacion == (_Documento as Asientos)._Operacion).ToList();
                    if (oFiltroLibro.Count > 0)
                    {
                        _ModEstado = oFiltroLibro.First()._EstadoAEAT;
                        _TipoEnvio = oFiltroLibro.First()._TipoEnvio;
                    }
                }
                else
                {
                    // Every other kind takes the first book row, since the filters limit the book
                    // to this account and invoice.
                    _CuentaAsiento = GetCuenta();
                    _ModEstado = _Libro._Filas[0]._EstadoAEAT;
                    _TipoEnvio = _Libro._Filas[0]._TipoEnvio;
                }
            }
            return true;
        }

        /// <summary>
        /// If the book was never resolved, LoadEstado is tried; a failure shows null, which clears
        /// the label, while an existing book reuses the current _ModEstado without reloading.
        /// </summary>
        private void LoadEstadoLabel()
        {
            EstadoAEATModelos? lmEstado = (_oLibro == null && !LoadEstado()) ? null : _ModEstado;
            _GestionLabelEnvioAsiento._EstableceLabelEstado(lmEstado);
        }

        /// <summary>
        /// True when an IVA line's type, or the exempt data when there are exempt lines, is
        /// configured as EXCLUI for model 340 according to _EsIvaConfiguradoModelos.
        /// </summary>
        private bool EsFacturaVentaIVAExcludio()
        {
            bool lbExcluida = false;
            if (_Documento != null && _Documento._LineasIVA != null && _Documento._LineasIVA.Count > 0)
            {
                IEnumerable<IAsientosDatosIva> loIvas = _Documento._LineasIVA.Where(l => (_Documento as Asientos)._EsIvaConfiguradoModelos(l._Empresa, l._TipoIva, "EXCLUI", new List<string> { "340" }));
                lbExcluida = loIvas != null && loIvas.Count() > 0;
                loIvas = null;
            }
            if (!lbExcluida && _Documento != null && _Documento._Lineas != null && _Documento._Lineas.Count > 0)
            {
                // Exempt lines are checked only when no IVA line matched, and they use the
                // document's _DatosIvaExento company and type rather than the lines' own.
                IEnumerable<IAsientosLinea> loLineas = _Documento._Lineas.Where(lin => lin._EsIvaExento);
                if (loLineas != null && loLineas.Count() > 0)
                {
                    lbExcluida = (_Documento as Asientos)._EsIvaConfiguradoModelos(_Documento._DatosIvaExento._Empresa, _Documento._DatosIvaExento._TipoIva, "EXCLUI", new List<string> { "340" });
                }
            }
            return lbExcluida;
        }

        private bool EsFacturaVentaNoCertificable()
        {
            return _oDatosAdicionales != null && _oDatosAdicionales._IsFacturaNoCertificada();
        }

        /// <summary>
        /// A certified invoice that has delivery data counts as not certified.
        /// </summary>
        private bool EsFacturaVentaCertificada()
        {
            return _oDatosAdicionales != null && _oDatosAdicionales._IsFacturaCERTIFICADA() && !EsEntrega();
        }

        private bool EsFacturaVentaCertificadaTerceros()
        {
            return _oDatosAdicionales != null && _oDatosAdicionales._IsFacturaCetificadaTerceros() && !EsEntrega();
        }

        private bool EsCertificadaTercerosNoEnviada()
        {
            return _oDatosAdicionales != null && _oDatosAdicionales._CertificadaTercerosNoEnviada;
        }

        /// <summary>
        /// Returns true only for a certified sale, but also updates the stamps: certified stamps
        /// for a certified sale, third-party stamps for a third-party one, and no change otherwise.
        /// </summary>
        private bool EsAsientoFacturaVentaCertificada()
        {
            bool lbReturn = false;
            if (EsAsientoFacturaVenta())
            {
                // The assignment keeps the result, so a third-party sale still returns false.
                if (lbReturn = EsFacturaVentaCertificada())
                {
                    SelloCertificada(lbReturn, false, _oDatosAdicionales);
                }
                else if (EsFacturaVentaCertificadaTerceros())
                {
                    SelloCertificada(false, true, _oDatosAdicionales);
                }
            }
            return lbReturn;
        }

        private bool EsAsientoFacturaVentaCertTercerosNoEnvPendiente()
        {
            return _oDatosAdicionales != null && _oDatosAdicionales._CertificadaTercerosNoEnviada && _ModEstado == EstadoAEATModelos.Pendiente;
        }

        private bool EsEntrega()
        {
            return _Documento != null && (_Documento as Asientos)._DatosAdicionalesFactura._Entrega != null;
        }

        /// <summary>
        /// Needs the sale invoice entry type, at most one linked invoice and a non-blank invoice
        /// number; entries with two or more invoices fall through to other kinds.
        /// </summary>
        private bool EsAsientoFacturaVenta()
        {
            return _Documento != null && (_Documento as Asientos)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta && (_Documento as Asientos)._Facturas.Count <= 1 && !string.IsNullOrWhiteSpace(_Documento._Factura);
        }

        private bool EsAsientoFacturaCompra()
        {
            return _Documento != null && (_Documento as Asientos)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra && (_Documento as Asientos)._Facturas.Count <= 1 && !string.IsNullOrWhiteSpace(_Documento._Factura);
        }

        /// <summary>
        /// Payroll purchases are those with a retention line that has retention data with an
        /// invoice and is marked as salaries.
        /// </summary>
        private bool EsAsientoFacturaNominas()
        {
            List<IAsientosLinea> loLineasNomina = (_Documento as Asientos)._Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && (lin as AsientosLinea)._EsSueldosSalarios).ToList();

            return loLineasNomina != null && loLineasNomina.Count() > 0;
        }

        /// <summary>
        /// Works only on a frmAsientos form; it hides every stamp, then shows those matching the
        /// state, and calls _RevisarSello on the lines panel only when some stamp reports a change.
        /// </summary>
        private void SelloCertificada(bool tlCertificada, bool tlCertificadaTerceros, DatosAdicionalesFacturarAlbaran toDatosAdicionales)
        {
            if (_Documento._oForm != null && _Documento._oForm is frmAsientos)
            {
                TipoDocumentoCertificar oTipoDoc;
                // Without additional data the state is NoCertificada.
                int tnEstado = toDatosAdicionales == null ? (int)EstadoFactuCert.NoCertificada : toDatosAdicionales._Estado;
                Control loPanel = _Documento._oForm._FindControl("ewpanelLineas");
                List<Stamp> loSellos = _Stamps.Select(f => (Stamp)f).ToList();
                // Every stamp is hidden first, so each call starts from a clean set.
                loSellos.ForEach(f => { f._Mostrar = f._Visible = false; });
                bool tlCertTercerosNoEnviada = toDatosAdicionales != null && toDatosAdicionales._CertificadaTercerosNoEnviada;
                if (loPanel != null)
                {
                    if (tlCertificada || tlCertificadaTerceros || tlCertTercerosNoEnviada)
                    {
                        // Third-party invoices are always treated as Enviada, whatever state is
                        // stored.
                        tnEstado = tlCertificadaTerceros ? (int)EstadoFactuCert.Enviada : tnEstado;


                        // An invoice number ending in "T" gives document type 2 and any other
                        // gives 1, for example "A12" gives 1.
                        oTipoDoc = (TipoDocumentoCertificar)(_Documento._Factura.Trim().EndsWith("T") ? 2 : 1);

                        // Outside system 3, stamps are matched by kind, state and document type; a
                        // certified invoice in state Aceptada with type 1 selects the Certificada
                        // stamps whose states contain Aceptada and whose document type equals 1.
                        if (toDatosAdicionales == null || toDatosAdicionales._Sistema != 3)
                        {
                            if (!tlCertTercerosNoEnviada)
                            {
                                TipoDocCrearFactura? loTipo = tlCertificada ? TipoDocCrearFactura.Certificada : TipoDocCrearFactura.CertificadaTerceros;
                                loSellos = loSellos.Where(f => f._TipoDocCrearFactura == loTipo && f._States.Contains(tnEstado) && f._TipoDocumentoCertificar == oTipoDoc).ToList();
                            }
                            else
                            {
                                // Not-sent third-party invoices match on the not-sent flag rather
                                // than on the kind.
                                loSellos = loSellos.Where(f => f._CertificadaTercerosNoEnviada && f._TipoDocumentoCertificar == oTipoDoc && f._States.Contains(tnEstado)).ToList();
                            }
                        }
                        else
                        {
                            // System 3 shows only the plain certified stamp.
                            loSellos = loSellos.Where(f => f._Control is SelloFactCertificada).ToList();
                        }
                        loSellos.ForEach(f => { f._Mostrar = true; });
                        loSellos.ForEach(f => { f._Control.Enabled = true; });
                    }
                    else
                    {
                        // With none of the three flags, all stamps stay hidden.
                        loSellos.ForEach(f => { f._Mostrar = false; });
                    }
                    // Compares against the full list, since loSellos may have been narrowed.
                    if (_Stamps.Select(f => (Stamp)f).ToList().Any(f => f._HayCambios()))
                    {
                        FunctionsFactuCert._RevisarSello(loPanel, _Stamps);
                    }
                }
            }
        }

        /// <summary>
        /// True for a sale invoice entry when _EstadoSII returns 0 and gives back a non-zero state.
        /// </summary>
        private bool EsAsientoFacturaVentaEnviadoSIIDesmarcado()
        {
            bool tlEnviarSII = false;
            int tnEstadoSII = 0;
            if (EsAsientoFacturaVenta())
            {
                tlEnviarSII = (_Documento as Asientos)._EstadoSII(out tnEstadoSII) == 0 && tnEstadoSII != 0;
            }
            return tlEnviarSII;
        }

        /// <summary>
        /// Book names are upper-cased before comparing with the type names below, so the model's
        /// casing does not matter; returns null when nothing matches.
        /// </summary>
        private ILibro GetLibro()
        {
            string lcTipoLibro = GetTipoLibro();
            if (string.IsNullOrWhiteSpace(lcTipoLibro))
            {
                return null;
            }
            return _ModeloFiscal._Libros.Where(x => x._Libro.ToUpper() == lcTipoLibro).FirstOrDefault();
        }

        /// <summary>
        /// The first matching kind wins, so order decides overlaps: a sale entry with DOI rows maps
        /// to DETOPERINTRACOMUNITARIAS, and a payroll purchase falls through to the RECC and asset
        /// checks; returns an empty string when no kind applies.
        /// </summary>
        private string GetTipoLibro()
        {
            string lcTipoLibro = string.Empty;
            if (esAsientoOperacionSeguro())
            {
                lcTipoLibro = "OPERACIONESSEGUROS";
            }
            else if (esAsientoArrendamientoLocalNegocio())
            {
                lcTipoLibro = "ARRENDAMIENTOSLOCALNEGOCIO";
            }
            else if (EsAsientoDetOperIntracomunitarias())
            {
                lcTipoLibro = "DETOPERINTRACOMUNITARIAS";
            }
            else if (EsGastoSinFactura())
            {
                lcTipoLibro = "RECIBIDASGASTOSSINFACTURA";
            }
            else if (EsIngresoSinFactura())
            {
                lcTipoLibro = "EMITIDASINGRESOSSINFACTURA";
            }
            else if (EsAsientoFacturaVenta())
            {
                // Calling the certified-sale check here also refreshes the stamps.
                lcTipoLibro = EsAsientoFacturaVentaCertificada() ? "EMITIDASCERTIFICADAS" : "EMITIDASNOCERTIFICADAS";
            }
            else if (EsAsientoFacturaCompra() && !EsAsientoFacturaNominas())
            {
                // Model "140" uses a different purchase book name from the other model.
                lcTipoLibro = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo == "140" ? "RECIBIDASGASTOSCONFACTURA" : "RECIBIDAS";
            }
            else if (EsCobroRECC())
            {
                lcTipoLibro = "COBROSRECC";
            }
            else if (EsPagoRECC())
            {
                lcTipoLibro = "PAGOSRECC";
            }
            else if (EsRegularizacionBien())
            {
                lcTipoLibro = "BIENESINVERSION";
            }
            return lcTipoLibro;
        }

        /// <summary>
        /// Looks only at the movement type, while _Bienes also requires entry type "0" before
        /// querying.
        /// </summary>
        private bool EsRegularizacionBien()
        {
            return _Documento._Tipo_mov == 18 || _Documento._Tipo_mov == 19;
        }

        private bool EsIngresoSinFactura()
        {
            return _GastoIngresoSinFactura == GastoIngresoSinFactura.Ingreso;
        }

        private bool EsGastoSinFactura()
        {
            return _GastoIngresoSinFactura == GastoIngresoSinFactura.Gasto;
        }

        /// <summary>
        /// Requires model "140", operation 2 and a non-blank first cadastral reference.
        /// </summary>
        private bool esAsientoArrendamientoLocalNegocio()
        {
            return FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo == "140" && (_Documento as Asientos)._Operacion == 2 &&  (_Documento as Asientos)._DatosReferenciaCatastral  != null && (_Documento as Asientos)._DatosReferenciaCatastral.Count > 0 && !string.IsNullOrWhiteSpace((_Documento as Asientos)._DatosReferenciaCatastral[0]._Referencia);
        }

        /// <summary>
        /// Requires model "240" and operation 5 or 14.
        /// </summary>
        private bool esAsientoOperacionSeguro()
        {
            return FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo == "240" && ((_Documento as Asientos)._Operacion == 5 || (_Documento as Asientos)._Operacion == 14);
        }

        /// <summary>
        /// Builds the book filters for the entry's kind; with no document it returns a default
        /// ConfiguracionFiltros.
        /// </summary>
        private ConfiguracionFiltros GetConfiguracionFiltros()
        {
            ConfiguracionFiltros loConfigFiltros = new ConfiguracionFiltros();
            if (_Documento == null)
            {
                return loConfigFiltros;
            }

            // Insurance and rental entries filter on the single account over the global period
            // wd_periodoini to wd_periodofin.
            if (esAsientoOperacionSeguro() || esAsientoArrendamientoLocalNegocio())
            {
                string lcCuentaAsiento = GetCuenta();
                loConfigFiltros._CuentaDesde = lcCuentaAsiento;
                loConfigFiltros._CuentaHasta = lcCuentaAsiento;
                loConfigFiltros._FechaMin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                loConfigFiltros._FechaMax = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                loConfigFiltros._TipoFiltroModelo = TipoFiltroModelo.Habituales;

                return loConfigFiltros;
            }
            else if (EsRegularizacionBien())
            {
                // Asset regularisations get no account or invoice filter and span 1 January of the
                // year already in _FechaMin to 31 December of the year in _FechaMax.
                loConfigFiltros._TipoFiltroModelo = TipoFiltroModelo.Habituales;
                loConfigFiltros._FechaMin = new DateTime(loConfigFiltros._FechaMin.Year, 1, 1);
                loConfigFiltros._FechaMax = new DateTime(loConfigFiltros._FechaMax.Year, 12, 31);

                return loConfigFiltros;
            }
            else if (!EsGastoSinFactura() && !EsIngresoSinFactura())
            {
                string lcCuenta = GetCuenta();
                loConfigFiltros._CuentaDesde = lcCuenta;
                loConfigFiltros._CuentaHasta = lcCuenta;
                string lcFacturaEmitida = GetFactura();
                loConfigFiltros._FacturaDesde = lcFacturaEmitida;
                loConfigFiltros._FacturaHasta = lcFacturaEmitida;
            }

            _Documento._FechaFactura();

            // Whichever branch ran above, the date range ends up as the global period.
            loConfigFiltros._FechaMin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            loConfigFiltros._FechaMax = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            loConfigFiltros._TipoFiltroModelo = TipoFiltroModelo.Habituales;

            return loConfigFiltros;
        }

        /// <summary>
        /// The account is tcCuenta when given, otherwise the supplier for purchase invoice entries
        /// and the client for all others; a non-blank reason is stored as the error description.
        /// </summary>
        private IRespuestaFactura GetRespuestaFactura(ILibro toLibro, string tcMotivo = "", string tcCuenta = "")
        {
            IRespuestaFactura loRespuestaFactura = new RespuestaFacturaBase();
            String lcCuenta = !String.IsNullOrWhiteSpace(tcCuenta) ? tcCuenta : EsAsientoFacturaCompra() ? (_Documento as Asientos)._Cuenta_Proveedor() : (_Documento as Asientos)._Cuenta_Cliente();
            loRespuestaFactura._Libro = toLibro;
            loRespuestaFactura._Factura = GetFactura();
            // The issue time is the moment the response is built, not the invoice date.
            loRespuestaFactura._FechaExpedicion = DateTime.Now;
            loRespuestaFactura._Cuenta = lcCuenta;
            loRespuestaFactura._Estado = _ModEstado;
            loRespuestaFactura._Envio = _TipoEnvio;
            loRespuestaFactura._IdentificacionFactura = GetIdentificacionFactura();
            if (!string.IsNullOrWhiteSpace(tcMotivo))
            {
                IRespuestaError loError = new RespuestaErrorBase();
                loError._Descripcion = tcMotivo;
                loRespuestaFactura._Error = loError;
            }
            return loRespuestaFactura;
        }

        /// <summary>
        /// Updates the book when an entry is deleted; the Before call decides once while the flag
        /// is Pendiente, and the After call applies the update only when the decision was Si.
        /// </summary>
        private void ActualizarHistorial(bool tlDelete = false)
        {
            if (_eBeforeAfter == TipoExecute.Before && _Actualizar == eActualizar.Pendiente)
            {
                // DOI, EOS, asset and territory 3 invoice entries always qualify, while RECC
                // entries qualify only when tlDelete is false.
                _Actualizar = (EsAsientoDetOperIntracomunitarias() || EsGastoSinFactura() || EsIngresoSinFactura() || EsRegularizacionBien() ||
                              (!tlDelete && (EsCobroRECC() || EsPagoRECC())) || //Si es eliminación no se actualiza
                              (FACTUCERT._FactuCertConfig._Territorio == 3 && ((_Documento as Asientos)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || (_Documento as Asientos)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra))) ? eActualizar.Si : eActualizar.No;
            }
            if (_eBeforeAfter == TipoExecute.After && _Actualizar == eActualizar.Si)
            {
                if (_Libro != null && _Libro._Filas.Count() > 0)
                {
                    IRespuestaFactura loRespuestaFactura = null;
                    // Only states other than Pendiente and Rechazada are recorded in history; they
                    // switch to Pendiente with send type Baja before the responses are built, so
                    // each response carries that state.
                    if (_ModEstado != EstadoAEATModelos.Pendiente && _ModEstado != EstadoAEATModelos.Rechazada)
                    {
                        _ModEstado = EstadoAEATModelos.Pendiente;
                        _TipoEnvio = TipoEnvioModelos.Baja;
                        foreach (IRespuestaFactura oFila in GetRespuestas())
                        {
                            // The first response is kept for the state deletion below; for
                            // example, an EOS entry with two LINEOS rows gives two history
                            // records, and the first is passed on.
                            loRespuestaFactura = loRespuestaFactura == null ? oFila : loRespuestaFactura;
                            _Libro._ActualizarHistorial(oFila);
                        }
                    }
                    // Certified sales keep their book state; others have it removed, using a fresh
                    // response with _CuentaAsiento when no history was written.
                    if (!EsFacturaVentaCertificada())
                    {
                        if (loRespuestaFactura == null)
                        {
                            loRespuestaFactura = GetRespuestaFactura(_Libro, "", _CuentaAsiento);
                        }
                        _Libro._BorrarEstado(loRespuestaFactura);
                    }
                }
                // Setting No makes a repeated After call do nothing.
                _Actualizar = eActualizar.No;
            }

        }

        /// <summary>
        /// Builds the responses that a deletion records: one per LINEOS row for EOS entries, and
        /// one otherwise.
        /// </summary>
        private List<IRespuestaFactura> GetRespuestas()
        {
            List<IRespuestaFactura> oRespuestas = new List<IRespuestaFactura>();
            if ((EsGastoSinFactura() || EsIngresoSinFactura()) && _LinEOS != null && _LinEOS.Rows.Count > 0)
            {
                IRespuestaFactura loRespuestaFactura = null;
                foreach (DataRow drRow in _LinEOS.Rows)
                {
                    // Each LINEOS row supplies its own account, invoice key and ID, so one entry
                    // can produce several book records.
                    loRespuestaFactura = GetRespuestaFactura(_Libro, GetMotivo(), Convert.ToString(drRow["CUENTA"]));
                    loRespuestaFactura._Factura = EsGastoSinFactura() ? GetFacturaGastosSinFactura(drRow) : GetFacturaIngresoSinFactura(drRow);
                    loRespuestaFactura._IdentificacionFactura = EsGastoSinFactura() ? GetIdentificacionFacturaGastosSinFactura(drRow) : GetIdentificacionFacturaIngresosSinFactura(drRow);
                    oRespuestas.Add(loRespuestaFactura);
                }
            }
            else if (esAsientoOperacionSeguro())
            {
                // For insurance, the identification comes from the first book row with the entry's
                // account and operation; it stays empty when there is none.
                IRespuestaFactura loRespuestaFactura = GetRespuestaFactura(_Libro, GetMotivo(), _CuentaAsiento);
                //Hay que buscar en el libro el primer registro con lo códigos de Cuenta y Operación
                ILibroFila loLibroFiltrado = _Libro._Filas.Where(f => f._Codigo == _CuentaAsiento && ((IDatosIVA)f)._Operacion == (_Documento as Asientos)._Operacion).ToList().FirstOrDefault();
                if (loLibroFiltrado != null)
                {
                    loRespuestaFactura._IdentificacionFactura = loLibroFiltrado._IdentificacionFactura;
                }
                oRespuestas.Add(loRespuestaFactura);
            }
            else
            {
                oRespuestas.Add(GetRespuestaFactura(_Libro, GetMotivo(), _CuentaAsiento));
            }
            return oRespuestas;
        }

        /// <summary>
        /// For example, a RECC payment gives "Pago eliminado.En el próximo envío se notificará la
        /// baja."
        /// </summary>
        private string GetMotivo()
        {
            return (EsCobroRECC() ? "Cobro eliminado" : EsPagoRECC() ? "Pago eliminado" : "Factura eliminada") + ".En el próximo envío se notificará la baja.";
        }

        /// <summary>
        /// Returns the client for a sale, the supplier for a purchase, the first RECC row's account
        /// for RECC, and an empty string for other kinds.
        /// </summary>
        private string GetCuenta()
        {
            if (EsAsientoFacturaVenta())
            {
                return (_Documento as Asientos)._Cuenta_Cliente();
            }
            else if (EsAsientoFacturaCompra())
            {
                return (_Documento as Asientos)._Cuenta_Proveedor();
            }
            else if (EsCobroRECC() || EsPagoRECC())
            {
                return GetDatosIvaRECC<string>("CUENTA");
            }
            return "";
        }

        /// <summary>
        /// RECC invoice comes first, then the EOS keys (when LINEOS rows exist), then the asset
        /// guid; anything else uses the document's invoice number.
        /// </summary>
        private string GetFactura()
        {
            if (EsCobroRECC() || EsPagoRECC())
            {
                return GetDatosIvaRECC<string>("FACTURA");
            }
            else if (EsIngresoSinFactura() && _LinEOS != null && _LinEOS.Rows.Count > 0)
            {
                return GetFacturaIngresoSinFactura();
            }
            else if (EsGastoSinFactura() && _LinEOS != null && _LinEOS.Rows.Count > 0)
            {
                return GetFacturaGastosSinFactura();
            }
            else if (EsRegularizacionBien())
            {
                return GetDatosBienes<string>("IDFACTURA");
            }
            return _Documento._Factura;
        }

        /// <summary>
        /// Only EOS entries with LINEOS rows have an identification; others get an empty string.
        /// </summary>
        private string GetIdentificacionFactura()
        {
            if (EsIngresoSinFactura() && _LinEOS != null && _LinEOS.Rows.Count > 0)
            {
                return GetIdentificacionFacturaIngresosSinFactura();
            }
            else if (EsGastoSinFactura() && _LinEOS != null && _LinEOS.Rows.Count > 0)
            {
                return GetIdentificacionFacturaGastosSinFactura();
            }
            return "";
        }

        /// <summary>
        /// Key "&lt;income type&gt;.&lt;FECHA as dd-MM-yyyy&gt;.&lt;MODIAE&gt;.&lt;LINEA&gt;" from
        /// the given row or, when none is given, the first LINEOS row; the cast needs _Libro to be
        /// a LibroEmitidasIngresosSinFactura or it throws.
        /// </summary>
        private string GetFacturaIngresoSinFactura(DataRow dtRow = null)
        {
            return $"{((LibroEmitidasIngresosSinFactura)_Libro).ObtenerTipoIngresoXML(this.GetDatosLinEOS<string>("CUENTA", dtRow))}.{this.GetDatosLinEOS<DateTime>("FECHA", dtRow).ToString("dd-MM-yyyy")}.{this.GetDatosLinEOS<string>("MODIAE", dtRow).Trim()}.{this.GetDatosLinEOS<decimal>("LINEA", dtRow)}";
        }

        /// <summary>
        /// The row's ID column, trimmed, identifies the income record.
        /// </summary>
        private string GetIdentificacionFacturaIngresosSinFactura(DataRow dtRow = null)
        {
            return this.GetDatosLinEOS<string>("ID", dtRow).Trim() ?? "";
        }

        /// <summary>
        /// Expense key "&lt;FECHA as dd-MM-yyyy&gt;.&lt;MODIAE&gt;.&lt;CUENTAIG&gt;.&lt;LINEA&gt;",
        /// built from the given row or the first LINEOS row; unlike the income key it needs no
        /// particular book type.
        /// </summary>
        private string GetFacturaGastosSinFactura(DataRow dtRow = null)
        {
            return $"{this.GetDatosLinEOS<DateTime>("FECHA", dtRow).ToString("dd-MM-yyyy")}.{this.GetDatosLinEOS<string>("MODIAE", dtRow).Trim()}.{this.GetDatosLinEOS<string>("CUENTAIG", dtRow).Trim()}.{this.GetDatosLinEOS<decimal>("LINEA", dtRow)}";
        }

        /// <summary>
        /// The row's ID column, trimmed, identifies the expense record.
        /// </summary>
        private string GetIdentificacionFacturaGastosSinFactura(DataRow dtRow = null)
        {
            return this.GetDatosLinEOS<string>("ID", dtRow).Trim() ?? "";
        }

        /// <summary>
        /// Returns the default of T while the document has no number, because _Bienes is then null.
        /// </summary>
        private T GetDatosBienes<T>(string tcCampo)
        {
            return _Bienes == null ? default(T) : GetDatos<T>(_Bienes, tcCampo);
        }

        /// <summary>
        /// Always reads the first RECC row.
        /// </summary>
        private T GetDatosIvaRECC<T>(string tcCampo)
        {
            return GetDatos<T>(_IvaRecc, tcCampo);
        }

        /// <summary>
        /// A given row is read directly; otherwise the first LINEOS row is used, which can run the
        /// LINEOS query.
        /// </summary>
        private T GetDatosLinEOS<T>(string tcCampo, DataRow dtRow = null)
        {
            if (dtRow == null)
            {
                return GetDatos<T>(_LinEOS, tcCampo);
            }
            return GetDatos<T>(dtRow, tcCampo);
        }

        /// <summary>
        /// Returns default(T) when the table is empty or lacks the column; Field&lt;T&gt; returns
        /// null for DBNull when T is a reference type.
        /// </summary>
        private T GetDatos<T>(DataTable toDt, string tcCampo)
        {
            if (toDt.Rows.Count <= 0 || !toDt.Columns.Contains(tcCampo))
            {
                return default(T);
            }
            return toDt.Rows[0].Field<T>(tcCampo);
        }

        /// <summary>
        /// Checks the row's owning table for rows and the column before reading that row's value.
        /// </summary>
        private T GetDatos<T>(DataRow toDt, string tcCampo)
        {
            if (toDt.Table.Rows.Count <= 0 || !toDt.Table.Columns.Contains(tcCampo))
            {
                return default(T);
            }
            return toDt.Field<T>(tcCampo);
        }

        /// <summary>
        /// SinCargar marks a cache not yet computed; _IvaRecc sets No, and _CobroPagoRecc sets Pago
        /// or Cobro from the first row's TIPO.
        /// </summary>
        private enum CobroPagoRecc 
        {
            SinCargar = 0,
            No = 1,
            Pago = 2,
            Cobro = 3
        }

        /// <summary>
        /// Public so callers of _GastoIngresoSinFactura can compare its result.
        /// </summary>
        public enum GastoIngresoSinFactura
        {
            SinCargar = 0,
            No = 1,
            Gasto = 2,
            Ingreso = 3
        }

        /// <summary>
        /// Pendiente until the Before phase of a delete decides; No after the After phase has run.
        /// </summary>
        private enum eActualizar
        {
            Pendiente = 0,
            No = 1,
            Si = 2
        }

        public ExtensionAsientos() : base()
        {
        }
    }
}
