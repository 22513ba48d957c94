namespace CallaBex.SII.Domain.Services.PluginManager
{
    /// <summary>
    /// Only passes the entities namespace to PluginBase; all loading behaviour comes from the base
    /// class.
    /// </summary>
    public sealed class EntitiesPlugin : PluginBase
    {
        public EntitiesPlugin(string entitiesNamespace) : base(entitiesNamespace)
        {

        }
    }
}
