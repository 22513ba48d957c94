/*
 * Dispatch-only COM event interface for guide events, each passing the sender and an
 * OPGuideEventArgs. Late-bound clients bind by the DispId values 1 to 7, so changing these numbers
 * breaks existing sinks.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("03F0880B-8EA8-4651-88FD-C7D80AB6A127")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOPWorkerEvents
    {
        [DispId(1)]
        void ShowGuide(object sender, OPGuideEventArgs args);

        [DispId(2)]
        void IPDGuide(object sender, OPGuideEventArgs args);

        [DispId(3)]
        void GuideAction(object sender, OPGuideEventArgs args);

        [DispId(4)]
        void GuideDismiss(object sender, OPGuideEventArgs args);

        [DispId(5)]
        void WindowMoved(object sender, OPGuideEventArgs args);

        [DispId(6)]
        void WindowResized(object sender, OPGuideEventArgs args);

        [DispId(7)]
        void GuideStep(object sender, OPGuideEventArgs args);
    }
}
