using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IngresoSinSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIngresoSinSGCom
    {
        IFacturaSinSGCom Factura { get; set; }
        IDetalleRentaIngresosCom[] Renta { get; set; }
        void AddRenta(IDetalleRentaIngresosCom RentaCom);
        void Dispose();
    }
}
