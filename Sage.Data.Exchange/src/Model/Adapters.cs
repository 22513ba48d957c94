using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.Data.Exchange.Model
{
	/// <summary>Marks the class the engine loads as an app adapter.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AppAdapterAttribute : Attribute
	{
	}

	/// <summary>Marks the class that reads and writes an adapter's configuration as JSON.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class JsonConfiguresAdapterAttribute : Attribute
	{
		public JsonConfiguresAdapterAttribute(Type adapterType)
		{
			AdapterType = adapterType;
		}

		public Type AdapterType { get; private set; }
	}

	public interface IJsonAdapterConfigurationProvider
	{
		string GetConfig(IAdapter adapter);
		void SetConfig(IAdapter adapter, string configJson);
	}

	public interface IAdapter
	{
		string Id { get; }
		string Name { get; }
		string Description { get; }
	}

	public interface IAppService
	{
		string Id { get; }
		string Name { get; }
		string Description { get; }
	}

	/// <summary>
	/// Base of an app adapter: the engine initialises it with its services, then asks it for its
	/// app services, scheduled tasks and products.
	/// </summary>
	public abstract class AppAdapter : IAdapter, IServiceProvider, IPersistentScheduledTaskProvider
	{
		private IServiceProvider _engine;

		public string Id { get { return OnGetId(); } }
		public string Name { get { return OnGetName(); } }
		public string Description { get { return OnGetDescription(); } }

		public void Initialise(IServiceProvider engine)
		{
			_engine = engine;
			OnInitialise();
		}

		public void Uninitialise()
		{
			OnUninitialise();
			_engine = null;
		}

		public TService GetService<TService>() where TService : class
		{
			return OnGetService<TService>();
		}

		public IEnumerable<IAppService> GetAppServices()
		{
			return OnGetAppServices();
		}

		public IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks()
		{
			return OnGetPersistentScheduledTasks();
		}

		public IEnumerable<IAutoUpdateProductDetails> GetAutoUpdateProducts()
		{
			return OnGetAutoUpdateProducts();
		}

		protected virtual void OnInitialise()
		{
		}

		protected virtual void OnUninitialise()
		{
		}

		protected virtual TService OnGetService<TService>() where TService : class
		{
			return _engine == null ? null : _engine.GetService<TService>();
		}

		protected virtual IEnumerable<IAppService> OnGetAppServices()
		{
			return Enumerable.Empty<IAppService>();
		}

		protected virtual IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
		{
			return Enumerable.Empty<IPersistentScheduledTask>();
		}

		protected virtual IEnumerable<IAutoUpdateProductDetails> OnGetAutoUpdateProducts()
		{
			return Enumerable.Empty<IAutoUpdateProductDetails>();
		}

		protected abstract string OnGetId();
		protected abstract string OnGetName();
		protected abstract string OnGetDescription();
	}

	/// <summary>
	/// Base of a service an app adapter offers; its services come through the adapter.
	/// </summary>
	public abstract class AppService : IAppService
	{
		protected AppService(AppAdapter appAdapter)
		{
			AppAdapter = appAdapter;
		}

		public AppAdapter AppAdapter { get; private set; }

		public string Id { get { return OnGetId(); } }
		public string Name { get { return OnGetName(); } }
		public string Description { get { return OnGetDescription(); } }

		public void Initialise(AppAdapter appAdapter)
		{
			AppAdapter = appAdapter;
			OnInitialise();
		}

		public void Uninitialise()
		{
			OnUninitialise();
		}

		public TService GetService<TService>() where TService : class
		{
			return AppAdapter.GetService<TService>();
		}

		public IEnumerable<IDataset> GetDatasets()
		{
			return OnGetDatasets();
		}

		public string GetConnectivityAdapter(IDataset dataset)
		{
			return OnGetConnectivityAdapter(dataset);
		}

		public IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks()
		{
			return OnGetPersistentScheduledTasks();
		}

		protected virtual void OnInitialise()
		{
		}

		protected virtual void OnUninitialise()
		{
		}

		protected virtual IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
		{
			return Enumerable.Empty<IPersistentScheduledTask>();
		}

		protected abstract IEnumerable<IDataset> OnGetDatasets();
		protected abstract string OnGetConnectivityAdapter(IDataset dataset);
		protected abstract string OnGetId();
		protected abstract string OnGetName();
		protected abstract string OnGetDescription();
	}
}
