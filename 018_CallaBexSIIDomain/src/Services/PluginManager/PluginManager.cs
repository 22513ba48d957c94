/*
 * Holds the web references, entities and controllers plugins together with the SII version locator
 * and an XML namespace path, and exposes them through read-only properties. The constructor loads
 * each plugin's assembly immediately, so a built manager always has all three loaded.
 */
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Domain.Services.PluginManager
{
    public class PluginManager : Interfaces.IPluginManager
    {
        public PluginManager(VersionSiiLocatorType versionLocatorSii, string xmlNsPath,
            Interfaces.IPlugin webReferencesPlugin,
            Interfaces.IPlugin entitiesPlugin,
            Interfaces.IPlugin controllersPlugin)
        {
            _xmlNsPath = xmlNsPath;
            _webReferencesPlugin = webReferencesPlugin;
            _entitiesPlugin = entitiesPlugin;
            _controllersPlugin = controllersPlugin;
            _versionLocatorSii = versionLocatorSii;

            // The assemblies load in this order: web references, entities, controllers. A null
            // plugin argument makes the constructor throw at its LoadAssembly call.
            webReferencesPlugin.LoadAssembly();
            entitiesPlugin.LoadAssembly();
            controllersPlugin.LoadAssembly();
        }

#region IPluginManager Members

        private readonly Interfaces.IPlugin _controllersPlugin;

        private readonly Interfaces.IPlugin _entitiesPlugin;

        private readonly Interfaces.IPlugin _webReferencesPlugin;
        private readonly VersionSiiLocatorType _versionLocatorSii;

        private readonly string _xmlNsPath;

        public Interfaces.IPlugin WebReferencesPlugin
        {
            get { return _webReferencesPlugin; }
        }

        public Interfaces.IPlugin EntitiesPlugin
        {
            get { return _entitiesPlugin; }
        }

        public Interfaces.IPlugin ControllersPlugin
        {
            get { return _controllersPlugin; }
        }

        public VersionSiiLocatorType VersionLocatorSii
        {
            get { return _versionLocatorSii; }
        }

        public string XmlNsPath
        {
            get { return _xmlNsPath; }
        }
#endregion
    }
}
