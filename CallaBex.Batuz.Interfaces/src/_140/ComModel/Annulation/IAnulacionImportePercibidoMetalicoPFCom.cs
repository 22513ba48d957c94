using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AnulacionImportePercibidoMetalicoPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionImportePercibidoMetalicoPFCom
    {
        IIDImportePercibidoMetalicoPFCom IDImportePercibidoMetalico { get; set; }
        void Dispose();
    }
}
