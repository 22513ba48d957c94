using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using Xunit;
using OneDriveAdapter = Sage.Data.Exchange.OneDrive.ConnectivityAdapter;

namespace Tests.SageDataExchangeOneDrive
{
	public class OneDriveAdapterTests
	{
		[Fact] public void Upload_WritesEachUploadOfAnIncrementalQueryToTheNextNumberedFile() { OneDriveTestDomain.Run(nameof(OneDriveScenarios.Upload_WritesEachUploadOfAnIncrementalQueryToTheNextNumberedFile)); }
		[Fact] public void Upload_OfAQueryThatIsNotIncrementalReplacesItsSingleFile() { OneDriveTestDomain.Run(nameof(OneDriveScenarios.Upload_OfAQueryThatIsNotIncrementalReplacesItsSingleFile)); }
		[Fact] public void Upload_OfIndividualObjectsWritesOneFilePerKeyAndRefusesAKeyOutsideTheFolder() { OneDriveTestDomain.Run(nameof(OneDriveScenarios.Upload_OfIndividualObjectsWritesOneFilePerKeyAndRefusesAKeyOutsideTheFolder)); }
		[Fact] public void Reset_DeletesTheQueryFilesAndStartsTheNumbersAgain() { OneDriveTestDomain.Run(nameof(OneDriveScenarios.Reset_DeletesTheQueryFilesAndStartsTheNumbersAgain)); }
		[Fact] public void FileOperation_UploadsAFileAndReadsItBack() { OneDriveTestDomain.Run(nameof(OneDriveScenarios.FileOperation_UploadsAFileAndReadsItBack)); }
		[Fact] public void Download_GivesNoVerbs() { OneDriveTestDomain.Run(nameof(OneDriveScenarios.Download_GivesNoVerbs)); }
	}

	// Run in the test's application domain, with the storage folder under _baseFolder.
	public static class OneDriveScenarios
	{
		private static readonly OneDriveTestEngine _engine = new OneDriveTestEngine();
		private static readonly ObjectSchema KeySchema = new ObjectSchema { Properties = new[] { new PropertySchema { Name = "id" } }, KeyName = "id" };

		private static async Task<OneDriveAdapter> NewAdapter()
		{
			var adapter = new OneDriveAdapter();
			await adapter.Initialise(_engine);
			return adapter;
		}

		private static DataContext Context(string query, DataFormatting formatting, DataQueryCapabilities capabilities)
		{
			return new DataContext(_engine, "Sage.Data.Exchange.OneDrive", new Dataset("DS1", "Empresa"), new OneDriveTestQuery(query, formatting, capabilities), false, null);
		}

		public static async Task Upload_WritesEachUploadOfAnIncrementalQueryToTheNextNumberedFile(string _baseFolder)
		{
			var adapter = await NewAdapter();
			var upload = await adapter.CreateUpload(Context("Orders", DataFormatting.None, DataQueryCapabilities.Incremental));
			var first = new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":1}]", ExistingJsonArray = "[{\"id\":2}]" };
			var second = new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":3}]" };

			await upload.UploadResults(new IResult[] { first });
			await upload.UploadResults(new IResult[] { second });

			string folder = Path.Combine(_baseFolder, "DS1", "Orders");
			Assert.Equal(new[] { 1, 2 }, JArray.Parse(File.ReadAllText(Path.Combine(folder, "Orders.1.json"))).Select(o => (int)o["id"]));
			Assert.Equal(new[] { 3 }, JArray.Parse(File.ReadAllText(Path.Combine(folder, "Orders.2.json"))).Select(o => (int)o["id"]));
			Assert.Equal(1, first.Completed);
			Assert.Equal("OneDrive Connectivity Adapter", adapter.Name);
		}

		public static async Task Upload_OfAQueryThatIsNotIncrementalReplacesItsSingleFile(string _baseFolder)
		{
			var upload = await (await NewAdapter()).CreateUpload(Context("Stock", DataFormatting.None, DataQueryCapabilities.None));

			await upload.UploadResults(new IResult[] { new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":1}]" } });
			await upload.UploadResults(new IResult[] { new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":7}]" } });

			string folder = Path.Combine(_baseFolder, "DS1", "Stock");
			Assert.Equal(new[] { "Stock.json" }, Directory.GetFiles(folder).Select(Path.GetFileName));
			Assert.Equal(7, (int)JArray.Parse(File.ReadAllText(Path.Combine(folder, "Stock.json")))[0]["id"]);
		}

		public static async Task Upload_OfIndividualObjectsWritesOneFilePerKeyAndRefusesAKeyOutsideTheFolder(string _baseFolder)
		{
			var upload = await (await NewAdapter()).CreateUpload(Context("Customers", DataFormatting.IndividualObjects, DataQueryCapabilities.Incremental));

			await upload.UploadResults(new IResult[] { new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":\"C1\"}]", ExistingJsonArray = "[{\"id\":\"C2\"}]" } });

			string folder = Path.Combine(_baseFolder, "DS1", "Customers");
			Assert.Equal(new[] { "C1.json", "C2.json" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
			var outside = new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":\"../evil\"}]" };
			await Assert.ThrowsAsync<InvalidOperationException>(() => upload.UploadResults(new IResult[] { outside }));
			Assert.Equal(0, outside.Completed);
		}

		public static async Task Reset_DeletesTheQueryFilesAndStartsTheNumbersAgain(string _baseFolder)
		{
			var adapter = await NewAdapter();
			var context = Context("Orders", DataFormatting.None, DataQueryCapabilities.Incremental);
			var upload = await adapter.CreateUpload(context);
			await upload.UploadResults(new IResult[] { new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":1}]" } });
			await upload.UploadResults(new IResult[] { new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":2}]" } });

			await adapter.Reset(context, ResetType.Full);
			await upload.UploadResults(new IResult[] { new OneDriveTestResult { Schema = KeySchema, NewJsonArray = "[{\"id\":3}]" } });

			string folder = Path.Combine(_baseFolder, "DS1", "Orders");
			Assert.Equal(new[] { "Orders.1.json" }, Directory.GetFiles(folder).Select(Path.GetFileName));
			Assert.Equal(3, (int)JArray.Parse(File.ReadAllText(Path.Combine(folder, "Orders.1.json")))[0]["id"]);
		}

		public static async Task FileOperation_UploadsAFileAndReadsItBack(string _baseFolder)
		{
			var files = await (await NewAdapter()).CreateFileOperation(new Dataset("DS1", "Empresa"), "Backups");
			string local = Path.GetTempFileName();
			File.WriteAllText(local, "copia");

			await files.UploadFile(local, "copia.bak");

			var children = await files.GetChildren("");
			Assert.Equal(new[] { "copia.bak" }, children.Select(c => c.Name));
			Assert.Equal("copia", System.Text.Encoding.UTF8.GetString(await files.GetFile("", "copia.bak")));
			Assert.True(File.Exists(Path.Combine(_baseFolder, "Backups", "copia.bak")));
		}

		public static async Task Download_GivesNoVerbs(string _baseFolder)
		{
			var download = await (await NewAdapter()).CreateDownload(Context("Orders", DataFormatting.None, DataQueryCapabilities.None));

			Assert.Equal("", await download.DownloadVerbs("sales/orders"));
		}
	}
}
