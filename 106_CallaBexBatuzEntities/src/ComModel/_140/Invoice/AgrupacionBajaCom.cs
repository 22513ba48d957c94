/*
 * Holds a grouping removal and carries only the grouping reference and the operation date, both as
 * strings. It has no goods list and no Dispose, unlike AgrupacionAltaCom.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using System;

    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    /// <summary>
    /// COM clients locate this class by the Guid and ProgId, so both must stay stable.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A58B4F4A-FD27-4C4D-B1F2-84C922EB777A")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.AgrupacionBajaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IAgrupacionBajaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AgrupacionBajaCom : IAgrupacionBajaCom
    {
        #region Public Methods
            public string ReferenciaAgrupacion { get; set; }
            public string FechaOperacion { get; set; }
        #endregion
    }
}
