/// <summary>
/// Interfaz de la clase IAccount.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de los datos de una cuenta de los modelos.
    /// </summary>
    public interface IAccount
    {
        /// <summary>
        /// Gets or sets the value of the VAT number (NIF) for this taxable person.
        /// This element is required with an XML attribute
        /// (attribute 'type') identifying the type of the code structure for this VAT number.
        /// </summary>
        int _VatNumberType { get; set; }

        /// <summary>
        /// Gets or sets the value of the VAT number (NIF) for this taxable person.
        /// This element is required with an XML attribute
        /// (attribute 'type') identifying the type of the code structure for this VAT number.
        /// </summary>
        string _VatNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of Name.CompanyName for this
        /// taxable person. This element is required if the taxable person is a
        /// corporate entity.
        /// </summary>
        string _CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the value of Name.PersonName for this
        /// taxable person. This element is required if the taxable person is a
        /// natural person.
        /// </summary>
        string _PersonName { get; set; }

        /// <summary>
        /// Gets or sets the value of Name.PersonSurname for this
        /// taxable person. This element is required if the taxable person is a
        /// natural person.
        /// </summary>
        string _PersonSurname { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.AddressType for this address.
        /// This element is required with an XML attribute
        /// (attribute 'type') identifying the type of the code structure for
        /// this address type.
        /// </summary>
        string _AddressType { get; set; }

        /// <summary>
        /// Gets or sets the value of the address text in any format for
        /// this address.
        /// </summary>
        string _Address { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Number
        /// for this address. This element is not mandatory.
        /// </summary>
        string _Number { get; set; }

        /// <summary>
        /// Gets or sets the value of the Address.Municipality
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _Municipality { get; set; }

        /// <summary>
        /// Gets or sets the value of the Address.Province
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _Province { get; set; }

        /// <summary>
        /// Gets or sets the value of the Address.Zip code.
        /// This element is required for the following countries ES, AD, FR,
        /// PT y AN.
        /// </summary>
        int _Zip { get; set; }

        /// <summary>
        /// Gets or sets the value of the Address.City
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _City { get; set; }

        /// <summary>
        /// Gets or sets the value of Id.NIF14 element. It depends
        /// on Id.Country.
        /// If Id.Country is cero, Id.NIF14 will
        /// be mandatory and with id-spain type.
        /// Otherwise, Id.NIF14 will be optional and with
        /// id-other type.
        /// </summary>
        string _NIF14 { get; set; }

        /// <summary>
        /// Gets or sets the value of Id.Country element.
        /// This element depends on the address.AddressType value:
        ///
        ///  - If address.AddressType has value 'official' or
        ///  'business' Id.Country will be mandatory.
        ///  - Otherwise, Id.Country will be optional.
        /// </summary>
        string _CountryCode { get; set; }
    }
}
