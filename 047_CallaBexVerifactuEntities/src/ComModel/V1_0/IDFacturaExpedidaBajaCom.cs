/*
 * Identifies the cancelled invoice of an annulment by that invoice's issuer, series number and
 * issue date. The three values are plain strings stored as given, with no format check on the date
 * or the issuer.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("1E38C45B-3BF0-451E-9F9F-43F15EEF80E4")]
    [ProgId("CallaBex_Verifactu_V1_0.IDFacturaExpedidaBajaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDFacturaExpedidaBajaCom))]
    [ComVisible(true)]
    public class IDFacturaExpedidaBajaCom : IIDFacturaExpedidaBajaCom
    {
        public string IDEmisorFacturaAnulada { get; set; }
        public string NumSerieFacturaAnulada { get; set; }
        public string FechaExpedicionFacturaAnulada { get; set; }
    }
}
