/*
 * Holds one income detail entry as settable properties and exposes it to COM clients through
 * IDetalleRentaIngresosCom. It has no behaviour and nothing to release.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("F57DA469-5E59-4790-B017-0A56B28B74CA")]
    [ProgId("CallaBex_Batuz_140_Common.DetalleRentaIngresosCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDetalleRentaIngresosCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DetalleRentaIngresosCom : IDetalleRentaIngresosCom
    {
        #region Properties

        public string Epigrafe { get; set; }

        public SiNoEnum IngresoAComputarIRPFDiferenteBaseImpoIVA { get; set; }

        /// <summary>
        /// A separate flag that the class never sets or checks. The caller keeps it consistent with
        /// IngresoAComputarIRPFDiferenteBaseImpoIVA.
        /// </summary>
        public bool IngresoAComputarIRPFDiferenteBaseImpoIVASpecified { get; set; }

        /// <summary>
        /// Kept as text and never parsed here, so any number format or empty value passes through
        /// unchanged.
        /// </summary>
        public string ImporteIngresoIRPF { get; set; }

        public SiNoEnum CriterioCobrosYPagos { get; set; }

        /// <summary>
        /// A caller-maintained companion flag for CriterioCobrosYPagos, independent of that
        /// property.
        /// </summary>
        public bool CriterioCobrosYPagosSpecified { get; set; }
        #endregion
    }
}
