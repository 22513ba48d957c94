/*
 * Identifies an invoice by series, number and issue date. All three are stored as plain text with
 * no conversion, validation or date formatting.
 */
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("EA72354E-7535-42BD-ADA9-8ECBD2C8A75E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDFacturaRectificadaSustituidaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.IDFacturaRectificadaSustituidaTypeCom")]
    public class IDFacturaRectificadaSustituidaTypeCom : IIDFacturaRectificadaSustituidaTypeCom_V1_0
    {
        public string SerieFactura { get; set; }
        public string NumFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }
}
