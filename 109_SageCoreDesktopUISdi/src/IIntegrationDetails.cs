/*
 * Mutable record of an integration: passcode, id, loosely typed developer and application data,
 * and consent time.
 */
using System;
using System.Collections.Generic;

namespace Sage.Core.Desktop.UI.Sdi
{
    public interface IIntegrationDetails
    {
        string Passcode { get; set; }
        string IntegrationId { get; set; }
        Dictionary<string, object> Developer { get; set; }
        Dictionary<string, object> Application { get; set; }
        DateTime DateConsented { get; set; }
    }
}
