/*
 * Identifies the invoice behind a payment for COM clients. The series, number and issue date are
 * text, the issuer is a document-and-person object, and the concept is an enum.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("416412AF-288D-47B7-8015-0AD3EADA38A5")]
    [ProgId("CallaBex_Batuz_140_Invoice.PagoConFacturaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPagoConFacturaCom))]
    public class PagoConFacturaCom : IPagoConFacturaCom
    {
        #region PagoConFacturaCom
        public String  SerieFactura { get; set; }
        public String NumFactura { get; set; }
        public String FechaExpedicionFactura { get; set; }
        public IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }
        public ConceptoEnum Concepto { get; set; }
        /// <summary>
        /// Enums cannot be empty, so this flag is kept apart from Concepto and must be set by the
        /// caller.
        /// </summary>
        public Boolean ConceptoSpecified { get; set; }

        #endregion
    }
}
