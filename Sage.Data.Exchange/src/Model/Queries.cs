using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace Sage.Data.Exchange.Model
{
	[Flags]
	public enum DataQueryCapabilities
	{
		None = 0,
		/// <summary>The query can return only the rows after a stored delta state.</summary>
		Delta = 1,
		/// <summary>Each run uploads only the changes: new rows and rows that existed before.</summary>
		Incremental = 2
	}

	/// <summary>How the connectivity adapter lays out the rows of a query it stores.</summary>
	[Flags]
	public enum DataFormatting
	{
		None = 0,
		/// <summary>One file per object, named after its key.</summary>
		IndividualObjects = 1,
		/// <summary>Rows in tabular form.</summary>
		TabularFormat = 2,
		/// <summary>All rows in one file, replaced on each upload.</summary>
		SingleFile = 4
	}

	public interface IScoped
	{
		string Domain { get; }
		string Scope { get; }
	}

	public interface ITagged
	{
		IEnumerable<string> Tags { get; }
		IEnumerable<string> RequiredTags { get; }
	}

	/// <summary>The rows of a query run, with their schema and the delta state reached.</summary>
	public interface IDataReader : IDisposable
	{
		ObjectSchema GetSchema();
		bool Read();
		object[] GetValues();
		QueryDeltaState GetState();
	}

	public interface IDataQuery
	{
		string Name { get; }
		DataQueryCapabilities Capabilities { get; }
		DataFormatting Formatting { get; }
		IDataReader Run(DataContext context, QueryDeltaState stateBefore);
	}

	/// <summary>
	/// Base of a query: its name, classification and capabilities, and running it.
	/// </summary>
	public abstract class DataQuery : IDataQuery, IScoped, ITagged
	{
		public string Name { get { return OnGetName(); } }
		public string Domain { get { return OnGetDomain(); } }
		public string Scope { get { return OnGetScope(); } }
		public IEnumerable<string> Tags { get { return OnGetTags(); } }
		public IEnumerable<string> RequiredTags { get { return OnGetRequiredTags(); } }
		public DataQueryCapabilities Capabilities { get { return OnGetCapabilities(); } }
		public DataFormatting Formatting { get { return OnGetFormatting(); } }

		public IDataReader Run(DataContext context, QueryDeltaState stateBefore)
		{
			return OnRun(context, stateBefore);
		}

		protected abstract string OnGetName();
		protected abstract IDataReader OnRun(DataContext context, QueryDeltaState stateBefore);

		protected virtual DataQueryCapabilities OnGetCapabilities()
		{
			return DataQueryCapabilities.None;
		}

		protected virtual DataFormatting OnGetFormatting()
		{
			return DataFormatting.None;
		}

		protected virtual string OnGetDomain()
		{
			return null;
		}

		protected virtual string OnGetScope()
		{
			return null;
		}

		protected virtual IEnumerable<string> OnGetTags()
		{
			return Enumerable.Empty<string>();
		}

		protected virtual IEnumerable<string> OnGetRequiredTags()
		{
			return Enumerable.Empty<string>();
		}
	}

	/// <summary>The queries of an extractor.</summary>
	public class DataQueries : List<DataQuery>
	{
	}

	/// <summary>
	/// The last delta key value a query run reached; the next run returns only rows after it.
	/// </summary>
	public class QueryDeltaState
	{
		public QueryDeltaState()
		{
		}

		public QueryDeltaState(object value)
		{
			if (value != null && value != DBNull.Value)
			{
				ValueType = value.GetType().FullName;
				Value = value is DateTime ? ((DateTime)value).ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		[JsonProperty("value")]
		public string Value { get; set; }

		[JsonProperty("valueType")]
		public string ValueType { get; set; }

		/// <summary>The value in its own type, as the query compares it.</summary>
		public object GetValue()
		{
			if (Value == null || string.IsNullOrEmpty(ValueType))
				return Value;
			Type type = Type.GetType(ValueType);
			if (type == typeof(DateTime))
				return DateTime.Parse(Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			if (type == typeof(Guid))
				return Guid.Parse(Value);
			return type == null ? Value : Convert.ChangeType(Value, type, CultureInfo.InvariantCulture);
		}
	}
}

namespace Sage.Data.Exchange
{
	using Sage.Data.Exchange.Model;

	/// <summary>What a query runs in: the engine's services, the adapter data goes to, the dataset.</summary>
	public class DataContext
	{
		public DataContext(IServiceProvider serviceProvider, string connectivityAdapter, IDataset dataset, IDataQuery query, bool pushMode, string category)
		{
			ServiceProvider = serviceProvider;
			ConnectivityAdapter = connectivityAdapter;
			Dataset = dataset;
			Query = query;
			PushMode = pushMode;
			Category = category;
		}

		/// <summary>A context of the adapter itself, with no query (file operations).</summary>
		public DataContext(IServiceProvider serviceProvider, IConnectivityAdapter connectivityAdapter, IDataset dataset, IDataQuery query)
			: this(serviceProvider, connectivityAdapter?.Id, dataset, query, false, null)
		{
		}

		public IServiceProvider ServiceProvider { get; private set; }
		public string ConnectivityAdapter { get; private set; }
		public IDataset Dataset { get; private set; }
		public IDataQuery Query { get; private set; }
		public bool PushMode { get; private set; }
		public string Category { get; private set; }
	}
}
