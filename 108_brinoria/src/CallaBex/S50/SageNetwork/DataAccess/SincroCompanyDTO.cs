/*
 * Plain property bag with no constructor or logic, pairing S50-prefixed code, name and guid fields
 * with company, address, contact, tax and network-id fields; callers fill it through setters or an
 * object initializer.
 */
using System;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SincroCompanyDTO
    {
        /// <summary>
        /// No initializers, so every string property starts as null, not empty, until set.
        /// </summary>
        public string S50Code { get; set; }
        public string S50Name { get; set; }
        public string S50GuidId { get; set; }
        /// <summary>
        /// Starts at 0 until set; nothing in this class gives the value a meaning.
        /// </summary>
        public int OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public string CompanyName { get; set; }
        public string CompanyType { get; set; }
        public bool IsActive { get; set; }
        public string ParentCompanyErpKey { get; set; }
        /// <summary>
        /// An unset network id is null rather than Guid.Empty.
        /// </summary>
        public Guid? ParentCompanyNetworkId { get; set; }
        public string DefaultCurrencyCode { get; set; }
        public string CompanyLogoUrl { get; set; }
        public string PrimaryContactErpKey { get; set; }
        public Guid? PrimaryContactNetworkId { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string StateRegion { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public string TaxId { get; set; }
        public string EmailAddress { get; set; }
        public string ExternalReference { get; set; }
        public string CompanyRegistrationNumber { get; set; }
        public string CompanyIdentifiers { get; set; }    
        public Guid? NetworkId { get; set; }    
    }
}
