/*
 * A COM-visible tax period for a query: the fiscal year as a string and the period as a
 * TipoPeriodoEnum value. The period reads as the enum's zero value when never set.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("677A9602-F0E2-4A8A-BD25-7BA3C9AA2078")]    
    [ProgId("CallaBex_Verifactu_V1_0.PeriodoImputacionCom")]
    [ComSourceInterfaces(typeof(IPeriodoImputacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class PeriodoImputacionCom : IPeriodoImputacionCom
    {
        public string Ejercicio { get; set; }
        public TipoPeriodoEnum Periodo { get; set; }
    }
}
