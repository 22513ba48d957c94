using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionOperacionSeguroCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionOperacionSeguroCom
    {
        IIDOperacionSeguroCom IDOperacionSeguro { get; set; }
        void Dispose();
    }
}
