/*
 * Adds a placeholder "other" agent identification to Spanish accounts whose BIC is blank,
 * modifying the header's objects in place. One overload walks a credit-transfer header. It checks
 * the debtor agent of each payment block and the creditor agent of each transaction. The other
 * overload walks a direct-debit header and checks the creditor agent of each payment block and the
 * debtor agent of each transaction. An agent that already has an other-BIC object is left alone,
 * so repeated calls change nothing further.
 */
using System;
using System.Linq;
using System.Text;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Has no fields, so an instance only serves to call the two ReformatBIC overloads.
    /// </summary>
    public class ReFormatNodesV7
    {
        /// <summary>
        /// Función que vuelve a formatear los Nodos que proceden de otras soluciones no válidas y necesitan de algún elemento más
        /// </summary>
        /// <param name="_GroupHeader"></param>
        public void ReformatBIC(ICTGroupHeader _GroupHeader)
        {
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("ReformatBIC").ToString(), "SEPA");
                // The header and both nested lists must be non-null, since Count is read on them
                // directly.
                if (_GroupHeader.CTPaymentInformationList.Count > 0)
                {
                    foreach (ICTPaymentInformation _PaymentInformation in _GroupHeader.CTPaymentInformationList)
                    {
                        
                        // All conditions must hold: no other-BIC yet, an IBAN starting with ES in
                        // any letter case (ToUpper makes "es..." match), and a BIC that is empty
                        // or whitespace after Trim. Because && short-circuits, Trim is only
                        // reached for Spanish IBANs, but at that point DebtorAgentBICFI must not
                        // be null.
                        if (_PaymentInformation.DebtorAgentOtherBICFI == null  
                            && _PaymentInformation.DebtorAccountIBAN != null 
                            && _PaymentInformation.DebtorAccountIBAN.Length > 0 
                            && _PaymentInformation.DebtorAccountIBAN.ToUpper().StartsWith("ES") 
                            && _PaymentInformation.DebtorAgentBICFI.Trim().Length==0)
                        {
                            IOtherBICFI _OtherBIC = new OtherBICFI();
                            // The NOTPROVIDED marker goes on the debtor agent of the payment
                            // block.
                            _OtherBIC.OtherId = "NOTPROVIDED";
                            _PaymentInformation.DebtorAgentOtherBICFI = _OtherBIC;
                        }

                        if (_PaymentInformation.CreditorTransferInformationList.Count > 0)
                        {
                            foreach (ICreditorTransferInformation _CreditorTransferInformation in _PaymentInformation.CreditorTransferInformationList)
                            {
                                // Same test applied to each transaction's creditor agent;
                                // CreditorAgentBIC must be non-null once the IBAN checks pass.
                                if (_CreditorTransferInformation.CreditorAgentOtherBIC == null 
                                    && _CreditorTransferInformation.CreditorAccountIBAN != null 
                                    && _CreditorTransferInformation.CreditorAccountIBAN.Length > 0 
                                    && _CreditorTransferInformation.CreditorAccountIBAN.ToUpper().StartsWith("ES") 
                                    && _CreditorTransferInformation.CreditorAgentBIC.Trim().Length==0)
                                {
                                    IOtherBICFI _OtherBIC = new OtherBICFI();
                                    // Here the placeholder object is attached with OtherId null
                                    // rather than NOTPROVIDED; being non-null, it still stops
                                    // later calls from changing this transaction.
                                    _OtherBIC.OtherId = null;
                                    _CreditorTransferInformation.CreditorAgentOtherBIC = _OtherBIC;
                                }
                            }
                        }
                        

                    }
                }
            }
            catch (Exception _ex)
            {
                // The error is logged and rethrown, and the finally block still writes the finish
                // entry.
                Logging.Error(_ex, "ReformatBIC()");
                throw;

            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("ReformatBIC").ToString(), "SEPA");

            }
        }

        /// <summary>
        /// Función que vuelve a formatear los Nodos que proceden de otras soluciones no válidas y necesitan de algún elemento más
        /// </summary>
        /// <param name="_GroupHeader"></param>
        public void ReformatBIC(IGroupHeader _GroupHeader)
        {
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("ReformatBIC").ToString(), "SEPA");
                if (_GroupHeader.PaymentInformationList.Count > 0)
                {
                    foreach (IPaymentInformation _PaymentInformation in _GroupHeader.PaymentInformationList)
                    {
                        // Same test as in the credit-transfer overload, applied to the creditor
                        // agent of each payment block; CreditorAgentBICFI must be non-null once
                        // the IBAN checks pass.
                        if (_PaymentInformation.CreditorAgentOtherBICFI == null && _PaymentInformation.CreditorAccountIBAN != null && _PaymentInformation.CreditorAccountIBAN.Length > 0 && _PaymentInformation.CreditorAccountIBAN.ToUpper().StartsWith("ES") && _PaymentInformation.CreditorAgentBICFI.Trim().Length==0)
                        {
                            IOtherBICFI _OtherBIC = new OtherBICFI();
                            _OtherBIC.OtherId = "NOTPROVIDED";
                            _PaymentInformation.CreditorAgentOtherBICFI = _OtherBIC;
                        }

                        if (_PaymentInformation.DirectDebitTransactionInformationList.Count > 0)
                        {
                            foreach (IDirectDebitTransactionInformation _DirectDebitTransactionInformation in _PaymentInformation.DirectDebitTransactionInformationList)
                            {
                                // Each transaction's debtor agent gets the same test; in this
                                // overload both levels receive NOTPROVIDED.
                                if (_DirectDebitTransactionInformation.DebtorAgentOtherBICFI == null && _DirectDebitTransactionInformation.DebtorIBAN != null && _DirectDebitTransactionInformation.DebtorIBAN.Length > 0 && _DirectDebitTransactionInformation.DebtorIBAN.ToUpper().StartsWith("ES") && _DirectDebitTransactionInformation.DebtorAgentBICFI.Trim().Length == 0)
                                {
                                    IOtherBICFI _OtherBIC = new OtherBICFI();
                                    _OtherBIC.OtherId = "NOTPROVIDED";
                                    _DirectDebitTransactionInformation.DebtorAgentOtherBICFI = _OtherBIC;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception _ex)
            {
                Logging.Error(_ex, "ReformatBIC()");
                throw;

            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("ReformatBIC").ToString(), "SEPA");

            }
        }
    }
}
