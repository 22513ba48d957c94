/*
 * Read-only description of an application: name, domain, description, website and key/value
 * extension properties.
 */
using System.Collections.Generic;

namespace Sage.Core.Desktop.UI.Sdi
{
    public interface IApplication
    {
        string Name { get; }
        string Domain { get; }
        string Description { get; }
        string Website { get; }
        IList<KeyValuePair<string, string>> ExtensionProperties { get; }
    }
}
