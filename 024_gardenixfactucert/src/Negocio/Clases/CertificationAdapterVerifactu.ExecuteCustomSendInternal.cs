/*
 * Sends a batch of pending certified documents to VERIFACTU in answer to a requirement
 * (`oEnvios._Requerimiento`), in packages of at most 1000. It first guards against concurrent
 * runs: a database lock, unless the chaining type is 1, and then the in-process monitor
 * `__procesoEnEjecucion`. For each package it checks that every document's XML file exists and
 * builds a COM header that flags only the last package as the end of the requirement. It then has
 * the shared `_process` generate and send the package, and hands the outcome to the `Gestionar*`
 * and `ResponseManagementBU` methods, which update the envío and document tables. The `finally`
 * block undoes the locks in reverse order and disposes the async process on every path.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using brinoria.@global;
using brinoria.empresa;
using brinoria.functions;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Clase para gestionar el proceso de certificación con VERIFACTU.
    /// </summary>
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        private void ExecuteCustomSend_Internal(IEnumerable<EnvioPendiente> _documentosRequeridos, Envios oEnvios)
        {
            // Holds the value returned by `ObtenerTipoEncadenamiento`; the `finally` block reads
            // it to decide whether a database lock has to be released.
            int resultado_DeleteRegister = -1;
            // Set through `ref` by `Monitor.TryEnter`, so `finally` calls `Monitor.Exit` only when
            // the monitor was really entered.
            bool lockWasTaken = false;
           


            try
            {
                resultado_DeleteRegister = DataAccess.ObtenerTipoEncadenamiento();
                if (resultado_DeleteRegister != 1)
                { // Deshabilitado el bloqueo.
                    // Waits for the database lock with the value 180. On failure the `return`
                    // still runs `finally`, and resetting to -1 there stops a release of a lock
                    // that was never taken.
                    if (!DataAccess.ObtainDBLock(180))
                    {
                        resultado_DeleteRegister = -1;
                        return;
                    }
                }

              
                // Waits at most 3000 ms for another run in this process to finish; if the monitor
                // is not obtained, nothing is sent or recorded and the method goes straight to
                // `finally`.
                Monitor.TryEnter(__procesoEnEjecucion, 3000, ref lockWasTaken);
                if (lockWasTaken)
                {
                    // Terminal data and its certificate are loaded before any process is created,
                    // because the process created below signs with that configuration.
                    ReadTerminalData("");
                    ConfigureCertificate(false, TerminalCertificateName);
                    int _tamañoPaquete = 1000; //nº máximo de facturas a enviar por envio/paquete
                    // Ceiling division: 2500 documents give 2 + 1 = 3 packages, 2000 give exactly
                    // 2, and an empty input gives 0, so the loop never runs.
                    int _numeroEnviosNecesarios = ((_documentosRequeridos.Count() / _tamañoPaquete) + (_documentosRequeridos.Count() % _tamañoPaquete > 0 ? 1 : 0));
                    // Shared by all packages and passed to `GestionarTablasNoVeri` and
                    // `GestionarSoapFault`, which add each package's summary to it.
                    List<EstadoGeneralEnvio> ResumenEnviosRealizados = new List<EstadoGeneralEnvio>();

                    // An abort, from the user or from a handler of the before-element event, stops
                    // further packages. A package cut off this way never carries `FinRequerimiento
                    // = S`.
                    for (int _nEnvio = 1; _nEnvio <= _numeroEnviosNecesarios && AbortRequested != true; _nEnvio++)
                    {
                        // For package 3 of 2500 documents this skips 2000 and takes the last 500.
                        // Each `Count()` and `Skip()` enumerates the input again unless it is a
                        // collection.
                        var _documentosRequeridosPaquete = (_documentosRequeridos.Skip((_nEnvio - 1) * _tamañoPaquete).Take(_tamañoPaquete).ToList()); //Offset pattern. Los documentos que se procesarán en este envio/paquete
                        // The worker counters describe only the current package and restart at
                        // zero for each one.
                        _workerQueueLenght = _documentosRequeridosPaquete.Count();
                        _workerQueueCompleted = 0;

                        bool abortOperation = false;
                        int currentProcessedItem = 0;
                        int totalItems = _documentosRequeridosPaquete.Count();
                        bool batchLoop = true;
                        List<string> _FicherosCE_CorrectosCreados = new List<string>();
                        List<string> _FicherosCE_ConError = new List<string>();
                        List<string> _DocumentosAbortados = new List<string>();
                        List<string> _DocumentosConErrorDeValidacion = new List<string>();
                        List<string> _DocumentosSinFicheroEncontrado = new List<string>();

                        List<String> _listaFicherosGenerados = new List<string>();

                        DateTime fechaLocal;
                        string _rutaXML_POST;
                        string _fileName;
                        // `abortOperation` is set to true once the process has been created, so in
                        // practice this loop makes one generation and send attempt per package.
                        while (_documentosRequeridosPaquete.Count() > 0 & !abortOperation)
                        {
                            _listaFicherosGenerados = new List<string>();

                            // Procesamos los documentos del envío actual.
                            foreach (EnvioPendiente _documento_to_process in _documentosRequeridosPaquete)
                            {
                                // Actualizamos el Formulario de Proceso.
                                LanzarEvento_Progreso(totalItems, currentProcessedItem);

                                currentProcessedItem += 1;
                                if (AbortRequested == true)
                                {
                                    // The reference is the letter followed by the number. Breaking
                                    // only ends the file check; the files collected so far still
                                    // go into the package built below.
                                    _DocumentosAbortados.Add(_documento_to_process.Letra + _documento_to_process.Numero);
                                    break;
                                }

                                // Handlers may set `batchLoop` to false through `ref`. Setting
                                // `AbortRequested` then also stops the outer package loop.
                                LanzarEvento_BeforeEnvioElemento(ref batchLoop);

                                if (!batchLoop)
                                {
                                    _DocumentosAbortados.Add(_documento_to_process.Letra + _documento_to_process.Numero);
                                    AbortRequested = true;
                                    break;
                                }

                                int EstadoRegistro = 2;

                                bool _esAnulacion = _documento_to_process.EsAnulacion;

                                // Comprobamos que exista el XML.
                                string XmlFileDoc = Path.Combine(factucert.GetRutaXmlParaFacturas(), _documento_to_process.Xml_ce);

                                // A missing file keeps the document out of `FileListCE`, but it
                                // stays in the package list used later for the response and for
                                // the no-internet handling.
                                if (!File.Exists(XmlFileDoc))
                                {
                                    EstadoRegistro = 6;

                                    string msg = "No se ha encontrado el fichero de documento certificado para enviar " + XmlFileDoc + ".";

                                    // The notification type is adjusted for annulments. The
                                    // document is given management state 6, the message as its
                                    // incidence, estvericert state 2 and administrative state 0.
                                    ResponseManagementBU.InsertarNotificacionRespuesta(_documento_to_process, AjustarTipoRegistroParaAnulaciones(_esAnulacion, TipoRegistroCertif.CertificadoFicheroNoEncontrado), msg);

                                    CertificationAdapter.DataAccess.ActualizarEstadoEnvioDocumentoGestion(_documento_to_process, EstadoRegistro);
                                    CertificationAdapter.DataAccess.ActualizarIncidenciaEstvericert(_documento_to_process, msg);
                                    CertificationAdapter.DataAccess.ActualizarEstadoEstvericert(_documento_to_process, 2);
                                    CertificationAdapter.DataAccess.ActualizarEstadoadmEstvericert(_documento_to_process, 0);

                                    // Aunque no haya generado el XML, la factura existe a nivel contable y es
                                    // necesario procesarla.
                                    // Por tanto, la eliminamos de la lista de no enviados antes los cálculos contables.
                                    string refFacturaCreada_EstaSesion = _documento_to_process.EsTicket == true ? _documento_to_process.Letra + _documento_to_process.Numero : _documento_to_process.Numero; //Así lo he encontrado a Certificationadapter
                                    // The session key is the letter followed by the number for
                                    // tickets and the number alone otherwise; a ticket with letter
                                    // "T" and number "15" is looked up as "T15".
                                    if (CertificationAdapter.FacturasCreadasEstaSesionSinEnviar.Contains(refFacturaCreada_EstaSesion) == true)
                                    {
                                        CertificationAdapter.FacturasCreadasEstaSesionSinEnviar.Remove(refFacturaCreada_EstaSesion);
                                    }
                                }
                                else
                                {
                                    // Only files that exist on disk are handed to the component,
                                    // through `FileListCE`.
                                    _FicherosCE_CorrectosCreados.Add(XmlFileDoc);
                                }
                            }



                            /*
                             * AQÍ QUEDA TODA LA PARTE APLICA A VERIFACTU
                             * */

                            // VERIFACTU: COM
                            RegFactuSistemaFacturacionCom _registrosFacturacionCom;

                            // The issuer name is the company surname, a space and the trimmed
                            // name. `FinRequerimiento` is N for every package but the last: with 3
                            // packages the values are N, N, S.
                            _registrosFacturacionCom = new RegFactuSistemaFacturacionCom()
                            {
                                Cabecera = new CabeceraCom()
                                {
                                    ObligadoEmision = new PersonaFisicaJuridicaESCom()
                                    {
                                        NombreRazon = EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim(),
                                        NIF = NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC)
                                    },
                                    RemisionRequerimiento = new CabeceraRemisionRequerimientoCom()
                                    {
                                        FinRequerimiento = _nEnvio >= _numeroEnviosNecesarios ? FinRequerimientoEnum.S : FinRequerimientoEnum.N,
                                        FinRequerimientoSpecified = true,
                                        RefRequerimiento = oEnvios._Requerimiento
                                    }
                                }

                            };

                            // A representative is added only when the flag is set and both the
                            // representative's NIF and name are non-blank.
                            if (FACTUCERT._FactuCertConfig._PresentAse && !String.IsNullOrWhiteSpace(FACTUCERT._FactuCertConfig._NIFReprese) && !String.IsNullOrWhiteSpace(FACTUCERT._FactuCertConfig._NRepresen))
                            {
                                _registrosFacturacionCom.Cabecera.Representante = new PersonaFisicaJuridicaESCom()
                                {
                                    NombreRazon = FACTUCERT._FactuCertConfig._NRepresen,
                                    NIF = NormalizarCaracteresNif(FACTUCERT._FactuCertConfig._NIFReprese)
                                };
                            }



                            // The same timestamp names the submission file and is passed to the
                            // process, so both refer to one moment.
                            fechaLocal = DateTime.Now;
                            _rutaXML_POST = GetXMLFileNameEnvio(fechaLocal);
                            _fileName = Path.GetFileName(_rutaXML_POST);

                            GenerateTrace("Verifactu. ExecuteCustomSend_Internal: Creando la instancia del process del componente", "");
                            // `_process` is a shared field filled through `ref`; if it comes back
                            // null, this package produces no file, send or log.
                            CreateVerifactuProcess(_rutaXML_POST, GetTerritorioEnvio(true), true, false, ref _process, fechaLocal, 3);
                            abortOperation = true;
                            if (_process != null) _process.ShowProgressbar = true;
                            if (_process != null)
                            {
                                _process.RegFactuSistemaFacturacionCom = _registrosFacturacionCom;
                                _process.FileListCE = _FicherosCE_CorrectosCreados;
                               

                                GenerateTrace("Verifactu. ExecuteCustomSend_Internal: Generando el XML desde el componente", "");
                                // When generation succeeds, the signature, the VERIFACTU string
                                // and the QR string are copied to the adapter's properties, and
                                // the envío is recorded as generated with its file name.
                                if (_process.GenerateCom())
                                {
                                    // Guardar en BD y CE
                                    ErrorMessage = "";
                                    GeneratedSignature = _process.SignatureString;
                                    GeneratedCode = _process.GetStringVerifactu;
                                    GeneratedQR = _process.GetStringQR;

                                    GenerateTrace("Verifactu. ExecuteCustomSend_Internal: Todo correcto, devolviendo datos.", "");

                                    GestionarCreateXMLEnvioNoVeri(oEnvios, GenerateXML.Generado, _fileName, "");

                                    // Without internet, every document in the package, including
                                    // those whose file was missing, gets its incidence and
                                    // D_Envnver state 0, and the envío gets state 5. The `break`
                                    // leaves this package's loop and skips `GenerateInfoFileLog`,
                                    // but later packages are still attempted.
                                    if (FUNCTIONS.InternetOk() == false)
                                    {
                                        int _estadoDocumentoSinInternet = 0;
                                        int _estadoEnvioSinInternet = 5;
                                        string _incidenciaSinInternet = "Intento de envío fallido, sin internet.";
                                        foreach (EnvioPendiente _documentoSinInternet in _documentosRequeridosPaquete)
                                        {
                                            bool _esAnulacionSinInternet = _documentoSinInternet.EsAnulacion;
                                            // `ErrorMessage` was cleared after generation, so
                                            // these notifications carry an empty message together
                                            // with the submission path.
                                            ResponseManagementBU.InsertarNotificacionRespuesta(_documentoSinInternet, AjustarTipoRegistroParaAnulaciones(_esAnulacionSinInternet, TipoRegistroCertif.NoEnviadoFaltaAccesoInternet), ErrorMessage, _rutaXML_POST);
                                            ResponseManagementBU.ActualizarIncidenciaEstvericert(_documentoSinInternet, _incidenciaSinInternet);
                                            ResponseManagementBU.ActualizarEstadoD_Envnver(_documentoSinInternet, _estadoDocumentoSinInternet);
                                            ResponseManagementBU.ActualizarIncidenciaD_Envnver(_documentoSinInternet, _incidenciaSinInternet);
                                        }
                                        GestionarTablasNoVeri(null, oEnvios, _rutaXML_POST, _estadoEnvioSinInternet, ResumenEnviosRealizados, _incidenciaSinInternet);
                                        break;
                                    }

                                    // `Send()` returning true can still come without a parsed
                                    // response; then only `ErrorMessage` is filled, from
                                    // `InfoError` when present, and no table is updated.
                                    if (_process.Send())
                                    {
                                        if (_process.RespuestaEnvioCom != null)
                                        {
                                            var _respuesta = _process.RespuestaEnvioCom;

                                            GestionarEnvioNoVeri(_respuesta, oEnvios);
                                            GestionarRespuesta(_respuesta, _documentosRequeridosPaquete, _rutaXML_POST);
                                            // The stored envío state is the numeric value of
                                            // `EstadoEnvio` plus one, so an underlying 0 is saved
                                            // as 1.
                                            GestionarTablasNoVeri(_respuesta, oEnvios, _rutaXML_POST, (int)_respuesta.EstadoEnvio + 1, ResumenEnviosRealizados, ErrorMessage);

                                        }
                                        else
                                        {
                                            if (_process.InfoError != null)
                                            {
                                                string _error = _process.InfoError.Categoria.ToString() + ": " + _process.InfoError.Detalle;
                                                ErrorMessage = "No se puede certificar el documento " + Environment.NewLine + _error + " ";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A failed send goes to the SOAP fault handling, which
                                        // records the outcome for the whole package and adds it to
                                        // the run summary.
                                        GestionarSoapFault(oEnvios, _rutaXML_POST, _documentosRequeridosPaquete, ResumenEnviosRealizados);
                                    }
                                    abortOperation = true;
                                }
                                else
                                {
                                    string _error;
                                    // The error text is built as "Categoria: Detalle" and saved on
                                    // the envío with the not-generated mark.
                                    _error = _process.InfoError.Categoria.ToString() + ": " + _process.InfoError.Detalle;
                                    GestionarCreateXMLEnvioNoVeri(oEnvios, GenerateXML.NoGenerado, "", Convert.ToString(_error));
                                }

                                // Written after each generation attempt, whether it succeeded or
                                // not, except when the no-internet branch has already left the
                                // loop.
                                GenerateInfoFileLog();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. The caller gets no signal, and `finally`
                // still releases both locks.
                DataAccess.Registrar_Error(ex);
            }
            finally
            {
                if (lockWasTaken)
                {
                    // Released first because it was taken last, after the database lock.
                    Monitor.Exit(__procesoEnEjecucion);
                }
                // A value of -1 means no database lock is held: the chaining type was never read,
                // because the call threw, or the lock was not obtained. None is released then.
                if (resultado_DeleteRegister != -1)
                {
                    if (resultado_DeleteRegister != 1) // En caso de tipo de encadenamiento 1, no hay bloqueo.
                    {
                        DataAccess.ReleaseDBLock();
                    }
                }
                // Runs on every path, including the early return when the database lock fails and
                // a monitor timeout.
                DisposeAsyncProcess();
            }
        }
    }
}
