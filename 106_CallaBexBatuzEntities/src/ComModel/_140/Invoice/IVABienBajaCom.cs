/*
 * Holds the VAT data for a good removal: the starting-year prorrata as an int and the
 * regularisation amount as a string. BienBajaCom refers to it as IVA.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("E6EA7E9A-B969-4A45-A590-97600A6E7C4E")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.IVABienBajaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IIVABienBajaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class IVABienBajaCom : IIVABienBajaCom
    {

        #region Public Methods

            public int ProrrataAnoInicio { get; set; }

            /// <summary>
            /// ProrrataAnoInicio is an int that defaults to 0, so this flag is what tells an unset
            /// value apart from a real zero.
            /// </summary>
            public bool ProrrataAnoInicioSpecified { get; set; }

            public string RegularizacionTransmisionOtros { get; set; }

        #endregion
    }
}
