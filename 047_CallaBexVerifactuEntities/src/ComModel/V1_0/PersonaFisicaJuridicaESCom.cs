/*
 * Identifies a Spanish natural or legal person by name or business name and NIF, both plain
 * strings. Unlike PersonaFisicaJuridicaCom, it has no alternative foreign identifier.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("0F220356-A95B-46D3-A6E9-0F2EE39BDA27")]
    [ProgId("CallaBex_Verifactu_V1_0.PersonaFisicaJuridicaESCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPersonaFisicaJuridicaESCom))]
    [ComVisible(true)]
    public class PersonaFisicaJuridicaESCom : IPersonaFisicaJuridicaESCom
    {
        public string NombreRazon { get; set; }
        public string NIF { get; set; }
    }
}
