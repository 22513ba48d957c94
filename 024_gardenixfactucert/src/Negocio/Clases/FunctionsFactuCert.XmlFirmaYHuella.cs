/*
 * Builds and signs the certification XML for sales invoices, tickets, self-invoices, events and
 * cancellations, and works out the fingerprint and chaining data kept with each record.
 * _GenerarXmlFirmar first gathers the previous document's data, either from the chain lookup or,
 * for a non-VeriFactu recertification, from stored values. It fills a Certification_XML_Parameters
 * object and calls the shared generator in CertificationControler.Instance.Methods, then copies
 * the results (file path, code, QR, signature, VeriFactu totals) back into the caller's parameter
 * object. _GenerarXmlAnulacionFirmar follows the same steps for cancellations through
 * createXMLAnulacion. Smaller helpers choose the PRE/PRO environment, list companies with the
 * add-on active and build fingerprints from series, number, date and signature.
 */
#region Includes de referencias
using Newtonsoft.Json;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Enums;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.functions;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using gardenix.fendezo.Negocio.Clases;
#endregion

namespace gardenix.factucert.Negocio.Clases {
    public static partial class FunctionsFactuCert {
        /// <summary>
        /// Returns the codes of companies whose add-on configuration row is active, already
        /// registered at the current moment and not yet deregistered, optionally limited to the
        /// given certification systems. The list is empty, never null, when the query fails or
        /// matches nothing.
        /// </summary>
        public static List<string> _EmpresasCertificacionActivo(List<SistemasFacturacionCertificada> toListSistema) {
            var tdtQuery = new DataTable();
            List<string> lstEmpresas = new List<string>();
            string cSistemasCertificacion = string.Empty;

            // A null or empty system list adds no system filter, so every system counts. One
            // system gives " and c.sistema = N". Several give " and c.sistema in (N1,N2,...)",
            // using each enum's integer value joined by commas.
            if (toListSistema != null && toListSistema.Count > 0) {
                if (toListSistema.Count == 1) {
                    cSistemasCertificacion = " and c.sistema = " + ((int)toListSistema[0]).ToString();
                } else {
                    cSistemasCertificacion = string.Join(",", toListSistema.Select(s => (int)s).ToArray());
                    cSistemasCertificacion = " and c.sistema in (" + cSistemasCertificacion + ")";
                }
            }

            // The current time is sent once as @fechahoy, formatted day-first with seconds and
            // typed as DateTime. The same instant is then used for both the registration check and
            // the deregistration check.
            var lstParametrosQuery = new List<DB.QueryParams> {
                new DB.QueryParams("@fechahoy", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime)
            };

            // A row qualifies when activar = 1, fec_alta is not later than now, and either baja =
            // 0 or baja = 1 with a fec_baja still in the future. For example, a company
            // deregistered with fec_baja set to tomorrow is still returned today. Rows come back
            // ordered by codigo.
            if (DB.SQLExecParams(@"SELECT e.codigo, e.nombre FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + @" e
                              INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + @" c on c.empresa = e.codigo  
                              WHERE c.activar = 1 " + cSistemasCertificacion + @" and c.fec_alta <= @fechahoy and (c.baja = 0 or (c.baja = 1 and c.fec_baja > @fechahoy)) order by codigo",
                                        ref tdtQuery,
                                        lstParametrosQuery) && tdtQuery.Rows.Count > 0) {
                // Only the codigo column goes into the result list, so the returned order follows
                // the ORDER BY above.
                lstEmpresas = tdtQuery.AsEnumerable().Select(e => e.Field<string>("codigo")).ToList();
            }

            // The table is disposed whether or not the query found rows, because this line is
            // reached on both outcomes of the if.
            FUNCTIONS._DisposeDatatable(tdtQuery);

            return lstEmpresas;
        }

        /// <summary>
        /// Builds the same kind of system filter as _EmpresasCertificacionActivo, but without the
        /// leading "and " and the "c." alias, and hands it to the data-access object that does the
        /// clearing. A null or empty list sends an empty string, and how that is handled is left to
        /// IGestionAddonDA.
        /// </summary>
        internal static void LimpiarTablaCfgAddon(string articuloSage, List<SistemasFacturacionCertificada> listSistemas, IGestionAddonDA gestionAddonDA) {
            string tcSistemasCertificacion = string.Empty;
            if (listSistemas != null && listSistemas.Count > 0) {
                if (listSistemas.Count == 1) {
                    tcSistemasCertificacion = " sistema = " + ((int)listSistemas[0]).ToString();
                } else {
                    tcSistemasCertificacion = string.Join(",", listSistemas.Select(s => (int)s).ToArray());
                    tcSistemasCertificacion = " sistema in (" + tcSistemasCertificacion + ")";
                }
            }
            gestionAddonDA.LimpiarTablaCfgAddon(tcSistemasCertificacion);
        }

        /// <summary>
        /// Devuelve el entorno de facturación a tratar, PRE o PRO en función de la variable de config.ini
        /// o si no existe de la opción de la empresa
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa de la que obtener el entorno, si no la empresa en uso</param>
        /// <returns>Devuelve "PRE" o "PRO" dependiendo si es PRE o PRODUCCION respectivamente</returns>
        public static string _GetEntorno(string tcEmpresa) {
            return getEntorno(tcEmpresa);
        }//_GetEntorno(tcEmpresa)

