using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Tests.SageCoreBankFeeds
{
    /// <summary>
    /// The bank-feed cloud on 127.0.0.1: each request is answered by the handler's status and JSON
    /// body. While it runs, the Bank Feeds registry setting (MODE and its subkey, which Service reads
    /// when no environment is given) points every endpoint at it.
    /// </summary>
    sealed class SageCoreBankFeedsServer : IDisposable
    {
        private const string SettingKey = @"SOFTWARE\Sage\2070\Bank Feeds";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private readonly Func<HttpListenerRequest, string, Tuple<int, string>> _handler;
        public readonly List<string> Requests = new List<string>();
        public string Base { get; private set; }

        public SageCoreBankFeedsServer(Func<HttpListenerRequest, string, Tuple<int, string>> handler)
        {
            _handler = handler;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Base = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Base + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingKey))
                key.SetValue("MODE", "LOCALTEST");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingKey + @"\LOCALTEST"))
            {
                key.SetValue("apiEndPoint", Base);
                key.SetValue("apiAuthEndpoint", Base + "/auth-v1");
                key.SetValue("apiTokenServiceEndpoint", Base + "/token/api/v1");
                key.SetValue("WebUIEndpoint", Base + "/portal");
            }
        }

        /// <summary>The X-Signature the service expects for a GET of the URL with the nonce.</summary>
        public static string Signature(string signingKey, string url, string nonce)
        {
            string baseString = "GET&" + Uri.EscapeDataString(url.ToLower()) + "&&" + Uri.EscapeDataString(nonce);
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(signingKey + "&null")))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(baseString)));
        }

        /// <summary>A /accesstoken answer: a JWT only for a request signed with the key.</summary>
        public Tuple<int, string> Token(HttpListenerRequest request, string signingKey, string jwt)
        {
            string expected = Signature(signingKey, Base + "/auth-v1/accesstoken", request.Headers["X-Nonce"]);
            return request.Headers["X-Signature"] == expected
                ? Tuple.Create(200, "{\"jwt\":\"" + jwt + "\"}")
                : Tuple.Create(401, "{\"message\":\"bad signature\"}");
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                lock (Requests) Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body);
                Tuple<int, string> answer;
                try { answer = _handler(context.Request, body); }
                catch (Exception e) { answer = Tuple.Create(500, "{\"message\":\"" + e.GetType().Name + "\"}"); }
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.StatusCode = answer.Item1;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SettingKey, false);
            _listener.Stop();
            _listener.Close();
        }
    }
}
