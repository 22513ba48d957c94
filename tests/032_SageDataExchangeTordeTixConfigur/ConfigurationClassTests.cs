using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.TordeTix.Configuration;
using Xunit;

namespace Tests.SageDataExchangeTordeTixConfigur
{
	public class ConfigurationClassTests : IDisposable
	{
		private readonly ConfigurationTestEngineHost _host = new ConfigurationTestEngineHost();
		private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "t032_" + Guid.NewGuid().ToString("N"));

		public ConfigurationClassTests()
		{
			DataExchangeCoreEngine.DataFolder = _dataFolder;
			EngineLauncher.EngineUrl = _host.Url;
		}

		public void Dispose()
		{
			_host.Dispose();
			if (Directory.Exists(_dataFolder))
				Directory.Delete(_dataFolder, true);
		}

		private static string CreateDataset(ConfigurationClass configuration, string id)
		{
			return configuration.CreateDataset(id, "Empresa " + id, true, false, @"C:\S50", "SRV\\SQL", "sa", "pwd", "", "COMU",
				new List<string> { "a@b.es" }, new List<string>(), new DateTime(2024, 1, 1, 8, 0, 0), TimeSpan.FromMinutes(30), false, false);
		}

		[Fact]
		public void ClearCredentials_ReadsTheOfficeConfigAndSavesItWithoutTheTokenCache()
		{
			_host.Answers["GetConnectivityAdapterConfig"] = "{ \"result\": { \"TokenCache\": \"cache-de-tokens\" } }";

			using (var configuration = new ConfigurationClass())
			{
				Assert.True(configuration.CheckIfCurrentlyLogged());
				Assert.True(configuration.ClearCredentials());
				Assert.False(configuration.CheckIfCurrentlyLogged());
				// Nothing left to clear: nothing is saved again.
				Assert.False(configuration.ClearCredentials());
			}

			Assert.Equal("Sage.Data.Exchange.GraphExcelAPI", (string)_host.RequestsOf("GetConnectivityAdapterConfig").Single()["connectivityAdapterId"]);
			var saved = _host.RequestsOf("SetConnectivityAdapterConfig").Single();
			Assert.Equal("Sage.Data.Exchange.GraphExcelAPI", (string)saved["connectivityAdapterId"]);
			Assert.Equal("", (string)saved["config"]["TokenCache"]);
		}

		[Fact]
		public void Authenticate_SavesTheCacheTheSignInLeft_AndNobodyIsSignedIn()
		{
			using (var configuration = new ConfigurationClass())
			{
				Assert.False(configuration.Authenticate());
				Assert.Null(configuration.GetLoggedUser());
			}

			Assert.Equal("", (string)_host.RequestsOf("SetConnectivityAdapterConfig").Single()["config"]["TokenCache"]);
		}

		[Fact]
		public void CreateDataset_IsKeptScheduledAndReadBack_DeleteDatasetRemovesIt()
		{
			using (var configuration = new ConfigurationClass())
				Assert.Equal("EMP01", CreateDataset(configuration, "EMP01"));

			using (var configuration = new ConfigurationClass())
			{
				Hashtable dataset = (Hashtable)configuration.GetInstalledDatasets().Cast<object>().Single();
				Assert.Equal("EMP01", dataset["Identifier"]);
				Assert.Equal("COMU", dataset["CompanyDatabase"]); // a blank company database takes the common one
				Assert.Equal(true, dataset["UseDataExchange"]);
				Assert.Equal(TimeSpan.FromMinutes(30), dataset["DataRefreshInterval"]);
				// The data sync task was scheduled; it never ran.
				Assert.Equal("", dataset["SyncLastRun"]);
				var task = configuration.GetDatasetSyncStatus("EMP01").Single();
				Assert.Equal("EMP01", task["Identifier"]);

				Assert.True(configuration.DeleteDataset("EMP01"));
				Assert.Empty(configuration.GetInstalledDatasets());
				Assert.Null(configuration.GetDatasetSyncStatus("EMP01"));
				Assert.False(configuration.DeleteDataset("EMP01"));
			}
		}

