/*
 * Holds the details of a telephone good: just the number, kept as a string so leading zeros or a
 * plus sign stay intact. It is stored through DatosTipoBienCom.Telefono.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("4F720E68-7108-4CE4-86DE-1673933FB477")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.TipoBienTelefonoCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ITipoBienTelefonoCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TipoBienTelefonoCom : ITipoBienTelefonoCom
    {
        #region Public Methods
            public string NumeroTelefono { get; set; }
        #endregion
    }
}
