using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDClaveGastoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIDClaveGastoCom
    {
        OperacionTrascendenciaTributariaGastoEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
