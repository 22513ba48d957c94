/*
 * COM-visible callbacks through which script reports status, guide requests and readiness, and the
 * user's guide actions, steps and dismissal.
 */
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("EE569974-DA2F-47F0-A033-494A9E7114CA")]
    public interface IOPScripting
    {
        void OnStatus(string status);

        void OnShowGuideRequest(string data);

        void OnIPDGuideNotification(string data);

        void OnGuideReady(string data);

        void OnGuideAction(string action);

        void OnGuideStep(int step);

        void OnGuideDismiss(bool dontShowAgain);
    }
}
