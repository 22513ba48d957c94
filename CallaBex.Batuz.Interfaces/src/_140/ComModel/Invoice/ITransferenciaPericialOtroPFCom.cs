using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of TransferenciaPericialOtroPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ITransferenciaPericialOtroPFCom
    {
        INIFNIFIVAPersonaCom EmisorFactura { get; set; }
        String SerieFactura { get; set; }
        String NumFactura { get; set; }
        String FechaExpedicionFactura { get; set; }
        String FechaOperacion { get; set; }
        INIFNIFIVAPersonaCom Declarado { get; set; }
        IDetalleOpIntracomunitariaTransfPericialesOtrosPFCom DetalleOperacion { get; set; }
        void Dispose();
    }
}
