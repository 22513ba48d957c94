/*
 * Installs an update package for a terminal. The key file's directory is the terminal folder, and
 * its config.ini supplies the server folder for logs and the result file, and may override the
 * package path. The zip package is extracted to a fresh temporary folder, and the updater
 * executable inside it is copied to the terminal and run there with the extracted folder as
 * argument. The outcome is read from an XML result file the updater writes under the server's LOGS
 * folder. All logging and helper work goes through one shared Functions instance, whose log path
 * DoInstall sets before logging its parameters.
 */
using System;
using CallaBex.AutoUpdateClient.Interfaces;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Notifications;
using System.Diagnostics;
using System.IO;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;
using System.Xml;
using CallaBex.LiveUpdate.Plugin.ResolveEntity;
using CallaBex.LiveUpdate.Plugin.Installation;
using CallaBex.LiveUpdate.Plugin;

namespace CallaBex.LiveUpdate.Plugin.Installation
{
    public class CustomInstallation : ICustomInstallation, IKnowHowToHandle
    {
        /// <summary>
        /// Shared by every method here. Its log file name is set inside DoInstall, so messages
        /// written before that point are not kept in a file.
        /// </summary>
        private Functions _oFunctions = new Functions();
        /// <summary>
        /// Set by DoInstall and read by _ResultUpdate, so _ResultUpdate relies on DoInstall having
        /// set it first.
        /// </summary>
        private string _fileResul = string.Empty; // Fichero xml con resultado del proceso de actualización

        /// <summary>
        /// Indicates whether this plugin handles the given update file.
        /// </summary>
        /// <param name="prodcutId">The product identifier</param>
        /// <param name="keyFile">The file path</param>
        /// <returns>Whether the plugin handles this type of file or not</returns>
        public bool KnowHowToHandle(string prodcutId, string keyFile)
        {
            return ResolveEntity.ResolveEntity.IsThisOurs(prodcutId, keyFile);
        }

