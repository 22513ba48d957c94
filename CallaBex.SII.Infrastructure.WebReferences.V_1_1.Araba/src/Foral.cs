// Written from Araba's plug-in of SII 1.1 (086's ArabaForalPluginV_1_1), whose schema location names
// its XML namespaces, and from the addresses part 108 gives its services.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba
{
    /// <summary>Araba's names for the SII 1.1 messages and the host of its services.</summary>
    internal static class Foral
    {
        public static readonly Territory Araba = new Territory("https://sii.araba.eus/documentos/", "https://sii.araba.eus");
    }
}
