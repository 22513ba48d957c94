/*
 * Carries the series, number and issue date that identify an invoice. It fits the CabeceraFactura
 * slot of the annulation IDFacturaCom, because it implements
 * ICabeceraFacturaTypeCom_Annulation_V1_0.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;

    [ComVisible(true)]
    [Guid("CA9AAEAD-AFD5-4869-ACC5-E9A510EFF68E")]
    [ProgId("CallaBex_TicketBAI_Annulation_V1_0.CabeceraFacturaTypeCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraFacturaTypeCom_Annulation_V1_0))]
    public class CabeceraFacturaTypeCom : ICabeceraFacturaTypeCom_Annulation_V1_0
    {
        #region "Propiedades"

        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        /// <summary>
        /// The issue date is kept as a plain string; nothing here checks or parses its format.
        /// </summary>
        public string FechaExpedicionFactura { get; set; }

        #endregion
    }
}
