/*
 * Static logging facade that writes lines to one writer, set through Init. Before Init is called,
 * or after Init(null), the null-conditional writes silently drop every call. The request and
 * response helpers print a timestamp, the start or status line, and the first value of each
 * header.
 */
using System;
using System.Linq;
using System.Net.Http;

using CallaBex.RegulatoryReporting.Extensions;

namespace CallaBex.RegulatoryReporting.Utils
{
    public static class Logger
    {
        private static ILogWriter _writer;

        public static void Init(ILogWriter writer)
        {
            _writer = writer;
        }

        /// <summary>
        /// Runs String.Format, so literal braces in the format must be doubled. The one-argument
        /// overload below writes its text as is.
        /// </summary>
        public static void WriteLine(String format, params Object[] args)
        {
            _writer?.Write(String.Format(format, args) + Environment.NewLine);
        }

        public static void WriteLine(String message)
        {
            _writer?.Write(message + Environment.NewLine);
        }

        public static void WriteLine()
        {
            _writer?.Write(Environment.NewLine);
        }

        public static void LogRequestMessage(HttpRequestMessage request)
        {
            WriteLine(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss.fff]") + "Request Message:");
            WriteLine(" > " + request.Method.Method + " " + request.RequestUri.ToString());
            WriteLine(" > Request Headers:");

            // Enumerates request headers only; content headers such as Content-Type live on
            // request.Content.Headers and are not logged. A header with several values shows only
            // its first.
            foreach (var header in request.Headers)
            {
                WriteLine("    > " + header.Key + " = " + header.Value.FirstOrDefault().SuppressNull());
            }

            WriteLine();
        }

        public static void LogResponseMessage(HttpResponseMessage response)
        {
            WriteLine(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss.fff]") + "Response Message:");
            WriteLine(String.Format(" > Status Code = {0}", response.StatusCode));
            WriteLine(" > Reason Phrase = " + response.ReasonPhrase);
            WriteLine(" > Response Headers:");

            foreach (var header in response.Headers)
            {
                WriteLine("    > " + header.Key + " = " + header.Value.FirstOrDefault().SuppressNull());
            }

            WriteLine();
        }

        public static void LogResponseContent(String content)
        {
            // The whole content is written as one indented line, however long.
            WriteLine(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss.fff]") + " > Response Content:");
            WriteLine("    > " + content);
            WriteLine();
        }
    }
}
