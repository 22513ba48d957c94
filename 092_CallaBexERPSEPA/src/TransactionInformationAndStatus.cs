/*
 * Describes the status of one transaction within a return: status and instruction identifications,
 * an end-to-end identification, a transaction status, a list of return status reasons and an
 * original transaction reference. Most string getters decode non-empty stored values with
 * Common.DecodeString and return null or empty as stored. The reasons list and the reference
 * object are created empty on first read, and the array property copies to and from that list.
 */
namespace CallaBex.ERP.SEPA
{
	using System.Collections.Generic;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class TransactionInformationAndStatus : ITransactionInformationAndStatus
	{
		private string _StatusIdentification;
		private string _InformationOriginalInstruction;
		private string _InformationEndToEndIdentification;
		private string _TransactionStatus;
		private List<IReturnStatusReason> _ReturnStatusReasonList;
		private IOriginalTransactionReference _OriginalTransactionReference;
		#pragma warning disable CS1591
public string StatusIdentification
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_StatusIdentification)) return _StatusIdentification;
				return Common.DecodeString(_StatusIdentification);
			}
			set
			{
				_StatusIdentification = value;
			}
		}
		#pragma warning disable CS1591
public string InformationOriginalInstruction
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_InformationOriginalInstruction)) return _InformationOriginalInstruction;
				return Common.DecodeString(_InformationOriginalInstruction);
			}
			set
			{
				_InformationOriginalInstruction = value;
			}
		}
		#pragma warning disable CS1591
public string InformationEndToEndIdentification
#pragma warning restore CS1591
{
			get
			{
				if (string.IsNullOrEmpty(_InformationEndToEndIdentification)) return _InformationEndToEndIdentification;
				return Common.DecodeString(_InformationEndToEndIdentification);
			}
			set
			{
				_InformationEndToEndIdentification = value;
			}
		}
		#pragma warning disable CS1591
public string TransactionStatus
#pragma warning restore CS1591
{
			get
			{
				// Unlike the other strings, a null status is replaced in the field by string.Empty
				// and then passed to Common.DecodeString. This getter therefore never skips the
				// decode call, and the field is no longer null after the first read.
				if (_TransactionStatus == null) _TransactionStatus = string.Empty;
				return Common.DecodeString(_TransactionStatus);
			}
			set
			{
				_TransactionStatus = value;
			}
		}
		#pragma warning disable CS1591
public List<IReturnStatusReason> ReturnStatusReasonList
#pragma warning restore CS1591
{
			get
			{
				// Created on first read so callers can add reasons at once; the list is returned
				// by reference, so additions change this object.
				if (_ReturnStatusReasonList == null) _ReturnStatusReasonList = new List<IReturnStatusReason>();
				return _ReturnStatusReasonList;
			}
			set
			{
				_ReturnStatusReasonList = value;
			}
		}
		#pragma warning disable CS1591
public IReturnStatusReason[] ReturnStatusReasonArray
#pragma warning restore CS1591
{
			get { return ReturnStatusReasonList.ToArray(); }
			// Replaces the list with a copy of the array; a null array makes the List constructor
			// throw ArgumentNullException.
			set { ReturnStatusReasonList = new List<IReturnStatusReason>(value); }
		}
		#pragma warning disable CS1591
public IOriginalTransactionReference OriginalTransactionReference
#pragma warning restore CS1591
{
			get
			{
				if (_OriginalTransactionReference == null) _OriginalTransactionReference = new OriginalTransactionReference();
				return _OriginalTransactionReference;
			}
			set
			{
				_OriginalTransactionReference = value;
			}
		}
		#pragma warning disable CS1591
public TransactionInformationAndStatus() { }
#pragma warning restore CS1591
}
}
