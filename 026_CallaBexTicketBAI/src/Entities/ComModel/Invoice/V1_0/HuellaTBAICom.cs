/*
 * Gathers, for COM clients, the fingerprint data of an invoice: the link to the previous invoice,
 * the invoicing software and the device serial number. Dispose drops the chain link without
 * disposing it. It then disposes the software description, which releases its developer entity.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("8393538E-342C-4127-AB29-F65011CA9FC7")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.HuellaTBAICom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IHuellaTBAICom_V1_0))]
    public class HuellaTBAICom : IHuellaTBAICom_V1_0
    {
        #region "Propiedades"

        public IEncadenamientoFacturaAnteriorTypeCom_V1_0 EncadenamientoFacturaAnterior { get; set; }

        public ISoftwareFacturacionTypeCom_V1_0 Software { get; set; }

        public string NumSerieDispositivo { get; set; }

        #endregion

        #region "Métodos"

        public void Dispose()
        {
            // If Software.Dispose throws, the error is swallowed and Software stays set.
            // NumSerieDispositivo is never cleared.
            try
            {
                if (this.EncadenamientoFacturaAnterior != null)
                    this.EncadenamientoFacturaAnterior = null;

                if (this.Software != null)
                {
                    this.Software.Dispose();
                    this.Software = null;
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
