namespace CallaBex.SII.Domain.Services.PluginManager
{
    /// <summary>
    /// Only passes the controllers namespace to PluginBase; all loading behaviour comes from the base
    /// class.
    /// </summary>
    public sealed class ControllersPlugin : PluginBase
    {
        public ControllersPlugin(string controllersNamespace) : base(controllersNamespace)
        {

        }
    }
}
