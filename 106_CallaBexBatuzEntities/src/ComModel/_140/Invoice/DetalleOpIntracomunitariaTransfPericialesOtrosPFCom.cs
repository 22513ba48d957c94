/*
 * Holds the detail of one intra-community operation for COM clients as plain properties with no
 * logic or checks. The operation type, declared key and member state are enums, the term is a
 * whole number, and the descriptions are free text.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("D51C1E2B-E37B-41CA-A5A9-389E9A1AC822")]
    [ProgId("CallaBex_Batuz_140_Invoice.DetalleOpIntracomunitariaTransfPericialesOtrosPFCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleOpIntracomunitariaTransfPericialesOtrosPFCom))]
    public class DetalleOpIntracomunitariaTransfPericialesOtrosPFCom : IDetalleOpIntracomunitariaTransfPericialesOtrosPFCom
    {
        #region DetalleOpIntracomunitariaTransfPericialesOtrosPF
        public TipoOperacionIntracomunitariaEnum TipoOperacion { get; set; }
        public TipoDeclaradoEnum ClaveDeclarado { get; set; }
        public CountryMiembroEnum CodigoEstadoMiembroOrigenODestino { get; set; }
        public Int32 PlazoOperacion { get; set; }
        /// <summary>
        /// PlazoOperacion reads 0 when never assigned, so this separate flag records whether a term
        /// applies. Setting one does not change the other.
        /// </summary>
        public Boolean PlazoOperacionSpecified { get; set; }
        public String DescripcionBienes { get; set; }
        public String DireccionOperador { get; set; }
        public String OtrasFacturasDocumentacion { get; set; }
        #endregion
    }
}
