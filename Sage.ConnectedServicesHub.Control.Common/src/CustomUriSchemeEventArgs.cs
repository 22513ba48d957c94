using System;

namespace Sage.ConnectedServicesHub.Control.Common
{
    /// <summary>
    /// A link with a scheme the browser does not handle itself, passed on to the host.
    /// </summary>
    public class CustomUriSchemeEventArgs : EventArgs
    {
        public CustomUriSchemeEventArgs(Uri url)
        {
            Url = url;
        }

        public Uri Url { get; }
    }
}
