/*
 * Holds the series, number and total amount of an operation as strings and exposes them to COM
 * clients through IDatosOperacionCom.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("9545D29E-9FB6-4C64-9CD1-0780149BA0C0")]
    [ProgId("CallaBex_Batuz_140_Invoice.DatosOperacionCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDatosOperacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DatosOperacionCom : IDatosOperacionCom
    {
        #region Properties

        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        /// <summary>
        /// Kept as text; no numeric parsing or range check happens here.
        /// </summary>
        public string ImporteTotal { get; set; }

        #endregion
    }
}
