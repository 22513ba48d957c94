/*
 * Identifies a party by a country, a document type and an ID string, for the cases where a NIF is
 * not used. It is exposed to COM clients through IIDOtroCom.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("E0473A72-1361-4A97-ADF9-09F6AE60D2B3")]
    [ProgId("CallaBex_Batuz_140_Common.IDOtroCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IIDOtroCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDOtroCom : IIDOtroCom
    {
        public CountryEnum CodigoPais { get; set; }
        /// <summary>
        /// Set by callers alongside CodigoPais; the class never links the two.
        /// </summary>
        public bool CodigoPaisSpecified { get; set; }
        public TipoDocumentoIdentificativoEnum IDType { get; set; }
        /// <summary>
        /// Stored as given, with no check against IDType.
        /// </summary>
        public string ID { get; set; }
    }
}
