/*
 * A COM-visible holder for the submission details of a queried record: the presenter's tax
 * identifier, the submission timestamp and a request identifier. All three are plain strings, with
 * no parsing or checks.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("2338D1FE-B692-49A8-9068-2BF2C884FC5E")]    
    [ProgId("CallaBex_Verifactu_V1_0.DatosPresentacion2Com")]
    [ComSourceInterfaces(typeof(IDatosPresentacion2Com))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DatosPresentacion2Com : IDatosPresentacion2Com
    {
        public string NIFPresentador { get; set; }
        
        public string TimestampPresentacion { get; set; }

        public string IdPeticion { get; set; }
        
    }
}
