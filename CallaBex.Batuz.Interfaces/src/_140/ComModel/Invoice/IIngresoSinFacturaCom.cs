using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IngresoSinFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIngresoSinFacturaCom
    {
        TipoIngresoEnum TipoIngreso { get; set; }
        string DescripcionIngreso { get; set; }
        Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom Pagador { get; set; }
        string FechaOperacion { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDetalleRentaIngresosSinFacturaCom Renta { get; set; }
        void Dispose();
    }
}
