using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionCriterioCajaPagoPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionCriterioCajaPagoPJCom
    {
        IIDCriterioCajaPagoPJCom IDPago { get; set; }
        void Dispose();
    }
}
