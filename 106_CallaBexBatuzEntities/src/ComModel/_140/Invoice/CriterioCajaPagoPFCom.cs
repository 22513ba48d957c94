/*
 * Describes one payment under the cash criterion for COM clients. Dates and amounts, including the
 * supported and deductible VAT quotas, are held as unparsed strings, and the payment means is an
 * enum with its own Specified flag. Dispose only drops the original-operation reference and does
 * not call its Dispose.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("E74F7CA0-9D40-4252-9C25-368F30FBF85B")]
    [ProgId("CallaBex_Batuz_140_Invoice.CriterioCajaPagoPFCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICriterioCajaPagoPFCom))]
    public class CriterioCajaPagoPFCom : ICriterioCajaPagoPFCom
    {
        #region PagoCom

        public String  Epigrafe { get; set; }
        public IOperacionOriginalPagoCom OperacionOriginal { get; set; }
        public String  FechaPago { get; set; }
        public String  ImportePagado { get; set; }
        public String  CuotaIVASoportada { get; set; }
        public String  CuotaIVADeducible { get; set; }
        public String  ImporteGastoIRPF { get; set; }
        public MedioDeCobroPagoEnum MedioDePago { get; set; }
        /// <summary>
        /// This is kept apart from MedioDePago because an enum cannot be empty, and the two are set
        /// independently.
        /// </summary>
        public Boolean MedioDePagoSpecified { get; set; }
        public String DescripcionMedio { get; set; }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (OperacionOriginal != null)
            {
                OperacionOriginal = null;
            }
        }
        #endregion
    }
}
