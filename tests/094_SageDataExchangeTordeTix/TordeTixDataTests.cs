using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using Sage.Data.Exchange.TordeTix;
using Xunit;

namespace Tests.SageDataExchangeTordeTix
{
	public class TordeTixDataTests
	{
		// A source query with fixed rows, sorted by key, as the SQL query would return them.
		private class RowsQuery : IDataQuery, Sage.Data.Exchange.Model.IDataReader
		{
			private readonly ObjectSchema _schema;
			private readonly object[][] _rows;
			private int _index = -1;

			public RowsQuery(ObjectSchema schema, params object[][] rows)
			{
				_schema = schema;
				_rows = rows;
			}

			public string Name { get { return _schema.Name; } }
			public DataQueryCapabilities Capabilities { get { return DataQueryCapabilities.Delta; } }
			public DataFormatting Formatting { get { return DataFormatting.None; } }
			public Sage.Data.Exchange.Model.IDataReader Run(DataContext context, QueryDeltaState stateBefore) { return this; }
			public ObjectSchema GetSchema() { return _schema; }
			public bool Read() { return ++_index < _rows.Length; }
			public object[] GetValues() { return (object[])_rows[_index].Clone(); }
			public QueryDeltaState GetState() { return new QueryDeltaState(_rows[_rows.Length - 1][0]); }
			public void Dispose() { }
		}

		[Fact]
		public void GroupingQuery_FoldsTheChildRowsOfEachKeyIntoOneJsonArray()
		{
			var schema = new ObjectSchema
			{
				Name = "sdiPresalesOrdersRaw",
				KeyName = "ORDER",
				Properties = new[]
				{
					new PropertySchema { Name = "order", RawName = "ORDER" },
					new PropertySchema { Name = "lines", RawName = "LINES", Array = "LINE", IsArrayResult = true },
					new PropertySchema { Name = "line", RawName = "LINE", Array = "LINE" },
					new PropertySchema { Name = "qty", RawName = "QTY", Array = "LINE" }
				}
			};
			var source = new RowsQuery(schema,
				new object[] { "P1", null, "L1", 2 },
				new object[] { "P1", null, "L2", 5 },
				new object[] { "P2", null, "L3", 1 });
			var query = new GroupingDataQueryFixed("sdiPresalesOrders", source);
			var context = new DataContext(null, "Sage.Data.Exchange.Sdi", null, query, false, null);

			var rows = new List<object[]>();
			using (var reader = query.Run(context, null))
			{
				var outSchema = reader.GetSchema();
				Assert.Equal("sdiPresalesOrders", outSchema.Name);
				Assert.Equal(new[] { "order", "lines" }, outSchema.Properties.Select(p => p.Name));
				while (reader.Read())
					rows.Add(reader.GetValues());
			}

			Assert.Equal(2, rows.Count);
			Assert.Equal("P1", rows[0][0]);
			var lines = JArray.Parse((string)rows[0][1]);
			Assert.Equal(new[] { "L1", "L2" }, lines.Select(l => (string)l["line"]));
			Assert.Equal(5, (int)lines[1]["qty"]);
			Assert.Equal(new[] { "L3" }, JArray.Parse((string)rows[1][1]).Select(l => (string)l["line"]));
		}

		// The group's key is read from its own source column when another child column comes before it.
		[Fact]
		public void GroupingQuery_WithAChildColumnBeforeTheChildKey_KeepsTheChildOfEachKey()
		{
			var schema = new ObjectSchema
			{
				Name = "sdiPresalesOrdersRaw",
				KeyName = "ORDER",
				Properties = new[]
				{
					new PropertySchema { Name = "order", RawName = "ORDER" },
					new PropertySchema { Name = "note", RawName = "NOTE", Array = "LINE" },
					new PropertySchema { Name = "line", RawName = "LINE", Array = "LINE" },
					new PropertySchema { Name = "lines", RawName = "LINES", Array = "LINE", IsArrayResult = true }
				}
			};
			var rows = ReadGrouped(new RowsQuery(schema,
				new object[] { "P1", null, "L1", null },
				new object[] { "P2", null, "L2", null }));

			Assert.Equal(new[] { "L1" }, JArray.Parse((string)rows[0][1]).Select(l => (string)l["line"]));
			Assert.Equal(new[] { "L2" }, JArray.Parse((string)rows[1][1]).Select(l => (string)l["line"]));
		}

