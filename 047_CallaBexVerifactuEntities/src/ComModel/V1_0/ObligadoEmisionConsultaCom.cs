/*
 * A COM-visible identification of the party obliged to issue invoices in a query, held as a name
 * and a tax identifier string. Nothing here validates or formats them.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("B604A66A-41B1-4252-A942-6221313CF3AF")]    
    [ProgId("CallaBex_Verifactu_V1_0.ObligadoEmisionConsultaCom")]
    [ComSourceInterfaces(typeof(IObligadoEmisionConsultaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObligadoEmisionConsultaCom : IObligadoEmisionConsultaCom
    {
        public string NombreRazon { get; set; }            
        public string NIF { get; set; }
    }
}
