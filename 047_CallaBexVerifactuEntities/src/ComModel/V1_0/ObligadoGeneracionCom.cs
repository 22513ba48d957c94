/*
 * Names the party obliged to generate records by name or business name and by NIF. Both are stored
 * as plain strings, with no validation and no link between them.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("D2C2A455-85DE-4DEE-B6CD-81348E024DA6")]
    [ProgId("CallaBex_Verifactu_V1_0.ObligadoGeneracionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IObligadoGeneracionCom))]
    [ComVisible(true)]
    public class ObligadoGeneracionCom: IObligadoGeneracionCom
    { 
        public string NombreRazon { get; set; }
        public string NIF { get; set; }
    }
}
