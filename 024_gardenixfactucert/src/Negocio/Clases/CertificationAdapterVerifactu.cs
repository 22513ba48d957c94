using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.functions;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using gardenix.fendezo.Negocio.Clases;
using static gardenix.factucert.Negocio.Clases.ExportadorFactuCertXML;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// Number format passed to the base class for the amounts that go into the records.
        /// </summary>
        public const string _mascaraParaVerifactu = "0.00";

        public const string MASACARA_FECHA = "dd-MM-yyyy";

        private Process _process = null;

        private bool disposedValue = false;

        private bool _DebugModePreviousState = false;

        /// <summary>
        /// Static, so one asynchronous engine process is shared by every adapter instance.
        /// </summary>
        private static Process _processAsync = null;

        private bool _enviosForzados = false;
        /// <summary>
        /// Inciar el proceso asíncrono independientemente del control del flujo de envios
        /// </summary>
        public bool EnviosForzados
        {
            get
            {
                return _enviosForzados;
            }
            set
            {
                _enviosForzados = value;
                _controlFlujoEnvios.UsarTimer = !_enviosForzados;
            }
        }


        private bool _enviosSinAgrupar = false;
        /// <summary>
        /// Inciar el proceso asíncrono pero sin agrupar por terminal
        /// </summary>
        public bool EnviosSinAgrupar
        {
            get
            {
                return _enviosSinAgrupar;
            }
            set
            {
                _enviosSinAgrupar = value;
            }
        }

        protected override string NombreComponente => "Verifactu";

        /// <summary>
        /// Read once when the adapter is created; a later change to the global variable is not seen
        /// by this instance.
        /// </summary>
        private readonly bool UsaIgic = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));

        private ControlFlujoEnvios _controlFlujoEnvios = new ControlFlujoEnvios();

        private object __procesoEnEjecucion = new object();

        /// <summary>
        /// Constructor de la clase, llama al constructor de la base con el formato de número que requiere el motor de Verifactu
        /// </summary>
        public CertificationAdapterVerifactu() : base(_mascaraParaVerifactu)
        {
        }

        /// <summary>
        /// Corre el algoritmo de obtener los datos y generar registro de anulación de XML para Verifactu.
        /// Se ejecuta pasandole los datos manuales generados por el usuario
        /// </summary>
        /// <param name="annulmentParameters">Parámetros necesarios para generar el XML de anulación</param>
        /// <returns>True si finalizó correctamente</returns>
        public bool GenerarXmlAnulacionFirmado(ref Certification_Annulment_XML_Parameters annulmentParameters)
        {
            bool correct = false;
            // One lock serializes every generation in this class. They all share GeneratedXMLFile,
            // the trace flag and the global debug mode, and DisposeAsyncProcess and
            // DisposeVerifactuProcess wait on the same lock before releasing the engine.
            Monitor.Enter(__procesoEnEjecucion);

            try
            {
                string tracesEnabled = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
                // Traces switch on only when the setting, trimmed and compared case-insensitively,
                // is SI or PERMANENTE. The current global debug mode is saved first so it can be
                // restored when this call ends.
                if (!String.IsNullOrWhiteSpace(tracesEnabled)
                    && (tracesEnabled.Trim().ToUpper() == "SI" || tracesEnabled.Trim().ToUpper() == "PERMANENTE"))
                {
                    _ActiveTraces = true;
                    _DebugModePreviousState = EW_GLOBAL._lDebugMode;
                    EW_GLOBAL._lDebugMode = true;
                }

                GenerateTrace("Verifactu: Entrando en _GenerarXmlAnulacionFirmado. Leyendo datos terminal", "");
                ReadTerminalData();

                GenerateTrace($"Verifactu: Configurando Certificado Digital. Nombre certificado ->{TerminalCertificateName}", "");
                ConfigureCertificate(false, TerminalCertificateName, null);

                //Preparar el archivo para guardar
                GeneratedXMLFile = "";
                HuellaDetalle numDocOriginal = annulmentParameters.HuellaOriginal;
                // If HoraCertificacion does not parse, the result is DateTime.MinValue, so the
                // time of day used below is 00:00:00.
                DateTime.TryParse(annulmentParameters.HoraCertificacion, out DateTime HoraCertificacion);
                var tiempoDia = HoraCertificacion.TimeOfDay;
                DateTime fechaHuella;
                // A cancellation record is built only when the original fingerprint exists, has a
                // document number and has a parseable date. Otherwise no file name is set and the
                // method returns false.
                if (numDocOriginal != null && !string.IsNullOrWhiteSpace(numDocOriginal.documento) && DateTime.TryParse(numDocOriginal.fecha, out fechaHuella))
                {
                    string numDoc = annulmentParameters.NumDocumentoCertificado;
                    // The file is named with the certification moment, not the original document's
                    // date.
                    GeneratedXMLFile = GetXMLFileNameForAnnullment(numDoc, HoraCertificacion);
                    GenerateTrace($"Verifactu: Preparando para llamar a GenerateAnulationDataInternal de Facturas", $"Archivo {GeneratedXMLFile}");

                    correct = GenerateAnulationDataInternal(GeneratedXMLFile, ref annulmentParameters);
                }
                GenerateTrace($"Verifactu: Terminada a la llamada a _GenerarXmlAnulacionFirmado. Resultado {correct}", "");

                //Si no se está usando el logs para desarrollo, resetear el debug mode
                if (_ActiveTraces)
                {
                    _ActiveTraces = false;
                    EW_GLOBAL._lDebugMode = _DebugModePreviousState;
                }
            }
            catch (Exception exc)
            {
                DataAccess.Registrar_Error(exc);
            }
            finally
            {
                Monitor.Exit(__procesoEnEjecucion);
            }

            return correct;
        }


        /// <summary>
        /// Corre el algoritmo de obtener los datos, generar el XML y firmarlo, para Verifactu.
        /// Se ejecuta pasandole los datos del albarán y los manuales generados por el usuario
        /// </summary>
        /// <param name="listaDatosAlbaranes">Lista con los datos de los albaranes</param>
        /// <param name="XML_generator_parameters">Parámetros necesarios para generar el XML y firmarlo</param>
        /// <returns></returns>
        public bool GenerarXmlFirmado(List<obveVanTPV> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            bool correct = false;

            Monitor.Enter(__procesoEnEjecucion);
            try
            {
                string tracesEnabled = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
                if (!String.IsNullOrWhiteSpace(tracesEnabled)
                    && (tracesEnabled.Trim().ToUpper() == "SI" || tracesEnabled.Trim().ToUpper() == "PERMANENTE"))
                {
                    _ActiveTraces = true;
                    _DebugModePreviousState = EW_GLOBAL._lDebugMode;
                    EW_GLOBAL._lDebugMode = true;
                }

                GenerateTrace("GenerarXmlFirmado: Leyendo datos terminal", "");
                ReadTerminalData();

                GenerateTrace($"ExportadorFactuCertXML: Configurando Certificado Digital. Nombre certificado ->{TerminalCertificateName}", "");
                ConfigureCertificate(false, TerminalCertificateName, null);

                //Preparar el archivo para guardar
                GeneratedXMLFile = "";
                DateTime.TryParse(XML_generator_parameters.HoraCertificacion, out DateTime HoraCertificacion);
                TimeSpan tiempoDia = HoraCertificacion.TimeOfDay;
                if (datosFactura != null)
                {
                    // The invoice date is combined with the certification time of day. For
                    // example, an invoice dated at midnight plus a certification at 10:25:30 gives
                    // that day at 10:25:30.
                    DateTime fechaHoraFacturaCalculada = datosFactura._Fecha_Factura.Add(tiempoDia);
                    if (XML_generator_parameters.DatosModificables != null)
                    {
                        // When user-edited data is supplied, the whole certification moment is
                        // used, date included, instead of the invoice date.
                        fechaHoraFacturaCalculada = HoraCertificacion;
                    }

                    GeneratedXMLFile = GetXMLFileNameForInvoiceOrTicket(datosFactura._Factura, fechaHoraFacturaCalculada);

                    List<DatosDeDocumento> listaDatosDoc = new List<DatosDeDocumento>();
                    listaDatosAlbaranes.ForEach((doc) =>
                    {
                        listaDatosDoc.Add(new DatosDeDocumento(doc));
                    });
                    GenerateTrace($"GenerarXmlFirmado: Preparando para llamar a GenerateVerifactuDataInternal de Facturas", $"Archivo {GeneratedXMLFile}");
                    correct = GenerateVerifactuDataInternal(GeneratedXMLFile, listaDatosDoc, datosFactura, ref XML_generator_parameters);
                }
                else
                {
                    //Ticket
                    GeneratedXMLFile = GetXMLFileNameForInvoiceOrTicket(listaDatosAlbaranes[0]._Letra.Trim() + listaDatosAlbaranes[0]._Numero.Trim(), listaDatosAlbaranes[0]._Fecha.Add(tiempoDia));
                    GenerateTrace($"ExportadorFactuCertXML: Preparando para llamar a GenerateTicketBaiDataTicketsInternal de Tickets", $"Archivo {GeneratedXMLFile}");

                    correct = GenerateVerifactuDataTicketsInternal(GeneratedXMLFile, listaDatosAlbaranes[0], ref XML_generator_parameters);
                }

                GenerateTrace($"GenerarXmlFirmado: Terminada a la llamada a la generación. Resultado {correct}", "");

                //Si no se está usando el logs para desarrollo, resetear el debug mode
                if (_ActiveTraces)
                {
                    _ActiveTraces = false;
                    EW_GLOBAL._lDebugMode = _DebugModePreviousState;
                }
            }
            catch (Exception exc)
            {
                DataAccess.Registrar_Error(exc);
            }
            finally
            {
                Monitor.Exit(__procesoEnEjecucion);
            }

            return correct;
        }

        /// <summary>
        /// Corre el algoritmo de obtener los datos, generar el XML y firmarlo, para Verifactu.
        /// Sobrecarga que utiliza la clase anterior (de compras) ya que no comparte herencia con las de ventas
        /// O los tickets
        /// </summary>
        /// <param name="listaDatosAlbaranes"></param>
        /// <param name="datosFactura">Clase abstracta con los datos del albarán</param>
        /// <param name="XML_generator_parameters">Parámetros necesarios para generar el XML y firmarlo</param>
        /// <returns></returns>
        public bool GenerarXmlFirmado(List<ewDocCompraALBARAN> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            bool correct = false;

            Monitor.Enter(__procesoEnEjecucion);
            try
            {
                string tracesEnabled = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
                if (!String.IsNullOrWhiteSpace(tracesEnabled)
                    && (tracesEnabled.Trim().ToUpper() == "SI" || tracesEnabled.Trim().ToUpper() == "PERMANENTE"))
                {
                    _ActiveTraces = true;
                    _DebugModePreviousState = EW_GLOBAL._lDebugMode;
                    EW_GLOBAL._lDebugMode = true;
                }

                GenerateTrace("GenerarXmlFirmado: Leyendo datos terminal", "");
                ReadTerminalData();

                GenerateTrace($"ExportadorFactuCertXML: Configurando Certificado Digital. Nombre certificado ->{TerminalCertificateName}", "");
                ConfigureCertificate(false, TerminalCertificateName, null);

                //Preparar el archivo para guardar
                GeneratedXMLFile = "";
                DateTime.TryParse(XML_generator_parameters.HoraCertificacion, out DateTime HoraCertificacion);
                TimeSpan tiempoDia = HoraCertificacion.TimeOfDay;
                // A purchase document has no ticket branch, so a null datosFactura leaves correct
                // false and no file is generated.
                if (datosFactura != null)
                {
                    DateTime fechaHoraFacturaCalculada = datosFactura._Fecha_Factura.Add(tiempoDia);
                    if (XML_generator_parameters.DatosModificables != null)
                    {
                        fechaHoraFacturaCalculada = HoraCertificacion;
                    }

                    string numFactura = datosFactura._Factura;

                    // For a self-invoice the file is named after the certified document number,
                    // not the purchase invoice number.
                    if (XML_generator_parameters.TratamientoAutofactura)
                    {
                        numFactura = XML_generator_parameters.NumDocumentoCertificado;
                    }
                    GeneratedXMLFile = GetXMLFileNameForInvoiceOrTicket(numFactura, fechaHoraFacturaCalculada);

                    List<DatosDeDocumento> listaDatosDoc = new List<DatosDeDocumento>();
                    listaDatosAlbaranes.ForEach((doc) =>
                    {
                        listaDatosDoc.Add(new DatosDeDocumento(doc));
                    });
                    GenerateTrace($"GenerarXmlFirmado: Preparando para llamar a GenerateVerifactuDataInternal de Facturas", $"Archivo {GeneratedXMLFile}");
                    correct = GenerateVerifactuDataInternal(GeneratedXMLFile, listaDatosDoc, datosFactura, ref XML_generator_parameters);
                }

                GenerateTrace($"GenerarXmlFirmado: Terminada a la llamada a la generación. Resultado {correct}", "");

                //Si no se está usando el logs para desarrollo, resetear el debug mode
                if (_ActiveTraces)
                {
                    _ActiveTraces = false;
                    EW_GLOBAL._lDebugMode = _DebugModePreviousState;
                }
            }
            catch (Exception exc)
            {
                DataAccess.Registrar_Error(exc);
            }
            finally
            {
                Monitor.Exit(__procesoEnEjecucion);
            }

            return correct;
        }

        /// <summary>
        /// Corre el algoritmo de obtener los datos, generar el XML y firmarlo, para Verifactu eventos
        /// </summary>
        /// <returns></returns>
        public bool GenerarXmlFirmadoEvento(ParamGenerarXmlFirmarEvento toParametros)
        {
            bool correct = false;

            Monitor.Enter(__procesoEnEjecucion);
            try
            {
                string tracesEnabled = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
                if (!String.IsNullOrWhiteSpace(tracesEnabled)
                    && (tracesEnabled.Trim().ToUpper() == "SI" || tracesEnabled.Trim().ToUpper() == "PERMANENTE"))
                {
                    _ActiveTraces = true;
                    _DebugModePreviousState = EW_GLOBAL._lDebugMode;
                    EW_GLOBAL._lDebugMode = true;
                }

                DateTime dataEvento = toParametros._EventoCom.FechaHoraHusoGenEvento;

                //Preparar el archivo para guardar
                GeneratedXMLFile = "";

                GeneratedXMLFile = GetXMLFileNameForEvento(toParametros._EventoCom, toParametros._Empresa);
                GenerateTrace($"GenerarXmlFirmadoEvento: Preparando para llamar a GenerateVerifactuDataInternal de Facturas", $"Archivo {GeneratedXMLFile}");

                correct = GenerateVerifactuEvento(GeneratedXMLFile, toParametros);

                GenerateTrace($"GenerarXmlFirmadoEvento: Terminada a la llamada a la generación. Resultado {correct}", "");

                //Si no se está usando el logs para desarrollo, resetear el debug mode
                if (_ActiveTraces)
                {
                    _ActiveTraces = false;
                    EW_GLOBAL._lDebugMode = _DebugModePreviousState;
                }
            }
            catch (Exception exc)
            {
                DataAccess.Registrar_Error(exc);
            }
            finally
            {
                Monitor.Exit(__procesoEnEjecucion);
            }

            return correct;
        }

        /// <summary>
        /// Devuelve el nombre y ruta del archivo XML que se utilizará para guardar el registro de anulación
        /// </summary>
        /// <param name="numDoc"></param>
        /// <param name="fechaDoc"></param>
        /// <returns></returns>
        public string GetXMLFileNameForAnnullment(string numDoc, DateTime fechaDoc)
        {
            string GeneratedXMLFile = GetXMLFileName(numDoc, fechaDoc, TipoFicheroCertificacion.Anulacion);
            return GeneratedXMLFile;
        }

        public string GetXMLFileNameForAnnullment(string numDoc, DateTime fechaDoc, string ejercicio)
        {
            string GeneratedXMLFile = GetXMLFileName(numDoc, fechaDoc, TipoFicheroCertificacion.Anulacion, ejercicio);
            return GeneratedXMLFile;
        }

        public string GetXMLFileNameForInvoiceOrTicket(string numDoc, DateTime fechaDoc)
        {
            string GeneratedXMLFile = GetXMLFileName(numDoc, fechaDoc, TipoFicheroCertificacion.Alta);
            return GeneratedXMLFile;
        }

        public string GetXMLFileNameForInvoiceOrTicket(string numDoc, DateTime fechaDoc, string ejercicio)
        {
            string GeneratedXMLFile = GetXMLFileName(numDoc, fechaDoc, TipoFicheroCertificacion.Alta, ejercicio);
            return GeneratedXMLFile;
        }

        public string GetXMLFileNameForEvento(IEventoCom eventoCom, string tcEmpresa)
        {
            string GeneratedXMLFile = GetXMLFileNameEvento(eventoCom, tcEmpresa);
            return GeneratedXMLFile;
        }

        /// <summary>
        /// Devuelve el nombre y ruta de un archivo XML para Verifactu
        /// </summary>
        /// <param name="numDoc"></param>
        /// <param name="fechaDoc"></param>
        /// <param name="tipoFichero"></param>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        private static string GetXMLFileName(string numDoc, DateTime fechaDoc, TipoFicheroCertificacion tipoFichero, string ejercicio = "")
        {
            string path = factucert.GetRutaXmlParaFacturas(ejercicio);
            // Spaces are removed and path-illegal characters become underscores. The name is
            // number-ddMMyyyy-HHmmss-type.xml, so "FA 1/2" at 10:05:00 becomes
            // "FA1_2-<date>-100500-Alta.xml".
            numDoc = numDoc.Replace(" ", "");

            //limpiar el nombre del fichero
            numDoc = numDoc.Replace(@"\", "_");
            numDoc = numDoc.Replace("\"", "_");
            numDoc = Regex.Replace(numDoc, "[/:*?<>|]", "_").Trim();

            string fechaDocFicheroConsigo = fechaDoc.ToString("ddMMyyyy");
            string hora = fechaDoc.ToString("HHmmss");

            string fichero = string.Format("{0}-{1}-{2}-{3}.xml", numDoc, fechaDocFicheroConsigo, hora, tipoFichero.ToString());

            string fullPath = Path.Combine(path, fichero);

            return fullPath;
        }

        private static string GetXMLFileNameEnvio(DateTime fechaDoc)
        {
            // The folder is chosen from today's period, while the time stamp in the name comes
            // from fechaDoc.
            string path = factucert.GetRutaXmlParaEnvios(FunctionsFactuCert._GetPeriodoFromDate(DateTime.Today));
            string idTerminal = TerminalSerialNumber.Replace(" ", "");
            //limpiar el nombre del fichero
            idTerminal = idTerminal.Replace(@"\", "_");
            idTerminal = idTerminal.Replace("\"", "_");
            idTerminal = Regex.Replace(idTerminal, "[/:*?<>|]", "_").Trim();

            string fechaDocFicheroConsigo = fechaDoc.ToString("ddMMyyyy");
            string hora = fechaDoc.ToString("HHmmss");

            // The name is terminal-ddMMyyyy-HHmmss, then a space, then _NV.xml for the
            // no-Verifactu system or _V.xml otherwise.
            string fichero = idTerminal + "-" + fechaDocFicheroConsigo + "-" + hora + " " + (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido ? "_NV.xml" : "_V.xml");

            string fullPath = Path.Combine(path, fichero);

            return fullPath;
        }

        private static string GetXMLFileNameEvento(IEventoCom eventoCom, string tcEmpresa)
        {
            string path = factucert.GetRutaXmlParaEventos(tcEmpresa);
            // Event files are named after the machine, not after the configured terminal serial
            // number.
            string idTerminal = System.Environment.MachineName;

            string fechaEvento = eventoCom.FechaHoraHusoGenEvento.ToString("ddMMyyyy");
            string horaEvento = eventoCom.FechaHoraHusoGenEvento.ToString("HHmmss");
            string tipoEventoEnComoCadena = FunctionsFactuCert.ConvertirTipoEventoEnumEnXmlEnumCadena(eventoCom.TipoEvento);
            string sTipoAnomalia = "";
            // For the two anomaly event types, the anomaly type is appended to the name. The cast
            // expects the event's own data to be of the matching anomaly class; any other type
            // throws InvalidCastException.
            if (eventoCom.TipoEvento == CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum.Item04)
            {
                sTipoAnomalia = FunctionsFactuCert.ConvertirTipoAnomaliaEnumEnXmlEnumCadena(((DeteccionAnomaliasRegFacturacionCom)eventoCom.DatosPropiosEvento.Item).TipoAnomalia);
            }
            if (eventoCom.TipoEvento == CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum.Item06)
            {
                sTipoAnomalia = FunctionsFactuCert.ConvertirTipoAnomaliaEnumEnXmlEnumCadena(((DeteccionAnomaliasRegEventoCom)eventoCom.DatosPropiosEvento.Item).TipoAnomalia);
            }
            string fichero = idTerminal + "-" + fechaEvento + "-" + horaEvento + "_" + tipoEventoEnComoCadena
                + (!String.IsNullOrWhiteSpace(sTipoAnomalia) ? "_" + sTipoAnomalia + ".xml" : ".xml");

            string fullPath = Path.Combine(path, fichero);

            return fullPath;
        }

        /// <summary>
        /// Esta sobrecarga recibe un Territorio como cadena y lo convierte a número antes de llamar al método principal
        /// </summary>
        /// <param name="territorio"></param>
        /// <returns></returns>
        protected override bool ValidarTerritorio(string territorio)
        {
            // Convert.ToInt32 returns 0 for null and throws FormatException for non-numeric text.
            int terr50 = System.Convert.ToInt32(territorio);

            return this.ValidarTerritorio(terr50);
        }

        /// <summary>
        /// Método que comprueba si el territorio es válido para Verifactu
        /// </summary>
        /// <param name="territorio50"></param>
        /// <returns></returns>
        protected override bool ValidarTerritorio(int territorio50)
        {
            // Any territory other than the one that must certify fails with NotSupportedException
            // instead of returning false, so callers must be ready to catch it.
            if (!territorio50.Equals((int)TerritoriosFactuCert.Comun))
            {
                //Si el territorio de la empresa no coincide, lanzar excepción avisando al modelo
                throw new NotSupportedException($"Territorio no soportado {territorio50} para Verifactu");
            }

            return true;
        }

        protected override void DisposeAsyncProcess()
        {
            bool procesosParados = false;
            try
            {
                // Waits at most 3000 ms for any running generation. If the lock is not obtained,
                // both engine processes are left alive and the lock is not released in finally.
                Monitor.TryEnter(__procesoEnEjecucion, 3000, ref procesosParados);
                if (procesosParados)
                {
                    // _processAsync is static, so releasing it here affects every instance of the
                    // adapter.
                    if (_processAsync != null)
                    {
                        _processAsync.Dispose();
                        _processAsync = null;
                    }
                    if (_process != null)
                    {
                        _process.Dispose();
                        _process = null;
                    }
                }
            }
            catch (Exception exc)
            {
                DataAccess.Registrar_Error(exc);
            }
            finally
            {
                if (procesosParados)
                {
                    Monitor.Exit(__procesoEnEjecucion);
                }
            }
        }

        private bool CreateVerifactuProcess(string outputFilename, string territorio200, bool onlineSendFile, bool isCancellation, ref Process _process, DateTime documentDate, int sistemaFacturacionForzado = -1)
        {
            // -1 means "not forced": the billing system comes from the current configuration.
            if (sistemaFacturacionForzado.Equals(-1))
            {
                sistemaFacturacionForzado = FACTUCERT._FactuCertConfig._Sistema;
            }
            string URL;
            // The configuration is rebuilt from scratch only when there is no process, no config,
            // or the internal-certificate setting has changed since it was built. Otherwise only
            // the certificate fields are refreshed, so the trace, signing-policy and QR settings
            // from the first build are kept.
            if (_process == null || _process.Config == null || _process.Config.UsarCertificadoInterno != FACTUCERT._FactuCertConfig._CertSage)
            {
                if (_process == null)
                {
                    _process = new Process();
                }
                CallaBex.Verifactu.Interfaces.Entities.IConfig appConfig = new CallaBex.Verifactu.Entities.Config()
                {
                    DeleteFiles = !_ActiveTraces,
                    TraceAdditionalInfo = "{date} | pid:{pid} | t:{tid} | {assembly}",
                    TraceConfigFile = "",
                    TraceFile = @"C:\Logs\CallaBex.Verifactu\traces.log",
                    TraceHeaderSeparator = "",
                    TraceMaxArchivedFiles = "7", //nº
                    TraceMode = "All", // None, All, Error, Warn, Info,  Off,
                    TracePatternDateTime = "{LOCAL}dd/MM/yyyy HH:mm:ss.fff",
                    TraceRollSizeKB = "10000", //kb

                    FirmarDocumento = (sistemaFacturacionForzado.Equals((int)SistemasFacturacionCertificada.Requerido)), //true signa el documento en el propio sistema, tiene que estar bien el certificado
                    UsarCertificadoInterno = FACTUCERT._FactuCertConfig._CertSage,
                };
                appConfig.SigPolicyId_Identifier = GetSigPolicyId_Identifier(ConvertirTerritorioDe200A50(territorio200));
                appConfig.SigPolicyHash_DigestValue = "G7roucf600+f03r/o0bAOQ6WAs0=";
                appConfig.SigPolicyQualifierSPURI = "https://sede.administracion.gob.es/politica_de_firma_anexo_1.pdf";

                if (UseCertificateFile)
                {
                    // With a certificate file the password is passed as such. With the certificate
                    // store, the same stored value is passed as the thumbprint instead.
                    appConfig.CertificateFileName = CertificateName;
                    if (CertificatePassword != null)
                    {
                        appConfig.CertificatePassword = CertificatePassword.ToString();
                    }
                }
                else
                {
                    appConfig.Certificate = CertificateName;
                    if (CertificatePassword != null)
                    {
                        appConfig.CertificateThumbprint = CertificatePassword.ToString();
                    }

                    appConfig.VersionXAd = CallaBex.Verifactu.Interfaces.Entities.VersionXAd.v1_3;
                    appConfig.CertificateStore = CallaBex.Verifactu.Interfaces.Entities.CertificateStore.CurrentUser_My;
                    appConfig.SignatureAlgorithm = CallaBex.Verifactu.Interfaces.Entities.SignatureAlgorithm.RSA;
                }

                _process.Config = appConfig;

                _process.Config.UrlQR = GetQrURL(ConvertirTerritorioDe200A50(territorio200), sistemaFacturacionForzado);
            }
            else
            {
                var appConfig = _process.Config;
                if (UseCertificateFile)
                {
                    appConfig.CertificateFileName = CertificateName;
                    if (CertificatePassword != null)
                    {
                        appConfig.CertificatePassword = CertificatePassword.ToString();
                    }
                }
                else
                {
                    appConfig.Certificate = CertificateName;
                    if (CertificatePassword != null)
                    {
                        appConfig.CertificateThumbprint = CertificatePassword.ToString();
                    }

                    appConfig.VersionXAd = CallaBex.Verifactu.Interfaces.Entities.VersionXAd.v1_3;
                    appConfig.CertificateStore = CallaBex.Verifactu.Interfaces.Entities.CertificateStore.CurrentUser_My;
                    appConfig.SignatureAlgorithm = CallaBex.Verifactu.Interfaces.Entities.SignatureAlgorithm.RSA;
                }
            }

            URL = GetSendURL(ConvertirTerritorioDe200A50(territorio200), isCancellation, documentDate, sistemaFacturacionForzado);

            // There are three outcomes. Online with a send URL, the record is sent. Offline, no
            // send is set up and the record stays pending. Online without a URL, the method
            // returns false before setting OutputFileName.
            if (onlineSendFile && !string.IsNullOrWhiteSpace(URL))
            {
                _process.Config.SendFact = new SendFact()
                {
                    Host = URL,
                    XmlFact = outputFilename
                };
                // Cuando hay envio de servicio se establece que hay diferido
                _process.Config.EnvioDiferido = true;
            }
            else if (!onlineSendFile)
            {
                _process.Config.SendFact = null;
                //Cuando no se manda directamente los registros quedan pendientes
                _process.Config.EnvioDiferido = true;
            }
            else
            {
                return false;
            }

            _process.OutputFileName = outputFilename;

            return true;
        }

        private void DisposeVerifactuProcess()
        {
            bool procesosParados = false;
            try
            {
                Monitor.TryEnter(__procesoEnEjecucion, 3000, ref procesosParados);
                if (procesosParados)
                {
                    if (_process != null)
                    {
                        _process.Dispose();
                        _process = null;
                        GeneratedSignature = "";
                    }
                }
            }
            catch (Exception exc)
            {
                DataAccess.Registrar_Error(exc);
            }
            finally
            {
                if (procesosParados)
                {
                    Monitor.Exit(__procesoEnEjecucion);
                }
            }
        }

        /// <summary>
        /// Safe to call more than once; disposedValue makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DisposeVerifactuProcess();
                }

                disposedValue = true;
            }
        }

        // Este código se agrega para implementar correctamente el patrón descartable.
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el anterior Dispose(bool disposing).
            Dispose(true);
            // No finalizer work remains after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        //Métodos de envios individuales y masivos

        /// <summary>
        /// Busca los documentos pendientes y se los envía al componente de verifactu
        /// </summary>
        /// <param name="useAsyncWorker">Indica si hay que utilizar un worker asíncrono para mandar la secuencia de envíos</param>
        /// <returns>True si arrancó correctamente, false si no</returns>
        public bool ExecuteMassiveSend(bool useAsyncWorker = true)
        {
            string idTerminal = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            return this.ExecuteMassiveSend(useAsyncWorker, idTerminal);
        }

        public bool ExecuteMassiveSend(bool useAsyncWorker, string terminal)
        {
            // The no-Verifactu system never sends records, so true here means "nothing to do", not
            // "started".
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                // En un sistema no Verifactu no se mandan los registros
                return true;
            }

            // Returns false without starting when the territory cannot send online, when a send is
            // already running, or when _TryBuy is true.
            if (!TerritorioSoportaEnvioOnline() || IsMassiveSendAsyncProcessRunning() || FACTUCERT._TryBuy())
            {
                //La empresa no está en la península ni en Canarias, o la empresa soporta envío individual, no utilizar la cola.
                //Vamos a aprovechar este caso, cuando se entra a la ficha de cualquier documento TicketBai para guardar
                //si ha habido además cancelación, etc. El método ExecuteMassiveSend se llama siempre que se accede a la ficha de 
                //cualquier documento TBAI (aunque regrese de un documento relacionado, vuelva de la vista de errores, etc.)
                //Limpiar esta variable por si se queda luego a medias porque  no han dado a guardar los datos y han manteido el ciclo de:
                // - Grabar factura
                // - Meter números de pedido y albarán
                // - Generar el documento
                // - Grabar factura
                // etc.
                if (!TerritorioSoportaEnvioOnline())
                {
                    // The session's list of unsent invoices is cleared only when the territory
                    // cannot send online.
                    FacturasCreadasEstaSesionSinEnviar.Clear();
                }
                return false;
            }

            var gestorPendientes = new GestorEnviosPendientes(DataAccess.ObtenerTipoEncadenamiento(), terminal);
            //Si el envío está forzado o se cumplen las condiciones del control del flujo de envíos, lanzar
            if (EnviosForzados.Equals(false) && !_controlFlujoEnvios.SePuedeEnviar(gestorPendientes.Count))
            {
                return false;
            }

            // Clears any abort left over from an earlier RequestMassiveSendAbortAndWait.
            AbortRequested = false;

            if (useAsyncWorker)
            {
                // The worker and its handlers are created once. The worker is shared with
                // ExecuteCustomSend, so each call hands its own work to RunWorkerAsync and DoWork
                // runs the work of the call that started it.
                if (_workerEnvios == null)
                {
                    _workerEnvios = new BackgroundWorker();
                    _workerEnvios.DoWork += new DoWorkEventHandler((sender, e) => ((DoWorkEventHandler)e.Argument)(sender, e));
                    _workerEnvios.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerEnvios_RunWorkerCompleted);
                }
                // RunWorkerAsync throws InvalidOperationException if the worker is busy; the
                // running check above guards against that.
                _workerEnvios.RunWorkerAsync(new DoWorkEventHandler((sender, e) => WorkerEnvios_DoWork(sender, e, terminal)));
            }
            else
            {
                ExecuteMassiveSend_Internal(terminal);
            }

            return true;
        }

        /// <summary>
        /// Excepción para envíos manualmente escogidos
        /// </summary>
        /// <param name="documentosRequeridos"></param>
        /// <param name="useAsyncWorker"></param>
        /// <returns></returns>
        public bool ExecuteCustomSend(IEnumerable<EnvioPendiente> documentosRequeridos, Envios oEnvios, bool useAsyncWorker = true)
        {
            if (!TerritorioSoportaEnvioOnline() || IsMassiveSendAsyncProcessRunning() || FACTUCERT._TryBuy())
            {
                //La empresa no está en la península ni en Canarias, o la empresa soporta envío individual, no utilizar la cola.
                //Vamos a aprovechar este caso, cuando se entra a la ficha de cualquier documento TicketBai para guardar
                //si ha habido además cancelación, etc. El método ExecuteMassiveSend se llama siempre que se accede a la ficha de 
                //cualquier documento TBAI (aunque regrese de un documento relacionado, vuelva de la vista de errores, etc.)
                //Limpiar esta variable por si se queda luego a medias porque  no han dado a guardar los datos y han manteido el ciclo de:
                // - Grabar factura
                // - Meter números de pedido y albarán
                // - Generar el documento
                // - Grabar factura
                // etc.
                if (!TerritorioSoportaEnvioOnline())
                {
                    FacturasCreadasEstaSesionSinEnviar.Clear();
                }
                return false;
            }

            // A null or empty selection counts as success without starting anything. Count()
            // enumerates the sequence once more here.
            if (documentosRequeridos == null || documentosRequeridos.Count() == 0)
            {
                return true;
            }

            AbortRequested = false;

            if (useAsyncWorker)
            {
                if (_workerEnvios == null)
                {
                    _workerEnvios = new BackgroundWorker();
                    // DoWork runs the work that each call hands to RunWorkerAsync.
                    _workerEnvios.DoWork += new DoWorkEventHandler((sender, e) => ((DoWorkEventHandler)e.Argument)(sender, e));
                    _workerEnvios.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerEnvios_RunWorkerCompleted);
                }
                _workerEnvios.RunWorkerAsync(new DoWorkEventHandler((sender, e) => WorkerEnviosCustom_DoWork(documentosRequeridos, oEnvios)));
            }
            else
            {
                ExecuteCustomSend_Internal(documentosRequeridos, oEnvios);
            }

            return true;
        }

        public bool RequestMassiveSendAbortAndWait()
        {
            // Returns false when there is nothing to abort: the territory cannot send online or no
            // send is running.
            if (!TerritorioSoportaEnvioOnline() || !IsMassiveSendAsyncProcessRunning())
            {
                return false;
            }

            // The flag is only a request; the send loop must notice it. Polling every 100 ms with
            // DoEvents keeps the UI message loop running, so RunWorkerCompleted can be raised on
            // the UI thread and the worker can stop being busy.
            AbortRequested = true;
            while (IsMassiveSendAsyncProcessRunning())
            {
                Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }

            return true;
        }

        public bool IsMassiveSendAsyncProcessRunning()
        {
            return (_workerEnvios != null && _workerEnvios.IsBusy);
        }

        /// <summary>
        /// The counters are read without a lock, so they are only a progress snapshot.
        /// </summary>
        public bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted)
        {
            queueLenght = _workerQueueLenght;
            itemsCompleted = _workerQueueCompleted;
            return (_workerEnvios != null && _workerEnvios.IsBusy);
        }

        public bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted, out List<string> listaFacturasSesionPendientes)
        {
            // Returns a copy, so the caller's list does not change while sends remove entries.
            listaFacturasSesionPendientes = FacturasCreadasEstaSesionSinEnviar.ToList();

            queueLenght = _workerQueueLenght;
            itemsCompleted = _workerQueueCompleted;
            return (_workerEnvios != null && _workerEnvios.IsBusy);
        }

        private void WorkerEnvios_DoWork(object sender, DoWorkEventArgs e, string terminal)
        {
            ExecuteMassiveSend_Internal(terminal);
        }

        private void WorkerEnviosCustom_DoWork(IEnumerable<EnvioPendiente> documentosRequeridos, Envios oEnvios)
        {
            this.ExecuteCustomSend_Internal(documentosRequeridos, oEnvios);
        }
    }
}
