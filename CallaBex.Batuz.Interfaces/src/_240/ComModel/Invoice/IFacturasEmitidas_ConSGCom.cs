using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturasEmitidas_ConSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IFacturasEmitidas_ConSGCom
    {
        Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom[] FacturasEmitidas { get; set; }
        void AddFacturasEmitidas(Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom FacturasEmitidaCom);
        void Dispose();
    }
}
