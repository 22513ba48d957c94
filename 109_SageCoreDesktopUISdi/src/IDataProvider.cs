/*
 * Backend contract: SubmitPasscode returns consent details for a passcode, and ApproveConsent
 * returns integration details for it.
 */
using System.Windows.Forms;

namespace Sage.Core.Desktop.UI.Sdi
{
    public interface IDataProvider
    {
        IConsentDetails SubmitPasscode(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode);

        IIntegrationDetails ApproveConsent(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode);
    }
}
