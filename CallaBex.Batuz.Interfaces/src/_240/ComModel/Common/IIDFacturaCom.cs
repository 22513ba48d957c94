using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IIDFacturaCom
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }
}
