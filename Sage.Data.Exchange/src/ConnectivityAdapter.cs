using System.Threading.Tasks;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange
{
	/// <summary>
	/// Base of a connectivity adapter: the engine initialises it with its services, then asks it
	/// for the contexts of each job.
	/// </summary>
	public abstract class ConnectivityAdapter : IConnectivityAdapter, ISupportsAsyncInitialisation, IDisposableAsync
	{
		/// <summary>The engine's services, given at initialisation.</summary>
		protected IServiceProvider _serviceProvider;

		protected ConnectivityAdapter()
		{
		}

		public string Id { get { return OnGetId(); } }
		public string Name { get { return OnGetName(); } }
		public string Description { get { return OnGetDescription(); } }

		public async Task Initialise(IServiceProvider serviceProvider)
		{
			_serviceProvider = serviceProvider;
			OnInitialise();
			await OnInitialiseAsync();
		}

		public void Uninitialise()
		{
			OnUninitialise();
		}

		public Task DisposeAsync()
		{
			return OnDisposeAsync();
		}

		public TService GetService<TService>() where TService : class
		{
			return OnGetService<TService>();
		}

		public Task<IDataSyncUploadContext> CreateUpload(DataContext context)
		{
			return OnCreateUpload(context);
		}

		public Task<IDataSyncDownloadContext> CreateDownload(DataContext context)
		{
			return OnCreateDownload(context);
		}

		public Task<IFileOperationContext> CreateFileOperation(IDataset dataset, string basePath)
		{
			return OnCreateFileOperation(dataset, basePath);
		}

		public Task<IConnectivityManagementContext> CreateConnectivityManagement(DataContext context)
		{
			return OnCreateConnectivityManagement(context);
		}

		public Task<IEmailNotificationContext> CreateEmailNotificationContext(IDataset dataset)
		{
			return OnCreateEmailNotificationContext(dataset);
		}

		public Task Reset(DataContext context, ResetType resetType)
		{
			return OnReset(context, resetType);
		}

		protected abstract string OnGetId();
		protected abstract string OnGetName();
		protected abstract string OnGetDescription();
		protected abstract Task<IDataSyncUploadContext> OnCreateUpload(DataContext context);
		protected abstract Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context);

		protected virtual void OnInitialise()
		{
		}

		protected virtual Task OnInitialiseAsync()
		{
			return Task.FromResult(false);
		}

		protected virtual void OnUninitialise()
		{
		}

		protected virtual Task OnDisposeAsync()
		{
			return Task.FromResult(false);
		}

		protected virtual TService OnGetService<TService>() where TService : class
		{
			return _serviceProvider == null ? null : _serviceProvider.GetService<TService>();
		}

		/// <summary>No file store unless the adapter has one.</summary>
		protected virtual Task<IFileOperationContext> OnCreateFileOperation(IDataset dataset, string basePath)
		{
			return Task.FromResult((IFileOperationContext)null);
		}

		protected virtual Task<IConnectivityManagementContext> OnCreateConnectivityManagement(DataContext context)
		{
			return Task.FromResult((IConnectivityManagementContext)null);
		}

		protected virtual Task<IEmailNotificationContext> OnCreateEmailNotificationContext(IDataset dataset)
		{
			return Task.FromResult((IEmailNotificationContext)null);
		}

		protected virtual Task OnReset(DataContext context, ResetType resetType)
		{
			return Task.FromResult(false);
		}
	}
}
