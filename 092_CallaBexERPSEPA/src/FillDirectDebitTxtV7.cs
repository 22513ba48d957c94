#region Comentarios

/*
 * 28/07/2016.
 * Genera la cabecera del fichero de remesa directa.
 * NOTA:
 * Se trabaja a nivel ID.
 * */

#endregion
using System;
using System.Text;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Builds a direct debit remittance as fixed-width text lines in one FileGeneration buffer: a
    /// 01 header, then per payment a 02 line followed by 003, 004 and optional 006 lines for each
    /// transaction, then 04, 05 and 99 total lines, and finally saves the file. Every line is
    /// padded to 600 positions by PutEOF, which also counts the finished lines used by the totals.
    /// </summary>
    public class FillDirectDebitTxtV7
    {
        #region Variables privadas

        /// <summary>
        /// The buffer, the position count of the line in progress and the count of finished lines
        /// last as long as this instance. Nothing resets them, so a second FillHeader call on the
        /// same instance appends its lines after the first call's and keeps counting from there.
        /// </summary>
        private FileGeneration _FileGeneration = null;
        #endregion

        #region Constructores

        public FillDirectDebitTxtV7(string _File)
        {
            // Only the path is kept here; the file is created or overwritten when SaveFile runs at
            // the end of FillHeader.
            this._FileGeneration = new FileGeneration(_File);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Función que se encarga de rellenar los datos correspondientes a la cabcecera del fichero de remesa directa.
        /// Devuelve TRUE siempre y cuando se ejecute correctamente
        /// </summary>
        /// <param name="_Header">Cabecera de la cual se desea extraer la información a insertar en el fichero</param>
        public bool FillHeader(IGroupHeader _Header)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillHeader")
                                    .ToString(), Generic.NameOfProject);
                // With no payments nothing is written and no file is saved, yet the method still
                // returns true. A null header throws, and the exception is logged and rethrown.
                if (_Header.PaymentInformationList.Count > 0)
                {
                    // The first payment alone supplies the header's local instrument, the
                    // collection date inside the message identification and the creditor account;
                    // the 04 line later reuses its collection date too.
                    var hPayment = _Header.PaymentInformationList[0];
                    
                    // The 01 line takes 2+5+3+35+70+8+35+8 = 166 positions; PutEOF fills the
                    // remaining 434 with blanks.
                    _FileGeneration.PutOnNumeric("01", 2);
                    string _LocalInstrCode = string.Empty;
                    if (!string.IsNullOrEmpty(hPayment.LocalInstrumentCode))
                    {
                        // The value is trimmed and upper-cased first, so ' core ' selects the same
                        // code as CORE; an unknown or missing value leaves the code empty before
                        // the control digit is added.
                        switch (hPayment.LocalInstrumentCode.Trim().ToUpper())
                        {
                            case "B2B":
                                _LocalInstrCode = "1944";
                                break;
                            case "CORE": //COR
                                _LocalInstrCode = "1914";
                                break;
                            case "COR1":
                                _LocalInstrCode = "1915";
                                break;
                            default:
                                _LocalInstrCode = string.Empty;
                                break;
                        }
                    }
                    else
                    {
                        _LocalInstrCode = string.Empty;
                    }
                    // Common.ControlDigitBookVersion supplies the digit appended to the
                    // four-character code. The combined value is reused unchanged by every 02 and
                    // 03 line. PutOnNumeric left-pads it with zeros if short, or keeps its
                    // rightmost five characters if long.
                    string _ControlDigit = Common.ControlDigitBookVersion(_LocalInstrCode);
                    _LocalInstrCode = _LocalInstrCode + _ControlDigit;
                    _FileGeneration.PutOnNumeric(_LocalInstrCode, 5); //"19141"
                    _FileGeneration.PutOnNumeric("001", 3);
                    _FileGeneration.PutOnString(_Header.Identification, 35);
                    _FileGeneration.PutOnString(_Header.InitiatingPartyName, 70);
                    // Dates are formatted as yyyyMMdd, exactly the eight positions of the field.
                    _FileGeneration.PutOnNumeric(string.Format("{0:yyyyMMdd}", _Header.CreationDateTime), 8);
                    // The message identification is 35 characters long, so it fills this field
                    // without padding or truncation.
                    _FileGeneration.PutOnString(GenericValues.GenerateMessageIdentificationTxt(_Header.CreationDateTime, hPayment.RequestCollectionDate), 35);
                    if(!string.IsNullOrEmpty(hPayment.CreditorAccountIBAN) && hPayment.CreditorAccountIBAN.Length > 0)
                    {
                        int len = hPayment.CreditorAccountIBAN.Length;
                        // With 12 or more characters the field takes characters 4 to 7 and 8 to
                        // 11, the eight after the country code and check digits. Shorter accounts
                        // leave at least the second four positions blank, and a missing account
                        // writes eight blanks, so the field is eight positions wide.
                        if (len >= 12)//IBAN Español
                        {
                            _FileGeneration.PutOnString(hPayment.CreditorAccountIBAN.Substring(4, 4), 4);
                            _FileGeneration.PutOnString(hPayment.CreditorAccountIBAN.Substring(8, 4), 4);
                        }
                        else 
                        {
                            if (len >= 8)
                            {
                                _FileGeneration.PutOnString(hPayment.CreditorAccountIBAN.Substring(5, 4), 4);
                            }
                            else
                            {
                                _FileGeneration.PutOnString(string.Empty, 4);
                            }
                            _FileGeneration.PutOnString(string.Empty, 4);
                        }
                    }
                    else
                    {
                        _FileGeneration.PutOnString(string.Empty, 8);
                    }

                    _FileGeneration.PutEOF();

                    // Each payment writes its 02 line before its own transactions, so every
                    // creditor block is immediately followed by that creditor's 03 lines.
                    foreach (var paymentInf in _Header.PaymentInformationList)
                    {
                       
                        _FileGeneration.PutOnNumeric("02", 2);
                        _FileGeneration.PutOnNumeric(_LocalInstrCode, 5);
                        _FileGeneration.PutOnNumeric("002", 3);
                        _FileGeneration.PutOnString(_Header.Identification, 35);
                        // Unlike the 04 line, the 02 line uses this payment's own collection date.
                        _FileGeneration.PutOnNumeric(string.Format("{0:yyyyMMdd}", paymentInf.RequestCollectionDate), 8);
                        _FileGeneration.PutOnString(paymentInf.CreditorName, 70);

                        // The three address entries go out as 50, 50 and 40 positions, 140 in
                        // total. Index 2 is the shorter one, so FillDirection must return at least
                        // three entries.
                        string[] _Direction = this.FillDirection(paymentInf.CreditorAddressLine, 50);
                        for(int i = 0; i < 3; i++)
                        {
                            if (i == 2)
                            {

                                _FileGeneration.PutOnString(_Direction[i], 40);
                            }
                            else
                            {
                                _FileGeneration.PutOnString(_Direction[i], 50);    
                            }
                            
                        }
                        
                        _FileGeneration.PutOnString(paymentInf.Ctry, 2);
                        // The 02 line comes to 2+5+3+35+8+70+140+2+34 = 299 positions before
                        // padding.
                        _FileGeneration.PutOnString(paymentInf.CreditorAccountIBAN, 34);
                       
                        _FileGeneration.PutEOF();
                       

                        // The list is sorted in place, so the caller's own list is left in
                        // end-to-end identification order after this method returns.
                        if(paymentInf.DirectDebitTransactionInformationList.Count > 0)
                        {
                            // Sort on the basis of the EndToEnd Identification
                            paymentInf.DirectDebitTransactionInformationList.Sort(
                                delegate(IDirectDebitTransactionInformation _Dir1, IDirectDebitTransactionInformation _Dir2)              
                                {
                                    return _Dir1.EndToEndIdentification.CompareTo(_Dir2.EndToEndIdentification);
                                });

                            // Each transaction yields a 003 and a 004 line, plus a 006 line only
                            // when its mandate is amended. All of them start with the same
                            // 10-position prefix, followed by the end-to-end and mandate
                            // identifications.
                            foreach (var _TIP in paymentInf.DirectDebitTransactionInformationList)
                            {

                                #region 6.3.3.1.- Titular del mandato

                                _FileGeneration.PutOnNumeric("03", 2);
                                _FileGeneration.PutOnNumeric(_LocalInstrCode, 5); 
                                _FileGeneration.PutOnNumeric("003", 3);
                                _FileGeneration.PutOnString(_TIP.EndToEndIdentification, 35);
                                _FileGeneration.PutOnString(_TIP.MandateIdentification, 35);
                                // Sequence type and purpose code come from the payment, so every
                                // transaction of one payment carries the same values.
                                _FileGeneration.PutOnString(paymentInf.SequenceType, 4);
                                _FileGeneration.PutOnString(paymentInf.PurposeCode, 4);
                                // The amount is written in cents with leading zeros: 12.345
                                // becomes 1234.5, rounds away from zero to 1235 and is written as
                                // 00000001235. A negative amount throws from PutOnAmount and ends
                                // the whole method.
                                _FileGeneration.PutOnAmount(_TIP.InstructedAmount, 11);
                                _FileGeneration.PutOnNumeric(string.Format("{0:yyyyMMdd}", _TIP.DateOfSignature), 8);
                                // A BIC longer than 11 characters is cut to 11, and PutOnString
                                // upper-cases every text field, including names and identifiers.
                                _FileGeneration.PutOnString(_TIP.DebtorAgentBICFI, 11);
                                _FileGeneration.PutOnString(_TIP.DebtorName, 70);
                                _Direction = this.FillDirection(_TIP.DebtorAddressLine, 50);
                                for(int i = 0; i < 3; i++)
                                {
                                    if (i == 2)
                                    {

                                        _FileGeneration.PutOnString(_Direction[i], 40);
                                    }
                                    else
                                    {
                                        _FileGeneration.PutOnString(_Direction[i], 50);
                                    }

                                }
                               
                                //Posiciones 184-185
                                _FileGeneration.PutOnString(_TIP.Ctry, 2);

                                // The identification codes are matched case-sensitively. Any other
                                // value writes type "0" and 36 blanks, matching the 36 width of
                                // the other branches.
                                if (!string.IsNullOrEmpty(_TIP.DebtorInitiatingPartyId))
                                {
                                    switch (_TIP.DebtorInitiatingPartyId)
                                    {
                                        case "PF": // Persona Física
                                            _FileGeneration.PutOnNumeric("2", 1);
                                            _FileGeneration.PutOnString("J" + _TIP.DebIdentOthIdentification, 36);
                                            break;
                                        case "PJ": // Persona Jurídica
                                            _FileGeneration.PutOnNumeric("1", 1);
                                            _FileGeneration.PutOnString("I" + _TIP.DebIdentOthIdentification, 36);  
                                            break;
                                        default: //En cualquier otro caso
                                            _FileGeneration.PutOnNumeric("0", 1);
                                            _FileGeneration.PutOnString(string.Empty, 36);
                                            break;
                                    }
                                }
                                else //En cualquier otro caso
                                {
                                    _FileGeneration.PutOnNumeric("0", 1);
                                    _FileGeneration.PutOnString(string.Empty, 36);
                                    
                                }

                                _FileGeneration.PutOnString(string.Empty, 35);

                                _FileGeneration.PutOnString("A", 1); 
                               
                                // The debtor IBAN takes 34 positions, the same width used for the
                                // creditor IBAN in the 02 line.
                                _FileGeneration.PutOnString(_TIP.DebtorIBAN, 34);

                                _FileGeneration.PutOnString(_TIP.UltDebtorPurposeCode, 4);
                                // Without remittance information these 140 positions are not
                                // written here. PutEOF still pads the line to 600, so the line
                                // length is the same either way.
                                if (_TIP.RemmittanceInformation != null)
                                {
                                    _FileGeneration.PutOnString(_TIP.RemmittanceInformation.RemittanceInformationUnstructured, 140);
                                }

                                _FileGeneration.PutEOF(); 
                                #endregion

                                #region 6.3.3.2.- Datos del deudor

                                // The 004 line repeats the prefix and both identifications, then
                                // 142 blanks, so the debtor name starts after 10+35+35+142 = 222
                                // positions.
                                _FileGeneration.PutOnNumeric("03", 2);
                                _FileGeneration.PutOnNumeric(_LocalInstrCode, 5);
                                _FileGeneration.PutOnNumeric("004", 3);
                                _FileGeneration.PutOnString(_TIP.EndToEndIdentification, 35);
                                _FileGeneration.PutOnString(_TIP.MandateIdentification, 35);
                                _FileGeneration.PutOnString(string.Empty, 142);
                                _FileGeneration.PutOnString(_TIP.DebtorName, 70);

                                // Same PF/PJ choice as in the 003 line, now followed by the
                                // 35-position issuer. The fallback writes 71 blanks, so the block
                                // is 72 positions in every branch.
                                if (!string.IsNullOrEmpty(_TIP.DebtorInitiatingPartyId))
                                {
                                    switch (_TIP.DebtorInitiatingPartyId)
                                    {
                                        case "PF": // Persona Física
                                            _FileGeneration.PutOnNumeric("2", 1);
                                            _FileGeneration.PutOnString("J" + _TIP.DebIdentOthIdentification, 36);
                                            _FileGeneration.PutOnString(_TIP.DebIdentOthIssuer, 35); 
                                            break;
                                        case "PJ": // Persona Jurídica
                                            _FileGeneration.PutOnNumeric("1", 1);
                                            _FileGeneration.PutOnString("I" + _TIP.DebIdentOthIdentification, 36);
                                            _FileGeneration.PutOnString(_TIP.DebIdentOthIssuer, 35);  
                                            break;
                                        default: //En cualquier otro caso
                                            _FileGeneration.PutOnNumeric("0", 1);
                                            _FileGeneration.PutOnString(string.Empty, 71);
                                            break;
                                    }
                                }
                                else //En cualquier otro caso
                                {
                                    _FileGeneration.PutOnNumeric("0", 1);
                                    _FileGeneration.PutOnString(string.Empty, 71);
                                }

                                _FileGeneration.PutEOF();

                                #endregion

                                #region 6.3.3.4.- Datos de modificaciones del mandato
                                
                                // Only amended mandates get the 006 line, so a transaction adds
                                // two or three lines to the count the totals report.
                                if (_TIP.AmendmentIndicator)
                                {
                                    _FileGeneration.PutOnNumeric("03", 2);
                                    _FileGeneration.PutOnNumeric(_LocalInstrCode, 5);
                                    _FileGeneration.PutOnNumeric("006", 3);
                                    _FileGeneration.PutOnString(_TIP.EndToEndIdentification, 35);
                                    _FileGeneration.PutOnString(_TIP.MandateIdentification, 35);
                                    // The 006 line holds the original mandate, the original
                                    // creditor scheme name and identifier, the original debtor
                                    // account and the original agent, 259 positions in all.
                                    _FileGeneration.PutOnString(_TIP.OriginalMandateIdentification, 35);
                                    _FileGeneration.PutOnString(_TIP.OrigCredSchIdentName, 70);
                                    _FileGeneration.PutOnString(_TIP.OrigCredSchIdOtherIdent, 35);
                                    if (!string.IsNullOrEmpty(_TIP.OriginalDebtorAccountIBAN))
                                    {
                                        //Si está informada la cuenta en el mandato antiguo se informa en el formato cuenta IBAN.
                                        _FileGeneration.PutOnString(_TIP.OriginalDebtorAccountIBAN, 34);
                                    }
                                    else
                                    {
                                        //Si no está informada la cuenta IBAN del mandato antiguo se informa en el formato ID.
                                        _FileGeneration.PutOnString(_TIP.OriDebtAcctOthIdentification, 34);
                                    }

                                    //Si está informado el campo de la entidad del ID se informa directamente, en caso contrario se informa el BIC original.
                                    if (!string.IsNullOrEmpty(_TIP.OriDebtAgOthIdentification))
                                    {
                                        // The agent field is only five positions, so a longer
                                        // identifier or BIC keeps just its first five characters.
                                        _FileGeneration.PutOnString(_TIP.OriDebtAgOthIdentification, 5);
                                    }
                                    else
                                    {
                                        _FileGeneration.PutOnString(_TIP.OrgnlDbtrAgtBIC, 5);
                                    }
                                    _FileGeneration.PutEOF();

                                }
                                #endregion
                               
                            }
                        }
                    }

                    // A single 04 line covers the whole remittance, dated with the first payment's
                    // collection date. ControlSum and NumberOfTransactions come from the group
                    // header, not from adding up the lines written.
                    _FileGeneration.PutOnNumeric("04", 2);
                    _FileGeneration.PutOnString(_Header.Identification, 35);
                    _FileGeneration.PutOnNumeric(string.Format("{0:yyyyMMdd}",_Header.PaymentInformationList[0].RequestCollectionDate), 8);
                    // ControlSum goes out in cents over 17 positions, so 1234.50 becomes
                    // 00000000000123450.
                    _FileGeneration.PutOnAmount(_Header.ControlSum, 17);
                    _FileGeneration.PutOnNumeric(_Header.NumberOfTransactions, 8);
                    // The count written is the number of lines finished so far, excluding this
                    // one. With one payment and one unamended transaction, the 01, 02, 003 and 004
                    // lines make 4, written as 0000000004.
                    _FileGeneration.PutNumberOfLines(10,false);

                    _FileGeneration.PutEOF();

                    _FileGeneration.PutOnNumeric("05", 2);
                    _FileGeneration.PutOnString(_Header.Identification, 35);
                    _FileGeneration.PutOnAmount(_Header.ControlSum, 17);
                    _FileGeneration.PutOnNumeric(_Header.NumberOfTransactions, 8);
                    // Once the 04 line ends, the count is 5 in that example, which this line
                    // writes.
                    _FileGeneration.PutNumberOfLines(10,false);
                    _FileGeneration.PutEOF();

                    _FileGeneration.PutOnNumeric("99", 2);
                    _FileGeneration.PutOnAmount(_Header.ControlSum, 17);
                    _FileGeneration.PutOnNumeric(_Header.NumberOfTransactions, 8);
                    // Passing true adds one so the 99 line counts itself: 6 finished lines plus
                    // one gives 0000000007, the total number of lines in the file.
                    _FileGeneration.PutNumberOfLines(10,true);
                    _FileGeneration.PutEOF();
                    // The buffer reaches disk only here, after the 99 line; an exception earlier
                    // leaves the file untouched by this call.
                    _FileGeneration.SaveFile();
                }
               
                // True is returned whenever the method reaches the end. Every failure is logged
                // and rethrown, so the caller never sees false.
                return true;
            }
            catch (System.Exception ex)
            {
                Logging.Error(ex, "FillHeader()");
                // The bare throw keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillHeader")
                                    .ToString(), Generic.NameOfProject);
            }
        }

        /// <summary>
        /// Rellenamos el campo dirección adecuadamente en caso de que se consiga rellenarlo completamente y devolvemos un arreglo de campos con la información necesaria para rellenar el fichero
        /// </summary>
        /// <param name="_AdressLine">Campo dirección en el cual se basará el proceso de rellenado</param>
        /// <param name="_Positions">Posiciones del campo dirección</param>
        private string[] FillDirection(string[] _AdressLine, int _Positions)
        {
            try
            {

               
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillDirection")
                                    .ToString(), Generic.NameOfProject);

                // Callers read entries 0 to 2 by index, so the array must keep three elements.
                return new string[] { string.Empty, string.Empty, string.Empty };
            }

            catch (System.Exception ex)
            {
                Logging.Error(ex, "FillDirection()");
                throw ex;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillDirection")
                                    .ToString(), Generic.NameOfProject);
            }
        }
        #endregion
    }
}
