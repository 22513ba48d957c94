using System;
using System.IO;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.OneDrive
{
	/// <summary>
	/// Folder and file naming helpers rooted at a fixed base folder, with the upload counter kept
	/// in the object store.
	/// </summary>
	internal class Common
	{
		public static string GetFolder(DataContext context)
		{
			// Layout is base\datasetIdentifier\queryName; the folder is created on first use.
			string directory = Path.Combine(Path.Combine(GetBaseFolder(), context.Dataset.Identifier), context.Query.Name);
			if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
			return directory;
		}
		public static string GetFolder(string basePath)
		{
			string directory = Path.Combine(GetBaseFolder(), basePath);
			if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
			return directory;
		}
		public static string GetFile(DataContext context, bool singleFile)
		{
			if (singleFile)
			{
				// Single file.
				return string.Format("{0}.{1}", context.Query.Name, FileExt);
			}
			else
			{
				IObjectStore objectStore = context.ServiceProvider.GetService<IObjectStore>();
				UploadState state;

				// Without a stored state the counter starts at 0 and the first numbered file is 1.
				// The counter is saved back before the name is built, so each call yields the next
				// number.
				if (!UploadState.TryGetValue(objectStore, context, out state)) state = new UploadState();
				{
					state.Count++;
					state.SetValue(objectStore, context);
				}
				// Example: query "Orders" on its third numbered upload gives "Orders.3.json".
				return string.Format("{0}.{1}.{2}", context.Query.Name, state.Count, FileExt);
			}
		}

		public class UploadState
		{
			public int Count = 0;

			/// <summary>
			/// Try locate the upload state from the object store (if available).
			/// </summary>
			/// <param name="objectStore" />
			/// <param name="context" />
			/// <param name="value" />
			public static bool TryGetValue(IObjectStore objectStore, DataContext context, out UploadState value)
			{
				// State is keyed by dataset identifier plus "<query name>#upload", so each query
				// of a dataset counts separately.
				return objectStore.TryGetValue(context.Dataset.Identifier, GetKey(context), out value);
			}

			/// <summary>
			/// Reset the upload state in the object store (if available).
			/// </summary>
			/// <param name="objectStore" />
			/// <param name="context" />
			public static void Reset(IObjectStore objectStore, DataContext context)
			{
				// Storing null clears the counter; the next GetFile starts again at 1.
				objectStore.SetValue(context.Dataset.Identifier, GetKey(context), (UploadState)null);
			}

			/// <summary>
			/// Set the upload state within the object store (if available).
			/// </summary>
			/// <param name="objectStore" />
			/// <param name="context" />
			public void SetValue(IObjectStore objectStore, DataContext context)
			{
				objectStore.SetValue(context.Dataset.Identifier, GetKey(context), this);
			}

			private static string GetKey(DataContext context)
			{
				return context.Query.Name + "#upload";
			}
		}

		public const string FileExt = "json";

		public static string GetBaseFolder()
		{
			// Set the path to your OneDrive folder for the specific dataset.
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "OneDrive - Sage UK Ltd"), "SageOverDrive");
		}
	}
}
