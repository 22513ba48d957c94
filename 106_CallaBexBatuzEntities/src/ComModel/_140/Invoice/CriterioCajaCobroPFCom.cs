/*
 * Describes one collection under the cash criterion for COM clients. Amounts and dates are
 * unparsed text, the collection means is an enum with its own Specified flag, and the original
 * operation is held as a reference. Dispose only releases that reference.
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
    [Guid("F516E218-29E3-4EED-BAEE-B69F147E5906")]
    [ProgId("CallaBex_Batuz_140_Invoice.CriterioCajaCobroPFCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICriterioCajaCobroPFCom))]
    public class CriterioCajaCobroPFCom : ICriterioCajaCobroPFCom
    {
        #region CobroCom

        public String Epigrafe { get; set; }
        public IOperacionOriginalCobroCom OperacionOriginal { get; set; }
        public String FechaCobro { get; set; }
        public String ImporteCobrado { get; set; }
        public String CuotaIVADevengada { get; set; }
        public String ImporteIngresoIRPF { get; set; }
        public MedioDeCobroPagoEnum MedioDeCobro { get; set; }
        public String RetencionSoportada { get; set; }
        /// <summary>
        /// An enum always holds a value, so this flag is kept separately, and assigning
        /// MedioDeCobro does not set it.
        /// </summary>
        public Boolean MedioDeCobroSpecified { get; set; }
        public String DescripcionMedio { get; set; }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (OperacionOriginal != null)
            {
                // This only drops the reference; OperacionOriginal's own Dispose is not called.
                OperacionOriginal = null;
            }
        }
        #endregion
    }
}
