/*
 * Dispatch-only event contract that COM clients implement to receive the browser control's events;
 * response data arrives as its own argument type, and every other event uses BrowserEventArgs.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.Browser
{
    [ComVisible(true),
    Guid("7A571EBE-95E4-45D3-8A01-5CCD84051FF1"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebView2UserControlEvents
    {
        void BeforeNavigate(BrowserEventArgs eventArgs);
        void NavigateError(BrowserEventArgs eventArgs);
        void NavigationCompleted(BrowserEventArgs eventArgs);
        void ScriptResult(BrowserEventArgs eventArgs);
        void WebResourceReceived(BrowserWebResourceResponseReceivedEventArgs eventArgs);
        void WebMessageReceived(BrowserEventArgs eventArgs);
        void InitializationCompleted(BrowserEventArgs eventArgs);
    }
}
