namespace CallaBex.SII.V_1_1.PluginManager {
    using System;

    using CallaBex.SII.Domain.Services.PluginManager;
    using CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// Araba Version Forales
    /// </summary>
    public sealed class ArabaForalPluginV_1_1 : PluginManager {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArabaForalPluginV_1_1"/> class.
        /// </summary>
        public ArabaForalPluginV_1_1() : base(VersionSiiLocatorType.Item11, "https://sii.araba.eus/documentos/", new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba"), new EntitiesPlugin("CallaBex.SII.Domain.Entities"), new ControllersPlugin("CallaBex.SII.Domain.Controllers")) {
        }
    }
}
