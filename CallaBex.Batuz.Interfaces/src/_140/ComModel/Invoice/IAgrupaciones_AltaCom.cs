using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Agrupaciones_AltaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IAgrupaciones_AltaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAgrupacionAltaCom[] AgrupacionesAlta { get; set; }
        void AddAgrupacionesAlta(IAgrupacionAltaCom AgrupacionesAltaCom);
        void Dispose();
    }
}
