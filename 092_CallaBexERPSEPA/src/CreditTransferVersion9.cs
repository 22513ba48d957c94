/*
 * Turns an ICTGroupHeader, with its payment list and each payment's creditor list, into a
 * pain.001.001.09 customer credit transfer. Process writes it either as indented UTF-8 XML or,
 * when _IsTxt is set, through FillCreditTransferV7Txt. Process first reformats the BICs on the
 * shared header, then builds the document top-down through the FillTo* methods. Each of these
 * takes the node already on the parent (or null), creates or reuses it, and returns the filled
 * node or null when its source fields carry nothing, so empty branches drop out of the XML. Most
 * of them first call their child fills once as a test for null and then again to assign, so most
 * child fills and their logging run twice. Validate checks the file at _UriFile and belongs after
 * a successful Process; Load reads such a file back into _Document, and only these three public
 * steps turn errors into false, while the fill methods log and rethrow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09;
using CallaBex.ERP.SEPA.Properties;
using GenericAccountIdentification1 = CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09.GenericAccountIdentification1;
using GenericFinancialIdentification1 = CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09.GenericFinancialIdentification1;
using GenericOrganisationIdentification1 = CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09.GenericOrganisationIdentification1;
using GenericPersonIdentification1 = CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09.GenericPersonIdentification1;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Hidden from COM. One instance handles one file: construct it with a header and a path, then
    /// call Process and optionally Validate, or call Load to read a file back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class CreditTransferVersion9
    {
        /// <summary>
        /// Root of the message. Process builds and serializes it, and Load replaces it with the
        /// deserialized file; it stays null until one of them runs.
        /// </summary>
        Credit.Tansfer.Transaction.InformationV09.Document _Document;
        /// <summary>
        /// Source of every value in the message. Every header-level fill method and the text writer
        /// read it directly, and Process passes it to ReformatBIC before anything else reads it.
        /// </summary>
        ICTGroupHeader _Header;
        /// <summary>
        /// One path for all three steps: the target Process produces, the file Validate checks and
        /// the file Load reads.
        /// </summary>
        string _UriFile;
        /// <summary>
        /// Chooses the output of Process. The document is filled in both cases, but only the XML
        /// branch serializes it.
        /// </summary>
        bool _IsTxt;

        /// <summary>
        /// The schema file name and the namespace below both name pain.001.001.09, the version the
        /// InformationV09 types model. Both are passed unchanged to Common.Validate.
        /// </summary>
        string _UriXSD = "pain.001.001.09.xsd";
        string _NameSpace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09";

        /// <summary>
        /// Defaults to XML output. _UriXML becomes the shared path for Process, Validate and Load.
        /// </summary>
        public CreditTransferVersion9(ICTGroupHeader _Header, string _UriXML)
        {
            this._Header = _Header;
            this._UriFile = _UriXML;
            this._IsTxt = false;
        }

        /// <summary>
        /// Same as the two-argument form, except that _IsTxt set to true switches Process to the
        /// text writer.
        /// </summary>
        public CreditTransferVersion9(ICTGroupHeader _Header, string _Uri, bool _IsTxt)
        {
            this._Header = _Header;
            this._UriFile = _Uri;
            this._IsTxt = _IsTxt;
        }

        /// <summary>
        /// Returns true once the chosen output step finishes. Returns false when anything throws,
        /// including an error rethrown by any fill method, and the start and finish log lines are
        /// written in both cases. A null CstmrCdtTrfInitn is not treated as a failure.
        /// </summary>
        internal bool Process()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("Process").ToString(), "SEPA");
                ReFormatNodesV9 oR09 = new ReFormatNodesV9();
                // This runs before the document is filled and before both output branches, so the
                // XML and the text writer below read the header after its BIC values have been
                // reformatted.
                oR09.ReformatBIC(_Header);

                // A new empty document on every run, so a document read earlier by Load is
                // discarded here. The fill method below reuses whatever CstmrCdtTrfInitn this new
                // object carries, or creates one.
                _Document = new Credit.Tansfer.Transaction.InformationV09.Document();
                // Receives null when both the group header and the payment list fill to null. In
                // that case nothing below the root is filled before serialization.
                _Document.CstmrCdtTrfInitn = FillToCustomerCreditTransferInitiationV09(_Document.CstmrCdtTrfInitn);

                if (!_IsTxt)
                {
                    // Serialization goes to memory first, not to the file. The parameterless
                    // UTF8Encoding constructor emits no byte order mark, and the writer indents
                    // its output.
                    XmlSerializer oSerializer = new XmlSerializer(_Document.GetType());
                    MemoryStream memoryStream = new MemoryStream();
                    XmlTextWriter oXmlTextWriter = new XmlTextWriter(memoryStream, new UTF8Encoding());
                    oXmlTextWriter.Formatting = Formatting.Indented;
                    oSerializer.Serialize(oXmlTextWriter, _Document);

                    // In this branch Process never opens _UriFile itself. It hands the in-memory
                    // XML, the path and the amount element names (CtrlSum, InstdAmt with a
                    // trailing asterisk, and Amt) to Common.SpecialXMLFormat together.
                    Common.SpecialXMLFormat(memoryStream, _UriFile, new string[] {
                        "CtrlSum",
                        "InstdAmt*",
                        "Amt"
                    });

                    oXmlTextWriter = null;
                    return true;
                }
                else
                {
                    // The text branch works from the reformatted _Header alone; the _Document
                    // filled above takes no part in the text output.
                    FillCreditTransferV7Txt oF7T = new FillCreditTransferV7Txt(_UriFile);
                    oF7T.FillHeader(_Header);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "Process()");
                return false;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Process").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Returns Common.Validate's answer for the file at _UriFile against _UriXSD and
        /// _NameSpace, or false if that call throws. Run it after Process has produced the file;
        /// before that, the path may hold no file or an older one.
        /// </summary>
        internal bool Validate()
        {
            try
            {
                //Validamos el XML contra el XSD
                Common oCommon = new Common();
                // The namespace goes first, then the schema name, then the file to check, matching
                // the parameter order of Common.Validate.
                return oCommon.Validate(_NameSpace, _UriXSD, _UriFile);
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
        /// Rebuilds _Document from the XML at _UriFile and returns true. It logs and returns false
        /// on any failure. Examples are a missing file, because FileMode.Open throws when the file
        /// does not exist, or XML the serializer cannot map onto the V09 document.
        /// </summary>
        internal bool Load()
        {
            FileStream fileStream = null;
            TextReader textReader = null;
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("Load").ToString(), "SEPA");

                // The serializer is built for the V09 document type, so a file written by another
                // message version does not map onto it.
                XmlSerializer oSerializer = new XmlSerializer(typeof(Credit.Tansfer.Transaction.InformationV09.Document));
                fileStream = new FileStream(_UriFile, FileMode.Open);
                // The file is read as UTF-8, matching the encoding Process serializes with.
                textReader = new StreamReader(fileStream, new UTF8Encoding());
                _Document = (Credit.Tansfer.Transaction.InformationV09.Document)oSerializer.Deserialize(textReader);
                return true;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "Load()");
                return false;
            }
            finally
            {
                // The reader is closed before the stream it wraps. The null checks cover a failure
                // that happens before either object was created, and both closes run whether
                // deserializing worked or not.
                if (textReader != null) textReader.Close();
                if (fileStream != null) fileStream.Close();
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Load").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Fills the initiation node from the header. Null means both parts are empty: the group
        /// header test call must return null, and only then, because &amp;&amp; stops early, the
        /// payment list test call runs as well. Otherwise both parts are filled again and assigned,
        /// even if one of them comes back null.
        /// </summary>
        CustomerCreditTransferInitiationV09 FillToCustomerCreditTransferInitiationV09(CustomerCreditTransferInitiationV09 _CustomerCreditTransferInitiationV09)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCustomerCreditTransferInitiationV09").ToString(), "SEPA");

                CustomerCreditTransferInitiationV09 oCustomerCreditTransferInitiationV09 = null;

                // Same create-or-reuse step as every fill method: a null argument gets a fresh
                // node, and a non-null one is filled in place and returned.
                if (_CustomerCreditTransferInitiationV09 == null)
                    oCustomerCreditTransferInitiationV09 = new CustomerCreditTransferInitiationV09();
                else
                    oCustomerCreditTransferInitiationV09 = _CustomerCreditTransferInitiationV09;

                // The results of these test calls are thrown away and the same calls are repeated
                // below, so each of them, with its logging and any error it logs, runs up to
                // twice.
                if (FillToGroupHeader85(oCustomerCreditTransferInitiationV09.GrpHdr) == null
                    && FillToPaymentInstruction30List(oCustomerCreditTransferInitiationV09.PmtInf, _Header.CTPaymentInformationList) == null)
                    oCustomerCreditTransferInitiationV09 = null;
                else
                {
                    oCustomerCreditTransferInitiationV09.GrpHdr = FillToGroupHeader85(oCustomerCreditTransferInitiationV09.GrpHdr);
                    oCustomerCreditTransferInitiationV09.PmtInf = FillToPaymentInstruction30List(oCustomerCreditTransferInitiationV09.PmtInf, _Header.CTPaymentInformationList);
                }
                return oCustomerCreditTransferInitiationV09;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCustomerCreditTransferInitiationV09()");
                // The error is logged at this level and then rethrown, so it is logged again by
                // every calling fill method on the way up to Process.
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCustomerCreditTransferInitiationV09").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds the group header. It is dropped only when MessageIdentification and
        /// NumberOfTransactions are null, CreationDateTime is DateTime.MinValue and the initiating
        /// party fills to null. Any single one of these values keeps the whole node.
        /// </summary>
        GroupHeader85 FillToGroupHeader85(GroupHeader85 _GroupHeader85)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGroupHeader85").ToString(), "SEPA");

                GroupHeader85 oGroupHeader85 = null;

                if (_GroupHeader85 == null)
                    oGroupHeader85 = new GroupHeader85();
                else
                    oGroupHeader85 = _GroupHeader85;

                // DateTime.MinValue is the default of a DateTime that was never assigned, and here
                // it stands for an unset creation time.
                if (_Header.MessageIdentification == null
                    && _Header.CreationDateTime == DateTime.MinValue
                    && _Header.NumberOfTransactions == null
                    && FillToPartyIdentification135(oGroupHeader85.InitgPty) == null)
                    oGroupHeader85 = null;
                else
                {
                    // MsgId, CreDtTm and NbOfTxs are copied even when null or MinValue, as long as
                    // some other value kept the node.
                    oGroupHeader85.MsgId = _Header.MessageIdentification;
                    oGroupHeader85.CreDtTm = _Header.CreationDateTime;
                    oGroupHeader85.NbOfTxs = _Header.NumberOfTransactions;

                    // decimal.MinValue marks an unset control sum. With ControlSum 1500.00,
                    // CtrlSum gets 1500.00 and CtrlSumSpecified turns true, so XmlSerializer
                    // writes the element. With MinValue neither field is touched, and a new header
                    // leaves CtrlSum out.
                    if (_Header.ControlSum != decimal.MinValue)
                    {
                        oGroupHeader85.CtrlSum = _Header.ControlSum;
                        oGroupHeader85.CtrlSumSpecified = true;
                    }

                    oGroupHeader85.InitgPty = FillToPartyIdentification135(oGroupHeader85.InitgPty);
                }
                return oGroupHeader85;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGroupHeader85()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGroupHeader85").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Initiating party of the group header: a name from InitiatingPartyName and an Id from the
        /// header's identification fields. Returns null only when the name is null and the Id fills
        /// to null.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135(PartyIdentification135 _PartyIdentification135)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");

                PartyIdentification135 oPartyIdentification135 = null;

                if (_PartyIdentification135 == null)
                    oPartyIdentification135 = new PartyIdentification135();
                else
                    oPartyIdentification135 = _PartyIdentification135;

                if (_Header.InitiatingPartyName == null
                    && FillToParty38Choice(oPartyIdentification135.Id) == null)
                    oPartyIdentification135 = null;
                else
                {
                    oPartyIdentification135.Nm = _Header.InitiatingPartyName;

                    // Id is filled a second time from the same header fields as the test call
                    // above, so both calls produce the same content.
                    oPartyIdentification135.Id = FillToParty38Choice(oPartyIdentification135.Id);
                }
                return oPartyIdentification135;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Chooses organisation or person identity for the initiating party by
        /// InitiatingPartyIdentification: "PJ" fills the organisation branch and "PF" the person
        /// branch, while a null code gives null. The guard tests both branches whatever the code
        /// is. So with "PF", an AnyBIC and no birth or other data, the organisation test passes the
        /// guard, the switch fills the person branch, and Item ends up null.
        /// </summary>
        Party38Choice FillToParty38Choice(Party38Choice _Party38Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty38Choice").ToString(), "SEPA");

                Party38Choice oParty38Choice = null;

                if (_Party38Choice == null)
                    oParty38Choice = new Party38Choice();
                else
                    oParty38Choice = _Party38Choice;

                if (_Header.InitiatingPartyIdentification == null)
                    oParty38Choice = null;
                else
                    if (FillToOrganisationIdentification29((OrganisationIdentification29)oParty38Choice.Item) == null
                    && FillToPersonIdentification13((PersonIdentification13)oParty38Choice.Item) == null)
                    oParty38Choice = null;
                else
                {
                    switch (_Header.InitiatingPartyIdentification)
                    {
                        case "PJ":
                            oParty38Choice.Item = FillToOrganisationIdentification29((OrganisationIdentification29)oParty38Choice.Item);
                            break;
                        case "PF":
                            oParty38Choice.Item = FillToPersonIdentification13((PersonIdentification13)oParty38Choice.Item);
                            break;
                        default:
                            // Any other code is only logged. The choice node is still returned
                            // with Item untouched, so the initiating party keeps an Id with no
                            // content.
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return oParty38Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty38Choice").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Organisation identity from the header. It is kept when AnyBIC is set or OtherInformation
        /// holds something by its own emptiness check. LEI alone does not keep the node and is
        /// copied only alongside one of those.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29(OrganisationIdentification29 _OrganisationIdentification29)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");

                OrganisationIdentification29 oOrganisationIdentification29 = null;

                if (_OrganisationIdentification29 == null)
                    oOrganisationIdentification29 = new OrganisationIdentification29();
                else
                    oOrganisationIdentification29 = _OrganisationIdentification29;

                if (_Header.AnyBIC == null && _Header.OtherInformation.IsnullOtherInformation())
                    oOrganisationIdentification29 = null;
                else
                {
                    oOrganisationIdentification29.AnyBIC = _Header.AnyBIC;
                    oOrganisationIdentification29.LEI = _Header.LEI;
                    // Othr is rebuilt from OtherInformation by the OtherInformationV7 helper on
                    // every call, replacing whatever list the node held.
                    oOrganisationIdentification29.Othr = OtherInformationV7.FillToGenericOrganisationIdentification1List(_Header.OtherInformation);
                }

                return oOrganisationIdentification29;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Person identity from the header. It is kept when either DateAndPlaceOfBirth or
        /// OtherInformation is non-empty by their own checks, and both are then converted by the V7
        /// helpers.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13(PersonIdentification13 _PersonIdentification13)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");

                PersonIdentification13 oPersonIdentification13 = null;

                if (_PersonIdentification13 == null)
                    oPersonIdentification13 = new PersonIdentification13();
                else
                    oPersonIdentification13 = _PersonIdentification13;

                // The same OtherInformation feeds the organisation branch too, so other
                // information alone makes both branches non-null; in that case the switch on the
                // code alone decides which one is written.
                if (_Header.DateAndPlaceOfBirth.IsNullDateAndPlaceOfBirth()
                    && _Header.OtherInformation.IsnullOtherInformation())
                    oPersonIdentification13 = null;
                else
                {

                    oPersonIdentification13.DtAndPlcOfBirth = DateAndPlaceOfBirthV7.FillToDateAndPlaceOfBirth(_Header.DateAndPlaceOfBirth);                    
                    oPersonIdentification13.Othr = OtherInformationV7.FillToGenericPersonIdentification1List(_Header.OtherInformation);
                }
                return oPersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Turns each ICTPaymentInformation into a PaymentInstruction30 and appends it to the list
        /// given, or to a new one. An entry is skipped only when all of these are empty:
        /// identification, transaction count, type information, debtor, debtor account, debtor
        /// agent, ultimate debtor, charge bearer and transactions. ControlSum, BatchBooking and
        /// RequestedExecutionDate do not count. Returns null rather than an empty list.
        /// </summary>
        List<PaymentInstruction30> FillToPaymentInstruction30List
            (List<PaymentInstruction30> _PaymentInstruction30List, List<ICTPaymentInformation> _CtPaymentInformationList)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentInstruction30List").ToString(), "SEPA");

                // Entries already in a passed-in list stay in front of the new ones.
                if (_PaymentInstruction30List == null)
                    _PaymentInstruction30List = new List<PaymentInstruction30>();

                // A null or empty source list skips the loop; with no earlier entries the method
                // then returns null, and the initiation method reads that as no payments.
                if (_CtPaymentInformationList != null && _CtPaymentInformationList.Count > 0)
                    foreach (ICTPaymentInformation _CtPaymentInformation in _CtPaymentInformationList)
                    {
                        PaymentInstruction30 oPaymentInstruction30 = new PaymentInstruction30();

                        bool AddPaymentInstruction30 = false;

                        // The negated && chain stops at the first part that is non-null, so only
                        // the test calls up to that point run. Every part is then filled again
                        // below for assignment.
                        if (!(
                            _CtPaymentInformation.PaymentInformationIdentification == null
                            && _CtPaymentInformation.NumberOfTransactions == null
                            && FillToPaymentTypeInformation26(oPaymentInstruction30.PmtTpInf, _CtPaymentInformation) == null
                            && FillToPartyIdentification135(oPaymentInstruction30.Dbtr, _CtPaymentInformation) == null
                            && FillToCashAccount38(oPaymentInstruction30.DbtrAcct, _CtPaymentInformation) == null
                            && FillToBranchAndFinancialInstitutionIdentification6(oPaymentInstruction30.DbtrAgt, _CtPaymentInformation.DebtorAgentBICFI, _CtPaymentInformation.DebtorAgentOtherBICFI, _CtPaymentInformation.DebtorAgentLEI) == null
                            && FillToPartyIdentification135_2(oPaymentInstruction30.UltmtDbtr, _CtPaymentInformation) == null
                            && _CtPaymentInformation.DebtorAgentChargeBearer == null
                            && FillToCreditTransferTransaction34List(oPaymentInstruction30.CdtTrfTxInf, _CtPaymentInformation.CreditorTransferInformationList, _CtPaymentInformation.PaymentMethod) == null
                            ))
                        {
                            bool DefaultValueFlag = false;
                            oPaymentInstruction30.PmtInfId = _CtPaymentInformation.PaymentInformationIdentification;
                            // Common.FillCode maps the PaymentMethod text onto PaymentMethod3Code,
                            // with TRF passed as the default argument. The flag it is given is not
                            // used for PmtMtd.
                            oPaymentInstruction30.PmtMtd = (PaymentMethod3Code)Common.FillCode(_CtPaymentInformation.PaymentMethod, typeof(PaymentMethod3Code), PaymentMethod3Code.TRF, ref DefaultValueFlag);
                            oPaymentInstruction30.BtchBookg = _CtPaymentInformation.BatchBooking;
                            // BtchBookg is always marked as specified, so it is written whatever
                            // BatchBooking holds.
                            oPaymentInstruction30.BtchBookgSpecified = true;
                            oPaymentInstruction30.NbOfTxs = _CtPaymentInformation.NumberOfTransactions;
                            // Same decimal.MinValue convention as the group header: an unset sum
                            // leaves CtrlSumSpecified untouched, so a new instruction omits
                            // CtrlSum.
                            if (_CtPaymentInformation.ControlSum != decimal.MinValue)
                            {
                                oPaymentInstruction30.CtrlSumSpecified = true;
                                oPaymentInstruction30.CtrlSum = _CtPaymentInformation.ControlSum;
                            }
                            oPaymentInstruction30.PmtTpInf = FillToPaymentTypeInformation26(oPaymentInstruction30.PmtTpInf, _CtPaymentInformation);
                            // The execution date is always written as a plain date choice (Dt),
                            // never as a date-time, and it is assigned without any check for an
                            // unset value.
                            oPaymentInstruction30.ReqdExctnDt = new DateAndDateTime2Choice() { Item = _CtPaymentInformation.RequestedExecutionDate, ItemElementName = ItemChoiceType7.Dt };
                            oPaymentInstruction30.Dbtr = FillToPartyIdentification135(oPaymentInstruction30.Dbtr, _CtPaymentInformation);
                            oPaymentInstruction30.DbtrAcct = FillToCashAccount38(oPaymentInstruction30.DbtrAcct, _CtPaymentInformation);
                            oPaymentInstruction30.DbtrAgt = FillToBranchAndFinancialInstitutionIdentification6(oPaymentInstruction30.DbtrAgt, _CtPaymentInformation.DebtorAgentBICFI, _CtPaymentInformation.DebtorAgentOtherBICFI, _CtPaymentInformation.DebtorAgentLEI);
                            oPaymentInstruction30.UltmtDbtr = FillToPartyIdentification135_2(oPaymentInstruction30.UltmtDbtr, _CtPaymentInformation);
                            // DefaultValueFlag is not reset after the PmtMtd call, so
                            // ChrgBrSpecified takes whatever the flag holds after the
                            // charge-bearer FillCode call. CRED is passed as the default argument.
                            oPaymentInstruction30.ChrgBr = (ChargeBearerType1Code)Common.FillCode(_CtPaymentInformation.DebtorAgentChargeBearer, typeof(ChargeBearerType1Code), ChargeBearerType1Code.CRED, ref DefaultValueFlag);
                            oPaymentInstruction30.ChrgBrSpecified = DefaultValueFlag;
                            // The payment method is passed down to the transactions, where a value
                            // of TRF suppresses the ultimate debtor's postal address.
                            oPaymentInstruction30.CdtTrfTxInf = FillToCreditTransferTransaction34List(oPaymentInstruction30.CdtTrfTxInf, _CtPaymentInformation.CreditorTransferInformationList, _CtPaymentInformation.PaymentMethod);
                            _PaymentInstruction30List.Add(oPaymentInstruction30);
                        }
                        oPaymentInstruction30 = null;
                    }

                // Null instead of an empty list keeps the caller's emptiness test simple and lets
                // PmtInf be omitted.
                if (_PaymentInstruction30List.Count == 0)
                    return null;
                else
                    return _PaymentInstruction30List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentInstruction30List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentInstruction30List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Type information at payment level. It is kept when the priority, service level, local
        /// instrument code or owner, or category purpose code or owner is present. Empty strings
        /// count as present in this test, but the category purpose branches below need a length
        /// above zero. So a code and owner of "" keep the node while leaving CtgyPurp unset.
        /// </summary>
        PaymentTypeInformation26 FillToPaymentTypeInformation26
            (PaymentTypeInformation26 _PaymentTypeInformation26, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentTypeInformation26").ToString(), "SEPA");

                PaymentTypeInformation26 oPaymentTypeInformation26 = null;

                if (_PaymentTypeInformation26 == null)
                    oPaymentTypeInformation26 = new PaymentTypeInformation26();
                else
                    oPaymentTypeInformation26 = _PaymentTypeInformation26;

                if (
                    _CTPaymentInformation.InstructionPriority == null
                    && FillToServiceLevel8Choice(oPaymentTypeInformation26.SvcLvl, _CTPaymentInformation) == null
                    && _CTPaymentInformation.InstPriorLocalInstrumentCode == null
                    && _CTPaymentInformation.InstPriorLocalInstrumentOwner == null
                    && _CTPaymentInformation.CategoryPurposeCode == null
                    && _CTPaymentInformation.CategoryPurposeOwner == null
                    )
                    oPaymentTypeInformation26 = null;
                else
                {
                    bool DefaultValueFlag = false;
                    // Priority2Code is filled with HIGH as the default argument. The flag was just
                    // created, so InstrPrtySpecified reflects only this FillCode call.
                    oPaymentTypeInformation26.InstrPrty = (Priority2Code)Common.FillCode(_CTPaymentInformation.InstructionPriority, typeof(Priority2Code), Priority2Code.HIGH, ref DefaultValueFlag);
                    oPaymentTypeInformation26.InstrPrtySpecified = DefaultValueFlag;

                    oPaymentTypeInformation26.SvcLvl = FillToServiceLevel8Choice(oPaymentTypeInformation26.SvcLvl, _CTPaymentInformation);
                    
                    // Uses the instruction-priority local instrument fields with their own error
                    // text; the code/owner conflict rules live in FillToLocalInstrument2Choice.
                    oPaymentTypeInformation26.LclInstrm = FillToLocalInstrument2Choice(oPaymentTypeInformation26.LclInstrm, _CTPaymentInformation.InstPriorLocalInstrumentCode, _CTPaymentInformation.InstPriorLocalInstrumentOwner, Resources.MsgInstPriorLocalInstrumentCodeOrPropietary);

                    // A code and an owner together are refused: only an error is logged and
                    // CtgyPurp stays as it was. Otherwise a non-empty code becomes the Cd choice,
                    // and failing that a non-empty owner becomes Prtry.
                    if (_CTPaymentInformation.CategoryPurposeCode != null && _CTPaymentInformation.CategoryPurposeCode.Length > 0
                        && _CTPaymentInformation.CategoryPurposeOwner != null && _CTPaymentInformation.CategoryPurposeOwner.Length > 0)
                        Logging.Error(new Exception(Resources.MsgCategoryPurposeCodeOrOwner), "SEPA");
                    else if (_CTPaymentInformation.CategoryPurposeCode != null && _CTPaymentInformation.CategoryPurposeCode.Length > 0)
                        oPaymentTypeInformation26.CtgyPurp = FillToCategoryPurpose1Choice(oPaymentTypeInformation26.CtgyPurp, ItemChoiceType6.Cd, _CTPaymentInformation.CategoryPurposeCode);
                    else if (_CTPaymentInformation.CategoryPurposeOwner != null && _CTPaymentInformation.CategoryPurposeOwner.Length > 0)
                        oPaymentTypeInformation26.CtgyPurp = FillToCategoryPurpose1Choice(oPaymentTypeInformation26.CtgyPurp, ItemChoiceType6.Prtry, _CTPaymentInformation.CategoryPurposeOwner);
                }
                return oPaymentTypeInformation26;

            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentTypeInformation26()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentTypeInformation26").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Service level from InstPriorityCode or InstPriorityOwner, returned as a one-element
        /// array or null. The first element of an existing array is reused, and any further
        /// elements are dropped from the result.
        /// </summary>
        ServiceLevel8Choice[] FillToServiceLevel8Choice(ServiceLevel8Choice[] svcLvlArray, ICTPaymentInformation _CtPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");

                ServiceLevel8Choice oServiceLevel8Choice = null;

                if (svcLvlArray == null || svcLvlArray.Length == 0)
                    oServiceLevel8Choice = new ServiceLevel8Choice();
                else
                    oServiceLevel8Choice = svcLvlArray[0];

                // Both null gives null. Both non-empty logs an error and gives null. A code "X"
                // gives Cd "X", and an owner alone gives Prtry. When both are non-null but empty,
                // no branch runs and the untouched node is still returned in the array.
                if (_CtPaymentInformation.InstPriorityCode == null && _CtPaymentInformation.InstPriorityOwner == null)
                    oServiceLevel8Choice = null;
                else if (_CtPaymentInformation.InstPriorityCode != null && _CtPaymentInformation.InstPriorityCode.Length > 0
                    && _CtPaymentInformation.InstPriorityOwner != null && _CtPaymentInformation.InstPriorityOwner.Length > 0)
                {
                    Logging.Error(new Exception(Resources.MsgInstPriorityCodeOrOwner), "SEPA");
                    oServiceLevel8Choice = null;
                }
                else if (_CtPaymentInformation.InstPriorityCode != null && _CtPaymentInformation.InstPriorityCode.Length > 0)
                {
                    oServiceLevel8Choice.ItemElementName = ItemChoiceType4.Cd;
                    oServiceLevel8Choice.Item = _CtPaymentInformation.InstPriorityCode;
                }
                else if (_CtPaymentInformation.InstPriorityOwner != null && _CtPaymentInformation.InstPriorityOwner.Length > 0)
                {
                    oServiceLevel8Choice.ItemElementName = ItemChoiceType4.Prtry;
                    oServiceLevel8Choice.Item = _CtPaymentInformation.InstPriorityOwner;
                }

                // Wrapping in a fresh array means the caller's array object is replaced, not
                // changed.
                return (oServiceLevel8Choice != null) ? new ServiceLevel8Choice[] { oServiceLevel8Choice } : null;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToServiceLevel8Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Sets the category purpose to _Code under the given choice kind, Cd or Prtry. A null code
        /// gives null, and an empty one is written as it is.
        /// </summary>
        CategoryPurpose1Choice FillToCategoryPurpose1Choice(CategoryPurpose1Choice _CategoryPurpose1Choice, ItemChoiceType6 _ItemChoiceType6, string _Code)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");

                CategoryPurpose1Choice oCategoryPurpose1Choice = null;

                if (_CategoryPurpose1Choice == null)
                    oCategoryPurpose1Choice = new CategoryPurpose1Choice();
                else
                    oCategoryPurpose1Choice = _CategoryPurpose1Choice;

                if (_Code == null)
                    oCategoryPurpose1Choice = null;
                else
                {
                    oCategoryPurpose1Choice.Item = _Code;
                    oCategoryPurpose1Choice.ItemElementName = _ItemChoiceType6;
                }
                return oCategoryPurpose1Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCategoryPurpose1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCategoryPurpose1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor party of a payment instruction. Unlike the other party fills there is no
        /// emptiness test: a new node is returned whenever no existing node is passed and the
        /// payment information is non-null, even if name, address and Id are all empty. When an
        /// existing node is passed, null is returned.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135(PartyIdentification135 _PartyIdentification135, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");

                PartyIdentification135 oPartyIdentification135 = null;

                if (_PartyIdentification135 == null)
                    oPartyIdentification135 = new PartyIdentification135();
                else
                    oPartyIdentification135 = null;

                if (oPartyIdentification135 != null && _CTPaymentInformation != null)
                {
                    // DebtorName is copied even when null; the address and identity are filled
                    // once each, with no test call first.
                    oPartyIdentification135.Nm = _CTPaymentInformation.DebtorName;
                    oPartyIdentification135.PstlAdr = FillToPostalAddress24(oPartyIdentification135.PstlAdr, _CTPaymentInformation);
                    oPartyIdentification135.Id = FillToParty38Choice(oPartyIdentification135.Id, _CTPaymentInformation);
                }
                else
                    oPartyIdentification135 = null;

                return oPartyIdentification135;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor postal address. The country decides everything: with Ctry null the whole address
        /// is dropped, even if street or town are set. With a country, every field is copied, nulls
        /// included.
        /// </summary>
        PostalAddress24 FillToPostalAddress24(PostalAddress24 _PostalAddress24, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPostalAddress24").ToString(), "SEPA");

                PostalAddress24 oPostalAddress24 = null;
                
                if (_PostalAddress24 == null)
                    oPostalAddress24 = new PostalAddress24();
                else
                    oPostalAddress24 = _PostalAddress24;
                
                if (_CTPaymentInformation.Ctry == null)
                    oPostalAddress24 = null;
                else
                {
                    oPostalAddress24.Dept = _CTPaymentInformation.Dept;
                    oPostalAddress24.SubDept = _CTPaymentInformation.SubDept;
                    oPostalAddress24.StrtNm = _CTPaymentInformation.StrtNm;
                    oPostalAddress24.BldgNb = _CTPaymentInformation.BldgNb;
                    oPostalAddress24.BldgNm = _CTPaymentInformation.BldgNm;
                    oPostalAddress24.Ctry = _CTPaymentInformation.Ctry;
                    oPostalAddress24.Flr = _CTPaymentInformation.Flr;
                    oPostalAddress24.PstBx = _CTPaymentInformation.PstBx;
                    oPostalAddress24.Room = _CTPaymentInformation.Room;
                    oPostalAddress24.PstCd = _CTPaymentInformation.PstCd;
                    oPostalAddress24.TwnNm = _CTPaymentInformation.TwnNm;
                    oPostalAddress24.TwnLctnNm = _CTPaymentInformation.TwnLctnNm;
                    oPostalAddress24.DstrctNm = _CTPaymentInformation.DstrctNm;
                    oPostalAddress24.CtrySubDvsn = _CTPaymentInformation.CtrySubDvsn;
                    // The debtor address lines are converted by Common.GenerateCorrectArrayToList
                    // and replace any earlier AdrLine.
                    oPostalAddress24.AdrLine = Common.GenerateCorrectArrayToList(_CTPaymentInformation.DebtorAddressLine);
                }
                return oPostalAddress24;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress24()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPostalAddress24").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor identity choice keyed by DebtorInitiatingPartyId, with the same "PJ"/"PF" rules
        /// as the header version. Both branches are tested first, the switch then fills only the
        /// matching one, and an unknown code is logged while the choice node is still returned.
        /// </summary>
        Party38Choice FillToParty38Choice(Party38Choice _Party38Choice, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty38Choice").ToString(), "SEPA");

                Party38Choice oParty38Choice = null;

                if (_Party38Choice == null)
                    oParty38Choice = new Party38Choice();
                else
                    oParty38Choice = _Party38Choice;

                if (_CTPaymentInformation.DebtorInitiatingPartyId == null)
                    oParty38Choice = null;
                else
                    if (FillToOrganisationIdentification29((OrganisationIdentification29)oParty38Choice.Item, _CTPaymentInformation) == null
                        && FillToPersonIdentification13((PersonIdentification13)oParty38Choice.Item, _CTPaymentInformation) == null)
                    oParty38Choice = null;
                else
                {
                    switch (_CTPaymentInformation.DebtorInitiatingPartyId)
                    {
                        case "PJ":
                            oParty38Choice.Item = FillToOrganisationIdentification29((OrganisationIdentification29)oParty38Choice.Item, _CTPaymentInformation);
                            break;
                        case "PF":
                            oParty38Choice.Item = FillToPersonIdentification13((PersonIdentification13)oParty38Choice.Item, _CTPaymentInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return oParty38Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty38Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor organisation: kept when DebtorAnyBIC is set or DebtorOtherInfo is non-empty.
        /// DebtorLEI is copied only alongside one of those.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29(OrganisationIdentification29 _OrganisationIdentification29, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");

                OrganisationIdentification29 oOrganisationIdentification29 = null;

                if (_OrganisationIdentification29 == null)
                    oOrganisationIdentification29 = new OrganisationIdentification29();
                else
                    oOrganisationIdentification29 = _OrganisationIdentification29;

                if (_CTPaymentInformation.DebtorAnyBIC == null && _CTPaymentInformation.DebtorOtherInfo.IsnullOtherInformation())
                    oOrganisationIdentification29 = null;
                else
                {
                    oOrganisationIdentification29.AnyBIC = _CTPaymentInformation.DebtorAnyBIC;
                    oOrganisationIdentification29.LEI = _CTPaymentInformation.DebtorLEI;
                    oOrganisationIdentification29.Othr = OtherInformationV7.FillToGenericOrganisationIdentification1List(_CTPaymentInformation.DebtorOtherInfo);
                }

                return oOrganisationIdentification29;

            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor person: kept when DebtorDtAndPlcOfBirth or DebtorOtherInfo is non-empty.
        /// DebtorOtherInfo also feeds the organisation branch, so other information alone satisfies
        /// both tests in the choice fill.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13(PersonIdentification13 _PersonIdentification13, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");

                PersonIdentification13 oPersonIdentification13 = null;

                if (_PersonIdentification13 == null)
                    oPersonIdentification13 = new PersonIdentification13();
                else
                    oPersonIdentification13 = _PersonIdentification13;

                if (_CTPaymentInformation.DebtorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth()
                    && _CTPaymentInformation.DebtorOtherInfo.IsnullOtherInformation())
                    oPersonIdentification13 = null;
                else
                {
                    oPersonIdentification13.DtAndPlcOfBirth = DateAndPlaceOfBirthV7.FillToDateAndPlaceOfBirth(_CTPaymentInformation.DebtorDtAndPlcOfBirth);
                    oPersonIdentification13.Othr = OtherInformationV7.FillToGenericPersonIdentification1List(_CTPaymentInformation.DebtorOtherInfo);
                }

                return oPersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Debtor account: kept when either the IBAN or the currency is set. With only a currency,
        /// Id comes back null from FillToAccountIdentification4Choice and the node carries just Ccy
        /// and any proxy. The proxy fields alone do not keep the account.
        /// </summary>
        CashAccount38 FillToCashAccount38(CashAccount38 _CashAccount38, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCashAccount38").ToString(), "SEPA");

                CashAccount38 oCashAccount38 = null;

                if (_CashAccount38 == null)
                    oCashAccount38 = new CashAccount38();
                else
                    oCashAccount38 = _CashAccount38;

                if (_CTPaymentInformation.DebtorAccountIBAN == null && _CTPaymentInformation.DebtorAccountCcy == null)
                    oCashAccount38 = null;
                else
                {
                    // An empty IBAN string passes the null test above but still gives a null Id
                    // here, because the choice fill treats null and empty alike.
                    oCashAccount38.Id = FillToAccountIdentification4Choice(oCashAccount38.Id, _CTPaymentInformation.DebtorAccountIBAN);
                    // The proxy is filled on every kept account and may come back null, which
                    // removes any earlier proxy.
                    oCashAccount38.Prxy = FillProxyAccountIdentification1(oCashAccount38.Prxy, _CTPaymentInformation.prxID, _CTPaymentInformation.prxCd, _CTPaymentInformation.prxPrtry, _CTPaymentInformation.prxItemElementName);
                    oCashAccount38.Ccy = _CTPaymentInformation.DebtorAccountCcy;
                }

                return oCashAccount38;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCashAccount38()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCashAccount38").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Wraps an account identifier string in the account choice. Null or empty gives null, so
        /// an empty IBAN leaves Id unset.
        /// </summary>
        AccountIdentification4Choice FillToAccountIdentification4Choice(AccountIdentification4Choice _AccountIdentification4Choice, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");

                AccountIdentification4Choice oAccountIdentification4Choice = null;

                if (_AccountIdentification4Choice == null)
                    oAccountIdentification4Choice = new AccountIdentification4Choice();
                else
                    oAccountIdentification4Choice = _AccountIdentification4Choice;

                if (String.IsNullOrEmpty(_Item))
                    oAccountIdentification4Choice = null;
                else
                    oAccountIdentification4Choice.Item = _Item;

                return oAccountIdentification4Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillAccountIdentification4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Agent wrapper: it exists only when its financial institution identification does, and
        /// that identification is then filled a second time for assignment.
        /// </summary>
        BranchAndFinancialInstitutionIdentification6 FillToBranchAndFinancialInstitutionIdentification6
            (BranchAndFinancialInstitutionIdentification6 _BranchAndFinancialInstitutionIdentification6, string _BICFI, IOtherBICFI _OtherBICFI, string _LEI)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToBranchAndFinancialInstitutionIdentification6").ToString(), "SEPA");

                BranchAndFinancialInstitutionIdentification6 oBranchAndFinancialInstitutionIdentification6 = null;

                if (_BranchAndFinancialInstitutionIdentification6 == null)
                    oBranchAndFinancialInstitutionIdentification6 = new BranchAndFinancialInstitutionIdentification6();
                else
                    oBranchAndFinancialInstitutionIdentification6 = _BranchAndFinancialInstitutionIdentification6;

                if (FillToFinancialInstitutionIdentification18(oBranchAndFinancialInstitutionIdentification6.FinInstnId, _BICFI, _OtherBICFI, _LEI) == null)
                    oBranchAndFinancialInstitutionIdentification6 = null;
                else
                    oBranchAndFinancialInstitutionIdentification6.FinInstnId = FillToFinancialInstitutionIdentification18(oBranchAndFinancialInstitutionIdentification6.FinInstnId, _BICFI, _OtherBICFI, _LEI);

                return oBranchAndFinancialInstitutionIdentification6;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToBranchAndFinancialInstitutionIdentification6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToBranchAndFinancialInstitutionIdentification6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Financial institution identity: kept when a BICFI is given or the other identifier fills
        /// to non-null. A LEI alone does not keep it. With BICFI null, a LEI set and no other id,
        /// null is returned and the whole agent is omitted.
        /// </summary>
        FinancialInstitutionIdentification18 FillToFinancialInstitutionIdentification18
            (FinancialInstitutionIdentification18 _FinancialInstitutionIdentification18, string _BICFI, IOtherBICFI _OtherBICFI, string _LEI)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToFinancialInstitutionIdentification18").ToString(), "SEPA");

                FinancialInstitutionIdentification18 oFinancialInstitutionIdentification18 = null;

                if (_FinancialInstitutionIdentification18 == null)
                    oFinancialInstitutionIdentification18 = new FinancialInstitutionIdentification18();
                else
                    oFinancialInstitutionIdentification18 = _FinancialInstitutionIdentification18;

                if (_BICFI == null && FillToGenericFinancialIdentification1(oFinancialInstitutionIdentification18.Othr, _OtherBICFI) == null)
                    oFinancialInstitutionIdentification18 = null;
                else
                {
                    // BICFI, LEI and Othr are copied as they are, so any of them may be null in a
                    // kept node.
                    oFinancialInstitutionIdentification18.BICFI = _BICFI;
                    oFinancialInstitutionIdentification18.LEI = _LEI;
                    oFinancialInstitutionIdentification18.Othr = FillToGenericFinancialIdentification1(oFinancialInstitutionIdentification18.Othr, _OtherBICFI);
                }

                return oFinancialInstitutionIdentification18;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToFinancialInstitutionIdentification18()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToFinancialInstitutionIdentification18").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Other identification of the institution: null when the source object is null or its
        /// OtherId is null or empty. Only OtherId is copied.
        /// </summary>
        GenericFinancialIdentification1 FillToGenericFinancialIdentification1(GenericFinancialIdentification1 _GenericFinancialIdentification1, IOtherBICFI _OtherBICFI)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");

                GenericFinancialIdentification1 oGenericFinancialIdentification1 = null;

                if (_GenericFinancialIdentification1 == null)
                    oGenericFinancialIdentification1 = new GenericFinancialIdentification1();
                else
                    oGenericFinancialIdentification1 = _GenericFinancialIdentification1;

                if (_OtherBICFI == null || String.IsNullOrEmpty(_OtherBICFI.OtherId))
                    oGenericFinancialIdentification1 = null;
                else
                    oGenericFinancialIdentification1.Id = _OtherBICFI.OtherId;

                return oGenericFinancialIdentification1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericFinancialIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericFinancialIdentification1").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Ultimate debtor at payment level: kept when UltDebtorName is set, or when the address or
        /// the identity choice fills to non-null. For payment method TRF the address part is always
        /// null, so only the name and Id can keep it.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_2(PartyIdentification135 _PartyIdentification135, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");

                PartyIdentification135 oPartyIdentification135 = null;

                if (_PartyIdentification135 == null)
                    oPartyIdentification135 = new PartyIdentification135();
                else
                    oPartyIdentification135 = _PartyIdentification135;

                if (_CTPaymentInformation.UltDebtorName == null
                     && FillToPostalAddress24_2(oPartyIdentification135.PstlAdr, _CTPaymentInformation) == null
                     && FillToParty38Choice_2(oPartyIdentification135.Id, _CTPaymentInformation) == null
                    )
                    oPartyIdentification135 = null;
                else
                {
                    oPartyIdentification135.Nm = _CTPaymentInformation.UltDebtorName;
                    oPartyIdentification135.PstlAdr = FillToPostalAddress24_2(oPartyIdentification135.PstlAdr, _CTPaymentInformation);
                    oPartyIdentification135.Id = FillToParty38Choice_2(oPartyIdentification135.Id, _CTPaymentInformation);
                }

                return oPartyIdentification135;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");
            }
        }
        
        /// <summary>
        /// Ultimate debtor address at payment level. For a PaymentMethod of TRF in any letter case,
        /// null is returned at once, before the try block, so no start or finish log lines are
        /// written in that case.
        /// </summary>
        PostalAddress24 FillToPostalAddress24_2(PostalAddress24 _PostalAddress24, ICTPaymentInformation _CTPaymentInformation)
        {
            if (!string.IsNullOrEmpty(_CTPaymentInformation.PaymentMethod) && _CTPaymentInformation.PaymentMethod.ToUpper().CompareTo("TRF") == 0) {return null;}
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPostalAddress24_2").ToString(), "SEPA");

                PostalAddress24 oPostalAddress24 = null;

                if (_PostalAddress24 == null)
                    oPostalAddress24 = new PostalAddress24();
                else
                    oPostalAddress24 = _PostalAddress24;

                // Otherwise the address is kept when UltDebtorCountry is set or the address lines
                // convert to a non-null list, and only Ctry and AdrLine are filled.
                if (_CTPaymentInformation.UltDebtorCountry == null
                    && Common.GenerateCorrectArrayToList(_CTPaymentInformation.UltDebtorAddressLine) == null)
                    oPostalAddress24 = null;
                else
                {
                    oPostalAddress24.Ctry = _CTPaymentInformation.UltDebtorCountry;
                    oPostalAddress24.AdrLine = Common.GenerateCorrectArrayToList(_CTPaymentInformation.UltDebtorAddressLine);
                }

                return oPostalAddress24;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress24_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPostalAddress24_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor identity at payment level, keyed by UltDebtorInitiatingPartyId. Unlike
        /// the other choice fills there is no test call: any non-null code returns the choice node.
        /// </summary>
        Party38Choice FillToParty38Choice_2(Party38Choice _Party38Choice, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty38Choice_2").ToString(), "SEPA");

                Party38Choice oParty38Choice = null;

                if (_Party38Choice == null)
                    oParty38Choice = new Party38Choice();
                else
                    oParty38Choice = _Party38Choice;

                if (_CTPaymentInformation.UltDebtorInitiatingPartyId == null)
                    oParty38Choice = null;
                else
                {
                    // For "PJ" without UltDebtorAnyBIC or other info, this yields a choice with a
                    // null Item, and FillToPartyIdentification135_2 then keeps the ultimate debtor
                    // on that alone. An unknown code is logged and the node is returned as well.
                    switch (_CTPaymentInformation.UltDebtorInitiatingPartyId)
                    {
                        case "PJ":
                            oParty38Choice.Item = FillToOrganisationIdentification29_2((OrganisationIdentification29)oParty38Choice.Item, _CTPaymentInformation);
                            break;
                        case "PF":
                            oParty38Choice.Item = FillToPersonIdentification13_2((PersonIdentification13)oParty38Choice.Item, _CTPaymentInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return oParty38Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty38Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor organisation at payment level: kept when UltDebtorAnyBIC is set or
        /// UltDebtorOtherInfo is non-empty. UltDebtorLEI is copied only alongside one of those.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29_2(OrganisationIdentification29 _OrganisationIdentification29, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification29_2").ToString(), "SEPA");

                OrganisationIdentification29 oOrganisationIdentification29 = null;

                if (_OrganisationIdentification29 == null)
                    oOrganisationIdentification29 = new OrganisationIdentification29();
                else
                    oOrganisationIdentification29 = _OrganisationIdentification29;

                if (_CTPaymentInformation.UltDebtorAnyBIC == null && _CTPaymentInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    oOrganisationIdentification29 = null;
                else
                {
                    oOrganisationIdentification29.AnyBIC = _CTPaymentInformation.UltDebtorAnyBIC;
                    oOrganisationIdentification29.LEI = _CTPaymentInformation.UltDebtorLEI;
                    oOrganisationIdentification29.Othr = OtherInformationV7.FillToGenericOrganisationIdentification1List(_CTPaymentInformation.UltDebtorOtherInfo);
                }

                return oOrganisationIdentification29;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification29_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor person at payment level: kept when UltDebtorDtAndPlcOfBirth or
        /// UltDebtorOtherInfo is non-empty, each converted by its V7 helper.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13_2(PersonIdentification13 _PersonIdentification13, ICTPaymentInformation _CTPaymentInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification13_2").ToString(), "SEPA");

                PersonIdentification13 oPersonIdentification13 = null;

                if (_PersonIdentification13 == null)
                    oPersonIdentification13 = new PersonIdentification13();
                else
                    oPersonIdentification13 = _PersonIdentification13;

                if (_CTPaymentInformation.UltDebtorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth()
                    && _CTPaymentInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    oPersonIdentification13 = null;
                else
                {
                    oPersonIdentification13.DtAndPlcOfBirth = DateAndPlaceOfBirthV7.FillToDateAndPlaceOfBirth(_CTPaymentInformation.UltDebtorDtAndPlcOfBirth);                    
                    oPersonIdentification13.Othr = OtherInformationV7.FillToGenericPersonIdentification1List(_CTPaymentInformation.UltDebtorOtherInfo);
                }

                return oPersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification13_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Turns each ICreditorTransferInformation into a CreditTransferTransaction34. Unlike the
        /// payment list, a transaction is kept when any one of its parts is non-null. Entries are
        /// appended to the list passed in or to a new one, and a result with no entries gives null.
        /// </summary>
        List<CreditTransferTransaction34> FillToCreditTransferTransaction34List
            (List<CreditTransferTransaction34> _CreditTransferTransaction34List, List<ICreditorTransferInformation> _CreditorTransferInformationList, string _PaymentMethod)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditTransferTransaction34List").ToString(), "SEPA");

                if (_CreditTransferTransaction34List == null)
                    _CreditTransferTransaction34List = new List<CreditTransferTransaction34>();

                if (_CreditorTransferInformationList != null && _CreditorTransferInformationList.Count > 0)
                    foreach (ICreditorTransferInformation _CreditorTransferInformation in _CreditorTransferInformationList)
                    {
                        CreditTransferTransaction34 oCreditTransferTransaction34 = new CreditTransferTransaction34();
                        // The || chain stops at the first non-null part, so later test calls are
                        // skipped; every part is then filled again below for assignment.
                        if (
                             FillToPaymentIdentification6(oCreditTransferTransaction34.PmtId, _CreditorTransferInformation) != null
                            || FillToPaymentTypeInformation26(oCreditTransferTransaction34.PmtTpInf, _CreditorTransferInformation) != null
                            || FillToAmountType4Choice(oCreditTransferTransaction34.Amt, _CreditorTransferInformation) != null
                            || _CreditorTransferInformation.ChargeBearer != null
                            || FillToCheque11(oCreditTransferTransaction34.ChqInstr, _CreditorTransferInformation) != null
                            || FillToPartyIdentification135_2(oCreditTransferTransaction34.UltmtDbtr, _CreditorTransferInformation, _PaymentMethod) != null
                            || FillToBranchAndFinancialInstitutionIdentification6(oCreditTransferTransaction34.CdtrAgt, _CreditorTransferInformation.CreditorAgentBIC, _CreditorTransferInformation.CreditorAgentOtherBIC, _CreditorTransferInformation.CreditorAgentLEI) != null
                            || FillToPartyIdentification135(oCreditTransferTransaction34.Cdtr, _CreditorTransferInformation) != null
                            || FillToCashAccount38(oCreditTransferTransaction34.CdtrAcct, _CreditorTransferInformation) != null
                            || FillToPartyIdentification135_3(oCreditTransferTransaction34.UltmtCdtr, _CreditorTransferInformation) != null
                            || FillToPurpose2Choice(oCreditTransferTransaction34.Purp, _CreditorTransferInformation) != null
                            || FillToRegulatoryReporting3List(oCreditTransferTransaction34.RgltryRptg, _CreditorTransferInformation.CTRegulatoryReportingArray) != null
                            || FillToRemittanceInformation16(oCreditTransferTransaction34.RmtInf, _CreditorTransferInformation.CTRemmittanceInformation) != null
                        )
                        {
                            bool DefaultValueFlag = false;
                            oCreditTransferTransaction34.PmtId = FillToPaymentIdentification6(oCreditTransferTransaction34.PmtId, _CreditorTransferInformation);
                            oCreditTransferTransaction34.PmtTpInf = FillToPaymentTypeInformation26(oCreditTransferTransaction34.PmtTpInf, _CreditorTransferInformation);
                            oCreditTransferTransaction34.Amt = FillToAmountType4Choice(oCreditTransferTransaction34.Amt, _CreditorTransferInformation);
                            // ChargeBearer is filled with CRED as the default argument. The flag
                            // is created fresh for this transaction, so ChrgBrSpecified reflects
                            // only this call.
                            oCreditTransferTransaction34.ChrgBr = (ChargeBearerType1Code)Common.FillCode(_CreditorTransferInformation.ChargeBearer, typeof(ChargeBearerType1Code), ChargeBearerType1Code.CRED, ref DefaultValueFlag);
                            oCreditTransferTransaction34.ChrgBrSpecified = DefaultValueFlag;
                            oCreditTransferTransaction34.ChqInstr = FillToCheque11(oCreditTransferTransaction34.ChqInstr, _CreditorTransferInformation);
                            // The payment method of the enclosing instruction decides here whether
                            // the ultimate debtor's address is written; for TRF it never is.
                            oCreditTransferTransaction34.UltmtDbtr = FillToPartyIdentification135_2(oCreditTransferTransaction34.UltmtDbtr, _CreditorTransferInformation, _PaymentMethod);
                            oCreditTransferTransaction34.CdtrAgt = FillToBranchAndFinancialInstitutionIdentification6(oCreditTransferTransaction34.CdtrAgt, _CreditorTransferInformation.CreditorAgentBIC, _CreditorTransferInformation.CreditorAgentOtherBIC, _CreditorTransferInformation.CreditorAgentLEI);
                            oCreditTransferTransaction34.Cdtr = FillToPartyIdentification135(oCreditTransferTransaction34.Cdtr, _CreditorTransferInformation);
                            oCreditTransferTransaction34.CdtrAcct = FillToCashAccount38(oCreditTransferTransaction34.CdtrAcct, _CreditorTransferInformation);
                            oCreditTransferTransaction34.UltmtCdtr = FillToPartyIdentification135_3(oCreditTransferTransaction34.UltmtCdtr, _CreditorTransferInformation);
                            oCreditTransferTransaction34.Purp = FillToPurpose2Choice(oCreditTransferTransaction34.Purp, _CreditorTransferInformation);
                            // The regulatory reporting array is handed over as is, and a null
                            // array gives a null RgltryRptg.
                            oCreditTransferTransaction34.RgltryRptg = FillToRegulatoryReporting3List(oCreditTransferTransaction34.RgltryRptg, _CreditorTransferInformation.CTRegulatoryReportingArray);
                            oCreditTransferTransaction34.RmtInf = FillToRemittanceInformation16(oCreditTransferTransaction34.RmtInf, _CreditorTransferInformation.CTRemmittanceInformation);
                            _CreditTransferTransaction34List.Add(oCreditTransferTransaction34);
                        }
                        oCreditTransferTransaction34 = null;
                    }

                // No kept transactions gives null, which counts as an empty part in the
                // payment-level emptiness test.
                if (_CreditTransferTransaction34List.Count == 0)
                    return null;
                else
                    return _CreditTransferTransaction34List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditTransferTransaction34List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditTransferTransaction34List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Payment ids: kept when InstrId or EndToEndId is non-null. Both are copied as they are,
        /// so one of them may be null.
        /// </summary>
        PaymentIdentification6 FillToPaymentIdentification6(PaymentIdentification6 _PaymentIdentification6, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentIdentification6").ToString(), "SEPA");

                PaymentIdentification6 oPaymentIdentification6 = null;

                if (_PaymentIdentification6 == null)
                    oPaymentIdentification6 = new PaymentIdentification6();
                else
                    oPaymentIdentification6 = _PaymentIdentification6;

                if (_CreditorTransferInformation.InstructionIdentification == null && _CreditorTransferInformation.EndToEndIdentification == null)
                    oPaymentIdentification6 = null;
                else
                {
                    oPaymentIdentification6.InstrId = _CreditorTransferInformation.InstructionIdentification;
                    oPaymentIdentification6.EndToEndId = _CreditorTransferInformation.EndToEndIdentification;
                }

                return oPaymentIdentification6;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentIdentification6()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentIdentification6").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Type information at transaction level: kept when the priority is non-null or the service
        /// level, local instrument or category purpose fills to non-null. Unlike the payment-level
        /// version, only CategoryPurposeCode is read, and it is always written as a code (Cd).
        /// </summary>
        PaymentTypeInformation26 FillToPaymentTypeInformation26(PaymentTypeInformation26 _PaymentTypeInformation26, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPaymentTypeInformation26").ToString(), "SEPA");

                PaymentTypeInformation26 oPaymentTypeInformation26 = null;

                if (_PaymentTypeInformation26 == null)
                    oPaymentTypeInformation26 = new PaymentTypeInformation26();
                else
                    oPaymentTypeInformation26 = _PaymentTypeInformation26;

                if (_CreditorTransferInformation.PaymentInstructionPriority == null
                    && FillToServiceLevel8Choice(oPaymentTypeInformation26.SvcLvl, _CreditorTransferInformation) == null
                    && FillToLocalInstrument2Choice(oPaymentTypeInformation26.LclInstrm, _CreditorTransferInformation.LocalInstrumentCode, _CreditorTransferInformation.LocalInstrumentOwner, Resources.MsgLocalInstrumentCodeOrPropietary) == null
                    && FillToCategoryPurpose1Choice(oPaymentTypeInformation26.CtgyPurp, ItemChoiceType6.Cd, _CreditorTransferInformation.CategoryPurposeCode) == null
                    )
                    oPaymentTypeInformation26 = null;
                else
                {
                    bool DefaultValueFlag = false;
                    // InstrPrtySpecified follows the flag after this FillCode call, with HIGH as
                    // the default argument.
                    oPaymentTypeInformation26.InstrPrty = (Priority2Code)Common.FillCode(_CreditorTransferInformation.PaymentInstructionPriority, typeof(Priority2Code), Priority2Code.HIGH, ref DefaultValueFlag);
                    oPaymentTypeInformation26.InstrPrtySpecified = DefaultValueFlag;
                    oPaymentTypeInformation26.SvcLvl = FillToServiceLevel8Choice(oPaymentTypeInformation26.SvcLvl, _CreditorTransferInformation);
                    oPaymentTypeInformation26.LclInstrm = FillToLocalInstrument2Choice(oPaymentTypeInformation26.LclInstrm, _CreditorTransferInformation.LocalInstrumentCode, _CreditorTransferInformation.LocalInstrumentOwner, Resources.MsgLocalInstrumentCodeOrPropietary);
                    oPaymentTypeInformation26.CtgyPurp = FillToCategoryPurpose1Choice(oPaymentTypeInformation26.CtgyPurp, ItemChoiceType6.Cd, _CreditorTransferInformation.CategoryPurposeCode);
                }
                return oPaymentTypeInformation26;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPaymentTypeInformation26()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPaymentTypeInformation26").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Service level at transaction level: only PaymentCode is read, always as Cd. Null gives
        /// null, and an empty string is written as an empty code. The first element of an existing
        /// array is reused, and the result is a one-element array.
        /// </summary>
        ServiceLevel8Choice[] FillToServiceLevel8Choice(ServiceLevel8Choice[] svcLvlArray, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");

                ServiceLevel8Choice oServiceLevel8Choice = null;

                if (svcLvlArray == null || svcLvlArray.Length == 0)
                    oServiceLevel8Choice = new ServiceLevel8Choice();
                else
                    oServiceLevel8Choice = svcLvlArray[0];

                if (_CreditorTransferInformation.PaymentCode == null)
                    oServiceLevel8Choice = null;
                else
                {
                    oServiceLevel8Choice.ItemElementName = ItemChoiceType4.Cd;
                    oServiceLevel8Choice.Item = _CreditorTransferInformation.PaymentCode;
                }

                return (oServiceLevel8Choice != null) ? new ServiceLevel8Choice[] { oServiceLevel8Choice } : null;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToServiceLevel8Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToServiceLevel8Choice").ToString(), "SEPA");
            }
        }
        
        /// <summary>
        /// Shared by both type-information levels, with the caller's error text for the conflict
        /// case. Both code and owner null gives null.
        /// </summary>
        LocalInstrument2Choice FillToLocalInstrument2Choice(LocalInstrument2Choice _LocalInstrument2Choice, string _Code, string _Owner, string _ErrorDuplicated)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");

                LocalInstrument2Choice oLocalInstrument2Choice = null;

                if (_LocalInstrument2Choice == null)
                    oLocalInstrument2Choice = new LocalInstrument2Choice();
                else
                    oLocalInstrument2Choice = _LocalInstrument2Choice;

                // Both non-empty only logs _ErrorDuplicated and, unlike the service level, still
                // returns the node without setting Item. So for code "A" and owner "B" the caller
                // keeps an empty LclInstrm. A non-empty code wins as Cd, otherwise a non-empty
                // owner becomes Prtry, and two empty strings also return the untouched node.
                if (_Code == null && _Owner == null)
                    oLocalInstrument2Choice = null;
                else if (_Code != null && _Code.Length > 0 && _Owner != null && _Owner.Length > 0)
                    Logging.Error(new Exception(_ErrorDuplicated), "SEPA");
                else if (_Code != null && _Code.Length > 0)
                {
                    oLocalInstrument2Choice.Item = _Code;
                    oLocalInstrument2Choice.ItemElementName = ItemChoiceType5.Cd;
                }
                else if (_Owner != null && _Owner.Length > 0)
                {
                    oLocalInstrument2Choice.Item = _Owner;
                    oLocalInstrument2Choice.ItemElementName = ItemChoiceType5.Prtry;
                }
                return oLocalInstrument2Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToLocalInstrument2Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToLocalInstrument2Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Instructed amount choice: present exactly when the amount fill is, with the amount
        /// object as its Item.
        /// </summary>
        AmountType4Choice FillToAmountType4Choice(AmountType4Choice _AmountType4Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToAmountType4Choice").ToString(), "SEPA");

                AmountType4Choice oAmountType4Choice = null;

                if (_AmountType4Choice == null)
                    oAmountType4Choice = new AmountType4Choice();
                else
                    oAmountType4Choice = _AmountType4Choice;

                // Item is cast to the amount type before reuse, so whatever it already holds is
                // refilled in place rather than replaced.
                if (FillToActiveOrHistoricCurrencyAndAmount((ActiveOrHistoricCurrencyAndAmount)oAmountType4Choice.Item
                    , _CreditorTransferInformation.InstructedAmount, _CreditorTransferInformation.InstructedAmountCcy) == null)
                    oAmountType4Choice = null;
                else
                {
                    oAmountType4Choice.Item = FillToActiveOrHistoricCurrencyAndAmount((ActiveOrHistoricCurrencyAndAmount)oAmountType4Choice.Item
                    , _CreditorTransferInformation.InstructedAmount, _CreditorTransferInformation.InstructedAmountCcy);
                }

                return oAmountType4Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToAmountType4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToAmountType4Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Amount with currency. decimal.MinValue marks an unset value, but the node is dropped
        /// only if the currency is null too. For example, 250.75 with "EUR" gives Value 250.75 and
        /// Ccy "EUR", while MinValue with "EUR" keeps the node and writes decimal.MinValue as the
        /// value.
        /// </summary>
        ActiveOrHistoricCurrencyAndAmount FillToActiveOrHistoricCurrencyAndAmount(ActiveOrHistoricCurrencyAndAmount _ActiveOrHistoricCurrencyAndAmount, decimal _Value, string _Ccy)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");

                ActiveOrHistoricCurrencyAndAmount oActiveOrHistoricCurrencyAndAmount = null;

                if (_ActiveOrHistoricCurrencyAndAmount == null)
                    oActiveOrHistoricCurrencyAndAmount = new ActiveOrHistoricCurrencyAndAmount();
                else
                    oActiveOrHistoricCurrencyAndAmount = _ActiveOrHistoricCurrencyAndAmount;

                if (_Value == decimal.MinValue && _Ccy == null)
                    oActiveOrHistoricCurrencyAndAmount = null;
                else
                {
                    oActiveOrHistoricCurrencyAndAmount.Value = _Value;
                    oActiveOrHistoricCurrencyAndAmount.Ccy = _Ccy;
                }

                return oActiveOrHistoricCurrencyAndAmount;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToActiveOrHistoricCurrencyAndAmount()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToActiveOrHistoricCurrencyAndAmount").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor party: kept when CreditorName is set or the address or identity fills to
        /// non-null. CountryOfResidence is copied only when the node is kept and does not keep it
        /// by itself.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135(PartyIdentification135 _PartyIdentification135, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");

                PartyIdentification135 oPartyIdentification135 = null;

                if (_PartyIdentification135 == null)
                    oPartyIdentification135 = new PartyIdentification135();
                else
                    oPartyIdentification135 = _PartyIdentification135;

                if (_CreditorTransferInformation.CreditorName == null
                    && FillToPostalAddress24(oPartyIdentification135.PstlAdr, _CreditorTransferInformation) == null
                    && FillToParty38Choice(oPartyIdentification135.Id, _CreditorTransferInformation) == null
                    )
                    oPartyIdentification135 = null;
                else
                {
                    oPartyIdentification135.Nm = _CreditorTransferInformation.CreditorName;
                    oPartyIdentification135.PstlAdr = FillToPostalAddress24(oPartyIdentification135.PstlAdr, _CreditorTransferInformation);
                    oPartyIdentification135.Id = FillToParty38Choice(oPartyIdentification135.Id, _CreditorTransferInformation);
                    oPartyIdentification135.CtryOfRes = _CreditorTransferInformation.CountryOfResidence;
                }

                return oPartyIdentification135;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification135").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor postal address, with the same rule as the debtor version: no country, no
        /// address. Otherwise all fields are copied and CreditorAddressLine is converted by
        /// Common.GenerateCorrectArrayToList.
        /// </summary>
        PostalAddress24 FillToPostalAddress24(PostalAddress24 _PostalAddress24, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPostalAddress24").ToString(), "SEPA");

                PostalAddress24 oPostalAddress24 = null;

                if (_PostalAddress24 == null)
                    oPostalAddress24 = new PostalAddress24();
                else
                    oPostalAddress24 = _PostalAddress24;

                if (_CreditorTransferInformation.Ctry == null)
                    oPostalAddress24 = null;
                else
                {
                    oPostalAddress24.Dept = _CreditorTransferInformation.Dept;
                    oPostalAddress24.SubDept = _CreditorTransferInformation.SubDept;
                    oPostalAddress24.StrtNm = _CreditorTransferInformation.StrtNm;
                    oPostalAddress24.BldgNb = _CreditorTransferInformation.BldgNb;
                    oPostalAddress24.BldgNm = _CreditorTransferInformation.BldgNm;
                    oPostalAddress24.Ctry = _CreditorTransferInformation.Ctry;
                    oPostalAddress24.Flr = _CreditorTransferInformation.Flr;
                    oPostalAddress24.PstBx = _CreditorTransferInformation.PstBx;
                    oPostalAddress24.Room = _CreditorTransferInformation.Room;
                    oPostalAddress24.PstCd = _CreditorTransferInformation.PstCd;
                    oPostalAddress24.TwnNm = _CreditorTransferInformation.TwnNm;
                    oPostalAddress24.TwnLctnNm = _CreditorTransferInformation.TwnLctnNm;
                    oPostalAddress24.DstrctNm = _CreditorTransferInformation.DstrctNm;
                    oPostalAddress24.CtrySubDvsn = _CreditorTransferInformation.CtrySubDvsn;
                    oPostalAddress24.AdrLine = Common.GenerateCorrectArrayToList(_CreditorTransferInformation.CreditorAddressLine);
                }
                return oPostalAddress24;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress24()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPostalAddress24").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor identity choice keyed by CreditorInitiatingPartyId, with the test-then-switch
        /// rules of the header and debtor versions. An unknown code is logged and the choice is
        /// returned with Item untouched.
        /// </summary>
        Party38Choice FillToParty38Choice(Party38Choice _Party38Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty38Choice").ToString(), "SEPA");

                Party38Choice oParty38Choice = null;

                if (_Party38Choice == null)
                    oParty38Choice = new Party38Choice();
                else
                    oParty38Choice = _Party38Choice;

                if (_CreditorTransferInformation.CreditorInitiatingPartyId == null)
                    oParty38Choice = null;
                else
                    if (FillToOrganisationIdentification29((OrganisationIdentification29)oParty38Choice.Item, _CreditorTransferInformation) == null
                        && FillToPersonIdentification13((PersonIdentification13)oParty38Choice.Item, _CreditorTransferInformation) == null)
                    oParty38Choice = null;
                else
                {
                    switch (_CreditorTransferInformation.CreditorInitiatingPartyId)
                    {
                        case "PJ":
                            oParty38Choice.Item = FillToOrganisationIdentification29((OrganisationIdentification29)oParty38Choice.Item, _CreditorTransferInformation);
                            break;
                        case "PF":
                            oParty38Choice.Item = FillToPersonIdentification13((PersonIdentification13)oParty38Choice.Item, _CreditorTransferInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return oParty38Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty38Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor organisation: kept when CreditorAnyBIC is set or CreditorOtherInfo is
        /// non-empty. CreditorLEI is copied only alongside one of those.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29(OrganisationIdentification29 _OrganisationIdentification29, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");

                OrganisationIdentification29 oOrganisationIdentification29 = null;

                if (_OrganisationIdentification29 == null)
                    oOrganisationIdentification29 = new OrganisationIdentification29();
                else
                    oOrganisationIdentification29 = _OrganisationIdentification29;

                if (_CreditorTransferInformation.CreditorAnyBIC == null && _CreditorTransferInformation.CreditorOtherInfo.IsnullOtherInformation())
                    oOrganisationIdentification29 = null;
                else
                {
                    oOrganisationIdentification29.AnyBIC = _CreditorTransferInformation.CreditorAnyBIC;
                    oOrganisationIdentification29.LEI = _CreditorTransferInformation.CreditorLEI;
                    oOrganisationIdentification29.Othr = OtherInformationV7.FillToGenericOrganisationIdentification1List(_CreditorTransferInformation.CreditorOtherInfo);
                }

                return oOrganisationIdentification29;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification29").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor person: uses DtAndPlcOfBirth and the same CreditorOtherInfo as the organisation
        /// branch, so other information alone satisfies both tests in the choice fill.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13(PersonIdentification13 _PersonIdentification13, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");

                PersonIdentification13 oPersonIdentification13 = null;

                if (_PersonIdentification13 == null)
                    oPersonIdentification13 = new PersonIdentification13();
                else
                    oPersonIdentification13 = _PersonIdentification13;

                if (_CreditorTransferInformation.DtAndPlcOfBirth.IsNullDateAndPlaceOfBirth()
                    && _CreditorTransferInformation.CreditorOtherInfo.IsnullOtherInformation())
                    oPersonIdentification13 = null;
                else
                {
                    oPersonIdentification13.DtAndPlcOfBirth = DateAndPlaceOfBirthV7.FillToDateAndPlaceOfBirth(_CreditorTransferInformation.DtAndPlcOfBirth);
                    oPersonIdentification13.Othr = OtherInformationV7.FillToGenericPersonIdentification1List(_CreditorTransferInformation.CreditorOtherInfo);
                }

                return oPersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification13").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor account, chosen between IBAN and other id. Neither present gives null, and both
        /// present only logs MsgCreditorAccountOtherOrIBAN and returns the node without touching
        /// Id.
        /// </summary>
        CashAccount38 FillToCashAccount38(CashAccount38 _CashAccount38, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCashAccount38").ToString(), "SEPA");

                CashAccount38 oCashAccount38 = null;

                if (_CashAccount38 == null)
                    oCashAccount38 = new CashAccount38();
                else
                    oCashAccount38 = _CashAccount38;

                // The two tests differ: the first treats an empty IBAN as absent, the conflict
                // test a whitespace one. So IBAN "   " with other id "X" is no conflict and ends
                // with the other id. An other id of "" with no IBAN passes the first test and
                // yields an account with no Id.
                if (_CreditorTransferInformation.CrdAcctOtherId == null && String.IsNullOrEmpty(_CreditorTransferInformation.CreditorAccountIBAN))
                    oCashAccount38 = null;
                else if (_CreditorTransferInformation.CrdAcctOtherId != null && _CreditorTransferInformation.CrdAcctOtherId.Length > 0
                    && !String.IsNullOrWhiteSpace(_CreditorTransferInformation.CreditorAccountIBAN))
                    Logging.Error(new Exception(Resources.MsgCreditorAccountOtherOrIBAN), "SEPA");
                else
                {
                    oCashAccount38.Id = FillToAccountIdentification4Choice(oCashAccount38.Id, _CreditorTransferInformation.CreditorAccountIBAN);

                    // An other id replaces the Id built from the IBAN, which is blank on this path.
                    if (_CreditorTransferInformation.CrdAcctOtherId != null && _CreditorTransferInformation.CrdAcctOtherId.Length > 0)
                        oCashAccount38.Id = FillToAccountIdentification4Choice(null, _CreditorTransferInformation);
                }

                return oCashAccount38;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCashAccount38()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCashAccount38").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds the account choice around the generic other id. The caller passes null, so a
        /// fresh choice is always made; the result is null when CrdAcctOtherId is null.
        /// </summary>
        AccountIdentification4Choice FillToAccountIdentification4Choice(AccountIdentification4Choice _AccountIdentification4Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");

                AccountIdentification4Choice oAccountIdentification4Choice = null;

                if (_AccountIdentification4Choice == null)
                    oAccountIdentification4Choice = new AccountIdentification4Choice();
                else
                    oAccountIdentification4Choice = _AccountIdentification4Choice;

                if (FillToGenericAccountIdentification1((GenericAccountIdentification1)oAccountIdentification4Choice.Item, _CreditorTransferInformation) == null)
                    oAccountIdentification4Choice = null;
                else
                {
                    oAccountIdentification4Choice.Item = FillToGenericAccountIdentification1((GenericAccountIdentification1)oAccountIdentification4Choice.Item, _CreditorTransferInformation);
                }

                return oAccountIdentification4Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillAccountIdentification4Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToAccountIdentification4Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Other account id: null when CrdAcctOtherId is null, otherwise only that value is copied
        /// into Id.
        /// </summary>
        GenericAccountIdentification1 FillToGenericAccountIdentification1(GenericAccountIdentification1 _GenericAccountIdentification1, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToGenericAccountIdentification1").ToString(), "SEPA");

                GenericAccountIdentification1 oGenericAccountIdentification1 = null;

                if (_GenericAccountIdentification1 == null)
                    oGenericAccountIdentification1 = new GenericAccountIdentification1();
                else
                    oGenericAccountIdentification1 = _GenericAccountIdentification1;

                if (_CreditorTransferInformation.CrdAcctOtherId == null)
                    oGenericAccountIdentification1 = null;
                else
                    oGenericAccountIdentification1.Id = _CreditorTransferInformation.CrdAcctOtherId;

                return oGenericAccountIdentification1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToGenericAccountIdentification1()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToGenericAccountIdentification1").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Purpose: PurposeCode is always written as the Cd choice, and null gives null.
        /// </summary>
        Purpose2Choice FillToPurpose2Choice(Purpose2Choice _Purpose2Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");

                Purpose2Choice oPurpose2Choice = null;

                if (_Purpose2Choice == null)
                    oPurpose2Choice = new Purpose2Choice();
                else
                    oPurpose2Choice = _Purpose2Choice;

                if (_CreditorTransferInformation.PurposeCode == null)
                    oPurpose2Choice = null;
                else
                {
                    oPurpose2Choice.Item = _CreditorTransferInformation.PurposeCode;
                    oPurpose2Choice.ItemElementName = ItemChoiceType11.Cd;
                }
                return oPurpose2Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPurpose2Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPurpose2Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Cheque instruction: kept when the cheque type, delivery method, priority or print
        /// location is present. BCHQ and HIGH are the default arguments for the two codes.
        /// </summary>
        Cheque11 FillToCheque11(Cheque11 _Cheque11, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCheque11").ToString(), "SEPA");

                Cheque11 oCheque11 = null;

                if (_Cheque11 == null)
                    oCheque11 = new Cheque11();
                else
                    oCheque11 = _Cheque11;

                if (_CreditorTransferInformation.ChequeType == null
                    && FillToChequeDeliveryMethod1Choice(oCheque11.DlvryMtd, _CreditorTransferInformation) == null
                    && _CreditorTransferInformation.ChequeInstructionPriority == null
                    && _CreditorTransferInformation.PrintLocation == null
                    )
                    oCheque11 = null;
                else
                {
                    bool DefaultValueFlag = false;
                    oCheque11.ChqTp = (ChequeType2Code)Common.FillCode(_CreditorTransferInformation.ChequeType, typeof(ChequeType2Code), ChequeType2Code.BCHQ, ref DefaultValueFlag);
                    oCheque11.ChqTpSpecified = DefaultValueFlag;
                    oCheque11.DlvryMtd = FillToChequeDeliveryMethod1Choice(oCheque11.DlvryMtd, _CreditorTransferInformation);
                    // The flag is shared with the cheque type call and not reset, so
                    // InstrPrtySpecified reflects the flag as it stands after this second FillCode
                    // call.
                    oCheque11.InstrPrty = (Priority2Code)Common.FillCode(_CreditorTransferInformation.ChequeInstructionPriority, typeof(Priority2Code), Priority2Code.HIGH, ref DefaultValueFlag);
                    oCheque11.InstrPrtySpecified = DefaultValueFlag;
                    oCheque11.PrtLctn = _CreditorTransferInformation.PrintLocation;
                }

                return oCheque11;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCheque11()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCheque11").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Delivery method: null when DeliveryMethodCode is null. Otherwise Item receives the
        /// ChequeDelivery1Code value from FillCode, with CRCD as the default argument, and the flag
        /// is discarded.
        /// </summary>
        ChequeDeliveryMethod1Choice FillToChequeDeliveryMethod1Choice(ChequeDeliveryMethod1Choice _ChequeDeliveryMethod1Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToChequeDeliveryMethod1Choice").ToString(), "SEPA");

                ChequeDeliveryMethod1Choice oChequeDeliveryMethod1Choice = null;

                if (_ChequeDeliveryMethod1Choice == null)
                    oChequeDeliveryMethod1Choice = new ChequeDeliveryMethod1Choice();
                else
                    oChequeDeliveryMethod1Choice = _ChequeDeliveryMethod1Choice;

                if (_CreditorTransferInformation.DeliveryMethodCode == null)
                    oChequeDeliveryMethod1Choice = null;
                else
                {
                    bool DefaultValueFlag = false;
                    oChequeDeliveryMethod1Choice.Item = Common.FillCode(_CreditorTransferInformation.DeliveryMethodCode, typeof(ChequeDelivery1Code), ChequeDelivery1Code.CRCD, ref DefaultValueFlag);
                }
                return oChequeDeliveryMethod1Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToChequeDeliveryMethod1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToChequeDeliveryMethod1Choice").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor at transaction level, from the creditor record's UltDebtor fields.
        /// _PaymentMethod comes from the enclosing payment instruction and only affects the
        /// address.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_2(PartyIdentification135 _PartyIdentification135, ICreditorTransferInformation _CreditorTransferInformation, string _PaymentMethod)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");

                PartyIdentification135 oPartyIdentification135 = null;

                if (_PartyIdentification135 == null)
                    oPartyIdentification135 = new PartyIdentification135();
                else
                    oPartyIdentification135 = _PartyIdentification135;

                if (_CreditorTransferInformation.UltDebtorName == null
                     && FillToPostalAddress24_2(oPartyIdentification135.PstlAdr, _CreditorTransferInformation, _PaymentMethod) == null
                     && FillToParty38Choice_2(oPartyIdentification135.Id, _CreditorTransferInformation) == null
                    )
                    oPartyIdentification135 = null;
                else
                {
                    oPartyIdentification135.Nm = _CreditorTransferInformation.UltDebtorName;
                    oPartyIdentification135.PstlAdr = FillToPostalAddress24_2(oPartyIdentification135.PstlAdr, _CreditorTransferInformation, _PaymentMethod);
                    oPartyIdentification135.Id = FillToParty38Choice_2(oPartyIdentification135.Id, _CreditorTransferInformation);
                }

                return oPartyIdentification135;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification135_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Transaction-level ultimate debtor address: TRF in any case returns null before any
        /// logging. Otherwise it is kept when the country or the converted address lines are
        /// present, and only Ctry and AdrLine are filled.
        /// </summary>
        PostalAddress24 FillToPostalAddress24_2(PostalAddress24 _PostalAddress24, ICreditorTransferInformation _CreditorTransferInformation, string _PaymentMethod)
        {
            if (!string.IsNullOrEmpty(_PaymentMethod) && _PaymentMethod.ToUpper().CompareTo("TRF") == 0) { return null; }
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPostalAddress24_2").ToString(), "SEPA");

                PostalAddress24 oPostalAddress24 = null;

                if (_PostalAddress24 == null)
                    oPostalAddress24 = new PostalAddress24();
                else
                    oPostalAddress24 = _PostalAddress24;

                if (_CreditorTransferInformation.UltDebtorCountry == null
                    && Common.GenerateCorrectArrayToList(_CreditorTransferInformation.UltDebtorAddressLine) == null)
                    oPostalAddress24 = null;
                else
                {
                    oPostalAddress24.Ctry = _CreditorTransferInformation.UltDebtorCountry;
                    oPostalAddress24.AdrLine = Common.GenerateCorrectArrayToList(_CreditorTransferInformation.UltDebtorAddressLine);
                }

                return oPostalAddress24;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPostalAddress24_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPostalAddress24_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor identity at transaction level. Unlike the payment-level _2 version it
        /// tests both branches first, so a code without any organisation or person data gives null
        /// here.
        /// </summary>
        Party38Choice FillToParty38Choice_2(Party38Choice _Party38Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty38Choice_2").ToString(), "SEPA");

                Party38Choice oParty38Choice = null;

                if (_Party38Choice == null)
                    oParty38Choice = new Party38Choice();
                else
                    oParty38Choice = _Party38Choice;

                if (_CreditorTransferInformation.UltDebtorInitiatingPartyId == null)
                    oParty38Choice = null;
                else
                    if (FillToOrganisationIdentification29_2((OrganisationIdentification29)oParty38Choice.Item, _CreditorTransferInformation) == null
                        && FillToPersonIdentification13_2((PersonIdentification13)oParty38Choice.Item, _CreditorTransferInformation) == null)
                    oParty38Choice = null;
                else
                {
                    switch (_CreditorTransferInformation.UltDebtorInitiatingPartyId)
                    {
                        case "PJ":
                            oParty38Choice.Item = FillToOrganisationIdentification29_2((OrganisationIdentification29)oParty38Choice.Item, _CreditorTransferInformation);
                            break;
                        case "PF":
                            oParty38Choice.Item = FillToPersonIdentification13_2((PersonIdentification13)oParty38Choice.Item, _CreditorTransferInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return oParty38Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty38Choice_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor organisation at transaction level: kept when UltDebtorAnyBIC is set or
        /// UltDebtorOtherInfo is non-empty. UltDebtorLEI is copied only alongside one of those.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29_2(OrganisationIdentification29 _OrganisationIdentification29, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification29_2").ToString(), "SEPA");

                OrganisationIdentification29 oOrganisationIdentification29 = null;

                if (_OrganisationIdentification29 == null)
                    oOrganisationIdentification29 = new OrganisationIdentification29();
                else
                    oOrganisationIdentification29 = _OrganisationIdentification29;

                if (_CreditorTransferInformation.UltDebtorAnyBIC == null && _CreditorTransferInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    oOrganisationIdentification29 = null;
                else
                {
                    oOrganisationIdentification29.AnyBIC = _CreditorTransferInformation.UltDebtorAnyBIC;
                    oOrganisationIdentification29.LEI = _CreditorTransferInformation.UltDebtorLEI;
                    oOrganisationIdentification29.Othr = OtherInformationV7.FillToGenericOrganisationIdentification1List(_CreditorTransferInformation.UltDebtorOtherInfo);
                }

                return oOrganisationIdentification29;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification29_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate debtor person at transaction level: kept when UltDebtorDtAndPlcOfBirth or
        /// UltDebtorOtherInfo is non-empty.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13_2(PersonIdentification13 _PersonIdentification13, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification13_2").ToString(), "SEPA");

                PersonIdentification13 oPersonIdentification13 = null;

                if (_PersonIdentification13 == null)
                    oPersonIdentification13 = new PersonIdentification13();
                else
                    oPersonIdentification13 = _PersonIdentification13;

                if (_CreditorTransferInformation.UltDebtorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth()
                    && _CreditorTransferInformation.UltDebtorOtherInfo.IsnullOtherInformation())
                    oPersonIdentification13 = null;
                else
                {
                    oPersonIdentification13.DtAndPlcOfBirth = DateAndPlaceOfBirthV7.FillToDateAndPlaceOfBirth(_CreditorTransferInformation.UltDebtorDtAndPlcOfBirth);
                    oPersonIdentification13.Othr = OtherInformationV7.FillToGenericPersonIdentification1List(_CreditorTransferInformation.UltDebtorOtherInfo);
                }

                return oPersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13_2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification13_2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate creditor: name and identity only, never a postal address. It is kept when
        /// UltCreditorName is set or the identity fills to non-null.
        /// </summary>
        PartyIdentification135 FillToPartyIdentification135_3(PartyIdentification135 _PartyIdentification135, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPartyIdentification135_3").ToString(), "SEPA");

                PartyIdentification135 oPartyIdentification135 = null;

                if (_PartyIdentification135 == null)
                    oPartyIdentification135 = new PartyIdentification135();
                else
                    oPartyIdentification135 = _PartyIdentification135;

                if (_CreditorTransferInformation.UltCreditorName == null
                     && FillToParty38Choice_3(oPartyIdentification135.Id, _CreditorTransferInformation) == null
                    )
                    oPartyIdentification135 = null;
                else
                {
                    oPartyIdentification135.Nm = _CreditorTransferInformation.UltCreditorName;
                    oPartyIdentification135.Id = FillToParty38Choice_3(oPartyIdentification135.Id, _CreditorTransferInformation);
                }

                return oPartyIdentification135;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPartyIdentification135_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPartyIdentification135_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate creditor identity keyed by UltCreditorInitiatingPartyId, with the
        /// test-then-switch rules. An unknown code is logged and the choice is returned with Item
        /// untouched.
        /// </summary>
        Party38Choice FillToParty38Choice_3(Party38Choice _Party38Choice, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToParty38Choice_3").ToString(), "SEPA");

                Party38Choice oParty38Choice = null;

                if (_Party38Choice == null)
                    oParty38Choice = new Party38Choice();
                else
                    oParty38Choice = _Party38Choice;

                if (_CreditorTransferInformation.UltCreditorInitiatingPartyId == null)
                    oParty38Choice = null;
                else
                    if (FillToOrganisationIdentification29_3((OrganisationIdentification29)oParty38Choice.Item, _CreditorTransferInformation) == null
                        && FillToPersonIdentification13_3((PersonIdentification13)oParty38Choice.Item, _CreditorTransferInformation) == null)
                    oParty38Choice = null;
                else
                {
                    switch (_CreditorTransferInformation.UltCreditorInitiatingPartyId)
                    {
                        case "PJ":
                            oParty38Choice.Item = FillToOrganisationIdentification29_3((OrganisationIdentification29)oParty38Choice.Item, _CreditorTransferInformation);
                            break;
                        case "PF":
                            oParty38Choice.Item = FillToPersonIdentification13_3((PersonIdentification13)oParty38Choice.Item, _CreditorTransferInformation);
                            break;
                        default:
                            Logging.Error(new Exception(Resources.IncorrectInitiatingPartyIdentification), "SEPA");
                            break;
                    }
                }
                return oParty38Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToParty38Choice_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToParty38Choice_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate creditor organisation: kept when UltCreditorAnyBIC is set or
        /// UltCreditorOtherInfo is non-empty. UltCreditorLEI is copied only alongside one of those.
        /// </summary>
        OrganisationIdentification29 FillToOrganisationIdentification29_3(OrganisationIdentification29 _OrganisationIdentification29, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToOrganisationIdentification29_3").ToString(), "SEPA");

                OrganisationIdentification29 oOrganisationIdentification29 = null;

                if (_OrganisationIdentification29 == null)
                    oOrganisationIdentification29 = new OrganisationIdentification29();
                else
                    oOrganisationIdentification29 = _OrganisationIdentification29;

                if (_CreditorTransferInformation.UltCreditorAnyBIC == null && _CreditorTransferInformation.UltCreditorOtherInfo.IsnullOtherInformation())
                    oOrganisationIdentification29 = null;
                else
                {
                    oOrganisationIdentification29.AnyBIC = _CreditorTransferInformation.UltCreditorAnyBIC;
                    oOrganisationIdentification29.LEI = _CreditorTransferInformation.UltCreditorLEI;
                    oOrganisationIdentification29.Othr = OtherInformationV7.FillToGenericOrganisationIdentification1List(_CreditorTransferInformation.UltCreditorOtherInfo);
                }

                return oOrganisationIdentification29;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToOrganisationIdentification29_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToOrganisationIdentification29_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Ultimate creditor person: kept when UltCreditorDtAndPlcOfBirth or UltCreditorOtherInfo
        /// is non-empty.
        /// </summary>
        PersonIdentification13 FillToPersonIdentification13_3(PersonIdentification13 _PersonIdentification13, ICreditorTransferInformation _CreditorTransferInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToPersonIdentification13_3").ToString(), "SEPA");

                PersonIdentification13 oPersonIdentification13 = null;

                if (_PersonIdentification13 == null)
                    oPersonIdentification13 = new PersonIdentification13();
                else
                    oPersonIdentification13 = _PersonIdentification13;

                if (_CreditorTransferInformation.UltCreditorDtAndPlcOfBirth.IsNullDateAndPlaceOfBirth()
                    && _CreditorTransferInformation.UltCreditorOtherInfo.IsnullOtherInformation())
                    oPersonIdentification13 = null;
                else
                {
                    oPersonIdentification13.DtAndPlcOfBirth = DateAndPlaceOfBirthV7.FillToDateAndPlaceOfBirth(_CreditorTransferInformation.UltCreditorDtAndPlcOfBirth);
                    oPersonIdentification13.Othr = OtherInformationV7.FillToGenericPersonIdentification1List(_CreditorTransferInformation.UltCreditorOtherInfo);
                }

                return oPersonIdentification13;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToPersonIdentification13_3()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToPersonIdentification13_3").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// One RegulatoryReporting3 per source entry, kept when the indicator is non-null or its
        /// details fill to a list. Returns null when nothing was kept.
        /// </summary>
        List<RegulatoryReporting3> FillToRegulatoryReporting3List(List<RegulatoryReporting3> _RegulatoryReporting3List, ICTRegulatoryReporting[] _CTRegulatoryReportingArray)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToRegulatoryReporting3List").ToString(), "SEPA");
                if (_RegulatoryReporting3List == null)
                    _RegulatoryReporting3List = new List<RegulatoryReporting3>();

                if (_CTRegulatoryReportingArray != null && _CTRegulatoryReportingArray.Length > 0)
                    foreach (ICTRegulatoryReporting _CTRegulatoryReporting in _CTRegulatoryReportingArray)
                    {
                        RegulatoryReporting3 oRegulatoryReporting3 = new RegulatoryReporting3();
                        if (!(_CTRegulatoryReporting.DebitCreditReportingIndicator == null
                            && FillToStructuredRegulatoryReporting3List(oRegulatoryReporting3.Dtls, _CTRegulatoryReporting) == null
                            )
                            )
                        {
                            bool DefaultValueFlag = false;
                            // CRED is the default argument for the indicator, and the fresh flag
                            // sets DbtCdtRptgIndSpecified for this entry only.
                            oRegulatoryReporting3.DbtCdtRptgInd = (RegulatoryReportingType1Code)Common.FillCode(_CTRegulatoryReporting.DebitCreditReportingIndicator, typeof(RegulatoryReportingType1Code), RegulatoryReportingType1Code.CRED, ref DefaultValueFlag);
                            oRegulatoryReporting3.DbtCdtRptgIndSpecified = DefaultValueFlag;
                            oRegulatoryReporting3.Dtls = FillToStructuredRegulatoryReporting3List(oRegulatoryReporting3.Dtls, _CTRegulatoryReporting);
                            _RegulatoryReporting3List.Add(oRegulatoryReporting3);
                        }
                        oRegulatoryReporting3 = null;
                    }

                if (_RegulatoryReporting3List.Count == 0)
                    return null;
                else
                    return _RegulatoryReporting3List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToRegulatoryReporting3List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToRegulatoryReporting3List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Builds at most one details entry from a single reporting record. The entry is kept when
        /// the code is set, the amount fill is non-null, or the info lines convert to a list.
        /// </summary>
        List<StructuredRegulatoryReporting3> FillToStructuredRegulatoryReporting3List
            (List<StructuredRegulatoryReporting3> _StructuredRegulatoryReporting3List, ICTRegulatoryReporting _CTRegulatoryReporting)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToStructuredRegulatoryReporting3List").ToString(), "SEPA");

                if (_StructuredRegulatoryReporting3List == null)
                    _StructuredRegulatoryReporting3List = new List<StructuredRegulatoryReporting3>();

                StructuredRegulatoryReporting3 oStructuredRegulatoryReporting3 = new StructuredRegulatoryReporting3();
                // The amount follows FillToActiveOrHistoricCurrencyAndAmount's rule, so an unset
                // amount with a currency still counts as present.
                if (_CTRegulatoryReporting.RegulatoryReportingDetailsCode != null
                    || FillToActiveOrHistoricCurrencyAndAmount(oStructuredRegulatoryReporting3.Amt, _CTRegulatoryReporting.RegulatoryReportingDetailsAmount, _CTRegulatoryReporting.RegulatoryReportingDetailsAmountCcy) != null
                    || Common.GenerateCorrectArrayToList(_CTRegulatoryReporting.RegulatoryReportingDetailsInf) != null)
                {
                    oStructuredRegulatoryReporting3.Cd = _CTRegulatoryReporting.RegulatoryReportingDetailsCode;
                    oStructuredRegulatoryReporting3.Amt = FillToActiveOrHistoricCurrencyAndAmount(oStructuredRegulatoryReporting3.Amt, _CTRegulatoryReporting.RegulatoryReportingDetailsAmount, _CTRegulatoryReporting.RegulatoryReportingDetailsAmountCcy);
                    oStructuredRegulatoryReporting3.Inf = Common.GenerateCorrectArrayToList(_CTRegulatoryReporting.RegulatoryReportingDetailsInf);
                    _StructuredRegulatoryReporting3List.Add(oStructuredRegulatoryReporting3);
                }
                if (_StructuredRegulatoryReporting3List.Count == 0)
                    return null;
                else
                    return _StructuredRegulatoryReporting3List;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToStructuredRegulatoryReporting3List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToStructuredRegulatoryReporting3List").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Remittance information chosen by RemittanceInformation, compared in upper case: "nest"
        /// or "NEST" fills unstructured lines, and "EST" fills one structured entry. A null
        /// selector gives null.
        /// </summary>
        RemittanceInformation16 FillToRemittanceInformation16(RemittanceInformation16 _RemittanceInformation16, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToRemittanceInformation16").ToString(), "SEPA");
                
                RemittanceInformation16 oRemittanceInformation16 = null;

                if (_RemittanceInformation16 == null)
                    oRemittanceInformation16 = new RemittanceInformation16();
                else
                    oRemittanceInformation16 = _RemittanceInformation16;

                if (_CTRemmittanceInformation.RemittanceInformation == null)
                    oRemittanceInformation16 = null;
                else
                    switch (_CTRemmittanceInformation.RemittanceInformation.ToUpper())
                    {
                        case "NEST":
                            if (Common.GenerateCorrectArrayToList(_CTRemmittanceInformation.RemittanceInformationUnstructured) != null)
                                oRemittanceInformation16.Ustrd =
                                    Common.GenerateCorrectArrayToList(_CTRemmittanceInformation.RemittanceInformationUnstructured);
                            break;
                        case "EST":
                            if (FillToStructuredRemittanceInformation16(_CTRemmittanceInformation) != null)
                            {
                                // A new one-element list replaces any existing Strd. The
                                // structured block is built twice, once to test and once to add.
                                oRemittanceInformation16.Strd = new List<StructuredRemittanceInformation16>();
                                oRemittanceInformation16.Strd.Add(FillToStructuredRemittanceInformation16(_CTRemmittanceInformation));
                            }
                            break;
                        // Any other value is only logged. Like a NEST or EST case whose content is
                        // empty, it still returns a node, so the transaction keeps an RmtInf with
                        // nothing in it.
                        default:
                            Logging.Error(new Exception(Resources.IncorrectRemittanceInformation), "SEPA");
                            break;
                    }
                return oRemittanceInformation16;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToRemittanceInformation16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToRemittanceInformation16").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Returns a new list holding one single-space string on each call.
        /// </summary>
        List<string> ReturnDefaultRemmitanceInformation5List()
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
        /// Structured remittance holding only the creditor reference part. It is null when that
        /// part is null, and a new node is built on every call.
        /// </summary>
        StructuredRemittanceInformation16 FillToStructuredRemittanceInformation16(ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToStructuredRemittanceInformation16").ToString(), "SEPA");

                StructuredRemittanceInformation16 oStructuredRemittanceInformation16 = new StructuredRemittanceInformation16();
                if (FillToCreditorReferenceInformation2(oStructuredRemittanceInformation16.CdtrRefInf, _CTRemmittanceInformation) != null )
                {
                    oStructuredRemittanceInformation16.CdtrRefInf = FillToCreditorReferenceInformation2(oStructuredRemittanceInformation16.CdtrRefInf, _CTRemmittanceInformation);
                    return oStructuredRemittanceInformation16;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToStructuredRemittanceInformation16()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToStructuredRemittanceInformation16").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Creditor reference: kept when the type fills or the reference string is non-null, so ""
        /// alone keeps it with Ref "".
        /// </summary>
        CreditorReferenceInformation2 FillToCreditorReferenceInformation2(CreditorReferenceInformation2 _CreditorReferenceInformation2, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");

                CreditorReferenceInformation2 oCreditorReferenceInformation2 = null;

                if (_CreditorReferenceInformation2 == null)
                    oCreditorReferenceInformation2 = new CreditorReferenceInformation2();
                else
                    oCreditorReferenceInformation2 = _CreditorReferenceInformation2;

                if (FillToCreditorReferenceType2(oCreditorReferenceInformation2.Tp, _CTRemmittanceInformation) == null
                    && _CTRemmittanceInformation.RemittanceInfStructuredReference == null)
                    oCreditorReferenceInformation2 = null;
                else
                {
                    oCreditorReferenceInformation2.Tp = FillToCreditorReferenceType2(oCreditorReferenceInformation2.Tp, _CTRemmittanceInformation);
                    string _RemittanceInfStructuredReference = _CTRemmittanceInformation.RemittanceInfStructuredReference;
                    if (!string.IsNullOrEmpty(_RemittanceInfStructuredReference))
                    {
                        _RemittanceInfStructuredReference = _RemittanceInfStructuredReference.Trim();
                        // After trimming, a reference not starting with RF in any letter case is
                        // replaced by CreditorReference.GetCreditorReference of the trimmed text.
                        // So "  rf12 " becomes "rf12" with its case kept, "12345" goes through
                        // GetCreditorReference, "   " ends as "", and null stays null.
                        if (_RemittanceInfStructuredReference.Length > 0 && !_RemittanceInfStructuredReference.ToUpper().StartsWith("RF", StringComparison.Ordinal))
                        {
                            _RemittanceInfStructuredReference = CreditorReference.GetCreditorReference(_RemittanceInfStructuredReference);
                        }
                    }
                    oCreditorReferenceInformation2.Ref = _RemittanceInfStructuredReference;
                }
                return oCreditorReferenceInformation2;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditorReferenceInformation2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditorReferenceInformation2").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Reference type: kept when the code choice fills or an issuer is given. Issr is copied as
        /// it is.
        /// </summary>
        CreditorReferenceType2 FillToCreditorReferenceType2(CreditorReferenceType2 _CreditorReferenceType2, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");

                CreditorReferenceType2 oCreditorReferenceType2 = null;

                if (_CreditorReferenceType2 == null)
                    oCreditorReferenceType2 = new CreditorReferenceType2();
                else
                    oCreditorReferenceType2 = _CreditorReferenceType2;

                if (FillToCreditorReferenceType1Choice(oCreditorReferenceType2.CdOrPrtry, _CTRemmittanceInformation) == null
                    && _CTRemmittanceInformation.RemittanceInfStructuredIssuer == null)
                    oCreditorReferenceType2 = null;
                else
                {
                    oCreditorReferenceType2.CdOrPrtry = FillToCreditorReferenceType1Choice(oCreditorReferenceType2.CdOrPrtry, _CTRemmittanceInformation);
                    oCreditorReferenceType2.Issr = _CTRemmittanceInformation.RemittanceInfStructuredIssuer;
                }
                return oCreditorReferenceType2;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditorReferenceType2()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditorReferenceType2").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Code-or-proprietary holder: Item takes RemittanceInfStructuredCode, and a null code
        /// gives null.
        /// </summary>
        CreditorReferenceType1Choice FillToCreditorReferenceType1Choice(CreditorReferenceType1Choice _CreditorReferenceType1Choice, ICTRemmittanceInformation _CTRemmittanceInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");

                CreditorReferenceType1Choice oCreditorReferenceType1Choice = null;

                if (_CreditorReferenceType1Choice == null)
                    oCreditorReferenceType1Choice = new CreditorReferenceType1Choice();
                else
                    oCreditorReferenceType1Choice = _CreditorReferenceType1Choice;

                if (_CTRemmittanceInformation.RemittanceInfStructuredCode == null)
                    oCreditorReferenceType1Choice = null;
                else
                    oCreditorReferenceType1Choice.Item = _CTRemmittanceInformation.RemittanceInfStructuredCode;

                return oCreditorReferenceType1Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCreditorReferenceType1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCreditorReferenceType1Choice").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Proxy type choice around one string; null or empty gives null.
        /// </summary>
        ProxyAccountType1Choice FillToProxyAccountType1Choice(ProxyAccountType1Choice _ProxyAccountType1Choice, string _Item)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillToProxyAccountType1Choice").ToString(), "SEPA");

                ProxyAccountType1Choice oProxyAccountType1Choice = null;

                if (_ProxyAccountType1Choice == null)
                    oProxyAccountType1Choice = new ProxyAccountType1Choice();
                else
                    oProxyAccountType1Choice = _ProxyAccountType1Choice;

                if (String.IsNullOrEmpty(_Item))
                    oProxyAccountType1Choice = null;
                else
                    oProxyAccountType1Choice.Item = _Item;

                return oProxyAccountType1Choice;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToProxyAccountType1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToProxyAccountType1Choice").ToString(), "SEPA");
            }
        }
        
        /// <summary>
        /// Proxy for the debtor account: built when the id is set, or when code, proprietary value
        /// and element name are all non-null. Otherwise it is null.
        /// </summary>
        ProxyAccountIdentification1 FillProxyAccountIdentification1(ProxyAccountIdentification1 _ProxyAccountIdentification1, string _PrxId, string _PrxCd, string _PrxPrtry, string _PrxItemElementName)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("ProxyAccountIdentification1").ToString(), "SEPA");

                ProxyAccountIdentification1 oProxyAccountIdentification1 = null;

                if (_ProxyAccountIdentification1 == null)
                    oProxyAccountIdentification1 = new ProxyAccountIdentification1();
                else
                    oProxyAccountIdentification1 = _ProxyAccountIdentification1;

                if (_PrxId != null || (_PrxCd != null && _PrxPrtry != null && _PrxItemElementName != null))
                {
                    oProxyAccountIdentification1.Id = _PrxId;
                    // Each non-null type value is written into the same Tp in turn, so the last
                    // one wins. With an id set, code "A" and element name "B" leave Tp.Item at
                    // "B". A later empty string, such as an element name of "", sets Tp to null.
                    if (_PrxCd != null) oProxyAccountIdentification1.Tp = FillToProxyAccountType1Choice(oProxyAccountIdentification1.Tp, _PrxCd);
                    if (_PrxPrtry != null) oProxyAccountIdentification1.Tp = FillToProxyAccountType1Choice(oProxyAccountIdentification1.Tp, _PrxPrtry);
                    if (_PrxItemElementName != null) oProxyAccountIdentification1.Tp = FillToProxyAccountType1Choice(oProxyAccountIdentification1.Tp, _PrxItemElementName);
                    
                }                
                else
                {
                    oProxyAccountIdentification1 = null;
                }
                    

                return oProxyAccountIdentification1;
            }
            catch (Exception ex)
            {
                Logging.Error(ex, "FillToCashAccount38()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillToCashAccount38").ToString(), "SEPA");
            }
        }
    }
}
