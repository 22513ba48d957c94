using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturasEmitidas_ConSG_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IFacturasEmitidas_ConSG_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionFacturaConSGCom[] FacturasEmitidas { get; set; }
        void AddFacturasEmitidas(IAnulacionFacturaConSGCom FacturasEmitidasCom);
        void Dispose();
    }
}
