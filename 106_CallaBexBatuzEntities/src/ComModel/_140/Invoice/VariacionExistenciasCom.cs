/*
 * Holds one stock-variation entry as a heading, an estimation method and opening and closing stock
 * amounts. It is exposed to COM clients through IVariacionExistenciasCom.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("C2981AE1-0C70-4CCE-8B7A-C58E83F521EB")]
    [ProgId("CallaBex_Batuz_140_Invoice.VariacionExistenciasCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IVariacionExistenciasCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class VariacionExistenciasCom : IVariacionExistenciasCom
    {
        #region Properties
        public string Epigrafe { get; set; }
        
        public MetodoEstimacionEnum MetodoEstimacion { get; set; }
        
        /// <summary>
        /// Both stock amounts are kept as strings, so no arithmetic or format check happens here.
        /// </summary>
        public string ExistenciasIniciales { get; set; }
        
        public string ExistenciasFinales { get; set; }
        #endregion
    }
}
