using Sage.BankingCloud.Client.Models;

namespace CallaBex.BankingCloud
{
    public class BcEsBankTransactions : BankTransactions
    {
        public BcEsBankTransactions()
        {
        }

        public BcEsBankTransactions(BankTransactions bankTransactions)
        {
            BcEsFunctions.CopyPropertyValues(bankTransactions, this);

            // this is a horrible work-around for now!!
            // the bankingCloud code returns a categoryId in the form "id x - category x"
            // This confirms with the bcAuthServicePublicAPI document, but not with the specific LF documentation (which implies the id is not returned)
            // So, for now, we need to split the categoryId field here into the actual ID of the category (as this is used by the _cashflow plugin layer OFX import)
            // It probably makes more sense to split this out in the LF controller class, which should remove a need for this additional helper class
            if ((base.bankTransactionList != null) && (base.bankTransactionList.transactions != null) && (base.bankTransactionList.transactions.GetLength(0) > 0))
            {
                // For each transaction in the list, check if the category exists, and then split the topLevelCategory
                // For now we are not doing anything with lowerLevelCategory information
                for (int i = 0; i <= base.bankTransactionList.transactions.GetLength(0) - 1; i++)
                {
                    // Category text is rewritten in place on the transaction objects, so it runs
                    // once per wrap and should not be split a second time.
                    BankTransaction btrn = base.bankTransactionList.transactions[i];
                    if (btrn.category != null)
                    {
                        if (btrn.category.topLevelCategory != null)
                        {
                            // Example: "12 - Fuel" gives categoryId "12" and topLevelCategory
                            // "Fuel"; only the first " - " splits, so "12 - Car - Fuel" leaves
                            // "Car - Fuel".
                            int index = btrn.category.topLevelCategory.IndexOf(" - ");
                            // A zero index means the text starts with the separator, which has no
                            // id before it, so it falls to the "*" branch like text without any
                            // separator.
                            if (index > 0)
                            {
                                btrn.category.categoryId = btrn.category.topLevelCategory.Substring(0, index);
                                btrn.category.topLevelCategory = btrn.category.topLevelCategory.Substring(index + 3);
                            }
                            else
                            {
                                // Without an id prefix the name is left unchanged and "*" marks
                                // the category id as unknown.
                                btrn.category.categoryId = "*";
                            }
                        }
                    }
                }
            }
        }
    }
}
