/*
 * A COM-visible annulation entry that holds one IIDBienInversionCom in IDBien.
 * ClassInterfaceType.None means no class interface is generated, so COM clients reach it only
 * through the interfaces it implements.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("26D7D95F-A4C6-4F2C-95F7-F452CA0EE821"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IAnulacionBienInversionCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.AnulacionBienInversionCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class AnulacionBienInversionCom : IAnulacionBienInversionCom
    {
        public IIDBienInversionCom IDBien
        {
            get;
            set;
        }

        public void Dispose()
        {
            // Dispose only drops the IDBien reference and calls nothing on it. A second call does
            // nothing because the null check skips it.
            if (IDBien != null)
            {
                IDBien = null;
            }
        }
    }
}
