/*
 * Identifies an invoice by series, number and issue date, all held as unvalidated strings and
 * exposed to COM clients through IIDFacturaCom.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("60B4FD56-9A54-4CFB-B092-B5F2078A7D29")]
    [ProgId("CallaBex_Batuz_140_Common.IDFacturaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IIDFacturaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDFacturaCom : IIDFacturaCom
    {
        public string SerieFactura { get; set; }
        public string NumFactura{get;set;}
        /// <summary>
        /// The date is plain text; nothing here checks or converts its format.
        /// </summary>
        public string FechaExpedicionFactura{get;set;}
    }
}
