/*
 * Read-only contact details of a developer, plus key/value extension properties.
 */
using System.Collections.Generic;

namespace Sage.Core.Desktop.UI.Sdi
{
    public interface IDeveloper
    {
        string Name { get; }
        string Company { get; }
        string Email { get; }
        string Phone { get; }
        string Country { get; }
        IList<KeyValuePair<string, string>> ExtensionProperties { get; }
    }
}
