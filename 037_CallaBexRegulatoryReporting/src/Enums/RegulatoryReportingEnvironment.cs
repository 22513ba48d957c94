/*
 * Lists the six target environments, including two UAT pre-debug variants.
 */
namespace CallaBex.RegulatoryReporting.Enums
{
    public enum RegulatoryReportingEnvironment
    {
        PreDebug,
        Debug,
        PreProduction,
        Production,
        PreDebugUAT2,
        PreDebugUAT5
    }
}
