namespace Sage.ConnectedServicesHub.Control.Common
{
    /// <summary>
    /// Texts the host supplies for the hub control's back button and its no-connection page.
    /// </summary>
    public interface IParameterProviderUI
    {
        string BackButtonText { get; }

        string NoInternetConnectionErrorText { get; }

        string NoInternetConnectionErrorDetailsText { get; }

        string NoInternetConnectionRefreshButtonErrorText { get; }
    }
}
