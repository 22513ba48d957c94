/*
 * Describes an outbound attachment record and builds one from a blob path. The sixth, seventh and
 * eighth slash-separated segments become the table key, object key and attachment key.
 */
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace WelreVo.NetStandard20.Models
{
  [ExcludeFromCodeCoverage]
    public class AttachmentSyncModel :UpdateSyncModel,IOutboundSyncModel
    {
        public string TableKey { get; set; }
        public string ObjectErpKey { get; set; }
        public string ErpKey { get; set; }
        public string AttachmentType { get; set; }
        public string BlobPath { get; set; }
        public string FileName { get; set; }

        public static AttachmentSyncModel FromReadyBlobPath(string blobPath)
        {
            string[] items = blobPath.Split('/');
            // For "r/a/b/c/d/T/O/K" the split gives eight items, so indices 5, 6 and 7 are T, O
            // and K. In a shorter path, ElementAtOrDefault returns null for missing segments, and
            // the ?? below turns them into empty keys.
            string tableKey = items.ElementAtOrDefault(5);
            string objectKey = items.ElementAtOrDefault(6);
            string key = items.ElementAtOrDefault(7);

            return new AttachmentSyncModel
            {
                ErpKey = key ?? string.Empty,
                TableKey = tableKey ?? string.Empty,
                ObjectErpKey = objectKey ?? string.Empty,
                BlobPath = blobPath
            };
        }
    }
}
