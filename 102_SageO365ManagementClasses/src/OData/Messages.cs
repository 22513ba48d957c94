// Written for the build: the envelope the first commit names (typeof(OData.Messages)) and lacks,
// in the form of Calendars beside it.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Envelope of a message list response. Data holds the items from the "value" array.
    /// </summary>
    [ComVisible(false)]
    [DataContract]
    public class Messages
    {
        [DataMember(Name = "@odata.context")]
        public string Context { get; set; }

        [DataMember(Name = "value")]
        public IList<Message> Data { get; set; }
    }
}
