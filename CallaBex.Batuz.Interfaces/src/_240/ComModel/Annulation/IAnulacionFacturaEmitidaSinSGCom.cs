using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionFacturaEmitidaSinSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionFacturaEmitidaSinSGCom
    {
        IIDFacturaCom IDFactura { get; set; }
        void Dispose();
    }
}
