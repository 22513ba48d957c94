/*
 * Carries one asset's annual regularization figures to COM as plain properties with no validation.
 * The two prorrata values are whole numbers, and the deduction amount is unparsed text.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("083BA8C4-1097-4B17-A849-4DE0ED085E36")]
    [ProgId("CallaBex_Batuz_140_Invoice.BienRegularizacionAnualCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IBienRegularizacionAnualCom))]
    public class BienRegularizacionAnualCom : IBienRegularizacionAnualCom
    {
        #region BienRegulizacionAnualCom
        public String ReferenciaBien { get; set; }
        /// <summary>
        /// This is an Int32, so it cannot be empty: a value that was never assigned reads as 0.
        /// </summary>
        public Int32 ProrrataAnoInicio { get; set; }
        public Int32 ProrrataAnualDefinitiva { get; set; }
        public String RegularizacionAnualDeduccion { get; set; }
        #endregion
    }

}
