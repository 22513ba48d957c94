/*
 * Wraps the links returned by the service in a key-to-URL table and exposes the report, polling
 * and token URLs, plus the HTTP status code captured when the handler was built.
 */
using CallaBex.RegulatoryReporting.Models;
using System.Collections.Generic;
using System.Net;

namespace CallaBex.RegulatoryReporting
{
    public class ReportHandler
    {
        /// <summary>
        /// Filled once during construction from OneTimeUrlInfo.Links; when a key repeats, the later
        /// link's URL replaces the earlier one.
        /// </summary>
        private Dictionary<string, string> _urlLut = new Dictionary<string, string>();

        public IEnumerable<string> Keys { get { return _urlLut.Keys; } }
        public IEnumerable<string> Urls { get { return _urlLut.Values; } }

        HttpStatusCode _statusCode;

        /// <summary>
        /// Leaves the status code at default(HttpStatusCode), numerically 0.
        /// </summary>
        public ReportHandler(OneTimeUrlInfo urlInfo)
        {
            this.Internal_ReportHandler(urlInfo);
        }

        public ReportHandler(OneTimeUrlInfo urlInfo, HttpStatusCode statusCode)
        {
            this._statusCode = statusCode;
            this.Internal_ReportHandler(urlInfo);
        }

        /// <summary>
        /// Status-only handler with an empty table, so all three URL getters return null.
        /// </summary>
        public ReportHandler(HttpStatusCode statusCode)
        {
            this._statusCode = statusCode;
        }

        private void Internal_ReportHandler(OneTimeUrlInfo urlInfo)
        {
            foreach (var link in urlInfo.Links)
            {
                _urlLut[link.Key] = link.Url;
            }
        }
        public string GetReportUrl()
        {
            return this.Internal_GetReportUrl();
        }

        /// <summary>
        /// Returns null for an absent key instead of throwing.
        /// </summary>
        protected string Internal_GetReportUrl()
        {
            string result;
            if (!_urlLut.TryGetValue("NAVIGATE-TO-URL", out result))
            {
                return null;
            }

            return result;
        }


        public string GetPollingUrl()
        {
            return this.Internal_GetPollingUrl();
        }

        /// <summary>
        /// Listing, downloading all files, polling and deletion in ReportGenerator all read this
        /// value; it is null when no POLLING-URL link was received.
        /// </summary>
        protected string Internal_GetPollingUrl()
        {
            string result;
            if (!_urlLut.TryGetValue("POLLING-URL", out result))
            {
                return null;
            }

            return result;
        }

        public string GetTokenUrl()
        {
            return this.Internal_GetTokenUrl();
        }

        protected string Internal_GetTokenUrl()
        {
            string result;
            if (!_urlLut.TryGetValue("TOKEN-URL", out result))
            {
                return null;
            }

            return result;
        }


        public HttpStatusCode GetStatusCode()
        {
            return this._statusCode;
        }
    }
}
