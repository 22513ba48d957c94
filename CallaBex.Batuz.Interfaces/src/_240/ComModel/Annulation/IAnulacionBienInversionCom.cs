using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionBienInversionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionBienInversionCom
    {
        IIDBienInversionCom IDBien { get; set; }
        void Dispose();
    }
}
