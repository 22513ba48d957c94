/*
 * Carries the TicketBAI version identifier of a header; AnulaTicketBaiCom holds it through
 * ICabeceraCom_V1_0.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("FC15548E-D165-493A-8CA5-785CAA4CAF4B")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.CabeceraCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraCom_V1_0))]
    public class CabeceraCom : ICabeceraCom_V1_0
    {
        #region "Propiedades"

        /// <summary>
        /// Stored as a string with no validation, so whatever value the COM caller sets is kept.
        /// </summary>
        public string IDVersionTBAI { get; set; }

        #endregion
    }
}
