/*
 * Extends the client Bank model so an existing Bank can be copied in property by property.
 */
using Sage.BankingCloud.Client.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsBank : Bank
    {
        public BcEsBank()
        {
        }

        public BcEsBank(Bank bank)
        {
            BcEsFunctions.CopyPropertyValues(bank, this);
        }
    }
}
