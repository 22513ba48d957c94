namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible values of the different threat actions.</summary>
    [OriginalName("defenderThreatAction")]
    public enum DefenderThreatAction
    {
        /// <summary>Selects action that is recommended by Microsoft. Evaluates to 'clean' for low sevcerity threats, 'quarantine' for medium or high severity threats, 'block' for severe threats.</summary>
        [OriginalName("deviceDefault")]
        DeviceDefault,
        /// <summary>Remove threat info, leaving files in place.</summary>
        [OriginalName("clean")]
        Clean,
        /// <summary>Removes access to Quarantine folder.</summary>
        [OriginalName("quarantine")]
        Quarantine,
        /// <summary>Deletes files from device.</summary>
        [OriginalName("remove")]
        Remove,
        /// <summary>Resotre files and allow them to run in the future.</summary>
        [OriginalName("allow")]
        Allow,
        /// <summary>User defined.</summary>
        [OriginalName("userDefined")]
        UserDefined,
        /// <summary>Prevent threats from running on client.</summary>
        [OriginalName("block")]
        Block = 6,
    }
}
