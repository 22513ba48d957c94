using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IVentaBienEnConsignaPFCom[] VentasEnConsigna { get; set; }
        void AddVentasEnConsigna(IVentaBienEnConsignaPFCom VentasEnConsignaCom);
        void Dispose();
    }
}
