/*
 * Routes diagnostic messages through System.Diagnostics TraceSource objects and keeps the error
 * handling for that tracing. FileRollerTrace builds its source from a configuration, with a
 * FileRollerTraceListener attached, and caches process, thread, user, machine and calling-assembly
 * details in static fields so that its header and file-name templates can be expanded cheaply.
 * FileTrace writes to a source that it never reconfigures and prefixes each message with details
 * it looks up fresh on every call. Both classes serialize writes with a private lock and hand any
 * failure to Tools.TraceException, which writes to the Event Log only while a ".debug" file sits
 * next to this assembly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Net;
using System.Security.Principal;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Sage.Trace
{
    /// <summary>
    /// Traces messages through a TraceSource that writes to a rolling file.
    /// </summary>
    public static class FileRollerTrace
    {
        /// <summary>
        /// Replaced wholesale by InitializeTraceSource when tracing is turned on, so callers always
        /// trace through whichever instance this field currently holds.
        /// </summary>
        static TraceSource source = new TraceSource("FileRollerTrace");
        static object syncRoot = new Object();

        /// <summary>
        /// Lazily filled caches: each getter below reads the system once and reuses the value
        /// afterwards, falling back to a simpler source if the first lookup throws.
        /// </summary>
        static string _currentUser = null;
        static string _userName = null;
        static string _hostName = null;
        static string _currentAssembly = null;
        /// <summary>
        /// Set once stack inspection has failed, after which the calling assembly is no longer
        /// looked up per message.
        /// </summary>
        static bool _errorStackTrace = false;
        /// <summary>
        /// -2 means "not read yet"; -1 marks a failed lookup and is then kept, because only -2
        /// triggers another attempt.
        /// </summary>
        static int _currentProcessId = -2;

        /// <summary>
        /// Holds the last configuration passed to InitializeTraceSource; CurrentConfig rebuilds one
        /// from the live source only while this is still null.
        /// </summary>
        static FileRollerTraceConfig currentConfig = null;
        #region Resolve rolling file name
        /// <summary>
        /// Resolve the rollingfile name creating the directory and file if these doesn't exist
        /// </summary>
        /// <param name="pathToReplace"></param>
        /// <returns></returns>
        public static string ResolveOrCreateRollingFile(string pathToReplace)
        {
            string fileName = "";
            try
            {
                // Placeholders are expanded before the path is checked, so the created file
                // carries the host, user, process and date values of this moment.
                fileName = ReplacePattern(pathToReplace);
                FileInfo fiFileName = null;

                if (Path.IsPathRooted(fileName))
                {
                    fiFileName = new FileInfo(fileName);
                }
                else
                {
                    // Relative paths are anchored at the application base directory rather than
                    // the working directory, so the location does not depend on how the process
                    // was started.
                    fiFileName = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
                }

                DirectoryInfo diDirectory = new DirectoryInfo(fiFileName.DirectoryName);
                if (!diDirectory.Exists)
                {
                    diDirectory.Create();
                }

                if (!fiFileName.Exists)
                {
                    // Creates an empty file and closes the writer at once so no handle stays open
                    // for the listener that later writes to it.
                    fiFileName.CreateText().Close();
                }
                return fiFileName.FullName;
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with both the raw pattern and the partly expanded name,
                // which shows how far resolution got.
                throw new Exception("An error ocurred in FileRollerTrace. method: ResolveOrCreateRollingFile" +
                                    "\r\n\tpathToReplace: " + pathToReplace +
                                    "\r\n\tfileName: " + fileName, ex);
            }
        }
        #endregion

        #region Replace Pattern
        /// <summary>
        /// Method to resolve the patter to replace the file name 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ReplacePattern(string data)
        {
            string _dateFormat = "";
            string _fileName = data;

            // Named tokens are replaced first, case-insensitively, so that any brace pair left
            // afterwards can be taken as a date format.
            _fileName = Regex.Replace(_fileName, "{hostname}", GetMachine(), RegexOptions.IgnoreCase);
            _fileName = Regex.Replace(_fileName, "{domainname}", System.Environment.UserDomainName, RegexOptions.IgnoreCase);
            _fileName = Regex.Replace(_fileName, "{username}", System.Environment.UserName, RegexOptions.IgnoreCase);
            _fileName = Regex.Replace(_fileName, "{pid}", GetCurrentProcessId().ToString(), RegexOptions.IgnoreCase);

            int positionOpeningBracket = _fileName.IndexOf("{");
            int positionClosingBracket = _fileName.IndexOf("}");

            // Only the first "{" and first "}" are considered; with
            // "LOGS\{hostname}_{yyyyMMdd}.log" the host token is already gone, so "yyyyMMdd"
            // becomes the format and is replaced by the local date as eight digits, while later
            // brace pairs stay as written.
            if (positionOpeningBracket > 0 && positionClosingBracket > 0)
            {
                _dateFormat = _fileName.Substring(positionOpeningBracket + 1, positionClosingBracket - positionOpeningBracket - 1);
            }

            if (_dateFormat.Length > 0)
            {
                return (_fileName.Replace("{" + _dateFormat + "}", DateTime.Now.ToString(_dateFormat)));
            }
            else
            {
                return _fileName;
            }
        }

        /// <summary>
        /// Method to resolve the patter to replace the file name 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ReplacePattern(string data, string dateTime)
        {
            // Expands a header template for AddAdditionalInfo, where {date} receives the already
            // formatted time text and the other tokens come from the cached getters.
            string _fileName = data;

            //Add param Date
            _fileName = Regex.Replace(_fileName, "{date}", dateTime, RegexOptions.IgnoreCase);

            // Add param PID, TID
            _fileName = Regex.Replace(_fileName, "{pid}", GetCurrentProcessId().ToString(), RegexOptions.IgnoreCase);
            // {tid} is the managed thread id of the caller, so the same template gives different
            // text on different threads.
            _fileName = Regex.Replace(_fileName, "{tid}", Thread.CurrentThread.ManagedThreadId.ToString(), RegexOptions.IgnoreCase);

            // Add param Computer, UserName, Assembly
            _fileName = Regex.Replace(_fileName, "{hostname}", GetMachine(), RegexOptions.IgnoreCase);
            _fileName = Regex.Replace(_fileName, "{username}", GetCurrentUser(), RegexOptions.IgnoreCase);
            // Uses whatever calling assembly the most recent TraceMessage recorded, falling back
            // to the entry assembly.
            _fileName = Regex.Replace(_fileName, "{assembly}", GetCurrentAssembly().ToString(), RegexOptions.IgnoreCase);

            return _fileName;
        }
        #endregion

        #region TraceMessage
        public static void TraceMessage(TraceEventType eventType, string message, params object[] args)
        {
            // Runs before validation so the shared assembly name reflects this call; the update
            // happens outside the lock, so concurrent callers share whatever value was written
            // last.
            GetCurrentAssemblyFromStackFrame();

            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }

            // Formatting happens only when arguments are supplied, so a message with literal
            // braces and no arguments is passed through untouched rather than throwing a
            // FormatException.
            if (args != null && args.Length > 0)
            {
                message = string.Format(CultureInfo.InvariantCulture, message, args);
            }

            TraceEventSynchronized(eventType, message);
        }
        private static void TraceEventSynchronized(TraceEventType eventType, string message)
        {
            try
            {
                // The lock serializes writes so the listener never receives two events at once
                // from this class.
                lock (syncRoot)
                {
                    source.TraceEvent(eventType, (int)eventType, message);
                }
            }
            catch (Exception e)
            {
                // Errors are reported through Tools and not rethrown, so a failing listener never
                // breaks the code that asked for the trace.
                Tools.TraceException(e, source);
            }
        }

        /// <summary>
        /// Builds the line prefix: the time text comes from patternDateTime and the rest either
        /// from a fixed layout or from the additionalInfo template.
        /// </summary>
        internal static string AddAdditionalInfo(string message, string patternDateTime = null, string additionalInfo = null)
        {
            string dateTime = "";

            try
            {
                if (string.IsNullOrEmpty(patternDateTime))
                {
                    // With no pattern the time is UTC in the invariant culture's general format.
                    dateTime = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
                }
                else if (patternDateTime.IndexOf("{LOCAL}", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    // "{LOCAL}" only switches the clock to local time and is removed before
                    // formatting, so "{LOCAL}HH:mm:ss" formats local time with "HH:mm:ss".
                    patternDateTime = Regex.Replace(patternDateTime, "{LOCAL}", "", RegexOptions.IgnoreCase);
                    dateTime = DateTime.Now.ToString(patternDateTime);
                }
                else
                {
                    dateTime = DateTime.UtcNow.ToString(patternDateTime);
                }
            }
            catch
            {
                // An invalid format string makes ToString throw, and the line still gets the
                // default UTC time instead of losing the message.
                dateTime = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            }

            if (string.IsNullOrEmpty(additionalInfo))
            {
                // Default layout has seven pipe-separated fields: time, process id, thread id,
                // user, machine, calling assembly and the message.
                return string.Format(CultureInfo.InvariantCulture,
                                     "{0} | {1} | {2} | {3} | {4} | {5} | {6}",
                                     dateTime,
    
                                     GetCurrentProcessId(),
                                     Thread.CurrentThread.ManagedThreadId,
                                     GetCurrentUser(),
                                     GetMachine(),
           
                                     GetCurrentAssembly(),

                                     message);
            }
            else
            {
                // A custom template replaces the fixed layout entirely; {date} inside it receives
                // the time text computed above.
                return string.Format(CultureInfo.InstalledUICulture, "{0} | {1}", ReplacePattern(additionalInfo, dateTime), message);
            }
        }
        #endregion

        #region Get Current
        private static string GetCurrentUser()
        {
            try
            {
                // A cached name is never looked up again, even if the thread later impersonates
                // another account.
                if (_currentUser == null)
                {
                    WindowsIdentity wi = WindowsIdentity.GetCurrent();
                    if (wi != null)
                    {
                        _currentUser = wi.Name;
                    }
                }
            }
            catch
            {
                _currentUser = Environment.UserDomainName + "\\" + Environment.UserName;
            }
            return _currentUser;
        }

        private static string GetMachine()
        {
            try
            {
                if (_hostName == null)
                {
                    // After one failure the environment machine name is cached, so later calls
                    // return it without calling DNS again.
                    _hostName = Dns.GetHostName();
                }
            }
            catch
            {
                _hostName = Environment.MachineName;
            }
            return _hostName;
        }

        private static void GetCurrentAssemblyFromStackFrame()
        {
            if (!_errorStackTrace)
            {
                try
                {
                    // Frame 0 is this method, frame 1 is TraceMessage and frame 2 is the code that
                    // called TraceMessage, whose assembly becomes the logged name.
                    var stackTrace = new StackTrace(false);

                    StackFrame frame = stackTrace.GetFrame(2);
                    // A missing frame or declaring type throws here, which sends control to the
                    // catch and disables this lookup for the rest of the process.
                    _currentAssembly = frame.GetMethod().DeclaringType.Assembly.GetName().Name;
                }
                catch
                {
                    _errorStackTrace = true;
                    // The process name then stands in for the assembly in every later message.
                    _currentAssembly = Process.GetCurrentProcess().ProcessName;
                }
            }
        }

        private static string GetCurrentAssembly()
        {
            try
            {
                if (_currentAssembly == null)
                {
                    // Used only when TraceMessage has not yet set a name; GetEntryAssembly can be
                    // null in some hosts, which lands in the catch and uses the process name.
                    _currentAssembly = Assembly.GetEntryAssembly().GetName().Name;
                }

            }
            catch
            {
                _currentAssembly = Process.GetCurrentProcess().ProcessName;
            }
            return _currentAssembly;
        }

        private static int GetCurrentProcessId()
        {
            try
            {
                if (_currentProcessId == -2)
                {
                    _currentProcessId = Process.GetCurrentProcess().Id;
                }
            }
            catch
            {
                // Later calls keep returning -1 because the check above only retries on -2.
                _currentProcessId = -1;
            }
            return _currentProcessId;
        }
        #endregion

        #region  Initialize & Close
        public static void InitializeTraceSource(FileRollerTraceConfig config)
        {
            currentConfig = config;

            // Any mode other than empty or "Off" (compared case-insensitively) must be a
            // SourceLevels name, because it becomes the value of a SourceSwitch.
            if (!string.IsNullOrEmpty(config.TraceMode) && string.Compare(config.TraceMode, "Off", true) != 0)
            {
                // The listener is fully configured before it is attached, so the first event
                // already uses the configured size limit, archive count and header settings.
                var flTraceListener = new FileRollerTraceListener(config.TraceFile, "TraceListener");

                flTraceListener.RollSizeKB = config.TraceRollSizeKB;
                flTraceListener.MaxArchivedFiles = config.TraceMaxArchivedFiles;
                flTraceListener.AdditionalInfo = config.TraceAdditionalInfo;
                flTraceListener.HeaderSeparator = config.TraceHeaderSeparator;

                flTraceListener.PatternDateTime = config.TracePatternDateTime;

                // A new source is built and then swapped in, so the previous source and its
                // listeners stay as they were rather than being reset in place.
                var newSource = new TraceSource("FileRollerTrace");
                newSource.Switch = new SourceSwitch("SourceSwitch", config.TraceMode);
                // Removing the default listener keeps messages out of the debugger output and
                // sends them only to the rolling file.
                newSource.Listeners.Remove("Default");
                newSource.Listeners.Add(flTraceListener);
                source = newSource;

                // Turns on the process-wide Trace.AutoFlush setting, which affects every Trace and
                // TraceSource user in the process.
                System.Diagnostics.Trace.AutoFlush = true;
            }
            else
            {
                // When tracing is off, the current source is kept and only its default listener
                // and the first FileRollerTraceListener found are detached.
                source.Listeners.Remove("Default");
                foreach (TraceListener tlistener in source.Listeners)
                {
                    if (tlistener is FileRollerTraceListener)
                    {
                        source.Listeners.Remove(tlistener);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads settings from the given configuration file through ConfigManager and applies them.
        /// </summary>
        public static void InitializeTraceSource(string fileName)
        {
            ConfigManager config = new ConfigManager(fileName);
            InitializeTraceSource(config);
        }

        /// <summary>
        /// Same as above, but lets ConfigManager choose its default file.
        /// </summary>
        public static void InitializeTraceSource()
        {
            ConfigManager config = new ConfigManager();
            InitializeTraceSource(config);
        }

        private static void InitializeTraceSource(ConfigManager configManager)
        {
            // Missing keys fall back to defaults: tracing off, "LOGS\Sage.Trace.log", seven
            // archives and 10000 KB; numeric settings pass through int.Parse, so a non-numeric
            // value throws a FormatException here.
            InitializeTraceSource(new FileRollerTraceConfig()
            {
                TraceConfigFile = configManager.FileName,
                TraceMode = (string)configManager.GetKey("TraceMode", "Off"),
                TraceFile = (string)configManager.GetKey("TraceFile", @"LOGS\Sage.Trace.log"),
                TraceMaxArchivedFiles = int.Parse(configManager.GetKey("TraceMaxArchivedFiles", 7).ToString()),
                TraceRollSizeKB = int.Parse(configManager.GetKey("TraceRollSizeKB", 10000).ToString()),
                TraceAdditionalInfo = (string)configManager.GetKey("TraceAdditionalInfo", ""),
                TracePatternDateTime = (string)configManager.GetKey("TracePatternDateTime", ""),
                TraceHeaderSeparator = (string)configManager.GetKey("TraceHeaderSeparator", "")
            });
        }
        #endregion

        #region public CurrentConfig
        /// <summary>
        /// Returns the configuration in use; when no InitializeTraceSource call has run, it
        /// describes the source created at type load, whose switch and listeners come from the
        /// application configuration.
        /// </summary>
        public static FileRollerTraceConfig CurrentConfig
        {
            get
            {
                if (currentConfig == null)
                {
                    currentConfig = new FileRollerTraceConfig();
                    currentConfig.TraceMode = SourceLevels.Off.ToString();
                    if (source != null)
                    {
                        // The live switch level overrides the "Off" default set just above.
                        currentConfig.TraceMode = source.Switch.Level.ToString();
                        foreach (TraceListener tlistener in source.Listeners)
                        {
                            // Only the first rolling-file listener is read; other listeners
                            // contribute nothing to the result.
                            if (tlistener is FileRollerTraceListener)
                            {
                                FileRollerTraceListener listener = tlistener as FileRollerTraceListener;
                                currentConfig.TraceFile = listener.FileName;
                                currentConfig.TraceMaxArchivedFiles = listener.MaxArchivedFiles;
                                currentConfig.TraceRollSizeKB = listener.RollSizeKB;

                                currentConfig.TraceAdditionalInfo = listener.AdditionalInfo;
                                currentConfig.TracePatternDateTime = listener.PatternDateTime;
                                currentConfig.TraceHeaderSeparator = listener.HeaderSeparator;
                                break;
                            }
                        }
                    }
                }
                return currentConfig;
            }
        }
        #endregion

    }

    /// <summary>
    /// Traces messages through a TraceSource, prefixed with time, process, thread, user and machine.
    /// </summary>
    public static class FileTrace
    {
        /// <summary>
        /// Never replaced in code, so its switch and listeners come only from the application
        /// configuration for the "FileTrace" source name.
        /// </summary>
        static TraceSource source = new TraceSource("FileTrace");
        static object syncRoot = new Object();

        #region TraceMessage
        public static void TraceMessage(TraceEventType eventType, string message, params object[] args)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }

            if (args != null && args.Length > 0)
            {
                message = string.Format(CultureInfo.InvariantCulture, message, args);
            }

            // The prefix is added after argument formatting, so braces in user, machine or time
            // text never reach string.Format as placeholders.
            message = AddAdditionalInfo(message);
            TraceEventSynchronized(eventType, message);
        }

        private static void TraceEventSynchronized(TraceEventType eventType, string message)
        {
            try
            {
                lock (syncRoot)
                {
                    source.TraceEvent(eventType, (int)eventType, message);
                }
            }
            catch (Exception e)
            {
                Tools.TraceException(e, source);
            }
        }

        private static string AddAdditionalInfo(string message)
        {
            // Six fields: UTC time, process id, thread id, user, machine and message; nothing is
            // cached, so every message queries the process, identity and DNS again.
            return (string.Format(CultureInfo.InvariantCulture,
                                 "{0} | {1} | {2} | {3} | {4} | {5} ",
                                 DateTime.UtcNow.ToString(CultureInfo.InvariantCulture),
                                 Process.GetCurrentProcess().Id,
                                 Thread.CurrentThread.ManagedThreadId,
                                 GetCurrentUser(),
                                 GetMachine(),
                                 message));
        }

        private static string GetCurrentUser()
        {
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            if (wi != null)
            {
                return wi.Name;
            }
            // Empty string rather than null keeps the user column present in the formatted line.
            return string.Empty;
        }

        private static string GetMachine()
        {
            return Dns.GetHostName();
        }

        #endregion

    }

    static class Tools
    {
        static string _debugFileName;
        public static string DebugFileName
        {
            get
            {
                if (string.IsNullOrEmpty(_debugFileName))
                {
                    // Built as the full assembly path plus ".debug" and cached after the first
                    // call.
                    _debugFileName = typeof(Tools).Assembly.Location + ".debug";
                }
                return _debugFileName;
            }
        }

        static string _currentAssembly;
        public static string CurrentAssembly
        {
            get
            {
                if (string.IsNullOrEmpty(_currentAssembly))
                {
                    // Only the file name, with extension, is kept; it is used as the Event Log
                    // source name.
                    _currentAssembly = Path.GetFileName(typeof(Tools).Assembly.Location);
                }
                return _currentAssembly;
            }
        }

        /// <summary>
        //  Checks if <b>debug has been activated</b> 
        /// </summary>
        /// <returns></returns>
        public static bool IsDebugActive()
        {
            try
            {
                // The file's presence is checked on every call, so creating or deleting it
                // switches Event Log output on or off without a restart.
                string debugFileName = Tools.DebugFileName;
                return File.Exists(debugFileName);
            }
            catch
            {
                return false;
            }
        }

        #region TraceException
        /// <summary>
        /// Writes details about errors produced while tracing to the Event Log.
        /// It is normal to get no record in the Event Log.  
        /// Records are only written when a .debug file exists next to this assembly.
        /// These records appear in the EventLog under the file name of this assembly,
        /// followed by the messages of the exception and its inner exceptions.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="caller">The listener, source or object that produced the error</param>
        public static void TraceException(Exception ex, object caller = null)
        {
            try
            {
                // Nothing is written unless the debug marker file exists, which keeps normal runs
                // free of Event Log entries.
                if (Tools.IsDebugActive())
                {
                    var sb = new StringBuilder();
                    if (caller != null)
                    {
                        // Listeners and sources are identified by their configured names, and any
                        // other caller only by its type.
                        if (caller is System.Diagnostics.TraceListener)
                        {
                            sb.AppendLine(string.Format("An error ocurred in {0}. name: {1}", caller.GetType(), (caller as System.Diagnostics.TraceListener).Name)); // NO TRANSLATE
                        }
                        else if (caller is TraceSource)
                        {
                            sb.AppendLine(string.Format("An error ocurred in {0}. name: {1}", caller.GetType(), (caller as TraceSource).Name)); // NO TRANSLATE
                        }
                        else
                        {
                            sb.AppendLine(string.Format("An error ocurred in {0}.", caller.GetType())); // NO TRANSLATE
                        }

                        sb.AppendLine();
                    }

                    sb.AppendLine(ex.Message);
                    Exception innerException = ex.InnerException;
                    // Walks the whole inner-exception chain, putting a blank line between messages
                    // so each cause stays readable in one entry.
                    while (innerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(innerException.Message);
                        innerException = innerException.InnerException;
                    }

                    // Writing with the assembly file name as source can itself fail, for example
                    // when that source cannot be registered; the empty catch below absorbs this so
                    // error reporting never throws.
                    EventLog.WriteEntry(Tools.CurrentAssembly, string.Format(CultureInfo.InvariantCulture, "{0}", sb.ToString()), EventLogEntryType.Error);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
