using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionImportePercibidoMetalicoPJCom[] ImportesPercibidosMetalico { get; set; }
        void AddImportesPercibidos(IAnulacionImportePercibidoMetalicoPJCom ImportesPercibidosMetalicoCom);
        void Dispose();
    }
}
