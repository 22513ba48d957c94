namespace Sage.ConnectedServicesHub.Control.Common
{
    // Written from its caller (108_brinoria, CallaBex.S50.ServConnected.Clases.ParameterProviderCustomText).
    /// <summary>
    /// Texts the host supplies for the hub's share and download panels.
    /// </summary>
    public interface IParameterProviderCustomText
    {
        string ShareTitle { get; }

        string ShareDetails { get; }

        string ShareButtonText { get; }

        string DownloadTitle { get; }

        string DownloadDetail { get; }

        string DownloadButtonText { get; }
    }
}
