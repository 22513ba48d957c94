/*
 * Routes all tracing through Sage.Trace's FileRollerTrace. Initialize loads a trace configuration
 * file that sits beside the executing assembly, but only when none is loaded yet. Each Trace
 * method passes its message and arguments to FileRollerTrace.TraceMessage with a fixed event type
 * and rethrows anything it throws.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Sage.Trace;

namespace Sage.O365.Helper
{
    public static class TraceManager
    {
        public static void Initialize()
        {
            // The config path is the assembly location with ".config" appended, so "Foo.dll" gives
            // "Foo.dll.config". Once a config and its file are recorded, repeated calls leave that
            // setup alone.
            if (Sage.Trace.FileRollerTrace.CurrentConfig == null || FileRollerTrace.CurrentConfig.TraceConfigFile == null)
                Sage.Trace.FileRollerTrace.InitializeTraceSource(Assembly.GetExecutingAssembly().Location + ".config");
        }
        public static string CurrentConfigTraceFile
        {
            get
            {
                // CurrentConfig is dereferenced directly, so reading this before any configuration
                // exists throws NullReferenceException.
                return FileRollerTrace.CurrentConfig.TraceFile;
            }
        }

        /// <summary>
        /// Information, Warning, Error and Verbose differ only in the TraceEventType they pass. The
        /// message and args are handed over unchanged.
        /// </summary>
        public static void TraceInfo(string message, params object[] args)
        {
            try
            {
                FileRollerTrace.TraceMessage(TraceEventType.Information, message, args);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void TraceWarning(string message, params object[] args)
        {
            try
            {
                FileRollerTrace.TraceMessage(TraceEventType.Warning, message, args);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void TraceError(string message, params object[] args)
        {
            try
            {
                FileRollerTrace.TraceMessage(TraceEventType.Error, message, args);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static void TraceVerbose(string message, params object[] args)
        {
            try
            {
                FileRollerTrace.TraceMessage(TraceEventType.Verbose, message, args);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
