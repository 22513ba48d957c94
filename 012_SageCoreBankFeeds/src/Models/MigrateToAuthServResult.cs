/*
 * Records the outcome of a migration call: the organisation id, HTTP status details, raw response
 * text, migration status and per-company id mappings, plus BaseResult's lists and flag. Clear puts
 * every member back to an empty, failed state so the same instance can be filled again.
 */
using System;
using System.Runtime.InteropServices;

using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IMigrateToAuthServResult))]
    public class MigrateToAuthServResult : BaseResult, IMigrateToAuthServResult
    {
        public string bankingServiceOrgId { get; set; } = string.Empty;
        public int responseStatusCode { get; set; } 
        public string responseStatusCodeDescription { get; set; } = string.Empty;
        public bool isSuccessStatusCode { get; set; } 
        public string responseBody { get; set; } = string.Empty;
        public string migrationStatus { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the string members, companyMappings starts null and becomes an empty array only
        /// after Clear.
        /// </summary>
        public CompanyMapping[] companyMappings { get; set; }
        public string errorMessage { get; set; } = string.Empty;
        public string response { get; set; } = string.Empty;


        public MigrateToAuthServResult()
        {

        }


        /// <summary>
        /// Strings become empty, the status code becomes 0 and companyMappings becomes an empty
        /// array. The three inherited lists are emptied in place rather than replaced, so
        /// references already taken to them stay attached to this result.
        /// </summary>
        public void Clear()
        {
            this.bankingServiceOrgId = string.Empty;
            this.response = string.Empty;
            this.responseStatusCode =  0;
            this.responseStatusCodeDescription = string.Empty;
            this.responseBody = string.Empty;
            this.migrationStatus = string.Empty;
            this.companyMappings = Array.Empty<CompanyMapping>();
            this.errorMessage = string.Empty;
            this.isSuccessStatusCode = false;
            this.Messages.Clear();
            this.WarningMessages.Clear();
            this.ErrorMessages.Clear();
            this.Result = false;
        }
    }

    public class CompanyMapping
    {
        public string bankingServiceCompanyId { get; set; } = string.Empty;
        public string authServiceCompanyId { get; set; } = string.Empty;

        public CompanyMapping()
        {

        }

    }
}
