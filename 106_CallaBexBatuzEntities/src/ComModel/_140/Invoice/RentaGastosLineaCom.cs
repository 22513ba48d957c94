/*
 * A COM-visible expense line holding Epigrafe, ReferenciaBien and ImporteGastoIRPF as strings, a
 * ConceptoEnum, an integer Linea, and a CriterioCobrosYPagos yes/no value with its Specified
 * companion. Every member is a plain property with no validation.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.RentaGastosLineaCom")]
    [Guid("5511BBB2-F9B5-48BC-AC78-D8078874A86E")]
    [ComSourceInterfaces(typeof(IRentaGastosLineaCom))]
    [ComVisible(true)]
    public class RentaGastosLineaCom : IRentaGastosLineaCom
    {
        public string Epigrafe { get; set; }
        
        public ConceptoEnum Concepto { get; set; }

        public int Linea { get; set; }
        
        public string ReferenciaBien { get; set; }
        
        /// <summary>
        /// The amount is a string, so any number format is kept exactly as the caller supplies it.
        /// </summary>
        public string ImporteGastoIRPF { get; set; }

        public SiNoEnum CriterioCobrosYPagos { get; set; }
        /// <summary>
        /// Companion flag for CriterioCobrosYPagos; nothing here sets it from the enum, so callers
        /// assign both.
        /// </summary>
        public bool CriterioCobrosYPagosSpecified { get; set; }
    }
}
