using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_Mejora_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IBienes_Mejora_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionBienCom[] BienesMejora { get; set; }
        void AddBienesMejora(IAnulacionBienCom BienesMejoraCom);
        void Dispose();
    }
}
