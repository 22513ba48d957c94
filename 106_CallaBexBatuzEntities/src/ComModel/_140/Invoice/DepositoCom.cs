/*
 * Holds deposit data for COM clients: the depositary party and the warehouse address as text.
 * Dispose only drops the Depositario reference. It does not dispose that object, and
 * DireccionAlmacen keeps its value.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("F3B04D04-FC66-46E4-A339-204A9AA83DF9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DepositoCom")]
    [ComSourceInterfaces(typeof(IDepositoCom))]
    [ComVisible(true)]
    public class DepositoCom : IDepositoCom
    {
        public IDocumentoPersonaCom Depositario { get; set; }

        public string DireccionAlmacen { get; set; }

        #region "Métodos"

        public void Dispose()
        {
            if (Depositario != null)
            {
                Depositario = null;
            }
        }
        #endregion
    }
}
