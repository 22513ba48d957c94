/*
 * Plain data holder for a developer's contact details and extra key/value pairs, exposed through
 * IDeveloper.
 */
using System.Collections.Generic;

namespace Sage.Core.Desktop.UI.Sdi
{
    public class Developer : IDeveloper
    {
        public string Name { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Null until assigned; a list of pairs allows repeated keys.
        /// </summary>
        public IList<KeyValuePair<string, string>> ExtensionProperties { get; set; }
    }
}
