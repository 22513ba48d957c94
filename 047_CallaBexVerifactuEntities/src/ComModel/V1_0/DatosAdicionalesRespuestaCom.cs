/*
 * A COM-visible set of response display options, each held as an enum value.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("0325ACAB-06E3-42AE-96BB-6F1D52A0AB9B")]    
    [ProgId("CallaBex_Verifactu_V1_0.DatosAdicionalesRespuestaCom")]
    [ComSourceInterfaces(typeof(IDatosAdicionalesRespuestaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DatosAdicionalesRespuestaCom : IDatosAdicionalesRespuestaCom
    {
        public MostrarNombreRazonEmisorEnum MostrarNombreRazonEmisor { get; set; }
        /// <summary>
        /// An enum property is never null, so this flag is the only way to tell an option left
        /// unset from one set to the enum's zero value. Callers set the flag and the value
        /// separately.
        /// </summary>
        public bool MostrarNombreRazonEmisorSpecified { get; set; }
            
        public MostrarSistemaInformaticoEnum MostrarSistemaInformatico { get; set; }
        public bool MostrarSistemaInformaticoSpecified { get; set; }        
    }
}
