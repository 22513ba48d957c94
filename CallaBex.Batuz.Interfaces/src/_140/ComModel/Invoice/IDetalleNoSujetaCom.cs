using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleNoSujetaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleNoSujetaCom
    {
        CausaNoSujetaEnum CausaNoSujecion { get; set; }
        string Importe { get; set; }
    }
}
