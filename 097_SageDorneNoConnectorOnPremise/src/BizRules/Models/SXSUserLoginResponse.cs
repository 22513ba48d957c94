/*
 * Maps a login response JSON document onto nested Newtonsoft.Json classes. The root holds one
 * user, product instance, business and account, plus lists of subscriptions and additional product
 * instances. Each property is bound to an explicit JSON name, so C# names can change without
 * touching the wire format. Fields declared nullable (DateTime?, bool?, Guid?) read as null when
 * their key is missing or null. Non-nullable Guids instead keep their type default. Lists,
 * dictionaries and nested objects stay null when their key is absent; they do not become empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    /// <summary>
    /// Root of the response. Any of its six members is null when the JSON omits that key, so code
    /// reading User, Business or a list needs a null check first.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponse
    {
        [JsonProperty("User")] public SXSUserLoginResponseUser User { get; set; }

        [JsonProperty("ProductInstance")] public SXSUserLoginResponseProductInstance ProductInstance { get; set; }

        [JsonProperty("Business")] public SXSUserLoginResponseBusiness Business { get; set; }

        [JsonProperty("Account")] public SXSUserLoginResponseAccount Account { get; set; }

        [JsonProperty("Subscriptions")] public List<SXSUserLoginResponseSubscription> Subscriptions { get; set; }

        /// <summary>
        /// Other product instances returned with the login. Each entry has a shorter field set than
        /// ProductInstance: it has no business id, name, URLs, locales or created and deleted audit
        /// fields.
        /// </summary>
        [JsonProperty("AdditionalProductInstances")]
        public List<SXSUserLoginResponseAdditionalProductInstance> AdditionalProductInstances { get; set; }
    }

    /// <summary>
    /// User section of the response. Email and DisplayEmail are read as two separate strings, and
    /// UserSettings holds string key/value entries tied to this user's Id.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseUser
    {
        [JsonProperty("Id")] public Guid Id { get; set; }

        [JsonProperty("Email")] public string Email { get; set; }

        [JsonProperty("FirstName")] public string FirstName { get; set; }

        [JsonProperty("LastName")] public string LastName { get; set; }

        [JsonProperty("Initials")] public string Initials { get; set; }

        [JsonProperty("Locale")] public string Locale { get; set; }

        [JsonProperty("DisplayEmail")] public string DisplayEmail { get; set; }

        [JsonProperty("ExternalId")] public string ExternalId { get; set; }

        [JsonProperty("ExternalSource")] public string ExternalSource { get; set; }

        [JsonProperty("Platform")] public string Platform { get; set; }

        /// <summary>
        /// Audit timestamps here and in the other classes are DateTime?, so a missing or null value
        /// reads as null instead of failing the conversion to a non-nullable DateTime.
        /// </summary>
        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }

        [JsonProperty("UserSettings")] public List<SXSUserLoginResponseUserSetting> UserSettings { get; set; }
    }

    /// <summary>
    /// One user setting. Value is typed as string, so any structured content arrives as text that
    /// callers must convert themselves.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseUserSetting
    {
        [JsonProperty("UserId")] public Guid UserId { get; set; }

        [JsonProperty("Key")] public string Key { get; set; }

        [JsonProperty("Value")] public string Value { get; set; }

        [JsonProperty("OwnerId")] public string OwnerId { get; set; }

        [JsonProperty("ReadMode")] public string ReadMode { get; set; }

        [JsonProperty("WriteMode")] public string WriteMode { get; set; }

        [JsonProperty("Schema")] public string Schema { get; set; }

        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }
    }

    /// <summary>
    /// Product instance returned with the login, linking account, business and tenant ids.
    /// ScopeTypes, ProductLicenseTypeCodes and SupportedLocales are string lists that are null, not
    /// empty, when absent.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseProductInstance
    {
        [JsonProperty("Id")] public Guid Id { get; set; }

        [JsonProperty("AccountId")] public Guid AccountId { get; set; }

        [JsonProperty("BusinessId")] public Guid BusinessId { get; set; }

        [JsonProperty("TenantId")] public Guid TenantId { get; set; }

        [JsonProperty("ProductCode")] public string ProductCode { get; set; }

        [JsonProperty("Name")] public string Name { get; set; }

        [JsonProperty("ProductType")] public string ProductType { get; set; }

        [JsonProperty("ScopeTypes")] public List<string> ScopeTypes { get; set; }

        [JsonProperty("LaunchUrl")] public string LaunchUrl { get; set; }

        /// <summary>
        /// Open map from URL names to URL strings, so extra keys in the payload need no model
        /// change.
        /// </summary>
        [JsonProperty("UrlsConfiguration")] public Dictionary<string, string> UrlsConfiguration { get; set; }

        [JsonProperty("Behaviour")] public string Behaviour { get; set; }

        [JsonProperty("Status")] public string Status { get; set; }

        /// <summary>
        /// Conflict and Trial are bool?, so an absent flag reads as null, which is kept apart from
        /// an explicit false.
        /// </summary>
        [JsonProperty("Conflict")] public bool? Conflict { get; set; }

        [JsonProperty("Trial")] public bool? Trial { get; set; }

        [JsonProperty("ProductLicenseTypeCodes")] public List<string> ProductLicenseTypeCodes { get; set; }

        [JsonProperty("DefaultLocale")] public string DefaultLocale { get; set; }

        [JsonProperty("SupportedLocales")] public List<string> SupportedLocales { get; set; }

        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }

        /// <summary>
        /// Among the login response classes, only this one has DeletedAt and DeletedBy. A null
        /// DeletedAt means no deletion time was sent.
        /// </summary>
        [JsonProperty("DeletedAt")] public DateTime? DeletedAt { get; set; }

        [JsonProperty("DeletedBy")] public string DeletedBy { get; set; }
    }

    /// <summary>
    /// Business profile with contact, registration and tax fields as plain strings. TemplateId is
    /// its only nullable Guid; Id and AccountId are non-nullable and give no null marker when
    /// missing.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseBusiness
    {
        [JsonProperty("Id")] public Guid Id { get; set; }

        [JsonProperty("Name")] public string Name { get; set; }

        [JsonProperty("DisplayName")] public string DisplayName { get; set; }

        [JsonProperty("Telephone")] public string Telephone { get; set; }

        [JsonProperty("Mobile")] public string Mobile { get; set; }

        [JsonProperty("Website")] public string Website { get; set; }

        [JsonProperty("RegisteredLocation")] public string RegisteredLocation { get; set; }

        [JsonProperty("RegistrationNumber")] public string RegistrationNumber { get; set; }

        [JsonProperty("TaxNumber")] public string TaxNumber { get; set; }

        [JsonProperty("RegisteredCountry")] public string RegisteredCountry { get; set; }

        [JsonProperty("ExternalId")] public string ExternalId { get; set; }

        [JsonProperty("ExternalSource")] public string ExternalSource { get; set; }

        [JsonProperty("TemplateId")] public Guid? TemplateId { get; set; }

        [JsonProperty("BusinessTypeCode")] public string BusinessTypeCode { get; set; }

        [JsonProperty("CountryCode")] public string CountryCode { get; set; }

        [JsonProperty("Identifier")] public string Identifier { get; set; }

        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }

        /// <summary>
        /// Same shape as the user settings list, but each entry is keyed by BusinessId instead of
        /// UserId.
        /// </summary>
        [JsonProperty("BusinessSettings")] public List<SXSUserLoginResponseBusinessSetting> BusinessSettings { get; set; }

        [JsonProperty("AccountId")] public Guid AccountId { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseBusinessSetting
    {
        [JsonProperty("BusinessId")] public Guid BusinessId { get; set; }

        [JsonProperty("Key")] public string Key { get; set; }

        [JsonProperty("Value")] public string Value { get; set; }

        [JsonProperty("OwnerId")] public string OwnerId { get; set; }

        [JsonProperty("ReadMode")] public string ReadMode { get; set; }

        [JsonProperty("WriteMode")] public string WriteMode { get; set; }

        [JsonProperty("Schema")] public string Schema { get; set; }

        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }
    }

    /// <summary>
    /// Account section, linking the account to its user and, optionally, to a data owner and a
    /// parent account.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseAccount
    {
        /// <summary>
        /// Bound to lowercase "id", unlike the other Id properties in this file. Newtonsoft matches
        /// names case-insensitively when reading, but writes this property back as "id".
        /// </summary>
        [JsonProperty("id")] public Guid Id { get; set; }

        [JsonProperty("UserId")] public Guid UserId { get; set; }

        /// <summary>
        /// DataOwnerUserId and ParentAccountId are nullable, so a missing or null value reads as
        /// null rather than causing a conversion error.
        /// </summary>
        [JsonProperty("DataOwnerUserId")] public Guid? DataOwnerUserId { get; set; }

        [JsonProperty("ParentAccountId")] public Guid? ParentAccountId { get; set; }

        [JsonProperty("ExternalId")] public string ExternalId { get; set; }

        [JsonProperty("ExternalSource")] public string ExternalSource { get; set; }

        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }
    }

    /// <summary>
    /// All four fields are strings, including SubscriptionId, so identifiers are kept exactly as
    /// sent and never parsed as Guids.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseSubscription
    {
        [JsonProperty("SubscriptionId")] public string SubscriptionId { get; set; }

        [JsonProperty("BackOfficeId")] public string BackOfficeId { get; set; }

        [JsonProperty("BackOfficeSource")] public string BackOfficeSource { get; set; }

        [JsonProperty("BackOfficeSalesPartner")]
        public string BackOfficeSalesPartner { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SXSUserLoginResponseAdditionalProductInstance
    {
        [JsonProperty("ProductInstanceId")] public Guid ProductInstanceId { get; set; }

        [JsonProperty("AccountId")] public Guid AccountId { get; set; }

        [JsonProperty("TenantId")] public Guid TenantId { get; set; }

        [JsonProperty("ProductCode")] public string ProductCode { get; set; }

        [JsonProperty("ProductType")] public string ProductType { get; set; }

        /// <summary>
        /// Same string-list form as ProductInstance.ScopeTypes, and likewise null when the key is
        /// absent.
        /// </summary>
        [JsonProperty("ScopeTypes")] public List<string> ScopeTypes { get; set; }

        [JsonProperty("Status")] public string Status { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }
    }
}
