/*
 * Checks for and applies a release update by loading an update library through reflection.
 * Preparar may first clear a variable from each group's common database. Configurar copies the FTP
 * folder setting into the terminal's config.ini and stores the server executable's version as a
 * baseline. GetNewVersion then updates the server and, depending on a version check, the terminal
 * libraries. GetVersion compares the new executable version against that baseline. _Execute is the
 * only public entry and must keep this order, because GetVersion relies on _Version set by
 * Configurar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Instalador.Clases
{
    public class UpdateRelease : VerificarBase
    {
        private Assembly _assemblyExe;
        /// <summary>
        /// Holds lower-cased full type names so that ExistTypeExeAssembly can match class names
        /// without regard to case.
        /// </summary>
        private List<string> _listTypesExe;
        private string _FolderCd = string.Empty;
        private string _RutaServidor = string.Empty;
        private string _RutaTerminal = string.Empty;
        /// <summary>
        /// Server executable version read before the update runs; it stays empty when the file does
        /// not exist.
        /// </summary>
        private string _Version = string.Empty;

        private string _UpdateLibreria = "CallaBex.S50.S50Update.dll";
        private string _UpdateClase = "CallaBex.S50.S50Update.Classes.S50UpdateLibrary";

        public UpdateRelease(string tcFolderCd, string tcRutaServidor, string tcRutaTerminal)
        {
            _FolderCd = tcFolderCd;
            _RutaServidor = tcRutaServidor;
            _RutaTerminal = tcRutaTerminal;
        }

        /// <summary>
        /// The return value comes only from GetNewVersion, so it can be true even when GetVersion
        /// then logs that no new version was found.
        /// </summary>
        public bool _Execute()
        {
            Preparar();
            Configurar();
            if (GetNewVersion())
            {
                GetVersion();
                return true;
            }
            else
                return false;
        }

        private void Preparar()
        {
            // Updates and other application types keep the variable; an install removes it from
            // every group's common database.
            if (Params._AssemblyTipo == TipoProceso.Instalar && Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                foreach (GrupoDetalle grupo in Params._GruposDetalle)
                {
                    DB._DeleteDbVariable(Params._VariableMIDP, grupo._comunes);
                }
            }
        }

        private void Configurar()
        {
            // Tries the lower-case section name first and falls back to upper case; the value is
            // always written back under the upper-case name.
            string tcFtp = Functions.LeerConfigIni("[ftp_librerias]", "", Params._FileInterno);
            if (string.IsNullOrWhiteSpace(tcFtp))
                tcFtp = Functions.LeerConfigIni("[FTP_LIBRERIAS]", "", Params._FileInterno);
            string tcUbicacion = _RutaTerminal;
            string tcFichero = "config.ini";
            // The setting is written only into an existing terminal config.ini; a missing file is
            // not created.
            if (!string.IsNullOrWhiteSpace(tcFtp) && File.Exists(Path.Combine(tcUbicacion, tcFichero)))
            {
                Functions.GuardarConfigIni("[FTP_LIBRERIAS]", tcFtp, tcUbicacion, tcFichero);
                Functions._SaveLog(Params._LogFile, "Carpeta FTP: " + tcFtp, false, true, eTiposAviso.SinAviso);
            }
            // Must be captured before GetNewVersion runs, since GetVersion uses it to detect a
            // change.
            _Version = GetVersionFile();
        }

        private Assembly GetAssembly(string tcRuta, string tcClase, string tcFichero)
        {
            Assembly _assembly = null;
            CargarAssemblyExe(tcRuta);
            // When the executable already contains the requested class, the executable's assembly
            // is returned and tcFichero is never checked or loaded.
            if (ExistTypeExeAssembly(tcClase))
            {
                return _assemblyExe;
            }
            string tcRutaFichero = Path.Combine(tcRuta, tcFichero);
            if (!File.Exists(tcRutaFichero))
            {
                Functions._SaveLog(Params._LogFile, "No existe la librería " + tcRutaFichero + ". No se comprobarán actualizaciones.", false, true, eTiposAviso.SinAviso);
                return null;
            }
            try
            {
                _assembly = Assembly.LoadFrom(tcRutaFichero);
            }
            catch (Exception _ex)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al cargar la librería " + tcRutaFichero + " ( " + _ex.Message + ").", false, true, eTiposAviso.Aviso);
                return null;
            }
            return _assembly;
        }

        private void CargarAssemblyExe(string tcRuta)
        {
            _assemblyExe = Functions._LoadAssemblyFrom(Path.Combine(tcRuta, Params._FileExe));
            if (_assemblyExe != null)
            {
                _listTypesExe = new List<string>();
                if (_assemblyExe != null)
                {
                    try
                    {
                        // GetTypes can throw when some types fail to load; the list then stays
                        // empty, so ExistTypeExeAssembly returns false and the separate library
                        // file is used instead.
                        _listTypesExe = _assemblyExe.GetTypes().AsEnumerable().Select(xy => xy.FullName.ToString().ToLower()).Distinct().ToList();
                    }
                    catch (Exception _ex)
                    {
                        Functions._SaveLog(Params._LogFile, "Error al cargar los tipos del fichero " + Params._FileExe + " (" + _ex.Message + ").", false, true, eTiposAviso.Aviso);
                    }
                }
            }
        }

        private bool ExistTypeExeAssembly(string tcTipo)
        {
            // For example, "CallaBex.S50.S50Update.Classes.S50UpdateLibrary" is lowered before
            // lookup, so any casing in the assembly matches.
            return (_listTypesExe != null && _listTypesExe.Any() && _listTypesExe.Contains(tcTipo.ToLower()));
        }

        private bool GetNewVersion()
        {
            bool tlNewVersion = false;
            dynamic _objInstancia = null;
            // Resolves to <_FolderCd>\librerias_net, which is searched for both the executable and
            // the update library.
            string tcRutaDLL = Path.Combine(new string[] { Path.Combine(_FolderCd, "librerias_net") });
            // Passed to the update class constructor in this order: terminal path first, then
            // server path.
            object[] _parametros = new object[] { _RutaTerminal, _RutaServidor };
            try
            {
                Assembly _assembly = GetAssembly(tcRutaDLL, _UpdateClase, _UpdateLibreria);
                if (_assembly != null)
                {
                    Type _Tipo = _assembly.GetType(_UpdateClase);
                    if (_Tipo != null)
                    {
                        // Members on the dynamic instance are bound at run time, so a missing
                        // method throws and is logged by the catch below.
                        _objInstancia = Activator.CreateInstance(_Tipo, _parametros);
                        if ((_objInstancia != null) && (_objInstancia.CheckServerConnection()))
                        {
                            // The server update runs only when the connection check succeeds.
                            _objInstancia.MustValidateDate = false;
                            _objInstancia.UpdateServer();
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al comprobar actualizaciones (" + _ex.Message + ").", false, true, eTiposAviso.Aviso);
                tlNewVersion = false;
            }

            // These temporary paths are removed whether the server step succeeded, was skipped or
            // threw.
            Functions._EliminarCarpeta(Path.Combine(_RutaServidor, "librerias", "update.temp"));
            Functions._EliminarCarpeta(Path.Combine(_RutaServidor, "librerias", "update.zip"));

            // The terminal step needs only a created instance, so it still runs when the server
            // connection check failed. Its outcome alone decides the return value.
            if ((!Functions._IsVersionLower(7830)) && (_objInstancia != null))
            {
                try
                {
                    _objInstancia.UpdateTerminalLibrerias();
                    tlNewVersion = true;
                    Functions._SaveLog(Params._LogFile, "Se ha actualizado el terminal", false, true, eTiposAviso.SinAviso);
                }
                catch (Exception _ex)
                {
                    Functions._SaveLog(Params._LogFile, "Se ha producido un error al actualizar el terminal (" + _ex.Message + ").", false, true, eTiposAviso.Aviso);
                    tlNewVersion = false;
                }
            }
            return tlNewVersion;
        }

        private void GetVersion()
        {
            string tcVersion = GetVersionFile();
            // The comparison trims and ignores case, so "1.0" and " 1.0 " count as the same
            // version. An empty current version always takes the no-update branch.
            if (!string.IsNullOrWhiteSpace(tcVersion) && (_Version.ToLower().Trim() != tcVersion.ToLower().Trim()))
            {
                Functions._SaveLog(Params._LogFile, "Actualizado a la versión: " + tcVersion, false, true, eTiposAviso.SinAviso);
                Params._VersionRelease = tcVersion;
            }
            else
            {
                Functions._SaveLog(Params._LogFile, "No se han encontrado actualizaciones.", false, true, eTiposAviso.SinAviso);
            }
        }

        private string GetVersionFile()
        {
            string tcVersion = string.Empty;
            // Builds the path from the server root, the server libraries folder and the executable
            // name. Configurar and GetVersion both use it, so they read the same file.
            string tcPathFile = Path.Combine(Path.Combine(_RutaServidor, Params._ObtenerCarpetaLibreriasServidor("")), Params._FileExe);
            if (File.Exists(tcPathFile))
            {
                tcVersion = Functions._GetFileVersion(tcPathFile);
            }
            return tcVersion;
        }
    }
}
