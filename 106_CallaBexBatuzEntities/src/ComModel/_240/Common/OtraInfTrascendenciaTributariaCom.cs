/*
 * A COM-visible holder for two strings and an IEntidadSucedidaCom reference. It defines no
 * Dispose, so EntidadSucedida is never disposed through this class.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("8E5806BA-25E8-4809-93B4-90789A4BF43F"),
    System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IOtraInfTrascendenciaTributariaCom)),
    System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
    System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.OtraInfTrascendenciaTributariaCom"),
    System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class OtraInfTrascendenciaTributariaCom : IOtraInfTrascendenciaTributariaCom
    {
        public string NumRegistroAcuerdoFacturacion
        {
            get;
            set;
        }

        public string ReferenciaExterna
        {
            get;
            set;
        }

        /// <summary>
        /// Held by reference: assigning the same instance to two parents shares it, and changes
        /// through one are seen by the other.
        /// </summary>
        public IEntidadSucedidaCom EntidadSucedida
        {
            get;
            set;
        }
    }
}
