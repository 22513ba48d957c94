/*
 * Holds a code, a type and an optional ImporteRectificacionSustitutiva object for COM clients.
 */
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("9A446E4A-3B94-4AC5-8B58-09B1C0FCBCD1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFacturaRectificativaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.FacturaRectificativaTypeCom")]
    public class FacturaRectificativaTypeCom : IFacturaRectificativaTypeCom_V1_0
    {
        public string Codigo { get; set; }
        public string Tipo { get; set; }
        public IImporteRectificacionSustitutivaTypeCom_V1_0 ImporteRectificacionSustitutiva { get; set; }

        /// <summary>
        /// Only clears the reference to the amounts object; nothing is called on that object. The
        /// catch makes the method return normally in every case.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.ImporteRectificacionSustitutiva != null)
                {
                    this.ImporteRectificacionSustitutiva = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
