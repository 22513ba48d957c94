/*
 * Holds the original message's identification, name, transaction count, control sum and group
 * status, plus a list of status reason entries. Non-empty strings pass through Common.DecodeString
 * on every read, while null or empty strings are returned as stored. The list is created on first
 * read, and the array property copies to and from that list.
 */
using System.Collections.Generic;
using CallaBex.ERP.SEPA;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
	[ComVisible(false)]
	public class OriginalGroupInformation : IOriginalGroupInformation
	{
		#region Variables
		private string _OriginalMessageIdentification;
		private string _OriginalMessageName;
		private string _OriginalNumberOfTransactions;
		/// <summary>
		/// A plain decimal returned as stored, with no decoding; it reads 0 if never set.
		/// </summary>
		private decimal _OriginalControlSum;
		private string _GroupStatus;
		private List<IStatusReasonInformation> _StatusReasonInformationList;
		#endregion
		#region Properties
		public string OriginalMessageIdentification
		{
			// Null or empty values are returned unchanged; anything else is decoded on each read.
			get { if (string.IsNullOrEmpty(_OriginalMessageIdentification) == true) { return this._OriginalMessageIdentification; } else { return Common.DecodeString(this._OriginalMessageIdentification); } }
			set { this._OriginalMessageIdentification = value; }
		}
		public string OriginalMessageName
		{
			get { if (string.IsNullOrEmpty(_OriginalMessageName) == true) { return this._OriginalMessageName; } else { return Common.DecodeString(this._OriginalMessageName); } }
			set { this._OriginalMessageName = value; }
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
		public string GroupStatus
		{
			get { if (string.IsNullOrEmpty(_GroupStatus) == true) { return this._GroupStatus;} else { return Common.DecodeString(this._GroupStatus); } }
			set { this._GroupStatus = value; }
		}
		public System.Collections.Generic.List<IStatusReasonInformation> StatusReasonInformationList
		{
			// Creates an empty list on first read, so callers can Add to it directly; assigning
			// null makes the next read start a new empty list.
			get { if (this._StatusReasonInformationList == null) { this._StatusReasonInformationList = new System.Collections.Generic.List<IStatusReasonInformation>(); } return this._StatusReasonInformationList; }
			set { this._StatusReasonInformationList = value; }
		}
		public IStatusReasonInformation[] StatusReasonInformationArray
		{
			// ToArray returns a copy, so changing the returned array does not change the list.
			get { return this.StatusReasonInformationList.ToArray(); }
			// Copies the given array into a new list, so later changes to that array are not seen;
			// a null array makes the List constructor throw ArgumentNullException.
			set { this.StatusReasonInformationList = new List<IStatusReasonInformation>(value); }
		}
		#endregion
	}
}
