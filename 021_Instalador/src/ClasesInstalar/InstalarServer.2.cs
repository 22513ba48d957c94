/*
 * Creates a full server install. It connects to SQL Server's master database and validates the
 * tables. It then creates the COMUNES and GESTION databases, installs the base add-ons and copies
 * the program files from the install folder into the server folder. Each of these steps returns
 * false on failure and stops the install. After the copy, a chain of data adjustments follows, and
 * it is logged step by step. The database names and the company group code are kept in
 * Clases.Params._Instalar, so later steps and the other installers can read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Data;

namespace Instalador.ClasesInstalar
{
    public class InstalarServer : InstalarBase
    {
        public InstalarServer()
        {
        }

        public bool _InstalServer()
        {
            _NotificarProgresoBarra("Creando servidor ...");

            // A null or empty password sets this flag, which is passed as the last SQLConnect
            // argument; any non-empty password makes it false.
            bool llSinPassword = string.IsNullOrEmpty(Clases.Params._SqlPassword);

            // The connection goes to master with the login named in the call. If it fails, nothing
            // has been created yet, and the driver's Error_Message is added to the notification.
            if (!Clases.DB.SQLConnect(Clases.Params._SqlInstancia, "Sage50", Clases.Params._SqlPassword, "", "master", 0, "sqlserver", "", 1800, llSinPassword))
            {
                NotificarError("No se ha podido conectar a la instancia " + Clases.Params._SqlInstancia + " con el usuario Sage50 (" + Clases.DB.Error_Message + ")");
                return false;
            }

            if (!Validaciones()) { return false; }

            // The name is stored in Clases.Params._Instalar and not in a local, because
            // CopiarFicherosTask and CrearGruposEmpresa read it from there later.
            Clases.Params._Instalar._BdComunes = _ObtenerBdComunes();
            NotificarProgreso("Creando base de datos COMUNES (" + Clases.Params._Instalar._BdComunes + ") ...", false, 10);
            if (!_CrearBaseDatos("comunes", Clases.Params._Instalar._BdComunes))
            {
                return false;
            }

            Clases.Params._Instalar._BdGestion = _ObtenerBdGestion();
            NotificarProgreso("Creando base de datos GESTION (" + Clases.Params._Instalar._BdGestion + ") ...", false, 30);
            if (!_CrearBaseDatos("gestion", Clases.Params._Instalar._BdGestion))
            {
                return false;
            }

            _AjustarDatosGestion();

            if (!InstalarAddons())
            {
                return false;
            }

            // Progress moves through 10, 30, 60 and 90 percent, with an extra 70 inside
            // CopiarFicherosTask when a Reports folder is copied.
            NotificarProgreso("Copiando ficheros ... ", false, 60);
            if (!CopiarFicheros())
            {
                return false;
            }

            NotificarProgreso("Ajustando datos servidor ... ", false, 90);

            // The demo installer calls the same method without _lNotNoCodcom.
            _AjustarDatosServer(Clases.Params._Instalar._BdComunes, Clases.Params._Instalar._BdGestion, _lNotNoCodcom: true);

            // From here on, each step is logged before it runs and its result is not checked. A
            // failing step does not stop the later ones, and the method still returns true.
            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, insertar tabla actresult ...", _WithTime: true);
            _InsertarActResult(Clases.Params._Instalar._BdComunes);

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, crear fichero cfgclisrv ...", _WithTime: true);
            _CrearCfgclisrv(Clases.Params._Instalar._BdComunes);

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, insertar grupos empresa ...", _WithTime: true);
            // This must run before the three calls below, because it assigns
            // Clases.Params._Instalar._GrupoEmpresa, which they take as their argument.
            CrearGruposEmpresa();

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, insertar tabla ctrlgrupos ...", _WithTime: true);
            _InsertarCtrlGrupos(Clases.Params._Instalar._GrupoEmpresa);

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, insertar validcheck en grupos empresa ...", _WithTime: true);
            _AddValidCheckGruposEmpresa(Clases.Params._Instalar._GrupoEmpresa);

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, insertar validcheck en usuarios ...", _WithTime: true);
            _ActualizarValidCheckUsuarios(Clases.Params._Instalar._GrupoEmpresa);

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Ajustando datos servidor, dar permisos carpeta ...", _WithTime: true);
            Clases.Functions._PermisosServicioRedCarpeta(Clases.Params._Rutaservidor);

            Clases.Functions._SaveLog(Clases.Params._LogFile, "Finalizado proceso creación servidor ...", _WithTime: true);

            return true;
        }

        private bool Validaciones()
        {
            // A new, empty dictionary replaces any previous one on every call, so entries from an
            // earlier run are gone before the tables are validated.
            Clases.Params._Instalar._dicBds = new Dictionary<string, string>();

            Clases.ValidateUpdateTables loValidateUpdateTables = new Clases.ValidateUpdateTables();
            _Eventos(loValidateUpdateTables);

            if (!loValidateUpdateTables._ValidateTables())
            {
                return false;
            }
            return true;
        }

        //INSTALAR ADDONS BASE
        private bool InstalarAddons()
        {
            InstalarAddons loInstalarAddons = new InstalarAddons();
            _Eventos(loInstalarAddons);

            if (!loInstalarAddons._InstalarAddonsBase())
            {
                return false;
            }
            return true;
        }

        //CAPTURAR FICHEROS DE LA ACTUALIZACION
        private bool CopiarFicheros()
        {
            // The whole path, folder included, is lower-cased before the existence check.
            string lcFileJson = Path.Combine(Clases.Params._Rutainstall, "version", "actfiles.json").ToLower();
            if (!File.Exists(lcFileJson))
            {
                NotificarError("No se ha encontrado el json con la lista de ficheros.");
                return false;
            }

            // The updater executable below is copied whatever this returns. The method's result
            // reflects only this copy.
            bool llExito = CopiarFicherosTask(lcFileJson);

            // ".exe" is added unless the name already ends in "exe" (a case-sensitive check). For
            // example, "upd" becomes "upd.exe", and "upd.exe" is left as it is.
            string lcProgramaActualiza = Clases.Params._NombreActualizaExe.EndsWith("exe") ? Clases.Params._NombreActualizaExe : Clases.Params._NombreActualizaExe + ".exe";
            // The executable goes into the server's terminal folder, which
            // InstalarTerminal.CopiarFicheros later copies to each workstation.
            Clases.Functions._CopyFile(Path.Combine(Clases.Params._Rutainstall, lcProgramaActualiza), Path.Combine(Clases.Params._Rutaservidor, "terminal", lcProgramaActualiza), true, false);

            return llExito;
        }

        private bool CopiarFicherosTask(string tcFileJson)
        {
            Clases.Functions._CreateFolderTemp(Clases.Params._Rutaservidor);

            // Add-on names are lower-cased before they are handed to UpdateFicheros. This is the
            // same _AddonsBase list that InstalarServerDemo walks when it restores add-on
            // databases.
            List<string> loListaAddonsBase = Clases.Params._Instalar._AddonsBase.AsEnumerable().Select(a => a.Nombre.ToLower()).ToList();

            Clases.Params._ObtenerCarpetaLibrerias();
            // The copy uses the comunes database name chosen in _InstalServer and the Total update
            // type.
            Clases.UpdateFicheros loUpdateFicheros = new Clases.UpdateFicheros(Clases.Params._Rutainstall, Clases.Params._Rutaservidor, tcFileJson, Clases.Params._Instalar._BdComunes, TipoActualizacion.Total, loListaAddonsBase);
            // The copier's error, progress and next-step events go to the inherited InstalBase__
            // handlers.
            loUpdateFicheros._ProcesoError += new Clases.UpdateFicheros.Delegar_ProcesoError(InstalBase__Error);
            loUpdateFicheros._Progreso += new Clases.UpdateFicheros.Delegar_Progreso(InstalBase__Progreso);
            loUpdateFicheros._ProcesoNext += new Clases.UpdateFicheros.Delegar_ProcesoNext(InstalBase__ProcesoNext);

            bool llExito = loUpdateFicheros._Copiar();

            // Utilcs and Reports are copied only after a successful file copy, and each one only
            // if it exists in the install folder.
            if (llExito)
            {
                //Copiar utilcs.
                if (Directory.Exists(Path.Combine(Clases.Params._Rutainstall, "Utilcs")))
                {
                    Clases.Functions._CopyFolder(Path.Combine(Clases.Params._Rutainstall, "Utilcs"), Path.Combine(Clases.Params._Rutaservidor, "Utilcs"), true);
                }

                //Copiar reports.
                if (Directory.Exists(Path.Combine(Clases.Params._Rutainstall, "Reports")))
                {
                    NotificarProgreso("Copiando ficheros reports ... ", false, 70);
                    Clases.Functions._CopyFolder(Path.Combine(Clases.Params._Rutainstall, "Reports"), Path.Combine(Clases.Params._Rutaservidor, "Reports"), true);
                }
            }

            return llExito;
        }

        private bool CrearGruposEmpresa()
        {
            // The group code is the comunes name minus its first four characters, trimmed. For
            // example, "XXXXGRP01 " gives "GRP01". A name shorter than four characters makes
            // Substring throw.
            Clases.Params._Instalar._GrupoEmpresa = Clases.Params._Instalar._BdComunes.Substring(4).Trim();
            // Any existing row with the same code is deleted first, so running the install again
            // does not leave two rows for the group. The DELETE's result is not checked.
            Clases.DB.SQLExec("DELETE FROM " + Clases.DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codigo = " + Clases.DB.SQLString(Clases.Params._Instalar._GrupoEmpresa) + " ");
            // The code is passed both as the new row's code and as the last argument. The third
            // argument is true here and false for the demo group.
            if (!_AddGruposEmpresa(Clases.Params._Instalar._GrupoEmpresa, "GRUPO PRINCIPAL", true, Clases.Params._Instalar._GrupoEmpresa))
            {
                NotificarError("Error al actualizar la tabla 'GRUPOSEMP'");
                return false;
            }
            return true;
        }
    }

}
