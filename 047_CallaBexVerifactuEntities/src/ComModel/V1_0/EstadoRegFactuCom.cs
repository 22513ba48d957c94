/*
 * A COM-visible status of a queried invoice record: when it was last changed, its state as an
 * enum, and an error code and an error description as strings.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("E84102C9-B0C1-43C5-B276-C6DCF0F05BE8")]    
    [ProgId("CallaBex_Verifactu_V1_0.EstadoRegFactuCom")]
    [ComSourceInterfaces(typeof(IEstadoRegFactuCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class EstadoRegFactuCom : IEstadoRegFactuCom
    {
        
        /// <summary>
        /// This is a DateTime, not text like the presentation timestamps, so it reads as
        /// DateTime.MinValue when never set.
        /// </summary>
        public System.DateTime TimestampUltimaModificacion { get; set; }
        
        public EstadoRegistro1Enum EstadoRegistro { get; set; }
        
        public string CodigoErrorRegistro { get; set; }
        
        public string DescripcionErrorRegistro { get; set; }
    }
}
