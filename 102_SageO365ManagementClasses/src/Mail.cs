// Written for the build: the body of a send-mail request that O365Client.SendMail writes and the
// first commit lacks: the message and whether a copy is kept in the sent items.
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class Mail
    {
        [JsonProperty("message")]
        public OData.Message Message { get; set; }

        [JsonProperty("saveToSentItems")]
        public bool SaveToSentItems { get; set; }
    }
}
