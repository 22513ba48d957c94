using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.Data.Exchange.Model
{
	public enum AdapterCapabilities
	{
		Database
	}

	public interface IDataSyncExtractor
	{
		IEnumerable<IDataQuery> GetQueries();
	}

	public interface IDataSyncExtractorForDataset : IDataSyncExtractor
	{
		IEnumerable<IDataQuery> GetQueries(IDataset dataset);
	}

	public interface IDataSyncVerbWriter
	{
		IEnumerable<IVerbType> GetVerbTypes();
	}

	/// <summary>A verb writer that reports the state of a verb it applied.</summary>
	public interface IDataSyncVerbResultSource
	{
		VerbState GetState(VerbDataContext context);
	}

	public interface IDataSyncAppService : IAppService
	{
		AdapterCapabilities Capabilities { get; }
		IDataSyncExtractor GetExtractor();
		IDataSyncVerbWriter GetVerbWriter();
	}

	/// <summary>
	/// Extracts the data of an app service: the queries the engine runs.
	/// </summary>
	public abstract class DataSyncExtractor<T> : IDataSyncExtractor where T : DataSyncAppService
	{
		protected DataSyncExtractor(T appService)
		{
			AppService = appService;
		}

		public T AppService { get; private set; }

		public IEnumerable<IDataQuery> GetQueries()
		{
			return OnGetQueries();
		}

		protected abstract IEnumerable<IDataQuery> OnGetQueries();
	}

	/// <summary>
	/// Base of a data sync app service: its datasets, the queries that extract them, the verbs that
	/// write back, and one refresh task per dataset.
	/// </summary>
	public abstract class DataSyncAppService : AppService, IDataSyncAppService
	{
		private const string DatasetKey = "dataset";
		private const string ConnectivityAdapterKey = "connectivityAdapter";
		private const string RequiredTagKey = "requiredTag";

		protected DataSyncAppService(AppAdapter appAdapter)
			: base(appAdapter)
		{
		}

		public AdapterCapabilities Capabilities { get { return OnGetCapabilities(); } }

		public IDataSyncExtractor GetExtractor()
		{
			return OnGetExtractor();
		}

		public IDataSyncVerbWriter GetVerbWriter()
		{
			return OnGetVerbWriter();
		}

		/// <summary>Schedules (or unschedules) the refresh of a dataset.</summary>
		public void SetDataRefresh(IDataset dataset, TimeSpan interval, DateTime? startTime)
		{
			UpdateDataRefreshTask(dataset, interval, startTime);
		}

		protected abstract IDataSyncExtractor OnGetExtractor();
		protected abstract IDataSyncVerbWriter OnGetVerbWriter();
		protected abstract AdapterCapabilities OnGetCapabilities();
		protected abstract void UpdateDataRefreshTask(IDataset dataset, TimeSpan interval, DateTime? startTime);

		protected IPersistentScheduledTask GetDataRefreshTask(IDataset dataset, TimeSpan interval, DateTime? startTime)
		{
			return GetDataRefreshTask(dataset, interval, startTime, GetConnectivityAdapter(dataset), null);
		}

		protected IPersistentScheduledTask GetDataRefreshTask(IDataset dataset, TimeSpan interval, DateTime? startTime, string connectivityAdapterId, IEnumerable<string> requiredTags)
		{
			var properties = new List<KeyValuePair<string, object>>();
			properties.Add(new KeyValuePair<string, object>(DatasetKey, dataset.Identifier));
			if (connectivityAdapterId != null)
				properties.Add(new KeyValuePair<string, object>(ConnectivityAdapterKey, connectivityAdapterId));
			if (requiredTags != null)
				properties.AddRange(requiredTags.Select(tag => new KeyValuePair<string, object>(RequiredTagKey, tag)));
			return new PersistentScheduledTask()
			{
				Name = StandardJobNames.GetDataSyncJobName(dataset.Identifier),
				Description = GetDataRefreshTaskDescription(dataset),
				TimePeriod = interval,
				TimeToStart = startTime,
				AppAdapter = AppAdapter.Id,
				EngineType = "DataSync",
				Operation = "Run",
				Status = PersistentScheduledTaskStatus.Scheduled,
				AdditionalProperties = properties
			};
		}

		protected string GetDataRefreshTaskDescription(IDataset dataset)
		{
			return "Data refresh of " + dataset.Name;
		}
	}
}
