/*
 * Identifies an invoice by its issuer and its invoice header for COM clients; the annulation
 * records hold it as their IDFactura and dispose it.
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
    [Guid("B6E023DF-5A98-4F3A-8B56-B18E42D4F44A")]
    [ProgId("CallaBex_TicketBAI_Annulation_V1_0.IDFacturaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDFacturaCom_V1_0))]
    public class IDFacturaCom : IIDFacturaCom_V1_0
    {
        #region "Propiedades"

        public IEmisorCom_V1_0 Emisor { get; set; }

        public ICabeceraFacturaTypeCom_Annulation_V1_0 CabeceraFactura { get; set; }

        #endregion

        #region "Métodos"

        public void Dispose()
        {
            try
            {
                // Only Emisor is cleared, and nothing is disposed. CabeceraFactura keeps its value
                // after Dispose, and any error is swallowed.
                if (this.Emisor != null)
                    this.Emisor = null;
            }
            catch (Exception) { }
        }

        #endregion
    }
}
