using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosFacturaEmitidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDatosFacturaEmitidaCom
    {
        string FechaOperacion { get; set; }
        string DescripcionFactura { get; set; }
        string ImporteTotalFactura { get; set; }
        string RetencionSoportada { get; set; }
        string BaseImponibleACoste { get; set; }
        Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom[] Claves { get; set; }
        void AddClave(Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom ClaveCom);
        void Dispose();
    }
}
