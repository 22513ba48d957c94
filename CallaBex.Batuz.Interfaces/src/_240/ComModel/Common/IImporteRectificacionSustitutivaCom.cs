using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ImporteRectificacionSustitutivaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IImporteRectificacionSustitutivaCom
    {
        string BaseRectificada { get; set; }
        string CuotaRectificada { get; set; }
        string CuotaRecargoRectificada { get; set; }
    }
}
