/*
 * Writes query upload results as UTF-8 JSON files on the local file system. The base folder comes
 * from an app setting or from the common application data folder, with one subfolder per dataset
 * identifier and query name. WriteResults passes each data query result to WriteChanges, which
 * parses the new and existing JSON arrays, chooses a layout from the query's formatting flags and
 * capabilities, and writes either one file per object named by its key or one combined file.
 * Numbered file names come from a per-query upload counter kept in the object store, which Reset
 * clears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System.Collections.Concurrent;
using System.Linq;

namespace Sage.Data.Exchange.OneDrive
{
	public class DatasetBasedOneDriveStorage : IOneDriveStorage
	{
		/// <summary>
		/// Results are processed one at a time, each write awaited before the next; results that
		/// are not IDataQueryResult are skipped.
		/// </summary>
		public async Task WriteResults(DataContext context, IEnumerable<IResult> results)
		{
			foreach (IResult result in results)
			{
				if (!typeof(IDataQueryResult).IsAssignableFrom(result.GetType()))
				{
					continue;
				}
				IDataQueryResult queryResult = result as IDataQueryResult;

				await WriteChanges(context, queryResult.Schema, queryResult.NewJsonArray, queryResult.ExistingJsonArray, queryResult.OnUploadComplete);
			}
		}

		public string AppendPathToStorageFolder(IDataset dataset, string subPath)
		{
			// Unlike GetStorageFolder, the sub path is joined directly to the base folder with no
			// dataset identifier or query name level, and the folder is created if missing.
			string path = Path.Combine(GetBaseFolder(dataset), subPath);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}

		/// <summary>
		/// Returns base folder, then dataset identifier, then query name, creating the folder if
		/// absent so callers can write straight into it.
		/// </summary>
		public string GetStorageFolder(DataContext context)
		{
			// Create the directory.
			string directory = Path.Combine(Path.Combine(GetBaseFolder(context?.Dataset), context.Dataset.Identifier), context.Query.Name);
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			return directory;
		}

		public void Reset(IObjectStore objectStore, DataContext context)
		{
			// For performance reasons the upload state (number of upload files) is held within an object store (if available),
			// so clear this for the reset context.
			UploadState.Reset(objectStore, context);
		}

		/// <summary>
		/// If both arrays are empty it returns early without calling completed. Example: with
		/// neither IndividualObjects nor TabularFormat set and an incremental query without
		/// SingleFile, singleFileFormat is false, but the arrays are still merged and written to a
		/// counter-numbered file such as Orders.3.json.
		/// </summary>
		private Task WriteChanges(DataContext context, ObjectSchema schema, string newJSonArray, string existingJSonArray, Action completed)
		{
			JArray newContents = string.IsNullOrEmpty(newJSonArray) ? new JArray() : JsonConvert.DeserializeObject(newJSonArray) as JArray;
			JArray existingContents = string.IsNullOrEmpty(existingJSonArray) ? new JArray() : JsonConvert.DeserializeObject(existingJSonArray) as JArray;
			if ((newContents.Children().Count() == 0) && (existingContents.Children().Count() == 0))
			{
				return Task.FromResult(false);
			}

			bool individual = context.Query.Formatting.HasFlag(DataFormatting.IndividualObjects);

			bool singleFileFormat = false;
			bool tabularFormat = false;
			if (!individual)
			{
				tabularFormat = context.Query.Formatting.HasFlag(DataFormatting.TabularFormat);
				if (!tabularFormat)
				{
					singleFileFormat = (!context.Query.Capabilities.HasFlag(DataQueryCapabilities.Incremental))
						|| context.Query.Formatting.HasFlag(DataFormatting.SingleFile);
				}
			}

			// singleFileFormat can only be true when neither individual nor tabular is set, so
			// this test equals !(individual || tabularFormat); only the individual and tabular
			// layouts keep existing entries apart.
			if (singleFileFormat || !(individual || tabularFormat))
			{
				// Combine deletions into the main feed (unnecessary but maintains the file format 
				// for consumers).
				JArray combined = new JArray();
				foreach (JObject child in newContents.Children())
				{
					combined.Add(child);
				}
				foreach (JObject child in existingContents.Children())
				{
					combined.Add(child);
				}
				newContents = combined;
				// Null marks the existing entries as already merged so they are not written again
				// below.
				existingContents = null;
			}

			// Write the files.
			string folder = GetStorageFolder(context);
			if (newContents.Children().Count() > 0)
			{
				if (individual)
				{
					// Always write individual files if requested.
					WriteIndividual(schema, folder, newContents);
				}
				else
				{
					// Write a single file.
					string name = GetFile(context, singleFileFormat);
					File.WriteAllBytes(Path.Combine(folder, name), FormatContents(newContents.ToString()));
				}
			}
			// Existing entries are always written one file per key, even in the tabular layout
			// where new entries go to one numbered file.
			if ((existingContents != null) && (existingContents.Children().Count() > 0))
			{
				WriteIndividual(schema, folder, existingContents);
			}

			// completed runs only after all files are written; an exception from a write skips it.
			if (completed != null)
			{
				completed.Invoke();
			}
			return Task.FromResult(false);
		}

		private void WriteIndividual(ObjectSchema schema, string folder, JArray array)
		{
			foreach (JObject child in array.Children())
			{
				// Each object must carry the schema key property, and its value becomes the file
				// name, so objects sharing a key overwrite one another in array order.
				JValue key = (JValue)child[schema.Key.Name];
				string name = string.Format("{0}.{1}", key.Value.ToString(), FileExt);

				File.WriteAllBytes(GetPathInFolder(folder, name), FormatContents(child.ToString()));
			}
		}

		private static string GetPathInFolder(string folder, string name)
		{
			// The trailing separator stops a sibling folder whose name starts with the same text
			// from passing the prefix check; a key such as ..\x resolves outside the folder and
			// throws.
			string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string path = Path.GetFullPath(Path.Combine(folder, name));
			if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException(string.Format("The file name '{0}' does not resolve to a location within the storage folder", name));
			}
			return path;
		}

		private byte[] FormatContents(string text)
		{
			// GetBytes writes no byte order mark.
			return System.Text.Encoding.UTF8.GetBytes(text);
		}

		private string GetBaseFolder(IDataset dataset)
		{
			// Check for an app.config setting specifying an override.
			string baseFolder = ConfigurationManager.AppSettings[BaseFolderSettingsKey];

			// The override is used as is, without the dataset name level added below.
			if (!string.IsNullOrEmpty(baseFolder))
			{
				return baseFolder;
			}

			// Something generic.
			string path = "Sage Data Exchange Local OneDrive Storage";
			path += !string.IsNullOrEmpty(dataset?.Name) ? $"\\{dataset.Name}" : "";
			return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), string.Format(@"Sage\{0}", path));
		}

		private string GetFile(DataContext context, bool singleFile)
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

				// The first upload for a query finds no stored state and counts 1, giving
				// Name.1.json; each later call adds one and stores the state back.
				if (!UploadState.TryGetValue(objectStore, context, out state)) state = new UploadState();
				{
					state.Count++;
					state.SetValue(objectStore, context);
				}
				return string.Format("{0}.{1}.{2}", context.Query.Name, state.Count, FileExt);
			}
		}

		private const string FileExt = "json";
		private const string BaseFolderSettingsKey = "LocalOneDriveStorageBaseFolder";

		private class UploadState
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
				return objectStore.TryGetValue(context.Dataset.Identifier, GetKey(context), out value);
			}

			/// <summary>
			/// Reset the upload state in the object store (if available).
			/// </summary>
			/// <param name="objectStore" />
			/// <param name="context" />
			public static void Reset(IObjectStore objectStore, DataContext context)
			{
				// Stores null under the dataset identifier and the query's upload key, replacing
				// any stored counter.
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
				// State is scoped by dataset identifier plus this key, so each query name keeps
				// its own counter.
				return context.Query.Name + "#upload";
			}
		}
	}
}
