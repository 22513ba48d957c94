/*
 * Configures file-based tracing from IConfig values and forwards trace messages at information or
 * error level. InitializeTraceSource is the setup step that ConfigFile.CreateConfig calls, and it
 * reports failures through the static MsgError as a "1002" code.
 */
using System;
using System.Diagnostics;
using CallaBex.Batuz.Interfaces.Entities;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.Batuz.Tools
{    
    [ExcludeFromCodeCoverage]
    public static class TraceUtils
    {
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }

        public static bool InitializeTraceSource(IConfig config)
        {
            bool ok = false;            
            Sage.Trace.FileRollerTraceConfig fileRollerTraceConfig = null;
            // MsgError is cleared on every call, so it reflects only the latest initialisation.
            _msgError = null;

            try
            {
                fileRollerTraceConfig = new Sage.Trace.FileRollerTraceConfig()
                {
                    TraceAdditionalInfo = config.TraceAdditionalInfo,
                    TraceConfigFile = config.TraceConfigFile,
                    TraceFile = config.TraceFile,
                    TraceHeaderSeparator = config.TraceHeaderSeparator,
                    TraceMaxArchivedFiles = ConvertInt32(config.TraceMaxArchivedFiles),
                    TraceMode = config.TraceMode,
                    TracePatternDateTime = config.TracePatternDateTime,
                    TraceRollSizeKB = ConvertInt32(config.TraceRollSizeKB)
                };

                Sage.Trace.FileRollerTrace.InitializeTraceSource(fileRollerTraceConfig);
                ok = true;

            }
            catch (Exception ex)
            {
                // 1002 matches the configuration stage and the trace-configuration detail that
                // ErrorManagement decodes.
                _msgError = "1002 | Exception: " + ex.Message;
                return ok;
            }
            finally
            {
                if (fileRollerTraceConfig != null)
                    fileRollerTraceConfig = null;
            }

            return ok;
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text, so "512" gives 512 while "abc" or
        /// "9999999999" gives 0.
        /// </summary>
        private static int ConvertInt32(string value)
        {
            int result = 0;
            try
            {
                if (value != null && value.Length > 0)
                    result = Convert.ToInt32(value);
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Both helpers pass the format string and its arguments straight to the trace library with
        /// a fixed event type.
        /// </summary>
        public static void TraceInfo(string message, params object[] args)
        {
            Sage.Trace.FileRollerTrace.TraceMessage(TraceEventType.Information, message, args);
        }

        public static void TraceError(string message, params object[] args)
        {
            Sage.Trace.FileRollerTrace.TraceMessage(TraceEventType.Error, message, args);
        }
        

    }
}
