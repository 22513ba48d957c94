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
	public class TordeTixSdiHandlerTests
	{
		// The SDI handlers, created by the name the verb's configuration gives, as the engine does. A
		// message without its id is refused by their validation; the whole message passes it and
		// the verb stops where it loads 108's libraries from the dataset's program folder
		// (librerias\brinoria.functions.dll, whose _Encripta gives the SQL Server password).
		[Theory]
		[InlineData("HandleSdiEcommerceOrder", "\"customer\": \"{ \\\"id\\\": \\\"C1\\\", \\\"idNumber\\\": \\\"B12345678\\\", \\\"email\\\": \\\"ana@example.com\\\" }\", \"lines\": \"[ { \\\"id\\\": \\\"L1\\\", \\\"tax\\\": 21 } ]\"")]
		[InlineData("HandleSdiPresalesOrder", "\"originatorId\": null, \"lines\": \"[ { \\\"id\\\": \\\"L1\\\" } ]\"")]
		[InlineData("HandleSdiPresalesCustomer", "\"description\": \"Ana\", \"addresses\": \"[ { \\\"id\\\": \\\"D1\\\", \\\"addressType\\\": \\\"delivery\\\" } ]\"")]
		public void SdiHandler_RefusesAMessageWithoutItsId_AndStopsAt108sLibraries(string handler, string fields)
		{
			var engine = new TordeTixTestEngine();
			var adapter = TordeTixAdapterTests.Adapter(engine, TordeTixAdapterTests.Source("EMP01"));
			var dataset = ((TordeTixDataSyncAppService)adapter.GetService<IDataSyncAppService>()).GetDatasets().Single();
			string json = "{ \"name\": \"" + handler + "\", \"implementation\": \"Sage.Data.Exchange.TordeTix." + handler + "\", \"schema\": { \"name\": \"sdi\", \"key\": \"id\", \"properties\": [ { \"name\": \"id\" } ] } }";
			var verbType = JsonSQLVerbType.LoadFrom(null, new MemoryStream(Encoding.UTF8.GetBytes(json)));
			var context = new VerbDataContext(engine, dataset, verbType, "V1", "user@example.com");

			var refused = Assert.Throws<VerbExecutionException>(() => verbType.CreateImplementation().ApplyVerb(null, context, "{ " + fields + " }"));
			Assert.Equal("Field not present id", refused.NotificationMessages.Single().Message);

			var stopped = Assert.Throws<AggregateException>(() => verbType.CreateImplementation().ApplyVerb(null, context, "{ \"id\": \"P1\", " + fields + " }"));
			Assert.Contains("brinoria.functions.dll", Assert.IsType<FileNotFoundException>(stopped.InnerException).FileName);
		}
	}
}
