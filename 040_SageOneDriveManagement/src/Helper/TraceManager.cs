/*
 * Routes application tracing to FileRollerTrace. Initialize loads trace settings once from the
 * executing assembly's own .config file. The four Trace methods each forward a message and its
 * arguments at a fixed TraceEventType level. Initialize should run before tracing or before
 * reading CurrentConfigTraceFile, since both go through the shared FileRollerTrace state.
 */
using Sage.Trace;
using System;
using System.Diagnostics;
using System.Reflection;

namespace Sage.OneDriveManagement.Helper
{
    /// <summary>
    /// Trace procedure.
    /// </summary>
    public static class TraceManager
    {
        /// <summary>
        /// On required Initialization.
        /// </summary>
        public static void Initialize()
        {
            // Reloading is skipped when a configuration with a trace config file is already in
            // place, so repeated calls do nothing. CurrentConfig is tested for null first, so the
            // second test never dereferences null.
            if (FileRollerTrace.CurrentConfig == null || FileRollerTrace.CurrentConfig.TraceConfigFile == null)
            {
                // The config path is the assembly path with ".config" appended, e.g.
                // C:\App\Lib.dll becomes C:\App\Lib.dll.config.
                FileRollerTrace.InitializeTraceSource(Assembly.GetExecutingAssembly().Location + ".config");
            }
        }

        /// <summary>
        /// Trace Information
        /// </summary>
        /// <param name="message">Information.</param>
        public static void TraceInfo(string message, params object[] args)
        {
            try
            {
                FileRollerTrace.TraceMessage(TraceEventType.Information, message, args);
            }
            catch (Exception ex)
            {
                // Whatever the trace call raised is rethrown, so tracing failures reach the caller
                // instead of being swallowed.
                throw ex;
            }
        }

        /// <summary>
        /// Trace Warning Information
        /// </summary>
        /// <param name="message">Information.</param>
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

        /// <summary>
        /// Trace Error Information
        /// </summary>
        /// <param name="message">Information.</param>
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

        /// <summary>
        /// Trace Verbose Information
        /// </summary>
        /// <param name="message">Information.</param>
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

        /// <summary>
        /// Return Configuration File.
        /// </summary>
        public static string CurrentConfigTraceFile
        {
            get
            {
                // Reads through CurrentConfig without a null check, so FileRollerTrace must
                // already be configured, e.g. by Initialize, or a NullReferenceException results.
                return FileRollerTrace.CurrentConfig.TraceFile;
            }
        }
    }
}
