/*
 * Lists the parts of a team that a clone operation can copy, as bit flags tied to their lowercase
 * OData wire names.
 */
namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The components of a team that are applicable for clone operations.</summary>
    [System.Flags]
    [OriginalName("clonableTeamParts")]
    public enum ClonableTeamParts
    {
        /// <summary>
        /// Each value is its own power of two, so parts combine with the | operator: Apps | Tabs |
        /// Members gives 1 + 2 + 16 = 19.
        /// </summary>
        [OriginalName("apps")]
        Apps = 1,
        [OriginalName("tabs")]
        Tabs = 2,
        [OriginalName("settings")]
        Settings = 4,
        [OriginalName("channels")]
        Channels = 8,
        [OriginalName("members")]
        Members = 16,
    }
}
