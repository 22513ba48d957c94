/*
 * Describes, for COM clients, the invoicing software and the device serial number of an
 * annulation. Dispose disposes the software description, which in SoftwareFacturacionTypeCom
 * releases its developer entity, and then drops the reference.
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
    [Guid("ECAE883C-7573-463B-9577-321A8697A4C7")]
    [ProgId("CallaBex_TicketBAI_Annulation_V1_0.HuellaTBAICom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IHuellaTBAICom_Annulation_V1_0))]
    public class HuellaTBAICom : IHuellaTBAICom_Annulation_V1_0
    {
        #region "Propiedades"

        public ISoftwareFacturacionTypeCom_V1_0 Software { get; set; }

        public string NumSerieDispositivo { get; set; }

        #endregion

        #region "Métodos"

        public void Dispose()
        {
            // An exception from the nested Dispose is swallowed, and Software then stays set
            // because the null assignment is skipped. NumSerieDispositivo is never cleared.
            try
            {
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
