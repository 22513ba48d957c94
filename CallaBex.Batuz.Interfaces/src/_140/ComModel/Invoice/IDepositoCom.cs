using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DepositoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDepositoCom
    {
        IDocumentoPersonaCom Depositario { get; set; }
        string DireccionAlmacen { get; set; }
        void Dispose();
    }
}
