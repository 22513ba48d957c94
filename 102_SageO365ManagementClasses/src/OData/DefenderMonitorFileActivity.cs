namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Specify whether to enable real-time protection ofr files with specified file extensions and locations.</summary>
    [OriginalName("defenderMonitorFileActivity")]
    public enum DefenderMonitorFileActivity
    {
        /// <summary>User define.</summary>
        [OriginalName("userDefined")]
        UserDefined,
        /// <summary>Disable.</summary>
        [OriginalName("disable")]
        Disable,
        /// <summary>Monitor all files.</summary>
        [OriginalName("monitorAllFiles")]
        MonitorAllFiles,
        /// <summary>Monitor incoming files.</summary>
        [OriginalName("monitorIncomingFilesOnly")]
        MonitorIncomingFilesOnly,
        /// <summary>Monitor outgoing files.</summary>
        [OriginalName("monitorOutgoingFilesOnly")]
        MonitorOutgoingFilesOnly,
    }
}
