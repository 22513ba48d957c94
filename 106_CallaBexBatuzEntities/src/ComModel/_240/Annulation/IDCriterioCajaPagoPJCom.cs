/*
 * A COM-visible holder for IIDCriterioCajaPagoPJCom that combines three parts: an
 * IDocumentoTypeCom for EmisorFacturaRecibida, an IIDFacturaCom, and a FechaPago string. It
 * defines no Dispose and no checks.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("6889E7F3-E19B-46A2-A7E6-850BA12B74AC"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IIDCriterioCajaPagoPJCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.IDCriterioCajaPagoPJCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class IDCriterioCajaPagoPJCom : IIDCriterioCajaPagoPJCom
    {
        /// <summary>
        /// The document object decides whether it carries a NIF string or an IIDOtroCom through its
        /// shared Item slot.
        /// </summary>
        public IDocumentoTypeCom EmisorFacturaRecibida
        {
            get;
            set;
        }

        public IIDFacturaCom OperacionOriginal
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as raw text; nothing here checks its format.
        /// </summary>
        public string FechaPago
        {
            get;
            set;
        }
    }
}
