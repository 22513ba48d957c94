using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom
    {
        ICabeceraCom Cabecera { get; set; }
        ITransferenciasPericialesOtrosCom[] TransferenciasPericialesOtros { get; set; }
        void AddTransferenciasPericialesOtros(ITransferenciasPericialesOtrosCom TransferenciasPericialesOtrosCom);
        void Dispose();
    }
}
