using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.Data.Exchange.Model
{
	/// <summary>Reports how far a job has got.</summary>
	public interface INotifyProgress
	{
	}

	public interface IBackup
	{
		/// <summary>The files the backup hands to the connectivity adapter for upload.</summary>
		List<string> FilesList { get; }

		bool Run(INotifyProgress progress, out string notificationText);
	}

	public abstract class Backup : IBackup
	{
		public List<string> FilesList { get; protected set; }

		public bool Run(INotifyProgress progress, out string notificationText)
		{
			return OnRun(progress, out notificationText);
		}

		protected abstract bool OnRun(INotifyProgress progress, out string NotificationText);
	}

	public interface IBackupProcessor
	{
		IBackup CreateBackup(IDataset dataset);
	}

	public abstract class BackupProcessor : IBackupProcessor
	{
		protected BackupProcessor(BackupAppService appService)
		{
			AppService = appService;
		}

		public BackupAppService AppService { get; private set; }

		public abstract IBackup CreateBackup(IDataset dataset);
	}

	public interface IBackupAppService : IAppService
	{
		IBackupProcessor GetBackupProcessor();
		List<string> ToNotificationAddresses(IDataset dataset);
		List<string> CcNotificationAddresses(IDataset dataset);
	}

	/// <summary>
	/// Base of a backup app service: the datasets it backs up, who is told of each backup, and the
	/// backup tasks of each dataset's schedules.
	/// </summary>
	public abstract class BackupAppService : AppService, IBackupAppService
	{
		protected BackupAppService(AppAdapter appAdapter)
			: base(appAdapter)
		{
		}

		public IBackupProcessor GetBackupProcessor()
		{
			return OnGetBackupProcessor();
		}

		public List<string> ToNotificationAddresses(IDataset dataset)
		{
			return OnToNotificationAddresses(dataset);
		}

		public List<string> CcNotificationAddresses(IDataset dataset)
		{
			return OnCcNotificationAddresses(dataset);
		}

		protected abstract IBackupProcessor OnGetBackupProcessor();
		protected abstract List<string> OnToNotificationAddresses(IDataset dataset);
		protected abstract List<string> OnCcNotificationAddresses(IDataset dataset);

		/// <summary>One backup task for each schedule of the dataset; none without schedules.</summary>
		protected IEnumerable<IPersistentScheduledTask> GetDataBackupTasks(IDataset dataset, PlatformTaskSchedule[] schedules)
		{
			if (schedules == null)
				return Enumerable.Empty<IPersistentScheduledTask>();
			return schedules.Select((schedule, index) => (IPersistentScheduledTask)new PersistentScheduledTask()
			{
				Name = StandardJobNames.GetBackupJobName(dataset.Identifier) + "#" + index,
				Description = "Backup of " + dataset.Name,
				TimePeriod = schedule.TimePeriod,
				TimeToStart = schedule.TimeToStart,
				AppAdapter = AppAdapter.Id,
				EngineType = "Backup",
				Operation = "Run",
				Status = PersistentScheduledTaskStatus.Scheduled,
				AdditionalProperties = new List<KeyValuePair<string, object>>
				{
					new KeyValuePair<string, object>("dataset", dataset.Identifier),
					new KeyValuePair<string, object>("connectivityAdapter", GetConnectivityAdapter(dataset))
				}
			}).ToList();
		}
	}
}

namespace Sage.Data.Exchange.Model
{
	/// <summary>A backup kept by a connectivity adapter: when it was made and its files.</summary>
	public interface IBackupStatus
	{
		DateTime BackupDate { get; }
		List<string> Files { get; }
	}

	public class BackupStatus : IBackupStatus
	{
		public DateTime BackupDate { get; set; }
		public List<string> Files { get; set; }
	}
}
