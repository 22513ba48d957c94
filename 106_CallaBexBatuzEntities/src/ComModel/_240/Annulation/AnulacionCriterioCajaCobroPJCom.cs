/*
 * A COM-visible annulation entry that wraps one IIDCriterioCajaCobroPJCom in IDCobro. The Guid and
 * ProgId attributes fix how COM registers and creates it, and no class interface is generated.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("FFCE1895-0E9E-4C83-9F74-D50D860D4AEB"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IAnulacionCriterioCajaCobroPJCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.AnulacionCriterioCajaCobroPJCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class AnulacionCriterioCajaCobroPJCom : IAnulacionCriterioCajaCobroPJCom
    {
        public IIDCriterioCajaCobroPJCom IDCobro
        {
            get;
            set;
        }

        public void Dispose()
        {
            // The IDCobro object is only dereferenced here, never disposed. After this call the
            // getter returns null until a new identifier is assigned.
            if (IDCobro != null)
            {
                IDCobro = null;
            }
        }
    }
}
