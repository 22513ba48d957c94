/*
 * Plain data shape for an organisation record with lower-camel-case member names. It has no COM
 * attributes and no defaults, so every string starts null and created starts false.
 */
namespace Sage.Core.BankFeeds.Models
{

    public class PollOrganisation
    {
        public string organisationId { get; set; }
        public string name { get; set; }
        public string sageCRMId { get; set; }
        public string primaryCountry { get; set; }
        public string adminEmail { get; set; }
        public string defaultLanguage { get; set; }
        public string externalId { get; set; }
        public string primarySigningKey { get; set; }
        public string message { get; set; }
        public bool created { get; set; }
    }
}
