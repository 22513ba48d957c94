namespace WelreVo.NetStandard20.Exception
{
    /// <summary>
    /// Raised when a sync cannot be created, appended to, pushed or retrieved.
    /// </summary>
    public class SyncException : System.Exception
    {
        public SyncException(string message) : base(message)
        {
        }
    }
}
