/*
 * Holds a postal address: street parts and postal code as strings, and country, street-type
 * abbreviation and province as enums. TipoBienInmuebleCom refers to it through its Direccion
 * property.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("75AA5A60-5249-47F0-B0FB-1399798E86C7")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DireccionCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IDireccionCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DireccionCom : IDireccionCom
    {
        #region Public Methods
            /// <summary>
            /// CodigoPais and CodigoProvincia each have a Specified flag, because an enum cannot be
            /// null and the flag marks whether a code was set. Siglas has no such flag, so it
            /// always carries a value.
            /// </summary>
            public CountryEnum CodigoPais { get; set; }
            public bool CodigoPaisSpecified { get; set; }
            public SiglasEnum Siglas { get; set; }
            public string Via { get; set; }
            public string Numero { get; set; }
            public string Letra { get; set; }
            public string Piso { get; set; }
            public string Mano { get; set; }
            public string Municipio { get; set; }
            public string CodigoPostal { get; set; }
            public ProvinciaEnum CodigoProvincia { get; set; }
            public bool CodigoProvinciaSpecified { get; set; }
        #endregion
    }
}
