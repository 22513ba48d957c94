using System;
using System.Linq;
using System.Reflection;

namespace CallaBex.SII.Domain.Services.PluginManager
{
    /// <summary>
    /// A plugin is the assembly named after its namespace, loaded from the folder of this one
    /// (AssemblyLoader resolves it there); its types are found by class name.
    /// </summary>
    public abstract class PluginBase : AssemblyLoader.AssemblyLoader, Interfaces.IPlugin
    {
        private readonly string _namespace;
        private Assembly _instance;

        protected PluginBase(string pluginNamespace)
        {
            _namespace = pluginNamespace;
        }

        public Assembly Instance
        {
            get { return _instance; }
        }

        public string Namespace
        {
            get { return _namespace; }
        }

        public Type GetType(string classname)
        {
            return _instance.GetTypes().FirstOrDefault(t => t.Name == classname);
        }

        public void LoadAssembly()
        {
            _instance = Assembly.Load(_namespace);
        }
    }
}
