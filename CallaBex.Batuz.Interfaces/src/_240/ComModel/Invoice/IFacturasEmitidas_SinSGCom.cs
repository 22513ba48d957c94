using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturasEmitidas_SinSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IFacturasEmitidas_SinSGCom
    {
        Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom[] FacturasEmitidas { get; set; }
        void AddFacturasEmitidas(Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom FacturasEmitidasCom);
        void Dispose();
    }
}
