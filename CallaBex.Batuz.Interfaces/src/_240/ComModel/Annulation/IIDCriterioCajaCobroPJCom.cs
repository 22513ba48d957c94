using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDCriterioCajaCobroPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDCriterioCajaCobroPJCom
    {
        IIDFacturaCom OperacionOriginal { get; set; }
        string FechaCobro { get; set; }
    }
}
