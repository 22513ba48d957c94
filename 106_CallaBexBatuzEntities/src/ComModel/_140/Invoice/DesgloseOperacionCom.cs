/*
 * Groups two invoice breakdowns of the same IDesgloseFacturaCom type for COM clients, one under
 * PrestacionServicios and one under Entrega. Dispose only drops the two references. It does not
 * call Dispose on them, so their own lists stay in place for any other holder.
 */
using System;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("03F8938D-2797-40F4-9484-3FAAD6DEB9B1")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DesgloseOperacionCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDesgloseOperacionCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DesgloseOperacionCom : Interfaces140.Entities.ComModel.Invoice.IDesgloseOperacionCom
    {
        public Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom PrestacionServicios { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom Entrega { get; set; }

        /// <summary>
        /// The null checks only skip assignments, so the result is the same as setting both
        /// properties to null.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (PrestacionServicios != null)
                {
                    this.PrestacionServicios = null;
                }

                if (Entrega != null)
                {
                    this.Entrega = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
