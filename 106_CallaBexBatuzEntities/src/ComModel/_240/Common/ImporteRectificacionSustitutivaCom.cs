/*
 * Holds BaseRectificada, CuotaRectificada and CuotaRecargoRectificada as strings for COM clients.
 * It is the object stored in FacturaRectificativaImporteCom.ImporteRectificacionSustitutiva.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("37FC3287-585A-4B17-8C49-0A1D73C5ADD6"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IImporteRectificacionSustitutivaCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.ImporteRectificacionSustitutivaCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ImporteRectificacionSustitutivaCom : IImporteRectificacionSustitutivaCom
    {
        /// <summary>
        /// All three values are text, so the number format and decimal separator are whatever the
        /// caller writes. Nothing here parses, sums or rounds them.
        /// </summary>
        public string BaseRectificada
        {
            get;
            set;
        }

        public string CuotaRectificada
        {
            get;
            set;
        }

        public string CuotaRecargoRectificada
        {
            get;
            set;
        }
    }
}
