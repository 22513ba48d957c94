/*
 * Returns a new random GUID for each request, as a 36-character hyphenated string.
 */
using CallaBex.RegulatoryReporting.Interfaces;
using System;

namespace CallaBex.RegulatoryReporting.Providers
{
    public class GuidRequestIdProvider : IRequestIdProvider
    {
        public string GenerateRequestId()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
