namespace Sage.ConnectedServicesHub.Control.Common
{
    /// <summary>
    /// The values of IParameterProvider.ServerConfig that select a server other than production.
    /// They are integer constants because providers hand ServerConfig over as an int.
    /// </summary>
    public static class ServerConfigEnum
    {
        public const int Dev = 1;
        public const int Integration = 2;
        public const int Stage = 3;
    }
}
