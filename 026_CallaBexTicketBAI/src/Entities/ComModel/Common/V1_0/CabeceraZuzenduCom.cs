/*
 * Holds a header's version identifier and action for COM clients; SubsanacionAnulacionTicketBaiCom
 * takes it as its Cabecera.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("2A58BDFD-1819-405E-8798-43DC9DE500C0")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.CabeceraZuzenduCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraZuzenduCom_V1_0))]
    public class CabeceraZuzenduCom : ICabeceraZuzenduCom_V1_0
    {
        #region "Propiedades"

        public string IDVersion { get; set; }
        /// <summary>
        /// Accion is a free string; nothing here limits it to a set of codes.
        /// </summary>
        public string Accion { get; set; }

        #endregion
    }
}
