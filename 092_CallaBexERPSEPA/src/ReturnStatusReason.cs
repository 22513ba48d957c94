/*
 * Carries one reason attached to a returned status: an originator's name, identification and BIC,
 * organisation and private other-information objects, a date and place of birth, and a reason
 * code. The string properties keep the assigned value and decode it through Common.DecodeString on
 * each read, leaving null and empty untouched. The three nested objects are created empty on first
 * read, so their getters never yield null, even after null is assigned.
 */
namespace CallaBex.ERP.SEPA
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ReturnStatusReason : IReturnStatusReason
	{
		private string _OriginatorReasonStatusName;
		private string _OriginatorReasonIdentification;
		private string _OriginatorReasonBIC;
		private IOtherInformation _OriginatorOrganisationOtherInfo;
		private IDateAndPlaceOfBirth _OriginatorDateAndPlaceOfBirth;
		private IOtherInformation _OriginatorPrivateIdOtherInfo;
		private string _ReasonCode;
		#pragma warning disable CS1591
public string OriginatorReasonStatusName
#pragma warning restore CS1591
{
			get
			{
				// Decoding runs on every read and the result is not cached, so the field always
				// keeps the value as assigned.
				if (string.IsNullOrEmpty(_OriginatorReasonStatusName)) return _OriginatorReasonStatusName;
				return Common.DecodeString(_OriginatorReasonStatusName);
			}
			set
			{
				_OriginatorReasonStatusName = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorReasonIdentification
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorReasonIdentification)) return _OriginatorReasonIdentification;
				return Common.DecodeString(_OriginatorReasonIdentification);
			}
			set
			{
				_OriginatorReasonIdentification = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorReasonBIC
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorReasonBIC)) return _OriginatorReasonBIC;
				return Common.DecodeString(_OriginatorReasonBIC);
			}
			set
			{
				_OriginatorReasonBIC = value;
			}
		}
		#pragma warning disable CS1591
public IOtherInformation OriginatorOrganisationOtherInfo
#pragma warning restore CS1591
{
			get
			{
				// Assigning null does not clear this for good, because the next read replaces it
				// with a new empty OtherInformation.
				if (_OriginatorOrganisationOtherInfo == null) _OriginatorOrganisationOtherInfo = new OtherInformation();
				return _OriginatorOrganisationOtherInfo;
			}
			set
			{
				_OriginatorOrganisationOtherInfo = value;
			}
		}
		#pragma warning disable CS1591
public IDateAndPlaceOfBirth OriginatorDateAndPlaceOfBirth
#pragma warning restore CS1591
{
			get
			{
				// Example: a fresh instance read twice returns the same DateAndPlaceOfBirth
				// object, because the first read stores it in the field.
				if (_OriginatorDateAndPlaceOfBirth == null) _OriginatorDateAndPlaceOfBirth = new DateAndPlaceOfBirth();
				return _OriginatorDateAndPlaceOfBirth;
			}
			set
			{
				_OriginatorDateAndPlaceOfBirth = value;
			}
		}
		#pragma warning disable CS1591
public IOtherInformation OriginatorPrivateIdOtherInfo
#pragma warning restore CS1591
{
			get
			{
				if (_OriginatorPrivateIdOtherInfo == null) _OriginatorPrivateIdOtherInfo = new OtherInformation();
				return _OriginatorPrivateIdOtherInfo;
			}
			set
			{
				_OriginatorPrivateIdOtherInfo = value;
			}
		}
		#pragma warning disable CS1591
public string ReasonCode
#pragma warning restore CS1591
{
			get
			{
				// An empty code comes back exactly as set, so null and an empty string stay
				// distinguishable to callers.
				if (string.IsNullOrEmpty(_ReasonCode)) return _ReasonCode;
				return Common.DecodeString(_ReasonCode);
			}
			set
			{
				_ReasonCode = value;
			}
		}
		#pragma warning disable CS1591
public ReturnStatusReason() { }
#pragma warning restore CS1591
}

}
