using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_RegularizacionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienes_RegularizacionCom
    {
        ICabeceraCom Cabecera { get; set; }
        IBienRegularizacionAnualCom[] BienesRegularizacionAnual { get; set; }
        void AddBienRegularizacionAnual(IBienRegularizacionAnualCom BienesRegularizacionAnualCom);
        void Dispose();
    }
}
