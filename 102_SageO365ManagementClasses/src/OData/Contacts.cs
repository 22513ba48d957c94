// Written for the build: the envelope the first commit names (typeof(OData.Contacts)) and lacks,
// in the form of Calendars beside it.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Envelope of a contact list response. Data holds the items from the "value" array.
    /// </summary>
    [ComVisible(false)]
    [DataContract]
    public class Contacts
    {
        [DataMember(Name = "@odata.context")]
        public string Context { get; set; }

        [DataMember(Name = "value")]
        public IList<Contact> Data { get; set; }
    }
}
