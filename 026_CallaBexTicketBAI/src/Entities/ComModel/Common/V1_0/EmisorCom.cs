/*
 * Describes an invoice issuer for COM clients by tax number, name and territory. It fills the
 * Emisor slot of IDFacturaCom.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("59DEF744-8605-4283-8968-DB2BA862043D")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.EmisorCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEmisorCom_V1_0))]
    public class EmisorCom : IEmisorCom_V1_0
    {
        #region "Propiedades"

        public string NIF { get; set; }
        public string ApellidosNombreRazonSocial { get; set; }
        /// <summary>
        /// All three values are unchecked strings, and Territorio is kept exactly as given.
        /// </summary>
        public string Territorio { get; set; }

        #endregion
    }
}
