/*
 * Identifies an issued invoice by issuer, series number and issue date for COM clients. The date
 * is a string, not a DateTime, so its format is whatever the caller supplies.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("EA58A292-B806-49FC-A36A-F726DB74963C")]
    [ProgId("CallaBex_Verifactu_V1_0.IDFacturaExpedidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDFacturaExpedidaCom))]
    [ComVisible(true)]
    public class IDFacturaExpedidaCom : IIDFacturaExpedidaCom
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }
}
