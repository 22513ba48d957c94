/*
 * Shapes an OData collection response: the @odata.context string and the value array, read as
 * ItemAttachment entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Net.Http;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    [DataContract]
    public class ItemAttachments
    {
        [DataMember(Name = "@odata.context")]
        public string Context { get; set; }

        [DataMember(Name = "value")]
        public IEnumerable<OData.ItemAttachment> Data { get; set; }
    }
}
