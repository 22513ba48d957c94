/*
 * Holds final-destination details of an intra-community dispatch or receipt for COM clients. Goods
 * description, quantity, declared date, taxable base and unit price are unchecked strings, and the
 * final recipient is a separate object.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("E11529B2-ED38-486F-9BC7-CE3A50431574")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DestinoFinalExpedRecepCom")]
    [ComSourceInterfaces(typeof(IDestinoFinalExpedRecepCom))]
    [ComVisible(true)]
    public class DestinoFinalExpedRecepCom : IDestinoFinalExpedRecepCom
    {

        public string DescripBienes { get; set; }

        public string Cantidad { get; set; }

        public string FechaOpDeclarada { get; set; }

        public IDeclaradoIntracomunitarioCom DestinatarioFinal { get; set; }

        public string BaseImponibleValor { get; set; }

        public string PrecioUnitario { get; set; }
        #region "Métodos"

        /// <summary>
        /// Only the DestinatarioFinal reference is cleared; that object is not disposed, and the
        /// string fields keep their values.
        /// </summary>
        public void Dispose()
        {
            if (DestinatarioFinal != null)
            {
                DestinatarioFinal = null;
            }
        }
        #endregion
    }
}
