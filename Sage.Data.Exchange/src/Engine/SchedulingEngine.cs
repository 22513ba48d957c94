using System;
using System.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.Engine
{
	/// <summary>
	/// Keeps the engine's scheduled tasks of an adapter in step with the tasks the adapter gives.
	/// </summary>
	public class SchedulingEngine : IDisposable
	{
		private DataExchangeCoreEngine _engine;

		public SchedulingEngine(DataExchangeCoreEngine engine)
		{
			_engine = engine;
		}

		/// <summary>
		/// Creates the provider's tasks the scheduler lacks, updates those it has (same name, the
		/// Id is kept) and deletes the adapter's tasks the provider no longer gives.
		/// </summary>
		public void ProcessScheduledTasksForProvider(IPersistentScheduledTaskProvider provider, string appAdapterId)
		{
			var scheduler = _engine.GetService<IPersistentTaskScheduler>();
			var tasks = provider.GetPersistentScheduledTasks().ToList();
			foreach (var existingTask in scheduler.Get(appAdapterId).ToList())
			{
				if (!tasks.Any(t => t.Name == existingTask.Name))
					scheduler.Delete(existingTask.Id);
			}
			foreach (var task in tasks)
			{
				var existingTask = scheduler.Get(appAdapterId, task.Name);
				if (existingTask == null)
					scheduler.Create(task);
				else
				{
					existingTask.ApplyChanges(task);
					scheduler.Update(existingTask);
				}
			}
		}

		public void Dispose()
		{
			_engine = null;
		}
	}
}
