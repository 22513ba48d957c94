using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosFacturaIngresoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDatosFacturaIngresoCom
    {
        string FechaOperacion { get; set; }
        string DescripcionFactura { get; set; }
        string ImporteTotalFactura { get; set; }
        string RetencionSoportada { get; set; }
        string BaseImponibleACoste { get; set; }
        IIDClaveIngresoCom[] Claves { get; set; }
        void AddClave(IIDClaveIngresoCom ClaveCom);
        void Dispose();
    }
}
