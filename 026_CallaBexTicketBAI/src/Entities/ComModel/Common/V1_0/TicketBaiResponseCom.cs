/*
 * Wraps the output of a response for COM clients. It holds a single Salida object and declares no
 * Dispose of its own.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("EADF5B30-9B22-466D-85E2-A45863DE0B2A")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.TicketBaiResponseCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ITicketBaiResponseCom))]
    public class TicketBaiResponseCom : ITicketBaiResponseCom
    {
        #region "Propiedades"

        public ISalidaCom Salida { get; set; }

        #endregion
    }
}
