/*
 * Extends Company with externalId and contactTelephone; copying from a plain Company leaves both
 * extras at their empty defaults.
 */
using Sage.BankingCloud.Client.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsCompany : Company
    {
        public string externalId { get; set; } = string.Empty;
        public string contactTelephone { get; set; } = string.Empty;

        public BcEsCompany()
        {
        }

        public BcEsCompany(Company company)
        {
            BcEsFunctions.CopyPropertyValues(company, this);
        }
    }
}
