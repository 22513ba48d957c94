/*
 * Carries the details of one original transaction: amount, collection date, mandate data,
 * remittance fields, and the names, identifications, BICs, addresses and accounts of the debtor,
 * creditor, their agents and the ultimate parties. Every string getter returns null or empty
 * values as stored and passes any other value through Common.DecodeString on each read. Nested
 * OtherInformation and DateAndPlaceOfBirth objects are created on first read, so those getters
 * never return null. The two address-line arrays are also filled on first read, but with different
 * default sizes. Decimal, DateTime and bool values are returned exactly as set.
 */
using CallaBex.ERP.SEPA;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
	[ComVisible(false)]
	public class OriginalTransactionReference : IOriginalTransactionReference
	{
		#region Variables
		/// <summary>
		/// A decimal field, so it is 0 when never set.
		/// </summary>
		private decimal _TransactionInstructedAmount;
		/// <summary>
		/// A DateTime field, so it reads DateTime.MinValue when never set.
		/// </summary>
		private System.DateTime _RequestedCollectionDate;
		/// <summary>
		/// Stays null until its property is first read or set; the getter creates the object on
		/// demand.
		/// </summary>
		private IOtherInformation _CreditorPrivateOtherInfo;
		private string _ServiceLevelCode;
		private string _LocalInstrumentCode;
		private string _SequenceType;
		private string _CategoryPurposeCode;
		private string _CategoryPurposeOwner;
		private string _MandateIdentification;
		/// <summary>
		/// Like the collection date, it reads DateTime.MinValue until assigned.
		/// </summary>
		private System.DateTime _DateOfSignature;
		/// <summary>
		/// False unless set; the class never derives it from other fields.
		/// </summary>
		private bool _AmendmentIndicator;
		private string _OriginalMandateIdentification;
		private IOtherInformation _OriginalCreditorPrivateOtherInf;
		private string _ElectronicSignature;
		private string _Unstructured;
		private string _CodeOrOwnerCode;
		private string _StructuredIssuer;
		private string _Reference;
		private string _UltimateDebtorName;
		private string _UltimateDebtorIdentification;
		private string _UltimateDebtorBIC;
		private IOtherInformation _UltimateDebtorOrgOtherInfo;
		private IDateAndPlaceOfBirth _UltimateDebtorDtAndPlOfBirth;
		private IOtherInformation _UltimateDebtorPrvOtherInfo;
		private string _DebtorName;
		private string _PostalAddressCountry;
		/// <summary>
		/// A null value is replaced with a two-element array the first time AddressLine is read.
		/// </summary>
		private string[] _AddressLine;
		private string _DebtorIdentification;
		private string _DebtorBIC;
		private IOtherInformation _DebtorOrganisationOtherInfo;
		private IDateAndPlaceOfBirth _DebtorDateAndPlaceOfBirth;
		private IOtherInformation _DebtorPrivateIdentificationOtherInfo;
		private string _DebtorAccountIBAN;
		private string _DebtorAgentBIC;
		private string _CreditorAgent;
		private string _FinancialInstitutionIdentificationBIC;
		private string _CreditorName;
		private string _CreditorPostalAddressCountry;
		/// <summary>
		/// A null value is replaced with an empty array the first time CreditorPostalAddressLine is
		/// read, unlike the two-element default used for the debtor address.
		/// </summary>
		private string[] _CreditorPostalAddressLine;
		private string _CreditorAccountIBAN;
		private string _UltimateCreditorName;
		private string _UltimateCreditorIdentification;
		private string _UltimateCreditorBIC;
		private IOtherInformation _UltimateCreditorOrgOtherInfo;
		private IDateAndPlaceOfBirth _UltCreditorDtAndPlOfBirth;
		private IOtherInformation _UltimateCreditorPrvOtherInfo;
		#endregion
		#region Properties
		public decimal TransactionInstructedAmount
		{
			// Returned as stored; no decoding or rounding is applied to the amount.
			get { return this._TransactionInstructedAmount; }
			set { this._TransactionInstructedAmount = value; }
		}
		public System.DateTime RequestedCollectionDate
		{
			// Returned unchanged, with no time zone or date-only adjustment.
			get { return this._RequestedCollectionDate; }
			set { this._RequestedCollectionDate = value; }
		}
		public IOtherInformation CreditorPrivateOtherInfo
		{
			// The first read creates and keeps an empty OtherInformation, so changes made through
			// the returned object stay on this instance.
			get { if (this._CreditorPrivateOtherInfo == null) {this._CreditorPrivateOtherInfo = new OtherInformation(); } return this._CreditorPrivateOtherInfo; }
			set { this._CreditorPrivateOtherInfo = value; }
		}
		public string ServiceLevelCode
		{
			// Applies the shared string rule: an empty code comes back as stored, and any other
			// code is decoded on every read.
			get { if (string.IsNullOrEmpty(_ServiceLevelCode) == true) { return this._ServiceLevelCode;} else { return Common.DecodeString(this._ServiceLevelCode); } }
			set { this._ServiceLevelCode = value; }
		}
		public string LocalInstrumentCode
		{
			get { if (string.IsNullOrEmpty(_LocalInstrumentCode) == true) { return this._LocalInstrumentCode;} else { return Common.DecodeString(this._LocalInstrumentCode); } }
			set { this._LocalInstrumentCode = value; }
		}
		public string SequenceType
		{
			get { if (string.IsNullOrEmpty(_SequenceType) == true) { return this._SequenceType;} else { return Common.DecodeString(this._SequenceType); } }
			set { this._SequenceType = value; }
		}
		public string CategoryPurposeCode
		{
			// Decoded on each read like the other codes; the setter stores the raw value.
			get { if (string.IsNullOrEmpty(_CategoryPurposeCode) == true) { return this._CategoryPurposeCode;} else { return Common.DecodeString(this._CategoryPurposeCode); } }
			set { this._CategoryPurposeCode = value; }
		}
		public string CategoryPurposeOwner
		{
			get { if (string.IsNullOrEmpty(_CategoryPurposeOwner) == true) { return this._CategoryPurposeOwner; } else { return Common.DecodeString(this._CategoryPurposeOwner); } }
			set { this._CategoryPurposeOwner = value; }
		}
		public string MandateIdentification
		{
			// The mandate identification is decoded on read; null or "" is returned without
			// calling the decoder.
			get { if (string.IsNullOrEmpty(_MandateIdentification) == true) { return this._MandateIdentification; } else { return Common.DecodeString(this._MandateIdentification); } }
			set { this._MandateIdentification = value; }
		}
		public System.DateTime DateOfSignature
		{
			// Returned exactly as set; DateTime.MinValue means it was never assigned.
			get { return this._DateOfSignature; }
			set { this._DateOfSignature = value; }
		}
		public bool AmendmentIndicator
		{
			// A plain flag that is stored and returned with no link to the original mandate
			// fields.
			get { return this._AmendmentIndicator; }
			set { this._AmendmentIndicator = value; }
		}
		public string OriginalMandateIdentification
		{
			// Follows the same decode-on-read rule as MandateIdentification.
			get { if (string.IsNullOrEmpty(_OriginalMandateIdentification) == true) { return this._OriginalMandateIdentification; } else { return Common.DecodeString(this._OriginalMandateIdentification); } }
			set { this._OriginalMandateIdentification = value; }
		}
		public IOtherInformation OriginalCreditorPrivateOtherInf
		{
			// Lazily created, so reading it on a new instance gives an empty object rather than
			// null.
			get { if (this._OriginalCreditorPrivateOtherInf == null) {this._OriginalCreditorPrivateOtherInf = new OtherInformation(); } return this._OriginalCreditorPrivateOtherInf; }
			set { this._OriginalCreditorPrivateOtherInf = value; }
		}
		public string ElectronicSignature
		{
			// Decoded on every read when not empty.
			get { if (string.IsNullOrEmpty(_ElectronicSignature) == true) { return this._ElectronicSignature;} else { return Common.DecodeString(this._ElectronicSignature); } }
			set { this._ElectronicSignature = value; }
		}
		public string Unstructured
		{
			// Uses the same decode-on-read rule as the other remittance strings.
			get { if (string.IsNullOrEmpty(_Unstructured) == true) { return this._Unstructured;} else { return Common.DecodeString(this._Unstructured); } }
			set { this._Unstructured = value; }
		}
		public string CodeOrOwnerCode
		{
			get { if (string.IsNullOrEmpty(_CodeOrOwnerCode) == true) { return this._CodeOrOwnerCode;} else { return Common.DecodeString(this._CodeOrOwnerCode); } }
			set { this._CodeOrOwnerCode = value; }
		}
		public string StructuredIssuer
		{
			get { if (string.IsNullOrEmpty(_StructuredIssuer) == true) { return this._StructuredIssuer; } else { return Common.DecodeString(this._StructuredIssuer); } }
			set { this._StructuredIssuer = value; }
		}
		public string Reference
		{
			get { if (string.IsNullOrEmpty(_Reference) == true) { return this._Reference;} else { return Common.DecodeString(this._Reference); } }
			set { this._Reference = value; }
		}
		public string UltimateDebtorName
		{
			// Names are decoded on read; an empty name is returned as stored.
			get { if (string.IsNullOrEmpty(_UltimateDebtorName) == true) { return this._UltimateDebtorName;} else { return Common.DecodeString(this._UltimateDebtorName); } }
			set { this._UltimateDebtorName = value; }
		}
		public string UltimateDebtorIdentification
		{
			get { if (string.IsNullOrEmpty(_UltimateDebtorIdentification) == true) { return this._UltimateDebtorIdentification;} else { return Common.DecodeString(this._UltimateDebtorIdentification); } }
			set { this._UltimateDebtorIdentification = value; }
		}
		public string UltimateDebtorBIC
		{
			get { if (string.IsNullOrEmpty(_UltimateDebtorBIC) == true) { return this._UltimateDebtorBIC;} else { return Common.DecodeString(this._UltimateDebtorBIC); } }
			set { this._UltimateDebtorBIC = value; }
		}
		public IOtherInformation UltimateDebtorOrgOtherInfo
		{
			// Created on first read and kept, so repeated reads return the same object.
			get { if (this._UltimateDebtorOrgOtherInfo == null) {this._UltimateDebtorOrgOtherInfo = new OtherInformation(); } return this._UltimateDebtorOrgOtherInfo; }
			set { this._UltimateDebtorOrgOtherInfo = value; }
		}
		public IDateAndPlaceOfBirth UltimateDebtorDtAndPlOfBirth
		{
			// Created on first read, like the other nested objects.
			get { if (this._UltimateDebtorDtAndPlOfBirth == null) {this._UltimateDebtorDtAndPlOfBirth = new DateAndPlaceOfBirth(); } return this._UltimateDebtorDtAndPlOfBirth; }
			set { this._UltimateDebtorDtAndPlOfBirth = value; }
		}
		public IOtherInformation UltimateDebtorPrvOtherInfo
		{
			// The private-identification object is created separately from the organisation one,
			// so both can exist on the same party.
			get { if (this._UltimateDebtorPrvOtherInfo == null) {this._UltimateDebtorPrvOtherInfo = new OtherInformation(); } return this._UltimateDebtorPrvOtherInfo; }
			set { this._UltimateDebtorPrvOtherInfo = value; }
		}
		public string DebtorName
		{
			// Follows the same rule: null or "" is returned unchanged, and any other value is
			// decoded.
			get { if (string.IsNullOrEmpty(_DebtorName) == true) { return this._DebtorName; } else { return Common.DecodeString(this._DebtorName); } }
			set { this._DebtorName = value; }
		}
		public string PostalAddressCountry
		{
			get { if (string.IsNullOrEmpty(_PostalAddressCountry) == true) { return this._PostalAddressCountry; } else { return Common.DecodeString(this._PostalAddressCountry); } }
			set { this._PostalAddressCountry = value; }
		}
		public string[] AddressLine
		{
			// On first read a null array becomes a stored two-element array of nulls, and the
			// result of Common.DecodeArrayOfStrings on the stored array is returned. The setter
			// stores the given array as is.
			get { if (this._AddressLine == null) { this._AddressLine = new string[2];} return Common.DecodeArrayOfStrings(this._AddressLine);   }
			set { this._AddressLine = value; }
		}
		/// <summary>
		/// Returns the same value as reading AddressLine, including the two-element default.
		/// </summary>
		public string[] getAddressLine() 
		{
			return this.AddressLine;
		}
		public string DebtorIdentification
		{
			get { if (string.IsNullOrEmpty(_DebtorIdentification) == true) { return this._DebtorIdentification; } else { return Common.DecodeString(this._DebtorIdentification); } }
			set { this._DebtorIdentification = value; }
		}
		public string DebtorBIC
		{
			get { if (string.IsNullOrEmpty(_DebtorBIC) == true) { return this._DebtorBIC;} else { return Common.DecodeString(this._DebtorBIC); } }
			set { this._DebtorBIC = value; }
		}
		public IOtherInformation DebtorOrganisationOtherInfo
		{
			// Lazily created; the debtor's organisation and private objects are separate
			// instances.
			get { if (this._DebtorOrganisationOtherInfo == null) {this._DebtorOrganisationOtherInfo = new OtherInformation(); } return this._DebtorOrganisationOtherInfo; }
			set { this._DebtorOrganisationOtherInfo = value; }
		}
		public IDateAndPlaceOfBirth DebtorDateAndPlaceOfBirth
		{
			// Created on first read, so callers can set birth fields straight away.
			get { if (this._DebtorDateAndPlaceOfBirth == null) {this._DebtorDateAndPlaceOfBirth = new DateAndPlaceOfBirth(); } return this._DebtorDateAndPlaceOfBirth; }
			set { this._DebtorDateAndPlaceOfBirth = value; }
		}
		public IOtherInformation DebtorPrivateIdentificationOtherInfo
		{
			// Created on first read and kept for later reads.
			get { if (this._DebtorPrivateIdentificationOtherInfo == null) {this._DebtorPrivateIdentificationOtherInfo = new OtherInformation(); } return this._DebtorPrivateIdentificationOtherInfo; }
			set { this._DebtorPrivateIdentificationOtherInfo = value; }
		}
		public string DebtorAccountIBAN
		{
			// The IBAN text is decoded on each read when it is not empty; no format check is made.
			get { if (string.IsNullOrEmpty(_DebtorAccountIBAN) == true) { return this._DebtorAccountIBAN; } else { return Common.DecodeString(this._DebtorAccountIBAN); } }
			set { this._DebtorAccountIBAN = value; }
		}
		public string DebtorAgentBIC
		{
			// Decoded on read like the other BIC fields.
			get { if (string.IsNullOrEmpty(_DebtorAgentBIC) == true) { return this._DebtorAgentBIC;} else { return Common.DecodeString(this._DebtorAgentBIC); } }
			set { this._DebtorAgentBIC = value; }
		}
		public string CreditorAgent
		{
			// A plain string, decoded on each read when it is not empty.
			get { if (string.IsNullOrEmpty(_CreditorAgent) == true) { return this._CreditorAgent; } else { return Common.DecodeString(this._CreditorAgent); } }
			set { this._CreditorAgent = value; }
		}
		public string FinancialInstitutionIdentificationBIC
		{
			// Decoded on each read; empty values come back as stored.
			get { if (string.IsNullOrEmpty(_FinancialInstitutionIdentificationBIC) == true) { return this._FinancialInstitutionIdentificationBIC; } else { return Common.DecodeString(this._FinancialInstitutionIdentificationBIC); } }
			set { this._FinancialInstitutionIdentificationBIC = value; }
		}
		public string CreditorName
		{
			get { if (string.IsNullOrEmpty(_CreditorName) == true) { return this._CreditorName;} else { return Common.DecodeString(this._CreditorName); } }
			set { this._CreditorName = value; }
		}
		public string CreditorPostalAddressCountry
		{
			get { if (string.IsNullOrEmpty(_CreditorPostalAddressCountry) == true) { return this._CreditorPostalAddressCountry;} else { return Common.DecodeString(this._CreditorPostalAddressCountry); } }
			set { this._CreditorPostalAddressCountry = value; }
		}
		public string[] CreditorPostalAddressLine
		{
			// On first read a null array becomes an empty array, so the decoded result has no
			// elements until lines are assigned. The setter stores the given array unchanged.
			get { if (this._CreditorPostalAddressLine == null) { this._CreditorPostalAddressLine = new string[0];} return Common.DecodeArrayOfStrings(this._CreditorPostalAddressLine);   }
			set { this._CreditorPostalAddressLine = value; }
		}
		public string[] getCreditorPostalAddressLine() 
		{
			// Returns the same value as the CreditorPostalAddressLine getter, including its empty
			// default.
			return this.CreditorPostalAddressLine;
		}
		public string CreditorAccountIBAN
		{
			get { if (string.IsNullOrEmpty(_CreditorAccountIBAN) == true) { return this._CreditorAccountIBAN; } else { return Common.DecodeString(this._CreditorAccountIBAN); } }
			// Uses the same decode-on-read rule as DebtorAccountIBAN.
			set { this._CreditorAccountIBAN = value; }
		}
		public string UltimateCreditorName
		{
			get { if (string.IsNullOrEmpty(_UltimateCreditorName) == true) { return this._UltimateCreditorName;} else { return Common.DecodeString(this._UltimateCreditorName); } }
			set { this._UltimateCreditorName = value; }
		}
		public string UltimateCreditorIdentification
		{
			get { if (string.IsNullOrEmpty(_UltimateCreditorIdentification) == true) { return this._UltimateCreditorIdentification;} else { return Common.DecodeString(this._UltimateCreditorIdentification); } }
			set { this._UltimateCreditorIdentification = value; }
		}
		public string UltimateCreditorBIC
		{
			get { if (string.IsNullOrEmpty(_UltimateCreditorBIC) == true) { return this._UltimateCreditorBIC;} else { return Common.DecodeString(this._UltimateCreditorBIC); } }
			set { this._UltimateCreditorBIC = value; }
		}
		public IOtherInformation UltimateCreditorOrgOtherInfo
		{
			// Lazily created; the getter never returns null.
			get { if (this._UltimateCreditorOrgOtherInfo == null) {this._UltimateCreditorOrgOtherInfo = new OtherInformation(); } return this._UltimateCreditorOrgOtherInfo; }
			set { this._UltimateCreditorOrgOtherInfo = value; }
		}
		public IDateAndPlaceOfBirth UltCreditorDtAndPlOfBirth
		{
			// Created on first read and kept for later reads.
			get { if (this._UltCreditorDtAndPlOfBirth == null) {this._UltCreditorDtAndPlOfBirth = new DateAndPlaceOfBirth(); } return this._UltCreditorDtAndPlOfBirth; }
			set { this._UltCreditorDtAndPlOfBirth = value; }
		}
		public IOtherInformation UltimateCreditorPrvOtherInfo
		{
			// Lazily created separately from UltimateCreditorOrgOtherInfo.
			get { if (this._UltimateCreditorPrvOtherInfo == null) {this._UltimateCreditorPrvOtherInfo = new OtherInformation(); } return this._UltimateCreditorPrvOtherInfo; }
			set { this._UltimateCreditorPrvOtherInfo = value; }
		}
		#endregion
	}
}
