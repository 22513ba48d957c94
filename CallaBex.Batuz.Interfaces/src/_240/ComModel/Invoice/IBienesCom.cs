using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienesCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienesCom
    {
        ICabeceraCom Cabecera { get; set; }
        IBienInversionCom[] Bienes { get; set; }
        void AddBienes(IBienInversionCom bienesCom);
        void Dispose();
    }
}
