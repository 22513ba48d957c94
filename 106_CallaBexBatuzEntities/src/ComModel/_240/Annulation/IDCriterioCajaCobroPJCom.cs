/*
 * Identifies one entry by pairing an IIDFacturaCom with a FechaCobro string. It is a COM-visible
 * holder with no logic.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("D1A82307-396D-43C5-B805-105D012F554B"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IIDCriterioCajaCobroPJCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.IDCriterioCajaCobroPJCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class IDCriterioCajaCobroPJCom : IIDCriterioCajaCobroPJCom
    {
        /// <summary>
        /// Holds a reference to an IIDFacturaCom. It is null until assigned and is not cleared by
        /// anything in this class.
        /// </summary>
        public IIDFacturaCom OperacionOriginal
        {
            get;
            set;
        }

        /// <summary>
        /// Plain text with no date parsing or validation here.
        /// </summary>
        public string FechaCobro
        {
            get;
            set;
        }

    }
}