        /// <summary>
        /// Devuelve el entorno de facturación a tratar, PRE o PRO en función de la variable de config.ini
        /// o si no existe de la opción de la configuración del addon
        /// </summary>
        /// <returns>Devuelve "PRE" o "PRO" dependiendo si es PRE o PRODUCCION respectivamente</returns>
        public static string _GetEntorno() {
            // An empty company code makes getEntorno fall back to the loaded add-on configuration
            // rather than a per-company database lookup.
            return getEntorno("");
        }//_GetEntorno()

        /// <summary>
        /// Resolves the environment in this order. A non-blank config.ini value wins. Otherwise,
        /// with no company, _EntornoEnvio from the loaded configuration is used. With a company,
        /// TIPOENVIO is read from that company's CFG_ADDON row. A number equal to TipoEnvio.PRE
        /// gives "PRE", and any other number gives "PRO".
        /// </summary>
        private static string getEntorno(string tcEmpresa) {
            // Only trailing spaces are trimmed, so the config.ini value must be exactly "PRE" or
            // "PRO" apart from them. "PRO " passes, while " PRO" or "pro" reaches the exception
            // below.
            string cEntorno = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_TICKETBAI]",
                                                      "",
                                                      "").TrimEnd();
            if (string.IsNullOrWhiteSpace(cEntorno)) {
                if (string.IsNullOrWhiteSpace(tcEmpresa)) {
                    cEntorno = FACTUCERT._FactuCertConfig._EntornoEnvio == Convert.ToInt32(TipoEnvio.PRE) ? "PRE" : "PRO";
                } else {
                    cEntorno = Convert.ToInt32(DB.SQLValor("CFG_ADDON", "EMPRESA", tcEmpresa, "TIPOENVIO", "FACTUCERT")) == Convert.ToInt32(TipoEnvio.PRE) ? "PRE" : "PRO";
                }
            }

            // Only a config.ini value can fail this check, because both fallback branches above
            // always produce exactly "PRE" or "PRO". The method throws NotSupportedException
            // rather than guessing an environment.
            if (!cEntorno.Equals("PRE") && !cEntorno.Equals("PRO")) {
                throw new NotSupportedException("El valor " + cEntorno + " no es válido para la etiqueta ENVIO_FICHEROS_TICKETBAI del config.ini");
            }

