using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_Alta_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IBienes_Alta_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionBienCom[] BienesAlta { get; set; }
        void AddBienesAlta(IAnulacionBienCom BienesAltaCom);
        void Dispose();
    }
}
