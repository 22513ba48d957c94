namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The exchange ID format: EntryID, EWSID, ImmutableEntryID, and RestID.</summary>
    [OriginalName("exchangeIdFormat")]
    public enum ExchangeIdFormat
    {
        /// <summary>The EntryId Format.</summary>
        [OriginalName("entryId")]
        EntryId,
        /// <summary>The EWSID Format.</summary>
        [OriginalName("ewsId")]
        EwsId,
        /// <summary>The ImmutableEntryID Format.</summary>
        [OriginalName("immutableEntryId")]
        ImmutableEntryId,
        /// <summary>The RestID Format.</summary>
        [OriginalName("restId")]
        RestId,
        /// <summary>The RestImmutableEntryID Format.</summary>
        [OriginalName("restImmutableEntryId")]
        RestImmutableEntryId,
    }
}
