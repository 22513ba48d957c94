using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DireccionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDireccionCom
    {
        CountryEnum CodigoPais { get; set; }
        bool CodigoPaisSpecified { get; set; }
        SiglasEnum Siglas { get; set; }
        string Via { get; set; }
        string Numero { get; set; }
        string Letra { get; set; }
        string Piso { get; set; }
        string Mano { get; set; }
        string Municipio { get; set; }
        string CodigoPostal { get; set; }
        ProvinciaEnum CodigoProvincia { get; set; }
        bool CodigoProvinciaSpecified { get; set; }
    }
}
