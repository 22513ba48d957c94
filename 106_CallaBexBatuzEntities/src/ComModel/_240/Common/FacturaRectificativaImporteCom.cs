/*
 * Groups a ClaveCodigoFacturaRectificativaEnum code and a ClaveTipoRectificativaEnum type with an
 * optional IImporteRectificacionSustitutivaCom object for COM clients. Both enums come from
 * CallaBex.Batuz.Interfaces.Entities. Dispose touches only the object reference.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("2BE7BE36-953E-4C28-A6E4-F92EAF24446E"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IFacturaRectificativaImporteCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.FacturaRectificativaImporteCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class FacturaRectificativaImporteCom : IFacturaRectificativaImporteCom
    {
        /// <summary>
        /// Like any enum, it defaults to the member with value 0 until assigned.
        /// </summary>
        public ClaveCodigoFacturaRectificativaEnum Codigo
        {
            get;
            set;
        }

        /// <summary>
        /// Fully qualified in the code; the same zero-member default applies.
        /// </summary>
        public CallaBex.Batuz.Interfaces.Entities.ClaveTipoRectificativaEnum Tipo
        {
            get;
            set;
        }

        /// <summary>
        /// Null unless a caller assigns it.
        /// </summary>
        public IImporteRectificacionSustitutivaCom ImporteRectificacionSustitutiva
        {
            get;
            set;
        }

        public void Dispose()
        {
            // Only the reference is dropped; Dispose is not called on the
            // ImporteRectificacionSustitutiva object. Codigo and Tipo keep their values.
            if (ImporteRectificacionSustitutiva != null)
            {
                ImporteRectificacionSustitutiva = null;
            }
        }
    }
}
