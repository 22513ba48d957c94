/*
 * Data object for one web response seen by the browser control, exposed to COM only through its
 * declared interface; the control sets method, URI and status, and the body stream, or null when
 * reading it fails.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Sage.Core.Browser
{
    [Guid("4513F002-34B5-40B9-952B-8C0C731AF5D6"),
    ProgId("SageCoreBrowser.BrowserWebResourceResponseReceivedEventArgs"),
    ClassInterface(ClassInterfaceType.None),
    ComDefaultInterface(typeof(IBrowserWebResourceResponseReceivedEventArgs)),
    ComVisible(true)]
    public class BrowserWebResourceResponseReceivedEventArgs : EventArgs, IBrowserWebResourceResponseReceivedEventArgs
    {
        public string RequestMethod { get; set; }
        public string RequestUri { get; set; }
        public int ResponseStatusCode { get; set; }
        public Stream ResponseContent { get; set; }
    }
}
