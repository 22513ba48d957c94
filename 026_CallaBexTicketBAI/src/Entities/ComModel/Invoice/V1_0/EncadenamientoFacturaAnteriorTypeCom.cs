/*
 * Holds the series, number, issue date and signature value of the preceding invoice. The invoice
 * fingerprint links to it through EncadenamientoFacturaAnterior.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;

    [ComVisible(true)]
    [Guid("8502E131-E4C0-4207-AE3D-DB63D90E5B3E")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.EncadenamientoFacturaAnteriorTypeCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEncadenamientoFacturaAnteriorTypeCom_V1_0))]
    public class EncadenamientoFacturaAnteriorTypeCom : IEncadenamientoFacturaAnteriorTypeCom_V1_0
    {
        #region "Propiedades"

        public string SerieFacturaAnterior { get; set; }

        public string NumFacturaAnterior { get; set; }

        public string FechaExpedicionFacturaAnterior { get; set; }

        /// <summary>
        /// Stored as given; nothing here checks or shortens the signature value.
        /// </summary>
        public string SignatureValueFirmaFacturaAnterior { get; set; }

        #endregion
    }
}
