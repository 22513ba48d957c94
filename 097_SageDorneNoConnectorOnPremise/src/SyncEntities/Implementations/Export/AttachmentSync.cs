using System.Diagnostics.CodeAnalysis;
using WelreVo.NetStandard20.Models;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    [ExcludeFromCodeCoverage]
    public class AttachmentSync : ISyncData
    {
        /// <summary>
        /// Table identifier
        /// </summary>
        public string TableKey { get; set; }

        /// <summary>
        /// Object identifier
        /// </summary>
        public string ObjectErpKey { get; set; }

        /// <summary>
        /// Attachment identifier
        /// </summary>
        public string ErpKey { get; set; }

        /// <summary>
        /// Attachment Type
        /// </summary>
        public string AttachmentType { get; set; }

        /// <summary>
        /// Attachment File name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// default(MatchAction) is the zero value, not null, so the property starts set. Null must
        /// be assigned explicitly to leave the action unset.
        /// </summary>
        public MatchAction? OnMatchAction { get; set; } = default(MatchAction);
    }
}
