using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of EntidadSucedidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IEntidadSucedidaCom
    {
        string NombreRazon { get; set; }
        string NIF { get; set; }
        void Dispose();
    }
}