		[Fact]
		public void CreateDataset_SdiWithClassicDataExchange_IsRefused()
		{
			using (var configuration = new ConfigurationClass())
			{
				Assert.Throws<NotSupportedException>(() => configuration.CreateDataset("EMP02", "Empresa", true, false, true, @"C:\S50", "SRV", "sa", "pwd", "EMP", "COMU",
					null, null, DateTime.Now, TimeSpan.FromMinutes(30), "", "", null, "", null, false, false, "presales"));
				Assert.Empty(configuration.GetInstalledDatasets());
			}
		}

		[Fact]
		public void GetInstalledDatasets_OfASavedConfigWithoutDatasets_IsEmpty()
		{
			Directory.CreateDirectory(Path.Combine(_dataFolder, "TordeTixAppAdapter"));
			File.WriteAllText(Path.Combine(_dataFolder, "TordeTixAppAdapter", "Config.json"), "{ }");

			using (var configuration = new ConfigurationClass())
				Assert.Empty(configuration.GetInstalledDatasets());
		}

		[Fact]
		public void GetUploadedBackups_ListsTheDatasetBackupsByDate()
		{
			_host.Answers["ListBackup"] = "{ \"result\": [ { \"backupDate\": \"2024-03-02T10:00:00\", \"files\": [ \"b.zip\" ] }, { \"backupDate\": \"2024-03-01T10:00:00\", \"files\": [ \"a.zip\", \"a2.zip\" ] } ] }";
			using (var configuration = new ConfigurationClass())
			{
				CreateDataset(configuration, "EMP01");

				var backups = configuration.GetUploadedBackups("EMP01");

				Assert.Equal(new[] { new DateTime(2024, 3, 1, 10, 0, 0), new DateTime(2024, 3, 2, 10, 0, 0) }, backups.Keys.ToArray());
				Assert.Equal(new[] { "a.zip", "a2.zip" }, backups[new DateTime(2024, 3, 1, 10, 0, 0)]);
				Assert.Null(configuration.GetUploadedBackups("OTRA"));
			}
			var request = _host.RequestsOf("ListBackup").Single();
			Assert.Equal("Sage.Data.Exchange.TordeTixAppAdapter", (string)request["appAdapterId"]);
			Assert.Equal("Sage.Data.Exchange.GraphExcelAPI", (string)request["connectivityAdapterId"]);
			Assert.Equal("EMP01", (string)request["datasetId"]);
		}

