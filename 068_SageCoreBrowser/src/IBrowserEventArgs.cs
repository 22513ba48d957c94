/*
 * Message, URL and cancel flag for navigation, script, web-message and initialization events;
 * Cancel exists on the class only, not the interface.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.Browser
{
    public class BrowserEventArgs : IBrowserEventArgs
    {
        public string Message { get; set; }
        public string Url { get; set; }
        public bool Cancel { get; set; }
    }

    [ComVisible(true),
    Guid("5E6339DA-EFE9-4E85-8815-C3B0FD2559F8")]
    public interface IBrowserEventArgs
    {
        string Message { get; set; }
        string Url { get; set; }
    }

}
