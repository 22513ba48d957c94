/*
 * Holds the status of one original payment information block: its identification, transaction
 * count, control sum and status, plus lists of status reasons and per-transaction statuses.
 * Non-empty strings pass through Common.DecodeString on each read, while null or empty strings are
 * returned as stored. Both lists are created on first read, and each has an array property that
 * copies to or from it.
 */
using System.Collections.Generic;
using CallaBex.ERP.SEPA;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
	[ComVisible(false)]
	public class OriginalPaymentInformationAndStatus : IOriginalPaymentInformationAndStatus
	{
		#region Variables
		private string _OriginalPaymentInformationIdentification;
		private string _OriginalNumberOfTransactions;
		/// <summary>
		/// Returned as stored, with no decoding; it reads 0 if never set.
		/// </summary>
		private decimal _OriginalControlSum;
		private string _PaymentInformationStatus;
		private List<IInformationReasonStatus> _InformationReasonStatusList;
		private List<ITransactionInformationAndStatus> _TransactionInformationAndStatusList;
		#endregion
		#region Properties
		public string OriginalPaymentInformationIdentification
		{
			// An empty or null identification is returned as is; any other value is decoded on
			// every read.
			get { if (string.IsNullOrEmpty(_OriginalPaymentInformationIdentification) == true) { return this._OriginalPaymentInformationIdentification; } else { return Common.DecodeString(this._OriginalPaymentInformationIdentification); } }
			set { this._OriginalPaymentInformationIdentification = value; }
		}
		public string OriginalNumberOfTransactions
		{
			get { if (string.IsNullOrEmpty(_OriginalNumberOfTransactions) == true) { return this._OriginalNumberOfTransactions; } else { return Common.DecodeString(this._OriginalNumberOfTransactions); } }
			set { this._OriginalNumberOfTransactions = value; }
		}
		public decimal OriginalControlSum
		{
			get { return this._OriginalControlSum; }
			set { this._OriginalControlSum = value; }
		}
		public string PaymentInformationStatus
		{
			get { if (string.IsNullOrEmpty(_PaymentInformationStatus) == true) { return this._PaymentInformationStatus;} else { return Common.DecodeString(this._PaymentInformationStatus); } }
			set { this._PaymentInformationStatus = value; }
		}
		public System.Collections.Generic.List<IInformationReasonStatus> InformationReasonStatusList
		{
			// Created empty on first read, so the getter never returns null, even after null has
			// been assigned.
			get { if (this._InformationReasonStatusList == null) { this._InformationReasonStatusList = new System.Collections.Generic.List<IInformationReasonStatus>(); } return this._InformationReasonStatusList; }
			set { this._InformationReasonStatusList = value; }
		}
		public IInformationReasonStatus[] InformationReasonStatusArray
		{
			// The array is a copy; adding to it does not add to the list.
			get { return this.InformationReasonStatusList.ToArray(); }
			// Replaces the list with a new one built from the array; a null array throws
			// ArgumentNullException from the List constructor.
			set { this.InformationReasonStatusList = new List<IInformationReasonStatus>(value); }
		}
		public System.Collections.Generic.List<ITransactionInformationAndStatus> TransactionInformationAndStatusList
		{
			// Lazily created in the same way as the status reason list, and independent of it.
			get { if (this._TransactionInformationAndStatusList == null) { this._TransactionInformationAndStatusList = new System.Collections.Generic.List<ITransactionInformationAndStatus>(); } return this._TransactionInformationAndStatusList; }
			set { this._TransactionInformationAndStatusList = value; }
		}
		public ITransactionInformationAndStatus[] TransactionInformationAndStatusArray
		{
			get { return this.TransactionInformationAndStatusList.ToArray(); }
			// Copies the array into a new list, so later changes to the array are not seen.
			set { this.TransactionInformationAndStatusList = new List<ITransactionInformationAndStatus>(value); }
		}
		#endregion
	}
}
