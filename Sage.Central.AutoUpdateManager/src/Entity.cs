using System;
using System.Collections.Generic;
using CallaBex.AutoUpdateClient.Enums.Configuration;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// What the update manager is asked to do with an entity (RunAutoUpdate).
    /// </summary>
    public enum Command
    {
        CheckForUpdate,
        Download,
        ManualDownload,
        Install,
        RegisterForAutoUpdates,
    }

    /// <summary>
    /// Result of AutoUpdateManager.RunAutoUpdate.
    /// </summary>
    public enum ExitCode
    {
        Success = 0,
        Error = 1,
    }

    /// <summary>
    /// A product installation registered for automatic updates, known by its product id and key file.
    /// The times of day carry only the hour (0001-01-01Thh:00:00).
    /// </summary>
    public interface IEntity
    {
        Command Command { get; set; }
        string ProductId { get; set; }
        string FriendlyName { get; set; }
        string Version { get; set; }
        string Culture { get; set; }
        string SerialNumber { get; set; }
        string KeyFile { get; set; }
        TimeSpan PeriodForCheckFeeds { get; set; }
        UpdateModes UpdateModeForCheckUpdates { get; set; }
        UpdateModes UpdateModeForDownloadUpdates { get; set; }
        UpdateModes UpdateModeForInstallUpdates { get; set; }
        DateTime AtTimeOfDayForCheckUpdates { get; set; }
        DateTime AtTimeOfDayForDownloadUpdates { get; set; }
        DateTime AtTimeOfDayForInstallUpdates { get; set; }
        bool UserWarning { get; set; }
        List<KeyValuePair<string, string>> CustomAttributeList { get; set; }
    }

    public class Entity : IEntity
    {
        public Entity()
        {
            ProductId = string.Empty;
            FriendlyName = string.Empty;
            Version = string.Empty;
            Culture = string.Empty;
            SerialNumber = string.Empty;
            KeyFile = string.Empty;
            PeriodForCheckFeeds = TimeSpan.FromHours(3);
            CustomAttributeList = new List<KeyValuePair<string, string>>();
        }

        public Command Command { get; set; }
        public string ProductId { get; set; }
        public string FriendlyName { get; set; }
        public string Version { get; set; }
        public string Culture { get; set; }
        public string SerialNumber { get; set; }
        public string KeyFile { get; set; }
        public TimeSpan PeriodForCheckFeeds { get; set; }
        public UpdateModes UpdateModeForCheckUpdates { get; set; }
        public UpdateModes UpdateModeForDownloadUpdates { get; set; }
        public UpdateModes UpdateModeForInstallUpdates { get; set; }
        public DateTime AtTimeOfDayForCheckUpdates { get; set; }
        public DateTime AtTimeOfDayForDownloadUpdates { get; set; }
        public DateTime AtTimeOfDayForInstallUpdates { get; set; }
        public bool UserWarning { get; set; }
        public List<KeyValuePair<string, string>> CustomAttributeList { get; set; }

        /// <summary>
        /// The entity id: the product id and a short hash of the key file, lower-cased
        /// (e.g. "callabex.pd.sage50.1a2b3c4d"). It names the entity's file and data folder.
        /// </summary>
        public override string ToString()
        {
            return AutoUpdateManagerUtils.GetEntityId(ProductId, KeyFile);
        }
    }

    public static class EntityConverter
    {
        /// <summary>
        /// A copy of the entity, with its own list of custom attributes.
        /// </summary>
        public static Entity Convert(IEntity source)
        {
            Entity e = new Entity();
            e.Command = source.Command;
            e.ProductId = source.ProductId ?? string.Empty;
            e.FriendlyName = source.FriendlyName ?? string.Empty;
            e.Version = source.Version ?? string.Empty;
            e.Culture = source.Culture ?? string.Empty;
            e.SerialNumber = source.SerialNumber ?? string.Empty;
            e.KeyFile = source.KeyFile ?? string.Empty;
            e.PeriodForCheckFeeds = source.PeriodForCheckFeeds;
            e.UpdateModeForCheckUpdates = source.UpdateModeForCheckUpdates;
            e.UpdateModeForDownloadUpdates = source.UpdateModeForDownloadUpdates;
            e.UpdateModeForInstallUpdates = source.UpdateModeForInstallUpdates;
            e.AtTimeOfDayForCheckUpdates = source.AtTimeOfDayForCheckUpdates;
            e.AtTimeOfDayForDownloadUpdates = source.AtTimeOfDayForDownloadUpdates;
            e.AtTimeOfDayForInstallUpdates = source.AtTimeOfDayForInstallUpdates;
            e.UserWarning = source.UserWarning;
            if (source.CustomAttributeList != null)
                e.CustomAttributeList = new List<KeyValuePair<string, string>>(source.CustomAttributeList);
            return e;
        }
    }
}
