/*
 * Dispatch-only COM event interface passing raw string data for show-guide requests, IPD guide
 * notifications, guide readiness and status. Clients bind by DispIds 1 to 4, so these numbers must
 * stay fixed.
 */
using Sage.AppMirror.Pendo;
using System;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("7C2EB1B1-FB7C-43E1-B41F-DFEA32B52B85")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOPWorkerScriptingEvents
    {
        [DispId(1)]
        void ShowGuideRequest(object sender, string data);

        [DispId(2)]
        void IPDGuideNotification(object sender, string data);

        [DispId(3)]
        void GuideReady(object sender, string data);

        [DispId(4)]
        void Status(object sender, string data);
    }
}
