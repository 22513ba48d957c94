/*
 * Makes sure the remote update service is running and reports the LiveUpdate service version.
 * CheckAndRunService reads the service state through ClientRemoting and reacts to it. It does
 * nothing if the service is running or starting, resumes it if paused, and otherwise starts it
 * with the SC command. It can then report a first run when the wizard mark is not set.
 * GetLiveUpdateVersion prints the version the service reports.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using CallaBex.AutoUpdateClient;
using CallaBex.AutoUpdateClient.ConnectionService;
using CallaBex.AutoUpdateClient.Remoting;

namespace CallaBex.LiveUpdate.InstallationHelper
{
    internal static class ManageService
    {
        /// <summary>
        /// In seconds; it is multiplied by 1000 to give the 60000 ms passed to WaitForExit.
        /// </summary>
        private const int TIME_OUT_WAIT_FOR_STATUS = 60;            // Time waiting for a status

        /// <summary>
        /// Run the service if it is stoped
        /// </summary>
        /// <param name="checkAlsoWizardShown"></param>
        /// <returns></returns>
        public static int CheckAndRunService(bool checkAlsoWizardShown)
        {
            // Stays ServiceNotStarted only if nothing below assigns it.
            int result = (int)Return.ServiceNotStarted;

            try
            {
                string serverName = ConnectionService.ServerName;
                string serviceName = ConnectionService.ServiceName;
                int port = ConnectionService.Port;

                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) &&
                            port > int.MinValue)
                {
                    //Verificamos el estado del servicio
                    string state = remoting.GetStateService(serverName, port);
                    // States are matched as exact Spanish strings. Any other text, including a
                    // null state, falls to default and triggers a start attempt.
                    switch (state)
                    {
                        case "En ejecución":
                        case "Arrancando":
                            result= (int)Return.OK;;
                            break;
                        case "Pausado":
                            // The result of the resume call is not checked; the outcome is OK
                            // either way.
                            remoting.ResumeService(serverName, port);
                            result = (int)Return.OK;
                            break;

                        case "Detenido":
                        case "Deteniéndose":
                        case "Error":
                        default:
                            Process p = new Process();
                            ProcessStartInfo psi = new ProcessStartInfo();
                            psi.WindowStyle = ProcessWindowStyle.Hidden;
                            psi.CreateNoWindow = true;
                            psi.FileName = "SC";
                            // For server SRV1 and service Upd, the arguments are \\SRV1 start
                            // "Upd".
                            psi.Arguments = string.Format("\\\\{0} start \"{1}\"", serverName, serviceName);
                            psi.UseShellExecute = false;
                            psi.RedirectStandardOutput = true;
                            p.StartInfo = psi;
                            p.Start();                            
                            // Waits some seconds to see if service is started automatically
                            p.WaitForExit(TIME_OUT_WAIT_FOR_STATUS * 1000);

                            // If SC is still running when the timeout expires, reading ExitCode
                            // throws, and the method returns Error through the catch.
                            result = p.ExitCode;

                            string strResult_ReportTrace = p.StandardOutput.ReadToEnd();

                            // Exit code 1056 is treated as success.
                            if (result == 1056)
                            {
                                result = (int)Return.OK;
                            }
                            else
                            {
                                // Any other non-zero exit code, or output containing ERROR or
                                // FAILED in any letter case, gives ServiceNotStarted. Exit code 0
                                // with clean output leaves result at 0.
                                if (result != 0 || (!string.IsNullOrEmpty(strResult_ReportTrace) && (strResult_ReportTrace.Trim().ToUpper().Contains("ERROR") || strResult_ReportTrace.Trim().ToUpper().Contains("FAILED"))))
                                {
                                    result = (int)Return.ServiceNotStarted;
                                }
                            }
                            break;
                    }                    

                    //Check if wizard is showned
                    if (result == 0 && checkAlsoWizardShown)
                    {
                        if (!remoting.GetMarkWizard(serverName, port))
                        {
                            result = (int)Return.FirstRun;
                        }
                    }
                }

                else result = (int)Return.Error;
            }
            catch
            {
                result = (int)Return.Error;
            }

            return result;
        }

        /// <summary>
        /// Get LiveUpdate Version
        /// </summary>
        /// <returns></returns>
        public static int GetLiveUpdateVersion()
        {
            int result = (int)Return.Error;

            try
            {
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) &&
                            port > int.MinValue)
                {
                    // A null or empty version leaves Error; a non-empty one is printed to standard
                    // output.
                    string version = remoting.GetVersionService(serverName, port);
                    if (!string.IsNullOrEmpty(version))
                    {
                        try
                        {
                            Console.WriteLine(version);
                            result = (int)Return.OK;
                        }
                        catch
                        {
                            result = (int)Return.Error;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception text goes to standard error, and the Console.Error writer is then
                // closed.
                TextWriter w = Console.Error;
                w.WriteLine(e.ToString());
                w.Close();
                result = (int)Return.Error;
            }

            return result;
        }

    }

}
