using System.Linq;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Services.PluginManager;

namespace CallaBex.SII.PluginManager
{
    /// <summary>
    /// Bizkaia Foral plugin class that derives from PluginManager.
    /// </summary>
    public sealed class BizkaiaForalPlugin : CallaBex.SII.Domain.Services.PluginManager.PluginManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BizkaiaForalPlugin"/> class.
        /// </summary>
        public BizkaiaForalPlugin()
            : base(VersionSiiLocatorType.Item10, "http://www.bizkaia.eus/ogasuna/sii/documentos/",
                   new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.Bizkaia"),
                   new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
                   new ControllersPlugin("CallaBex.SII.Domain.Controllers"))
        {
        }
    }

    /// <summary>
    /// Araba Foral plugin class that derives from PluginManager.
    /// </summary>
    public sealed class ArabaForalPlugin : CallaBex.SII.Domain.Services.PluginManager.PluginManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArabaForalPlugin"/> class.
        /// </summary>
        public ArabaForalPlugin()
            : base(VersionSiiLocatorType.Item10, "https://sii.araba.eus/documentos/",
            new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.Araba"),      
            new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
            new ControllersPlugin("CallaBex.SII.Domain.Controllers"))
        {
        }
    }

    /// <summary>
    /// Guipuzcoa Foral plugin class that derives from PluginManager.
    /// </summary>
    public sealed class GipuzkoaForalPlugin : CallaBex.SII.Domain.Services.PluginManager.PluginManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GipuzkoaForalPlugin"/> class.
        /// </summary>
        public GipuzkoaForalPlugin()
            : base(VersionSiiLocatorType.Item10, "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/",
            new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa"),
            new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
            new ControllersPlugin("CallaBex.SII.Domain.Controllers"))
        {
        }
    }

    /// <summary>
    /// VNifV2 plugin class that derives from PluginManager.
    /// </summary>
    public sealed class VNifV2Plugin : CallaBex.SII.Domain.Services.PluginManager.PluginManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VNifV2Plugin"/> class.
        /// </summary>
        public VNifV2Plugin()
            : base(VersionSiiLocatorType.Item10, "http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/",
            new WebReferencesPlugin("CallaBex.SII.Infrastructure.WebReferences.VNif"),
            new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
            new ControllersPlugin("CallaBex.SII.Domain.Controllers"))
        {
        }
    }
}
