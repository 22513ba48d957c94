/*
 * A COM-visible identifier made of a CountryEnum, a TipoDocumentoIdentificativoEnum and an ID
 * string, plus a CodigoPaisSpecified flag. None of the values are checked against each other.
 */
using System;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("96C83343-AF43-4AA1-8363-A20F6C1478DE"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IIDOtroCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.IDOtroCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class IDOtroCom : IIDOtroCom
    {
        public CountryEnum CodigoPais
        {
            get;
            set;
        }

        /// <summary>
        /// Independent of CodigoPais: setting the country leaves this flag false unless the caller
        /// also sets it. An unset CodigoPais still reads as the enum's zero member.
        /// </summary>
        public Boolean CodigoPaisSpecified
        {
            get;
            set;
        }

        public TipoDocumentoIdentificativoEnum IDType
        {
            get;
            set;
        }

        /// <summary>
        /// Free text with no length or format check here.
        /// </summary>
        public string ID
        {
            get;
            set;
        }
    }
}
