using System.IO;
using Newtonsoft.Json;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange
{
	/// <summary>
	/// The engine's default object store: each value is a JSON file, folder/domain/key.json.
	/// </summary>
	internal class FileObjectStore : IObjectStore
	{
		private readonly string _folder;

		public FileObjectStore(string folder)
		{
			_folder = folder;
		}

		public bool TryGetValue<T>(string domain, string key, out T value)
		{
			string file = GetFile(domain, key);
			value = default(T);
			if (!File.Exists(file))
				return false;
			value = JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
			return true;
		}

		public void SetValue<T>(string domain, string key, T value)
		{
			string file = GetFile(domain, key);
			if (value == null)
			{
				File.Delete(file);
				return;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, JsonConvert.SerializeObject(value, Formatting.Indented));
		}

		private string GetFile(string domain, string key)
		{
			return Path.Combine(_folder, domain, key + ".json");
		}
	}
}