            return cEntorno;
        }//getEntorno(tcEmpresa)

        #region _GenerarXmlFirmar

        /// <summary>
        ///     Función que sirve para generar el archivo XML y firmarlo según el fichero que le llegue por parámetros.
        ///     Si se recertifica los parámetros que lo diferencian son el IdFactura, o Id Factura y generalmente el NumSerieFactura
        /// </summary>
        /// <param name="toParametros">Objeto con todos los parámetros necesarios para la firma de la factura</param>
        /// <returns>Devuelve true/false si la firma se ha realizado correctamente o no</returns>
        public static bool _GenerarXmlFirmar(ParamGenerarXmlFirmar toParametros) {
            // llFirmado starts true and holds the result of each step in turn. The first step that
            // sets it to false makes the method return at once, with _MensajeError describing the
            // failure.
            bool llFirmado = true;
            var lcNumDocumentoAnterior = string.Empty;
            // The previous-document type starts as the current document's own type. Only the
            // obtenerDatosDocumentoAnterior branch overwrites it.
            var lcTipoDocumentoAnterior = toParametros._TipoDocumentoCertificar;
            var lcSerieDocumentoAnterior = string.Empty;
            var lcNumDocumentoCertificado = string.Empty;
            DateTime? ldFechaDocumentoAnterior = null;
            var lcErrorRetorno = string.Empty;
            string cFirmaAeat = string.Empty;
            var lcHuellaDocumentaAnterior = string.Empty;
            var llDestinatarioFactura = false;
            DateTime? ldFechaExpedFactura = null;
            var lcTipoRectificativa = string.Empty;
            // The certification time is passed by ref to the lookup, which may adjust it. Whatever
            // value it ends with is written back to toParametros after the branch.
            DateTime? ldHoraCertificacion = toParametros._HoraCertificacion;

            try {
                // A new certification, or any certification while VeriFactu is active, reads the
                // previous document through the chain lookup. Only a recertification without
                // VeriFactu reuses the values already stored for the invoice.
                if (!toParametros._Recertificacion || (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)) {
                    string tcOficina = string.Empty;//Para TBAI se pasa por si es una autofactura que la oficina de la factura venta es diferente de la factura de compra
                    // For a self-invoice, the purchase generator's _CliPro is sent as the office
                    // value. Every other document type sends an empty office.
                    if (toParametros._TipoDocumentoCertificar == TipoDocumentoCertificar.Autofactura) {
                        tcOficina = (toParametros._AsientosFacturasCompraGenerador as brinoria.contabilidad.AsientosFacturasGenerador)._CliPro;
                    }
                    // The out values describe the previous document in the chain: certified
                    // number, type, number, series, date, fingerprint and signature. They also say
                    // whether the invoice is numbered through the recipient fields, and give its
                    // issue date and rectification type.
                    llFirmado = obtenerDatosDocumentoAnterior(toParametros._FechaHoraServidor,
                                                                toParametros._TipoDocumentoCertificar,
                                                                toParametros._Ejercicio,
                                                                toParametros._Empresa,
                                                                toParametros._NumDocumentoCertificado,
                                                                toParametros._Letra,
                                                                tcOficina,
                                                                toParametros._TerminalParaEnvioBajaVerifactu,
                                                                ref ldHoraCertificacion,
                                                                out lcNumDocumentoCertificado,
                                                                out lcTipoDocumentoAnterior,
                                                                out lcNumDocumentoAnterior,
                                                                out lcSerieDocumentoAnterior,
                                                                out ldFechaDocumentoAnterior,
                                                                out lcHuellaDocumentaAnterior,
                                                                out cFirmaAeat,
                                                                out lcErrorRetorno,
                                                                out llDestinatarioFactura,
                                                                out ldFechaExpedFactura,
                                                                out lcTipoRectificativa);
                    if (!llFirmado) {
                        toParametros._MensajeError = lcErrorRetorno;
                        return false;
                    }
                } else {
                    //Si es una recertificación coger los valores de la factura que ya existía guardados en TTRIBFAC
                    llFirmado = obtenerDatosDocumentoAnteriorFromHuellAnt(toParametros._TipoDocumentoCertificar,
                                                                            toParametros._Ejercicio,
                                                                            toParametros._Empresa,
                                                                            toParametros._NumDocumentoCertificado,
                                                                            toParametros._Letra,
                                                                            out lcNumDocumentoAnterior,
                                                                            out lcSerieDocumentoAnterior,
                                                                            out ldFechaDocumentoAnterior,
                                                                            out cFirmaAeat,
                                                                            out lcHuellaDocumentaAnterior,
                                                                            out lcErrorRetorno,
                                                                            out lcTipoRectificativa);
                    if (!llFirmado) {
                        toParametros._MensajeError = lcErrorRetorno;
                        return false;
                    }
                }

                // Written back unconditionally, so the caller always sees the time used to build
                // the XML below.
                toParametros._HoraCertificacion = ldHoraCertificacion;

                var _certification_XML_Parameters = new Certification_XML_Parameters();

                //Recoger los datos modificables que haya cumplimentado el usuario para la recertificación
                if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && toParametros._RecertificacionVerifactu) {
                    _certification_XML_Parameters.DatosModificables = new DatosModificablesFraCertifVerifactu();
                    _certification_XML_Parameters.DatosModificables._Clonar(toParametros._DatosModificablesVerifactu);
                }

                _certification_XML_Parameters.NumDocumentoBorrador = toParametros._NumDocumentoBorrador;

                //Para la recertificación verifactu hay que pasar siempre el número de la certificación porque es un dato
                //que puede estar cambiado por el usuario.
                if (toParametros._RecertificacionVerifactu || toParametros._TipoDocumentoCertificar == TipoDocumentoCertificar.Autofactura) {
                    _certification_XML_Parameters.NumDocumentoCertificado = toParametros._NumDocumentoCertificado;
                }

                // For a new certification whose previous document is neither a ticket nor numbered
                // through the recipient fields, the stored number is taken as a two-character
                // series followed by the number. It is split, and the number is left-padded with
                // spaces to eight characters. For example, "AB123" becomes series "AB" and number
                // "     123" (five spaces). A value shorter than two characters throws, and the
                // catch below turns that into a false result.
                if (!toParametros._Recertificacion && !string.IsNullOrWhiteSpace(lcNumDocumentoAnterior)
                    && lcTipoDocumentoAnterior != TipoDocumentoCertificar.Ticket && !llDestinatarioFactura) {
                    lcSerieDocumentoAnterior = lcNumDocumentoAnterior.Substring(0, 2);
                    lcNumDocumentoAnterior = lcNumDocumentoAnterior.Substring(2).PadLeft(8, ' ');
                }

                //Parámetros que se usan para recertificar.
                _certification_XML_Parameters.SerieDocumentoAnterior = lcSerieDocumentoAnterior;
                _certification_XML_Parameters.NumDocumentoAnterior = lcNumDocumentoAnterior;
                _certification_XML_Parameters.FechaDocumentoAnterior = ldFechaDocumentoAnterior;
                _certification_XML_Parameters.FirmaDocumentoAnterior = cFirmaAeat;
                
                /**
                 *  Firma Guid
                 **/
                //Si no nos viene informado el Guid se genera uno nuevo.
                _certification_XML_Parameters.HoraCertificacion = toParametros._HoraCertificacion.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                // A newly generated identifier is stored back into toParametros, so the caller
                // keeps the same uppercase Guid that went into the XML.
                if (string.IsNullOrWhiteSpace(toParametros._Guid_Id)) {
                    toParametros._Guid_Id = Guid.NewGuid().ToString().ToUpper();
                }

                _certification_XML_Parameters.IdFc = toParametros._Guid_Id;

                // The external reference follows the same rule: a blank value is replaced by a new
                // uppercase Guid, which is also written back for the caller.
                if (string.IsNullOrWhiteSpace(toParametros._RefExterna)) {
                    toParametros._RefExterna = Guid.NewGuid().ToString().ToUpper();
                }

                _certification_XML_Parameters.RefExterna = toParametros._RefExterna;

                // Self-invoice handling in the generator is switched on from the document type
                // alone.
                _certification_XML_Parameters.TratamientoAutofactura = toParametros._TipoDocumentoCertificar == TipoDocumentoCertificar.Autofactura;
                _certification_XML_Parameters.Terminal = toParametros._TerminalParaEnvioBajaVerifactu;

                // Each document type uses its own generator input. Any type not listed here calls
                // no generator and leaves llFirmado true.
                switch (toParametros._TipoDocumentoCertificar) {
                    case TipoDocumentoCertificar.Factura:
                        llFirmado = CertificationControler.Instance.Methods.GenerarXmlFirmado(toParametros._AsientosFacturasVentaGenerador._ListaAlbaranesFacturarGenerador,
                                                                                                (toParametros._AsientosFacturasVentaGenerador as brinoria.contabilidad.AsientosFacturasGenerador),
                                                                                                ref _certification_XML_Parameters);
                        break;
                    case TipoDocumentoCertificar.Ticket:
                        // A ticket is wrapped in a one-element list and has no accounting
                        // generator, so null is passed in that position.
                        llFirmado = CertificationControler.Instance.Methods.GenerarXmlFirmado(new List<obveVanTPV>() { toParametros._Ticket },
                                                                                              null,
                                                                                              ref _certification_XML_Parameters);
                        break;
                    case TipoDocumentoCertificar.Autofactura:
                        llFirmado = CertificationControler.Instance.Methods.GenerarXmlFirmado(toParametros._AsientosFacturasCompraGenerador._ListaAlbaranesFacturarGenerador,
                                                                                                (toParametros._AsientosFacturasCompraGenerador as brinoria.contabilidad.AsientosFacturasGenerador),
                                                                                                ref _certification_XML_Parameters);
                        break;
                    default:
                        break;
                }

                // When generation fails, the error text is taken from the shared generator
                // instance, which holds the message of its most recent call.
                if (!llFirmado) {
                    toParametros._MensajeError = CertificationControler.Instance.Methods.ErrorMessage;
                    return false;
                }

                // The generator's response is checked against the previous series and number that
                // were sent and against the certified number. This happens only after a successful
                // generation.
                llFirmado = validarParametrosRespuestaFirmaXml(toParametros._TipoDocumentoCertificar,
                                                               lcSerieDocumentoAnterior,
                                                               lcNumDocumentoAnterior,
                                                               toParametros._NumDocumentoCertificado,
                                                               out lcErrorRetorno);
                if (!llFirmado) {
                    toParametros._MensajeError = lcErrorRetorno;
                    return false;
                }

                // The outputs are read from the shared generator instance straight after the
                // generation call. Another generation call before this point would replace them.
                toParametros._RutaFicheroXmlGenerado = CertificationControler.Instance.Methods.GeneratedXMLFile;
                toParametros._TBAI = CertificationControler.Instance.Methods.GeneratedCode;
                toParametros._QRTBAI = CertificationControler.Instance.Methods.GeneratedQR;
                toParametros._Firma = CertificationControler.Instance.Methods.GeneratedSignature;

                if (FACTUCERT._FactuCertConfig != null) {
                    // Totals, dates, invoice type and chaining data are copied back only when the
                    // configured system is VeriFactu or Requerido. TicketBai-style systems skip
                    // this block.
                    if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) || FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido)) {
                        toParametros._NumSerieFactura = _certification_XML_Parameters.NumSerieFactura;
                        toParametros._FechaOperacion = _certification_XML_Parameters.FechaOperacion;
                        toParametros._FechaExpedFactura = _certification_XML_Parameters.FechaExpedFactura;
                        toParametros._CuotaTotal = _certification_XML_Parameters.CuotaTotal;
                        toParametros._ImporteTotal = _certification_XML_Parameters.ImporteTotal;
                        toParametros._TipoFactura = _certification_XML_Parameters.TipoFactura;
                        string lcNumDocumentCert = "";
                        string lcSerieDocumentCert = "";

                        //COMM_TYPE_IDENTIFIER = "R")
                        // 4 - Factura Rectificativa.
                        // 5 - Factura Rectificativa en una factura simplificada.
                        // 6 - Factura Rectificativa en factura emitida sin identificación destinatario.
                        // 7 - Factura Rectificativa en factura emitida en sustitución de factura s bre de albarán.
                        if (lcTipoRectificativa == "4" || lcTipoRectificativa == "5"
                        || lcTipoRectificativa == "6" || lcTipoRectificativa == "7") {
                            // For rectification types 4 to 7, series and number are looked up as
                            // separate values. For any other value, including empty, they are
                            // joined into one key with an empty series. For example, "AB" and "
                            // 123" become "AB     123".
                            lcNumDocumentCert = _certification_XML_Parameters.NumDocumentoAnterior;
                            lcSerieDocumentCert = _certification_XML_Parameters.SerieDocumentoAnterior;
                        } else {
                            lcNumDocumentCert = _certification_XML_Parameters.SerieDocumentoAnterior + _certification_XML_Parameters.NumDocumentoAnterior;
                        }

                        // When the registry record is found, its Huella replaces the
                        // previous-record fingerprint inside the chaining data and its TipoReg is
                        // kept as text. When no record is found, the chaining data keeps what the
                        // generator set, and the type stays "".
                        CertificationDA loCertificationDA = new CertificationDA();
                        EstvericerDTO loEstvericer = loCertificationDA.ObtenerRegistroEstvericert(toParametros._Empresa, lcNumDocumentCert, lcSerieDocumentCert, toParametros._Ejercicio);
                        var lcTipoRegCert = "";
                        if (loEstvericer != null) {
                            _certification_XML_Parameters.Encadena.Item_RegistroAnterior.Huella = loEstvericer.Huella;
                            lcTipoRegCert = Convert.ToString(loEstvericer.TipoReg);
                        }

                        // The chaining string is built from the filled parameters. The third
                        // argument is "S" when the lookup returned no rectification type and ""
                        // otherwise.
                        toParametros._Encadena = obtenerEncadenaDocumento(_certification_XML_Parameters, lcTipoRegCert, string.IsNullOrEmpty(lcTipoRectificativa) ? "S" : "");
                        // The fingerprint kept for the registry is the generator's GeneratedCode,
                        // which is the same value already stored in _TBAI above.
                        toParametros._HuellaEsvericer = CertificationControler.Instance.Methods.GeneratedCode;
                    }

                }

                //Calcular hash.
                toParametros._Huella = obtenerHuellaDocumento(toParametros);

                toParametros._HuellaDocumentoAnterior = lcHuellaDocumentaAnterior;

                // "PRE" maps to send type 1 and "PRO" to 2. An invalid config.ini value makes
                // _GetEntorno throw, which the catch below handles.
                int lnTipoEnvio = _GetEntorno().Equals("PRE") ? 1 : 2;
                toParametros._TipoEnvio = lnTipoEnvio;
                toParametros._NombreClienteFinal = _certification_XML_Parameters.NombreClienteFinal;

            } catch (Exception loex) {
                // Any exception on the way is logged, its message goes to _MensajeError, and the
                // method returns false instead of throwing.
                DB.Registrar_Error(loex);
                llFirmado = false;
                toParametros._MensajeError = loex.Message;
            }

            return llFirmado;
        }//_GenerarXmlFirmar(toParametros)


        /// <summary>
        /// Generates the signed XML for an event. With VeriFactu active, it calls the generator
        /// directly. Otherwise it temporarily sets the shared _Sistema to 3 and, when a company is
        /// given, the global "wc_empresa" to that company. It then calls the generator and restores
        /// both values. Other code reading these shared values during the call sees the temporary
        /// ones.
        /// </summary>
        public static bool _GenerarXmlFirmarEvento(ParamGenerarXmlFirmarEvento toParametros) {

            bool llFirmado = true;

            try {
                if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu) {
                    llFirmado = CertificationControler.Instance.Methods.GenerarXmlFirmadoEvento(toParametros);
                } else {
                    int nSistema = FACTUCERT._FactuCertConfig._Sistema;
                    // The current company code is read before it is switched, because the restore
                    // step needs the original value.
                    string tcEmpresaActual = ((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._Codigo;
                    FACTUCERT._FactuCertConfig._Sistema = 3;
                    // The company is only switched when one is given, and the restore step checks
                    // the same condition, so the global is never overwritten with an unrelated
                    // value.
                    if (!string.IsNullOrWhiteSpace(toParametros._Empresa)) {
                        brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", toParametros._Empresa);
                    }

                    // The restore steps below run even if this call throws, so the shared system
                    // value and the company are always put back.
                    try {
                        llFirmado = CertificationControler.Instance.Methods.GenerarXmlFirmadoEvento(toParametros);
                    } finally {
                        FACTUCERT._FactuCertConfig._Sistema = nSistema;
                        if (!string.IsNullOrWhiteSpace(toParametros._Empresa)) {
                            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", tcEmpresaActual);
                        }
                    }
                }
            } catch (Exception ex) {
                // Errors from either branch, including ones rethrown after the restore step, are
                // logged and reported through _MensajeError with a false result.
                DB.Registrar_Error(ex);
                llFirmado = false;
                toParametros._MensajeError = ex.Message;
            }

            return llFirmado;

        }//_GenerarXmlFirmarEvento(toParametros)

        #endregion

        #region _GenerarXmlAnulacionFirmar

        /// <summary>
        ///     Función que sirve para generar el archivo XML y firmarlo según el fichero que le llegue por parámetros
        /// </summary>
        /// <param name="toParametros">Objeto con todos los parámetros necesarios para la firma de la factura</param>
        /// <returns>Devuelve true/false si la firma se ha realizado correctamente o no</returns>
        public static bool _GenerarXmlAnulacionFirmar(ParamGenerarXmlAnulacionFirmar toParametros) {
            // Prepares the cancellation of an invoice. It looks up the previous record in the
            // chain and, under VeriFactu, may replace it with the origin document's data from
            // remoteInfo. It then passes the resulting previous fingerprint to createXMLAnulacion,
            // whose boolean result is returned.
            DateTime? ldHoraCertificacion = toParametros._HoraCertificacion;
            var lcErrorRetorno = string.Empty;
            string cFirmaAeat = string.Empty;
            var lcNumDocumentoAnterior = string.Empty;
            var lcTipoDocumentoAnterior = TipoDocumentoCertificar.Factura;
            var lcSerieDocumentoAnterior = string.Empty;
            var lcNumDocumentoCertificado = string.Empty;
            var lcHuellaDocumentaAnterior = string.Empty;
            DateTime? ldFechaDocumentoAnterior = null;
            var lcTipoRectificativa = string.Empty;
            var llDestinatarioFactura = false;
            // The local terminal comes from the global "wc_terminal". The same value is compared
            // again further down.
            var lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            // The lookup treats the document as an invoice with an empty series and office, and
            // uses the current terminal. Only its out values are used here.
            obtenerDatosDocumentoAnterior(toParametros._HoraCertificacion,
                                          TipoDocumentoCertificar.Factura,
                                          toParametros._Ejercicio,
                                          toParametros._Empresa,
                                          toParametros._NumDocumentoCertificado,
                                          "",
                                          "",
                                          lcTerminal,
                                          ref ldHoraCertificacion,
                                          out lcNumDocumentoCertificado,
                                          out lcTipoDocumentoAnterior,
                                          out lcNumDocumentoAnterior,
                                          out lcSerieDocumentoAnterior,
                                          out ldFechaDocumentoAnterior,
                                          out lcHuellaDocumentaAnterior,
                                          out cFirmaAeat,
                                          out lcErrorRetorno,
                                          out llDestinatarioFactura,
                                          out DateTime? ldFechaExpedFactura,
                                          out lcTipoRectificativa);

            // The certification time is only replaced when the lookup changed it.
            // createXMLAnulacion later needs it to have a value.
            if (ldHoraCertificacion != toParametros._HoraCertificacion) {
                toParametros._HoraCertificacion = ldHoraCertificacion;
            }

            //Si se está solicitando la anulación de un registro de un terminal local distinto al del documento a anular,
            //pero generado la última vez en mi terminal, tiene obligatoriamente que obtener la huella del propio registro 
            //que se genera al anular y la del documento que vendrán indicadas en el fichero remoteInfo en la propiedad 
            //AnulacionDocumentoTerminalOrigen.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu) {
                // The current environment is converted to its TipoEnvio number so it can be
                // compared with the send type recorded for the origin document.
                int lnTipoEnvio = Convert.ToString(_GetEntorno()) == "PRE" ? Convert.ToInt32(TipoEnvio.PRE) : Convert.ToInt32(TipoEnvio.PRO);
                // obtenemos la huella del propio registro solo si el remoteInfo es generado por el mismo terminal y el mismo entorno
                if (toParametros._DocuOrigenTerminal == Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))
                        && toParametros._DocuOrigenTipoEnvio == lnTipoEnvio) {

                    // Both dates must be present for the override. For example, an origin
                    // certification at 10:05 against a previous invoice issued at 10:00 takes the
                    // remoteInfo values. An equal or earlier time keeps the values from the
                    // lookup.
                    if (toParametros._DocuOrigenHoraCertificacion != null && ldFechaExpedFactura != null) {
                        // Solo cogemos la hora cuando es posterior al documento, si es posterior es porque lo hemos certificado en nuestro
                        // terminal y es el mas actual.
                        if (toParametros._DocuOrigenHoraCertificacion > ldFechaExpedFactura) {
                            // The chain position is rebuilt from the document being cancelled: its
                            // own number, an empty series, its invoice date, and the fingerprint
                            // and signature stored in remoteInfo.
                            lcNumDocumentoCertificado = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                            lcTipoDocumentoAnterior = TipoDocumentoCertificar.Factura;
                            lcNumDocumentoAnterior = toParametros._NumDocumentoCertificado;
                            lcSerieDocumentoAnterior = "";
                            ldFechaDocumentoAnterior = toParametros._oFactura._Cabecera._FechaFac;
                            lcHuellaDocumentaAnterior = toParametros._DocuOrigenHuella;
                            cFirmaAeat = toParametros._DocuOrigenFirma;
                        }
                    }
                }
            }
            // Only the previous fingerprint is handed on. It comes either from the lookup or from
            // the remoteInfo override above, and an empty value makes createXMLAnulacion query the
            // registry itself.
            toParametros._HuellaDocumentoAnterior = lcHuellaDocumentaAnterior;
            return createXMLAnulacion(toParametros);
        }//_GenerarXmlAnulacionFirmar(toParametros)

        /// <summary>
        /// Builds and signs the cancellation XML. Under TicketBai only the original fingerprint,
        /// time and certified number are sent. For other systems the previous-record fingerprint
        /// and the external reference are added. On success the signature, fingerprint, file path
        /// and VeriFactu data are copied back. On failure the generated files are deleted and the
        /// generator's error is stored.
        /// </summary>
        private static bool createXMLAnulacion(ParamGenerarXmlAnulacionFirmar toParametros) {

            var llResultado = false;

            var _certification_Annulment_XML_Parameters = new Certification_Annulment_XML_Parameters {
                HuellaOriginal = toParametros._HuellaDocumentoAAnular,
                HoraCertificacion = toParametros._HoraCertificacion.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                NumDocumentoCertificado = toParametros._NumDocumentoCertificado
            };

            if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai)) {
                llResultado = CertificationControler.Instance.Methods.GenerarXmlAnulacionFirmado(ref _certification_Annulment_XML_Parameters);
            } else {
                // Solo si tenemos que obtenerla la hacemos por si estamos en el mismo terminal
                if (string.IsNullOrWhiteSpace(toParametros._HuellaDocumentoAnterior)) {
                    CertificationDA loCertificationDA = new CertificationDA();
                    EstvericerDTO loEstvericer = loCertificationDA.ObtenerUltimoRegistroEstvericert();
                    _certification_Annulment_XML_Parameters.HuellaUltimaCertificacion = loEstvericer != null 
                                                                                                    ? EstvericertEXT.ObtenerHuella(loEstvericer) 
                                                                                                    : null;
                } else {
                    // A previous fingerprint stored as text is turned back into its object form
                    // before being given to the generator.
                    _certification_Annulment_XML_Parameters.HuellaUltimaCertificacion = _HuellaDeserializar(toParametros._HuellaDocumentoAnterior);
                }

                // The cancellation's external reference is the caller's _Guid_Id. After a
                // VeriFactu or Requerido success it is overwritten with the RefExterna the
                // generator returns.
                _certification_Annulment_XML_Parameters.RefExterna = toParametros._Guid_Id;
                llResultado = CertificationControler.Instance.Methods.GenerarXmlAnulacionFirmado(ref _certification_Annulment_XML_Parameters);
            }
            if (llResultado) {

                //Calcular hash.
                toParametros._Firma = CertificationControler.Instance.Methods.GeneratedSignature;
                toParametros._Huella = ObtenerHuellaDocumento(toParametros);

                toParametros._RutaFicheroXmlGenerado = CertificationControler.Instance.Methods.GeneratedXMLFile;
                 if (FACTUCERT._FactuCertConfig != null) { 
                    if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) || FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))  
                        {
                        toParametros._NumSerieFactura = _certification_Annulment_XML_Parameters.NumSerieFactura;
                        toParametros._FechaOperacion = _certification_Annulment_XML_Parameters.FechaOperacion;
                        toParametros._FechaExpedFactura = _certification_Annulment_XML_Parameters.FechaExpedFactura;
                        toParametros._CuotaTotal = _certification_Annulment_XML_Parameters.CuotaTotal;
                        toParametros._ImporteTotal = _certification_Annulment_XML_Parameters.ImporteTotal;
                        toParametros._TipoFactura = _certification_Annulment_XML_Parameters.TipoFactura;
                        toParametros._Guid_Id = _certification_Annulment_XML_Parameters.RefExterna;
                        CertificationDA certificationDA = new CertificationDA();
                        EstvericerDTO estvericerDtoAnterior = null;
                        // The previous registry record is only looked up when the generator's
                        // chaining item refers to an earlier invoice. Otherwise, or when no record
                        // is found, the previous record type passed on is "".
                        var hasAnteriorReg = _certification_Annulment_XML_Parameters.Encadena != null
                                             && _certification_Annulment_XML_Parameters.Encadena.Item is IEncadenamientoFacturaAnteriorCom;
                        if (hasAnteriorReg) {
                            estvericerDtoAnterior = certificationDA.ObtenerRegistroEstvericert(toParametros._Empresa,
                                                                                  _certification_Annulment_XML_Parameters.Encadena.Item_RegistroAnterior.NumSerieFactura,
                                                                                  toParametros._Ejercicio);
                        }
                        var lcTypeRegAnterior = estvericerDtoAnterior is null  
                                                ? "" : Convert.ToString(estvericerDtoAnterior.TipoReg);
                        toParametros._Encadena = obtenerEncadenaAnulacionDocumento(_certification_Annulment_XML_Parameters, lcTypeRegAnterior);
                        // As with invoices, the registry fingerprint is the generator's
                        // GeneratedCode for this cancellation.
                        toParametros._HuellaEsvericer = CertificationControler.Instance.Methods.GeneratedCode;
                    }
    
                }
            } else {
                //Borro los ficheros que se haya generado con error.
                if (!string.IsNullOrWhiteSpace(CertificationControler.Instance.Methods.GeneratedXMLFile)) {
                    var lcFicheroSalida = CertificationControler.Instance.Methods.GeneratedXMLFile;
                    if (File.Exists(lcFicheroSalida)) {
                        File.Delete(lcFicheroSalida);
                    }

                    var lcDirectorioFichero = Path.GetDirectoryName(lcFicheroSalida);
                    var lcFicheroSinExtension = Path.GetFileNameWithoutExtension(lcFicheroSalida);
                    var lcRutaFicheroSinExtension = Path.Combine(lcDirectorioFichero, lcFicheroSinExtension);
                    var lcExtension = Path.GetExtension(lcFicheroSalida);

                    var lcRutaFicheroOriginal = lcRutaFicheroSinExtension + "_Original" + lcExtension;
                    if (File.Exists(lcRutaFicheroOriginal)) {
                        File.Delete(lcRutaFicheroOriginal);
                    }
                }
                
                // The error message is taken after the cleanup, still from the generator call that
                // failed.
                toParametros._MensajeError = CertificationControler.Instance.Methods.ErrorMessage;
            }

            return llResultado;
        }
        #endregion

        #region _HuellaJson

        /// <summary>
        ///     Función que obtiene la huella del documento a partir de su serie, número, fecha y firma
        /// </summary>
        /// <param name="toParametros">Objeto con todos los parámetros necesarios para la firma de la factura</param>
        /// <returns>Devuelve la huella generada</returns>
        private static string obtenerHuellaDocumento(ParamGenerarXmlFirmar toParametros) {
            string tcSerieHuella = string.Empty;
            string tcNumHuella = string.Empty;
            var ltdFechaHuella = DateTime.Today;

            switch (toParametros._TipoDocumentoCertificar) {
                case TipoDocumentoCertificar.Factura:
                    if (!toParametros._DestinatarioFactura) {
                        tcSerieHuella = toParametros._AsientosFacturasVentaGenerador._Factura.Substring(0, 2);
                        tcNumHuella = toParametros._AsientosFacturasVentaGenerador._Factura.Substring(2).Trim();
                    } else {
                        tcSerieHuella = "";
                        // Dependiendo del tipo de factura, tomamos SIIFRAMOD o SIINUMDER como número de factura
                        if (!string.IsNullOrWhiteSpace(toParametros._SIIFramod)) {
                            tcNumHuella = toParametros._SIIFramod;
                        } else if (toParametros._Operacion == 12 && !string.IsNullOrWhiteSpace(toParametros._SIINumder)) {
                            tcNumHuella = toParametros._SIINumder;
                        } else {
                            tcSerieHuella = toParametros._AsientosFacturasVentaGenerador._Factura.Substring(0, 2);
                            tcNumHuella = toParametros._AsientosFacturasVentaGenerador._Factura.Substring(2).Trim();
                        }
                    }
                    ltdFechaHuella = toParametros._AsientosFacturasVentaGenerador._Fecha_Factura;
                    break;
                case TipoDocumentoCertificar.Ticket:
                    tcSerieHuella =   toParametros._Ticket._Letra;
                    tcNumHuella = toParametros._Ticket._Numero;
                    // The ticket is cast to the generic sales document type to reach its header,
                    // and the header is cast to obveVanCab to read _Fecha.
                    ltdFechaHuella = ((obveVanCab)((brinoria.docsven.Docsven.obveVan<brinoria.docventatpv.obveVanCabTPV, brinoria.docventatpv.obveVanLinTPV, brinoria.docventatpv.obveVanPieTPV>)toParametros._Ticket)._Cabecera)._Fecha;
                    break;
                case TipoDocumentoCertificar.Autofactura:
                    tcSerieHuella = toParametros._NumDocumentoCertificado.Substring(0, 2);
                    tcNumHuella = toParametros._NumDocumentoCertificado.Substring(2).Trim();
                    ltdFechaHuella = toParametros._AsientosFacturasCompraGenerador._Fecha_Factura;
                    break;
            }

            // The signature is part of the fingerprint, so _Firma must already hold the
            // generator's signature when this runs.
            return _HuellaJson(tcSerieHuella, tcNumHuella, ltdFechaHuella, toParametros._Firma);

        }//obtenerHuellaDocumento(ParamGenerarXmlFirmar toParametros)

        /// <summary>
        ///     Función que sirve para obtener la huella a partir de los parámetros pasados
        /// </summary>
        /// <param name="toParametros">Objeto con todos los parámetros necesarios para la firma de la factura</param>
        /// <returns>Devuelve el Hash generado</returns>
        private static string ObtenerHuellaDocumento(ParamGenerarXmlAnulacionFirmar toParametros) {

            string lcSerieHuella = string.Empty;
            string lcNumHuella = string.Empty;
            var ltdFechaHuella = DateTime.Today;
            if(toParametros != null && toParametros._oFactura != null) {
                 lcSerieHuella = toParametros._oFactura._Letra.Trim(); // letra de la serie
                 lcNumHuella = toParametros._oFactura._Numero.Trim(); // numero de la factura
                ltdFechaHuella = toParametros._oFactura._Fecha; // fecha de la factura

            }
            return _HuellaJson(lcSerieHuella, lcNumHuella, ltdFechaHuella, toParametros._Firma);

        }//ObtenerHuellaDocumento(ParamGenerarXmlAnulacionFirmar toParametros)

        #endregion
        #region Funciones auxiliares

        /// <summary>
        /// Applies the same choice as the recipient-numbered case in obtenerHuellaDocumento, but
        /// reads the columns of a data row. A non-blank SIIFRAMOD is used first, then SIINUMDER
        /// when OPERACION is 12. Either way the series is cleared and the flag set, and with
        /// neither match the three ref values are left unchanged. A DBNull in SIIFRAMOD, or in
        /// SIINUMDER when it is read, makes the string cast throw InvalidCastException.
        /// </summary>
        private static void DestinatarioFactura(DataRow tdrDocumento, ref string tcSerie,
                                                ref string tcFactura, ref bool tlDestinatarioFactura) {
            // Dependiendo del tipo de factura, tomamos SIIFRAMOD o SIINUMDER como número de factura
            if (!string.IsNullOrWhiteSpace((string)tdrDocumento["SIIFRAMOD"])) {
                tcSerie = "";
                tcFactura = Convert.ToString(tdrDocumento["SIIFRAMOD"]).Trim();
                tlDestinatarioFactura = true;
            } else if (Convert.ToInt32(tdrDocumento["OPERACION"]) == 12 && !string.IsNullOrWhiteSpace((string)tdrDocumento["SIINUMDER"])) {
                tcSerie = "";
                tcFactura = tdrDocumento["SIINUMDER"].ToString().Trim();
                tlDestinatarioFactura = true;
            }
        }

        #endregion
    }
}
