using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Sdi;
using Xunit;

namespace Tests.SageDataExchangeSdi
{
	public class SdiAdapterTests
	{
		[Fact] public void Download_GivesTheVerbsOfTheSourceFilesAsSignedEnvelopesAndReadsEachFileOnce() { SdiTestDomain.Run(nameof(SdiScenarios.Download_GivesTheVerbsOfTheSourceFilesAsSignedEnvelopesAndReadsEachFileOnce)); }
		[Fact] public void Upload_OfTheLastVerbResultOfAFileHandsItsOutcomeBackOnce() { SdiTestDomain.Run(nameof(SdiScenarios.Upload_OfTheLastVerbResultOfAFileHandsItsOutcomeBackOnce)); }
		[Fact] public void Download_OfAFileThatIsNoArrayGivesNoVerbsAndReportsItInvalid() { SdiTestDomain.Run(nameof(SdiScenarios.Download_OfAFileThatIsNoArrayGivesNoVerbsAndReportsItInvalid)); }
		[Fact] public void Download_WithoutTheDatasetKeyIsRefusedByTheService() { SdiTestDomain.Run(nameof(SdiScenarios.Download_WithoutTheDatasetKeyIsRefusedByTheService)); }
	}

	// Run in the test's application domain, against the server the test started.
	internal static class SdiScenarios
	{
		private static readonly SdiTestEngine Engine = new SdiTestEngine();
		private static readonly DataContext Context = new DataContext(Engine, "Sage.Data.Exchange.Sdi", new Dataset("DS1", "Empresa"), null, false, null);

		// The envelopes as written, dates left as the text they were hashed with.
		private static System.Collections.Generic.List<VerbEnvelope> Envelopes(string json)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<VerbEnvelope>>(json, new Newtonsoft.Json.JsonSerializerSettings { DateParseHandling = Newtonsoft.Json.DateParseHandling.None });
		}

		private static async Task<SdiConnectivityAdapter> NewAdapter(bool withKey = true)
		{
			if (withKey)
				Engine.SetValue("DS1", "Sage.Data.Exchange.Sdi#apiKey", "key-1");
			var adapter = new SdiConnectivityAdapter();
			await adapter.Initialise(Engine);
			return adapter;
		}

		internal static async Task Download_GivesTheVerbsOfTheSourceFilesAsSignedEnvelopesAndReadsEachFileOnce(SdiTestServer server)
		{
			server.AddFile("INT1", "sales", "orders", "[{\"id\":\"P1\",\"total\":10},{\"total\":20}]");
			server.AddFile("INT2", "sales", "customers", "[{\"id\":\"C1\"}]");
			var download = await (await NewAdapter()).CreateDownload(Context);

			var verbs = Envelopes(await download.DownloadVerbs("sales.orders"));
			var again = Envelopes(await download.DownloadVerbs("sales.orders"));

			Assert.Equal(2, verbs.Count);
			var first = verbs[0];
			Assert.Equal("sales.orders", first.Verb);
			Assert.Equal("INT1", first.Location);
			Assert.Equal("P1", first.OriginatorIdentifier);
			Assert.Equal(10, (int)first.PayloadJson["total"]);
			Assert.Equal(VerbEnvelopeValidationProxy.CalculateHash(first), first.Hash);
			var second = verbs[1];
			Assert.Equal(second.Uuid.ToString(), second.OriginatorIdentifier);
			Assert.Equal(verbs.Select(v => v.Uuid), again.Select(v => v.Uuid));
			Assert.Equal(1, server.ContentReads);
			Assert.Equal("", await download.DownloadVerbs());
			Assert.Equal("[]", await download.DownloadVerbs("nodomain"));
		}

		internal static async Task Upload_OfTheLastVerbResultOfAFileHandsItsOutcomeBackOnce(SdiTestServer server)
		{
			server.AddFile("INT1", "sales", "orders", "[{\"id\":\"P1\"},{\"id\":\"P2\"}]");
			var adapter = await NewAdapter();
			var download = await adapter.CreateDownload(Context);
			var verbs = Envelopes(await download.DownloadVerbs("sales.orders"));
			var upload = await adapter.CreateUpload(Context);
			var firstResult = new SdiTestVerbResult { Verb = verbs[0], State = VerbState.SuccessNoWriteBack, Id = "A1" };
			var secondResult = new SdiTestVerbResult { Verb = verbs[1], State = VerbState.Failed, Messages = new System.Collections.Generic.List<NotificationMessage> { new NotificationMessage("No existe", "E1") } };

			await upload.UploadResults(new IResult[] { firstResult });
			Assert.Empty(server.Outcomes);
			Assert.Equal(new[] { verbs[1].Uuid.ToString() }, JArray.Parse(await download.DownloadVerbs("sales.orders")).Select(v => (string)v["uuid"]));
			await upload.UploadResults(new IResult[] { secondResult });
			Assert.Equal("[]", await download.DownloadVerbs("sales.orders"));

			var outcome = JObject.Parse(Assert.Single(server.Outcomes));
			Assert.Equal(new[] { "P1", "P2" }, outcome["results"].Select(r => (string)r["originatorIdentifier"]));
			Assert.Equal("A1", (string)outcome["results"][0]["response"]["id"]);
			Assert.Equal("Failed", (string)outcome["results"][1]["response"]["state"]);
			Assert.Equal(1, firstResult.Completed);
			Assert.Equal(1, secondResult.Completed);
		}

		internal static async Task Download_OfAFileThatIsNoArrayGivesNoVerbsAndReportsItInvalid(SdiTestServer server)
		{
			server.AddFile("INT1", "sales", "orders", "{\"id\":\"P1\"}");
			var download = await (await NewAdapter()).CreateDownload(Context);

			Assert.Equal("[]", await download.DownloadVerbs("sales.orders"));
			Assert.Equal("[]", await download.DownloadVerbs("sales.orders"));

			Assert.True((bool)JObject.Parse(Assert.Single(server.Outcomes))["isInvalid"]);
			Assert.Equal(1, server.ContentReads);
			Assert.Equal(LogSeverity.Warn, Assert.Single(Engine.Log).Severity);
		}

		internal static async Task Download_WithoutTheDatasetKeyIsRefusedByTheService(SdiTestServer server)
		{
			server.AddFile("INT1", "sales", "orders", "[]");
			var download = await (await NewAdapter(withKey: false)).CreateDownload(Context);

			await Assert.ThrowsAsync<HttpRequestException>(() => download.DownloadVerbs("sales.orders"));
		}
	}
}
