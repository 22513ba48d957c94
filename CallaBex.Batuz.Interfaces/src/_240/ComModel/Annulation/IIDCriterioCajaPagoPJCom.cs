using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDCriterioCajaPagoPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDCriterioCajaPagoPJCom
    {
        IDocumentoTypeCom EmisorFacturaRecibida { get; set; }
        IIDFacturaCom OperacionOriginal { get; set; }
        string FechaPago { get; set; }
    }
}
