/*
 * Command-line entry point that first relaunches itself elevated when the caller is not an
 * administrator. It then parses the arguments into static mode flags and text values and runs one
 * of backup, restore or text patch. ParseParams must run before the flags are read, since dispatch
 * depends only on what it has set. The exit code is 0 when the chosen operation reports success
 * and 1 otherwise. An elevated relaunch passes its child's exit code through unchanged.
 */
using System;
using System.IO;
using System.Diagnostics;
using Sage.Central.AutoUpdateManager;
using System.Security.Principal;

namespace AutoUpdatesBackupCA
{
    static class Program
    {
        private static readonly string COPY_PARAM = "-COPY";
        private static readonly string RESTORE_PARAM = "-RESTORE";
        private static readonly string PATCH_PARAM = "-PATCH";
        private static readonly string OLD_TEXT_PARAM = "-OLD=";
        private static readonly string NEW_TEXT_PARAM = "-NEW=";
        private static readonly string KEY_FILE_PARAM = "-KEYFILE=";

        /// <summary>
        /// These flags are set by ParseParams and never cleared, so passing two mode switches makes
        /// its final validation reject the run.
        /// </summary>
        private static bool copyMode = false;
        private static bool restoreMode = false;
        private static bool patchMode = false;

        private static string oldText	= string.Empty;
        private static string newText	= string.Empty;
        private static string keyFile	= string.Empty;



        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Without arguments there is no mode to run, so the program exits with failure before
            // any elevation prompt appears.
            if (null == args || args.Length < 1)
            {
                return 1;
            }

            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                Trace.Write("AutoUpdatesBackupCA. Run as administrator.");

                // Each argument is wrapped in quotes so values containing spaces survive the
                // relaunch. For example, the arguments -PATCH and -OLD=a b are joined as "-PATCH"
                // "-OLD=a b". The "runas" verb works only with UseShellExecute set to true.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = true,
                    Verb = "runas",
                    FileName = System.Windows.Forms.Application.ExecutablePath,
                    Arguments = "\"" + string.Join("\" \"", args) + "\"",
                };

                Process process = new Process()
                {
                    StartInfo = startInfo,
                    EnableRaisingEvents = true
                };

                process.Start();

                // Waiting for the elevated copy to finish is what makes its exit code available to
                // return as this process's own.
                process.WaitForExit();

                return process.ExitCode;

            }

            try
            {
                bool processed = false;

                try
                {

                    if (ParseParams(args))
                    {
                        if (copyMode)
                        {
                            processed = Backup.Copy();

                        }
                        else if (restoreMode)
                        {
                            processed = Backup.Restore();

                        }
                        else if (patchMode)
                        {
                            processed = Utils.Patch(keyFile, oldText, newText);

                        }

                    }

                }
                catch (Exception ex)
                {
                    AutoUpdateManagerSettings.Instance.LogEnabled = true;

                    AutoUpdateManagerLogger.WriteToLog("AutoUpdatesRegistrationCA: " + ex.Message);
                }

                // This also returns 1 when ParseParams rejects the arguments, because processed
                // then stays false.
                return processed ? 0 : 1;
            }
            catch
            {
                return 1;

            }
        }

        private static bool ParseParams(string[] args)
        {
            bool result = false;

            // One argument fits -COPY or -RESTORE, while a patch needs four: -PATCH, -KEYFILE=,
            // -OLD= and -NEW=. Two or three arguments are always rejected. Matching is
            // case-insensitive and by prefix, so "-copyx" counts as -COPY, and unknown extra
            // arguments are ignored.
            if (args.Length == 1 || args.Length >= 4)
            {
                // Parse parameters
                for (int index = 0; index < args.Length; index++)
                {
                    string arg = args[index].Trim();
                    // This check is a separate if rather than part of the else-if chain below. An
                    // argument starting with -COPY still sets only copyMode, because it matches
                    // none of the other prefixes.
                    if (arg.StartsWith(COPY_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        copyMode = true;
                    }

                    if (arg.StartsWith(RESTORE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        restoreMode = true;

                    }
                    else if (arg.StartsWith(PATCH_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        patchMode = true;

                    }
                    else if (arg.StartsWith(KEY_FILE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Quotes are stripped from the key file path, while the -OLD= and -NEW=
                        // values are only trimmed and keep any quotes.
                        keyFile = arg.Substring(KEY_FILE_PARAM.Length);
                        if (keyFile.Contains("\""))
                        {
                            keyFile = keyFile.Replace("\"", "");
                        }
                    }
                    else if (arg.StartsWith(OLD_TEXT_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        oldText = arg.Substring(OLD_TEXT_PARAM.Length).Trim();

                    }
                    else if (arg.StartsWith(NEW_TEXT_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        newText = arg.Substring(NEW_TEXT_PARAM.Length).Trim();

                    }
                }

                // Exactly one mode flag must be set, and patch mode also needs an existing key
                // file. The old and new texts are not checked here, so an empty -OLD= value still
                // reaches Patch.
                if ((copyMode && !restoreMode && !patchMode)
                    ||
                    (!copyMode && restoreMode && !patchMode)
                    ||
                    (!copyMode && !restoreMode && patchMode && !string.IsNullOrEmpty(keyFile) && File.Exists(keyFile))
                    )
                {
                    result = true;
                }

            }

            return result;

        }

    }
}
