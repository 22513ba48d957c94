/*
 * Command-line entry point that takes one switch and runs it with administrator rights. When the
 * process is not elevated, it relaunches itself through the shell "runas" verb with the same first
 * argument, waits for that copy, and returns its exit code. When elevated, it sends "/register" or
 * "/unregister" to Register and returns 0 on success and 1 otherwise.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;

namespace AutoUpdatesRegistrationCA
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // With no argument there is nothing to do, so the exit code is 1 without elevating.
            if (args == null || args.Length < 1)
                return 1;

            Trace.Write("Argument:" + args[0]);

            var isAdmin =
                new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(
                    WindowsBuiltInRole.Administrator);

            if (!isAdmin)
            {
                Trace.Write("Run as administrator");
                // Only the first argument is forwarded to the elevated copy, and any further
                // arguments are dropped.
                var exeName = Application.ExecutablePath;
                var processInfo = new ProcessStartInfo
                                      {
                                          UseShellExecute = true,
                                          Verb = "runas",
                                          FileName = exeName,
                                          Arguments = args[0]
                                      };
                var process = new Process
                                  {
                                      StartInfo = processInfo,
                                      EnableRaisingEvents = true
                                  };

                try
                {
                    process.Start();
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    return 1;
                }
                process.WaitForExit();
                return process.ExitCode;
            }

            try
            {
                var returnValue = false;
                try
                {
                    // Matching ignores case and surrounding spaces, so " /Register " also
                    // registers, while any other switch leaves returnValue false and the exit code
                    // is 1.
                    switch (args[0].Trim().ToLower())
                    {
                        case "/register":
                            returnValue = Register.RegisterAutoUpdates();
                            break;
                        case "/unregister":
                            returnValue = Register.UnregisterAutoUpdates();
                            break;

                    }
                }
                catch(Exception exp)
                {
                    // Logging is switched on first so the exception message is written even if the
                    // settings had it off.
                    Sage.Central.AutoUpdateManager.AutoUpdateManagerSettings.Instance.LogEnabled = true;
                    Sage.Central.AutoUpdateManager.AutoUpdateManagerLogger.WriteToLog("AutoUpdatesRegistrationCA: " + exp.Message);
                }

                return returnValue ? 0 : 1;
            }
            catch
            {
                return 1;
            }
        }
    }
}
