/*
 * COM data holder for an identifier: a country enum with its Specified flag, an ID type enum and
 * the ID text.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("72E931D0-6592-4F78-937E-FC4334A9CFF6")]
    [ProgId("CallaBex_Batuz_240_Invoice.NIFIVATCom")]
    [ComSourceInterfaces(typeof(INIFIVATCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NIFIVATCom : INIFIVATCom
    {

        public CountryMiembroEnum CodigoPais { get; set; }
        /// <summary>
        /// Independent of CodigoPais: assigning a country does not set this flag.
        /// </summary>
        public bool CodigoPaisSpecified { get; set; }

        public NIF_IVAEnum IDType { get; set; }

        public string ID { get; set; }
    }
}
