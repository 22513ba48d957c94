/*
 * A COM-visible annulation entry that carries one IIDCriterioCajaPagoPJCom in IDPago. With
 * ClassInterfaceType.None, COM clients call it only through its implemented interfaces.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("150E49DC-1CF4-4457-8B53-40A0FB2DB0ED"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IAnulacionCriterioCajaPagoPJCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.AnulacionCriterioCajaPagoPJCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class AnulacionCriterioCajaPagoPJCom : IAnulacionCriterioCajaPagoPJCom
    {
        public IIDCriterioCajaPagoPJCom IDPago
        {
            get;
            set;
        }

        public void Dispose()
        {
            // Clearing IDPago leaves the identifier object itself untouched. Calling Dispose
            // again, or on an unset entry, does nothing.
            if (IDPago != null)
            {
                IDPago = null;
            }
        }
    }
}
