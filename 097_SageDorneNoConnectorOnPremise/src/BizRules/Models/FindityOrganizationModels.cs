/*
 * Json.NET shapes for an organization with its settings, an access-token response, and a user with
 * nested person details. Every property maps a camelCase or snake_case JSON key. The models only
 * hold data and do no validation of their own.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    // Models based on the Findity.finance API

    [ExcludeFromCodeCoverage]
    public class FindityOrganization
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("className")]
        #pragma warning disable CA1720
        public string ClassName { get; set; }
        #pragma warning restore CA1720

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Kept as a string, so leading zeros or letters in the VAT value survive.
        /// </summary>
        [JsonProperty("vat")]
        public string Vat { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("partnerCode")]
        public string PartnerCode { get; set; }

        [JsonProperty("classType")]
        public string ClassType { get; set; }

        /// <summary>
        /// Nested object that stays null when the JSON has no settings, so reading
        /// TemplateOrganizationId needs a null check first.
        /// </summary>
        [JsonProperty("settings")]
        #pragma warning disable S927 // parameter names should match base declaration and other partial definitions
        public FindityCompanySettings Settings { get; set; }
        #pragma warning restore S927
    }

    [ExcludeFromCodeCoverage]
    public class FindityCompanySettings
    {
        [JsonProperty("templateOrganizationId")]
        public string TemplateOrganizationId { get; set; }
    }

    /// <summary>
    /// Uses the snake_case field names of an OAuth 2.0 token response.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FindityTokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// Plain int, so an absent field yields 0 and a non-integer value fails deserialization.
        /// </summary>
        [JsonProperty("expires_in")]
        #pragma warning disable S927 // parameter names should match base declaration and other partial definitions
        public int ExpiresIn { get; set; }
        #pragma warning restore S927

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class FindityUser
    {
        /// <summary>
        /// Null when the JSON omits person, so name and email reads need a null check.
        /// </summary>
        [JsonProperty("person")]
        public Person Person { get; set; }

        [JsonProperty("employeeId")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// An absent admin field reads as false.
        /// </summary>
        [JsonProperty("admin")]
        #pragma warning disable S927 // parameter names should match base declaration and other partial definitions
        public bool Admin { get; set; }
        #pragma warning restore S927
    }

    [ExcludeFromCodeCoverage]
    public class Person
    {
        /// <summary>
        /// Names and email are plain strings with no format checks.
        /// </summary>
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        #pragma warning disable CA1720
        public string LastName { get; set; }
        #pragma warning restore CA1720

        [JsonProperty("email")]
        #pragma warning disable S927 // parameter names should match base declaration and other partial definitions
        public string Email { get; set; }
        #pragma warning restore S927
    }

}
