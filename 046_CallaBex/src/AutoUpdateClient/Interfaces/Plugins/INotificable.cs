namespace CallaBex.AutoUpdateClient.Interfaces.Plugins
{
    using System;
    using Enums;
    using Enums.Configuration;
    using Enums.Notifications;

    /// <summary>
    /// interface to a plugin for making notifications
    /// </summary>
    public interface INotificable: IKnowHowToHandle
    {
        /// <summary>
        /// Method to notify a new feed post
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <param name="notificationDateTime">Notification's date and time</param>
        /// <param name="feedKey">Feed identifier</param>
        /// <param name="feedText">Feed text</param>
        void NewFeed(string productId, string keyFile, DateTime notificationDateTime, string feedKey, string feedText);

        /// <summary>
        /// Method to notify a new Update available
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <param name="notificationDateTime">Notification's date and time</param>
        /// <param name="updateType">Type of update available</param>
        /// <param name="friendlyName">Version's friendly name</param>
        /// <param name="version">Version available</param>
        /// <param name="description">Version's description</param>
        /// <param name="size">Version's size</param>
        /// <param name="installMode">Install Mode for this update</param>
        /// <param name="installTime">Time of install if scheduled mode is selected</param>
        void NewUpdateAvailable(string productId, string keyFile, DateTime notificationDateTime, UpdateType updateType, string friendlyName, string version, string description, long size, UpdateModes installMode, AtTimeOfDay installTime);

        /// <summary>
        /// Method to notify a new Update was installed
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <param name="notificationDateTime">Notification's date and time</param>
        /// <param name="updateType">Type of update available</param>
        /// <param name="friendlyName">Version's friendly name</param>
        /// <param name="version">Version available</param>
        /// <param name="description">Version's description</param>
        void NewUpdateInstalled(string productId, string keyFile, DateTime notificationDateTime, UpdateType updateType, string friendlyName, string version, string description);

        /// <summary>
        /// Method to notify a new entity was created
        /// </summary>
        /// <param name="notificationDateTime">Notification's date and time</param>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <param name="version">version created</param>
        /// <param name="serialNumber">installation serial number</param>
        /// <param name="checkForUpdateMode">getting update availability Mode</param>
        /// <param name="downloadMode">Downloading updates Mode</param>
        /// <param name="installMode">Installing updates Mode</param>
        /// <param name="checkForUpdateTime">Time of getting update availability if scheduled mode is selected</param>
        /// <param name="downloadTime">Time of downloading updates if scheduled mode is selected</param>
        /// <param name="installTime">Time of installing updates if scheduled mode is selected</param>
        /// <param name="useWarnings">whether to use warnings to users before performing actions</param>
        void NewEntityCreated(DateTime notificationDateTime, string productId, string keyFile, string version, string serialNumber, UpdateModes checkForUpdateMode, UpdateModes downloadMode, UpdateModes installMode, AtTimeOfDay checkForUpdateTime, AtTimeOfDay downloadTime, AtTimeOfDay installTime, bool useWarnings);
    }
}
