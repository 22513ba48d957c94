/*
 * Checks a SEPA direct-debit or credit-transfer header, its payment groups and their transactions
 * before the XML is produced, and logs one error for each failed rule instead of stopping at the
 * first one. A constructor stores one of the two header kinds. Process then runs ReformatBIC on
 * that header, walks each payment group and each transaction, and checks required text fields,
 * IBANs through Common.CheckIban, BIC codes through CheckBICPattern, counts and amounts. Every
 * error text is built by Message and passed to Logging.Error under the "PreValidation" category.
 * Process reports success only when Logging's error list is empty at the end.
 */
using System;
using CallaBex.ERP.SEPA.Properties;
using System.Text;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Ejecuta el prevalidate para el nuevo estandar
    /// </summary>
    internal class PreValidationV9
    {
        /// <summary>
        /// Set only by the direct-debit constructor; when it is non-null, Process runs the
        /// direct-debit checks on it.
        /// </summary>
        private IGroupHeader _GroupHeader;
        /// <summary>
        /// Set only by the credit-transfer constructor. Each constructor fills just one of the two
        /// fields, so the other stays null and Process runs a single branch.
        /// </summary>
        private ICTGroupHeader _CTGroupHeader;

        /// <summary>
        /// Constructor que recibe un GroupHeader Objet
        /// </summary>
        /// <param name="_GroupHeader"></param>
        public PreValidationV9(IGroupHeader _GroupHeader)
        {
            // Leaves _CTGroupHeader null, so only the direct-debit branch of Process runs; passing
            // null here leaves both branches skipped.
            this._GroupHeader = _GroupHeader;
        }

        /// <summary>
        /// Constructor que recibe un CTGroupHeader Object
        /// </summary>
        /// <param name="_CTGroupHeader"></param>
        public PreValidationV9(ICTGroupHeader _CTGroupHeader)
        {
            // Leaves _GroupHeader null, so only the credit-transfer branch of Process runs.
            this._CTGroupHeader = _CTGroupHeader;
        }



        /// <summary>
        /// Lanza el proceso
        /// </summary>
        /// <returns></returns>
        internal bool Process()
        {
            // Any exception thrown inside this block ends the run at once with false, and checks
            // not yet reached log nothing. Without an exception, the result is read from Logging's
            // error list at the end rather than from a local flag, so any entry in that list makes
            // Process return false.
            try
            {
                //Sols per DD
                if (_GroupHeader != null)
                {
                    /*
                    Amb aquesta versió hem de substituir el codi per BIC genèric NOTPROVIDED pel codi de l'ICO que es guarda 
                    a l'arxiu d'XML
                    */
                    ReFormatNodesV9 ReFormat = new ReFormatNodesV9();
                    // Runs before any check, so the BIC checks below see the header as ReformatBIC
                    // leaves it; that is why the call must stay ahead of the loop.
                    ReFormat.ReformatBIC(_GroupHeader);

                    /*  Donada l'standard 19 primer hem de controlar tots els requeriments de cada petit grup*/
                    foreach (PaymentInformation PayInfo in _GroupHeader.PaymentInformationList)
                    {
                        //Nodo CreditorAccountIBAN
                        if (string.IsNullOrEmpty(PayInfo.CreditorAccountIBAN) || PayInfo.CreditorAccountIBAN.Trim().Length == 0)
                        {
                            // Empty covers null, zero length and whitespace only. The IBAN check
                            // in the else branch runs only when a value is present, so an empty
                            // IBAN yields this one error rather than two.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCreditorAccountIBAN,
                                PayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                        }
                        else
                        {
                            // The value is passed as stored, without trimming, while the debtor
                            // IBAN and the credit-transfer IBANs are trimmed first, so surrounding
                            // spaces here reach CheckIban. Only the control-digit and pattern
                            // results are logged; any other result counts as a pass.
                            Common.ErrorsCheckIBAN RetVal = Common.CheckIban(PayInfo.CreditorAccountIBAN, true);

                            if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectControlDigitCreditorIBAN,
                                    PayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectPatternCreditorIBAN,
                                    PayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }

                        }

                        
                        //Nodo TwnNm
                        if (string.IsNullOrEmpty(PayInfo.TwnNm) || PayInfo.TwnNm.Trim().Length == 0)
                        {
                            // The identification argument is the field's own empty or null value,
                            // so the logged message ends with the tag and nothing, or only
                            // whitespace, after it.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.EmptyOrNullTwnNm,
                                PayInfo.TwnNm, "<TwnNm>")), "PreValidation");
                        }

                        //Nodo Ctry
                        if (string.IsNullOrEmpty(PayInfo.Ctry) || PayInfo.Ctry.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.EmptyOrNullCtry,
                                PayInfo.Ctry, "<Ctry>")), "PreValidation");
                        }


                        // Despite its name, true means the BIC check below runs. The flag starts
                        // true and turns false only when an alternative agent identifier is
                        // present and reads NOTPROVIDED.
                        Boolean SkipBicFiCheck = true;
                        if (PayInfo.CreditorAgentOtherBICFI != null)
                        {
                            // ToUpper makes the comparison case-insensitive, so "notprovided" also
                            // turns the flag false. A non-null CreditorAgentOtherBICFI with a null
                            // OtherId makes ToUpper throw, which ends Process with false through
                            // its catch.
                            if (PayInfo.CreditorAgentOtherBICFI.OtherId.ToUpper() == "NOTPROVIDED") SkipBicFiCheck = false;
                        }

                        // Example: with OtherId "NOTPROVIDED" the flag is false and this block is
                        // bypassed, even when CreditorAgentBICFI is empty. With no alternative
                        // identifier, the BIC must be present and must match the pattern.
                        if (SkipBicFiCheck)
                        {
                            //Nodo CreditorAgentBICFI
                            if (string.IsNullOrEmpty(PayInfo.CreditorAgentBICFI) || PayInfo.CreditorAgentBICFI.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCreditorAgentBIC,
                                    PayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (!this.CheckBICPattern(PayInfo.CreditorAgentBICFI))
                            {
                                //Nodo CreditorAgentBICFI
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCreditorAgentBICPattern,
                                    PayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                        }


                        //Nodo NumberOfTransactions
                        if (string.IsNullOrEmpty(PayInfo.NumberOfTransactions))
                        {
                            // Null or empty logs with an empty identification. A whitespace-only
                            // value or the text "0" is caught by the next branch instead, which
                            // logs the raw value.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectNumberOfTransactionsEqualZero, "",
                                "<NbOfTxs>")), "PreValidation");
                        }
                        else if (PayInfo.NumberOfTransactions.Trim().Length == 0 || PayInfo.NumberOfTransactions.Trim().CompareTo("0") == 0)
                        {
                            // The test is on text after trimming: " 0 " is logged here, while "00"
                            // or a non-numeric string is not checked by either branch.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectNumberOfTransactionsEqualZero,
                                PayInfo.NumberOfTransactions, "<NbOfTxs>")), "PreValidation");
                        }

                        //Nodo ControlSum
                        if (PayInfo.ControlSum == 0)
                        {
                            // Only an exact zero is logged. The identification is the literal "0"
                            // because that is the only value that can reach this point.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectPayInfControlSumEqualZero, "0",
                                "<CtrlSum>")), "PreValidation");
                        }
                        //Nodo CreditorName
                        if (string.IsNullOrEmpty(PayInfo.CreditorName) || PayInfo.CreditorName.Trim().Length == 0)
                        {
                            // The creditor name and scheme identifier messages carry an empty
                            // identification, so the log line shows only the tag, with nothing
                            // after it.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectPayInfCreditorNameNotInformed, "",
                                "<Nm>")), "PreValidation");
                        }
                        //Nodo CredSchIdentOtherId
                        if (string.IsNullOrEmpty(PayInfo.CredSchIdentOtherId) || PayInfo.CredSchIdentOtherId.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectPayInfCredSchIdentOtherIdNotInformed, "",
                                "<Id>")), "PreValidation");
                        }

                        // Every direct-debit transaction of the group is checked. Errors here are
                        // identified by EndToEndIdentification, except for the mandate, signature
                        // date and debtor name checks, which pass an empty or date value.
                        foreach (DirectDebitTransactionInformation DirDebTraInf in PayInfo.DirectDebitTransactionInformationList)
                        {
                            //Nodo EndToEndIdentification
                            if (string.IsNullOrEmpty(DirDebTraInf.EndToEndIdentification) || DirDebTraInf.EndToEndIdentification.Trim().Length == 0)
                            {
                                // When EndToEndIdentification itself is missing, the message
                                // carries that empty value, so the log cannot name the
                                // transaction.
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectEndToEndIdentification,
                                    DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }

                            //Nodo InstructedAmount
                            if (DirDebTraInf.InstructedAmount <= 0)
                            {
                                // The lower and upper amount checks are separate ifs, but no value
                                // can fail both: 0.00 fails this one, 1000000000.00 fails the
                                // next, and 150.00 passes both.
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectInstructedAmountLessEqualZero,
                                    DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }

                            // The upper limit is inclusive: 999999999.99 is accepted and
                            // 1000000000.00 is rejected.
                            if (DirDebTraInf.InstructedAmount > 999999999.99m)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectInstructedAmountHigh,
                                    DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }

                            //Nodo DebtorAccountIBAN
                            if (string.IsNullOrEmpty(DirDebTraInf.DebtorIBAN) || DirDebTraInf.DebtorIBAN.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectDebtorIBAN,
                                    DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                            }
                            else
                            {
                                // Trimmed before checking. As with the creditor IBAN, only the
                                // control-digit and pattern results produce an error.
                                Common.ErrorsCheckIBAN RetVal = Common.CheckIban(DirDebTraInf.DebtorIBAN.Trim(), true);

                                if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                                {
                                    Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectControlDigitDebtorIBAN,
                                        DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                                else if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                                {
                                    Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectPatternDebtorIBAN,
                                        DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }

                            }

                            // The flag declared for the group is reused and reset here for each
                            // transaction, so the group's outcome and the previous transaction's
                            // outcome never carry over.
                            SkipBicFiCheck = true;
                            if (DirDebTraInf.DebtorAgentOtherBICFI != null)
                            {
                                // Same case-insensitive NOTPROVIDED test as for the creditor
                                // agent. A non-null DebtorAgentOtherBICFI with a null OtherId
                                // throws and ends Process with false.
                                if (DirDebTraInf.DebtorAgentOtherBICFI.OtherId.ToUpper() == "NOTPROVIDED") SkipBicFiCheck = false;
                            }

                            if (SkipBicFiCheck)
                            {
                                //Nodo DebtorAgentBICFI
                                if (string.IsNullOrEmpty(DirDebTraInf.DebtorAgentBICFI) || DirDebTraInf.DebtorAgentBICFI.Trim().Length == 0)
                                {
                                    Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectDebtorAgentBIC,
                                        DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                                else if (!this.CheckBICPattern(DirDebTraInf.DebtorAgentBICFI))
                                {
                                    Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectDebtorAgentBICPattern,
                                        DirDebTraInf.EndToEndIdentification, "<EndToEndId>")), "PreValidation");
                                }
                            }

                            //Nodo MandateIdentification
                            if (string.IsNullOrEmpty(DirDebTraInf.MandateIdentification) || DirDebTraInf.MandateIdentification.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectDirtDebTraMandateIdentificationNotInformed, "",
                                    "<MndtId>")), "PreValidation");
                            }

                            //Nodo DateOfSignature
                            if (DirDebTraInf.DateOfSignature == DateTime.MinValue)
                            {
                                // DateTime.MinValue stands for an unset date. The message shows
                                // that minimum date, converted to text with the current culture.
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectDirtDebTraDateOfSignatureNotInformed, Convert.ToString(DirDebTraInf.DateOfSignature),
                                    "<DtOfSgntr>")), "PreValidation");
                            }

                            //Nodo DebtorName
                            if (string.IsNullOrEmpty(DirDebTraInf.DebtorName) || DirDebTraInf.DebtorName.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectDirtDebTraDebtorNameNotInformed, "",
                                    "<Nm>")), "PreValidation");
                            }


                        }

                    }

                    /*
                     Controlar l'import total de les dues remeses del fitxer, si 0 anotar aquest registre amb error 
                     */
                    if (_GroupHeader.ControlSum == 0)
                    {
                        // Checked once per header after all groups, so a zero total adds one more
                        // error on top of any group-level zero sums already logged.
                        Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectControlSumEqualZero, "0",
                            "<CtrlSum>")), "PreValidation");
                    }
                }


                //Sols per CCT
                if (_CTGroupHeader != null)
                {
                    /*
                    Amb aquesta versió hem de substituir el codi per BIC genèric NOTPROVIDED pel codi de l'ICO que es guarda 
                    a l'arxiu d'XML
                    */
                    ReFormatNodesV9 ReFormat = new ReFormatNodesV9();
                    // Same ordering rule as in the direct-debit branch: the credit-transfer header
                    // is reformatted before its BIC codes are checked.
                    ReFormat.ReformatBIC(_CTGroupHeader);

                    // Each credit-transfer group is checked here for the debtor side; the creditor
                    // side is checked for each transaction in the inner loop.
                    foreach (CTPaymentInformation CTPayInfo in _CTGroupHeader.CTPaymentInformationList)
                    {
                        //Nodo DebtorAccountIBAN
                        if (string.IsNullOrEmpty(CTPayInfo.DebtorAccountIBAN) || CTPayInfo.DebtorAccountIBAN.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTDebtorIBAN,
                                CTPayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                        }
                        else
                        {
                            // Trimmed before checking. Results other than the control-digit and
                            // pattern errors are accepted, as in the other IBAN checks.
                            Common.ErrorsCheckIBAN RetVal = Common.CheckIban(CTPayInfo.DebtorAccountIBAN.Trim(), true);

                            if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTControlDigitDebtorIBAN,
                                    CTPayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTPatternDebtorIBAN,
                                    CTPayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            
                        }

                        
                        //Nodo TwnNm
                        if (string.IsNullOrEmpty(CTPayInfo.TwnNm) || CTPayInfo.TwnNm.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.EmptyOrNullTwnNm,
                                CTPayInfo.TwnNm, "<TwnNm>")), "PreValidation");
                        }

                        //Nodo Ctry
                        if (string.IsNullOrEmpty(CTPayInfo.Ctry) || CTPayInfo.Ctry.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.EmptyOrNullCtry,
                                CTPayInfo.Ctry, "<Ctry>")), "PreValidation");
                        }

                        // Same flag meaning as in the direct-debit branch: true means
                        // DebtorAgentBICFI is checked, and only a present alternative identifier
                        // reading NOTPROVIDED in any case turns it false.
                        Boolean SkipBicFiCheck = true;
                        if (CTPayInfo.DebtorAgentOtherBICFI != null)
                        {
                            if (CTPayInfo.DebtorAgentOtherBICFI.OtherId.ToUpper() == "NOTPROVIDED") SkipBicFiCheck = false;
                        }

                        if (SkipBicFiCheck)
                        {
                            //Nodo DebtorAgentBICFI
                            if (string.IsNullOrEmpty(CTPayInfo.DebtorAgentBICFI) || CTPayInfo.DebtorAgentBICFI.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTDebtorAgentBIC,
                                    CTPayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                            else if (CTPayInfo.DebtorAgentBICFI.Trim().Length > 0 && !this.CheckBICPattern(CTPayInfo.DebtorAgentBICFI))
                            {
                                //Nodo DebtorAgentBICFI
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTDebtorAgentBICPattern,
                                    CTPayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                            }
                        }

                        //Nodo DebtorName
                        if (string.IsNullOrEmpty(CTPayInfo.DebtorName) || CTPayInfo.DebtorName.Trim().Length == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTDebtorName,
                                CTPayInfo.PaymentInformationIdentification, "<PmtInfId>")), "PreValidation");
                        }

                        //Nodo NumberOfTransactions
                        if (string.IsNullOrEmpty(CTPayInfo.NumberOfTransactions))
                        {
                            // Same count rule as for direct-debit groups, and the same resource
                            // message, so both kinds of group produce identical text for a missing
                            // or zero count.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectNumberOfTransactionsEqualZero, "",
                                "<NbOfTxs>")), "PreValidation");
                        }
                        else if (CTPayInfo.NumberOfTransactions.Trim().Length == 0 || CTPayInfo.NumberOfTransactions.Trim().CompareTo("0") == 0)
                        {
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectNumberOfTransactionsEqualZero,
                                CTPayInfo.NumberOfTransactions, "<NbOfTxs>")), "PreValidation");
                        }

                        //Nodo ControlSum
                        if (CTPayInfo.ControlSum == 0)
                        {
                            // Reuses the direct-debit group resource, so a zero sum logs the same
                            // text for both kinds of group.
                            Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectPayInfControlSumEqualZero, "0",
                                "<CtrlSum>")), "PreValidation");
                        }

                        // Errors in this loop are identified by InstructionIdentification, even
                        // though they are tagged <EndToEndId>. The EndToEndIdentification check
                        // also reports InstructionIdentification, so a missing end-to-end id still
                        // names the transaction.
                        foreach (CreditorTransferInformation CredTraInf in CTPayInfo.CreditorTransferInformationList)
                        {
                            //Nodo EndToEndIdentification
                            if (string.IsNullOrEmpty(CredTraInf.EndToEndIdentification) || CredTraInf.EndToEndIdentification.Trim().Length == 0)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTEndToEndIdentification,
                                    CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                            }

                            //Nodo InstructedAmount
                            if (CredTraInf.InstructedAmount <= 0)
                            {
                                // Amounts of exactly 0 or below fail here. The upper limit is
                                // checked separately right after.
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTInstructedAmountLessEqualZero,
                                    CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                            }

                            // Same inclusive upper limit as for direct-debit amounts.
                            if (CredTraInf.InstructedAmount > 999999999.99m)
                            {
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTInstructedAmountHigh,
                                    CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                            }

                            //No en el cas de Banc Obert
                            if (!CredTraInf.CTPaymentInfomationParent.PaymentMethod.Equals("CHK"))
                            {
                                //Nodo CreditorAccountIBAN
                                if (string.IsNullOrEmpty(CredTraInf.CreditorAccountIBAN) || CredTraInf.CreditorAccountIBAN.Trim().Length == 0)
                                {
                                    // Reached only when the parent group's PaymentMethod is not
                                    // exactly "CHK". The Equals test is case-sensitive, and a null
                                    // PaymentMethod throws and ends Process with false. CHK groups
                                    // skip both the creditor IBAN check and the creditor BIC
                                    // check.
                                    Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTCreditorAccountIBAN,
                                        CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                }
                                else
                                {
                                    Common.ErrorsCheckIBAN RetVal = Common.CheckIban(CredTraInf.CreditorAccountIBAN.Trim(), true);

                                    if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANControlDigit)
                                    {
                                        Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTControlDigitCreditorIBAN,
                                            CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                    }
                                    else if (RetVal == Common.ErrorsCheckIBAN.IncorrectIBANPattern)
                                    {
                                        Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTPatternCreditorIBAN,
                                            CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                    }
                                }
                            }

                            //No en el cas de Banc Obert
                            if (!CredTraInf.CTPaymentInfomationParent.PaymentMethod.Equals("CHK"))
                            {
                                // Reset for each transaction, then turned false by any non-null
                                // CreditorAgentOtherBIC, whatever it holds. Unlike the other three
                                // agent checks, there is no NOTPROVIDED comparison here.
                                SkipBicFiCheck = true;
                                if (CredTraInf.CreditorAgentOtherBIC != null) SkipBicFiCheck = false;

                                if (SkipBicFiCheck)
                                {
                                    //Nodo CreditorAgentBIC
                                    if (string.IsNullOrEmpty(CredTraInf.CreditorAgentBIC) || CredTraInf.CreditorAgentBIC.Trim().Length == 0)
                                    {
                                        Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTCreditorAgentBIC,
                                            CredTraInf.InstructionIdentification, "<EndToEndId>")), "PreValidation");
                                    }
                                    else if (CredTraInf.CreditorAgentBIC.Trim().Length > 0 && !this.CheckBICPattern(CredTraInf.CreditorAgentBIC))
                                    {
                                        Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTCreditorAgentBICPattern,
                                            CredTraInf.InstructionIdentification, "<EndToEndId>").ToString()), "PreValidation");
                                    }
                                }
                            }

                            //Nodo CreditorName
                            if (string.IsNullOrEmpty(CredTraInf.CreditorName) || CredTraInf.CreditorName.Trim().Length == 0)
                            {
                                // The creditor name is checked even for CHK groups, because it
                                // sits outside both PaymentMethod tests.
                                Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectCTCreditorName,
                                    CredTraInf.InstructionIdentification, "<EndToEndId>").ToString()), "PreValidation");
                            }
                        }

                    }

                    /*
                     Controlar l'import total de les dues remeses del fitxer, si 0 anotar aquest registre amb error 
                     */
                    if (_CTGroupHeader.ControlSum == 0)
                    {
                        // Logged once per credit-transfer header after all groups, with the same
                        // resource used for the direct-debit header total.
                        Logging.Error(new Exception(this.Message(CallaBex.ERP.SEPA.Properties.Resources.PreIncorrectControlSumEqualZero, "0",
                            "<CtrlSum>")), "PreValidation");
                    }
                }


                /*  Si hi han errors, no generar l'XML*/
                if (Logging.getLoggingError().Count > 0)
                    return false;
                else
                    return true;
            }
            catch (Exception)
            {
                // The exception is not logged, so a false result can come either from logged rule
                // errors or from an exception that left no entry behind.
                return false;
            }
        }

        /// <summary>
        /// Comprueba el patro de un codigo BIC
        /// </summary>
        /// <param name="_BIC"></param>
        /// <returns></returns>
        private bool CheckBICPattern(String _BIC)
        {
            // Exceptions are rethrown unchanged; in Process they land in its catch and turn the
            // result into false. Every caller rules out null and empty input first, so IsMatch
            // never receives null from these calls.
            try
            {
                // The pattern is anchored at both ends, so only 8 or 11 characters fit; for
                // example "ABCDESMMXXXEXTRA" does not match. Letters must be uppercase, because
                // the regex is case-sensitive and the input is not upper-cased first. The seventh character
                // excludes 0 and 1, and the eighth excludes the letter O.
                System.Text.RegularExpressions.Regex myRegXp = new System.Text.RegularExpressions.Regex("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1}$");
                // A new Regex object is built on each call. Examples: "ABCDESMM" and "ABCDESMMXXX"
                // match; "ABCDES1M" fails on its seventh character, and "ABCDESMMXX" fails because
                // the optional branch part must be exactly three characters.
                return myRegXp.IsMatch(_BIC);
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
        /// Monta el mensaje de error
        /// </summary>
        /// <param name="_Field"></param>
        /// <param name="_Identification"></param>
        /// <param name="_Tag"></param>
        /// <returns></returns>
        private string Message(string _Field, string _Identification, string _Tag)
        {
            // Builds the text passed to Logging.Error. The try/catch only rethrows, so any
            // exception reaches the caller unchanged.
            try
            {
                // The layout is the resource text, a pipe, the tag, a colon and a space, then the
                // identification. For example, resource text R, tag <PmtInfId> and identification
                // PMT1 give "R|<PmtInfId>: PMT1". Callers pass the identification second and the
                // tag third, matching the parameter order.
                StringBuilder sCadenaMessage = new StringBuilder(_Field);
                sCadenaMessage.Append("|");
                sCadenaMessage.Append(_Tag);
                sCadenaMessage.Append(": ");
                // A null identification appends nothing, so messages for missing values end right
                // after the colon and space.
                sCadenaMessage.Append(_Identification);

                return sCadenaMessage.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
