/*
 * Asks the update service for its pending updates and writes a Spanish text block for each one
 * whose definition file exists. It shows that text in FrmUpdatePendingNotifications on a separate
 * thread. It returns -2 when the list cannot be obtained or any step throws, and Return.OK
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CallaBex.AutoUpdateClient;
using CallaBex.AutoUpdateClient.Configuration;
using CallaBex.AutoUpdateClient.ConnectionService;
using CallaBex.AutoUpdateClient.Remoting;
using CallaBex.LiveUpdate.Helper;

namespace CallaBex.LiveUpdate.InstallationHelper
{
    public static class ManageNotifications
    {
        public static int ShowPending()
        {
            // Every failure path in this method returns the literal -2 instead of a Return member.
            int result = -2;

            try
            {
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue)
                {
                    List<string> pendingUpdates = null;
                    // A failing remote call is swallowed and leaves pendingUpdates null, which
                    // leads to the -2 branch below.
                    try { pendingUpdates = remoting.GetUpdatesPending(serverName, port); }
                    catch { result = -2; }

                    if (pendingUpdates != null && pendingUpdates.Count > 0)
                    {
                        string pendingNotifications = string.Empty;
                        foreach (string update in pendingUpdates)
                        {
                            // Each update is a "@#@"-separated record read up to fields[6], so it
                            // needs at least seven fields. A shorter record throws
                            // IndexOutOfRangeException, and the outer catch returns -2, discarding
                            // the text built so far.
                            string[] fields = update.Split(new string[] { "@#@" }, StringSplitOptions.None);

                            string loc = System.Reflection.Assembly.GetExecutingAssembly().Location;
                            // The path in fields[3] is resolved together with this assembly's
                            // location. Updates whose resolved path is not an existing file are
                            // left out of the text.
                            string definitionFile = MappedDriveResolver.FixedDriveToNetworkDrive(fields[3], loc);
                            if (File.Exists(definitionFile))
                            {
                                // When fields[1] is empty, the display name is looked up from the
                                // product id in fields[0]; otherwise fields[1] is shown as is.
                                if (string.IsNullOrEmpty(fields[1]))
                                {
                                    pendingNotifications += "Producto: " +
                                                           EntityConfiguration.GetFriendlyNameByProductId(fields[0]) +
                                                            " (" + fields[2] + ")" + Environment.NewLine;
                                }

                                else
                                {
                                    pendingNotifications += "Producto: " + fields[1] + " (" + fields[2] + ")" + Environment.NewLine;
                                }

                                pendingNotifications += "Ubicación: " + definitionFile + Environment.NewLine;
                                pendingNotifications += "Actualización a: " + fields[4] + " (" + fields[5] + ")" + Environment.NewLine;
                                pendingNotifications += "Programada: " + fields[6] + Environment.NewLine + Environment.NewLine;
                            }
                        }

                        if (!string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(pendingNotifications))
                        {
                            // The dialog runs on its own thread, so this method returns without
                            // waiting for the dialog to be closed.
                            Thread t = new Thread(delegate() {
                                FrmUpdatePendingNotifications frm = new FrmUpdatePendingNotifications(serverName, pendingNotifications);
                                frm.ShowDialog();                                
                            });
                            t.Start();
                        }

                        result = (int)Return.OK;
                    }

                    else if (pendingUpdates == null)
                    {
                        result = -2;
                    }

                    else
                    {
                        // An empty list is a success; no dialog is shown.
                        result = (int)Return.OK;
                    }
                }

                
            }
            catch 
            {
                result = -2;
            }

            return result;
        }
    }
}
