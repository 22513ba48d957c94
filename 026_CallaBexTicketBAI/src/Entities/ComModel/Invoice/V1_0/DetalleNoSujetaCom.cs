/*
 * Holds one entry made of a cause text and an amount, for COM clients.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("5AE931D9-4153-4256-8DA8-4444B3BC793B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleNoSujetaCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DetalleNoSujetaCom")]
    public class DetalleNoSujetaCom : IDetalleNoSujetaCom_V1_0
    {
        private string importeField;

        public string Causa { get; set; }
        public string Importe
        {
            get
            {
                return this.importeField;
            }
            set
            {
                // Commas become dots, so "15,30" is stored as "15.30". Null stays null and no
                // numeric check is made.
                this.importeField = (value != null) ? value.Replace(",", ".") : value;
            }
        }

    }
}
