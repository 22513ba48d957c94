using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of VentaBienEnConsignaPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IVentaBienEnConsignaPFCom
    {
        ClaveDeclaranteEnum ClaveDeclarante { get; set; }
        IIDRegistroDeclaradoCom IdRegistroDeclarado { get; set; }
        TipoOperacionVentasEnConsignaEnum TipoOperacion { get; set; }
        IDocumentoPersonaCom Declarado { get; set; }
        IDocumentoPersonaCom SustitutoDestinatarioInicial { get; set; }
        IDepositoCom Deposito { get; set; }
        IOperacionIntracomunitariaCom OperacionIntracomunitaria { get; set; }
        void Dispose();
    }
}
