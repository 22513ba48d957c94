using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Agrupaciones_BajaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IAgrupaciones_BajaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAgrupacionBajaCom[] AgrupacionesBaja { get; set; }
        void AddAgrupacionesBaja(IAgrupacionBajaCom AgrupacionesBajaCom);
        void Dispose();
    }
}
