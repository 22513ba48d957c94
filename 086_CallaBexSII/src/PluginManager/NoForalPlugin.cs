using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Services.PluginManager;

namespace CallaBex.SII.PluginManager
{
    /// <summary>
    /// Plugin of the state tax agency (not foral), version 1.0: the default binding of the
    /// service facades.
    /// </summary>
    public sealed class NoForalPlugin : CallaBex.SII.Domain.Services.PluginManager.PluginManager
    {
        public NoForalPlugin()
            : base(VersionSiiLocatorType.Item10, "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/",
                   new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences"),
                   new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
                   new ControllersPlugin("CallaBex.SII.Domain.Controllers"))
        {
        }
    }
}
