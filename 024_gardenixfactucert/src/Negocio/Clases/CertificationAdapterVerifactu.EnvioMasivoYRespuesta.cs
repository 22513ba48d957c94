/*
 * Sends queued certified-document XML files to the Verifactu service in grouped remittances and
 * writes each outcome back to the database. ExecuteMassiveSend_Internal takes a database lock
 * (unless the chaining type is 1) and the __procesoEnEjecucion monitor, then builds a
 * GestorEnviosPendientes queue. For each group it checks the files, builds the header, generates
 * and sends through _process, and passes any server reply to GestionarRespuesta, which matches
 * each reply line to its pending item. A grouped pass that reports errors is repeated once
 * ungrouped, controlled by the shared EnviosSinAgrupar field, and failures schedule a new run
 * whose callback re-enters the same method.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using CallaBex.Verifactu;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Componente Adaptador de FactuCert
    ///  - Gestiona la conexión con los componentes de veri*factu: AEAT, Q-C, A-Coruña, Alava.
    ///  - Componente agnóstico al resto de componentes.
    ///  - Preparado para su uso en cliente/servidor.
    /// </summary>
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        #region Metodos Principales de CertMan

        /// <summary>
        /// Runs one send cycle for the pending queue and is also the callback that timers and flow
        /// control schedule after a failure or a server wait time. It exits early and sends nothing
        /// when the database lock, the monitor or flow control refuses. Every exception is logged
        /// rather than rethrown, and the finally block releases only what was actually acquired.
        /// </summary>
        [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "<Pendiente>")]
        private void ExecuteMassiveSend_Internal(string terminal)
        {
            string wterminal = terminal;
            delegadeParaExecuteMassiveSend_Internal delegadoEnvio = null;

            // Both incidence flags start cleared and the banner is refreshed, so the banner only
            // shows problems this run finds; the branches below set the flags again when a send
            // fails.
            DataAccess.SetIncidencia(false, Incidencia.Envio);
            DataAccess.SetIncidencia(false, Incidencia.Respuesta);
            FunctionsFactuCert.EvaluarBanner();

            // -1 is the sentinel the finally block checks, so any exit before the chaining type is
            // read releases no database lock.
            int tipoEncadenamiento = -1;
            bool monitorEntered = false;
            try
            {
                tipoEncadenamiento = DataAccess.ObtenerTipoEncadenamiento();
                // Chaining type 1 runs without the database lock; every other value must obtain
                // it, passing 180 to ObtainDBLock, before anything is sent.
                if (tipoEncadenamiento != 1)
                {
                    if (!DataAccess.ObtainDBLock(180))
                    {
                        // Cleared before returning because the lock was refused, so the finally
                        // block does not call ReleaseDBLock for it.
                        tipoEncadenamiento = -1;
                        return;
                    }
                }

                // Waits up to 3000 ms for the in-process monitor; if another run still holds it,
                // this call sends nothing, but the finally block still releases the database lock
                // and disposes the process.
                monitorEntered = Monitor.TryEnter(__procesoEnEjecucion, 3000);
                if (monitorEntered)
                {
                    // Terminal data and the certificate are loaded before the queue is built, so
                    // the process created later for each group signs with the current terminal
                    // certificate.
                    ReadTerminalData("");
                    ConfigureCertificate(false, TerminalCertificateName, null);

                    var workerQueue = new GestorEnviosPendientes(tipoEncadenamiento, wterminal);
                    var controlFlujo = new ControlFlujoEnvios();
                    
                    // Flow control can refuse a run with too few pending records; the trace logs
                    // both numbers, for example "Pendientes: 3 vs 10", and the return still passes
                    // through the finally block.
                    if (!controlFlujo.SePuedeEnviar(workerQueue.Count))
                    {
                        GenerateTrace("Verifactu: Control de flujo de envios indica que no se puede enviar. "
                            + $"Pendientes: {workerQueue.Count} vs {controlFlujo.GetMinimoRegistros()}");
                        return;
                    }

                    _workerQueueLenght = workerQueue.Count;
                    _workerQueueCompleted = 0;
                    bool anyErrorMessage = false;
                    // iItem is not reset between the grouped and ungrouped passes, so during a
                    // retry it keeps counting past topItem.
                    int iItem = 0;
                    int topItem = workerQueue.Count;
                    bool ContinuarEnvio = true;

                    var failedInvoicesSerie = new List<string>();
                    var failedInvoicesFicheroNoEncotrado = new List<string>();
                    var succeededInvoices = new List<string>();
                    // Collects letter plus number of every item left unsent because of an abort;
                    // it is reported through the finish event.
                    var pendientes = new List<string>();
                    var pendientesDeReintentar = new List<string>();
                    var xmlFilenames = new List<string>();

                    // anyErrorMessage is set after every processed group (see below), so this
                    // outer loop ends once the first inner pass finishes.
                    while(workerQueue.Count > 0 && !anyErrorMessage)
                    {
                        bool VolverAEnviar = true;
                        // Every outer pass begins grouped; the ungrouped mode is only switched on
                        // by the retry check at the end of the inner loop.
                        EnviosSinAgrupar = false;

                        // Runs at most twice: the grouped pass and, if that one had errors, one
                        // ungrouped pass, because the retry condition requires EnviosSinAgrupar to
                        // still be false.
                        while (VolverAEnviar) 
                        {
                            bool hayErrores = false;
                            VolverAEnviar = false;

                            var enviosAagrupar = (EnviosSinAgrupar) ?
                                                             workerQueue.GetItemsPendiendtesNotGrouped() :
                                                             workerQueue.GetItemsGrouped();

                            // Each group becomes one remittance: its existing XML files are
                            // collected, a header is built, and one process generates and sends
                            // them together.
                            foreach (var pendiente in enviosAagrupar)
                            {
                                var listafacturas = new List<string>();
                                xmlFilenames = new List<string>();

                                // En caso de enviar individualmente
                                if (EnviosSinAgrupar)
                                {
                                    xmlFilenames = new List<string>();
                                }

                                foreach (var envioPendiente in pendiente.GetItems())
                                {
                                    LanzarEvento_Progreso(topItem, iItem);
                                    iItem++;   // contador de porcentaje de progreso mostrado

                                    // An abort only breaks out of this group's item loop; files
                                    // already collected for the group are still sent, and each
                                    // later group adds its first item to pendientes and then stops
                                    // at the empty-file check.
                                    if (AbortRequested)
                                    {
                                        pendientes.Add(envioPendiente.Letra + envioPendiente.Numero);
                                        break;
                                    }

                                    // The event handler can set ContinuarEnvio to false by
                                    // reference; that also sets AbortRequested, so later groups
                                    // stop at their first item.
                                    LanzarEvento_BeforeEnvioElemento(ref ContinuarEnvio);
                                    if (!ContinuarEnvio)
                                    {
                                        pendientes.Add(envioPendiente.Letra + envioPendiente.Numero);
                                        AbortRequested = true;
                                        break;
                                    }

                                    // Control de error: fichero no encontrado
                                    var outputFilename = envioPendiente.GetXMLFileName();
                                    int estadoXFE = 2; // Envío erroneo
                                    bool isAnulacion = envioPendiente.EsAnulacion;
                                    // A missing file leaves the item out of the remittance: it
                                    // gets a notification, document state 6, the incidence text,
                                    // certification state 2 and administrative state 0, while the
                                    // rest of the group is still sent.
                                    if (!File.Exists(outputFilename))
                                    {
                                        estadoXFE = 6; // No se ha encontrado el xml certificado
                                        string incidencia = "No se ha encontrado el fichero de documento certificado para enviar " + outputFilename + ".";

                                        ResponseManagementBU.InsertarNotificacionRespuesta(envioPendiente,
                                            AjustarTipoRegistroParaAnulaciones(isAnulacion, TipoRegistroCertif.CertificadoFicheroNoEncontrado),
                                            incidencia);
                                        DataAccess.ActualizarEstadoEnvioDocumentoGestion(envioPendiente, estadoXFE);
                                        DataAccess.ActualizarIncidenciaEstvericert(envioPendiente, incidencia);
                                        DataAccess.ActualizarEstadoEstvericert(envioPendiente, 2);
                                        DataAccess.ActualizarEstadoadmEstvericert(envioPendiente, 0);

                                        // Tickets are tracked in the session list by letter plus
                                        // number, other documents by number alone, so the same key
                                        // shape is used to drop the item from
                                        // FacturasCreadasEstaSesionSinEnviar.
                                        var iid = (envioPendiente.EsTicket) ? envioPendiente.Letra + envioPendiente.Numero : envioPendiente.Numero;
                                        if (FacturasCreadasEstaSesionSinEnviar.Contains(iid))
                                        {
                                            FacturasCreadasEstaSesionSinEnviar.Remove(iid);
                                        }
                                    }
                                    else
                                    {
                                        // constuir lista de ficheros de facturas correspondientes al envio en curso
                                        xmlFilenames.Add(outputFilename);
                                    }
                                }

                                // Si la lista de ficheros de facturas correspondientes al envio en curso está vacía, salimos
                                if (xmlFilenames.Count.Equals(0))
                                {
                                    // A group with no files is not sent; the flag then ends the
                                    // outer loop after this pass, and the continue skips the
                                    // header and the send.
                                    anyErrorMessage = true;
                                    continue;
                                }

                                CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ICabeceraRemisionVoluntariaCom cabeceraRemisionVoluntaria = null;
                                // The voluntary-remittance header block is only built under the
                                // VeriFactu system; otherwise it stays null and the header carries
                                // no RemisionVoluntaria.
                                if (FACTUCERT._FactuCertConfig._Sistema.Equals((int)SistemasFacturacionCertificada.VeriFactu))
                                {
                                    // The header flags an incidence (S) when any item in the group
                                    // is marked DFInicioSinTecnico or HuboErrorServidor, otherwise
                                    // N.
                                    var inc = pendiente.GetItems().Any(x => x.DFInicioSinTecnico || x.HuboErrorServidor);

                                    cabeceraRemisionVoluntaria = new CabeceraRemisionVoluntariaCom()
                                    {
                                        Incidencia = inc ? IncidenciaEnum.S : IncidenciaEnum.N,
                                        IncidenciaSpecified = true,
                                    };

                                    // The end date goes into the header only when the end flag is
                                    // set and the stored date falls inside the period of the
                                    // current working year, formatted with MASACARA_FECHA.
                                    if (TengoFechaBajaValida(FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu) && FACTUCERT._FactuCertConfig._Baja)
                                    {
                                        cabeceraRemisionVoluntaria.FechaFinVeriFactu = FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu.Value.ToString(MASACARA_FECHA);
                                    }
                                }

                                // When any item carries DFinInicioConTecnico, the issuer is taken
                                // from the first item's provider name and NIF; otherwise it is the
                                // company, with surname and name joined by a space.
                                var conTecnico = pendiente.GetItems().Any(x => x.DFinInicioConTecnico);
                                var cabeceraFE = conTecnico
                                    ? new CabeceraCom()
                                    {
                                        ObligadoEmision = new PersonaFisicaJuridicaESCom()
                                        {
                                            NombreRazon = pendiente.GetItems().First().ProveedorNombre.Trim(),
                                            NIF = NormalizarCaracteresNif(pendiente.GetItems().First().ProveedorNif.Trim())
                                        },
                                        RemisionVoluntaria = cabeceraRemisionVoluntaria
                                    }
                                    : new CabeceraCom
                                    {
                                        ObligadoEmision = new PersonaFisicaJuridicaESCom { NombreRazon = $"{EW_GLOBAL._Empresa._ApellidosTC} {EW_GLOBAL._Empresa._NombreTC.Trim()}", NIF = NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC) },
                                        RemisionVoluntaria = cabeceraRemisionVoluntaria
                                    };

                                // A representative is added only for company-issued headers with
                                // presentation enabled, and only when both the representative NIF
                                // and name are non-blank.
                                if (!conTecnico && FACTUCERT._FactuCertConfig._PresentAse)
                                {
                                    if (!string.IsNullOrWhiteSpace(FACTUCERT._FactuCertConfig._NIFReprese)
                                        && !string.IsNullOrWhiteSpace(FACTUCERT._FactuCertConfig._NRepresen))
                                    {
                                        cabeceraFE.Representante = new PersonaFisicaJuridicaESCom()
                                        {
                                            NombreRazon = FACTUCERT._FactuCertConfig._NRepresen,
                                            NIF = NormalizarCaracteresNif(FACTUCERT._FactuCertConfig._NIFReprese),
                                        };
                                    }
                                }

                                // The request holds only the header; the records themselves come
                                // from the files listed in FileListCE.
                                var regFactu = new RegFactuSistemaFacturacionCom() { Cabecera = cabeceraFE };

                                // The same timestamp names the response file and is passed to the
                                // process, so every notification for this group points at the same
                                // file.
                                var fechaEnvio = DateTime.Now;
                                var outputFilenameTicket = GetXMLFileNameEnvio(fechaEnvio);

                                GenerateTrace("Verifactu. GenerateVerifactuDataInternal: Creando la instancia del process del componente");
                                CreateVerifactuProcess(outputFilenameTicket, GetTerritorioEnvio(true), true, false, ref _process, fechaEnvio);
                                _process.ShowProgressbar = false;

                                if (_process != null)
                                {
                                    _process.RegFactuSistemaFacturacionCom = regFactu;
                                    _process.FileListCE = xmlFilenames;

                                    GenerateTrace("Verifactu. GenerateVerifactuDataInternal: Generando el XML desde el componente");

                                    // GenerateCom builds the remittance from the header and files;
                                    // on success the signature, Verifactu string and QR text are
                                    // kept on the adapter.
                                    if (_process.GenerateCom())
                                    {
                                        ErrorMessage = "";
                                        GeneratedSignature = _process.SignatureString;
                                        GeneratedCode = _process.GetStringVerifactu;
                                        GeneratedQR = _process.GetStringQR;
                                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Todo correcto, devolviendo datos.");

                                        // Connectivity is checked after generation but before the
                                        // send. Without internet the send incidence is raised, a
                                        // timer and a flow-control re-run after 3600 are
                                        // scheduled, and the method returns, leaving later groups
                                        // untouched until that re-run.
                                        if (!FUNCTIONS.InternetOk())
                                        {
                                            DataAccess.SetIncidencia(true, Incidencia.Envio);
                                            InicializarTimerEnvios(terminal);
                                            _controlFlujoEnvios.Update(3600,
                                               () => { ExecuteMassiveSend_Internal(terminal); });

                                            FunctionsFactuCert.EvaluarBanner();

                                            // marcar como pendiente de envio las facturas generadas
                                            foreach (var i in pendiente.GetItems())
                                            {
                                                const string incidencia = "Intento de envío fallido, sin internet.";
                                                bool isAnulacion = i.EsAnulacion;
                                                // ErrorMessage was cleared on generation success, so
                                                // the notification text is empty here, while the
                                                // incidence receives the fixed no-internet message.
                                                ResponseManagementBU.InsertarNotificacionRespuesta(i, AjustarTipoRegistroParaAnulaciones(isAnulacion, TipoRegistroCertif.NoEnviadoFaltaAccesoInternet), ErrorMessage, outputFilenameTicket);
                                                ResponseManagementBU.ActualizarIncidenciaEstvericert(i, incidencia);
                                            }

                                            return;
                                        }

                                        if (_process.Send())
                                        {
                                            DataAccess.SetIncidencia(false, Incidencia.Respuesta);
                                            FunctionsFactuCert.EvaluarBanner();

                                            // A reply is processed line by line, and its
                                            // TiempoEsperaEnvio becomes the delay before flow
                                            // control re-runs this method.
                                            if (_process.RespuestaEnvioCom != null)
                                            {
                                                var respuesta = _process.RespuestaEnvioCom;
                                                GestionarRespuesta(respuesta, pendiente.GetItems(), outputFilenameTicket);

                                                if (delegadoEnvio == null)
                                                {
                                                    delegadoEnvio = new delegadeParaExecuteMassiveSend_Internal(() => ExecuteMassiveSend_Internal(terminal));
                                                }

                                                _controlFlujoEnvios.Update(Convert.ToInt32(respuesta.TiempoEsperaEnvio),
                                                    () => { ExecuteMassiveSend_Internal(terminal); });
                                            }
                                            else if (_process.InfoError != null)
                                            {
                                                var errorinfo = _process.InfoError.Categoria + ": " + _process.InfoError.Detalle;
                                                ErrorMessage = "No se puede certificar el documento " + Environment.NewLine + errorinfo + " ";
                                                hayErrores = true;
                                            }
                                        }
                                        else if (Convert.ToInt32(_process.InfoError.CodigoError) == 0)
                                        {
                                            // Error del servidor
                                            DataAccess.SetIncidencia(true, Incidencia.Envio);
                                            FunctionsFactuCert.EvaluarBanner();

                                            var errorinfo = _process.InfoError.Categoria + ": " + _process.InfoError.Detalle;
                                            ErrorMessage = errorinfo + " ";
                                            hayErrores = true;

                                            // error servidor:
                                            // hay que reintentar, pero no generar el fichero de nuevo, encadenamiento.
                                            foreach (var i in pendiente.GetItems())
                                            {
                                                bool isAnulacion = i.EsAnulacion;
                                                ResponseManagementBU.InsertarNotificacionRespuesta(i, AjustarTipoRegistroParaAnulaciones(isAnulacion, TipoRegistroCertif.EnviadoErrorServidorVarios), ErrorMessage, outputFilenameTicket);
                                                ResponseManagementBU.ActualizarIncidenciaEstvericert(i, errorinfo);

                                                // Final states (certification 1, administrative 3,
                                                // document 5) are written only when the failure
                                                // cannot be narrowed down: a single-item group or
                                                // the ungrouped pass. A failed grouped send of
                                                // several items is left for the ungrouped retry.
                                                if (pendiente.Count == 1 || EnviosSinAgrupar)
                                                {
                                                    ResponseManagementBU.ActualizarEstadoEstvericert(i, 1);
                                                    ResponseManagementBU.ActualizarEstadoadmEstvericert(i, 3);
                                                    DataAccess.ActualizarEstadoEnvioDocumentoGestion(i, 5);
                                                }
                                            }

                                            // Besides the timer, flow control re-runs the whole
                                            // cycle after 3600 via the same callback.
                                            InicializarTimerEnvios(terminal);
                                            _controlFlujoEnvios.Update(3600,
                                                () => { ExecuteMassiveSend_Internal(terminal); });
                                        }
                                        else
                                        {
                                            var errorinfo = _process.InfoError.Categoria + ": " + _process.InfoError.Detalle;
                                            ErrorMessage = "No se ha podido procesar el documento " + Environment.NewLine + errorinfo + " ";
                                            hayErrores = true;

                                            // Error de tipo formato del fichero.
                                            // - Ir a buscar la/s factura/s que ha/n fallado y ponerles el estado correspondiente.
                                            if (EsUnCodigoRespuestaDeTipoRechazo(_process.InfoError))
                                            {
                                                foreach (var i in pendiente.GetItems())
                                                {
                                                    bool isAnulacion = i.EsAnulacion;
                                                    ResponseManagementBU.InsertarNotificacionRespuesta(i, AjustarTipoRegistroParaAnulaciones(isAnulacion, TipoRegistroCertif.EnviadoFicheroInvalido), ErrorMessage, outputFilenameTicket);
                                                    ResponseManagementBU.ActualizarIncidenciaEstvericert(i, errorinfo);
                                                    ResponseManagementBU.ActualizarEstadoEstvericert(i, 1);
                                                    ResponseManagementBU.ActualizarEstadoadmEstvericert(i, 3);
                                                    DataAccess.ActualizarEstadoEnvioDocumentoGestion(i, 5);
                                                }
                                            }
                                            else
                                            {
                                                foreach (var i in pendiente.GetItems())
                                                {
                                                    bool isAnulacion = i.EsAnulacion;
                                                    ResponseManagementBU.InsertarNotificacionRespuesta(i, AjustarTipoRegistroParaAnulaciones(isAnulacion, TipoRegistroCertif.EnviadoFicheroInvalido), ErrorMessage, outputFilenameTicket);
                                                    ResponseManagementBU.ActualizarIncidenciaEstvericert(i, errorinfo);
                                                    ResponseManagementBU.ActualizarEstadoEstvericert(i, 0);
                                                }

                                                // Error inesperado del servidor. Esto está siempre habilitado (no configurable).
                                                // - reintentar
                                                // - marcar como pendiente de envio las facturas fallidas
                                                // - registrar la incidencia del envio errneo
                                                DataAccess.SetIncidencia(true, Incidencia.Respuesta);
                                                FunctionsFactuCert.EvaluarBanner();
                                                InicializarTimerEnvios(terminal);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Generation failed, so nothing was sent; the item
                                        // notification and incidence carry the raw category and
                                        // detail, while ErrorMessage gets the longer message that
                                        // points to the log.
                                        var errorinfo = _process.InfoError.Categoria + ": " + _process.InfoError.Detalle;
                                        GenerateTrace("CertificationAdapterVerifactu.ExecuteMassiveSend_Internal => " + errorinfo);
                                        ErrorMessage = "Proceso de envio terminado con incidencias. Consulta el fichero de Log para ver los detalles." +
                                            Environment.NewLine + Environment.NewLine + "Error: " + _process.InfoError.Detalle;
                                        hayErrores = true;

                                        foreach (var i in pendiente.GetItems())
                                        {
                                            bool isAnulacion = i.EsAnulacion;
                                            ResponseManagementBU.InsertarNotificacionRespuesta(i, AjustarTipoRegistroParaAnulaciones(isAnulacion, TipoRegistroCertif.NoEnviadoErrorGeneracion), errorinfo);
                                            ResponseManagementBU.ActualizarIncidenciaEstvericert(i, errorinfo);

                                            // Same rule as for server errors: final states only
                                            // for a single-item group or the ungrouped pass.
                                            if (pendiente.Count == 1 || EnviosSinAgrupar)
                                            {
                                                ResponseManagementBU.ActualizarEstadoEstvericert(i, 1);
                                                ResponseManagementBU.ActualizarEstadoadmEstvericert(i, 3);
                                                DataAccess.ActualizarEstadoEnvioDocumentoGestion(i, 5);
                                            }
                                        }

                                        InicializarTimerEnvios(terminal);
                                    }

                                    // The info log is written after each group that reached a
                                    // process, whatever the outcome.
                                    GenerateInfoFileLog();
                                }

                                // Set after every group whatever its outcome, which is what ends
                                // the outer loop after this pass.
                                anyErrorMessage = true;
                            }

                            // Si se ha producido al menos un error en algún envío, mostrar mensaje al cliente
                            if (anyErrorMessage && (workerQueue.Count > 0) && (workerQueue.Count % 5 == 0))
                            {
                                var String = "Existen documentos certificados que no se han podido enviar automáticamente. Revise los mismos.";
                                LanzarEvento_ServicioNoDisponible(String, TipoMensaje.Warning);
                            }

                            // Si se han producido alertas en el envío agrupado, volver a enviar un fichero por documento
                            if (hayErrores && (workerQueue.Count > 1) && !EnviosSinAgrupar)
                            {
                                EnviosSinAgrupar = true;
                                VolverAEnviar = true;
                            }

                            // Raised after every pass; the fifth-from-last argument is true only
                            // when no ungrouped retry will follow.
                            LanzarEvento_Finalizacion(failedInvoicesSerie, failedInvoicesFicheroNoEncotrado, succeededInvoices, pendientes, pendientesDeReintentar, (VolverAEnviar == false), AbortRequested);
                        }

                    } //while (workerQueue.Count > 0)
                } // monitorEntered

            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a scheduling caller is not interrupted;
                // the finally block still releases the monitor and the lock.
                DataAccess.Registrar_Error(ex);
            }
            finally
            {
                if (monitorEntered)
                {
                    Monitor.Exit(__procesoEnEjecucion);
                }

                // A value of -1 means no lock is held: the chaining type was never read, or the lock was not obtained.
                if ((tipoEncadenamiento != -1) && (tipoEncadenamiento != 1))
                {
                    // Released only when a lock was obtained: the chaining type was read, is not
                    // 1, and ObtainDBLock succeeded.
                    DataAccess.ReleaseDBLock();
                }

                // The process is disposed on every exit path, including the early returns for no
                // internet and refused flow control.
                DisposeAsyncProcess();
            }
        }

        /// <summary>
        /// Returns true only when a date is present and lies within the period found for the year
        /// stored in the global variable "wc_any"; a null date gives false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool TengoFechaBajaValida(DateTime? fecha)
        {
            if (fecha.HasValue)
            {
                string anyo = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
                var periodo = Periodos.Instancia.GetPeriodo(anyo);
                return periodo.PerteneceAlPeriodo(fecha.Value);
            }
            else
                return false;
        }

        /// <summary>
        /// For non-Verifactu sends, a reply with EstadoEnvio 0 only stamps the send date; any other
        /// value sets the send state to 5 and then stamps the date.
        /// </summary>
        private void GestionarEnvioNoVeri(IRespuestaRegFactuSistemaFacturacionCom respuesta, Envios oEnvios)
        {
            if (respuesta.EstadoEnvio == 0)
            {
                ResponseManagementBU.ActualizarFechaEnC_Envnver(oEnvios);
            }
            else
            {
                int estado = 5;
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, estado);
                ResponseManagementBU.ActualizarFechaEnC_Envnver(oEnvios);
            }
        }

        /// <summary>
        /// After XML creation for a non-Verifactu send, a generated file inserts a detail row with
        /// state 0 and the file name; any other result sets the header state to 5 and stores the
        /// incidence text, which defaults to "".
        /// </summary>
        private void GestionarCreateXMLEnvioNoVeri(Envios oEnvios, GenerateXML eCreatedGenerate, string outputFilename = "", string incidencia = "")
        {
            if (eCreatedGenerate == GenerateXML.Generado)
            {
                int estado = 0;
                ResponseManagementBU.InsertRegistroD_Fenvnver(oEnvios, estado, outputFilename);
            }
            else
            {
                int estado = 5;
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, estado);
                ResponseManagementBU.ActualizarIncidenciaC_Envnver(oEnvios, incidencia);
            }
        }

        /// <summary>
        /// Writes each reply line back to the matching pending item. The item is found first by
        /// external reference and then by invoice series and number, the first match winning; the
        /// reply state is mapped to a notification type, a document state and a validity, which are
        /// then saved.
        /// </summary>
        private void GestionarRespuesta(IRespuestaRegFactuSistemaFacturacionCom respuesta, IEnumerable<EnvioPendiente> enviosPendientes, string outputFilename)
        {
            foreach (var linea in respuesta.RespuestaLinea)
            {
                // Defaults kept when the state matches no case: document state 2, CertificacionOk
                // and validity 0.
                var estadoDocGestion = 2;
                EnvioPendiente row = null;

                // intentar localizar por RefExterna
                if (linea.RefExterna != null)
                {
                    row = enviosPendientes
                             .Where(x => x.CorrespondeConRefExterna(linea.RefExterna).Equals(true))
                             .FirstOrDefault();
                }

                // no he localizado por RefExterna, intentarlo por serie de factura
                if (row == null)
                {
                    // A line without an external reference, or whose reference matches nothing,
                    // falls back to the invoice series and number.
                    row = enviosPendientes
                     .Where(x => x.CorrespondeConFactura(linea.IDFactura.NumSerieFactura).Equals(true))
                     .FirstOrDefault();
                }

                if (row != null)
                {
                    bool isAnulacion = row.EsAnulacion;
                    TipoRegistroCertif tipoRegCert = TipoRegistroCertif.CertificacionOk;
                    int validity = 0;

                    // A duplicate-record block takes precedence: its own state and error code are
                    // used instead of the line's.
                    if (linea.RegistroDuplicado != null)
                    {
                        switch (linea.RegistroDuplicado.EstadoRegistro)
                        {
                            // Mapping used in both switches: correct gives document 3 and validity
                            // 1, accepted with errors gives 4 and 2, incorrect gives 5 and 3.
                            case EstadoRegistroSFEnum.Correcta:
                                tipoRegCert = TipoRegistroCertif.EnviadoAceptado;
                                estadoDocGestion = 3;
                                validity = 1;
                                break;
                            case EstadoRegistroSFEnum.AceptadaConErrores:
                                tipoRegCert = TipoRegistroCertif.EnviadoAceptadoAvisos;
                                estadoDocGestion = 4;
                                validity = 2;
                                break;
                            case EstadoRegistroSFEnum.Incorrecta:
                                tipoRegCert = TipoRegistroCertif.EnviadoRechazado;
                                estadoDocGestion = 5;
                                validity = 3;
                                break;
                        }

                        // Code and description are joined with a space, so with both empty the
                        // message is " ", which the whitespace check below skips.
                        ErrorMessage = linea.RegistroDuplicado.CodigoErrorRegistro + " " + linea.RegistroDuplicado.DescripcionErrorRegistro;
                    }
                    else
                    {
                        switch (linea.EstadoRegistro)
                        {
                            case EstadoRegistroEnum.Correcto:
                                tipoRegCert = TipoRegistroCertif.EnviadoAceptado;
                                estadoDocGestion = 3;
                                validity = 1;
                                break;
                            case EstadoRegistroEnum.AceptadoConErrores:
                                tipoRegCert = TipoRegistroCertif.EnviadoAceptadoAvisos;
                                estadoDocGestion = 4;
                                validity = 2;
                                break;
                            case EstadoRegistroEnum.Incorrecto:
                                tipoRegCert = TipoRegistroCertif.EnviadoRechazado;
                                estadoDocGestion = 5;
                                validity = 3;
                                break;
                        }

                        ErrorMessage = linea.CodigoErrorRegistro + " " + linea.DescripcionErrorRegistro;
                    }

                    ResponseManagementBU.InsertarNotificacionRespuesta(row, AjustarTipoRegistroParaAnulaciones(isAnulacion, tipoRegCert), ErrorMessage, outputFilename);
                    ResponseManagementBU.ActualizarEstadoEstvericert(row, 1);
                    ResponseManagementBU.ActualizarEstadoadmEstvericert(row, validity);
                    // Every matched line receives the same CSV, the one from the whole reply.
                    ResponseManagementBU.ActualizarCsvEstvericert(row, respuesta.CSV);

                    // Lo he enviado en esta misma ejecución
                    if (validity == 1)
                    {
                        // Only fully accepted records (validity 1) are marked as sent in this
                        // session; records with warnings or rejections are not.
                        row.EnviadoEnEstaSesión = true;
                    }

                    // When the reply header echoes an end date, the end-of-service send states are
                    // updated with this line's validity, once per matched line.
                    if ((respuesta.Cabecera.RemisionVoluntaria != null) && (respuesta.Cabecera.RemisionVoluntaria.FechaFinVeriFactu!= null))
                    {
                        ResponseManagementBU.ActualizarEstadosEnviosBaja(1, validity);
                    }

                    // FactuEDI: actualizar estado
                    DataAccess.ActualizarEstadoEnvioDocumentoGestion(row, estadoDocGestion);

                    // guardar la respuesta de errores en tabla de factucert
                    if (!string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ResponseManagementBU.ActualizarIncidenciaEstvericert(row, ErrorMessage);
                    }

                    // Under the NO VERI*FACTU system the non-Verifactu detail row also receives the validity
                    // and the error text.
                    if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                    {
                        ResponseManagementBU.ActualizarEstadoD_Envnver(row, validity);
                        ResponseManagementBU.ActualizarIncidenciaD_Envnver(row, ErrorMessage);
                    }
                }
                else
                {
                    // An unmatched line changes no database row; only ErrorMessage records its
                    // series and number.
                    ErrorMessage = "No se puede actualizar la respuesta correspondiente al envío " + linea.IDFactura.NumSerieFactura + " ";
                }

                // Actualizar fecha fin de envíos antiguos
                if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
                {
                    // Runs for every reply line under VeriFactu, matched or not.
                    ValidarFechaBajaEnviada();
                }
            }
        }
        #endregion
    }
}
