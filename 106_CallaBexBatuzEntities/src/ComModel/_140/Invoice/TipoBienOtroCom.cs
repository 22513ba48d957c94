/*
 * Holds the details of a good of the Otro kind and keeps only an additional description string. It
 * is placed in DatosTipoBienCom through the Otro property.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("490E8E47-D2E8-49A9-A916-15C0E0342D90")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.TipoBienOtroCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ITipoBienOtroCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TipoBienOtroCom : ITipoBienOtroCom
    {
        #region Public Methods
            public string DescripcionAdicional { get; set; }
        #endregion
    }
}
