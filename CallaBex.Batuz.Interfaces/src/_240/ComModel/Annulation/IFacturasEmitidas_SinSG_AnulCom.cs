using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturasEmitidas_SinSG_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IFacturasEmitidas_SinSG_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionFacturaEmitidaSinSGCom[] FacturasEmitidas { get; set; }
        void AddFacturasEmitidas(IAnulacionFacturaEmitidaSinSGCom FacturasEmitidasCom);
        void Dispose();
    }
}
