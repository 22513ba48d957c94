namespace CallaBex.Repository.BrowserEmulation.Enums
{
    /// <summary>
    /// Browser emulation modes of the embedded Internet Explorer, by their
    /// FEATURE_BROWSER_EMULATION values (the thousands give the IE version).
    /// </summary>
    public enum BrowserEmulations
    {
        IE10_STANDARDS = 10001
    }
}
