using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Sage.Data.Exchange.Model;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.Data.Exchange
{
	/// <summary>
	/// The engine in the process: it finds the connectivity adapters (classes marked
	/// [ConnectivityAdapter]) and the app adapters (marked [AppAdapter]) among the loaded
	/// assemblies and the Sage.*.dll files beside the program, and hands each one out initialised
	/// with the engine's services. The engine serves itself, its own object store, scheduler and log
	/// when it has them, and whatever the host's services hold.
	/// </summary>
	public class DataExchangeCoreEngine : IServiceProvider, IDisposable
	{
		/// <summary>
		/// Where the engine keeps its object store when none is given: the appSettings key
		/// "Sage.Data.Exchange.DataFolder", else the common application data folder.
		/// </summary>
		public static string DataFolder { get; set; } = ConfigurationManager.AppSettings["Sage.Data.Exchange.DataFolder"]
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sage Data Exchange");

		private readonly IServiceProvider _services;
		private readonly IObjectStore _objectStore;
		private readonly IPersistentTaskScheduler _taskScheduler;
		private readonly ILogWriter _logWriter;
		private readonly Dictionary<string, IConnectivityAdapter> _connectivityAdapters = new Dictionary<string, IConnectivityAdapter>();
		private readonly Dictionary<Type, AppAdapter> _appAdapters = new Dictionary<Type, AppAdapter>();

		public DataExchangeCoreEngine(IServiceProvider services)
		{
			_services = services;
		}

		/// <summary>
		/// The engine with its own object store, task scheduler and log; a null one is the engine's
		/// default (the object store and the scheduler kept under DataFolder, no log).
		/// </summary>
		public DataExchangeCoreEngine(IObjectStore objectStore, IPersistentTaskScheduler taskScheduler, ILogWriter logWriter, IServiceProvider services)
			: this(services)
		{
			_objectStore = objectStore ?? new FileObjectStore(DataFolder);
			_taskScheduler = taskScheduler ?? new ObjectStoreTaskScheduler(_objectStore);
			_logWriter = logWriter;
		}

		public TService GetService<TService>() where TService : class
		{
			if (typeof(TService).IsAssignableFrom(typeof(DataExchangeCoreEngine)))
				return this as TService;
			if (_objectStore is TService objectStore)
				return objectStore;
			if (_taskScheduler is TService taskScheduler)
				return taskScheduler;
			if (_logWriter is TService logWriter)
				return logWriter;
			return _services == null ? null : _services.GetService<TService>();
		}

		/// <summary>Every connectivity adapter the engine finds, each initialised once.</summary>
		public IEnumerable<IConnectivityAdapter> GetInitializedConnectivityAdapters()
		{
			foreach (Type type in GetConnectivityAdapterTypes())
			{
				var candidate = (IConnectivityAdapter)Activator.CreateInstance(type);
				if (_connectivityAdapters.ContainsKey(candidate.Id))
					continue;
				_connectivityAdapters[candidate.Id] = candidate;
				if (candidate is ISupportsAsyncInitialisation initialisation)
					initialisation.Initialise(this).GetAwaiter().GetResult();
			}
			return _connectivityAdapters.Values.ToList();
		}

		/// <summary>Every app adapter (classes marked [AppAdapter]) the engine finds, each initialised once.</summary>
		public IEnumerable<AppAdapter> GetInitializedAppAdapters()
		{
			foreach (Type type in GetAdapterTypes(typeof(AppAdapter), typeof(AppAdapterAttribute)))
			{
				if (_appAdapters.ContainsKey(type))
					continue;
				var adapter = (AppAdapter)Activator.CreateInstance(type);
				_appAdapters[type] = adapter;
				adapter.Initialise(this);
			}
			return _appAdapters.Values.ToList();
		}

		/// <summary>Uninitialises the app adapters and releases the connectivity adapters it handed out.</summary>
		public void Dispose()
		{
			foreach (AppAdapter adapter in _appAdapters.Values)
				adapter.Uninitialise();
			_appAdapters.Clear();
			foreach (IConnectivityAdapter adapter in _connectivityAdapters.Values)
				if (adapter is IDisposableAsync disposable)
					disposable.DisposeAsync().GetAwaiter().GetResult();
			_connectivityAdapters.Clear();
		}

		/// <summary>The adapter with the Id, initialised once and then reused; null when none has it.</summary>
		public IConnectivityAdapter GetInitializedConnectivityAdapter(string id)
		{
			IConnectivityAdapter adapter;
			if (_connectivityAdapters.TryGetValue(id, out adapter))
				return adapter;
			foreach (Type type in GetConnectivityAdapterTypes())
			{
				var candidate = (IConnectivityAdapter)Activator.CreateInstance(type);
				if (candidate.Id != id)
					continue;
				_connectivityAdapters[id] = candidate;
				if (candidate is ISupportsAsyncInitialisation initialisation)
					initialisation.Initialise(this).GetAwaiter().GetResult();
				return candidate;
			}
			return null;
		}

		private static IEnumerable<Type> GetConnectivityAdapterTypes()
		{
			return GetAdapterTypes(typeof(IConnectivityAdapter), typeof(ConnectivityAdapterAttribute));
		}

		private static IEnumerable<Type> GetAdapterTypes(Type adapterType, Type attributeType)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			foreach (string file in Directory.EnumerateFiles(folder, "Sage.*.dll"))
			{
				try
				{
					Assembly.LoadFrom(file);
				}
				catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException)
				{
				}
			}
			return AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic)
				.SelectMany(GetTypes)
				.Where(t => t.IsClass && !t.IsAbstract && adapterType.IsAssignableFrom(t)
					&& t.IsDefined(attributeType, false) && t.GetConstructor(Type.EmptyTypes) != null)
				.Distinct();
		}

		private static IEnumerable<Type> GetTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				return ex.Types.Where(t => t != null);
			}
		}
	}
}
