using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of PagoConFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IPagoConFacturaCom
    {
        String SerieFactura { get; set; }
        String NumFactura { get; set; }
        String FechaExpedicionFactura { get; set; }
        IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }
        ConceptoEnum Concepto { get; set; }
        Boolean ConceptoSpecified { get; set; }
    }
}
