/*
 * Describes one exempt-section detail for COM clients: a CausaExencion value and a taxable base
 * held as text.
 */
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    ///<summary>
    ///Detalle de la sección de operaciones exentas.
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A93BEBC2-2C14-4C41-A87B-9289BF1F81C7")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DetalleExentaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DetalleExentaCom : Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom
    {
        private string baseImponibleField;

        public CausaExencionEnum CausaExencion { get; set; }

        public string BaseImponible
        {
            get
            {
                return this.baseImponibleField;
            }
            set
            {
                // A comma decimal separator becomes a dot, so "1500,75" is stored and returned as
                // "1500.75". Null stays null, and a value without a comma is kept as given.
                this.baseImponibleField = value?.Replace(",", ".");
            }
        }
    }
}
