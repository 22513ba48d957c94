/*
 * Wraps a failed service call as an HttpRequestException, so handlers that catch that base type
 * also catch it. It adds an error code and HTTP status, plus optional first name, last name and
 * email that stay null when the caller leaves them out.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Exceptions
{
    public class SxpApiException : HttpRequestException
    {
        public string ErrorCode { get; }
        public HttpStatusCode StatusCode { get; }
        public string FirstName { get; }
        public string LastName { get; }
        public string Email { get; }

        public SxpApiException(string errorCode, HttpStatusCode statusCode, string message,
            string firstName = null, string lastName = null, string email = null)
            : base(message)
        {
            ErrorCode = errorCode;
            StatusCode = statusCode;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
        }

        /// <summary>
        /// Same as the first constructor, but keeps the underlying exception as InnerException so
        /// the original failure and its stack trace can still be reached.
        /// </summary>
        public SxpApiException(string errorCode, HttpStatusCode statusCode, string message, Exception innerException,
            string firstName = null, string lastName = null, string email = null)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
            StatusCode = statusCode;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
        }
    }
}
