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
	[Collection("Sesion108")]
	public class TordeTixVerbsOnSage50Tests
	{
		// Runs a verb through the engine's entry with the program folder laid out (librerias\sage.50.exe and
		// brinoria.db.dll). The connector's sign-in is taken as done, as VerbBase keeps it between verbs; every
		// statement goes through the hook (SQL Server is absent). Returns what the verb threw. A second payload,
		// when given, is applied by another verb of the same type at the same time.
		private static AggregateException Run(string verb, string payload, brinoria.db.DB._SQLEXEC_Before_Delegate hook, string alongside = null)
		{
			var engine = new TordeTixTestEngine();
			var source = TordeTixAdapterTests.Source("EMP01");
			source.Path = Path.Combine(Path.GetTempPath(), "tordetix-s50-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(source.Path, "librerias"));
			File.Copy(typeof(brinoria.functions.FUNCTIONS).Assembly.Location, Path.Combine(source.Path, "librerias", "sage.50.exe"));
			File.Copy(typeof(brinoria.db.DB).Assembly.Location, Path.Combine(source.Path, "librerias", "brinoria.db.dll"));
			var dataset = (TordeTixDataset)((TordeTixDataSyncAppService)TordeTixAdapterTests.Adapter(engine, source).GetService<IDataSyncAppService>()).GetDatasets().Single();
			string json = "{ \"name\": \"" + verb + "\", \"implementation\": \"Sage.Data.Exchange.TordeTix." + verb + "Verb\", \"schema\": { \"name\": \"data\", \"key\": \"id\", \"properties\": [ { \"name\": \"id\" } ] } }";
			var verbType = JsonSQLVerbType.LoadFrom(null, new MemoryStream(Encoding.UTF8.GetBytes(json)));
			var context = new VerbDataContext(engine, dataset, verbType, "V147", "user@example.com");

			FieldInfo connected = typeof(VerbBase).GetField("_databaseConnected", BindingFlags.Static | BindingFlags.NonPublic);
			FieldInfo parameters = typeof(VerbBase).GetField("_databaseConnectionParameters", BindingFlags.Static | BindingFlags.NonPublic);
			object wasConnected = connected.GetValue(null), wasParameters = parameters.GetValue(null);
			var alias = brinoria.db.DB._oAliasDB;
			object usuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
			connected.SetValue(null, true);
			parameters.SetValue(null, Tuple.Create(dataset.S50CommonDatabase, dataset.Database, dataset.Identifier));
			brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024EMP01].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
			brinoria.db.DB._SQLEXEC_Before += hook;
			try
			{
				var other = alongside == null ? null : System.Threading.Tasks.Task.Run(() => Assert.Throws<AggregateException>(() => verbType.CreateImplementation().ApplyVerb(null, context, alongside)));
				try
				{
					return Assert.Throws<AggregateException>(() => verbType.CreateImplementation().ApplyVerb(null, context, payload));
				}
				finally
				{
					other?.Wait();
				}
			}
			finally
			{
				brinoria.db.DB._SQLEXEC_Before -= hook;
				brinoria.db.DB._oAliasDB = alias;
				connected.SetValue(null, wasConnected);
				parameters.SetValue(null, wasParameters);
				brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", usuario);
				Directory.Delete(source.Path, true);
			}
		}

		// A tax-exempt sales invoice, sent with an empty taxAmounts array, goes on to build its row of the
		// transactions table, dates included, up to its insert, where the test stops it.
		[Fact]
		public void Transaction_WithAnEmptyTaxAmountsArray_GoesOnToBuildItsRow()
		{
			var stopped = Run("PostTransaction",
				"{ \"id\": \"T147\", \"type\": \"SalesInvoice\", \"linkType\": \"customer\", \"linkId\": \"C1\", \"accountId\": \"A1\", \"date\": \"2024-03-01T10:00:00\", " +
				"\"reference\": \"A-1\", \"description\": \"Venta exenta\", \"currency\": \"EUR\", \"netAmount\": 100, \"taxAmounts\": [], " +
				"\"lastModified\": \"2024-03-01T10:00:00\", \"created\": \"2024-03-01T10:00:00\" }",
				(ref string sql, ref bool ok) => { if (sql.StartsWith("INSERT INTO [COMU0001].dbo.transac")) throw new OperationCanceledException(sql); ok = false; });

			Exception e = stopped;
			while (e != null && !(e is OperationCanceledException))
				e = e.InnerException;
			Assert.True(e != null, stopped.ToString());
		}

		// Two transactions posted at the same time: the second reads the highest ID only once the first has
		// inserted its row, so the two rows do not take the same ID (the reads are held up to 3 s for each other).
		[Fact]
		public void Transactions_PostedAtTheSameTime_ReadTheNextIdOneAfterTheOthersInsert()
		{
			const string invoice = "\"type\": \"SalesInvoice\", \"linkType\": \"customer\", \"linkId\": \"C1\", \"accountId\": \"A1\", \"date\": \"2024-03-01T10:00:00\", " +
				"\"reference\": \"A-1\", \"description\": \"Venta\", \"currency\": \"EUR\", \"netAmount\": 100, \"taxAmounts\": [], " +
				"\"lastModified\": \"2024-03-01T10:00:00\", \"created\": \"2024-03-01T10:00:00\" }";
			var steps = new List<string>();
			int reads = 0;
			using (var secondRead = new System.Threading.ManualResetEventSlim())
			{
				Run("PostTransaction", "{ \"id\": \"T1\", " + invoice,
					(ref string sql, ref bool ok) =>
					{
						if (sql.StartsWith("SELECT MAX([ID]) FROM [COMU0001].dbo.transac"))
						{
							lock (steps) steps.Add("MAX");
							if (System.Threading.Interlocked.Increment(ref reads) == 2) secondRead.Set(); else secondRead.Wait(3000);
						}
						else if (sql.StartsWith("INSERT INTO [COMU0001].dbo.transac"))
						{
							lock (steps) steps.Add("INSERT");
							throw new OperationCanceledException(sql);
						}
						ok = false;
					},
					"{ \"id\": \"T2\", " + invoice);
			}

			Assert.Equal(new[] { "MAX", "INSERT", "MAX", "INSERT" }, steps);
		}

		// The day's rate of a currency that stands in Sage 50 is set on the currency's rates, as 108's
		// documents set it (DivisaDocumentos), and saved to the rates table.
		[Fact]
		public void RateOfAnExistingCurrency_IsSavedToItsRates()
		{
			string folder = Path.Combine(Path.GetTempPath(), "tordetix-s50-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "librerias"));
			File.Copy(typeof(brinoria.functions.FUNCTIONS).Assembly.Location, Path.Combine(folder, "librerias", "sage.50.exe"));
			var sent = new List<string>();
			var answered = new List<string>();
			// The currency's rates are read as an empty table of the rates' columns (through the program's
			// query cache); every other statement is cancelled.
			brinoria.db.DB._SQLEXEC_Before_Delegate hook = (ref string sql, ref bool ok) =>
			{
				sent.Add(sql);
				ok = sql.ToUpper().StartsWith("SELECT") && sql.ToUpper().Contains(".COTIZA");
				if (ok)
				{
					var rates = new System.Data.DataTable();
					foreach (string column in new[] { "MEMPRESA", "CODIGO", "FECHA", "COTIZA", "COTEUROS" })
						rates.Columns.Add(column);
					System.Runtime.Caching.MemoryCache.Default.Set(sql, rates, DateTimeOffset.Now.AddMinutes(1));
					answered.Add(sql);
				}
			};
			var alias = brinoria.db.DB._oAliasDB;
			var moneda = brinoria.@global.EW_GLOBAL._Moneda;
			brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024EMP01].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
			brinoria.@global.EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
			// The columns of the rates table, as INFORMATION_SCHEMA gives them.
			brinoria.db.DB._TableInformationSchema schema;
			bool hadSchema = brinoria.db.DB._dicCacheSchema.TryGetValue("GESTIONCOTIZA", out schema);
			var columns = new System.Data.DataTable();
			foreach (string column in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT" })
				columns.Columns.Add(column);
			columns.Rows.Add("MEMPRESA", "char", "3", "3", "('')");
			columns.Rows.Add("CODIGO", "char", "3", "3", "('')");
			columns.Rows.Add("FECHA", "datetime", null, null, null);
			columns.Rows.Add("COTIZA", "numeric", null, "15", "((0))");
			columns.Rows.Add("COTEUROS", "numeric", null, "15", "((0))");
			brinoria.db.DB._dicCacheSchema["GESTIONCOTIZA"] = new brinoria.db.DB._TableInformationSchema("GESTION", "COTIZA") { _INFORMATION_SCHEMA = columns };
			brinoria.db.DB._SetTimeCacheTo(1);
			brinoria.db.DB._SQLEXEC_Before += hook;
			try
			{
				typeof(VerbBase).GetMethod("CrearNewCambioDivisaS50", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(new PostTransactionVerb(), new object[] { folder, "USD", 1.25m, new DateTime(2024, 3, 1) });
			}
			finally
			{
				brinoria.db.DB._SQLEXEC_Before -= hook;
				brinoria.db.DB._SetTimeCacheTo(0);
				answered.ForEach(sql => System.Runtime.Caching.MemoryCache.Default.Remove(sql));
				brinoria.db.DB._oAliasDB = alias;
				brinoria.@global.EW_GLOBAL._Moneda = moneda;
				if (hadSchema)
					brinoria.db.DB._dicCacheSchema["GESTIONCOTIZA"] = schema;
				else
					brinoria.db.DB._dicCacheSchema.Remove("GESTIONCOTIZA");
				Directory.Delete(folder, true);
			}

			Assert.Contains(sent, sql => sql.StartsWith("Insert Into [2024EMP01].dbo.COTIZA") && sql.Contains("'USD', '2024-03-01T00:00:00', 1.25,"));
		}

		// A contact patch without linkType is handled as a supplier's contact: the supplier is looked up
		// (and, with its statements cancelled, not found) instead of the verb failing on the missing key.
		[Fact]
		public void ContactPatch_WithoutLinkType_LooksTheSupplierUp()
		{
			var refused = Run("PatchContact", "{ \"id\": \"K1\", \"linkId\": \"S1\", \"name\": \"Ana\" }", (ref string sql, ref bool ok) => ok = false);

			Assert.Equal("No se pudo localizar el tercero Sage50 S1", Assert.IsType<VerbExecutionException>(refused.InnerException).NotificationMessages.Single().Message);
		}
	}
}
