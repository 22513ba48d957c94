using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of VentaBienEnConsignaPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IVentaBienEnConsignaPJCom
    {
        ClaveDeclaranteEnum ClaveDeclarante { get; set; }
        IIDRegistroDeclaradoCom IdRegistroDeclarado { get; set; }
        TipoOperacionVentasEnConsignaEnum TipoOperacion { get; set; }
        IDeclaradoIntracomunitarioCom Declarado { get; set; }
        IDeclaradoIntracomunitarioCom SustitutoDestinatarioInicial { get; set; }
        IDepositoPJCom Deposito { get; set; }
        IOperacionIntracomunitariaPJCom OperacionIntracomunitaria { get; set; }
        void Dispose();
    }
}
