/*
 * Loads a Config from a JSON file whose name is the executing assembly's path plus ".json". Load
 * returns null when the file is absent or when reading or parsing fails, so callers must handle
 * null.
 */
using Sage.FileDialog.Entities;
using System.IO;

namespace Sage.FileDialog.Factories
{
    public class ConfigFactory
    {
        public static string GetFileName()
        {
            // For example, an assembly at X.dll is paired with X.dll.json in the same folder.
            return System.Reflection.Assembly.GetExecutingAssembly().Location + ".json";
        }

        public static Config Load()
        {
            Config result = null;
            try
            {
                string fileName = GetFileName();
                if (File.Exists(fileName))
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        result = Newtonsoft.Json.JsonConvert.DeserializeObject<Config>(sr.ReadToEnd());
                    }
                }
            }
            catch
            {
                result = null;
            }
            return result;
        }
    }
}
