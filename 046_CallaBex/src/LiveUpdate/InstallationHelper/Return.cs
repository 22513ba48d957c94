namespace CallaBex.LiveUpdate.InstallationHelper
{
    /// <summary>
    /// Exit codes of the installation helper. OK is 0 and Error is 2, as the modes document;
    /// 1 is the code Main gives for incorrect input parameters.
    /// </summary>
    internal enum Return
    {
        OK = 0,
        Error = 2,
        ServiceNotStarted = 3,
        FirstRun = 4,
    }
}
