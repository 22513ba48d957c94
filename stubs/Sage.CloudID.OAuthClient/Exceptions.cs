// STAND-IN: the sign-in client's exceptions (see CloudIdStandIn.cs). Only those 097 catches or throws.
using System;

namespace Sage.CloudID.OAuthClient.Exceptions
{
    public class OAuthException : Exception
    {
        public OAuthException(string message) : base(message) { }
    }

    public class OAuthCancelledException : OAuthException
    {
        public OAuthCancelledException(string message) : base(message) { }
    }

    public class OAuthCloudIDWebException : OAuthException
    {
        public OAuthCloudIDWebException(string message, string detail) : base(message + ": " + detail)
        {
            Detail = detail;
        }

        public string Detail { get; }
    }
}
