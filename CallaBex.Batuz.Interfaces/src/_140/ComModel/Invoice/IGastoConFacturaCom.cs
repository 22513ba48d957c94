using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of GastoConFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IGastoConFacturaCom
    {
        IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }
        ICabeceraFacturaGastosRecibidasCom CabeceraFactura { get; set; }
        IDatosFacturaGastoCom DatosFactura { get; set; }
        IDetalleRentaIVAGastoCom[] RentaIVA { get; set; }
        void AddIngresos(IDetalleRentaIVAGastoCom RentaIVACom);
        void Dispose();
    }
}
