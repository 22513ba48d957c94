namespace CallaBex.SII.V_1_1.PluginManager {
    using CallaBex.SII.Domain.Services.PluginManager;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Locators;

    /// <summary>
    /// Guipuzkoa VersionSii Forales V1_1 configuration.
    /// </summary>
    public sealed class GipuzkoaForalPluginV_1_1 : PluginManager {
        /// <summary>
        /// Initializes a new instance of the <see cref="GipuzkoaForalPluginV_1_1"/> class.
        /// </summary>
        public GipuzkoaForalPluginV_1_1() : base(VersionSiiLocatorType.Item11, "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/", new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa"), new EntitiesPlugin("CallaBex.SII.Domain.Entities"), new ControllersPlugin("CallaBex.SII.Domain.Controllers")) {
        }
    }
}
