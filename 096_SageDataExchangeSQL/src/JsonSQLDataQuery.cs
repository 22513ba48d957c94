/*
 * Specializes the JSON-defined database query for SQL Server: it opens SqlConnection objects,
 * builds instances from a JSON stream bound to an adapter, and rewrites each query so rows come
 * back ordered by the delta key, keeping only rows above the last saved delta value when one
 * exists.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Data;

namespace Sage.Data.Exchange.SQL
{
	public class JsonSQLDataQuery : JSonDbDataQuery
	{
		protected override IDbConnection GetConnection(string connectionString)
		{
			return new SqlConnection(connectionString);
		}

		public static JsonSQLDataQuery LoadFrom(IDataSyncAppService adapter, Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream))
			using (JsonTextReader jsonReader = new JsonTextReader(reader))
			{
				JsonSerializer serializer = new JsonSerializer();
				// Read moves to the first token; on an empty stream it returns false and the
				// method returns null.
				if (jsonReader.Read())
				{
					JsonSQLDataQuery jsql = serializer.Deserialize<JsonSQLDataQuery>(jsonReader);
					// The adapter is assigned after deserialization, so it replaces anything the
					// JSON set.
					jsql.Adapter = adapter;
					return jsql;
				}
			}
			return null;
		}

		protected override string OnBuildDeltaQuery(IDbCommand command, DataContext context, string query, QueryDeltaState stateBefore)
		{
			string name = this.GetDeltaKeyName();
			bool usedDelta = false;
			query = query.Replace(" union ", " UNION ");
			if ((stateBefore != null) && (!string.IsNullOrEmpty(stateBefore.Value)))
			{
				object v = stateBefore.GetValue();
				// The subquery lets one WHERE filter cover the whole query, including every UNION
				// branch; a saved value of 100 keeps only rows whose key is above 100.
				query = " SELECT * FROM ( " + query + ") AS SUBQUERY WHERE " + name + " > @delta ";
				usedDelta = true;
				IDataParameter param = command.CreateParameter();
				param.ParameterName = "delta";
				param.Value = v;
				command.Parameters.Add(param);
			}

			// A UNION needs wrapping so ORDER BY sorts the combined rows, while a delta-wrapped
			// query is already one SELECT and just gets ORDER BY appended.
			if ((query.ToUpper().Contains(" UNION ")) && (!usedDelta))
				query = " SELECT * FROM ( " + query + ") AS SUBQUERY ORDER BY " + name;
			else
				query = query + " ORDER BY " + name;

			return query;
		}
	}
}
