/*
 * A COM-visible issue-date range with a start and an end, both plain strings. Nothing here parses
 * them or checks that the start comes before the end.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("8B0A4A64-83D1-4313-8266-B6D54819E573")]    
    [ProgId("CallaBex_Verifactu_V1_0.RangoFechaExpedicionCom")]
    [ComSourceInterfaces(typeof(IRangoFechaExpedicionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RangoFechaExpedicionCom : IRangoFechaExpedicionCom
    {
        public string Desde { get; set; }
        public string Hasta { get; set; }
    }
}
