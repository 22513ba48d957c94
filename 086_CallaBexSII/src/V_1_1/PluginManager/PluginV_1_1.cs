namespace CallaBex.SII.V_1_1.PluginManager {
    using CallaBex.SII.Domain.Services.PluginManager;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Locators;

    /// <summary>
    /// VersionSii: Plugin Tributaria VersionSii configuration.
    /// </summary>
    public sealed class PluginV_1_1 : PluginManager {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginV_1_1"/> class.
        /// </summary>
        public PluginV_1_1()
            : base(VersionSiiLocatorType.Item11, "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/", new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.V_1_1"), new EntitiesPlugin("CallaBex.SII.Domain.Entities"), new ControllersPlugin("CallaBex.SII.Domain.Controllers")) {
        }
    }
}
