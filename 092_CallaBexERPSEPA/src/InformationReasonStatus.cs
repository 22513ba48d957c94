/*
 * Holds the originator, BIC, identification details and reason code of one status reason entry.
 * Non-empty strings pass through Common.DecodeString each time they are read, while null or empty
 * strings are returned as stored. Nested identification and birth-data objects are created on
 * first read, so their getters never return null.
 */
using CallaBex.ERP.SEPA;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
	[ComVisible(false)]
	public class InformationReasonStatus : IInformationReasonStatus
	{
		#region Variables
		/// <summary>
		/// String fields keep exactly what the setter received; decoding happens only in the
		/// getters.
		/// </summary>
		private string _TransactionInformationOriginatorName;
		private string _TransactionInformationOriginatorIdentification;
		private string _TransactionInformationBIC;
		private IOtherInformation _OrganisationIdentificationOtherInfo;
		private IDateAndPlaceOfBirth _TransactionDateAndPlaceOfBirth;
		private IOtherInformation _PrivateIdentificationOtherInfo;
		private string _TransactionInformationReasonCode;
		#endregion
		#region Properties
		public string TransactionInformationOriginatorName
		{
			// A null or empty value is returned unchanged without calling Common.DecodeString; any
			// other value is decoded again on every read.
			get { if (string.IsNullOrEmpty(_TransactionInformationOriginatorName) == true) { return this._TransactionInformationOriginatorName; } else { return Common.DecodeString(this._TransactionInformationOriginatorName); } }
			set { this._TransactionInformationOriginatorName = value; }
		}
		public string TransactionInformationOriginatorIdentification
		{
			get { if (string.IsNullOrEmpty(_TransactionInformationOriginatorIdentification) == true) { return this._TransactionInformationOriginatorIdentification; } else { return Common.DecodeString(this._TransactionInformationOriginatorIdentification); } }
			set { this._TransactionInformationOriginatorIdentification = value; }
		}
		public string TransactionInformationBIC
		{
			get { if (string.IsNullOrEmpty(_TransactionInformationBIC) == true) { return this._TransactionInformationBIC;} else { return Common.DecodeString(this._TransactionInformationBIC); } }
			set { this._TransactionInformationBIC = value; }
		}
		public IOtherInformation OrganisationIdentificationOtherInfo
		{
			// Creates and stores an empty OtherInformation on first read. If null is assigned, the
			// next read creates a fresh object.
			get { if (this._OrganisationIdentificationOtherInfo == null) {this._OrganisationIdentificationOtherInfo = new OtherInformation(); } return this._OrganisationIdentificationOtherInfo; }
			set { this._OrganisationIdentificationOtherInfo = value; }
		}
		public IDateAndPlaceOfBirth TransactionDateAndPlaceOfBirth
		{
			// Lazily created like the other nested objects, so callers can fill in birth data
			// without constructing it first.
			get { if (this._TransactionDateAndPlaceOfBirth == null) {this._TransactionDateAndPlaceOfBirth = new DateAndPlaceOfBirth(); } return this._TransactionDateAndPlaceOfBirth; }
			set { this._TransactionDateAndPlaceOfBirth = value; }
		}
		public IOtherInformation PrivateIdentificationOtherInfo
		{
			get { if (this._PrivateIdentificationOtherInfo == null) {this._PrivateIdentificationOtherInfo = new OtherInformation(); } return this._PrivateIdentificationOtherInfo; }
			set { this._PrivateIdentificationOtherInfo = value; }
		}
		public string TransactionInformationReasonCode
		{
			// Follows the same rule as the other strings: empty values come back as stored, other
			// values are decoded on each read.
			get { if (string.IsNullOrEmpty(_TransactionInformationReasonCode) == true) { return this._TransactionInformationReasonCode;} else { return Common.DecodeString(this._TransactionInformationReasonCode); } }
			set { this._TransactionInformationReasonCode = value; }
		}
		#endregion
	}
}
