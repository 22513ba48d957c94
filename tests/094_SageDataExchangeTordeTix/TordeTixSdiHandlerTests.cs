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
		// message without its id is refused by their validation; the whole message passes it, the
		// connector takes 108's classes from the dataset's program folder (librerias\sage.50.exe
		// for brinoria.functions, brinoria.global..., and brinoria.db.dll) and signs in up to the
		// company lookup, where the test stops it (SQL Server is absent; other statements are cancelled).
		[Theory]
		[InlineData("HandleSdiEcommerceOrder", "\"customer\": \"{ \\\"id\\\": \\\"C1\\\", \\\"idNumber\\\": \\\"B12345678\\\", \\\"email\\\": \\\"ana@example.com\\\" }\", \"lines\": \"[ { \\\"id\\\": \\\"L1\\\", \\\"tax\\\": 21 } ]\"")]
		[InlineData("HandleSdiPresalesOrder", "\"originatorId\": null, \"lines\": \"[ { \\\"id\\\": \\\"L1\\\" } ]\"")]
		[InlineData("HandleSdiPresalesCustomer", "\"description\": \"Ana\", \"addresses\": \"[ { \\\"id\\\": \\\"D1\\\", \\\"addressType\\\": \\\"delivery\\\" } ]\"")]
		public void SdiHandler_RefusesAMessageWithoutItsId_AndSignsInThrough108UpToTheCompanyLookup(string handler, string fields)
		{
			var engine = new TordeTixTestEngine();
			var source = TordeTixAdapterTests.Source("EMP01");
			source.Path = Path.Combine(Path.GetTempPath(), "tordetix-s50-" + Guid.NewGuid().ToString("N"));
			source.ServerInstance = "localhost,1";
			Directory.CreateDirectory(Path.Combine(source.Path, "librerias"));
			File.Copy(typeof(brinoria.functions.FUNCTIONS).Assembly.Location, Path.Combine(source.Path, "librerias", "sage.50.exe"));
			File.Copy(typeof(brinoria.db.DB).Assembly.Location, Path.Combine(source.Path, "librerias", "brinoria.db.dll"));
			var adapter = TordeTixAdapterTests.Adapter(engine, source);
			var dataset = ((TordeTixDataSyncAppService)adapter.GetService<IDataSyncAppService>()).GetDatasets().Single();
			string json = "{ \"name\": \"" + handler + "\", \"implementation\": \"Sage.Data.Exchange.TordeTix." + handler + "\", \"schema\": { \"name\": \"sdi\", \"key\": \"id\", \"properties\": [ { \"name\": \"id\" } ] } }";
			var verbType = JsonSQLVerbType.LoadFrom(null, new MemoryStream(Encoding.UTF8.GetBytes(json)));
			var context = new VerbDataContext(engine, dataset, verbType, "V1", "user@example.com");

			var refused = Assert.Throws<VerbExecutionException>(() => verbType.CreateImplementation().ApplyVerb(null, context, "{ " + fields + " }"));
			Assert.Equal("Field not present id", refused.NotificationMessages.Single().Message);

			var alias = new System.Collections.Generic.Dictionary<string, string>(brinoria.db.DB._oAliasDB);
			object sage50 = brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50");
			brinoria.db.DB._SQLEXEC_Before_Delegate stop = (ref string sql, ref bool ok) => { if (sql.Contains("INT_AUT")) throw new OperationCanceledException(sql); ok = false; };
			brinoria.db.DB._SQLEXEC_Before += stop;
			try
			{
				var stopped = Assert.Throws<AggregateException>(() => verbType.CreateImplementation().ApplyVerb(null, context, "{ \"id\": \"P1\", " + fields + " }"));
				Assert.Contains("INT_AUT", Assert.IsType<OperationCanceledException>(stopped.InnerException.InnerException.InnerException).Message);
			}
			finally
			{
				brinoria.db.DB._SQLEXEC_Before -= stop;
				brinoria.db.DB._oAliasDB = alias;
				brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", sage50);
				Directory.Delete(source.Path, true);
			}
		}
	}
}
