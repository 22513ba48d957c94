/*
 * Pairs a nested IIDFacturaCom object with one text field as a COM data holder. The class adds no
 * methods, so nothing here clears or disposes FacturaEntrega.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("60A736E3-4466-42A0-8392-720ACD8D0B70")]
    [ProgId("CallaBex_Batuz_240_Invoice.EntregaBienesInversionPeriodoRegularizacionCom")]
    [ComSourceInterfaces(typeof(IEntregaBienesInversionPeriodoRegularizacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class EntregaBienesInversionPeriodoRegularizacionCom : IEntregaBienesInversionPeriodoRegularizacionCom
    {
        public IIDFacturaCom FacturaEntrega { get; set; }

        public string RegularizacionDeduccionEfectuada { get; set; }
    }
}
