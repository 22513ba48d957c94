using System;
using System.Collections.Generic;
using System.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange
{
	/// <summary>
	/// The engine's default task scheduler: the tasks, and the state each one last ran with, kept
	/// in the object store.
	/// </summary>
	internal class ObjectStoreTaskScheduler : IPersistentTaskScheduler
	{
		private const string Domain = "PersistentTaskScheduler";
		private const string KeyTasks = "Tasks";
		private readonly IObjectStore _objectStore;

		public ObjectStoreTaskScheduler(IObjectStore objectStore)
		{
			_objectStore = objectStore;
		}

		public IPersistentScheduledTask Get(string appAdapter, string name)
		{
			return Get(appAdapter).FirstOrDefault(t => t.Name == name);
		}

		public IEnumerable<IPersistentScheduledTask> Get(string appAdapter)
		{
			return LoadTasks().Where(t => t.AppAdapter == appAdapter).ToList();
		}

		public IPersistentScheduledTaskState GetState(IPersistentScheduledTask task)
		{
			PersistentScheduledTaskState state;
			return _objectStore.TryGetValue(Domain, "State." + task.Id, out state) ? state : null;
		}

		public void Create(IPersistentScheduledTask task)
		{
			task.Id = Guid.NewGuid().ToString();
			var tasks = LoadTasks();
			tasks.Add(Copy(task));
			_objectStore.SetValue(Domain, KeyTasks, tasks);
		}

		public void Update(IPersistentScheduledTask task)
		{
			var tasks = LoadTasks();
			int index = tasks.FindIndex(t => t.Id == task.Id);
			if (index < 0)
				return;
			tasks[index] = Copy(task);
			_objectStore.SetValue(Domain, KeyTasks, tasks);
		}

		public void Delete(string id)
		{
			var tasks = LoadTasks();
			tasks.RemoveAll(t => t.Id == id);
			_objectStore.SetValue(Domain, KeyTasks, tasks);
			_objectStore.SetValue<PersistentScheduledTaskState>(Domain, "State." + id, null);
		}

		private List<PersistentScheduledTask> LoadTasks()
		{
			List<PersistentScheduledTask> tasks;
			return _objectStore.TryGetValue(Domain, KeyTasks, out tasks) && tasks != null ? tasks : new List<PersistentScheduledTask>();
		}

		private static PersistentScheduledTask Copy(IPersistentScheduledTask task)
		{
			var copy = new PersistentScheduledTask { Id = task.Id };
			copy.ApplyChanges(task);
			return copy;
		}
	}
}
