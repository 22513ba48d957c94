/*
 * Stores originator details and a reason code for a status as flat values rather than nested
 * objects. These cover the name, identification and BIC, several other-identification and scheme
 * fields, issuers, and a birth date with birth province, city and country. Each string property
 * stores the assigned value unchanged; when read, it returns null or empty as stored and any other
 * value after Common.DecodeString. The birth date is a plain DateTime that is not decoded, and no
 * property depends on another, so they can be set in any order.
 */
namespace CallaBex.ERP.SEPA
{
	using System;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class StatusReasonInformation : IStatusReasonInformation
	{
		private string _OriginatorName;
		private string _OriginatorIdentification;
		private string _OriginatorBIC;
		private string _OriginatorOtherIdentification;
		private string _OriginatorOtherCode;
		private string _OriginatorOtherPropietary;
		private string _OriginatorOtherIssuer;
		/// <summary>
		/// Being a value type, this is never null; when unset it reads as DateTime.MinValue.
		/// </summary>
		private System.DateTime _OriginatorBithDate;
		private string _OriginatorBirthProvince;
		private string _OriginatorBirthCity;
		private string _OriginatorBirthCountry;
		private string _OriginatorPrivateIdentification;
		private string _OriginatorOtherSchemaCode;
		private string _OriginatorOtherSchemaPropietary;
		private string _OriginatorOtherPrivateIssuer;
		private string _ReasonCode;
		#pragma warning disable CS1591
public string OriginatorName
#pragma warning restore CS1591
{
			get
			{
				// Returning early for null or empty keeps Common.DecodeString from being called
				// with nothing to decode and hands null back unchanged.
				if (string.IsNullOrEmpty(_OriginatorName)) return _OriginatorName;
				return Common.DecodeString(_OriginatorName);
			}
			set
			{
				// Setters do no validation or trimming; whatever is assigned, including null, is
				// what the getter later inspects.
				_OriginatorName = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorIdentification
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorIdentification)) return _OriginatorIdentification;
				return Common.DecodeString(_OriginatorIdentification);
			}
			set
			{
				_OriginatorIdentification = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorBIC
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorBIC)) return _OriginatorBIC;
				return Common.DecodeString(_OriginatorBIC);
			}
			set
			{
				_OriginatorBIC = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherIdentification
#pragma warning restore CS1591
{
			get
			{
				// Each other-identification field is independent; setting
				// OriginatorOtherIdentification fills none of OriginatorOtherCode,
				// OriginatorOtherPropietary or OriginatorOtherIssuer.
				if (string.IsNullOrEmpty(_OriginatorOtherIdentification)) return _OriginatorOtherIdentification;
				return Common.DecodeString(_OriginatorOtherIdentification);
			}
			set
			{
				_OriginatorOtherIdentification = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherCode
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorOtherCode)) return _OriginatorOtherCode;
				return Common.DecodeString(_OriginatorOtherCode);
			}
			set
			{
				_OriginatorOtherCode = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherPropietary
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorOtherPropietary)) return _OriginatorOtherPropietary;
				return Common.DecodeString(_OriginatorOtherPropietary);
			}
			set
			{
				_OriginatorOtherPropietary = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherIssuer
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorOtherIssuer)) return _OriginatorOtherIssuer;
				return Common.DecodeString(_OriginatorOtherIssuer);
			}
			set
			{
				_OriginatorOtherIssuer = value;
			}
		}
		#pragma warning disable CS1591
public System.DateTime OriginatorBithDate
#pragma warning restore CS1591
{
			get
			{
				// Returned directly, without the Common.DecodeString step used by the string
				// properties.
				return _OriginatorBithDate;
			}
			set
			{
				_OriginatorBithDate = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorBirthProvince
#pragma warning restore CS1591
{
			get
			{
				// The three birth place fields are read separately, so a partly known place, such
				// as a city without a province, leaves null or empty in the others.
				if (string.IsNullOrEmpty(_OriginatorBirthProvince)) return _OriginatorBirthProvince;
				return Common.DecodeString(_OriginatorBirthProvince);
			}
			set
			{
				_OriginatorBirthProvince = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorBirthCity
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorBirthCity)) return _OriginatorBirthCity;
				return Common.DecodeString(_OriginatorBirthCity);
			}
			set
			{
				_OriginatorBirthCity = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorBirthCountry
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorBirthCountry)) return _OriginatorBirthCountry;
				return Common.DecodeString(_OriginatorBirthCountry);
			}
			set
			{
				_OriginatorBirthCountry = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorPrivateIdentification
#pragma warning restore CS1591
{
			get
			{
				// Private identification has its own scheme code, proprietary and issuer fields,
				// separate from the organisation's other fields above, and each is decoded on read
				// in the same way.
				if (string.IsNullOrEmpty(_OriginatorPrivateIdentification)) return _OriginatorPrivateIdentification;
				return Common.DecodeString(_OriginatorPrivateIdentification);
			}
			set
			{
				_OriginatorPrivateIdentification = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherSchemaCode
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorOtherSchemaCode)) return _OriginatorOtherSchemaCode;
				return Common.DecodeString(_OriginatorOtherSchemaCode);
			}
			set
			{
				_OriginatorOtherSchemaCode = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherSchemaPropietary
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorOtherSchemaPropietary)) return _OriginatorOtherSchemaPropietary;
				return Common.DecodeString(_OriginatorOtherSchemaPropietary);
			}
			set
			{
				_OriginatorOtherSchemaPropietary = value;
			}
		}
		#pragma warning disable CS1591
public string OriginatorOtherPrivateIssuer
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_OriginatorOtherPrivateIssuer)) return _OriginatorOtherPrivateIssuer;
				return Common.DecodeString(_OriginatorOtherPrivateIssuer);
			}
			set
			{
				_OriginatorOtherPrivateIssuer = value;
			}
		}
		#pragma warning disable CS1591
public string ReasonCode
#pragma warning restore CS1591
{
			get
			{
				// A reason code that was never set reads as null, not as an empty string.
				if (string.IsNullOrEmpty(_ReasonCode)) return _ReasonCode;
				return Common.DecodeString(_ReasonCode);
			}
			set
			{
				_ReasonCode = value;
			}
		}
		#pragma warning disable CS1591
/// <summary>
/// Leaves every field at its default: strings are null and the birth date is DateTime.MinValue.
/// </summary>
public StatusReasonInformation() { }
#pragma warning restore CS1591
}
}
