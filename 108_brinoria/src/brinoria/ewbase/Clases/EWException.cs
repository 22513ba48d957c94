/*
 * Defines an application exception that carries a severity level, a message, a timestamp, the
 * current user and the machine name, and that can record itself. Logging tries the database first,
 * then a dated text file under the common application data folder, then the Windows Application
 * event log, and it stops at the first one that succeeds. Only the constructor that takes a level
 * logs automatically; code using the other constructors must set _NivelError and call _Log itself.
 */
using System;
using brinoria.db;
using brinoria.@global;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using brinoria.interficies;

namespace brinoria.ewbase.Clases
{
    public class EWException : Exception, IEWException
    {
        /// <summary>
        /// Defaults to None, which makes _Log do nothing and return false.
        /// </summary>
        private NivelErrorEwException _eNivelError = NivelErrorEwException.None;
        private string _cMessageEw = "";
        public NivelErrorEwException _NivelError
        {
            get { return _eNivelError; }
            set { _eNivelError = value; }
        }
        public string _MessageEW
        {
            get { return _cMessageEw; }
            set { _cMessageEw = value; }
        }
        /// <summary>
        /// Stays null until set, so an unset date reads as the current time on every access rather
        /// than as one fixed moment.
        /// </summary>
        private System.Nullable<DateTime> oFecha = null;
        public DateTime _Fecha
        {
            get
            {
                if (oFecha.HasValue == false)
                    return DateTime.Now;
                return Convert.ToDateTime(oFecha);
            }
            set { oFecha = value; }
        }
        /// <summary>
        /// Read from the global variable store when the instance is built, before any constructor
        /// body runs.
        /// </summary>
        private string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
        public string _Usuario
        {
            get { return _cUsuario; }
            set { _cUsuario = value; }
        }
        public string _Terminal
        {
            get
            {
                // Longer names are cut, so a 20-character machine name keeps only its first 15
                // characters.
                const int CTE_MAX_TERMINAL = 15;
                string lcTerminal = Environment.MachineName.Trim();
                if (lcTerminal.Length > CTE_MAX_TERMINAL)
                    lcTerminal = lcTerminal.Substring(0, CTE_MAX_TERMINAL);
                return lcTerminal;
            }
        }
        public EWException()
        {
        }

        /// <summary>
        /// Formatting with {0} turns a null message into an empty base message, while _MessageEW
        /// keeps the argument as given.
        /// </summary>
        public EWException(string tcMessage) : base(String.Format("{0}", tcMessage))
        {
            _MessageEW = tcMessage;
        }

        public EWException(string tcMessage, Exception toInner) : base(String.Format("{0}", tcMessage), toInner)
        {
            _MessageEW = tcMessage;
        }

        public EWException(string tcMessage, NivelErrorEwException toNivelError)
            : base(String.Format("{0}", tcMessage))
        {
            _NivelError = toNivelError;
            _MessageEW = tcMessage;
            // Runs only after the level and message are assigned, so the logged record carries
            // both.
            _Log();
        }

        protected EWException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        public bool _Log()
        {
            bool lValue = false;
            // Each sink is tried only while every earlier one has returned false.
            if (_NivelError != NivelErrorEwException.None)
            {
                #region Log according _NivelError levels definition
                if (lValue == false)
                    lValue = _LogDB();
                if (lValue == false)
                    lValue = _LogFile();
                if (lValue == false)
                    lValue = _LogWindowsRegistry();
                #endregion
            }
            else
            {
                lValue = false;
            }
            return lValue;
        }

        public bool _LogDB()
        {
            // Passes the innermost exception of the chain, which is this instance itself when no
            // inner exception was given.
            return brinoria.db.DB.Escribir_En_Log_Error(brinoria.db.DB.Modo_Registro.mrEW, GetBaseException(), _MessageEW, 0);
        }

        public bool _LogWindowsRegistry()
        //Log to Windows - Application
        {
            try
            {
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = "Application";
                    eventLog.WriteEntry(String.Format("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), _MessageEW), EventLogEntryType.Error);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as lacking rights to the event log, is swallowed and reported
                // as false.
                return false;
            }
        }

        public bool _LogFile()
        //Log to C:\ProgramData\Brinoria\Logs\log-yyyyMMdd.txt
        {
            try
            {
                string cPathLog = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Brinoria" + @"\Logs" + @"\";
                // One file per day, named from today's date in yyyyMMdd form.
                string cLogFile = cPathLog + @"log-" + System.DateTime.Today.ToString("yyyyMMdd") + @".txt";

                DirectoryInfo oDirectoryInfo = new DirectoryInfo(cPathLog);

                //https://support.microsoft.com/en-us/help/2703043/unauthorizedaccessexception-in-visual-studio-2012-when-writing-to-a-te
                FileSystemAccessRule accessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.Write | FileSystemRights.ReadAndExecute,
                                                                           InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                                                                           PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
                DirectorySecurity security = null;

                // The rule giving Everyone write and read-execute, inherited by files and
                // subfolders, is applied only when the folder is created here; an existing folder
                // keeps its current permissions.
                if (!oDirectoryInfo.Exists)
                {
                    Directory.CreateDirectory(cPathLog);
                    security = oDirectoryInfo.GetAccessControl();
                    security.AddAccessRule(accessRule);
                    oDirectoryInfo.SetAccessControl(security);
                }

                if (!File.Exists(cLogFile))
                    File.Create(cLogFile).Dispose();

                FileInfo oFileInfo = new FileInfo(cLogFile);
                // Clears the read-only flag so that opening the file for append does not throw.
                oFileInfo.IsReadOnly = false;
                oFileInfo.Refresh();

                StreamWriter oStreamWriter = null;
                // Appends one timestamped line in ISO-8859-1, and the using block closes the
                // stream.
                using (oStreamWriter = new StreamWriter(File.Open(cLogFile, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
                {
                    oStreamWriter.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), _MessageEW);
                }
                return true;
            }
            catch (Exception)
            {
                // Any I/O or permission error yields false, which lets _Log fall back to the event
                // log.
                return false;
            }
        }
    }
}
