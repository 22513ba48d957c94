/*
 * Loads a SQL Server verb definition from a JSON stream, attaching the adapter after
 * deserialization, and opens SqlConnection objects for it.
 */
using System.IO;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Data;

namespace Sage.Data.Exchange.SQL
{
	public class JsonSQLVerbType : JSonDbVerbType
	{
		public static JsonSQLVerbType LoadFrom(IDataSyncAppService adapter, Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream))
			using (JsonTextReader jsonReader = new JsonTextReader(reader))
			{
				JsonSerializer serializer = new JsonSerializer();
				// An empty stream yields no first token, so null is returned.
				if (jsonReader.Read())
				{
					JsonSQLVerbType jsql = serializer.Deserialize<JsonSQLVerbType>(jsonReader);
					// Set after deserialization, so it replaces any value from the JSON.
					jsql.Adapter = adapter;
					return jsql;
				}
			}
			return null;
		}

		protected override IDbConnection GetConnection(string connectionString)
		{
			return new SqlConnection(connectionString);
		}
	}
}
