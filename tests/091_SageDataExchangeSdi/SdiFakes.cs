using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Sage.Data.Exchange.Model;

namespace Tests.SageDataExchangeSdi
{
	// The engine's services in these tests: an object store kept in memory as JSON, and a log.
	internal class SdiTestEngine : Sage.Data.Exchange.Model.IServiceProvider, IObjectStore, ILogWriter
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		public readonly List<LogEntry> Log = new List<LogEntry>();

		public TService GetService<TService>() where TService : class { return this as TService; }

		public bool TryGetValue<T>(string domain, string key, out T value)
		{
			string json;
			value = default(T);
			if (!_values.TryGetValue(domain + "|" + key, out json))
				return false;
			value = JsonConvert.DeserializeObject<T>(json);
			return true;
		}

		public void SetValue<T>(string domain, string key, T value)
		{
			if (value == null)
				_values.Remove(domain + "|" + key);
			else
				_values[domain + "|" + key] = JsonConvert.SerializeObject(value);
		}

		public void Write(LogEntry entry) { Log.Add(entry); }
	}

	// The SDI file service on 127.0.0.1: the files of each integration, their content, and the
	// outcomes posted to their tracking address. Calls without the key "key-1" are refused.
	internal class SdiTestServer : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		public static string NewBaseUrl()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return "http://127.0.0.1:" + port + "/";
		}

		public void AddFile(string integrationId, string domain, string scope, string content) { Files[integrationId] = new[] { domain, scope, content }; }

		public readonly Dictionary<string, string[]> Files = new Dictionary<string, string[]>(); // integration -> domain, scope, content
		public readonly List<string> Outcomes = new List<string>();
		public int ContentReads;

		public SdiTestServer(string baseUrl)
		{
			BaseUrl = baseUrl;
			_listener.Prefixes.Add(BaseUrl);
			_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string BaseUrl { get; private set; }

		private void Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try { context = _listener.GetContext(); }
				catch (Exception) { return; }
				string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
				string answer = "";
				int status = 200;
				if (context.Request.Headers["X-Api-Key"] != "key-1")
					status = 401;
				else if (path.Length == 1 && path[0] == "files")
					answer = JsonConvert.SerializeObject(Files.Select(f => new { domain = f.Value[0], scope = f.Value[1], integrationId = f.Key }));
				else if (path.Length == 4 && path[0] == "files")
					answer = JsonConvert.SerializeObject(new { domain = path[2], scope = path[3], integrationId = path[1], downloadUrl = BaseUrl + "content/" + path[1], downloadTrackingUrl = BaseUrl + "tracking/" + path[1] });
				else if (path[0] == "content")
				{
					ContentReads++;
					answer = Files[path[1]][2];
				}
				else if (path[0] == "tracking")
					using (var reader = new StreamReader(context.Request.InputStream))
						Outcomes.Add(reader.ReadToEnd());
				else
					status = 404;
				byte[] body = Encoding.UTF8.GetBytes(answer);
				context.Response.StatusCode = status;
				// No connection stays open into the next test once its application domain is gone.
				context.Response.KeepAlive = false;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			_listener.Stop();
		}
	}

	internal class SdiTestVerbResult : IVerbResult
	{
		public int Completed;
		public VerbEnvelope Verb { get; set; }
		public VerbState State { get; set; }
		public string Id { get; set; }
		public List<NotificationMessage> Messages { get; set; }
		public void OnUploadComplete() { Completed++; }
	}

	// The download context keeps the file list of the service for the whole process, so each test
	// runs in a new application domain, with its own server, and a configuration file that points
	// the SDI client at it.
	public class SdiTestDomain : MarshalByRefObject
	{
		public static void Run(string scenario)
		{
			string baseUrl = SdiTestServer.NewBaseUrl();
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "<configuration><appSettings><add key=\"Sage.Sdi.Client.BaseUrl\" value=\"" + baseUrl + "\" /></appSettings></configuration>");
			var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
			AppDomain domain = AppDomain.CreateDomain("sdi-test", null, setup);
			try
			{
				var runner = (SdiTestDomain)domain.CreateInstanceAndUnwrap(typeof(SdiTestDomain).Assembly.FullName, typeof(SdiTestDomain).FullName);
				runner.RunHere(scenario, baseUrl);
			}
			finally
			{
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		public void RunHere(string scenario, string baseUrl)
		{
			using (var server = new SdiTestServer(baseUrl))
			{
				var task = (System.Threading.Tasks.Task)typeof(SdiScenarios).GetMethod(scenario, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { server });
				try
				{
					task.GetAwaiter().GetResult();
				}
				catch (Exception ex)
				{
					// The test framework's exceptions don't cross application domains: their text does.
					throw new Exception(ex.ToString());
				}
			}
		}
	}
}
