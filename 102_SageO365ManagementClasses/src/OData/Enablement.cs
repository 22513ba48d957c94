namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible values of the setting.</summary>
    [OriginalName("enablement")]
    public enum Enablement
    {
        /// <summary>Not configured.</summary>
        [OriginalName("notConfigured")]
        NotConfigured,
        /// <summary>Enabled.</summary>
        [OriginalName("enabled")]
        Enabled,
        /// <summary>Disabled.</summary>
        [OriginalName("disabled")]
        Disabled,
    }
}
