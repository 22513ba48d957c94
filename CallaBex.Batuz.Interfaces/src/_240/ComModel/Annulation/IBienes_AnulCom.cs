using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Bienes_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IBienes_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionBienInversionCom[] Bienes { get; set; }
        void AddBienes(IAnulacionBienInversionCom BienesCom);
        void Dispose();
    }
}
