/*
 * Holds a single key string for COM clients. It has no conversion and no Dispose, so entries in
 * DatosFacturaTypeCom's key collection are only dropped, never cleaned up.
 */
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("012E8CD5-AC44-4B50-925A-261509CB6E85")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDClaveTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.IDClaveTypeCom")]
    public class IDClaveTypeCom : IIDClaveTypeCom_V1_0
    {
        public string ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
