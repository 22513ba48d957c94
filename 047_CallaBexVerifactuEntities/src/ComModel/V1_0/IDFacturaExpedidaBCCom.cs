/*
 * A COM-visible key that identifies one issued invoice by issuer ID, series number and issue date,
 * all strings. The query filter and the query response both expose this type as ClavePaginacion,
 * so a key read from one response can be set directly on the next filter.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("CDCE062E-D3B0-4A7F-9C05-B46D66D2DD78")]    
    [ProgId("CallaBex_Verifactu_V1_0.IDFacturaExpedidaBCCom")]
    [ComSourceInterfaces(typeof(IIDFacturaExpedidaBCCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDFacturaExpedidaBCCom : IIDFacturaExpedidaBCCom
    {
        public string IDEmisorFactura { get; set; }
        
        public string NumSerieFactura { get; set; }
        
        public string FechaExpedicionFactura { get; set; }

    }
}
