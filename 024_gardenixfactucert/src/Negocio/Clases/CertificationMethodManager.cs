/*
 * Facade over an ICertificationManager: every member forwards to the single instance given to the
 * internal constructor. CertificationControler builds this class and CertificationEventManager
 * over the same adapter, so calls made here and the events relayed there refer to one shared
 * state. Five string properties can only be read in practice. The two send flags write through to
 * the manager.
 */
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docventatpv;
using gardenix.factucert.Negocio.Interficies;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Clases
{
    public class CertificationMethodManager
    {
        /// <summary>
        /// Not null-checked, so a null certificador only shows up as a NullReferenceException on
        /// the first member that is used.
        /// </summary>
        protected readonly ICertificationManager _oCertificationManagerBU;

        internal CertificationMethodManager(ICertificationManager certificador)
        {
            this._oCertificationManagerBU = certificador;
        }

        /// <summary>
        /// The set accessor discards the value it receives. Reading ErrorMessage, or any of the
        /// four Generated properties below, always returns what the manager holds at that moment,
        /// whatever was assigned here.
        /// </summary>
        public string ErrorMessage
        {
            get { return this._oCertificationManagerBU.ErrorMessage; }
            set { return; }
        }

        public string GeneratedSignature
        {
            get { return this._oCertificationManagerBU.GeneratedSignature; }
            set { return; }
        }

        public string GeneratedCode
        {
            get { return this._oCertificationManagerBU.GeneratedCode; }
            set { return; }
        }

        public string GeneratedQR
        {
            get { return this._oCertificationManagerBU.GeneratedQR; }
            set { return; }
        }

        public string GeneratedXMLFile
        {
            get { return this._oCertificationManagerBU.GeneratedXMLFile; }
            set { return; }
        }

        /// <summary>
        /// This setter writes straight into the shared manager, so the new value affects every
        /// other holder of that manager, including sends that start afterwards.
        /// </summary>
        public bool EnviosForzados
        {
            get { return this._oCertificationManagerBU.EnviosForzados; }
            set { this._oCertificationManagerBU.EnviosForzados = value; }
        }

        public bool EnviosSinAgrupar
        {
            get { return this._oCertificationManagerBU.EnviosSinAgrupar; }
            set { this._oCertificationManagerBU.EnviosSinAgrupar = value; }
        }

        /// <summary>
        /// useAsyncWorker defaults to true. The boolean result comes straight from the manager, and
        /// this class adds no state of its own.
        /// </summary>
        public bool ExecuteMassiveSend(bool useAsyncWorker = true)
        {
            return this._oCertificationManagerBU.ExecuteMassiveSend(useAsyncWorker);
        }

        /// <summary>
        /// The caller's document collection and Envios object are handed over as they are, with no
        /// copy, enumeration or validation here.
        /// </summary>
        public bool ExecuteCustomSend(System.Collections.Generic.IEnumerable<EnvioPendiente> documentosRequeridos, Envios oEnvios, bool useAsyncWorker = true)
        {
            return this._oCertificationManagerBU.ExecuteCustomSend(documentosRequeridos, oEnvios, useAsyncWorker);
        }

        /// <summary>
        /// Passed by reference so that the manager can update or replace the caller's parameters
        /// object.
        /// </summary>
        public bool GenerarXmlAnulacionFirmado(ref Certification_Annulment_XML_Parameters annulmentParameters)
        {
            return this._oCertificationManagerBU.GenerarXmlAnulacionFirmado(ref annulmentParameters);
        }

        /// <summary>
        /// The two GenerarXmlFirmado overloads differ only in the element type of the delivery-note
        /// list. The compiler picks which manager overload to call from that type, not at run time.
        /// </summary>
        public bool GenerarXmlFirmado(System.Collections.Generic.List<obveVanTPV> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            return this._oCertificationManagerBU.GenerarXmlFirmado(listaDatosAlbaranes, datosFactura, ref XML_generator_parameters);
        }

        public bool GenerarXmlFirmado(System.Collections.Generic.List<ewDocCompraALBARAN> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            return this._oCertificationManagerBU.GenerarXmlFirmado(listaDatosAlbaranes, datosFactura, ref XML_generator_parameters);
        }

        /// <summary>
        /// Genera un XML para eventos automáticos o manuales, los complementarios están inhabilitados
        /// </summary>
        /// <param name="toParametros"></param>
        /// <returns></returns>
        public bool GenerarXmlFirmadoEvento(ParamGenerarXmlFirmarEvento toParametros)
        {
            return this._oCertificationManagerBU.GenerarXmlFirmadoEvento(toParametros);
        }

        /// <summary>
        /// Devuelve el nombre del documento a anular con el formato y relleno adecuado.
        /// </summary>
        /// <param name="numDoc"></param>
        /// <returns></returns>
        public string GetXMLFileNameForAnnullment(string numDoc, System.DateTime fechaDoc)
        {
            // The two-argument form calls the manager's two-argument overload directly. Any
            // default for the fiscal year is decided by the manager, not filled in here.
            return this._oCertificationManagerBU.GetXMLFileNameForAnnullment(numDoc, fechaDoc);
        }

        /// <summary>
        /// Devuelve el nombre del documento a anular con el formato y relleno adecuado.
        /// En caso de utilizar la opción de anular en Batuz 300 (para ejercicios anteriores al actual), le podemos transmitir el ejercicio del documento a anular.
        /// </summary>
        /// <param name="numDoc"></param>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        public string GetXMLFileNameForAnnullment(string numDoc, System.DateTime fechaDoc, string ejercicio)
        {
            return this._oCertificationManagerBU.GetXMLFileNameForAnnullment(numDoc, fechaDoc, ejercicio);
        }

        /// <summary>
        /// Same pattern as the annulment names: each overload maps one to one onto the manager
        /// overload with the same parameters.
        /// </summary>
        public string GetXMLFileNameForInvoiceOrTicket(string numDoc, System.DateTime fechaDoc)
        {
            return this._oCertificationManagerBU.GetXMLFileNameForInvoiceOrTicket(numDoc, fechaDoc);
        }

        public string GetXMLFileNameForInvoiceOrTicket(string numDoc, System.DateTime fechaDoc, string ejercicio)
        {
            return this._oCertificationManagerBU.GetXMLFileNameForInvoiceOrTicket(numDoc, fechaDoc, ejercicio);
        }

        /// <summary>
        /// Consultamos si el hilo asíncrono del envío masivo está corriendo.
        /// </summary>
        /// <returns></returns>
        public bool IsMassiveSendAsyncProcessRunning()
        {
            return this._oCertificationManagerBU.IsMassiveSendAsyncProcessRunning();
        }

        /// <summary>
        /// Consultamos si el hilo asíncrono del envío masivo está corriendo.
        /// </summary>
        /// <returns></returns>
        public bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted)
        {
            // The out values are exactly those the manager assigns. The name queueLenght is kept
            // as it appears in the manager's signature.
            return this._oCertificationManagerBU.IsMassiveSendAsyncProcessRunning(out queueLenght, out itemsCompleted);
        }

        public bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted, out System.Collections.Generic.List<string> listaFacturasSesionPendientes)
        {
            // Adds a third out parameter with the pending invoices of the session, filled in by
            // the manager.
            return this._oCertificationManagerBU.IsMassiveSendAsyncProcessRunning(out queueLenght, out itemsCompleted, out listaFacturasSesionPendientes);
        }

        public bool RequestMassiveSendAbortAndWait()
        {
            // The result is returned unchanged. Any waiting, timeout or cancellation handling
            // happens inside the manager.
            return this._oCertificationManagerBU.RequestMassiveSendAbortAndWait();
        }

    }
}
