using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ImportePercibidoMetalicoPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IImportePercibidoMetalicoPFCom
    {
        IDocumentoPersonaCom Declarado { get; set; }
        IImportesTrimestresCom Importes { get; set; }
        void Dispose();
    }
}
