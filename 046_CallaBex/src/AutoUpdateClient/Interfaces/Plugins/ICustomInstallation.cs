namespace CallaBex.AutoUpdateClient.Interfaces.Plugins
{
    using Enums.Notifications;

    /// <summary>
    /// interface to a plugin for making a custom installation
    /// </summary>
    public interface ICustomInstallation : IKnowHowToHandle
    {
        /// <summary>
        /// This method make a custom installation
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <param name="sourceVersion">Version to be installed</param>
        /// <param name="friendlyName">version's friendly name</param>
        /// <param name="description">version's description</param>
        /// <param name="updateType">Type of update</param>
        /// <param name="silentMode">Silent mode</param>
        /// <param name="pathToSetup">Path to setup folder</param>
        /// <param name="additionalInfo">additional information about the installation</param>
        /// <returns>True: if the plugin it's responsible to install the version | False: if the resposibility of the version is still the liveupdate service</returns>
        bool DoInstall(string productId, string keyFile, string sourceVersion, string friendlyName, string description, UpdateType updateType, bool silentMode, string pathToSetup, ref int additionalInfo);
    }
}
