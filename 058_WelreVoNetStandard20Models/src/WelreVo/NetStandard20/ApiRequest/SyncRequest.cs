using System;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.ApiRequest
{
    /// <summary>
    /// Builds the sync task requests of the outbound flow.
    /// </summary>
    public static class SyncRequest
    {
        /// <summary>
        /// Request for a new, empty sync task of the package type.
        /// </summary>
        public static Task<SyncRequestMessage> CreateEmptySyncMessage(string packageType)
        {
            return Task.FromResult(new SyncRequestMessage
            {
                Data = new SyncRequestData
                {
                    Type = "SyncTask",
                    Attributes = new SyncRequestDataAttributes { PackageType = packageType }
                }
            });
        }

        /// <summary>
        /// Request that marks the sync task's attachment as uploaded, so the network processes it.
        /// </summary>
        public static Task<UpdateSyncRequestModel> CreateUpdateSyncMessage(string syncTaskId, string attachmentId)
        {
            return Task.FromResult(new UpdateSyncRequestModel
            {
                Data = new UpdateSyncData
                {
                    Id = Guid.Parse(syncTaskId),
                    Type = "SyncTask",
                    Relationships = new UpdateSyncRelationships
                    {
                        Attachment = new UpdateSyncAttachment
                        {
                            Data = new SyncBaseModel { Id = attachmentId, Type = "Attachment" }
                        }
                    }
                }
            });
        }
    }
}
