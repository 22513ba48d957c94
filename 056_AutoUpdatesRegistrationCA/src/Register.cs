/*
 * Builds a registration record that describes this product and uses the auto-update manager
 * singleton to add or remove its registration for automatic updates. The record's version is read
 * from this assembly's file, and its culture is the current culture. Its key file path sits under
 * the common program files folder, and its update modes and check, download and install times are
 * fixed. The shared static record is rebuilt at the start of each public call, so every check and
 * change uses fresh values. Both calls return true when the wanted state already holds and false
 * when the manager throws.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using Sage.Central.AutoUpdateManager;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.SettingConfiguration;
using System.Globalization;

namespace AutoUpdatesRegistrationCA
{
    /// <summary>
    /// This class registers/un-registers for updates.
    /// </summary>
    internal static class Register
    {
        #region Private/internal static members

        /// <summary>
        /// Holds the record for the call in progress; it is overwritten by CreateNewEntity on each
        /// register or unregister call.
        /// </summary>
        static IEntity _entity;
        private static void CreateNewEntity()
        {
            _entity = new Entity();
            _entity.Command = Command.RegisterForAutoUpdates;
            _entity.ProductId = "Sage.UK.Central.AutoUpdateClient";
            // Reads the file version resource of the running executable rather than the assembly
            // version.
            _entity.Version = GetFileVersion();
            _entity.Culture = CultureInfo.CurrentCulture.ToString();
            // No serial number is sent; the record is identified by product id, version, culture
            // and key file.
            _entity.SerialNumber = string.Empty;
            _entity.KeyFile = GetKeyFileLocation();
            // - apply defaults          
            var defConfigWizard = new DefaultConfigurationWizard();
            // Only the check period comes from the default wizard; every update mode below is
            // forced to manual whatever the defaults say.
            _entity.PeriodForCheckFeeds = defConfigWizard.PeriodForCheckFeeds;
            _entity.UpdateModeForCheckUpdates = UpdateModes.Manual;
            _entity.UpdateModeForDownloadUpdates = UpdateModes.Manual;
            _entity.UpdateModeForInstallUpdates = UpdateModes.Manual;
            // Check, download and install are each given their own fixed time of day in that
            // order.
            _entity.AtTimeOfDayForCheckUpdates = AutoUpdateManagerUtils.ConvertToDateTime(AtTimeOfDay.At_02_Oclock);
            _entity.AtTimeOfDayForDownloadUpdates = AutoUpdateManagerUtils.ConvertToDateTime(AtTimeOfDay.At_03_Oclock);
            _entity.AtTimeOfDayForInstallUpdates = AutoUpdateManagerUtils.ConvertToDateTime(AtTimeOfDay.At_04_Oclock);
            _entity.UserWarning = false;
            
            Trace.Write("Entity: " + _entity.ToString());
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// This method registers the product for automatic updates.
        /// </summary>
        /// <returns>true if the registration succeeded or already existed else false.</returns>
        internal static bool RegisterAutoUpdates()
        {
            // The record is built outside the try, so a failure here is not caught by this method
            // and reaches the caller's handler, which logs it.
            CreateNewEntity();
            try
            {
                Trace.Write("Register for updates");
                // The registration is added only when it is missing, so running register twice
                // still succeeds without a second registration.
                if (!AutoUpdateManager.Instance.IsRegisteredForAutoUpdates(_entity))
                {
                    AutoUpdateManager.Instance.RegisterForAutoUpdates(_entity, false);
                }
                else
                {
                    Trace.Write("Already registered for updates");
                }
            }
            catch (Exception e)
            {
                Trace.Write("Failed to register: " + e.ToString());
                return false;
            }

            Trace.Write("Successfully Registered");
            return true;
        }

        /// <summary>
        /// Removes this product's registration and returns true if it was removed or was already
        /// absent, and false if the manager throws.
        /// </summary>
        internal static bool UnregisterAutoUpdates()
        {
            CreateNewEntity();
            try
            {
                Trace.Write("Unregister for updates");
                if (AutoUpdateManager.Instance.IsRegisteredForAutoUpdates(_entity))
                {
                    AutoUpdateManager.Instance.UnregisterForAutoUpdates(_entity);
                }
                else
                {
                    Trace.Write("Already unregistered for updates");
                }
            }
            catch (Exception e)
            {
                Trace.Write("Failed to Unregister: " + e.ToString());
                return false;
            }

            Trace.Write("Successfully Unregistered");
            return true;
        }

        #endregion

        #region Private methods
        private static string GetFileVersion()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.ToString();
        }

        #region GetKeyFile
        public static string GetKeyFileLocation()
        {
            // This variable exists on 64-bit Windows and names the 32-bit common files folder;
            // where it is missing or empty, the process's own common program files folder is used.
            string root = Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(x86)");
            if (string.IsNullOrEmpty(root))
            {
                root = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            }
            string keyfile = @"Sage\Central\ESLiveUpdateClient\Sage.Central.AutoUpdateManager.dll";
            // With a root of "C:\Program Files (x86)\Common Files", the result is that folder
            // followed by the relative path above.
            return Path.Combine(root, keyfile);
        }
        #endregion

        #endregion
    }
}
