using System;
using System.Collections.Generic;

namespace Sage.Data.Exchange.Model
{
	/// <summary>
	/// What the engine hands an adapter to reach its services (object store, scheduler, file
	/// resources...).
	/// </summary>
	public interface IServiceProvider
	{
		TService GetService<TService>() where TService : class;
	}

	/// <summary>
	/// The engine's persistent key/value store, values kept per domain and key. Setting null
	/// removes the value.
	/// </summary>
	public interface IObjectStore
	{
		bool TryGetValue<T>(string domain, string key, out T value);

		void SetValue<T>(string domain, string key, T value);
	}

	/// <summary>
	/// Scheduled task the engine runs on a period.
	/// </summary>
	public interface IPersistentScheduledTask
	{
		string Id { get; set; }
		string Name { get; set; }
		string Description { get; set; }
		TimeSpan TimePeriod { get; set; }
		DateTime? TimeToStart { get; set; }
		string AppAdapter { get; set; }
		string EngineType { get; set; }
		string Operation { get; set; }
		PersistentScheduledTaskStatus Status { get; set; }
		List<KeyValuePair<string, object>> AdditionalProperties { get; set; }

		/// <summary>Takes over the schedule of another task, keeping this task's Id.</summary>
		void ApplyChanges(IPersistentScheduledTask task);
	}

	public enum PersistentScheduledTaskStatus
	{
		Scheduled,
		Enabled
	}

	public class PersistentScheduledTask : IPersistentScheduledTask
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public TimeSpan TimePeriod { get; set; }
		public DateTime? TimeToStart { get; set; }
		public string AppAdapter { get; set; }
		public string EngineType { get; set; }
		public string Operation { get; set; }
		public PersistentScheduledTaskStatus Status { get; set; }
		public List<KeyValuePair<string, object>> AdditionalProperties { get; set; }

		public void ApplyChanges(IPersistentScheduledTask task)
		{
			Name = task.Name;
			Description = task.Description;
			TimePeriod = task.TimePeriod;
			TimeToStart = task.TimeToStart;
			AppAdapter = task.AppAdapter;
			EngineType = task.EngineType;
			Operation = task.Operation;
			Status = task.Status;
			AdditionalProperties = task.AdditionalProperties;
		}
	}

	/// <summary>
	/// The engine's task scheduler, tasks found by adapter and name and stored under their Id.
	/// </summary>
	public interface IPersistentTaskScheduler
	{
		IPersistentScheduledTask Get(string appAdapter, string name);
		/// <summary>All the tasks of the adapter.</summary>
		IEnumerable<IPersistentScheduledTask> Get(string appAdapter);
		/// <summary>How the task last ran; null when it never ran.</summary>
		IPersistentScheduledTaskState GetState(IPersistentScheduledTask task);
		void Create(IPersistentScheduledTask task);
		void Update(IPersistentScheduledTask task);
		void Delete(string id);
	}

	/// <summary>
	/// A schedule of a platform task, as kept in an adapter's configuration.
	/// </summary>
	public class PlatformTaskSchedule
	{
		[Newtonsoft.Json.JsonProperty("timePeriod")]
		public TimeSpan TimePeriod { get; set; }

		[Newtonsoft.Json.JsonProperty("timeToStart")]
		public DateTime? TimeToStart { get; set; }
	}

	public static class StandardJobNames
	{
		public static string GetDataSyncJobName(string datasetIdentifier)
		{
			return "DataSync_" + datasetIdentifier;
		}

		public static string GetBackupJobName(string datasetIdentifier)
		{
			return "Backup_" + datasetIdentifier;
		}
	}

	public interface IAutoUpdateProductDetails
	{
		string ProductName { get; }
		string ProductCode { get; }
		string KeyFilePath { get; }
		string Culture { get; }
	}

	public class AutoUpdateProductDetails : IAutoUpdateProductDetails
	{
		public string ProductName { get; set; }
		public string ProductCode { get; set; }
		public string KeyFilePath { get; set; }
		public string Culture { get; set; }
	}
}
