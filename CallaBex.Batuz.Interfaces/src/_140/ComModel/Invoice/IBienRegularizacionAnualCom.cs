using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienRegularizacionAnualCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienRegularizacionAnualCom
    {
        String ReferenciaBien { get; set; }
        Int32 ProrrataAnoInicio { get; set; }
        Int32 ProrrataAnualDefinitiva { get; set; }
        String RegularizacionAnualDeduccion { get; set; }
    }
}
