/*
 * Identifier built from a CountryMiembroEnum, a NIF_IVAEnum type and an ID string.
 * CodigoPaisSpecified is a separate flag, and no checks are made.
 */
using System;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("4D4CBB97-9599-437C-BE24-AA7562C440F8"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(INIFIVATypeCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.NIFIVATypeCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class NIFIVATypeCom : INIFIVATypeCom
    {
        public CountryMiembroEnum CodigoPais
        {
            get;
            set;
        }

        /// <summary>
        /// Not tied to CodigoPais: assigning the country does not set this flag, so callers must
        /// set both.
        /// </summary>
        public Boolean CodigoPaisSpecified
        {
            get;
            set;
        }

        public NIF_IVAEnum IDType
        {
            get;
            set;
        }

        /// <summary>
        /// Plain text; nothing checks it against IDType.
        /// </summary>
        public string ID
        {
            get;
            set;
        }
    }
}
