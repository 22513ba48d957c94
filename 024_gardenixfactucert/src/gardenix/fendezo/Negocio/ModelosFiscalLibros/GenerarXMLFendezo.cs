/*
 * Generates the XML of a fiscal book for model 140 or 240 through a shared Process object and
 * turns the process's error text into per-invoice response records. _GenerarXML sets per-call
 * state (book, model enum, whether the book is the 140 investment-goods book, endpoint host, trace
 * config), then hands each payload to GenerarEnviarXML and ProcesoGenerar. ProcesoGenerar calls
 * GenerateCom, logs the run, and parses MsgError through extraerDescripcionesdeErrores and
 * crearRespuestas into the shared respuestas list. ProcesarResultados then merges those into
 * _Resultado. The fields tipoEnvioModelos and subcapituloBien are set per payload and read by
 * every row filter afterwards, so they must be set before generation and result processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.Batuz.Entities;
using CallaBex.Batuz.Interfaces.Entities;
using brinoria.db;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.@global;
using CallaBex.S50.Addons;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.S50.Modelos._140;
using gardenix.factucert.Negocio.Enums;
using LibroBienesInversion = CallaBex.S50.Modelos._140.LibroBienesInversion;
using gardenix.factucert;

namespace gardenix.fendezo.Negocio.ModelosFiscalLibros
{
    /// <summary>
    /// Builds on GenerarXMLBase, which supplies _RutaLog, _RutaFicheroXML and _Resultado, and
    /// overrides its path builders to place files under the export folder of the current group,
    /// company and model.
    /// </summary>
    public class GenerarXMLFendezo : GenerarXMLBase
    {
        /// <summary>
        /// Created lazily in _GenerarXML and reused by later calls. Its Config, Model, TypeBook and
        /// OutputFileName are set before each GenerateCom, and its MsgError is read afterwards.
        /// </summary>
        private Process _process;
        /// <summary>
        /// Set once in the constructor. Its _Modelo chooses the ModeloEnum value, the log title and
        /// the last folder segment in rutaAddonsXml and rutaAddonsLog.
        /// </summary>
        private IModeloFiscalLibros _ModeloFiscal;
        /// <summary>
        /// Keeps its previous value, or the enum default on a new instance, when _Modelo is neither
        /// "140" nor "240".
        /// </summary>
        private ModeloEnum model;
        private ILibro _Libro;
        /// <summary>
        /// True only for the BIENESINVERSION book of model 140. It makes row lookups use the goods
        /// identifier, start date, subcapítulo and the book's extra rows instead of invoice fields.
        /// </summary>
        private bool _lEsLibroBienes140;
        /// <summary>
        /// Taken from the Cabecera.Operacion of the payload being processed. It is the send type
        /// used by every row filter and by every response built afterwards.
        /// </summary>
        protected TipoEnvioModelos tipoEnvioModelos;
        /// <summary>
        /// Updated only when _lEsLibroBienes140 is true; otherwise it keeps its last value.
        /// </summary>
        protected SubcapituloBien subcapituloBien;
        /// <summary>
        /// Holds the result of the most recent GenerateCom. _GenerarXML returns it, so with several
        /// payloads only the last one decides the return value.
        /// </summary>
        private bool generadoXML = true;
        /// <summary>
        /// True only when generation succeeded and sending was requested. When an error has no
        /// invoice key, the response state depends on it.
        /// </summary>
        private bool enviadoXML = true;
        /// <summary>
        /// Responses gathered from parsed error text before ProcesarResultados copies them into
        /// _Resultado. It is cleared per book entry, so the items of one list accumulate together.
        /// </summary>
        private List<RespuestaFacturaBase> respuestas = new List<RespuestaFacturaBase>();
        private string processMsgError = "";
        /// <summary>
        /// Read from the config file at construction. ProcesoEnviar performs a real send only when
        /// it is blank; "NO" yields a rejected response and any other value an accepted one.
        /// </summary>
        protected String tag_Envio_Ticketbai = brinoria.functions.FUNCTIONS.LeerConfigIni("[ENVIO_TICKETBAI]", "", "");
        /// <summary>
        /// Replaced by Entorno before any use, so this initial value never reaches a send.
        /// </summary>
        private string _cHost = "https://pruesarrerak.bizkaia.eus/N3B4000M/aurkezpen";

        public GenerarXMLFendezo(IModeloFiscalLibros modelo) : base()
        {

            // Only stores the model; all paths and config are resolved later, on each _GenerarXML
            // call.
            _ModeloFiscal = modelo;
        }
        /// <summary>
        /// Returns false when parametros is empty. Otherwise it returns the outcome of the last
        /// generation, or the previous generadoXML value when no entry's key contains "Libro".
        /// </summary>
        public override bool _GenerarXML(ILibro libro, bool isSend, Dictionary<string, object> parametros)
        {
            _Libro = libro;
            // Needs both the book name and the book's own model to match. The model switch below
            // uses _ModeloFiscal instead, which is the instance passed to the constructor.
            _lEsLibroBienes140 = (_Libro._Libro == "BIENESINVERSION" && _Libro._ModeloFiscalLibros._Modelo == "140");
            switch (_ModeloFiscal._Modelo)
            {
                case "140":
                    model = ModeloEnum._140;
                    break;
                case "240":
                    model = ModeloEnum._240;
                    break;
                default:
                    break;
            }
            // This check runs after _Libro and model are assigned, so an empty call still updates
            // those fields.
            if (parametros.Count < 1)
                return false;
            IConfig config;
            if (_process == null)
                _process = new Process();
            // Must run before ProcesoGenerar, which copies _cHost into SendFact.Host.
            Entorno(_Libro);
            // Rebuilt on every call. Traces go to a folder under _RutaLog named after the trimmed
            // book name (or "Libro" when the name is blank), rolling at 10000 KB and keeping 7
            // archived files. The certificate is looked up by name in the local store.
            config = new Config()
            {

                TraceAdditionalInfo = "{date} | pid:{pid} | t:{tid} | {assembly}",
                TraceConfigFile = "",
                TraceFile = _RutaLog + "\\" + (String.IsNullOrWhiteSpace(_Libro._Libro) ? "Libro" : _Libro._Libro.Trim()),
                TraceHeaderSeparator = "",
                TraceMaxArchivedFiles = "7",
                TraceMode = "All",
                TracePatternDateTime = "{LOCAL}dd/MM/yyyy HH:mm:ss.fff",
                TraceRollSizeKB = "10000",
                Certificate = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._CNom,
                CertificateThumbprint = "",
                VersionXAd = VersionXAd.A_1_3,
                CertificateStore = CallaBex.Batuz.Interfaces.Entities.CertificateStore.Local
            };
            // If the trace folder cannot be created, the error is recorded and TraceFile is
            // cleared, so generation still proceeds without a trace folder.
            if (!String.IsNullOrWhiteSpace(config.TraceFile))
            {
                try
                {
                    if (!System.IO.Directory.Exists(config.TraceFile))
                        System.IO.Directory.CreateDirectory(config.TraceFile);
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    config.TraceFile = "";
                }
            }
            _process.Config = config;
            // Only entries whose key contains "Libro" (case-sensitive) and whose value is not null
            // are processed. Each such entry gets its own response set and its own
            // ProcesarResultados pass.
            foreach (KeyValuePair<string, object> pair in parametros)
            {
                if (pair.Key.Contains("Libro") && pair.Value != null)
                {
                    // Uses the 12-hour "hh" with no AM/PM marker, so 15:05:09 and 03:05:09 both
                    // give the time part 030509.
                    string NombreArchivo = DateTime.Now.ToString("yyyyMMdd_hhmmss");
                    // A list payload produces one XML file per item. A single object produces one
                    // file named by the timestamp alone.
                    if (pair.Value is List<object>)
                    {
                        List<object> tlLibros = (List<object>)pair.Value;
                        // Cleared once before the loop, so the responses of all items add up and
                        // ProcesarResultados sees them together.
                        respuestas.Clear();
                        for (int i = 0; i < tlLibros.Count; i++)
                        {
                            // Cabecera.Operacion is read through dynamic binding, so a payload
                            // without that member fails at runtime rather than at compile time.
                            tipoEnvioModelos = convertirTipoOperacionLibroEnTipoEnvioModelos((TipoOperacionLibro)((dynamic)tlLibros[i]).Cabecera.Operacion);
                            if (_lEsLibroBienes140)
                                subcapituloBien = convertirSubcapituloEnSubcapituloBien(Convert.ToString(((dynamic)tlLibros[i]).Cabecera.Subcapitulo));
                            // Item 0 gives "001". The string is never blank, so the suffix is
                            // always added, for example NombreArchivo + "_001".
                            String lNumero_Serie = (i + 1).ToString("000");
                            String cIdentificador = NombreArchivo + (String.IsNullOrWhiteSpace(lNumero_Serie) ? "" : "_" + lNumero_Serie);
                            // The key passed is the enum name, for example "Alta"; it becomes part
                            // of the file name and the log title.
                            GenerarEnviarXML(isSend, config, tlLibros[i], tipoEnvioModelos.ToString(), cIdentificador);
                        }
                    }
                    else
                    {

                        tipoEnvioModelos = convertirTipoOperacionLibroEnTipoEnvioModelos((TipoOperacionLibro)((dynamic)pair.Value).Cabecera.Operacion);
                        if (_lEsLibroBienes140)
                            subcapituloBien = convertirSubcapituloEnSubcapituloBien(Convert.ToString(((dynamic)pair.Value).Cabecera.Subcapitulo));
                        respuestas.Clear();
                        GenerarEnviarXML(isSend, config, pair.Value, tipoEnvioModelos.ToString(), NombreArchivo);
                    }
                    try
                    {
                        // For a list, this uses the tipoEnvioModelos and subcapituloBien of the
                        // last item processed.
                        ProcesarResultados(isSend);
                    }
                    catch (Exception ex)
                    {
                        // An exception while building results is caught, so the remaining
                        // parameter entries are still processed.
                        var x = ex.Message;
                    }
                }
            }
			return generadoXML;
		}
        private void Entorno(ILibro toLibro)
        {
            // EnvioPre selects the pre-production host; every other environment selects the
            // production host.
            if (toLibro._Entorno == eEntornosModelos.EnvioPre)
                _cHost = "https://pruesarrerak.bizkaia.eus/N3B4000M/aurkezpena";
            else
                _cHost = "https://sarrerak.bizkaia.eus/N3B4000M/aurkezpena";
        }
        /// <summary>
        /// A00 and A0P map to Alta, COM and MCOM to Modificacion, and COMPLET to COMPLETAR. Any
        /// other operation yields the enum's zero value.
        /// </summary>
        private TipoEnvioModelos convertirTipoOperacionLibroEnTipoEnvioModelos(TipoOperacionLibro tipoOperacionLibro)
		{   
            TipoEnvioModelos teTipoEnvioModelos = default(TipoEnvioModelos);
			switch (tipoOperacionLibro) {
			case TipoOperacionLibro.A00:
				teTipoEnvioModelos = TipoEnvioModelos.Alta;
				break;
			case TipoOperacionLibro.A0P:
				teTipoEnvioModelos = TipoEnvioModelos.Alta;
				break;
			case TipoOperacionLibro.COM:
				teTipoEnvioModelos = TipoEnvioModelos.Modificacion;
				break;
			case TipoOperacionLibro.MCOM:
				teTipoEnvioModelos = TipoEnvioModelos.Modificacion;
				break;
			case TipoOperacionLibro.COMPLET:
				teTipoEnvioModelos = TipoEnvioModelos.COMPLETAR;
				break;
			}
			return teTipoEnvioModelos;
		}
        private SubcapituloBien convertirSubcapituloEnSubcapituloBien(string tcSubcapituloBien140)
        {
            // The text is lower-cased and trimmed before matching. Any unmatched text, including
            // an empty one, stays Alta. The Baja text is matched with an accented "ó".
            SubcapituloBien teSubcapituloBien = SubcapituloBien.Alta;
            switch (tcSubcapituloBien140.ToLower().Trim())
            {
                case "alta_bienes_afectos_o_inversion":
                    teSubcapituloBien = SubcapituloBien.Alta;
                    break;
                case "regularizacion_anual_bienes_inversion":
                    teSubcapituloBien = SubcapituloBien.Regularizacion;
                    break;
                case "baja_bienes_afectos_o_inversión":
                    teSubcapituloBien = SubcapituloBien.Baja;
                    break;
            }
            return teSubcapituloBien;
        }
        /// <summary>
        /// Clears both the merged results and the raw responses, so the next run starts empty.
        /// </summary>
        public override void _DescargarDatos()
        {
            _Resultado.Clear();
            respuestas.Clear();
        }
        #region Envio
        /// <summary>
        /// Builds the path
        /// &lt;_RutaFicheroXML&gt;\&lt;book&gt;\&lt;cIdentificador&gt;_&lt;key&gt;.xml, where key
        /// is lower-cased and "libro" is removed. For example, book "Ventas", identifier "X_001"
        /// and key "Alta" give ...\Ventas\X_001_alta.xml.
        /// </summary>
        private void GenerarEnviarXML(bool isSend,
                                      IConfig config,
                                      object libro,
                                      string key,
                                      string cIdentificador)
        {
            // Ruta en donde se almacena el xml generado
            string toFileName = _RutaFicheroXML + "\\" + (String.IsNullOrWhiteSpace(_Libro._Libro) ? "Libro" : _Libro._Libro.Trim());
            // If the folder cannot be created, the error is recorded and the path prefix is
            // dropped, leaving only "\" + file name.
            try
            {
                if (!System.IO.Directory.Exists(toFileName))
                    System.IO.Directory.CreateDirectory(toFileName);
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                toFileName = "";
            }
            toFileName += "\\" + cIdentificador + "_" + key.ToLower().Replace("libro", "").Trim() + ".xml";
            // _GenerarXML creates _process before calling here, so this branch runs on every call
            // from that path.
            if (_process != null)
                ProcesoGenerar(config, libro, toFileName, isSend, key, cIdentificador);
        }
        /// <summary>
        /// Rewrites the last field of a '|'-split error in place and needs at least two fields.
        /// "EMPTY" becomes a generic delay message with the previous field as code; for example,
        /// ["500","EMPTY"] ends with " Código: 500 .". Connection, timeout or cancelled-request
        /// wording becomes the model's timeout message instead.
        /// </summary>
        private void ParseError(ref string[] taErrorSplit)
        {
            if (taErrorSplit.Count() >= 2)
            {
                int lnUltimaPos = taErrorSplit.Length - 1;

                string cDescripcion = taErrorSplit[lnUltimaPos].ToUpper().Trim();

                if (cDescripcion == "EMPTY")
                {
                    String cNumeroErrorSoap = taErrorSplit[lnUltimaPos - 1].Trim();
                    taErrorSplit[lnUltimaPos] = "Se ha detectado un problema al enviar información. Puede tratarse de una demora en la conexión o comportamiento inesperado de la solicitud."
                        + (!String.IsNullOrWhiteSpace(cNumeroErrorSoap) ? " Código: " + cNumeroErrorSoap + " ." : "");
                }
                else if ((cDescripcion.Contains("CONEXIÓN") && (cDescripcion.Contains("SERVIDOR") || cDescripcion.Contains("INESPERADA"))) ||
                     (cDescripcion.Contains("EXCEDIÓ") && cDescripcion.Contains("OPERACIÓN")) ||
                     (cDescripcion.Contains("ANULADA") && cDescripcion.Contains("SOLICITUD")))
                {
                    taErrorSplit[lnUltimaPos] = ((ModeloFiscalLibrosBase)_ModeloFiscal)._MensajeTiempoEsperaExcedidoServicio;
                }

            }
        }
        /// <summary>
        /// Runs generation for one payload, logs it, and appends the responses parsed from MsgError
        /// to respuestas, tagged with the current tipoEnvioModelos.
        /// </summary>
        private void ProcesoGenerar(IConfig config,
                                    object libro,
                                    string rutaFichero,
                                    bool isSend,
                                    string key,
                                    string cIdentificador)
        {
            // These inputs must be set before GenerateCom, which reads them from the shared
            // process.
            _process.Model = model;
            _process.TypeBook = libro;
            _process.OutputFileName = rutaFichero;
            // A new SendFact is created for each file, so the XML path and host never carry over
            // from a previous payload.
            config.SendFact = new SendFact()
            {
                XmlFact = rutaFichero
            };
            // Set to the inverse of isSend, so a generate-only call is flagged as deferred.
            config.EnvioDiferido = !isSend;
            config.SendFact.Host = config.SendFact.Host = _cHost;

            generadoXML = _process.GenerateCom();
            processMsgError = "";
            try
            {
                // Any exception while reading MsgError leaves the message empty. That is later
                // read as "no error".
                processMsgError = (_process != null) && (!String.IsNullOrWhiteSpace(_process.MsgError)) ? _process.MsgError : "";
            }
            catch
            {
                processMsgError = "";
            }
            
            // Used only for the log line: the selected rows whose next send matches the current
            // type or COMPLETAR, each followed by ";".
            string cFacturaRegistro = "";
            foreach (ILibroFila lf in _Libro._Filas.Where(f =>
               f._Seleccion &&
               (f._ProximoEnvio == tipoEnvioModelos || f._ProximoEnvio == TipoEnvioModelos.COMPLETAR)).ToList())
            {
                cFacturaRegistro = cFacturaRegistro + lf._Factura + ";";
            }

            // Placeholders are out of argument order: {1}_{3} is book_key, {5} is the XML path,
            // {2} the invoice list and {4} the process response.
            String mensaje = String.Format("\r\nModelo --> {0} \r\nNombre del libro --> {1}_{3} \r\nRuta XML --> {5} \r\nFacturas --> {2} \r\nRespuesta --> {4}",
                    _ModeloFiscal._Modelo, _Libro._Libro.Trim(), cFacturaRegistro, key, processMsgError, rutaFichero);

            ((brinoria.nortatro.Modulo)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FACTUCERT._NombreAddOn)).Log(TipoMensaje.Info,
                                                                                                        mensaje,
                                                                                                        "_Envio Modelo_" + _ModeloFiscal._Modelo + "_" + key + "_" + cIdentificador);

            // When isSend is false this is false even if generation succeeded, so an error entry
            // without an invoice key is then Rechazada.
            enviadoXML = (generadoXML && isSend);
            string lcCodigoError = "";
            // With no error text, a single entry with empty NIF/invoice keys and empty
            // descriptions stands for the whole file. Its state then comes from enviadoXML alone.
            Dictionary<string[], string[]> toDesError = new Dictionary<string[], string[]>();
            if (!String.IsNullOrWhiteSpace(processMsgError))
                toDesError = extraerDescripcionesdeErrores(processMsgError, out lcCodigoError);
            else
            {
                string[] taError = { "", "" };
                string[] taDescripcion = { "", "" };
                toDesError.Add(taError, taDescripcion);
            }
            foreach (KeyValuePair<string[], string[]> des_Error in toDesError)
            {
                EstadoAEATModelos teEstado;
                // With no invoice key: sent with no message gives Aceptada, sent with a message
                // gives Pendiente, and not sent gives Rechazada. For example, a generate-only call
                // with isSend false gives Rechazada.
                if (String.IsNullOrWhiteSpace(des_Error.Key[1]))
                {
                    teEstado = enviadoXML ? String.IsNullOrWhiteSpace(processMsgError) ? EstadoAEATModelos.Aceptada : EstadoAEATModelos.Pendiente : EstadoAEATModelos.Rechazada;
                }
                else
                {
                    // With an invoice key, the state is read from the record's state field:
                    // "CORRECTO" gives Aceptada, "INCORRECTO" gives Rechazada, and anything else,
                    // including empty, gives Pendiente.
                    teEstado = des_Error.Value[1].Trim().ToUpper() == "CORRECTO" ? EstadoAEATModelos.Aceptada :
                        (des_Error.Value[1].Trim().ToUpper() == "INCORRECTO" ? EstadoAEATModelos.Rechazada : EstadoAEATModelos.Pendiente);
                }
                foreach (RespuestaFacturaBase toRespuesta in crearRespuestas(lcCodigoError, des_Error, teEstado, rutaFichero))
                {
                    respuestas.Add(toRespuesta);
                }
            }
        }
        /// <summary>
        /// Sends an already generated file through _process.Send when the config tag is blank, and
        /// parses MsgError with the same rules as ProcesoGenerar. With the tag set, it only adds
        /// one synthetic response for the current send type.
        /// </summary>
        private void ProcesoEnviar(IConfig config,
                                   object libro,
                                   string rutaFichero,
                                   string key,
                                   string cIdentificador)
        {
            if (String.IsNullOrWhiteSpace(tag_Envio_Ticketbai))
            {
                _process.Model = model;
                try
                {
                    _process.TypeBook = libro;
                }
                catch (Exception e)
                {
                    var i = e.Message;
                }

                config.SendFact = new SendFact()
                {
                    XmlFact = rutaFichero
                };
                // Always true here, unlike ProcesoGenerar, where it follows isSend.
                config.EnvioDiferido = true;
                config.SendFact.Host = _cHost;

                // Starts false so that an exception thrown by Send leaves the send marked as
                // failed.
                enviadoXML = false;
                try
                {
                    enviadoXML = _process.Send();
                }
                catch (Exception e)
                {
                    var i = e.Message;
                }
                string lcCodigoError = "";
                processMsgError = "";
                Dictionary<string[], string[]> toDesError;
                
                try
                {
                    processMsgError = (_process != null) && (!String.IsNullOrWhiteSpace(_process.MsgError)) ? _process.MsgError : "";
                }
                catch
                {
                    processMsgError = "";
                    string cFacturaRegistro = "";
                    foreach (ILibroFila lf in _Libro._Filas.Where(f =>
                       f._Seleccion &&
                       (f._ProximoEnvio == tipoEnvioModelos || f._ProximoEnvio == TipoEnvioModelos.COMPLETAR)).ToList())
                    {
                        cFacturaRegistro = cFacturaRegistro + lf._Factura + ";";
                    }
                    var mensaje = String.Format("\r\nModelo --> {0} \r\nNombre del libro --> {1}_{3} \r\nRuta XML --> {5} \r\nFacturas --> {2} \r\nRespuesta --> {4}",
                            _ModeloFiscal._Modelo, _Libro._Libro.Trim(), cFacturaRegistro, key, processMsgError, rutaFichero);

                    ((brinoria.nortatro.Modulo)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FACTUCERT._NombreAddOn)).Log(TipoMensaje.Info,
                                                                                        mensaje,
                                                                                        "_Envio Modelo_" + _ModeloFiscal._Modelo + "_" + key + "_" + cIdentificador);
                }

                // The same error-to-state rules as ProcesoGenerar: one empty entry when there is
                // no message, otherwise the parsed records.
                toDesError = new Dictionary<string[], string[]>();
                if (!String.IsNullOrWhiteSpace(processMsgError))
                    toDesError = extraerDescripcionesdeErrores(processMsgError, out lcCodigoError);
                else
                {
                    string[] taError = { "", "" };
                    string[] taDescripcion = { "", "" };
                    toDesError.Add(taError, taDescripcion);
                }
                foreach (KeyValuePair<string[], string[]> des_Error in toDesError)
                {
                    EstadoAEATModelos teEstado;
                    if (String.IsNullOrWhiteSpace(des_Error.Key[1]))
                    {
                        teEstado = enviadoXML ? String.IsNullOrWhiteSpace(processMsgError) ? EstadoAEATModelos.Aceptada : EstadoAEATModelos.Pendiente : EstadoAEATModelos.Rechazada;

                    }
                    else
                    {
                        teEstado = des_Error.Value[1].Trim().ToUpper() == "CORRECTO" ? EstadoAEATModelos.Aceptada :
                            (des_Error.Value[1].Trim().ToUpper() == "INCORRECTO" ? EstadoAEATModelos.Rechazada : EstadoAEATModelos.Pendiente);
                    }
                    foreach (RespuestaFacturaBase toRespuesta in crearRespuestas(lcCodigoError, des_Error, teEstado, rutaFichero))
                    {

                        respuestas.Add(toRespuesta);
                    }
                }
            }
            /*
             * No se envía información a Ticketbai y se generan respuestas en función del tag [ENVIO_TICKETBAI] del config.ini
             */
            else
            {
                //Estamos indicando que NO se debe enviar información a TICKETBAI, así que en las respuestas se debe indicar el envío incorrecto.
                if (tag_Envio_Ticketbai.ToUpper() == "NO")
                {
                    RespuestaFacturaBase loRespuestaFactura = new RespuestaFacturaBase();
                    loRespuestaFactura._Envio = this.tipoEnvioModelos;
                    loRespuestaFactura._Estado = EstadoAEATModelos.Rechazada;
                    loRespuestaFactura._Error._Descripcion = "ERROR GENERAL PROVOCADO. REVISA TU CONFIG.INI EL TAG [ENVIO_TICKETBAI]";
                    respuestas.Add(loRespuestaFactura);
                    enviadoXML = false;
                }
                else
                {
                    //generamos una respuesta positiva, ya que deseamos que el envío sea OK
                    RespuestaFacturaBase loRespuestaFactura = new RespuestaFacturaBase();
                    loRespuestaFactura._Envio = this.tipoEnvioModelos;
                    loRespuestaFactura._Estado = EstadoAEATModelos.Aceptada;
                    loRespuestaFactura._Error._Descripcion = "";
                    respuestas.Add(loRespuestaFactura);
                    enviadoXML = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Splits MsgError on "||". The first segment's first '|' field is the error code. With
        /// several segments, the first is skipped and each later one is read as
        /// state|NIF|series|number|...|description. For example, "E01|x||INCORRECTO|ES123|A|45|Bad"
        /// gives code "E01", key {"123","A      45"} and value {"Bad","INCORRECTO"}.
        /// </summary>
        private Dictionary<string[], string[]> extraerDescripcionesdeErrores(string msgError, out string codigoError)
        {
            string[] taErrores_Split = msgError.Split(new[] { "||" }, StringSplitOptions.None);
            Dictionary<string[], string[]> toDesError = new Dictionary<string[], string[]>();
            int lnContadorErrores = 0;
            codigoError = taErrores_Split.Count() > 0 ? taErrores_Split[0].Split('|')[0] : "";
            foreach (string error in taErrores_Split)
            {
                lnContadorErrores++;
                // A single-segment message is parsed as one record. Otherwise only the segments
                // after the header are parsed.
                if (taErrores_Split.Count() == 1 || lnContadorErrores > 1)
                {
                    string[] taError = error.Split('|');
                    if (taError != null && taError.Count() > 0)
                    {
                        // ParseError may replace the last field, so the description below already
                        // holds the rewritten text.
                        ParseError(ref taError);
                        // NIF and invoice are extracted only for multi-segment messages, so a
                        // single-segment error always has empty keys and becomes a general
                        // response.
                        string cFactura = taErrores_Split.Count() > 1 ? obtenerFactura(error) : "";
                        string cNif = taErrores_Split.Count() > 1 ? obtenerNif(error) : "";
                        string[] taError_Factura_Nif = { cNif, cFactura };
                        // The description is the last field, or the whole segment when that field
                        // is blank. The state is empty when the last field is blank or when this
                        // is the first segment.
                        string[] taDescripcion = {
                            string.IsNullOrWhiteSpace(taError[taError.Count()-1])
                            ? error
                            : taError[taError.Count()-1],
                            string.IsNullOrWhiteSpace(taError[taError.Count()-1]) || lnContadorErrores==1 ? "" : taError[0].Trim()
                            };
                        if (toDesError.ContainsKey(taError_Factura_Nif)) //Si existe la clave se concatena la descripción
                        {
                            toDesError[taError_Factura_Nif][0] = toDesError[taError_Factura_Nif][0]
                                + (string.IsNullOrWhiteSpace(toDesError[taError_Factura_Nif][0]) ? "" : "#") + taDescripcion;
                        }
                        else //Sino se añade el error
                        {
                            toDesError.Add(taError_Factura_Nif, taDescripcion);
                        }
                    }
                }
            }
            return toDesError;
        }
        /// <summary>
        /// Needs at least four fields. Joins the series with the number padded left to width 8 and
        /// drops "EMPTY" parts; for example, "A" and "45" give "A      45".
        /// </summary>
        private string obtenerFactura(string error)
        {
            string cFactura = "";
            string[] taError = error.Split('|');
            if (taError != null && taError.Count() > 3)
            {
                cFactura = (taError[2].Trim().ToUpper() != "EMPTY" ? taError[2].Trim() : "")
                    + (taError[3].Trim().ToUpper() != "EMPTY" ? taError[3].Trim().PadLeft(8) : "");
            }
            return cFactura;
        }
        /// <summary>
        /// Needs at least four fields. Drops a leading "ES" (checked case-insensitively) from the
        /// NIF field, so "ES123" gives "123"; an "EMPTY" field gives "".
        /// </summary>
        private string obtenerNif(string error)
        {
            string cNif = "";
            string[] taError = error.Split('|');
            if (taError != null && taError.Count() > 3)
            {
                cNif = ((taError[1].Trim().ToUpper() != "EMPTY"
                    ? (taError[1].Trim().ToUpper().StartsWith("ES") ? taError[1].Trim().Substring(2) : taError[1].Trim())
                    : "")).Trim();
            }
            return cNif;
        }
        /// <summary>
        /// Builds responses for one parsed entry. Rows are matched only when an invoice key exists:
        /// by goods identifier in the 140 goods book; by series and padded number when the NIF is
        /// empty or equals the company's CIF; otherwise by NIF plus series and number.
        /// </summary>
        private List<RespuestaFacturaBase> crearRespuestas(string codigoError,
                KeyValuePair<string[], string[]> des_Error,
                EstadoAEATModelos estado, string tcFicheroXML)
        {
            IEnumerable<ILibroFila> teLibroFilaMostrar = null;
            string cDescripcion = des_Error.Value[0];
            //Si existe la clave completa se muestra solo esa línea en la respueta sino
            //en caso de que solo exista serie y número de factura se muestra solo esa 
            //línea del resultado
            if (!String.IsNullOrWhiteSpace(des_Error.Key[1]))
            {
                if (_lEsLibroBienes140)
                {
                    teLibroFilaMostrar = ObtenerFilasLibroBienesCrearRespuesta(des_Error.Key[1]);
                }
                else if (String.IsNullOrWhiteSpace(des_Error.Key[0]) || des_Error.Key[0] == EW_GLOBAL._Empresa._CifTC)
                {
                    // Both sides are trimmed at the end, so a row with series "A" and number "45"
                    // matches the key "A      45".
                    teLibroFilaMostrar = _Libro._Filas.Where(f =>
                    f._Seleccion &&
                     (((DatosIVAFactucert)f)._EnvioSerieFactura.Trim()
                         + ((DatosIVAFactucert)f)._EnvioNumFactura.Trim().PadLeft(8)).TrimEnd()
                         == des_Error.Key[1].TrimEnd());
                }
                else
                {
                    teLibroFilaMostrar = _Libro._Filas.Where(f =>
                    f._Seleccion &&
                     ((DatosIVAFactucert)f)._NIF.Trim() + ((DatosIVAFactucert)f)._EnvioSerieFactura.Trim()
                                + ((DatosIVAFactucert)f)._EnvioNumFactura.Trim().PadLeft(8)
                         == des_Error.Key[0].Trim() + des_Error.Key[1].TrimEnd());
                }
                if (teLibroFilaMostrar == null)
                    cDescripcion = "Factura no encontrada." + cDescripcion;
            }

            string tcRutaFicheroRespuesta;
            string tcNombreFicheroRespuesta;
            // Responses point to <_RutaFicheroXML>\<book>\respuesta with the name "<xml
            // name>_Resp.xml"; for example, X_001_alta.xml gives X_001_alta_Resp.xml.
            ObtenerRutaNombreFicheroRespuesta(tcFicheroXML, out tcRutaFicheroRespuesta, out tcNombreFicheroRespuesta);

            List<RespuestaFacturaBase> laRespuestas = new List<RespuestaFacturaBase>();
            // With no matching rows, one response carries the key's invoice and NIF, an empty
            // account and DateTime.MinValue as issue date, which Convert.ToDateTime returns for
            // null.
            if (teLibroFilaMostrar == null || teLibroFilaMostrar.Count() == 0)
            {
                RespuestaFacturaBase r = new RespuestaFacturaBase();
                r._Envio = tipoEnvioModelos;
                r._Estado = estado;
                r._Factura = des_Error.Key[1].Trim();
                r._IdentificacionFactura = "";
                r._Error._Codigo = codigoError;
                r._Error._Descripcion = cDescripcion;
                r._FechaPresentacion = System.DateTime.Now;
                r._Libro = _Libro;
                r._Cuenta = "";
                r._RutaFichero = tcRutaFicheroRespuesta;
                r._Fichero = tcNombreFicheroRespuesta;
                r._NIF = des_Error.Key[0].Trim();
                r._FechaExpedicion = Convert.ToDateTime(null);
                // Unmatched responses use the current subcapituloBien for the extra-information
                // text.
                r._MasInformacion = ObtenerMasInformacionSubcapitulo(subcapituloBien);
                laRespuestas.Add(r);
            }
            else
            {
                foreach (ILibroFila toFilaMostrar in teLibroFilaMostrar)
                {
                    RespuestaFacturaBase r = new RespuestaFacturaBase();
                    r._Envio = tipoEnvioModelos;
                    r._Estado = estado;
                    // In the goods book each response reports the goods identifier and start date
                    // instead of the invoice number and issue date.
                    r._Factura = _lEsLibroBienes140 ? toFilaMostrar._IdentificacionBien : toFilaMostrar._Factura;
                    r._IdentificacionFactura = toFilaMostrar._IdentificacionFactura;
                    r._Error._Codigo = codigoError;
                    r._Error._Descripcion = cDescripcion;
                    r._FechaPresentacion = System.DateTime.Now;
                    r._Libro = _Libro;
                    r._Cuenta = toFilaMostrar._Codigo;
                    r._NIF = toFilaMostrar._NIF;
                    r._FechaExpedicion = Convert.ToDateTime(
                        _lEsLibroBienes140
                        ? toFilaMostrar._FechaInicio
                        : toFilaMostrar._FechaExpedicion);
                    // Casts each row to DatosIVAFactucert, so the rows are expected to be of that
                    // type.
                    r._MasInformacion = ObtenerMasInformacionSubcapitulo(((DatosIVAFactucert)toFilaMostrar)._SubcapituloBien);
                    r._RutaFichero = tcRutaFicheroRespuesta;
                    r._Fichero = tcNombreFicheroRespuesta;
                    laRespuestas.Add(r);
                }
            }
            return laRespuestas;
        }
        private void ObtenerRutaNombreFicheroRespuesta(string tcFicheroXML, out string tcRutaFicheroRespuesta, out string tcNombreFicheroRespuesta)
		{
			tcRutaFicheroRespuesta = System.IO.Path.Combine(_RutaFicheroXML, String.IsNullOrWhiteSpace(_Libro._Libro) ? "Libro" : _Libro._Libro.Trim(),
																"respuesta");
			tcNombreFicheroRespuesta = System.IO.Path.GetFileNameWithoutExtension(tcFicheroXML) + "_Resp" + System.IO.Path.GetExtension(tcFicheroXML);
		}
        /// <summary>
        /// Needs _Libro to be a LibroBienesInversion. Matches rows whose next send equals the
        /// current type exactly (COMPLETAR not included), with the current subcapítulo and the
        /// given goods identifier, from both the main and the extra rows.
        /// </summary>
        private IEnumerable<ILibroFila> ObtenerFilasLibroBienesCrearRespuesta(string tcIdBien)
        {
            IEnumerable<ILibroFila>teLibroFilaMostrar=null;
            IEnumerable<ILibroFila>teLibroFilaMostrarExtra=null;
            teLibroFilaMostrar = _Libro._Filas.Where(f =>
                        f._Seleccion &&
                        f._ProximoEnvio == tipoEnvioModelos &&
                        ((DatosIVAFactucert)f)._SubcapituloBien == subcapituloBien &&
                        ((DatosIVAFactucert)f)._IdentificacionBien.Trim()
                        == tcIdBien.TrimEnd());
            teLibroFilaMostrarExtra= ((LibroBienesInversion)_Libro)._FilasExtra.Where(f =>
                        f._Seleccion &&
                        f._ProximoEnvio == tipoEnvioModelos &&
                        ((DatosIVAFactucert)f)._SubcapituloBien == subcapituloBien &&
                        ((DatosIVAFactucert)f)._IdentificacionBien.Trim()
                        == tcIdBien.TrimEnd());
            // When no main row matches, the extra rows alone are returned.
            if (teLibroFilaMostrar!=null && teLibroFilaMostrar.Count()>0)
            {
                teLibroFilaMostrar = teLibroFilaMostrar.Concat(teLibroFilaMostrarExtra);
            }
            else
            {
                teLibroFilaMostrar = teLibroFilaMostrarExtra;
            }

            return teLibroFilaMostrar;
        }
		/// <summary>
		/// Merges the responses into _Resultado: selected rows without a specific response receive
		/// a copy of the general response, and the invoice-specific responses are appended. The
		/// result is sorted by invoice.
		/// </summary>
		private void ProcesarResultados(bool isSend)
		{
            List<ILibroFila> toLibrosFila = null;
            if (!_lEsLibroBienes140)
                toLibrosFila = _Libro._Filas.Where(f =>
                       f._Seleccion &&
                       (f._ProximoEnvio == tipoEnvioModelos || f._ProximoEnvio == TipoEnvioModelos.COMPLETAR)).ToList();
            else
                toLibrosFila = ObtenerFilasLibroBienesProcesarResultados();

            // The general response is the first one with an empty invoice. When there is none, an
            // Aceptada response with empty error is built; crearRespuestas with empty keys always
            // returns exactly one item, so [0] exists.
            var RespuestaGeneral = respuestas.Where(r => string.IsNullOrWhiteSpace(r._Factura)).FirstOrDefault();
            if (RespuestaGeneral == null) //Si no existen respuestas generales se añade en Exito el código de error
            {
                RespuestaGeneral = crearRespuestas("", 
                    new KeyValuePair<string[], string[]>(new string[] { "", "" }, new string[] { "", "" }),
                    EstadoAEATModelos.Aceptada, "")[0];
            }
            int lnLineas = 0;
            if (RespuestaGeneral != null)
                foreach (ILibroFila toFila in toLibrosFila)
                {
                    // A row receives the general response only when no specific response matches
                    // it, and when its next send equals the general one's, or it is COMPLETAR
                    // while the general one is Alta. For example, with a general Alta response, a
                    // COMPLETAR row is included and a Modificacion row is skipped.
                    if (ComprobarRespuesta(toFila))
                    {
                        if (toFila._ProximoEnvio == RespuestaGeneral._Envio ||
                            (toFila._ProximoEnvio == TipoEnvioModelos.COMPLETAR &&
                             RespuestaGeneral._Envio == TipoEnvioModelos.Alta))
                        {
                            lnLineas++;
                            RespuestaFacturaBase toRespuesta = new RespuestaFacturaBase()
                            {
                                _Error = RespuestaGeneral._Error,
                                _Cuenta = toFila._Codigo,
                                _Envio = RespuestaGeneral._Envio,
                                _Estado = RespuestaGeneral._Estado,
                                _Factura = _lEsLibroBienes140 ? toFila._IdentificacionBien : toFila._Factura,
                                _IdentificacionFactura = toFila._IdentificacionFactura,
                                _FechaExpedicion = Convert.ToDateTime(
                        _lEsLibroBienes140
                        ? toFila._FechaInicio
                        : toFila._FechaExpedicion),
                                _FechaPresentacion = System.DateTime.Now,
                                _Libro = _Libro,
                                _NIF = toFila._NIF,
                                _MasInformacion = ObtenerMasInformacionSubcapitulo(((DatosIVAFactucert)toFila)._SubcapituloBien),
                                _Fichero = RespuestaGeneral._Fichero,
                                _RutaFichero = RespuestaGeneral._RutaFichero
                            };
                            _Resultado.Add(toRespuesta);
                        }
                    }
                }
            // Only responses with an invoice are added here; the general response itself is never
            // copied as-is.
            foreach (RespuestaFacturaBase RespuestaParticular in respuestas)
            {
                if (!String.IsNullOrWhiteSpace(RespuestaParticular._Factura))
                    _Resultado.Add(RespuestaParticular);
            }
            // Replaces _Resultado with a new list ordered by _Factura.
            if (_Resultado.Count > 0)
                _Resultado = _Resultado.OrderBy(r => r._Factura).ToList();

		}


        /// <summary>
        /// Returns true when no response has the same trimmed invoice (or goods identifier in the
        /// goods book), NIF and invoice identification as the row.
        /// </summary>
        private bool ComprobarRespuesta(ILibroFila toFila)
        {
            bool lbResultado = false;
            if (!_lEsLibroBienes140)
                lbResultado = (respuestas.Where(r => r._Factura.Trim() == toFila._Factura.Trim())
                    .Where(r => r._NIF.Trim() == toFila._NIF.Trim())
                    .Where(r => r._IdentificacionFactura.Trim() == toFila._IdentificacionFactura.Trim()).Count() == 0);
            else
                lbResultado = (respuestas.Where(r => r._Factura.Trim() == toFila._IdentificacionBien.Trim())
                    .Where(r => r._NIF.Trim() == toFila._NIF.Trim())
                    .Where(r => r._IdentificacionFactura.Trim() == toFila._IdentificacionFactura.Trim()).Count() == 0);
            return lbResultado;
        }
        /// <summary>
        /// Returns text only for the 140 goods book; every other book gets "".
        /// </summary>
        private string ObtenerMasInformacionSubcapitulo(SubcapituloBien teSubcapitulo)
        {
            if (!_lEsLibroBienes140)
                return "";
            string lcMasInformacion = "";
            switch (teSubcapitulo)
            {
                case SubcapituloBien.Alta:
                    lcMasInformacion = "Subcapítulo Alta de bienes";
                    break;
                case SubcapituloBien.Regularizacion:
                    lcMasInformacion = "Subcapítulo Regularización de bienes";
                    break;
                case SubcapituloBien.Baja:
                    lcMasInformacion = "Subcapítulo Baja de bienes";
                    break;
                default:
                    break;
            }
            return lcMasInformacion;
        }
        /// <summary>
        /// Like ObtenerFilasLibroBienesCrearRespuesta but without the identifier filter, and also
        /// accepting COMPLETAR rows. The extra rows are appended to the main list, or used alone
        /// when no main row matches.
        /// </summary>
        private List<ILibroFila> ObtenerFilasLibroBienesProcesarResultados()
        {
            List<ILibroFila> toLibrosFila = _Libro._Filas.Where(f =>
                f._Seleccion &&
                ((DatosIVAFactucert)f)._SubcapituloBien == subcapituloBien &&
                (f._ProximoEnvio == tipoEnvioModelos || f._ProximoEnvio == TipoEnvioModelos.COMPLETAR)).ToList();
            List<ILibroFila> toLibrosFilaExtra = ((LibroBienesInversion)_Libro)._FilasExtra.Where(f =>
               f._Seleccion &&
               ((DatosIVAFactucert)f)._SubcapituloBien == subcapituloBien &&
               (f._ProximoEnvio == tipoEnvioModelos || f._ProximoEnvio == TipoEnvioModelos.COMPLETAR)).ToList();
            if(toLibrosFila!=null && toLibrosFila.Count>0)
                {
                    toLibrosFila.AddRange(toLibrosFilaExtra);
                }
                else
                {
                toLibrosFila = toLibrosFilaExtra;
                }
            return toLibrosFila;
        }
        /// <summary>
        /// Builds &lt;export path&gt;\&lt;group&gt;\&lt;company&gt;\&lt;model&gt;\files; for
        /// example, model " 140 " with group G and company E ends in \G\E\140\files.
        /// </summary>
        protected override String rutaAddonsXml()
        {
            String lcGrupo = brinoria.functions.FUNCTIONS._Grupo_Actual();
            String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            return FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._RutaExportacion.Trim() + "\\" + lcGrupo + "\\" + lcEmpresa + "\\" + _ModeloFiscal._Modelo.Trim() + "\\" + "files";
        }
        /// <summary>
        /// Same root as rutaAddonsXml but ending in "resp".
        /// </summary>
        protected override String rutaAddonsLog()
        {
            String lcGrupo = brinoria.functions.FUNCTIONS._Grupo_Actual();
            String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            return FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._RutaExportacion.Trim() + "\\" + lcGrupo + "\\" + lcEmpresa + "\\" + _ModeloFiscal._Modelo.Trim() + "\\" + "resp";
        }
    }
}
