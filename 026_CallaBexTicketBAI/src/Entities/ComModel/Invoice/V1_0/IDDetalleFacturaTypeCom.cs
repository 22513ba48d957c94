/*
 * Holds one detail line for COM clients: a description plus quantity, unit amount, discount and
 * total as text. The four numeric setters replace every comma with a dot and store null as null.
 * The description is stored exactly as given.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("B480CD9D-06D8-4D10-92CB-11785FB2FECF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDDetalleFacturaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.IDDetalleFacturaTypeCom")]
    public class IDDetalleFacturaTypeCom : IIDDetalleFacturaTypeCom_V1_0
    {
        private string cantidadField;
        private string importeUnitarioField;
        private string descuentoField;
        private string importeTotalField;

        public string DescripcionDetalle { get; set; }
        public string Cantidad
        {
            get
            {
                return this.cantidadField;
            }
            set
            {
                // Example: "2,5" is stored as "2.5". No relation between quantity, unit amount,
                // discount and total is computed or checked here.
                this.cantidadField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string ImporteUnitario
        {
            get
            {
                return this.importeUnitarioField;
            }
            set
            {
                this.importeUnitarioField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string Descuento
        {
            get
            {
                return this.descuentoField;
            }
            set
            {
                this.descuentoField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string ImporteTotal
        {
            get
            {
                return this.importeTotalField;
            }
            set
            {
                this.importeTotalField = (value != null) ? value.Replace(",", ".") : value;
            }
        }

    }
}
