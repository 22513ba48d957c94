/*
 * Declares the COM-visible outcome of a migration request: the raw HTTP status code, description,
 * body and success flag, the migration status and company mappings, plus the result flag and three
 * message lists.
 */
using Sage.Core.BankFeeds.Models;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
	[ComVisible(true)]
	public interface IMigrateToAuthServResult
	{
		 string bankingServiceOrgId { get; set; }
		 int responseStatusCode { get; set; }
		 string responseStatusCodeDescription { get; set; }
		 bool isSuccessStatusCode { get; set; }
		 string responseBody { get; set; }
		 string migrationStatus { get; set; }
		 CompanyMapping[] companyMappings { get; set; }
		 string errorMessage { get; set; }
		 string response { get; set; }
		 bool Result { get; set; }
		 StringList Messages { get; set; }
		 StringList WarningMessages { get; set; }
		 StringList ErrorMessages { get; set; }

	}
}
