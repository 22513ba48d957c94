using System;
using System.Collections.Generic;
using System.Threading;

namespace Sage.Data.Exchange.Model
{
	/// <summary>What gives the engine scheduled tasks to keep (an app adapter).</summary>
	public interface IPersistentScheduledTaskProvider
	{
		IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks();
	}

	/// <summary>How a scheduled task last ran, and the phase it is in while it runs.</summary>
	public interface IPersistentScheduledTaskState
	{
		DateTime? LastRun { get; }
		bool? LastRunSucceeded { get; }
		string CurrentPhase { get; }
	}

	public class PersistentScheduledTaskState : IPersistentScheduledTaskState
	{
		public DateTime? LastRun { get; set; }
		public bool? LastRunSucceeded { get; set; }
		public string CurrentPhase { get; set; }
	}

	/// <summary>
	/// The mutex a running task holds, named after its Id: while it is held the task is running.
	/// </summary>
	public static class PersistentTaskMutex
	{
		public static bool IsLocked(string taskId)
		{
			using (var mutex = new Mutex(false, "Global\\Sage.Data.Exchange.PersistentTask." + taskId))
			{
				try
				{
					if (!mutex.WaitOne(0))
						return true;
				}
				catch (AbandonedMutexException)
				{
				}
				mutex.ReleaseMutex();
				return false;
			}
		}
	}
}