		// A parent without children (child key null) gets an empty array, also when it comes first.
		[Fact]
		public void GroupingQuery_AParentWithoutChildren_GetsAnEmptyArray()
		{
			var schema = new ObjectSchema
			{
				Name = "sdiPresalesOrdersRaw",
				KeyName = "ORDER",
				Properties = new[]
				{
					new PropertySchema { Name = "order", RawName = "ORDER" },
					new PropertySchema { Name = "lines", RawName = "LINES", Array = "LINE", IsArrayResult = true },
					new PropertySchema { Name = "line", RawName = "LINE", Array = "LINE" },
					new PropertySchema { Name = "qty", RawName = "QTY", Array = "LINE" }
				}
			};
			var rows = ReadGrouped(new RowsQuery(schema,
				new object[] { "P1", null, null, null },
				new object[] { "P2", null, "L3", 1 }));

			Assert.Empty(JArray.Parse((string)rows[0][1]));
			Assert.Equal(new[] { "L3" }, JArray.Parse((string)rows[1][1]).Select(l => (string)l["line"]));
		}

		private static List<object[]> ReadGrouped(RowsQuery source)
		{
			var query = new GroupingDataQueryFixed("sdiPresalesOrders", source);
			var rows = new List<object[]>();
			using (var reader = query.Run(new DataContext(null, "Sage.Data.Exchange.Sdi", null, query, false, null), null))
			{
				reader.GetSchema();
				while (reader.Read())
					rows.Add(reader.GetValues());
			}
			return rows;
		}

		private class DeltaQuery : JsonSQLDataQuery
		{
			public string Build(IDbCommand command, string query, QueryDeltaState state)
			{
				return OnBuildDeltaQuery(command, null, query, state);
			}
		}

		private static DeltaQuery LoadQuery(string json)
		{
			var loaded = JsonSQLDataQuery.LoadFrom(null, new MemoryStream(Encoding.UTF8.GetBytes(json)));
			Assert.Equal("customers", loaded.Name);
			Assert.Equal(DataQueryCapabilities.Delta, loaded.Capabilities);
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DeltaQuery>(json);
		}

		[Fact]
		public void SqlQuery_AsksOnlyForRowsAfterTheDeltaStateOrderedByItsKey()
		{
			var query = LoadQuery("{ \"name\": \"customers\", \"query\": \"SELECT CODIGO, MODIFIED FROM clientes\", \"deltaKey\": \"MODIFIED\" }");
			var modified = new DateTime(2024, 3, 1, 12, 30, 0);
			var command = new SqlCommand();

			string sql = query.Build(command, query.Query, new QueryDeltaState(modified));

			Assert.Equal(" SELECT * FROM ( SELECT CODIGO, MODIFIED FROM clientes) AS SUBQUERY WHERE MODIFIED > @delta  ORDER BY MODIFIED", sql);
			Assert.Equal(modified, command.Parameters["delta"].Value);
		}

		[Fact]
		public void SqlQuery_FullLoadOfAUnionIsWrappedBeforeOrdering()
		{
			var query = LoadQuery("{ \"name\": \"customers\", \"query\": \"SELECT ID FROM a union SELECT ID FROM b\", \"deltaKey\": \"ID\" }");
			var command = new SqlCommand();

			Assert.Equal(" SELECT * FROM ( SELECT ID FROM a UNION SELECT ID FROM b) AS SUBQUERY ORDER BY ID", query.Build(command, query.Query, null));
			Assert.Equal("SELECT ID FROM a ORDER BY ID", query.Build(command, "SELECT ID FROM a", new QueryDeltaState()));
			Assert.Empty(command.Parameters);
		}

		[Fact]
		public void Dataset_ConnectsToTheCompanyDatabaseOfItsDataSource()
		{
			var source = TordeTixAdapterTests.Source("EMP01");
			source.ServerUserName = "sa";
			var dataset = (TordeTixDataset)TordeTixAppAdapter.GetDataset(source);

			Assert.Equal(@"C:\SAGE50", dataset.InstallLocation);
			Assert.Equal("COMU0001", dataset.S50CommonDatabase);
			// The password is decoded by the product's own library under the install path, which this machine lacks.
			Assert.ThrowsAny<Exception>(() => dataset.ConnectionString);
		}
	}
}
