namespace WelreVo.NetStandard20.Exception
{
    /// <summary>
    /// Raised when the sync's files cannot be found, written or packed.
    /// </summary>
    public class FileException : System.Exception
    {
        public FileException(string message) : base(message)
        {
        }
    }
}
