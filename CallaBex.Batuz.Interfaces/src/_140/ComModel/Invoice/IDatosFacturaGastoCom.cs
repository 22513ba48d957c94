using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosFacturaGastoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDatosFacturaGastoCom
    {
        string DescripcionOperacion { get; set; }
        IIDClaveGastoCom[] Claves { get; set; }
        string ImporteTotalFactura { get; set; }
        void AddIngresos(IIDClaveGastoCom ClavesCom);
        void Dispose();
    }
}
