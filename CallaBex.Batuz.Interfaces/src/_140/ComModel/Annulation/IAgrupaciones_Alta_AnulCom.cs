using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Agrupaciones_Alta_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAgrupaciones_Alta_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionAgrupacionAltaCom[] AgrupacionesAlta { get; set; }
        void AddAgrupacionesAlta(IAnulacionAgrupacionAltaCom AgrupacionesAltaCom);
        void Dispose();
    }
}
