using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom
    {
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom[] ImportesPercibidosMetalico { get; set; }
        void AddImportesPercibidosMetalico(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IImportePercibidoMetalicoPJCom ImportesPercibidosMetalicoCom);
        void Dispose();
    }
}
