using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom
    {
        ICabeceraCom Cabecera { get; set; }
        IImportePercibidoMetalicoPFCom[] ImportesPercibidosMetalico { get; set; }
        void AddImportesPercibidosMetalico(IImportePercibidoMetalicoPFCom TransmisionesInmueblesCom);
        void Dispose();
    }
}
