using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturaRecibidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IFacturaRecibidaCom
    {
        IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }
        ICabeceraFacturaGastosRecibidasCom CabeceraFactura { get; set; }
        IDatosFacturaRecibidaCom DatosFactura { get; set; }
        IDetalleIVAFacturaRecibidaCom[] IVA { get; set; }
        IOtraInformacionTrascendenciaTributariaRecibidaCom OtraInformacionTrascendenciaTributaria { get; set; }
        void AddIVA(IDetalleIVAFacturaRecibidaCom IVACom);
        void Dispose();
    }
}
