/*
 * Wraps the items a listing returns. ContentInterfacesJsonConverter also wraps a single-item
 * response here as a one-element Data list.
 */
using Newtonsoft.Json;
using Sage.DriveManagement.Interfaces;
using Sage.DriveManagement.JsonConverters;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.DriveManagement
{
    /// <summary>
    /// global class for IContent
    /// </summary>
    [ComVisible(false)]
    public class OneDriveContent : IContent
    {
        [JsonProperty("value")]
        public IEnumerable<IItem> Data
        {
            get;
            set;
        }
    }
}
