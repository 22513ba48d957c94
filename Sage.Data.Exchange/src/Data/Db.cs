using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.Data
{
	/// <summary>A dataset kept in a database, reached through its connection string.</summary>
	public abstract class DbDataset : Dataset, IDbDataset
	{
		protected DbDataset(string identifier = "", string name = "", string description = "")
			: base(identifier, name, description)
		{
		}

		protected DbDataset(string identifier, string name, string description, string installLocation, string globalIdentifier, bool isRoleEnabled)
			: base(identifier, name, description, installLocation, globalIdentifier, isRoleEnabled)
		{
		}

		public string ConnectionString { get { return OnGetConnectionString(); } }

		protected abstract string OnGetConnectionString();
	}

	/// <summary>A query run against a database.</summary>
	public abstract class DbDataQuery : DataQuery
	{
		protected DbDataQuery()
		{
		}

		protected abstract IDbConnection GetConnection(string connectionString);
	}

	/// <summary>
	/// A query defined in JSON: its name, SQL text and delta key. Each run opens a connection to the
	/// dataset, asks for the rows after the delta state (ordered by the key) and reads them.
	/// </summary>
	public abstract class JSonDbDataQuery : DbDataQuery
	{
		[JsonProperty("name")]
		protected string _name;

		[JsonProperty("query")]
		protected string _query;

		[JsonProperty("deltaKey")]
		protected string _deltaKey;

		[JsonProperty("schema")]
		protected ObjectSchema _schema;

		[JsonIgnore]
		public IDataSyncAppService Adapter { get; set; }

		[JsonIgnore]
		public string Query { get { return _query; } }

		public string GetDeltaKeyName()
		{
			return _deltaKey;
		}

		protected override string OnGetName()
		{
			return _name;
		}

		protected override DataQueryCapabilities OnGetCapabilities()
		{
			return string.IsNullOrEmpty(_deltaKey) ? DataQueryCapabilities.None : DataQueryCapabilities.Delta;
		}

		protected override Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
		{
			IDbConnection connection = GetConnection(((IDbDataset)context.Dataset).ConnectionString);
			try
			{
				connection.Open();
				IDbCommand command = connection.CreateCommand();
				command.CommandText = string.IsNullOrEmpty(_deltaKey) ? _query : OnBuildDeltaQuery(command, context, _query, stateBefore);
				return new DbQueryDataReader(Name, _schema, _deltaKey, stateBefore, command.ExecuteReader(CommandBehavior.CloseConnection));
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}

		/// <summary>The query text that returns only the rows after the state, ordered by the delta key.</summary>
		protected abstract string OnBuildDeltaQuery(IDbCommand command, DataContext context, string query, QueryDeltaState stateBefore);
	}

	/// <summary>
	/// The rows of a database query as the engine reads them. The schema is the query's own, else
	/// one property per column with the delta key (or the first column) as key; the state is the
	/// delta key value of the last row read.
	/// </summary>
	public class DbQueryDataReader : Model.IDataReader
	{
		private readonly System.Data.IDataReader _reader;
		private readonly string _name;
		private readonly string _deltaKey;
		private ObjectSchema _schema;
		private QueryDeltaState _state;

		public DbQueryDataReader(string name, ObjectSchema schema, string deltaKey, QueryDeltaState stateBefore, System.Data.IDataReader reader)
		{
			_name = name;
			_schema = schema;
			_deltaKey = deltaKey;
			_state = stateBefore;
			_reader = reader;
		}

		public ObjectSchema GetSchema()
		{
			if (_schema == null)
			{
				var properties = Enumerable.Range(0, _reader.FieldCount).Select(i => new PropertySchema { Name = _reader.GetName(i) }).ToArray();
				_schema = new ObjectSchema
				{
					Name = _name,
					Properties = properties,
					KeyName = string.IsNullOrEmpty(_deltaKey) ? (properties.Length > 0 ? properties[0].RawName : null) : _deltaKey
				};
			}
			return _schema;
		}

		public bool Read()
		{
			if (!_reader.Read())
				return false;
			if (!string.IsNullOrEmpty(_deltaKey))
				_state = new QueryDeltaState(_reader[_deltaKey]);
			return true;
		}

		public object[] GetValues()
		{
			ObjectSchema schema = GetSchema();
			return schema.Properties.Select(p => _reader[p.RawName]).Select(v => v == DBNull.Value ? null : v).ToArray();
		}

		public QueryDeltaState GetState()
		{
			return _state;
		}

		public void Dispose()
		{
			_reader.Dispose();
		}
	}

	/// <summary>
	/// A verb type defined in JSON: its name, payload schema and the class that applies it.
	/// </summary>
	public abstract class JSonDbVerbType : IVerbType
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("schema")]
		public ObjectSchema Schema { get; set; }

		/// <summary>Full name of the DbVerbImplementation, in the adapter's assembly, that applies the verb.</summary>
		[JsonProperty("implementation")]
		public string Implementation { get; set; }

		[JsonIgnore]
		public IDataSyncAppService Adapter { get; set; }

		public ObjectSchema GetSchema()
		{
			return Schema;
		}

		/// <summary>An open connection to the dataset's database.</summary>
		public IDbConnection OpenConnection(IDataset dataset)
		{
			IDbConnection connection = GetConnection(((IDbDataset)dataset).ConnectionString);
			connection.Open();
			return connection;
		}

		public DbVerbImplementation CreateImplementation()
		{
			Type type = (Adapter == null ? GetType() : Adapter.GetType()).Assembly.GetType(Implementation, true);
			return (DbVerbImplementation)Activator.CreateInstance(type);
		}

		protected abstract IDbConnection GetConnection(string connectionString);
	}

	/// <summary>Applies one verb over an open database connection.</summary>
	public abstract class DbVerbImplementation
	{
		public void ApplyVerb(IDbConnection connection, VerbDataContext context, string jsonObject)
		{
			OnApplyVerb(connection, context, jsonObject);
		}

		protected abstract void OnApplyVerb(IDbConnection connection, VerbDataContext context, string jsonObject);
	}

	/// <summary>
	/// Writes verbs back to the database: finds the verb type, opens a connection to the dataset and
	/// has the verb type's implementation apply the payload.
	/// </summary>
	public abstract class DbVerbWriter<T> : IDataSyncVerbWriter where T : DataSyncAppService
	{
		protected DbVerbWriter(T appService)
		{
			AppService = appService;
		}

		public T AppService { get; private set; }

		public IEnumerable<IVerbType> GetVerbTypes()
		{
			return OnGetVerbTypes();
		}

		public void WriteVerb(VerbDataContext context, string jsonObject)
		{
			var verbType = GetVerbTypes().OfType<JSonDbVerbType>().FirstOrDefault(v => v.Name == context.VerbType.Name);
			if (verbType == null)
				throw new VerbExecutionException(new NotificationMessage("Unknown verb type " + context.VerbType.Name), false, null);
			using (IDbConnection connection = verbType.OpenConnection(context.Dataset))
			{
				verbType.CreateImplementation().ApplyVerb(connection, context, jsonObject);
			}
		}

		protected abstract IEnumerable<IVerbType> OnGetVerbTypes();
	}
}
