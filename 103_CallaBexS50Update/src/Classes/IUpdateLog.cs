using System;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Logging contract shared by the update components.
    /// </summary>
    public interface IUpdateLog
    {
        string LogFile { get; set; }
        /// <summary>Whether entries are written; false switches the log off.</summary>
        bool Active { get; set; }
        bool Configure(string title);
        void SaveInfo(string text);
        void SaveError(string text, Exception ex=null);
    }
}
