/*
 * Carries the result of an approved consent: the passcode, an integration id, the developer and
 * application as name/value maps, and when consent was given.
 */
using System;
using System.Collections.Generic;

namespace Sage.Core.Desktop.UI.Sdi
{
    public class IntegrationDetails : IIntegrationDetails
    {
        public string Passcode { get; set; }
        public string IntegrationId { get; set; }
        public Dictionary<string, object> Developer { get; set; }
        public Dictionary<string, object> Application { get; set; }
        public DateTime DateConsented { get; set; }
    }
}
