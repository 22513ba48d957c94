namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The method that will be used for the upgrade.</summary>
    [OriginalName("editionUpgradeLicenseType")]
    public enum EditionUpgradeLicenseType
    {
        /// <summary>Used when upgrading to an edition which corresponds to a product key.</summary>
        [OriginalName("productKey")]
        ProductKey,
        /// <summary>Used when upgrading to an edition which corresponds to a signed license file.</summary>
        [OriginalName("licenseFile")]
        LicenseFile,
    }
}
