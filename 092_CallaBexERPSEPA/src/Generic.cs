using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Names shared by the log entries of the part.
    /// </summary>
    [ComVisible(false)]
    internal static class Generic
    {
        /// <summary>
        /// The module under which errors outside a builder are logged.
        /// </summary>
        public const string NameOfProject = "CallaBex.ERP.SEPA";
    }
}
