/*
 * Plain COM data holder with no methods of its own: three enum codes, an int term with its
 * Specified flag, and three text fields.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("FA1BD06A-0C44-4581-B6A2-EBE644C35FEC")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleOpIntracomunitariaTransfPericialesOtrosPJCom")]
    [ComSourceInterfaces(typeof(IDetalleOpIntracomunitariaTransfPericialesOtrosPJCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DetalleOpIntracomunitariaTransfPericialesOtrosPJCom : IDetalleOpIntracomunitariaTransfPericialesOtrosPJCom
    {

        public TipoOperacionIntracomunitariaEnum TipoOperacion { get; set; }

        public TipoDeclaradoEnum ClaveDeclarado { get; set; }

        public CountryMiembroEnum CodigoEstadoMiembroOrigenODestino { get; set; }

        /// <summary>
        /// No code here ties PlazoOperacionSpecified to this value. Assigning PlazoOperacion = 30
        /// leaves the flag as it was, so a caller that wants it true has to set it separately.
        /// </summary>
        public Int32 PlazoOperacion { get; set; }
        public bool PlazoOperacionSpecified { get; set; }

        public string DescripcionBienes { get; set; }

        public string DireccionOperador { get; set; }

        public string OtrasFacturasDocumentacion { get; set; }
    }
}
