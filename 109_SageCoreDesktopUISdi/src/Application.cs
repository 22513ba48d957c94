/*
 * Plain data holder for an application's name, domain, description, website and extra key/value
 * pairs, exposed through IApplication.
 */
using System.Collections.Generic;

namespace Sage.Core.Desktop.UI.Sdi
{
    public class Application : IApplication
    {
        public string Name { get; set; }
        public string Domain { get; set; }
        public string Description { get; set; }
        public string Website { get; set; }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public IList<KeyValuePair<string, string>> ExtensionProperties { get; set; }
    }
}
