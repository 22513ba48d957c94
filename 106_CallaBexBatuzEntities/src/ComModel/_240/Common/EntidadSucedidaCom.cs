/*
 * A COM-visible pair of strings, NombreRazon and NIF, with no validation.
 */
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("DFB20588-BDCD-491E-9269-BB86DED479F6"),
    System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IEntidadSucedidaCom)),
    System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
    System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.EntidadSucedidaCom"),
    System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class EntidadSucedidaCom : IEntidadSucedidaCom
    {
        public string NombreRazon
        {
            get;
            set;
        }

        public string NIF
        {
            get;
            set;
        }

        /// <summary>
        /// Empty: both members are strings, so there is nothing to release or clear.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
