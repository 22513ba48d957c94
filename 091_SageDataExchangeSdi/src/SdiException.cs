using System;
using SdiFile = Sage.Sdi.Client.File;

namespace Sage.Data.Exchange.Sdi
{
    /// <summary>A file of the SDI service that can't be processed, with the reason's code.</summary>
    public class SdiException : Exception
    {
        public SdiException(string message, string code, SdiFile file, Exception innerException)
            : base(message, innerException)
        {
            Code = code;
            File = file;
        }

        public string Code { get; }

        public SdiFile File { get; }
    }
}
