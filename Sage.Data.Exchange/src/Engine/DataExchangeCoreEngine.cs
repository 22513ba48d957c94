using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Sage.Data.Exchange.Model;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.Data.Exchange
{
	/// <summary>
	/// The engine in the process: it finds the connectivity adapters (classes marked
	/// [ConnectivityAdapter]) among the loaded assemblies and the Sage.*.dll files beside the
	/// program, and hands each one out initialised with the engine's services. The engine serves
	/// itself and whatever the host's services hold (object store, scheduler, log...).
	/// </summary>
	public class DataExchangeCoreEngine : IServiceProvider
	{
		private readonly IServiceProvider _services;
		private readonly Dictionary<string, IConnectivityAdapter> _connectivityAdapters = new Dictionary<string, IConnectivityAdapter>();

		public DataExchangeCoreEngine(IServiceProvider services)
		{
			_services = services;
		}

		public TService GetService<TService>() where TService : class
		{
			if (typeof(TService).IsAssignableFrom(typeof(DataExchangeCoreEngine)))
				return this as TService;
			return _services == null ? null : _services.GetService<TService>();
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
				.Where(t => t.IsClass && !t.IsAbstract && typeof(IConnectivityAdapter).IsAssignableFrom(t)
					&& t.IsDefined(typeof(ConnectivityAdapterAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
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
