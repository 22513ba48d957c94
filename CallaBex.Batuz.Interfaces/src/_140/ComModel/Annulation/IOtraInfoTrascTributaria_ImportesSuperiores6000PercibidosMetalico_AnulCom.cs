using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionImportePercibidoMetalicoPFCom[] ImportesPercibidosMetalico { get; set; }
        void AddImportesPercibidosMetalico(IAnulacionImportePercibidoMetalicoPFCom ImportesPercibidosMetalicoCom);
        void Dispose();
    }
}
