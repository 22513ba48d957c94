using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IngresoConSGCodificadoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIngresoConSGCodificadoCom
    {
        string TicketBai { get; set; }
        IDetalleRentaIngresosCom[] Renta { get; set; }
        void AddRenta(IDetalleRentaIngresosCom RentaCom);
        void Dispose();
    }
}
