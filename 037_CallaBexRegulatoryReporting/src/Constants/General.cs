/*
 * Defines one shared constant: a request timeout of 2.5 minutes, which is 150 seconds.
 */
namespace CallaBex.RegulatoryReporting.Constants
{
    public static class General
    {
        public const double TIME_OUT_FOR_REQUEST_IN_MINUTES  = 2.5;
    }
}
