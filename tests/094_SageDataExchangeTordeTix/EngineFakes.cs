using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Sage.Data.Exchange.Model;

namespace Tests.SageDataExchangeTordeTix
{
	// What the engine hands the adapter in these tests: a JSON object store and a task scheduler kept in memory.
	internal class TordeTixTestEngine : Sage.Data.Exchange.Model.IServiceProvider, IObjectStore, IPersistentTaskScheduler
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		public readonly List<IPersistentScheduledTask> Tasks = new List<IPersistentScheduledTask>();

		public TService GetService<TService>() where TService : class
		{
			return this as TService;
		}

		public IEnumerable<IPersistentScheduledTask> Get(string appAdapter)
		{
			return Tasks.Where(t => t.AppAdapter == appAdapter).ToList();
		}

		public IPersistentScheduledTaskState GetState(IPersistentScheduledTask task)
		{
			return null;
		}

		public bool TryGetValue<T>(string domain, string key, out T value)
		{
			string json;
			value = default(T);
			if (!_values.TryGetValue(domain + "|" + key, out json))
				return false;
			value = JsonConvert.DeserializeObject<T>(json);
			return true;
		}

		public void SetValue<T>(string domain, string key, T value)
		{
			if (value == null)
				_values.Remove(domain + "|" + key);
			else
				_values[domain + "|" + key] = JsonConvert.SerializeObject(value);
		}

		public IPersistentScheduledTask Get(string appAdapter, string name)
		{
			return Tasks.FirstOrDefault(t => t.AppAdapter == appAdapter && t.Name == name);
		}

		public void Create(IPersistentScheduledTask task)
		{
			task.Id = Guid.NewGuid().ToString();
			Tasks.Add(task);
		}

		public void Update(IPersistentScheduledTask task)
		{
		}

		public void Delete(string id)
		{
			Tasks.RemoveAll(t => t.Id == id);
		}
	}
}
