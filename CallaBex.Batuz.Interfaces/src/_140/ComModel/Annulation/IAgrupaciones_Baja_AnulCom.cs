using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Agrupaciones_Baja_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAgrupaciones_Baja_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionAgrupacionBajaCom[] AgrupacionesBaja { get; set; }
        void AddAgrupacionesBaja(IAnulacionAgrupacionBajaCom AgrupacionesBajaCom);
        void Dispose();
    }
}
