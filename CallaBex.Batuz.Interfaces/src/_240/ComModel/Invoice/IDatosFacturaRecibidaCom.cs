using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosFacturaRecibidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDatosFacturaRecibidaCom
    {
        string DescripcionOperacion { get; set; }
        IIDClaveFacturaRecibidaCom[] Claves { get; set; }
        string ImporteTotalFactura { get; set; }
        string BaseImponibleACoste { get; set; }
        void AddClaves(IIDClaveFacturaRecibidaCom clavesCom);
        void Dispose();
    }
}
