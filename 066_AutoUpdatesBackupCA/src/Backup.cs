/*
 * Saves a fixed set of configuration files from a shared program folder into the current user's
 * temp folder as ".bak" copies, and copies those ".bak" files back into a shared program folder.
 * Copy and Restore each get their folder from one of the two path helpers. The helpers return an
 * empty string on failure, so the callers' directory checks fail and they return false without
 * throwing. The two methods share no state: the temp folder is the only link between a backup and
 * a later restore, so both runs must resolve the same temp path.
 */
using Sage.Central.AutoUpdateManager;
using System;
using System.Diagnostics;
using System.IO;

namespace AutoUpdatesBackupCA
{
    class Backup
    {
        /// <summary>
        /// Returns true when both the temp folder and the source folder exist, even if none of the
        /// listed files was present, because missing files are skipped. Returns false if either
        /// folder is missing or any copy throws; files copied before the failure stay in the temp
        /// folder.
        /// </summary>
        internal static bool Copy()
        {
            bool result = false;

            // These are plain file names looked up directly in the source folder. Restore finds
            // them again only because its list holds these same names with ".bak" appended.
            string[] listFiles = new string[] { 
                                                      "CustomAttributes.xml", 
                                                      "CustomGetVersion.xml", 
                                                      "CustomInstallation.xml", 
                                                      "CustomNotifications.xml", 
                                                      "CustomUpdates.xml", 
                                                      "CallaBex.AutoUpdateClient.ConnectionService.dll.config", 
                                                      "CallaBex.AutoUpdateClient.SettingConfiguration.dll.config"
                                                      };
            try
            {
                Trace.Write("AutoUpdatesBackupCA.Copy: Begin.");

                // This is empty when the helper failed, and the check below then turns that into a
                // false result rather than an exception.
                string tempSystem = GetPathLocationAutoUpdateClient();
                string tempPath = Path.GetTempPath();

                Trace.Write(string.Format("AutoUpdatesBackupCA.Copy: tempPath: {0} tempSystem: {1}", tempPath, tempSystem));

                if (!string.IsNullOrEmpty(tempPath) && Directory.Exists(tempPath) &&
                    !string.IsNullOrEmpty(tempSystem) && Directory.Exists(tempSystem))
                {
                    string sourceFilename = string.Empty;
                    string destFilename = string.Empty;

                    for (int index = 0; index < listFiles.Length; index++)
                    {
                        sourceFilename = Path.Combine(tempSystem, listFiles[index]);
                        if (File.Exists(sourceFilename))
                        {
                            // For example, "CustomUpdates.xml" is saved as "CustomUpdates.xml.bak"
                            // directly in the temp folder. Because overwrite is true, it replaces
                            // any earlier backup of the same file.
                            destFilename = Path.Combine(tempPath, Path.GetFileName(sourceFilename) + ".bak");
                            File.Copy(sourceFilename, destFilename, true);
                        }
                    }

                    Trace.Write("AutoUpdatesBackupCA.Copy: End.");

                    result = true;

                }

            }
            catch(Exception ex)
            {
                Trace.Write("Failed to AutoUpdatesBackupCA.Copy: " + ex.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Copies each listed ".bak" file found in the temp folder into the target folder under its
        /// name without ".bak", overwriting files already there. Missing backups are skipped and
        /// still give true. False comes from an empty path, a missing folder, or any exception,
        /// including one thrown by CreateDirectory.
        /// </summary>
        internal static bool Restore()
        {
            bool result = false;

            string[] listFiles = new string[] { 
                                                      "CustomAttributes.xml.bak", 
                                                      "CustomGetVersion.xml.bak", 
                                                      "CustomInstallation.xml.bak", 
                                                      "CustomNotifications.xml.bak", 
                                                      "CustomUpdates.xml.bak", 
                                                      "CallaBex.AutoUpdateClient.ConnectionService.dll.config.bak", 
                                                      "CallaBex.AutoUpdateClient.SettingConfiguration.dll.config.bak"
                                                      };
            try
            {
                Trace.Write("AutoUpdatesBackupCA.Restore: Begin.");

                string tempPath = Path.GetTempPath();

                string tempSystem = GetPathLocationESLiveUpdateClient();

                // Creating the target folder first lets a restore succeed after that folder has
                // been removed. With an empty path this step is skipped, and the check below
                // returns false.
                if (!string.IsNullOrEmpty(tempSystem) && !Directory.Exists(tempSystem))
                {
                    Directory.CreateDirectory(tempSystem);
                } 


                Trace.Write(string.Format("AutoUpdatesBackupCA.Restore: tempPath: {0} tempSystem: {1}", tempPath, tempSystem));

                if (!string.IsNullOrEmpty(tempPath) && Directory.Exists(tempPath) &&
                    !string.IsNullOrEmpty(tempSystem) && Directory.Exists(tempSystem))
                {
                    string sourceFilename = string.Empty;
                    string destFilename = string.Empty;

                    for (int index = 0; index < listFiles.Length; index++)
                    {
                        sourceFilename = Path.Combine(tempPath, listFiles[index]);
                        if (File.Exists(sourceFilename))
                        {
                            // GetFileNameWithoutExtension strips only the last extension, ".bak".
                            // For example,
                            // "CallaBex.AutoUpdateClient.ConnectionService.dll.config.bak" becomes
                            // "CallaBex.AutoUpdateClient.ConnectionService.dll.config".
                            destFilename = Path.Combine(tempSystem, Path.GetFileNameWithoutExtension(sourceFilename));
                            File.Copy(sourceFilename, destFilename, true);
                        }
                    }

                    Trace.Write("AutoUpdatesBackupCA.Restore: End.");

                    result = true;
                }

            }
            catch (Exception ex)
            {
                Trace.Write("Failed to AutoUpdatesBackupCA.Restore: " + ex.ToString());
                result = false;
            }
            return result;
        }
	
        /// <summary>
        /// Builds the folder that Copy reads from. It uses the COMMONPROGRAMFILES(x86) environment
        /// variable when that is set, as it is on 64-bit Windows, and otherwise the
        /// CommonProgramFiles special folder, then appends a fixed relative subfolder. Returns an
        /// empty string if anything throws.
        /// </summary>
        public static string GetPathLocationAutoUpdateClient()
        {
            string tempSystem = string.Empty;
            try
            {
                string special64Folder = Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(x86)");
                if (string.IsNullOrEmpty(special64Folder))
                {
                    special64Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                }

                tempSystem = Path.Combine(special64Folder, @"Sage\Central\AutoUpdateClient");

            }
            catch (Exception ex)
            {
                Trace.Write("Failed to AutoUpdatesBackupCA.GetKeyFileLocationAutoUpdateClient: " + ex.ToString());
                tempSystem = string.Empty;
            }
            return tempSystem;

        }
	
        /// <summary>
        /// Does the same lookup as GetPathLocationAutoUpdateClient but appends a different
        /// subfolder. This is the folder Restore writes into and creates when missing; an empty
        /// result makes Restore return false.
        /// </summary>
        public static string GetPathLocationESLiveUpdateClient()
        {
            string tempSystem = string.Empty;
            try
            {
                string special64Folder = Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(x86)");
                if (string.IsNullOrEmpty(special64Folder))
                {
                    special64Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                }

                tempSystem = Path.Combine(special64Folder, @"Sage\Central\ESLiveUpdateClient");

            }
            catch (Exception ex)
            {
                Trace.Write("Failed to AutoUpdatesBackupCA.GetKeyFileLocationESLiveUpdateClient: " + ex.ToString());
                tempSystem = string.Empty;
            }
            return tempSystem;

        }

    }
}
