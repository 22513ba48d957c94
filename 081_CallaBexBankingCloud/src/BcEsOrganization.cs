/*
 * Extends Organisation so an existing organisation can be copied into it through reflection-based
 * property copying.
 */
using Sage.BankingCloud.Client.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsOrganization : Organisation
    {
        public BcEsOrganization()
        {
        }

        public BcEsOrganization( Organisation organisation )
        {
            BcEsFunctions.CopyPropertyValues(organisation, this);
        }
    }
}
