/*
 * Installs the programs and services listed in version/actexes.json and records them in the
 * ACTEXES table of ZALLAVIASYS. _Instalar reads the list and loads the checksums already recorded,
 * except in a Total update. It then passes each entry to InstalarPrograma, which skips unchanged
 * entries, checks server-only entries and the file on disk, runs the installer silently and
 * collects each success in _lstInstalados. _UpdateSageSYS must be called after _Instalar: it turns
 * that list into one DELETE/INSERT batch for ACTEXES. Each successful install is also added to the
 * shared Params._ListFilesInstal dictionary, which the constructor resets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

namespace Instalador.Clases
{
    /// <summary>
    /// Progress depends on _NumInstal and _TotalInstal, which only _Instalar sets, so
    /// InstalarPrograma relies on being called from that loop for its percentage.
    /// </summary>
    public class VerificarInstalables : VerificarBase
    {
        /// <summary>
        /// Programs installed in the latest _Instalar run. It stays null until the first _Instalar
        /// call, which ValidarUpdateSageSys uses to refuse an update that no installation preceded.
        /// </summary>
        private List<Instalable> _lstInstalados;
        /// <summary>
        /// Gate read by ExisteTablaACTEXES; when false, both _Instalar and _UpdateSageSYS stop
        /// before doing any work.
        /// </summary>
        private bool _lTablasOk = true;
        /// <summary>
        /// _TotalInstal is the number of entries in actexes.json and _NumInstal counts the entries
        /// that reached the installer step; together they give the progress percentage.
        /// </summary>
        private int _TotalInstal;
        private int _NumInstal;
        /// <summary>
        /// Computed once in the constructor from Params._Rutaservidor; entries marked to install on
        /// "Server" are refused when this is false.
        /// </summary>
        private bool _EsMaquinaServidor;
        /// <summary>
        /// Set to true when at least one server-only entry was skipped on this machine, so the
        /// caller can tell that the server still has work pending.
        /// </summary>
        public bool _InstalServiciosServ;

        //Variable string que contendrá de las dlls o exe que hay en el equipo con su checksum
        private Dictionary<string, string> _dictInstalablesActuales = new Dictionary<string, string>();

        #region Constructor Destructor

        public VerificarInstalables(TipoActualizacion tlTipoActualizacion)
        {
            _TipoActualizacion = tlTipoActualizacion;
            // Resets the shared dictionary that AddDiccionario fills, so it only holds programs
            // installed through this instance.
            Params._ListFilesInstal = new Dictionary<string, string>();

            _EsMaquinaServidor = Functions._EsMaquinaServidor(Params._Rutaservidor);
        }

        /// <summary>
        /// Destructor de la clase
        /// </summary>
        ~VerificarInstalables()
        {
            _dictInstalablesActuales.Clear();
            // _lstInstalados is still null if _Instalar never ran, hence the null-conditional
            // call.
            _lstInstalados?.Clear();
        }
        #endregion
        #region "Metodos publicos"
        /// <summary>
        /// Método para instalar todos los ejecutables de SAGE
        /// </summary>
        /// <returns></returns>
        public List<Instalable> _Instalar()
        {
            _Incidencias.Clear();

            // Returns null, not an empty list, when ACTEXES is unavailable; an empty list means
            // that no program was installed.
            if (!ExisteTablaACTEXES()) return null;

            // The whole path is lowercased, including the Params._Rutainstall part.
            var ficheroInstalables = Path.Combine(Params._Rutainstall, "version", "actexes.json").ToLower();

            // The list is emptied on each run, so _UpdateSageSYS only records the programs of the
            // latest run.
            if (_lstInstalados == null)
                _lstInstalados = new List<Instalable>();
            else
                _lstInstalados.Clear();

            var Instalables = Deserialize<Instalable>(ficheroInstalables, eTipoEncoding.SinEncoding);

            // Must run before the loop, because InstalarPrograma compares each entry against the
            // checksums this loads.
            ConsultarProgramasInstalados();

            // A missing or empty list installs nothing and returns the empty _lstInstalados.
            if (Instalables != null && Instalables.Count > 0)
            {
                _TotalInstal = Instalables.Count;
                _NumInstal = 0;

                Instalables.AsEnumerable().ToList().ForEach(prog =>
                {
                    // The per-program result is ignored here; failures only show through
                    // notifications and through absence from _lstInstalados.
                    InstalarPrograma(prog);
                });
            }

            return _lstInstalados;
        }
        #region Métodos para actualizar la versión programas ACTEXES
        /// <summary>
        /// Método que actualiza la tabla actexes.
        /// </summary>
        /// <returns></returns>
        public override bool _UpdateSageSYS()
        {
            _Incidencias.Clear();

            // Fails when _Instalar has not run yet or when ACTEXES is unavailable.
            if (!ValidarUpdateSageSys()) return false;

            // Nothing installed means nothing to record; returns true without a progress message.
            if (_lstInstalados.Count == 0) return true;

            bool ok = true;
            string lcSql = string.Empty;

            // Every row is appended to one SQL string, which is executed once below.
            _lstInstalados.AsEnumerable().ToList().ForEach(reg =>
            {
                InsertUpdateTableActEXES(reg, ref lcSql);
            });

            if (!String.IsNullOrWhiteSpace(lcSql))
            {
                ok = DB.SQLExec(lcSql);

                if (!ok)
                    NotificarError("No se ha podido actualizar los ejecutables/servicios de la tabla ACTEXES." + Environment.NewLine + DB.Error_Message);
            }

            if (ok)
                NotificarProgreso("Se han actualizado correctamente los ejecutables/servicios de la tabla ACTEXES.");
            else
                NotificarProgreso("No se han actualizado correctamente los ejecutables/servicios de la tabla ACTEXES.");

            return ok;
        }

        /// <summary>
        /// Método que comprueba si existe la tabla ACTEXES en la base de datos zallaviasys.
        /// </summary>
        /// <returns></returns>
        private bool ExisteTablaACTEXES()
        {
            if (!_lTablasOk)
            {
                NotificarError("No se pueden instalar los ejecutables/servicios si no existe la tabla ACTEXES.");
                return false;
            }

            return true;
        }

        private bool ValidarUpdateSageSys()
        {
            if (_lstInstalados == null)
            {
                NotificarError("Antes de realizar la actualización, es necesario ejecutar la instalación de los ejecutables/servicios." + Environment.NewLine);
                return false;
            }

            if (!ExisteTablaACTEXES()) return false;

            return true;
        }

        /// <summary>
        /// Método que inserta o actualiza la tabla actexes de zallaviasys.
        /// </summary>
        /// <returns></returns>
        private void InsertUpdateTableActEXES(Instalable toInstalable, ref string tcSQl)
        {
            // Deleting by name before inserting keeps one ACTEXES row per executable from this
            // code. ConsultarProgramasInstalados needs that, because ToDictionary throws on a
            // repeated key. The modified column gets the local time of the update, not a value
            // from the JSON.
            tcSQl += "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "actexes") + Environment.NewLine +
                " WHERE ejecutable = " + DB.SQLString(toInstalable.NombreEXE) + Environment.NewLine +
                " INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "actexes") + Environment.NewLine +
                " (ejecutable, checksum, modified) " + Environment.NewLine +
                " VALUES (" + Environment.NewLine +
                DB.SQLString(toInstalable.NombreEXE) + ", " + Environment.NewLine +
                DB.SQLString(toInstalable.Checskum) + ", " + Environment.NewLine +
                DB.SQLString(DateTime.Now) + ") ";
        }

        #endregion
        #endregion

        #region "Metodos privados para actualizar ejecutables/servicios"
        private void ConsultarProgramasInstalados()
        {
            var laActs = new DataTable();

            // In a Total update the recorded checksums are not read, so on a fresh instance every
            // entry is installed again.
            if (_TipoActualizacion == TipoActualizacion.Total)
                return;

            if (DB.SQLExec("SELECT ejecutable, checksum " + Environment.NewLine +
                            " FROM " + DB.SQLDatabase("ZALLAVIASYS", "actexes") + Environment.NewLine +
                            " ORDER BY ejecutable"
                            , ref laActs) && laActs != null && laActs.Rows.Count > 0)
                _dictInstalablesActuales = laActs.AsEnumerable().ToDictionary<DataRow, string, string>(row => Convert.ToString(row["ejecutable"]).TrimEnd(), row => Convert.ToString(row["checksum"]).TrimEnd());
            else
                _dictInstalablesActuales.Clear();

            Functions._DisposeDatatable(laActs);
        }

        private bool InstalarPrograma(Instalable toInstalable)
        {
            // An entry absent from the dictionary is compared as an empty string, so it is
            // installed unless its own checksum is empty. Example: recorded "A1" and listed "A1"
            // returns true with no notification; recorded "A1" and listed "B2" goes on to install.
            if ((_dictInstalablesActuales.ContainsKey(toInstalable.NombreEXE) ? _dictInstalablesActuales[toInstalable.NombreEXE] : "") == toInstalable.Checskum)
                return true;

            var lnPorc = 0;
            // The folder is the entry's Path under Params._Rutainstall, lowercased; the file name
            // keeps its own case.
            var lcPath = Path.Combine(Params._Rutainstall, toInstalable.Path.TrimEnd()).ToLower();
            var lcExe = toInstalable.NombreEXE.TrimEnd();
            var arch = Path.Combine(lcPath, lcExe);
            var llInstalado = true;

            // A missing installer file is reported as an error, and the entry is not added to
            // _lstInstalados.
            if (!File.Exists(arch))
            {
                NotificarError("No se ha encontrado el ejecutable/servicio " + lcExe + " en la ruta de instalación.");
                return false;
            }

            //Parar el proceso/servicio en recipiente 
            if (!InstalarProgramaBefore(toInstalable))
                return false;

            if (llInstalado)
            {
                //realizar la instalación/actualización
                try
                {
                    // Post-increment, so the first entry reports 0%. With 5 entries the third
                    // computes 2 / 5 * 100 = 40. decimal.Divide avoids integer division, which
                    // would give 0 for every entry because _NumInstal is always below _TotalInstal
                    // here.
                    lnPorc = Convert.ToInt32(decimal.Divide(_NumInstal++, _TotalInstal) * 100);
                    // Default switches for a silent run without a restart; the Visual Basic Power
                    // Packs setup gets only /q.
                    var lcSiles = " /qb /norestart /qn";

                    if (string.Compare(lcExe, "VisualBasicPowerPacksSetup.exe", true) == 0)
                        lcSiles = " /q";

                    NotificarProgreso("Instalando el programa/servicio " + lcExe + ".");
                    // Sent twice: once as a plain message and once with lnPorc attached.
                    NotificarProgreso("Instalando el programa/servicio " + lcExe + ".", false, lnPorc);

                    // If an exception is thrown before this line, the catch sets llInstalado to
                    // false, so the program is not added to the installed list.
                    llInstalado = Functions._Execute(lcPath, lcExe, lcSiles);
                }
                catch (Exception ex)
                {
                    llInstalado = false;
                    NotificarError("Se ha producido un error al instalar el programa/servicio " + lcExe + "." + Environment.NewLine + ex.Message);
                }
            }

            // Only a successful run adds the entry to _lstInstalados, which is what _UpdateSageSYS
            // later records in ACTEXES.
            if (llInstalado)
            {
                _lstInstalados.Add(toInstalable);
                NotificarProgreso("Se ha instalado correctamente el ejecutable/servicio " + lcExe + ".");
            }
            else
                NotificarProgreso("No se ha instalado correctamente el ejecutable/servicio " + lcExe + " (" + Functions._MsgError + ")");

            // Also registers the executable in Params._ListFilesInstal.
            if (llInstalado)
                AddDiccionario(toInstalable);

            return llInstalado;
        }

        /// <summary>
        /// Método que realiza acciones antes de instalar un programa
        /// </summary>
        /// <param name="toInstalable"></param>
        /// <returns></returns>
        private bool InstalarProgramaBefore(Instalable toInstalable)
        {
            // "Server" is matched case-insensitively. On other machines the entry is skipped
            // without an error and flagged in _InstalServiciosServ, and InstalarPrograma returns
            // false without any further message.
            if (string.Compare(toInstalable.InstalarEn, "Server", true) == 0 && !_EsMaquinaServidor)
            {
                NotificarProgreso("El ejecutable/servicio " + toInstalable.NombreEXE + " se tiene de instalar/actualizar en el servidor.");
                _InstalServiciosServ = true;

                return false;
            }

            //para el msi de 64bits falla al matar el proceso: CallaBex.AutoUpdateClient.Installer.msi, no puede continuar
            var lcInstallMsi = "CallaBex.AutoUpdateClient.Installer.msi";
            // For this installer any running AutoUpdateClient processes are ended first, with a 3
            // millisecond pause after the kill; every other entry goes straight on.
            if (string.Compare(toInstalable.NombreEXE, lcInstallMsi, true) == 0)
            {
                ProcessKill("AutoUpdateClient", 0, 3);

                return true;
            }

            return true;
        }

        /// <summary>
        /// Método que añade a la lista para informar al security de los exe que no debe parar.
        /// </summary>
        /// <param name="toInstalable"></param>
        private void AddDiccionario(Instalable toInstalable)
        {
            // Keys are lowercased and trimmed, so names that differ only in case or in surrounding
            // blanks share one entry; an existing key is left unchanged.
            var lcInstalable = toInstalable.NombreEXE.ToLower().Trim();
            var lcInstalableGrp = "Servicio";

            if (!Params._ListFilesInstal.TryGetValue(lcInstalable, out lcInstalableGrp))
                Params._ListFilesInstal.Add(lcInstalable, lcInstalableGrp);
        }

        /// <summary>
        /// Método de la clase para matar un processo que se encuentra en ejecución.
        /// </summary>
        /// <param name="tcPrograma">Nombre del programa que se quiere matar sin extensión</param>
        /// <returns></returns>
        private bool ProcessKill(string tcPrograma, int tnTimeBefore = 0, int tnTimeAfter = 0)
        {
            bool llMatado = true;
            Process[] laProcess;
            // Processes are matched by name without an extension, as GetProcessesByName expects.
            laProcess = System.Diagnostics.Process.GetProcessesByName(tcPrograma);

            // When processes are found and a delay is given, the method waits and looks again, so
            // processes that ended on their own in the meantime are not killed.
            if (laProcess.Length != 0 && tnTimeBefore > 0)
            {
                Thread.Sleep(tnTimeBefore);

                laProcess = System.Diagnostics.Process.GetProcessesByName(tcPrograma);
            }

            if (laProcess.Length == 0)
                return true;

            // Exceptions from Kill are ignored, so the remaining processes are still attempted.
            foreach (Process loProcess in laProcess)
            {
                try
                {
                    loProcess.Kill();
                }
                catch
                {

                }
            }

            // The pause after killing only happens when there was something to kill.
            if (laProcess.Length != 0 && tnTimeAfter > 0)
                Thread.Sleep(tnTimeAfter);

            return llMatado;
        }
        #endregion
    }
}
