/*
 * A plain name, subject and body record mapped to lowercase JSON keys for Json.NET, with a copy
 * constructor that duplicates all three strings from another Template.
 */
using Newtonsoft.Json;

namespace Sage.Core.Email
{   
    class Template
     {
        [JsonProperty("name")]
        internal string Name { get; set; }

        [JsonProperty("subject")]
        internal string Subject { get; set; }

        [JsonProperty("body")]
        internal string Body { get; set; }

        internal Template()
        {
        }

        internal Template(Template T)
        {
            this.Name = T.Name;
            this.Subject = T.Subject;
            this.Body = T.Body;
        }

    }
}
