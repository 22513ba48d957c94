/*
 * Custom field resource: an attribute class reusing the sync record, wrapped with the JSON:API
 * type name.
 */
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    public class CustomFieldAttributes : CustomFieldSyncModel
    {
    }

    public class CustomFieldSync : SyncBaseModel, IIncludable
    {
        public CustomFieldAttributes Attributes { get; set; }

        // special JSON:API type - do not remove
        public string Type { get; set; } = "CustomField";
    }
}
