namespace CallaBex.SII.V_1_1.PluginManager {
    using CallaBex.SII.Domain.Services.PluginManager;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Locators;

    /// <summary>
    /// VersionSii Locator: Bizkaia VersionSii Forales configuration.
    /// </summary>
    public sealed class BizkaiaForalPluginV_1_1 : PluginManager {
        /// <summary>
        /// Initializes a new instance of the <see cref="BizkaiaForalPluginV_1_1"/> class.
        /// </summary>
        public BizkaiaForalPluginV_1_1() : base(VersionSiiLocatorType.Item11,  "http://www.bizkaia.eus/ogasuna/sii/documentos/", new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.V_1_1.Bizkaia"), new EntitiesPlugin("CallaBex.SII.Domain.Entities"), new ControllersPlugin("CallaBex.SII.Domain.Controllers")) {
        }
    }
}
