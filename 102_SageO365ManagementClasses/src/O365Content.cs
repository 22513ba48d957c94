/*
 * Holds the value array of a content listing as IItem entries. Because the class is a
 * DataContract, only members opted in are mapped, and JsonProperty opts Data in.
 */
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.Http;

using Newtonsoft.Json;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    [DataContract]
    public class O365Content : IContent
    {
        #region IContent members
        [JsonProperty("value")]
        public IEnumerable<IItem> Data { get; set; }
        #endregion
    }
}
