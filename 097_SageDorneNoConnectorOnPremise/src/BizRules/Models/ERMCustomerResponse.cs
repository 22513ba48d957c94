/*
 * Maps one customer record from JSON, including nested sub-type, person, business, address, phone,
 * email and external-reference objects built from the other model types. Nothing is initialised,
 * so absent collections and nested objects stay null. Audit times are read as DateTime, while
 * InactiveDate, SubTypeProperties and the person's DateOfBirth are kept as text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMCustomerResponse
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
        /// Non-nullable, so a missing CreatedAt becomes DateTime.MinValue, while UpdatedAt and
        /// DeletedAt below stay null when absent.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }
        [JsonProperty("CustomerCode")]
        public string CustomerCode { get; set; }
        /// <summary>
        /// Read as raw text; no date parsing happens here.
        /// </summary>
        [JsonProperty("InactiveDate")]
        public string InactiveDate { get; set; }
        /// <summary>
        /// Typed as a string; this model does not parse its contents.
        /// </summary>
        [JsonProperty("SubTypeProperties")]
        public string SubTypeProperties { get; set; }
        /// <summary>
        /// Nullable Guid, so a missing or null value stays null instead of becoming Guid.Empty.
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
        /// <summary>
        /// Of the two record models, only the customer model carries this flag; the supplier model
        /// has no counterpart.
        /// </summary>
        [JsonProperty("CisContractor")]
        public bool CisContractor { get; set; }


        [JsonProperty("Person")]
        public ERMPerson Person { get; set; }
        [JsonProperty("Business")]
        public ERMBusiness Business { get; set; }
        /// <summary>
        /// Each entry uses the inline address shape, which has no timestamps.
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
