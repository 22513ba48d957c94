/*
 * Builds an ISO 20022 customer direct debit initiation for the pain.008.001.08 schema from an
 * IGroupHeader and its list of payment information, then writes it as XML or, through a separate
 * text writer, as a text file; it can also check a written file against the XSD and read one back.
 * Process first reformats the BIC values in the header, then
 * FillToCustomerDirectDebitInitiationV08 walks a tree of FillTo methods, each mapping one schema
 * type. Nearly every FillTo method takes an existing node or null and builds a new node when given
 * null. It returns null when all of its source fields are empty, so the serializer leaves that
 * element out. Otherwise it copies the values in. Each fill method logs and rethrows, so any
 * failure reaches Process, which logs it and returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SEPA.Direct.Debit;
using CallaBex.ERP.SEPA.Direct.Debit.Transaction;
using CallaBex.ERP.SEPA.Direct.Debit.Transaction.InformationV08;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Holds one header and one file path for its whole life. Process writes that file and Validate
    /// checks the same file, so Validate is only meaningful after Process succeeded or the file
    /// already exists. Load reads that file back into _Document.
    /// </summary>
    [ComVisible(false)]
    internal class DirectDebitVersion9
    {
        /// <summary>
        /// The schema file name passed to Common.Validate together with _NameSpace. Only Validate
        /// reads these two fields.
        /// </summary>
        string _UriXSD = "pain.008.001.08.xsd";
        /// <summary>
        /// The target namespace that Common.Validate receives. It matches the version in _UriXSD,
        /// so both must change together if the schema version changes.
        /// </summary>
        string _NameSpace = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.08";
        /// <summary>
        /// Set either by Process, which builds it from the header, or by Load, which deserializes
        /// it from the file. No method in this class reads it after that.
        /// </summary>
        Direct.Debit.Transaction.InformationV08.Document _Document;
        /// <summary>
        /// Every header-level fill method reads the identity and party values from this field
        /// instead of taking them as parameters. Process mutates it through ReformatBIC before any
        /// of them run.
        /// </summary>
        IGroupHeader _Header;
        string _UriFile;
        /// <summary>
        /// Picks the output branch in Process: false serializes XML, true hands the header to the
        /// text writer.
        /// </summary>
        bool _IsTxt;

        /// <summary>
        /// The two-argument form always produces XML, because it fixes _IsTxt to false.
        /// </summary>
        public DirectDebitVersion9(IGroupHeader _Header, string _UriXML)
        {
            this._Header = _Header;
            this._UriFile = _UriXML;
            _IsTxt = false;
        }

        /// <summary>
        /// Lets the caller choose text output. Passing false behaves exactly like the two-argument
        /// constructor.
        /// </summary>
        public DirectDebitVersion9(IGroupHeader _Header, string _Uri, bool _IsTxt)
        {
            this._Header = _Header;
            this._UriFile = _Uri;
            this._IsTxt = _IsTxt;
        }

        /// <summary>
        /// Returns true when the output was produced and false when any exception occurred. The
        /// exception itself is only logged, never rethrown. The start and finish log lines are
        /// written in all cases, because the finish line sits in finally.
        /// </summary>
        internal bool Process()
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("Process").ToString(), "SEPA");
                ReFormatNodesV9 _Re = new ReFormatNodesV9();
                // Runs before the document is filled, so the document and the text writer below
                // both read the header after this call.
                _Re.ReformatBIC(_Header);

                // The whole tree is built before the branch on _IsTxt. Any exception from a fill
                // method therefore ends both the XML path and the text path with false.
                _Document = new Direct.Debit.Transaction.InformationV08.Document();
                _Document.CstmrDrctDbtInitn = FillToCustomerDirectDebitInitiationV08(_Document.CstmrDrctDbtInitn);

                // XML path. The serializer writes into memory first, and the resulting stream goes
                // on to Common.SpecialXMLFormat.
                if (!_IsTxt)
                {
                    XmlSerializer _Serializer = new XmlSerializer(_Document.GetType());
                    MemoryStream _MemoryStream = new MemoryStream();
                    // UTF8Encoding created with its parameterless constructor does not emit a byte
                    // order mark. Indented formatting makes the XML human-readable.
                    XmlTextWriter _XmlTextWriter = new XmlTextWriter(_MemoryStream, new UTF8Encoding());
                    _XmlTextWriter.Formatting = Formatting.Indented;
                    _Serializer.Serialize(_XmlTextWriter, _Document);
                    // Common.SpecialXMLFormat is the only call in the XML branch that receives the
                    // target path. It also gets the element names CtrlSum, InstdAmt* and Amt, so
                    // adding another amount element to the output may require adding its name to
                    // this array.
                    Common.SpecialXMLFormat(_MemoryStream, _UriFile, new string[] { "CtrlSum", "InstdAmt*", "Amt" });
                    _XmlTextWriter = null;
                    return true;
                }

                // Text path. FillDirectDebitTxtV7 is given the same path and reads the header
                // directly. Whatever FillHeader does not throw counts as success.
                FillDirectDebitTxtV7 _Txt = new FillDirectDebitTxtV7(this._UriFile);
                _Txt.FillHeader(_Header);
                return true;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "Process()");
                return false;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("Process").ToString(), "SEPA");

            }
        }

        /// <summary>
        /// Returns Common.Validate's answer for this instance's namespace, schema and file. An
        /// exception, for example from a missing file, is logged and reported as false rather than
        /// thrown.
        /// </summary>
        internal bool Validate()
        {
            try
            {
                Common _Common = new Common();
                return _Common.Validate(_NameSpace, _UriXSD, this._UriFile);
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "Validate()");
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reads the file at _UriFile back into _Document with the same serializer type that
        /// Process uses. The result is true on success and false on any exception, such as a
        /// missing file or XML that does not match the type.
        /// </summary>
        internal bool Load()
        {
            FileStream _FileStream = null;
            TextReader _TextReader = null;
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("Load").ToString(), "SEPA");

                XmlSerializer _Serializer = new XmlSerializer(typeof(Direct.Debit.Transaction.InformationV08.Document));
                // FileMode.Open throws when the file does not exist. That exception is caught
                // below and turned into false.
                _FileStream = new FileStream(this._UriFile, FileMode.Open);
                _TextReader = new StreamReader(_FileStream, new UTF8Encoding());

                // The stream is decoded as UTF-8 to match the encoding Process writes with.
                _Document = (Direct.Debit.Transaction.InformationV08.Document)_Serializer.Deserialize(_TextReader);
                return true;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "Load()");
                return false;
            }
            finally
            {
                // The reader is closed first. Closing a StreamReader also closes its underlying
                // stream, so the later FileStream close has nothing left to release. Both null
                // checks cover a failure before either object was created.
                if (_TextReader != null)
                {
                    _TextReader.Close();
                }
                if (_FileStream != null)
                {
                    _FileStream.Close();
                }
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("Load").ToString(), "SEPA");

            }
        }

        #region CustomerDirectDebitCsm001001

        #region Header

        #region CustomerDirectDebitInitiationV08
        /// <summary>
        /// Root of the fill tree. It always returns a node, creating one when given null, with the
        /// group header from the header fields and the payment instructions from the header's
        /// payment list.
        /// </summary>
        CustomerDirectDebitInitiationV08 FillToCustomerDirectDebitInitiationV08(CustomerDirectDebitInitiationV08 _CustomerDirectDebitInitiationV08)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCustomerDirectDebitInitiationV08").ToString(), "SEPA");
                if (_CustomerDirectDebitInitiationV08 == null)
                {
                    _CustomerDirectDebitInitiationV08 = new CustomerDirectDebitInitiationV08();
                }
                _CustomerDirectDebitInitiationV08.GrpHdr = FillToGroupHeader83(_CustomerDirectDebitInitiationV08.GrpHdr);
                // With an empty payment list, PmtInf is left as it came in, which is null for a
                // freshly created document.
                if (this._Header.PaymentInformationList.Count > 0)
                {
                    _CustomerDirectDebitInitiationV08.PmtInf = FillToPaymentInstruction29(_CustomerDirectDebitInitiationV08.PmtInf, this._Header.PaymentInformationList);
                }
                return _CustomerDirectDebitInitiationV08;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCustomerDirectDebitInitiationV08()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCustomerDirectDebitInitiationV08").ToString(), "SEPA");
            }
        }
        #endregion

        #region GroupHeader83
        /// <summary>
        /// Returns null only when the message id, creation time, transaction count and initiating
        /// party are all absent. Otherwise it copies those values. DateTime.MinValue on
        /// CreationDateTime is treated as "not set".
        /// </summary>
        GroupHeader83 FillToGroupHeader83(GroupHeader83 _GroupHeader83)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGroupHeader83").ToString(), "SEPA");
                GroupHeader83 _Result = null;
                if (_GroupHeader83 == null)
                {
                    _Result = new GroupHeader83();
                }
                else
                {
                    _Result = _GroupHeader83;
                }
                // FillToPartyIdentification135 is called here only as a test. Its result is
                // discarded, and the same call is repeated in the else branch to get the node that
                // is stored.
                if (this._Header.MessageIdentification == null && this._Header.CreationDateTime == DateTime.MinValue && this._Header.NumberOfTransactions == null && FillToPartyIdentification135(_Result.InitgPty) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.MsgId = this._Header.MessageIdentification;
                    _Result.CreDtTm = this._Header.CreationDateTime;
                    _Result.NbOfTxs = this._Header.NumberOfTransactions;
                    // decimal.MinValue marks an absent control sum. Only a real value sets
                    // CtrlSumSpecified, and XmlSerializer emits CtrlSum only when that flag is
                    // true. A sum of 0 is therefore still written.
                    if (_Header.ControlSum != decimal.MinValue)
                    {
                        _Result.CtrlSum = this._Header.ControlSum;
                        _Result.CtrlSumSpecified = true;
                    }
                    _Result.InitgPty = FillToPartyIdentification135(_Result.InitgPty);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillGroupHeader83()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGroupHeader83").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135
        /// <summary>
        /// Builds the initiating party from the header. The node is dropped only when name,
        /// identification and country of residence are all null. Nm is copied directly, and Id
        /// comes from FillToPartyChoice6.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135(PartyIdentification135 _PartyIdentification135)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("PartyToIdentification32").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                // FillToPartyChoice6 is evaluated once for this test and once more for the
                // assignment. Anything it logs, such as an unknown party type, is logged twice on
                // this path.
                if (this._Header.InitiatingPartyName == null && FillToPartyChoice6(_Result.Id) == null && this._Header.CountryOfResidence == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Nm = this._Header.InitiatingPartyName;
                    _Result.Id = FillToPartyChoice6(_Result.Id);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "PartyToIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("PartyToIdentification32").ToString(), "SEPA");
            }
        }
        #endregion

        #region Party38Choice
        /// <summary>
        /// Chooses between an organisation and a person identification for the initiating party,
        /// based on the header's InitiatingPartyIdentification. It returns null when that selector
        /// is null or when neither identification has data.
        /// </summary>
        Party38Choice FillToPartyChoice6(Party38Choice _Party38Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyChoice6").ToString(), "SEPA");
                Party38Choice _Result = null;
                if (_Party38Choice == null)
                {
                    _Result = new Party38Choice();
                }
                else
                {
                    _Result = _Party38Choice;
                }
                // A null selector drops the whole choice, even when organisation or person data is
                // present in the header.
                if (this._Header.InitiatingPartyIdentification == null)
                {
                    _Result = null;
                }
                else if (FillToOrganisationIdentification29((OrganisationIdentification29)_Result.Item) == null && FillToPersonIdentification13((PersonIdentification13)_Result.Item) == null)
                {
                    _Result = null;
                }
                else
                {
                    // The selector is upper-cased, so "pj" and "Pj" both select the organisation
                    // branch. With any other value the error is logged and the choice is returned
                    // with Item unchanged, which is null for a newly created choice.
                    switch (this._Header.InitiatingPartyIdentification.ToUpper())
                    {
                        case "PJ":
                            _Result.Item = FillToOrganisationIdentification29((OrganisationIdentification29)_Result.Item);
                            break;
                        case "PF":
                            _Result.Item = FillToPersonIdentification13((PersonIdentification13)_Result.Item);
                            break;
                        default:
                            Logging.Error(new Exception(Properties.Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyChoice6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyChoice6").ToString(), "SEPA");
            }
        }
        #endregion

        #region OrganisationIdentification29

        /// <summary>
        /// Header organisation identification. It is kept when AnyBIC is set or the generic
        /// identification list is non-null. LEI is copied when the node is kept but never decides
        /// whether it is kept.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29(OrganisationIdentification29 _OrganisationIdentification29)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
                OrganisationIdentification29 _Result = null;
                if (_OrganisationIdentification29 == null)
                {
                    _Result = new OrganisationIdentification29();
                }
                else
                {
                    _Result = _OrganisationIdentification29;
                }
                // As elsewhere, the list helper runs once for the test and once for the
                // assignment. Each run creates a new list when given null.
                if (this._Header.AnyBIC == null && FillToGenericOrganisationIdentification1List(_Result.Othr) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.AnyBIC = this._Header.AnyBIC;
                    _Result.LEI = this._Header.LEI;
                    _Result.Othr = FillToGenericOrganisationIdentification1List(_Result.Othr);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
            }
        }
        #endregion

        #region GenericOrganisationIdentification1List
        /// <summary>
        /// Builds a one-entry list of generic organisation identifications from the header's
        /// Identification, Code, Owner and Issuer. It returns null when all four are null.
        /// </summary>
        List<GenericOrganisationIdentification1> FillToGenericOrganisationIdentification1List(List<GenericOrganisationIdentification1> _GenericOrganisationIdentification1List)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericOrganisationIdentification1List").ToString(), "SEPA");
                List<GenericOrganisationIdentification1> _Result = null;
                if (_GenericOrganisationIdentification1List == null)
                {
                    _Result = new List<GenericOrganisationIdentification1>();
                }
                else
                {
                    _Result = _GenericOrganisationIdentification1List;
                }
                // Empty strings are not null, so a header whose Code is "" keeps the list alive.
                // The entry then gets no scheme name, because the checks below require length
                // greater than zero.
                if (this._Header.Identification == null && this._Header.Code == null && this._Header.Owner == null && this._Header.Issuer == null)
                {
                    _Result = null;
                }
                else
                {
                    GenericOrganisationIdentification1 _GenericOrganisationIdentification1 = new GenericOrganisationIdentification1();
                    _GenericOrganisationIdentification1.Id = this._Header.Identification;
                    // Code and Owner are mutually exclusive scheme names. When both are non-empty,
                    // an error is logged and SchmeNm is left unset, but the entry with Id and Issr
                    // is still added.
                    if (this._Header.Code != null && this._Header.Code.Length > 0 && this._Header.Owner != null && this._Header.Owner.Length > 0)
                    {
                        Logging.Error(new Exception(Properties.Resources.MsgCodeOrOwner), "SEPA");
                    }
                    else if ((this._Header.Code != null && this._Header.Code.Length > 0) || (this._Header.Owner != null && this._Header.Owner.Length > 0))
                    {
                        // Code wins over Owner. Example: Code "X" with Owner null gives a scheme
                        // name of kind Cd with item X, and Code null with Owner "Y" gives kind
                        // Prtry with item Y.
                        if (this._Header.Code != null && this._Header.Code.Length > 0)
                        {
                            _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(this._Header.Code, ItemChoiceType.Cd);
                        }
                        else
                        {
                            _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(this._Header.Owner, ItemChoiceType.Prtry);
                        }
                    }
                    _GenericOrganisationIdentification1.Issr = this._Header.Issuer;
                    _Result.Add(_GenericOrganisationIdentification1);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericOrganisationIdentification1List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericOrganisationIdentification1List").ToString(), "SEPA");
            }
        }
        #endregion

        #region PersonIdentification13
        /// <summary>
        /// Header person identification. It is kept when the generic identification or any birth
        /// detail is present. Birth date DateTime.MinValue counts as absent.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13(PersonIdentification13 _PersonIdentification13)
        {
            try
            {
                {
                    Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
                    PersonIdentification13 _Result = null;
                    if (_PersonIdentification13 == null)
                    {
                        _Result = new PersonIdentification13();
                    }
                    else
                    {
                        _Result = _PersonIdentification13;
                    }
                    if (FillToGenericPersonIdentification1() == null && this._Header.BirthOfDate == DateTime.MinValue && this._Header.Province == null && this._Header.CityOfBirth == null && this._Header.Country == null)
                    {
                        _Result = null;
                    }
                    else
                    {
                        // FillDateAndPlaceOfBirth1 returns null when all four birth values are
                        // absent. A person kept only for its generic identification gets no
                        // DtAndPlcOfBirth element.
                        _Result.DtAndPlcOfBirth = FillDateAndPlaceOfBirth1(this._Header.BirthOfDate, this._Header.Province, this._Header.CityOfBirth, this._Header.Country);
                        // Othr is always replaced by a fresh one-entry list here. When only birth
                        // data is present, that entry is the null returned by
                        // FillToGenericPersonIdentification1.
                        _Result.Othr = new List<GenericPersonIdentification1>();
                        _Result.Othr.Add(FillToGenericPersonIdentification1());
                    }
                    return _Result;
                }
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
            }
        }
        #endregion

        #region GenericPersonIdentification1

        /// <summary>
        /// Reads Code, Owner, Identification and Issuer from the header. It returns null when all
        /// four are null and otherwise always returns an entry.
        /// </summary>
        GenericPersonIdentification1 FillToGenericPersonIdentification1()
        {
            try
            {
                {
                    Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericPersonIdentification1List").ToString(), "SEPA");
                    // These are null checks only. Empty strings pass through and produce an entry
                    // with empty Id or Issr.
                    if (this._Header.Code == null && this._Header.Owner == null && this._Header.Identification == null && this._Header.Issuer == null)
                    {
                        return null;
                    }
                    GenericPersonIdentification1 _GenericPersonIdentification1 = null;
                    // The code-and-owner conflict is handled the same way as for organisations:
                    // the error is logged and the entry is built below without a scheme name.
                    if ((this._Header.Code != null && this._Header.Code.Length > 0) && (this._Header.Owner != null && this._Header.Owner.Length > 0))
                    {
                        Logging.Error(new Exception(Properties.Resources.MsgCodeOrOwner), "SEPA");
                    }
                    else if ((this._Header.Code != null && this._Header.Code.Length > 0) || (this._Header.Owner != null && this._Header.Owner.Length > 0))
                    {
                        if (this._Header.Code != null && this._Header.Code.Length > 0)
                        {
                            _GenericPersonIdentification1 = FillToGenericPersonIdentification1(this._Header.Identification, this._Header.Code, ItemChoiceType.Cd);
                        }
                        else
                        {
                            _GenericPersonIdentification1 = FillToGenericPersonIdentification1(this._Header.Identification, this._Header.Owner, ItemChoiceType.Prtry);
                        }
                    }
                    // Reached with null on the conflict path and when neither Code nor Owner is
                    // non-empty. A bare entry is created so that Id and Issr can still be set.
                    if (_GenericPersonIdentification1 == null)
                    {
                        _GenericPersonIdentification1 = new GenericPersonIdentification1();
                    }
                    // Id is assigned again even when the three-argument helper already set it.
                    // Issr is only set here, because that helper has no issuer parameter.
                    _GenericPersonIdentification1.Id = this._Header.Identification;
                    _GenericPersonIdentification1.Issr = this._Header.Issuer;
                    return _GenericPersonIdentification1;
                }
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericPersonIdentification1List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericPersonIdentification1List").ToString(), "SEPA");
            }
        }
        #endregion

        #endregion

        #region Body

        #region PaymentInstruction 29

        /// <summary>
        /// Maps each payment information entry to one PaymentInstruction29 and appends it to the
        /// given list, or to a new list. The caller always passes null from a fresh root. It
        /// returns null instead of an empty list, so PmtInf is omitted when nothing qualifies.
        /// </summary>
        List<PaymentInstruction29> FillToPaymentInstruction29(List<PaymentInstruction29> _PaymentInstruction29List, List<IPaymentInformation> _PaymentInformationList)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentInstruction29").ToString(), "SEPA");
                List<PaymentInstruction29> _Result = null;
                if (_PaymentInstruction29List == null)
                {
                    _Result = new List<PaymentInstruction29>();
                }
                else
                {
                    _Result = _PaymentInstruction29List;
                }
                PaymentInstruction29 _PaymentInstruction29 = null;
                // The loop variable is the concrete PaymentInformation type, so C# casts each
                // IPaymentInformation. An entry of any other implementing type throws
                // InvalidCastException and fails the whole Process.
                foreach (PaymentInformation _PaymentInformation in _PaymentInformationList)
                {
                    _PaymentInstruction29 = new PaymentInstruction29();
                    // An entry is kept when any scalar or child node has data, and also whenever
                    // its transaction list is empty. So an entry with no fields and zero
                    // transactions is still added, while an entry with no fields but some
                    // transactions is skipped. The child fill methods run here for the test and
                    // again below.
                    if (_PaymentInformation.PaymentInformationIdentification != null || _PaymentInformation.PaymentMethod != null || _PaymentInformation.NumberOfTransactions != null || FillToPaymentTypeInformation29(_PaymentInstruction29.PmtTpInf, _PaymentInformation) != null || FillToPartyIdentification135_2(_PaymentInstruction29.Cdtr, _PaymentInformation) != null || FillToCashAccount38(_PaymentInstruction29.CdtrAcct, _PaymentInformation) != null || FillToBranchAndFinancialInstitutionIdentification6(_PaymentInstruction29.CdtrAgt, _PaymentInformation.CreditorAgentBICFI, _PaymentInformation.CreditorAgentOtherBICFI) != null || _PaymentInformation.ChargeBearer != null || FillToPartyIdentification135(_PaymentInstruction29.CdtrSchmeId, _PaymentInformation) != null || _PaymentInformation.DirectDebitTransactionInformationList.Count <= 0)
                    {
                        bool _BoolToSpecified = false;
                        _PaymentInstruction29.PmtInfId = _PaymentInformation.PaymentInformationIdentification;
                        // Common.FillCode converts the text to the enum, with DD passed as the
                        // fallback value. The Specified flag it reports is not used for PmtMtd,
                        // which has no such flag in this mapping.
                        _PaymentInstruction29.PmtMtd = (PaymentMethod2Code)CallaBex.ERP.SEPA.Common.FillCode(_PaymentInformation.PaymentMethod, typeof(PaymentMethod2Code), PaymentMethod2Code.DD, ref _BoolToSpecified);
                        _PaymentInstruction29.BtchBookg = _PaymentInformation.BatchBooking;
                        // BtchBookgSpecified is always true, so BtchBookg is written even when
                        // BatchBooking is false.
                        _PaymentInstruction29.BtchBookgSpecified = true;
                        _PaymentInstruction29.NbOfTxs = _PaymentInformation.NumberOfTransactions;
                        if (_PaymentInformation.ControlSum != decimal.MinValue)
                        {
                            _PaymentInstruction29.CtrlSum = _PaymentInformation.ControlSum;
                            _PaymentInstruction29.CtrlSumSpecified = true;
                        }
                        _PaymentInstruction29.PmtTpInf = FillToPaymentTypeInformation29(_PaymentInstruction29.PmtTpInf, _PaymentInformation);
                        _PaymentInstruction29.ReqdColltnDt = _PaymentInformation.RequestCollectionDate;
                        _PaymentInstruction29.Cdtr = FillToPartyIdentification135_2(_PaymentInstruction29.Cdtr, _PaymentInformation);
                        _PaymentInstruction29.CdtrAcct = FillToCashAccount38(_PaymentInstruction29.CdtrAcct, _PaymentInformation);
                        _PaymentInstruction29.CdtrAgt = FillToBranchAndFinancialInstitutionIdentification6(_PaymentInstruction29.CdtrAgt, _PaymentInformation.CreditorAgentBICFI, _PaymentInformation.CreditorAgentOtherBICFI);
                        if (_PaymentInformation.ChargeBearer != null)
                        {
                            // _BoolToSpecified is shared with the PmtMtd call above.
                            // ChrgBrSpecified takes whatever this second FillCode call leaves in
                            // it, and ChrgBr is only touched when a charge bearer text exists.
                            _PaymentInstruction29.ChrgBr = (ChargeBearerType1Code)Common.FillCode(_PaymentInformation.ChargeBearer, typeof(ChargeBearerType1Code), ChargeBearerType1Code.SLEV, ref _BoolToSpecified);
                            _PaymentInstruction29.ChrgBrSpecified = _BoolToSpecified;
                        }
                        // This overload builds the creditor scheme identification only from
                        // CredSchIdentOtherId and CredSchIdentOtherOwner, with the owner as a
                        // Prtry scheme name.
                        _PaymentInstruction29.CdtrSchmeId = FillToPartyIdentification135(_PaymentInstruction29.CdtrSchmeId, _PaymentInformation);
                        if (_PaymentInformation.DirectDebitTransactionInformationList.Count > 0)
                        {
                            _PaymentInstruction29.DrctDbtTxInf = new List<DirectDebitTransactionInformation23>();
                            // Each transaction is again cast to a concrete type.
                            // FillToDirectDebitTransactionInformation23 can return null, and such
                            // a null is added to DrctDbtTx as it is.
                            foreach (DirectDebitTransactionInformation _DirectDebitTransactionInformation in _PaymentInformation.DirectDebitTransactionInformationList)
                            {
                                _PaymentInstruction29.DrctDbtTxInf.Add(FillToDirectDebitTransactionInformation23(_DirectDebitTransactionInformation));
                            }
                        }
                        _Result.Add(_PaymentInstruction29);
                    }
                    _PaymentInstruction29 = null;
                }
                // An empty result becomes null so that the serializer writes no PmtInf element.
                if (_Result.Count == 0)
                {
                    _Result = null;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentInstruction29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentInstruction29").ToString(), "SEPA");
            }
        }
        #endregion

        #region PaymentTypeInformation 29
        /// <summary>
        /// Builds the payment type block, made of service level, local instrument, sequence type
        /// and category purpose. It returns null only when all seven source strings are null.
        /// </summary>
        PaymentTypeInformation29 FillToPaymentTypeInformation29(PaymentTypeInformation29 _PaymentTypeInformation29, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentTypeInformation29").ToString(), "SEPA");
                PaymentTypeInformation29 _Result = null;
                if (_PaymentTypeInformation29 == null)
                {
                    _Result = new PaymentTypeInformation29();
                }
                else
                {
                    _Result = _PaymentTypeInformation29;
                }
                if (_PaymentInformation.PaymentCode == null && _PaymentInformation.PaymentOwner == null && _PaymentInformation.LocalInstrumentCode == null && _PaymentInformation.LocalInstrumentOwner == null && _PaymentInformation.SequenceType == null && _PaymentInformation.PurposeCode == null && _PaymentInformation.PurposeOwner == null)
                {
                    _Result = null;
                }
                else
                {
                    bool _BoolToSpecified = false;
                    // Unlike the other code/owner pairs, service level accepts both. Example:
                    // PaymentCode "A" and PaymentOwner "B" give a two-element SvcLvl array [Cd A,
                    // Prtry B], because each call appends to the array returned by the previous
                    // one.
                    if ((_PaymentInformation.PaymentCode != null && _PaymentInformation.PaymentCode.Length > 0) || (_PaymentInformation.PaymentOwner != null && _PaymentInformation.PaymentOwner.Length > 0))
                    {
                        if (_PaymentInformation.PaymentCode != null && _PaymentInformation.PaymentCode.Length > 0)
                        {
                            _Result.SvcLvl = FillToServiceLevel8Choice(_Result.SvcLvl, ItemChoiceType4.Cd, _PaymentInformation.PaymentCode);
                        }
                        if (_PaymentInformation.PaymentOwner != null && _PaymentInformation.PaymentOwner.Length > 0)
                        {
                            _Result.SvcLvl = FillToServiceLevel8Choice(_Result.SvcLvl, ItemChoiceType4.Prtry, _PaymentInformation.PaymentOwner);
                        }
                    }
                    // Local instrument code and owner are mutually exclusive. Both non-empty logs
                    // an error and leaves LclInstrm unset, and otherwise the code takes precedence
                    // over the owner.
                    if (_PaymentInformation.LocalInstrumentCode != null && _PaymentInformation.LocalInstrumentCode.Length > 0 && _PaymentInformation.LocalInstrumentOwner != null && _PaymentInformation.LocalInstrumentOwner.Length > 0)
                    {
                        Logging.Error(new Exception(Properties.Resources.MsgLocalInstrumentCodeOrPropietary), "SEPA");
                    }
                    else if ((_PaymentInformation.LocalInstrumentCode != null && _PaymentInformation.LocalInstrumentCode.Length > 0))
                    {
                        _Result.LclInstrm = FillToLocalInstrument2Choice(_Result.LclInstrm, ItemChoiceType5.Cd, _PaymentInformation.LocalInstrumentCode);
                    }
                    else if ((_PaymentInformation.LocalInstrumentOwner != null && _PaymentInformation.LocalInstrumentOwner.Length > 0))
                    {
                        _Result.LclInstrm = FillToLocalInstrument2Choice(_Result.LclInstrm, ItemChoiceType5.Prtry, _PaymentInformation.LocalInstrumentOwner);
                    }
                    // FillCode is called even when SequenceType is null, with FRST passed as the
                    // fallback. SeqTpSpecified follows the flag FillCode returns and decides
                    // whether SeqTp is written.
                    _Result.SeqTp = (SequenceType3Code)Common.FillCode(_PaymentInformation.SequenceType, typeof(SequenceType3Code), SequenceType3Code.FRST, ref _BoolToSpecified);
                    _Result.SeqTpSpecified = _BoolToSpecified;
                    // Category purpose follows the same rule as the organisation scheme name: both
                    // values present logs an error, and otherwise Code wins over Owner.
                    if (_PaymentInformation.PurposeCode != null && _PaymentInformation.PurposeCode.Length > 0 && _PaymentInformation.PurposeOwner != null && _PaymentInformation.PurposeOwner.Length > 0)
                    {
                        Logging.Error(new Exception(Properties.Resources.MsgPurposeCodeOrOwner), "SEPA");
                    }
                    else if ((_PaymentInformation.PurposeCode != null && _PaymentInformation.PurposeCode.Length > 0) || (_PaymentInformation.PurposeOwner != null && _PaymentInformation.PurposeOwner.Length > 0))
                    {
                        if (_PaymentInformation.PurposeCode != null && _PaymentInformation.PurposeCode.Length > 0)
                        {
                            _Result.CtgyPurp = FillToCategoryPurpose1Choice(_Result.CtgyPurp, ItemChoiceType6.Cd, _PaymentInformation.PurposeCode);
                        }
                        else
                        {
                            _Result.CtgyPurp = FillToCategoryPurpose1Choice(_Result.CtgyPurp, ItemChoiceType6.Prtry, _PaymentInformation.PurposeOwner);
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentTypeInformation29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentTypeInformation29").ToString(), "SEPA");
            }
        }
        #endregion

        #region ServiceLevel8Choice[] FillToServiceLevel8Choice(...)
        /// <summary>
        /// Appends one service level entry to a copy of the given array and returns the new array.
        /// The input array is not modified. With a null or empty item it returns the input
        /// unchanged, which may be null.
        /// </summary>
        ServiceLevel8Choice[] FillToServiceLevel8Choice(ServiceLevel8Choice[] _ServiceLevel8Choice, ItemChoiceType4 _ItemChoiceType, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");
                if (_Item == null || _Item.Length == 0)
                {
                    return _ServiceLevel8Choice;
                }
                // Arrays cannot grow, so the existing entries are copied into a list, the new one
                // is appended and a fresh array is returned. Callers must store the return value
                // to keep the addition.
                List<ServiceLevel8Choice> _ServiceLevel8Choice_ = new List<ServiceLevel8Choice>();
                if (_ServiceLevel8Choice != null)
                {
                    _ServiceLevel8Choice_.AddRange(_ServiceLevel8Choice);
                }
                ServiceLevel8Choice item = new ServiceLevel8Choice();
                item.ItemElementName = _ItemChoiceType;
                item.Item = _Item;
                _ServiceLevel8Choice_.Add(item);
                return _ServiceLevel8Choice_.ToArray();
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToServiceLevel8Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region LocalInstrument2Choice FillLocalInstrument2Choice(...)
        /// <summary>
        /// Sets the code-or-proprietary item of a local instrument. It returns null only for a null
        /// item, and callers here pass only non-empty values.
        /// </summary>
        LocalInstrument2Choice FillToLocalInstrument2Choice(LocalInstrument2Choice _LocalInstrument2Choice, ItemChoiceType5 _ItemChoiceType, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");
                LocalInstrument2Choice _Result = null;
                if (_LocalInstrument2Choice == null)
                {
                    _Result = new LocalInstrument2Choice();
                }
                else
                {
                    _Result = _LocalInstrument2Choice;
                }
                // An empty string is not null and would be stored. The callers in this class
                // filter empties out before calling.
                if (_Item == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.ItemElementName = _ItemChoiceType;
                    _Result.Item = _Item;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToLocalInstrument2Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region CategoryPurpose1Choice FillToCategoryPurpose1Choice(...)
        /// <summary>
        /// Same pattern as FillToLocalInstrument2Choice, but for category purpose: null for a null
        /// item, otherwise the item and its element kind are set on the node.
        /// </summary>
        CategoryPurpose1Choice FillToCategoryPurpose1Choice(CategoryPurpose1Choice _CategoryPurpose1Choice, ItemChoiceType6 _ItemChoiceType, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");
                CategoryPurpose1Choice _Result = null;
                if (_CategoryPurpose1Choice == null)
                {
                    _Result = new CategoryPurpose1Choice();
                }
                else
                {
                    _Result = _CategoryPurpose1Choice;
                }
                if (_Item == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.ItemElementName = _ItemChoiceType;
                    _Result.Item = _Item;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCategoryPurpose1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135_2 FillToPartyIdentification135_2(...)

        /// <summary>
        /// Builds the creditor party from payment information. It is kept when CreditorName is set
        /// or the postal address is non-null, and no identification is filled here.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_2(PartyIdentification135 _PartyIdentification135, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                if (_PaymentInformation.CreditorName == null && FillToPostalAddress24(_Result.PstlAdr, _PaymentInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Nm = _PaymentInformation.CreditorName;
                    _Result.PstlAdr = FillToPostalAddress24(_Result.PstlAdr, _PaymentInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");
            }
        }

        #endregion

        #region PostalAddress24 FillToPostalAddress24(...)

        /// <summary>
        /// Copies the creditor address fields of a payment information entry. The address is kept
        /// when Ctry is set or Common.GenerateCorrectArrayToList returns a non-null list for
        /// CreditorAddressLine.
        /// </summary>
        PostalAddress24 FillToPostalAddress24(PostalAddress24 _PostalAddress24, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress24").ToString(), "SEPA");
                PostalAddress24 _Result = null;
                if (_PostalAddress24 == null)
                {
                    _Result = new PostalAddress24();
                }
                else
                {
                    _Result = _PostalAddress24;
                }
                // Only Ctry and the address lines decide whether the node is kept. Street, town or
                // postcode without either of them produce no address.
                if (_PaymentInformation.Ctry == null && Common.GenerateCorrectArrayToList(_PaymentInformation.CreditorAddressLine) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Dept = _PaymentInformation.Dept;
                    _Result.SubDept = _PaymentInformation.SubDept;
                    _Result.StrtNm = _PaymentInformation.StrtNm;
                    _Result.BldgNb = _PaymentInformation.BldgNb;
                    _Result.BldgNm = _PaymentInformation.BldgNm;
                    _Result.Ctry = _PaymentInformation.Ctry;
                    _Result.Flr = _PaymentInformation.Flr;
                    _Result.PstBx = _PaymentInformation.PstBx;
                    _Result.Room = _PaymentInformation.Room;
                    _Result.PstCd = _PaymentInformation.PstCd;
                    _Result.TwnNm = _PaymentInformation.TwnNm;
                    _Result.TwnLctnNm = _PaymentInformation.TwnLctnNm;
                    _Result.DstrctNm = _PaymentInformation.DstrctNm;
                    _Result.CtrySubDvsn = _PaymentInformation.CtrySubDvsn;
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_PaymentInformation.CreditorAddressLine);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress24()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress24").ToString(), "SEPA");
            }
        }
        #endregion

        #region CashAccount38 FillToCashAccount38(...)

        /// <summary>
        /// Creditor account for a payment instruction. It is kept when either IBAN or currency is
        /// non-null.
        /// </summary>
        CashAccount38 FillToCashAccount38(CashAccount38 _CashAccount38, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCashAccount38").ToString(), "SEPA");
                CashAccount38 _Result = null;
                if (_CashAccount38 == null)
                {
                    _Result = new CashAccount38();
                }
                else
                {
                    _Result = _CashAccount38;
                }
                // A currency alone keeps the account. The Id is then null, because
                // FillToAccountIdentification4Choice returns null for an empty IBAN when no other
                // id is given.
                if (_PaymentInformation.CreditorAccountIBAN == null && _PaymentInformation.Currency == null)
                {
                    _Result = null;
                }
                else
                {
                    // Passing null as the other id means only an IBAN can identify the creditor
                    // account on this path.
                    _Result.Id = FillToAccountIdentification4Choice(_Result.Id, _PaymentInformation.CreditorAccountIBAN, null);
                    _Result.Ccy = _PaymentInformation.Currency;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillCashAccount38()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCashAccount38").ToString(), "SEPA");
            }
        }
        #endregion

        #region BranchAndFinancialInstitutionIdentification6 FillToBranchAndFinancialInstitutionIdentification6(...)

        /// <summary>
        /// Wraps a financial institution identification for the creditor agent or the debtor agent.
        /// It is kept exactly when FillToFinancialInstitutionIdentification18 returns non-null for
        /// the same BIC and other identifier.
        /// </summary>
        BranchAndFinancialInstitutionIdentification6 FillToBranchAndFinancialInstitutionIdentification6(BranchAndFinancialInstitutionIdentification6 _BranchAndFinancialInstitutionIdentification6, string _BICFI, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToBranchAndFinancialInstitutionIdentification6").ToString(), "SEPA");
                BranchAndFinancialInstitutionIdentification6 _Result = null;
                if (_BranchAndFinancialInstitutionIdentification6 == null)
                {
                    _Result = new BranchAndFinancialInstitutionIdentification6();
                }
                else
                {
                    _Result = _BranchAndFinancialInstitutionIdentification6;
                }
                // The inner fill runs twice, once for the test and once for the assignment. The
                // result depends only on the arguments, so both runs give equal content.
                if (FillToFinancialInstitutionIdentification18(_Result.FinInstnId, _BICFI, _OtherBICFI) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.FinInstnId = FillToFinancialInstitutionIdentification18(_Result.FinInstnId, _BICFI, _OtherBICFI);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToBranchAndFinancialInstitutionIdentification6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToBranchAndFinancialInstitutionIdentification6").ToString(), "SEPA");
            }
        }
        #endregion

        #region FinancialInstitutionIdentification18 FillToFinancialInstitutionIdentification18(...)

        /// <summary>
        /// Sets BICFI and the Othr identification. It is kept when the BIC string is non-null or an
        /// IOtherBICFI object is given.
        /// </summary>
        FinancialInstitutionIdentification18 FillToFinancialInstitutionIdentification18(FinancialInstitutionIdentification18 _FinancialInstitutionIdentification18, string _BICFI, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToFinancialInstitutionIdentification18").ToString(), "SEPA");
                FinancialInstitutionIdentification18 _Result = null;
                if (_FinancialInstitutionIdentification18 == null)
                {
                    _Result = new FinancialInstitutionIdentification18();
                }
                else
                {
                    _Result = _FinancialInstitutionIdentification18;
                }
                // Both values can be written together. Example: BIC "ABC" with a non-null other
                // object gives BICFI ABC and an Othr Id taken from OtherId.
                if (_BICFI == null && FillToGenericFinancialIdentification1(_Result.Othr, _OtherBICFI) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.BICFI = _BICFI;
                    _Result.Othr = FillToGenericFinancialIdentification1(_Result.Othr, _OtherBICFI);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToFinancialInstitutionIdentification18()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToFinancialInstitutionIdentification18").ToString(), "SEPA");
            }
        }
        #endregion

        #region GenericFinancialIdentification1 FillToGenericFinancialIdentification1(...)

        /// <summary>
        /// Returns null when no IOtherBICFI object is given. Otherwise it copies OtherId into Id,
        /// even when OtherId itself is null.
        /// </summary>
        GenericFinancialIdentification1 FillToGenericFinancialIdentification1(GenericFinancialIdentification1 _GenericFinancialIdentification1, IOtherBICFI _OtherBIC)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
                GenericFinancialIdentification1 _Result = null;
                if (_GenericFinancialIdentification1 == null)
                {
                    _Result = new GenericFinancialIdentification1();
                }
                else
                {
                    _Result = _GenericFinancialIdentification1;
                }
                // The test is on the object, not on its OtherId, so an IOtherBICFI with a null
                // OtherId still yields an Othr node with a null Id.
                if (_OtherBIC == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Id = _OtherBIC.OtherId;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericFinancialIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135 FillToPartyIdentification135(...)

        /// <summary>
        /// Builds the creditor scheme identification for a payment instruction. It carries an Id
        /// only, with no name, and is kept when FillToParty38Choice finds data.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135(PartyIdentification135 _PartyIdentification135, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                if (FillToParty38Choice(_Result.Id, _PaymentInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Id = FillToParty38Choice(_Result.Id, _PaymentInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
            }
        }
        #endregion

        #region Party38Choice FillToParty38Choice(...)

        /// <summary>
        /// Always fills the person branch of the choice for payment-level scheme identification. No
        /// organisation alternative exists on this path.
        /// </summary>
        Party38Choice FillToParty38Choice(Party38Choice _Party38Choice, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty38Choice").ToString(), "SEPA");
                Party38Choice _Result = null;
                if (_Party38Choice == null)
                {
                    _Result = new Party38Choice();
                }
                else
                {
                    _Result = _Party38Choice;
                }
                if (FillToPersonIdentification13((PersonIdentification13)_Result.Item, _PaymentInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Item = FillToPersonIdentification13((PersonIdentification13)_Result.Item, _PaymentInformation);
                }
                // Here the finish message is logged inside the try rather than in a finally block.
                // When an exception propagates, only the error line is written.
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty38Choice").ToString(), "SEPA");
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice()");
                throw;
            }
        }
        #endregion

        #region PersonIdentification13 FillToPersonIdentification13(...)

        /// <summary>
        /// Builds a person identification whose single Othr entry comes from CredSchIdentOtherId
        /// and CredSchIdentOtherOwner, with the owner as a Prtry scheme name.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13(PersonIdentification13 _PersonIdentification13, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
                PersonIdentification13 _Result = null;
                if (_PersonIdentification13 == null)
                {
                    _Result = new PersonIdentification13();
                }
                else
                {
                    _Result = _PersonIdentification13;
                }
                // The three-argument helper returns null only when both values are null. So either
                // value alone is enough to keep this node, and Othr is replaced with a new
                // one-entry list.
                if (FillToGenericPersonIdentification1(_PaymentInformation.CredSchIdentOtherId, _PaymentInformation.CredSchIdentOtherOwner, ItemChoiceType.Prtry) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Othr = new List<GenericPersonIdentification1>();
                    _Result.Othr.Add(FillToGenericPersonIdentification1(_PaymentInformation.CredSchIdentOtherId, _PaymentInformation.CredSchIdentOtherOwner, ItemChoiceType.Prtry));
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
            }
        }
        #endregion

        #region DirectDebitTransactionInformation23 FillToDirectDebitTransactionInformation23(...)

        /// <summary>
        /// Maps one transaction. It returns null only when every part is empty and there is also no
        /// usable remittance information.
        /// </summary>
        DirectDebitTransactionInformation23 FillToDirectDebitTransactionInformation23(IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToDirectDebitTransactionInformation23").ToString(), "SEPA");
                // Despite its name, _AllNull becomes true when something was filled and the
                // transaction should be returned, and stays false when nothing was.
                bool _AllNull = false;
                DirectDebitTransactionInformation23 _DirectDebitTransactionInformation23 = new DirectDebitTransactionInformation23();
                // Each child fill method runs here once as a test and again in the else branch. A
                // child that logs an error, such as a code-and-owner conflict, logs it on both
                // runs.
                if (FillToPaymentIdentification6(_DirectDebitTransactionInformation23.PmtId, _DirectDebitTransactionInformation) == null && FillToActiveOrHistoricCurrencyAndAmount(_DirectDebitTransactionInformation23.InstdAmt, _DirectDebitTransactionInformation.InstructedAmountCcy, _DirectDebitTransactionInformation.InstructedAmount) == null && _DirectDebitTransactionInformation.ChargeBearer == null && FillToDirectDebitTransaction10(_DirectDebitTransactionInformation23.DrctDbtTx, _DirectDebitTransactionInformation) == null && FillToBranchAndFinancialInstitutionIdentification6(_DirectDebitTransactionInformation23.DbtrAgt, _DirectDebitTransactionInformation.DebtorAgentBICFI, _DirectDebitTransactionInformation.DebtorAgentOtherBICFI) == null && FillToPartyIdentification135_3(_DirectDebitTransactionInformation23.Dbtr, _DirectDebitTransactionInformation) == null && FillToCashAccount38(_DirectDebitTransactionInformation23.DbtrAcct, _DirectDebitTransactionInformation.DebtorIBAN, null) == null && FillToPartyIdentification135_4(_DirectDebitTransactionInformation23.UltmtDbtr, _DirectDebitTransactionInformation) == null && FillToPurpose2Choice(_DirectDebitTransactionInformation23.Purp, _DirectDebitTransactionInformation) == null)
                {
                    _AllNull = false;
                }
                else
                {
                    bool _BoolToSpecified = false;
                    // From here on every child is assigned, and each one may be null. A
                    // transaction with, for example, only an EndToEndIdentification gets PmtId and
                    // leaves the other elements out.
                    _AllNull = true;
                    _DirectDebitTransactionInformation23.PmtId = FillToPaymentIdentification6(_DirectDebitTransactionInformation23.PmtId, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation23.InstdAmt = FillToActiveOrHistoricCurrencyAndAmount(_DirectDebitTransactionInformation23.InstdAmt, _DirectDebitTransactionInformation.InstructedAmountCcy, _DirectDebitTransactionInformation.InstructedAmount);
                    if (_DirectDebitTransactionInformation.ChargeBearer != null)
                    {
                        _DirectDebitTransactionInformation23.ChrgBr = (ChargeBearerType1Code)CallaBex.ERP.SEPA.Common.FillCode(_DirectDebitTransactionInformation.ChargeBearer, typeof(ChargeBearerType1Code), ChargeBearerType1Code.SLEV, ref _BoolToSpecified);
                        _DirectDebitTransactionInformation23.ChrgBrSpecified = _BoolToSpecified;
                    }
                    _DirectDebitTransactionInformation23.DrctDbtTx = FillToDirectDebitTransaction10(_DirectDebitTransactionInformation23.DrctDbtTx, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation23.DbtrAgt = FillToBranchAndFinancialInstitutionIdentification6(_DirectDebitTransactionInformation23.DbtrAgt, _DirectDebitTransactionInformation.DebtorAgentBICFI, _DirectDebitTransactionInformation.DebtorAgentOtherBICFI);
                    _DirectDebitTransactionInformation23.Dbtr = FillToPartyIdentification135_3(_DirectDebitTransactionInformation23.Dbtr, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation23.DbtrAcct = FillToCashAccount38(_DirectDebitTransactionInformation23.DbtrAcct, _DirectDebitTransactionInformation.DebtorIBAN, null);
                    _DirectDebitTransactionInformation23.UltmtDbtr = FillToPartyIdentification135_4(_DirectDebitTransactionInformation23.UltmtDbtr, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation23.Purp = FillToPurpose2Choice(_DirectDebitTransactionInformation23.Purp, _DirectDebitTransactionInformation);
                }
                // Remittance is handled apart from the other parts. A transaction with nothing but
                // remittance data is still returned, with only RmtInf set. The interface value is
                // cast to the concrete RemmittanceInformation type, and any other implementing
                // type throws.
                if (_DirectDebitTransactionInformation.RemmittanceInformation != null)
                {
                    if (FillToRemittanceInformation16(_DirectDebitTransactionInformation23.RmtInf, (RemmittanceInformation)_DirectDebitTransactionInformation.RemmittanceInformation) != null)
                    {
                        _DirectDebitTransactionInformation23.RmtInf = FillToRemittanceInformation16(_DirectDebitTransactionInformation23.RmtInf, (RemmittanceInformation)_DirectDebitTransactionInformation.RemmittanceInformation);
                        _AllNull = true;
                    }
                }
                // Example: every other part empty and a remittance selector of "NEST" with empty
                // text. FillToRemittanceInformation16 still returns a node, so the transaction is
                // returned with an RmtInf that has neither Ustrd nor Strd.
                if (_AllNull)
                {
                    return _DirectDebitTransactionInformation23;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillDirectDebitTransactionInformation23()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToDirectDebitTransactionInformation23").ToString(), "SEPA");
            }
        }
        #endregion

        #region PaymentIdentification6 FillToPaymentIdentification6(...)

        /// <summary>
        /// Payment identification is kept when either the instruction identification or the
        /// end-to-end identification is set, and both are copied as they are.
        /// </summary>
        PaymentIdentification6 FillToPaymentIdentification6(PaymentIdentification6 _PaymentIdentification6, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentIdentification6").ToString(), "SEPA");
                PaymentIdentification6 _Result = null;
                if (_PaymentIdentification6 == null)
                {
                    _Result = new PaymentIdentification6();
                }
                else
                {
                    _Result = _PaymentIdentification6;
                }
                if (_DirectDebitTransactionInformation.InstructionIdentification == null && _DirectDebitTransactionInformation.EndToEndIdentification == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.InstrId = _DirectDebitTransactionInformation.InstructionIdentification;
                    _Result.EndToEndId = _DirectDebitTransactionInformation.EndToEndIdentification;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentIdentification6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentIdentification6").ToString(), "SEPA");
            }
        }
        #endregion

        #region DirectDebitTransaction10 FillToDirectDebitTransaction10(...)

        /// <summary>
        /// Holds the mandate data and the creditor scheme identification of one transaction. It is
        /// dropped only when both are null.
        /// </summary>
        DirectDebitTransaction10 FillToDirectDebitTransaction10(DirectDebitTransaction10 _DirectDebitTransaction10, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToDirectDebitTransaction10").ToString(), "SEPA");
                DirectDebitTransaction10 _Result = null;
                if (_DirectDebitTransaction10 == null)
                {
                    _Result = new DirectDebitTransaction10();
                }
                else
                {
                    _Result = _DirectDebitTransaction10;
                }
                // The transaction overload FillToPartyIdentification135_2 goes through
                // FillToParty38Choice_2. That path uses CredSchdentOthIdentification and
                // CredSchdentOthOwner, not the payment-level creditor scheme fields.
                if (FillToMandateRelatedInformation14(_Result.MndtRltdInf, _DirectDebitTransactionInformation) == null && FillToPartyIdentification135_2(_Result.CdtrSchmeId, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.MndtRltdInf = FillToMandateRelatedInformation14(_Result.MndtRltdInf, _DirectDebitTransactionInformation);
                    _Result.CdtrSchmeId = FillToPartyIdentification135_2(_Result.CdtrSchmeId, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToDirectDebitTransaction10()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToDirectDebitTransaction10").ToString(), "SEPA");
            }
        }
        #endregion

        #region MandateRelatedInformation14 FillToMandateRelatedInformation14(...)

        /// <summary>
        /// Builds the mandate block. It is kept when a mandate id, amendment details or an
        /// electronic signature exist, and then the signature date and amendment flag are always
        /// written.
        /// </summary>
        MandateRelatedInformation14 FillToMandateRelatedInformation14(MandateRelatedInformation14 _MandateRelatedInformation14, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToMandateRelatedInformation14").ToString(), "SEPA");
                // The three mandate values are logged before the emptiness test, so they appear in
                // the log even for transactions without a mandate.
                Logging.Info("Parameter DirectDebitTransactionInformation.MandateIdentification", _DirectDebitTransactionInformation.MandateIdentification);
                Logging.Info("Parameter DirectDebitTransactionInformation.DateOfSignature", _DirectDebitTransactionInformation.DateOfSignature.ToString());
                Logging.Info("Parameter DirectDebitTransactionInformation.AmendmentIndicator", _DirectDebitTransactionInformation.AmendmentIndicator.ToString());
                MandateRelatedInformation14 _Result = null;
                if (_MandateRelatedInformation14 == null)
                {
                    _Result = new MandateRelatedInformation14();
                }
                else
                {
                    _Result = _MandateRelatedInformation14;
                }
                // Only these three values decide whether the node is kept. A signature date
                // without a mandate id, amendment details or signature produces no mandate block.
                if (_DirectDebitTransactionInformation.MandateIdentification == null && FillToAmendmentInformationDetails13(_Result.AmdmntInfDtls, _DirectDebitTransactionInformation) == null && _DirectDebitTransactionInformation.ElectronicSignature == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.MndtId = _DirectDebitTransactionInformation.MandateIdentification;
                    _Result.DtOfSgntr = _DirectDebitTransactionInformation.DateOfSignature;
                    // Both Specified flags are forced to true. A DateOfSignature left at its
                    // default is written as that date, and AmendmentIndicator is written even when
                    // false.
                    _Result.DtOfSgntrSpecified = true;
                    _Result.AmdmntInd = _DirectDebitTransactionInformation.AmendmentIndicator;
                    _Result.AmdmntIndSpecified = true;
                    _Result.AmdmntInfDtls = FillToAmendmentInformationDetails13(_Result.AmdmntInfDtls, _DirectDebitTransactionInformation);
                    _Result.ElctrncSgntr = _DirectDebitTransactionInformation.ElectronicSignature;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToMandateRelatedInformation14()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToMandateRelatedInformation14").ToString(), "SEPA");
            }
        }
        #endregion

        #region AmendmentInformationDetails13 FillToAmendmentInformationDetails13(...)

        /// <summary>
        /// Collects the original mandate id, the original creditor scheme identification, the
        /// original debtor account and the original debtor agent. It is kept when any one of them
        /// exists.
        /// </summary>
        AmendmentInformationDetails13 FillToAmendmentInformationDetails13(AmendmentInformationDetails13 _AmendmentInformationDetails13, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToAmendmentInformationDetails13").ToString(), "SEPA");
                AmendmentInformationDetails13 _Result = null;
                if (_AmendmentInformationDetails13 == null)
                {
                    _Result = new AmendmentInformationDetails13();
                }
                else
                {
                    _Result = _AmendmentInformationDetails13;
                }
                // Each of the three child fills runs here for the test and again in the else
                // branch. The account call prefers OriginalDebtorAccountIBAN over
                // OriDebtAcctOthIdentification.
                if (_DirectDebitTransactionInformation.OriginalMandateIdentification == null && FillToPartyIdentification135(_Result.OrgnlCdtrSchmeId, _DirectDebitTransactionInformation) == null
                    && FillToCashAccount38(_Result.OrgnlDbtrAcct, _DirectDebitTransactionInformation.OriginalDebtorAccountIBAN, _DirectDebitTransactionInformation.OriDebtAcctOthIdentification) == null
                    && FillToBranchAndFinancialInstitutionIdentification6(_Result.OrgnlDbtrAgt, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.OrgnlMndtId = _DirectDebitTransactionInformation.OriginalMandateIdentification;
                    _Result.OrgnlCdtrSchmeId = FillToPartyIdentification135(_Result.OrgnlCdtrSchmeId, _DirectDebitTransactionInformation);
                    _Result.OrgnlDbtrAcct = FillToCashAccount38(_Result.OrgnlDbtrAcct, _DirectDebitTransactionInformation.OriginalDebtorAccountIBAN, _DirectDebitTransactionInformation.OriDebtAcctOthIdentification);
                    _Result.OrgnlDbtrAgt = FillToBranchAndFinancialInstitutionIdentification6(_Result.OrgnlDbtrAgt, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToAmendmentInformationDetails13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToAmendmentInformationDetails13").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135 FillToPartyIdentification135(...)

        /// <summary>
        /// Original creditor scheme identification. It is kept when OrigCredSchIdentName is set or
        /// the person-based Id chain finds OrigCredSchIdOtherIdent or OrigCredSchIdOtherOwner.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135(PartyIdentification135 _PartyIdentification135, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                if (_DirectDebitTransactionInformation.OrigCredSchIdentName == null && FillToParty38Choice(_Result.Id, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Nm = _DirectDebitTransactionInformation.OrigCredSchIdentName;
                    _Result.Id = FillToParty38Choice(_Result.Id, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
            }
        }
        #endregion

        #region Party38Choice FillToParty38Choice(...)

        /// <summary>
        /// Transaction overload of the choice. It always fills the person branch from the original
        /// creditor scheme fields through FillToPersonIdentification13.
        /// </summary>
        Party38Choice FillToParty38Choice(Party38Choice _Party38Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty38Choice").ToString(), "SEPA");
                Party38Choice _Result = null;
                if (_Party38Choice == null)
                {
                    _Result = new Party38Choice();
                }
                else
                {
                    _Result = _Party38Choice;
                }
                if (FillToPersonIdentification13((PersonIdentification13)_Result.Item, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Item = FillToPersonIdentification13((PersonIdentification13)_Result.Item, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty38Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region PersonIdentification13 FillToPersonIdentification13(...)

        /// <summary>
        /// Wraps the single generic identification from FillToGenericPersonIdentification1 for a
        /// transaction in a new one-entry Othr list. It returns null when that identification is
        /// null.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13(PersonIdentification13 _PersonIdentification13, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
                PersonIdentification13 _Result = null;
                if (_PersonIdentification13 == null)
                {
                    _Result = new PersonIdentification13();
                }
                else
                {
                    _Result = _PersonIdentification13;
                }
                if (FillToGenericPersonIdentification1(_DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Othr = new List<GenericPersonIdentification1>();
                    _Result.Othr.Add(FillToGenericPersonIdentification1(_DirectDebitTransactionInformation));
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
            }
        }
        #endregion

        #region GenericPersonIdentification1 FillToGenericPersonIdentification1(...)

        /// <summary>
        /// Uses the original creditor scheme fields. It returns null when both the identifier and
        /// the owner-based scheme name are null, and the owner is always stored as a Prtry scheme
        /// name.
        /// </summary>
        GenericPersonIdentification1 FillToGenericPersonIdentification1(IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");
                // FillToPersonIdentificationSchemeName1Choice returns null exactly when its item
                // is null, so this test reduces to both fields being null.
                if (_DirectDebitTransactionInformation.OrigCredSchIdOtherIdent == null && FillToPersonIdentificationSchemeName1Choice(_DirectDebitTransactionInformation.OrigCredSchIdOtherOwner, ItemChoiceType.Prtry) == null)
                {
                    return null;
                }
                GenericPersonIdentification1 _GenericPersonIdentification1 = new GenericPersonIdentification1();
                _GenericPersonIdentification1.Id = _DirectDebitTransactionInformation.OrigCredSchIdOtherIdent;
                _GenericPersonIdentification1.SchmeNm = FillToPersonIdentificationSchemeName1Choice(_DirectDebitTransactionInformation.OrigCredSchIdOtherOwner, ItemChoiceType.Prtry);
                return _GenericPersonIdentification1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericPersonIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");
            }
        }
        #endregion

        #region BranchAndFinancialInstitutionIdentification6 FillToBranchAndFinancialInstitutionIdentification6(...)

        /// <summary>
        /// Original debtor agent of a transaction. It is kept when
        /// FillToFinancialInstitutionIdentification18 for the transaction finds a BIC or another
        /// identifier.
        /// </summary>
        BranchAndFinancialInstitutionIdentification6 FillToBranchAndFinancialInstitutionIdentification6(BranchAndFinancialInstitutionIdentification6 _BranchAndFinancialInstitutionIdentification6, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToBranchAndFinancialInstitutionIdentification6").ToString(), "SEPA");
                BranchAndFinancialInstitutionIdentification6 _Result = null;
                if (_BranchAndFinancialInstitutionIdentification6 == null)
                {
                    _Result = new BranchAndFinancialInstitutionIdentification6();
                }
                else
                {
                    _Result = _BranchAndFinancialInstitutionIdentification6;
                }
                if (FillToFinancialInstitutionIdentification18(_Result.FinInstnId, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.FinInstnId = FillToFinancialInstitutionIdentification18(_Result.FinInstnId, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToBranchAndFinancialInstitutionIdentification6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToBranchAndFinancialInstitutionIdentification6").ToString(), "SEPA");
            }
        }
        #endregion

        #region FinancialInstitutionIdentification18 FillToFinancialInstitutionIdentification18(...)

        /// <summary>
        /// When OrgnlDbtrAgtBIC is non-empty only BICFI is set and Othr is left as it was.
        /// Otherwise the node depends on OriDebtAgOthIdentification.
        /// </summary>
        FinancialInstitutionIdentification18 FillToFinancialInstitutionIdentification18(FinancialInstitutionIdentification18 _FinancialInstitutionIdentification18, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToFinancialInstitutionIdentification18").ToString(), "SEPA");
                FinancialInstitutionIdentification18 _Result = null;
                if (_FinancialInstitutionIdentification18 == null)
                {
                    _Result = new FinancialInstitutionIdentification18();
                }
                else
                {
                    _Result = _FinancialInstitutionIdentification18;
                }
                // IsNullOrEmpty is used here rather than a null check, so an empty BIC falls
                // through to the other-identification branch.
                if (String.IsNullOrEmpty(_DirectDebitTransactionInformation.OrgnlDbtrAgtBIC))
                {
                    if (FillToGenericFinancialIdentification1(_Result.Othr, _DirectDebitTransactionInformation) == null)
                    {
                        _Result = null;
                    }
                    else
                    {
                        _Result.Othr = FillToGenericFinancialIdentification1(_Result.Othr, _DirectDebitTransactionInformation);
                    }
                }
                else
                {
                    _Result.BICFI = _DirectDebitTransactionInformation.OrgnlDbtrAgtBIC;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToFinancialInstitutionIdentification18()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToFinancialInstitutionIdentification18").ToString(), "SEPA");
            }
        }
        #endregion

        #region GenericFinancialIdentification1 FillToGenericFinancialIdentification1(...)

        /// <summary>
        /// Copies OriDebtAgOthIdentification into Id, or returns null when it is null. An empty
        /// string is kept and written.
        /// </summary>
        GenericFinancialIdentification1 FillToGenericFinancialIdentification1(GenericFinancialIdentification1 _GenericFinancialIdentification1, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
                GenericFinancialIdentification1 _Result = null;
                if (_GenericFinancialIdentification1 == null)
                {
                    _Result = new GenericFinancialIdentification1();
                }
                else
                {
                    _Result = _GenericFinancialIdentification1;
                }
                if (_DirectDebitTransactionInformation.OriDebtAgOthIdentification == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Id = _DirectDebitTransactionInformation.OriDebtAgOthIdentification;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericFinancialIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135 FillPartyIdentification135_2(...)

        /// <summary>
        /// Creditor scheme identification at transaction level, inside DirectDebitTransaction10. It
        /// carries only an Id built through FillToParty38Choice_2.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_2(PartyIdentification135 _PartyIdentification135, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                if (FillToParty38Choice_2(_Result.Id, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Id = FillToParty38Choice_2(_Result.Id, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillPartyIdentification135_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");
            }
        }
        #endregion

        #region Party38Choice FillToParty38Choice_2(...)

        /// <summary>
        /// Always fills the person branch from the transaction's CredSchdentOth fields through
        /// FillToPersonIdentification13_2.
        /// </summary>
        Party38Choice FillToParty38Choice_2(Party38Choice _Party38Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty38Choice_2").ToString(), "SEPA");
                Party38Choice _Result = null;
                if (_Party38Choice == null)
                {
                    _Result = new Party38Choice();
                }
                else
                {
                    _Result = _Party38Choice;
                }
                if (FillToPersonIdentification13_2((PersonIdentification13)_Result.Item, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Item = FillToPersonIdentification13_2((PersonIdentification13)_Result.Item, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty38Choice_2").ToString(), "SEPA");
            }
        }
        #endregion

        #region PersonIdentification13 FillToPersonIdentification13_2(...)

        /// <summary>
        /// Wraps one generic identification built from CredSchdentOthIdentification and
        /// CredSchdentOthOwner, with the owner as a Prtry scheme name. Either value alone keeps the
        /// node.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13_2(PersonIdentification13 _PersonIdentification13, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification13_2").ToString(), "SEPA");
                PersonIdentification13 _Result = null;
                if (_PersonIdentification13 == null)
                {
                    _Result = new PersonIdentification13();
                }
                else
                {
                    _Result = _PersonIdentification13;
                }
                if (FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.CredSchdentOthIdentification, _DirectDebitTransactionInformation.CredSchdentOthOwner, ItemChoiceType.Prtry) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Othr = new List<GenericPersonIdentification1>();
                    _Result.Othr.Add(FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.CredSchdentOthIdentification, _DirectDebitTransactionInformation.CredSchdentOthOwner, ItemChoiceType.Prtry));
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification13_2").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135 FillPartyIdentification135_3(...)

        /// <summary>
        /// Debtor party of a transaction. It is kept when the debtor name, the postal address or
        /// the identification exists, and each part is filled independently.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_3(PartyIdentification135 _PartyIdentification135, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification135_3").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                // All three child checks run even once the name is known to be set, and the two
                // child fills run again below.
                if (_DirectDebitTransactionInformation.DebtorName == null && FillToPostalAddress24(_Result.PstlAdr, _DirectDebitTransactionInformation) == null && FillToParty38Choice_3(_Result.Id, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Nm = _DirectDebitTransactionInformation.DebtorName;
                    _Result.PstlAdr = FillToPostalAddress24(_Result.PstlAdr, _DirectDebitTransactionInformation);
                    _Result.Id = FillToParty38Choice_3(_Result.Id, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification135_3").ToString(), "SEPA");
            }
        }
        #endregion

        #region PostalAddress24 FillToPostalAddress24(...)

        /// <summary>
        /// Copies the transaction's address fields. Unlike the payment-level overload, only Ctry
        /// decides whether the address is kept, so address lines without a country are dropped.
        /// </summary>
        PostalAddress24 FillToPostalAddress24(PostalAddress24 _PostalAddress24, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress24").ToString(), "SEPA");
                PostalAddress24 _Result = null;
                if (_PostalAddress24 == null)
                {
                    _Result = new PostalAddress24();
                }
                else
                {
                    _Result = _PostalAddress24;
                }
                // Example: DebtorAddressLine filled but Ctry null gives a null address, and the
                // debtor is then kept only for its name or identification.
                if (_DirectDebitTransactionInformation.Ctry == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Dept = _DirectDebitTransactionInformation.Dept;
                    _Result.SubDept = _DirectDebitTransactionInformation.SubDept;
                    _Result.StrtNm = _DirectDebitTransactionInformation.StrtNm;
                    _Result.BldgNb = _DirectDebitTransactionInformation.BldgNb;
                    _Result.BldgNm = _DirectDebitTransactionInformation.BldgNm;
                    _Result.Ctry = _DirectDebitTransactionInformation.Ctry;
                    _Result.Flr = _DirectDebitTransactionInformation.Flr;
                    _Result.PstBx = _DirectDebitTransactionInformation.PstBx;
                    _Result.Room = _DirectDebitTransactionInformation.Room;
                    _Result.PstCd = _DirectDebitTransactionInformation.PstCd;
                    _Result.TwnNm = _DirectDebitTransactionInformation.TwnNm;
                    _Result.TwnLctnNm = _DirectDebitTransactionInformation.TwnLctnNm;
                    _Result.DstrctNm = _DirectDebitTransactionInformation.DstrctNm;
                    _Result.CtrySubDvsn = _DirectDebitTransactionInformation.CtrySubDvsn;
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_DirectDebitTransactionInformation.DebtorAddressLine);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress24()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress24").ToString(), "SEPA");
            }
        }
        #endregion

        #region Party38Choice FillToParty38Choice_3(...)

        /// <summary>
        /// Chooses organisation or person identification for the debtor from
        /// DebtorInitiatingPartyId. A null selector drops the choice.
        /// </summary>
        Party38Choice FillToParty38Choice_3(Party38Choice _Party38Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty38Choice_3").ToString(), "SEPA");
                Party38Choice _Result = null;
                if (_Party38Choice == null)
                {
                    _Result = new Party38Choice();
                }
                else
                {
                    _Result = _Party38Choice;
                }
                // The else-if below builds both the organisation and the person variant just to
                // see whether either has data, whatever the selector says.
                if (_DirectDebitTransactionInformation.DebtorInitiatingPartyId == null)
                {
                    _Result = null;
                }
                else if ((FillToOrganisationIdentification29((OrganisationIdentification29)_Result.Item,
                                                                _DirectDebitTransactionInformation.DebtorAnyBIC,
                                                                _DirectDebitTransactionInformation.DebIdentOthIdentification,
                                                                _DirectDebitTransactionInformation.DebIdentOthCode,
                                                                _DirectDebitTransactionInformation.DebIdentOthOwner,
                                                                Properties.Resources.MsgCodeOrOwner,
                                                                _DirectDebitTransactionInformation.DebIdentOthIssuer,
                                                                _DirectDebitTransactionInformation.DebtorLEI) == null) &&
                    (FillToPersonIdentification13_3((PersonIdentification13)_Result.Item, _DirectDebitTransactionInformation) == null))
                {
                    _Result = null;
                }
                else
                {
                    // This switch compares exact strings, with no upper-casing as in the header
                    // version, so only "PJ" and "PF" match. Any other value logs an error and
                    // returns the choice with Item unchanged.
                    switch (_DirectDebitTransactionInformation.DebtorInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = FillToOrganisationIdentification29((OrganisationIdentification29)_Result.Item,
                                                                                _DirectDebitTransactionInformation.DebtorAnyBIC,
                                                                                _DirectDebitTransactionInformation.DebIdentOthIdentification,
                                                                                _DirectDebitTransactionInformation.DebIdentOthCode,
                                                                                _DirectDebitTransactionInformation.DebIdentOthOwner,
                                                                                Properties.Resources.MsgCodeOrOwner,
                                                                                _DirectDebitTransactionInformation.DebIdentOthIssuer,
                                                                                _DirectDebitTransactionInformation.DebtorLEI);
                            break;
                        case "PF":
                            _Result.Item = FillToPersonIdentification13_3((PersonIdentification13)_Result.Item, _DirectDebitTransactionInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Properties.Resources.IncorrectDebtorInitiatingPartyId), "SEPA");
                            break;
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty38Choice_3").ToString(), "SEPA");
            }
        }
        #endregion

        #region PersonIdentification13 FillPersonIdentification13_3(...)

        /// <summary>
        /// Debtor person identification. It ignores the passed-in node and always builds a new one.
        /// It returns null when all birth values and all DebIdentOth fields are empty.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13_3(PersonIdentification13 _PersonIdentification13, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification13_3").ToString(), "SEPA");
                // DebIdentOthIssuer counts toward keeping the node, but in the code below it is
                // written only when a code or owner is also present.
                if (_DirectDebitTransactionInformation.DebtorDateOfBirth == DateTime.MinValue && _DirectDebitTransactionInformation.DebtorProvince == null && _DirectDebitTransactionInformation.DebtorCityOfBirth == null && _DirectDebitTransactionInformation.DebtorCountryOfBirth == null && _DirectDebitTransactionInformation.DebIdentOthCode == null && _DirectDebitTransactionInformation.DebIdentOthOwner == null && _DirectDebitTransactionInformation.DebIdentOthIdentification == null && _DirectDebitTransactionInformation.DebIdentOthIssuer == null)
                {
                    return null;
                }
                _PersonIdentification13 = new PersonIdentification13();
                _PersonIdentification13.DtAndPlcOfBirth = FillDateAndPlaceOfBirth1(_DirectDebitTransactionInformation.DebtorDateOfBirth, _DirectDebitTransactionInformation.DebtorProvince, _DirectDebitTransactionInformation.DebtorCityOfBirth, _DirectDebitTransactionInformation.DebtorCountryOfBirth);
                // Code and owner together log an error, and Othr is then left unset. An
                // identification or issuer with neither code nor owner also leaves Othr unset, so
                // those values reach the output only together with a scheme name.
                if (_DirectDebitTransactionInformation.DebIdentOthCode != null && _DirectDebitTransactionInformation.DebIdentOthCode.Length > 0 && _DirectDebitTransactionInformation.DebIdentOthOwner != null && _DirectDebitTransactionInformation.DebIdentOthOwner.Length > 0)
                {
                    Logging.Error(new Exception(Properties.Resources.MsgCodeOrOwner), "SEPA");
                }
                else if ((_DirectDebitTransactionInformation.DebIdentOthCode != null && _DirectDebitTransactionInformation.DebIdentOthCode.Length > 0) || (_DirectDebitTransactionInformation.DebIdentOthOwner != null && _DirectDebitTransactionInformation.DebIdentOthOwner.Length > 0))
                {
                    GenericPersonIdentification1 _GenericPersonIdentification1 = null;
                    if (_DirectDebitTransactionInformation.DebIdentOthCode != null && _DirectDebitTransactionInformation.DebIdentOthCode.Length > 0)
                    {
                        _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.DebIdentOthIdentification, _DirectDebitTransactionInformation.DebIdentOthCode, ItemChoiceType.Cd);
                    }
                    else
                    {
                        _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.DebIdentOthIdentification, _DirectDebitTransactionInformation.DebIdentOthOwner, ItemChoiceType.Prtry);
                    }
                    // The helper cannot return null here, because its item argument is a non-empty
                    // code or owner.
                    _GenericPersonIdentification1.Issr = _DirectDebitTransactionInformation.DebIdentOthIssuer;
                    _PersonIdentification13.Othr = new List<GenericPersonIdentification1>();
                    _PersonIdentification13.Othr.Add(_GenericPersonIdentification1);
                }
                return _PersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification13_3").ToString(), "SEPA");
            }
        }
        #endregion

        #region PartyIdentification135 FillPartyIdentification135_4(...)

        /// <summary>
        /// Ultimate debtor party. It is kept when UltimateDebtorName is set or
        /// FillToParty38Choice_4 finds an identification.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_4(PartyIdentification135 _PartyIdentification135, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification135_4").ToString(), "SEPA");
                PartyIdentification135 _Result = null;
                if (_PartyIdentification135 == null)
                {
                    _Result = new PartyIdentification135();
                }
                else
                {
                    _Result = _PartyIdentification135;
                }
                if (_DirectDebitTransactionInformation.UltimateDebtorName == null && FillToParty38Choice_4(_Result.Id, _DirectDebitTransactionInformation) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Nm = _DirectDebitTransactionInformation.UltimateDebtorName;
                    _Result.Id = FillToParty38Choice_4(_Result.Id, _DirectDebitTransactionInformation);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillPartyIdentification135_4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification135_4").ToString(), "SEPA");
            }
        }
        #endregion

        #region Party38Choice FillToParty38Choice_4(...)

        /// <summary>
        /// Chooses the ultimate debtor's identification from UltimateInitiatingPartyId, the same
        /// way FillToParty38Choice_3 does for the debtor. The organisation variant uses the
        /// ultimate debtor fields except for the LEI.
        /// </summary>
        Party38Choice FillToParty38Choice_4(Party38Choice _Party38Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty38Choice_4").ToString(), "SEPA");
                Party38Choice _Result = null;
                if (_Party38Choice == null)
                {
                    _Result = new Party38Choice();
                }
                else
                {
                    _Result = _Party38Choice;
                }
                if (_DirectDebitTransactionInformation.UltimateInitiatingPartyId == null)
                {
                    _Result = null;
                }
                else if ((FillToOrganisationIdentification29(
                                (OrganisationIdentification29)_Result.Item,
                                _DirectDebitTransactionInformation.UltimateDebtorAnyBIC,
                                _DirectDebitTransactionInformation.UltimateDebtorIdentification,
                                _DirectDebitTransactionInformation.UltimateDebtorCode,
                                _DirectDebitTransactionInformation.UltimateDebtorOwner,
                                Properties.Resources.MsgUltCodeOrOwner,
                                _DirectDebitTransactionInformation.UltimateDebtorIssuer,
                                _DirectDebitTransactionInformation.DebtorLEI) == null) &&
                    (FillToPersonIdentification13_4(_DirectDebitTransactionInformation) == null))
                {
                    _Result = null;
                }
                else
                {
                    // Exact string match again: only "PJ" or "PF". For "PJ", the LEI passed is
                    // DebtorLEI and the conflict message is MsgUltCodeOrOwner.
                    switch (_DirectDebitTransactionInformation.UltimateInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = FillToOrganisationIdentification29(
                                (OrganisationIdentification29)_Result.Item,
                                _DirectDebitTransactionInformation.UltimateDebtorAnyBIC,
                                _DirectDebitTransactionInformation.UltimateDebtorIdentification,
                                _DirectDebitTransactionInformation.UltimateDebtorCode,
                                _DirectDebitTransactionInformation.UltimateDebtorOwner,
                                Properties.Resources.MsgUltCodeOrOwner,
                                _DirectDebitTransactionInformation.UltimateDebtorIssuer,
                                _DirectDebitTransactionInformation.DebtorLEI);
                            break;
                        case "PF":
                            _Result.Item = FillToPersonIdentification13_4(_DirectDebitTransactionInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Properties.Resources.IncorrectUltimateInitiatingPartyId), "SEPA");
                            break;
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice_4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty38Choice_4").ToString(), "SEPA");
            }
        }
        #endregion

        #region PersonIdentification13 FillToPersonIdentification13_4(...)

        /// <summary>
        /// Ultimate debtor person identification, built from the UltDebtor fields. It returns null
        /// when all birth values and the other code, owner and identification are empty, and
        /// UltDebtorOtherIssuer does not count toward keeping it.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13_4(IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification13_4").ToString(), "SEPA");
                // Only these seven fields decide whether the node is kept. An issuer alone
                // produces nothing.
                if (_DirectDebitTransactionInformation.UltDebtorDateOfBirth == DateTime.MinValue && _DirectDebitTransactionInformation.UltDebtorProvince == null && _DirectDebitTransactionInformation.UltDebtorCityOfBirth == null && _DirectDebitTransactionInformation.UltDebtorCountryOfBirth == null && _DirectDebitTransactionInformation.UltDebtorOtherCode == null && _DirectDebitTransactionInformation.UltDebtorOtherOwner == null && _DirectDebitTransactionInformation.UltDebtorOtherIdentification == null)
                {
                    return null;
                }
                PersonIdentification13 _PersonIdentification13 = new PersonIdentification13();
                _PersonIdentification13.DtAndPlcOfBirth = FillDateAndPlaceOfBirth1(_DirectDebitTransactionInformation.UltDebtorDateOfBirth, _DirectDebitTransactionInformation.UltDebtorProvince, _DirectDebitTransactionInformation.UltDebtorCityOfBirth, _DirectDebitTransactionInformation.UltDebtorCountryOfBirth);
                if (_DirectDebitTransactionInformation.UltDebtorOtherCode != null && _DirectDebitTransactionInformation.UltDebtorOtherCode.Length > 0 && _DirectDebitTransactionInformation.UltDebtorOtherOwner != null && _DirectDebitTransactionInformation.UltDebtorOtherOwner.Length > 0)
                {
                    Logging.Error(new Exception(Properties.Resources.MsgCodeOrOwner), "SEPA");
                }
                else if ((_DirectDebitTransactionInformation.UltDebtorOtherCode != null && _DirectDebitTransactionInformation.UltDebtorOtherCode.Length > 0) || (_DirectDebitTransactionInformation.UltDebtorOtherOwner != null && _DirectDebitTransactionInformation.UltDebtorOtherOwner.Length > 0))
                {
                    GenericPersonIdentification1 _GenericPersonIdentification1 = null;
                    if (_DirectDebitTransactionInformation.UltDebtorOtherCode != null && _DirectDebitTransactionInformation.UltDebtorOtherCode.Length > 0)
                    {
                        _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.UltDebtorOtherIdentification, _DirectDebitTransactionInformation.UltDebtorOtherCode, ItemChoiceType.Cd);
                    }
                    else
                    {
                        _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.UltDebtorOtherIdentification, _DirectDebitTransactionInformation.UltDebtorOtherOwner, ItemChoiceType.Prtry);
                    }
                    _GenericPersonIdentification1.Issr = _DirectDebitTransactionInformation.UltDebtorOtherIssuer;
                    _PersonIdentification13.Othr = new List<GenericPersonIdentification1>();
                    _PersonIdentification13.Othr.Add(_GenericPersonIdentification1);
                }
                return _PersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13_4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification13_4").ToString(), "SEPA");
            }
        }
        #endregion

        #region Purpose2Choice FillToPurpose2Choice(...)

        /// <summary>
        /// Transaction purpose. It is kept only when UltDebtorPurposeCode is non-null, and the
        /// value is always written as a code, never as a proprietary value.
        /// </summary>
        Purpose2Choice FillToPurpose2Choice(Purpose2Choice _Purpose2Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");
                Purpose2Choice _Result = null;
                if (_Purpose2Choice == null)
                {
                    _Result = new Purpose2Choice();
                }
                else
                {
                    _Result = _Purpose2Choice;
                }
                if (_DirectDebitTransactionInformation.UltDebtorPurposeCode == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Item = _DirectDebitTransactionInformation.UltDebtorPurposeCode;
                    _Result.ItemElementName = ItemChoiceType11.Cd;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPurpose2Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region RemittanceInformation16 FillToRemittanceInformation16(...)

        /// <summary>
        /// Builds remittance information from the selector text in RemittanceInformation. It
        /// returns null only when that selector is null.
        /// </summary>
        RemittanceInformation16 FillToRemittanceInformation16(RemittanceInformation16 _RemittanceInformation16, IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToRemittanceInformation16").ToString(), "SEPA");
                RemittanceInformation16 _Result = null;
                if (_RemittanceInformation16 == null)
                {
                    _Result = new RemittanceInformation16();
                }
                else
                {
                    _Result = _RemittanceInformation16;
                }
                if (_RemmittanceInformation.RemittanceInformation == null)
                {
                    _Result = null;
                }
                else
                {
                    // The selector is upper-cased, so "nest" and "est" also match. An unknown
                    // value logs an error and still returns the node, with no content.
                    switch (_RemmittanceInformation.RemittanceInformation.ToUpper())
                    {
                        case "NEST":
                            if (!String.IsNullOrEmpty(_RemmittanceInformation.RemittanceInformationUnstructured))
                            {
                                _Result.Ustrd = new List<string>();
                                _Result.Ustrd.Add(_RemmittanceInformation.RemittanceInformationUnstructured);
                            }
                            break;
                        // The structured fill runs once for the test and once for the stored
                        // entry. Strd is set only when the structured block has a creditor
                        // reference.
                        case "EST":
                            if (FillToStructuredRemittanceInformation16(_RemmittanceInformation) != null)
                            {
                                _Result.Strd = new List<StructuredRemittanceInformation16>();
                                _Result.Strd.Add(FillToStructuredRemittanceInformation16(_RemmittanceInformation));
                            }
                            break;
                        default:
                            Logging.Error(new Exception(Properties.Resources.IncorrectRemittanceInformation), "SEPA");
                            break;
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToRemittanceInformation16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToRemittanceInformation16").ToString(), "SEPA");
            }
        }
        #endregion

        #region ReturnRemmitanceInformation5List(...)

        /// <summary>
        /// Wraps a single value, null included, in a one-element list. The empty catch block only
        /// rethrows the exception.
        /// </summary>
        List<string> ReturnRemmitanceInformation5List(string _UnStructuredValue)
        {
            try
            {
                return new List<string>() { _UnStructuredValue };
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        #region StructuredRemittanceInformation16 FillToStructuredRemittanceInformation16(...)

        /// <summary>
        /// Structured remittance. It holds only the creditor reference information and is null when
        /// that reference is null.
        /// </summary>
        StructuredRemittanceInformation16 FillToStructuredRemittanceInformation16(IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToStructuredRemittanceInformation16").ToString(), "SEPA");
                StructuredRemittanceInformation16 _StructuredRemittanceInformation16 = new StructuredRemittanceInformation16();
                if (FillToCreditorReferenceInformation2(_StructuredRemittanceInformation16.CdtrRefInf, _RemmittanceInformation) == null)
                {
                    _StructuredRemittanceInformation16 = null;
                }
                else
                {
                    _StructuredRemittanceInformation16.CdtrRefInf = FillToCreditorReferenceInformation2(_StructuredRemittanceInformation16.CdtrRefInf, _RemmittanceInformation);
                }
                return _StructuredRemittanceInformation16;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToStructuredRemittanceInformation16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToStructuredRemittanceInformation16").ToString(), "SEPA");
            }
        }
        #endregion

        #region CreditorReferenceInformation2 FillToCreditorReferenceInformation2(...)

        /// <summary>
        /// Creditor reference. It is kept when a reference type or a structured reference string
        /// exists, and the reference is normalised before it is stored.
        /// </summary>
        CreditorReferenceInformation2 FillToCreditorReferenceInformation2(CreditorReferenceInformation2 _CreditorReferenceInformation2, IRemmittanceInformation _RemmitanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");
                CreditorReferenceInformation2 _Result = null;
                if (_CreditorReferenceInformation2 == null)
                {
                    _Result = new CreditorReferenceInformation2();
                }
                else
                {
                    _Result = _CreditorReferenceInformation2;
                }
                if (FillToCreditorReferenceType2(_Result.Tp, _RemmitanceInformation) == null && _RemmitanceInformation.RemittanceInfStructuredReference == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Tp = FillToCreditorReferenceType2(_Result.Tp, _RemmitanceInformation);
                    // Example: "  rf123 " trims to "rf123", whose upper-cased form starts with RF.
                    // It is therefore stored as "rf123" with its original case. A value not
                    // starting with RF is passed to CreditorReference.GetCreditorReference, and
                    // whatever that returns is stored.
                    string _Iban = _RemmitanceInformation.RemittanceInfStructuredReference;
                    if (_Iban != null)
                    {
                        _Iban = _Iban.Trim();
                        // A reference that is only whitespace trims to empty and is stored as an
                        // empty Ref.
                        if (_Iban.Length > 0 && !_Iban.ToUpper().StartsWith("RF", StringComparison.Ordinal))
                        {
                            _Iban = CreditorReference.GetCreditorReference(_Iban);
                        }
                        _Result.Ref = _Iban;
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditorReferenceInformation2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");
            }
        }
        #endregion

        #region CreditorReferenceType2 FillToCreditorReferenceType2(...)

        /// <summary>
        /// Reference type. It is kept when the code choice or the issuer exists, and it copies
        /// both.
        /// </summary>
        CreditorReferenceType2 FillToCreditorReferenceType2(CreditorReferenceType2 _CreditorReferenceType2, IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");
                CreditorReferenceType2 _Result = null;
                if (_CreditorReferenceType2 == null)
                {
                    _Result = new CreditorReferenceType2();
                }
                else
                {
                    _Result = _CreditorReferenceType2;
                }
                if (FillToCreditorReferenceType1Choice(_Result.CdOrPrtry, _RemmittanceInformation) == null && _RemmittanceInformation.RemittanceInfStructuredIssuer == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.CdOrPrtry = FillToCreditorReferenceType1Choice(_Result.CdOrPrtry, _RemmittanceInformation);
                    _Result.Issr = _RemmittanceInformation.RemittanceInfStructuredIssuer;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditorReferenceType2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");
            }
        }
        #endregion

        #region CreditorReferenceType1Choice FillToCreditorReferenceType1Choice(...)

        /// <summary>
        /// Converts RemittanceInfStructuredCode to a DocumentType3Code through Common.FillCode,
        /// with SCOR as the fallback passed in. The Specified flag it returns is not used.
        /// </summary>
        CreditorReferenceType1Choice FillToCreditorReferenceType1Choice(CreditorReferenceType1Choice _CreditorReferenceType1Choice, IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");
                CreditorReferenceType1Choice _Result = null;
                if (_CreditorReferenceType1Choice == null)
                {
                    _Result = new CreditorReferenceType1Choice();
                }
                else
                {
                    _Result = _CreditorReferenceType1Choice;
                }
                if (_RemmittanceInformation.RemittanceInfStructuredCode == null)
                {
                    _Result = null;
                }
                else
                {
                    bool _BoolToSpecified = false;
                    _Result.Item = (DocumentType3Code)Common.FillCode(_RemmittanceInformation.RemittanceInfStructuredCode, typeof(DocumentType3Code), DocumentType3Code.SCOR, ref _BoolToSpecified);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillCreditorReferenceType1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region ActiveOrHistoricCurrencyAndAmount FillToActiveOrHistoricCurrencyAndAmount(...)

        /// <summary>
        /// Instructed amount. decimal.MinValue marks a missing amount, so it is dropped only when
        /// the currency is null and the value is that marker. Example: a null currency with amount
        /// 0 still yields a node holding 0.
        /// </summary>
        ActiveOrHistoricCurrencyAndAmount FillToActiveOrHistoricCurrencyAndAmount(ActiveOrHistoricCurrencyAndAmount _ActiveOrHistoricCurrencyAndAmount, string _Ccy, decimal _Value)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");
                ActiveOrHistoricCurrencyAndAmount _Result = null;
                if (_ActiveOrHistoricCurrencyAndAmount == null)
                {
                    _Result = new ActiveOrHistoricCurrencyAndAmount();
                }
                else
                {
                    _Result = _ActiveOrHistoricCurrencyAndAmount;
                }
                // With a currency but the marker amount, the node is kept and Value is written as
                // decimal.MinValue.
                if (_Ccy == null && _Value == decimal.MinValue)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Ccy = _Ccy;
                    _Result.Value = _Value;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToActiveOrHistoricCurrencyAndAmount()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");
            }
        }
        #endregion

        #region GenericOrganisationIdentification1 FillToGenericOrganisationIdentification1(...)

        /// <summary>
        /// Generic organisation identification from explicit values, used by the eight-argument
        /// organisation fill. _Message is the text logged when both code and owner are set.
        /// </summary>
        GenericOrganisationIdentification1 FillToGenericOrganisationIdentification1(string _Id, string _Code, string _Owner, string _Message, string _Issuer)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericOrganisationIdentification1").ToString(), "SEPA");
                if (_Id == null && _Code == null && _Owner == null && _Issuer == null)
                {
                    return null;
                }
                GenericOrganisationIdentification1 _GenericOrganisationIdentification1 = new GenericOrganisationIdentification1();
                _GenericOrganisationIdentification1.Id = _Id;
                if (_Code != null && _Code.Length > 0 && _Owner != null && _Owner.Length > 0)
                {
                    Logging.Error(new Exception(_Message), "SEPA");
                }
                else if ((_Code != null && _Code.Length > 0) || (_Owner != null && _Owner.Length > 0))
                {
                    if (_Code != null && _Code.Length > 0)
                    {
                        _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(_Code, ItemChoiceType.Cd);
                    }
                    else
                    {
                        _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(_Owner, ItemChoiceType.Prtry);
                    }
                }
                _GenericOrganisationIdentification1.Issr = _Issuer;
                // The finish message is logged inside the try. The early null return above and any
                // exception skip it.
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericOrganisationIdentification1").ToString(), "SEPA");
                return _GenericOrganisationIdentification1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericOrganisationIdentification1()");
                throw;
            }
        }
        #endregion

        #region GenericPersonIdentification1 FillToGenericPersonIdentification1(...)

        /// <summary>
        /// Returns null when both the id and the scheme item are null. Otherwise it sets Id and a
        /// scheme name, which is null when only the id is given.
        /// </summary>
        GenericPersonIdentification1 FillToGenericPersonIdentification1(string _Id, string _Item, ItemChoiceType _ItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");
                if (_Id == null && _Item == null)
                {
                    return null;
                }
                GenericPersonIdentification1 _GenericPersonIdentification1 = new GenericPersonIdentification1();
                _GenericPersonIdentification1.Id = _Id;
                _GenericPersonIdentification1.SchmeNm = FillToPersonIdentificationSchemeName1Choice(_Item, _ItemElementName);
                return _GenericPersonIdentification1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericPersonIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");
            }
        }
        #endregion

        #region CashAccount38 FillToCashAccount38(...)

        /// <summary>
        /// Account with an identification only; Ccy is never set on this overload. It is kept when
        /// FillToAccountIdentification4Choice finds an IBAN or another id.
        /// </summary>
        CashAccount38 FillToCashAccount38(CashAccount38 _CashAccount38, string _IBAN, string _OthrId)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCashAccount38").ToString(), "SEPA");
                CashAccount38 _Result = null;
                if (_CashAccount38 == null)
                {
                    _Result = new CashAccount38();
                }
                else
                {
                    _Result = _CashAccount38;
                }
                if (FillToAccountIdentification4Choice(_Result.Id, _IBAN, _OthrId) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.Id = FillToAccountIdentification4Choice(_Result.Id, _IBAN, _OthrId);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCashAccount38()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCashAccount38").ToString(), "SEPA");
            }
        }
        #endregion

        #region AccountIdentification4Choice FillToAccountIdentification4Choice(...)

        /// <summary>
        /// Sets the account identification choice. A non-empty IBAN always wins over the other id.
        /// </summary>
        AccountIdentification4Choice FillToAccountIdentification4Choice(AccountIdentification4Choice _AccountIdentification4Choice, string _IBAN, string _OthrId)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
                AccountIdentification4Choice _Result = null;
                if (_AccountIdentification4Choice == null)
                {
                    _Result = new AccountIdentification4Choice();
                }
                else
                {
                    _Result = _AccountIdentification4Choice;
                }
                // Example: IBAN "" with other id "123" gives a GenericAccountIdentification1 with
                // Id 123. IBAN "X" with other id "123" gives the plain string X, and the other id
                // is ignored.
                if (String.IsNullOrEmpty(_IBAN) && String.IsNullOrEmpty(_OthrId))
                {
                    _Result = null;
                }
                else if (!String.IsNullOrEmpty(_IBAN))
                {
                    _Result.Item = _IBAN;
                }
                else
                {
                    _Result.Item = new GenericAccountIdentification1();
                    (_Result.Item as GenericAccountIdentification1).Id = _OthrId;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToAccountIdentification4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region PersonIdentificationSchemeName1Choice FillToPersonIdentificationSchemeName1Choice(...)

        /// <summary>
        /// Person scheme name. It returns null for a null item, so a generic identification without
        /// a code or owner has no SchmeNm.
        /// </summary>
        PersonIdentificationSchemeName1Choice FillToPersonIdentificationSchemeName1Choice(string _Item, ItemChoiceType _ItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentificationSchemeName1Choice").ToString(), "SEPA");
                if (_Item == null)
                {
                    return null;
                }
                PersonIdentificationSchemeName1Choice _PersonIdentificationSchemeName1Choice = new PersonIdentificationSchemeName1Choice();
                _PersonIdentificationSchemeName1Choice.Item = _Item;
                // The choice kind comes from ItemChoiceType and is converted to ItemChoiceType1 by
                // an enum cast. An enum cast maps by underlying numeric value, so Cd and Prtry
                // must have the same values in both enums.
                _PersonIdentificationSchemeName1Choice.ItemElementName = (ItemChoiceType1)_ItemElementName;
                return _PersonIdentificationSchemeName1Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentificationSchemeName1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentificationSchemeName1Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region OrganisationIdentificationSchemeName1Choice FillToOrganisationIdentificationSchemeName1Choice(...)

        /// <summary>
        /// Organisation scheme name. It uses ItemChoiceType directly, so no enum conversion is
        /// needed, and it returns null for a null item.
        /// </summary>
        OrganisationIdentificationSchemeName1Choice FillToOrganisationIdentificationSchemeName1Choice(string _Item, ItemChoiceType _ItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentificationSchemeName1Choice").ToString(), "SEPA");
                if (_Item == null)
                {
                    return null;
                }
                OrganisationIdentificationSchemeName1Choice _OrganisationIdentificationSchemeName1Choice = new OrganisationIdentificationSchemeName1Choice();
                _OrganisationIdentificationSchemeName1Choice.Item = _Item;
                _OrganisationIdentificationSchemeName1Choice.ItemElementName = _ItemElementName;
                return _OrganisationIdentificationSchemeName1Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentificationSchemeName1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentificationSchemeName1Choice").ToString(), "SEPA");
            }
        }
        #endregion

        #region DateAndPlaceOfBirth1 FillDateAndPlaceOfBirth1(...)

        /// <summary>
        /// Birth date and place. It returns null when the date is DateTime.MinValue and the
        /// province, city and country are all null, and otherwise it copies all four values,
        /// including a MinValue date.
        /// </summary>
        DateAndPlaceOfBirth1 FillDateAndPlaceOfBirth1(DateTime _BirthDt, string _PrvcOfBirth, string _CityOfBirth, string _CtryOfBirth)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillDateAndPlaceOfBirth1").ToString(), "SEPA");
                // DateTime.MinValue serves as the "no date" marker. A person with a city but no
                // date gets BirthDt written as that minimum date.
                if (_BirthDt == DateTime.MinValue && _PrvcOfBirth == null && _CityOfBirth == null && _CtryOfBirth == null)
                {
                    return null;
                }
                DateAndPlaceOfBirth1 _DateAndPlaceOfBirth1 = new DateAndPlaceOfBirth1();
                _DateAndPlaceOfBirth1.BirthDt = _BirthDt;
                _DateAndPlaceOfBirth1.PrvcOfBirth = _PrvcOfBirth;
                _DateAndPlaceOfBirth1.CityOfBirth = _CityOfBirth;
                _DateAndPlaceOfBirth1.CtryOfBirth = _CtryOfBirth;
                return _DateAndPlaceOfBirth1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillDateAndPlaceOfBirth1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillDateAndPlaceOfBirth1").ToString(), "SEPA");
            }
        }
        #endregion

        #region OrganisationIdentification29 FillToOrganisationIdentification29(...)

        /// <summary>
        /// Organisation identification from explicit values, used for the debtor and the ultimate
        /// debtor. It is kept when any of AnyBIC, id, code, owner or issuer is non-null, and the
        /// LEI never keeps it on its own.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29(OrganisationIdentification29 _OrganisationIdentification29,
            string _AnyBIC, string _Id, string _Code, string _Owner, string _Message, string _Issuer, string _LEi)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
                OrganisationIdentification29 _Result = null;
                if (_OrganisationIdentification29 == null)
                {
                    _Result = new OrganisationIdentification29();
                }
                else
                {
                    _Result = _OrganisationIdentification29;
                }
                if (_AnyBIC == null && _Id == null && _Code == null && _Owner == null && _Issuer == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.AnyBIC = _AnyBIC;
                    _Result.LEI = _LEi;
                    // Othr always gets exactly one entry. When only AnyBIC is given, the generic
                    // helper returns null and that null becomes the entry.
                    _Result.Othr = new List<GenericOrganisationIdentification1>();
                    _Result.Othr.Add(FillToGenericOrganisationIdentification1(_Id, _Code, _Owner, _Message, _Issuer));
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
