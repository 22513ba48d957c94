/*
 * Holds one entry made of a cause text and a base amount, for COM clients.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("30FE713D-BED0-4115-9464-8A06AEE58EDC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleExentaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DetalleExentaTypeCom")]
    public class DetalleExentaTypeCom : IDetalleExentaTypeCom_V1_0
    {
        private string baseImponibleField;

        public string CausaExencion { get; set; }
        public string BaseImponible
        {
            get
            {
                return this.baseImponibleField;
            }
            set
            {
                // Stores the base with commas turned into dots, so "100,00" becomes "100.00". Null
                // stays null and no numeric check is made.
                this.baseImponibleField = (value != null) ? value.Replace(",", ".") : value;
            }
        }

    }
}
