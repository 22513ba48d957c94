/*
 * Extends BankAccount so an existing account can be copied into it through reflection-based
 * property copying.
 */
using Sage.BankingCloud.Client.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsBankAccount : BankAccount
    {
        public BcEsBankAccount()
        {
        }

        public BcEsBankAccount(BankAccount bankAccount)
        {
            BcEsFunctions.CopyPropertyValues(bankAccount, this);
        }
    }
}
