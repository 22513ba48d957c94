/*
 * Names six report processing stages, declared from NotGenerated to Completed with values 0 to 5.
 */
namespace CallaBex.RegulatoryReporting.Enums
{
    public enum ReportProcessingStateEnum
    {
        NotGenerated,
        Preparing,
        Uploading,
        Processing,
        Receiving,
        Completed
    }
}
