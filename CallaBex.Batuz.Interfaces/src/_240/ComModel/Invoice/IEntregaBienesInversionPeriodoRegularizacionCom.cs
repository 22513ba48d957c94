using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of EntregaBienesInversionPeriodoRegularizacionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IEntregaBienesInversionPeriodoRegularizacionCom
    {
        IIDFacturaCom FacturaEntrega { get; set; }
        string RegularizacionDeduccionEfectuada { get; set; }
    }
}