        /// <summary>
        /// Extracts the update package, copies and runs the updater on the terminal
        /// and checks the result of the update.
        /// </summary>
        /// <returns>The result of the installation</returns>
        public bool DoInstall(string productId, string keyFile, string sourceVersion, string friendlyName, 
                              string description, UpdateType updateType, bool silentMode, 
                              string installerPath,ref int additionalInfo)
        {
            bool lOk = false;
            bool lOkUnZip = false;
            string lcTemporal = string.Empty;
            string lcRutaTmp = string.Empty;
            string lcParam = string.Empty;
            string lcResul = string.Empty;
            string lcRelease, lcTerminal;

            lcRelease = Path.GetFileName(keyFile);
            lcTerminal = Path.GetDirectoryName(keyFile);
            // The server folder comes from the terminal's config.ini, using [SERVIDOR_2] or else
            // [SERVIDOR]. An empty result leaves the log path unset and puts the result file under
            // a relative LOGS folder.
            lcRutaTmp = _oFunctions._RutaServidor(lcTerminal);
            // A [LiveUpdateZip] entry in the terminal's config.ini replaces the installerPath
            // argument below, but only when it names an existing file.
            string lcTemporalIni = _oFunctions._LeerConfigIni("[LiveUpdateZip]", lcTerminal, "config.ini");

            _fileResul = Path.Combine(Path.Combine(lcRutaTmp, "LOGS"), "actualiza.xml");
            // An earlier result file is removed before the updater runs, so a stale result from a
            // previous run is not read as this run's outcome.
            _oFunctions._DeleteFile(_fileResul);

            // Must come before the first TractarMensaje call, or these messages do not reach
            // LiveUpdate.txt under the server's LOGS folder.
            _oFunctions._ficheroLog(lcRutaTmp);

            _oFunctions.TractarMensaje("Inicio instalación servicio Live Update", false);
            _oFunctions.TractarMensaje("ProductId: " + productId, false);
            _oFunctions.TractarMensaje("KeyFile: " + keyFile, false);
            _oFunctions.TractarMensaje("SourceVersion: " + sourceVersion, false);
            _oFunctions.TractarMensaje("FriendlyName:" + friendlyName, false);
            _oFunctions.TractarMensaje("Description: " + description, false);
            _oFunctions.TractarMensaje("SilentMode: " + ((silentMode) ? "Automático" : "Manual"), false);

            if (string.IsNullOrEmpty(lcTemporalIni) || !File.Exists(lcTemporalIni))
                _oFunctions.TractarMensaje("InstallerPath: " + installerPath, false);
            else
            {
                installerPath = lcTemporalIni;
                _oFunctions.TractarMensaje("InstallerPath Terminal: " + installerPath, false);
            }

            try
            {
                // The package must be a non-blank path to an existing file ending in .zip, in any
                // case. A null installerPath throws on Trim and ends in the catch with false.
                if (!String.IsNullOrEmpty(installerPath.Trim()) && File.Exists(installerPath) && installerPath.Trim().EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    // Each run extracts into a new random folder under %TEMP%\LiveUpdate, which is
                    // deleted after the try block.
                    lcTemporal = _oFunctions._CarpetaTemporal("LiveUpdate");
                    _oFunctions.TractarMensaje("Ruta carpeta temporal origen: " + lcTemporal, false);

                    // Descomprimir fichero zip
                    lOkUnZip = _Extract(installerPath.Trim(), lcTemporal);

                    // Ruta donde se ha descomprimido el fichero de actualización.
                    lcRutaTmp = _oFunctions._GetSubFolder(lcTemporal);
                    _oFunctions.TractarMensaje("Ruta carpeta temporal destino: " + lcRutaTmp, false);

                    // lcRutaTmp now names the first subfolder of the extraction, so the updater is
                    // expected inside one top-level folder of the zip. A package without a
                    // subfolder gives an empty path here.
                    if (lOkUnZip && File.Exists(Path.Combine(lcRutaTmp, "ActualizarSage50.exe")))
                    {
                        _oFunctions.TractarMensaje("Copiar los ficheros en el terminal.", false);
                        // The updater is run from the terminal folder, not from the extracted
                        // copy, so it has to be copied there first.
                        if (!_CopyUpdate(lcRutaTmp, lcTerminal))
                            throw new IOException("No se ha podido copiar el fichero ActualizarSage50.exe en el terminal.");
                        _oFunctions.TractarMensaje("Ejecutar proceso de actualización (ActualizarSage50.exe)", false);

                        // The single argument joins the extracted folder and the mode with a pipe,
                        // e.g. C:\Temp\LiveUpdate\abcd1234\rel|AUTOMATICO.
                        lcParam = lcRutaTmp + "|" + "AUTOMATICO";                      
                        _ExecuteUpdate(lcTerminal, "ActualizarSage50.exe", lcParam);

                        _oFunctions.TractarMensaje("Comprobar resultado actualización.", false);
                        // Success comes only from the result file. A failed copy stops before the
                        // launch, and the return value of the launch is not checked.
                        lOk = _ResultUpdate();
                        _oFunctions.TractarMensaje("Resultado: " + ((lOk) ? "Ok" : "Error"), false);
                    }
                    else
                    {
                        // lOkUnZip tells the two failures apart: either the extraction failed, or
                        // the package lacks the updater in its first subfolder.
                        if (lOkUnZip == false)
                            _oFunctions.TractarMensaje("Se ha producido un error al descomprimir el fichero.", true);
                        else
                            _oFunctions.TractarMensaje("La release de actualización no tiene el formato correcto.", true);
                    }
                }
                else
                    _oFunctions.TractarMensaje("El fichero de Live Update no existe o tiene un formato incorrecto.", true);
            }
            catch (Exception ex)
            {
                // Any exception, including the IOException from a failed copy, is logged as an
                // error and shown in a message box in interactive sessions. The result becomes
                // false.
                _oFunctions.TractarMensaje("Método DoInstall: " + ex.Message, true);
                lOk = false;
            }

            // Runs after both success and failure. When no valid zip was found, lcTemporal is
            // still empty and nothing is deleted.
            _oFunctions._DeleteFolder(lcTemporal);
            return lOk;
        }

