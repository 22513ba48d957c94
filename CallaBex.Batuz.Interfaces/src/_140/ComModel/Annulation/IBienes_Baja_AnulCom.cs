using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_Baja_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IBienes_Baja_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionBienCom[] BienesBaja { get; set; }
        void AddBienesBaja(IAnulacionBienCom BienesBajaCom);
        void Dispose();
    }
}
