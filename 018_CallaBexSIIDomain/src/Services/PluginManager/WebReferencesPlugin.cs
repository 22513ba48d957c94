/*
 * Plugin for web references that passes its namespace straight to PluginBase.
 */
namespace CallaBex.SII.Domain.Services.PluginManager
{
    public sealed class WebReferencesPlugin : PluginBase
    {
        public WebReferencesPlugin(string webRefencesNamespace) : base(webRefencesNamespace)
        {

        }
    }
}
