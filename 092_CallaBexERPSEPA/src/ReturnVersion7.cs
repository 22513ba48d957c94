/*
 * Reads an XML customer payment status report from a file path and turns it into the ERP's own
 * return model, an IReturnHeader tree. Process deserializes the file into the generated
 * Transaction.Information.Status.Document type and hands it to a chain of private FillFrom…
 * mappers that walk the XML tree from top to bottom. Each mapper takes the target object plus one
 * XML node, returns immediately without change when the node is null or empty, and otherwise
 * copies values and calls the next mapper down. The mappers mutate and return the same target
 * instance, so reassigning the result is only a pass-through. Every method logs start and finish
 * in a finally block and logs then rethrows any exception, so one deep failure produces an error
 * entry at every level up to Process.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using CallaBex.ERP.SEPA.Properties;
using CallaBex.ERP.SEPA.Transaction.Information.Status;

namespace CallaBex.ERP.SEPA
{
	/// <summary>
	/// Maps one status report file per call to Process. ComVisible(false) keeps the class hidden
	/// from COM even when the assembly exposes other types to COM. Three overload families keep
	/// reason and party data apart: status reasons are written as IStatusReasonInformation at group
	/// level, IInformationReasonStatus at payment level and IReturnStatusReason at transaction
	/// level.
	/// </summary>
	[ComVisible(false)]
	internal class ReturnVersion7
	{
		/// <summary>
		/// Holds the last deserialized document. It is overwritten on each Process call, and
		/// FillFromDocument receives it as an argument rather than reading the field.
		/// </summary>
		private Transaction.Information.Status.Document _Document;

		/// <summary>
		/// Path of the XML file to read. It is set once by the constructor and opened with
		/// FileMode.Open, so the file must already exist when Process runs.
		/// </summary>
		private string _UriXML;

		/// <summary>
		/// Only stores the path. No file access happens until Process is called, so a bad path
		/// shows up as an exception from Process, not from the constructor.
		/// </summary>
		public ReturnVersion7(string _UriXML)
		{
			this._UriXML = _UriXML;
		}

		/// <summary>
		/// Returns the filled header, or null when deserialization yields no document. File and XML
		/// errors are logged under "Process()" and rethrown unchanged, because `throw;` keeps the
		/// original stack trace. The reader is closed in finally on both success and failure.
		/// </summary>
		internal IReturnHeader Process()
		{
			// Declared outside the try so the finally block can close it even when deserialization
			// throws partway through.
			TextReader textReader = null;
			try
			{
				// The start and finish entries join a resource prefix with the method name. All
				// methods in this class use the same pattern and log under the "SEPA" category.
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("Process").ToString(), "SEPA");
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Transaction.Information.Status.Document));
				// The file is opened read-only and read through a StreamReader with a UTF-8
				// decoder. This StreamReader constructor still honours a byte order mark if the
				// file has one. Closing the reader later also closes the FileStream it wraps.
				textReader = new StreamReader(new FileStream(_UriXML, FileMode.Open, FileAccess.Read), new UTF8Encoding());
				// XmlSerializer builds the whole object graph in one pass. Elements not present in
				// the file leave their properties null, and the matching …Specified flags false,
				// which is why the mappers below check both before copying.
				_Document = (Transaction.Information.Status.Document)xmlSerializer.Deserialize(textReader);
				// With a null document the method skips mapping and returns null. Callers must
				// therefore handle a null header as well as an exception.
				if (_Document != null)
				{
					IReturnHeader result = FillFromDocument(_Document);
					return result;
				}
				return null;
			}
			catch (Exception exception)
			{
				// Logged here and also by every inner method the exception passed through, so a
				// single mapping error appears several times in the log, once per level.
				Logging.Error(exception, "Process()");
				throw;
			}
			finally
			{
				// The reader is null only when the FileStream or StreamReader construction itself
				// failed. In that case nothing was assigned, so there is nothing to close.
				if (textReader != null)
				{
					textReader.Close();
				}
				// Runs after the return value is computed or the exception is rethrown, so the
				// finish entry appears in both cases.
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Process").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Creates the empty header that the rest of the chain fills in. It then maps only the
		/// CstmrPmtStsRpt branch of the document. If that branch is null, the empty header is
		/// returned as is.
		/// </summary>
		private IReturnHeader FillFromDocument(Transaction.Information.Status.Document _Document)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromDocument").ToString(), "SEPA");
				// A fresh ReturnHeader is created on every call. The later mappers read its
				// OriginalGroupInformation and OriginalPaymentInformationAndStatusList and write
				// into them, so those members must already be non-null objects when the header is
				// built.
				IReturnHeader iReturnHeader = new ReturnHeader();
				return FillFromCustomerPaymentStatusReportV03(iReturnHeader, _Document.CstmrPmtStsRpt);
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromDocument()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromDocument").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Fans out to the three top-level parts of the report: the group header, the original
		/// group information and status, and the list of original payment information blocks.
		/// </summary>
		private IReturnHeader FillFromCustomerPaymentStatusReportV03(IReturnHeader _ReturnHeader, CustomerPaymentStatusReportV03 _CustomerPaymentStatusReportV03)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromCustomerPaymentStatusReportV03").ToString(), "SEPA");
				// With a null report, the header comes back with no fields set. Otherwise the
				// three parts are mapped independently: each writes to different members of the
				// header, so their order does not affect the result.
				if (_CustomerPaymentStatusReportV03 != null)
				{
					_ReturnHeader = FillFromGroupHeader36(_ReturnHeader, _CustomerPaymentStatusReportV03.GrpHdr);
					_ReturnHeader = FillFromOriginalGroupInformation20(_ReturnHeader, _CustomerPaymentStatusReportV03.OrgnlGrpInfAndSts);
					_ReturnHeader = FillFromOriginalPaymentInformation1List(_ReturnHeader, _CustomerPaymentStatusReportV03.OrgnlPmtInfAndSts);
				}
				return _ReturnHeader;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromCustomerPaymentStatusReportV03()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromCustomerPaymentStatusReportV03").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the message id and creation timestamp from the group header, and takes RootBIC
		/// from the creditor agent.
		/// </summary>
		private IReturnHeader FillFromGroupHeader36(IReturnHeader _ReturnHeader, GroupHeader36 _GroupHeader36)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromGroupHeader36").ToString(), "SEPA");
				if (_GroupHeader36 != null)
				{
					// Copied as is. A group header without MsgId leaves MessageIdentification
					// null.
					_ReturnHeader.MessageIdentification = _GroupHeader36.MsgId;
					_ReturnHeader.DateHourCreation = _GroupHeader36.CreDtTm;
					// Resolved through the shared BIC helper. A missing CdtrAgt or FinInstnId
					// yields string.Empty, not null. An agent whose BIC element is absent yields
					// null.
					_ReturnHeader.RootBIC = FillFromBranchAndFinancialInstitutionIdentification4BIC(_GroupHeader36.CdtrAgt);
				}
				return _ReturnHeader;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromGroupHeader36()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromGroupHeader36").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Fills the header's existing OriginalGroupInformation object instead of creating one. It
		/// writes the original message id, name, transaction count, optional control sum and group
		/// status, plus any status reasons.
		/// </summary>
		private IReturnHeader FillFromOriginalGroupInformation20(IReturnHeader _ReturnHeader, OriginalGroupInformation20 _OriginalGroupInformation20)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromOriginalGroupInformation20").ToString(), "SEPA");
				if (_OriginalGroupInformation20 != null)
				{
					// The object is taken from the header, so every assignment below lands in the
					// header directly. The later reassignments of this local only receive the same
					// instance back from the helpers.
					IOriginalGroupInformation originalGroupInformation = _ReturnHeader.OriginalGroupInformation;
					// The original message id, message name and transaction count are copied
					// without checks. An absent element simply copies null.
					originalGroupInformation.OriginalMessageIdentification = _OriginalGroupInformation20.OrgnlMsgId;
					originalGroupInformation.OriginalMessageName = _OriginalGroupInformation20.OrgnlMsgNmId;
					originalGroupInformation.OriginalNumberOfTransactions = _OriginalGroupInformation20.OrgnlNbOfTxs;
					// The control sum is a value type, so XmlSerializer marks its presence in
					// OrgnlCtrlSumSpecified. When the flag is false, OriginalControlSum keeps
					// whatever default the target had instead of taking 0 from the unset XML
					// field.
					if (_OriginalGroupInformation20.OrgnlCtrlSumSpecified)
					{
						originalGroupInformation.OriginalControlSum = _OriginalGroupInformation20.OrgnlCtrlSum;
					}
					// The same presence rule applies to the group status enum. Without this check
					// an absent GrpSts would be stored as the name of the enum's first member.
					if (_OriginalGroupInformation20.GrpStsSpecified)
					{
						originalGroupInformation = FillFromTransactionGroupStatus3Code(originalGroupInformation, _OriginalGroupInformation20.GrpSts);
					}
					// Called regardless of GrpSts. The helper itself ignores a null or empty
					// reason list.
					originalGroupInformation = FillFromStatusReasonInformation8List(originalGroupInformation, _OriginalGroupInformation20.StsRsnInf);
				}
				return _ReturnHeader;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromOriginalGroupInformation20()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromOriginalGroupInformation20").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Turns the group status enum into text with Enum.ToString. That returns the C# member
		/// name, not any alternative XML text an XmlEnum attribute might define. For example, a
		/// member named ACCP is stored as "ACCP".
		/// </summary>
		private IOriginalGroupInformation FillFromTransactionGroupStatus3Code(IOriginalGroupInformation _OriginalGroupInformation, TransactionGroupStatus3Code _TransactionGroupStatus3Code)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromTransactionGroupStatus3Code").ToString(), "SEPA");
				_OriginalGroupInformation.GroupStatus = _TransactionGroupStatus3Code.ToString();
				return _OriginalGroupInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromTransactionGroupStatus3Code()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromTransactionGroupStatus3Code").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Group-level reason mapper. It appends one IStatusReasonInformation per StsRsnInf entry
		/// to the group information's StatusReasonInformationList. The originator party is filled
		/// first, then the reason code.
		/// </summary>
		private IOriginalGroupInformation FillFromStatusReasonInformation8List(IOriginalGroupInformation _OriginalGroupInformation, global::System.Collections.Generic.List<StatusReasonInformation8> _StatusReasonInformation8List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStatusReasonInformation8").ToString(), "SEPA");
				// Returns without touching the target list when the XML list is null or empty, so
				// an existing list is left exactly as it was.
				if (_StatusReasonInformation8List != null && _StatusReasonInformation8List.Count > 0)
				{
					// The existing list is extended, not replaced. If the target already held one
					// entry and the XML has two reasons, the list ends with three. The list must
					// be non-null before this call.
					global::System.Collections.Generic.List<IStatusReasonInformation> statusReasonInformationList = _OriginalGroupInformation.StatusReasonInformationList;
					foreach (StatusReasonInformation8 item in _StatusReasonInformation8List)
					{
						// A new object is built for each XML entry, so two identical reasons in
						// the XML become two separate list items.
						IStatusReasonInformation iStatusReasonInformation = new StatusReasonInformation();
						iStatusReasonInformation = FillFromPartyIdentification32(iStatusReasonInformation, item.Orgtr);
						iStatusReasonInformation = FillFromStatusReason6Choice(iStatusReasonInformation, item.Rsn);
						statusReasonInformationList.Add(iStatusReasonInformation);
					}
					// Assigns the same list instance back. The entries were already added through
					// the shared reference, so this line does not change the contents.
					_OriginalGroupInformation.StatusReasonInformationList = statusReasonInformationList;
				}
				return _OriginalGroupInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStatusReasonInformation8()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStatusReasonInformation8").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Group-level party mapper. It copies the originator's name and then its identification
		/// choice. A null party leaves all originator fields of this reason untouched.
		/// </summary>
		private IStatusReasonInformation FillFromPartyIdentification32(IStatusReasonInformation _StatusReasonInformation, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32 to IStatusReasonInformation").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_StatusReasonInformation.OriginatorName = _PartyIdentification32.Nm;
					// Dispatches to the IStatusReasonInformation overload of FillFromParty6Choice.
					// Overload resolution uses the static type of the first argument.
					_StatusReasonInformation = FillFromParty6Choice(_StatusReasonInformation, _PartyIdentification32.Id);
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32 to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Decides whether the originator is an organisation or a person, and fills the matching
		/// fields. Organisation data goes through in-class helpers that keep only the first "other"
		/// identifier. Person data also keeps birth details.
		/// </summary>
		private IStatusReasonInformation FillFromParty6Choice(IStatusReasonInformation _StatusReasonInformation, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice to IStatusReasonInformation").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					// Matches exact runtime types, so a subclass of either identification type
					// falls through both branches. Any other item leaves OriginatorIdentification
					// unset.
					if (_Party6Choice.Item.GetType() == typeof(OrganisationIdentification4))
					{
						OrganisationIdentification4 organisationIdentification = (OrganisationIdentification4)_Party6Choice.Item;
						// The literal "PJ" marks an organisation originator, and "PF" below marks
						// a person. Code that reads OriginatorIdentification branches on these two
						// strings.
						_StatusReasonInformation.OriginatorIdentification = "PJ";
						_StatusReasonInformation.OriginatorBIC = organisationIdentification.BICOrBEI;
						// Only the first element of Othr is used. Its Id, scheme name and issuer
						// go into the OriginatorOther… fields.
						_StatusReasonInformation = FillFromGenericOrganisationIdentification1(_StatusReasonInformation, organisationIdentification.Othr);
					}
					else if (_Party6Choice.Item.GetType() == typeof(PersonIdentification5))
					{
						PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
						_StatusReasonInformation.OriginatorIdentification = "PF";
						// Birth details are copied field by field before the person's "other"
						// identifier. The two calls write disjoint fields, so their order does not
						// matter.
						_StatusReasonInformation = FillFromDateAndPlaceOfBirth(_StatusReasonInformation, personIdentification.DtAndPlcOfBirth);
						_StatusReasonInformation = FillFromGenericPersonIdentification1(_StatusReasonInformation, personIdentification.Othr);
					}
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the first generic organisation identifier into the group-level reason. Later list
		/// entries are ignored, and a null or empty list leaves the fields unset.
		/// </summary>
		private IStatusReasonInformation FillFromGenericOrganisationIdentification1(IStatusReasonInformation _StatusReasonInformation, global::System.Collections.Generic.List<GenericOrganisationIdentification1> _GenericOrganisationIdentification1List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromGenericOrganisationIdentification1 to IStatusReasonInformation").ToString(), "SEPA");
				if (_GenericOrganisationIdentification1List != null && _GenericOrganisationIdentification1List.Count > 0)
				{
					// The id and issuer are taken from element 0. For a list with three
					// identifiers, only the first one's values survive.
					_StatusReasonInformation.OriginatorOtherIdentification = _GenericOrganisationIdentification1List[0].Id;
					// The scheme name is handled by a separate helper, because it may hold either
					// a code or a proprietary text.
					_StatusReasonInformation = FillFromOrganisationIdentificationSchemeName1Choice(_StatusReasonInformation, _GenericOrganisationIdentification1List[0].SchmeNm);
					_StatusReasonInformation.OriginatorOtherIssuer = _GenericOrganisationIdentification1List[0].Issr;
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromGenericOrganisationIdentification1() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromGenericOrganisationIdentification1 to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps an organisation scheme name choice by its ItemElementName. A code goes into
		/// OriginatorOtherCode, and proprietary text goes into OriginatorOtherPropietary.
		/// </summary>
		private IStatusReasonInformation FillFromOrganisationIdentificationSchemeName1Choice(IStatusReasonInformation _StatusReasonInformation, OrganisationIdentificationSchemeName1Choice _OrganisationIdentificationSchemeName1Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromOrganisationIdentificationSchemeName1Choice to IStatusReasonInformation").ToString(), "SEPA");
				if (_OrganisationIdentificationSchemeName1Choice != null)
				{
					// Item is the same string in both cases. Only ItemElementName tells which XML
					// element it came from, so the two properties can never both be set from one
					// choice.
					if (_OrganisationIdentificationSchemeName1Choice.ItemElementName == ItemChoiceType.Cd)
					{
						_StatusReasonInformation.OriginatorOtherCode = _OrganisationIdentificationSchemeName1Choice.Item;
					}
					else if (_OrganisationIdentificationSchemeName1Choice.ItemElementName == ItemChoiceType.Prtry)
					{
						_StatusReasonInformation.OriginatorOtherPropietary = _OrganisationIdentificationSchemeName1Choice.Item;
					}
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromOrganisationIdentificationSchemeName1Choice() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromOrganisationIdentificationSchemeName1Choice to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies birth date, province, city and country of a person originator straight into the
		/// group-level reason's flat properties.
		/// </summary>
		private IStatusReasonInformation FillFromDateAndPlaceOfBirth(IStatusReasonInformation _StatusReasonInformation, Transaction.Information.Status.DateAndPlaceOfBirth _DateAndPlaceOfBirth)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromDateAndPlaceOfBirth to IStatusReasonInformation").ToString(), "SEPA");
				if (_DateAndPlaceOfBirth != null)
				{
					// Copied without a presence check. If the XML has no birth date, the DateTime
					// default from the serializer goes through.
					_StatusReasonInformation.OriginatorBithDate = _DateAndPlaceOfBirth.BirthDt;
					_StatusReasonInformation.OriginatorBirthProvince = _DateAndPlaceOfBirth.PrvcOfBirth;
					_StatusReasonInformation.OriginatorBirthCity = _DateAndPlaceOfBirth.CityOfBirth;
					_StatusReasonInformation.OriginatorBirthCountry = _DateAndPlaceOfBirth.CtryOfBirth;
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromDateAndPlaceOfBirth() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromDateAndPlaceOfBirth to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Person counterpart of the organisation mapper. It takes the id, scheme and issuer only
		/// from the first generic person identifier.
		/// </summary>
		private IStatusReasonInformation FillFromGenericPersonIdentification1(IStatusReasonInformation _StatusReasonInformation, global::System.Collections.Generic.List<GenericPersonIdentification1> _GenericPersonIdentification1List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromGenericPersonIdentification1 to IStatusReasonInformation").ToString(), "SEPA");
				if (_GenericPersonIdentification1List != null && _GenericPersonIdentification1List.Count > 0)
				{
					// Like the organisation path, only element 0 is read. A null or empty list
					// leaves OriginatorPrivateIdentification and the issuer unset.
					_StatusReasonInformation.OriginatorPrivateIdentification = _GenericPersonIdentification1List[0].Id;
					_StatusReasonInformation = FillFromPersonIdentificationSchemeName1Choice(_StatusReasonInformation, _GenericPersonIdentification1List[0].SchmeNm);
					_StatusReasonInformation.OriginatorOtherPrivateIssuer = _GenericPersonIdentification1List[0].Issr;
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromGenericPersonIdentification1() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromGenericPersonIdentification1 to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Splits a person scheme name choice into OriginatorOtherSchemaCode or
		/// OriginatorOtherSchemaPropietary, depending on which XML element supplied Item.
		/// </summary>
		private IStatusReasonInformation FillFromPersonIdentificationSchemeName1Choice(IStatusReasonInformation _StatusReasonInformation, PersonIdentificationSchemeName1Choice _PersonIdentificationSchemeName1Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPersonIdentificationSchemeName1Choice to IStatusReasonInformation").ToString(), "SEPA");
				if (_PersonIdentificationSchemeName1Choice != null)
				{
					if (_PersonIdentificationSchemeName1Choice.ItemElementName == ItemChoiceType1.Cd)
					{
						_StatusReasonInformation.OriginatorOtherSchemaCode = _PersonIdentificationSchemeName1Choice.Item;
					}
					else if (_PersonIdentificationSchemeName1Choice.ItemElementName == ItemChoiceType1.Prtry)
					{
						_StatusReasonInformation.OriginatorOtherSchemaPropietary = _PersonIdentificationSchemeName1Choice.Item;
					}
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPersonIdentificationSchemeName1Choice() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPersonIdentificationSchemeName1Choice to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the reason's Item into ReasonCode whichever branch of the reason choice it came
		/// from. Code and proprietary reasons therefore land in the same property and cannot be
		/// told apart afterwards.
		/// </summary>
		private IStatusReasonInformation FillFromStatusReason6Choice(IStatusReasonInformation _StatusReasonInformation, StatusReason6Choice _StatusReason6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStatusReason6Choice to IStatusReasonInformation").ToString(), "SEPA");
				if (_StatusReason6Choice != null)
				{
					_StatusReasonInformation.ReasonCode = _StatusReason6Choice.Item;
				}
				return _StatusReasonInformation;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStatusReason6Choice() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStatusReason6Choice to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Builds one OriginalPaymentInformationAndStatus per OrgnlPmtInfAndSts block and appends
		/// it to the header's list. For example, two blocks with three transactions each give two
		/// list entries, each holding three transaction items.
		/// </summary>
		private IReturnHeader FillFromOriginalPaymentInformation1List(IReturnHeader _ReturnHeader, global::System.Collections.Generic.List<OriginalPaymentInformation1> _OriginalPaymentInformation1List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromOriginalPaymentInformation1").ToString(), "SEPA");
				if (_OriginalPaymentInformation1List != null && _OriginalPaymentInformation1List.Count > 0)
				{
					// Entries are appended in XML document order. This keeps a list index in the
					// header aligned with the position of the block in the file.
					foreach (OriginalPaymentInformation1 item in _OriginalPaymentInformation1List)
					{
						// A new target is created per block. It must come with non-null
						// InformationReasonStatusList and TransactionInformationAndStatusList,
						// because the helpers below add to those lists.
						IOriginalPaymentInformationAndStatus iOriginalPaymentInformationAndStatus = new OriginalPaymentInformationAndStatus();
						iOriginalPaymentInformationAndStatus.OriginalPaymentInformationIdentification = item.OrgnlPmtInfId;
						iOriginalPaymentInformationAndStatus.OriginalNumberOfTransactions = item.OrgnlNbOfTxs;
						// As at group level, the optional control sum and payment status are
						// copied only when the serializer saw the element. The status is stored as
						// the enum member name.
						if (item.OrgnlCtrlSumSpecified)
						{
							iOriginalPaymentInformationAndStatus.OriginalControlSum = item.OrgnlCtrlSum;
						}
						if (item.PmtInfStsSpecified)
						{
							iOriginalPaymentInformationAndStatus.PaymentInformationStatus = item.PmtInfSts.ToString();
						}
						// This overload is chosen by the static type
						// IOriginalPaymentInformationAndStatus, so payment-level reasons become
						// IInformationReasonStatus objects.
						iOriginalPaymentInformationAndStatus = FillFromStatusReasonInformation8List(iOriginalPaymentInformationAndStatus, item.StsRsnInf);
						// Transaction details are mapped before the block is added to the header,
						// so the appended entry is already complete.
						iOriginalPaymentInformationAndStatus = FillFromPaymentTransactionInformation25(iOriginalPaymentInformationAndStatus, item.TxInfAndSts);
						// The header's list is used as provided by ReturnHeader. Calling this
						// mapper twice on one header would append the blocks a second time.
						_ReturnHeader.OriginalPaymentInformationAndStatusList.Add(iOriginalPaymentInformationAndStatus);
					}
				}
				return _ReturnHeader;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromOriginalPaymentInformation1()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromOriginalPaymentInformation1").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Payment-level reason mapper. It has the same structure as the group-level one, but
		/// builds IInformationReasonStatus items and appends them to the payment's
		/// InformationReasonStatusList.
		/// </summary>
		private IOriginalPaymentInformationAndStatus FillFromStatusReasonInformation8List(IOriginalPaymentInformationAndStatus _OriginalPaymentInformationAndStatus, global::System.Collections.Generic.List<StatusReasonInformation8> _StatusReasonInformation8List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStatusReasonInformation8List to IOriginalPaymentInformationAndStatus").ToString(), "SEPA");
				if (_StatusReasonInformation8List != null && _StatusReasonInformation8List.Count > 0)
				{
					// The list is extended in place and then assigned back, so reasons already
					// present are kept ahead of the new ones.
					global::System.Collections.Generic.List<IInformationReasonStatus> informationReasonStatusList = _OriginalPaymentInformationAndStatus.InformationReasonStatusList;
					foreach (StatusReasonInformation8 item in _StatusReasonInformation8List)
					{
						IInformationReasonStatus iInformationReasonStatus = new InformationReasonStatus();
						iInformationReasonStatus = FillFromPartyIdentification32(iInformationReasonStatus, item.Orgtr);
						iInformationReasonStatus = FillFromStatusReason6Choice(iInformationReasonStatus, item.Rsn);
						informationReasonStatusList.Add(iInformationReasonStatus);
					}
					_OriginalPaymentInformationAndStatus.InformationReasonStatusList = informationReasonStatusList;
				}
				return _OriginalPaymentInformationAndStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStatusReasonInformation8List() to IOriginalPaymentInformationAndStatus");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStatusReasonInformation8List to IOriginalPaymentInformationAndStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the payment-level originator name into TransactionInformationOriginatorName, then
		/// maps its identification choice. A null party is skipped.
		/// </summary>
		private IInformationReasonStatus FillFromPartyIdentification32(IInformationReasonStatus _InformationReasonStatus, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32 to IInformationReasonStatus").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_InformationReasonStatus.TransactionInformationOriginatorName = _PartyIdentification32.Nm;
					_InformationReasonStatus = FillFromParty6Choice(_InformationReasonStatus, _PartyIdentification32.Id);
				}
				return _InformationReasonStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32() to IInformationReasonStatus()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32 to IInformationReasonStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Payment-level party mapper. Unlike the group-level one, it hands the "other" identifiers
		/// and birth details to the OtherInformationV7 and DateAndPlaceOfBirthV7 helpers and stores
		/// whatever objects they return.
		/// </summary>
		private IInformationReasonStatus FillFromParty6Choice(IInformationReasonStatus _InformationReasonStatus, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice to IInformationReasonStatus").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					if (_Party6Choice.Item.GetType() == typeof(OrganisationIdentification4))
					{
						OrganisationIdentification4 organisationIdentification = (OrganisationIdentification4)_Party6Choice.Item;
						_InformationReasonStatus.TransactionInformationOriginatorIdentification = "PJ";
						_InformationReasonStatus.TransactionInformationBIC = organisationIdentification.BICOrBEI;
						// The whole Othr list is passed on, not just element 0. How that list is
						// condensed is left to OtherInformationV7.
						_InformationReasonStatus.OrganisationIdentificationOtherInfo = OtherInformationV7.FillFromGenericOrganisationIdentification1List(organisationIdentification.Othr);
					}
					else if (_Party6Choice.Item.GetType() == typeof(PersonIdentification5))
					{
						PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
						_InformationReasonStatus.TransactionInformationOriginatorIdentification = "PF";
						// The same "PF" marker is used here, and the birth details are stored as
						// one object returned by DateAndPlaceOfBirthV7, not as flat fields.
						_InformationReasonStatus.TransactionDateAndPlaceOfBirth = DateAndPlaceOfBirthV7.FillFromDtAndPlcOfBirth(personIdentification.DtAndPlcOfBirth);
						_InformationReasonStatus.PrivateIdentificationOtherInfo = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
					}
				}
				return _InformationReasonStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice() to IInformationReasonStatus");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice to IInformationReasonStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Writes the reason Item into TransactionInformationReasonCode. Code and proprietary
		/// reasons are not distinguished.
		/// </summary>
		private IInformationReasonStatus FillFromStatusReason6Choice(IInformationReasonStatus _InformationReasonStatus, StatusReason6Choice _StatusReason6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStatusReason6Choice to IInformationReasonStatus").ToString(), "SEPA");
				if (_StatusReason6Choice != null)
				{
					_InformationReasonStatus.TransactionInformationReasonCode = _StatusReason6Choice.Item;
				}
				return _InformationReasonStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStatusReason6Choice() to IInformationReasonStatus");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStatusReason6Choice to IInformationReasonStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps each transaction of a payment block. It copies the status id, original instruction
		/// id and end-to-end id, the optional status, the reasons and the original transaction
		/// reference, then appends the item to the block's TransactionInformationAndStatusList.
		/// </summary>
		private IOriginalPaymentInformationAndStatus FillFromPaymentTransactionInformation25(IOriginalPaymentInformationAndStatus _OriginalPaymentInformationAndStatus, global::System.Collections.Generic.List<PaymentTransactionInformation25> _PaymentTransactionInformation25List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("PaymentTransactionInformation25").ToString(), "SEPA");
				if (_PaymentTransactionInformation25List != null && _PaymentTransactionInformation25List.Count > 0)
				{
					foreach (PaymentTransactionInformation25 item in _PaymentTransactionInformation25List)
					{
						// Each transaction gets its own target. It must expose a non-null
						// ReturnStatusReasonList for the reason mapper below.
						ITransactionInformationAndStatus iTransactionInformationAndStatus = new TransactionInformationAndStatus();
						iTransactionInformationAndStatus.StatusIdentification = item.StsId;
						iTransactionInformationAndStatus.InformationOriginalInstruction = item.OrgnlInstrId;
						iTransactionInformationAndStatus.InformationEndToEndIdentification = item.OrgnlEndToEndId;
						// The transaction status is copied only when present, as the enum member
						// name. Otherwise TransactionStatus keeps its default.
						if (item.TxStsSpecified)
						{
							iTransactionInformationAndStatus.TransactionStatus = item.TxSts.ToString();
						}
						// This overload is chosen by the ITransactionInformationAndStatus type, so
						// reasons at this level become IReturnStatusReason objects.
						iTransactionInformationAndStatus = FillFromStatusReasonInformation8List(iTransactionInformationAndStatus, item.StsRsnInf);
						// A missing OrgnlTxRef leaves OriginalTransactionReference untouched, so
						// readers must allow it to be null or default.
						iTransactionInformationAndStatus = FillFromOriginalTransactionReference13(iTransactionInformationAndStatus, item.OrgnlTxRef);
						_OriginalPaymentInformationAndStatus.TransactionInformationAndStatusList.Add(iTransactionInformationAndStatus);
					}
				}
				return _OriginalPaymentInformationAndStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "PaymentTransactionInformation25()");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("PaymentTransactionInformation25").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Transaction-level reason mapper. It appends one IReturnStatusReason per XML reason to
		/// ReturnStatusReasonList, filling the originator first and the reason code second.
		/// </summary>
		private ITransactionInformationAndStatus FillFromStatusReasonInformation8List(ITransactionInformationAndStatus _ITransactionInformationAndStatus, global::System.Collections.Generic.List<StatusReasonInformation8> _StatusReasonInformation8List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStatusReasonInformation8List from ITransactionInformationAndStatus").ToString(), "SEPA");
				if (_StatusReasonInformation8List != null && _StatusReasonInformation8List.Count > 0)
				{
					// Existing entries are kept and new ones are added after them. The same list
					// instance is assigned back afterwards.
					global::System.Collections.Generic.List<IReturnStatusReason> returnStatusReasonList = _ITransactionInformationAndStatus.ReturnStatusReasonList;
					foreach (StatusReasonInformation8 item in _StatusReasonInformation8List)
					{
						IReturnStatusReason iReturnStatusReason = new ReturnStatusReason();
						iReturnStatusReason = FillFromPartyIdentification32(iReturnStatusReason, item.Orgtr);
						iReturnStatusReason = FillFromStatusReason6Choice(iReturnStatusReason, item.Rsn);
						returnStatusReasonList.Add(iReturnStatusReason);
					}
					_ITransactionInformationAndStatus.ReturnStatusReasonList = returnStatusReasonList;
				}
				return _ITransactionInformationAndStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStatusReasonInformation8List() from ITransactionInformationAndStatus");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStatusReasonInformation8List from ITransactionInformationAndStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the transaction-level originator name into OriginatorReasonStatusName, then maps
		/// its identification.
		/// </summary>
		private IReturnStatusReason FillFromPartyIdentification32(IReturnStatusReason _ReturnStatusReason, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32 to IReturnStatusReason").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_ReturnStatusReason.OriginatorReasonStatusName = _PartyIdentification32.Nm;
					_ReturnStatusReason = FillFromParty6Choice(_ReturnStatusReason, _PartyIdentification32.Id);
				}
				return _ReturnStatusReason;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32() to IReturnStatusReason");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32 to IReturnStatusReason").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Transaction-level party mapper. Organisation data is stored as the object from
		/// OtherInformationV7 together with the BIC or BEI and the "PJ" marker. Person data is
		/// stored as birth-detail and other-identifier objects with the "PF" marker.
		/// </summary>
		private IReturnStatusReason FillFromParty6Choice(IReturnStatusReason _ReturnStatusReason, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice to IInformationReasonStatus").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					if (_Party6Choice.Item.GetType() == typeof(OrganisationIdentification4))
					{
						OrganisationIdentification4 organisationIdentification = (OrganisationIdentification4)_Party6Choice.Item;
						_ReturnStatusReason.OriginatorReasonIdentification = "PJ";
						_ReturnStatusReason.OriginatorReasonBIC = organisationIdentification.BICOrBEI;
						_ReturnStatusReason.OriginatorOrganisationOtherInfo = OtherInformationV7.FillFromGenericOrganisationIdentification1List(organisationIdentification.Othr);
					}
					else if (_Party6Choice.Item.GetType() == typeof(PersonIdentification5))
					{
						PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
						_ReturnStatusReason.OriginatorReasonIdentification = "PF";
						_ReturnStatusReason.OriginatorDateAndPlaceOfBirth = DateAndPlaceOfBirthV7.FillFromDtAndPlcOfBirth(personIdentification.DtAndPlcOfBirth);
						_ReturnStatusReason.OriginatorPrivateIdOtherInfo = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
					}
				}
				return _ReturnStatusReason;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice() to IInformationReasonStatus");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice to IInformationReasonStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Stores the organisation "other" identifiers of a transaction-level reason as one object
		/// built by OtherInformationV7. A null or empty list leaves OriginatorOrganisationOtherInfo
		/// unchanged.
		/// </summary>
		private IReturnStatusReason FillFromGenericOrganisationIdentification1(IReturnStatusReason _IReturnStatusReason, global::System.Collections.Generic.List<GenericOrganisationIdentification1> _GenericOrganisationIdentification1List)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromGenericOrganisationIdentification1 to IStatusReasonInformation").ToString(), "SEPA");
				if (_GenericOrganisationIdentification1List != null && _GenericOrganisationIdentification1List.Count > 0)
				{
					_IReturnStatusReason.OriginatorOrganisationOtherInfo = OtherInformationV7.FillFromGenericOrganisationIdentification1List(_GenericOrganisationIdentification1List);
				}
				return _IReturnStatusReason;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromGenericOrganisationIdentification1() to IStatusReasonInformation");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromGenericOrganisationIdentification1 to IStatusReasonInformation").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Writes the reason Item into the transaction-level ReasonCode.
		/// </summary>
		private IReturnStatusReason FillFromStatusReason6Choice(IReturnStatusReason _ReturnStatusReason, StatusReason6Choice _StatusReason6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStatusReason6Choice to IInformationReasonStatus").ToString(), "SEPA");
				if (_StatusReason6Choice != null)
				{
					_ReturnStatusReason.ReasonCode = _StatusReason6Choice.Item;
				}
				return _ReturnStatusReason;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStatusReason6Choice() to IInformationReasonStatus");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStatusReason6Choice to IInformationReasonStatus").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Builds a complete OriginalTransactionReference from OrgnlTxRef: amount, collection date,
		/// creditor scheme id, payment type, mandate, remittance, the four parties, the debtor
		/// account and both agents. It attaches the result to the transaction only when the XML
		/// node is present.
		/// </summary>
		private ITransactionInformationAndStatus FillFromOriginalTransactionReference13(ITransactionInformationAndStatus _TransactionInformationAndStatus, OriginalTransactionReference13 _OriginalTransactionReference13)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromOriginalTransactionReference13 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_OriginalTransactionReference13 != null)
				{
					// A new reference object is always created here. An earlier reference on the
					// transaction is replaced, not merged.
					IOriginalTransactionReference iOriginalTransactionReference = new OriginalTransactionReference();
					iOriginalTransactionReference = FillFromAmountType3Choice(iOriginalTransactionReference, _OriginalTransactionReference13.Amt);
					// The requested collection date is copied only when present. Otherwise
					// RequestedCollectionDate keeps the default of the new object.
					if (_OriginalTransactionReference13.ReqdColltnDtSpecified)
					{
						iOriginalTransactionReference.RequestedCollectionDate = _OriginalTransactionReference13.ReqdColltnDt;
					}
					// The creditor scheme id goes through the IOriginalTransactionReference
					// overload of FillFromPartyIdentification32. That overload reads only the
					// party's Id, not its name.
					iOriginalTransactionReference = FillFromPartyIdentification32(iOriginalTransactionReference, _OriginalTransactionReference13.CdtrSchmeId);
					iOriginalTransactionReference = FillFromPaymentTypeInformation22(iOriginalTransactionReference, _OriginalTransactionReference13.PmtTpInf);
					iOriginalTransactionReference = FillFromMandateRelatedInformation6(iOriginalTransactionReference, _OriginalTransactionReference13.MndtRltdInf);
					iOriginalTransactionReference = FillFromRemittanceInformation5(iOriginalTransactionReference, _OriginalTransactionReference13.RmtInf);
					// The numbered helpers (_2 to _6) exist because several XML parties share the
					// PartyIdentification32 type, but each must land in different target
					// properties. Here _3 handles the ultimate debtor, _4 the debtor, _5 the
					// creditor and _6 the ultimate creditor.
					iOriginalTransactionReference = FillFromPartyIdentification32_3(iOriginalTransactionReference, _OriginalTransactionReference13.UltmtDbtr);
					iOriginalTransactionReference = FillFromPartyIdentification32_4(iOriginalTransactionReference, _OriginalTransactionReference13.Dbtr);
					iOriginalTransactionReference = FillFromCashAccount16(iOriginalTransactionReference, _OriginalTransactionReference13.DbtrAcct);
					// Both agents use the same BIC helper. An absent agent yields string.Empty, so
					// DebtorAgentBIC and FinancialInstitutionIdentificationBIC are never null
					// unless the BIC element itself is missing.
					iOriginalTransactionReference.DebtorAgentBIC = FillFromBranchAndFinancialInstitutionIdentification4BIC(_OriginalTransactionReference13.DbtrAgt);
					iOriginalTransactionReference.FinancialInstitutionIdentificationBIC = FillFromBranchAndFinancialInstitutionIdentification4BIC(_OriginalTransactionReference13.CdtrAgt);
					iOriginalTransactionReference = FillFromPartyIdentification32_5(iOriginalTransactionReference, _OriginalTransactionReference13.Cdtr);
					iOriginalTransactionReference = FillFromPartyIdentification32_6(iOriginalTransactionReference, _OriginalTransactionReference13.UltmtCdtr);
					// Assigned last, after every field is filled. The transaction never points at
					// a half-built reference, even when a mapper above throws.
					_TransactionInformationAndStatus.OriginalTransactionReference = iOriginalTransactionReference;
				}
				return _TransactionInformationAndStatus;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromOriginalTransactionReference13() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromOriginalTransactionReference13 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies only the numeric Value of the instructed amount. The currency attribute of the
		/// amount is not carried over.
		/// </summary>
		private IOriginalTransactionReference FillFromAmountType3Choice(IOriginalTransactionReference _OriginalTransactionReference, AmountType3Choice _AmountType3Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromAmountType3Choice to IOriginalTransactionReference").ToString(), "SEPA");
				if (_AmountType3Choice != null)
				{
					// A null Item casts to null, which the next check catches. The cast expects an
					// ActiveOrHistoricCurrencyAndAmount, so any other item type makes it throw,
					// and that exception is logged and rethrown by each caller.
					ActiveOrHistoricCurrencyAndAmount activeOrHistoricCurrencyAndAmount = (ActiveOrHistoricCurrencyAndAmount)_AmountType3Choice.Item;
					if (activeOrHistoricCurrencyAndAmount != null)
					{
						_OriginalTransactionReference.TransactionInstructedAmount = activeOrHistoricCurrencyAndAmount.Value;
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromAmountType3Choice() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromAmountType3Choice to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Used for the creditor scheme id. It maps only the party's Id choice into
		/// CreditorPrivateOtherInfo and ignores the name.
		/// </summary>
		private IOriginalTransactionReference FillFromPartyIdentification32(IOriginalTransactionReference _OriginalTransactionReference, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_OriginalTransactionReference = FillFromParty6Choice(_OriginalTransactionReference, _PartyIdentification32.Id);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Reads the choice as a person identification and stores its Othr list as one object built
		/// by OtherInformationV7 in CreditorPrivateOtherInfo.
		/// </summary>
		private IOriginalTransactionReference FillFromParty6Choice(IOriginalTransactionReference _OriginalTransactionReference, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice to IOriginalTransactionReference").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					// There is no type check here, unlike the party mappers above. The choice is
					// read directly as a PersonIdentification5.
					PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
					_OriginalTransactionReference.CreditorPrivateOtherInfo = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the payment type block. It copies service level code, local instrument code, the
		/// optional sequence type and the category purpose, each through its own helper.
		/// </summary>
		private IOriginalTransactionReference FillFromPaymentTypeInformation22(IOriginalTransactionReference _OriginalTransactionReference, PaymentTypeInformation22 _PaymentTypeInformation22)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPaymentTypeInformation22 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PaymentTypeInformation22 != null)
				{
					_OriginalTransactionReference = FillFromServiceLevel8Choice(_OriginalTransactionReference, _PaymentTypeInformation22.SvcLvl);
					_OriginalTransactionReference = FillFromLocalInstrument2Choice(_OriginalTransactionReference, _PaymentTypeInformation22.LclInstrm);
					// The sequence type is copied only when present, as the enum member name. For
					// example, a member named FRST is stored as "FRST".
					if (_PaymentTypeInformation22.SeqTpSpecified)
					{
						_OriginalTransactionReference.SequenceType = _PaymentTypeInformation22.SeqTp.ToString();
					}
					_OriginalTransactionReference = FillFromCategoryPurpose1Choice(_OriginalTransactionReference, _PaymentTypeInformation22.CtgyPurp);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPaymentTypeInformation22() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPaymentTypeInformation22 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the service level only when it is given as a code. A proprietary service level
		/// leaves ServiceLevelCode unset.
		/// </summary>
		private IOriginalTransactionReference FillFromServiceLevel8Choice(IOriginalTransactionReference _OriginalTransactionReference, ServiceLevel8Choice _ServiceLevel8Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromServiceLevel8Choice to IOriginalTransactionReference").ToString(), "SEPA");
				if (_ServiceLevel8Choice != null && _ServiceLevel8Choice.ItemElementName == ItemChoiceType20.Cd)
				{
					_OriginalTransactionReference.ServiceLevelCode = _ServiceLevel8Choice.Item;
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromServiceLevel8Choice() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromServiceLevel8Choice to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Like the service level, only the code form of the local instrument is copied. A
		/// proprietary value is dropped.
		/// </summary>
		private IOriginalTransactionReference FillFromLocalInstrument2Choice(IOriginalTransactionReference _OriginalTransactionReference, LocalInstrument2Choice _LocalInstrument2Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromLocalInstrument2Choice to IOriginalTransactionReference").ToString(), "SEPA");
				if (_LocalInstrument2Choice != null && _LocalInstrument2Choice.ItemElementName == ItemChoiceType15.Cd)
				{
					_OriginalTransactionReference.LocalInstrumentCode = _LocalInstrument2Choice.Item;
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromLocalInstrument2Choice() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromLocalInstrument2Choice to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Unlike the two helpers above, both forms are kept here. A code goes to
		/// CategoryPurposeCode and proprietary text goes to CategoryPurposeOwner.
		/// </summary>
		private IOriginalTransactionReference FillFromCategoryPurpose1Choice(IOriginalTransactionReference _OriginalTransactionReference, CategoryPurpose1Choice _CategoryPurpose1Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromCategoryPurpose1Choice to IOriginalTransactionReference").ToString(), "SEPA");
				if (_CategoryPurpose1Choice != null)
				{
					if (_CategoryPurpose1Choice.ItemElementName == ItemChoiceType9.Cd)
					{
						_OriginalTransactionReference.CategoryPurposeCode = _CategoryPurpose1Choice.Item;
					}
					else if (_CategoryPurpose1Choice.ItemElementName == ItemChoiceType9.Prtry)
					{
						_OriginalTransactionReference.CategoryPurposeOwner = _CategoryPurpose1Choice.Item;
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromCategoryPurpose1Choice() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromCategoryPurpose1Choice to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the mandate id, the optional signature date and amendment flag, the amendment
		/// details and the electronic signature.
		/// </summary>
		private IOriginalTransactionReference FillFromMandateRelatedInformation6(IOriginalTransactionReference _OriginalTransactionReference, MandateRelatedInformation6 _MandateRelatedInformation6)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromMandateRelatedInformation6 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_MandateRelatedInformation6 != null)
				{
					_OriginalTransactionReference.MandateIdentification = _MandateRelatedInformation6.MndtId;
					// DtOfSgntr and AmdmntInd are value types. Their …Specified flags stop an
					// absent date or flag from being stored as the default value.
					if (_MandateRelatedInformation6.DtOfSgntrSpecified)
					{
						_OriginalTransactionReference.DateOfSignature = _MandateRelatedInformation6.DtOfSgntr;
					}
					if (_MandateRelatedInformation6.AmdmntIndSpecified)
					{
						_OriginalTransactionReference.AmendmentIndicator = _MandateRelatedInformation6.AmdmntInd;
					}
					// The amendment details fill OriginalMandateIdentification and the original
					// creditor scheme's other-id info. A null amendment block leaves both unset.
					_OriginalTransactionReference = FillFromAmendmentInformationDetails6(_OriginalTransactionReference, _MandateRelatedInformation6.AmdmntInfDtls);
					_OriginalTransactionReference.ElectronicSignature = _MandateRelatedInformation6.ElctrncSgntr;
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromMandateRelatedInformation6() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromMandateRelatedInformation6 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the original mandate id and maps the original creditor scheme id through the _2
		/// helpers into OriginalCreditorPrivateOtherInf.
		/// </summary>
		private IOriginalTransactionReference FillFromAmendmentInformationDetails6(IOriginalTransactionReference _OriginalTransactionReference, AmendmentInformationDetails6 _AmendmentInformationDetails6)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromAmendmentInformationDetails6 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_AmendmentInformationDetails6 != null)
				{
					_OriginalTransactionReference.OriginalMandateIdentification = _AmendmentInformationDetails6.OrgnlMndtId;
					_OriginalTransactionReference = FillFromPartyIdentification32_2(_OriginalTransactionReference, _AmendmentInformationDetails6.OrgnlCdtrSchmeId);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromAmendmentInformationDetails6() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromAmendmentInformationDetails6 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Takes only the Id of the original creditor scheme party, not its name.
		/// </summary>
		private IOriginalTransactionReference FillFromPartyIdentification32_2(IOriginalTransactionReference _OriginalTransactionReference, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32_2 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_OriginalTransactionReference = FillFromParty6Choice_2(_OriginalTransactionReference, _PartyIdentification32.Id);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32_2() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32_2 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Reads the choice as a person identification without a type check. It stores its Othr
		/// list as one OtherInformationV7 object in OriginalCreditorPrivateOtherInf.
		/// </summary>
		private IOriginalTransactionReference FillFromParty6Choice_2(IOriginalTransactionReference _OriginalTransactionReference, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice_2 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
					_OriginalTransactionReference.OriginalCreditorPrivateOtherInf = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice_2() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice_2 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Keeps only the first unstructured remittance line and the first structured remittance
		/// block. For example, two Ustrd lines "A" and "B" yield Unstructured = "A".
		/// </summary>
		private IOriginalTransactionReference FillFromRemittanceInformation5(IOriginalTransactionReference _OriginalTransactionReference, RemittanceInformation5 _RemittanceInformation5)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromRemittanceInformation5 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_RemittanceInformation5 != null)
				{
					// The null and count check guards the [0] index. An empty Ustrd list leaves
					// Unstructured unset instead of throwing.
					if (_RemittanceInformation5.Ustrd != null && _RemittanceInformation5.Ustrd.Count > 0)
					{
						_OriginalTransactionReference.Unstructured = _RemittanceInformation5.Ustrd[0];
					}
					// The structured part is mapped even when no unstructured line exists. The two
					// are independent in the XML.
					_OriginalTransactionReference = FillFromStructuredRemittanceInformation7(_OriginalTransactionReference, _RemittanceInformation5.Strd);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromRemittanceInformation5() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromRemittanceInformation5 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Follows only element 0 of the structured remittance list, and within it only the
		/// creditor reference information.
		/// </summary>
		private IOriginalTransactionReference FillFromStructuredRemittanceInformation7(IOriginalTransactionReference _OriginalTransactionReference, global::System.Collections.Generic.List<StructuredRemittanceInformation7> _StructuredRemittanceInformation7)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromStructuredRemittanceInformation7 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_StructuredRemittanceInformation7 != null && _StructuredRemittanceInformation7.Count > 0)
				{
					_OriginalTransactionReference = FillFromCreditorReferenceInformation2(_OriginalTransactionReference, _StructuredRemittanceInformation7[0].CdtrRefInf);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromStructuredRemittanceInformation7() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromStructuredRemittanceInformation7 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the reference type first and then the reference text. The two write different
		/// properties, so the order does not matter.
		/// </summary>
		private IOriginalTransactionReference FillFromCreditorReferenceInformation2(IOriginalTransactionReference _OriginalTransactionReference, CreditorReferenceInformation2 _CreditorReferenceInformation2)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromCreditorReferenceInformation2 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_CreditorReferenceInformation2 != null)
				{
					_OriginalTransactionReference = FillFromCreditorReferenceType2(_OriginalTransactionReference, _CreditorReferenceInformation2.Tp);
					_OriginalTransactionReference.Reference = _CreditorReferenceInformation2.Ref;
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromCreditorReferenceInformation2() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromCreditorReferenceInformation2 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Stores the creditor reference type's code or proprietary value as text, plus its issuer.
		/// Both are skipped when the inner choice holds no item.
		/// </summary>
		private IOriginalTransactionReference FillFromCreditorReferenceType2(IOriginalTransactionReference _OriginalTransactionReference, CreditorReferenceType2 _CreditorReferenceType2)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromCreditorReferenceType2 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_CreditorReferenceType2 != null && _CreditorReferenceType2.CdOrPrtry.Item != null)
				{
					// ToString turns an enum code into its member name. A proprietary value that
					// is already a string comes back unchanged.
					_OriginalTransactionReference.CodeOrOwnerCode = _CreditorReferenceType2.CdOrPrtry.Item.ToString();
					_OriginalTransactionReference.StructuredIssuer = _CreditorReferenceType2.Issr;
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromCreditorReferenceType2() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromCreditorReferenceType2 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the ultimate debtor. It copies the name, then the organisation or person
		/// identification through FillFromParty6Choice_3.
		/// </summary>
		private IOriginalTransactionReference FillFromPartyIdentification32_3(IOriginalTransactionReference _OriginalTransactionReference, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32_3 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_OriginalTransactionReference.UltimateDebtorName = _PartyIdentification32.Nm;
					_OriginalTransactionReference = FillFromParty6Choice_3(_OriginalTransactionReference, _PartyIdentification32.Id);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32_3() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32_3 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Same organisation-or-person dispatch as the other party mappers, writing to the
		/// UltimateDebtor… properties with the "PJ" or "PF" marker. An unmatched item type leaves
		/// UltimateDebtorIdentification unset.
		/// </summary>
		private IOriginalTransactionReference FillFromParty6Choice_3(IOriginalTransactionReference _OriginalTransactionReference, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice_3 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					if (_Party6Choice.Item.GetType() == typeof(OrganisationIdentification4))
					{
						OrganisationIdentification4 organisationIdentification = (OrganisationIdentification4)_Party6Choice.Item;
						_OriginalTransactionReference.UltimateDebtorIdentification = "PJ";
						_OriginalTransactionReference.UltimateDebtorBIC = organisationIdentification.BICOrBEI;
						_OriginalTransactionReference.UltimateDebtorOrgOtherInfo = OtherInformationV7.FillFromGenericOrganisationIdentification1List(organisationIdentification.Othr);
					}
					else if (_Party6Choice.Item.GetType() == typeof(PersonIdentification5))
					{
						PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
						_OriginalTransactionReference.UltimateDebtorIdentification = "PF";
						_OriginalTransactionReference.UltimateDebtorDtAndPlOfBirth = DateAndPlaceOfBirthV7.FillFromDtAndPlcOfBirth(personIdentification.DtAndPlcOfBirth);
						_OriginalTransactionReference.UltimateDebtorPrvOtherInfo = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice_3() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice_3 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the debtor. It copies the name, the postal address and the identification, in that
		/// order, each into Debtor… or address properties of the reference.
		/// </summary>
		private IOriginalTransactionReference FillFromPartyIdentification32_4(IOriginalTransactionReference _OriginalTransactionReference, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32_4 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_OriginalTransactionReference.DebtorName = _PartyIdentification32.Nm;
					// The debtor's address uses the plain PostalAddressCountry and AddressLine
					// properties. The creditor's address goes to the separate Creditor… properties
					// through FillFromPostalAddress6_1.
					_OriginalTransactionReference = FillFromPostalAddress6(_OriginalTransactionReference, _PartyIdentification32.PstlAdr);
					_OriginalTransactionReference = FillFromParty6Choice_4(_OriginalTransactionReference, _PartyIdentification32.Id);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32_4() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32_4 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Copies the country and address lines of the debtor's postal address. Other address parts
		/// in the XML are not carried over.
		/// </summary>
		private IOriginalTransactionReference FillFromPostalAddress6(IOriginalTransactionReference _OriginalTransactionReference, PostalAddress6 _PostalAddress6)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPostalAddress6 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PostalAddress6 != null)
				{
					_OriginalTransactionReference.PostalAddressCountry = _PostalAddress6.Ctry;
					if (_PostalAddress6.AdrLine != null)
					{
						// ToArray makes a new array, so the reference keeps its own copy of the
						// lines. A missing AdrLine list leaves AddressLine unchanged instead of
						// setting an empty array.
						_OriginalTransactionReference.AddressLine = _PostalAddress6.AdrLine.ToArray();
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPostalAddress6() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPostalAddress6 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Debtor identification dispatch. Organisations get "PJ", the BIC or BEI and an
		/// OtherInformationV7 object. Persons get "PF", a birth-detail object and an other-id
		/// object. Any other item type leaves all debtor identification fields unset.
		/// </summary>
		private IOriginalTransactionReference FillFromParty6Choice_4(IOriginalTransactionReference _OriginalTransactionReference, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice_4 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					if (_Party6Choice.Item.GetType() == typeof(OrganisationIdentification4))
					{
						OrganisationIdentification4 organisationIdentification = (OrganisationIdentification4)_Party6Choice.Item;
						_OriginalTransactionReference.DebtorIdentification = "PJ";
						_OriginalTransactionReference.DebtorBIC = organisationIdentification.BICOrBEI;
						_OriginalTransactionReference.DebtorOrganisationOtherInfo = OtherInformationV7.FillFromGenericOrganisationIdentification1List(organisationIdentification.Othr);
					}
					else if (_Party6Choice.Item.GetType() == typeof(PersonIdentification5))
					{
						PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
						_OriginalTransactionReference.DebtorIdentification = "PF";
						_OriginalTransactionReference.DebtorDateAndPlaceOfBirth = DateAndPlaceOfBirthV7.FillFromDtAndPlcOfBirth(personIdentification.DtAndPlcOfBirth);
						_OriginalTransactionReference.DebtorPrivateIdentificationOtherInfo = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice_4() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice_4 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the debtor account by passing its Id choice on. Other account details such as
		/// currency are not copied.
		/// </summary>
		private IOriginalTransactionReference FillFromCashAccount16(IOriginalTransactionReference _OriginalTransactionReference, CashAccount16 _CashAccount16)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromCashAccount16 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_CashAccount16 != null)
				{
					_OriginalTransactionReference = FillFromAccountIdentification4Choice(_OriginalTransactionReference, _CashAccount16.Id);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromCashAccount16() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromCashAccount16 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Stores the account identifier in CreditorAccountIBAN via ToString on whatever item the
		/// choice holds. For an IBAN string this is the IBAN itself.
		/// </summary>
		private IOriginalTransactionReference FillFromAccountIdentification4Choice(IOriginalTransactionReference _OriginalTransactionReference, AccountIdentification4Choice _AccountIdentification4Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromAccountIdentification4Choice to IOriginalTransactionReference").ToString(), "SEPA");
				if (_AccountIdentification4Choice != null)
				{
					_OriginalTransactionReference.CreditorAccountIBAN = _AccountIdentification4Choice.Item.ToString();
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromAccountIdentification4Choice() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromAccountIdentification4Choice to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Shared by the group header and both transaction agents. It turns an agent into its BIC
		/// string and returns string.Empty when the agent is absent.
		/// </summary>
		private string FillFromBranchAndFinancialInstitutionIdentification4BIC(BranchAndFinancialInstitutionIdentification4 _BranchAndFinancialInstitutionIdentification4)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromBranchAndFinancialInstitutionIdentification4BIC to IOriginalTransactionReference").ToString(), "SEPA");
				if (_BranchAndFinancialInstitutionIdentification4 != null)
				{
					return FillFromFinancialInstitutionIdentification7(_BranchAndFinancialInstitutionIdentification4.FinInstnId);
				}
				// The empty string lets callers assign the result straight to string properties
				// and tell "no agent" apart from "agent without BIC", which yields null.
				return string.Empty;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromBranchAndFinancialInstitutionIdentification4BIC() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromBranchAndFinancialInstitutionIdentification4BIC to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Returns the BIC of the institution, or string.Empty when the institution block is
		/// missing. Other institution identifiers are ignored.
		/// </summary>
		private string FillFromFinancialInstitutionIdentification7(FinancialInstitutionIdentification7 _FinancialInstitutionIdentification7)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromFinancialInstitutionIdentification7 to string").ToString(), "SEPA");
				if (_FinancialInstitutionIdentification7 != null)
				{
					return _FinancialInstitutionIdentification7.BIC;
				}
				return string.Empty;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromFinancialInstitutionIdentification7() to string");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromFinancialInstitutionIdentification7 to string").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the creditor. Only the name and postal address are copied; the creditor's Id choice
		/// is not read here.
		/// </summary>
		private IOriginalTransactionReference FillFromPartyIdentification32_5(IOriginalTransactionReference _OriginalTransactionReference, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32_5 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_OriginalTransactionReference.CreditorName = _PartyIdentification32.Nm;
					_OriginalTransactionReference = FillFromPostalAddress6_1(_OriginalTransactionReference, _PartyIdentification32.PstlAdr);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32_5() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32_5 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Creditor version of the postal address mapper. It writes CreditorPostalAddressCountry
		/// and a copied array of address lines, and leaves the lines unchanged when AdrLine is
		/// null.
		/// </summary>
		private IOriginalTransactionReference FillFromPostalAddress6_1(IOriginalTransactionReference _OriginalTransactionReference, PostalAddress6 _PostalAddress6)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPostalAddress6_1 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PostalAddress6 != null)
				{
					_OriginalTransactionReference.CreditorPostalAddressCountry = _PostalAddress6.Ctry;
					if (_PostalAddress6.AdrLine != null)
					{
						_OriginalTransactionReference.CreditorPostalAddressLine = _PostalAddress6.AdrLine.ToArray();
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPostalAddress6_1() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPostalAddress6_1 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Maps the ultimate creditor's name and then its identification through
		/// FillFromParty6Choice_5.
		/// </summary>
		private IOriginalTransactionReference FillFromPartyIdentification32_6(IOriginalTransactionReference _OriginalTransactionReference, PartyIdentification32 _PartyIdentification32)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromPartyIdentification32_6 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_PartyIdentification32 != null)
				{
					_OriginalTransactionReference.UltimateCreditorName = _PartyIdentification32.Nm;
					_OriginalTransactionReference = FillFromParty6Choice_5(_OriginalTransactionReference, _PartyIdentification32.Id);
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromPartyIdentification32_6() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromPartyIdentification32_6 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}

		/// <summary>
		/// Ultimate creditor dispatch, parallel to the debtor version. It sets the "PJ" or "PF"
		/// marker, the BIC or BEI, the birth details and the other-id objects in the
		/// UltimateCreditor… and UltCreditor… properties.
		/// </summary>
		private IOriginalTransactionReference FillFromParty6Choice_5(IOriginalTransactionReference _OriginalTransactionReference, Party6Choice _Party6Choice)
		{
			try
			{
				Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("FillFromParty6Choice_5 to IOriginalTransactionReference").ToString(), "SEPA");
				if (_Party6Choice != null && _Party6Choice.Item != null)
				{
					if (_Party6Choice.Item.GetType() == typeof(OrganisationIdentification4))
					{
						OrganisationIdentification4 organisationIdentification = (OrganisationIdentification4)_Party6Choice.Item;
						_OriginalTransactionReference.UltimateCreditorIdentification = "PJ";
						_OriginalTransactionReference.UltimateCreditorBIC = organisationIdentification.BICOrBEI;
						_OriginalTransactionReference.UltimateCreditorOrgOtherInfo = OtherInformationV7.FillFromGenericOrganisationIdentification1List(organisationIdentification.Othr);
					}
					else if (_Party6Choice.Item.GetType() == typeof(PersonIdentification5))
					{
						PersonIdentification5 personIdentification = (PersonIdentification5)_Party6Choice.Item;
						_OriginalTransactionReference.UltimateCreditorIdentification = "PF";
						_OriginalTransactionReference.UltCreditorDtAndPlOfBirth = DateAndPlaceOfBirthV7.FillFromDtAndPlcOfBirth(personIdentification.DtAndPlcOfBirth);
						_OriginalTransactionReference.UltimateCreditorPrvOtherInfo = OtherInformationV7.FillFromGenericPersonIdentification1List(personIdentification.Othr);
					}
				}
				return _OriginalTransactionReference;
			}
			catch (Exception exception)
			{
				Logging.Error(exception, "FillFromParty6Choice_5() to IOriginalTransactionReference");
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("FillFromParty6Choice_5 to IOriginalTransactionReference").ToString(), "SEPA");
			}
		}
	}
}
