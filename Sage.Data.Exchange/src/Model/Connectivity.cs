using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Sage.Data.Exchange.Model
{
	/// <summary>Marks the class the engine loads as a connectivity adapter.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ConnectivityAdapterAttribute : Attribute
	{
	}

	/// <summary>What a reset of a connectivity adapter's context drops.</summary>
	public enum ResetType
	{
		/// <summary>All the stored state of the context: the next upload starts over.</summary>
		Full
	}

	/// <summary>Released asynchronously.</summary>
	public interface IDisposableAsync
	{
		Task DisposeAsync();
	}

	/// <summary>Gets the services it works with before first use.</summary>
	public interface ISupportsAsyncInitialisation
	{
		Task Initialise(IServiceProvider serviceProvider);
	}

	/// <summary>
	/// An adapter that carries the data of the app adapters to and from a store or service: it
	/// hands out the contexts of each job.
	/// </summary>
	public interface IConnectivityAdapter : IAdapter, IServiceProvider
	{
		Task<IDataSyncUploadContext> CreateUpload(DataContext context);
		Task<IDataSyncDownloadContext> CreateDownload(DataContext context);
		Task<IFileOperationContext> CreateFileOperation(IDataset dataset, string basePath);
		Task<IConnectivityManagementContext> CreateConnectivityManagement(DataContext context);
		Task<IEmailNotificationContext> CreateEmailNotificationContext(IDataset dataset);
		Task Reset(DataContext context, ResetType resetType);
	}

	/// <summary>Takes the results of the queries of a data sync.</summary>
	public interface IDataSyncUploadContext
	{
		Task UploadResults(IEnumerable<IResult> results);
		Task Complete();
		Task UpdateContext(DataContext dataContext);
	}

	/// <summary>Gives the verbs (write-back requests) waiting for the dataset, as a JSON array.</summary>
	public interface IDataSyncDownloadContext
	{
		Task<string> DownloadVerbs();
		Task<string> DownloadVerbs(string location);
	}

	/// <summary>Links the dataset to this machine in the store.</summary>
	public interface IConnectivityManagementContext
	{
		Task LinkToThisMachine();
		Task UpdateGlobalIdentifier(string newGlobalIdentifier);
	}

	/// <summary>Where notification emails of a dataset go.</summary>
	public interface IEmailNotificationContext
	{
	}

	/// <summary>Files of a dataset kept in the store.</summary>
	public interface IFileOperationContext
	{
		Task<IList<IFileElement>> GetChildren(string storeFilePath);
		Task<byte[]> GetFile(string storeFilePath, string storeFileName);
		Task UploadFile(string localFilePath, string storeFilePath);
	}

	/// <summary>A file or folder of the store.</summary>
	public interface IFileElement
	{
		string Name { get; }
		bool IsFolder { get; }
	}

	public class FileElement : IFileElement
	{
		public FileElement(FileInfo file)
		{
			Name = file.Name;
		}

		public FileElement(DirectoryInfo directory)
		{
			Name = directory.Name;
			IsFolder = true;
		}

		public string Name { get; private set; }
		public bool IsFolder { get; private set; }
	}

	/// <summary>Base of the upload context of a connectivity adapter.</summary>
	public abstract class DataSyncUploadContext : IDataSyncUploadContext, ISupportsAsyncInitialisation, IDisposableAsync
	{
		public Task Initialise(IServiceProvider serviceProvider)
		{
			return OnInitialise(serviceProvider);
		}

		public Task UploadResults(IEnumerable<IResult> results)
		{
			return OnUploadResults(results);
		}

		public Task Complete()
		{
			return OnComplete();
		}

		public abstract Task UpdateContext(DataContext dataContext);

		public Task DisposeAsync()
		{
			return OnDisposeAsync();
		}

		protected virtual Task OnInitialise(IServiceProvider serviceProvider)
		{
			return Task.FromResult(false);
		}

		protected abstract Task OnUploadResults(IEnumerable<IResult> results);

		protected virtual Task OnComplete()
		{
			return Task.FromResult(false);
		}

		protected virtual Task OnDisposeAsync()
		{
			return Task.FromResult(false);
		}
	}

	/// <summary>Base of the download context of a connectivity adapter.</summary>
	public abstract class DataSyncDownloadContext : IDataSyncDownloadContext, IDisposableAsync
	{
		public Task<string> DownloadVerbs()
		{
			return OnDownloadVerbs();
		}

		public Task<string> DownloadVerbs(string location)
		{
			return OnDownloadVerbs(location);
		}

		public Task DisposeAsync()
		{
			return OnDisposeAsync();
		}

		protected abstract Task<string> OnDownloadVerbs();
		protected abstract Task<string> OnDownloadVerbs(string location);
		protected abstract Task OnDisposeAsync();
	}

	/// <summary>Base of the file operation context of a connectivity adapter.</summary>
	public abstract class FileOperationContext : IFileOperationContext, IDisposableAsync
	{
		public Task<IList<IFileElement>> GetChildren(string storeFilePath)
		{
			return OnGetChildren(storeFilePath);
		}

		public Task<byte[]> GetFile(string storeFilePath, string storeFileName)
		{
			return OnGetFile(storeFilePath, storeFileName);
		}

		public Task UploadFile(string localFilePath, string storeFilePath)
		{
			return OnUploadFile(localFilePath, storeFilePath);
		}

		public Task DisposeAsync()
		{
			return OnDisposeAsync();
		}

		public abstract Task OnUploadFile(string localFilePath, string storeFilePath);
		protected abstract Task<IList<IFileElement>> OnGetChildren(string storeFilePath);
		protected abstract Task<byte[]> OnGetFile(string storeFilePath, string storeFileName);
		protected abstract Task OnDisposeAsync();
	}

	/// <summary>A result of a data sync job, handed to the upload context; it is told when it is stored.</summary>
	public interface IResult
	{
		void OnUploadComplete();
	}

	/// <summary>The rows a query run gave: new ones and ones that existed before, as JSON arrays.</summary>
	public interface IDataQueryResult : IResult
	{
		ObjectSchema Schema { get; }
		string NewJsonArray { get; }
		string ExistingJsonArray { get; }
	}

	/// <summary>A file a query gave for upload.</summary>
	public interface IFileQueryResult : IResult
	{
		IFileUploadItem FileUploadItem { get; }
	}

	public interface IFileUploadItem
	{
	}

	/// <summary>The outcome of a verb that was applied, handed back to where the verb came from.</summary>
	public interface IVerbResult : IResult
	{
		VerbEnvelope Verb { get; }
		VerbState State { get; }
		/// <summary>Id of the record the verb created, if any.</summary>
		string Id { get; }
		List<NotificationMessage> Messages { get; }
	}
}
