/*
 * Data contract for a drive item read from a JSON response, where each DataMember name maps a JSON
 * key onto a property. The nested parentReference object is flattened into ParentId through a
 * private property. ParentId, UploadLocation, Is_Embeddable, SharedWith and From have no
 * DataMember, so they are not part of the contract and only code can set them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Net.Http;

using Newtonsoft.Json;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    [DataContract]

    public class Item : IItem
    {
        #region Data
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "eTag")]
        public string eTag { get; set; }
    
        [DataMember(Name = "@odata.editLink")]
        public string EditLink { get; set; }
    
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// The parent id is read from the id inside the nested parentReference object.
        /// </summary>
        public string ParentId { get; set; }      // Parent Folder's Id

        /// <summary>
        /// The private property lets a serializer that honors DataMember on private members map the
        /// nested object. For example, {"parentReference":{"id":"A1"}} sets ParentId to "A1".
        /// </summary>
        [DataMember(Name = "parentReference")]
        private ParentReferenceData ParentReference
        {
            // When ParentId is null this returns null, so no empty parentReference object is
            // produced.
            get { return ParentId == null ? null : new ParentReferenceData { Id = ParentId }; }
            set { ParentId = value == null ? null : value.Id; }
        }

        [DataContract]
        private class ParentReferenceData
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }
        }

        [DataMember(Name = "size")]
        public long Size { get; set; }      // Size of the Item in bytes

        public string UploadLocation { get; set; }
        
        public bool Is_Embeddable { get; set; }
        
        [DataMember(Name = "childCount")]
        public long Count { get; set; }      // Count of items within

        [DataMember(Name = "webUrl")]
        public string Link { get; set; }      // Hyperlink to item

        [DataMember(Name = "type")]
        public string Type { get; set; }
        
        /// <summary>
        /// Created and modified times stay as the raw JSON strings and are never parsed into dates.
        /// </summary>
        [DataMember(Name = "dateTimeCreated")]
        public string Created_Time { get; set; }

        [DataMember(Name = "dateTimeLastModified")]
        public string Updated_Time { get; set; }

        public ISharedWith SharedWith { get; set; }

        public IFrom From { get; set; }

        [DataMember(Name = "contentUrl")]
        public string Source { get; set; }
        #endregion
    }                                                                                             
}
