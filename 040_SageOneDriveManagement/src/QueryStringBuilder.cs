using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Sage.OneDriveManagement
{
    /// <summary>
    /// Builds the form-encoded parameters of the sign-in and token requests, in the order added:
    /// "name1=value1&amp;name2=value2", each part URL-encoded.
    /// (Missing from the first commit: written from its callers.)
    /// </summary>
    public class QueryStringBuilder
    {
        private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();

        public void Add(string name, string value)
        {
            _parameters.Add(new KeyValuePair<string, string>(name, value));
        }

        public override string ToString()
        {
            return string.Join("&", _parameters.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value)));
        }
    }
}
