using System;
using Sage.Data.Exchange.Model;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.Data.Exchange.OneDrive
{
	internal class OneDriveServiceProvider : IServiceProvider
	{
		#region Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="OneDriveServiceProvider" />.
		/// </summary>
		/// <param name="adapter">The parent adapter.</param>
		/// <param name="overrides">The overrides service provider.</param>
		public OneDriveServiceProvider(ConnectivityAdapter adapter, IServiceProvider overrides)
		{
			Adapter = adapter;
			Overrides = overrides;
			// Storage is created on first request only, and the Lazy then returns the same
			// instance.
			OneDriveStorage = new Lazy<IOneDriveStorage>(() =>
			{
				IOneDriveStorage storage = new DatasetBasedOneDriveStorage();
				return storage;

			});
		}

		#endregion

		#region Implementation of IServiceProvider

		/// <summary>
		/// Get a service.
		/// </summary>
		public TService GetService<TService>() where TService : class
		{
			// Give preference to the overrides.
			TService value = Overrides?.GetService<TService>();
			// An override service takes precedence over both the local storage and the adapter.
			if (value != null)
			{
				return value;
			}

			// Then our storage.
			if (typeof(TService).IsAssignableFrom(typeof(IOneDriveStorage)))
			{
				return OneDriveStorage.Value as TService;
			}

			// Anything else falls back to the adapter; the result is null when no adapter is set.
			return Adapter?.GetService<TService>();
		}

		#endregion

		#region Privates

		private IServiceProvider Overrides { get; }
		private ConnectivityAdapter Adapter { get; }
		private Lazy<IOneDriveStorage> OneDriveStorage { get; }

		#endregion
	}
}
