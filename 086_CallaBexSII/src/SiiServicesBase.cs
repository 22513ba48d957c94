/*
 * Holds the state shared by the SII service classes: the merged configuration, the certificate
 * key, file and password, an enum parser, and the plugin manager that supplies types by name.
 * Subclasses call BindPlugin when no plugin manager is set, then InitializeBase, and use Create to
 * instantiate plugin types.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CallaBex.SII.Domain.Services.EnumParser;
using CallaBex.SII.Domain.Services.PluginManager;
using CallaBex.SII.Infrastructure.Configuration;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.PluginManager;

namespace CallaBex.SII
{
    [ExcludeFromCodeCoverage]
    public abstract class SiiServicesBase
    {
        protected ISiiConfig ConfigUnion;
        protected string _certificationFile;
        protected string _certificationKey;
        protected string _certificationPassword;

        private IEnumParser _enumParser;
        protected IPluginManager _pluginManager;

        public IEnumParser EnumParser
        {
            get { return _enumParser; }
        }

        public IPluginManager PluginManager
        {
            get { return _pluginManager; }
            set { _pluginManager = value; }
        }
        /// <summary>
        /// Supplies the default plugin when none was assigned through PluginManager; subclasses may
        /// override it to supply another.
        /// </summary>
        protected virtual IPluginManager BindPlugin()
        {
            return new NoForalPlugin();
        }

        protected void InitializeBase()
        {
            InitializeBase(string.Empty, string.Empty, string.Empty);
        }

        protected void InitializeBase(string certificationKey, string certificationFile, string certificationPassword)
        {
            _enumParser = new EnumParser();
            _certificationKey = certificationKey;
            _certificationFile = certificationFile;
            _certificationPassword = certificationPassword;
        }

        public ISiiConfig CreateConfig()
        {
            return new SiiConfigFile().CopyToSiiConfig();
        }

        /// <summary>
        /// The type must have a public parameterless constructor and implement T, otherwise
        /// Activator or the cast throws.
        /// </summary>
        public T Create<T>(Type objectType)
        {
            return (T) Activator.CreateInstance(objectType);
        }


    }
}
