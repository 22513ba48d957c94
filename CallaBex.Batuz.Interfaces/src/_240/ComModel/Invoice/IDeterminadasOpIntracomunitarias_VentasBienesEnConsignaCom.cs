using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IVentaBienEnConsignaPJCom[] VentasEnConsigna { get; set; }
        void AddVentasEnConsigna(IVentaBienEnConsignaPJCom VentasEnConsignaCom);
        void Dispose();
    }
}
