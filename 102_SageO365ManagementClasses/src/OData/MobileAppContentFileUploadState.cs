/*
 * Enum of upload states for app content files, bound to service names by OriginalName; Success to
 * Unknown take implicit values 0 to 3.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("mobileAppContentFileUploadState")]
    public enum MobileAppContentFileUploadState
    {
        [OriginalName("success")]
        Success,
        [OriginalName("transientError")]
        TransientError,
        [OriginalName("error")]
        Error,
        [OriginalName("unknown")]
        Unknown,
        /// <summary>
        /// Values are grouped by hundreds, 1xx for storage URI requests, 2xx for renewals and 3xx
        /// for commits, and within each group the last digit runs Success 0, Pending 1, Failed 2,
        /// TimedOut 3; for example 202 is AzureStorageUriRenewalFailed.
        /// </summary>
        [OriginalName("azureStorageUriRequestSuccess")]
        AzureStorageUriRequestSuccess = 100,
        [OriginalName("azureStorageUriRequestPending")]
        AzureStorageUriRequestPending = 101,
        [OriginalName("azureStorageUriRequestFailed")]
        AzureStorageUriRequestFailed = 102,
        [OriginalName("azureStorageUriRequestTimedOut")]
        AzureStorageUriRequestTimedOut = 103,
        [OriginalName("azureStorageUriRenewalSuccess")]
        AzureStorageUriRenewalSuccess = 200,
        [OriginalName("azureStorageUriRenewalPending")]
        AzureStorageUriRenewalPending = 201,
        [OriginalName("azureStorageUriRenewalFailed")]
        AzureStorageUriRenewalFailed = 202,
        [OriginalName("azureStorageUriRenewalTimedOut")]
        AzureStorageUriRenewalTimedOut = 203,
        [OriginalName("commitFileSuccess")]
        CommitFileSuccess = 300,
        [OriginalName("commitFilePending")]
        CommitFilePending = 301,
        [OriginalName("commitFileFailed")]
        CommitFileFailed = 302,
        [OriginalName("commitFileTimedOut")]
        CommitFileTimedOut = 303,
    }
}
