using System.Linq;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Services.PluginManager;

namespace CallaBex.SII.V_1_1.PluginManager
{
    /// <summary>
    /// CanariasForalPlugin class that derives from PluginManager.
    /// </summary>
    public sealed class CanariasForalPluginV_1_1 : CallaBex.SII.Domain.Services.PluginManager.PluginManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CanariasForalPluginV_1_1"/> class.
        /// </summary>
        public CanariasForalPluginV_1_1()
            : base(VersionSiiLocatorType.Item11Canarias, "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/",
                 new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias"),
                 new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
                 new ControllersPlugin("CallaBex.SII.Domain.Controllers"))
        {
        }
    }
}
