/*
 * Pre-validates one SEPA batch before further processing: either a direct debit header or a credit
 * transfer header, whichever constructor was used. Process first lets ReFormatNodesV7 adjust the
 * BICs, then walks each payment information block and its transactions. Along the way it checks
 * IBANs through Common.CheckIban, BICs against a regex, required text fields and amount limits.
 * Each failure is written to Logging.Error with a text built by Message, and validation carries on
 * rather than stopping. The final result is read from the count in Logging.getLoggingError(), not
 * from a local flag, and any exception thrown during the walk turns the result into false.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Validates a single header per instance; one set of checks runs for direct debit and another
    /// for credit transfer, and they share the same message format and result rule.
    /// </summary>
    class PreValidationV7
    {
        /// <summary>
        /// Set only by the direct debit constructor; it stays null otherwise, which is what makes
        /// Process skip the direct debit checks.
        /// </summary>
        private IGroupHeader _GroupHeader;
        /// <summary>
        /// Set only by the credit transfer constructor; it stays null otherwise, so Process skips
        /// the credit transfer checks.
        /// </summary>
        private ICTGroupHeader _CTGroupHeader;
        public PreValidationV7(IGroupHeader _GroupHeader)
        {
            this._GroupHeader = _GroupHeader;
        }
        public PreValidationV7(ICTGroupHeader _CTGroupHeader)
        {
            this._CTGroupHeader = _CTGroupHeader;
        }
        /// <summary>
        /// Returns true only if no exception occurs and the logging error list is empty after all
        /// checks; problems are reported through Logging, not through the return value.
        /// </summary>
        internal bool Process()
        {
            try
            {
                Common.ErrorsCheckIBAN result;
                // One reformatter serves whichever header is present; its ReformatBIC call runs
                // before the BIC checks so they see any changes it makes.
                ReFormatNodesV7 reFormatNodesV7 = new ReFormatNodesV7();
                bool optional;
                if (_GroupHeader != null)
                {
                    reFormatNodesV7.ReformatBIC(_GroupHeader);
                    foreach (PaymentInformation paymentInformation in _GroupHeader.PaymentInformationList)
                    {
                        // The Trim length test also catches whitespace-only values, which
                        // IsNullOrEmpty alone would let through; the same two-part test is used
                        // for every required text field below.
                        if (string.IsNullOrEmpty(paymentInformation.CreditorAccountIBAN) || paymentInformation.CreditorAccountIBAN.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCreditorAccountIBAN, paymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                        }
                        else
                        {
                            // Only the control-digit and pattern results are logged here; any
                            // other value CheckIban returns is not reported by this check.
                            result = Common.CheckIban(paymentInformation.CreditorAccountIBAN, checkingForSepa: true);
                            if (result == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectControlDigitCreditorIBAN, paymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (result == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectPatternCreditorIBAN, paymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                        }
                        if (string.IsNullOrEmpty(paymentInformation.TwnNm) || paymentInformation.TwnNm.Trim().Length == 0)
                        {
                            // The identification passed to Message is the checked value itself, so
                            // the logged text ends with "<TwnNm>: " followed by the empty or blank
                            // value.
                            Logging.Error(new Exception(Message(Properties.Resources.EmptyOrNullTwnNm, paymentInformation.TwnNm, "<TwnNm>")), "PreValidation");
                        }
                        if (string.IsNullOrEmpty(paymentInformation.Ctry) || paymentInformation.Ctry.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(Message(Properties.Resources.EmptyOrNullCtry, paymentInformation.Ctry, "<Ctry>")), "PreValidation");
                        }
                        // The creditor agent BIC is required unless the agent's Other id reads
                        // NOTPROVIDED in any letter case; for example "NotProvided" becomes
                        // "NOTPROVIDED" after ToUpper and so skips the BIC checks. A null OtherId
                        // would throw in ToUpper and end in the catch with false.
                        optional = true;
                        if (paymentInformation.CreditorAgentOtherBICFI != null && paymentInformation.CreditorAgentOtherBICFI.OtherId.ToUpper() == "NOTPROVIDED")
                        {
                            optional = false;
                        }
                        if (optional)
                        {
                            // A missing BIC and a malformed BIC produce different messages; the
                            // pattern is only tested when some text is present.
                            if (string.IsNullOrEmpty(paymentInformation.CreditorAgentBICFI) || paymentInformation.CreditorAgentBICFI.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCreditorAgentBIC, paymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (!CheckBICPattern(paymentInformation.CreditorAgentBICFI))
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCreditorAgentBICPattern, paymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                        }
                        // Each direct debit transaction is checked on its own, and its messages
                        // are identified by EndToEndIdentification.
                        foreach (DirectDebitTransactionInformation directDebitTransactionInformation in paymentInformation.DirectDebitTransactionInformationList)
                        {
                            if (string.IsNullOrEmpty(directDebitTransactionInformation.EndToEndIdentification) || directDebitTransactionInformation.EndToEndIdentification.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectEndToEndIdentification, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            // Valid amounts lie in (0, 999999999.99]; for example 0 triggers this
                            // message, 1000000000 triggers the next one, and both can never fire
                            // for one amount.
                            if (directDebitTransactionInformation.InstructedAmount <= 0m)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectInstructedAmountLessEqualZero, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            if (directDebitTransactionInformation.InstructedAmount > 999999999.99m)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectInstructedAmountHigh, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            // Debtor IBANs are trimmed before CheckIban, so surrounding spaces do
                            // not cause a pattern error.
                            if (string.IsNullOrEmpty(directDebitTransactionInformation.DebtorIBAN) || directDebitTransactionInformation.DebtorIBAN.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectDebtorIBAN, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            else
                            {
                                result = Common.CheckIban(directDebitTransactionInformation.DebtorIBAN.Trim(), checkingForSepa: true);
                                if (result == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                                {
                                    Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectControlDigitDebtorIBAN, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                                else if (result == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                                {
                                    Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectPatternDebtorIBAN, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                            }
                            // The same NOTPROVIDED rule used for the creditor agent decides here
                            // whether the debtor agent BIC must be present.
                            optional = true;
                            if (directDebitTransactionInformation.DebtorAgentOtherBICFI != null && directDebitTransactionInformation.DebtorAgentOtherBICFI.OtherId.ToUpper() == "NOTPROVIDED")
                            {
                                optional = false;
                            }
                            if (optional)
                            {
                                if (string.IsNullOrEmpty(directDebitTransactionInformation.DebtorAgentBICFI) || directDebitTransactionInformation.DebtorAgentBICFI.Trim().Length == 0)
                                {
                                    Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectDebtorAgentBIC, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                                else if (!CheckBICPattern(directDebitTransactionInformation.DebtorAgentBICFI))
                                {
                                    Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectDebtorAgentBICPattern, directDebitTransactionInformation.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                            }
                        }
                    }
                }
                // Credit transfer checks follow the same pattern, but with the roles reversed: the
                // block carries the debtor account and the transactions carry the creditor
                // accounts.
                if (_CTGroupHeader != null)
                {
                    reFormatNodesV7.ReformatBIC(_CTGroupHeader);
                    foreach (CTPaymentInformation cTPaymentInformation in _CTGroupHeader.CTPaymentInformationList)
                    {
                        if (string.IsNullOrEmpty(cTPaymentInformation.DebtorAccountIBAN) || cTPaymentInformation.DebtorAccountIBAN.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTDebtorIBAN, cTPaymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                        }
                        else
                        {
                            result = Common.CheckIban(cTPaymentInformation.DebtorAccountIBAN.Trim(), checkingForSepa: true);
                            if (result == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTControlDigitDebtorIBAN, cTPaymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (result == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTPatternDebtorIBAN, cTPaymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                        }
                        if (string.IsNullOrEmpty(cTPaymentInformation.TwnNm) || cTPaymentInformation.TwnNm.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(Message(Properties.Resources.EmptyOrNullTwnNm, cTPaymentInformation.TwnNm, "<TwnNm>")), "PreValidation");
                        }
                        if (string.IsNullOrEmpty(cTPaymentInformation.Ctry) || cTPaymentInformation.Ctry.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(Message(Properties.Resources.EmptyOrNullCtry, cTPaymentInformation.Ctry, "<Ctry>")), "PreValidation");
                        }
                        optional = true;
                        // A DebtorAgentOtherBICFI with OtherId NOTPROVIDED makes the debtor agent
                        // BIC optional; a null OtherId throws and the method returns false.
                        if (cTPaymentInformation.DebtorAgentOtherBICFI != null && cTPaymentInformation.DebtorAgentOtherBICFI.OtherId.ToUpper() == "NOTPROVIDED")
                        {
                            optional = false;
                        }
                        if (optional)
                        {
                            if (string.IsNullOrEmpty(cTPaymentInformation.DebtorAgentBICFI) || cTPaymentInformation.DebtorAgentBICFI.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTDebtorAgentBIC, cTPaymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (cTPaymentInformation.DebtorAgentBICFI.Trim().Length > 0 && !CheckBICPattern(cTPaymentInformation.DebtorAgentBICFI))
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTDebtorAgentBICPattern, cTPaymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                        }
                        // The debtor name is required at block level; the creditor name is checked
                        // per transaction further down.
                        if (string.IsNullOrEmpty(cTPaymentInformation.DebtorName) || cTPaymentInformation.DebtorName.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTDebtorName, cTPaymentInformation.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                        }
                        foreach (CreditorTransferInformation creditorTransferInformation in cTPaymentInformation.CreditorTransferInformationList)
                        {
                            if (string.IsNullOrEmpty(creditorTransferInformation.EndToEndIdentification) || creditorTransferInformation.EndToEndIdentification.Trim().Length == 0)
                            {
                                // In this loop, messages identify the transaction by
                                // InstructionIdentification under the "<EndToEndId>" tag, even
                                // when the EndToEndIdentification itself is the value being
                                // reported.
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTEndToEndIdentification, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            if (creditorTransferInformation.InstructedAmount <= 0m)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTInstructedAmountLessEqualZero, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            if (creditorTransferInformation.InstructedAmount > 999999999.99m)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTInstructedAmountHigh, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            // Cheque payments, with a parent PaymentMethod of exactly "CHK", skip
                            // the creditor IBAN check. Equals is case-sensitive, so "chk" is still
                            // checked, and a null PaymentMethod throws and leads to false.
                            if (!creditorTransferInformation.CTPaymentInfomationParent.PaymentMethod.Equals("CHK"))
                            {
                                if (string.IsNullOrEmpty(creditorTransferInformation.CreditorAccountIBAN) || creditorTransferInformation.CreditorAccountIBAN.Trim().Length == 0)
                                {
                                    Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTCreditorAccountIBAN, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                }
                                else
                                {
                                    result = Common.CheckIban(creditorTransferInformation.CreditorAccountIBAN.Trim(), checkingForSepa: true);
                                    if (result == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                                    {
                                        Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTControlDigitCreditorIBAN, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                    }
                                    else if (result == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                                    {
                                        Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTPatternCreditorIBAN, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                    }
                                }
                            }
                            // The same cheque exclusion applies to the creditor agent BIC.
                            if (!creditorTransferInformation.CTPaymentInfomationParent.PaymentMethod.Equals("CHK"))
                            {
                                optional = true;
                                // Unlike the NOTPROVIDED rule above, any non-null
                                // CreditorAgentOtherBIC makes the BIC optional, whatever its
                                // content.
                                if (creditorTransferInformation.CreditorAgentOtherBIC != null)
                                {
                                    optional = false;
                                }
                                if (optional)
                                {
                                    if (string.IsNullOrEmpty(creditorTransferInformation.CreditorAgentBIC) || creditorTransferInformation.CreditorAgentBIC.Trim().Length == 0)
                                    {
                                        Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTCreditorAgentBIC, creditorTransferInformation.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                    }
                                    else if (creditorTransferInformation.CreditorAgentBIC.Trim().Length > 0 && !CheckBICPattern(creditorTransferInformation.CreditorAgentBIC))
                                    {
                                        Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTCreditorAgentBICPattern, creditorTransferInformation.InstructionIdentification, "<EndToEndId>").ToString()), "PreValidation");
                                    }
                                }
                            }
                            // The creditor name is required for every transaction, cheque payments
                            // included.
                            if (string.IsNullOrEmpty(creditorTransferInformation.CreditorName) || creditorTransferInformation.CreditorName.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(Message(Properties.Resources.PreIncorrectCTCreditorName, creditorTransferInformation.InstructionIdentification, "<EndToEndId>").ToString()), "PreValidation");
                            }
                        }
                    }
                }
                // The outcome depends on everything in the shared error list at this point, not
                // only on errors added during this call.
                if (Logging.getLoggingError().Count > 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Exceptions are swallowed and not logged, so a false result here leaves no entry
                // of its own in the error list.
                return false;
            }
        }
        /// <summary>
        /// Matches an ISO 9362 style BIC: six letters, then a letter or a digit 2 to 9, then a
        /// letter other than O or any digit, then an optional three-character alphanumeric branch,
        /// so only 8 or 11 characters fit. For example "AAAABBCC" and "AAAABBCCXXX" match, while
        /// "AAAABB1C" fails on the 1, and lowercase text or surrounding spaces fail because nothing
        /// is trimmed or uppercased. A null argument makes IsMatch throw, and the rethrow carries
        /// that exception up to Process, which returns false.
        /// </summary>
        private bool CheckBICPattern(string _BIC)
        {
            try
            {
                Regex regex = new Regex("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1}$");
                return regex.IsMatch(_BIC);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Builds the logged text as field, a pipe, the tag, a colon and space, then the
        /// identification; for example Message("X", "P1", "&lt;PmtInfId&gt;") gives
        /// "X|&lt;PmtInfId&gt;: P1". A null identification adds nothing after ": ".
        /// </summary>
        private string Message(string _Field, string _Identification, string _Tag)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder(_Field);
                stringBuilder.Append("|");
                stringBuilder.Append(_Tag);
                stringBuilder.Append(": ");
                stringBuilder.Append(_Identification);
                return stringBuilder.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
