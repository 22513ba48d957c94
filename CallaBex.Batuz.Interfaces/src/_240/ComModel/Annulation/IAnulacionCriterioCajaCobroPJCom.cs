using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionCriterioCajaCobroPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionCriterioCajaCobroPJCom
    {
        IIDCriterioCajaCobroPJCom IDCobro { get; set; }
        void Dispose();
    }
}
