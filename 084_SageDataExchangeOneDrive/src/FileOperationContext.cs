using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.OneDrive
{
	/// <summary>
	/// An implementation of a FileOperationContext that provides the ability to access files
	/// and content on a local drive.
	/// </summary>
	internal class FileOperationContext : Model.FileOperationContext
	{
		#region Constructors

		/// <summary>
		/// Initialises a new instance of <see cref="FileOperationContext" />.
		/// </summary>
		/// <param name="dataset">The dataset the file operation context relates to.</param>
		/// <param name="basePath">The base file system path.</param>
		/// <param name="serviceProvider">The service provider.</param>
		public FileOperationContext(IDataset dataset, string basePath, IServiceProvider serviceProvider)
		{
			Dataset = dataset;
			BasePath = basePath;
			Services = serviceProvider;
		}

		#endregion

		#region Implementation of FileOperationContext

		/// <summary>
		/// Upload a file to the store.
		/// </summary>
		/// <param name="localFilePath">The name of the file to be uploaded from the local drive.</param>
		/// <param name="storeFilePath">The relative path to the store.</param>
		public override Task OnUploadFile(string localFilePath, string storeFilePath)
		{
			// File.Copy without overwrite throws if the destination already exists. The storage
			// folder is created if missing, but storeFilePath subfolders are not.
			string destination = Path.Combine(GetOneDriveStorage().AppendPathToStorageFolder(Dataset, BasePath), storeFilePath);
			File.Copy(localFilePath, destination);
			return Task.FromResult(false);
		}

		/// <summary>
		/// Get items relative to the store (file storage).
		/// </summary>
		/// <param name="storeFilePath">The relative path to the store.</param>
		protected override Task<IList<IFileElement>> OnGetChildren(string storeFilePath)
		{
			// Lists files first, then directories; throws if the combined directory does not
			// exist.
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(GetOneDriveStorage().AppendPathToStorageFolder(Dataset, BasePath), storeFilePath));

			List<IFileElement> children = new List<IFileElement>();
			foreach (FileInfo entry in directoryInfo.GetFiles())
			{
				children.Add(new FileElement(entry));
			}
			foreach (DirectoryInfo entry in directoryInfo.GetDirectories())
			{
				children.Add(new FileElement(entry));
			}
			return Task.FromResult((IList<IFileElement>)children);
		}

		/// <summary>
		/// Gets the contents of the file from the store.
		/// </summary>
		/// <param name="storeFilePath">The relative path to the store.</param>
		/// <param name="storeFileName">The id of the file to be downloaded to the local drive.</param>
		protected override Task<byte[]> OnGetFile(string storeFilePath, string storeFileName)
		{
			// Path is storage folder, then storeFilePath, then storeFileName; the whole file is
			// read into memory.
			byte[] contents = File.ReadAllBytes(Path.Combine(Path.Combine(GetOneDriveStorage().AppendPathToStorageFolder(Dataset, BasePath), storeFilePath), storeFileName));
			return Task.FromResult(contents);
		}

		/// <summary>
		/// Dispose this context and release any allocated resources.
		/// </summary>
		protected override Task OnDisposeAsync()
		{
			return Task.FromResult(false);
		}

		private IOneDriveStorage GetOneDriveStorage()
		{
			// Throws rather than returning null so every file operation fails loudly when no
			// storage service is registered.
			IOneDriveStorage storage = Services?.GetService<IOneDriveStorage>();
			if (storage == null)
			{
				throw new System.InvalidOperationException(string.Format("Cannot get {0} service", nameof(IOneDriveStorage)));
			}
			return storage;
		}

		private IDataset Dataset { get; set; }
		private string BasePath { get; set; }
		private IServiceProvider Services { get; }

		#endregion
	}
}
