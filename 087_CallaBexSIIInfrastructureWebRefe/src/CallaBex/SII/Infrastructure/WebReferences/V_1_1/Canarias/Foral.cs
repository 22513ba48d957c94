// Written from Canarias's plug-in of SII 1.1 (086's CanariasForalPluginV_1_1), whose schema location names
// its XML namespaces (those of IGIC), from its own message classes in this part (optrascendtribu's
// FacturaExpedidaType and FacturaRType), which name three elements otherwise, and from the addresses part
// 108 gives its services (UrlsCanariasPRO).
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias
{
    /// <summary>Canarias's namespaces and names for the SII 1.1 messages and the addresses of its services.</summary>
    internal sealed class Foral : Territory
    {
        private const string Services = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/";

        public static readonly Foral Canarias = new Foral();

        private Foral()
            : base("https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/", Services)
        {
        }

        protected override string[][] Names => new[]
        {
            new[] { "ImporteTransmisionInmueblesSujetoAIVA", "ImporteTransmisionInmueblesSujetoAIGIC" },
            new[] { "NumRegistroAcuerdoFacturacion", "NumRegistroAutorizacionFacturacion" },
            new[] { "RegPrevioGGEEoREDEMEoCompetencia", "RegPrevioGGEEoREDEME" }
        };

        /// <summary>Its services stand side by side in one folder, each under the last name of Gipuzkoa's.</summary>
        public override string Url(string gipuzkoaUrl)
        {
            return Services + gipuzkoaUrl.Substring(gipuzkoaUrl.LastIndexOf('/') + 1);
        }
    }
}
