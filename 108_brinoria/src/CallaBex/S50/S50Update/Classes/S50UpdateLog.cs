// Written from its callers (S50UpdateLibrary): the log of the program's own update, the update
// library's file log whose info messages a handler may rewrite before they are written (the
// library adds each copied file's version to its "Copiando fichero" lines), and that tells the admin
// console's update each message written and the last error.
using System;
using System.IO;
using CallaBex.S50.Update.Classes;

namespace CallaBex.S50.S50Update.Classes
{
    public class S50UpdateLog : IUpdateLog
    {
        public delegate void InfoMessageBefore(ref string tcMessage);

        /// <summary>
        /// Raised with each info message before it is written; handlers may change the text.
        /// </summary>
        public event InfoMessageBefore OnInfoMessageBefore;

        public delegate void InfoMessage(string tcMessage);

        /// <summary>
        /// Raised with each info message as it is written.
        /// </summary>
        public event InfoMessage OnInfoMessage;

        /// <summary>
        /// The text of the last error written, empty while none.
        /// </summary>
        public string _LastError = string.Empty;

        private readonly UpdateLog _oLog = new UpdateLog();

        /// <summary>
        /// A bare file name until the library places it in its log folder.
        /// </summary>
        public S50UpdateLog()
        {
            _oLog.LogFile = "update.log.txt";
        }

        public string LogFile
        {
            get { return _oLog.LogFile; }
            set { _oLog.LogFile = value; }
        }

        public bool Active
        {
            get { return _oLog.Active; }
            set { _oLog.Active = value; }
        }

        /// <summary>
        /// Creates the log's folder, so the first write does not fail for want of it.
        /// </summary>
        public bool Configure(string title)
        {
            string lcFolder = Path.GetDirectoryName(LogFile);
            if (!string.IsNullOrEmpty(lcFolder) && !Directory.Exists(lcFolder))
            {
                try
                {
                    Directory.CreateDirectory(lcFolder);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return _oLog.Configure(title);
        }

        public void SaveInfo(string text)
        {
            OnInfoMessageBefore?.Invoke(ref text);
            _oLog.SaveInfo(text);
            OnInfoMessage?.Invoke(text);
        }

        public void SaveError(string text, Exception ex = null)
        {
            _LastError = text;
            _oLog.SaveError(text, ex);
        }
    }
}
