using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturasRecibidas_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IFacturasRecibidas_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionFacturaRecibidaCom[] FacturasRecibidas { get; set; }
        void AddFacturasRecibidas(IAnulacionFacturaRecibidaCom FacturasRecibidasCom);
        void Dispose();
    }
}
