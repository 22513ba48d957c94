using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_MejoraCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienes_MejoraCom
    {
        ICabeceraCom Cabecera { get; set; }
        IBienMejoraCom[] BienesMejora { get; set; }
        void AddBienesMejora(IBienMejoraCom BienesMejoraCom);
        void Dispose();
    }
}
