/// <summary>
/// Interfaz de la clase IAddress.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de una dirección de los modelos.
    /// </summary>
    public interface IAddress
    {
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
        /// Gets or sets the value of Address.NumberType.
        /// </summary>
        string _NumberType { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Number
        /// for this address. This element is not mandatory.
        /// </summary>
        string _Number { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.NumberQualifier.
        /// </summary>
        string _NumberQualifier { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Block.
        /// </summary>
        string _Block { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Stair.
        /// </summary>
        string _Stair { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Floor.
        /// </summary>
        int _Floor { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Door.
        /// </summary>
        string _Door { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Portal.
        /// </summary>
        int _Portal { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Complement.
        /// </summary>
        string _Complement { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.PhoneNumber.
        /// </summary>
        string _PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.MobileNumber.
        /// </summary>
        string _MobileNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Fax.
        /// </summary>
        string _Fax { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Email.
        /// </summary>
        string _Email { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Zip code.
        /// This element is required for the following countries ES, AD, FR,
        /// PT y AN.
        /// </summary>
        string _Zip { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Province
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _Province { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.City
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _City { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Municipality
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _Municipality { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.MunicipalityCode
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        int _MunicipalityCode { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Country
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _Country { get; set; }

        /// <summary>
        /// Gets or sets the value of Id.Country
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the value of Address.Type
        /// for this address. This element is required if the country of this
        /// address is 'ES'.
        /// </summary>
        string _Type { get; set; }
    }
}
