/*
 * Request and response bodies for provisioning an account. ProvisionAccountModel gathers an
 * account, a business with its address and installations, a licence, product licences, a
 * subscription, a user, an optional product instance and a service-fabric auth block.
 * ProvisionAccountResponseModel carries back the created identifiers. Each property picks its null
 * handling: Include writes a null as JSON null, and Ignore leaves the key out. Constructors
 * pre-create nested objects so callers can set fields such as Business.BusinessAddress.Line1
 * without allocating them first.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class AccountModel
    {
        /// <summary>
        /// Every field uses Ignore, so an account with no fields set serializes as {}.
        /// </summary>
        [JsonProperty("Id", NullValueHandling = NullValueHandling.Ignore )]
        public string Id { get; set; }
        [JsonProperty("ExternalId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }
        [JsonProperty("ExternalSource", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalSource { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LicenceDataModel
    {
        /// <summary>
        /// Both fields are required and use camelCase keys, unlike the PascalCase keys of the other
        /// payload models here.
        /// </summary>
        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string AccountNumber { get; set; }

        [JsonProperty("serialNumber", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Serializes without indentation and rejects a result longer than 1028 UTF-16 characters.
        /// For example, {"accountNumber":"A1","serialNumber":"S1"} is 42 characters long and is
        /// returned unchanged.
        /// </summary>
        public override string ToString()
        {
            var jsonstring = JsonConvert.SerializeObject(this, Formatting.None);
            // The limit is inclusive: 1028 characters pass and 1029 throw.
            if (jsonstring.Length > 1028)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            return jsonstring;
        }
    }

    [ExcludeFromCodeCoverage]
    public class LicenceModel
    {
        /// <summary>
        /// All four fields are required strings; LicenceData is text, not a nested object.
        /// </summary>
        [JsonProperty("Application", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Application { get; set; }
        [JsonProperty("Version", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Version { get; set; }
        [JsonProperty("Provider", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Provider { get; set; }
        [JsonProperty("LicenceData", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string LicenceData { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class UserModel
    {
        /// <summary>
        /// Email, LastName and Locale are required. First name, initials and external references
        /// are dropped from the JSON when null.
        /// </summary>
        [JsonProperty("Email", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Email { get; set; }
        [JsonProperty("FirstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }
        [JsonProperty("LastName", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string LastName { get; set; }
        [JsonProperty("Initials", NullValueHandling = NullValueHandling.Ignore)]
        public string Initials { get; set; }
        [JsonProperty("Locale", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Locale { get; set; }
        [JsonProperty("ExternalId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }
        [JsonProperty("ExternalSource", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalSource { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class BusinessAddressModel
    {
        /// <summary>
        /// Type, Line1 and Country are required; the other address parts are omitted when null.
        /// </summary>
        [JsonProperty("Type", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Type { get; set; }
        [JsonProperty("Line1", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Line1 { get; set; }
        [JsonProperty("Line2", NullValueHandling = NullValueHandling.Ignore)]
        public string Line2 { get; set; }
        [JsonProperty("City", NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }
        [JsonProperty("Country", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Country { get; set; }
        [JsonProperty("PostCode", NullValueHandling = NullValueHandling.Ignore)]
        public string PostCode { get; set; }
        [JsonProperty("County", NullValueHandling = NullValueHandling.Ignore)]
        public string County { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class BusinessModel
    {
        /// <summary>
        /// Pre-creates the address so the required BusinessAddress is never null on a new instance.
        /// BusinessInstallations is not created and is left out of the JSON while null.
        /// </summary>
        public BusinessModel()
        {
            BusinessAddress = new BusinessAddressModel();
        }
        /// <summary>
        /// Id and the contact and registration fields are optional and left out when null. Name and
        /// RegisteredCountry are required.
        /// </summary>
        [JsonProperty("Id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("Name", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Name { get; set; }
        [JsonProperty("ExternalId", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }
        [JsonProperty("ExternalSource", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalSource { get; set; }
        [JsonProperty("Telephone", NullValueHandling = NullValueHandling.Ignore)]
        public string Telephone { get; set; }
        [JsonProperty("Mobile", NullValueHandling = NullValueHandling.Ignore)]
        public string Mobile { get; set; }
        [JsonProperty("Website", NullValueHandling = NullValueHandling.Ignore)]
        public string Website { get; set; }
        [JsonProperty("RegisteredLocation", NullValueHandling = NullValueHandling.Ignore)]
        public string RegisteredLocation { get; set; }
        [JsonProperty("RegistrationNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string RegistrationNumber { get; set; }
        [JsonProperty("TaxNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string TaxNumber { get; set; }
        [JsonProperty("RegisteredCountry", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string RegisteredCountry { get; set; }
        [JsonProperty("BusinessAddress", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public BusinessAddressModel BusinessAddress { get; set; }
        /// <summary>
        /// Each installation in this list needs its own InstallationId.
        /// </summary>
        [JsonProperty("BusinessInstallations", NullValueHandling = NullValueHandling.Ignore)]
        public List<BusinessInstallationModel> BusinessInstallations { get; set; }
    }


    [ExcludeFromCodeCoverage]
    public class ProductLicenceModel
    {
        /// <summary>
        /// Expires is a string, so no date format is enforced here.
        /// </summary>
        [JsonProperty("Product", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Product { get; set; }
        [JsonProperty("ProductLicenseType", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string ProductLicenseType { get; set; }
        [JsonProperty("Expires", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Expires { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ProductSubscriptionModel
    {
        /// <summary>
        /// Origin is the only optional field and is omitted when null.
        /// </summary>
        [JsonProperty("ManagingAccountId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string ManagingAccountId { get; set; }
        [JsonProperty("SubscriptionId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string SubscriptionId { get; set; }
        [JsonProperty("Origin", NullValueHandling = NullValueHandling.Ignore)]
        public string Origin { get; set; }
        [JsonProperty("BackOfficeId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string BackOfficeId { get; set; }
        [JsonProperty("BackOfficeSource", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string BackOfficeSource { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ProductInstanceModel
    {
        /// <summary>
        /// Both fields are required. Because ProductInstance starts null and uses Ignore, this
        /// object is sent only after a caller assigns it.
        /// </summary>
        [JsonProperty("Name", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Name { get; set; }
        [JsonProperty("ProductCode", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string ProductCode { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ProvisionAccountModel
    {
        /// <summary>
        /// Creates every required child plus ServiceFabric, so a new instance serializes with all
        /// required keys present. ProductLicences starts empty, and ProductInstance stays null,
        /// which drops it from the JSON.
        /// </summary>
        public ProvisionAccountModel()
        {
            Account = new AccountModel();
            Business = new BusinessModel();
            Licence = new LicenceModel();
            ProductLicences = new List<ProductLicenceModel>();
            ProductSubscription = new ProductSubscriptionModel();
            User = new UserModel();
            ServiceFabric = new ServiceFabricModel();
        }
        [JsonProperty("Account", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public AccountModel Account { get; set; }
        [JsonProperty("Business", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public BusinessModel Business { get; set; }
        [JsonProperty("Licence", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public LicenceModel Licence { get; set; }
        /// <summary>
        /// Required but may be empty: an empty list still serializes as [] and passes the required
        /// check.
        /// </summary>
        [JsonProperty("ProductLicences", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public List<ProductLicenceModel> ProductLicences { get; set; }
        [JsonProperty("ProductSubscription", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public ProductSubscriptionModel ProductSubscription { get; set; }
        [JsonProperty("User", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public UserModel User { get; set; }
        [JsonProperty("ProductInstance", NullValueHandling = NullValueHandling.Ignore)]
        public ProductInstanceModel ProductInstance { get; set; }
        /// <summary>
        /// Not JsonRequired and uses Include, so setting it to null writes "ServiceFabric": null
        /// instead of failing.
        /// </summary>
        [JsonProperty("ServiceFabric", NullValueHandling = NullValueHandling.Include)]
        public ServiceFabricModel ServiceFabric { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ServiceFabricModel
    {
        /// <summary>
        /// Pre-creates Auth so its CountryCode can be set directly through ServiceFabric.Auth.
        /// </summary>
        public ServiceFabricModel()
        {
            Auth = new AuthModel();
        }
        [JsonProperty("Auth", NullValueHandling = NullValueHandling.Include)]
        public AuthModel Auth { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class AuthModel
    {
        [JsonProperty("OrganisationId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganisationId { get; set; }
        [JsonProperty("CompanyId", NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyId { get; set; }
        /// <summary>
        /// CountryCode is the one required auth field; the organisation and company identifiers are
        /// omitted when null.
        /// </summary>
        [JsonProperty("CountryCode", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string CountryCode { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class BusinessInstallationModel
    {
        [JsonProperty("InstallationId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string InstallationId { get; set; }
        /// <summary>
        /// Configuration and type are free-form strings, omitted when null.
        /// </summary>
        [JsonProperty("InstallationConfiguration", NullValueHandling = NullValueHandling.Ignore)]
        public string InstallationConfiguration { get; set; }
        [JsonProperty("InstallationType", NullValueHandling = NullValueHandling.Ignore)]
        public string InstallationType { get; set; }
        /// <summary>
        /// NullValueHandling has no effect on a non-nullable bool, so false is still written.
        /// </summary>
        [JsonProperty("Overwrite", NullValueHandling = NullValueHandling.Ignore)]
        public bool Overwrite { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ProvisionAccountResponseModel
    {
        /// <summary>
        /// Every identifier here is required, so a response missing one fails Json.NET
        /// deserialization with a JsonSerializationException.
        /// </summary>
        [JsonProperty("AccountId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string AccountId { get; set; }
        [JsonProperty("BusinessId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string BusinessId { get; set; }
        [JsonProperty("ProductSubscriptionId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string ProductSubscriptionId { get; set; }
        [JsonProperty("UserId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string UserId { get; set; }
        /// <summary>
        /// Required list: an empty JSON array satisfies it, but a missing key does not.
        /// </summary>
        [JsonProperty("ProductInstances", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public List<ProductInstanceResponseModel> ProductInstances { get; set; }
        /// <summary>
        /// Not required, so a response without ServiceFabric keeps the instance the constructor
        /// created.
        /// </summary>
        [JsonProperty("ServiceFabric", NullValueHandling = NullValueHandling.Include)]
        public ServiceFabricResponseModel ServiceFabric { get; set; }

        /// <summary>
        /// Pre-creates ServiceFabric and an empty ProductInstances list, so both are non-null even
        /// when a caller builds the object by hand.
        /// </summary>
        public ProvisionAccountResponseModel()
        {
            ServiceFabric = new ServiceFabricResponseModel();
            ProductInstances = new List<ProductInstanceResponseModel>();
        }
    }

}
