/*
 * Extends MigrateToAuthServResult so a result from the bank-feeds layer can be copied into it
 * property by property.
 */
using Sage.Core.BankFeeds.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsMigrateToAuthServResult : MigrateToAuthServResult
    {
        public BcEsMigrateToAuthServResult()
        {
        }

        public BcEsMigrateToAuthServResult(MigrateToAuthServResult bankAccount)
        {
            BcEsFunctions.CopyPropertyValues(bankAccount, this);
        }
    }
}
