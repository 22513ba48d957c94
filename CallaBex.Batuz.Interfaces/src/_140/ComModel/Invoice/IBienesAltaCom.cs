using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienesAltaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienesAltaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IBienAltaCom[] BienesAlta { get; set; }
        void AddBienAlta(IBienAltaCom PagosCom);
        void Dispose();
    }
}
