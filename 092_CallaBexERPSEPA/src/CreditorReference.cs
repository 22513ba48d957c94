using System;
using System.Text;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Builds an RF creditor reference: two check digits computed mod 97 over the cleaned reference
    /// with "RF" and "00" appended, then prefixed with "RF". Errors are logged and rethrown.
    /// </summary>
    [ComVisibleAttribute(false)]
    public static class CreditorReference
    {
        #region Methods
        /// <summary>
        /// Creates creditor reference from reference given by user  
        /// </summary>
        /// <param name="_Reference">Reference to be used as a base for creditor reference</param>
        public static string GetCreditorReference(string _Reference)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("GetCreditorReference").ToString(), "SEPA");

                // Remove all invalid characters.
                // Only letters and numbers are allowed.
                string cleanedReference = Regex.Replace(_Reference, "[^a-zA-Z0-9]", "");

                // Letters are turned into digits here so the whole string can be parsed as one
                // number.
                cleanedReference = Common.ConvertStringToNumeric(cleanedReference);

                // Add the base 'RF' = 2715
                cleanedReference += "2715";
                // The two zero placeholders stand where the check digits go, so the remainder
                // below gives 98 minus the check value.
                cleanedReference += "00";

                System.Numerics.BigInteger temp = 0;
                // A BigInteger holds the whole numeric string, however long the reference.
                if (System.Numerics.BigInteger.TryParse(cleanedReference, out temp))
                {
                    long CheckCode = (long)(98 - (temp % 97));
                    // Check digits are always two characters. For example a remainder of 90 gives
                    // 8, written as "08".
                    if (CheckCode < 10)
                    {
                        cleanedReference = "0" + CheckCode.ToString();
                    }
                    else
                    {
                        cleanedReference = CheckCode.ToString();
                    }

                    // The original reference, not the cleaned one, follows the check digits, so
                    // spaces and symbols in the input stay in the result.
                    return "RF" + cleanedReference + _Reference;
                }
                Logging.Info(Properties.Resources.IncorrectCreditorReference, "SEPA");

                return _Reference;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "GetCreditorReference()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("GetCreditorReference").ToString(), "SEPA");
            }
        }
        #endregion Methods
    }
}
