/*
 * Identifies a party by country code, ID type and ID value for COM clients. It is the non-NIF
 * choice of EntidadDesarrolladoraTypeCom.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("8F355111-2FDB-41C7-9A2D-C78D24D70D09")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.IDOtroCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDOtroCom_V1_0))]
    public class IDOtroCom : IIDOtroCom_V1_0
    {
        #region "Propiedades"

        public string CodigoPais { get; set; }

        /// <summary>
        /// Nothing in this class links this flag to CodigoPais; callers set it separately.
        /// </summary>
        public bool CodigoPaisSpecified { get; set; }

        public string IDType { get; set; }

        public string ID { get; set; }

        #endregion
    }
}
