/*
 * Passes passcode submission and consent approval from the desktop UI to the data exchange engine
 * and returns the results as the UI's own types. Each public method runs its engine call through
 * CallAndConvert, which first calls WithExceptionHandler and then converts the engine's model
 * object by a JSON round trip. The class has no fields, so calls share no state.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Sage.Data.Exchange.Engine;
using Sage.Core.Desktop.UI.Sdi;

namespace Sage.Core.Desktop.UI.Sdi
{
    /// <summary>
    /// OverDriveDataProvider
    /// </summary>
    public class OverDriveDataProvider : IDataProvider
    {
        /// <summary>
        /// SubmitPasscode
        /// </summary>
        /// <param name="appAdapterId">appAdapterId</param>
        /// <param name="connectivityAdapterId">connectivityAdapterId</param>
        /// <param name="datasetId">datasetId</param>
        /// <param name="passcode">passcode</param>
        public IConsentDetails SubmitPasscode(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
        {
            // The engine returns its own model type; only properties whose JSON names match
            // ConsentDetails carry over.
            return CallAndConvert<ConsentDetails, Sage.Data.Exchange.Model.IConsentDetails>(() =>
            {
                return EngineLauncher.SubmitPasscode(
                    appAdapterId,
                   connectivityAdapterId,
                   datasetId,
                   passcode);
            });
        }

        /// <summary>
        /// ApproveConsent
        /// </summary>
        /// <param name="appAdapterId">appAdapterId</param>
        /// <param name="connectivityAdapterId">connectivityAdapterId</param>
        /// <param name="datasetId">datasetId</param>
        /// <param name="passcode">passcode</param>
        public IIntegrationDetails ApproveConsent(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
        {
            return CallAndConvert<IntegrationDetails, Sage.Data.Exchange.Model.IIntegrationDetails>(() =>
            {
                return EngineLauncher.ApproveConsent(
                    appAdapterId,
                   connectivityAdapterId,
                   datasetId,
                   passcode);
            });
        }

        #region Private Methods

        private TResult CallAndConvert<TResult, TEngineType>(System.Func<TEngineType> function)
        {
            // Only the engine call is wrapped, so errors raised while converting propagate
            // unchanged.
            var result = WithExceptionHandler<TEngineType>(function);

            return ConvertToType<TResult, TEngineType>(result);
        }

        private TResult WithExceptionHandler<TResult>(System.Func<TResult> function)
        {
            try
            {
                return function();
            }
            catch (EngineLauncherException ele)
            {
                // Two error items with messages "A" and "B" give the message "A, B", and the
                // original exception is kept as the inner exception.
                throw new ApplicationException(string.Join(", ", ele.EngineError.Items.Select(i => i.Message)), ele);
            }
        }

        private TResult ConvertToType<TResult, TSource>(TSource source)
        {
            // A null source serializes to "null" and comes back as default(TResult).
            return JsonConvert.DeserializeObject<TResult>(JsonConvert.SerializeObject(source));
        }

        #endregion

    }
}
