using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturasRecibidasCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IFacturasRecibidasCom
    {
        ICabeceraCom Cabecera { get; set; }
        IFacturaRecibidaCom[] FacturasRecibidas { get; set; }
        void AddFacturasRecibidas(IFacturaRecibidaCom facturasRecibidasCom);
        void Dispose();
    }
}
