/*
 * Keeps an in-memory trace of timestamped log entries that can be read back, filtered to errors,
 * or written to a text file. Every entry is one string of four pipe-separated fields: time, type,
 * module and message. InitializeTrace must run first, because the shared list stays null until
 * then, and every write or read uses it. Info and Warning entries are kept only while Debug is
 * true; Error entries are always kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    //
    // Logging:		Trace log functions
    //
		
    [ComVisible(false)]
    static class Logging
    {
        /// <summary>
        /// Null until InitializeTrace runs. Calling WriteEntry, Array, GenerateFile or
        /// getLoggingError before then throws NullReferenceException.
        /// </summary>
        private static List<string> _TraceLog;
        /// <summary>
        /// Turns recording of Info and Warning entries on or off; Error entries are recorded either
        /// way.
        /// </summary>
        private static bool _Debug;

        public static bool Debug
        {
            get { return _Debug; }
            set { _Debug = value; }
        }

        public static string[] Array
        {
            // ToArray returns a new array, so the caller gets a snapshot that later entries do not
            // change.
            get { return _TraceLog.ToArray(); }
        }

        /// <summary>
        /// Always recorded, whatever the value of Debug.
        /// </summary>
        public static void Error(string _Message, string _Module)
        {
            try
            {
                WriteEntry(_Message, "error", _Module);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Error(Exception _Exception, string _Module)
        {
            try
            {
                // Only the exception's Message is recorded; its type, stack trace and inner
                // exceptions are not.
                WriteEntry(_Exception.Message, "error", _Module);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Warning(string _Message, string _Module)
        {
            try
            {
                if (_Debug)
                    WriteEntry(_Message, "warning", _Module);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Info(string _Message, string _Module)
        {
            try
            {
                if (_Debug)
                    WriteEntry(_Message, "info", _Module);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void WriteEntry(string _Message, string _Type, string _Module)
        {
            try
            {
                // Example entry: "yyyy-MM-dd HH:mm:ss|info|DirectDebit|Version: 7", with the first
                // field filled in from local time. None of the fields is escaped, so a pipe inside
                // a module name or message adds extra fields.
                _TraceLog.Add(string.Format("{0}|{1}|{2}|{3}", 
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    _Type,
                    _Module,
                    _Message));
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void GenerateFile(string _File)
        {
            try
            {
                // StreamWriter(string) creates the file or overwrites an existing one, then writes
                // one entry per line.
                StreamWriter _SW = new StreamWriter(_File);
                foreach (string _Line in _TraceLog)
                {
                    _SW.WriteLine(_Line);
                }
                _SW.Flush();
                _SW.Close();
            }
            catch
            {
                throw;
            }
        }

        public static void InitializeTrace()
        {
            try
            {
                // The list is created only once; later calls clear the same list, which discards
                // all earlier entries.
                if (_TraceLog == null)
                {
                    _TraceLog = new List<string>();
                }
                _TraceLog.Clear();
            }
            catch (Exception)
            {
                throw;
            }        
        }

        public static List<string> getLoggingError()
        {
            try
            {
                List<string> _ReturnedTraceLog = new List<string>();
                foreach (string _Line in _TraceLog)
                {
                    // Field 1 is always the type, because the timestamp before it holds no pipe;
                    // extra pipes in the module or message only add later fields. The match on
                    // "error" ignores case.
                    string[] chains = _Line.Split('|');
                    if ((chains.Length >= 2) && (chains[1].ToLower().Equals("error")))
                    {
                        _ReturnedTraceLog.Add(_Line);
                    }
                }
                return _ReturnedTraceLog;
            }
            catch
            {
                throw;
            }        
        }
    }


}
