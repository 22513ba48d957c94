/*
 * Turns an ICTGroupHeader, with its payment and creditor-transfer entries, into a pain.001.001.03
 * Document and writes it to a path: as XML, or as text through FillCreditTransferV7Txt. It can
 * also check that path against the XSD and read such a file back. Process first reformats BICs on
 * the header, then builds the tree top-down. Header fields feed the group header, each
 * ICTPaymentInformation feeds at most one PmtInf, and each ICreditorTransferInformation inside it
 * feeds at most one CdtTrfTxInf. Every node comes from a FillTo* method that reuses or creates it,
 * returns null when its source has nothing for it, and otherwise fills it, usually probing its
 * children once and assigning them on a second call.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV03;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// One instance serves one header and one path. Process builds _Document from _Header and
    /// writes _UriFile, Validate checks _UriFile against the schema, and Load reads _UriFile into
    /// _Document. None of them calls another, so the caller decides the order. Validate and Load
    /// only see Process output if Process ran first on the same path. The overloads with _2 and _3
    /// suffixes differ from their base versions only in which source interface and which fields
    /// they read.
    /// </summary>
    [ComVisible(false)]
    internal class CreditTransferVersion7
    {
        //declaration
        private Credit.Tansfer.Transaction.InformationV03.Document _Document;

        /// <summary>
        /// Source of all content. Its own fields feed the group header and the initiating party,
        /// and its CTPaymentInformationList drives the PmtInf loop.
        /// </summary>
        private ICTGroupHeader _Header;

        /// <summary>
        /// Single path used in both directions: it is the output target of Process, in either
        /// format, and the input of Validate and Load.
        /// </summary>
        private string _UriFile;

        /// <summary>
        /// Chooses the output format of Process only; Validate and Load treat _UriFile as XML
        /// whatever this flag says.
        /// </summary>
        private bool _IsTxt;

        /// <summary>
        /// Schema file name used only by Validate, paired with _NameSpace.
        /// </summary>
        private string _UriXSD = "pain.001.001.03.xsd";

        /// <summary>
        /// Namespace handed to Common.Validate alongside _UriXSD. It has to match the namespace the
        /// Document type serializes into, or the output cannot validate against this schema.
        /// </summary>
        private string _NameSpace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        //constructor
        public CreditTransferVersion7(ICTGroupHeader _Header, string _UriXML)
        {
            // Only stores the arguments: nothing is read from the header or touched on disk until
            // Process, Validate or Load runs. This overload fixes the output format to XML.
            this._Header = _Header;
            this._UriFile = _UriXML;
            this._IsTxt = false;
        }

        public CreditTransferVersion7(ICTGroupHeader _Header, string _Uri, bool _IsTxt)
        {
            // Same as the two-argument overload except that the caller chooses the format. With
            // _IsTxt true, Process still builds the Document tree but writes the file through
            // FillCreditTransferV7Txt.
            this._Header = _Header;
            this._UriFile = _Uri;
            this._IsTxt = _IsTxt;
        }

        /// <summary>
        /// Builds the Document from _Header and writes _UriFile. It returns true on success and
        /// false, after logging, if anything throws. The steps run in a fixed order: BIC
        /// reformatting, tree building, then output. The tree is built even when the output is
        /// text.
        /// </summary>
        internal bool Process()
        {
            try
            {
                // Each method logs a start entry made of a resource prefix plus its own name, and
                // a finish entry in its finally block, so the finish entry is written even when
                // the method throws.
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("Process").ToString(), "SEPA");

                ReFormatNodesV7 _ReForma = new ReFormatNodesV7();
                // ReformatBIC works on the header object, not on _Document, so it runs before the
                // document is filled from the header.
                _ReForma.ReformatBIC(_Header);

                // A fresh Document on each call means a second Process never merges with the
                // previous tree or with one read by Load.
                this._Document = new Credit.Tansfer.Transaction.InformationV03.Document();
                // The new document's own CstmrCdtTrfInitn is passed in, so the filler reuses it
                // when the Document constructor set one and creates one when it is null. A null
                // return leaves the root without this element.
                this._Document.CstmrCdtTrfInitn = FillToCustomerCreditTransferInitiationV03(this._Document.CstmrCdtTrfInitn);

                if (!_IsTxt)
                {
                    // The serializer is built from the runtime type of _Document, the same
                    // InformationV03 Document type that Load deserializes.
                    XmlSerializer _Serializer = new XmlSerializer(this._Document.GetType());
                    MemoryStream _MemoryStream = new MemoryStream();

                    // UTF8Encoding created with no arguments emits no byte-order mark.
                    // Formatting.Indented only adds line breaks and indentation.
                    XmlTextWriter _XmlTextWriter = new XmlTextWriter(_MemoryStream, new UTF8Encoding());
                    _XmlTextWriter.Formatting = Formatting.Indented;

                    // Serialization goes to memory only; this call does not write the output file.
                    _Serializer.Serialize(_XmlTextWriter, this._Document);

                    // The serialized stream, the target path and the names of the amount elements
                    // go to Common.SpecialXMLFormat; one of those names is given as a pattern
                    // ending in an asterisk. Nothing else in this branch writes _UriFile, so an
                    // exception there lands in the catch and Process returns false.
                    Common.SpecialXMLFormat(_MemoryStream, _UriFile, new string[] { "CtrlSum", "InstdAmt*", "Amt" });
                    _XmlTextWriter = null;

                    return true;
                }

                // Text output comes from the header alone: the writer receives only _UriFile and
                // _Header, so the Document built above never reaches the text file. The header it
                // reads has already been through ReformatBIC.
                var _CreditTransferWriter = new FillCreditTransferV7Txt(_UriFile);
                _CreditTransferWriter.FillHeader(_Header);
                return true;
            }
            catch (Exception ex)
            {
                // Every filler logs and rethrows, so one failure is logged at each level on its
                // way up. For example, an exception in FillToCashAccount16 is logged there, then
                // in FillToPaymentInstructionInformation3List, in
                // FillToCustomerCreditTransferInitiationV03 and finally here, and the caller sees
                // only false.
                Logging.Error(ex, "Process()");
                return false;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("Process").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Passes the namespace, the schema file name and _UriFile to Common.Validate and returns
        /// its result. An exception is logged and also returns false, so the caller cannot tell a
        /// thrown error from a negative answer of Common.Validate.
        /// </summary>
        internal bool Validate()
        {
            try
            {
                var _Common = new Common();
                // A Common instance is created per call only to reach its Validate method.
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
        /// Reads _UriFile and deserializes it into _Document, replacing any tree that Process
        /// built. It returns false after logging on any failure, such as a missing file, a file in
        /// use, or XML that does not fit the Document type.
        /// </summary>
        internal bool Load()
        {
            // Both handles start as null so the finally block can tell which ones were opened. If
            // the FileStream constructor throws, neither Close runs.
            FileStream _File =null;
            TextReader _XmlReader = null;
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("Load").ToString(),"SEPA");
                // The serializer type is fixed to the InformationV03 Document, so only files of
                // that shape and namespace load.
                XmlSerializer _Serializer = new XmlSerializer(typeof(Credit.Tansfer.Transaction.InformationV03.Document));
                // FileMode.Open requires an existing file and throws FileNotFoundException
                // otherwise, which the catch turns into a false result.
                _File = new FileStream(_UriFile, FileMode.Open);
                // Decoding is fixed to UTF-8 by this reader. An encoding declared inside the file
                // does not change how its bytes are read, because the serializer receives
                // characters rather than bytes.
                _XmlReader = new StreamReader(_File,new UTF8Encoding());
                // _Document is assigned only after Deserialize returns, so a file that fails to
                // deserialize leaves the previous tree in place.
                _Document = (Credit.Tansfer.Transaction.InformationV03.Document)_Serializer.Deserialize(_XmlReader);
                    
                return true;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "Load()");
                return false;
            }
            finally
            {
                // The reader is closed first. Closing a StreamReader also closes the FileStream
                // under it, and closing an already closed FileStream again does nothing, so the
                // second call adds no effect.
                if (_XmlReader != null) { _XmlReader.Close(); }
                if (_File != null) { _File.Close(); }

                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("Load").ToString(), "SEPA");
            }
        }


        //methods
        private CustomerCreditTransferInitiationV03 FillToCustomerCreditTransferInitiationV03(CustomerCreditTransferInitiationV03 _CustomerCreditTransferInitiationV03)
        {
            // Fills the root CstmrCdtTrfInitn node from the group header and the payment list. The
            // element is left out only when both come back null. Any exception is logged and
            // rethrown to Process.
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCustomerCreditTransferInitiationV03").ToString(), "SEPA");
                    
                CustomerCreditTransferInitiationV03 _Result = null;

                // This reuse-or-create step opens every node filler in this class: a node passed
                // in by the caller is filled in place, otherwise a new one is made. Either way,
                // the node can still be discarded below if its source holds no data.
                if (_CustomerCreditTransferInitiationV03 == null)
                    _Result = new CustomerCreditTransferInitiationV03();
                else
                    _Result = _CustomerCreditTransferInitiationV03;

                // Probe-then-fill pattern used throughout: each child filler is called once to see
                // whether it yields null and again to assign, and the probe's result is thrown
                // away. Fillers therefore must change nothing beyond their own return value, and
                // errors they log, such as conflicting codes, are logged once per call. The &&
                // stops after the first non-null probe.
                if (this.FillToGroupHeader32(_Result.GrpHdr) == null && this.FillToPaymentInstructionInformation3List(_Result.PmtInf,this._Header.CTPaymentInformationList)==null)
                {
                    _Result = null;
                }
                else
                {
                    // Both children are rebuilt here rather than taken from the probes above,
                    // whose results were not kept.
                    _Result.GrpHdr = this.FillToGroupHeader32(_Result.GrpHdr);
                    _Result.PmtInf = this.FillToPaymentInstructionInformation3List(_Result.PmtInf, this._Header.CTPaymentInformationList);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCustomerCreditTransferInitiationV03()");
                // A bare throw rethrows the same exception with its original stack trace, so the
                // entry logged by Process still points at the line that failed.
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCustomerCreditTransferInitiationV03").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds GrpHdr from the header's message id, creation time, transaction count, optional
        /// control sum and initiating party.
        /// </summary>
        private GroupHeader32 FillToGroupHeader32(GroupHeader32 _GroupHeader32)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGroupHeader32").ToString(), "SEPA");
                    
                GroupHeader32 _Result = null;

                if (_GroupHeader32 == null)
                    _Result = new GroupHeader32();
                else
                    _Result = _GroupHeader32;

                // The group header is dropped only when all four sources are empty:
                // MessageIdentification null, CreationDateTime still DateTime.MinValue,
                // NumberOfTransactions null and no initiating party. Value-type fields cannot be
                // null, so DateTime.MinValue and Decimal.MinValue are treated as "not set".
                if (this._Header.MessageIdentification == null && this._Header.CreationDateTime == DateTime.MinValue && this._Header.NumberOfTransactions == null && this.FillToPartyIdentification32(_Result.InitgPty) == null)
                {
                    _Result = null;
                }
                else
                {
                    _Result.MsgId = this._Header.MessageIdentification;
                    _Result.CreDtTm = this._Header.CreationDateTime;
                    // NumberOfTransactions is copied as given; it is not compared with the number
                    // of transactions actually built.
                    _Result.NbOfTxs = this._Header.NumberOfTransactions;
                    // Decimal.MinValue means no control sum. For ControlSum 1250.50 the check
                    // passes, CtrlSum gets 1250.50 and CtrlSumSpecified becomes true, which under
                    // the XmlSerializer Specified convention makes the element appear. Otherwise
                    // CtrlSumSpecified keeps its value, false on a new node, and CtrlSum is not
                    // written.
                    if (this._Header.ControlSum != Decimal.MinValue)
                    {
                        _Result.CtrlSum = this._Header.ControlSum;
                        _Result.CtrlSumSpecified = true;
                    }
                    // The initiating party is rebuilt here instead of reusing the probe's result
                    // from the test above.
                    _Result.InitgPty = FillToPartyIdentification32(_Result.InitgPty);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGroupHeader32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGroupHeader32").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Initiating party for the group header: the name comes from InitiatingPartyName and the
        /// identification from FillToParty6Choice, both read from _Header. The node exists whenever
        /// either one is present.
        /// </summary>
        private PartyIdentification32 FillToPartyIdentification32(PartyIdentification32 _PartyIdentification32)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
                PartyIdentification32 _Result = null;

                if (_PartyIdentification32 == null)
                    _Result = new PartyIdentification32();
                else
                    _Result = _PartyIdentification32;

                if (this._Header.InitiatingPartyName == null && this.FillToParty6Choice(_Result.Id) == null)
                    _Result = null;
                else
                {
                    _Result.Nm = this._Header.InitiatingPartyName;
                    _Result.Id = this.FillToParty6Choice(_Result.Id);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
            }
        }

        private Party6Choice FillToParty6Choice(Party6Choice _Party6Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                Party6Choice _Result = null;

                if (_Party6Choice == null)
                    _Result = new Party6Choice();
                else
                    _Result = _Party6Choice;

                // A null code drops the choice at once. Otherwise both identity kinds are probed
                // regardless of the code, so the choice is also dropped when the header holds
                // neither organisation nor person data. The switch below then decides which kind
                // is filled.
                if (this._Header.InitiatingPartyIdentification == null)
                    _Result = null;
                else if(this.FillToOrganisationIdentification4((OrganisationIdentification4)_Result.Item)==null && this.FillToPersonIdentification5((PersonIdentification5)_Result.Item)==null)
                    _Result = null;
                else
                {
                    // "PJ" fills an OrganisationIdentification4 and "PF" a PersonIdentification5.
                    // Matching is exact, so "pj" goes to the default, which logs
                    // IncorrectInitiatingPartyIdentification and lets building continue instead of
                    // throwing.
                    switch (this._Header.InitiatingPartyIdentification)
                        {
                            case "PJ":
                                _Result.Item = this.FillToOrganisationIdentification4((OrganisationIdentification4)_Result.Item);
                                break;
                            case "PF":
                                _Result.Item = this.FillToPersonIdentification5((PersonIdentification5)_Result.Item);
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
                Logging.Error(ex, "FillToParty6Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Organisation identification from the header: BICOrBEI comes from AnyBIC and the Othr
        /// list from OtherInformation. The node is dropped only when AnyBIC is null and
        /// IsnullOtherInformation reports OtherInformation as empty.
        /// </summary>
        private OrganisationIdentification4 FillToOrganisationIdentification4(OrganisationIdentification4 _OrganisationIdentification4)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
                OrganisationIdentification4 _Result = null;

                if (_OrganisationIdentification4 == null)
                    _Result = new OrganisationIdentification4();
                else
                    _Result = _OrganisationIdentification4;

                if (this._Header.AnyBIC == null && this._Header.OtherInformation.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    // AnyBIC is copied as is, so when only OtherInformation kept the node,
                    // BICOrBEI is null.
                    _Result.BICOrBEI = this._Header.AnyBIC;
                    _Result.Othr = FillToGenericOrganisationIdentification1List(this._Header.OtherInformation);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Person identification from the header: date and place of birth plus the Othr list.
        /// Either part alone keeps the node, because FillToDateAndPlaceOfBirth returns null for an
        /// empty birth record.
        /// </summary>
        private PersonIdentification5 FillToPersonIdentification5(PersonIdentification5 _PersonIdentification5)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");

                PersonIdentification5 _Result = null;

                if (_PersonIdentification5 == null)
                    _Result = new PersonIdentification5();
                else
                    _Result = _PersonIdentification5;

                if (this._Header.DateAndPlaceOfBirth.IsNullDateAndPlaceOfBirth()  && this._Header.OtherInformation.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    // Each part may be null on its own; the node survives as long as at least one
                    // of them was present in the test above.
                    _Result.DtAndPlcOfBirth = this.FillToDateAndPlaceOfBirth(this._Header.DateAndPlaceOfBirth);
                    _Result.Othr = this.FillToGenericPersonIdentification1List(this._Header.OtherInformation);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds one PmtInf per payment-information entry that has any data, in the order of the
        /// source list. It returns null instead of an empty list, so the element is left out when
        /// no entry qualifies.
        /// </summary>
        private List<PaymentInstructionInformation3> FillToPaymentInstructionInformation3List(List<PaymentInstructionInformation3> _PaymentInstructionInformation3List, List<ICTPaymentInformation> _CtPaymentInformationList)
        { 
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentInstructionInformation3List").ToString(), "SEPA");
                
                // A list passed in by the caller is appended to rather than replaced; from
                // FillToCustomerCreditTransferInitiationV03 it is the root's current PmtInf.
                if (_PaymentInstructionInformation3List == null)
                    _PaymentInstructionInformation3List = new List<PaymentInstructionInformation3>();

                // A null or empty source list skips the loop and falls through to the Count check,
                // which returns null.
                if (_CtPaymentInformationList != null && _CtPaymentInformationList.Count > 0)
                {
                    foreach (ICTPaymentInformation _CtPaymentInformation in _CtPaymentInformationList)
                    {
                        // A fresh node per entry means every probe below starts from null children
                        // and builds throwaway nodes of its own.
                        var _PaymentInstructionInformation3 = new PaymentInstructionInformation3();

                        Boolean _IsCorrect = false;
                        // Every listed part must come back empty for the entry to be dropped. The
                        // && stops at the first part that exists, so the later probes do not run
                        // for that entry. The debtor-agent probe receives the BIC string and the
                        // IOtherBICFI as separate arguments.
                        if (_CtPaymentInformation.PaymentInformationIdentification == null && _CtPaymentInformation.NumberOfTransactions == null && this.FillToPaymentTypeInformation19(_PaymentInstructionInformation3.PmtTpInf, _CtPaymentInformation) == null
                            && this.FillToPartyIdentification32(_PaymentInstructionInformation3.Dbtr, _CtPaymentInformation) == null && this.FillToCashAccount16(_PaymentInstructionInformation3.DbtrAcct, _CtPaymentInformation) == null
                            && this.FillToBranchAndFinancialInstitutionIdentification4(_PaymentInstructionInformation3.DbtrAgt, _CtPaymentInformation.DebtorAgentBICFI, _CtPaymentInformation.DebtorAgentOtherBICFI) == null
                            && this.FillToPartyIdentification32_2(_PaymentInstructionInformation3.UltmtDbtr, _CtPaymentInformation) == null && _CtPaymentInformation.DebtorAgentChargeBearer == null
                            && this.FillToCreditTransferTransactionInformation10List(_PaymentInstructionInformation3.CdtTrfTxInf, _CtPaymentInformation.CreditorTransferInformationList) == null)
                            _PaymentInstructionInformation3 = null; //(No se crea el nodo <PmtInf>)
                        else
                        {
                            _PaymentInstructionInformation3.PmtInfId = _CtPaymentInformation.PaymentInformationIdentification;
                            // Common.FillCode receives the source text, the enum type and a
                            // default value, TRF here, and returns an object that is cast back to
                            // the enum. The same call shape fills every coded field in this class,
                            // each with its own enum and default.
                            _PaymentInstructionInformation3.PmtMtd = (PaymentMethod3Code)Common.FillCode(_CtPaymentInformation.PaymentMethod,typeof(PaymentMethod3Code), PaymentMethod3Code.TRF, ref _IsCorrect);
                            _PaymentInstructionInformation3.BtchBookg = _CtPaymentInformation.BatchBooking;
                            // BtchBookgSpecified is set unconditionally, so BtchBookg is written
                            // for every PmtInf, including when BatchBooking is false.
                            _PaymentInstructionInformation3.BtchBookgSpecified = true;
                            _PaymentInstructionInformation3.NbOfTxs = _CtPaymentInformation.NumberOfTransactions;
                            // As in the group header, Decimal.MinValue marks a missing control
                            // sum; any other value, 0 included, is written.
                            if (_CtPaymentInformation.ControlSum != Decimal.MinValue)
                            {
                                _PaymentInstructionInformation3.CtrlSumSpecified = true;
                                _PaymentInstructionInformation3.CtrlSum = _CtPaymentInformation.ControlSum;
                            }
                            _PaymentInstructionInformation3.PmtTpInf = this.FillToPaymentTypeInformation19(_PaymentInstructionInformation3.PmtTpInf, _CtPaymentInformation);
                            // The requested execution date is copied without any "not set" check.
                            _PaymentInstructionInformation3.ReqdExctnDt = _CtPaymentInformation.RequestedExecutionDate;
                            // The debtor filler receives the fresh node's Dbtr, which is still
                            // null here, so it builds a new party.
                            _PaymentInstructionInformation3.Dbtr = this.FillToPartyIdentification32(_PaymentInstructionInformation3.Dbtr, _CtPaymentInformation);
                            _PaymentInstructionInformation3.DbtrAcct = this.FillToCashAccount16(_PaymentInstructionInformation3.DbtrAcct, _CtPaymentInformation);
                            _PaymentInstructionInformation3.DbtrAgt = this.FillToBranchAndFinancialInstitutionIdentification4(_PaymentInstructionInformation3.DbtrAgt, _CtPaymentInformation.DebtorAgentBICFI, _CtPaymentInformation.DebtorAgentOtherBICFI);
                            _PaymentInstructionInformation3.UltmtDbtr = this.FillToPartyIdentification32_2(_PaymentInstructionInformation3.UltmtDbtr, _CtPaymentInformation);
                            _PaymentInstructionInformation3.ChrgBr = (ChargeBearerType1Code)Common.FillCode(_CtPaymentInformation.DebtorAgentChargeBearer, typeof(ChargeBearerType1Code), ChargeBearerType1Code.CRED, ref _IsCorrect);
                            // ChrgBrSpecified takes whatever flag FillCode returned, so under the
                            // Specified convention ChrgBr is written only when that flag is true;
                            // CRED is the default handed to FillCode.
                            _PaymentInstructionInformation3.ChrgBrSpecified = _IsCorrect;
                            // Transactions come from this entry's own
                            // CreditorTransferInformationList; a null result leaves CdtTrfTxInf
                            // out of this PmtInf.
                            _PaymentInstructionInformation3.CdtTrfTxInf = this.FillToCreditTransferTransactionInformation10List(_PaymentInstructionInformation3.CdtTrfTxInf, _CtPaymentInformation.CreditorTransferInformationList);

                            // The node is added only after every field has been set. Clearing the
                            // local afterwards does not affect the list entry.
                            _PaymentInstructionInformation3List.Add(_PaymentInstructionInformation3);
                            _PaymentInstructionInformation3 = null;
                        }
                    }
                }

                // A zero count covers both an empty source and a source whose entries were all
                // dropped; returning null then removes PmtInf from the root.
                if (_PaymentInstructionInformation3List.Count == 0)
                    return null;


                return _PaymentInstructionInformation3List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentInstructionInformation3List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentInstructionInformation3List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Payment-type information for a PmtInf: instruction priority, service level, local
        /// instrument and category purpose, all read from the payment-information entry.
        /// </summary>
        private PaymentTypeInformation19 FillToPaymentTypeInformation19(PaymentTypeInformation19 _PaymentTypeInformation19, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentTypeInformation19").ToString(), "SEPA");

                PaymentTypeInformation19 _Result = null;

                if (_PaymentTypeInformation19 == null)
                    _Result = new PaymentTypeInformation19();
                else
                    _Result = _PaymentTypeInformation19;

                // Only null counts as missing in this test, so an empty string in any one of these
                // fields keeps the node.
                if (_CTPaymentInformation.InstructionPriority == null && this.FillToServiceLevel8Choice(_Result.SvcLvl, _CTPaymentInformation) == null && _CTPaymentInformation.InstPriorLocalInstrumentCode == null && _CTPaymentInformation.InstPriorLocalInstrumentOwner == null && _CTPaymentInformation.CategoryPurposeCode == null && _CTPaymentInformation.CategoryPurposeOwner == null)
                    _Result = null;
                else
                {
                    Boolean _IsCorrect = false;
                    // Priority falls back to HIGH as FillCode's default. InstrPrtySpecified
                    // follows the flag FillCode sets, so the element is written only when that
                    // flag is true.
                    _Result.InstrPrty = (Priority2Code)Common.FillCode(_CTPaymentInformation.InstructionPriority,typeof(Priority2Code), Priority2Code.HIGH, ref _IsCorrect);
                    _Result.InstrPrtySpecified = _IsCorrect;
                    _Result.SvcLvl = this.FillToServiceLevel8Choice(_Result.SvcLvl, _CTPaymentInformation);
                    // The resource message passed last is the one logged when both a code and a
                    // proprietary value are present; the transaction-level overload passes a
                    // different message.
                    _Result.LclInstrm = this.FillToLocalInstrument2Choice(_Result.LclInstrm, _CTPaymentInformation.InstPriorLocalInstrumentCode, _CTPaymentInformation.InstPriorLocalInstrumentOwner, Properties.Resources.MsgInstPriorLocalInstrumentCodeOrPropietary);
                    // Category purpose is a choice between a code and a proprietary value. If both
                    // are non-empty, the conflict is logged and CtgyPurp is left untouched (null
                    // on a fresh node). Code "A1" with owner "" gives Cd "A1"; code "" with owner
                    // "B2" gives Prtry "B2".
                    if (_CTPaymentInformation.CategoryPurposeCode != null && _CTPaymentInformation.CategoryPurposeCode.Length > 0 && _CTPaymentInformation.CategoryPurposeOwner != null && _CTPaymentInformation.CategoryPurposeOwner.Length > 0)
                    {
                        Logging.Error(new Exception(Properties.Resources.MsgCategoryPurposeCodeOrOwner), "SEPA");
                    }
                    else
                    {
                        if (_CTPaymentInformation.CategoryPurposeCode != null && _CTPaymentInformation.CategoryPurposeCode.Length > 0)
                        {
                            _Result.CtgyPurp = this.FillToCategoryPurpose1Choice(_Result.CtgyPurp, ItemChoiceType6.Cd, _CTPaymentInformation.CategoryPurposeCode);
                        }
                        else if (_CTPaymentInformation.CategoryPurposeOwner != null && _CTPaymentInformation.CategoryPurposeOwner.Length > 0)
                        {
                            _Result.CtgyPurp = this.FillToCategoryPurpose1Choice(_Result.CtgyPurp, ItemChoiceType6.Prtry, _CTPaymentInformation.CategoryPurposeOwner);
                        }
                    }
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentTypeInformation19()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentTypeInformation19").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Service level from the payment-information entry: written as Cd when InstPriorityCode is
        /// set and as Prtry when InstPriorityOwner is set.
        /// </summary>
        private ServiceLevel8Choice FillToServiceLevel8Choice(ServiceLevel8Choice svcLvl, ICTPaymentInformation _CtPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");

                ServiceLevel8Choice _Result = null;
                if (svcLvl == null)
                    _Result = new ServiceLevel8Choice();
                else
                    _Result = svcLvl;

                // Both null drops the node. Both non-empty is a conflict, which is logged, and the
                // node is dropped. For example, code "X1" with owner null gives Cd "X1", and code
                // null with owner "Y2" gives Prtry "Y2".
                if (_CtPaymentInformation.InstPriorityCode == null && _CtPaymentInformation.InstPriorityOwner == null)
                    _Result = null;
                else if (_CtPaymentInformation.InstPriorityCode != null && _CtPaymentInformation.InstPriorityCode.Length > 0 && _CtPaymentInformation.InstPriorityOwner != null && _CtPaymentInformation.InstPriorityOwner.Length > 0)
                {
                    Logging.Error(new Exception(Properties.Resources.MsgInstPriorityCodeOrOwner), "SEPA");
                    _Result = null;
                }
                else if (_CtPaymentInformation.InstPriorityCode != null && _CtPaymentInformation.InstPriorityCode.Length > 0)
                {
                    // ItemElementName tells XmlSerializer which element name the string in Item is
                    // written under, here Cd.
                    _Result.ItemElementName = ItemChoiceType4.Cd;
                    _Result.Item = _CtPaymentInformation.InstPriorityCode;
                }
                else if (_CtPaymentInformation.InstPriorityOwner != null && _CtPaymentInformation.InstPriorityOwner.Length > 0)
                {
                    _Result.ItemElementName = ItemChoiceType4.Prtry;
                    _Result.Item = _CtPaymentInformation.InstPriorityOwner;
                }

                return _Result;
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

        /// <summary>
        /// Category-purpose node. The caller decides through the ItemChoiceType6 argument whether
        /// the value is written as a code or a proprietary value, and only a null value drops the
        /// node.
        /// </summary>
        private CategoryPurpose1Choice FillToCategoryPurpose1Choice(CategoryPurpose1Choice _CategoryPurpose1Choice, ItemChoiceType6 _ItemChoiceType6, String _Code)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");

                CategoryPurpose1Choice _Result = null;

                if (_CategoryPurpose1Choice == null)
                    _Result = new CategoryPurpose1Choice();
                else
                    _Result = _CategoryPurpose1Choice;

                if (_Code == null)
                    _Result = null;
                else
                {
                    // Item and ItemElementName together decide whether the value is serialized as
                    // Cd or as Prtry.
                    _Result.Item = _Code;
                    _Result.ItemElementName = _ItemChoiceType6;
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
                
        /// <summary>
        /// Debtor party from the payment-information entry: DebtorName, postal address and
        /// identification. A null entry gives null. Otherwise all three are assigned with no
        /// emptiness probe, so the node exists even when every part is null.
        /// </summary>
        private PartyIdentification32 FillToPartyIdentification32(PartyIdentification32 _PartyIdentification32, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
                PartyIdentification32 _Result = null;

                if (_PartyIdentification32 == null)
                    _Result = new PartyIdentification32();
                else
                    _Result = null; //Para no rellenar dos veces el mismo nodo

                if (_Result != null && _CTPaymentInformation != null)
                {
                    _Result.Nm = _CTPaymentInformation.DebtorName;
                    _Result.PstlAdr = this.FillToPostalAddress6(_Result.PstlAdr, _CTPaymentInformation);
                    _Result.Id = this.FillToParty6Choice(_Result.Id, _CTPaymentInformation);
                }
                else
                    _Result = null;

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor postal address, gated by the country: when Ctry is null the node is dropped. When
        /// it is set, every address field is copied, null ones included.
        /// </summary>
        private PostalAddress6 FillToPostalAddress6(PostalAddress6 _PostalAddress6, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress6").ToString(), "SEPA");
                PostalAddress6 _Result = null;

                if (_PostalAddress6 == null)
                    _Result = new PostalAddress6();
                else
                    _Result = _PostalAddress6;

                // For example, StrtNm and TwnNm filled but Ctry null gives no PstlAdr at all.
                if (_CTPaymentInformation.Ctry == null)
                    _Result = null;
                else
                {
                    _Result.Dept = _CTPaymentInformation.Dept;
                    _Result.SubDept = _CTPaymentInformation.SubDept;
                    _Result.StrtNm = _CTPaymentInformation.StrtNm;
                    _Result.BldgNb = _CTPaymentInformation.BldgNb;
                    _Result.Ctry = _CTPaymentInformation.Ctry;
                    _Result.PstCd = _CTPaymentInformation.PstCd;
                    _Result.TwnNm = _CTPaymentInformation.TwnNm;
                    _Result.CtrySubDvsn = _CTPaymentInformation.CtrySubDvsn;
                    // The debtor's address-line array is converted by
                    // Common.GenerateCorrectArrayToList; elsewhere in this class a null result
                    // from that method is treated as "no lines".
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_CTPaymentInformation.DebtorAddressLine);
                }
                
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor identification choice keyed by DebtorInitiatingPartyId, with the same rules as
        /// the header overload. It is dropped when the code is null or when no identity data
        /// exists; "PJ" selects organisation, "PF" selects person, and any other code is logged.
        /// </summary>
        private Party6Choice FillToParty6Choice(Party6Choice _Party6Choice, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                Party6Choice _Result = null;

                if (_Party6Choice == null)
                    _Result = new Party6Choice();
                else
                    _Result = _Party6Choice;

                if (_CTPaymentInformation.DebtorInitiatingPartyId == null)
                    _Result = null;
                else if (this.FillToOrganisationIdentification4((OrganisationIdentification4)_Result.Item, _CTPaymentInformation) == null && this.FillToPersonIdentification5((PersonIdentification5)_Result.Item, _CTPaymentInformation) == null)
                    _Result = null;
                else
                {
                    switch (_CTPaymentInformation.DebtorInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = this.FillToOrganisationIdentification4((OrganisationIdentification4)_Result.Item, _CTPaymentInformation);
                            break;
                        case "PF":
                            _Result.Item = this.FillToPersonIdentification5((PersonIdentification5)_Result.Item, _CTPaymentInformation);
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
                Logging.Error(ex, "FillToParty6Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor organisation identification from DebtorAnyBIC and DebtorOtherInfo; dropped only
        /// when both are empty.
        /// </summary>
        private OrganisationIdentification4 FillToOrganisationIdentification4(OrganisationIdentification4 _OrganisationIdentification4, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
                OrganisationIdentification4 _Result = null;

                if (_OrganisationIdentification4 == null)
                    _Result = new OrganisationIdentification4();
                else
                    _Result = _OrganisationIdentification4;

                if (_CTPaymentInformation.DebtorAnyBIC == null && _CTPaymentInformation.DebtorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.BICOrBEI = _CTPaymentInformation.DebtorAnyBIC;
                    _Result.Othr = FillToGenericOrganisationIdentification1List(_CTPaymentInformation.DebtorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor person identification from DebtorDtAndPlcOfBirth and DebtorOtherInfo; either one
        /// keeps the node.
        /// </summary>
        private PersonIdentification5 FillToPersonIdentification5(PersonIdentification5 _PersonIdentification5, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");

                PersonIdentification5 _Result = null;

                if (_PersonIdentification5 == null)
                    _Result = new PersonIdentification5();
                else
                    _Result = _PersonIdentification5;

                if (_CTPaymentInformation.DebtorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth() && _CTPaymentInformation.DebtorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.DtAndPlcOfBirth = this.FillToDateAndPlaceOfBirth(_CTPaymentInformation.DebtorDtAndPlcOfBirth);
                    _Result.Othr = this.FillToGenericPersonIdentification1List(_CTPaymentInformation.DebtorOtherInfo);
                }
                
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor account from the entry's IBAN and currency. The node is dropped only when both
        /// are null. A currency alone, such as Ccy "EUR" with no IBAN, keeps the node with Ccy set
        /// and Id null, because the IBAN helper returns null for a missing or empty IBAN.
        /// </summary>
        private CashAccount16 FillToCashAccount16(CashAccount16 _CashAccount16, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCashAccount16").ToString(), "SEPA");

                CashAccount16 _Result = null;

                if (_CashAccount16 == null)
                    _Result = new CashAccount16();
                else
                    _Result = _CashAccount16;

                if (_CTPaymentInformation.DebtorAccountIBAN==null && _CTPaymentInformation.DebtorAccountCcy==null)
                    _Result = null;
                else
                {
                    _Result.Id = this.FillToAccountIdentification4Choice(_Result.Id, _CTPaymentInformation.DebtorAccountIBAN);
                    _Result.Ccy = _CTPaymentInformation.DebtorAccountCcy;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCashAccount16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCashAccount16").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Wraps an IBAN string as the account identification, with Item holding the plain string.
        /// A null or empty IBAN yields null.
        /// </summary>
        private AccountIdentification4Choice FillToAccountIdentification4Choice(AccountIdentification4Choice _AccountIdentification4Choice, String _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");

                AccountIdentification4Choice _Result = null;

                if (_AccountIdentification4Choice == null)
                    _Result = new AccountIdentification4Choice();
                else
                    _Result = _AccountIdentification4Choice;

                if (String.IsNullOrEmpty(_Item))
                    _Result = null;
                else
                {
                    _Result.Item = _Item;
                }
                
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillAccountIdentification4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Agent node wrapping a financial-institution identification. It serves both the debtor
        /// agent and the creditor agent, with the BIC and the other-id source passed in by the
        /// caller, and it exists exactly when the inner identification does.
        /// </summary>
        private BranchAndFinancialInstitutionIdentification4 FillToBranchAndFinancialInstitutionIdentification4(BranchAndFinancialInstitutionIdentification4 _BranchAndFinancialInstitutionIdentification4, String _BICFI, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToBranchAndFinancialInstitutionIdentification4").ToString(), "SEPA");

                BranchAndFinancialInstitutionIdentification4 _Result = null;

                if (_BranchAndFinancialInstitutionIdentification4 == null)
                    _Result = new BranchAndFinancialInstitutionIdentification4();
                else
                    _Result = _BranchAndFinancialInstitutionIdentification4;

                // The inner identification is probed here and rebuilt for assignment below.
                if (this.FillToFinancialInstitutionIdentification7(_Result.FinInstnId, _BICFI, _OtherBICFI) == null)
                    _Result = null;
                else
                {
                    _Result.FinInstnId = this.FillToFinancialInstitutionIdentification7(_Result.FinInstnId, _BICFI, _OtherBICFI);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToBranchAndFinancialInstitutionIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToBranchAndFinancialInstitutionIdentification4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Institution identified by BIC, by an other-id, or by both. It is dropped only when the
        /// BIC is null and no other-id node results. Both parts are copied when present, with no
        /// conflict check.
        /// </summary>
        private FinancialInstitutionIdentification7 FillToFinancialInstitutionIdentification7(FinancialInstitutionIdentification7 _FinancialInstitutionIdentification7, String _BICFI, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToFinancialInstitutionIdentification7").ToString(), "SEPA");

                FinancialInstitutionIdentification7 _Result = null;

                if (_FinancialInstitutionIdentification7 == null)
                    _Result = new FinancialInstitutionIdentification7();
                else
                    _Result = _FinancialInstitutionIdentification7;

                if (_BICFI==null && this.FillToGenericFinancialIdentification1(_Result.Othr, _OtherBICFI) == null)
                    _Result = null;
                else
                {
                    _Result.BIC = _BICFI;
                    _Result.Othr = this.FillToGenericFinancialIdentification1(_Result.Othr, _OtherBICFI);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToFinancialInstitutionIdentification7()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToFinancialInstitutionIdentification7").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Other-id for an institution. A null IOtherBICFI and a null or empty OtherId both give
        /// null, so the node carries only Id.
        /// </summary>
        private GenericFinancialIdentification1 FillToGenericFinancialIdentification1(GenericFinancialIdentification1 _GenericFinancialIdentification1, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");

                GenericFinancialIdentification1 _Result = null;

                if (_GenericFinancialIdentification1 == null)
                    _Result = new GenericFinancialIdentification1();
                else
                    _Result = _GenericFinancialIdentification1;

                // The || short-circuits, so OtherId is read only when the IOtherBICFI itself is
                // non-null.
                if (_OtherBICFI==null || String.IsNullOrEmpty(_OtherBICFI.OtherId))
                    _Result = null;
                else
                    _Result.Id = _OtherBICFI.OtherId;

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

        /// <summary>
        /// Ultimate debtor at PmtInf level, built from the UltDebtor fields of the
        /// payment-information entry: a name, a country-and-lines address and an identification
        /// choice. Any one of the three keeps the node.
        /// </summary>
        private PartyIdentification32 FillToPartyIdentification32_2(PartyIdentification32 _PartyIdentification32, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");

                PartyIdentification32 _Result = null;

                if (_PartyIdentification32 == null)
                    _Result = new PartyIdentification32();
                else
                    _Result = _PartyIdentification32;

                if (_CTPaymentInformation.UltDebtorName==null && this.FillToPostalAddress6_2(_Result.PstlAdr,_CTPaymentInformation)==null && this.FillToParty6Choice_2(_Result.Id,_CTPaymentInformation) ==null)
                    _Result = null;
                else
                {
                    _Result.Nm = _CTPaymentInformation.UltDebtorName;
                    _Result.PstlAdr = this.FillToPostalAddress6_2(_Result.PstlAdr,_CTPaymentInformation);
                    _Result.Id = this.FillToParty6Choice_2(_Result.Id,_CTPaymentInformation);
                }
                    
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification32_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Short ultimate-debtor address holding only the country and address lines. It is dropped
        /// only when the country is null and the line conversion returns null.
        /// </summary>
        private PostalAddress6 FillToPostalAddress6_2(PostalAddress6 _PostalAddress6, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress6_2").ToString(), "SEPA");

                PostalAddress6 _Result = null;

                if (_PostalAddress6 == null)
                    _Result = new PostalAddress6();
                else
                    _Result = _PostalAddress6;

                // A null result from the line conversion is what counts as "no address lines"
                // here.
                if (_CTPaymentInformation.UltDebtorCountry == null && Common.GenerateCorrectArrayToList(_CTPaymentInformation.UltDebtorAddressLine)==null)
                    _Result = null;
                else
                {
                    _Result.Ctry = _CTPaymentInformation.UltDebtorCountry;
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_CTPaymentInformation.UltDebtorAddressLine);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress6_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress6_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-debtor identification for a PmtInf, keyed by UltDebtorInitiatingPartyId.
        /// </summary>
        private Party6Choice FillToParty6Choice_2(Party6Choice _Party6Choice, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty6Choice_2").ToString(), "SEPA");

                Party6Choice _Result = null;

                if (_Party6Choice == null)
                    _Result = new Party6Choice();
                else
                    _Result = _Party6Choice;

                if (_CTPaymentInformation.UltDebtorInitiatingPartyId == null)
                    _Result = null;
                else 
                {
                    // "PJ" routes to the _2 organisation filler and "PF" to the _2 person filler.
                    // Any other code is logged and building continues.
                    switch (_CTPaymentInformation.UltDebtorInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = this.FillToOrganisationIdentification4_2((OrganisationIdentification4)_Result.Item, _CTPaymentInformation);
                            break;
                        case "PF":
                            _Result.Item = this.FillToPersonIdentification5_2((PersonIdentification5)_Result.Item, _CTPaymentInformation);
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
                Logging.Error(ex, "FillToParty6Choice_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-debtor organisation identification from UltDebtorAnyBIC and UltDebtorOtherInfo;
        /// dropped only when both are empty.
        /// </summary>
        private OrganisationIdentification4 FillToOrganisationIdentification4_2(OrganisationIdentification4 _OrganisationIdentification4, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification4_2").ToString(), "SEPA");
                OrganisationIdentification4 _Result = null;

                if (_OrganisationIdentification4 == null)
                    _Result = new OrganisationIdentification4();
                else
                    _Result = _OrganisationIdentification4;

                if (_CTPaymentInformation.UltDebtorAnyBIC == null && _CTPaymentInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.BICOrBEI = _CTPaymentInformation.UltDebtorAnyBIC;
                    _Result.Othr = this.FillToGenericOrganisationIdentification1List(_CTPaymentInformation.UltDebtorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification4_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification4_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-debtor person identification from UltDebtorDtAndPlcOfBirth and
        /// UltDebtorOtherInfo; either one keeps the node.
        /// </summary>
        private PersonIdentification5 FillToPersonIdentification5_2(PersonIdentification5 _PersonIdentification5, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification5_2").ToString(), "SEPA");

                PersonIdentification5 _Result = null;

                if (_PersonIdentification5 == null)
                    _Result = new PersonIdentification5();
                else
                    _Result = _PersonIdentification5;

                if (_CTPaymentInformation.UltDebtorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth() && _CTPaymentInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.DtAndPlcOfBirth = this.FillToDateAndPlaceOfBirth(_CTPaymentInformation.UltDebtorDtAndPlcOfBirth);
                    _Result.Othr = this.FillToGenericPersonIdentification1List(_CTPaymentInformation.UltDebtorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification5_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification5_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds one CdtTrfTxInf per creditor entry that has any data, preserving the source
        /// order. Entries with nothing in them are skipped, and an all-empty result becomes null.
        /// </summary>
        private List<CreditTransferTransactionInformation10> FillToCreditTransferTransactionInformation10List(List<CreditTransferTransactionInformation10> _CreditTransferTransactionInformation10List, List<ICreditorTransferInformation> _CreditorTransferInformationList)
        { 
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditTransferTransactionInformation10List").ToString(), "SEPA");

                if (_CreditTransferTransactionInformation10List == null)
                    _CreditTransferTransactionInformation10List = new List<CreditTransferTransactionInformation10>();

                // A null or empty source list gives null at the end, which leaves CdtTrfTxInf out
                // of the PmtInf.
                if (_CreditorTransferInformationList != null && _CreditorTransferInformationList.Count > 0)
                {
                    foreach (ICreditorTransferInformation _CreditorTransferInformation in _CreditorTransferInformationList)
                    {
                        var _CreditTransferTransactionInformation10 = new CreditTransferTransactionInformation10();

                        // An entry is kept when any part exists. Because || stops at the first
                        // non-null probe, an entry with a payment id runs only that probe here;
                        // the full set of fillers runs below either way.
                        if (this.FillToPaymentIdentification1(_CreditTransferTransactionInformation10.PmtId, _CreditorTransferInformation)!=null || this.FillToPaymentTypeInformation19(_CreditTransferTransactionInformation10.PmtTpInf, _CreditorTransferInformation) != null 
                            || this.FillToAmountType3Choice(_CreditTransferTransactionInformation10.Amt, _CreditorTransferInformation) != null || _CreditorTransferInformation.ChargeBearer != null 
                            || this.FillToCheque6(_CreditTransferTransactionInformation10.ChqInstr, _CreditorTransferInformation) != null || this.FillToPartyIdentification32_2(_CreditTransferTransactionInformation10.UltmtDbtr, _CreditorTransferInformation) != null
                            || this.FillToBranchAndFinancialInstitutionIdentification4(_CreditTransferTransactionInformation10.CdtrAgt, _CreditorTransferInformation.CreditorAgentBIC, _CreditorTransferInformation.CreditorAgentOtherBIC) != null 
                            || this.FillToPartyIdentification32(_CreditTransferTransactionInformation10.Cdtr, _CreditorTransferInformation) != null || this.FillToCashAccount16(_CreditTransferTransactionInformation10.CdtrAcct, _CreditorTransferInformation) != null
                            || this.FillToPartyIdentification32_3(_CreditTransferTransactionInformation10.UltmtCdtr, _CreditorTransferInformation) != null || this.FillToPurpose2Choice(_CreditTransferTransactionInformation10.Purp, _CreditorTransferInformation) != null
                            || this.FillToRegulatoryReporting3List(_CreditTransferTransactionInformation10.RgltryRptg, _CreditorTransferInformation.CTRegulatoryReportingArray) != null || this.FillToRemittanceInformation5(_CreditTransferTransactionInformation10.RmtInf, _CreditorTransferInformation.CTRemmittanceInformation) != null)
                        {
                            Boolean _IsCorrect = false;
                            // Each part is rebuilt from the entry rather than taken from a probe,
                            // following the same probe-then-fill rule as elsewhere.
                            _CreditTransferTransactionInformation10.PmtId = this.FillToPaymentIdentification1(_CreditTransferTransactionInformation10.PmtId, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.PmtTpInf = this.FillToPaymentTypeInformation19(_CreditTransferTransactionInformation10.PmtTpInf, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.Amt = this.FillToAmountType3Choice(_CreditTransferTransactionInformation10.Amt, _CreditorTransferInformation);
                            // Charge bearer at transaction level uses CRED as FillCode's default.
                            // ChrgBrSpecified follows the returned flag, so the element is written
                            // only when that flag is true.
                            _CreditTransferTransactionInformation10.ChrgBr = (ChargeBearerType1Code)Common.FillCode(_CreditorTransferInformation.ChargeBearer, typeof(ChargeBearerType1Code), ChargeBearerType1Code.CRED, ref _IsCorrect);
                            _CreditTransferTransactionInformation10.ChrgBrSpecified = _IsCorrect;
                            _CreditTransferTransactionInformation10.ChqInstr = this.FillToCheque6(_CreditTransferTransactionInformation10.ChqInstr, _CreditorTransferInformation);
                            // The ultimate debtor here is read from the creditor entry's own
                            // UltDebtor fields, through the ICreditorTransferInformation overload.
                            _CreditTransferTransactionInformation10.UltmtDbtr = this.FillToPartyIdentification32_2(_CreditTransferTransactionInformation10.UltmtDbtr, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.CdtrAgt = this.FillToBranchAndFinancialInstitutionIdentification4(_CreditTransferTransactionInformation10.CdtrAgt, _CreditorTransferInformation.CreditorAgentBIC, _CreditorTransferInformation.CreditorAgentOtherBIC);
                            _CreditTransferTransactionInformation10.Cdtr = this.FillToPartyIdentification32(_CreditTransferTransactionInformation10.Cdtr, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.CdtrAcct = this.FillToCashAccount16(_CreditTransferTransactionInformation10.CdtrAcct, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.UltmtCdtr = this.FillToPartyIdentification32_3(_CreditTransferTransactionInformation10.UltmtCdtr, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.Purp = this.FillToPurpose2Choice(_CreditTransferTransactionInformation10.Purp, _CreditorTransferInformation);
                            _CreditTransferTransactionInformation10.RgltryRptg = this.FillToRegulatoryReporting3List(_CreditTransferTransactionInformation10.RgltryRptg, _CreditorTransferInformation.CTRegulatoryReportingArray);
                            _CreditTransferTransactionInformation10.RmtInf = this.FillToRemittanceInformation5(_CreditTransferTransactionInformation10.RmtInf, _CreditorTransferInformation.CTRemmittanceInformation);

                            // Only entries that passed the test are added; the local is cleared
                            // afterwards for every entry, kept or not.
                            _CreditTransferTransactionInformation10List.Add(_CreditTransferTransactionInformation10);
                        }
                        _CreditTransferTransactionInformation10 = null;
                    }
                }

                if (_CreditTransferTransactionInformation10List.Count == 0)
                    return null;


                return _CreditTransferTransactionInformation10List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditTransferTransactionInformation10List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCreditTransferTransactionInformation10List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Payment identification, dropped only when InstructionIdentification and
        /// EndToEndIdentification are both null. Either one alone keeps the node, and the other is
        /// left null.
        /// </summary>
        private PaymentIdentification1 FillToPaymentIdentification1(PaymentIdentification1 _PaymentIdentification1, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentIdentification1").ToString(), "SEPA");

                PaymentIdentification1 _Result = null;

                if (_PaymentIdentification1 == null)
                    _Result = new PaymentIdentification1();
                else
                    _Result = _PaymentIdentification1;

                if (_CreditorTransferInformation.InstructionIdentification == null && _CreditorTransferInformation.EndToEndIdentification == null)
                    _Result = null;
                else
                {
                    _Result.InstrId = _CreditorTransferInformation.InstructionIdentification;
                    _Result.EndToEndId = _CreditorTransferInformation.EndToEndIdentification;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentIdentification1").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Transaction-level payment type read from the creditor entry: priority, service level,
        /// local instrument and category purpose.
        /// </summary>
        private PaymentTypeInformation19 FillToPaymentTypeInformation19(PaymentTypeInformation19 _PaymentTypeInformation19, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPaymentTypeInformation19").ToString(), "SEPA");

                PaymentTypeInformation19 _Result = null;

                if (_PaymentTypeInformation19 == null)
                    _Result = new PaymentTypeInformation19();
                else
                    _Result = _PaymentTypeInformation19;

                // The node is dropped only when all four parts are absent. The local-instrument
                // filler logs a code/owner conflict whenever it runs, and both this probe and the
                // assignment below can run it, so such a conflict can be logged more than once per
                // entry.
                if (_CreditorTransferInformation.PaymentInstructionPriority == null && this.FillToServiceLevel8Choice(_Result.SvcLvl, _CreditorTransferInformation) == null && this.FillToLocalInstrument2Choice(_Result.LclInstrm, _CreditorTransferInformation.LocalInstrumentCode, _CreditorTransferInformation.LocalInstrumentOwner, Properties.Resources.MsgLocalInstrumentCodeOrPropietary) == null && this.FillToCategoryPurpose1Choice(_Result.CtgyPurp, ItemChoiceType6.Cd, _CreditorTransferInformation.CategoryPurposeCode) == null)
                    _Result = null;
                else
                {
                    Boolean _IsCorrect = false;
                    _Result.InstrPrty = (Priority2Code)Common.FillCode(_CreditorTransferInformation.PaymentInstructionPriority,typeof(Priority2Code), Priority2Code.HIGH, ref _IsCorrect);
                    _Result.InstrPrtySpecified = _IsCorrect;
                    _Result.SvcLvl = this.FillToServiceLevel8Choice(_Result.SvcLvl, _CreditorTransferInformation);
                    _Result.LclInstrm = this.FillToLocalInstrument2Choice(_Result.LclInstrm, _CreditorTransferInformation.LocalInstrumentCode, _CreditorTransferInformation.LocalInstrumentOwner, Properties.Resources.MsgLocalInstrumentCodeOrPropietary);
                    // Category purpose here always uses the Cd form; unlike the payment-level
                    // overload, there is no proprietary path at transaction level.
                    _Result.CtgyPurp = this.FillToCategoryPurpose1Choice(_Result.CtgyPurp, ItemChoiceType6.Cd, _CreditorTransferInformation.CategoryPurposeCode);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentTypeInformation19()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPaymentTypeInformation19").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Transaction-level service level: PaymentCode, when non-null, is written as Cd, and there
        /// is no proprietary form.
        /// </summary>
        private ServiceLevel8Choice FillToServiceLevel8Choice(ServiceLevel8Choice svcLvl, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");

                ServiceLevel8Choice _Result = null;
                if (svcLvl == null)
                    _Result = new ServiceLevel8Choice();
                else
                    _Result = svcLvl;

                if (_CreditorTransferInformation.PaymentCode == null)
                    _Result = null;
                else
                {
                    _Result.ItemElementName = ItemChoiceType4.Cd;
                    _Result.Item = _CreditorTransferInformation.PaymentCode;
                }

                return _Result;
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

        /// <summary>
        /// Local instrument, shared by both levels: a code is written as Cd, an owner as Prtry, and
        /// conflicts are logged with the message the caller supplies.
        /// </summary>
        private LocalInstrument2Choice FillToLocalInstrument2Choice(LocalInstrument2Choice _LocalInstrument2Choice, String _Code, String _Owner, String _ErrorDuplicated)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");

                LocalInstrument2Choice _Result = null;
                if (_LocalInstrument2Choice == null)
                    _Result = new LocalInstrument2Choice();
                else
                    _Result = _LocalInstrument2Choice;

                // Both null drops the node. Code "X1" with owner null gives Cd "X1"; code null
                // with owner "Y2" gives Prtry "Y2". Both non-empty is logged with the caller's
                // message.
                if (_Code == null && _Owner == null)
                    _Result = null;
                else if (_Code != null && _Code.Length > 0 && _Owner != null && _Owner.Length > 0)
                {
                    Logging.Error(new Exception(_ErrorDuplicated), "SEPA");
                }
                else if (_Code != null && _Code.Length > 0)
                {
                    _Result.Item = _Code;
                    _Result.ItemElementName = ItemChoiceType5.Cd;
                }
                else if (_Owner != null && _Owner.Length > 0)
                {
                    _Result.Item = _Owner;
                    _Result.ItemElementName = ItemChoiceType5.Prtry;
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

        /// <summary>
        /// Amount choice holding the instructed amount and its currency; it exists exactly when the
        /// amount helper returns a node.
        /// </summary>
        private AmountType3Choice FillToAmountType3Choice(AmountType3Choice _AmountType3Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToAmountType3Choice").ToString(), "SEPA");

                AmountType3Choice _Result = null;
                if (_AmountType3Choice == null)
                    _Result = new AmountType3Choice();
                else
                    _Result = _AmountType3Choice;

                // The cast of Item passes the existing amount node (null on a fresh choice) to the
                // helper for reuse.
                if (this.FillToActiveOrHistoricCurrencyAndAmount((ActiveOrHistoricCurrencyAndAmount)_Result.Item, _CreditorTransferInformation.InstructedAmount, _CreditorTransferInformation.InstructedAmountCcy) == null)
                    _Result = null;
                else
                {
                    _Result.Item = this.FillToActiveOrHistoricCurrencyAndAmount((ActiveOrHistoricCurrencyAndAmount)_Result.Item, _CreditorTransferInformation.InstructedAmount, _CreditorTransferInformation.InstructedAmountCcy);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToAmountType3Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToAmountType3Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Currency-and-amount pair shared by the instructed amount and the regulatory-reporting
        /// amount. Decimal.MinValue is treated as "no amount".
        /// </summary>
        private ActiveOrHistoricCurrencyAndAmount FillToActiveOrHistoricCurrencyAndAmount(ActiveOrHistoricCurrencyAndAmount _ActiveOrHistoricCurrencyAndAmount, Decimal _Value, String _Ccy)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");
                ActiveOrHistoricCurrencyAndAmount _Result = null;

                if (_ActiveOrHistoricCurrencyAndAmount == null)
                    _Result = new ActiveOrHistoricCurrencyAndAmount();
                else
                    _Result = _ActiveOrHistoricCurrencyAndAmount;

                // Dropped only when both are missing. Value 100.00 with Ccy "EUR" gives that pair.
                // Value 0 with Ccy null is still kept and writes 0, since only Decimal.MinValue
                // counts as a missing amount.
                if (_Value == Decimal.MinValue && _Ccy == null)
                    _Result = null;
                else
                {
                    _Result.Value = _Value;
                    _Result.Ccy = _Ccy;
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

        /// <summary>
        /// Creditor party from the creditor entry. The name, postal address and identification
        /// decide whether the node exists. CountryOfResidence is copied only into a node that
        /// already qualified, so it cannot create the node by itself.
        /// </summary>
        private PartyIdentification32 FillToPartyIdentification32(PartyIdentification32 _PartyIdentification32, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
                PartyIdentification32 _Result = null;

                if (_PartyIdentification32 == null)
                    _Result = new PartyIdentification32();
                else
                    _Result = _PartyIdentification32;

                // When CreditorName is null, the postal and identification fillers each run twice:
                // once in this test and once below.
                if (_CreditorTransferInformation.CreditorName == null && this.FillToPostalAddress6(_Result.PstlAdr, _CreditorTransferInformation) == null && this.FillToParty6Choice(_Result.Id, _CreditorTransferInformation) == null)
                    _Result = null;
                else
                {
                    _Result.Nm = _CreditorTransferInformation.CreditorName;
                    _Result.PstlAdr = this.FillToPostalAddress6(_Result.PstlAdr, _CreditorTransferInformation);
                    _Result.Id = this.FillToParty6Choice(_Result.Id, _CreditorTransferInformation);
                    _Result.CtryOfRes = _CreditorTransferInformation.CountryOfResidence;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor postal address with the same rule as the debtor one: a null Ctry drops the node
        /// whatever else is set. Otherwise every field, null ones included, is copied and the
        /// creditor address lines are converted.
        /// </summary>
        private PostalAddress6 FillToPostalAddress6(PostalAddress6 _PostalAddress6, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress6").ToString(), "SEPA");
                PostalAddress6 _Result = null;

                if (_PostalAddress6 == null)
                    _Result = new PostalAddress6();
                else
                    _Result = _PostalAddress6;

                if (_CreditorTransferInformation.Ctry == null)
                    _Result = null;
                else
                {
                    _Result.Dept = _CreditorTransferInformation.Dept;
                    _Result.SubDept = _CreditorTransferInformation.SubDept;
                    _Result.StrtNm = _CreditorTransferInformation.StrtNm;
                    _Result.BldgNb = _CreditorTransferInformation.BldgNb;
                    _Result.Ctry = _CreditorTransferInformation.Ctry;
                    _Result.PstCd = _CreditorTransferInformation.PstCd;
                    _Result.TwnNm = _CreditorTransferInformation.TwnNm;
                    _Result.CtrySubDvsn = _CreditorTransferInformation.CtrySubDvsn;
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_CreditorTransferInformation.CreditorAddressLine);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor identification choice keyed by CreditorInitiatingPartyId. It is dropped when
        /// the code is null or when neither identity kind has data; "PJ" fills the organisation,
        /// "PF" the person, and other codes are logged.
        /// </summary>
        private Party6Choice FillToParty6Choice(Party6Choice _Party6Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                Party6Choice _Result = null;

                if (_Party6Choice == null)
                    _Result = new Party6Choice();
                else
                    _Result = _Party6Choice;

                if (_CreditorTransferInformation.CreditorInitiatingPartyId == null)
                    _Result = null;
                else if (FillToOrganisationIdentification4((OrganisationIdentification4)_Result.Item, _CreditorTransferInformation) == null && FillToPersonIdentification5((PersonIdentification5)_Result.Item, _CreditorTransferInformation) == null)
                    _Result = null;
                else
                {
                    switch (_CreditorTransferInformation.CreditorInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = FillToOrganisationIdentification4((OrganisationIdentification4)_Result.Item, _CreditorTransferInformation);
                            break;
                        case "PF":
                            _Result.Item = FillToPersonIdentification5((PersonIdentification5)_Result.Item, _CreditorTransferInformation);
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
                Logging.Error(ex, "FillToParty6Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor organisation identification from CreditorAnyBIC and CreditorOtherInfo; dropped
        /// only when both are empty.
        /// </summary>
        private OrganisationIdentification4 FillToOrganisationIdentification4(OrganisationIdentification4 _OrganisationIdentification4, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
                OrganisationIdentification4 _Result = null;

                if (_OrganisationIdentification4 == null)
                    _Result = new OrganisationIdentification4();
                else
                    _Result = _OrganisationIdentification4;

                if (_CreditorTransferInformation.CreditorAnyBIC == null && _CreditorTransferInformation.CreditorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.BICOrBEI = _CreditorTransferInformation.CreditorAnyBIC;
                    _Result.Othr = FillToGenericOrganisationIdentification1List(_CreditorTransferInformation.CreditorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor person identification from DtAndPlcOfBirth and CreditorOtherInfo; either one
        /// keeps the node.
        /// </summary>
        private PersonIdentification5 FillToPersonIdentification5(PersonIdentification5 _PersonIdentification5, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");

                PersonIdentification5 _Result = null;

                if (_PersonIdentification5 == null)
                    _Result = new PersonIdentification5();
                else
                    _Result = _PersonIdentification5;

                if (_CreditorTransferInformation.DtAndPlcOfBirth.IsNullDateAndPlaceOfBirth() && _CreditorTransferInformation.CreditorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.DtAndPlcOfBirth = this.FillToDateAndPlaceOfBirth(_CreditorTransferInformation.DtAndPlcOfBirth);
                    _Result.Othr = this.FillToGenericPersonIdentification1List(_CreditorTransferInformation.CreditorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor account, identified by its IBAN or, when no IBAN is given, by CrdAcctOtherId.
        /// </summary>
        private CashAccount16 FillToCashAccount16(CashAccount16 _CashAccount16, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCashAccount16").ToString(), "SEPA");

                CashAccount16 _Result = null;

                if (_CashAccount16 == null)
                    _Result = new CashAccount16();
                else
                    _Result = _CashAccount16;

                // No other-id (null) and no IBAN: no account node. Both present: the conflict is
                // logged and Id is not set. Only one present: the branch below fills Id from it,
                // so an IBAN gives an IBAN-string Id and an other-id gives a
                // GenericAccountIdentification1 Id.
                if (_CreditorTransferInformation.CrdAcctOtherId == null && String.IsNullOrEmpty(_CreditorTransferInformation.CreditorAccountIBAN) )
                    _Result = null;
                else if (_CreditorTransferInformation.CrdAcctOtherId != null && _CreditorTransferInformation.CrdAcctOtherId.Length > 0 && !String.IsNullOrWhiteSpace(_CreditorTransferInformation.CreditorAccountIBAN))
                {
                    Logging.Error(new Exception(Properties.Resources.MsgCreditorAccountOtherOrIBAN), "SEPA");
                }
                else
                { 
                    // IBAN identification. The other-id branch below runs only when no IBAN was
                    // given, because both together are reported as a conflict above.
                    _Result.Id = this.FillToAccountIdentification4Choice(_Result.Id, _CreditorTransferInformation.CreditorAccountIBAN);
                    // Passing null builds a fresh choice, so this assignment replaces whatever the
                    // IBAN line just set.
                    if (_CreditorTransferInformation.CrdAcctOtherId != null && _CreditorTransferInformation.CrdAcctOtherId.Length > 0)
                    {
                        _Result.Id = this.FillToAccountIdentification4Choice(null, _CreditorTransferInformation);
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCashAccount16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCashAccount16").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Account identification in the other-id form: Item holds a GenericAccountIdentification1
        /// instead of an IBAN string, and the node exists exactly when CrdAcctOtherId is non-null.
        /// </summary>
        private AccountIdentification4Choice FillToAccountIdentification4Choice(AccountIdentification4Choice _AccountIdentification4Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");

                AccountIdentification4Choice _Result = null;

                if (_AccountIdentification4Choice == null)
                    _Result = new AccountIdentification4Choice();
                else
                    _Result = _AccountIdentification4Choice;

                if (this.FillToGenericAccountIdentification1((GenericAccountIdentification1)_Result.Item, _CreditorTransferInformation) == null)
                    _Result = null;
                else
                {
                    _Result.Item = this.FillToGenericAccountIdentification1((GenericAccountIdentification1)_Result.Item, _CreditorTransferInformation);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillAccountIdentification4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Generic account id carrying only CrdAcctOtherId. It is null only when that field is
        /// null, so an empty string still produces a node.
        /// </summary>
        private GenericAccountIdentification1 FillToGenericAccountIdentification1(GenericAccountIdentification1 _GenericAccountIdentification1, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToGenericAccountIdentification1").ToString(), "SEPA");

                GenericAccountIdentification1 _Result = null;

                if (_GenericAccountIdentification1 == null)
                    _Result = new GenericAccountIdentification1();
                else
                    _Result = _GenericAccountIdentification1;

                if (_CreditorTransferInformation.CrdAcctOtherId==null)
                    _Result = null;
                else
                    _Result.Id = _CreditorTransferInformation.CrdAcctOtherId;

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericAccountIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToGenericAccountIdentification1").ToString(), "SEPA");
            }
        }
        
        /// <summary>
        /// Purpose is written as Cd from PurposeCode; a null PurposeCode drops the node, and there
        /// is no proprietary form.
        /// </summary>
        private Purpose2Choice FillToPurpose2Choice(Purpose2Choice _Purpose2Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");

                Purpose2Choice _Result = null;

                if (_Purpose2Choice == null)
                    _Result = new Purpose2Choice();
                else
                    _Result = _Purpose2Choice;

                if (_CreditorTransferInformation.PurposeCode == null)
                    _Result = null;
                else
                {
                    _Result.Item = _CreditorTransferInformation.PurposeCode;
                    _Result.ItemElementName = ItemChoiceType8.Cd;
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
        
        /// <summary>
        /// Cheque instruction from the creditor entry: type, delivery method, priority and print
        /// location. It is dropped only when all four are absent.
        /// </summary>
        private Cheque6 FillToCheque6(Cheque6 _Cheque6, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCheque6").ToString(), "SEPA");

                Cheque6 _Result = null;

                if (_Cheque6 == null)
                    _Result = new Cheque6();
                else
                    _Result = _Cheque6;

                if (_CreditorTransferInformation.ChequeType == null && this.FillToChequeDeliveryMethod1Choice(_Result.DlvryMtd, _CreditorTransferInformation) == null && _CreditorTransferInformation.ChequeInstructionPriority == null && _CreditorTransferInformation.PrintLocation == null)
                    _Result = null;
                else
                {
                    Boolean _IsCorrect = false;
                    // Cheque type falls back to BCHQ as FillCode's default and is written only
                    // when FillCode's flag is true. The same flag variable then serves the
                    // priority call.
                    _Result.ChqTp = (ChequeType2Code)Common.FillCode(_CreditorTransferInformation.ChequeType, typeof(ChequeType2Code), ChequeType2Code.BCHQ, ref _IsCorrect);
                    _Result.ChqTpSpecified = _IsCorrect;
                    _Result.DlvryMtd = this.FillToChequeDeliveryMethod1Choice(_Result.DlvryMtd, _CreditorTransferInformation);
                    _Result.InstrPrty = (Priority2Code)Common.FillCode(_CreditorTransferInformation.ChequeInstructionPriority,typeof(Priority2Code),Priority2Code.HIGH,ref _IsCorrect);
                    _Result.InstrPrtySpecified = _IsCorrect;
                    // The print location is copied as given, null included.
                    _Result.PrtLctn = _CreditorTransferInformation.PrintLocation;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCheque6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCheque6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Delivery method from DeliveryMethodCode, converted through FillCode against
        /// ChequeDelivery1Code with CRCD as the default. A null code drops the node.
        /// </summary>
        private ChequeDeliveryMethod1Choice FillToChequeDeliveryMethod1Choice(ChequeDeliveryMethod1Choice _ChequeDeliveryMethod1Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToChequeDeliveryMethod1Choice").ToString(), "SEPA");

                ChequeDeliveryMethod1Choice _Result = null;

                if (_ChequeDeliveryMethod1Choice == null)
                    _Result = new ChequeDeliveryMethod1Choice();
                else
                    _Result = _ChequeDeliveryMethod1Choice;

                if (_CreditorTransferInformation.DeliveryMethodCode == null)
                    _Result = null;
                else
                {
                    Boolean _IsCorrect = false;
                    // Item receives FillCode's object result as returned, with no cast.
                    _Result.Item = Common.FillCode(_CreditorTransferInformation.DeliveryMethodCode, typeof(ChequeDelivery1Code), ChequeDelivery1Code.CRCD, ref _IsCorrect);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToChequeDeliveryMethod1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToChequeDeliveryMethod1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor at transaction level, read from the creditor entry's UltDebtor fields.
        /// Any of the name, the short address or the identification keeps the node.
        /// </summary>
        private PartyIdentification32 FillToPartyIdentification32_2(PartyIdentification32 _PartyIdentification32, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");

                PartyIdentification32 _Result = null;

                if (_PartyIdentification32 == null)
                    _Result = new PartyIdentification32();
                else
                    _Result = _PartyIdentification32;

                if (_CreditorTransferInformation.UltDebtorName==null && this.FillToPostalAddress6_2(_Result.PstlAdr,_CreditorTransferInformation)==null && this.FillToParty6Choice_2(_Result.Id,_CreditorTransferInformation) ==null)
                    _Result = null;
                else
                {
                    _Result.Nm = _CreditorTransferInformation.UltDebtorName;
                    _Result.PstlAdr = this.FillToPostalAddress6_2(_Result.PstlAdr,_CreditorTransferInformation);
                    _Result.Id = this.FillToParty6Choice_2(_Result.Id,_CreditorTransferInformation);
                }
                    
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification32_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Short ultimate-debtor address for a transaction, holding only the country and address
        /// lines.
        /// </summary>
        private PostalAddress6 FillToPostalAddress6_2(PostalAddress6 _PostalAddress6, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress6_2").ToString(), "SEPA");

                PostalAddress6 _Result = null;

                if (_PostalAddress6 == null)
                    _Result = new PostalAddress6();
                else
                    _Result = _PostalAddress6;

                if (_CreditorTransferInformation.UltDebtorCountry == null && Common.GenerateCorrectArrayToList(_CreditorTransferInformation.UltDebtorAddressLine)==null)
                    _Result = null;
                else
                {
                    _Result.Ctry = _CreditorTransferInformation.UltDebtorCountry;
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_CreditorTransferInformation.UltDebtorAddressLine);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress6_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress6_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-debtor identification for a transaction, keyed by UltDebtorInitiatingPartyId.
        /// Like the debtor and creditor choices, both identity kinds are probed before the switch.
        /// </summary>
        private Party6Choice FillToParty6Choice_2(Party6Choice _Party6Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty6Choice_2").ToString(), "SEPA");

                Party6Choice _Result = null;

                if (_Party6Choice == null)
                    _Result = new Party6Choice();
                else
                    _Result = _Party6Choice;

                if (_CreditorTransferInformation.UltDebtorInitiatingPartyId == null)
                    _Result = null;
                else if (FillToOrganisationIdentification4_2((OrganisationIdentification4)_Result.Item, _CreditorTransferInformation) == null && FillToPersonIdentification5_2((PersonIdentification5)_Result.Item, _CreditorTransferInformation) == null)
                    _Result = null;
                else
                {
                    switch (_CreditorTransferInformation.UltDebtorInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = this.FillToOrganisationIdentification4_2((OrganisationIdentification4)_Result.Item, _CreditorTransferInformation);
                            break;
                        case "PF":
                            _Result.Item = this.FillToPersonIdentification5_2((PersonIdentification5)_Result.Item, _CreditorTransferInformation);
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
                Logging.Error(ex, "FillToParty6Choice_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty6Choice_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Transaction-level ultimate-debtor organisation identification from UltDebtorAnyBIC and
        /// UltDebtorOtherInfo; dropped only when both are empty.
        /// </summary>
        private OrganisationIdentification4 FillToOrganisationIdentification4_2(OrganisationIdentification4 _OrganisationIdentification4, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification4_2").ToString(), "SEPA");
                OrganisationIdentification4 _Result = null;

                if (_OrganisationIdentification4 == null)
                    _Result = new OrganisationIdentification4();
                else
                    _Result = _OrganisationIdentification4;

                if (_CreditorTransferInformation.UltDebtorAnyBIC == null && _CreditorTransferInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.BICOrBEI = _CreditorTransferInformation.UltDebtorAnyBIC;
                    _Result.Othr = this.FillToGenericOrganisationIdentification1List(_CreditorTransferInformation.UltDebtorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification4_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification4_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Transaction-level ultimate-debtor person identification from UltDebtorDtAndPlcOfBirth
        /// and UltDebtorOtherInfo; either one keeps the node.
        /// </summary>
        private PersonIdentification5 FillToPersonIdentification5_2(PersonIdentification5 _PersonIdentification5, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification5_2").ToString(), "SEPA");

                PersonIdentification5 _Result = null;

                if (_PersonIdentification5 == null)
                    _Result = new PersonIdentification5();
                else
                    _Result = _PersonIdentification5;

                if (_CreditorTransferInformation.UltDebtorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth() && _CreditorTransferInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.DtAndPlcOfBirth = this.FillToDateAndPlaceOfBirth(_CreditorTransferInformation.UltDebtorDtAndPlcOfBirth);
                    _Result.Othr = this.FillToGenericPersonIdentification1List(_CreditorTransferInformation.UltDebtorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification5_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification5_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate creditor, built from the creditor entry's UltCreditor name, short address and
        /// identification; any one of these keeps the node.
        /// </summary>
        private PartyIdentification32 FillToPartyIdentification32_3(PartyIdentification32 _PartyIdentification32, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPartyIdentification32_3").ToString(), "SEPA");

                PartyIdentification32 _Result = null;

                if (_PartyIdentification32 == null)
                    _Result = new PartyIdentification32();
                else
                    _Result = _PartyIdentification32;

                if (_CreditorTransferInformation.UltCreditorName == null && this.FillToPostalAddress6_3(_Result.PstlAdr, _CreditorTransferInformation) == null && this.FillToParty6Choice_3(_Result.Id, _CreditorTransferInformation) == null)
                    _Result = null;
                else
                {
                    _Result.Nm = _CreditorTransferInformation.UltCreditorName;
                    _Result.PstlAdr = this.FillToPostalAddress6_3(_Result.PstlAdr, _CreditorTransferInformation);
                    _Result.Id = this.FillToParty6Choice_3(_Result.Id, _CreditorTransferInformation);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification32_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPartyIdentification32_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Short ultimate-creditor address: the country comes from UltCreditorCountry, plus address
        /// lines. It is dropped only when neither yields anything.
        /// </summary>
        private PostalAddress6 FillToPostalAddress6_3(PostalAddress6 _PostalAddress6, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPostalAddress6_3").ToString(), "SEPA");

                PostalAddress6 _Result = null;

                if (_PostalAddress6 == null)
                    _Result = new PostalAddress6();
                else
                    _Result = _PostalAddress6;

                if (_CreditorTransferInformation.UltCreditorCountry == null && Common.GenerateCorrectArrayToList(_CreditorTransferInformation.UltDebtorAddressLine) == null)
                    _Result = null;
                else
                {
                    _Result.Ctry = _CreditorTransferInformation.UltCreditorCountry;
                    _Result.AdrLine = Common.GenerateCorrectArrayToList(_CreditorTransferInformation.UltDebtorAddressLine);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress6_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPostalAddress6_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-creditor identification keyed by UltCreditorInitiatingPartyId, with the same
        /// probe-then-switch rules as the other identification choices.
        /// </summary>
        private Party6Choice FillToParty6Choice_3(Party6Choice _Party6Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToParty6Choice_3").ToString(), "SEPA");

                Party6Choice _Result = null;

                if (_Party6Choice == null)
                    _Result = new Party6Choice();
                else
                    _Result = _Party6Choice;

                if (_CreditorTransferInformation.UltCreditorInitiatingPartyId == null)
                    _Result = null;
                else if (FillToOrganisationIdentification4_3((OrganisationIdentification4)_Result.Item, _CreditorTransferInformation) == null && FillToPersonIdentification5_3((PersonIdentification5)_Result.Item, _CreditorTransferInformation) == null)
                    _Result = null;
                else
                {
                    switch (_CreditorTransferInformation.UltCreditorInitiatingPartyId)
                    {
                        case "PJ":
                            _Result.Item = this.FillToOrganisationIdentification4_3((OrganisationIdentification4)_Result.Item, _CreditorTransferInformation);
                            break;
                        case "PF":
                            _Result.Item = this.FillToPersonIdentification5_3((PersonIdentification5)_Result.Item, _CreditorTransferInformation);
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
                Logging.Error(ex, "FillToParty6Choice_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToParty6Choice_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-creditor organisation identification from UltCreditorAnyBIC and
        /// UltCreditorOtherInfo; dropped only when both are empty.
        /// </summary>
        private OrganisationIdentification4 FillToOrganisationIdentification4_3(OrganisationIdentification4 _OrganisationIdentification4, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentification4_3").ToString(), "SEPA");
                OrganisationIdentification4 _Result = null;

                if (_OrganisationIdentification4 == null)
                    _Result = new OrganisationIdentification4();
                else
                    _Result = _OrganisationIdentification4;

                if (_CreditorTransferInformation.UltCreditorAnyBIC == null && _CreditorTransferInformation.UltCreditorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.BICOrBEI = _CreditorTransferInformation.UltCreditorAnyBIC;
                    _Result.Othr = this.FillToGenericOrganisationIdentification1List(_CreditorTransferInformation.UltCreditorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification4_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentification4_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate-creditor person identification from UltCreditorDtAndPlcOfBirth and
        /// UltCreditorOtherInfo; either one keeps the node.
        /// </summary>
        private PersonIdentification5 FillToPersonIdentification5_3(PersonIdentification5 _PersonIdentification5, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToPersonIdentification5_3").ToString(), "SEPA");

                PersonIdentification5 _Result = null;

                if (_PersonIdentification5 == null)
                    _Result = new PersonIdentification5();
                else
                    _Result = _PersonIdentification5;

                if (_CreditorTransferInformation.UltCreditorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth() && _CreditorTransferInformation.UltCreditorOtherInfo.IsnullOtherInformation())
                    _Result = null;
                else
                {
                    _Result.DtAndPlcOfBirth = this.FillToDateAndPlaceOfBirth(_CreditorTransferInformation.UltCreditorDtAndPlcOfBirth);
                    _Result.Othr = this.FillToGenericPersonIdentification1List(_CreditorTransferInformation.UltCreditorOtherInfo);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification5_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToPersonIdentification5_3").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Regulatory-reporting list with one RegulatoryReporting3 per source entry that has an
        /// indicator or details, in source order. It is null when no entry qualifies.
        /// </summary>
        private List<RegulatoryReporting3> FillToRegulatoryReporting3List(List<RegulatoryReporting3> _RegulatoryReporting3List, ICTRegulatoryReporting[] _CTRegulatoryReportingArray)
        { 
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToRegulatoryReporting3List").ToString(), "SEPA");
                
                if (_RegulatoryReporting3List == null)
                    _RegulatoryReporting3List = new List<RegulatoryReporting3>();

                if (_CTRegulatoryReportingArray != null && _CTRegulatoryReportingArray.Length>0)
                {
                    foreach (ICTRegulatoryReporting _CTRegulatoryReporting in _CTRegulatoryReportingArray)
                    {
                        var _RegulatoryReporting3 = new RegulatoryReporting3();
                        // Either part keeps the entry. The indicator is converted with CRED as
                        // FillCode's default and is written only when FillCode's flag is true.
                        if (_CTRegulatoryReporting.DebitCreditReportingIndicator != null || this.FillToStructuredRegulatoryReporting3List(_RegulatoryReporting3.Dtls, _CTRegulatoryReporting) != null)
                        {
                            Boolean _IsCorrect = false;
                            _RegulatoryReporting3.DbtCdtRptgInd = (RegulatoryReportingType1Code)Common.FillCode(_CTRegulatoryReporting.DebitCreditReportingIndicator,typeof(RegulatoryReportingType1Code),RegulatoryReportingType1Code.CRED,ref _IsCorrect);
                            _RegulatoryReporting3.DbtCdtRptgIndSpecified = _IsCorrect;
                            _RegulatoryReporting3.Dtls = this.FillToStructuredRegulatoryReporting3List(_RegulatoryReporting3.Dtls, _CTRegulatoryReporting);
                            _RegulatoryReporting3List.Add(_RegulatoryReporting3);
                        }
                        _RegulatoryReporting3 = null;
                    }
                }

                if (_RegulatoryReporting3List.Count == 0)
                    return null;


                return _RegulatoryReporting3List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToRegulatoryReporting3List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToRegulatoryReporting3List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Details for one reporting entry. At most one StructuredRegulatoryReporting3 is built, so
        /// the returned list has one element or is null.
        /// </summary>
        private List<StructuredRegulatoryReporting3> FillToStructuredRegulatoryReporting3List(List<StructuredRegulatoryReporting3> _StructuredRegulatoryReporting3List, ICTRegulatoryReporting _CTRegulatoryReporting)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToStructuredRegulatoryReporting3List").ToString(), "SEPA");

                if (_StructuredRegulatoryReporting3List == null)
                    _StructuredRegulatoryReporting3List = new List<StructuredRegulatoryReporting3>();

                var _StructuredRegulatoryReporting3 = new StructuredRegulatoryReporting3();
                // Any one of the code, the amount pair or the information lines keeps the detail.
                // An amount of 50 with a null currency still counts, because the amount helper
                // treats only Decimal.MinValue as missing.
                if (_CTRegulatoryReporting.RegulatoryReportingDetailsCode!=null || this.FillToActiveOrHistoricCurrencyAndAmount(_StructuredRegulatoryReporting3.Amt,_CTRegulatoryReporting.RegulatoryReportingDetailsAmount,_CTRegulatoryReporting.RegulatoryReportingDetailsAmountCcy)!=null || Common.GenerateCorrectArrayToList(_CTRegulatoryReporting.RegulatoryReportingDetailsInf)!=null)
                {
                    _StructuredRegulatoryReporting3.Cd = _CTRegulatoryReporting.RegulatoryReportingDetailsCode;
                    _StructuredRegulatoryReporting3.Amt = this.FillToActiveOrHistoricCurrencyAndAmount(_StructuredRegulatoryReporting3.Amt, _CTRegulatoryReporting.RegulatoryReportingDetailsAmount, _CTRegulatoryReporting.RegulatoryReportingDetailsAmountCcy);
                    // The information lines pass through Common.GenerateCorrectArrayToList; a null
                    // result leaves Inf unset.
                    _StructuredRegulatoryReporting3.Inf = Common.GenerateCorrectArrayToList(_CTRegulatoryReporting.RegulatoryReportingDetailsInf);
                    _StructuredRegulatoryReporting3List.Add(_StructuredRegulatoryReporting3);
                }

                if (_StructuredRegulatoryReporting3List.Count == 0)
                    return null;


                return _StructuredRegulatoryReporting3List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToStructuredRegulatoryReporting3List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToStructuredRegulatoryReporting3List").ToString(), "SEPA");
            }
        }
              
        /// <summary>
        /// Remittance information, either unstructured or structured depending on the
        /// RemittanceInformation selector.
        /// </summary>
        private RemittanceInformation5 FillToRemittanceInformation5(RemittanceInformation5 _RemittanceInformation5, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToRemittanceInformation5").ToString(), "SEPA");

                RemittanceInformation5 _Result = null;

                if (_RemittanceInformation5 == null)
                    _Result = new RemittanceInformation5();
                else
                    _Result = _RemittanceInformation5;

                // A null selector drops the node entirely.
                if (_CTRemmittanceInformation.RemittanceInformation == null)
                    _Result = null;
                else
                {
                    // The selector is upper-cased before matching, so "nest" and "Nest" both
                    // select "NEST". "NEST" fills Ustrd from the unstructured lines, "EST" fills
                    // Strd with one structured entry, and any other value is logged.
                    switch (_CTRemmittanceInformation.RemittanceInformation.ToUpper())
                    {
                        case "NEST":
                            if (Common.GenerateCorrectArrayToList(_CTRemmittanceInformation.RemittanceInformationUnstructured) != null)
                            {
                                _Result.Ustrd = Common.GenerateCorrectArrayToList(_CTRemmittanceInformation.RemittanceInformationUnstructured);
                            }
                            break;
                        case "EST":
                            // FillToStructuredRemittanceInformation7 runs once to test and again
                            // to add, so the entry that is added is a second, freshly built
                            // instance.
                            if (FillToStructuredRemittanceInformation7(_CTRemmittanceInformation) != null)
                            {
                                _Result.Strd = new List<StructuredRemittanceInformation7>();
                                _Result.Strd.Add(FillToStructuredRemittanceInformation7(_CTRemmittanceInformation));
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
                Logging.Error(ex, "FillToRemittanceInformation5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToRemittanceInformation5").ToString(), "SEPA");
            }
        }
        
        /// <summary>
        /// Returns a new one-element list whose only item is a single space.
        /// </summary>
        private List<String> ReturnDefaultRemmitanceInformation5List()
        {
            try
            {
                return new List<string> { " " };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Structured remittance holding only the creditor reference. It is null when that
        /// reference yields nothing, and in that case the caller does not create Strd.
        /// </summary>
        private StructuredRemittanceInformation7 FillToStructuredRemittanceInformation7(ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToStructuredRemittanceInformation7").ToString(), "SEPA");
                StructuredRemittanceInformation7 _Result = new StructuredRemittanceInformation7();

                if (this.FillToCreditorReferenceInformation2(_Result.CdtrRefInf, _CTRemmittanceInformation) == null)
                    return null;
                else
                {
                    _Result.CdtrRefInf = this.FillToCreditorReferenceInformation2(_Result.CdtrRefInf, _CTRemmittanceInformation);
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToStructuredRemittanceInformation7()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToStructuredRemittanceInformation7").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor reference: the type comes from FillToCreditorReferenceType2 and the reference
        /// string from RemittanceInfStructuredReference. The node is dropped only when both are
        /// missing; an empty reference string still keeps it.
        /// </summary>
        private CreditorReferenceInformation2 FillToCreditorReferenceInformation2(CreditorReferenceInformation2 _CreditorReferenceInformation2, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");
                String _Reference;
                CreditorReferenceInformation2 _Result = null;

                if (_CreditorReferenceInformation2 == null)
                    _Result = new CreditorReferenceInformation2();
                else
                    _Result = _CreditorReferenceInformation2;

                if (this.FillToCreditorReferenceType2(_Result.Tp, _CTRemmittanceInformation) == null && _CTRemmittanceInformation.RemittanceInfStructuredReference==null)
                    _Result = null;
                else
                {
                    _Result.Tp = this.FillToCreditorReferenceType2(_Result.Tp, _CTRemmittanceInformation);
                    _Reference = _CTRemmittanceInformation.RemittanceInfStructuredReference;
                    // The reference is trimmed, then kept as is when it starts with "RF" in any
                    // letter case; otherwise it is replaced by the result of
                    // CreditorReference.GetCreditorReference.
                    if (!String.IsNullOrEmpty(_Reference))
                    { 
                        _Reference=_Reference.Trim();
                        // The length test comes first so that Substring(0,2) is never called on a
                        // one-character string, which would throw. Examples: " RF12ABC " becomes
                        // "RF12ABC", "rf12abc" stays as it is, "12345" and "R" are both converted,
                        // and "   " trims to "" and is kept without conversion.
                        if (_Reference.Length > 0 && (_Reference.Length < 2 || _Reference.Substring(0,2).ToUpper()!="RF"))
                        {
                            _Reference = CreditorReference.GetCreditorReference(_Reference);
                        }
                    }
                    // Ref takes the result of the steps above; when only the type kept the node, a
                    // null reference stays null.
                    _Result.Ref = _Reference;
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

        /// <summary>
        /// Reference type: a code-or-proprietary choice plus an issuer. It is dropped only when the
        /// choice is null and RemittanceInfStructuredIssuer is null.
        /// </summary>
        private CreditorReferenceType2 FillToCreditorReferenceType2(CreditorReferenceType2 _CreditorReferenceType2, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");

                CreditorReferenceType2 _Result = null;

                if (_CreditorReferenceType2 == null)
                    _Result = new CreditorReferenceType2();
                else
                    _Result = _CreditorReferenceType2;

                if (this.FillToCreditorReferenceType1Choice(_Result.CdOrPrtry, _CTRemmittanceInformation) == null && _CTRemmittanceInformation.RemittanceInfStructuredIssuer == null)
                    _Result = null;
                else
                {
                    _Result.CdOrPrtry = this.FillToCreditorReferenceType1Choice(_Result.CdOrPrtry, _CTRemmittanceInformation);
                    _Result.Issr = _CTRemmittanceInformation.RemittanceInfStructuredIssuer;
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

        /// <summary>
        /// Code-or-proprietary choice for the reference type. Item takes
        /// RemittanceInfStructuredCode as is, and a null code drops the node.
        /// </summary>
        private CreditorReferenceType1Choice FillToCreditorReferenceType1Choice(CreditorReferenceType1Choice _CreditorReferenceType1Choice, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");

                CreditorReferenceType1Choice _Result = null;

                if (_CreditorReferenceType1Choice == null)
                    _Result = new CreditorReferenceType1Choice();
                else
                    _Result = _CreditorReferenceType1Choice;

                if (_CTRemmittanceInformation.RemittanceInfStructuredCode == null)
                    _Result = null;
                else
                {
                    _Result.Item = _CTRemmittanceInformation.RemittanceInfStructuredCode;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditorReferenceType1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds the Othr list for an organisation identification from one IOtherInformation, so
        /// it holds at most one element. It returns null rather than an empty list when the source
        /// is null or all its parts are absent. Unlike the node fillers, it takes no existing list
        /// and does not log.
        /// </summary>
        private List<GenericOrganisationIdentification1> FillToGenericOrganisationIdentification1List(IOtherInformation _OtherInformation)
        {
            var _List =new List<GenericOrganisationIdentification1>();

            if (_OtherInformation != null)
            {
                var _GenericOrganisationIdentification1 = new GenericOrganisationIdentification1();
                // The identification, the scheme name and the issuer each keep the entry on their
                // own; the scheme-name filler is called twice, like the other probes.
                if (_OtherInformation.Identification == null && this.FillToOrganisationIdentificationSchemeName1Choice(_OtherInformation, _GenericOrganisationIdentification1.SchmeNm) == null && _OtherInformation.Issuer == null)
                    _GenericOrganisationIdentification1 = null;
                else
                {
                    _GenericOrganisationIdentification1.Id = _OtherInformation.Identification;
                    _GenericOrganisationIdentification1.SchmeNm = this.FillToOrganisationIdentificationSchemeName1Choice(_OtherInformation, _GenericOrganisationIdentification1.SchmeNm);
                    _GenericOrganisationIdentification1.Issr = _OtherInformation.Issuer;
                    _List.Add(_GenericOrganisationIdentification1);
                }
            }

            if (_List.Count > 0)
                return _List;

            return null;
        }

        /// <summary>
        /// Scheme name as a code or a proprietary value. Its parameters are the source first and
        /// the existing node second, the reverse of the other fillers. When both values are set,
        /// the code wins: code "C1" with owner "O1" gives Cd "C1", with no conflict logged.
        /// </summary>
        private OrganisationIdentificationSchemeName1Choice FillToOrganisationIdentificationSchemeName1Choice(IOtherInformation _OtherInformation, OrganisationIdentificationSchemeName1Choice _OrganisationIdentificationSchemeName1Choice)
        {
            OrganisationIdentificationSchemeName1Choice _Result = null;

            if (_OrganisationIdentificationSchemeName1Choice == null)
                _Result = new OrganisationIdentificationSchemeName1Choice();
            else
                _Result = _OrganisationIdentificationSchemeName1Choice;

            // Both null drops the node; code null with owner "O1" gives Prtry "O1".
            if (_OtherInformation.Code == null && _OtherInformation.Owner == null)
                _Result = null;
            else if (_OtherInformation.Code != null && _OtherInformation.Code.Length > 0)
            {
                _Result.ItemElementName = ItemChoiceType.Cd;
                _Result.Item = _OtherInformation.Code;
            }
            else if (_OtherInformation.Owner != null && _OtherInformation.Owner.Length > 0)
            {
                _Result.ItemElementName = ItemChoiceType.Prtry;
                _Result.Item = _OtherInformation.Owner;
            }

            return _Result;
        }

        /// <summary>
        /// Person counterpart of the organisation Othr list, with the same at-most-one-element and
        /// null-when-empty rules.
        /// </summary>
        private List<GenericPersonIdentification1> FillToGenericPersonIdentification1List(IOtherInformation _OtherInformation)
        {
            var _List = new List<GenericPersonIdentification1>();

            if (_OtherInformation != null)
            {
                var _GenericPersonIdentification1 = new GenericPersonIdentification1();
                if (_OtherInformation.Identification == null && this.FillToPersonIdentificationSchemeName1Choice(_OtherInformation, _GenericPersonIdentification1.SchmeNm) == null && _OtherInformation.Issuer == null)
                    _GenericPersonIdentification1 = null;
                else
                {
                    _GenericPersonIdentification1.Id = _OtherInformation.Identification;
                    _GenericPersonIdentification1.SchmeNm = this.FillToPersonIdentificationSchemeName1Choice(_OtherInformation, _GenericPersonIdentification1.SchmeNm);
                    _GenericPersonIdentification1.Issr = _OtherInformation.Issuer;
                    _List.Add(_GenericPersonIdentification1);
                }
            }

            if (_List.Count > 0)
                return _List;

            return null;
        }

        /// <summary>
        /// Person scheme name with the same rules as the organisation one: the code wins over the
        /// owner, nothing is logged, and the node is null when both are null.
        /// </summary>
        private PersonIdentificationSchemeName1Choice FillToPersonIdentificationSchemeName1Choice(IOtherInformation _OtherInformation, PersonIdentificationSchemeName1Choice _PersonIdentificationSchemeName1Choice)
        {
            PersonIdentificationSchemeName1Choice _Result = null;

            if (_PersonIdentificationSchemeName1Choice == null)
                _Result = new PersonIdentificationSchemeName1Choice();
            else
                _Result = _PersonIdentificationSchemeName1Choice;

            if (_OtherInformation.Code == null && _OtherInformation.Owner == null)
                _Result = null;
            else if (_OtherInformation.Code != null && _OtherInformation.Code.Length > 0)
            {
                _Result.ItemElementName = ItemChoiceType1.Cd;
                _Result.Item = _OtherInformation.Code;
            }
            else if (_OtherInformation.Owner != null && _OtherInformation.Owner.Length > 0)
            {
                _Result.ItemElementName = ItemChoiceType1.Prtry;
                _Result.Item = _OtherInformation.Owner;
            }

            return _Result;
        }

        /// <summary>
        /// Copies the birth date, province, city and country into the InformationV03
        /// DateAndPlaceOfBirth. It returns null when the source is null or
        /// IsNullDateAndPlaceOfBirth reports it empty; the null check runs first. This is what lets
        /// the person fillers keep their node for Othr data alone.
        /// </summary>
        private Credit.Tansfer.Transaction.InformationV03.DateAndPlaceOfBirth FillToDateAndPlaceOfBirth(IDateAndPlaceOfBirth _DateAndPlaceOfBirth)
        {
            if (_DateAndPlaceOfBirth == null || _DateAndPlaceOfBirth.IsNullDateAndPlaceOfBirth())
                return null;

            return new Credit.Tansfer.Transaction.InformationV03.DateAndPlaceOfBirth() { BirthDt = _DateAndPlaceOfBirth.BirthDate, PrvcOfBirth = _DateAndPlaceOfBirth.ProvinceOfBirth, CityOfBirth = _DateAndPlaceOfBirth.CityOfBirth, CtryOfBirth = _DateAndPlaceOfBirth.CountryOfBirth };
        }
    }
}
