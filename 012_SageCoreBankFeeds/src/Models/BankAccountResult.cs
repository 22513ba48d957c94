/*
 * Carries the outcome of a bank-account operation back to a COM caller, with message lists and a
 * success flag inherited from BaseResult. RefreshSigningKey.KeyRefresh fills Result, SigningKey
 * and ErrorMessages on it.
 */
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{    
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IBankAccountResult))]
    public class BankAccountResult : BaseResult, IBankAccountResult
    {
        public bool Created { get; set; }
        /// <summary>
        /// String members start empty rather than null, so they can be read without a null check;
        /// the four object members start null.
        /// </summary>
        public string BankAccountID { get; set; } = string.Empty;
        public string SigningKey { get; set; } = string.Empty;
        public string TransactionDate { get; set; } = string.Empty;
        public object OrganizationFieldOrObjectValue { get; set; }
        public object BankAccountFieldOrObjectValue { get; set; }
        public object BankFieldOrObjectValue { get; set; }
        public object CompanyFieldOrObjectValue { get; set; }

    }

    public class BaseResult
    {
        /// <summary>
        /// Every result starts as a failure with three empty lists, so code that only adds messages
        /// on failure need not set Result.
        /// </summary>
        public BaseResult()
        {
            this.Messages = new StringList();
            this.WarningMessages = new StringList();
            this.ErrorMessages = new StringList();
            this.Result = false;
        }

        public StringList Messages { get; set; }
        public StringList WarningMessages { get; set; }
        public StringList ErrorMessages { get; set; }
        public bool Result { get; set; }
    }


}
