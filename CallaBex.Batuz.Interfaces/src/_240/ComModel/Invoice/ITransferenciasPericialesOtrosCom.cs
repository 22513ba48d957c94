using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of TransferenciasPericialesOtrosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ITransferenciasPericialesOtrosCom
    {
        INIFNIFIVAPersonaCom EmisorFactura { get; set; }
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        string FechaOperacion { get; set; }
        INIFNIFIVAPersonaCom Declarado { get; set; }
        IDetalleOpIntracomunitariaTransfPericialesOtrosPJCom DetalleOperacion { get; set; }
        IOtraInformacionTrascendenciaTributariaOpIntraCom OtraInformacionTrascendenciaTributaria { get; set; }
        void Dispose();
    }
}
