using System;
using System.Collections.Generic;
using System.Linq;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.TordeTix;
using Xunit;

namespace Tests.SageDataExchangeTordeTix
{
	public class TordeTixAdapterTests
	{
		internal static DataSource Source(string id, bool sync = true, bool backup = false)
		{
			return new DataSource
			{
				Identifier = id,
				Name = "Empresa " + id,
				Path = @"C:\Sage50",
				ServerInstance = @"HOST\SQLEXPRESS",
				CompanyDatabase = "2024EMP01",
				CommonDatabase = "COMU0001",
				UseDataExchange = sync,
				UseCloudBackup = backup,
				DataSyncConnectivityAdapter = "Sage.Data.Exchange.Sdi",
				CloudBackupConnectivityAdapter = "Sage.Data.Exchange.OneDrive",
				DataRefreshStart = new DateTime(2024, 1, 1, 10, 0, 0)
			};
		}

		internal static TordeTixAppAdapter Adapter(TordeTixTestEngine engine, params DataSource[] sources)
		{
			var adapter = new TordeTixAppAdapter();
			adapter.Initialise(engine);
			if (sources.Length > 0)
				adapter.SaveConfig(new Config { DataSources = sources });
			return adapter;
		}

		[Fact]
		public void SaveConfig_KeepsASanitisedStampedConfigInTheObjectStore()
		{
			var adapter = Adapter(new TordeTixTestEngine());
			var source = Source("EMP01");
			source.CompanyDatabase = "2024EMP01';DROP";

			adapter.SaveConfig(new Config { DataSources = new[] { source } });

			Config read = adapter.GetConfig();
			Assert.Equal("2024EMP01DROP", read.DataSources[0].CompanyDatabase);
			Assert.NotNull(read.LastModified);
		}

		[Fact]
		public void SaveConfig_WithoutDataSources_IsRefused()
		{
			var adapter = Adapter(new TordeTixTestEngine());

			var ex = Assert.Throws<InvalidOperationException>(() => adapter.SaveConfig(new Config()));
			Assert.False(string.IsNullOrEmpty(ex.Message));
			Assert.Null(adapter.GetConfig());
		}

		[Fact]
		public void JsonConfiguration_RefusesAConfigReadBeforeTheLastSave()
		{
			var adapter = Adapter(new TordeTixTestEngine(), Source("EMP01"));
			var provider = new TordeTixAppAdapterJsonConfigurationProvider();
			string json = provider.GetConfig(adapter);
			var stale = Newtonsoft.Json.JsonConvert.DeserializeObject<Config>(json);
			stale.LastModified = stale.LastModified.Value.AddMinutes(-5);

			Assert.Throws<InvalidOperationException>(() => provider.SetConfig(adapter, Newtonsoft.Json.JsonConvert.SerializeObject(stale)));
			provider.SetConfig(adapter, json.Replace("Empresa EMP01", "Nueva"));
			Assert.Equal("Nueva", adapter.GetConfig().DataSources[0].Name);
		}

		[Fact]
		public void Adapter_OffersItsSyncAndBackupServicesAndTheirTasks()
		{
			var personalized = Source("EMP01");
			personalized.PersonalizedRefreshIntervals = new Dictionary<string, TimeSpan> { { "stock", TimeSpan.FromMinutes(5) } };
			var adapter = Adapter(new TordeTixTestEngine(), personalized, Source("EMP02", sync: false, backup: true));

			var sync = adapter.GetService<IDataSyncAppService>();
			var backup = adapter.GetService<IBackupAppService>();
			Assert.IsType<TordeTixDataSyncAppService>(sync);
			Assert.IsType<TordeTixBackupAppService>(backup);
			Assert.Equal(new[] { "EMP01" }, ((TordeTixDataSyncAppService)sync).GetDatasets().Select(d => d.Identifier));

			var tasks = adapter.GetPersistentScheduledTasks().ToList();
			// One task scoped to "stock", starting 15 minutes earlier, and one for the rest that excludes it.
			var scoped = tasks.Single(t => t.Name.EndsWith("#stock"));
			Assert.Equal(new DateTime(2024, 1, 1, 9, 45, 0), scoped.TimeToStart);
			Assert.Contains(new KeyValuePair<string, object>("tag", "stock"), scoped.AdditionalProperties);
			var rest = tasks.Single(t => t.Name == StandardJobNames.GetDataSyncJobName("EMP01"));
			Assert.Contains(new KeyValuePair<string, object>("notTag", "stock"), rest.AdditionalProperties);
			Assert.Contains(new KeyValuePair<string, object>("requiredTag", "sdi"), rest.AdditionalProperties);
		}

		[Fact]
		public void DataRefresh_IsScheduledOnceAndRemovedWithAZeroInterval()
		{
			var engine = new TordeTixTestEngine();
			var adapter = Adapter(engine, Source("EMP01"));
			var sync = (TordeTixDataSyncAppService)adapter.GetService<IDataSyncAppService>();
			var dataset = sync.GetDatasets().Single();

			sync.SetDataRefresh(dataset, TimeSpan.FromMinutes(30), DateTime.Today);
			sync.SetDataRefresh(dataset, TimeSpan.FromMinutes(45), DateTime.Today);
			Assert.Equal(TimeSpan.FromMinutes(45), engine.Tasks.Single().TimePeriod);

			sync.SetDataRefresh(dataset, TimeSpan.Zero, DateTime.Today);
			Assert.Empty(engine.Tasks);
		}
	}
}
