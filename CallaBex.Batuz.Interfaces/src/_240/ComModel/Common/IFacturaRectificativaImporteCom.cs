using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturaRectificativaImporteCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IFacturaRectificativaImporteCom
    {
        ClaveCodigoFacturaRectificativaEnum Codigo { get; set; }
        CallaBex.Batuz.Interfaces.Entities.ClaveTipoRectificativaEnum Tipo { get; set; }
        IImporteRectificacionSustitutivaCom ImporteRectificacionSustitutiva { get; set; }
        void Dispose();
    }
}
