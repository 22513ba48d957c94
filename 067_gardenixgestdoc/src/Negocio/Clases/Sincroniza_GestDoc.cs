/*
 * Queues document and folder changes as rows in the GESTDOC SINCRO table and replays them against
 * a remote file store through an IFileDialog365 on a BackgroundWorker. Each public call cleans up
 * the names and inserts a row stamped with this instance's _cTs token. It then claims any rows
 * with no token and starts the worker if none is running. The worker reads the whole queue in
 * created order and handles only rows carrying its token. After each remote operation that
 * succeeds it deletes the row and, for files, the local staged copy, then restarts itself until a
 * pass finds the queue empty. _Unload cancels the worker and blanks this token on remaining rows
 * so another instance can claim them. _lWork and _oBackgroundWorker are shared between the calling
 * thread and the worker's event handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;

using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.interficies;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class Sincroniza_GestDoc
    {
        #region Variables
        /// <summary>
        /// Created in ConstructorPrivado for the chosen connection type and the GestionDocumental
        /// kind.
        /// </summary>
        private IFileDialog365 _oFileDialog365;
        private string _cRutaDocumentos;
        private BackgroundWorker _oBackgroundWorker;
        /// <summary>
        /// Set while a worker cycle is active. It keeps SincronizarAsync from starting a second
        /// worker, and it is cleared when a pass finds no rows.
        /// </summary>
        private bool _lWork;
        /// <summary>
        /// The token written into the ts column. Rows with a different token belong to another
        /// instance and are skipped unless RevisarTimeStamp takes them over.
        /// </summary>
        private string _cTs = String.Empty;
        /// <summary>
        /// The remote base path, overwritten by every public call. The worker reads it when it
        /// builds paths, so queued rows use the latest value.
        /// </summary>
        private string _cRutaDocsOneDrive = String.Empty;
        private string _cGrupo = String.Empty;
        private TipoConexion _oTipoConexionServicio = TipoConexion.O365;

        protected internal string _Grupo
        {
            get
            {
                return _cGrupo;
            }
        }
        public string _Error_message = String.Empty;

        #endregion Variables
        #region "Constructores"

        public Sincroniza_GestDoc()
        {
            ConstructorPrivado();
        }
        /// <summary>
        /// The type has to be assigned before ConstructorPrivado because the factory call uses it.
        /// </summary>
        public Sincroniza_GestDoc(TipoConexion toTipoConexionServicio)
        {
            _oTipoConexionServicio = toTipoConexionServicio;
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            _oFileDialog365 = EW_GLOBAL.O365Factory._NewFileDialog365(_oTipoConexionServicio, TipoOneDrive.GestionDocumental);
            _cTs = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
            _cRutaDocumentos = FunctionsGestDoc._DirectorioGestDoc("Sincro");
            _cGrupo = FUNCTIONS._Grupo_Actual();
        }
        #endregion
        public TipoConexion _TipoConexionServicio
        {
            get
            {
                return _oTipoConexionServicio;
            }
        }

        /// <summary>
        /// Acts only while a worker is active and not already cancelling. Cancellation is checked
        /// between rows, so an operation already in progress finishes first.
        /// </summary>
        public void _Unload()
        {
            if (_lWork)
            {
                if (!_oBackgroundWorker.CancellationPending)
                {
                    _oBackgroundWorker.CancelAsync();
                    // Blanking the token makes this instance's rows claimable by
                    // SincronizacionesPendientes in any instance.
                    UnloadTimeStamp();
                }
            }
        }
        /// <summary>
        /// tcOldName is stored as nombresinc. tcPathSincronizacion is the folder relative to the
        /// base path and is stored as carpeta.
        /// </summary>
        public void _SincronizarDocumento(eSincronizacionGestDoc teSincronizacionGestDoc, string tcRutaDocsOneDrive, int tnId, string tcGuid, string tcFileName, string tcOldName, string tcFilePathDocumento, string tcPathSincronizacion)
        {
            _cRutaDocsOneDrive = tcRutaDocsOneDrive;
            SincroDocumentoCarpeta(teSincronizacionGestDoc, tnId, tcGuid, tcFileName, tcOldName, tcPathSincronizacion);
        }
        public void _SincronizarCarpeta(eSincronizacionGestDoc teSincronizacionGestDoc, string tcRutaDocsOneDrive, int tnId, string tcGuid, string tcName, string tcOldName, string tcPathSincronizacion)
        {
            _cRutaDocsOneDrive = tcRutaDocsOneDrive;
            SincroDocumentoCarpeta(teSincronizacionGestDoc, tnId, tcGuid, tcName, tcOldName, tcPathSincronizacion);
        }

        #region "Métodos privados"
        /// <summary>
        /// For a document on O365, spaces become underscores: "Mi informe.pdf" becomes
        /// "Mi_informe.pdf". For a folder, dots become spaces with any connection type: "v1.2"
        /// becomes "v1 2". The O365 character cleanup then follows.
        /// </summary>
        private string TratarNombres(bool tlDocumento, string tcName)
        {
            string lcName = tcName;
            if (tlDocumento)
            {
                if (_oTipoConexionServicio == TipoConexion.O365)
                {
                    Regex lrRegex = new Regex("[ ]", RegexOptions.Compiled);
                    lcName = lrRegex.Replace(lcName, "_");
                }
            }
            else
            {
                Regex lrRegex = new Regex("[.]", RegexOptions.Compiled);
                lcName = lrRegex.Replace(lcName, " ");
            }
            if (_oTipoConexionServicio == TipoConexion.O365)
            {
                lcName = TratarNombresRegex(lcName);
            }
            return lcName;
        }
        private string TratarNombresRegex(string tcName)
        {
            string lcName = tcName;
            lcName = FUNCTIONS._Quitar_Acentos(lcName);
            // ñ and Ñ are replaced with n and N after the accent-removal call.
            Regex lrRegexNMin = new Regex("[ñ]", RegexOptions.Compiled);
            Regex lrRegexNMay = new Regex("[Ñ]", RegexOptions.Compiled);
            lcName = lrRegexNMin.Replace(lcName, "n");
            lcName = lrRegexNMay.Replace(lcName, "N");
            return lcName;
        }

        /// <summary>
        /// The steps run in order: record the row, claim unstamped rows, then start the worker. The
        /// insert's result is returned but does not stop the worker from starting.
        /// </summary>
        private bool SincroDocumentoCarpeta(eSincronizacionGestDoc teSincronizacionGestDoc, int tnId, string tcGuid, string tcName, string tcNameSinc = "", string tcCarpeta = "")
        {
            bool lDocumentAux = SincronizamosDocumento(teSincronizacionGestDoc);
            string lcName = TratarNombres(lDocumentAux, tcName);
            string lcNameSinc = TratarNombres(lDocumentAux, tcNameSinc);
            // The relative path is always treated as a folder name, so dots in it become spaces.
            string lcCarpeta = TratarNombres(false, tcCarpeta);
            bool lok = DB.SQLExec("INSERT INTO  " + DB.SQLDatabase("GESTDOC", "SINCRO") + " (id, tipo, nombre, nombresinc, carpeta, guid_id, ts) VALUES(" + DB.SQLString(tnId, 0) + "," + DB.SQLString((int)teSincronizacionGestDoc, 0) + "," + DB.SQLString(lcName, 0) + "," + DB.SQLString(lcNameSinc, 0) + "," + DB.SQLString(lcCarpeta, 0) + "," + DB.SQLString(tcGuid, 0) + "," + DB.SQLString(_cTs, 0) + ")");
            SincronizacionesPendientes();
            SincronizarAsync();
            return lok;
        }
        private void UnloadTimeStamp()
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "SINCRO") + " SET ts = " + DB.SQLString(String.Empty, 0) + " WHERE ts = " + DB.SQLString(_cTs, 0));
        }

        /// <summary>
        /// Claims only when the query succeeds and the first row's id is above zero. The UPDATE
        /// then stamps every blank row with this token.
        /// </summary>
        private void SincronizacionesPendientes()
        {
            DataTable ldtPendientes = new DataTable();
            if (DB.SQLExec("SELECT s.id, s.ts " + " FROM " + DB.SQLDatabase("GESTDOC", "SINCRO") + " s " + " WHERE s.ts = " + DB.SQLString(String.Empty, 0), ref ldtPendientes) && ldtPendientes.Rows.Count > 0 && Convert.ToInt32(ldtPendientes.Rows[0]["id"]) > 0)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "SINCRO") + " SET ts = " + DB.SQLString(_cTs, 0) + " WHERE ts = " + DB.SQLString(String.Empty, 0));
            }
        }

        /// <summary>
        /// An empty queue or a failed query clears _lWork, which ends the restart loop in
        /// _RunWorkerCompleted.
        /// </summary>
        private bool Sincronizar()
        {
            bool lok;
            DataTable ldtSincronizar = new DataTable();
            lok = DB.SQLExec("SELECT s.id, s.tipo, s.nombre, s.nombresinc, s.carpeta, s.guid_id, s.created, s.modified, s.ts " + " FROM " + DB.SQLDatabase("GESTDOC", "SINCRO") + " s "
                + " LEFT JOIN " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") + " d_c ON d_c.id = s.id AND (s.tipo = 1 OR s.tipo = 2)"
                + " LEFT JOIN " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " c ON c.id = s.id AND (s.tipo = 11 OR s.tipo = 12) " + " ORDER BY s.created ", ref ldtSincronizar);
            if (lok && ldtSincronizar.Rows.Count > 0)
            {
                lok = SincronizarDocumentosCarpetas(ldtSincronizar);
            }
            else
            {
                if (_lWork)
                {
                    _lWork = false;
                }
            }
            return lok;
        }
        /// <summary>
        /// Only UploadFile, DeleteFile and RenameFile count as documents. Every other kind is
        /// handled as a folder both for naming and for staging.
        /// </summary>
        private bool SincronizamosDocumento(eSincronizacionGestDoc teSincroGestDoc)
        {
            return teSincroGestDoc == eSincronizacionGestDoc.UploadFile || teSincroGestDoc == eSincronizacionGestDoc.DeleteFile || teSincroGestDoc == eSincronizacionGestDoc.RenameFile;
        }
        /// <summary>
        /// Reads the current group at call time rather than _cGrupo. The result names the local
        /// staging folder and is also the first segment of every remote relative path.
        /// </summary>
        private string GrupoDocs()
        {
            return "Docs" + FUNCTIONS._Grupo_Actual();
        }
        private string RutaDocsOneDrive()
        {
            return _cRutaDocsOneDrive;
        }
        /// <summary>
        /// A row whose modified value is more than five minutes old is taken over: it gets this
        /// token and the current time, both in the table and in the in-memory row. A row modified
        /// six minutes ago is taken, one modified four minutes ago is not. The method returns true
        /// in every case.
        /// </summary>
        private bool RevisarTimeStamp(DataRow tdrDocumento)
        {
            bool lok = true;
            DateTime ldModified = Convert.ToDateTime(tdrDocumento["modified"]);
            DateTime ldAhora = DateTime.Now;
            TimeSpan lTiempo = DateTime.Now.Subtract(ldModified);
            if (lTiempo.TotalMinutes > 5)
            {
                int lnId = Convert.ToInt32(tdrDocumento["id"]);
                int lnTipo = Convert.ToInt32(tdrDocumento["tipo"]);
                string lcGuid_id = Convert.ToString(tdrDocumento["guid_id"]);
                if (DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "SINCRO") + " SET modified = " + DB.SQLString(ldAhora, 0) + ", ts = " + DB.SQLString(_cTs, 0) + " WHERE id = " + DB.SQLString(lnId, 0) + " AND tipo =  " + DB.SQLString(lnTipo, 0) + " AND guid_id = " + DB.SQLString(lcGuid_id, 0)))
                {
                    tdrDocumento["modified"] = ldAhora;
                    tdrDocumento["ts"] = _cTs;
                }
            }
            return lok;
        }
        private bool SincronizarDocumentosCarpetas(DataTable tdtSincronizar)
        {
            string lcSincroFolderLocal = GrupoDocs();
            string lcFilePathSincroLocal = System.IO.Path.Combine(FunctionsGestDoc._DirectorioGestDoc("Sincro"), lcSincroFolderLocal);
            string lcFilePathDelete = "";
            string lcNombre;
            string lcNombreSinc;
            string lcCarpeta;
            string lcPathSincronizacion = "";

            int lnId;
            string lcGuid_id;
            string lcTsCompara;
            bool lDocument = true;

            int lnTipoSincroGestDoc;
            eSincronizacionGestDoc leSincroGestDoc;
            bool lDocumentoAux = false;
            foreach (DataRow ldrSincro in tdtSincronizar.Rows)
            {
                // Cancellation is checked before each row and ends the pass with true.
                if (_oBackgroundWorker.CancellationPending)
                {
                    return true;
                }
                // The method returns the outcome of the last row it handled, or false when no row
                // was handled.
                lDocument = false;
                RevisarTimeStamp(ldrSincro);
                lcTsCompara = Convert.ToString(ldrSincro["ts"]).Trim();
                lnTipoSincroGestDoc = Convert.ToInt32(ldrSincro["tipo"]);
                leSincroGestDoc = (eSincronizacionGestDoc)Enum.Parse(typeof(eSincronizacionGestDoc), Convert.ToString(lnTipoSincroGestDoc));
                lDocumentoAux = SincronizamosDocumento(leSincroGestDoc);
                // A row with another token is skipped, except a RenameFolder row, which ends the
                // whole pass. Rows after it in created order then wait for a later pass.
                if (lcTsCompara != _cTs)
                {
                    if (leSincroGestDoc != eSincronizacionGestDoc.RenameFolder)
                    {
                        continue;
                    }
                    break;
                }

                lnId = Convert.ToInt32(ldrSincro["id"]);
                lcNombre = Convert.ToString(ldrSincro["nombre"]).Trim();
                lcNombreSinc = Convert.ToString(ldrSincro["nombresinc"]).Trim();
                lcCarpeta = Convert.ToString(ldrSincro["carpeta"]).Trim();
                if (lDocumentoAux)
                {
                    // The staged local copy is named by id and upper-cased extension: id 42 with
                    // "Informe.pdf" gives "42.PDF" in the Sincro Docs-group folder.
                    lcFilePathDelete = System.IO.Path.Combine(lcFilePathSincroLocal, Convert.ToString(lnId) + "." + System.IO.Path.GetExtension(lcNombre).Replace(".", "").ToUpper());
                    lcPathSincronizacion = System.IO.Path.Combine(lcSincroFolderLocal, lcCarpeta);
                }
                else
                {
                    lcPathSincronizacion = System.IO.Path.Combine(lcSincroFolderLocal, lcCarpeta);
                }
                switch (leSincroGestDoc)
                {
                    case eSincronizacionGestDoc.UploadFile:
                        lDocument = UploadFile(lnId, lcNombre, lcFilePathDelete, lcPathSincronizacion);
                        break;
                    case eSincronizacionGestDoc.RenameFile:
                        lDocument = RenameFile(lnId, lcNombre, lcNombreSinc, lcFilePathDelete, lcPathSincronizacion);
                        break;
                    case eSincronizacionGestDoc.DeleteFile:
                        lDocument = DeleteFile(lnId, lcNombre, lcPathSincronizacion);
                        break;
                    case eSincronizacionGestDoc.UploadFolder:
                        lDocument = UploadFolder(lnId, lcNombre, lcPathSincronizacion);
                        break;
                    case eSincronizacionGestDoc.RenameFolder:
                        lDocument = RenameFolder(lnId, lcNombre, lcNombreSinc, lcPathSincronizacion);
                        break;
                    case eSincronizacionGestDoc.DeleteFolder:
                        lDocument = DeleteFolder(lnId, lcNombre, lcPathSincronizacion);
                        break;
                    default:
                        break;
                }
                // Only a successful operation removes its queue row and staged file. A failed row
                // stays in the queue, keeps _lWork set, and is tried again on the pass that
                // follows.
                if (lDocument)
                {
                    DeleteSincro(lnId, lnTipoSincroGestDoc, Convert.ToString(ldrSincro["guid_id"]));
                    DeleteFileSincro(leSincroGestDoc, lcFilePathDelete);
                }
            }
            return lDocument;
        }

        /// <summary>
        /// Folder operations never delete a local file, even though lcFilePathDelete may still hold
        /// a path from an earlier file row.
        /// </summary>
        private void DeleteFileSincro(eSincronizacionGestDoc leSincronizacionGestDoc, string tcFilePathSincroLocal)
        {
            if (SincronizamosDocumento(leSincronizacionGestDoc))
            {
                DeleteFileSincro(tcFilePathSincroLocal);
            }
        }

        /// <summary>
        /// Joins the current remote base with the relative path, then normalizes separators through
        /// _DirectorySeparatorChar.
        /// </summary>
        private string PathSincronizacion(string tcPathSincronizacion)
        {
            return FunctionsGestDoc._DirectorySeparatorChar(System.IO.Path.Combine(RutaDocsOneDrive(), tcPathSincronizacion));
        }


        /// <summary>
        /// Rows are matched by id, tipo and guid_id. It returns true whatever the DELETE does.
        /// </summary>
        private bool DeleteSincro(int tnId, int tnTipo, string tcGuid_id)
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTDOC", "SINCRO") + " WHERE id = " + DB.SQLString(tnId, 0) + " AND tipo =  " + DB.SQLString(tnTipo, 0) + " AND guid_id = " + DB.SQLString(tcGuid_id, 0));
            return true;
        }

        /// <summary>
        /// A file that is already missing counts as success. An exception stores its message in
        /// _Error_message when tlShowError is set and returns false.
        /// </summary>
        private bool DeleteFileSincro(string tcFilePathDelete, bool tlShowError = true)
        {
            try
            {
                if (System.IO.File.Exists(tcFilePathDelete))
                {
                    System.IO.File.Delete(tcFilePathDelete);
                }
            }
            catch (Exception ex)
            {
                if (tlShowError)
                {
                    _Error_message = "Se ha producido un error al borrar el fichero " + Environment.NewLine + ex.Message;
                }
                return false;
            }
            return true;
        }

        private void SincronizarAsync()
        {
            // A new BackgroundWorker is created for each cycle, with cancellation enabled and
            // progress reporting off.
            if (!_lWork)
            {
                _lWork = true;
                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = true;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += _ExecuteRunWorker;
                _oBackgroundWorker.RunWorkerCompleted += _RunWorkerCompleted;
                _oBackgroundWorker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Exceptions are logged and swallowed, so e.Error stays null and the completed handler
        /// restarts unless the worker was cancelled.
        /// </summary>
        private void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                Sincronizar();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            e.Cancel = ((BackgroundWorker)sender).CancellationPending;
        }
        /// <summary>
        /// Clearing _lWork just before calling SincronizarAsync lets it pass its guard and start
        /// the next cycle. The chain stops once Sincronizar clears _lWork on an empty queue.
        /// </summary>
        private void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && _lWork)
            {
                _lWork = false;
                SincronizarAsync();
            }
        }

        /// <summary>
        /// Makes sure the remote folder exists first, then uploads the staged local file to base,
        /// relative path and file name.
        /// </summary>
        private bool UploadFile(int tnId, string tcFileName, string tcFilePathDocumentoUpload, string tcPathSincronizacion)
        {
            bool lok = true;
            string lcPathSincronizacion = PathSincronizacion(tcPathSincronizacion);
            lok = UploadFolder(lcPathSincronizacion);
            if (lok)
            {
                string lcFilePathDocumentoUpload = System.IO.Path.Combine(lcPathSincronizacion, tcFileName);
                lok = _oFileDialog365._UploadFile(tcFilePathDocumentoUpload, lcFilePathDocumentoUpload);
            }
            return lok;
        }

        /// <summary>
        /// Deletes the old remote name, then uploads under the new one. The upload is skipped if
        /// the delete fails.
        /// </summary>
        private bool RenameFile(int tnId, string tcNewName, string tcOldName, string tcFilePathSincroLocal, string tcPathSincronizacion)
        {
            return DeleteFile(tnId, tcOldName, tcPathSincronizacion) && UploadFile(tnId, tcNewName, tcFilePathSincroLocal, tcPathSincronizacion);
        }

        /// <summary>
        /// Success means the file is absent afterwards, judged by a second existence check rather
        /// than the delete's own result. A file that was never there also counts as success.
        /// </summary>
        private bool DeleteFile(int tnId, string tcFileName, string tcPathSincronizacion)
        {
            bool lok;
            string lcFilePathDocumentoDelete = System.IO.Path.Combine(PathSincronizacion(tcPathSincronizacion), tcFileName);
            if (_oFileDialog365._FileExist(lcFilePathDocumentoDelete))
            {
                lok = _oFileDialog365._DeleteFile(lcFilePathDocumentoDelete);
                lok = !_oFileDialog365._FileExist(lcFilePathDocumentoDelete);
            }
            else
            {
                lok = true;
            }
            return lok;
        }
        private bool UploadFolder(int tnId, string tcFolder, string tcPathSincronizacion)
        {
            string lcPathSincronizacionNew = System.IO.Path.Combine(tcPathSincronizacion, tcFolder);
            lcPathSincronizacionNew = PathSincronizacion(lcPathSincronizacionNew);
            return UploadFolder(lcPathSincronizacionNew);
        }

        /// <summary>
        /// Creates the folder only when it is missing, and judges success by a second existence
        /// check.
        /// </summary>
        private bool UploadFolder(string tcFolderUpload)
        {
            bool lok = true;
            if (!_oFileDialog365._DirectoryExists(tcFolderUpload))
            {
                lok = _oFileDialog365._CreateFolder(tcFolderUpload);
                lok = _oFileDialog365._DirectoryExists(tcFolderUpload);
            }
            return lok;
        }

        /// <summary>
        /// If the new folder already exists, the old one is deleted instead of renamed. Success
        /// means the new folder exists, and when it does not, the new folder is created as a
        /// fallback. _RenameFolder receives only the new name, not a full path.
        /// </summary>
        private bool RenameFolder(int tnId, string tcNewFolderName, string tcOldFolderName, string tcPathSincronizacion)
        {
            bool lok = true;
            string lcOldFolder = FunctionsGestDoc._DirectorySeparatorChar(System.IO.Path.Combine(tcPathSincronizacion, tcOldFolderName));
            lcOldFolder = PathSincronizacion(lcOldFolder);
            string lcNewFolder = FunctionsGestDoc._DirectorySeparatorChar(System.IO.Path.Combine(tcPathSincronizacion, tcNewFolderName));
            lcNewFolder = PathSincronizacion(lcNewFolder);
            lok = _oFileDialog365._DirectoryExists(lcOldFolder);
            if (lok)
            {
                if (_oFileDialog365._DirectoryExists(lcNewFolder))
                {
                    _oFileDialog365._DeleteFolder(lcOldFolder);
                }
                else
                {
                    _oFileDialog365._RenameFolder(lcOldFolder, tcNewFolderName);
                }
                lok = _oFileDialog365._DirectoryExists(lcNewFolder);
            }
            if (!lok)
            {
                lok = UploadFolder(lcNewFolder);
                lok = _oFileDialog365._DirectoryExists(lcNewFolder);
            }
            return lok;
        }

        /// <summary>
        /// A folder that is already missing counts as success.
        /// </summary>
        private bool DeleteFolder(int tnId, string tcFolderDelete, string tcPathSincronizacion)
        {
            bool lok = true;
            string lcFolderDelete = System.IO.Path.Combine(tcPathSincronizacion, tcFolderDelete);
            lcFolderDelete = PathSincronizacion(lcFolderDelete);
            if (_oFileDialog365._DirectoryExists(lcFolderDelete))
            {
                lok = _oFileDialog365._DeleteFolder(lcFolderDelete);
                lok = !_oFileDialog365._DirectoryExists(lcFolderDelete);
            }
            return lok;
        }

        #endregion
    }
}
