/*
 * Identifies an invoice by issuer, series number and issue date, all as unchecked strings. Its
 * members match IDFacturaExpedidaCom, but it is a separate COM class with its own Guid and ProgId.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("37634A91-5E0A-428B-807A-29C8D8DC0FAD")]
    [ProgId("CallaBex_Verifactu_V1_0.IDFacturaARCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDFacturaARCom))]
    [ComVisible(true)]
    public class IDFacturaARCom : IIDFacturaARCom
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }
}
