/*
 * Shapes a calendar list response: the @odata.context string plus the value array, read as
 * Calendar entities.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;

namespace Sage.O365Management.Classes.OData
{
    [ComVisible(false)]
    [DataContract]
    public class Calendars
    {
        [DataMember(Name = "@odata.context")]
        public string Context {get;set;}

        [DataMember(Name = "value")]
        public IEnumerable<Calendar> Data { get; set; }
   }
}
