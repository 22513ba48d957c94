/*
 * Maps one drive item between JSON and IItem. Attributed properties use the named JSON keys; the
 * others rely on default name matching or are set by other code. Type is filled in by
 * TypeValueInterceptor from the folder, album or file keys, and ParentId travels through a private
 * nested wrapper.
 */
using Newtonsoft.Json;
using Sage.DriveManagement.Interfaces;
using Sage.DriveManagement.JsonConverters;
using System.Runtime.InteropServices;

namespace Sage.DriveManagement
{
    /// <summary>
    /// global class for IItem
    /// </summary>
    [ComVisible(false)]
    public class Item : IItem
    {
        [JsonProperty("id")]
        public string Id
        {
            get;
            set;
        }

        [JsonProperty("name")]
        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// The parent id is read from the id inside the nested parentReference object.
        /// </summary>
        public string ParentId
        {
            get;
            set;
        }

        /// <summary>
        /// Json.NET uses this private property because of its JsonProperty attribute. It turns
        /// {"parentReference":{"id":"p1"}} into ParentId "p1" and back.
        /// </summary>
        [JsonProperty("parentReference")]
        private ParentReferenceData ParentReference
        {
            // A null ParentId writes a null parentReference, not an object with a null id. A null
            // parentReference reads back as a null ParentId.
            get { return ParentId == null ? null : new ParentReferenceData { Id = ParentId }; }
            set { ParentId = value == null ? null : value.Id; }
        }

        private class ParentReferenceData
        {
            [JsonProperty("id")]
            public string Id { get; set; }
        }

        /// <summary>
        /// Size is a long, so sizes beyond the Int32 range still fit.
        /// </summary>
        [JsonProperty("size")]
        public long Size
        {
            get;
            set;
        }

        public string UploadLocation
        {
            get;
            set;
        }

        public bool Is_Embeddable
        {
            get;
            set;
        }

        public long Count
        {
            get;
            set;
        }

        [JsonProperty("webUrl")]
        public string Link
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        [JsonProperty("createdDateTime")]
        public string Created_Time
        {
            get;
            set;
        }

        [JsonProperty("lastModifiedDateTime")]
        public string Updated_Time
        {
            get;
            set;
        }

        public ISharedWith SharedWith
        {
            get;
            set;
        }

        public IFrom From
        {
            get;
            set;
        }

        public string Source
        {
            get;
            set;
        }

        [JsonProperty("eTag")]
        public string eTag
        {
            get;
            set;
        }

        public string EditLink
        {
            get;
            set;
        }
    }
}
