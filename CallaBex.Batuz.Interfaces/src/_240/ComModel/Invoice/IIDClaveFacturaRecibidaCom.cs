using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDClaveFacturaRecibidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIDClaveFacturaRecibidaCom
    {
        OperacionTrascendenciaTributariaFacturaRecibidaEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
