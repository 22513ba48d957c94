/*
 * Installs an extra workstation from an existing server folder. When the mode is Terminal, it
 * first connects through the server's client/server configuration to learn the company and the
 * comunes database. Otherwise it uses the values already in Clases.Params._Instalar. It then
 * copies the terminal, activex, library and reports folders from the server into the terminal
 * folder and writes config.ini. Last, it creates the assemblies file, the desktop shortcut, folder
 * permissions and registry keys. Only failed validation or a failed folder copy stops the install;
 * the later steps' results are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace Instalador.ClasesInstalar
{
    public class InstalarTerminal : InstalarBase
    {
        public InstalarTerminal()
        {
        }

        public bool _InstalarTerminal()
        {
            _NotificarProgresoBarra("Instalando puesto de trabajo adicional ...");
            if (!Validaciones()) { return false; }
            if (!CopiarFicheros()) { return false; }
            CrearConfigIni();
            // The terminal file is created only when this is not a Terminal-mode install.
            if (Clases.Params._Modo != Clases.Functions.OpcionInstal.Terminal)
            {
                _CrearFicheroTerminal();
            }
            _CrearFicheroAssemblies();
            CrearAccesodirecto();
            Clases.Functions._PermisosServicioRedCarpeta(Clases.Params._Rutaterminal);
            Adicionales();

            return true;
        }

        private bool Validaciones()
        {
            // Outside Terminal mode nothing is checked here, and CrearConfigIni uses whatever
            // Clases.Params._Instalar already holds.
            if (Clases.Params._Modo != Clases.Functions.OpcionInstal.Terminal)
            {
                return true;
            }

            string lcErrCon = "";
            // On success, the string written into the ref argument is stored as the comunes
            // database name. The company comes from _ObtenerEmpresa.
            if (!Clases.main_s50._Conectar_CfgCliSrv(Clases.Params._Rutaservidor, ref lcErrCon))
            {
                NotificarError("No se podido conectar al servidor de datos " + Clases.Params._Rutaservidor + " (" + Clases.main_s50._ErrorString + ")");
                return false;
            }
            Clases.Params._Instalar._Empresa = Clases.main_s50._ObtenerEmpresa();
            Clases.Params._Instalar._BdComunes = lcErrCon;
            return true;
        }

        private bool CopiarFicheros()
        {
            NotificarProgreso("Instalando puesto de trabajo adicional, creando carpeta terminal ...", false, 10);
            // A null, empty or blank path from _CreateFolderTemp counts as failure.
            if (string.IsNullOrWhiteSpace(Clases.Functions._CreateFolderTemp(Clases.Params._Rutaterminal)))
            {
                NotificarError("No se ha podido crear la carpeta del terminal " + Clases.Params._Rutaterminal);
                return false;
            }

            string lcFolderOri = Path.Combine(Clases.Params._Rutaservidor, "terminal");
            string lcFolderDes = Clases.Params._Rutaterminal;
            if (!CopiarCarpeta(lcFolderOri, lcFolderDes)) { return false; }
            // ".exe" is always added here, and false is passed where the server copy passes true.
            // The result is not checked.
            Clases.Functions._CopyFile(Path.Combine(Clases.Params._Rutainstall, Clases.Params._NombreActualizaExe + ".exe"), Path.Combine(Clases.Params._Rutaterminal, Clases.Params._NombreActualizaExe + ".exe"), false, false);

            NotificarProgreso("Instalando puesto de trabajo adicional, creando carpeta activex ...", false, 20);
            lcFolderOri = Path.Combine(Clases.Params._Rutaservidor, "activex");
            lcFolderDes = Path.Combine(Clases.Params._Rutaterminal, "activex");
            if (!CopiarCarpeta(lcFolderOri, lcFolderDes)) { return false; }

            NotificarProgreso("Instalando puesto de trabajo adicional, creando carpeta librerias ...", false, 30);
            string lcCarpetaLibrerias = Clases.Params._ObtenerCarpetaLibreriasServidor();
            // A library folder not named "librerias" is copied twice: once into terminal\librerias
            // and once under its own name. For example, a folder "X" ends up in both
            // terminal\librerias and terminal\X.
            if (lcCarpetaLibrerias.ToLower().Trim() != "librerias") {
                lcFolderOri = Path.Combine(Clases.Params._Rutaservidor, lcCarpetaLibrerias);
                lcFolderDes = Path.Combine(Clases.Params._Rutaterminal, "librerias");
                if (!CopiarCarpeta(lcFolderOri, lcFolderDes)) { return false; }
            }
            
            lcFolderOri = Path.Combine(Clases.Params._Rutaservidor, lcCarpetaLibrerias);
            lcFolderDes = Path.Combine(Clases.Params._Rutaterminal, lcCarpetaLibrerias);
            if (!CopiarCarpeta(lcFolderOri, lcFolderDes)) { return false; }

            NotificarProgreso("Instalando puesto de trabajo adicional, creando carpeta reports ...", false, 40);
            lcFolderOri = Path.Combine(Clases.Params._Rutaservidor, "reports");
            lcFolderDes = Path.Combine(Clases.Params._Rutaterminal, "reports");
            if (!CopiarCarpeta(lcFolderOri, lcFolderDes)) { return false; }

            //Reports de los add-ons
            NotificarProgreso("Instalando puesto de trabajo adicional, creando carpeta reports de los add-ons ...", false, 50);
            // The result is ignored. A failure for one add-on is only reported by CopiarCarpeta
            // and does not stop the install.
            CopiarReportsAddons();

            return true;
        }

        private bool CopiarReportsAddons()
        {
            List<string> loCarpetasAddons = new List<string>();
            string lcCarpeta = Path.Combine(Clases.Params._Rutaservidor, "modulos");
            // With no modulos folder there are no add-on reports to copy, and this counts as
            // success.
            if (!Directory.Exists(lcCarpeta)) { return true; }

            // Add-on folder names are trimmed and lower-cased, so each add-on's reports land in a
            // lower-case subfolder of terminal\reports.
            loCarpetasAddons = Directory.GetDirectories(lcCarpeta, "*", SearchOption.TopDirectoryOnly).Select(a => Path.GetFileName(a).Trim().ToLower()).ToList();
            if (loCarpetasAddons == null) { return true; }

            foreach (string addonFolder in loCarpetasAddons)
            {
                string lcReportsAddonOri2 = Path.Combine(Clases.Params._Rutaservidor, "modulos", addonFolder, "reports");
                if (new DirectoryInfo(lcReportsAddonOri2).Exists)
                {
                    string lcReportsAddonDes = Path.Combine(Clases.Params._Rutaterminal, "reports", addonFolder);
                    // False is passed as the third argument here, where the other folder copies
                    // use the default true.
                    CopiarCarpeta(lcReportsAddonOri2, lcReportsAddonDes, false);
                }

            }
            return true;
        }

        /// <summary>
        /// Turns any exception from _CopyFolder into an error notification and a false return, so
        /// callers see only a bool.
        /// </summary>
        private bool CopiarCarpeta(string tcOrigen, string tcDestino, bool tlFolders = true)
        {
            bool llExito = true;

            try
            {
                Clases.Functions._CopyFolder(tcOrigen, tcDestino, tlFolders);
            }
            catch(Exception ex)
            {
                NotificarError("Se ha producido un error al copiar la carpeta" + tcOrigen + "(" + ex.Message + ")");
                llExito = false;
            }

            return llExito;
        }

        private bool CrearConfigIni()
        {
            NotificarProgreso("Instalando puesto de trabajo adicional, creando fichero 'config.ini' ...", false, 70);
            string lcIniFile = Path.Combine(Clases.Params._Rutaterminal, "config.ini");

            // After the existing file is handled, each section header is written as one line,
            // followed by its value on the next line.
            Clases.Functions._EliminarFichero(lcIniFile);
            Clases.Functions._SaveLog(lcIniFile, "[USUARIO]");
            Clases.Functions._SaveLog(lcIniFile, "SUPERVISOR");
            Clases.Functions._SaveLog(lcIniFile, "[FONDO]");
            Clases.Functions._SaveLog(lcIniFile, Path.Combine(Clases.Params._Rutaservidor, "FONDOS\\FONDO.JPG"));
            Clases.Functions._SaveLog(lcIniFile, "[MOSAICO]");
            Clases.Functions._SaveLog(lcIniFile, "NO");
            Clases.Functions._SaveLog(lcIniFile, "[SERVIDOR]");
            // The server path is passed through _AddBS before it is written.
            Clases.Functions._SaveLog(lcIniFile, Clases.Functions._AddBS(Clases.Params._Rutaservidor));
            Clases.Functions._SaveLog(lcIniFile, "[COMUNES]");
            // The comunes name is written upper-cased. It comes from Validaciones in Terminal
            // mode, or from Clases.Params._Instalar otherwise.
            Clases.Functions._SaveLog(lcIniFile, Clases.Params._Instalar._BdComunes.ToUpper());
            Clases.Functions._SaveLog(lcIniFile, "[INFORMES]");
            Clases.Functions._SaveLog(lcIniFile, Path.Combine(Clases.Params._Rutaservidor, "InforAdi"));
            Clases.Functions._SaveLog(lcIniFile, "[EMPRESA]");
            Clases.Functions._SaveLog(lcIniFile, Clases.Params._Instalar._Empresa);
            Clases.Functions._SaveLog(lcIniFile, "[SERVER]");
            Clases.Functions._SaveLog(lcIniFile, "SQLSERVER");

            return true;
        }

        private bool CrearAccesodirecto()
        {
            NotificarProgreso("Instalando puesto de trabajo adicional, creando acceso directo ...", false, 80);
            // Returns the shortcut helper's result, which _InstalarTerminal ignores.
            return Clases.Functions._AppShortcutToDesktop(Clases.Params._NombreProducto, Clases.Params._Rutaterminal, Clases.Params._NombreSage50Exe);
        }

        private bool Adicionales()
        {
            NotificarProgreso("Finalizando instalación puesto de trabajo adicional ...", false, 100);
            _AddClavesRegistro();

            return true;
        }
    }
}
