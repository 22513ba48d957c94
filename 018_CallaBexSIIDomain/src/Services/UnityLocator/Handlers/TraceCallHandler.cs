/*
 * Writes one trace entry per intercepted call. Invoke lets the rest of the pipeline run first,
 * then TraceCall builds the entry in _tracebuilder: TraceMethod adds the type, method, each
 * argument with any ref or out result, and the return value; TraceException appends the exception
 * text and switches the level to Error; LogToFile hands the text to FileRollerTrace and empties
 * the builder. The builder and level are instance state carried across these steps and reset after
 * each entry.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Practices.Unity.InterceptionExtension;
using CallaBex.SII.Interfaces;
using Sage.Trace;

namespace CallaBex.SII.Domain.Services.UnityLocator.Handlers
{
    public sealed class TraceCallHandler : CallHandlerBase
    {
        private readonly ExceptionXmlString _exceptionXmlString;
        private readonly ISiiConfig _siiConfig;
        private readonly StringBuilder _tracebuilder;
        /// <summary>
        /// Level of the entry being built: Information by default, Error after TraceException, and
        /// set back to Information once the entry is written, so one failure does not mark later
        /// calls.
        /// </summary>
        private TraceEventType _eventType;

        public TraceCallHandler(ISiiConfig siiConfig)
        {
            _tracebuilder = new StringBuilder();
            _exceptionXmlString = new ExceptionXmlString();
            _eventType = TraceEventType.Information;
            _siiConfig = siiConfig;
            InitTrace();
        }

        #region ICallHandler Members

        public override IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            // The target runs before anything is traced, so outputs, the return value and any
            // failure are already available; a failure is read from result.Exception, not caught
            // here.
            IMethodReturn result = getNext()(input, getNext);
            TraceCall(input, result);
            return result;
        }

        #endregion

        /// <summary>
        ///   Trace and Log interceptor
        /// </summary>
        /// <param name="input"> Methodinfo and arguments </param>
        /// <param name="result"> Results </param>
        private void TraceCall(IMethodInvocation input, IMethodReturn result)
        {
            TraceMethod(input, result);
            if (result.Exception != null)
            {
                TraceException(result.Exception);
            }
            LogToFile(_eventType);
            _eventType = TraceEventType.Information;
        }

        private void TraceMethod(IMethodInvocation input, IMethodReturn result)
        {
            // Starts the entry with the reflected type and method name, e.g. "OrderService::Send("
            // for a call to Send on OrderService.
            _tracebuilder.AppendFormat("{0}::{1}(", input.MethodBase.ReflectedType.Name, input.MethodBase.Name);

            bool isFirstParam = true;

            for (int i = 0; i < input.Arguments.Count; i++)
            {
                if (!isFirstParam)
                    _tracebuilder.Append(", ");

                string argumentName = input.Arguments.ParameterName(i);
                   

                ParameterInfo paramInfo = input.Arguments.GetParameterInfo(argumentName);
                // ParameterInfo prints as its type and name, so each argument reads like
                // "System.String path = a.xml".
                _tracebuilder.AppendFormat("{0} = {1}", paramInfo, input.Arguments[argumentName]);
                // For ref or out parameters, the output with the same name is appended right after
                // the input value, e.g. input 0 and output 5 give "... = 0=> 5".
                if (paramInfo.ParameterType.IsByRef || paramInfo.IsOut)
                {
                    for (int w = 0; w < result.Outputs.Count; w++)
                    {
                        if (result.Outputs.ParameterName(w) == paramInfo.Name)
                                 _tracebuilder.AppendFormat("=> {0}", result.Outputs[w]);
                    }
                }

                isFirstParam = false;
            }

            _tracebuilder.Append(")");

            if (result.ReturnValue != null)
                _tracebuilder.AppendFormat(" => {0}", result.ReturnValue);
        }

        private void TraceException(Exception exception)
        {
            if (exception != null)
            {
                _tracebuilder.AppendFormat("::EXCEPTION {0} {1}", Environment.NewLine,
                                          _exceptionXmlString.GetXmlString(exception));
                _eventType = TraceEventType.Error;
            }
        }

        private void LogToFile(TraceEventType eventType)
        {
            string logMessage = _tracebuilder.ToString();
            if (!string.IsNullOrEmpty(logMessage))
            {
                FileRollerTrace.TraceMessage(eventType, logMessage);
                // Length is cleared before Capacity because a Capacity below the current Length
                // throws; together they empty the builder for the next entry. An empty message
                // logs nothing.
                _tracebuilder.Length = 0;
                _tracebuilder.Capacity = 0;
            }
        }

        private void InitTrace()
        {
            int maxArchivedFiles = 0;
            // TryParse leaves 0 when the setting is missing or not a number, and that 0 is passed
            // on unchanged.
            Int32.TryParse(_siiConfig.TraceMaxArchivedFiles, out maxArchivedFiles);

            long rollSize = 0;
            Int64.TryParse(_siiConfig.TraceRollSizeKB, out rollSize);

            var siiConfig = new FileRollerTraceConfig
                                {
                                    TraceAdditionalInfo = _siiConfig.TraceAdditionalInfo,
                                    TraceConfigFile = _siiConfig.TraceConfigFile,
                                    TraceFile = _siiConfig.TraceFile,
                                    TraceHeaderSeparator = _siiConfig.TraceHeaderSeparator,
                                    TraceMaxArchivedFiles = maxArchivedFiles,
                                    TraceMode = _siiConfig.TraceMode,
                                    TracePatternDateTime = _siiConfig.TracePatternDateTime,
                                    TraceRollSizeKB = rollSize
                                };

            FileRollerTrace.InitializeTraceSource(siiConfig);
        }
    }
}
