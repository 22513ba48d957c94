using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_TransmisionesInmueblesCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_TransmisionesInmueblesCom
    {
        ICabeceraCom Cabecera { get; set; }
        ITransmisionInmuebleCom[] TransmisionesInmuebles { get; set; }
        void AddTransmisionesInmuebles(ITransmisionInmuebleCom TransmisionesInmueblesCom);
        void Dispose();
    }
}
