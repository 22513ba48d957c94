using Newtonsoft.Json;
using gardenix.factucert.Negocio.Interficies;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docventatpv;
using brinoria.functions;
using CallaBex.TicketBAI.Entities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using gardenix.fendezo.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {
        // TICKET_BAI_MODIFICACION
        protected override string NombreComponente
        {
            get { return "TBAI"; }
        }

        private TipoDesglose _desgloseActual;
        // TICKET_BAI_MODIFICACION
        private CallaBex.TicketBAI.Entities.Process _process;
        private bool disposedValue;
        // TicketBAI: 
        // - Cantidades: permiten negativas (se utiliza la mascara original de la documentación a 0.00)
        // - Importes: permiten negativos, pero en el caso de ser unidades un numero negativo implica que si no están dentro del tag DetallesFactura, 
        // no permiten decimales y al enviar un decimal dan error MENSAJE/RESPUESTA: ErrorEnCampo:- Unknown Identity (1510). 
        // Además cambiaríamos el signo.
        public const string _mascaraParaTicketBAI = "0.00";
        // https://www.batuz.eus/fitxategiak/batuz/ticketbai/ticketbai_sarrera_dokumentua_extendida_en_v1-2.pdf
        // página 16 dice que en cantidades unitarias puede haber más de 2 decimales
        // Optamos por usar 8 decimales que es lo mismo que se usa para todo lo demás, en TBAI no tenemos recomendacion
        //Cabe destacar que en lo que se refiere a la cantidad, dicho campo admite como máximo 8 decimales
        public const string _mascara8decimales = "0.00000000";
        private bool _DebugModePreviousState;

        #region TICKET_BAI_TIMEOUT
        /// <summary>
        /// Static, so one async process is shared by all instances; DisposeAsyncProcess releases it
        /// for every instance.
        /// </summary>
        private static CallaBex.TicketBAI.Entities.Process _processAsync;

        private static bool _NotificacionErrorDisponibilidadEnviada { get; set; }
        #endregion

        public bool EnviosForzados { get; set; }
        public bool EnviosSinAgrupar { get; set; }

        private object __procesoEnEjecucion = new object();

        /// <summary>
        /// Passes the two-decimal TicketBAI mask to the base class as its default mask.
        /// </summary>
        public CertificationAdapterTbai() : base(_mascaraParaTicketBAI) { }

        protected override bool ValidarTerritorio(string territorio)
        {
            // Same parsing rules as the integer overload: a non-numeric string throws
            // FormatException before validation, and null becomes 0, which is rejected.
            int territorio50 = Convert.ToInt32(territorio);
            return ValidarTerritorio(territorio50);
        }

        /// <summary>
        /// Returns true only for Araba, Bizkaia or Gipuzkoa; every other value throws, so callers
        /// never see false.
        /// </summary>
        protected override bool ValidarTerritorio(int territorio50)
        {
            // TICKET_BAI_MODIFICACION
            if (
                !territorio50.Equals((int)TerritoriosFactuCert.Alava) &&
                !territorio50.Equals((int)TerritoriosFactuCert.Vizcaya) &&
                !territorio50.Equals((int)TerritoriosFactuCert.Guipuzcoa)
                )
                throw new NotSupportedException($"Territorio no soportado {territorio50} para TicketBai");

            return true;
        }
        protected override void DisposeAsyncProcess()
        {
            // The null reset lets repeated calls skip the second Dispose.
            if (_processAsync != null)
            {
                _processAsync.Dispose();
                _processAsync = null;
            }
        }

        #region Métodos públicos
        // TICKET_BAI_MODIFICACION
        public bool GenerarXmlFirmado(List<obveVanTPV> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            // A "SI" or "PERMANENTE" value (any case, surrounding spaces ignored) turns on traces
            // and the global debug mode for this call only; both are restored before returning.
            string PruebaDebug = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
            if (!string.IsNullOrWhiteSpace(PruebaDebug))
            {
                if (PruebaDebug.Trim().ToUpper() == "SI" || PruebaDebug.Trim().ToUpper() == "PERMANENTE")
                {
                    CertificationAdapter._ActiveTraces = true;
                    // The prior debug flag is saved so that it can be put back at the end rather
                    // than forced off.
                    _DebugModePreviousState = brinoria.@global.EW_GLOBAL._lDebugMode; // Para desactivarlo luego si estaba desactivado
                    brinoria.@global.EW_GLOBAL._lDebugMode = true;
                }
            }

            GenerateTrace("ExportadorFactuCertXML: Entrando en _GenerarXmlFirmado. Leyendo datos terminal", "");

            // 1º Leer Datos del Terminal [PARAMETROS DEL TERMINAL][PUBLIC REFERENCE_INFO]
            // Antes de empezar cualquier acción de Certificación necesitamos leer la información del Terminal
            CertificationAdapter.ReadTerminalData();

            // 2º Seleccionar Certificado Digital
            GenerateTrace("ExportadorFactuCertXML: Configurando Certificado Digital. Nombre certificado ->" + CertificationAdapter.TerminalCertificateName, "");
            // false selects SignXAdES_1_3 signing; true would select SignXAdES_1_4.
            CertificationAdapter.ConfigureCertificate(false, CertificationAdapter.TerminalCertificateName); //<= false: SignXAdES_1_3 - true: SignXAdES_1_4

            bool result;
            // A non-null datosFactura means an invoice that may group several delivery notes; null
            // means a single point-of-sale ticket.
            if (datosFactura != null)
            {
                // Es una factura
                GeneratedXMLFile = GetXMLFileNameForInvoiceOrTicket(datosFactura._Factura, datosFactura._Fecha_Factura);
                GenerateTrace("ExportadorFactuCertXML: Preparando para llamar a GenerateTicketBaiDataInternal de Facturas", "Archivo " + GeneratedXMLFile);
                result = GenerateTicketBaiDataInternal(GeneratedXMLFile, listaDatosAlbaranes, datosFactura, XML_generator_parameters);
            }
            else
            {
                // Es un ticket
                obveVanTPV ticket = listaDatosAlbaranes[0]; // Solo hay 1 ticket (no es agrupable)
                // The ticket's file name is built from its trimmed letter followed by its trimmed
                // number, e.g. "A " and " 15" give "A15".
                GeneratedXMLFile = GetXMLFileNameForInvoiceOrTicket(ticket._Letra.Trim() + ticket._Numero.Trim(), ticket._Fecha);
                GenerateTrace("ExportadorFactuCertXML: Preparando para llamar a GenerateTicketBaiDataTicketsInternal de Tickets", "Archivo " + GeneratedXMLFile);
                result = GenerateTicketBaiDataTicketsInternal(GeneratedXMLFile, ticket, XML_generator_parameters);
            }
            GenerateTrace("ExportadorFactuCertXML: Terminada a la llamada a la generación. Resultado " + result.ToString(), "");
            // Only resets when traces were switched on here; if an exception escapes the
            // generation step, traces and debug mode stay enabled.
            if (CertificationAdapter._ActiveTraces)
            {
                CertificationAdapter._ActiveTraces = false;
                brinoria.@global.EW_GLOBAL._lDebugMode = _DebugModePreviousState;
            }
            return result;
        }
        // TICKET_BAI_MODIFICACION END

        public bool GenerarXmlFirmado(List<ewDocCompraALBARAN> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            // The purchase-document overload does nothing and always reports success.
            return true;
        }

        public bool GenerarXmlFirmadoEvento(ParamGenerarXmlFirmarEvento toParametros)
        {
            // Always reports success without generating anything.
            return true;
        }

        // Generacion XML de Anulacion
        public bool GenerarXmlAnulacionFirmado(ref Certification_Annulment_XML_Parameters annulmentParameters)
        {
            string PruebaDebug = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
            if (!string.IsNullOrWhiteSpace(PruebaDebug))
            {
                if (PruebaDebug.Trim().ToUpper() == "SI" || PruebaDebug.Trim().ToUpper() == "PERMANENTE")
                {
                    CertificationAdapter._ActiveTraces = true;
                    _DebugModePreviousState = brinoria.@global.EW_GLOBAL._lDebugMode; // Para desactivarlo luego si estaba desactivado
                    brinoria.@global.EW_GLOBAL._lDebugMode = true;
                }
            }

            GenerateTrace("ExportadorFactuCertXML: Entrando en _GenerarXmlAnulacionFirmado. Leyendo datos terminal", "");

            // 1º Leer Datos del Terminal
            CertificationAdapter.ReadTerminalData();

            // 2º Seleccionar Certificado Digital
            GenerateTrace("ExportadorFactuCertXML: Configurando Certificado Digital. Nombre certificado ->" + CertificationAdapter.TerminalCertificateName, "");
            CertificationAdapter.ConfigureCertificate(false, CertificationAdapter.TerminalCertificateName); //<= false: SignXAdES_1_3 - true: SignXAdES_1_4

            bool result = false;
            HuellaDetalle huellaOriginal = annulmentParameters.HuellaOriginal;
            DateTime fechaDocumento;
            // An annulment is generated only when the original record has a document number, a
            // parseable date and a signature; otherwise nothing is written and false is returned.
            if (huellaOriginal != null
                && !string.IsNullOrWhiteSpace(huellaOriginal.documento)
                && DateTime.TryParse(huellaOriginal.fecha, out fechaDocumento)
                && !string.IsNullOrWhiteSpace(huellaOriginal.firma))
            {
                // serie is not checked above, so a null serie throws NullReferenceException here.
                string numDoc = huellaOriginal.serie.Trim() + huellaOriginal.documento.Trim();
                GeneratedXMLFile = GetXMLFileNameForAnnullment(numDoc, fechaDocumento);
                GenerateTrace("ExportadorFactuCertXML: Preparando para llamar a GenerateAnulationDataInternal de Facturas", "Archivo " + GeneratedXMLFile);
                result = GenerateAnulationDataInternal(GeneratedXMLFile, huellaOriginal);
            }
            GenerateTrace("ExportadorFactuCertXML: Terminada a la llamada a _GenerarXmlAnulacionFirmado. Resultado " + result.ToString(), "");

            if (CertificationAdapter._ActiveTraces)
            {
                CertificationAdapter._ActiveTraces = false;
                brinoria.@global.EW_GLOBAL._lDebugMode = _DebugModePreviousState;
            }
            return result;
        }

        #endregion




        public bool LaunchCertifyUnitTest()
        {
            // Fixed serial and test certificate name overwrite the shared terminal settings for
            // the rest of the process.
            CertificationAdapter.TerminalSerialNumber = "123456";
            CertificationAdapter.TerminalCertificateName = "CERTIFICADO FISICA PRUEBAS - 99999910G";

            CertificationAdapter.ConfigureCertificate(false, CertificationAdapter.TerminalCertificateName);
            // The sample is written to a TEST_TBAI folder under the current directory, which is
            // created when missing.
            string DireccionCarpeta = Path.Combine(Directory.GetCurrentDirectory(), @"TEST_TBAI");
            if (!Directory.Exists(DireccionCarpeta))
                Directory.CreateDirectory(DireccionCarpeta);
            string Archivo = "AA1.XML"; // Archivo a generar
            GeneratedXMLFile = Path.Combine(DireccionCarpeta, Archivo.Replace(" ", ""));
            return GenerateTicketBaiDataInternal_FullSample(GeneratedXMLFile);
        }
        #region NamingConvention
        public string GetXMLFileNameForInvoiceOrTicket(string numDoc, DateTime fechaDoc)
        {
            return GetXMLFileName(numDoc, fechaDoc, false, "");
        }
        public string GetXMLFileNameForInvoiceOrTicket(string numDoc, DateTime fechaDoc, string ejercicio)
        {
            return GetXMLFileName(numDoc, fechaDoc, false, ejercicio);
        }
        #endregion
        #region Enmascaramiento
        // TICKET_BAI_MODIFICACION
        // TicketBAI
        // Cantidades: Permiten negativos
        // Men_Cantidad
        // Importe:
        // Bilbao: no permite decimales, ni negativos (Eliminamos el signo) --> 13072024 Ya no lo hacemos, lo dejamos con 2 decimales
        // Araba y Gipuzkoa	permite negativos y decimales sin problemas!
        private string GetMascaraEspecificaPorTerritorio(string campo, string defaultMask)
        {
            // Convert.ToInt32 throws FormatException on a non-numeric territory code and returns 0
            // for null, and 0 is then rejected as unsupported.
            int territorioEnvio = Convert.ToInt32(GetTerritorioEnvio(false));
            return GetMascaraEspecificaPorTerritorio(territorioEnvio, campo, defaultMask);
        }
        private string GetMascaraEspecificaPorTerritorio(int territorio50, string campo, string defaultMask)
        {
            // ValidarTerritorio throws NotSupportedException for an unsupported territory rather
            // than returning false, so this throw is reached only if that override changes.
            if (!ValidarTerritorio(territorio50))
                throw new NotSupportedException($"Territorio no soportado {territorio50}");

            // Any other field name keeps the caller's mask unchanged, whatever the territory.
            string mascara = defaultMask;
            if (
                campo == "Cantidad" || campo == "Descuento" || campo == "ImporteTotal"
                )
            {
                // For "Cantidad", "Descuento" and "ImporteTotal", Bizkaia gets the two-decimal
                // TicketBAI mask and Araba and Gipuzkoa get eight decimals; e.g. 1.23456789
                // formats as "1.23" for Bizkaia and "1.23456789" elsewhere.
                mascara = territorio50.Equals((int)TerritoriosFactuCert.Vizcaya) ? _mascaraParaTicketBAI : _mascara8decimales;
            }
            return mascara;
        }
        #endregion

    }
}
