/*
 * Declares contact fields as settable strings: address, postal code, phone, fax, email, town,
 * province and country.
 */
namespace brinoria.interficies
{
    public interface IDatosContacto
    {
        string _Direccion { get; set; }
        string _CodPost { get; set; }
        string _Telefono { get; set; }
        string _Fax { get; set; }
        string _Email { get; set; }
        string _Poblacion { get; set; }
        string _Provincia { get; set; }
        string _Pais { get; set; }
    }
}
