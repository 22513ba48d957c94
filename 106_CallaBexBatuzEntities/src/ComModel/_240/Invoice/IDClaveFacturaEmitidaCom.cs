/*
 * COM-visible holder for a single ClaveRegimenIvaOpTrascendencia value. DatosFacturaEmitidaCom
 * gathers these in its Claves array. The class has no Dispose method, so that container only drops
 * its references to it.
 */
using Remoting=CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("E87D02CB-8183-479D-AD55-461C168A8980")]
    [ProgId("CallaBex_Batuz_240_Invoice.IDClaveFacturaEmitidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom))]
    public class IDClaveFacturaEmitidaCom : Remoting.IIDClaveFacturaEmitidaCom
    {
        /// <summary>
        /// No Specified flag accompanies this enum, unlike the SiNoEnum fields in
        /// CabeceraFacturaCom.
        /// </summary>
        public Interfaces.Entities.OperacionTrascendenciaTributariaFacturaEmitidaEnum ClaveRegimenIvaOpTrascendencia
        {
            get;
            set;
        }
    }
}
