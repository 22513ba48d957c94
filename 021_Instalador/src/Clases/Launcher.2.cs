/*
 * Starts the installer: it loads assemblies, sets the TLS protocol and, under a debugger, offers
 * to open the configuration file, then picks a path by the executable's name. Two names run demo
 * generators with the raw arguments, one opens a test form, and any other name logs to a temp
 * file, may run a self-update check and then opens the update or install wizard. Shared state
 * lives in Params: assembly name, log file, process type and the instance-check flag.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Instalador.Forms;

namespace Instalador.Clases
{
    public class Launcher
    {
        public void _Launch(string[] args)
        {
            Params._CargarAssemblys();
            Functions._EstablecerProtocoloTLS();
            ShowFileConfig();

            Params._AssemblyName = Functions._GetEjecutableName(false);

            // string.Compare here is case-sensitive, so an executable named "Prueba" falls through
            // to the installer path.
            if (string.Compare(Params._AssemblyName, "prueba") == 0)
            {
                Application.Run(new frmPrueba());
            }
            else if(string.Compare(Params._AssemblyName, "ProcesDemo") == 0)
            {
                Demo demo = new Demo();
                demo._CrearDemo(args);
            }
            else if (string.Compare(Params._AssemblyName, "ProcesDemoFecha") == 0)
            {
                DemoFecha demoFecha = new DemoFecha();
                demoFecha._CrearDemo(args);
            }
            else
            {
                Params._LogFileInicio = this.GetFileLog();
                Functions._SaveLog(Params._LogFileInicio, "Inicio proceso ...", false, true, eTiposAviso.SinAviso);

                // Stays true, so a wizard opens, when a debugger is attached or args[0] starts
                // with "noupdate"; it turns false only when CheckUpdate returns true, and then the
                // run ends with no wizard.
                bool autoupdate = true;
                if (!Debugger.IsAttached)
                {
                    // The count check keeps an empty argument list from failing on args[0].
                    bool noUpdateRequest = (args.Count() > 0) && args[0].StartsWith("noupdate");
                    
                    if (!noUpdateRequest)
                    {
                        Functions._SaveLog(Params._LogFileInicio, "Inicio proceso de auto-actualización ...", false, true, eTiposAviso.SinAviso);
                        if (Params._AssemblyTipo == TipoProceso.Actualizar)
                        {
                            UpdateActualizar updater = new UpdateActualizar();
                            autoupdate = !updater.CheckUpdate(args);
                        }
                        else
                        {
                            UpdateInstalar updater = new UpdateInstalar();
                            autoupdate = !updater.CheckUpdate(args);
                        }
                        Functions._SaveLog(Params._LogFileInicio, "Fin proceso de auto-actualización ...", false, true, eTiposAviso.SinAviso);
                    }
                }

                if (autoupdate)
                {
                    if (args.Count() > 0)
                    {
                        // A first argument carrying the "noupdate" prefix switches the instance
                        // check off.
                        Params._CheckInstancia = !args[0].StartsWith("noupdate");

                        // The "noupdate|" form is stripped first, so "noupdate|abc" becomes "abc";
                        // the next line strips a bare prefix, so "noupdate" becomes empty. In the
                        // other order, "|abc" would be left.
                        args[0] = args[0].StartsWith("noupdate|") ? args[0].Substring(9) : args[0];
                        args[0] = args[0].StartsWith("noupdate") ? args[0].Substring(8) : args[0];
                    }

                    if (Params._AssemblyTipo == TipoProceso.Actualizar)
                    {
                        Functions._SaveLog(Params._LogFileInicio, "Inicio proceso actualización ...", false, true, eTiposAviso.SinAviso);
                        Application.Run(new frmActuaAsistente(args));
                    }
                    else
                    {
                        Functions._SaveLog(Params._LogFileInicio, "Inicio proceso instalación ...", false, true, eTiposAviso.SinAviso);
                        Application.Run(new frmInstaladorAsistente(args));
                    }
                }
            }
        }

        /// <summary>
        /// Ensures the temp folder and a fixed subfolder exist, then lets Functions._GetFileLog
        /// choose the log file inside that subfolder.
        /// </summary>
        private String GetFileLog()
        {
            String tempPath = Path.GetTempPath();
            if (!tempPath.EndsWith("\\")) { tempPath = tempPath + "\\"; }

            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            tempPath = Path.Combine(tempPath, "Sage50Logs");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            // _GetFileLog is always handed a folder path that ends in a backslash.
            if (!tempPath.EndsWith("\\"))
            {
                tempPath = tempPath + "\\";
            }

            tempPath = Functions._GetFileLog(tempPath, "");

            return tempPath;
        }

        private void ShowFileConfig()
        {
            String FileInterno = Params._FileInterno;
            String PathInstaller = Directory.GetCurrentDirectory();
            // The prompt is shown only under a debugger and only when the file is in the current
            // directory; its default answer is No.
            if (Debugger.IsAttached && 
                File.Exists(Path.Combine(PathInstaller, FileInterno)) &&
                Functions._MessageBox("¿ Desea ver el fichero 'install.ini' ?", "Asistente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Notepad is not waited for. Disposing the Process object leaves the editor
                // running, and the warning box below holds the start-up until it is dismissed.
                using (Process p = new Process())
                {
                    p.StartInfo = new ProcessStartInfo("notepad.exe", Path.Combine(PathInstaller, FileInterno));
                    p.Start();
                }
                Functions._MessageBox("Antes iniciar instalación", "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
