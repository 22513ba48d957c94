/*
 * Maps one supplier record from JSON in the same shape as the customer model, except that it has
 * SupplierCode in place of CustomerCode and no CisContractor flag. Nested person, business,
 * address, phone, email and external objects reuse the shared model types and stay null when
 * absent. Audit times are read as DateTime, while InactiveDate and SubTypeProperties stay text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMSupplierResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }
        [JsonProperty("SubType")]
        public ERMSubType SubType { get; set; }
        [JsonProperty("Type")]
        public string Type { get; set; }
        /// <summary>
        /// Non-nullable, so a missing value becomes DateTime.MinValue; UpdatedAt and DeletedAt
        /// below are nullable and stay null.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }
        [JsonProperty("SupplierCode")]
        public string SupplierCode { get; set; }
        /// <summary>
        /// Read as raw text with no date parsing.
        /// </summary>
        [JsonProperty("InactiveDate")]
        public string InactiveDate { get; set; }
        [JsonProperty("SubTypeProperties")]
        public string SubTypeProperties { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays null rather than becoming Guid.Empty.
        /// </summary>
        [JsonProperty("OrgServiceBusinessId")]
        public Guid? OrgServiceBusinessId { get; set; }
        [JsonProperty("PrimaryEmailAddress")]
        public string PrimaryEmailAddress { get; set; }
        [JsonProperty("PrimaryPhoneNumber")]
        public string PrimaryPhoneNumber { get; set; }
        [JsonProperty("Website")]
        public string Website { get; set; }
        [JsonProperty("LocaleCode")]
        public string LocaleCode { get; set; }

        [JsonProperty("Person")]
        public ERMPerson Person { get; set; }
        [JsonProperty("Business")]
        public ERMBusiness Business { get; set; }
        /// <summary>
        /// Uses the inline address shape, which has no timestamps.
        /// </summary>
        [JsonProperty("Addresses")]
        public List<ERMAddressInline> Addresses { get; set; }
        [JsonProperty("PhoneNumbers")]
        public List<ERMPhoneNumber> PhoneNumbers { get; set; }
        [JsonProperty("EmailAddresses")]
        public List<ERMEmailAddress> EmailAddresses { get; set; }
        [JsonProperty("External")]
        public ERMExternal External { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }
        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }
        [JsonProperty("DeletedAt")]
        public DateTime? DeletedAt { get; set; }
        [JsonProperty("DeletedBy")]
        public string DeletedBy { get; set; }
    }
}
