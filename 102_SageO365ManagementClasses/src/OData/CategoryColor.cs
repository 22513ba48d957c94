/*
 * Lists the category colors as values of the OData "categoryColor" enumeration, each tied by its
 * attribute to the lowercase name used on the wire. Preset0 through Preset24 take the values 0 to
 * 24 from their declaration order, so inserting or reordering a preset would shift the numbers of
 * every preset after it.
 */
namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The available category colors supported by the system.</summary>
    [OriginalName("categoryColor")]
    public enum CategoryColor
    {
        [OriginalName("preset0")]
        Preset0,
        [OriginalName("preset1")]
        Preset1,
        [OriginalName("preset2")]
        Preset2,
        [OriginalName("preset3")]
        Preset3,
        [OriginalName("preset4")]
        Preset4,
        [OriginalName("preset5")]
        Preset5,
        [OriginalName("preset6")]
        Preset6,
        [OriginalName("preset7")]
        Preset7,
        [OriginalName("preset8")]
        Preset8,
        [OriginalName("preset9")]
        Preset9,
        [OriginalName("preset10")]
        Preset10,
        [OriginalName("preset11")]
        Preset11,
        [OriginalName("preset12")]
        Preset12,
        [OriginalName("preset13")]
        Preset13,
        [OriginalName("preset14")]
        Preset14,
        [OriginalName("preset15")]
        Preset15,
        [OriginalName("preset16")]
        Preset16,
        [OriginalName("preset17")]
        Preset17,
        [OriginalName("preset18")]
        Preset18,
        [OriginalName("preset19")]
        Preset19,
        [OriginalName("preset20")]
        Preset20,
        [OriginalName("preset21")]
        Preset21,
        [OriginalName("preset22")]
        Preset22,
        [OriginalName("preset23")]
        Preset23,
        [OriginalName("preset24")]
        Preset24,
        /// <summary>
        /// None is pinned to -1, below the preset range, so it never collides with a preset number;
        /// because it is not 0, an unset CategoryColor field defaults to Preset0, not None.
        /// </summary>
        [OriginalName("none")]
        None = -1,
    }
}
