/*
 * Names one good inside a grouping by its reference string and stores nothing else.
 * AgrupacionAltaCom collects these objects through AddBienes or its Bienes array.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using System;

    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("22E3F9A4-AF06-425E-A893-3B87F65E804C")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.BienAgrupacionCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IBienAgrupacionCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BienAgrupacionCom : IBienAgrupacionCom
    {
        #region Public Methods
            public string ReferenciaBien { get; set; }
        #endregion
    }
}
