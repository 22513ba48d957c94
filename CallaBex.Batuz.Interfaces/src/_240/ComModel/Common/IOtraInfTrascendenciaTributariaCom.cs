using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfTrascendenciaTributariaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IOtraInfTrascendenciaTributariaCom
    {
        string NumRegistroAcuerdoFacturacion { get; set; }
        string ReferenciaExterna { get; set; }
        IEntidadSucedidaCom EntidadSucedida { get; set; }
    }
}
