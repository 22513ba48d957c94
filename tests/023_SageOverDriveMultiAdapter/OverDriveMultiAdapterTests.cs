using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using Xunit;

namespace Tests.SageOverDriveMultiAdapter
{
	public class OverDriveMultiAdapterTests
	{
		private readonly DataExchangeCoreEngine _engine = new DataExchangeCoreEngine(null);
		private readonly DataContext _context = new DataContext(null, "Tests.OverDrive", new Dataset("DS1", "Empresa"), null, false, null);

		private OverDriveTestAdapter A { get { return (OverDriveTestAdapter)_engine.GetInitializedConnectivityAdapter("Tests.OverDrive.A"); } }
		private OverDriveTestAdapter B { get { return (OverDriveTestAdapter)_engine.GetInitializedConnectivityAdapter("Tests.OverDrive.B"); } }

		private async Task<OverDriveTestMultiAdapter> NewAdapter(bool verbsOnlyFromB = false)
		{
			var adapter = new OverDriveTestMultiAdapter { VerbsOnlyFromB = verbsOnlyFromB };
			await adapter.Initialise(_engine);
			return adapter;
		}

		[Fact]
		public async Task Upload_GivesDataToEveryAdapterAndVerbResultsToTheVerbAdaptersAndCompletesEachResultOnce()
		{
			var upload = await (await NewAdapter(verbsOnlyFromB: true)).CreateUpload(_context);
			var data = new OverDriveTestResult();
			var verb = new OverDriveTestVerbResult();

			await upload.UploadResults(new IResult[] { data, verb });

			Assert.Equal(new[] { "data" }, A.Log);
			Assert.Equal(new[] { "verb", "data" }, B.Log);
			Assert.Equal(1, data.Completed);
			Assert.Equal(1, verb.Completed);
		}

		[Fact]
		public async Task Download_MergesTheVerbsOfTheVerbAdaptersIntoOneArray()
		{
			await NewAdapter();
			A.Verbs = "[{\"v\":\"a\"},{\"v\":\"b\"}]";
			B.Verbs = "[{\"v\":\"c\"}]";

			var all = await (await NewAdapter()).CreateDownload(_context);
			var fromB = await (await NewAdapter(verbsOnlyFromB: true)).CreateDownload(_context);

			Assert.Equal(new[] { "a", "b", "c" }, JArray.Parse(await all.DownloadVerbs("sales/orders")).Select(v => (string)v["v"]));
			Assert.Equal(new[] { "c" }, JArray.Parse(await fromB.DownloadVerbs()).Select(v => (string)v["v"]));
		}

		[Fact]
		public async Task FileOperation_ReadsFromTheFirstAdapterThatHasTheFileAndUploadsToAll()
		{
			var files = await (await NewAdapter()).CreateFileOperation(new Dataset("DS1", "Empresa"), "Backups");
			B.File = new byte[] { 7 };

			await files.UploadFile("/tmp/copia.bak", "copia.bak");

			Assert.Equal(new byte[] { 7 }, await files.GetFile("", "copia.bak"));
			Assert.Equal(new[] { "upload copia.bak" }, A.Log);
			Assert.Equal(new[] { "upload copia.bak" }, B.Log);
		}

		[Fact]
		public async Task ResetAndManagement_GoToEveryAdapterInTurn()
		{
			var adapter = await NewAdapter();
			var management = await adapter.CreateConnectivityManagement(_context);

			await adapter.Reset(_context, ResetType.Full);
			await management.LinkToThisMachine();
			await management.UpdateGlobalIdentifier("G1");

			Assert.Equal(new[] { "reset", "link", "global G1" }, A.Log);
			Assert.Equal(new[] { "reset", "link", "global G1" }, B.Log);
		}

		[Fact]
		public async Task Initialise_WithoutTheEngineFails()
		{
			var adapter = new OverDriveTestMultiAdapter();

			var error = await Assert.ThrowsAsync<Exception>(() => adapter.Initialise(new OverDriveTestNoEngine()));
			Assert.Equal("Couldn't get core engine to load adapters", error.Message);
		}
	}
}
