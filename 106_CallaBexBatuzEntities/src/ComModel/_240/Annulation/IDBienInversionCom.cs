/*
 * A plain COM data holder with two string properties and no logic, used as the IIDBienInversionCom
 * value held in IDBien.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("BB301F75-0425-45ED-AB1D-110830EAD940"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IAnulacionBienInversionCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.IDBienInversionCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class IDBienInversionCom : IIDBienInversionCom
    {
        public string IdentificacionBien
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text, not as a date type. No format is parsed or enforced here, so the stored
        /// value is exactly what the caller wrote.
        /// </summary>
        public string FechaInicioUtilizacion
        {
            get;
            set;
        }
    }
}
