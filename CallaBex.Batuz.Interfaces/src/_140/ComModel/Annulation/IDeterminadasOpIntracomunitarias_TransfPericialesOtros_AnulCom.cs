using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionTransferenciaPericialOtroCom[] TransferenciasPericialesOtros { get; set; }
        void AddTransferenciasPericialesOtros(IAnulacionTransferenciaPericialOtroCom TransferenciasPericialesOtrosCom);
        void Dispose();
    }
}
