/*
 * Runs one launch of the installer or updater and returns its exit code. It loads assemblies, sets
 * the TLS protocol, and picks a mode from the executable name. The names "prueba", "ProcesDemo"
 * and "ProcesDemoFecha" open a test form or a demo builder and return 0 straight away, before any
 * logging. Every other name opens a log in the temp folder and may run a self-update check. If
 * that check returns false, or is skipped, the update or install wizard runs next. The log is
 * uploaded at the end.
 */
using Instalador.Forms;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class Launcher
    {
        /// <summary>
        /// Returns 0 by default, the updater's exit code when the wizard does not run, or the
        /// wizard's incident result (1 or 0) when it does.
        /// </summary>
        public int _Launch(string[] args)
        {
            int codigoRetorno = 0;

            Params._CargarAssemblys();
            Functions._EstablecerProtocoloTLS();

            ShowFileConfig();

            Params._AssemblyName = Functions._GetEjecutableName(false);

            if (string.Compare(Params._AssemblyName, "prueba") == 0)
            {
                Application.Run(new frmPrueba());
                return codigoRetorno;
            }
            if (string.Compare(Params._AssemblyName, "ProcesDemo") == 0)
            {
                var procesDemo = new Clases.Demo();
                procesDemo._CrearDemo(args);
                return codigoRetorno;
            }
            if (string.Compare(Params._AssemblyName, "ProcesDemoFecha") == 0)
            {
                var procesDemo = new Clases.DemoFecha();
                procesDemo._CrearDemo(args);
                return codigoRetorno;
            }

            Params._LogFileInicio = GetFileLog();

            Functions._SaveLog(Params._LogFileInicio, "Inicio proceso ...");

            // Starts true, so a debugging session or a "noupdate" first argument goes straight to
            // the wizard. Otherwise it becomes the negation of CheckUpdate, so the wizard runs
            // only when CheckUpdate returns false.
            var existeNuevaVersion = true;
            if (!Debugger.IsAttached)
            {
                // The empty-array test comes first so args[0] is never read when no arguments were
                // passed.
                if (args.Count() == 0 || !args[0].StartsWith("noupdate"))
                {
                    Functions._SaveLog(Params._LogFileInicio, "Inicio proceso de auto-actualización ...");
                    if (Params._AssemblyTipo == TipoProceso.Actualizar)
                    {
                        var updateActualizar = new UpdateActualizar();
                        existeNuevaVersion = !updateActualizar.CheckUpdate(args);
                        codigoRetorno = updateActualizar._ExitCode;
                    }
                    else
                    {
                        var updateInstalar = new UpdateInstalar();
                        existeNuevaVersion = !updateInstalar.CheckUpdate(args);
                        codigoRetorno = updateInstalar._ExitCode;
                    }
                    Functions._SaveLog(Params._LogFileInicio, "Fin proceso de auto-actualización ...");
                }
            }

            if (existeNuevaVersion)
            {
                if (args.Count() > 0)
                {
                    // The single-instance check is requested only when the first argument lacks
                    // the "noupdate" prefix.
                    Params._CheckInstancia = !args[0].StartsWith("noupdate");

                    // The longer prefix is stripped first: "noupdate|X" loses 9 characters and
                    // becomes "X", while "noupdateX" loses 8. In the reverse order, "noupdate|X"
                    // would become "|X".
                    args[0] = args[0].StartsWith("noupdate|") ? args[0].Substring(9) : args[0];
                    args[0] = args[0].StartsWith("noupdate") ? args[0].Substring(8) : args[0];
                }

                if (Params._AssemblyTipo == TipoProceso.Actualizar)
                {
                    Functions._SaveLog(Params._LogFileInicio, "Inicio proceso actualización ...");
                    var asistenteActualizacion = new frmActuaAsistente(args);
                    Application.Run(asistenteActualizacion);
                    // This replaces any exit code the updater set: incidents give 1, otherwise 0.
                    codigoRetorno = (asistenteActualizacion._ProcesoFinalizadoConIncidencias == true ? 1 : 0);
                }
                else
                {
                    Functions._SaveLog(Params._LogFileInicio, "Inicio proceso instalación ...");
                    var asistenteInstalador = new frmInstaladorAsistente(args);
                    Application.Run(asistenteInstalador);
                    Functions._SaveLog(Params._LogFile, "_ProcesoFinalizadoConIncidencias: " + asistenteInstalador._ProcesoFinalizadoConIncidencias.ToString());
                    codigoRetorno = (asistenteInstalador._ProcesoFinalizadoConIncidencias == true ? 1 : 0);
                }
            }

            Functions._SaveLogAzure(Params._LogFile, "LOGS\\Sage50Install");
            return codigoRetorno;
        }

        /// <summary>
        /// Builds the temp path plus a fixed log subfolder, creating each level when it is missing.
        /// It then passes that folder, with a trailing backslash, to _GetFileLog, which returns the
        /// log file path.
        /// </summary>
        private string GetFileLog()
        {
            var logFile = Path.GetTempPath();

            if (!logFile.EndsWith("\\"))
            {
                logFile += "\\";
            }

            if (!Directory.Exists(logFile))
            {
                Directory.CreateDirectory(logFile);
            }

            logFile = Path.Combine(logFile, "Sage50Logs");
            
            if (!Directory.Exists(logFile))
            {
                Directory.CreateDirectory(logFile);
            }

            if (!logFile.EndsWith("\\"))
            {
                logFile += "\\";
            }

            logFile = Functions._GetFileLog(logFile);

            return logFile;
        }

        /// <summary>
        /// Acts only under a debugger, and only when the internal config file exists in the current
        /// directory and the user answers Yes. Process.Start returns without waiting for Notepad,
        /// so the second message box is what pauses startup until the file has been edited.
        /// </summary>
        private void ShowFileConfig()
        {
            string _FileInterno = Params._FileInterno;
            string currentDir = Directory.GetCurrentDirectory();
            if (Debugger.IsAttached
                && File.Exists(Path.Combine(currentDir, _FileInterno))
                && Functions._MessageBox("¿ Desea ver el fichero 'install.ini' ?", "Asistente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {

                Process.Start(new ProcessStartInfo("notepad.exe", Path.Combine(currentDir, _FileInterno)));
                Functions._MessageBox("Antes iniciar instalación", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
