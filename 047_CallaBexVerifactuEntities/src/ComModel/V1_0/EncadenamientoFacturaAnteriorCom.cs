/*
 * Identifies the previous invoice in the record chain by issuer, series number and issue date,
 * together with its Huella value. All four are strings stored without checks, so their formats are
 * whatever the caller sets.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("29AE5ADE-04E4-4264-9913-59A12A4AE451")]
    [ProgId("CallaBex_Verifactu_V1_0.EncadenamientoFacturaAnteriorCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEncadenamientoFacturaAnteriorCom))]
    [ComVisible(true)]
    public class EncadenamientoFacturaAnteriorCom : IEncadenamientoFacturaAnteriorCom
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
        public string Huella { get; set; }
    }
}
