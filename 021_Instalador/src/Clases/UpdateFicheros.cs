/*
 * Brings a destination installation up to date from an origin folder, using a JSON manifest of
 * files and the ACTFILES table, which holds one set of rows per group. Copiar loads the manifest
 * and filters and expands it by addon and destination. It left-joins the result to the stored rows
 * to pick new, changed or missing files, copies them, then writes the successful ones back to the
 * table. CopiarCarpeta instead mirrors the whole origin tree without the manifest or the table.
 * Progress, completion and errors reach the caller only through events, and per-file copy failures
 * build up in _Incidencias.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Data.SqlTypes;
using System.Text;
using static Instalador.Clases.Functions;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Data.Common;

namespace Instalador.Clases
{
    /// <summary>
    /// One instance serves one run. _Incidencias only ever grows, and the addon list is fixed once
    /// construction ends.
    /// </summary>
    public class UpdateFicheros
    {
        /// <summary>
        /// Root folders: manifest origins are resolved under _cRutaOrigen, and destination folders
        /// under _cRutaDestino.
        /// </summary>
        private string _cRutaOrigen;
        private string _cRutaDestino;
        private string _cPathFileJSON;
        /// <summary>
        /// Group key written to the COMUNES column; ConstructorPrivado always makes it upper-case
        /// and starting with COMU.
        /// </summary>
        private string _cGrupoPrincipal;
        /// <summary>
        /// Addon names that TratarDatos filters manifest rows by. They come from the caller or from
        /// the destination's modulos folder.
        /// </summary>
        private List<string> _lstAddons = null;
        /// <summary>
        /// Total deletes the group's stored rows before comparing, so every manifest file is
        /// copied; any other value compares checksums.
        /// </summary>
        private TipoActualizacion _TipoActualizacion = TipoActualizacion.Total;
        // Si se pone a True, solo se incluyen los ficheros de los addons de la lista. Si se pone a False, se incluyen también los ficheros sin addon.
        private bool _IncluirSoloAddon = false;

        /// <summary>
        /// Raised once at the start of a run, before the folders are checked.
        /// </summary>
        public delegate void Delegar_ProcesoStart();
        public event Delegar_ProcesoStart _ProcesoStart;

        /// <summary>
        /// Raised after each file with its origin path and the percentage of files handled so far.
        /// </summary>
        public delegate void Delegar_ProcesoNext(string tcRutaFichero, int tnPorcentaje);
        public event Delegar_ProcesoNext _ProcesoNext;

        /// <summary>
        /// Raised only when a run ends without an exception, so it never follows an aborting
        /// _ProcesoError.
        /// </summary>
        public delegate void Delegar_ProcesoEnd();
        public event Delegar_ProcesoEnd _ProcesoEnd;

        /// <summary>
        /// Carries the exception that aborted a run; CheckResult and UpdateSageSYS also raise it
        /// for failures that do not abort the run.
        /// </summary>
        public delegate void Delegar_ProcesoError(System.Exception toEx);
        public event Delegar_ProcesoError _ProcesoError;

        public delegate void Delegar_Progreso(ProgresoEventArgs progreso);
        public event Delegar_Progreso _Progreso;

        /// <summary>
        /// Filled by _CopyFile with one entry per failed copy; copying continues after each
        /// failure.
        /// </summary>
        private List<Incidencia> _oIncidencias = new List<Incidencia>();

        /// <summary>
        /// Lower-case file names that _CopyFile leaves untouched when they already exist at the
        /// destination.
        /// </summary>
        private List<string> _lstFicherosNoCopiar = new List<string>();

        public List<Incidencia> _Incidencias { get { return _oIncidencias; } }

        /// <summary>
        /// Without an addon list, the addons are read from the subfolders of the destination's
        /// modulos folder.
        /// </summary>
        public UpdateFicheros(string tcPathOrigen, string tcPathDestino, string tcPathFicheroJSON, string tcGrupoPrincipal, TipoActualizacion tlTipoActualizacion)
        {
            ConstructorPrivado(tcPathOrigen, tcPathDestino, tcPathFicheroJSON, tcGrupoPrincipal, tlTipoActualizacion, null);
        }

        public UpdateFicheros(string tcPathOrigen, string tcPathDestino, string tcPathFicheroJSON, string tcGrupoPrincipal, TipoActualizacion tlTipoActualizacion, List<string> tlsAddons)
        {
            ConstructorPrivado(tcPathOrigen, tcPathDestino, tcPathFicheroJSON, tcGrupoPrincipal, tlTipoActualizacion, tlsAddons);
        }

        public UpdateFicheros(string tcPathOrigen, string tcPathDestino, string tcPathFicheroJSON, string tcGrupoPrincipal, TipoActualizacion tlTipoActualizacion, List<string> tlsAddons, bool tlIncluirSoloAddon)
        {
            ConstructorPrivado(tcPathOrigen, tcPathDestino, tcPathFicheroJSON, tcGrupoPrincipal, tlTipoActualizacion, tlsAddons, tlIncluirSoloAddon);
        }

        /// <summary>
        /// A non-empty addon list is kept as given; a null or empty one falls back to
        /// GetListAddons, which needs _cRutaDestino assigned first.
        /// </summary>
        private void ConstructorPrivado(string tcPathOrigen, string tcPathDestino, string tcPathFicheroJSON, string tcGrupoPrincipal, TipoActualizacion tlTipoActualizacion, List<string> tlsAddons, bool tlIncluirSoloAddon = false)
        {
            _cRutaOrigen = tcPathOrigen;
            _cRutaDestino = tcPathDestino;
            // The prefix check is case-sensitive: "ab" becomes "COMUab" and then "COMUAB", while
            // "comux" becomes "COMUcomux" and then "COMUCOMUX".
            _cGrupoPrincipal = tcGrupoPrincipal.StartsWith("COMU") ? tcGrupoPrincipal : string.Format("COMU{0}", tcGrupoPrincipal);
            _cGrupoPrincipal = _cGrupoPrincipal.ToUpper();
            _cPathFileJSON = tcPathFicheroJSON;
            _TipoActualizacion = tlTipoActualizacion;
            _IncluirSoloAddon = tlIncluirSoloAddon;
            if (tlsAddons != null && tlsAddons.Any())
            {
                _lstAddons = tlsAddons;
                return;
            }
            GetListAddons();
        }

        /// <summary>
        /// _Copiar and _CopiarCarpeta are the public entry points; both return false whenever the
        /// run aborts with an exception.
        /// </summary>
        public bool _Copiar()
        {
            return Copiar();
        }

        public bool _CopiarCarpeta()
        {
            return CopiarCarpeta();
        }

        /// <summary>
        /// Returns true when there was nothing to copy or when CheckResult finds no critical
        /// failure, and false on any exception.
        /// </summary>
        private bool Copiar()
        {
            int lnOrden = 1;
            int lnPorcentaje = 0;
            string lcRutaOri, lcRutaDest;
            bool lOriPath, lDestPath, llReturn = true;

            try
            {
                _ProcesoStart?.Invoke();
                lOriPath = Directory.Exists(_cRutaOrigen);
                lDestPath = Directory.Exists(_cRutaDestino);

                if (lOriPath & lDestPath)
                {
                    // May throw when the manifest is missing; the catch below then ends the run
                    // through _ProcesoError.
                    List<ActionFiles> lstActionByFiles = _GetActions();
                    if (lstActionByFiles.Count > 0)
                    {
                        foreach (ActionFiles loAction in lstActionByFiles)
                        {
                            lcRutaOri = RutaFichero(_cRutaOrigen, loAction._FileOri._Origen, loAction._FileOri._Archivo);
                            lcRutaDest = RutaFichero(_cRutaDestino, loAction._FileOri._RutaDestino, loAction._FileOri._Archivo);
                            // Decimal division avoids integer truncation: file 3 of 4 gives 75,
                            // and file 1 of 8 gives 12.5, which Convert.ToInt32 rounds to the even
                            // value 12.
                            lnPorcentaje = Convert.ToInt32((decimal.Divide(lnOrden++, lstActionByFiles.Count) * 100));
                            NotificarProgreso("Copiar fichero: " + lcRutaOri + " en " + lcRutaDest);
                            // _Result records this copy only; CopiaLibreriaTerm may still turn it
                            // false.
                            loAction._Result = _CopyFile(lcRutaOri, lcRutaDest);
                            //Hay que tratar el caso de copiar en la carpeta de librerias del Callevan(Modo Actulaizador Addon).
                            CopiaLibreriaTerm(lcRutaOri, loAction);
                            _ProcesoNext?.Invoke(lcRutaOri, lnPorcentaje);
                        }
                        NotificarProgreso("Actualizando información de los ficheros...");
                        // Runs after all copies, so only files actually copied are recorded. A
                        // table failure is reported by event but does not change the return value.
                        UpdateSageSYS(lstActionByFiles);

                        llReturn = CheckResult(lstActionByFiles);
                    }
                }
                else
                {
                    string lcErrorPath;

                    // The message names whichever folder is missing. The exception is caught below
                    // and delivered through _ProcesoError.
                    if (!lOriPath && !lDestPath)
                    {
                        lcErrorPath = string.Format("Los paths de origen y destino son incorrectos.", _cRutaOrigen, _cRutaDestino);
                    }
                    else
                    {
                        lcErrorPath = string.Format("El path de {0} ({1}) es incorrecto.", (lOriPath) ? "destino" : "origen", (lOriPath) ? _cRutaDestino : _cRutaOrigen);
                    }

                    throw new Exception(string.Format("No se puede iniciar el proceso. {0}", lcErrorPath));
                }
                _ProcesoEnd?.Invoke();
            }
            catch (Exception ex)
            {
                _ProcesoError?.Invoke(ex);
                return false;
            }

            return llReturn;
        }

        /// <summary>
        /// Acts only in Addon mode, and only for rows whose destination is exactly \librerias
        /// (case-sensitive). It copies the same origin file into the terminal library folders and
        /// ANDs each result into _Result, so a failed extra copy marks the whole action as failed.
        /// </summary>
        private void CopiaLibreriaTerm(string lcOri, ActionFiles loAction)
        {
            // /librerias en modo Addon va a la carpeta local del sage: librerias y además la carpeta de librerías del Callevan
            if (Params._Modo == OpcionInstal.Addon && loAction._FileOri._RutaDestino == "\\librerias")
            {
                string lcRutaDest = Path.Combine(Params._Rutaterminal, "librerias", loAction._FileOri._Archivo);

                NotificarProgreso("Copiar fichero a terminal: " + lcOri + " en " + lcRutaDest);

                loAction._Result &= _CopyFile(lcOri, Path.Combine(Params._Rutaterminal, "librerias", lcRutaDest));

                // The second extra copy goes to the folder named by Params._CarpetaLibrerias under
                // Params._Rutaterminal.
                lcRutaDest = Path.Combine(Params._Rutaterminal, Params._CarpetaLibrerias, loAction._FileOri._Archivo);

                NotificarProgreso("Copiar fichero a terminal: " + lcOri + " en " + lcRutaDest);

                loAction._Result &= _CopyFile(lcOri, lcRutaDest);
            }
        }

        /// <summary>
        /// Copies every file in the origin tree, with no manifest, table or addon filter. The
        /// result stays true unless an exception escapes, and per-file failures show only in
        /// _Incidencias.
        /// </summary>
        private bool CopiarCarpeta()
        {
            int lnOrden = 1;
            int lnPorcentaje = 0;
            string lcRutaOri, lcRutaDest;
            bool lOriPath, lDestPath, llReturn = true;

            try
            {
                _ProcesoStart?.Invoke();
                lOriPath = Directory.Exists(_cRutaOrigen);
                lDestPath = Directory.Exists(_cRutaDestino);

                if (lOriPath & lDestPath)
                {
                    // An unreadable origin tree gives an empty array, so the run ends with nothing
                    // copied.
                    FileInfo[] laFIles = GetFilesCarpeta();
                    if (laFIles.Count() > 0)
                    {
                        foreach (FileInfo fileInfo in laFIles)
                        {
                            lcRutaOri = fileInfo.FullName;
                            // The whole path is lower-cased: with origin C:\Src and destination
                            // C:\Dst, the file C:\Src\A\B.TXT goes to c:\dst\a\b.txt.
                            lcRutaDest = fileInfo.FullName.ToLower().Replace(_cRutaOrigen.ToLower(), _cRutaDestino.ToLower());
                            lnPorcentaje = Convert.ToInt32((decimal.Divide(lnOrden++, laFIles.Count()) * 100));
                            NotificarProgreso("Copiar fichero: " + lcRutaOri + " en " + lcRutaDest);
                            _CopyFile(lcRutaOri, lcRutaDest);
                            _ProcesoNext?.Invoke(lcRutaOri, lnPorcentaje);
                        }
                    }
                }
                else
                {
                    string lcErrorPath;

                    if (!lOriPath && !lDestPath)
                    {
                        lcErrorPath = string.Format("Los paths de origen y destino son incorrectos.", _cRutaOrigen, _cRutaDestino);
                    }
                    else
                    {
                        lcErrorPath = string.Format("El path de {0} ({1}) es incorrecto.", (lOriPath) ? "destino" : "origen", (lOriPath) ? _cRutaDestino: _cRutaOrigen);
                    }

                    throw new Exception(string.Format("No se puede iniciar el proceso. {0}", lcErrorPath));
                }
                _ProcesoEnd?.Invoke();
            }
            catch (Exception ex)
            {
                _ProcesoError?.Invoke(ex);
                return false;
            }

            return llReturn;
        }

        /// <summary>
        /// The leading backslash is removed because Path.Combine drops everything before a rooted
        /// part: ("C:\Sage", "\librerias", "x.dll") gives C:\Sage\librerias\x.dll. A null folder
        /// yields C:\Sage\x.dll.
        /// </summary>
        private string RutaFichero(string tcRuta, string tcCarpeta, string tcFichero)
        {
            string lcRuta = string.Empty;
            tcCarpeta = tcCarpeta == null ? "" : tcCarpeta;
            tcCarpeta = tcCarpeta.StartsWith("\\") ? tcCarpeta.Substring(1) : tcCarpeta;
            return Path.Combine(tcRuta, tcCarpeta, tcFichero);
        }

        /// <summary>
        /// Returns false instead of throwing, so one failed file never stops the loops that call
        /// it.
        /// </summary>
        private bool _CopyFile(string tcPathOri, string tcPathDest)
        {
            bool lCopiar = true;

            try
            {
                if (File.Exists(tcPathOri))
                {
                    FileInfo lInfoFile = new FileInfo(tcPathDest);
                    if (lInfoFile.Exists)
                    {
                        // The read-only flag is cleared first so that the overwriting File.Copy
                        // can replace the file.
                        ChangeFileAttributes(lInfoFile);
                        lCopiar = !_lstFicherosNoCopiar.Contains(lInfoFile.Name.ToLower());
                    }
                    else
                    {
                        // A missing destination folder is created, including any missing parents.
                        if (!lInfoFile.Directory.Exists) Directory.CreateDirectory(lInfoFile.Directory.FullName);
                    }

                    if (lCopiar)
                    {
                        File.Copy(tcPathOri, tcPathDest, true);
                    }
                }
                else
                {
                    // A missing origin file is handled like any other copy failure: it is logged
                    // as an incident and false is returned.
                    throw new Exception(string.Format("El fichero de origen ({0}) no existe.", tcPathOri));
                }
            }
            catch (Exception ex)
            {
                string lcError = string.Format("Se ha producido un error al copiar {0}->{1}: {2}", tcPathOri, tcPathDest, ex.Message);
                NotificarProgreso("(ERROR) " + lcError);
                _Incidencias.Add(new Incidencia(lcError));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true; it only clears the read-only flag of an existing file.
        /// </summary>
        private bool ChangeFileAttributes(FileInfo pathFile)
        {
            if (pathFile.Exists)
            {
                if (pathFile.IsReadOnly)
                {
                    pathFile.IsReadOnly = false;
                }
            }

            return true;
        }
        protected internal void NotificarProgreso(string tcProgreso)
        {
            _Progreso?.Invoke(new ProgresoEventArgs(tcProgreso));
        }

        /// <summary>
        /// Throws when the path is empty or the file is absent. Otherwise the whole file is read as
        /// a list and normalized by TratarDatos before the comparison.
        /// </summary>
        private List<ProcesFileInfo> _GetJSONFile(string tcPathFileJSON)
        {
            List<ProcesFileInfo> lstProcesFileInfo = new List<ProcesFileInfo>();

            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();

            if (!string.IsNullOrEmpty(tcPathFileJSON) && File.Exists(tcPathFileJSON))
            {
                lstProcesFileInfo = javaScriptSerializer.Deserialize<List<ProcesFileInfo>>(File.ReadAllText(tcPathFileJSON));
            }
            else
            {
                throw new Exception(string.Format("El fichero {0} no existe.", tcPathFileJSON));
            }

            TratarDatos(ref lstProcesFileInfo);

            return lstProcesFileInfo;
        }

        /// <summary>
        /// Changes the list in place through ref: it filters by addon, rebuilds each row around its
        /// first destination, then adds rows for extra destinations and for addon form prgs.
        /// </summary>
        private void TratarDatos(ref List<ProcesFileInfo> toListFiles)
        {
            if (_lstAddons != null && _lstAddons.Any())
            {
                // Only rows whose addon is in the list. Contains compares exactly, and names from
                // GetListAddons are lower-case.
                if (_IncluirSoloAddon)
                {
                    toListFiles = toListFiles.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a._Addon) && _lstAddons.Contains(a._Addon)).ToList();
                }
                else
                {
                    // Rows without an addon, plus rows whose addon is in the list.
                    toListFiles = toListFiles.AsEnumerable().Where(a => string.IsNullOrWhiteSpace(a._Addon) || _lstAddons.Contains(a._Addon)).ToList();
                }

            }
            /// Organizamos datos - pasar a mayusculas Origen --> Ruta.
            toListFiles = toListFiles.AsEnumerable().Select(loRow => new ProcesFileInfo(loRow._Archivo, loRow._Destino[0], loRow._Origen, loRow._Destino, loRow._CheckSum, loRow._Addon)).ToList();

            // Desglosar aquellos ficheros que tienen más de un destino.
            foreach (ProcesFileInfo loRow in toListFiles.AsEnumerable().Where(a => a._Destino.Count > 1).ToList())
            {
                // Index 0 stays on the original row. For destinations ["\a","\b","\c"], two more
                // rows are added for \b and \c with empty destination lists, so the loop, which
                // runs over a snapshot, never splits them again.
                for (int i = 1; i < loRow._Destino.Count; i++)
                {
                    ProcesFileInfo newRow = new ProcesFileInfo(loRow._Archivo, loRow._Destino[i], loRow._Origen, new List<string>(), loRow._CheckSum, loRow._Addon);
                    toListFiles.Add(newRow);
                }
            }

            // ----Prueba validación de añadir los prg al instalar o actualizar de un addon forms.---
            foreach (ProcesFileInfo loRow in toListFiles.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a._Addon) && a._RutaDestino.Contains("modulos") && a._RutaDestino.Contains("forms")).ToList())
            {
                // Every occurrence of "forms" is replaced, so \modulos\x\forms becomes
                // \modulos\x\prgs; the row keeps the same origin and checksum.
                string lcRutaDestino = loRow._RutaDestino.Replace("forms", "prgs");
                ProcesFileInfo newRow = new ProcesFileInfo(loRow._Archivo, lcRutaDestino, loRow._Origen, new List<string>(), loRow._CheckSum, loRow._Addon);
                toListFiles.Add(newRow);
            }
        }

        /// <summary>
        /// Returns the stored rows for this group. In a Total update it deletes them instead and
        /// returns an empty list, so every manifest file becomes a new action.
        /// </summary>
        private List<ProcesFileInfo> _GetFilesSys()
        {
            DataTable loDataTable = new DataTable();
            List<ProcesFileInfo> lstProcesFileInfo = new List<ProcesFileInfo>();

            // Si se realiza una actualización total se vacía la tabla y se crean registros nuevos.
            if (_TipoActualizacion == TipoActualizacion.Total)
            {
                DB.SQLExec(string.Format("DELETE FROM {0} WHERE UPPER(COMUNES) = {1} ", DB.SQLDatabase("ZALLAVIASYS", "ACTFILES"), DB.SQLString(_cGrupoPrincipal)));
                return lstProcesFileInfo;
            }

            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE UPPER(COMUNES) = {1} ", DB.SQLDatabase("ZALLAVIASYS", "ACTFILES"), DB.SQLString(_cGrupoPrincipal)), ref loDataTable);

            if (loDataTable != null && loDataTable.Rows.Count > 0)
            {
                // Stored rows carry only the trimmed origin (RUTA), file name and checksum, which
                // is all that _GetActions joins and compares on.
                lstProcesFileInfo = (from row in loDataTable.AsEnumerable()
                                     select new ProcesFileInfo()
                                     {
                                         _Origen = Convert.ToString(row["RUTA"]).Trim(),
                                         _Archivo = Convert.ToString(row["ARCHIVO"]).Trim(),
                                         _CheckSum = Convert.ToString(row["CHECKSUM"]).Trim()
                                     }).ToList();
            }
        
            return lstProcesFileInfo;
        }

        /// <summary>
        /// Left-joins the manifest to the stored rows on origin and file name. It keeps a row when
        /// no stored row matches, when the checksums differ, or when the target file is missing at
        /// its destination.
        /// </summary>
        private List<ActionFiles> _GetActions()
        {
            // The manifest is read before the table, so a missing manifest aborts the run before a
            // Total update deletes the stored rows.
            List<ProcesFileInfo> lstFIleFromFiles = _GetJSONFile(_cPathFileJSON);
            List<ProcesFileInfo> lstFilesFromSys = _GetFilesSys();

            /*Generamos ficheros cargados que no existen, existen y son distintos o no existen..*/
            List<ActionFiles> lstActionByFiles = (from fileOri in lstFIleFromFiles.AsEnumerable()
                                                  join fileDest in lstFilesFromSys.AsEnumerable() on new
                                                  {
                                                      fileOri._Origen,
                                                      fileOri._Archivo
                                                  }
                                                  equals new
                                                  {
                                                      fileDest._Origen,
                                                      fileDest._Archivo
                                                  } into FilesTmpLeft
                                                  from FilesTmp in FilesTmpLeft.DefaultIfEmpty()
                                                  where FilesTmp == null || fileOri._CheckSum != FilesTmp._CheckSum || 
                                                  (FilesTmp != null && !FicheroExiste(RutaFichero(_cRutaDestino, fileOri._RutaDestino, fileOri._Archivo)))
                                                  select
                                            new ActionFiles()
                                            {
                                                _FileOri = fileOri,
                                                _FileDest = FilesTmp
                                            }).ToList();

            // Adds copies of the library actions aimed at the folder configured in
            // Params._CarpetaLibrerias.
            CheckFiles(ref lstActionByFiles);

            return lstActionByFiles;
        }

        /// <summary>
        /// Does nothing when no library folder is configured or the list is empty; the return value
        /// is always true.
        /// </summary>
        private bool CheckFiles (ref List<ActionFiles> toListFileToCopy)
        {
            if (string.IsNullOrWhiteSpace(Params._CarpetaLibrerias))
            { return true; }

            if (toListFileToCopy == null || toListFileToCopy.Count == 0) { return true; }

            foreach (ActionFiles loRow in toListFileToCopy.AsEnumerable().Where(x => x._FileOri._RutaDestino.ToLower().StartsWith("\\librerias")).ToList())
            {
                ProcesFileInfo newRow = new ProcesFileInfo(loRow._FileOri._Archivo, loRow._FileOri._RutaDestino, loRow._FileOri._Origen, new List<string>(), loRow._FileOri._CheckSum, loRow._FileOri._Addon);
                // The path is lower-cased first, so \Librerias\sub becomes \librerias\sub and then
                // Params._CarpetaLibrerias followed by \sub.
                newRow._RutaDestino = newRow._RutaDestino.ToLower().Replace("\\librerias", Params._CarpetaLibrerias);
                // Keeps the same stored row and result, so UpdateSageSYS groups it with the
                // original by origin and file and writes only one statement.
                ActionFiles lofile = new ActionFiles(newRow, loRow._FileDest, loRow._Result); 
                toListFileToCopy.Add(lofile);
            }
            return true;
        }
 
        private bool FicheroExiste(string tcRuta)
        {
            if (!File.Exists(tcRuta))
                return false;
            return true;
        }

        /// <summary>
        /// Addon names are the lower-cased names of the top-level folders under the destination's
        /// modulos folder.
        /// </summary>
        private void GetListAddons()
        {
            _lstAddons = new List<string>();
            string lcPathModulos = Path.Combine(_cRutaDestino, "modulos");
            if (Directory.Exists(lcPathModulos))
            {
                _lstAddons = Directory.GetDirectories(lcPathModulos, "*", SearchOption.TopDirectoryOnly).Select(a => Path.GetFileName(a).Trim().ToLower()).ToList();
            }

            // With no module folders, one fixed entry is added so the list is never empty, which
            // keeps TratarDatos applying its addon filter instead of skipping it.
            if (_lstAddons == null || !_lstAddons.Any())
            {
                _lstAddons = new List<string>();
                _lstAddons.Add("aabbccddxx"); // Valor que no coincide con ningún addon.
            }
        }

        /// <summary>
        /// Only some failures fail the run. Because &amp;&amp; binds tighter than ||, a failure
        /// counts when the origin contains librerias_net, or when the origin contains terminal and
        /// the file is sage50.exe (case-insensitive). Each such failure raises _ProcesoError; all
        /// others remain only in _Incidencias.
        /// </summary>
        private bool CheckResult(List<ActionFiles> toListActions)
        {
            bool llResult = true;

            List<ActionFiles> lstFilesCopyError = toListActions.Where(f => f._Result == false).ToList();
            
            if (lstFilesCopyError != null && lstFilesCopyError.Count == 0 )
                return true;
            
            foreach (ActionFiles lofile in lstFilesCopyError)
            {
                if ((lofile._FileOri._Origen.ToLower().Contains("librerias_net") || lofile._FileOri._Origen.ToLower().Contains("terminal") && 
                    string.Compare(lofile._FileOri._Archivo, "sage50.exe", true) == 0))
                {
                    _ProcesoError?.Invoke(new Exception("No se ha podido copiar el fichero " + Path.Combine(lofile._FileOri._Origen, lofile._FileOri._Archivo) +"."));
                    llResult = false;
                }
            }

            return llResult;
        }

        /// <summary>
        /// Recursive listing of the origin folder; any error during the listing gives an empty
        /// array instead of throwing.
        /// </summary>
        private FileInfo[] GetFilesCarpeta()
        {
            FileInfo[] files = new FileInfo[] { };
            try
            {
                DirectoryInfo directorio = new DirectoryInfo(_cRutaOrigen);
                files = directorio.GetFiles("*", SearchOption.AllDirectories);
            }
            catch (Exception)
            {
            }
            return files; 
        }

        /// <summary>
        /// Writes one SQL statement per successfully copied origin file and runs them all in a
        /// single DB.SQLExec call.
        /// </summary>
        private bool UpdateSageSYS(List<ActionFiles> toListActions)
        {
            bool llResult = true;
            StringBuilder loSql = new StringBuilder();

            // Grouping by origin and file collapses the rows made by TratarDatos and CheckFiles
            // for extra destinations. The first successful row of each group is used, so a file is
            // recorded when any of its copies succeeded.
            List<ActionFiles> lstNewActionFilesGroupBy = (from file in toListActions.AsEnumerable().Where(f => f._Result == true) group file by new { file._FileOri._Origen, file._FileOri._Archivo }
                          into action1 select action1.FirstOrDefault()).ToList();
            if (lstNewActionFilesGroupBy != null && lstNewActionFilesGroupBy.Count > 0)
            {
                lstNewActionFilesGroupBy.ForEach(f => { loSql.Append(f._ToSQL(_cGrupoPrincipal)); });
                // Nothing is executed when no copy succeeded; on failure the message from
                // DB.Error_Message is passed to _ProcesoError.
                llResult = DB.SQLExec(loSql.ToString());
                if (!llResult)
                {
                    _ProcesoError?.Invoke(new Exception("Se ha producido un error al actualizar la tabla ACTFILES (" + DB.Error_Message + ")"));
                }
            }

            return llResult;
        }

        /// <summary>
        /// Pairs a manifest row (_FileOri) with its stored table row (_FileDest, null when there is
        /// none) and the copy result used by CheckResult and UpdateSageSYS.
        /// </summary>
        private class ActionFiles
        {
            public ProcesFileInfo _FileOri;
            public ProcesFileInfo _FileDest;
            public bool _Result;

            private enum Action
            {
                New,
                Modify,
                Remove
            }

            /// <summary>
            /// New when there is no stored row, Modify when both rows exist, and Remove when only
            /// the stored row exists.
            /// </summary>
            private Action _Accion
            {
                get
                {
                    if (_FileDest != null)
                    {
                        if (_FileOri != null)
                        {
                            return Action.Modify;
                        }
                        return Action.Remove;
                    }
                    return Action.New;
                }
            }

            public ActionFiles()
            {
            }

            public ActionFiles(ProcesFileInfo toFileOri, ProcesFileInfo toFileDest, bool tlResult)
            {
                _FileOri = toFileOri;
                _FileDest = toFileDest;
                _Result = tlResult;
            }

            /// <summary>
            /// Builds the statement for this action; values pass through DB.SQLString, and MODIFIED
            /// takes the current time.
            /// </summary>
            public string _ToSQL(string lcGrupo)
            {
                string lcSql = "";
                switch (_Accion)
                {
                    case Action.New:
                        lcSql = string.Format("INSERT INTO {0} (COMUNES, RUTA, ARCHIVO, CHECKSUM, MODIFIED) VALUES ({1}, {2}, {3}, {4}, {5});",
                            DB.SQLDatabase("ZALLAVIASYS", "ACTFILES"), DB.SQLString(lcGrupo), DB.SQLString(_FileOri._Origen), DB.SQLString(_FileOri._Archivo), 
                            DB.SQLString(_FileOri._CheckSum), DB.SQLString (DateTime.Now));
                        break;

                    case Action.Modify:
                        lcSql = string.Format("UPDATE {0} SET CHECKSUM = {2}, MODIFIED = {5} WHERE COMUNES = {1} AND RUTA = {3} AND ARCHIVO = {4}; ",
                                              DB.SQLDatabase("ZALLAVIASYS", "ACTFILES"), DB.SQLString(lcGrupo), DB.SQLString(_FileOri._CheckSum),
                                              DB.SQLString(_FileOri._Origen), DB.SQLString(_FileOri._Archivo), DB.SQLString(DateTime.Now));
                        break;

                    // Deletes by group and stored checksum, not by origin and file name.
                    case Action.Remove:
                        lcSql = string.Format("DELETE FROM {0} WHERE COMUNES = {1} AND CHECKSUM = {2};", DB.SQLDatabase("ZALLAVIASYS", "ACTFILES"), DB.SQLString(lcGrupo), 
                                              DB.SQLString(_FileDest._CheckSum));
                        break;
                }

                // Each statement ends with a semicolon and a newline so that UpdateSageSYS can
                // join them into one batch.
                return lcSql + Environment.NewLine;
            }

        }

    }
}
