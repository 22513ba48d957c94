using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Tests.SageDataExchangeTordeTixConfigur
{
	// The engine host on 127.0.0.1: answers each operation (the last part of the path) from the
	// table, and writes down every request it got.
	internal class ConfigurationTestEngineHost : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
		public readonly List<KeyValuePair<string, JObject>> Requests = new List<KeyValuePair<string, JObject>>();
		public readonly string Url;

		public ConfigurationTestEngineHost()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/engine/";
			_listener.Prefixes.Add(Url);
			_listener.Start();
			// Its own thread, not the pool's: Mono adds pool threads slowly on a busy machine, and the
			// test's call would time out waiting for the answer.
			new Thread(() =>
			{
				while (_listener.IsListening)
				{
					HttpListenerContext context;
					try { context = _listener.GetContext(); }
					catch (Exception) { return; }
					string operation = context.Request.Url.AbsolutePath.Substring("/engine/".Length);
					string body = new StreamReader(context.Request.InputStream).ReadToEnd();
					string answer;
					lock (Requests)
					{
						Requests.Add(new KeyValuePair<string, JObject>(operation, JObject.Parse(body)));
						if (!Answers.TryGetValue(operation, out answer))
							answer = "{ \"result\": null }";
					}
					byte[] bytes = Encoding.UTF8.GetBytes(answer);
					context.Response.ContentType = "application/json";
					context.Response.ContentLength64 = bytes.Length;
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			}) { IsBackground = true }.Start();
		}

		public List<JObject> RequestsOf(string operation)
		{
			lock (Requests)
				return Requests.FindAll(r => r.Key == operation).ConvertAll(r => r.Value);
		}

		public void Dispose()
		{
			Thread.Sleep(50);
			_listener.Close();
		}
	}
}
