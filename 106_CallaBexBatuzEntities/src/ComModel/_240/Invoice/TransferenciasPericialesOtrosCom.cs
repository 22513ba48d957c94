/*
 * Describes one transfer record: invoice series, number and dates as text, two person objects for
 * issuer and declared party, an operation detail and extra tax information. Records of this kind
 * fit the collection in DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom, whose Dispose
 * calls this Dispose for each entry.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("2E347337-E74C-4D2A-8320-D4F54A14BDC7")]
    [ProgId("CallaBex_Batuz_240_Invoice.TransferenciasPericialesOtrosCom")]
    [ComSourceInterfaces(typeof(ITransferenciasPericialesOtrosCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TransferenciasPericialesOtrosCom : ITransferenciasPericialesOtrosCom
    {

        /// <summary>
        /// EmisorFactura and Declarado are separate INIFNIFIVAPersonaCom objects, and each holds
        /// either a NIF string or a nested identifier.
        /// </summary>
        public INIFNIFIVAPersonaCom EmisorFactura { get; set; }

        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        public string FechaExpedicionFactura { get; set; }

        public string FechaOperacion { get; set; }

        public INIFNIFIVAPersonaCom Declarado { get; set; }

        public IDetalleOpIntracomunitariaTransfPericialesOtrosPJCom DetalleOperacion { get; set; }

        public IOtraInformacionTrascendenciaTributariaOpIntraCom OtraInformacionTrascendenciaTributaria { get; set; }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <remarks>
        /// Limpia de memoria los objetos creados en esta clase
        /// </remarks>
        public void Dispose()
        {
            // Only the four nested references are dropped, and none of them is disposed. A parent
            // that disposes this record therefore leaves the person and detail objects themselves
            // as they were.
            try
            {
                if (EmisorFactura != null)
                {
                    EmisorFactura = null;
                }
                if (Declarado != null)
                {
                    Declarado = null;
                }
                if (DetalleOperacion != null)
                {
                    DetalleOperacion = null;
                }
                if (OtraInformacionTrascendenciaTributaria != null)
                {
                    OtraInformacionTrascendenciaTributaria = null;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
