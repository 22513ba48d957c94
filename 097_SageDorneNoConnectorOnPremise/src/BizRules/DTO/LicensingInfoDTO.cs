using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class LicensingInfoDTO
    {
        /// <summary>
        /// Describes the application registering an account and its product licences.
        /// </summary>
        public string Application { get; set; } // Name of the application registering the account
        public string AppVersion { get; set; } // Version of the application registering the account
        /// <summary>
        /// Expected values are DLS, SBL or Other, but the type is a free string and nothing checks
        /// it.
        /// </summary>
        public string LicenceProvider { get; set; } // Authorized licence provider (DLS, SBL, Other)
        public string LicenceDataPayload { get; set; } // Licensing info in serialized JSON string format
        /// <summary>
        /// May be null when unset; callers should check it before iterating.
        /// </summary>
        public List<IndividualProductLicenseDTO> Licenses { get; set; } // Licenses for each product under this account
    }

    [ExcludeFromCodeCoverage]
    public class IndividualProductLicenseDTO
    {
        public String Product { get; set; } // API Product
        /// <summary>
        /// A non-nullable DateTime defaults to DateTime.MinValue when the value is not supplied.
        /// </summary>
        public DateTime ProductExpires { get; set; } // Product Expiry data
        public String ProductLicenseType { get; set; } // Product SKU
        public bool IsMainProduct { get; set; } // In case of bundle, whether this is the main product
    }
}
