using System;
using System.Collections.Generic;

namespace Sage.Azure.Storage.Blobs
{
    /// <summary>
    /// Provides detailed information about a blob stored in Azure Blob Storage.
    /// </summary>
    public class BlobInfo
    {
        /// <summary>
        /// Gets or sets the name of the blob.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the content type of the blob (MIME type).
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Gets or sets the size of the blob in bytes.
        /// </summary>
        public long SizeInBytes { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the blob was last modified (UTC).
        /// </summary>
        public DateTimeOffset? LastModified { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the blob was created (UTC).
        /// </summary>
        public DateTimeOffset? CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the ETag (entity tag) of the blob.
        /// </summary>
        public string ETag { get; set; }

        /// <summary>
        /// Gets or sets the metadata key-value pairs associated with the blob.
        /// </summary>
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Gets the file size in a human-readable format.
        /// </summary>
        public string FormattedSize
        {
            // Divides by 1024 until the value is below 1024 or the unit reaches TB. For example,
            // 1536 bytes gives "1.5 KB", and 5 * 1024^5 bytes gives "5120 TB".
            get
            {
                string[] sizes = { "B", "KB", "MB", "GB", "TB" };
                double size = SizeInBytes;
                int order = 0;
                while (size >= 1024 && order < sizes.Length - 1)
                {
                    order++;
                    size = size / 1024;
                }
                // "0.##" keeps at most two decimals and drops trailing zeros. The decimal
                // separator follows the current culture.
                return $"{size:0.##} {sizes[order]}";
            }
        }
    }
}
