using System;
using System.IO;
using System.Linq;
using System.Text;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using Sage.Data.Exchange.TordeTix;
using Xunit;

namespace Tests.SageDataExchangeTordeTix
{
	public class TordeTixVerbTests
	{
		private static VerbDataContext Context(TordeTixTestEngine engine, IDataset dataset, string verb, string verbId = "V1")
		{
			string json = "{ \"name\": \"" + verb + "\", \"implementation\": \"Sage.Data.Exchange.TordeTix.PostCustomerVerb\", \"schema\": { \"name\": \"customer\", \"key\": \"id\", \"properties\": [ { \"name\": \"id\" }, { \"name\": \"name\" } ] } }";
			var verbType = JsonSQLVerbType.LoadFrom(null, new MemoryStream(Encoding.UTF8.GetBytes(json)));
			return new VerbDataContext(engine, dataset, verbType, verbId, "user@example.com");
		}

		[Fact]
		public void VerbWriter_ReportsAStoredVerbResultOnce()
		{
			var engine = new TordeTixTestEngine();
			var adapter = TordeTixAdapterTests.Adapter(engine, TordeTixAdapterTests.Source("EMP01"));
			var dataset = ((TordeTixDataSyncAppService)adapter.GetService<IDataSyncAppService>()).GetDatasets().Single();
			var writer = (TordeTixDataSyncVerbWriter)adapter.GetService<IDataSyncAppService>().GetVerbWriter();
			var context = Context(engine, dataset, "postcustomer");

			new PendingVerbResult { State = VerbState.Pending }.Set(engine, context);

			Assert.Equal(VerbState.Pending, writer.GetState(context));
			Assert.Equal(VerbState.Unknown, writer.GetState(context));
		}

		[Fact]
		public void VerbWriter_RaisesTheMessagesOfAFailedVerb()
		{
			var engine = new TordeTixTestEngine();
			var adapter = TordeTixAdapterTests.Adapter(engine, TordeTixAdapterTests.Source("EMP01"));
			var dataset = ((TordeTixDataSyncAppService)adapter.GetService<IDataSyncAppService>()).GetDatasets().Single();
			var writer = (TordeTixDataSyncVerbWriter)adapter.GetService<IDataSyncAppService>().GetVerbWriter();
			var context = Context(engine, dataset, "postcustomer", "V2");
			var failed = new PendingVerbResult { State = VerbState.Failed };
			failed.Messages.Add(new NotificationMessage("Cliente bloqueado", ""));
			failed.Set(engine, context);

			var ex = Assert.Throws<VerbExecutionException>(() => writer.GetState(context));
			Assert.Equal("Cliente bloqueado", ex.NotificationMessages.Single().Message);
		}

		[Fact]
		public void Verb_WithoutItsRequiredId_IsRefusedBeforeReachingSage50()
		{
			var engine = new TordeTixTestEngine();
			var context = Context(engine, null, "postcustomer");

			var ex = Assert.Throws<VerbExecutionException>(() => new PostCustomerVerb().ApplyVerb(null, context, "{ \"name\": \"Ana\" }"));
			Assert.Equal("Field not present id", ex.NotificationMessages[0].Message);
		}

		[Fact]
		public void Verb_WithoutADataset_StopsWithAVerbError()
		{
			var engine = new TordeTixTestEngine();
			var context = Context(engine, null, "postcustomer");

			var ex = Assert.Throws<VerbExecutionException>(() => new PostCustomerVerb().ApplyVerb(null, context, "{ \"id\": \"C1\", \"name\": \"Ana\" }"));
			Assert.Equal("No existe el Dataset en el contexto del verbo.", ex.NotificationMessages[0].Message);
		}

		[Fact]
		public void Backup_HandsOnTheFilesSage50Left_AndFailsWhenOneIsMissing()
		{
			var engine = new TordeTixTestEngine();
			var source = TordeTixAdapterTests.Source("EMP01", sync: false, backup: true);
			string file = Path.GetTempFileName();
			source.CloudBackupTemporalFilenames = new System.Collections.Generic.List<string> { file };
			var adapter = TordeTixAdapterTests.Adapter(engine, source);
			var backupService = adapter.GetService<IBackupAppService>();
			var dataset = ((TordeTixBackupAppService)backupService).GetDatasets().Single();

			var backup = backupService.GetBackupProcessor().CreateBackup(dataset);
			string text;
			Assert.True(backup.Run(null, out text));
			Assert.Equal(new[] { file }, backup.FilesList);

			File.Delete(file);
			Assert.False(backup.Run(null, out text));
			Assert.Contains(file, text);
		}
	}
}
