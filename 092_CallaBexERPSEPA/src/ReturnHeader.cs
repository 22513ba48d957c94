/*
 * Holds the header of a return message: a message identification, a creation timestamp, a root
 * BIC, one original group information object and a list of original payment information and status
 * entries. String setters store the value as given, and the string getters pass each non-empty
 * stored value through Common.DecodeString. The object and list getters create an empty instance
 * on first read, so nested data can be filled without constructing it first.
 */
namespace CallaBex.ERP.SEPA
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Marked not visible to COM, so this class stays out of COM type exposure.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ReturnHeader : IReturnHeader
	{
		private string _MessageIdentification;
		private System.DateTime _DateHourCreation;
		private string _RootBIC;
		private IOriginalGroupInformation _OriginalGroupInformation;
		private List<IOriginalPaymentInformationAndStatus> _OriginalPaymentInformationAndStatusList;
		#pragma warning disable CS1591
public string MessageIdentification
#pragma warning restore CS1591
{
			get
			{
				// Null and empty are returned unchanged, so Common.DecodeString only ever receives
				// a non-empty value.
				if (string.IsNullOrEmpty(_MessageIdentification)) return _MessageIdentification;
				return Common.DecodeString(_MessageIdentification);
			}
			set
			{
				_MessageIdentification = value;
			}
		}
		#pragma warning disable CS1591
public System.DateTime DateHourCreation
#pragma warning restore CS1591
{
			get
			{
				return _DateHourCreation;
			}
			set
			{
				_DateHourCreation = value;
			}
		}
		#pragma warning disable CS1591
public string RootBIC
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_RootBIC)) return _RootBIC;
				return Common.DecodeString(_RootBIC);
			}
			set
			{
				_RootBIC = value;
			}
		}
		#pragma warning disable CS1591
public IOriginalGroupInformation OriginalGroupInformation
#pragma warning restore CS1591
{
			get
			{
				if (_OriginalGroupInformation == null) _OriginalGroupInformation = new OriginalGroupInformation();
				return _OriginalGroupInformation;
			}
			set
			{
				_OriginalGroupInformation = value;
			}
		}
		#pragma warning disable CS1591
public List<IOriginalPaymentInformationAndStatus> OriginalPaymentInformationAndStatusList
#pragma warning restore CS1591
{
			get
			{
				if (_OriginalPaymentInformationAndStatusList == null) _OriginalPaymentInformationAndStatusList = new List<IOriginalPaymentInformationAndStatus>();
				return _OriginalPaymentInformationAndStatusList;
			}
			set
			{
				_OriginalPaymentInformationAndStatusList = value;
			}
		}
		#pragma warning disable CS1591
/// <summary>
/// The getter copies the list into a new array, so replacing array slots does not change the
/// header. The setter builds a new list from the array, throws ArgumentNullException on null, and
/// detaches any list reference obtained earlier.
/// </summary>
public IOriginalPaymentInformationAndStatus[] OriginalPaymentInformationAndStatusArray
#pragma warning restore CS1591
{
			get { return OriginalPaymentInformationAndStatusList.ToArray(); }
			set { OriginalPaymentInformationAndStatusList = new List<IOriginalPaymentInformationAndStatus>(value); }
		}
		#pragma warning disable CS1591
public ReturnHeader() { }
#pragma warning restore CS1591
}

}
