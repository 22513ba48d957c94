using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInformacionTrascendenciaTributariaPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IOtraInformacionTrascendenciaTributariaPJCom
    {
        string NIFRepresentanteDeclarado { get; set; }
        IEntidadSucedidaCom EntidadSucedida { get; set; }
    }
}
