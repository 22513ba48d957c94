using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using Sage.Data.Exchange.TordeTix;
using Xunit;

namespace Tests.SageDataExchangeTordeTix
{
	public class TordeTixPedidoPreventaTests
	{
		// An SDI presales order that passes its check (it is not in Sage 50 yet) is refused, as the
		// order itself is not made: a verb that returns counts as made. The connector's sign-in (SQL Server) is
		// taken as done, as VerbBase keeps it between verbs; statements are cancelled.
		[Fact]
		public void UnPedidoDePreventaQueNoSeCrea_SeRechaza()
		{
			var engine = new TordeTixTestEngine();
			var source = TordeTixAdapterTests.Source("EMP01");
			source.Path = Path.Combine(Path.GetTempPath(), "tordetix-s50-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(source.Path, "librerias"));
			File.Copy(typeof(brinoria.functions.FUNCTIONS).Assembly.Location, Path.Combine(source.Path, "librerias", "sage.50.exe"));
			File.Copy(typeof(brinoria.db.DB).Assembly.Location, Path.Combine(source.Path, "librerias", "brinoria.db.dll"));
			var dataset = (TordeTixDataset)((TordeTixDataSyncAppService)TordeTixAdapterTests.Adapter(engine, source).GetService<IDataSyncAppService>()).GetDatasets().Single();
			string json = "{ \"name\": \"HandleSdiPresalesOrder\", \"implementation\": \"Sage.Data.Exchange.TordeTix.HandleSdiPresalesOrder\", \"schema\": { \"name\": \"sdi\", \"key\": \"id\", \"properties\": [ { \"name\": \"id\" } ] } }";
			var verbType = JsonSQLVerbType.LoadFrom(null, new MemoryStream(Encoding.UTF8.GetBytes(json)));
			var context = new VerbDataContext(engine, dataset, verbType, "V100", "user@example.com");

			FieldInfo connected = typeof(VerbBase).GetField("_databaseConnected", BindingFlags.Static | BindingFlags.NonPublic);
			FieldInfo parameters = typeof(VerbBase).GetField("_databaseConnectionParameters", BindingFlags.Static | BindingFlags.NonPublic);
			object wasConnected = connected.GetValue(null), wasParameters = parameters.GetValue(null);
			var alias = brinoria.db.DB._oAliasDB;
			object sage50 = brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"), usuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
			brinoria.db.DB._SQLEXEC_Before_Delegate cancel = (ref string sql, ref bool ok) => ok = false;
			connected.SetValue(null, true);
			parameters.SetValue(null, Tuple.Create(dataset.S50CommonDatabase, dataset.Database, dataset.Identifier));
			brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024EMP01].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
			// What the program registers at start (main_s50); the notifications read it.
			sage._50.main_s50.RegisterTypesDependencyInjector();
			brinoria.db.DB._SQLEXEC_Before += cancel;
			try
			{
				var refused = Assert.Throws<AggregateException>(() => verbType.CreateImplementation().ApplyVerb(null, context,
					"{ \"id\": \"P100\", \"originatorId\": null, \"lines\": \"[ { \\\"id\\\": \\\"L1\\\" } ]\" }"));
				Assert.Equal("El pedido de preventa P100 no se ha creado en Sage 50.", Assert.IsType<VerbExecutionException>(refused.InnerException).NotificationMessages.Single().Message);
			}
			finally
			{
				brinoria.db.DB._SQLEXEC_Before -= cancel;
				brinoria.db.DB._oAliasDB = alias;
				connected.SetValue(null, wasConnected);
				parameters.SetValue(null, wasParameters);
				brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", sage50);
				brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", usuario);
				Directory.Delete(source.Path, true);
			}
		}
	}
}
