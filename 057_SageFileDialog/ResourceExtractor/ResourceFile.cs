using System;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace CallaBex.Repository.ResourceExtractor
{
    /// <summary>
    /// A set of resources read by name: LoadResource fills each public property of the derived
    /// class from the entry of the same name in the assembly's "&lt;name&gt;" resource file.
    /// </summary>
    public class ResourceFile
    {
        private readonly string _name;
        private readonly Assembly _assembly;

        public ResourceFile(string name, Assembly assembly)
        {
            _name = name;
            _assembly = assembly;
        }

        /// <summary>
        /// Finds the embedded "*.&lt;name&gt;.resources" file and sets every writable property
        /// whose name it holds, when the entry fits the property's type. Other properties stay as
        /// they were.
        /// </summary>
        public void LoadResource()
        {
            string suffix = "." + _name + ".resources";
            string resource = _assembly.GetManifestResourceNames()
                                       .FirstOrDefault(x => x.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) || string.Compare(x, _name + ".resources", true) == 0);
            if (resource == null)
            {
                return;
            }

            var manager = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), _assembly);
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite))
            {
                object value = manager.GetObject(property.Name);
                if (value != null && property.PropertyType.IsInstanceOfType(value))
                {
                    property.SetValue(this, value, null);
                }
            }
        }
    }
}
