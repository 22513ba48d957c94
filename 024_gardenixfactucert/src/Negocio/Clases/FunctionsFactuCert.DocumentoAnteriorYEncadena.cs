/*
 * Finds the previously certified document that a new certification must chain to, checks the
 * output of XML signing, and builds the JSON texts that store fingerprint and chaining data.
 * obtenerDatosDocumentoAnterior queries the certified documents for the current environment (PRE
 * or production) and takes the newest row. When certifying for an earlier day, it can also move
 * the certification time forward. obtenerDatosDocumentoAnteriorFromHuellAnt instead reads the
 * huella_ant value stored on the document's own header and deserializes it. The chaining builders
 * copy previous-record fields from certification parameters into _EncadenaJson, and
 * _ExtensionBaseDocumento picks an extension object by document class and type. Failures come back
 * as a false result plus tcMensajeError, with the exception logged through DB.Registrar_Error.
 */
using System;
using System.Data;
using System.Windows;
using System.Xml.Serialization;
using CallaBex.Batuz;
using CallaBex.Verifactu;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using brinoria.db;
using brinoria.functions;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.contabilidad;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        #region Metodos publicos

        /// <summary>
        /// Obtener los datos del último documento certificado. En facturas del mismo NIF (destinatario) el último de todos los clientes del mismo NIF indistintamente
        /// </summary>
        /// <param name="ldtFechaHoraServidor">DateTime</param>
        /// <param name="teTipoDocumento">TipoDocumentoCertificar</param>
        /// <param name="tcEjercicio">string</param>
        /// <param name="tcEmpresa">string</param>
        /// <param name="tcNumeroDocumento">string</param>
        /// <param name="tcLetraDocumento">string</param>
        /// <param name="tcProveedorAutofactura">string</param>
        /// <param name="horaCertificacion">DateTime</param>
        /// <param name="tcEjercicioDocumentoAnterior">out string</param>
        /// <param name="teTipoDocumentoAnterior">ref TipoDocumentoCertificar</param>
        /// <param name="tcNumeroDocumentoAnterior">out string</param>
        /// <param name="tcLetraDocumentoAnterior">out string</param>
        /// <param name="tdFechaDocumentoAnterior">out DateTime?</param>
        /// <param name="tcHuellaDocumentoAnterior">out string</param>
        /// <param name="terminal">string</param>
        /// <param name="tcMensajeError">out string</param>
        /// <param name="tlDestinatarioFactura">out bool</param>
        /// <param name="horaCertifDocumentoAnterior">out DateTime?</param>

        private static bool obtenerDatosDocumentoAnterior(DateTime? ldtFechaHoraServidor, TipoDocumentoCertificar teTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumeroDocumento, string tcLetraDocumento, string tcProveedorAutofactura, string terminal, ref DateTime? horaCertificacion, out string tcEjercicioDocumentoAnterior, out TipoDocumentoCertificar teTipoDocumentoAnterior, out string tcNumeroDocumentoAnterior, out string tcLetraDocumentoAnterior, out DateTime? tdFechaDocumentoAnterior, out string tcHuellaDocumentoAnterior, out string tcFirmaDocumentoAnterior, out string tcMensajeError, out bool tlDestinatarioFactura, out DateTime? horaCertifDocumentoAnterior, out string tcTipoRegistroAnterior)
        {
            // Returns false only when an exception is caught. An empty query, or a newest row with
            // a blank number, still returns true with the outputs left at their defaults. The ref
            // horaCertificacion may be changed by the same-day correction further down, so callers
            // must read it back after the call.
            Boolean lbOk = true;

            #region Inicializar parametros de salida

            tlDestinatarioFactura = false;
            tcEjercicioDocumentoAnterior = "";
            // The previous type starts as the current one, so a caller that finds no earlier
            // record still sees the current type here.
            teTipoDocumentoAnterior = teTipoDocumento;
            tcNumeroDocumentoAnterior = "";
            tcLetraDocumentoAnterior = "";
            tdFechaDocumentoAnterior = null;
            tcFirmaDocumentoAnterior = "";
            tcHuellaDocumentoAnterior = "";
            horaCertifDocumentoAnterior = null;
            tcTipoRegistroAnterior = "";
            // Every out parameter is assigned before the try, so the early return and the catch
            // path both leave them defined.
            tcMensajeError = "";

            #endregion

            // Created outside the try so the catch block can dispose it whichever step fails.
            DataTable dt = new DataTable();

            try
            {

                #region Obtener id Transaccion Anterior

                // Obtenemos el entorno actual (1 Pre , 2 PROD) para recuperar la Huella anterior de Pre o PROD
                int lnEntorno = (_GetEntorno() == "PRE") ? 1 : 2;
                
                // Realizamos la busqueda de la tabla de documentos certificados para determinar el tipo de documento, su número y la fecha de certificación máxima 
                dt = _ConsultaDocsFechaHoraCertMax(lnEntorno, teTipoDocumento == TipoDocumentoCertificar.Autofactura, (teTipoDocumento != TipoDocumentoCertificar.Autofactura) ? String.Empty : tcProveedorAutofactura,terminal);
 
                // Holds the newest certification time; it is read only when the newest row has a
                // number.
                DateTime? lcHoraMaxCert = null;

                // Sorting by hora descending, then created descending, puts the latest
                // certification in row 0, with the creation stamp breaking ties between equal
                // hours. The sorted copy replaces dt and the view is disposed straight after.
                using (DataView dv = new DataView(dt) { Sort = "Hora Desc, Created Desc" })
                {
                    dt = dv.ToTable();
                }

               
                #region Si hay resultados se actualizan las variables a devolver

                if (dt.Rows.Count > 0)
                {
                    #region Obtener datos del documento anterior

                    // Obtener el tipo de documento anterior
                    string lcTipoDoc = Convert.ToString(dt.Rows[0]["tipo"]);
                    // "AUTO_FAC" maps to Autofactura and "TICKET" to Ticket. Any other value,
                    // including an empty one, maps to Factura.
                    teTipoDocumentoAnterior = (lcTipoDoc == "AUTO_FAC") ? TipoDocumentoCertificar.Autofactura : (lcTipoDoc == "TICKET") ? TipoDocumentoCertificar.Ticket : TipoDocumentoCertificar.Factura;

                    // Obtener el número del documento anterior
                    tcNumeroDocumentoAnterior = Convert.ToString(dt.Rows[0]["numero"]);

                    #region Si el número del documento anterior está informado

                    // A blank number leaves every output except the type empty and skips the time
                    // correction, yet the method still succeeds.
                    if (!string.IsNullOrWhiteSpace(tcNumeroDocumentoAnterior))
                    {
                        // Obtener datos del documento anterior
                        tcEjercicioDocumentoAnterior = Convert.ToString(dt.Rows[0]["ejer_fct"]);
                        // Year and series come from the ejer_fct and letra columns of the same
                        // newest row; DestinatarioFactura then receives letra, number and flag by
                        // ref for invoices only.
                        tcLetraDocumentoAnterior = Convert.ToString(dt.Rows[0]["letra"]);

                        //Verificamos si está relacionado el NIF del destinatario para poder enviar un campo mas regsitrar unico de facturas
                        if (teTipoDocumentoAnterior == TipoDocumentoCertificar.Factura) { DestinatarioFactura(dt.Rows[0], ref tcLetraDocumentoAnterior, ref tcNumeroDocumentoAnterior, ref tlDestinatarioFactura); }


                        // Convert.ToDateTime throws on a DBNull in fecha or hora, which lands in
                        // the catch and makes the method fail.
                        tdFechaDocumentoAnterior = Convert.ToDateTime(dt.Rows[0]["fecha"]);
                        tcHuellaDocumentoAnterior = Convert.ToString(dt.Rows[0]["huella"]);
                        tcFirmaDocumentoAnterior = Convert.ToString(dt.Rows[0]["firma"]);
                        lcHoraMaxCert = Convert.ToDateTime(dt.Rows[0]["hora"]);

                        // Self-invoices use the fixed previous record type "8" without a lookup;
                        // every other type looks it up by the row's number.
                        if (lcTipoDoc == "AUTO_FAC")
                        {
                            tcTipoRegistroAnterior = "8";
                        }
                        else {
                            tcTipoRegistroAnterior = _ConsultaDocsTipoRegistro(dt.Rows[0]["numero"].ToString());
                        }

                        #region Comprobar y corregir si es necesario la hora de certificación

                        // Calling .Value on either nullable throws when the caller passed null, so
                        // both times are required whenever an earlier record exists; that failure
                        // ends in the catch.
                        DateTime ldtFechaHoraCertificacion = horaCertificacion.Value;
                        DateTime ldtFechaServidor = ldtFechaHoraServidor.Value;
                        DateTime ldtHoraMaxCert = lcHoraMaxCert.Value;
                        // horaCertifDocumentoAnterior is set only here, so it stays null unless
                        // the newest row had a number.
                        horaCertifDocumentoAnterior = ldtHoraMaxCert;

                        // Comprobar si la hora de certificación del documento actual es menor que la del documento anterior y estamos certificando un documento de días anteriores
                        if (ldtFechaHoraCertificacion.Date < ldtFechaServidor.Date && ldtFechaHoraCertificacion.Date == ldtHoraMaxCert.Date)
                        {
                            // This applies only when the certification date is before the server's
                            // date and equal to the previous record's date. Rebuilding both times
                            // from hours, minutes and seconds drops milliseconds, so the
                            // comparison works to the second.
                            TimeSpan ltsHoraActual = new TimeSpan(ldtFechaHoraCertificacion.TimeOfDay.Hours, ldtFechaHoraCertificacion.TimeOfDay.Minutes, ldtFechaHoraCertificacion.TimeOfDay.Seconds);
                            TimeSpan ltsHoraMaxCert = new TimeSpan(ldtHoraMaxCert.TimeOfDay.Hours, ldtHoraMaxCert.TimeOfDay.Minutes, ldtHoraMaxCert.TimeOfDay.Seconds);
                            if (ltsHoraActual < ltsHoraMaxCert)
                            {
                                // Example: a previous record at 11:30:05 and a backdated document
                                // at 10:15:20 of that same day give 11:30:06. A previous record at
                                // 23:59:59 gives 23:59:59 instead, because adding a second would
                                // roll into the next day, so the two times tie.
                                if (ltsHoraMaxCert != new TimeSpan(23, 59, 59))
                                    horaCertificacion = ldtFechaHoraCertificacion.Date.Add(ltsHoraMaxCert).Add(new TimeSpan(0, 0, 1));
                                else
                                    horaCertificacion = ldtFechaHoraCertificacion.Date.Add(new TimeSpan(23, 59, 59));
                            }
                        }

                        #endregion

                    }

                    #endregion

                    #endregion
                }else
                {
                    // No earlier certified record for this environment and filter, so the method
                    // succeeds with the initialised outputs.
                    return true;
                }

                #endregion
                
                // Liberar los recurso del datatable
                FUNCTIONS._DisposeDatatable(dt);

                #endregion
            }
            catch (Exception ex)
            {
                // Logs the exception, then builds a message naming the current document; only
                // tickets add their series.
                DB.Registrar_Error(ex);

                tcMensajeError = "No se pudo obtener el documento certificado anteriormente al que se está certificando actualmente ";
                if (teTipoDocumento == TipoDocumentoCertificar.Ticket)
                    tcMensajeError += "'" + tcNumeroDocumento.Trim() + "', serie: '" + tcLetraDocumento + "'.";
                else
                    tcMensajeError += "'" + tcNumeroDocumento.Trim() + "'.";

                #region Dispose datatable

                // Disposes the table whether the failure came from the query, the sort or a column
                // read.
                FUNCTIONS._DisposeDatatable(dt);

                #endregion

                lbOk = false;
            }
            return lbOk;
        }


        /// <summary>
        /// Maps the environment the same way as obtenerDatosDocumentoAnterior (PRE to 1, anything
        /// else to 2) and forwards it with a record count of one to the two-argument overload.
        /// </summary>
        private static Boolean ObtenerDatosUltimaCertificacion()
        {

            // Obtenemos el entorno actual (1 Pre , 2 PROD) para recuperar la Huella anterior de Pre o PROD
            int lnEntorno = (_GetEntorno() == "PRE") ? 1 : 2;

            // Obtenemos el número de registros traidos en la consulta 
            int lnRegistros = 1;

            // Retornamos el método sobrecrgado
            return ObtenerDatosUltimaCertificacion(lnEntorno, lnRegistros);
        }


        private static Boolean ObtenerDatosUltimaCertificacion(int entorno, int registros)
        {
            return false;
        }

        /// <summary>
        /// Obtener los datos del documento certificado anteriormente a partir de la huella del Paso 2.
        /// </summary>
        /// <param name="teTipoDocumento">TipoDocumentoCertificar</param>
        /// <param name="tcEjercicio">string</param>
        /// <param name="tcEmpresa">string</param>
        /// <param name="tcNumeroDocumento">string</param>
        /// <param name="tcLetraDocumento">string</param>
        /// <param name="tcNumeroDocumentoAnterior">out string</param>
        /// <param name="tcLetraDocumentoAnterior">out string</param>
        /// <param name="tdFechaDocumentoAnterior">out DateTime?</param>
        /// <param name="tcFirmaDocumentoAnterior">out string</param>
        /// <param name="tcHuellaDocumentoAnterior">out string</param>
        /// <param name="tcMensajeError">out string</param>
        private static bool obtenerDatosDocumentoAnteriorFromHuellAnt(TipoDocumentoCertificar teTipoDocumento, string tcEjercicio, string tcEmpresa,
                                                                     string tcNumeroDocumento, string tcLetraDocumento, out string tcNumeroDocumentoAnterior,
                                                                     out string tcLetraDocumentoAnterior, out DateTime? tdFechaDocumentoAnterior,
                                                                     out string tcFirmaDocumentoAnterior, out string tcHuellaDocumentoAnterior,
                                                                     out string tcMensajeError, out string tcTipoRegistroAnterior)
        {
            // Reads the previous document from the huella_ant column on the document's own header
            // row rather than from the newest certified record. Returns false only when an
            // exception is caught; a missing row or an empty fingerprint succeeds with empty
            // outputs.
            Boolean lbOk = true;
            string lcTabla = string.Empty;

            #region Inicializar parametros de salida

            tcNumeroDocumentoAnterior = "";
            tcLetraDocumentoAnterior = "";
            tdFechaDocumentoAnterior = null;
            tcFirmaDocumentoAnterior = "";
            tcHuellaDocumentoAnterior = "";
            tcTipoRegistroAnterior = "";
            tcMensajeError = "";

            #endregion

            // Column holding the document number; the self-invoice table names it factura instead.
            string lcNumeroDocumento = "numero";

            try
            {
                #region Obtener id transaccion anterior de CERCDAT

                // Picks the header table by document type; any other type leaves lcTabla empty, so
                // the query fails and the catch reports it.
                switch (teTipoDocumento)
                {
                    case TipoDocumentoCertificar.Factura:
                        lcTabla = "FCFACTUVEN";
                        break;
                    case TipoDocumentoCertificar.Ticket:
                        lcTabla = "FCTICKETS";
                        break;
                    case TipoDocumentoCertificar.Autofactura:
                        lcTabla = "AUTOFACTUR";
                        lcNumeroDocumento = "factura";
                        break;
                }

                // Obtenemos la huella Anterior de la Cabecera de la factura
                DataTable ldtHuellaAnt = new DataTable();
                // Filters by year, company and number, adding the series filter only for tickets;
                // values go into the SQL text through DB.SQLString.
                DB.SQLExec("SELECT huella_ant FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, lcTabla) + " WHERE ejercicio = " + DB.SQLString(tcEjercicio) + " AND empresa = " + DB.SQLString(tcEmpresa) + " AND "
                        + lcNumeroDocumento + " = " + DB.SQLString(tcNumeroDocumento) + " " + ((teTipoDocumento == TipoDocumentoCertificar.Ticket) ? "AND letra = " + DB.SQLString(tcLetraDocumento) : ""),
                        ref ldtHuellaAnt);



                // Only the first matching row is read.
                if (ldtHuellaAnt != null && ldtHuellaAnt.Rows.Count > 0)
                {
                    tcHuellaDocumentoAnterior = Convert.ToString(ldtHuellaAnt.Rows[0]["huella_ant"]);

                    #region Si Huella de CERCDAT para la ultima certificación no son vacios

                    if (!string.IsNullOrWhiteSpace(tcHuellaDocumentoAnterior))
                    {
                        #region Deserializar huella anterior y obtener datos del documento anterior

                        // The deserialized fingerprint supplies number, series, signature and
                        // date; the date string is parsed by Convert.ToDateTime using the current
                        // culture.
                        HuellaDetalle oHuellaAnterior = _HuellaDeserializar(tcHuellaDocumentoAnterior);
                        tcNumeroDocumentoAnterior = oHuellaAnterior.documento;
                        tcLetraDocumentoAnterior = oHuellaAnterior.serie;
                        tcFirmaDocumentoAnterior = oHuellaAnterior.firma;
                        tdFechaDocumentoAnterior = Convert.ToDateTime(oHuellaAnterior.fecha);

                        #endregion
                    }

                    #endregion
                }

                // Liberar los recursos del datatable
                ldtHuellaAnt.Dispose();

                #endregion
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);

                // Here the series is added for every type except invoices, the reverse of the
                // message in obtenerDatosDocumentoAnterior.
                tcMensajeError = "No se pudo obtener el documento certificado anterior al que se está re-certificando actualmente ";
                if (teTipoDocumento == TipoDocumentoCertificar.Factura)
                    tcMensajeError += "'" + tcNumeroDocumento.Trim() + "'.";
                else
                    tcMensajeError += "'" + tcNumeroDocumento.Trim() + "', serie: '" + tcLetraDocumento + "'.";

                lbOk = false;
            }

            return lbOk;
        }

        /// <summary>
        /// Comprueba que los parametros de retorno del objeto CERTIFICACIONFIRMAXML son correctos.
        /// En caso de ser correctos, retornará true.
        /// En caso de error, retornará false y devolverá el mensaje de error en el parámetro tcMensajeError.
        /// </summary>
        /// <param name="teTipoDocumento">TipoDocumentoCertificar</param>
        /// <param name="tcSerieDocumentoAnterior">string</param>
        /// <param name="tcNumeroDocumentoAnterior">string</param>
        /// <param name="tcNumeroDocumento">string</param>
        /// <param name="tcMensajeError">out string</param>
        /// <returns>bool</returns>
        private static bool validarParametrosRespuestaFirmaXml(TipoDocumentoCertificar teTipoDocumento, string tcSerieDocumentoAnterior,
                                                                string tcNumeroDocumentoAnterior, string tcNumeroDocumento, out string tcMensajeError)
        {
            // Under the VeriFactu system the checks are skipped and the method succeeds with an
            // empty message. Otherwise the four outputs of the certification controller are
            // checked.
            if(FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu))
            {
                tcMensajeError = "";
                return true;
            }

            Boolean lbOk = true;
            tcMensajeError = "";

            string lcNumDoc = "";
            // Tickets are labelled as series-number, with the series taken from
            // tcSerieDocumentoAnterior and the number from the current document.
            if (teTipoDocumento == TipoDocumentoCertificar.Factura)
                lcNumDoc = "la factura '" + tcNumeroDocumento.Trim() + "'";
            else
                lcNumDoc = "el ticket '" + tcSerieDocumentoAnterior.Trim() + "-" + tcNumeroDocumento.Trim() + "'";

            #region Comprobar parámetros de la respuesta de firma de XML

            // Each check runs only while lbOk is still true, so checking stops at the first empty
            // output and tcMensajeError describes that one alone. The order is XML file, code, QR,
            // signature.
            if (lbOk && string.IsNullOrWhiteSpace(CertificationControler.Instance.Methods.GeneratedXMLFile))
            {
                lbOk = false;
                tcMensajeError = "No se ha generado correctamente el fichero XML para " + lcNumDoc + " que se está certificando.";
            }

            if (lbOk && string.IsNullOrWhiteSpace(CertificationControler.Instance.Methods.GeneratedCode))
            {
                lbOk = false;
                tcMensajeError = "No se ha podido obtener correctamente el código TBAI para " + lcNumDoc + " que se está certificando.";
            }

            if (lbOk && string.IsNullOrWhiteSpace(CertificationControler.Instance.Methods.GeneratedQR))
            {
                lbOk = false;
                tcMensajeError = "No se ha obtenido correctamente el código QRTBAI para " + lcNumDoc + " que se está certificando.";
            }

            if (lbOk && string.IsNullOrWhiteSpace(CertificationControler.Instance.Methods.GeneratedSignature))
            {
                lbOk = false;
                // Trimming the file name is possible here because the first check already ensured
                // it is not blank.
                tcMensajeError = "No se ha obtenido correctamente la firma del fichero XML generado " + CertificationControler.Instance.Methods.GeneratedXMLFile.Trim() +
                                  "  para " + lcNumDoc + " '" + tcNumeroDocumento + "' que se está certificando.";
            }

            #endregion

            return lbOk;
        }

        /// <summary>
        /// Builds the fingerprint JSON with single quotes and then turns every single quote into a
        /// double quote. Values are not escaped, so a quote inside a value also becomes a double
        /// quote. Example: serie "A", documento "12", firma "X" give {"serie": "A", "documento":
        /// "12", "fecha": "...", "firma": "X"  }, with the date in the current culture's short
        /// format.
        /// </summary>
        public static string _HuellaJson(string tcSerie, string tcDocumento, DateTime tdtFecha, string tcFirma)
        {
            string lcHuella = string.Empty;
            lcHuella += "{ 'serie': '" + tcSerie + "', 'documento': '" + tcDocumento + "', 'fecha': '" + tdtFecha.ToShortDateString() + "', 'firma': '" + tcFirma + "'  }";
            return lcHuella.Replace("'", "\"");
        }

        /// <summary>
        /// Uses the same quoting scheme as _HuellaJson for six chaining fields; the keys are
        /// written exactly as shown, including the casing of Tiporegistroanterior.
        /// </summary>
        public static string _EncadenaJson(string tcTipoRegistro, string tcPrimerRegistro, string tcIdEmisorFactura, string tcNumSerieFactura, string tcFechaExpedicionFactura, string tcHuella)
        {
            string lcHuella = string.Empty;
            lcHuella += "{ 'Tiporegistroanterior': '" + tcTipoRegistro + "', 'PrimerRegistro': '" + tcPrimerRegistro + "', 'IDEmisorFactura': '" + tcIdEmisorFactura + "', 'NumSerieFactura': '" + tcNumSerieFactura + "', 'FechaExpedicionFactura': '" + tcFechaExpedicionFactura + "', 'Huella': '" + tcHuella + "'  }";
            return lcHuella.Replace("'", "\"");
        }

        /// <summary>
        /// Always returns JSON. When Encadena.Item is not an IEncadenamientoFacturaAnteriorCom, the
        /// four previous-record fields stay empty and only the two passed-in values are filled.
        /// Each field is copied with Convert.ToString only when it is not null.
        /// </summary>
        private static string obtenerEncadenaDocumento(Certification_XML_Parameters toParametros, string lcTipoRegistroAnterior, string lcPrimerRegistro)
        {
            string tcIdEmisorFactura = string.Empty;
            string tcFechaExpedicionFactura = string.Empty;
            string tcNumSerieFactura = string.Empty;
            string tcHuella = string.Empty;

            // Si se han emitido documentos sucesivos, el SIF debe mantener el encadenamiento entre estos registros
            if (toParametros.Encadena.Item is IEncadenamientoFacturaAnteriorCom)
            {
                #region Buscar ultima encadena y preparar para serializar
                if (toParametros.Encadena.Item_RegistroAnterior.IDEmisorFactura != null) tcIdEmisorFactura = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.IDEmisorFactura);
                if (toParametros.Encadena.Item_RegistroAnterior.FechaExpedicionFactura != null) tcFechaExpedicionFactura = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.FechaExpedicionFactura);
                if (toParametros.Encadena.Item_RegistroAnterior.NumSerieFactura != null) tcNumSerieFactura = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.NumSerieFactura);
                if (toParametros.Encadena.Item_RegistroAnterior.Huella != null) tcHuella = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.Huella);
                #endregion
            }

            return _EncadenaJson(lcTipoRegistroAnterior, lcPrimerRegistro, tcIdEmisorFactura, tcNumSerieFactura, tcFechaExpedicionFactura, tcHuella);

        }

        /// <summary>
        /// Differs from obtenerEncadenaDocumento in two ways: it returns an empty string when there
        /// is no previous-invoice chain, and PrimerRegistro is always written empty.
        /// </summary>
        private static string obtenerEncadenaAnulacionDocumento(Certification_Annulment_XML_Parameters toParametros, string lcTipoRegistroAnterior)
        {

            string tcPrimerRegistro = string.Empty;
            string tcIdEmisorFactura = string.Empty;
            string tcNumSerieFactura = string.Empty;
            string tcFechaExpedicionFactura = string.Empty;
            string tcHuella = string.Empty;

            // Si se han emitido documentos sucesivos, el SIF debe mantener el encadenamiento entre estos registros
            if (toParametros.Encadena.Item is IEncadenamientoFacturaAnteriorCom)
            {
                if (toParametros.Encadena.Item_RegistroAnterior.IDEmisorFactura != null) tcIdEmisorFactura = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.IDEmisorFactura);
                if (toParametros.Encadena.Item_RegistroAnterior.FechaExpedicionFactura != null) tcFechaExpedicionFactura = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.FechaExpedicionFactura);
                if (toParametros.Encadena.Item_RegistroAnterior.NumSerieFactura != null) tcNumSerieFactura = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.NumSerieFactura);
                if (toParametros.Encadena.Item_RegistroAnterior.Huella != null) tcHuella = Convert.ToString(toParametros.Encadena.Item_RegistroAnterior.Huella);
                return _EncadenaJson(lcTipoRegistroAnterior, tcPrimerRegistro, tcIdEmisorFactura, tcNumSerieFactura, tcFechaExpedicionFactura, tcHuella);
            }
            return string.Empty;
        }
        /// <summary>
        /// Dispatch goes through dynamic, so the ExtensionBase helper overloads are resolved at run
        /// time by the document's actual type. Returns null for a null document or for any type not
        /// matched below.
        /// </summary>
        public static IExtensionBase _ExtensionBaseDocumento(dynamic toDocumento)
        {
            IExtensionBase loExtensionBase = null;
            
            if (toDocumento != null)
            {
                if (toDocumento is obveVanFRA || toDocumento is obveVanTPV)
                {
                    eTipoDocumento tipo = toDocumento._TipoDocumento;
                    // Presupuesto, pedido and albarán share the albarán extension, FacturaVenta
                    // uses the invoice one, and any other type leaves the result null.
                    switch (tipo)
                    {
                        case eTipoDocumento.PresupuestoVenta:
                        case eTipoDocumento.PedidoVenta:
                        case eTipoDocumento.AlbaranVenta:
                            {
                                loExtensionBase = (IExtensionBase)ExtensionBaseDocumentoAlbaran(toDocumento);
                                break;
                            }
                        case eTipoDocumento.FacturaVenta:
                            {
                                loExtensionBase = (IExtensionBase)ExtensionBaseDocumentoFactura(toDocumento);
                                break;
                            }
                    }
                }

                // Si el documento es un asiento no hay que comprobar el tipo de documento
                if (toDocumento is Asientos)
                    loExtensionBase = (IExtensionBase)ExtensionBaseAsiento(toDocumento);
            }
            // Asientos documents get their extension without any type check, and that assignment
            // runs after the sales branch.
            return loExtensionBase;
        }
        #endregion
    }
}
