using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDClaveFacturaEmitidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIDClaveFacturaEmitidaCom
    {
        Interfaces.Entities.OperacionTrascendenciaTributariaFacturaEmitidaEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
