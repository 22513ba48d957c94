using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IdentityModel.Tokens.Jwt;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using System.Windows.Forms;
using Sage.CloudID.OAuthClient;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    // This file contains the implementation related to Sage Expenses, decoupled from DorneNo Connector
    public partial class SageExpensesLogic : IDisposable
    {
        ////Public methods    

        /// <summary>
        /// Offboard a specify Sage Expense business and instance
        /// </summary>
        /// <param name="businessId">ID of the business that contains the instance to work with</param>
        /// <param name="instanceId">ID of the instance to work with</param>
        /// <param name="clientSageIdInfoDTO">Request information related to sage id software client and security data required to offboard</param>
        /// <returns></returns>
        public async Task<bool> OffboardSageExpenses(Guid businessId, Guid instanceId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            //Check for mandatory information
            if (string.IsNullOrEmpty(this._userID))
            {
                // Checked before any work starts, because both SageID and SXS calls are made on
                // behalf of this user; an empty ID stops the call with no request sent.
                throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform SageID/SXS related operations");
            }

            try
            {
                // Call SageSXSLogic related offboard
                SageSXSLogic sageSXSLogic = new SageSXSLogic(this._sageExpensesEnvironment, this._userID, this._textPersonalization, this._tokenStorageLocationPath, this._webView2EnvironmentLocationPath, this._ignoreStatusCheck, this._keepSessionOpenedWebView2);

                // The result comes only from SageSXSLogic; this method adds no checks of its own
                // on businessId, instanceId or the DTO.
                return await sageSXSLogic.OffboardInstanceConnectedBridge(businessId, instanceId, clientSageIdInfoDTO);
            }
            catch (Exception ex)
            {
                // The exception is logged here and then rethrown unchanged, so callers still see
                // the original exception and its stack trace.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during offboarding: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }
        /// <summary>
        /// Method to update authorisation
        /// Call Sage SXS ConnectBridgeService
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Request information related to sage id software client and security data required to onboard</param>
        /// <param name="sageUserInfoDTO">Request information related to Sage user that will define Sage abstract ID</param>
        /// <param name="suscriptionInfoDTO">Request information related to Sage subscription that will define Sage abstract ID</param>
        /// <param name="licensingInfoDTO">Request information related to Sage license that will define Sage abstract ID</param>
        /// <param name="companyInfoDTO">Request information related to Sage company ID (from online MDM) that will define Sage abstract ID</param>
        /// <param name="accountInfoDTO">Request information related to Sage account (from online MDM) that will define Sage abstract ID</param>
        public async Task<SageExpensesSXSOnboardingResultInfo> SageExpensesUpdateAuthorization(ClientSageIdInfoDTO clientSageIdInfoDTO,
            SageUserInfoDTO sageUserInfoDTO, SuscriptionInfoDTO suscriptionInfoDTO, LicensingInfoDTO licensingInfoDTO, CompanyInfoDTO companyInfoDTO, AccountInfoDTO accountInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting and calling SageExpensesAuthorize");

            //Check for mandatory information
            if (string.IsNullOrEmpty(this._userID))
            {
                // Same precondition as in offboarding: the user ID set when this object was
                // created must be present before any authorisation call.
                throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform SageID/SXS related operations");
            }

            try
            {
                // Call SageExpensesAuthorize with all necessary related parameters
                return await SageExpensesAuthorize(clientSageIdInfoDTO, sageUserInfoDTO, suscriptionInfoDTO, licensingInfoDTO, companyInfoDTO, accountInfoDTO,
                    null, null, null, null, null, true, false, true);
            }
            catch (Exception ex)
            {
                // The rethrow keeps the original exception and stack trace; this log line only
                // records where the failure passed through.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during update authorisation: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }

        /// <summary>
        /// One slot shared by every instance of this class, since the field is static, so any
        /// section guarded by it runs one caller at a time across the whole process.
        /// </summary>
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        #region Structures
        /// <summary>
        /// Maintain response relevant information obtained in SageExpensesAuthorize, related to onboarding
        /// </summary>
        public struct SageExpensesSXSOnboardingResultInfo
        {
            /// <summary>
            /// Carries the bridge onboarding result from SageSXSLogic unchanged, next to the
            /// Findity company ID and the raw chart-of-accounts response.
            /// </summary>
            public SageSXSLogic.SageConnectedBridgeOnboardingResultInfo sageConnectedBridgeOnboardingResultInfo;
            public string findityCompanyId;
            public string chartOfAccountsRawResponse;
        }
        #endregion
    }
}
