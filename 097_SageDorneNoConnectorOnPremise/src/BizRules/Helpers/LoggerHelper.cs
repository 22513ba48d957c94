using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Sage.DorneNo.Connector.OnPremise.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    /// <summary>
    /// Static logger whose state (status, location, header flag, path cache) is shared process-wide
    /// and is not synchronized, so concurrent callers can interleave header and entry writes or
    /// race on the status flag.
    /// </summary>
    public static class LoggerHelper
    {
        // Customized parameters 
        private static CustomizedLogger? customizedLoggerParameters = null;

        // Track log file location 
        private static LogFilePathOptions _logFileLocation = LogFilePathOptions.LOCAL_FOLDER;
        /// <summary>
        /// Holds one resolved path per location option. ResetLogStatus clears it so a changed
        /// filename or custom folder takes effect.
        /// </summary>
        private static Dictionary<LogFilePathOptions, string> _logFileLocationCache = new Dictionary<LogFilePathOptions, string>();

        // Track logging status
        private static int _logStatus = -1;

        /// <summary>
        /// Set only after the header has been appended. The header therefore goes once per status
        /// reset, before the first entry, and is retried together with that entry if the append
        /// fails.
        /// </summary>
        private static bool baseInfoWritten = false;

        // Retry configuration
        private static int _retryAttempts = 3;
        /// <summary>
        /// With 3 attempts and 100 ms between them, a failing write blocks the caller for at least
        /// 200 ms before logging is switched off.
        /// </summary>
        private static int _retryIntervalMs = 100;

        // Header names whose values are credentials (access tokens, cookies) and must never
        // be written to the log in plain text.
        private static readonly HashSet<string> _sensitiveHeaderNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "Set-Cookie", "Authorization", "X-Auth-Token", "X-Access-Token", "Cookie"
        };

        /// <summary>
        /// Maximum number of characters from an HTTP response body to include in a log entry.
        /// Bodies larger than this are truncated to prevent unbounded memory use and log-file growth.
        /// </summary>
        private const int MaxLogBodyLength = 4096;

        /// <summary>
        /// Empty or whitespace fields fall back to the built-in defaults, except LogFilePath,
        /// which, when set, selects the custom folder.
        /// </summary>
        public struct CustomizedLogger
        {
            public string LogFilename;
            public string FallbackRegistryKey;
            public string HeaderLoggerText;
            public string LogFilePath;
        }

        /// <summary>
        /// In this method set owr own customized parameters for the logger
        /// This method needs to be called before any other logging method to ensure the custom settings are applied from the start.
        /// </summary>
        /// <param name="parameters">CustomizedLogger struct containing custom LogFilename, FallbackRegistryKey, and HeaderLoggerText settings. Pass null to reset to default behavior and reset logging status.</param> 
        public static void SetCustomizedLoggerParameters(CustomizedLogger? parameters)
        {
            // Resetting forces the next writeLog check to find the file again under the new
            // filename and folder.
            customizedLoggerParameters = parameters;
            ResetLogStatus();
        }

        /// <summary>
        /// Whitespace-only values count as unset, so a blank name can never produce a path that is
        /// just the folder.
        /// </summary>
        private static string LogFilename
        {
            get
            {
                if (!customizedLoggerParameters.HasValue)
                {
                    return "DorneNoConnector.log"; // Default filename if no customized parameters are set
                }
                if (!string.IsNullOrWhiteSpace(customizedLoggerParameters.Value.LogFilename))
                {
                    return customizedLoggerParameters.Value.LogFilename;
                }

                return "DorneNoConnector.log"; // Default filename if not specified in customized parameters
            }
        }

        private static string FallbackRegistryKey
        {
            get
            {
                if (!customizedLoggerParameters.HasValue)
                {
                    return "DorneNoConnectorLogger";// Default key if no customized parameters are set
                }
                if (!string.IsNullOrWhiteSpace(customizedLoggerParameters.Value.FallbackRegistryKey))
                {
                    return customizedLoggerParameters.Value.FallbackRegistryKey;
                }

                return "DorneNoConnectorLogger"; // Default key if not specified in customized parameters
            }
        }

        private static string HeaderLoggerText
        {
            get
            {
                if (!customizedLoggerParameters.HasValue)
                {
                    return "DorneNo Connector Log File";// Default header text if no customized parameters are set
                }
                if (!string.IsNullOrWhiteSpace(customizedLoggerParameters.Value.HeaderLoggerText))
                {
                    return customizedLoggerParameters.Value.HeaderLoggerText;
                }
                return "DorneNo Connector Log File"; // Default header text if not specified in customized parameters
            }
        }

        /// <summary>
        /// Resolved lazily from _logFileLocation, which writeLog sets. Reading this before writeLog
        /// has run uses the LOCAL_FOLDER initial value.
        /// </summary>
        private static string debugFilenameDefinitive
        {
            get
            {
                if (!_logFileLocationCache.ContainsKey(_logFileLocation))
                {
                    // Generate and cache the full path for the current log file location option
                    switch (_logFileLocation)
                    {
                        case LogFilePathOptions.LOCAL_FOLDER:
                            _logFileLocationCache.Add(_logFileLocation,
                                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), LogFilename));
                            break;
                        case LogFilePathOptions.TEMP_FOLDER:
                            _logFileLocationCache.Add(_logFileLocation,
                                Path.Combine(Path.GetTempPath(), LogFilename));
                            break;
                        // Reached only when writeLog has chosen CUSTOM_FOLDER, which it does only
                        // when LogFilePath is non-blank, so .Value is present here.
                        case LogFilePathOptions.CUSTOM_FOLDER:
                            _logFileLocationCache.Add(_logFileLocation, 
                                Path.Combine(customizedLoggerParameters.Value.LogFilePath, LogFilename));
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                }
                
                return _logFileLocationCache[_logFileLocation];
            }
        }

        /// <summary>
        /// Indicates if the log shall be written or not 
        /// The log filename depends on the value of debugFilenameDefinitive. 
        /// writeLog returns true if the log file exists, false if it doesn't exist. 
        /// </summary>
        private static bool writeLog
        {
            get
            {
                // -1 means not yet checked, 0 means off and 1 means on. The file-existence check
                // runs once and is cached until ResetLogStatus, or until a write failure or a
                // Force method changes the status.
                if (_logStatus == -1)
                {
                    // A custom folder takes priority. If the file is missing there, logging stays
                    // off and the local and temp folders are not checked.
                    if (customizedLoggerParameters.HasValue && !string.IsNullOrWhiteSpace(customizedLoggerParameters.Value.LogFilePath))
                    {
                        _logFileLocation = LogFilePathOptions.CUSTOM_FOLDER;
                        if (File.Exists(Path.Combine(customizedLoggerParameters.Value.LogFilePath, LogFilename)))
                        {
                            _logStatus = 1;
                        }
                        else
                        {
                            _logStatus = 0;
                        }
                    }
                    // If custom log file has not been defined, try to find the log file in the local folder or temp folder.
                    // If log file exists in either of those 2 locations, this method proceeds to log on,
                    // otherwise logging stays off and the local folder is selected
                    else
                    {
                        // The local install folder is checked before the temp folder. When the
                        // file exists in both, the local copy is used.
                        if (File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), LogFilename)))
                        {
                            _logFileLocation = LogFilePathOptions.LOCAL_FOLDER;
                            _logStatus = 1;
                        }
                        else if (File.Exists(Path.Combine(Path.GetTempPath(), LogFilename)))
                        {
                            _logFileLocation = LogFilePathOptions.TEMP_FOLDER;
                            _logStatus = 1;
                        }
                        else
                        {
                            // When no file is found, the local folder is still selected so that
                            // ForceEnableLogging creates the file there.
                            _logFileLocation = LogFilePathOptions.LOCAL_FOLDER;
                            _logStatus = 0;
                        }
                    }
                }
                return _logStatus == 1;
            }
        }

        /// <summary>
        /// Check if logging is enabled 
        /// </summary>
        /// <returns>Boolean indicating if logging is enabled or not</returns>
        public static bool IsLoggingEnabled()
        {
            return writeLog;
        }


        /// <summary>
        /// Utility to retrieve the method name and pass it as a parameter
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        public static string GetCurrentMethodName([CallerMemberName] string caller = null)
        {
            // The compiler fills this with the calling member's name when no argument is given. An
            // explicit argument is returned unchanged.
            return caller;
        }

        /// <summary>
        /// Method to write a log line with the provided method name and text to differentiate between the methods and improve debugging. 
        /// </summary>
        /// <param name="methodName">Name of the process</param>
        /// <param name="debugText">Text to be written in the log file</param>
        public static void WriteDebugLine(string methodName, string debugText)
        {
            // This is checked here as well as in the inner overload so that the message is not
            // formatted when logging is off.
            if (writeLog)
            {
                WriteDebugLine($"({methodName}) {debugText}");
            }
        }


        /// <summary>
        /// Method to write a log line into debug file. 
        /// </summary>
        /// <param name="debugText">Text to be written in the log file</param>
        public static void WriteDebugLine(string debugText)
        {
            if (writeLog)
            {
                var logWritten = false;
                var retries = 0;

                // The timestamp uses the current culture. LogFileMaintenance parses the text
                // before " -> " with TryParse, which also uses the current culture, so both must
                // run under the same culture for pruning to match lines.
                var logMessageToWrite = $"{DateTime.Now.ToString()} -> {debugText}" + Environment.NewLine;

                // The whole body is retried, so a failed header append is retried along with the
                // entry.
                do // if log file writing fails, retry up to _retryAttempts times. It avoid that if the log is returning errors 
                   // to stop the workflor, slowing up utilities that uses the logger
                {
                    try
                    {
                        if (!baseInfoWritten)
                        {
                            // Add common debug header with basic informatio about the connector
                            var entryAssemblyInfo = Assembly.GetEntryAssembly() != null ? Assembly.GetEntryAssembly().GetName().FullName : Assembly.GetExecutingAssembly().GetName().FullName;
                            var connectorProductVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            var baseDebugHeaderText = $"**** {HeaderLoggerText} ****" + Environment.NewLine +
                                $" Entry Product Assembly: {entryAssemblyInfo}" + Environment.NewLine +
                                $" Connector Version: {connectorProductVersion}" + Environment.NewLine +
                                $" Computer name: {Environment.MachineName}" + Environment.NewLine +
                                $" Installation Path: {Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)}" + Environment.NewLine +
                                $" Log Start Time: {DateTime.Now.ToString()}" + Environment.NewLine +
                                $" ***************************************" + Environment.NewLine;

                            File.AppendAllText(debugFilenameDefinitive, baseDebugHeaderText);
                            // This is set only after the append succeeds, so a failed header is
                            // attempted again on the next try.
                            baseInfoWritten = true;
                        }

                        // write to the log file and mark as written successfully
                        File.AppendAllText(debugFilenameDefinitive, logMessageToWrite);
                        logWritten = true;
                    }
                    catch
                    {
                        retries++;
                        logWritten = false;
                        if (retries < _retryAttempts)
                        {
                            // The sleep is skipped on the last failure so that switching logging
                            // off is not delayed further.
                            Thread.Sleep(_retryIntervalMs); // wait and try again
                        }
                        else
                        {
                            // After retrying, disable logging: we don't want to keep on trying until 
                            // the OS restores the log access, to avoid bottlenecks processing tx in the processing hosts
                            _logStatus = 0;  // disable logging
                            // debugFilenameDefinitive is cached at this point, so reading it here
                            // cannot throw a second file error.
                            var logsDisabledMessage = $@"Error when trying to write to log file {debugFilenameDefinitive}" + Environment.NewLine +
                                $" - Filename: {debugFilenameDefinitive}" + Environment.NewLine +
                                $" - Last Message: {logMessageToWrite}";
                            
                            // Write logs disabled message in the same file but in another extention (.meta) to mark the last logging attempt when logging was disabled
                            try
                            {
                                // A separate .meta file is used because the main log has just
                                // failed repeatedly. It records the message that could not be
                                // written.
                                File.AppendAllText(debugFilenameDefinitive + ".meta", logsDisabledMessage);
                            }
                            catch
                            {
                                // If .meta also fails, fall back to the Windows Event Log with the logger's own event source,
                                // and to the "Application" source if creating or using that source is not permitted.

                                // Fallback to Windows Event Log
                                try
                                {
                                    string eventSourceName = FallbackRegistryKey;
                                    try
                                    {
                                        // SourceExists and CreateEventSource need administrative
                                        // rights. Without them they throw SecurityException, which
                                        // leads to the fallback below.
                                        if (!EventLog.SourceExists(eventSourceName))
                                        {
                                            EventLog.CreateEventSource(eventSourceName, "Application");
                                        }

                                        using (EventLog eventLog = new EventLog("Application"))
                                        {
                                            eventLog.Source = eventSourceName;
                                            eventLog.WriteEntry(logsDisabledMessage, EventLogEntryType.Warning);
                                        }
                                    }
                                    catch (SecurityException)
                                    {
                                        // This assumes an existing source named "Application". If
                                        // writing with it also fails, the outer catch swallows the
                                        // error.
                                        using (EventLog eventLog = new EventLog("Application"))
                                        {
                                            eventLog.Source = "Application";
                                            eventLog.WriteEntry(logsDisabledMessage, EventLogEntryType.Warning);
                                        }
                                    }
                                }
                                catch
                                {
                                    // Silently fail if even Event Log write fails (security restrictions, etc.)
                                }
                            }
                        }
                    }
                } while (logWritten == false && retries < _retryAttempts);

            }
        }

        /// <summary>
        /// Reset the log status and clear cache
        /// The status image will be read again at the next attempt to write a log line
        /// </summary>
        public static void ResetLogStatus()
        {
            // The next writeLog check runs the file detection again and may choose a different
            // folder.
            _logStatus = -1;
            // A new header block is written before the next entry.
            baseInfoWritten = false; // reset the base info written flag to ensure it is written again after the log status is reset
            _logFileLocationCache.Clear(); // Clear the cached log file location to ensure it is recalculated based on the current configuration
        }


        /// <summary>
        /// Method to log a Exception condition 
        /// </summary>
        /// <param name="ex">Exception to be logged</param>
        public static string ProcessExceptionForLog(Exception ex)
        {
            if (ex != null)
            {
                var debugText = "**** Unhandled Exception logging data ****" + Environment.NewLine;

                debugText += FormatSingleException(ex, " ");

                // Walk the inner chain, unwrapping AggregateExceptions along the way.
                if (ex is AggregateException aggEx)
                {
                    // Flatten merges nested AggregateExceptions so that each real inner failure is
                    // formatted once, at depth 1.
                    aggEx = aggEx.Flatten();
                    // Inner exceptions are numbered from 1 in the output. For example, three inner
                    // failures are labelled 1, 2 and 3.
                    for (int i = 0; i < aggEx.InnerExceptions.Count; i++)
                    {
                        debugText += $" --- Aggregated exception {i + 1} ---" + Environment.NewLine;
                        debugText += FormatExceptionChain(aggEx.InnerExceptions[i], 1);
                    }
                }
                else if (ex.InnerException != null)
                {
                    debugText += FormatExceptionChain(ex.InnerException, 1);
                }

                return debugText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Format a single exception level with rich metadata:
        /// - WebException Status enum + response headers/body (when WebResponse is set)
        /// - SocketException SocketErrorCode + NativeErrorCode (underlying network-layer detail)
        /// - OperationCanceledException token state (cancel vs. timeout)
        /// - HttpRequestException recognized (transport-level wrapper from HttpClient)
        /// - Data dictionary entries
        /// </summary>
        private static string FormatSingleException(Exception ex, string prefix)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append($"{prefix}Type: {ex.GetType()}{Environment.NewLine}");
            sb.Append($"{prefix}Message: {ex.Message}{Environment.NewLine}");
            sb.Append($"{prefix}Source: {ex.Source}{Environment.NewLine}");
            // X8 pads to eight hex digits. For example, the HResult -2146233088 is printed as
            // 0x80131500.
            sb.Append($"{prefix}HResult: 0x{ex.HResult:X8}{Environment.NewLine}");
            sb.Append($"{prefix}Stack: {ex.StackTrace}{Environment.NewLine}");

            // WebException: classify the Status enum and capture the HTTP response (if any).
            if (ex is WebException webEx)
            {
                sb.Append($"{prefix}WebException Status: {webEx.Status}{Environment.NewLine}");
                // Status values without an HTTP response, such as name resolution failures, log
                // only the Status line.
                if (webEx.Response is HttpWebResponse httpResp)
                {
                    sb.Append(FormatHttpWebResponse(httpResp, prefix));
                }
            }
            // SocketException: native error code pinpoints the actual connection failure type.
            else if (ex is SocketException socketEx)
            {
                sb.Append($"{prefix}SocketErrorCode: {socketEx.SocketErrorCode} (NativeError: {socketEx.NativeErrorCode}){Environment.NewLine}");
            }
            // OperationCanceledException: indicates whether the cancel came from a token (likely timeout) or was raised directly.
            else if (ex is OperationCanceledException oce)
            {
                // IsCancellationRequested reads false when the token was not the one cancelled,
                // which points to a timeout and not a caller cancel.
                sb.Append($"{prefix}WasCanceled: {oce.CancellationToken.IsCancellationRequested} (likely timeout if false){Environment.NewLine}");
            }
            // HttpRequestException: the transport-level wrapper from HttpClient.
            // No extra fields to log; just log the type so it stands out.
            else if (ex is HttpRequestException)
            {
                sb.Append($"{prefix}HttpRequestException: see inner exception for transport-level details{Environment.NewLine}");
            }

            // Exception.Data: diagnostic context entries.
            if (ex.Data != null && ex.Data.Count > 0)
            {
                // Each entry is formatted inside its own try, so one bad value does not lose the
                // remaining entries or the exception being logged.
                foreach (DictionaryEntry entry in ex.Data)
                {
                    try
                    {
                        var key = entry.Key?.ToString() ?? "(null key)";
                        var val = entry.Value?.ToString() ?? "(null)";
                        sb.Append($"{prefix}Data[{key}]: {val}{Environment.NewLine}");
                    }
                    catch
                    {
                        // Some Data values can throw on ToString — never let logging crash the catch handler.
                        sb.Append($"{prefix}Data[?]: (entry could not be formatted){Environment.NewLine}");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Log HTTP response status, headers, and body up to MaxLogBodyLength chars
        /// This helps diagnose server error responses and validation failures by extracting
        /// the actual error messages returned in 400/500 responses.
        /// </summary>
        private static string FormatHttpWebResponse(HttpWebResponse httpResp, string prefix)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append($"{prefix}HTTP Status Code: {(int)httpResp.StatusCode} {httpResp.StatusDescription}{Environment.NewLine}");

            // Response headers: include in logs to capture request ID, correlation ID and rate limit info.
            var headers = httpResp.Headers;
            if (headers != null && headers.Count > 0)
            {
                var headerSb = new System.Text.StringBuilder();
                for (int i = 0; i < headers.Count; i++)
                {
                    // A single header name can carry several values. Get(i) returns them as one
                    // comma-joined string.
                    var key = headers.GetKey(i);
                    if (i > 0)
                        headerSb.Append(" / ");
                    // Never echo tokens/cookies into log files: replace the value of security-sensitive
                    // headers with a fixed marker.
                    if (_sensitiveHeaderNames.Contains(key))
                    {
                        headerSb.Append(key).Append(": <sanitized>");
                    }
                    else
                    {
                        headerSb.Append(key).Append(": ").Append(headers.Get(i));
                    }
                }
                sb.Append($"{prefix}Response Headers: {headerSb}{Environment.NewLine}");
            }

            // Response body: read up to MaxLogBodyLength chars to capture error details.
            try
            {
                // This consumes the response stream, so the body cannot be read again afterwards.
                using (var reader = new StreamReader(httpResp.GetResponseStream()))
                {
                    // One character beyond the limit is read to detect truncation without reading
                    // the whole body. For example, a 5000-character body gives 4097 read, 4096
                    // kept, and the truncation note is added.
                    var buffer = new char[MaxLogBodyLength + 1];
                    int charsRead = reader.ReadBlock(buffer, 0, buffer.Length);
                    var responseBody = new string(buffer, 0, Math.Min(charsRead, MaxLogBodyLength));
                    var truncationNote = charsRead > MaxLogBodyLength ? $" (truncated at {MaxLogBodyLength} chars)" : "";
                    sb.Append($"{prefix}Response Body{truncationNote}: {responseBody}{Environment.NewLine}");
                }
            }
            catch (Exception bodyEx)
            {
                sb.Append($"{prefix}Response Body: (could not read: {bodyEx.Message}){Environment.NewLine}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Format the inner-exception chain recursively (cap at depth 10) with per-level indent.
        /// AggregateException children are traversed explicitly by callers.
        /// </summary>
        private static string FormatExceptionChain(Exception ex, int depth)
        {
            // Depth is capped at 10 so that very long or cyclic inner chains cannot grow the
            // output without bound.
            if (ex == null || depth > 10)
                return string.Empty;

            string indent = $" [Inner {depth}] ";
            var result = FormatSingleException(ex, indent);

            if (ex.InnerException != null)
            {
                result += FormatExceptionChain(ex.InnerException, depth + 1);
            }

            return result;
        }

        /// <summary>
        /// Method to log a Web Request content
        /// </summary>
        /// <param name="request">HttpRequestMessage to be logged</param>
        /// <param name="additionalClientHeaders">Any headers that are added to the HttpClient and not on the HttpRequestMessage consumed</param>
        public static string ProcessWebRequest(HttpRequestMessage request, HttpRequestHeaders additionalClientHeaders)
        {
            if (request != null)
            {
                string debugText = $"**** HTTP Request logging data ****" + Environment.NewLine;

                debugText += $" Method: " + request.Method?.ToString() + Environment.NewLine;
                debugText += $" RequestUri: " + request.RequestUri?.ToString() + Environment.NewLine;
                debugText += $" Request Headers: " + ProcessRequestHeaders(request.Headers) + Environment.NewLine;

                if (additionalClientHeaders != null)
                    debugText += $" Additional Client Headers: " + ProcessRequestHeaders(additionalClientHeaders) + Environment.NewLine;

                if (request.Content != null)
                {
                    // Sensitive-name masking covers only the request headers. Content headers are
                    // written in full.
                    debugText += $" Content Headers: " + request.Content.Headers.ToString() + Environment.NewLine;

                    try
                    {
                        // The content is read on a thread-pool thread so that blocking here does
                        // not deadlock on a UI SynchronizationContext.
                        string requestContent = Task.Run(() => request.Content.ReadAsStringAsync()).GetAwaiter().GetResult();
                        // The full body is read first and only the logged text is cut to
                        // MaxLogBodyLength. For example, a 10000-character body is logged as its
                        // first 4096 characters.
                        if (requestContent.Length > MaxLogBodyLength)
                            debugText += $" Content (truncated at {MaxLogBodyLength} chars): {requestContent.Substring(0, MaxLogBodyLength)}{Environment.NewLine}";
                        else
                            debugText += $" Content: {requestContent}{Environment.NewLine}";
                    }
                    catch (Exception contentEx)
                    {
                        debugText += $" Content: (could not read: {contentEx.Message}){Environment.NewLine}";
                    }
                }

                return debugText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Method to log Web Request headers (request headers from HttpRequestMessage)
        /// </summary>
        /// <param name="headers"></param>
        /// <returns></returns>
        public static string ProcessRequestHeaders(HttpRequestHeaders headers)
        {
            if (headers != null)
            {
                var headersBuilder = new System.Text.StringBuilder();
                foreach (var header in headers)
                {
                    if (headersBuilder.Length > 0)
                        headersBuilder.Append(" / ");
                    // Redact credential-bearing request headers (Authorization/cookies) before they
                    // reach the log file or connector events.
                    if (_sensitiveHeaderNames.Contains(header.Key))
                    {
                        headersBuilder.Append(header.Key).Append(": <sanitized>");
                    }
                    else
                    {
                        // A header with several values is written as one entry, with the values
                        // joined by ", ".
                        headersBuilder.Append(header.Key).Append(": ").Append(string.Join(", ", header.Value));
                    }
                }
                return headersBuilder.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Method to log a HttpResponseMessage from an asynchronous request
        /// </summary>
        /// <param name="response">HttpResponseMessage object to be logged</param>
        /// <returns>String containing the HttpResponseMessage logging data</returns>
        public static string ProcessWebResponse(HttpResponseMessage response)
        {
            if (response != null)
            {
                string debugText = $"**** HTTP Response logging data ****" + Environment.NewLine;

                debugText += $" StatusCode: " + ((int)response.StatusCode).ToString() +
                    $" (" + response.StatusCode.ToString() + $")" + Environment.NewLine; // Using the same terminology as System.Net.HttpStatusCode
                debugText += $" Reason: " + response.ReasonPhrase + Environment.NewLine;
                var headersBuilder = new System.Text.StringBuilder();
                foreach (var header in response.Headers)
                {
                    if (headersBuilder.Length > 0)
                        headersBuilder.Append(" / ");
                    // Redact 'Set-Cookie', auth, and token headers before they reach the
                    // log file / connector events (credential exposure mitigation).
                    if (_sensitiveHeaderNames.Contains(header.Key))
                    {
                        headersBuilder.Append(header.Key).Append(": <sanitized>");
                    }
                    else
                    {
                        headersBuilder.Append(header.Key).Append(": ").Append(string.Join(", ", header.Value));
                    }
                }
                debugText += $" Headers: " + headersBuilder + Environment.NewLine;

                if (response.Content != null)
                {
                    // Content headers are not masked by _sensitiveHeaderNames.
                    debugText += $" Content Headers: " + response.Content.Headers.ToString() + Environment.NewLine;
                    try
                    {
                        // Task.Run ensures no SynchronizationContext deadlock while blocking.
                        string responseContent = Task.Run(() => response.Content.ReadAsStringAsync()).GetAwaiter().GetResult();
                        if (responseContent.Length > MaxLogBodyLength)
                            debugText += $" Content (truncated at {MaxLogBodyLength} chars): {responseContent.Substring(0, MaxLogBodyLength)}{Environment.NewLine}";
                        else
                            debugText += $" Content: {responseContent}{Environment.NewLine}";
                    }
                    catch (Exception contentEx)
                    {
                        debugText += $" Content: (could not read: {contentEx.Message}){Environment.NewLine}";
                    }
                }

                return debugText;
            }
            return string.Empty;
        }


        /// <summary>
        /// Method to force the log file on. This method can be used if the logging has been disabled for some reason
        /// </summary>
        public static bool ForceEnableLogging()
        {
            try
            {
                // When logging is already on, nothing is created or changed.
                if (!writeLog)
                {
                    if (!File.Exists(debugFilenameDefinitive))
                    {
                        // The stream returned by File.Create is closed at once, so the file is not
                        // left locked for the later appends.
                        File.Create(debugFilenameDefinitive).Close();
                    }

                    // Setting the status directly skips the one-time detection, so the path comes
                    // from whichever location was selected last.
                    _logStatus = 1; // Enable logging
                }
            }
            catch (Exception ex)
            {
                // This can only reach the log if logging was on, so a failure to enable usually
                // leaves no record.
                WriteDebugLine(GetCurrentMethodName("ForceEnableLogging"), $"Error trying to enable the logging: {ProcessExceptionForLog(ex)}");
            }

            return writeLog;
        }

        /// <summary>
        /// Method to force the log file off. This method can be used if the logging is not desired anymore
        /// </summary>
        public static bool ForceDisableLogging()
        {
            try
            {
                if (writeLog)
                {
                    if (File.Exists(debugFilenameDefinitive))
                    {
                        // Deleting the file keeps logging off after a restart too, since the next
                        // detection finds no file.
                        File.Delete(debugFilenameDefinitive);
                    }

                    _logStatus = 0; // Disable logging
                }
            } 
            catch (Exception ex)
            {
                // The status has not been set to 0 yet when this runs, so the error can still be
                // appended to the log.
                WriteDebugLine(GetCurrentMethodName("ForceDisableLogging"), $"Error trying to disable the logging: {ProcessExceptionForLog(ex)}");
            }

            return !writeLog;
        }

        /// <summary>
        /// Method to zip the current debug file into a timestamped archive and truncate it,
        /// keeping the lines from the cutoff date on when a cutoff is given.
        /// Returns the archive filename, or null if no archive was made.
        /// </summary>
        public static string LogFileMaintenance(DateTime? dateCutoff)
        {
            string archivedZipFilename = null;
            try
            {
                if (!writeLog)
                {
                    // Calling this evaluates writeLog so that _logFileLocation and the cached path
                    // point at the detected file before it is used.
                    IsLoggingEnabled();
                }

                if (string.IsNullOrEmpty(debugFilenameDefinitive))
                {
                    return null;
                }

                if (File.Exists(debugFilenameDefinitive))
                {
                    // The timestamp has second resolution. A second archive created within the
                    // same second targets the same zip name, and the Create mode then throws,
                    // which the catch below logs.
                    var timeStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    string archivedZipFile = $"{Path.GetFileNameWithoutExtension(debugFilenameDefinitive)}_{timeStamp}.zip";
                    string archivedZipPath = Path.Combine(Path.GetDirectoryName(debugFilenameDefinitive), archivedZipFile);
                    using (ZipArchive file = System.IO.Compression.ZipFile.Open(archivedZipPath, ZipArchiveMode.Create))
                    {
                        file.CreateEntryFromFile(debugFilenameDefinitive, Path.GetFileName(debugFilenameDefinitive), CompressionLevel.Optimal);
                    }

                    // prune / truncate log: keep the lines from the first entry
                    // at or after the cutoff on
                    if (dateCutoff.HasValue)
                    {
                        // find the first (oldest) timestamp in the logfile that is equal or larger than the cutoff
                        // remove all lines before the cutoff
                        var lines = File.ReadAllLines(debugFilenameDefinitive);
                        int retainIndex = -1;
                        for (int i = 0; i < lines.Length; i++)
                        {
                            var sep = lines[i].IndexOf(" -> ");
                            // Only lines in the "timestamp -> text" form are considered. Header
                            // block and continuation lines never match, so they are kept only when
                            // they follow the first retained entry.
                            if (sep > 0 && DateTime.TryParse(lines[i].Substring(0, sep), out DateTime ts) && ts >= dateCutoff.Value)
                            {
                                retainIndex = i;
                                break;
                            }
                        }
                        if (retainIndex >= 0)
                        {
                            // Everything from the first entry at or after the cutoff is kept,
                            // including any older entries that appear later in the file.
                            File.WriteAllLines(debugFilenameDefinitive, lines.Skip(retainIndex));
                        }
                        else
                        {
                            // No entry reaches the cutoff, so the file is emptied but kept, which
                            // keeps logging switched on.
                            File.WriteAllText(debugFilenameDefinitive, string.Empty);
                        }
                    }
                    else
                    {
                        // old behaviour, blow away contents of original log file
                        File.WriteAllText(debugFilenameDefinitive, string.Empty);
                    }

                    // The header flag is reset as well, so the next entry in the truncated file
                    // starts with a new header block.
                    ResetLogStatus(); // Reset log status to force re-evaluation of writeLog since the log file has been rotated
                    // This is set only after truncation succeeds. If any step throws, null is
                    // returned even when the zip was already written.
                    archivedZipFilename = archivedZipPath;
                }
            }
            catch (Exception ex)
            {
                WriteDebugLine(GetCurrentMethodName("LogFileMaintenance"), $"Error performing logfile maintenance: {ProcessExceptionForLog(ex)}");
            }

            return archivedZipFilename;
        }

        /// <summary>
        /// Method to show the logs in a logger window.
        /// If the log file doesn't exist or can't be read, a message is shown instead.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static bool ShowLogFile(DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization)
        {
            // This is evaluated first so that the detected location decides which file is shown.
            var logIsAvailable = writeLog;
            try
            {
                if (File.Exists(debugFilenameDefinitive))
                {
                    var logFileContent = File.ReadAllText(debugFilenameDefinitive);

                    // Create and display the logger window
                    var loggerWindow = new FrmLoggerWindow(_textPersonalization);
                    loggerWindow.ShowLogMessage(logFileContent);
                    // The window is modal, so this call blocks until the user closes it.
                    loggerWindow.ShowDialog();
                    logIsAvailable = true;
                }
                else
                {
                    logIsAvailable = false;
                    MessageBox.Show(_textPersonalization.GetPersonalizedText(TextStringIDs.LOG_FILE_NOT_FOUND) + $" ({debugFilenameDefinitive})",
                        _textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                MessageBox.Show(_textPersonalization.GetPersonalizedText(TextStringIDs.LOG_FILE_ERROR_READING),
                    _textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                logIsAvailable = false;
            }

            return logIsAvailable;
        }

        private enum LogFilePathOptions
        {
            LOCAL_FOLDER,
            TEMP_FOLDER,
            CUSTOM_FOLDER
        }
    }
}
