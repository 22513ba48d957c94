using Sage.ConnectedServicesHub.Control.Common;
using System.Runtime.InteropServices;

namespace Sage.ConnectedServicesHub.Control.WinForm
{
    /// <summary>
    /// The interface used by the COM visible version of the Connected Service Hub usercontrol.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("AFB32A12-5D54-4F60-BF1D-5584FB7101EF")]
    public interface IConnectedServicesHubControl
    {
        /// <summary>
        /// Gets or sets ParameterProvider.
        /// </summary>
        [DispId(1)]
        global::Sage.ConnectedServicesHub.Control.Common.IParameterProvider Delegate { get; set; }
        
        /// <summary>
        /// Gets or sets ParameterProviderUI.
        /// </summary>
        [DispId(2)]
        global::Sage.ConnectedServicesHub.Control.Common.IParameterProviderUI UIDelegate { get; set; }

        /// <summary>
        /// Launch Hub.
        /// </summary>
        [DispId(3)]
        void LaunchHub();

        /// <summary>
        /// Launch DirectServiceActionPage.
        /// </summary>
        [DispId(4)]
        void LaunchDirectServiceActionPage();

        /// <summary>
        /// Navigate.
        /// </summary>
        /// <param name="url">Url.</param>
        [DispId(5)]
        void Navigate(string url);

        /// <summary>
        /// Set up the services collection.
        /// </summary>
        [DispId(7)]
        void SetupServicesCollection();

        /// <summary>
        /// Add a service.
        /// </summary>
        /// <param name="serviceName">Service name.</param>
        /// <param name="serviceStatus">Service value.</param>
        [DispId(8)]
        void AddService(string serviceName, string serviceStatus);

        /// <summary>
        /// Remove a service.
        /// </summary>
        /// <param name="serviceName">Service name.</param>
        [DispId(9)]
        void RemoveService(string serviceName);

        /// <summary>
        /// Get a service status.
        /// </summary>
        /// <param name="serviceName">Service key.</param>
        /// <returns>Return value.</returns>
        [DispId(10)]
        string GetServiceStatus(string serviceName);

        /// <summary>
        /// Set up additional Parameter collections.
        /// </summary>
        [DispId(11)]
        void SetupAdditionalParametersCollection();

        /// <summary>
        /// Add a Additional Parameter.
        /// </summary>
        /// <param name="additionalParameterKey">Additional parameter key.</param>
        /// <param name="additionalParameterValue">Additional parameter value.</param>
        [DispId(12)]
        void AddAdditionalParameter(
            string additionalParameterKey,
            string additionalParameterValue);

        /// <summary>
        /// Remove a Additional Parameter.
        /// </summary>
        /// <param name="additionalParameterKey">Additional parameter key.</param>
        [DispId(13)]
        void RemoveAdditionalParameter(string additionalParameterKey);

        /// <summary>
        /// Get a Additional Parameter Value.
        /// </summary>
        /// <param name="additionalParameterKey">Additional parameter key.</param>
        /// <returns>Parameter value.</returns>
        [DispId(14)]
        string GetAdditionalParameterValue(string additionalParameterKey);
    }

    /// <summary>
    /// The interface used for the COM visible version of the Connect Service Hub user control.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("25644DA1-D316-4F86-AE61-7318CD57DDC0")]
    public interface IConnectedServicesHubControl_Events
    {
        /// <summary>
        /// Event for CustomeUriScheme Event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.</param>
        [DispId(15)]
        void CustomUriSchemeEvent(object sender, CustomUriSchemeEventArgs e);
    }
}
