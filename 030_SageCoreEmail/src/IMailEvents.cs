/*
 * Declares the IDispatch event interface that gives COM clients new-token, window-change and
 * sent-message notifications, each under a fixed DispId.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.Email
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMailEvents
    {
        [DispId(1)]
        void NewToken(TokenEventArgs tokenEventArgs);

        [DispId(2)]
        void WindowChange(WindowEventArgs windowEventArgs);

        [DispId(3)]
        void SentMessage(MessageSentEventArgs messageEventArgs);
    }
}
