/*
 * Defines the contract for certifying and sending documents. It generates signed XML for invoices,
 * annulments and events, runs bulk or custom sends with a flag choosing an asynchronous worker,
 * and reports abort, progress, completion and failures through events. Read-only properties expose
 * the error message and the generated signature, code, QR and XML file. The GetXMLFileName methods
 * give the file names for invoices, tickets and annulments. Implementations are IDisposable, so
 * their owner must dispose them.
 */
using System;
using System.Collections.Generic;
using gardenix.factucert.Negocio.Clases;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docventatpv;
using brinoria.interficies;
using gardenix.fendezo.Negocio.Clases;


namespace gardenix.factucert.Negocio.Interficies
{
    public interface ICertificationManager : IDisposable
    {
        /// <summary>
        /// This overload defaults useAsyncWorker to true. The terminal overload has no defaults, so
        /// both of its arguments must be passed.
        /// </summary>
        bool ExecuteMassiveSend(bool useAsyncWorker = true);

        /// <summary>
        /// Enviar remesa de facturas por terminal
        /// </summary>
        /// <param name="useAsyncWorker"></param>
        /// <param name="terminal">Numero del pto. gestion facturas a enviar: P1,P2,P3..</param>
        /// <returns></returns>
        bool ExecuteMassiveSend(bool useAsyncWorker, string terminal);

        /// <summary>
        /// Realizar envío personalizado
        /// </summary>
        /// <param name="documentosRequeridos"></param>
        /// <param name="oEnvios"></param>
        /// <param name="useAsyncWorker"></param>
        /// <returns></returns>
        bool ExecuteCustomSend(IEnumerable<EnvioPendiente> documentosRequeridos, Envios oEnvios, bool useAsyncWorker = true);
        /// <summary>
        /// The two overloads differ only in the element type of the list. The parameters object is
        /// passed by ref, so an implementation may replace the caller's instance, not just change
        /// its fields.
        /// </summary>
        bool GenerarXmlFirmado(List<ewDocCompraALBARAN> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters);
        bool GenerarXmlFirmado(List<obveVanTPV> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters);
        bool GenerarXmlAnulacionFirmado(ref Certification_Annulment_XML_Parameters annulmentParameters);
        bool GenerarXmlFirmadoEvento(ParamGenerarXmlFirmarEvento toParametros);
        /// <summary>
        /// Three overloads report whether a bulk send is running. The out parameters add queue
        /// length and items completed, and the last also returns the invoices still pending in the
        /// session.
        /// </summary>
        bool IsMassiveSendAsyncProcessRunning();
        bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted);
        bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted, out List<string> listaFacturasSesionPendientes );

        /// <summary>
        /// Request the send to abort and then wait for abort
        /// </summary>
        /// <returns>true if aborted successfully</returns>
        bool RequestMassiveSendAbortAndWait();
        
        /// <summary>
        /// Each event uses the delegate type whose name matches the event name without its leading
        /// underscore.
        /// </summary>
        event MassiveSendAbort _MassiveSendAbort;
        event MassiveSendEnded _MassiveSendEnded;
        event MassiveSendRunWorkerCompleted _MassiveSendRunWorkerCompleted;
        event MassiveSendProgress _MassiveSendProgress;
        event CertifiedFileNotFound _CertifiedFileNotFound;
        event FileRejected _FileRejected;
        event ServiceUnavailable _ServiceUnavailable;

        string ErrorMessage { get; }
        string GeneratedSignature { get; }
        string GeneratedCode { get; }
        string GeneratedQR { get; }
        string GeneratedXMLFile { get; }
        bool EnviosForzados { get; set; }
        bool EnviosSinAgrupar { get; set; }
        /// <summary>
        /// Each file-name method has an overload that adds an ejercicio string to the document
        /// number and date.
        /// </summary>
        string GetXMLFileNameForAnnullment(string numDoc, DateTime fechaDoc);
        string GetXMLFileNameForAnnullment(string numDoc, DateTime fechaDoc, string ejercicio);
        string GetXMLFileNameForInvoiceOrTicket(string numDoc, DateTime fechaDoc);
        string GetXMLFileNameForInvoiceOrTicket(string numDoc, DateTime fechaDoc, string ejercicio);
    }
}
