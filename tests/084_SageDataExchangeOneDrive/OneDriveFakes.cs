using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;

namespace Tests.SageDataExchangeOneDrive
{
	// The engine's services in these tests: an object store kept in memory as JSON.
	internal class OneDriveTestEngine : Sage.Data.Exchange.Model.IServiceProvider, IObjectStore
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public TService GetService<TService>() where TService : class
		{
			return this as TService;
		}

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
	}

	internal class OneDriveTestQuery : DataQuery
	{
		private readonly string _name;
		private readonly DataFormatting _formatting;
		private readonly DataQueryCapabilities _capabilities;

		public OneDriveTestQuery(string name, DataFormatting formatting, DataQueryCapabilities capabilities)
		{
			_name = name;
			_formatting = formatting;
			_capabilities = capabilities;
		}

		protected override string OnGetName() { return _name; }
		protected override DataFormatting OnGetFormatting() { return _formatting; }
		protected override DataQueryCapabilities OnGetCapabilities() { return _capabilities; }
		protected override IDataReader OnRun(DataContext context, QueryDeltaState stateBefore) { throw new NotSupportedException(); }
	}

	internal class OneDriveTestResult : IDataQueryResult
	{
		public ObjectSchema Schema { get; set; }
		public string NewJsonArray { get; set; }
		public string ExistingJsonArray { get; set; }
		public int Completed;

		public void OnUploadComplete() { Completed++; }
	}

	// The storage folder comes from the appSettings key LocalOneDriveStorageBaseFolder: each test runs
	// in a new application domain whose configuration file points it at a new temporary folder.
	public class OneDriveTestDomain : MarshalByRefObject
	{
		public static void Run(string scenario)
		{
			string folder = Path.Combine(Path.GetTempPath(), "onedrive-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string config = Path.Combine(folder, "test.config");
			File.WriteAllText(config, "<configuration><appSettings><add key=\"LocalOneDriveStorageBaseFolder\" value=\"" + Path.Combine(folder, "store") + "\" /></appSettings></configuration>");
			var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
			AppDomain domain = AppDomain.CreateDomain("onedrive-test", null, setup);
			try
			{
				var runner = (OneDriveTestDomain)domain.CreateInstanceAndUnwrap(typeof(OneDriveTestDomain).Assembly.FullName, typeof(OneDriveTestDomain).FullName);
				runner.RunHere(scenario, Path.Combine(folder, "store"));
			}
			finally
			{
				AppDomain.Unload(domain);
				Directory.Delete(folder, true);
			}
		}

		public void RunHere(string scenario, string baseFolder)
		{
			var task = (System.Threading.Tasks.Task)typeof(OneDriveScenarios).GetMethod(scenario).Invoke(null, new object[] { baseFolder });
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
