/*
 * Describes one NoSujeta detail for COM clients: a CausaNoSujecion value and an Importe amount
 * held as text.
 */
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("0BFAD85C-D725-40D5-8C59-6A0452FC599C")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DetalleNoSujetaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DetalleNoSujetaCom : Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom
    {
        private string importeField;
        
        public CausaNoSujetaEnum CausaNoSujecion { get; set; }

        public string Importe
        {
            get
            {
                return this.importeField;
            }
            set
            {
                // Commas become dots before storing, so "300,5" is returned as "300.5". Null
                // passes through unchanged.
                this.importeField = value?.Replace(",", ".");
            }
        }
    }
}
