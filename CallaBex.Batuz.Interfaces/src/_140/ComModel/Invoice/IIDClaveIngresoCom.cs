using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDClaveIngresoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIDClaveIngresoCom
    {
        OperacionTrascendenciaTributariaIngresoEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
