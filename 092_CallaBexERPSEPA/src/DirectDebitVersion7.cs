/*
 * Builds an ISO 20022 pain.008.001.02 direct-debit initiation from an IGroupHeader and its payment
 * and transaction lists, then writes it either as indented UTF-8 XML or, when the text flag is
 * set, through FillDirectDebitTxtV7. Process reformats the header's BIC data, fills the Document
 * tree from the root downwards through a chain of FillTo methods, and serialises it; Validate and
 * Load then work on the same file path. Each FillTo method reuses the node it is given or creates
 * one, and returns null when none of its source fields hold data, so empty branches drop out of
 * the XML. The fill methods log errors and rethrow them, and only Process, Validate and Load turn
 * them into a false result. Conflicting inputs, such as both a code and a proprietary owner being
 * set, are logged as errors and the run carries on.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

using CallaBex.ERP.SEPA.Direct.Debit.Transaction.InformationV02;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SEPA.Properties;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Each instance is bound to one header and one file path. Process builds _Document and writes
    /// the file, Validate checks that file against the schema, and Load replaces _Document with the
    /// contents of the file; _Header is only read after Process has passed it to ReformatBIC. The
    /// class is hidden from COM, so only .NET callers in the same assembly can use it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class DirectDebitVersion7
    {
        /// <summary>
        /// Root of the message tree. Process sets it each time it builds a message, and Load sets
        /// it when it deserialises a file; the text output path does not read it.
        /// </summary>
        private Direct.Debit.Transaction.InformationV02.Document _Document;
        /// <summary>
        /// Source of the group header, the initiating party and the PaymentInformationList that
        /// feeds the PmtInf blocks. The header-based fill methods read it directly, not through
        /// parameters, so they all see the state left by ReformatBIC.
        /// </summary>
        private IGroupHeader _Header;
        /// <summary>
        /// One path serves three roles: Process writes to it, Validate checks it, and Load reads
        /// from it. All three therefore act on the same file.
        /// </summary>
        private string _UriFile;
        /// <summary>
        /// Selects the output format in Process. False writes XML through XmlSerializer; true hands
        /// the header to FillDirectDebitTxtV7.
        /// </summary>
        private bool _IsTxt;
        /// <summary>
        /// Schema file name passed to Common.Validate together with _NameSpace. The two must name
        /// the same schema version, or validation is done against the wrong definitions.
        /// </summary>
        private string _UriXSD = "pain.008.001.02.xsd";
        /// <summary>
        /// Target namespace for the pain.008.001.02 schema. It is used only by Validate.
        /// </summary>
        private string _NameSpace = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";

        /// <summary>
        /// Two-argument form: always produces XML, because _IsTxt is fixed to false.
        /// </summary>
        public DirectDebitVersion7(IGroupHeader _Header, string _UriXML)
        {
            this._Header = _Header;
            this._UriFile = _UriXML;
            this._IsTxt = false;
        }

        /// <summary>
        /// Three-argument form: the caller chooses XML or text output; the path is used the same
        /// way in both cases.
        /// </summary>
        public DirectDebitVersion7(IGroupHeader _Header, string _Uri, bool _IsTxt)
        {
            this._Header = _Header;
            this._UriFile = _Uri;
            this._IsTxt = _IsTxt;
        }

        /// <summary>
        /// Returns true once the output step finishes and false when any exception is thrown. The
        /// exception is logged here, even when a fill method below has already logged it once
        /// before rethrowing.
        /// </summary>
        internal bool Process()
        {
            try
            {
                // Start and finish log entries are built from a resource prefix plus the method
                // name. The finish entry is in the finally block, so it is written on success and
                // on failure alike.
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("Process").ToString(), "SEPA");
                ReFormatNodesV7 _Nodes = new ReFormatNodesV7();

                // The BIC reformatting acts on the header. It runs before the document is
                // filled, so both the XML and the text writer below see the reformatted header.
                _Nodes.ReformatBIC(this._Header);

                // A new Document on each call, so a repeated Process does not keep nodes from an
                // earlier run. It also replaces anything Load put into _Document.
                _Document = new Direct.Debit.Transaction.InformationV02.Document();

                // The fill method creates the initiation node when the Document holds none, so
                // this works whether or not the Document constructor pre-populates
                // CstmrDrctDbtInitn. Any exception raised deep in the tree reaches the catch below
                // after each level has logged it.
                _Document.CstmrDrctDbtInitn = FillToCustomerDirectDebitInitiationV02(_Document.CstmrDrctDbtInitn);

                // The Document is filled before this branch point, so both output formats run the
                // same fill and validation logging.
                if (!this._IsTxt)
                {
                    // The serializer is built from the runtime type of _Document, which is the
                    // same Document type that Load deserialises.
                    XmlSerializer _XmlSerializer = new XmlSerializer(_Document.GetType());

                    //The Document into XML

                    MemoryStream _Stream = new MemoryStream();

                    // The parameterless UTF8Encoding constructor emits no byte-order mark. The
                    // bytes in the stream therefore begin directly with the serialised XML.
                    XmlTextWriter _XMLTW = new XmlTextWriter(_Stream, new UTF8Encoding());

                    // Indented formatting only changes whitespace between elements; element values
                    // are unaffected.
                    _XMLTW.Formatting = Formatting.Indented;

                    // Serialises into memory, not to disk. Nothing reaches _UriFile until the next
                    // call.
                    _XmlSerializer.Serialize(_XMLTW, _Document);

                    // Common.SpecialXMLFormat receives the in-memory XML, the target path and the
                    // element names CtrlSum, InstdAmt* and Amt. It is the only step in the XML
                    // branch that is given the output path, so the file at _UriFile comes from it.
                    Common.SpecialXMLFormat(_Stream, this._UriFile, new string[] { "CtrlSum", "InstdAmt*", "Amt" });

                    _XMLTW = null;

                    return true;
                }
                else
                {
                    // In text mode the writer gets the output path, and through FillHeader it gets
                    // the header object itself, including its payment lists.
                    FillDirectDebitTxtV7 _Fill = new FillDirectDebitTxtV7(this._UriFile);

                    // FillHeader is the only call made on the text writer here. Process returns
                    // true as soon as it comes back without an exception.
                    _Fill.FillHeader(_Header);

                    return true;
                }

            }
            catch (Exception _Ex)
            {
                // The method name is passed as the second argument so the log entry says where the
                // failure surfaced. The finally block still writes the finish entry afterwards.
                Logging.Error(_Ex, "Process()");

                return false;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Process").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Checks the file at _UriFile against the schema named in _UriXSD. The file must already
        /// exist, for example from an earlier Process call. Any exception is logged and turned into
        /// false, just like a failed validation.
        /// </summary>
        internal bool Validate()
        {
            try
            {
                // Validate is an instance method on Common, while the other Common helpers in this
                // class are called statically.
                Common _Validate = new Common();

                // The result of Common.Validate is returned unchanged, so true means that call
                // reported the file as valid.
                return _Validate.Validate(this._NameSpace, this._UriXSD, this._UriFile);

            }
            catch (Exception _Ex)
            {
                // The empty finally below has no effect. Unlike Process and Load, this method
                // writes no start or finish log entries.
                Logging.Error(_Ex, "Validate()");
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reads _UriFile back into _Document, using the same Document type that Process
        /// serialises. A missing file makes FileMode.Open throw. That exception, or any
        /// deserialisation error, is logged and returns false; _Document keeps its previous value
        /// in that case.
        /// </summary>
        internal bool Load()
        {
            // Both handles are declared outside the try so the finally block can close whichever
            // of them was opened before a failure.
            FileStream _Stream = null;
            TextReader _Text = null;
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("Load").ToString(), "SEPA");

                // Built from the static Document type rather than an instance, because _Document
                // may still be null here.
                XmlSerializer _XmlSerializer = new XmlSerializer(typeof(Direct.Debit.Transaction.InformationV02.Document));

                // FileMode.Open requires an existing file and opens it for read and write by
                // default. An exclusive share is not requested, so the default FileShare applies.
                _Stream = new FileStream(this._UriFile, FileMode.Open);

                // Decodes as UTF-8, the same encoding Process writes with.
                _Text = new StreamReader(_Stream, new UTF8Encoding());

                // The cast can only fail if the serializer returns another type. A root element
                // that does not match makes Deserialize throw InvalidOperationException instead.
                this._Document = (Direct.Debit.Transaction.InformationV02.Document)_XmlSerializer.Deserialize(_Text);

                return true;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "Load()");

                return false;
            }
            finally
            {
                // Closing the reader also closes the underlying stream. Closing the stream a
                // second time is harmless, because Stream.Close may be called more than once.
                if (_Text != null) _Text.Close();
                if (_Stream != null) _Stream.Close();
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Load").ToString(), "SEPA");
            }
        }

        //CustomerDirectDebitInitiationV02 CstmrDrctDbtInitn
        private Direct.Debit.Transaction.InformationV02.CustomerDirectDebitInitiationV02 FillToCustomerDirectDebitInitiationV02(Direct.Debit.Transaction.InformationV02.CustomerDirectDebitInitiationV02 _CustomerDirectDebitInitiationV02)
        {
            try
            {
                // Root fill step: builds the group header first, then the payment blocks from the
                // header's PaymentInformationList.
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCustomerDirectDebitInitiationV02").ToString(), "SEPA");

                // Creates the initiation node when the caller passes null; otherwise the existing
                // node is filled in place and returned.
                if (_CustomerDirectDebitInitiationV02 == null)
                {
                    _CustomerDirectDebitInitiationV02 = new Direct.Debit.Transaction.InformationV02.CustomerDirectDebitInitiationV02();
                }
                // GrpHdr comes back null when the header has no message id, no creation time, no
                // transaction count and no initiating party.
                _CustomerDirectDebitInitiationV02.GrpHdr = FillToGroupHeader39(_CustomerDirectDebitInitiationV02.GrpHdr);

                // With an empty PaymentInformationList, PmtInf is not assigned at all. A null list
                // property makes Count throw NullReferenceException, which is logged and rethrown.
                if (this._Header.PaymentInformationList.Count > 0)
                {
                    _CustomerDirectDebitInitiationV02.PmtInf = FillToPaymentInstructionInformation4(_CustomerDirectDebitInitiationV02.PmtInf, this._Header.PaymentInformationList);
                }


                return _CustomerDirectDebitInitiationV02;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToCustomerDirectDebitInitiationV02()");
                // throw; keeps the original stack trace. Process catches the exception again and
                // logs it a second time under its own name.
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCustomerDirectDebitInitiationV02").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillGroupHeader39
        /// </summary>
        /// <param name="_GroupHeader39"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.GroupHeader39 FillToGroupHeader39(Direct.Debit.Transaction.InformationV02.GroupHeader39 _GroupHeader39)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGroupHeader39").ToString(), "SEPA");

                // Reuses the caller's node when there is one, so fields not set below keep their
                // earlier values.
                Direct.Debit.Transaction.InformationV02.GroupHeader39 _GGeader39 = null;
                if (_GroupHeader39 == null)
                {
                    _GGeader39 = new Direct.Debit.Transaction.InformationV02.GroupHeader39();
                }
                else
                {
                    _GGeader39 = _GroupHeader39;
                }
                // The header is dropped only when all four sources are empty; DateTime.MinValue
                // counts as no creation time. The fourth test runs the whole initiating-party fill
                // just to see whether it yields anything, and the else branch repeats that call to
                // assign the result, so its log entries appear twice.
                if ((this._Header.MessageIdentification == null)
                    && (this._Header.CreationDateTime == DateTime.MinValue)
                    && (this._Header.NumberOfTransactions == null)
                    && (FillToPartyIdentification32(_GGeader39.InitgPty) == null))
                {
                    _GGeader39 = null;
                }
                else
                {
                    // MsgId, CreDtTm and NbOfTxs are copied as they are, null included. The
                    // CreationDateTime value is written even when it equals DateTime.MinValue, as
                    // long as another field kept the node.
                    _GGeader39.MsgId = this._Header.MessageIdentification;
                    _GGeader39.CreDtTm = this._Header.CreationDateTime;
                    _GGeader39.NbOfTxs = this._Header.NumberOfTransactions;

                    // decimal.MinValue marks an unset control sum. Only a real value sets
                    // CtrlSumSpecified, which follows the XmlSerializer pattern where a false
                    // Specified flag leaves the element out. Example: ControlSum 1250.50 gives
                    // CtrlSum 1250.50 with the flag true, while MinValue writes no CtrlSum.
                    if (this._Header.ControlSum != decimal.MinValue)
                    {
                        _GGeader39.CtrlSum = this._Header.ControlSum;
                        _GGeader39.CtrlSumSpecified = true;
                    }
                    // Runs the party fill again on the same InitgPty node. The earlier call in the
                    // test received the same reference, so any fields that call set on an existing
                    // node are simply overwritten with the same values.
                    _GGeader39.InitgPty = FillToPartyIdentification32(_GGeader39.InitgPty);
                }
                return _GGeader39;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillGroupHeader39()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGroupHeader39").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPartyIdentification32
        /// </summary>
        /// <param name="_PartyIdentification32"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("PartyToIdentification32").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _Party32 = null;


                // Reuse-or-create, like the other fill methods: a null argument gets a new
                // PartyIdentification32 that is only returned if the test below keeps it.
                if (_PartyIdentification32 == null)
                {
                    _Party32 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _Party32 = _PartyIdentification32;
                }

                // The node is kept when the initiating-party name, its Party6Choice id or
                // CountryOfResidence is present. CountryOfResidence only counts toward this test;
                // the else branch sets just Nm and Id.
                if ((this._Header.InitiatingPartyName == null)
                    && (FillToParty6Choice(_Party32.Id) == null)
                    && (this._Header.CountryOfResidence == null))
                {
                    _Party32 = null;
                }
                else
                {
                    // Nm may be null here when only the id or the country kept the node.
                    _Party32.Nm = this._Header.InitiatingPartyName;
                    _Party32.Id = FillToParty6Choice(_Party32.Id);
                }

                return _Party32;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "PartyToIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("PartyToIdentification32").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Header-based identity choice. InitiatingPartyIdentification selects the organisation
        /// form or the person form, and both forms are probed first to decide whether there is
        /// anything to write.
        /// </summary>
        private Direct.Debit.Transaction.InformationV02.Party6Choice FillToParty6Choice(Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Party6Choice _Party = null;

                // A new Party6Choice starts without an Item, so the casts below pass null and each
                // probe builds its own node.
                if (_Party6Choice == null)
                {
                    _Party = new Direct.Debit.Transaction.InformationV02.Party6Choice();
                }
                else
                {
                    _Party = _Party6Choice;
                }

                // Without InitiatingPartyIdentification there is no Id at all, whatever BIC or
                // person data the header carries.
                if (this._Header.InitiatingPartyIdentification == null)
                {
                    _Party = null;
                }
                else if ((FillToOrganisationIdentification4((Direct.Debit.Transaction.InformationV02.OrganisationIdentification4)_Party.Item) == null) && (FillToPersonIdentification5((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party.Item) == null))
                {
                    // Reached when neither the organisation form nor the person form would hold
                    // data. Both probes run regardless of which form the identification value
                    // names.
                    _Party = null;
                }
                else
                {
                    // ToUpper makes the match case-insensitive: pj or PJ fills
                    // OrganisationIdentification4, pf or PF fills PersonIdentification5. If Item
                    // already holds the other type, the explicit cast throws InvalidCastException,
                    // which is logged and rethrown.
                    switch (this._Header.InitiatingPartyIdentification.ToUpper())
                    {
                        case "PJ":
                            _Party.Item = FillToOrganisationIdentification4((Direct.Debit.Transaction.InformationV02.OrganisationIdentification4)_Party.Item);
                            break;
                        case "PF":
                            _Party.Item = FillToPersonIdentification5((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party.Item);
                            break;
                        default:
                            // An unknown value is only logged. Item keeps whatever it held and the
                            // node is still returned, so the Id element may be written without a
                            // chosen identity.
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }

                return _Party;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToParty6Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillToOrganisationIdentification4
        /// </summary>
        /// <param name="_OrganisationIdentification4"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.OrganisationIdentification4 FillToOrganisationIdentification4(Direct.Debit.Transaction.InformationV02.OrganisationIdentification4 _OrganisationIdentification4)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.OrganisationIdentification4 _Organisation4 = null;

                if (_OrganisationIdentification4 == null)
                {
                    _Organisation4 = new Direct.Debit.Transaction.InformationV02.OrganisationIdentification4();
                }
                else
                {
                    _Organisation4 = _OrganisationIdentification4;
                }
                // The organisation node is kept when AnyBIC is set or the generic-id list has an
                // entry. The list fill runs twice, once for this test and once for the assignment.
                if ((this._Header.AnyBIC == null)
                    && (FillToGenericOrganisationIdentification1List(_Organisation4.Othr) == null))
                {
                    _Organisation4 = null;
                }
                else
                {
                    // BICOrBEI takes AnyBIC as it stands on the header after ReformatBIC has run
                    // on that header.
                    _Organisation4.BICOrBEI = this._Header.AnyBIC;
                    _Organisation4.Othr = FillToGenericOrganisationIdentification1List(_Organisation4.Othr);
                }
                return _Organisation4;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToOrganisationIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillGenericOrganisationIdentification1
        /// </summary>
        /// <param name="_GenericOrganisationIdentification1List"></param>
        /// <returns></returns>
        private List<Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1> FillToGenericOrganisationIdentification1List(List<Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1> _GenericOrganisationIdentification1List)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericOrganisationIdentification1List").ToString(), "SEPA");

                List<Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1> _List = null;

                if (_GenericOrganisationIdentification1List == null)
                {
                    _List = new List<Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1>();
                }
                else
                {
                    _List = _GenericOrganisationIdentification1List;
                }
                // The list is dropped only when Identification, Code, Owner and Issuer are all
                // null. The single & between the last two operands does not short-circuit, but
                // both sides are plain null tests, so the result is the same as with &&.
                if ((this._Header.Identification == null)
                    && (this._Header.Code == null)
                    && (this._Header.Owner == null & this._Header.Issuer == null))
                {
                    _List = null;
                }
                else
                {
                    // Builds exactly one entry from the header. It is appended to the list passed
                    // in, so an existing list grows by one on each call.
                    Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1 _GenericOrganisationIdentification1 = new Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1();

                    _GenericOrganisationIdentification1.Id = this._Header.Identification;

                    // Code and Owner are alternatives. When both are non-empty, an error is logged
                    // and SchmeNm is left unset. Otherwise the non-empty one is used: Code becomes
                    // a Cd scheme name and Owner a Prtry one. Example: Code X with an empty Owner
                    // gives SchmeNm Item X as Cd; two empty strings give no SchmeNm.
                    if ((this._Header.Code != null && this._Header.Code.Length > 0) && (this._Header.Owner != null && this._Header.Owner.Length > 0))
                    {
                        Logging.Error(new Exception(Resources.MsgCodeOrOwner), "SEPA");
                    }
                    else if (this._Header.Code != null && this._Header.Code.Length > 0 || this._Header.Owner != null && this._Header.Owner.Length > 0)
                    {

                        if (this._Header.Code != null && this._Header.Code.Length > 0)
                        {
                            _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(this._Header.Code, ItemChoiceType.Cd);
                        }
                        else
                        {
                            _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(this._Header.Owner, ItemChoiceType.Prtry);
                        }
                    }
                    // Issr is copied in every case, including when the Code/Owner conflict was
                    // logged.
                    _GenericOrganisationIdentification1.Issr = this._Header.Issuer;

                    // The entry is added even when only Issuer or Identification caused the list
                    // to be kept.
                    _List.Add(_GenericOrganisationIdentification1);
                }

                return _List;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericOrganisationIdentification1List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericOrganisationIdentification1List").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PersonIdentification5 FillToPersonIdentification5(Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification5)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PersonIdentification5 _Person5 = null;

                if (_PersonIdentification5 == null)
                {
                    _Person5 = new Direct.Debit.Transaction.InformationV02.PersonIdentification5();
                }
                else
                {
                    _Person5 = _PersonIdentification5;
                }
                // The person node is kept when the header's generic id or any birth detail is
                // present. DateTime.MinValue counts as no birth date. The generic-id method is
                // called here and again in the else branch.
                if ((FillToGenericPersonIdentification1() == null)
                    && (this._Header.BirthOfDate == DateTime.MinValue)
                    && (this._Header.Province == null)
                    && (this._Header.CityOfBirth == null)
                    && (this._Header.Country == null))
                {
                    _Person5 = null;
                }
                else
                {
                    // FillDateAndPlaceOfBirth returns null when all four birth values are empty.
                    // In that case DtAndPlcOfBirth stays null while Othr is still filled.
                    _Person5.DtAndPlcOfBirth = FillDateAndPlaceOfBirth(this._Header.BirthOfDate,
                                                                       this._Header.Province,
                                                                       this._Header.CityOfBirth,
                                                                       this._Header.Country);

                    // A fresh list replaces any existing Othr and gets one entry from a second
                    // call to FillToGenericPersonIdentification1. That entry is null when that
                    // method finds Code, Owner, Identification and Issuer all null.
                    _Person5.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1>();
                    _Person5.Othr.Add(FillToGenericPersonIdentification1());
                }
                return _Person5;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentification5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1 FillToGenericPersonIdentification1()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericPersonIdentification1List").ToString(), "SEPA");
                // Returns null only when all four header fields are null. Empty strings pass this
                // test but count as missing in the Code/Owner choice below.
                if ((this._Header.Code == null)
                    && (this._Header.Owner == null)
                    && (this._Header.Identification == null)
                    && (this._Header.Issuer == null))
                {
                    return null;
                }

                // Starts as null so the fallback further down can tell whether a scheme-based node
                // was built.
                Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1 _GenericPersonIdentification1 = null;

                // Both Code and Owner non-empty: an error is logged and no scheme name is built.
                // The fallback below still creates a node carrying Id and Issr.
                if (this._Header.Code != null && this._Header.Code.Length > 0 && this._Header.Owner != null && this._Header.Owner.Length > 0)
                {
                    Logging.Error(new Exception(Resources.MsgCodeOrOwner), "SEPA");
                }
                else if (this._Header.Code != null && this._Header.Code.Length > 0 || this._Header.Owner != null && this._Header.Owner.Length > 0)
                {

                    if (this._Header.Code != null && this._Header.Code.Length > 0)
                    {
                        // The three-argument overload returns a node with Id and SchmeNm. Code
                        // here gives a Cd scheme name, and in the else branch Owner gives a Prtry
                        // one.
                        _GenericPersonIdentification1 = FillToGenericPersonIdentification1(this._Header.Identification, this._Header.Code, ItemChoiceType.Cd);
                    }
                    else
                    {
                        _GenericPersonIdentification1 = FillToGenericPersonIdentification1(this._Header.Identification, this._Header.Owner, ItemChoiceType.Prtry);
                    }
                }
                // Reached on the Code/Owner conflict or when both are empty. A bare node is
                // created so Id and Issr can still be written.
                if (_GenericPersonIdentification1 == null)
                {
                    _GenericPersonIdentification1 = new Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1();
                }
                // Id and Issr are set from the header on every path, overwriting the Id the
                // overload already set to the same value.
                _GenericPersonIdentification1.Id = this._Header.Identification;
                _GenericPersonIdentification1.Issr = this._Header.Issuer;

                return _GenericPersonIdentification1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericPersonIdentification1List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericPersonIdentification1List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPaymentInstructionInformation4
        /// </summary>
        /// <param name="_PaymentInstructionInformation4List"></param>
        /// <param name="_PaymentInformationList"></param>
        /// <returns></returns>
        private List<Direct.Debit.Transaction.InformationV02.PaymentInstructionInformation4> FillToPaymentInstructionInformation4(List<Direct.Debit.Transaction.InformationV02.PaymentInstructionInformation4> _PaymentInstructionInformation4List, List<IPaymentInformation> _PaymentInformationList)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentInstructionInformation4").ToString(), "SEPA");

                List<Direct.Debit.Transaction.InformationV02.PaymentInstructionInformation4> _List = null;

                // Reuse-or-create for the result list; the caller passes the existing PmtInf,
                // which is null on a new initiation node unless something set it earlier.
                if (_PaymentInstructionInformation4List == null)
                {
                    _List = new List<Direct.Debit.Transaction.InformationV02.PaymentInstructionInformation4>();
                }
                else
                {
                    _List = _PaymentInstructionInformation4List;
                }
                Direct.Debit.Transaction.InformationV02.PaymentInstructionInformation4 _PaymentInstructionInformation4 = null;

                // The foreach casts each IPaymentInformation to the concrete PaymentInformation
                // class. An element of another implementing type throws InvalidCastException.
                foreach (PaymentInformation _PaymentInformation in _PaymentInformationList)
                {
                    // A new PmtInf node per entry, so every child fill below receives a null node
                    // and creates its own.
                    _PaymentInstructionInformation4 = new Direct.Debit.Transaction.InformationV02.PaymentInstructionInformation4();

                    // The entry is skipped only when every test in this chain holds, the last one
                    // being a non-empty transaction list. Each fill helper here runs once for the
                    // test and again below for the assignment, so a kept entry logs each helper
                    // twice.
                    if (_PaymentInformation.PaymentInformationIdentification == null
                       && _PaymentInformation.PaymentMethod == null
                       && _PaymentInformation.NumberOfTransactions == null
                       && FillToPaymentTypeInformation20(_PaymentInstructionInformation4.PmtTpInf, _PaymentInformation) == null
                       && FillToPartyIdentification32_2(_PaymentInstructionInformation4.Cdtr, _PaymentInformation) == null
                       && FillToCashAccount16(_PaymentInstructionInformation4.CdtrAcct, _PaymentInformation) == null
                       && FillToBranchAndFinancialInstitutionIdentification4(_PaymentInstructionInformation4.CdtrAgt, _PaymentInformation.CreditorAgentBICFI, _PaymentInformation.CreditorAgentOtherBICFI) == null
                       && _PaymentInformation.ChargeBearer == null
                       && FillToPartyIdentification32(_PaymentInstructionInformation4.CdtrSchmeId, _PaymentInformation) == null
                       && _PaymentInformation.DirectDebitTransactionInformationList.Count > 0
                       )
                    {
                        continue;
                    }
                    else
                    {
                        // IsOk is shared by both FillCode calls in this block. PmtMtd does not
                        // read it; ChrgBrSpecified reads it after the ChargeBearer call.
                        bool IsOk = false;

                        _PaymentInstructionInformation4.PmtInfId = _PaymentInformation.PaymentInformationIdentification;
                        // Common.FillCode maps the PaymentMethod string onto PaymentMethod2Code,
                        // with DD passed as the default argument. The result is cast back because
                        // FillCode returns a general value.
                        _PaymentInstructionInformation4.PmtMtd = (Direct.Debit.Transaction.InformationV02.PaymentMethod2Code)Common.FillCode(_PaymentInformation.PaymentMethod,
                                                                                                                            typeof(Direct.Debit.Transaction.InformationV02.PaymentMethod2Code),
                                                                                                                            Direct.Debit.Transaction.InformationV02.PaymentMethod2Code.DD,
                                                                                                                            ref IsOk);
                        // BtchBookgSpecified is set unconditionally, so BtchBookg is written in
                        // every PmtInf, including a false value.
                        _PaymentInstructionInformation4.BtchBookg = _PaymentInformation.BatchBooking;
                        _PaymentInstructionInformation4.BtchBookgSpecified = true;

                        // NbOfTxs is copied as given. It is not counted from
                        // DirectDebitTransactionInformationList, so the two can differ.
                        _PaymentInstructionInformation4.NbOfTxs = _PaymentInformation.NumberOfTransactions;

                        // Same unset marker as the group header: decimal.MinValue leaves CtrlSum
                        // out. Any other value, zero included, is written.
                        if (_PaymentInformation.ControlSum != decimal.MinValue)
                        {
                            _PaymentInstructionInformation4.CtrlSum = _PaymentInformation.ControlSum;
                            _PaymentInstructionInformation4.CtrlSumSpecified = true;
                        }

                        // Payment type info is null when all seven of its source fields are null.
                        // In that case the element is omitted.
                        _PaymentInstructionInformation4.PmtTpInf = FillToPaymentTypeInformation20(_PaymentInstructionInformation4.PmtTpInf, _PaymentInformation);
                        _PaymentInstructionInformation4.ReqdColltnDt = _PaymentInformation.RequestCollectionDate;
                        _PaymentInstructionInformation4.Cdtr = FillToPartyIdentification32_2(_PaymentInstructionInformation4.Cdtr, _PaymentInformation);
                        _PaymentInstructionInformation4.CdtrAcct = FillToCashAccount16(_PaymentInstructionInformation4.CdtrAcct, _PaymentInformation);
                        _PaymentInstructionInformation4.CdtrAgt = FillToBranchAndFinancialInstitutionIdentification4(_PaymentInstructionInformation4.CdtrAgt, _PaymentInformation.CreditorAgentBICFI, _PaymentInformation.CreditorAgentOtherBICFI);

                        // Without a ChargeBearer string, ChrgBr stays unspecified. With one,
                        // ChrgBrSpecified follows IsOk from FillCode, and SLEV is passed as the
                        // default argument.
                        if (_PaymentInformation.ChargeBearer != null)
                        {
                            _PaymentInstructionInformation4.ChrgBr = (Direct.Debit.Transaction.InformationV02.ChargeBearerType1Code)Common.FillCode(_PaymentInformation.ChargeBearer,
                                                                                                            typeof(Direct.Debit.Transaction.InformationV02.ChargeBearerType1Code),
                                                                                                            Direct.Debit.Transaction.InformationV02.ChargeBearerType1Code.SLEV, ref IsOk);
                            // ChrgBrSpecified takes IsOk as FillCode left it, so a string that
                            // FillCode rejects leaves ChrgBr out of the XML.
                            _PaymentInstructionInformation4.ChrgBrSpecified = IsOk;
                        }

                        _PaymentInstructionInformation4.CdtrSchmeId = FillToPartyIdentification32(_PaymentInstructionInformation4.CdtrSchmeId, _PaymentInformation);

                        // Transactions are converted in source order, and each result is added as
                        // it is returned, null included. Without transactions, DrctDbtTxInf is not
                        // assigned.
                        if (_PaymentInformation.DirectDebitTransactionInformationList.Count > 0)
                        {
                            _PaymentInstructionInformation4.DrctDbtTxInf = new List<Direct.Debit.Transaction.InformationV02.DirectDebitTransactionInformation9>();
                            foreach (DirectDebitTransactionInformation _DirectDebitTransactionInformation in _PaymentInformation.DirectDebitTransactionInformationList)
                            {
                                _PaymentInstructionInformation4.DrctDbtTxInf.Add(FillToDirectDebitTransactionInformation9(_DirectDebitTransactionInformation));
                            }
                        }

                        // Only entries that passed the skip test reach the list, in the order of
                        // PaymentInformationList.
                        _List.Add(_PaymentInstructionInformation4);
                    }
                    _PaymentInstructionInformation4 = null;

                }
                // An empty list becomes null so no PmtInf element is written. Example: two entries
                // that are both skipped leave Count 0, and the method returns null.
                if (_List.Count == 0)
                {
                    _List = null;
                }

                return _List;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPaymentInstructionInformation4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentInstructionInformation4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPaymentTypeInformation20
        /// </summary>
        /// <param name="_PaymentTypeInformation20"></param>
        /// <param name="_PaymentInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.PaymentTypeInformation20 FillToPaymentTypeInformation20(Direct.Debit.Transaction.InformationV02.PaymentTypeInformation20 _PaymentTypeInformation20, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentTypeInformation20").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PaymentTypeInformation20 _PaymentTypeInformation2 = null;

                if (_PaymentTypeInformation20 == null)
                {
                    _PaymentTypeInformation2 = new Direct.Debit.Transaction.InformationV02.PaymentTypeInformation20();
                }
                else
                {
                    _PaymentTypeInformation2 = _PaymentTypeInformation20;
                }
                // The whole payment-type block is dropped only when all seven source fields are
                // null. An empty string in any of them keeps the block.
                if ((_PaymentInformation.PaymentCode == null)
                  && (_PaymentInformation.PaymentOwner == null)
                  && (_PaymentInformation.LocalInstrumentCode == null)
                  && (_PaymentInformation.LocalInstrumentOwner == null)
                  && (_PaymentInformation.SequenceType == null)
                  && (_PaymentInformation.PurposeCode == null)
                  && (_PaymentInformation.PurposeOwner == null))
                {
                    _PaymentTypeInformation2 = null;
                }
                else
                {
                    // IsOk is set by the SequenceType FillCode call and read only for
                    // SeqTpSpecified.
                    bool IsOk = false;

                    // Service level: PaymentCode becomes a Cd element and PaymentOwner a Prtry
                    // element. When both are non-empty, an error is logged and SvcLvl is not set.
                    if ((_PaymentInformation.PaymentCode != null && _PaymentInformation.PaymentCode.Length > 0) && (_PaymentInformation.PaymentOwner != null && _PaymentInformation.PaymentOwner.Length > 0))
                    {
                        Logging.Error(new Exception(Resources.MsgPaymentCodeOrOwner), "SEPA");
                    }
                    else if (_PaymentInformation.PaymentCode != null && _PaymentInformation.PaymentCode.Length > 0)
                    {
                        _PaymentTypeInformation2.SvcLvl = FillToServiceLevel8Choice(_PaymentTypeInformation2.SvcLvl, ItemChoiceType4.Cd, _PaymentInformation.PaymentCode);
                    }
                    else if (_PaymentInformation.PaymentOwner != null && _PaymentInformation.PaymentOwner.Length > 0)
                    {
                        _PaymentTypeInformation2.SvcLvl = FillToServiceLevel8Choice(_PaymentTypeInformation2.SvcLvl, ItemChoiceType4.Prtry, _PaymentInformation.PaymentOwner);
                    }

                    // Same rule for the local instrument. Code wins as Cd, owner as Prtry, and
                    // both present is logged as an error with LclInstrm left unset.
                    if ((_PaymentInformation.LocalInstrumentCode != null
                        && _PaymentInformation.LocalInstrumentCode.Length > 0)
                        && (_PaymentInformation.LocalInstrumentOwner != null
                        && _PaymentInformation.LocalInstrumentOwner.Length > 0))
                    {
                        Logging.Error(new Exception(Resources.MsgLocalInstrumentCodeOrPropietary), "SEPA");
                    }
                    else if (_PaymentInformation.LocalInstrumentCode != null && _PaymentInformation.LocalInstrumentCode.Length > 0)
                    {
                        _PaymentTypeInformation2.LclInstrm = FillToLocalInstrument2Choice(_PaymentTypeInformation2.LclInstrm,
                                                                                            ItemChoiceType5.Cd,
                                                                                            _PaymentInformation.LocalInstrumentCode);
                    }
                    else if (_PaymentInformation.LocalInstrumentOwner != null && _PaymentInformation.LocalInstrumentOwner.Length > 0)
                    {
                        _PaymentTypeInformation2.LclInstrm = FillToLocalInstrument2Choice(_PaymentTypeInformation2.LclInstrm,
                                                                                            ItemChoiceType5.Prtry,
                                                                                            _PaymentInformation.LocalInstrumentOwner);
                    }
                    // SequenceType is mapped onto SequenceType1Code, with FRST passed as the
                    // default argument. FillCode runs even when SequenceType is null, so what
                    // happens then depends on FillCode.
                    _PaymentTypeInformation2.SeqTp = (Direct.Debit.Transaction.InformationV02.SequenceType1Code)Common.FillCode(_PaymentInformation.SequenceType,
                                                                                                    typeof(Direct.Debit.Transaction.InformationV02.SequenceType1Code),
                                                                                                    Direct.Debit.Transaction.InformationV02.SequenceType1Code.FRST,
                                                                                                    ref IsOk);
                    // SeqTpSpecified follows IsOk, so SeqTp is written only when FillCode reported
                    // success for this value.
                    _PaymentTypeInformation2.SeqTpSpecified = IsOk;

                    // Category purpose follows the same either/or rule: PurposeCode becomes Cd,
                    // PurposeOwner becomes Prtry, and both non-empty is logged with CtgyPurp left
                    // unset.
                    if ((_PaymentInformation.PurposeCode != null && _PaymentInformation.PurposeCode.Length > 0) && (_PaymentInformation.PurposeOwner != null && _PaymentInformation.PurposeOwner.Length > 0))
                    {
                        Logging.Error(new Exception(Resources.MsgPurposeCodeOrOwner), "SEPA");
                    }
                    else if (_PaymentInformation.PurposeCode != null && _PaymentInformation.PurposeCode.Length > 0 || _PaymentInformation.PurposeOwner != null && _PaymentInformation.PurposeOwner.Length > 0)
                    {

                        if (_PaymentInformation.PurposeCode != null && _PaymentInformation.PurposeCode.Length > 0)
                        {
                            _PaymentTypeInformation2.CtgyPurp = FillToCategoryPurpose1Choice(_PaymentTypeInformation2.CtgyPurp, ItemChoiceType6.Cd, _PaymentInformation.PurposeCode);
                        }
                        else
                        {
                            _PaymentTypeInformation2.CtgyPurp = FillToCategoryPurpose1Choice(_PaymentTypeInformation2.CtgyPurp, ItemChoiceType6.Prtry, _PaymentInformation.PurposeOwner);
                        }
                    }
                }
                return _PaymentTypeInformation2;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPaymentTypeInformation20()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentTypeInformation20").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillServiceLevel8Choice
        /// </summary>
        /// <param name="_ServiceLevel8Choice"></param>
        /// <param name="_ItemChoiceType"></param>
        /// <param name="_Item"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.ServiceLevel8Choice FillToServiceLevel8Choice(Direct.Debit.Transaction.InformationV02.ServiceLevel8Choice _ServiceLevel8Choice, Direct.Debit.Transaction.InformationV02.ItemChoiceType4 _ItemChoiceType, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");
                // For a null or empty item this returns the incoming node unchanged, which may
                // itself be null. The caller only passes non-empty values.
                if (_Item == null || _Item.Length == 0) return _ServiceLevel8Choice;

                // Reuses the caller's node when present, so a later call overwrites both the
                // element name and the item on the same object.
                Direct.Debit.Transaction.InformationV02.ServiceLevel8Choice _Choice = _ServiceLevel8Choice == null ? new Direct.Debit.Transaction.InformationV02.ServiceLevel8Choice() : _ServiceLevel8Choice;
                _Choice.ItemElementName = _ItemChoiceType;
                _Choice.Item = _Item;

                return _Choice;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToServiceLevel8Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// FillLocalInstrument2Choice
        /// </summary>
        /// <param name="_LocalInstrument2Choice"></param>
        /// <param name="_ItemChoiceType"></param>
        /// <param name="_Item"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.LocalInstrument2Choice FillToLocalInstrument2Choice(Direct.Debit.Transaction.InformationV02.LocalInstrument2Choice _LocalInstrument2Choice, Direct.Debit.Transaction.InformationV02.ItemChoiceType5 _ItemChoiceType, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.LocalInstrument2Choice _LocalInstrument2Choice1 = null;

                if (_LocalInstrument2Choice == null)
                {
                    _LocalInstrument2Choice1 = new Direct.Debit.Transaction.InformationV02.LocalInstrument2Choice();
                }
                else
                {
                    _LocalInstrument2Choice1 = _LocalInstrument2Choice;
                }
                // Only null counts as missing here; an empty string would be written as an item.
                // The caller only passes non-empty values, so that case does not come up from this
                // class.
                if (_Item == null)
                {
                    _LocalInstrument2Choice1 = null;
                }
                else
                {
                    _LocalInstrument2Choice1.ItemElementName = _ItemChoiceType;
                    _LocalInstrument2Choice1.Item = _Item;
                }
                return _LocalInstrument2Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToLocalInstrument2Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillCategoryPurpose1Choice
        /// </summary>
        /// <param name="_CategoryPurpose1Choice"></param>
        /// <param name="_ItemChoiceType"></param>
        /// <param name="_Item"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.CategoryPurpose1Choice FillToCategoryPurpose1Choice(Direct.Debit.Transaction.InformationV02.CategoryPurpose1Choice _CategoryPurpose1Choice, Direct.Debit.Transaction.InformationV02.ItemChoiceType6 _ItemChoiceType, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.CategoryPurpose1Choice _CategoryPurpose1Choice1 = null;

                if (_CategoryPurpose1Choice == null)
                {
                    _CategoryPurpose1Choice1 = new Direct.Debit.Transaction.InformationV02.CategoryPurpose1Choice();
                }
                else
                {
                    _CategoryPurpose1Choice1 = _CategoryPurpose1Choice;
                }
                // Same rule as the local instrument: null drops the node, and any other value is
                // written with the given element name.
                if (_Item == null)
                {
                    _CategoryPurpose1Choice1 = null;
                }
                else
                {
                    _CategoryPurpose1Choice1.ItemElementName = _ItemChoiceType;
                    _CategoryPurpose1Choice1.Item = _Item;
                }
                return _CategoryPurpose1Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToCategoryPurpose1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor party of a payment block, built from the payment entry. It carries a name and a
        /// postal address but no Id.
        /// </summary>
        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32_2(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32_2 = null;

                if (_PartyIdentification32 == null)
                {
                    _PartyIdentification32_2 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _PartyIdentification32_2 = _PartyIdentification32;
                }
                // The creditor is kept when CreditorName is set or the postal-address fill returns
                // a node. The address fill runs once here and again for the assignment.
                if (
                   (_PaymentInformation.CreditorName == null)
                   && (FillToPostalAddress6(_PartyIdentification32_2.PstlAdr, _PaymentInformation) == null)
                   )
                {
                    _PartyIdentification32_2 = null;
                }
                else
                {
                    // Nm may be null when only the address kept the node.
                    _PartyIdentification32_2.Nm = _PaymentInformation.CreditorName;
                    _PartyIdentification32_2.PstlAdr = FillToPostalAddress6(_PartyIdentification32_2.PstlAdr, _PaymentInformation);
                }

                return _PartyIdentification32_2;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPartyIdentification32_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PostalAddress6 FillToPostalAddress6(Direct.Debit.Transaction.InformationV02.PostalAddress6 _PostalAddress6, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPostalAddress6").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PostalAddress6 _PostalAddress61 = null;

                if (_PostalAddress6 == null)
                {
                    _PostalAddress61 = new Direct.Debit.Transaction.InformationV02.PostalAddress6();
                }
                else
                {
                    _PostalAddress61 = _PostalAddress6;
                }
                // The creditor address is kept when Ctry is set or the creditor address lines
                // convert to a non-null list. All eight structured fields are then copied, null
                // ones included.
                if ((_PaymentInformation.Ctry == null)
                    && (Common.GenerateCorrectArrayToList(_PaymentInformation.CreditorAddressLine) == null))
                {
                    _PostalAddress61 = null;
                }
                else
                {
                    _PostalAddress61.Dept = _PaymentInformation.Dept;
                    _PostalAddress61.SubDept = _PaymentInformation.SubDept;
                    _PostalAddress61.StrtNm = _PaymentInformation.StrtNm;
                    _PostalAddress61.BldgNb = _PaymentInformation.BldgNb;
                    _PostalAddress61.Ctry = _PaymentInformation.Ctry;
                    _PostalAddress61.PstCd = _PaymentInformation.PstCd;
                    _PostalAddress61.TwnNm = _PaymentInformation.TwnNm;
                    _PostalAddress61.CtrySubDvsn = _PaymentInformation.CtrySubDvsn;
                    // AdrLine is rebuilt by a second GenerateCorrectArrayToList call, not taken
                    // from the call in the test above.
                    _PostalAddress61.AdrLine = Common.GenerateCorrectArrayToList(_PaymentInformation.CreditorAddressLine);
                }
                return _PostalAddress61;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPostalAddress6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPostalAddress6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillCashAccount16
        /// </summary>
        /// <param name="_CashAccount16"></param>
        /// <param name="_PaymentInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.CashAccount16 FillToCashAccount16(Direct.Debit.Transaction.InformationV02.CashAccount16 _CashAccount16, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCashAccount16").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.CashAccount16 _CashAccount161 = null;

                if (_CashAccount16 == null)
                {
                    _CashAccount161 = new Direct.Debit.Transaction.InformationV02.CashAccount16();
                }
                else
                {
                    _CashAccount161 = _CashAccount16;
                }
                // The creditor account is kept when the IBAN or the currency is set. With a
                // currency but no IBAN, Id comes back null from FillToAccountIdentification4Choice
                // and only Ccy is filled.
                if ((_PaymentInformation.CreditorAccountIBAN == null)
                    && (_PaymentInformation.Currency == null))
                {
                    _CashAccount161 = null;
                }
                else
                {
                    // null is passed as the other id, so the creditor account can only carry an
                    // IBAN, never a GenericAccountIdentification1.
                    _CashAccount161.Id = FillToAccountIdentification4Choice(_CashAccount161.Id, _PaymentInformation.CreditorAccountIBAN, null);
                    _CashAccount161.Ccy = _PaymentInformation.Currency;
                }
                return _CashAccount161;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillCashAccount16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCashAccount16").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4 FillToBranchAndFinancialInstitutionIdentification4(Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4 _BranchAndFinancialInstitutionIdentification4, string _BICFI, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToBranchAndFinancialInstitutionIdentification4").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4 _BranchAndFinancialInstitutionIdentification41 = null;


                if (_BranchAndFinancialInstitutionIdentification4 == null)
                {
                    _BranchAndFinancialInstitutionIdentification41 = new Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4();
                }
                else
                {
                    _BranchAndFinancialInstitutionIdentification41 = _BranchAndFinancialInstitutionIdentification4;
                }
                // The agent node exists only if its FinInstnId does. The institution fill runs
                // once for the test and once for the assignment.
                if ((FillToFinancialInstitutionIdentification7(_BranchAndFinancialInstitutionIdentification41.FinInstnId, _BICFI, _OtherBICFI) == null))
                {
                    _BranchAndFinancialInstitutionIdentification41 = null;
                }
                else
                {
                    _BranchAndFinancialInstitutionIdentification41.FinInstnId = FillToFinancialInstitutionIdentification7(_BranchAndFinancialInstitutionIdentification41.FinInstnId, _BICFI, _OtherBICFI);
                }
                return _BranchAndFinancialInstitutionIdentification41;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToBranchAndFinancialInstitutionIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToBranchAndFinancialInstitutionIdentification4").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7 FillToFinancialInstitutionIdentification7(Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7 _FinancialInstitutionIdentification7, string _BICFI, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToFinancialInstitutionIdentification7").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7 _FinancialInstitutionIdentification71 = null;

                if (_FinancialInstitutionIdentification7 == null)
                {
                    _FinancialInstitutionIdentification71 = new Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7();
                }
                else
                {
                    _FinancialInstitutionIdentification71 = _FinancialInstitutionIdentification7;
                }
                // The institution is kept when a BIC string is given or an IOtherBICFI object
                // exists. Unlike the transaction overload, both BIC and Othr may be written
                // together.
                if (
                   (_BICFI == null)
                   && FillToGenericFinancialIdentification1(_FinancialInstitutionIdentification71.Othr, _OtherBICFI) == null)
                {
                    _FinancialInstitutionIdentification71 = null;
                }
                else
                {
                    // BIC is copied as given, null included when only the other identification
                    // kept the node.
                    _FinancialInstitutionIdentification71.BIC = _BICFI;
                    _FinancialInstitutionIdentification71.Othr = FillToGenericFinancialIdentification1(_FinancialInstitutionIdentification71.Othr, _OtherBICFI);
                }
                return _FinancialInstitutionIdentification71;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToFinancialInstitutionIdentification7()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToFinancialInstitutionIdentification7").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1 FillToGenericFinancialIdentification1(Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1 _GenericFinancialIdentification1, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1 _GenericFinancialIdentification11 = null;

                if (_GenericFinancialIdentification1 == null)
                {
                    _GenericFinancialIdentification11 = new Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1();
                }
                else
                {
                    _GenericFinancialIdentification11 = _GenericFinancialIdentification1;
                }
                // The test is on the object, not on its OtherId. A non-null IOtherBICFI with a
                // null OtherId still yields a node whose Id is null.
                if ((_OtherBICFI == null))

                {
                    _GenericFinancialIdentification11 = null;
                }
                else
                {
                    // Only OtherId is taken from IOtherBICFI.
                    _GenericFinancialIdentification11.Id = _OtherBICFI.OtherId;
                }
                return _GenericFinancialIdentification11;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericFinancialIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPartyIdentification32
        /// </summary>
        /// <param name="_PartyIdentification32"></param>
        /// <param name="_PaymentInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification321 = null;

                if (_PartyIdentification32 == null)
                {
                    _PartyIdentification321 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _PartyIdentification321 = _PartyIdentification32;
                }
                // Creditor scheme id of a payment block: only Id is filled, from the payment-based
                // FillToParty6Choice, and no name is set.
                if (
                   FillToParty6Choice(_PartyIdentification321.Id, _PaymentInformation) == null)
                {
                    _PartyIdentification321 = null;
                }
                else
                {
                    _PartyIdentification321.Id = FillToParty6Choice(_PartyIdentification321.Id, _PaymentInformation);
                }
                return _PartyIdentification321;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPartyIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.Party6Choice FillToParty6Choice(Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice1 = null;

                if (_Party6Choice == null)
                {
                    _Party6Choice1 = new Direct.Debit.Transaction.InformationV02.Party6Choice();
                }
                else
                {
                    _Party6Choice1 = _Party6Choice;
                }
                // Always uses the person form. With Item unset the cast passes null; if Item held
                // an organisation node, the cast would throw InvalidCastException.
                if (FillToPersonIdentification5((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _PaymentInformation) == null)
                {
                    _Party6Choice1 = null;
                }
                else
                {
                    _Party6Choice1.Item = FillToPersonIdentification5((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _PaymentInformation);
                }
                // The finish entry is logged here before the return, not in a finally block. A
                // failing call therefore logs only its start entry and the error.
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                return _Party6Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToParty6Choice()");
                throw;
            }
        }

        private Direct.Debit.Transaction.InformationV02.PersonIdentification5 FillToPersonIdentification5(Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification5, IPaymentInformation _PaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification51 = null;

                if (_PersonIdentification5 == null)
                {
                    _PersonIdentification51 = new Direct.Debit.Transaction.InformationV02.PersonIdentification5();
                }
                else
                {
                    _PersonIdentification51 = _PersonIdentification5;
                }
                // Kept when CredSchIdentOtherId or CredSchIdentOtherOwner is set. The owner always
                // becomes a Prtry scheme name.
                if (
                FillToGenericPersonIdentification1(_PaymentInformation.CredSchIdentOtherId, _PaymentInformation.CredSchIdentOtherOwner, ItemChoiceType.Prtry) == null
                    )
                {
                    _PersonIdentification51 = null;
                }
                else
                {
                    _PersonIdentification51.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1>();
                    // A fresh single-entry Othr list replaces any existing one, filled by a second
                    // call with the same arguments as the test.
                    _PersonIdentification51.Othr.Add(FillToGenericPersonIdentification1(_PaymentInformation.CredSchIdentOtherId, _PaymentInformation.CredSchIdentOtherOwner, ItemChoiceType.Prtry));

                }
                return _PersonIdentification51;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentification5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillDirectdebitTrasactionInformation9
        /// </summary>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.DirectDebitTransactionInformation9 FillToDirectDebitTransactionInformation9(IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToDirectDebitTransactionInformation9").ToString(), "SEPA");

                // IsWithOutData ends true when any transaction field or the remittance block has
                // data. Only then is the node returned; otherwise the method returns null.
                bool IsWithOutData = false;
                Direct.Debit.Transaction.InformationV02.DirectDebitTransactionInformation9 _DirectDebitTransactionInformation9 = new Direct.Debit.Transaction.InformationV02.DirectDebitTransactionInformation9();

                // Each probe builds and discards a child node; the else branch rebuilds the same
                // children for assignment. DbtrAcct uses the three-argument FillToCashAccount16
                // with no other id, so only an IBAN can appear.
                if (FillToPaymentIdentification1(_DirectDebitTransactionInformation9.PmtId, _DirectDebitTransactionInformation) == null
                    && FillToActiveOrHistoricCurrencyAndAmount(_DirectDebitTransactionInformation9.InstdAmt, _DirectDebitTransactionInformation.InstructedAmountCcy, _DirectDebitTransactionInformation.InstructedAmount) == null
                    && _DirectDebitTransactionInformation.ChargeBearer == null
                    && FillToDirectDebitTransaction6(_DirectDebitTransactionInformation9.DrctDbtTx, _DirectDebitTransactionInformation) == null
                    && FillToBranchAndFinancialInstitutionIdentification4(_DirectDebitTransactionInformation9.DbtrAgt, _DirectDebitTransactionInformation.DebtorAgentBICFI, _DirectDebitTransactionInformation.DebtorAgentOtherBICFI) == null
                    && FillToPartyIdentification32_3(_DirectDebitTransactionInformation9.Dbtr, _DirectDebitTransactionInformation) == null
                    && FillToCashAccount16(_DirectDebitTransactionInformation9.DbtrAcct, _DirectDebitTransactionInformation.DebtorIBAN, null) == null
                    && FillToPartyIdentification32_4(_DirectDebitTransactionInformation9.UltmtDbtr, _DirectDebitTransactionInformation) == null
                    && FillToPurpose2Choice(_DirectDebitTransactionInformation9.Purp, _DirectDebitTransactionInformation) == null
                    )
                {
                    IsWithOutData = false;
                }
                else
                {
                    bool IsOk = false;
                    IsWithOutData = true;
                    _DirectDebitTransactionInformation9.PmtId = FillToPaymentIdentification1(_DirectDebitTransactionInformation9.PmtId, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation9.InstdAmt = FillToActiveOrHistoricCurrencyAndAmount(_DirectDebitTransactionInformation9.InstdAmt, _DirectDebitTransactionInformation.InstructedAmountCcy, _DirectDebitTransactionInformation.InstructedAmount);

                    // ChrgBr follows the same rule as in the payment block: it is written only
                    // when a ChargeBearer string is present and FillCode sets IsOk.
                    if (_DirectDebitTransactionInformation.ChargeBearer != null)
                    {
                        _DirectDebitTransactionInformation9.ChrgBr = (Direct.Debit.Transaction.InformationV02.ChargeBearerType1Code)Common.FillCode(_DirectDebitTransactionInformation.ChargeBearer,
                                                                       typeof(Direct.Debit.Transaction.InformationV02.ChargeBearerType1Code),
                                                                       Direct.Debit.Transaction.InformationV02.ChargeBearerType1Code.SLEV, ref IsOk);
                        _DirectDebitTransactionInformation9.ChrgBrSpecified = IsOk;
                    }

                    _DirectDebitTransactionInformation9.DrctDbtTx = FillToDirectDebitTransaction6(_DirectDebitTransactionInformation9.DrctDbtTx, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation9.DbtrAgt = FillToBranchAndFinancialInstitutionIdentification4(_DirectDebitTransactionInformation9.DbtrAgt, _DirectDebitTransactionInformation.DebtorAgentBICFI, _DirectDebitTransactionInformation.DebtorAgentOtherBICFI);
                    _DirectDebitTransactionInformation9.Dbtr = FillToPartyIdentification32_3(_DirectDebitTransactionInformation9.Dbtr, _DirectDebitTransactionInformation);
                    // The debtor account takes only DebtorIBAN. An empty IBAN gives a null
                    // DbtrAcct, because FillToAccountIdentification4Choice treats null and empty
                    // alike.
                    _DirectDebitTransactionInformation9.DbtrAcct = FillToCashAccount16(_DirectDebitTransactionInformation9.DbtrAcct, _DirectDebitTransactionInformation.DebtorIBAN, null);
                    _DirectDebitTransactionInformation9.UltmtDbtr = FillToPartyIdentification32_4(_DirectDebitTransactionInformation9.UltmtDbtr, _DirectDebitTransactionInformation);
                    _DirectDebitTransactionInformation9.Purp = FillToPurpose2Choice(_DirectDebitTransactionInformation9.Purp, _DirectDebitTransactionInformation);
                }

                // This if has no braces and governs the nested if. Remittance is filled only when
                // RemmittanceInformation is set and yields a node, and the cast to the concrete
                // RemmittanceInformation throws for any other implementation.
                if (_DirectDebitTransactionInformation.RemmittanceInformation != null)

                    if (FillToRemittanceInformation5(_DirectDebitTransactionInformation9.RmtInf, (RemmittanceInformation)_DirectDebitTransactionInformation.RemmittanceInformation) != null)
                    {
                        _DirectDebitTransactionInformation9.RmtInf = FillToRemittanceInformation5(_DirectDebitTransactionInformation9.RmtInf, (RemmittanceInformation)_DirectDebitTransactionInformation.RemmittanceInformation);
                        IsWithOutData = true;
                    }
                // Example: a transaction with only remittance data skips the else branch, leaves
                // IsWithOutData false after the probe, sets it true in the remittance block, and
                // is returned with only RmtInf filled.
                if (IsWithOutData)
                {
                    return _DirectDebitTransactionInformation9;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillDirectDebitTransactionInformation9()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToDirectDebitTransactionInformation9").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPaymentIdentification1
        /// </summary>
        /// <param name="_PaymentIdentification1"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.PaymentIdentification1 FillToPaymentIdentification1(Direct.Debit.Transaction.InformationV02.PaymentIdentification1 _PaymentIdentification1, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentIdentification1").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PaymentIdentification1 _PaymentIdentification11 = null;

                if (_PaymentIdentification1 == null)
                {
                    _PaymentIdentification11 = new Direct.Debit.Transaction.InformationV02.PaymentIdentification1();
                }
                else
                {
                    _PaymentIdentification11 = _PaymentIdentification1;
                }
                // Kept when InstructionIdentification or EndToEndIdentification is set. Both are
                // then copied, so one of them may be null.
                if ((_DirectDebitTransactionInformation.InstructionIdentification == null)
                   && (_DirectDebitTransactionInformation.EndToEndIdentification == null))
                {
                    _PaymentIdentification11 = null;
                }
                else
                {
                    _PaymentIdentification11.InstrId = _DirectDebitTransactionInformation.InstructionIdentification;
                    _PaymentIdentification11.EndToEndId = _DirectDebitTransactionInformation.EndToEndIdentification;
                }
                return _PaymentIdentification11;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPaymentIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentIdentification1").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillDirectDebitTransaction6
        /// </summary>
        /// <param name="_DirectDebitTransaction6"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.DirectDebitTransaction6 FillToDirectDebitTransaction6(Direct.Debit.Transaction.InformationV02.DirectDebitTransaction6 _DirectDebitTransaction6, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToDirectDebitTransaction6").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.DirectDebitTransaction6 _DirectDebitTransaction61 = null;

                if (_DirectDebitTransaction6 == null)
                {
                    _DirectDebitTransaction61 = new Direct.Debit.Transaction.InformationV02.DirectDebitTransaction6();
                }
                else
                {
                    _DirectDebitTransaction61 = _DirectDebitTransaction6;
                }
                // Kept when mandate information or a creditor scheme id exists. CdtrSchmeId uses
                // the transaction overload of FillToPartyIdentification32_2, which fills only Id
                // through FillToParty6Choice_2.
                if (
                   FillToMandateRelatedInformation6(_DirectDebitTransaction61.MndtRltdInf, _DirectDebitTransactionInformation) == null
                   && FillToPartyIdentification32_2(_DirectDebitTransaction61.CdtrSchmeId, _DirectDebitTransactionInformation) == null
                   )
                {
                    _DirectDebitTransaction61 = null;
                }
                else
                {
                    _DirectDebitTransaction61.MndtRltdInf = FillToMandateRelatedInformation6(_DirectDebitTransaction61.MndtRltdInf, _DirectDebitTransactionInformation);
                    _DirectDebitTransaction61.CdtrSchmeId = FillToPartyIdentification32_2(_DirectDebitTransaction61.CdtrSchmeId, _DirectDebitTransactionInformation);
                }

                return _DirectDebitTransaction61;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToDirectDebitTransaction6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToDirectDebitTransaction6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillMandateRelatedInformation6
        /// </summary>
        /// <param name="_MandateRelatedInformation6"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.MandateRelatedInformation6 FillToMandateRelatedInformation6(Direct.Debit.Transaction.InformationV02.MandateRelatedInformation6 _MandateRelatedInformation6, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToMandateRelatedInformation6").ToString(), "SEPA");
                // These Info calls pass a parameter label and its value, where the other calls
                // pass a message and the SEPA category. The mandate data is therefore logged
                // before any test.
                Logging.Info("Parameter DirectDebitTransactionInformation.MandateIdentification", _DirectDebitTransactionInformation.MandateIdentification);
                Logging.Info("Parameter DirectDebitTransactionInformation.DateOfSignature", _DirectDebitTransactionInformation.DateOfSignature.ToString());
                Logging.Info("Parameter DirectDebitTransactionInformation.AmendmentIndicator", _DirectDebitTransactionInformation.AmendmentIndicator.ToString());

                Direct.Debit.Transaction.InformationV02.MandateRelatedInformation6 _MandateRelatedInformation61 = null;

                if (_MandateRelatedInformation6 == null)
                {
                    _MandateRelatedInformation61 = new Direct.Debit.Transaction.InformationV02.MandateRelatedInformation6();
                }
                else
                {
                    _MandateRelatedInformation61 = _MandateRelatedInformation6;
                }
                // Kept when the mandate id, amendment details or an electronic signature is
                // present. The signature date and the amendment indicator do not count toward this
                // test.
                if (_DirectDebitTransactionInformation.MandateIdentification == null
                   && FillToAmendmentInformationDetails6(_MandateRelatedInformation61.AmdmntInfDtls, _DirectDebitTransactionInformation) == null
                   && _DirectDebitTransactionInformation.ElectronicSignature == null
                   )
                {
                    _MandateRelatedInformation61 = null;
                }
                else
                {
                    _MandateRelatedInformation61.MndtId = _DirectDebitTransactionInformation.MandateIdentification;
                    _MandateRelatedInformation61.DtOfSgntr = _DirectDebitTransactionInformation.DateOfSignature;
                    // DtOfSgntrSpecified and AmdmntIndSpecified are always true on a kept node, so
                    // a default date or a false indicator is still written.
                    _MandateRelatedInformation61.DtOfSgntrSpecified = true;
                    _MandateRelatedInformation61.AmdmntInd = _DirectDebitTransactionInformation.AmendmentIndicator;
                    _MandateRelatedInformation61.AmdmntIndSpecified = true;
                    _MandateRelatedInformation61.AmdmntInfDtls = FillToAmendmentInformationDetails6(_MandateRelatedInformation61.AmdmntInfDtls, _DirectDebitTransactionInformation);
                    _MandateRelatedInformation61.ElctrncSgntr = _DirectDebitTransactionInformation.ElectronicSignature;
                }

                return _MandateRelatedInformation61;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToMandateRelatedInformation6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToMandateRelatedInformation6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillAmendmentInformationDetails6
        /// </summary>
        /// <param name="_AmendmentInformationDetails6"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.AmendmentInformationDetails6 FillToAmendmentInformationDetails6(Direct.Debit.Transaction.InformationV02.AmendmentInformationDetails6 _AmendmentInformationDetails6, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToAmendmentInformationDetails6").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.AmendmentInformationDetails6 _AmendmentInformationDetails61 = null;

                if (_AmendmentInformationDetails6 == null)
                {
                    _AmendmentInformationDetails61 = new Direct.Debit.Transaction.InformationV02.AmendmentInformationDetails6();
                }
                else
                {
                    _AmendmentInformationDetails61 = _AmendmentInformationDetails6;
                }

                // Kept when any of four originals exists: mandate id, creditor scheme id, debtor
                // account or debtor agent. Each of the three fill calls runs twice.
                if (_DirectDebitTransactionInformation.OriginalMandateIdentification == null
                   && FillToPartyIdentification32(_AmendmentInformationDetails61.OrgnlCdtrSchmeId, _DirectDebitTransactionInformation) == null
                   && FillToCashAccount16(_AmendmentInformationDetails61.OrgnlDbtrAcct, _DirectDebitTransactionInformation.OriginalDebtorAccountIBAN, _DirectDebitTransactionInformation.OriDebtAcctOthIdentification) == null
                   && FillToBranchAndFinancialInstitutionIdentification4(_AmendmentInformationDetails61.OrgnlDbtrAgt, _DirectDebitTransactionInformation) == null
                   )
                {
                    _AmendmentInformationDetails61 = null;
                }
                else
                {
                    _AmendmentInformationDetails61.OrgnlMndtId = _DirectDebitTransactionInformation.OriginalMandateIdentification;
                    _AmendmentInformationDetails61.OrgnlCdtrSchmeId = FillToPartyIdentification32(_AmendmentInformationDetails61.OrgnlCdtrSchmeId, _DirectDebitTransactionInformation);
                    // The original debtor account can carry either the IBAN or, when that is
                    // empty, the other identification wrapped in GenericAccountIdentification1.
                    _AmendmentInformationDetails61.OrgnlDbtrAcct = FillToCashAccount16(_AmendmentInformationDetails61.OrgnlDbtrAcct, _DirectDebitTransactionInformation.OriginalDebtorAccountIBAN, _DirectDebitTransactionInformation.OriDebtAcctOthIdentification);
                    _AmendmentInformationDetails61.OrgnlDbtrAgt = FillToBranchAndFinancialInstitutionIdentification4(_AmendmentInformationDetails61.OrgnlDbtrAgt, _DirectDebitTransactionInformation);
                }
                return _AmendmentInformationDetails61;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToAmendmentInformationDetails6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToAmendmentInformationDetails6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPartyIdentification32
        /// </summary>
        /// <param name="_PartyIdentification32"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification321 = null;

                if (_PartyIdentification32 == null)
                {
                    _PartyIdentification321 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _PartyIdentification321 = _PartyIdentification32;
                }

                // Original creditor scheme id: kept when OrigCredSchIdentName is set or an
                // identity can be built from the original scheme-id fields.
                if (_DirectDebitTransactionInformation.OrigCredSchIdentName == null
                   && FillToParty6Choice(_PartyIdentification321.Id, _DirectDebitTransactionInformation) == null)
                {
                    _PartyIdentification321 = null;
                }
                else
                {
                    _PartyIdentification321.Nm = _DirectDebitTransactionInformation.OrigCredSchIdentName;
                    _PartyIdentification321.Id = FillToParty6Choice(_PartyIdentification321.Id, _DirectDebitTransactionInformation);
                }
                return _PartyIdentification321;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPartyIdentification32()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification32").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.Party6Choice FillToParty6Choice(Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty6Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice1 = null;

                if (_Party6Choice == null)
                {
                    _Party6Choice1 = new Direct.Debit.Transaction.InformationV02.Party6Choice();
                }
                else
                {
                    _Party6Choice1 = _Party6Choice;
                }

                // Only the person form is possible here; the choice never holds an organisation
                // identification.
                if (FillToPersonIdentification5((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _DirectDebitTransactionInformation) == null)
                {
                    _Party6Choice1 = null;
                }
                else
                {
                    _Party6Choice1.Item = FillToPersonIdentification5((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _DirectDebitTransactionInformation);
                }

                return _Party6Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToParty6Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty6Choice").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PersonIdentification5 FillToPersonIdentification5(Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification5, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification51 = null;

                if (_PersonIdentification5 == null)
                {
                    _PersonIdentification51 = new Direct.Debit.Transaction.InformationV02.PersonIdentification5();
                }
                else
                {
                    _PersonIdentification51 = _PersonIdentification5;
                }

                if (FillToGenericPersonIdentification1(_DirectDebitTransactionInformation) == null)
                {
                    _PersonIdentification51 = null;
                }
                else
                {
                    _PersonIdentification51.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1>();
                    _PersonIdentification51.Othr.Add(FillToGenericPersonIdentification1(_DirectDebitTransactionInformation));

                }
                return _PersonIdentification51;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentification5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification5").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1 FillToGenericPersonIdentification1(IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");

                // Null when both OrigCredSchIdOtherIdent and the owner are null. The owner always
                // becomes a Prtry scheme name, so a set owner keeps the node even without an id.
                if (_DirectDebitTransactionInformation.OrigCredSchIdOtherIdent == null
                   && FillToPersonIdentificationSchemeName1Choice(_DirectDebitTransactionInformation.OrigCredSchIdOtherOwner, ItemChoiceType.Prtry) == null)
                {
                    return null;
                }
                else
                {
                    return new Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1()
                    {
                        Id = _DirectDebitTransactionInformation.OrigCredSchIdOtherIdent,
                        SchmeNm = FillToPersonIdentificationSchemeName1Choice(_DirectDebitTransactionInformation.OrigCredSchIdOtherOwner, ItemChoiceType.Prtry)
                    };

                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericPersonIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillBranchAndFinancialInstitutionIdentificationBranchAndFinancialInstitutionIdentification4
        /// </summary>
        /// <param name="_BranchAndFinancialInstitutionIdentification4"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4 FillToBranchAndFinancialInstitutionIdentification4(Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4 _BranchAndFinancialInstitutionIdentification4, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToBranchAndFinancialInstitutionIdentification4").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4 _BranchAndFinancialInstitutionIdentification41 = null;


                if (_BranchAndFinancialInstitutionIdentification4 == null)
                {
                    _BranchAndFinancialInstitutionIdentification41 = new Direct.Debit.Transaction.InformationV02.BranchAndFinancialInstitutionIdentification4();
                }
                else
                {
                    _BranchAndFinancialInstitutionIdentification41 = _BranchAndFinancialInstitutionIdentification4;
                }
                // Original debtor agent: exists only when
                // FillToFinancialInstitutionIdentification7 yields a node.
                if ((FillToFinancialInstitutionIdentification7(_BranchAndFinancialInstitutionIdentification41.FinInstnId, _DirectDebitTransactionInformation) == null))
                {
                    _BranchAndFinancialInstitutionIdentification41 = null;
                }
                else
                {
                    _BranchAndFinancialInstitutionIdentification41.FinInstnId = FillToFinancialInstitutionIdentification7(_BranchAndFinancialInstitutionIdentification41.FinInstnId, _DirectDebitTransactionInformation);
                }
                return _BranchAndFinancialInstitutionIdentification41;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToBranchAndFinancialInstitutionIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToBranchAndFinancialInstitutionIdentification4").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillFinancialInstitutionIdentification7
        /// </summary>
        /// <param name="_FinancialInstitutionIdentification7"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7 FillToFinancialInstitutionIdentification7(Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7 _FinancialInstitutionIdentification7, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToFinancialInstitutionIdentification7").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7 _FinancialInstitutionIdentification71 = null;

                if (_FinancialInstitutionIdentification7 == null)
                {
                    _FinancialInstitutionIdentification71 = new Direct.Debit.Transaction.InformationV02.FinancialInstitutionIdentification7();
                }
                else
                {
                    _FinancialInstitutionIdentification71 = _FinancialInstitutionIdentification7;
                }
                // BIC takes precedence. A non-empty OrgnlDbtrAgtBIC is written alone and the other
                // id is not read. Only for a null or empty BIC does OriDebtAgOthIdentification
                // decide. Example: BIC empty and other id set gives Othr only; both set gives BIC
                // only.
                if (string.IsNullOrEmpty(_DirectDebitTransactionInformation.OrgnlDbtrAgtBIC))
                {
                    if (
                        FillToGenericFinancialIdentification1(_FinancialInstitutionIdentification71.Othr, _DirectDebitTransactionInformation) == null)

                    {
                        _FinancialInstitutionIdentification71 = null;
                    }
                    else
                    {
                        _FinancialInstitutionIdentification71.Othr = FillToGenericFinancialIdentification1(_FinancialInstitutionIdentification71.Othr, _DirectDebitTransactionInformation);
                    }
                }
                else
                {
                    // The BIC branch never returns null, so a non-empty BIC always produces an
                    // agent node.
                    _FinancialInstitutionIdentification71.BIC = _DirectDebitTransactionInformation.OrgnlDbtrAgtBIC;
                }
                return _FinancialInstitutionIdentification71;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToFinancialInstitutionIdentification7()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToFinancialInstitutionIdentification7").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillGenericFinancialIdentification1
        /// </summary>
        /// <param name="_GenericFinancialIdentification1"></param>
        /// <param name="_DirectDebitTransactionInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1 FillToGenericFinancialIdentification1(Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1 _GenericFinancialIdentification1, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1 _GenericFinancialIdentification11 = null;

                if (_GenericFinancialIdentification1 == null)
                {
                    _GenericFinancialIdentification11 = new Direct.Debit.Transaction.InformationV02.GenericFinancialIdentification1();
                }
                else
                {
                    _GenericFinancialIdentification11 = _GenericFinancialIdentification1;
                }
                // Kept when OriDebtAgOthIdentification is non-null, and that value becomes the Id.
                if ((_DirectDebitTransactionInformation.OriDebtAgOthIdentification == null))

                {
                    _GenericFinancialIdentification11 = null;
                }
                else
                {
                    _GenericFinancialIdentification11.Id = _DirectDebitTransactionInformation.OriDebtAgOthIdentification;
                }
                return _GenericFinancialIdentification11;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericFinancialIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32_2(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32_2 = null;

                if (_PartyIdentification32 == null)
                {
                    _PartyIdentification32_2 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _PartyIdentification32_2 = _PartyIdentification32;
                }
                // Creditor scheme id inside DrctDbtTx: only Id, built through
                // FillToParty6Choice_2.
                if (
                   FillToParty6Choice_2(_PartyIdentification32_2.Id, _DirectDebitTransactionInformation) == null)
                {
                    _PartyIdentification32_2 = null;
                }
                else
                {
                    _PartyIdentification32_2.Id = FillToParty6Choice_2(_PartyIdentification32_2.Id, _DirectDebitTransactionInformation);
                }

                return _PartyIdentification32_2;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillPartyIdentification32_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification32_2").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.Party6Choice FillToParty6Choice_2(Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty6Choice_2").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice1 = null;

                if (_Party6Choice == null)
                {
                    _Party6Choice1 = new Direct.Debit.Transaction.InformationV02.Party6Choice();
                }
                else
                {
                    _Party6Choice1 = _Party6Choice;
                }

                // Person form only, built from the CredSchdentOth fields through
                // FillToPersonIdentification5_2.
                if (FillToPersonIdentification5_2((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _DirectDebitTransactionInformation) == null)
                {
                    _Party6Choice1 = null;
                }
                else
                {
                    _Party6Choice1.Item = FillToPersonIdentification5_2((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _DirectDebitTransactionInformation);
                }

                return _Party6Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToParty6Choice_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty6Choice_2").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PersonIdentification5 FillToPersonIdentification5_2(Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification5, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification5_2").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification51 = null;

                if (_PersonIdentification5 == null)
                {
                    _PersonIdentification51 = new Direct.Debit.Transaction.InformationV02.PersonIdentification5();
                }
                else
                {
                    _PersonIdentification51 = _PersonIdentification5;
                }
                // Kept when CredSchdentOthIdentification or CredSchdentOthOwner is set. The owner
                // becomes a Prtry scheme name.
                if (
                FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.CredSchdentOthIdentification, _DirectDebitTransactionInformation.CredSchdentOthOwner, ItemChoiceType.Prtry) == null
                    )
                {
                    _PersonIdentification51 = null;
                }
                else
                {
                    _PersonIdentification51.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1>();
                    _PersonIdentification51.Othr.Add(FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.CredSchdentOthIdentification, _DirectDebitTransactionInformation.CredSchdentOthOwner, ItemChoiceType.Prtry));

                }

                return _PersonIdentification51;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentification5_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification5_2").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32_3(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification32_3").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification321 = null;

                if (_PartyIdentification32 == null)
                {
                    _PartyIdentification321 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _PartyIdentification321 = _PartyIdentification32;
                }
                // The debtor is kept when any of name, postal address or identity is present. The
                // address and identity fills each run twice.
                if (
                   (_DirectDebitTransactionInformation.DebtorName == null)
                   && FillToPostalAddress6(_PartyIdentification321.PstlAdr, _DirectDebitTransactionInformation) == null
                   && FillToParty6Choice_3(_PartyIdentification321.Id, _DirectDebitTransactionInformation) == null
                   )
                {
                    _PartyIdentification321 = null;
                }
                else
                {
                    _PartyIdentification321.Nm = _DirectDebitTransactionInformation.DebtorName;
                    _PartyIdentification321.PstlAdr = FillToPostalAddress6(_PartyIdentification321.PstlAdr, _DirectDebitTransactionInformation);
                    // Id may be null when only the name or the address kept the node.
                    _PartyIdentification321.Id = FillToParty6Choice_3(_PartyIdentification321.Id, _DirectDebitTransactionInformation);
                }
                return _PartyIdentification321;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPartyIdentification32_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification32_3").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PostalAddress6 FillToPostalAddress6(Direct.Debit.Transaction.InformationV02.PostalAddress6 _PostalAddress6, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPostalAddress6").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PostalAddress6 _PostalAddress61 = null;

                if (_PostalAddress6 == null)
                {
                    _PostalAddress61 = new Direct.Debit.Transaction.InformationV02.PostalAddress6();
                }
                else
                {
                    _PostalAddress61 = _PostalAddress6;
                }
                // Only Ctry decides whether the debtor address is kept. Debtor address lines
                // without a country are dropped together with the structured fields.
                if (_DirectDebitTransactionInformation.Ctry == null)
                {
                    _PostalAddress61 = null;
                }
                else
                {
                    _PostalAddress61.Dept = _DirectDebitTransactionInformation.Dept;
                    _PostalAddress61.SubDept = _DirectDebitTransactionInformation.SubDept;
                    _PostalAddress61.StrtNm = _DirectDebitTransactionInformation.StrtNm;
                    _PostalAddress61.BldgNb = _DirectDebitTransactionInformation.BldgNb;
                    _PostalAddress61.Ctry = _DirectDebitTransactionInformation.Ctry;
                    _PostalAddress61.PstCd = _DirectDebitTransactionInformation.PstCd;
                    _PostalAddress61.TwnNm = _DirectDebitTransactionInformation.TwnNm;
                    _PostalAddress61.CtrySubDvsn = _DirectDebitTransactionInformation.CtrySubDvsn;
                    // The address lines come from DebtorAddressLine, while the structured fields
                    // use the transaction's shared Dept through CtrySubDvsn properties.
                    _PostalAddress61.AdrLine = Common.GenerateCorrectArrayToList(_DirectDebitTransactionInformation.DebtorAddressLine);


                }
                return _PostalAddress61;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPostalAddress6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPostalAddress6").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.Party6Choice FillToParty6Choice_3(Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty6Choice_3").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice1 = null;

                if (_Party6Choice == null)
                {
                    _Party6Choice1 = new Direct.Debit.Transaction.InformationV02.Party6Choice();
                }
                else
                {
                    _Party6Choice1 = _Party6Choice;
                }
                // Without DebtorInitiatingPartyId the debtor has no Id at all.
                if (_DirectDebitTransactionInformation.DebtorInitiatingPartyId == null)
                {
                    _Party6Choice1 = null;
                }
                else if (FillToOrganisationIdentification4((Direct.Debit.Transaction.InformationV02.OrganisationIdentification4)_Party6Choice1.Item, _DirectDebitTransactionInformation.DebtorAnyBIC, _DirectDebitTransactionInformation.DebIdentOthIdentification, _DirectDebitTransactionInformation.DebIdentOthCode, _DirectDebitTransactionInformation.DebIdentOthOwner, Resources.MsgCodeOrOwner, _DirectDebitTransactionInformation.DebIdentOthIssuer) == null
                   && FillToPersonIdentification5_3((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _DirectDebitTransactionInformation) == null)
                {
                    _Party6Choice1 = null;
                }
                else
                {
                    // This switch has no ToUpper, unlike the header version, so only upper-case PJ
                    // and PF match. Any other value is logged, and the node is returned with Item
                    // unchanged.
                    switch (_DirectDebitTransactionInformation.DebtorInitiatingPartyId)
                    {
                        case "PJ":
                            // Resources.MsgCodeOrOwner is passed through as the error text that is
                            // logged when both DebIdentOthCode and DebIdentOthOwner are set.
                            _Party6Choice1.Item = FillToOrganisationIdentification4((Direct.Debit.Transaction.InformationV02.OrganisationIdentification4)_Party6Choice1.Item, _DirectDebitTransactionInformation.DebtorAnyBIC, _DirectDebitTransactionInformation.DebIdentOthIdentification, _DirectDebitTransactionInformation.DebIdentOthCode, _DirectDebitTransactionInformation.DebIdentOthOwner, Resources.MsgCodeOrOwner, _DirectDebitTransactionInformation.DebIdentOthIssuer);
                            break;
                        case "PF":
                            _Party6Choice1.Item = FillToPersonIdentification5_3((Direct.Debit.Transaction.InformationV02.PersonIdentification5)_Party6Choice1.Item, _DirectDebitTransactionInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectDebtorInitiatingPartyId), "SEPA");
                            break;
                    }
                }

                return _Party6Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToParty6Choice_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty6Choice_3").ToString(), "SEPA");
            }
        }
        private Direct.Debit.Transaction.InformationV02.PersonIdentification5 FillToPersonIdentification5_3(Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification5, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification5_3").ToString(), "SEPA");
                // Returns null only when all eight debtor fields are empty, with DateTime.MinValue
                // counting as no date. Otherwise the incoming node is discarded and a new one is
                // built.
                if (_DirectDebitTransactionInformation.DebtorDateOfBirth == DateTime.MinValue
                     && _DirectDebitTransactionInformation.DebtorProvince == null
                     && _DirectDebitTransactionInformation.DebtorCityOfBirth == null
                     && _DirectDebitTransactionInformation.DebtorCountryOfBirth == null
                     && _DirectDebitTransactionInformation.DebIdentOthCode == null
                     && _DirectDebitTransactionInformation.DebIdentOthOwner == null
                     && _DirectDebitTransactionInformation.DebIdentOthIdentification == null
                     && _DirectDebitTransactionInformation.DebIdentOthIssuer == null)
                {
                    return null;
                }
                else
                {
                    // The incoming node is replaced here, so nothing the caller passed survives
                    // into the result.
                    _PersonIdentification5 = new Direct.Debit.Transaction.InformationV02.PersonIdentification5();
                    _PersonIdentification5.DtAndPlcOfBirth = FillDateAndPlaceOfBirth(_DirectDebitTransactionInformation.DebtorDateOfBirth,
                                                                   _DirectDebitTransactionInformation.DebtorProvince,
                                                                   _DirectDebitTransactionInformation.DebtorCityOfBirth,
                                                                   _DirectDebitTransactionInformation.DebtorCountryOfBirth);

                    // Code and owner are alternatives. Both non-empty logs an error and leaves
                    // Othr unset; neither non-empty also leaves Othr unset, even when an id or
                    // issuer exists.
                    if (_DirectDebitTransactionInformation.DebIdentOthCode != null && _DirectDebitTransactionInformation.DebIdentOthCode.Length > 0 && _DirectDebitTransactionInformation.DebIdentOthOwner != null && _DirectDebitTransactionInformation.DebIdentOthOwner.Length > 0)
                    {
                        Logging.Error(new Exception(Resources.MsgCodeOrOwner), "SEPA");
                    }
                    else if (_DirectDebitTransactionInformation.DebIdentOthCode != null && _DirectDebitTransactionInformation.DebIdentOthCode.Length > 0 || _DirectDebitTransactionInformation.DebIdentOthOwner != null && _DirectDebitTransactionInformation.DebIdentOthOwner.Length > 0)
                    {
                        Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1 _GenericPersonIdentification1;

                        if (_DirectDebitTransactionInformation.DebIdentOthCode != null && _DirectDebitTransactionInformation.DebIdentOthCode.Length > 0)
                        {
                            _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.DebIdentOthIdentification, _DirectDebitTransactionInformation.DebIdentOthCode, ItemChoiceType.Cd);
                        }
                        else
                        {
                            _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.DebIdentOthIdentification, _DirectDebitTransactionInformation.DebIdentOthOwner, ItemChoiceType.Prtry);
                        }
                        // The three-argument overload returns non-null here because its item, the
                        // code or the owner, is non-empty. Setting Issr therefore cannot hit a
                        // null reference.
                        _GenericPersonIdentification1.Issr = _DirectDebitTransactionInformation.DebIdentOthIssuer;

                        _PersonIdentification5.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1>();
                        _PersonIdentification5.Othr.Add(_GenericPersonIdentification1);
                    }
                    return _PersonIdentification5;
                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentification5_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification5_3").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PartyIdentification32 FillToPartyIdentification32_4(Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification32, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification32_4").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.PartyIdentification32 _PartyIdentification321 = null;

                if (_PartyIdentification32 == null)
                {
                    _PartyIdentification321 = new Direct.Debit.Transaction.InformationV02.PartyIdentification32();
                }
                else
                {
                    _PartyIdentification321 = _PartyIdentification32;
                }
                // The ultimate debtor is kept when UltimateDebtorName is set or an identity can be
                // built.
                if (
                   (_DirectDebitTransactionInformation.UltimateDebtorName == null)
                   && FillToParty6Choice_4(_PartyIdentification321.Id, _DirectDebitTransactionInformation) == null
                   )
                {
                    _PartyIdentification321 = null;
                }
                else
                {
                    _PartyIdentification321.Nm = _DirectDebitTransactionInformation.UltimateDebtorName;
                    _PartyIdentification321.Id = FillToParty6Choice_4(_PartyIdentification321.Id, _DirectDebitTransactionInformation);
                }
                return _PartyIdentification321;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillPartyIdentification32_4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification32_4").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.Party6Choice FillToParty6Choice_4(Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty6Choice_4").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Party6Choice _Party6Choice1 = null;

                if (_Party6Choice == null)
                {
                    _Party6Choice1 = new Direct.Debit.Transaction.InformationV02.Party6Choice();
                }
                else
                {
                    _Party6Choice1 = _Party6Choice;
                }

                // Without UltimateInitiatingPartyId the ultimate debtor has no Id.
                if (_DirectDebitTransactionInformation.UltimateInitiatingPartyId == null)
                {
                    _Party6Choice1 = null;
                }
                else
                    if (FillToOrganisationIdentification4((Direct.Debit.Transaction.InformationV02.OrganisationIdentification4)_Party6Choice1.Item, _DirectDebitTransactionInformation.UltimateDebtorAnyBIC, _DirectDebitTransactionInformation.UltimateDebtorIdentification, _DirectDebitTransactionInformation.UltimateDebtorCode, _DirectDebitTransactionInformation.UltimateDebtorOwner, Resources.MsgUltCodeOrOwner, _DirectDebitTransactionInformation.UltimateDebtorIssuer) == null
                    && FillToPersonIdentification5_4(_DirectDebitTransactionInformation) == null)
                {
                    _Party6Choice1 = null;
                }
                else
                {
                    // Case-sensitive like the debtor switch: only PJ and PF select a form, and
                    // other values are logged with Item left unchanged.
                    switch (_DirectDebitTransactionInformation.UltimateInitiatingPartyId)
                    {
                        case "PJ":
                            _Party6Choice1.Item = FillToOrganisationIdentification4((Direct.Debit.Transaction.InformationV02.OrganisationIdentification4)_Party6Choice1.Item, _DirectDebitTransactionInformation.UltimateDebtorAnyBIC, _DirectDebitTransactionInformation.UltimateDebtorIdentification, _DirectDebitTransactionInformation.UltimateDebtorCode, _DirectDebitTransactionInformation.UltimateDebtorOwner, Resources.MsgUltCodeOrOwner, _DirectDebitTransactionInformation.UltimateDebtorIssuer);
                            break;
                        case "PF":
                            _Party6Choice1.Item = FillToPersonIdentification5_4(_DirectDebitTransactionInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectUltimateInitiatingPartyId), "SEPA");
                            break;
                    }
                }

                return _Party6Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToParty6Choice_4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty6Choice_4").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.PersonIdentification5 FillToPersonIdentification5_4(IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification5_4").ToString(), "SEPA");

                // Seven fields decide whether a node is built. UltDebtorOtherIssuer is not among
                // them, so an issuer alone gives null, although it is copied when the node exists.
                if (_DirectDebitTransactionInformation.UltDebtorDateOfBirth == DateTime.MinValue
                     && _DirectDebitTransactionInformation.UltDebtorProvince == null
                     && _DirectDebitTransactionInformation.UltDebtorCityOfBirth == null
                     && _DirectDebitTransactionInformation.UltDebtorCountryOfBirth == null
                     && _DirectDebitTransactionInformation.UltDebtorOtherCode == null
                     && _DirectDebitTransactionInformation.UltDebtorOtherOwner == null
                     && _DirectDebitTransactionInformation.UltDebtorOtherIdentification == null)
                {
                    return null;
                }
                else
                {

                    Direct.Debit.Transaction.InformationV02.PersonIdentification5 _PersonIdentification5;

                    _PersonIdentification5 = new Direct.Debit.Transaction.InformationV02.PersonIdentification5();
                    _PersonIdentification5.DtAndPlcOfBirth = FillDateAndPlaceOfBirth(_DirectDebitTransactionInformation.UltDebtorDateOfBirth,
                                                                   _DirectDebitTransactionInformation.UltDebtorProvince,
                                                                   _DirectDebitTransactionInformation.UltDebtorCityOfBirth,
                                                                   _DirectDebitTransactionInformation.UltDebtorCountryOfBirth);

                    if (_DirectDebitTransactionInformation.UltDebtorOtherCode != null && _DirectDebitTransactionInformation.UltDebtorOtherCode.Length > 0 && _DirectDebitTransactionInformation.UltDebtorOtherOwner != null && _DirectDebitTransactionInformation.UltDebtorOtherOwner.Length > 0)
                    {
                        Logging.Error(new Exception(Resources.MsgCodeOrOwner), "SEPA");
                    }
                    else if (_DirectDebitTransactionInformation.UltDebtorOtherCode != null && _DirectDebitTransactionInformation.UltDebtorOtherCode.Length > 0 || _DirectDebitTransactionInformation.UltDebtorOtherOwner != null && _DirectDebitTransactionInformation.UltDebtorOtherOwner.Length > 0)
                    {
                        Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1 _GenericPersonIdentification1;

                        if (_DirectDebitTransactionInformation.UltDebtorOtherCode != null && _DirectDebitTransactionInformation.UltDebtorOtherCode.Length > 0)
                        {
                            _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.UltDebtorOtherIdentification, _DirectDebitTransactionInformation.UltDebtorOtherCode, ItemChoiceType.Cd);
                        }
                        else
                        {
                            _GenericPersonIdentification1 = FillToGenericPersonIdentification1(_DirectDebitTransactionInformation.UltDebtorOtherIdentification, _DirectDebitTransactionInformation.UltDebtorOtherOwner, ItemChoiceType.Prtry);
                        }
                        // Issr is set on the node the overload returned, which is non-null because
                        // the code or owner used as its item is non-empty.
                        _GenericPersonIdentification1.Issr = _DirectDebitTransactionInformation.UltDebtorOtherIssuer;

                        _PersonIdentification5.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1>();
                        _PersonIdentification5.Othr.Add(_GenericPersonIdentification1);
                    }
                    return _PersonIdentification5;
                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentification5_4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification5_4").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.Purpose2Choice FillToPurpose2Choice(Direct.Debit.Transaction.InformationV02.Purpose2Choice _Purpose2Choice, IDirectDebitTransactionInformation _DirectDebitTransactionInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.Purpose2Choice _Purpose2Choice1 = null;

                if (_Purpose2Choice == null)
                {
                    _Purpose2Choice1 = new Direct.Debit.Transaction.InformationV02.Purpose2Choice();
                }
                else
                {
                    _Purpose2Choice1 = _Purpose2Choice;
                }
                // Kept when UltDebtorPurposeCode is set. The value is always written as a Cd
                // element, never as Prtry.
                if (_DirectDebitTransactionInformation.UltDebtorPurposeCode == null)
                {
                    _Purpose2Choice1 = null;
                }
                else
                {
                    _Purpose2Choice1.Item = _DirectDebitTransactionInformation.UltDebtorPurposeCode;
                    // The element name is set after the item. Both are fixed together, so their
                    // order has no effect.
                    _Purpose2Choice1.ItemElementName = ItemChoiceType8.Cd;
                }
                return _Purpose2Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPurpose2Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.RemittanceInformation5 FillToRemittanceInformation5(Direct.Debit.Transaction.InformationV02.RemittanceInformation5 _RemittanceInformation5, IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToRemittanceInformation5").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.RemittanceInformation5 _RemittanceInformation51 = null;

                if (_RemittanceInformation5 == null)
                {
                    _RemittanceInformation51 = new Direct.Debit.Transaction.InformationV02.RemittanceInformation5();
                }
                else
                {
                    _RemittanceInformation51 = _RemittanceInformation5;
                }
                // Only a null RemittanceInformation selector drops the node. Any other value
                // returns a node, even one left empty by the switch.
                if (
                     _RemmittanceInformation.RemittanceInformation == null)
                {
                    _RemittanceInformation51 = null;
                }
                else
                {
                    // The match is case-insensitive. NEST writes the unstructured text as the
                    // single Ustrd line, and EST writes one structured block. Empty inputs leave
                    // the node with neither list, yet it is still returned non-null, which makes
                    // the caller set RmtInf.
                    switch (_RemmittanceInformation.RemittanceInformation.ToUpper())
                    {
                        case "NEST":
                            // Null or empty text adds no Ustrd list. The empty node from above is
                            // still returned.
                            if (String.IsNullOrEmpty(_RemmittanceInformation.RemittanceInformationUnstructured))
                            {
                                break;
                            }
                            _RemittanceInformation51.Ustrd = new List<string>();
                            _RemittanceInformation51.Ustrd.Add(_RemmittanceInformation.RemittanceInformationUnstructured);
                            break;
                        case "EST":
                            if (FillToStructuredRemittanceInformation7(_RemmittanceInformation) == null)
                            {
                                break;
                            }
                            _RemittanceInformation51.Strd = new List<Direct.Debit.Transaction.InformationV02.StructuredRemittanceInformation7>();
                            _RemittanceInformation51.Strd.Add(FillToStructuredRemittanceInformation7(_RemmittanceInformation));
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectRemittanceInformation), "SEPA");
                            break;
                    }
                }

                return _RemittanceInformation51;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToRemittanceInformation5()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToRemittanceInformation5").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Wraps one string in a single-element list; the catch only rethrows.
        /// </summary>
        private List<String> ReturnRemmitanceInformation5List(string _UnStructuredValue)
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
        /// <summary>
        ///FillStructuredRemittanceInformation7
        /// </summary>
        /// <param name="_RemmittanceInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.StructuredRemittanceInformation7 FillToStructuredRemittanceInformation7(IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToStructuredRemittanceInformation7").ToString(), "SEPA");
                Direct.Debit.Transaction.InformationV02.StructuredRemittanceInformation7 _StructuredRemittanceInformation7 = new Direct.Debit.Transaction.InformationV02.StructuredRemittanceInformation7();
                // The structured block exists only when a creditor reference can be built. The
                // reference fill runs once for the test and once for the assignment.
                if (
                FillToCreditorReferenceInformation2(_StructuredRemittanceInformation7.CdtrRefInf, _RemmittanceInformation) == null)
                {
                    _StructuredRemittanceInformation7 = null;
                }
                else
                {
                    _StructuredRemittanceInformation7.CdtrRefInf = FillToCreditorReferenceInformation2(_StructuredRemittanceInformation7.CdtrRefInf, _RemmittanceInformation);
                }

                return _StructuredRemittanceInformation7;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToStructuredRemittanceInformation7()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToStructuredRemittanceInformation7").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillCreditorReferenceInformation2
        /// </summary>
        /// <param name="_CreditorReferenceInformation2"></param>
        /// <param name="_RemmitanceInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.CreditorReferenceInformation2 FillToCreditorReferenceInformation2(Direct.Debit.Transaction.InformationV02.CreditorReferenceInformation2 _CreditorReferenceInformation2, IRemmittanceInformation _RemmitanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");

                string _Tmp;

                Direct.Debit.Transaction.InformationV02.CreditorReferenceInformation2 _CreditorReferenceInformation21 = null;

                if (_CreditorReferenceInformation2 == null)
                {
                    _CreditorReferenceInformation21 = new Direct.Debit.Transaction.InformationV02.CreditorReferenceInformation2();
                }
                else
                {
                    _CreditorReferenceInformation21 = _CreditorReferenceInformation2;
                }

                // Kept when a reference type can be built or RemittanceInfStructuredReference is
                // non-null, even if that reference is blank.
                if (
                   FillToCreditorReferenceType2(_CreditorReferenceInformation21.Tp, _RemmitanceInformation) == null
                   && _RemmitanceInformation.RemittanceInfStructuredReference == null)
                {
                    _CreditorReferenceInformation21 = null;
                }
                else
                {
                    _CreditorReferenceInformation21.Tp = FillToCreditorReferenceType2(_CreditorReferenceInformation21.Tp, _RemmitanceInformation);
                    // The reference is trimmed and then passed to
                    // CreditorReference.GetCreditorReference unless it already starts with RF in
                    // any letter case. Example: " 12345 " becomes 12345 and is passed on, while
                    // rfABC is kept as rfABC. A whitespace-only reference trims to an empty
                    // string, which is written as an empty Ref.
                    _Tmp = _RemmitanceInformation.RemittanceInfStructuredReference;
                    if (_Tmp != null)
                    {

                        _Tmp = _Tmp.Trim();
                        if (_Tmp.Length > 0)
                        {
                            // The length check comes first so that Substring(0, 2) never runs on a
                            // one-character string, which would throw.
                            if (_Tmp.Length < 2 || _Tmp.Substring(0, 2).ToUpper() != "RF")
                            {

                                _Tmp = CreditorReference.GetCreditorReference(_Tmp);
                            }

                        }
                        _CreditorReferenceInformation21.Ref = _Tmp;

                    }
                }

                return _CreditorReferenceInformation21;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToCreditorReferenceInformation2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");
            }
        }

        private Direct.Debit.Transaction.InformationV02.CreditorReferenceType2 FillToCreditorReferenceType2(Direct.Debit.Transaction.InformationV02.CreditorReferenceType2 _CreditorReferenceType2, IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.CreditorReferenceType2 _CreditorReferenceType21 = null;

                if (_CreditorReferenceType2 == null)
                {
                    _CreditorReferenceType21 = new Direct.Debit.Transaction.InformationV02.CreditorReferenceType2();
                }
                else
                {
                    _CreditorReferenceType21 = _CreditorReferenceType2;
                }

                // Kept when a code choice exists or RemittanceInfStructuredIssuer is set; Issr is
                // copied either way.
                if (
                   FillToCreditorReferenceType1Choice(_CreditorReferenceType21.CdOrPrtry, _RemmittanceInformation) == null
                   && _RemmittanceInformation.RemittanceInfStructuredIssuer == null)
                {
                    _CreditorReferenceType21 = null;
                }
                else
                {
                    _CreditorReferenceType21.CdOrPrtry = FillToCreditorReferenceType1Choice(_CreditorReferenceType21.CdOrPrtry, _RemmittanceInformation);
                    // CdOrPrtry may be null when only the issuer kept the node.
                    _CreditorReferenceType21.Issr = _RemmittanceInformation.RemittanceInfStructuredIssuer;
                }

                return _CreditorReferenceType21;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToCreditorReferenceType2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillCreditorReferenceType1Choice
        /// </summary>
        /// <param name="_CreditorReferenceType1Choice"></param>
        /// <param name="_RemmittanceInformation"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.CreditorReferenceType1Choice FillToCreditorReferenceType1Choice(Direct.Debit.Transaction.InformationV02.CreditorReferenceType1Choice _CreditorReferenceType1Choice, IRemmittanceInformation _RemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.CreditorReferenceType1Choice _CreditorReferenceType1Choice1 = null;

                if (_CreditorReferenceType1Choice == null)
                {
                    _CreditorReferenceType1Choice1 = new Direct.Debit.Transaction.InformationV02.CreditorReferenceType1Choice();
                }
                else
                {
                    _CreditorReferenceType1Choice1 = _CreditorReferenceType1Choice;
                }
                // Null RemittanceInfStructuredCode drops the choice. Only a code form is ever
                // filled here, never a proprietary one.
                if (_RemmittanceInformation.RemittanceInfStructuredCode == null)

                {
                    _CreditorReferenceType1Choice1 = null;
                }
                else
                {
                    bool IsOk = false;
                    // Common.FillCode maps the code string onto DocumentType3Code, with SCOR
                    // passed as the default argument. The result goes straight into Item.
                    _CreditorReferenceType1Choice1.Item = (Direct.Debit.Transaction.InformationV02.DocumentType3Code)Common.FillCode(_RemmittanceInformation.RemittanceInfStructuredCode,
                                                                                                typeof(Direct.Debit.Transaction.InformationV02.DocumentType3Code),
                                                                                                Direct.Debit.Transaction.InformationV02.DocumentType3Code.SCOR, ref IsOk);
                }

                return _CreditorReferenceType1Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillCreditorReferenceType1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");
            }
        }

        #region De uso común
        /// <summary>
        /// FillActiveOrHistoricCurrencyAndAmount
        /// </summary>
        /// <param name="_ActiveOrHistoricCurrencyAndAmount"></param>
        /// <param name="_Ccy"></param>
        /// <param name="_Value"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.ActiveOrHistoricCurrencyAndAmount FillToActiveOrHistoricCurrencyAndAmount(Direct.Debit.Transaction.InformationV02.ActiveOrHistoricCurrencyAndAmount _ActiveOrHistoricCurrencyAndAmount, string _Ccy, decimal _Value)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.ActiveOrHistoricCurrencyAndAmount _ActiveOrHistoricCurrencyAndAmount1 = null;

                if (_ActiveOrHistoricCurrencyAndAmount == null)
                {
                    _ActiveOrHistoricCurrencyAndAmount1 = new Direct.Debit.Transaction.InformationV02.ActiveOrHistoricCurrencyAndAmount();
                }
                else
                {
                    _ActiveOrHistoricCurrencyAndAmount1 = _ActiveOrHistoricCurrencyAndAmount;
                }
                // The amount node is dropped only when the currency is null and the amount equals
                // decimal.MinValue, the unset marker. A zero amount is kept. Example: Ccy EUR with
                // Value 0 writes Ccy EUR and Value 0.
                if (
                   (_Ccy == null)
                   && (_Value == decimal.MinValue))
                {
                    _ActiveOrHistoricCurrencyAndAmount1 = null;
                }
                else
                {
                    _ActiveOrHistoricCurrencyAndAmount1.Ccy = _Ccy;
                    // Value is copied even when it is decimal.MinValue, as long as a currency kept
                    // the node.
                    _ActiveOrHistoricCurrencyAndAmount1.Value = _Value;
                }
                return _ActiveOrHistoricCurrencyAndAmount1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToActiveOrHistoricCurrencyAndAmount()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillGenericOrganisationIdentification1
        /// </summary>
        /// <param name="_Id"></param>
        /// <param name="_Code"></param>
        /// <param name="_Owner"></param>
        /// <param name="_Message"></param>
        /// <param name="_Issuer"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1 FillToGenericOrganisationIdentification1(string _Id, string _Code, string _Owner, string _Message, string _Issuer)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericOrganisationIdentification1").ToString(), "SEPA");

                // Mixes && and &, but every operand is a plain null test, so the condition is true
                // only when all four values are null.
                if ((_Id == null)
                    && (_Code == null)
                    & (_Owner == null)
                    & (_Issuer == null))
                {
                    return null;
                }

                Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1 _GenericOrganisationIdentification1 = new Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1();

                _GenericOrganisationIdentification1.Id = _Id;

                // Same Code/Owner rule as the header version, with the conflict message taken from
                // _Message so each caller reports its own text.
                if ((_Code != null && _Code.Length > 0) && (_Owner != null && _Owner.Length > 0))
                {
                    Logging.Error(new Exception(_Message), "SEPA");
                }
                else if (_Code != null && _Code.Length > 0 || _Owner != null && _Owner.Length > 0)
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

                // The finish entry is logged only on success, because there is no finally block. A
                // failure logs the start entry and the error.
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericOrganisationIdentification1").ToString(), "SEPA");

                return _GenericOrganisationIdentification1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericOrganisationIdentification1()");
                throw;
            }
        }

        /// <summary>
        /// FillGenericPersonIdentification1
        /// </summary>
        /// <param name="_Id"></param>
        /// <param name="_Item"></param>
        /// <param name="_ItemElementName"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1 FillToGenericPersonIdentification1(string _Id, string _Item, Direct.Debit.Transaction.InformationV02.ItemChoiceType _ItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");

                // Null only when both the id and the scheme item are null. Otherwise a node is
                // returned whose SchmeNm is null when _Item is null.
                if (_Id == null
                     && _Item == null)
                {
                    return null;
                }
                else
                {
                    return new Direct.Debit.Transaction.InformationV02.GenericPersonIdentification1()
                    {
                        Id = _Id,
                        SchmeNm = FillToPersonIdentificationSchemeName1Choice(_Item, _ItemElementName)
                    };

                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToGenericPersonIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericPersonIdentification1").ToString(), "SEPA");
            }
        }

        /// <summary>
        ///  FillCashAccount16
        /// </summary>
        /// <param name="_CashAccount16"></param>
        /// <param name="_IBAN"></param>
        /// <param name="_OthrId"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.CashAccount16 FillToCashAccount16(Direct.Debit.Transaction.InformationV02.CashAccount16 _CashAccount16, string _IBAN, string _OthrId)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCashAccount16").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.CashAccount16 _CashAccount161 = null;

                if (_CashAccount16 == null)
                {
                    _CashAccount161 = new Direct.Debit.Transaction.InformationV02.CashAccount16();
                }
                else
                {
                    _CashAccount161 = _CashAccount16;
                }
                // Account node without currency. It exists only when an IBAN or other id yields an
                // identification choice.
                if (FillToAccountIdentification4Choice(_CashAccount161.Id, _IBAN, _OthrId) == null)
                {
                    _CashAccount161 = null;
                }
                else
                {
                    _CashAccount161.Id = FillToAccountIdentification4Choice(_CashAccount161.Id, _IBAN, _OthrId);
                }
                return _CashAccount161;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToCashAccount16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCashAccount16").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillAccountIdentification4Choice
        /// </summary>
        /// <param name="_AccountIdentification4Choice"></param>
        /// <param name="_IBAN"></param>
        /// <param name="_OthrId"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.AccountIdentification4Choice FillToAccountIdentification4Choice(Direct.Debit.Transaction.InformationV02.AccountIdentification4Choice _AccountIdentification4Choice, string _IBAN, string _OthrId)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.AccountIdentification4Choice _AccountIdentification4Choice1 = null;

                if (_AccountIdentification4Choice == null)
                {
                    _AccountIdentification4Choice1 = new Direct.Debit.Transaction.InformationV02.AccountIdentification4Choice();
                }
                else
                {
                    _AccountIdentification4Choice1 = _AccountIdentification4Choice;
                }
                // IBAN wins: a non-empty IBAN is stored as a plain string Item. Otherwise the
                // other id is wrapped in GenericAccountIdentification1. Example: empty IBAN with
                // other id ABC gives a GenericAccountIdentification1 whose Id is ABC.
                if (String.IsNullOrEmpty(_IBAN) && String.IsNullOrEmpty(_OthrId))
                {
                    _AccountIdentification4Choice1 = null;
                }
                else
                    if (!String.IsNullOrEmpty(_IBAN))
                    {
                        _AccountIdentification4Choice1.Item = _IBAN;
                    }
                    else
                    {
                        // The as-cast cannot yield null here, because Item was just set to a
                        // GenericAccountIdentification1.
                        _AccountIdentification4Choice1.Item = new Direct.Debit.Transaction.InformationV02.GenericAccountIdentification1();
                        (_AccountIdentification4Choice1.Item as Direct.Debit.Transaction.InformationV02.GenericAccountIdentification1).Id = _OthrId;
                    }

                return _AccountIdentification4Choice1;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToAccountIdentification4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillPersonIdentificationSchemeName1Choice
        /// </summary>
        /// <param name="_Item"></param>
        /// <param name="_ItemElementName"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.PersonIdentificationSchemeName1Choice FillToPersonIdentificationSchemeName1Choice(string _Item, Direct.Debit.Transaction.InformationV02.ItemChoiceType _ItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentificationSchemeName1Choice").ToString(), "SEPA");

                // Null item means no scheme name; an empty string is still written.
                if (_Item == null)
                {
                    return null;
                }
                // The ItemChoiceType value is converted to ItemChoiceType1 by its underlying
                // integer, so Cd and Prtry must have the same numeric values in both enums.
                return new Direct.Debit.Transaction.InformationV02.PersonIdentificationSchemeName1Choice()
    {
        Item = _Item,
        ItemElementName = (Direct.Debit.Transaction.InformationV02.ItemChoiceType1)_ItemElementName
    };
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToPersonIdentificationSchemeName1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentificationSchemeName1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillOrganisationIdentificationSchemeName1Choice
        /// </summary>
        /// <param name="_Item"></param>
        /// <param name="_ItemElementName"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.OrganisationIdentificationSchemeName1Choice FillToOrganisationIdentificationSchemeName1Choice(string _Item, Direct.Debit.Transaction.InformationV02.ItemChoiceType _ItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentificationSchemeName1Choice").ToString(), "SEPA");

                // No enum conversion is needed here, because
                // OrganisationIdentificationSchemeName1Choice takes ItemChoiceType directly.
                if (_Item == null)
                {
                    return null;
                }
                else
                {
                    return new Direct.Debit.Transaction.InformationV02.OrganisationIdentificationSchemeName1Choice()
        {
            Item = _Item,
            ItemElementName = _ItemElementName
        };

                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToOrganisationIdentificationSchemeName1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentificationSchemeName1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// FillDateAndPlaceOfBirth
        /// </summary>
        /// <param name="_BirthDt"></param>
        /// <param name="_PrvcOfBirth"></param>
        /// <param name="_CityOfBirth"></param>
        /// <param name="_CtryOfBirth"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.DateAndPlaceOfBirth FillDateAndPlaceOfBirth(DateTime _BirthDt, string _PrvcOfBirth, string _CityOfBirth, string _CtryOfBirth)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillDateAndPlaceOfBirth").ToString(), "SEPA");
                // Returns null only when all four values are empty. Otherwise BirthDt is set even
                // when it equals DateTime.MinValue, because any place value alone keeps the node.
                if (_BirthDt == DateTime.MinValue
                   && _PrvcOfBirth == null
                   && _CityOfBirth == null
                   && _CtryOfBirth == null)
                {
                    return null;
                }
                else
                {
                    return new Direct.Debit.Transaction.InformationV02.DateAndPlaceOfBirth()
                    {
                        BirthDt = _BirthDt,
                        PrvcOfBirth = _PrvcOfBirth,
                        CityOfBirth = _CityOfBirth,
                        CtryOfBirth = _CtryOfBirth
                    };
                }
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillDateAndPlaceOfBirth()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillDateAndPlaceOfBirth").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// FillOrganisationIdentification4
        /// </summary>
        /// <param name="_OrganisationIdentification4"></param>
        /// <param name="_AnyBIC"></param>
        /// <param name="_Id"></param>
        /// <param name="_Code"></param>
        /// <param name="_Owner"></param>
        /// <param name="_Message"></param>
        /// <param name="_Issuer"></param>
        /// <returns></returns>
        private Direct.Debit.Transaction.InformationV02.OrganisationIdentification4 FillToOrganisationIdentification4(Direct.Debit.Transaction.InformationV02.OrganisationIdentification4 _OrganisationIdentification4, string _AnyBIC, string _Id, string _Code, string _Owner, string _Message, string _Issuer)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");

                Direct.Debit.Transaction.InformationV02.OrganisationIdentification4 _OrganisationIdentification41 = null;


                if (_OrganisationIdentification4 == null)
                {
                    _OrganisationIdentification41 = new Direct.Debit.Transaction.InformationV02.OrganisationIdentification4();
                }
                else
                {
                    _OrganisationIdentification41 = _OrganisationIdentification4;
                }
                // Kept when any of the five values is set. Othr then always gets one entry from
                // FillToGenericOrganisationIdentification1, which is null when only AnyBIC was
                // set.
                if ((_AnyBIC == null)
                    && (_Id == null)
                    && (_Code == null)
                    && (_Owner == null)
                    && (_Issuer == null))
                {
                    _OrganisationIdentification41 = null;
                }
                else
                {
                    _OrganisationIdentification41.BICOrBEI = _AnyBIC;
                    // A fresh list replaces any existing Othr, so repeated calls on the same node
                    // never accumulate entries.
                    _OrganisationIdentification41.Othr = new List<Direct.Debit.Transaction.InformationV02.GenericOrganisationIdentification1>();
                    _OrganisationIdentification41.Othr.Add(FillToGenericOrganisationIdentification1(_Id, _Code, _Owner, _Message, _Issuer));

                }

                return _OrganisationIdentification41;
            }
            catch (Exception _Ex)
            {
                Logging.Error(_Ex, "FillToOrganisationIdentification4()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification4").ToString(), "SEPA");
            }
        }
        #endregion
    }
}
