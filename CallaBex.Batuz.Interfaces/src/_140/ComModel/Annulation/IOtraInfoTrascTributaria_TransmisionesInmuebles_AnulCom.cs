using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionTransmisionInmuebleCom[] TransmisionesInmuebles { get; set; }
        void AddTransmisionesInmuebles(IAnulacionTransmisionInmuebleCom TransmisionesInmueblesCom);
        void Dispose();
    }
}
