/*
 * Carries two enum choices and six amounts or rates kept as strings, for a COM caller. Nothing
 * parses or checks their format, and Dispose does nothing because the class holds no nested
 * objects.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;

    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("12A92C27-B17F-4C8B-8FE1-76F8DAB6960B")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleIVAFacturaRecibidaCom")]
	[ComSourceInterfaces(typeof(IDetalleIVAFacturaRecibidaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DetalleIVAFacturaRecibidaCom : IDetalleIVAFacturaRecibidaCom
    {
        public TipoCompraGastoBienEnum CompraBienesCorrientesGastosBienesInversion { get; set; }

        public SiNoEnum InversionSujetoPasivo { get; set; }

        /// <summary>
        /// Kept as text exactly as assigned, so the caller must produce the number format and
        /// decimal separator.
        /// </summary>
        public string BaseImponible { get; set; }

        public string TipoImpositivo { get; set; }

        public string CuotaIVASoportada { get; set; }

        public string CuotaIVADeducible { get; set; }

        public string PorcentajeCompensacionREAGYP { get; set; }

        public string ImporteCompensacionREAGYP { get; set; }
        public void Dispose()
        {

        }
    }
}
