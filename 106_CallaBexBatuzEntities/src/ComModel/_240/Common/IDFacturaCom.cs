/*
 * A COM-visible holder of three strings, SerieFactura, NumFactura and FechaExpedicionFactura. It
 * is used by reference from other entities such as IDCriterioCajaCobroPJCom and
 * IDCriterioCajaPagoPJCom.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("60333954-B3B0-4226-ADFE-790013744577"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IIDFacturaCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.IDFacturaCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class IDFacturaCom : IIDFacturaCom
    {
        public string SerieFactura
        {
            get;
            set;
        }

        public string NumFactura
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as a string; no date parsing or format check takes place here.
        /// </summary>
        public string FechaExpedicionFactura
        {
            get;
            set;
        }
    }
}