		[Fact]
		public void DownloadCloudBackup_AsksTheEngineForTheBackupOfThatDate()
		{
			_host.Answers["GetBackup"] = "{ \"result\": \"C:\\\\Temp\\\\EMP01.zip\" }";
			using (var configuration = new ConfigurationClass())
				Assert.Equal(@"C:\Temp\EMP01.zip", configuration.DownloadCloudBackup("EMP01", new DateTime(2024, 3, 1, 10, 0, 0)));

			var request = _host.RequestsOf("GetBackup").Single();
			Assert.Equal("EMP01", (string)request["datasetId"]);
			Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0), (DateTime)request["backupDate"]);
		}

		[Fact]
		public void GetCurrentSDIIntegrations_GivesTheIntegrationsOfAKnownDataset()
		{
			_host.Answers["GetIntegrations"] = "{ \"result\": [ { \"integrationId\": \"I1\", \"passcode\": \"123456\", \"developer\": { \"name\": \"Dev\" }, \"application\": { \"name\": \"Tienda\", \"domain\": \"tienda.es\" }, \"dateConsented\": \"2024-03-01T10:00:00\" } ] }";
			using (var configuration = new ConfigurationClass())
			{
				CreateDataset(configuration, "EMP01");

				var integration = configuration.GetCurrentSDIIntegrations("EMP01").Single();

				Assert.Equal(new[] { "I1", "123456", "Dev", "Tienda", "tienda.es" }, integration.Take(5).ToArray());
				Assert.Throws<Exception>(() => configuration.GetCurrentSDIIntegrations("OTRA"));
			}
			Assert.Equal("Sage.Data.Exchange.Sdi", (string)_host.RequestsOf("GetIntegrations").Single()["connectivityAdapterId"]);
		}

		[Fact]
		public void RevokeSDIIntegration_PostsTheRevoke_AndAnEngineErrorReachesTheCaller()
		{
			using (var configuration = new ConfigurationClass())
			{
				configuration.RevokeSDIIntegration("EMP01", "123456");
				var request = _host.RequestsOf("RevokeConsent").Single();
				Assert.Equal("Sage.Data.Exchange.Sdi", (string)request["connectivityAdapterId"]);
				Assert.Equal("EMP01", (string)request["datasetId"]);
				Assert.Equal("123456", (string)request["passcode"]);

				_host.Answers["RevokeConsent"] = "{ \"errors\": [ { \"message\": \"Integración desconocida\", \"stackTrace\": \"en el motor\" } ] }";
				var ex = Assert.Throws<EngineLauncherException>(() => configuration.RevokeSDIIntegration("EMP01", "000000"));
				Assert.Equal("Integración desconocida", ex.Message);
			}
		}

		[Fact]
		public void ForceDataSync_LaunchesTheDataSyncEngineForTheDataset()
		{
			_host.Answers["Launch"] = "{ \"result\": \"\" }";
			using (var configuration = new ConfigurationClass())
				Assert.Equal("OK, complete.", configuration.ForceDataSync("EMP01"));

			var launches = _host.RequestsOf("Launch");
			Assert.Equal(new[] { "ShowStatus", "DataSyncEngine" }, launches.Select(l => (string)l["engineType"]).ToArray());
			Assert.Equal("Normal", (string)launches[1]["operation"]);
			Assert.Equal("EMP01", (string)launches[1]["arguments"]["dataset"]);
			Assert.Equal("Sage.Data.Exchange.GraphExcelAPI", (string)launches[1]["arguments"]["connectivityAdapter"]);
		}

		[Fact]
		public void ForceDataSync_WhileTheDatasetSyncRuns_DoesNotLaunch()
		{
			string status = string.Join(Environment.NewLine, "{", "    \"Dataset\": \"EMP01\",", "    \"LastRun\": \"" + DateTime.Now.ToString() + "\",", "        \"RangeCurrent\": 40,", "}");
			_host.Answers["Launch"] = "{ \"result\": " + Newtonsoft.Json.JsonConvert.ToString(status) + " }";
			using (var configuration = new ConfigurationClass())
				Assert.StartsWith("Ya se está realizando", configuration.ForceDataSync("EMP01"));

			Assert.Equal("ShowStatus", (string)_host.RequestsOf("Launch").Single()["engineType"]);
		}

		[Fact]
		public void CheckDataSyncStatus_AStaleRunIsShownFinished()
		{
			string status = string.Join(Environment.NewLine, "{", "    \"Dataset\": \"EMP01\",", "    \"LastRun\": \"" + DateTime.Now.AddHours(-5).ToString() + "\",", "        \"RangeCurrent\": 0,", "}");
			_host.Answers["Launch"] = "{ \"result\": " + Newtonsoft.Json.JsonConvert.ToString(status) + " }";
			using (var configuration = new ConfigurationClass())
			{
				string fixedStatus = configuration.CheckDataSyncStatus("EMP01");
				Assert.Contains("\"RangeCurrent\": 100,", fixedStatus);
				Assert.DoesNotContain("\"RangeCurrent\": 0,", fixedStatus);
			}
		}
	}
}
