/*
 * Declares a COM-visible contract of read-write string fields that identify the company, its user,
 * its VAT and postal details and a contact number.
 */
using Sage.BankingCloud.Client.Interfaces;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{	
	[ComVisible(true)]
	public interface ICompanyInfo
	{
		string CompanyCode { get; set; }
		string CompanyName { get; set; }
		string CrmID { get; set; }
		string StdIndustryCode { get; set; }
		string UserID { get; set; }
		string VatNumber { get; set; }
		string ZipCode { get; set; }
		string ContactTelNo { get; set; }
	}
}
