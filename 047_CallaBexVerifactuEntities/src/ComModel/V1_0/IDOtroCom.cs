/*
 * Identifies a person by a non-national ID: country code, ID type and the ID itself.
 * CodigoPaisSpecified tells whether the country counts as given, since the enum property always
 * holds a value.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("546CCEB8-8C40-48CF-9E94-BBD7370A0F67")]
    [ProgId("CallaBex_Verifactu_V1_0.IDOtroCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDOtroCom))]
    [ComVisible(true)]
    public class IDOtroCom : IIDOtroCom
    {
        public CountryEnum CodigoPais { get; set; }
        public bool CodigoPaisSpecified { get; set; }
        public PersonaFisicaJuridicaIDTypeEnum IDType { get; set; }
        public string ID { get; set; }
    }
}
