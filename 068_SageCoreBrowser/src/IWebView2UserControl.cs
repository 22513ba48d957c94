/*
 * Dual COM interface the browser user control exposes by default: setup with a language and data
 * folder, navigation, raw HTML, script execution, cache clearing and a busy check.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.Browser
{
    [ComVisible(true),
     Guid("6A05186C-7E2E-4224-B3EB-C0B8E02C453F"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWebView2UserControl
    {
        void Initialize(string language, string folder);
        void Navigate(string url);
        void SetInnerHtml(string html);
        void Stop();
        void ExecuteScript(string script);
        void ClearCache();
        bool IsBusy();
        void Dispose();
    }
}
