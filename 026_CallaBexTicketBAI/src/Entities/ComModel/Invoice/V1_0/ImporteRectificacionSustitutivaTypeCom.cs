/*
 * Holds three amounts for COM clients: a base, a tax amount and a surcharge amount. Each setter
 * turns commas into dots before storing and leaves null as null. The class has no Dispose, and
 * FacturaRectificativaTypeCom.Dispose only clears its reference to it.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("A6274A26-2A77-460A-B4D9-BD38DB36B192")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IImporteRectificacionSustitutivaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.ImporteRectificacionSustitutivaTypeCom")]
    public class ImporteRectificacionSustitutivaTypeCom : IImporteRectificacionSustitutivaTypeCom_V1_0
    {
        private string baseRectificadaField;
        private string cuotaRectificadaField;
        private string cuotaRecargoRectificadaField;

        public string BaseRectificada
        {
            get
            {
                return this.baseRectificadaField;
            }
            set
            {
                // "-50,00" is stored as "-50.00". The sign and all other characters are kept; only
                // commas change.
                this.baseRectificadaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string CuotaRectificada
        {
            get
            {
                return this.cuotaRectificadaField;
            }
            set
            {
                this.cuotaRectificadaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string CuotaRecargoRectificada
        {
            get
            {
                return this.cuotaRecargoRectificadaField;
            }
            set
            {
                this.cuotaRecargoRectificadaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
    }
}
