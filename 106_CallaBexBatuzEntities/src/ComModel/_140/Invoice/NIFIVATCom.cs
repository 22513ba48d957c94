/*
 * Holds a foreign tax identifier for COM clients. The country is an enum with a separate Specified
 * flag, the identifier type is an enum, and the identifier itself is unvalidated text.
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
    [Guid("C1D65056-E16D-40BB-B425-0B1EF174DCAB")]
    [ProgId("CallaBex_Batuz_140_Invoice.NIFIVATCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(INIFIVATCom))]
    public class NIFIVATCom : INIFIVATCom
    {
        #region NIFIVATCom
        public CountryMiembroEnum CodigoPais { get; set; }
        /// <summary>
        /// An enum cannot be empty, so this flag for CodigoPais is set separately by the caller.
        /// </summary>
        public Boolean CodigoPaisSpecified { get; set; }
        public NIF_IVAEnum IDType { get; set; }
        public String ID { get; set; }
        #endregion
    }
}
