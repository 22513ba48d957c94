using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CallaBex.RegulatoryReporting;
using CallaBex.RegulatoryReporting.Interfaces;
using CallaBex.RegulatoryReporting.Models;
using CallaBex.RegulatoryReporting.Providers;

namespace Tests.CallaBexRegulatoryReporting
{
    /// <summary>One request as the local service saw it.</summary>
    public class RegulatoryReportingCall
    {
        public string Method;
        public string Path;
        public WebHeaderCollection Headers;
        public string Body;
    }

    /// <summary>The reporting service on 127.0.0.1: each "METHOD /path" answers from a queue of (status, body).</summary>
    public sealed class RegulatoryReportingServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Queue<Tuple<int, byte[]>>> _answers = new Dictionary<string, Queue<Tuple<int, byte[]>>>();
        public readonly List<RegulatoryReportingCall> Calls = new List<RegulatoryReportingCall>();
        public readonly string Root;

        public RegulatoryReportingServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Root);
            _listener.Start();
            Task.Run(() => Serve());
        }

        public void Answer(string methodAndPath, int status, string body)
        {
            Answer(methodAndPath, status, Encoding.UTF8.GetBytes(body ?? string.Empty));
        }

        public void Answer(string methodAndPath, int status, byte[] body)
        {
            lock (_answers)
            {
                if (!_answers.TryGetValue(methodAndPath, out var queue))
                    _answers[methodAndPath] = queue = new Queue<Tuple<int, byte[]>>();
                queue.Enqueue(Tuple.Create(status, body));
            }
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                string key = context.Request.HttpMethod + " " + Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                lock (Calls)
                    Calls.Add(new RegulatoryReportingCall { Method = context.Request.HttpMethod, Path = key, Headers = (WebHeaderCollection)context.Request.Headers, Body = body });
                Tuple<int, byte[]> answer = null;
                lock (_answers)
                {
                    if (_answers.TryGetValue(key, out var queue) && queue.Count > 0)
                        answer = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
                }
                // Anything not set up: DELETEs succeed with no content, the rest is not found.
                if (answer == null)
                    answer = Tuple.Create(context.Request.HttpMethod == "DELETE" ? 204 : 404, new byte[0]);
                context.Response.StatusCode = answer.Item1;
                if (answer.Item2.Length > 0)
                    context.Response.OutputStream.Write(answer.Item2, 0, answer.Item2.Length);
                context.Response.Close();
            }
        }

        public RegulatoryReportingCall Last(string methodAndPath)
        {
            lock (Calls)
                return Calls.FindLast(c => c.Path == methodAndPath);
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }

    /// <summary>What a caller hands RRClient: the service address, the signatory and its keys (a fresh RSA key here).</summary>
    public class RegulatoryReportingApiInfo : IApiInfoProvider, ICryptoProvider
    {
        public readonly RSACryptoServiceProvider Rsa = new RSACryptoServiceProvider(1024);
        public RegulatoryReportingApiInfo(string baseUrl) { BaseUrl = baseUrl; }
        public string BaseUrl { get; }
        public string Signatory => "test-signatory";
        public ICryptoProvider CryptoProvider => this;
        public Task<byte[]> SignDataAsync(byte[] data) => Task.FromResult(Rsa.SignData(data, new SHA1CryptoServiceProvider()));
        public Task<byte[]> SignData256Async(byte[] data) => Task.FromResult(Rsa.SignData(data, new SHA256CryptoServiceProvider()));
        public Task<byte[]> EncryptDataAsync(Stream inputDataStream, Stream encryptedDataStream) => new CryptoProvider("CryptoKey").EncryptDataAsync(inputDataStream, encryptedDataStream);
    }

    /// <summary>A report as a product's generator defines it: one JSON upload of its entries.</summary>
    public class RegulatoryReportingTestGenerator : ReportGenerator
    {
        public string EntriesJson = "{\"entries\":[1,2,3]}";
        public readonly List<string> States = new List<string>();

        public RegulatoryReportingTestGenerator(RRClient client) : base(client)
        {
            StateChanged += (s, e) => States.Add(ProcesingState.ToString());
            SubmissionReportType = "SII";
            StartDate = new DateTime(2024, 1, 1);
            EndDate = new DateTime(2024, 3, 31);
            ApiUserId = "user-1";
            BusinessId = "business-1";
            CompanyId = "company-1";
        }

        public void SetPeriod(DateTime start, DateTime end) { PeriodStartDate = start; PeriodEndDate = end; }

        protected override DateTime StartDate { get; set; }
        protected override DateTime EndDate { get; set; }
        protected override string ApiUserId { get; set; }
        protected override string BusinessId { get; set; }
        protected override string CompanyId { get; set; }
        protected override string APIKey { get; set; }
        protected override DateTime? PeriodStartDate { get; set; }
        protected override DateTime? PeriodEndDate { get; set; }
        protected override bool ShowUI { get; set; }
        protected override bool Editable { get; set; }
        protected override string SubmissionReportType { get; set; }

        protected override IExecutionInfo OnBeginGeneratingReport(string businessId, string companyId, string userId, string apiKey, DateTime startDate, DateTime endData)
        {
            return new ExecutionInfo(businessId, companyId, userId);
        }

        protected override async Task OnPerformUploadJsonDataAsync()
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(EntriesJson)))
                await UploadJsonDataAsync(stream, "SourceEntries");
        }

        protected override async Task OnPerformUploadJsonDataAsync(string businessInfoJSON, string optionalDataJSON, string sourceEntriesJSON, string businessRepresentativesJSON)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(sourceEntriesJSON)))
                await UploadJsonDataAsync(stream, "SourceEntries");
        }
    }
}
