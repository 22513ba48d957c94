/*
 * Starts and feeds the file-rolling trace of Sage.Trace. InitializeTraceSource copies the trace
 * settings of an IConfig into a FileRollerTraceConfig, parsing the two numeric ones, and hands it
 * to FileRollerTrace. It reports failure by returning false and filling MsgError rather than by
 * throwing. TraceInfo and TraceError forward a message and its arguments to
 * FileRollerTrace.TraceMessage with Information or Error severity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CallaBex.TicketBAI.Interfaces.Entities;
using Sage.Trace;

namespace CallaBex.TicketBAI.Tools
{
    [ExcludeFromCodeCoverage]
    public static class TraceUtils
    {
        /// <summary>
        /// This is one static field shared by every caller, and each InitializeTraceSource call
        /// clears it first, so it only describes the latest call.
        /// </summary>
        private static string _msgError;
        public static string MsgError => _msgError;

        public static bool InitializeTraceSource(IConfig config)
        {
            var result = false;
            FileRollerTraceConfig fileRollerTraceConfig = null;
            _msgError = null;

            try
            {
                fileRollerTraceConfig = new FileRollerTraceConfig
                {
                    TraceAdditionalInfo = config.TraceAdditionalInfo,
                    TraceConfigFile = config.TraceConfigFile,
                    TraceFile = config.TraceFile,
                    TraceHeaderSeparator = config.TraceHeaderSeparator,
                    TraceMaxArchivedFiles = ConvertInt32(config.TraceMaxArchivedFiles),
                    TraceMode = config.TraceMode,
                    TracePatternDateTime = config.TracePatternDateTime,
                    TraceRollSizeKB = ConvertInt32(config.TraceRollSizeKB),
                };
                FileRollerTrace.InitializeTraceSource(fileRollerTraceConfig);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // Code 1002 prefixes the exception text; a null config also ends up here, because
                // reading its properties throws.
                _msgError = "1002 | Exception: " + ex.Message;
            }
            finally
            {
                if (fileRollerTraceConfig != null)
                {
                    fileRollerTraceConfig = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text and swallows the exception. For example,
        /// "2048" gives 2048, while "abc" or "99999999999" (too big for int) give 0.
        /// </summary>
        private static int ConvertInt32(string value)
        {
            var result = 0;
            try
            {
                if (value != null && value.Length > 0)
                {
                    result = Convert.ToInt32(value);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        public static void TraceInfo(string message, params object[] args)
        {
            FileRollerTrace.TraceMessage(System.Diagnostics.TraceEventType.Information, message, args);
        }

        public static void TraceError(string message, params object[] args)
        {
            FileRollerTrace.TraceMessage(System.Diagnostics.TraceEventType.Error, message, args);
        }
    }
}
