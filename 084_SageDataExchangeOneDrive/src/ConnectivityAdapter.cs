using System.IO;
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.OneDrive.Properties;

namespace Sage.Data.Exchange.OneDrive
{
	/// <summary>
	/// Adapter that writes query results as JSON files into a local folder; downloads produce no
	/// verbs and no connectivity management context is created.
	/// </summary>
	[ConnectivityAdapter]
	public class ConnectivityAdapter : Sage.Data.Exchange.ConnectivityAdapter
	{
		#region Constructors

		/// <summary>
		/// OneDrive ConnectivityAdapter constructor.
		/// </summary>
		public ConnectivityAdapter()
			: base()
		{ }

		#endregion

		#region Internals

		/// <summary>
		/// See documentation for <see cref="ConnectivityAdapter.OnCreateUpload(DataContext)">OnCreateUpload</see>.
		/// </summary>
		/// <param name="context" />
		protected override async Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
		{
			// The context must be initialised with the shared service provider before use,
			// otherwise its storage lookup returns null and uploads are skipped.
			UploadContext result = new UploadContext(context);
			await result.Initialise(GetServices());
			return result;
		}

		/// <summary>
		/// See documentation for <see cref="ConnectivityAdapter.OnCreateDownload">OnCreateDownload</see>.
		/// </summary>
		/// <param name="context" />
		protected override Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
		{
			IDataSyncDownloadContext result = new DownloadContext(context);
			return Task.FromResult(result);
		}

		/// <summary>
		/// See documentation for <see cref="ConnectivityAdapter.OnReset">OnReset</see>.
		/// </summary>
		/// <param name="context" />
		/// <param name="resetType" />
		protected override async Task OnReset(DataContext context, ResetType resetType)
		{
			// Base reset runs first, then the upload counter is cleared so numbered files restart
			// at 1.
			await base.OnReset(context, resetType);

			// For performance reasons the upload state (number of upload files) is held within an object store (if available),
			// so clear this for the reset context.
			IOneDriveStorage storage = GetServices().GetService<IOneDriveStorage>();
			storage.Reset(context.ServiceProvider.GetService<IObjectStore>(), context);

			// Only .json files in the dataset/query folder are deleted; other files and subfolders
			// are left in place. GetStorageFolder creates the folder if missing, so this never fails on
			// an absent directory.
			foreach (string file in Directory.EnumerateFiles(storage.GetStorageFolder(context), "*.json"))
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// See documentation for <see cref="Adapter.OnGetId">OnGetId</see>.
		/// </summary>
		protected override string OnGetId()
		{
			return "Sage.Data.Exchange.OneDrive";
		}

		/// <summary>
		/// See documentation for <see cref="Adapter.OnGetName">OnGetName</see>.
		/// </summary>
		protected override string OnGetName()
		{
			return Resources.AdapterName;
		}

		/// <summary>
		/// See documentation for <see cref="Adapter.OnGetDescription">OnGetDescription</see>.
		/// </summary>
		protected override string OnGetDescription()
		{
			return Resources.AdapterDescription;
		}

		/// <summary>
		/// See documentation for <see cref="Adapter.OnInitialise">OnInitialise</see>.
		/// </summary>
		protected override void OnInitialise()
		{ }

		/// <summary>
		/// See documentation for <see cref="Adapter.OnUninitialise">OnUninitialise</see>.
		/// </summary>
		protected override void OnUninitialise()
		{ }

		/// <summary>
		/// See documentation for <see cref="ConnectivityAdapter.OnCreateFileOperation(IDataset, string)">OnCreateFileOperation</see>.
		/// </summary>
		/// <param name="dataset" />
		/// <param name="basePath" />
		protected override Task<IFileOperationContext> OnCreateFileOperation(IDataset dataset, string basePath)
		{
			IFileOperationContext result = new FileOperationContext(dataset, basePath, GetServices());
			return Task.FromResult(result);
		}

		/// <summary>
		/// See documentation for <see cref="ConnectivityAdapter.OnCreateConnectivityManagement(DataContext)">OnCreateConnectivityManagement</see>.
		/// </summary>
		/// <param name="context" />
		protected override Task<IConnectivityManagementContext> OnCreateConnectivityManagement(DataContext context)
		{
			// We are not entering an environment where we need to create an connectivity management context!
			return Task.FromResult((IConnectivityManagementContext)null);
		}

		#endregion

		#region Privates

		/// <summary>
		/// Get the service provider object to be used with an OneDriveServiceProvider.
		/// </summary>
		private IServiceProvider GetServices()
		{
			// Created once per adapter and reused, so every context shares the same lazily created
			// storage instance.
			if (_oneDriveServiceProvider == null)
			{
				_oneDriveServiceProvider = new OneDriveServiceProvider(this, _serviceProvider);
			}
			return _oneDriveServiceProvider;
		}

		private OneDriveServiceProvider _oneDriveServiceProvider;

		#endregion
	}
}
