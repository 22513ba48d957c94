/*
 * Describes one intra-community transfer for COM clients. The invoice issuer and the declared
 * party are INIFNIFIVAPersonaCom values, the invoice series, number and dates are text, and there
 * is an operation-detail object. There is no validation.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("941FB548-C297-4F0F-A19A-794FC3CA00E5")]
    [ProgId("CallaBex_Batuz_140_Invoice.TransferenciaPericialOtroPFCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ITransferenciaPericialOtroPFCom))]
    public class TransferenciaPericialOtroPFCom : ITransferenciaPericialOtroPFCom
    {
        #region TransferenciasPericialesOtrosPF
        public INIFNIFIVAPersonaCom EmisorFactura { get; set; }
        public String SerieFactura { get; set; }
        public String NumFactura { get; set; }
        public String FechaExpedicionFactura { get; set; }
        public String FechaOperacion { get; set; }
        public INIFNIFIVAPersonaCom Declarado { get; set; }
        public IDetalleOpIntracomunitariaTransfPericialesOtrosPFCom DetalleOperacion { get; set; }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// This only releases the three object references without calling Dispose on them. It runs
        /// for each entry of this class when
        /// DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom is disposed. It needs no try
        /// block, because assigning auto-properties cannot throw.
        /// </summary>
        public void Dispose()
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
        }
        #endregion
    }
}