        /// <summary>
        /// Reports failure as false instead of throwing, whether the reflected FastZip instance is
        /// missing or the extraction itself fails.
        /// </summary>
        private bool _Extract(string tcFileZip, string tcFolder)
        {
            _oFunctions.TractarMensaje("Extraer fichero zip: " + Path.Combine(tcFolder, tcFileZip), false);

            try
            {
                FastZip.Initialize();
                _oFunctions.TractarMensaje("FastZip inicializado", false);

                FastZip.ExtractZip(tcFileZip, tcFolder, "");
                _oFunctions.TractarMensaje("Fichero Zip extraido", false);

            }
            catch (Exception ex)
            {
                _oFunctions.TractarMensaje("Método _Extract" + ex.Message, true);
                return false;
            }

            // Reached only after a successful extraction. It drops the cached instance so that the
            // next Initialize creates a new one.
            FastZip.Dispose();

            _oFunctions.TractarMensaje("Fichero zip extraido correctamente", false);
            return true;
        }

        /// <summary>
        /// Starts the executable with the terminal folder as working directory and blocks until it
        /// exits, with no timeout. The return value reflects only whether the start succeeded, not
        /// the exit code.
        /// </summary>
        private bool _ExecuteUpdate(string tcFolder, string tcFile, string tcParams)
        {
            bool lOk = true;

            Process lProcess = new Process();
            lProcess.EnableRaisingEvents = false;
     
            ProcessStartInfo lPStartInfo = new ProcessStartInfo(Path.Combine(tcFolder, tcFile));
            lPStartInfo.WorkingDirectory = tcFolder;
            lPStartInfo.Arguments = tcParams;

            // Set the process start information.
            lProcess.StartInfo = lPStartInfo;


            lProcess.StartInfo.CreateNoWindow = true;
            lProcess.EnableRaisingEvents = true;

            try
            {
                lOk = lProcess.Start();
                lProcess.WaitForExit();
                _oFunctions.TractarMensaje("Método _ExecuteUpdate. Fichero: " + tcFile.Trim(), false);
            }
            catch (Exception ex)
            {
                _oFunctions.TractarMensaje("Método _ExecuteUpdate. Fichero: " + tcFile.Trim() + " Mensaje: " + ex.Message, true);
                lOk = false;
            }
            return lOk;
        }

        /// <summary>
        /// Copies only the updater executable and overwrites any copy already in the terminal. If
        /// either folder is missing it returns false without logging.
        /// </summary>
        private bool _CopyUpdate(string tcOrigen, string tcDestino)
        {

            if (!Directory.Exists(tcOrigen) || !Directory.Exists(tcDestino))
                return false;

            bool lOk = true;

            try
            {
                string lcFileName = "ActualizarSage50.exe";
                System.IO.File.Copy(Path.Combine(tcOrigen, lcFileName), Path.Combine(tcDestino, lcFileName), true);
                _oFunctions.TractarMensaje("Copiado fichero '" + lcFileName + "'.", false);

                _oFunctions.TractarMensaje("Método _CopyUpdate finalizado", false);
            }
            catch (Exception ex)
            {
                _oFunctions.TractarMensaje("Método _CopyUpdate, mensaje " + ex.Message, true);
                lOk = false;
            }
            return lOk;
        }


        /// <summary>
        /// Reads the file named by _fileResul. A missing or unparsable file is logged and counts as
        /// failure.
        /// </summary>
        private bool _ResultUpdate()
        {
            string lcMsgError = String.Empty;
            XmlDocument loDoc = new XmlDocument();

            if (!_oFunctions._CargarTextoXml(_fileResul, ref loDoc, ref lcMsgError))
            {
                _oFunctions.TractarMensaje("Método _ResultUpdate, mensaje: " + lcMsgError, true);
                return false;
            }

            string lcResultado = "";

            // The VFPData-rooted path is tried first, then the bare actualiza/resultado path. If
            // neither has text, lcResultado stays empty and the method returns false.
            if (loDoc.SelectSingleNode("//VFPData/actualiza/resultado/text()") != null)
                lcResultado = loDoc.SelectSingleNode("//VFPData/actualiza/resultado/text()").Value;
            else
                if (loDoc.SelectSingleNode("//actualiza/resultado/text()") != null)
                    lcResultado = loDoc.SelectSingleNode("//actualiza/resultado/text()").Value;

            // Case is ignored, so ok or Ok also count as success, but surrounding whitespace is
            // not trimmed: " OK " gives false.
            return lcResultado.ToUpper() == "OK"; 
        }
    }
}
