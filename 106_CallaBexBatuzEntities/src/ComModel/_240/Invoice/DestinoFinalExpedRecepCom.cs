/*
 * Holds text fields for goods, quantity, date, base and prices, plus one nested recipient object,
 * for a COM caller. Dispose only clears that nested reference.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("F16F2CC7-62BB-49D1-A70E-E36843A3A1BD")]
    [ProgId("CallaBex_Batuz_240_Invoice.DestinoFinalExpedRecepCom")]
    [ComSourceInterfaces(typeof(IDestinoFinalExpedRecepCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DestinoFinalExpedRecepCom : IDestinoFinalExpedRecepCom
    {
        public string DescripBienes { get; set; }

        public string Cantidad { get; set; }

        public string FechaOpDeclarada { get; set; }

        public IDeclaradoIntracomunitarioCom DestinatarioFinal { get; set; }

        public string BaseImponibleValor { get; set; }

        /// <summary>
        /// This property has its own storage, separate from PrecioUnitario, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public string precioUniPrecioUnitariotarioField { get; set; }

        public string PrecioUnitario { get; set; }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <remarks>
        /// Limpia de memoria los objetos creados en esta clase
        /// </remarks>
        public void Dispose()
        {
            // Only the reference is dropped; DestinatarioFinal is not disposed, and this method
            // has no try block.
            if (DestinatarioFinal != null)
            {
                DestinatarioFinal = null;
            }
        }
    }
}
