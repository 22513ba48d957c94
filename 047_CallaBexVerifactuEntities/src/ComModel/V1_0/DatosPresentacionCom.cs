/*
 * A COM-visible holder for who submitted a record and when, as a tax identifier and a timestamp.
 * Both are plain strings with no validation, and this class has no request identifier field.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("BE8780BB-E93F-49A4-92DF-B6BFC96CA296")]    
    [ProgId("CallaBex_Verifactu_V1_0.DatosPresentacionCom")]
    [ComSourceInterfaces(typeof(IDatosPresentacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DatosPresentacionCom : IDatosPresentacionCom
    {
        
        public string NIFPresentador { get; set; }
        
        public string TimestampPresentacion { get; set; }
    }
}
