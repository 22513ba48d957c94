/*
 * COM-visible contract for the response event data, through which COM clients read the method,
 * URI, status code and body stream.
 */
using System.Runtime.InteropServices;
using System.IO;

namespace Sage.Core.Browser
{
    [ComVisible(true),
   Guid("792C011D-CB2A-4B75-8152-04DCE6640601")]
    public interface IBrowserWebResourceResponseReceivedEventArgs
    {
        string RequestMethod { get; set; }

        string RequestUri { get; set; }

        int ResponseStatusCode { get; set; }

        Stream ResponseContent { get; set; }
    } 
}
