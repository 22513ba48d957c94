/*
 * Fills in an alternative bank identifier wherever a SEPA group header leaves a BIC blank for an
 * IBAN whose country is in the built-in list. One overload walks a transfer header, checking each
 * payment's debtor agent and each creditor agent under it. The other walks a direct-debit header,
 * checking each payment's creditor agent and each transaction's debtor agent. Objects are changed
 * in place, and any exception is logged and rethrown.
 */
using System;
using System.Text;


namespace CallaBex.ERP.SEPA
{
    public class ReFormatNodesV9
    {
        public void ReformatBIC(ICTGroupHeader _GroupHeader)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("ReformatBIC")
                                    .ToString(), Generic.NameOfProject);

                // An empty payment list leaves the header unchanged; a null list throws, and the
                // exception is logged and rethrown.
                if (_GroupHeader.CTPaymentInformationList.Count > 0)
                {
                    foreach (ICTPaymentInformation PaymentInf in _GroupHeader.CTPaymentInformationList)
                    {
                        // All four tests must pass: no alternative identifier yet, a non-empty
                        // IBAN, a listed country and a BIC that is blank after trimming. An
                        // existing alternative identifier is never replaced, so a second run
                        // changes nothing more.
                        if (PaymentInf.DebtorAgentOtherBICFI == null && PaymentInf.DebtorAccountIBAN != null
                            && PaymentInf.DebtorAccountIBAN.Length > 0
                            && IsBICOptionalInCountry(PaymentInf.DebtorAccountIBAN)
                            && PaymentInf.DebtorAgentBICFI.Trim().Length == 0)
                        {
                            IOtherBICFI _OtherBICFI = new OtherBICFI();
                            _OtherBICFI.OtherId = "NOTPROVIDED";
                            
                            PaymentInf.DebtorAgentOtherBICFI = _OtherBICFI;
                        }
                        // Creditor agents are checked for every payment, whether or not the debtor
                        // agent above was changed.
                        if (PaymentInf.CreditorTransferInformationList.Count > 0)
                        {
                            foreach (ICreditorTransferInformation _CT in PaymentInf.CreditorTransferInformationList)
                            {
                                if (_CT.CreditorAgentOtherBIC == null && _CT.CreditorAccountIBAN != null
                                    && _CT.CreditorAccountIBAN.Length > 0
                                    && IsBICOptionalInCountry(_CT.CreditorAccountIBAN)
                                    && _CT.CreditorAgentBIC.Trim().Length == 0)
                                {
                                    IOtherBICFI _OtherBICFI = new OtherBICFI();
                                    // Unlike the debtor agent above, the creditor agent gets a
                                    // null OtherId, which the OtherBICFI getter turns into an
                                    // empty string.
                                    _OtherBICFI.OtherId = null;

                                    _CT.CreditorAgentOtherBIC = _OtherBICFI;
                                }
                            }
                        }

                    }
                }

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "ReformatBIC()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("ReformatBIC")
                                    .ToString(), Generic.NameOfProject);
            }
        }


        public void ReformatBIC(IGroupHeader _GroupHeader)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("ReformatBIC")
                                    .ToString(), Generic.NameOfProject);

                if (_GroupHeader.PaymentInformationList.Count > 0)
                {
                    foreach (IPaymentInformation PaymentInf in _GroupHeader.PaymentInformationList)
                    {
                        // Same four tests as the transfer overload, but in a direct-debit header
                        // the payment level holds the creditor agent.
                        if (PaymentInf.CreditorAgentOtherBICFI == null && PaymentInf.CreditorAccountIBAN != null
                            && PaymentInf.CreditorAccountIBAN.Length > 0
                            && IsBICOptionalInCountry(PaymentInf.CreditorAccountIBAN)
                            && PaymentInf.CreditorAgentBICFI.Trim().Length == 0)
                        {
                            IOtherBICFI _OtherBICFI = new OtherBICFI();
                            _OtherBICFI.OtherId = "NOTPROVIDED";
                            PaymentInf.CreditorAgentOtherBICFI = _OtherBICFI;
                        }
                        if (PaymentInf.DirectDebitTransactionInformationList.Count > 0)
                        {
                            foreach (IDirectDebitTransactionInformation _DD in PaymentInf.DirectDebitTransactionInformationList)
                            {
                                // Each transaction's debtor agent gets NOTPROVIDED under the same
                                // tests, so in this overload both sides receive that value.
                                if (_DD.DebtorAgentOtherBICFI == null && _DD.DebtorIBAN != null
                                    && _DD.DebtorIBAN.Length > 0
                                    && IsBICOptionalInCountry(_DD.DebtorIBAN)
                                    && _DD.DebtorAgentBICFI.Trim().Length == 0)
                                {
                                    IOtherBICFI _OtherBICFI = new OtherBICFI();
                                    _OtherBICFI.OtherId = "NOTPROVIDED";

                                    _DD.DebtorAgentOtherBICFI = _OtherBICFI;
                                }
                            }
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "ReformatBIC()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("ReformatBIC")
                                    .ToString(), Generic.NameOfProject);
            }
        }

       
        /// <summary>
        /// Función para determinar si el pais pertenece a EU y el cual el valor BIC es opcional.
        /// </summary>
        /// <param name="IBAN"></param>
        /// <returns></returns>
        private bool IsBICOptionalInCountry(string IBAN)
        {
            // The country is looked up by substring search in this comma-separated list, so adding
            // a country means extending the string.
            const string CountryEU = "DE,AT,BE,BG,CY,HR,DK,SK,SI,ES,EE,FI,FR,GR,HU,IE,IT,LV,LT,LU,MT,NL,PL,PT,GB,CZ,RO,SE,IS,LI,NO";
            bool _IsOptional = true;
            string _Country = "";

            try
            {
                // An IBAN shorter than two characters skips the lookup and keeps the default true.
                if (IBAN.Length >= 2)
                {
                    // Upper-casing lets an IBAN starting with es match ES, while one starting with
                    // CH returns false because CH is not listed.
                    _Country = IBAN.Substring(0, 2).ToUpper();
                    _IsOptional = CountryEU.Contains(_Country);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            
            return _IsOptional;
            

        }
    }


    
}
