namespace Sage.ConnectedServicesHub.Control.Common
{
    // Written from its callers (108_brinoria, CallaBex.S50.ServConnected.Clases.S50ParameterProvider):
    // the server kinds a host stores as its setting and hands over as IParameterProvider.ServerConfig.
    /// <summary>
    /// Constants of the connected services journey.
    /// </summary>
    public static class ConnectedJourneyConstants
    {
        /// <summary>
        /// The server the hub uses; the numbers are those of ServerConfigEnum, 0 being production.
        /// </summary>
        public enum ServerConfig
        {
            Production = 0,
            Dev = ServerConfigEnum.Dev,
            Integration = ServerConfigEnum.Integration,
            Stage = ServerConfigEnum.Stage
        }
    }
}
