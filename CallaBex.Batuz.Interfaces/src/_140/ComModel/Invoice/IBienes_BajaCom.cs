using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_BajaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienes_BajaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IBienBajaCom[] BienesBaja { get; set; }
        void AdBienesBaja(IBienBajaCom PagosCom);
        void Dispose();
    }
}
