/*
 * Manages a document-management folder as both a row in the CARPETAS table and a directory on
 * disk, and keeps the two in step. Loading reads the row and its features. Saving runs Valid,
 * which checks the name and then creates or renames the directory, before Save writes the row.
 * Delete, move, upload and download walk the children recursively by building a Carpeta or
 * Documento for each child row. The name last loaded or saved is held in _cOldCarpeta so later
 * saves can tell a rename from a create. Folder events go to FunctionsGestDoc._SincronizarCarpeta,
 * and a progress bar set through the overloads that take one is stepped as items are processed.
 */
using brinoria.db;
using brinoria.interficies;
using gardenix.gestdoc.Visual.Forms;
using gardenix.gestdoc.Negocio.Interfices;
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Folder entity on top of ObjetoGestDoc; _nId, _cNombre and the property, user and tag lists
    /// are inherited, and this class adds the parent id, the GUID, the previous name and the link
    /// used by uploads.
    /// </summary>
    public class Carpeta : ObjetoGestDoc, ICarpeta
    {
        /// <summary>
        /// Name as last loaded or saved. It is compared with _cNombre to decide between renaming
        /// and creating the directory, it is the source name when renaming on disk, and it is the
        /// name sent when a delete is synchronised.
        /// </summary>
        string _cOldCarpeta = string.Empty;
        /// <summary>
        /// Id of the containing folder, 0 while none is set; the reserved 'Vers' name checks treat
        /// parent 1 as the root.
        /// </summary>
        int _nParent = 0;
        /// <summary>
        /// Row GUID, generated on insert and passed to every synchronisation call.
        /// </summary>
        string _cGuid_Id = string.Empty;

        /// <summary>
        /// Released and set to null by _DescargarDatos.
        /// </summary>
        DataTable _dtCarpetaCopia;
        /// <summary>
        /// Link handed on to every child folder and document created during an upload; it is set
        /// only through the _New overload that receives it.
        /// </summary>
        IGestionDocumental _oEnlace = null;

        #region Constructor - Destructor
        public Carpeta()
        {
            Inicializar();
        }

        /// <summary>
        /// Clears the loaded state and disposes the copy table when the object is finalised.
        /// </summary>
        ~Carpeta()
        {
            _DescargarDatos();
        }

        /// <summary>
        /// Loads the folder with the given id; an id of 0 or less skips loading. When the row is
        /// missing, _Load resets _nId to 0, and callers such as Children and DeleteParents check
        /// _Id &gt; 0 to skip such folders.
        /// </summary>
        public Carpeta(int tnId)
        {
            Inicializar();
            if (tnId > 0) {
                if (_nId > 0) {//Si hid_carpeta es distinta descargamos la anterio carpeta cargada
                    _DescargarDatos();
                }
                _nId = tnId;
                _Load();
            }
        }
        #endregion

        #region Propiedades - Fields
        /// <summary>
        /// Carpeta o Directorio Padre
        /// </summary>
        public int _Parent { get { return _nParent; } }


        /// <summary>
        /// Lista de los archivos o documentos y subcarpetas de la carpeta actual.
        /// </summary>
        public BindingList<IObjetoGestDoc> _Children
        {
            // Every read queries the database again through Children and builds a new list; a list
            // returned by an earlier read is cleared in the process.
            get
            {
                Children();
                return _lisChildren;
            }
            set { _lisChildren = value; }
        }

        /// <summary>
        /// Recomputed from the name and the parent chain on each read, so it follows unsaved
        /// changes to _Nombre and _Parent.
        /// </summary>
        public override string _FullPath {
            get {
                return DirectoryCarpeta();
            }
        }

        #endregion

        //************************************************************************************************************
        // PRIVATE
        //************************************************************************************************************
        private void Inicializar()
        {
            _Tipo = typeof(Carpeta);
        }

        /// <summary>
        /// Removes every CARP_PROP row of this folder; when the statement fails it sets an error
        /// message and returns false.
        /// </summary>
        private bool DeletePropiedades()
        {
            bool llok = DB.SQLExec("DELETE FROM  " + DB.SQLDatabase("GESTDOC", "CARP_PROP") +
                    " WHERE idcarpeta =  " + DB.SQLString(_Id));

            if (!llok) {
                _MensajeError("Se ha producido un error al actualizar las propiedades de la carpeta.");
            }

            return llok;
        }

        private bool ExistCarpeta(int tnId)
        {
            // Id 0 counts as existing without running a query; any other id must match a CARPETAS
            // row, otherwise a message naming the id is set.
            if (tnId == 0) {
                return true;
            }

            DataTable ldt = new DataTable();
            bool llExist = DB.SQLExec("SELECT ID, NOMBRE, PARENT FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                              " WHERE id = " + DB.SQLString(tnId), ref ldt) && ldt != null && ldt.Rows.Count > 0;

            if (!llExist) {
                _MensajeError("No existe la carpeta de Id " + Convert.ToString(tnId) + ".");
            }

            return llExist;
        }

        private bool DeleteUsuarios()
        {
            bool llok = DB.SQLExec("DELETE FROM  " + DB.SQLDatabase("GESTDOC", "CARP_USER") + 
                       " WHERE IDCARPETA =  " + DB.SQLString(_Id));

            if (!llok) {
                _MensajeError("Se ha producido un error al actualizar los usuarios.");
            }

            return llok;
        }

        /// <summary>
        /// The checks do not stop at the first failure. A target equal to this folder, a target id
        /// of 0 or less, and a target that loads with _Id 0 each set their own message and force
        /// false. For example, moving folder 7 into folder 7 fails the first check, and the target
        /// still loads.
        /// </summary>
        private bool ValidMove(int tnNewIdParentCarpeta)
        {
            bool llok = true;

            if (this._Id == tnNewIdParentCarpeta) {
                this._MensajeError("No se puede mover una carpeta, la carpeta destino es la misma.");
                llok = false;
            }

            if (tnNewIdParentCarpeta <= 0) {
                this._MensajeError("Es necesario indicar una carpeta válida.");
                llok = false;
            }

            // Constructing the target runs its _Load, so this costs one query against CARPETAS
            // plus the feature loads.
            IObjetoGestDoc loCarpeta = new Carpeta(tnNewIdParentCarpeta);
            if ((loCarpeta._Id) == 0) {
                this._MensajeError("No existe la carpeta a la que se desea mover.");
                llok = false;
            }           

            return llok;
        }

        private bool ValidDelete()
        {
            bool llok = true;
            
            // Returns at once, so the subtree query below runs only for an active subscription.
            if (!_lSubscripcionActiva) {
                this._MensajeError("No se puede eliminar una carpeta." + Environment.NewLine + " La susbcripción no está activa.");
                return false;
            }

            if (!NivelEdicionDeleteCarpetas()) {
                return false;
            }

            return llok;
        }

        /// <summary>
        /// Fetches every descendant at all levels. For any user other than SUPERVISOR, a row with
        /// nivel 1 or lower blocks the delete with a permissions message. Then, for every user,
        /// rows whose useract is not blank count as documents in edition. A folder with no
        /// descendants passes.
        /// </summary>
        private bool NivelEdicionDeleteCarpetas()
        {
            bool llok = true;
            DataTable ldt = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.TodosNiveles, _Id, "", true, true);
           
            if (ldt != null && ldt.Rows.Count > 0) {

                if(UsuarioActual() != "SUPERVISOR") {
                    var dtValid = from myRow in ldt.AsEnumerable()
                                  where myRow.Field<int>("nivel") <= 1
                                  select myRow;

                    if (dtValid != null && dtValid.Count() > 0) {
                        llok = false;
                        _MensajeError("No se puede eliminar la carpeta, no tiene permisos para eliminar todas las carpetas/documentos de esta.");
                    }
                }

                if (llok) {
                    // Runs only if the permission test passed, so at most one message is set.
                    var dtValidEdition = from myRow in ldt.AsEnumerable()
                                         where !string.IsNullOrWhiteSpace(myRow.Field<string>("useract"))
                                  select myRow;

                    if (dtValidEdition != null) {
                        int lnContarEdition = dtValidEdition.Count();
                        if (lnContarEdition > 0) {
                            llok = false;

                            // Only the wording depends on the count. For example, two rows with
                            // useract set give the plural message, and one row gives the singular
                            // one.
                            if (lnContarEdition == 1) {
                                _MensajeError("No se puede eliminar la carpeta, hay 1 documento en edición. "  + Environment.NewLine +
                                    "Cancele la edición o actualice el documento para poder eliminar la carpeta.");
                            } else {
                                _MensajeError("No se puede eliminar la carpeta, hay documentos en edición. " + Environment.NewLine +
                                    "Cancele la edición o actualice los documentos para poder eliminar la carpeta.");
                            }
                        }
                    }
                }
            }

            return llok;
        }
        
        /// <summary>
        /// The checks run in order and stop at the first failure. CreateOrRenameDirectory is last
        /// because it is the only step that changes the disk, so every read-only check has passed
        /// before a directory is created or moved.
        /// </summary>
        private bool Valid()
        {
            if (!_lSubscripcionActiva) {
                this._MensajeError("No se puede guardar la carpeta." + Environment.NewLine + "La susbcripción no está activa.");
                return false;
            }

            if (_GestDocPendiente("No se puede guardar la carpeta." + Environment.NewLine + 
                                "Es necesario realizar el traspaso de los documentos de la gestión documental.")) {
                return false;
            }
                
            if (string.IsNullOrWhiteSpace(this._Nombre)) {
                _MensajeError("No se puede guardar una carpeta sin nombre.");
                return false;
            }

            // The name is compared trimmed and lowercased, so ' VERS ' directly under parent 1 is
            // rejected, while the same name in any other folder is accepted.
            if (this._Parent == 1 && this._cNombre.Trim().ToLower() == "vers") {
                this._MensajeError("No se puede crear la carpeta con el nombre 'Vers' en la raiz de la gestión documental." + 
                                    Environment.NewLine + "Es un nombre de carpeta reservado para el control de la gestión documental.");
                return false;
            }

            if (!_ValidNombre()) {
                return false;
            }
            
            if (!ValidNombreVers()) {
                return false;
            }

            if (!ValidNombreParents()) {
                return false;
            }

            // ExistCarpeta returns true when a sibling already has this name, which here means
            // validation fails.
            if (ExistCarpeta()) {
                return false;
            }

            if (!CreateOrRenameDirectory()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verifca la ruta
        /// </summary>
        private bool DirectoryNameLimit(string tcPath)
        {
            // Only the parent part is measured, because Path.GetDirectoryName drops the last
            // segment: for C:\a\b\c the length of C:\a\b must be under 200. A malformed path
            // throws, and a root path gives null, which throws on .Length; both are caught and
            // count as too long.
            bool llIsValid = true;

            try {
                llIsValid = Path.GetDirectoryName(tcPath).Length < 200;
            } catch (Exception) {
                llIsValid = false;
            }
            
            if (!llIsValid) {
                _MensajeError("La ruta de acceso especificada es demasiado larga. " + Environment.NewLine + 
                                "El nombre nombre del directorio debe ser inferior a 240.");
            }

            return llIsValid;
        }

        private bool ValidNombreParents()
        {
            // An existing folder whose name has not changed skips the check. Otherwise its own
            // path must fit, and on a rename to a longer name every existing subdirectory is
            // tested as well.
            bool llok = true;

            if (_nId > 0 && !NameChange()) {
                return true;
            }

            // Goes through _FullPath, so the path uses the new name.
            string lcPath = FunctionsGestDoc._DirectorySeparatorChar(this._FullPath);
            if (! DirectoryNameLimit(lcPath)) { return false; }

            if (_nId > 0) {

                // Example: renaming 'Obra' (4 characters) to 'Obras2024' (9) gives len 5, so a
                // segment 'DDDDD' is appended to each subdirectory path before the length test. A
                // shorter or equal name gives len of 0 or less and skips the scan.
                int len = _cNombre.Length - _cOldCarpeta.Length;

                if (len > 0) {
                    // Subdirectories are listed from the current location on disk, which still
                    // uses the old name because the directory is renamed only later in Valid.
                    lcPath = DirectoryCarpeta(this._cOldCarpeta);
                    string NewLength = new string('D', len);

                    // AllDirectories walks the whole tree, so a deep folder makes this listing
                    // large.
                    string[] subdirs = Directory.GetDirectories(lcPath, "*", SearchOption.AllDirectories);
                    string lcNewDir;

                    foreach (var path in subdirs) {
                        lcNewDir = DirectoryCarpeta(Path.Combine(path, NewLength));

                        if (!DirectoryNameLimit(lcNewDir)) {
                            llok = false;
                            break;
                        }
                    }
                }
            }

            return llok;
        }

        private bool ValidNombreVers()
        {
            if (this._Parent == 1 && this._cNombre.Trim().ToLower() == "vers") {
                this._MensajeError("No se puede crear la carpeta con el nombre 'Vers' en la raiz de la gestión documental." +
                                    Environment.NewLine + "Es un nombre de carpeta reservado para el control de la gestión documental.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads every sibling under the same parent except this row and compares names trimmed and
        /// uppercased, so 'Facturas' and ' FACTURAS' collide. Returns true when a duplicate exists,
        /// which callers treat as failure, and sets a message showing the uppercased name.
        /// </summary>
        private bool ExistCarpeta()
        {           
            DataTable ldt = new DataTable();
            bool llExist = false;

            if (DB.SQLExec("SELECT ID, NOMBRE, PARENT FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                  " WHERE PARENT = " + DB.SQLString(this._Parent) + " AND ID != " + DB.SQLString(this._Id), ref ldt) && ldt.Rows.Count > 0) {

                var lcCarpeta = _Nombre.Trim().ToUpper();
                var dtValida = from myRow in ldt.AsEnumerable()
                               where myRow.Field<string>("NOMBRE").Trim().ToUpper() == lcCarpeta
                               select myRow;

                if (dtValida != null && dtValida.Count() > 0) {
                    llExist = true;
                    this._MensajeError("No se puede crear la carpeta con el nombre: " + Environment.NewLine + lcCarpeta + "." +
                        Environment.NewLine + "Ya existe la carpeta con este nombre en el nivel actual.");
                }
           }

           return llExist;
        }

        /// <summary>
        /// Returns the name with a leading space, or an empty string, so it can be appended
        /// straight after a word in a message: 'carpeta' + ' Obra'.
        /// </summary>
        private string NombreCarpeta()
        {
            string lcNombreCarpeta = string.Empty;

            if (!string.IsNullOrWhiteSpace(this._cNombre)) {
                lcNombreCarpeta = " " + this._cNombre;
            }
            
            return lcNombreCarpeta;
        }
        /// <summary>
        /// Both names are turned into full paths under the same parent. The move counts as done
        /// only if, afterwards, the destination exists and the source does not.
        /// </summary>
        private bool RenameDirectory(string tcSourceDirectory, string tcDestDirectory)
        {
            bool llok = false;
            string lcSourceDirectory, lcDestdirectory;
            string lcError = string.Empty;

            lcSourceDirectory = DirectoryCarpeta(tcSourceDirectory);
            lcDestdirectory = DirectoryCarpeta(tcDestDirectory);

            // Stops before moving when the destination already exists.
            if (_DirectoryExist(lcDestdirectory, false)) {
                _MensajeError("Actualmente ya existe la carpeta " + tcDestDirectory + ".");
                return false;
            }

            try {
                Directory.Move(lcSourceDirectory, lcDestdirectory);
                llok = Directory.Exists(lcDestdirectory) && !Directory.Exists(lcSourceDirectory);
            } catch (Exception ex) {
                //Path too long
                if (lcDestdirectory.Length > 240) {
                    lcError = "El nombre de carpeta que está creando es demasiado largo. " + Environment.NewLine + 
                        "Intente usar un nombre más corto o cree la carpeta de una ubicación con una ruta más corta.";
                } else {
                    lcError = "No se ha podido renombrar la carpeta " + tcDestDirectory + "." + Environment.NewLine + 
                        ex.Message;
                }

                llok = false;
            }

            if (!llok) {
                _MensajeError(lcError);
            }

            return llok;
        }

        /// <summary>
        /// Builds a folder path from a name and a parent chain. The name defaults to this folder's
        /// trimmed name, and the parent defaults to _Parent. Passing another parent gives the path
        /// the folder would have there, as _Move does. Folder id 1 keeps an empty name part. The
        /// result goes through _DirectoryGestDocDocumentos unless tlWithouthDocumentos is true.
        /// </summary>
        private string DirectoryCarpeta(string tcDirectory = "", int tnParentCarpeta = -1, bool tlWithouthDocumentos = false)
        {
            string lcPath = string.Empty;
            
            if (this._Id != 1) {
                if (string.IsNullOrWhiteSpace(tcDirectory)) {
                    lcPath = this._Nombre.Trim();
                } else {
                    lcPath = tcDirectory;
                }

                // -1 means no override; 0 and above are used as given.
                if (tnParentCarpeta > -1) {
                    _DirectoryParents(ref lcPath, tnParentCarpeta);                
                } else {
                    _DirectoryParents(ref lcPath, this._Parent);
                }
            }

            if (tlWithouthDocumentos) { return lcPath; }

            return _DirectoryGestDocDocumentos(lcPath);
        }
                
        /// <summary>
        /// A name that differs from a non-blank _cOldCarpeta marks an existing folder being
        /// renamed, so its directory is moved. Otherwise, for a new folder or an unchanged name,
        /// the directory is created if it is missing. The comparison is case-sensitive.
        /// </summary>
        private bool CreateOrRenameDirectory()
        { 
            bool llok = true;

            if (string.IsNullOrWhiteSpace(this._cNombre)) {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(this._cOldCarpeta) && this._cOldCarpeta != this._cNombre) {
                llok = RenameDirectory(this._cOldCarpeta, this._cNombre);
            } else {
                llok = CreateDirectory();
            }

            return llok;
        }

        /// <summary>
        /// Uses the same rule as CreateOrRenameDirectory. A folder that was never saved has no
        /// previous name and returns false, and so does a folder whose name has not changed.
        /// </summary>
        private bool NameChange()
        {
            if (string.IsNullOrWhiteSpace(this._cNombre)) {
                return false;
            }

            return !string.IsNullOrWhiteSpace(this._cOldCarpeta) && this._cOldCarpeta != this._cNombre;
        }

        /// <summary>
        /// Defaults to this folder's own path. An existing directory returns true at once. After an
        /// attempt, success is judged by whether the directory exists, not by whether an exception
        /// was thrown, and the exception text is added to the message only on failure.
        /// </summary>
        private bool CreateDirectory(string tcPath = "")
        {
            bool llok = true;
            string lcDetail = string.Empty;
            string lcPath;
            if (string.IsNullOrWhiteSpace(tcPath)) {
                lcPath = this.DirectoryCarpeta();
            } else {
                lcPath = tcPath;
            }

            if (!Directory.Exists(lcPath)) {
                try {
                    Directory.CreateDirectory(lcPath);                 
                } catch (Exception ex) {
                    lcDetail = Environment.NewLine + Environment.NewLine + ex.Message;
                }

                llok = Directory.Exists(lcPath); 
                if (!llok) {
                    _MensajeError("No se ha podido crear la carpeta." + lcDetail);
                }
            }

            return llok;
        }

        /// <summary>
        /// Returns the matching row, or an empty table when there is none, whatever SQLExec
        /// reports.
        /// </summary>
        private DataTable ConsultaCarpetas(int tnId)
        {
            DataTable ldt = new DataTable();

            DB.SQLExec("SELECT ID, NOMBRE, PARENT FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") + 
                " WHERE id = " + DB.SQLString(tnId), ref ldt);

            return ldt;
        }

        /// <summary>
        /// Order matters: features are deleted first, then every child, and the CARPETAS row only
        /// if both succeeded. Because the &amp;&amp; short-circuits, a feature failure skips the
        /// children, and a child failure leaves this row in place. The delete is synchronised only
        /// after the row is gone.
        /// </summary>
        private bool Delete()
        {
            string lcSQL;
            // The id is captured before any deletion runs.
            int lcId = this._Id;
            bool llOk = _DeleteFeatures() && DeleteParents(lcId);

            lcSQL = "DELETE FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                    @" WHERE id = " + DB.SQLString(this._Id);

            bool llok = llOk && DB.SQLExec(lcSQL);

            if (llok) {
                SincronizarCarpeta(eSincronizacionGestDoc.DeleteFolder);
            }

            return llok;
        }

        /// <summary>
        /// Deletes the direct children of folder tnId. Subfolders go through their own _Delete,
        /// which recurses into their subtree, and documents go through Documento._Delete.
        /// </summary>
        private bool DeleteParents(int tnId)
        {
            bool llOk = true;
            DataTable ldt = new DataTable();
            ldt = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, tnId, "");
            bool llCarpeta;

            int lnId_Parent, lnId;
            string lcNombre;

            // llOk stays false once any child fails. The loop keeps going after a failed child.
            foreach (DataRow _fila in ldt.Rows) {
                llCarpeta = Convert.ToBoolean(_fila["carpeta"]);
                lnId_Parent = Convert.ToInt32(_fila["id_parent"]);
                lnId = Convert.ToInt32(_fila["id"]);
                lcNombre = Convert.ToString(_fila["nombre"]);

                if (llCarpeta) {
                    Carpeta loNewCarpeta = new Carpeta(lnId);
                    bool llItemOk = loNewCarpeta._Id > 0;
                    // llOk is tested last so that an earlier failure does not stop this child's
                    // delete from running. A child that fails to load is skipped and marks the
                    // result false. The shared progress bar is passed down so the whole subtree
                    // steps the same bar.
                    llOk = llItemOk && loNewCarpeta._Delete(this._oProgressbar) && llOk; //lnId Seria el Id de borrado carpeta
                } else {
                    IDocumento loNewDocumento = new Documento(lnId);
                    bool llItemOk = loNewDocumento._Id > 0;
                    llOk = llItemOk && loNewDocumento._Delete() && llOk;
                }

                _PerformStepProggressbar();    
            }
            return llOk;
        }

        /// <summary>
        /// Determina en base al id la mayor de las caracteristicas de un documento 
        /// y si fuera una nueva carpeta.
        /// </summary>
        private bool Save()
        {
            // The insert takes its id from _MaxId and a new GUID, and the id is assigned to _Id
            // only after the INSERT succeeds. Any action other than insert or update runs no SQL
            // and goes straight to saving the features.
            string lcSQL = string.Empty;
            string lcNombre = this._Nombre.Trim();
            bool llOk = true;
            int lnId = 0;
            eTipoActualizacionObjeto loAccion = _TipoActualizacion();

            if (loAccion == eTipoActualizacionObjeto.Insert) {
                lnId = _MaxId("CARPETAS");
                this._cGuid_Id = Convert.ToString(Guid.NewGuid()); //35009 al crear nuevas carpetas el GUID es NULL
                lcSQL = "Insert Into " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " (ID, NOMBRE, PARENT, USUARIO, GUID_ID) Values(" +
                                              DB.SQLString(lnId) + ", " + DB.SQLString(lcNombre) + ", " + DB.SQLString(this._Parent) + " , " +
                                              DB.SQLString(UsuarioActual()) + " , " + DB.SQLString(this._cGuid_Id) + ")";

            } else if (loAccion == eTipoActualizacionObjeto.Update) {
                lcSQL = "UPDATE " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " SET NOMBRE = " + DB.SQLString(lcNombre) +
                                       ", PARENT  = " + DB.SQLString(this._Parent) +
                                       " WHERE id = " + DB.SQLString(this._Id);
            }
            
            if (!string.IsNullOrWhiteSpace(lcSQL))
                llOk = DB.SQLExec(lcSQL);

            // The upload is synchronised only after _Id holds the new id, since the id is sent
            // with it.
            if (llOk && loAccion == eTipoActualizacionObjeto.Insert) {
                this._Id = lnId;
                SincronizarCarpeta(eSincronizacionGestDoc.UploadFolder);
            }


            if (llOk) {
                // Runs for inserts and updates alike, after the folder row is written.
                llOk = _SaveFeatures();

                if (llOk) {
                    // The rename is synchronised before _cOldCarpeta is updated, because the sync
                    // reads both names. If the features fail to save, the old name stays for the
                    // next attempt.
                    if (loAccion == eTipoActualizacionObjeto.Update && this._cNombre != this._cOldCarpeta) {
                        SincronizarCarpeta(eSincronizacionGestDoc.RenameFolder);
                        _cOldCarpeta = _cNombre;
                    }
                } else {
                    this._MensajeError("Se ha producido un error al actualizar la carpeta.");
                }
            }

            // Stepped whether or not the save succeeded.
            _PerformStepProggressbar();

            return llOk;
        }

        /// <summary>
        /// Does nothing when synchronisation is off or _ProcesoGestDoc reports true. The
        /// destination is the parent chain built from an empty name. A rename sends both names, a
        /// delete sends _cOldCarpeta, and any other event sends the current name.
        /// </summary>
        private void SincronizarCarpeta(eSincronizacionGestDoc teSincronizacionGestDoc, string tcPath = "")
        {
            if (!_bSincronizar || _ProcesoGestDoc()) { return; }

             var lcNombre = string.Empty;
             var lcOldNombre = string.Empty;
             var lcDestDirectory = string.Empty;

             _DirectoryParents(ref lcDestDirectory, this._Parent);

             switch (teSincronizacionGestDoc) {
                 case eSincronizacionGestDoc.RenameFolder:
                     lcNombre = this._cNombre;
                     lcOldNombre = this._cOldCarpeta;
                     break;

                 case eSincronizacionGestDoc.DeleteFolder:
                     // _cOldCarpeta is still set here because _Delete calls _DescargarDatos only
                     // after Delete returns.
                     lcNombre = this._cOldCarpeta;
                     break;

                default:
                    lcNombre = this._cNombre;
                    break;
            }

            FunctionsGestDoc._SincronizarCarpeta(teSincronizacionGestDoc, this._cRutaDocsOneDrive, this._oTipoConexionServicio,
               this._nId, this._cGuid_Id, lcNombre, lcOldNombre, lcDestDirectory);
        }
        
        /// <summary>
        /// Lists only direct children through the Nivel query and wraps each row in a loaded
        /// Carpeta or Documento. Rows whose object loads with _Id 0 are left out. Each child
        /// folder's constructor queries the database again.
        /// </summary>
        private void Children()
        {
            if (_lisChildren != null && _lisChildren.Count > 0) { //Limpiamos la lista
                _lisChildren.Clear(); //Necesitamos limpiar la lista porrque podemos cambiar de carpeta y hacer de nuevo la consulta, por eso se cargaria los mismos documentos
            }

            _lisChildren = new BindingList<IObjetoGestDoc>();

            DataTable ldtChildren = FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, this._Id, "");

            bool llCarpeta = false;
            int lnId;

            foreach (DataRow _fila in ldtChildren.Rows) {

                lnId = Convert.ToInt32(_fila["id"]);

                llCarpeta = Convert.ToBoolean(_fila["carpeta"]);
                if (llCarpeta) {

                    ICarpeta loNewCarpeta = new Carpeta(lnId);

                    if (loNewCarpeta._Id > 0) {
                        _lisChildren.Add(loNewCarpeta);
                    }

                } else {

                    IDocumento loNewDocumento = new Documento(lnId);
                    if (loNewDocumento._Id > 0) {
                        _lisChildren.Add(loNewDocumento);
                    }
                }
            }
        }    

        /// <summary>
        /// Returns true whether or not the query succeeds. Properties are added, ordered by LINEA,
        /// only from a successful query.
        /// </summary>
        public override bool _LoadPropiedades()
        {
            DataTable ldtPropiedades = new DataTable();

            if (DB.SQLExec(@"SELECT C.PROPIEDAD, C.VALOR , C.GUID_ID, C.LINEA  FROM " + DB.SQLDatabase("GESTDOC", "CARP_PROP") +
                              @" C  LEFT JOIN " + DB.SQLDatabase("GESTDOC", "PROPIEDAD") +
                              @" P ON P.CODIGO = C.PROPIEDAD  WHERE C.IDCARPETA = " + DB.SQLString(this._Id) + " ORDER BY C.LINEA", ref ldtPropiedades)) {
                
                _AddPropiedades(ldtPropiedades, true);
            }

            return true;
        }
        /// <summary>
        /// Unlike _LoadPropiedades, this returns the query result; the users are added, ordered by
        /// LINEA, only on success.
        /// </summary>
        public override bool _LoadUsuarios()
        {
            DataTable ldtUsuarios = new DataTable();            
            bool llok = DB.SQLExec(@"SELECT C.USUARIO, C.NIVEL, C.LINEA, C.GUID_ID FROM " + DB.SQLDatabase("GESTDOC", "CARP_USER") + 
                @" C LEFT JOIN " + DB.SQLDatabase("COMUNES", "USUARIOS") + 
                @" U ON U.CODIGO = C.USUARIO  WHERE C.IDCARPETA = " + DB.SQLString(this._Id) + " ORDER BY C.LINEA", ref ldtUsuarios);

            if (llok) { _AddUsuarios(ldtUsuarios, true); }

            return llok;
        }
        public override bool _LoadTags()
        {
            DataTable ldtTags = new DataTable();

            // When a tag row has no match in TAGS, DB.SQLNvl makes CADENA a literal of 100 spaces,
            // so every row carries a non-null string.
            string lcSQL = @"SELECT C.IDTAG , " + DB.SQLNvl("T.CADENA", "'" + new string(' ', 100) + "'") + " AS CADENA, C.LINEA, C.GUID_ID  FROM " + DB.SQLDatabase("GESTDOC", "CARP_TAGS") +
                @" C LEFT JOIN " + DB.SQLDatabase("GESTDOC", "TAGS") +
                @" T ON T.ID = C.IDTAG  WHERE C.IDCARPETA = " + DB.SQLString(this._Id) + " ORDER BY C.LINEA";

            bool llok = DB.SQLExec(lcSQL, ref ldtTags);

            if (llok) { _AddTags(ldtTags, true); }

            return llok;
        }
        /// <summary>
        /// Counts every file in the folder's directory and in all of its subdirectories; returns 0
        /// when the directory does not exist.
        /// </summary>
        protected internal int _FilesDirectory()
        {
            var lcPath = DirectoryCarpeta();
            int lnTotalFiles = 0;
            
            if (Directory.Exists(lcPath)) {
                lnTotalFiles = Directory.GetFiles(lcPath, "*.*", SearchOption.AllDirectories).Count();
            }
            
            return lnTotalFiles;
        }
        //************************************************************************************************************
        // PUBLIC
        //************************************************************************************************************
        // Grabar
        /// <summary>
        /// Actualiza o inserta en la tabla de carpeta si fuera una nueva la carpeta, 
        /// segun el valor del id, la carpeta sean actualizado o no.
        /// </summary>
        public override bool _Save()
        {
            // Cleared first so that a message left by an earlier call is not read as this call's
            // error.
            this._Error_message = string.Empty;

            if (!Valid()) {
                return false;
            }

            return Save();
        }


        // Carga
        /// <summary>
        /// Recupera los datos de la carpeta seleccionada.
        /// </summary>
        public override bool _Load()
        {
            // An id of 0 clears the object and returns false without a query. A missing row resets
            // _nId to 0 and sets a message.
            if (this._Id == 0) {
                _DescargarDatos();
                return false;
            }

            _lLoading = true;
            DataTable ldt = new DataTable();

            bool llok = brinoria.db.DB.SQLExec("SELECT ID, NOMBRE, PARENT, USUARIO, DATACREA, GUID_ID FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                        " WHERE id = " + DB.SQLString(this._Id), ref ldt);

            if (llok && ldt.Rows.Count > 0) {

                _cNombre = Convert.ToString(ldt.Rows[0]["NOMBRE"]).Trim();
                // Recording the loaded name lets a later save detect a rename and move the
                // directory from this name.
                _cOldCarpeta = _cNombre;
                _nParent = Convert.ToInt32(ldt.Rows[0]["PARENT"]);

                _cUsuarioCreacion = Convert.ToString(ldt.Rows[0]["USUARIO"]).Trim();
                _dFechaCreacion = Convert.ToDateTime(ldt.Rows[0]["DATACREA"]);
                _cGuid_Id = Convert.ToString(ldt.Rows[0]["GUID_ID"]);

                llok = _LoadFeatures();

            } else {
                llok = false;

                this._MensajeError("No existe la carpeta con el código de identificador " + Convert.ToString(this._Id));

                _nId = 0;
            }

            //Guardamos lo cargado.
            _DataRowCopia();
            _lLoading = false;

            return llok;
        }

        /// <summary>
        /// Stores the link for the child uploads, then prepares the folder exactly as _New(int)
        /// does.
        /// </summary>
        public bool _New(int tnIdParent, IGestionDocumental toEnlace)
        {
            this._oEnlace = toEnlace;

            return _New(tnIdParent);
        }
        /// <summary>
        /// Prepares an unsaved folder under tnIdParent; nothing is written until _Save.
        /// </summary>
        public override bool _New(int tnIdParent)
        {
            if (!_lSubscripcionActiva) {
                this._MensajeError("No se puede crear una nueva carpeta." + Environment.NewLine + " La susbcripción no está activa.");
                return false;
            }

            if (_GestDocPendiente("No se puede crear una nueva carpeta." + Environment.NewLine + 
                                "Es necesario realizar el traspaso de los documentos de la gestión documental.")) {
                    return false;
            }

            if (!ExistCarpeta(tnIdParent)) {
                return false;
            }

            // _DescargarDatos resets _nParent, so the parent is assigned after it.
            this._DescargarDatos();
            this._nParent = tnIdParent;

            // Its result is what _New returns.
            return _FeaturesParent(tnIdParent);
        }

        public override bool _Delete()
        {
            if (!ValidDelete()) {
                return false;
            }

            // The path is computed before any deletion, while the name and parent are still
            // loaded; _DescargarDatos clears both afterwards.
            var lcPath = DirectoryCarpeta();

            // The directory tree is removed before any database row, so a failure here leaves the
            // database unchanged.
            if (!_DeleteDirectoryRecursive(lcPath, true)) {
                return false;
            }

            bool llok = Delete();

            if (llok) {
                // Runs only after the database delete succeeded, followed by the reset of this
                // object.
                base._Delete();
                _DescargarDatos();
                return llok;
            } else {
                this._MensajeError("Se ha producido un error al borrar la carpeta" + this.NombreCarpeta() +  ".");
            }

            return llok;
        }

        /// <summary>
        /// Keeps the current bar when null; DeleteParents passes this bar down to each subfolder.
        /// </summary>
        public bool _Delete(ToolStripProgressBar toewProgressbar)
        {
            if (toewProgressbar != null) { _oProgressbar = toewProgressbar; }
            return this._Delete();
        }

        /// <summary>
        /// Cambia el nombre de la carpeta y renombra las carpeta que se encuentran dentro de esta.
        /// </summary>
        public override bool _Rename(string tcNewName)
        {
            // Surrounding spaces and trailing dots are removed first.
            string lcNewName = ValidatePath(tcNewName);

            if (string.IsNullOrWhiteSpace(lcNewName)) {
                _MensajeError("Es necesario indicar el nombre a renombrar de la carpeta.");
                return false;
            }
            
            // A name equal to the current one when case is ignored returns true without saving, so
            // 'Obra' to 'OBRA' changes nothing.
            if (lcNewName.Trim().ToLower() == this._cNombre.Trim().ToLower()) {
                //Si es el mismo, no hemos indicacado un nuevo nombre a la carpeta, por lo que no se actualiza
                return true;
            }

            // _Save validates the new name, moves the directory from _cOldCarpeta to the new name,
            // and then updates the row.
            this._cNombre = lcNewName;

            return this._Save();
        }

        public override void _DescargarDatos()
        {
            // The base reset runs first, then this class's own fields. Clearing _cOldCarpeta means
            // a later save of this object creates a directory instead of renaming one.
            base._DescargarDatos();

            this._nParent = 0;
            this._cGuid_Id = string.Empty;
            this._cOldCarpeta = string.Empty;

            if (_dtCarpetaCopia != null) {
                _dtCarpetaCopia.Clear();
                _dtCarpetaCopia.Dispose();
                _dtCarpetaCopia = null;
            }
        }
        /// <summary>
        /// Example: '  Informes.. ' is trimmed to 'Informes..', and TrimEnd('.') then gives
        /// 'Informes'.
        /// </summary>
        private string ValidatePath(string tcPath)
        {
            return tcPath.Trim().TrimEnd('.');
        }

        /// <summary>
        /// Requires a parent, set by _New, and a name that is not blank after ValidatePath; then
        /// runs the main upload with tlShow set to true.
        /// </summary>
        public override bool _Upload(string tcPathOrigen)
        {
            string lcPathOrigen = ValidatePath(tcPathOrigen);

            if (_Parent == 0) {
                _MensajeError("La carpeta actual no tiene asignado una carpeta padre. Para subir una nueva carpeta es necesario indicar la carpeta padre.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(lcPathOrigen)) {
                _MensajeError("Es necesario indicar un nombre de carpeta o directorio a subir.");
                return false;
            }

            return _Upload(lcPathOrigen, true);
        }
        /// <summary>
        /// Overload used for subfolders during a recursive upload; it keeps the current bar when
        /// null.
        /// </summary>
        public bool _Upload(string tcPathOrigen, ToolStripProgressBar toewProgressbar)
        {
            if (toewProgressbar != null) { _oProgressbar = toewProgressbar; }
            return this._Upload(tcPathOrigen, false);
        }
        /// <summary>
        /// Accepts either a bare folder name or a directory path.
        /// </summary>
        protected internal bool _Upload(string tcPathOrigen, bool tlShow = false)
        {
            bool llok = true; 
            DirectoryInfo ldi;

            ldi = new DirectoryInfo(tcPathOrigen);
            string lcPathOrigen = tcPathOrigen.Trim();

            // A bare name has no separators, so DirectoryInfo.Name equals the whole text. For
            // example, 'Obra' only names and saves an empty folder, while 'C:\docs\Obra' must
            // exist and gives the name 'Obra'.
            bool llIsCarpeta = ldi.Name == lcPathOrigen;
            if (llIsCarpeta) {
                _Nombre = lcPathOrigen;
            } else {
                lcPathOrigen = FunctionsGestDoc._DirectorySeparatorChar(lcPathOrigen).Trim();
                if (!_DirectoryExist(lcPathOrigen, false)) {
                    _MensajeError("No existe el directorio a subir " + lcPathOrigen + ".");
                    return false;
                }

                this._Nombre = new DirectoryInfo(lcPathOrigen).Name;            

                // Only the path case checks for a sibling duplicate here; _Save repeats the check
                // through Valid.
                if (ExistCarpeta()) {
                    return false;
                }
            }


            llok = _Save();
            // A save that reports success but leaves _Id at 0 still counts as a failure.
            llok = llok && _Id > 0;
            // A failed save clears the object. Because llok is already false, the content upload
            // below is skipped.
            if (!llok) { this._DescargarDatos(); }
            if (!llIsCarpeta) {
                this._PerformStepProggressbar();
                // The contents are uploaded under the id that the save has just assigned.
                llok = llok && Upload(tcPathOrigen, this._Id);

                // The message is added only when the folder itself was saved but some of its
                // contents failed.
                if (_Id > 0 && !llok) {
                    _MensajeError("Se han detectado incidencias al subir el directorio." + Environment.NewLine +
                        "Revise los documentos y las carpetas que se han añadido a la gestión documental.");
                }
            }            

            return llok;
        }
        /// <summary>
        /// Files come first, then subfolders. The non-short-circuit &amp; makes both run even when
        /// the first one reports a failure.
        /// </summary>
        private bool Upload(string tcPathOrigen, int tnIdCarpeta)
        {
            bool llokCarpetas = UploadDocumentos(tcPathOrigen, tnIdCarpeta);
            bool llokDocumentos = UploadCarpetas(tcPathOrigen, tnIdCarpeta);            
            return llokCarpetas & llokDocumentos;        
        }

        /// <summary>
        /// Only the top level of the directory is read; each file becomes a new Documento in folder
        /// tnIdCarpeta.
        /// </summary>
        private bool UploadDocumentos(string tcPathOrigen, int tnIdCarpeta)
        {
            bool llok = true;
            if (!_DirectoryExist(tcPathOrigen, false)) {
                return true;
            }

            var laFiles = Directory.GetFiles(tcPathOrigen, "*.*");

            if (laFiles.Count() > 0) {
                foreach (var file in laFiles) {
                    // The & evaluates UploadDocumento for every file, so one failure does not stop
                    // the remaining files.
                    if (!UploadDocumento(file, tnIdCarpeta) & llok) { llok = false; }
                }
            }

            return llok;
        }

        /// <summary>
        /// Each subdirectory becomes a child Carpeta created with _New, filled recursively through
        /// _Upload with the shared bar, then saved again as an update.
        /// </summary>
        private bool UploadCarpetas(string tcPathOrigen, int tnIdCarpeta)
        {
            bool llok = true;
            if (!_DirectoryExist(tcPathOrigen, false)) {
                return true;
            }

            var laDirecotires = Directory.GetDirectories(tcPathOrigen, "*");
            
            if (laDirecotires.Count() > 0) {
                string lcPathDirectory;
                foreach (var carpeta in laDirecotires) {
                    // Path.Combine returns the second argument when it is rooted, so an absolute
                    // entry from GetDirectories is used unchanged.
                    lcPathDirectory = Path.Combine(tcPathOrigen, carpeta);
                    Carpeta loCarpeta = new Carpeta();
                    bool llok2 = loCarpeta._New(tnIdCarpeta, this._oEnlace) && loCarpeta._Upload(lcPathDirectory, this._oProgressbar)
                        && loCarpeta._Save();
                    _PerformStepProggressbar();
                    if (!llok2 & llok) { llok = false; }
                }
            }

            return llok;
        }

        /// <summary>
        /// New, upload and save form a chain that stops at the first failure; the document's data
        /// is released and the bar is stepped in every case.
        /// </summary>
        private bool UploadDocumento(string tcFile, int tnIdCarpeta)
        {
            bool llok;
            IDocumento loDocumento = new Documento();

            llok = loDocumento._New(tnIdCarpeta, this._oEnlace);
            llok = llok && loDocumento._Upload(tcFile);
            llok = llok && loDocumento._Save();

            loDocumento._DescargarDatos();
            _PerformStepProggressbar();

            return llok;
        }
        // Descargar

        public override bool _Download(string tcPathDestino)
        {
            bool llok = true;
            DataTable ldt = new DataTable();
            bool llCarpeta;
            int lnId_Parent, lnId;
            string lcNombre;
            // A directory with this folder's name is created inside tcPathDestino, and each direct
            // child is downloaded into it.
            string lcFileReturn = Path.Combine(tcPathDestino, this._cNombre);

            llok = CreateDirectory(lcFileReturn);

            ldt = gardenix.gestdoc.Negocio.Clases.FunctionsGestDoc._Children(eTipoConsultaCarpetasDocumentos.Nivel, this._Id, "", true);
            
            foreach (DataRow _fila in ldt.Rows) { 
                llCarpeta = Convert.ToBoolean(_fila["carpeta"]);
                lnId_Parent = Convert.ToInt32(_fila["id_parent"]);
                lnId = Convert.ToInt32(_fila["id"]);
                lcNombre = Convert.ToString(_fila["nombre"]).Trim();

                if (llCarpeta) {
                    // Each child folder downloads its own subtree into the new directory, sharing
                    // the progress bar.
                    Carpeta loNewCarpeta = new Carpeta(lnId);
                    llok = loNewCarpeta._Id > 0;
                    llok = llok && loNewCarpeta._Download(lcFileReturn, this._oProgressbar);
                    loNewCarpeta = null;
                } else {
                    Documento otempDocuemnto = new Documento(lnId);
                    llok = otempDocuemnto._Id > 0;
                    llok = llok && otempDocuemnto._Download(lcFileReturn, this._oProgressbar);
                    otempDocuemnto = null;
                }

                this._PerformStepProggressbar();
            }            
            
            return llok;
        }

        /// <summary>
        /// Opens the properties form modally for this folder, keeps it in _Form, and returns the
        /// DialogResult the form closes with.
        /// </summary>
        public override DialogResult _Show()
        {
            DialogResult liResul = DialogResult.Cancel;

            frmPropCarpeta loFrm;
            loFrm = new frmPropCarpeta(this);

            if (loFrm != null) {
                _Form = loFrm;
                loFrm._ShowDialog();
                liResul = loFrm.DialogResult;
            }

            return liResul;
        }

        /// <summary>
        /// The directory is moved on disk first, to the path this folder would have under
        /// tnIdCarpeta. Only if the destination then exists and the source is gone are _nParent
        /// changed and the row saved. _Save runs the whole Valid sequence against the new parent,
        /// including the sibling-name check.
        /// </summary>
        public override bool _Move(int tnIdCarpeta)
        {
            if (!ValidMove(tnIdCarpeta)) { return false; }
            bool llok = true; 
            string lcSourceDirectory, lcDestdirectory;

            lcSourceDirectory = this.DirectoryCarpeta();
            // An empty name makes DirectoryCarpeta use this folder's own name under the other
            // parent.
            lcDestdirectory = this.DirectoryCarpeta("", tnIdCarpeta);

            try {
                Directory.Move(lcSourceDirectory, lcDestdirectory);
                llok = Directory.Exists(lcDestdirectory) && !Directory.Exists(lcSourceDirectory);
            } catch (Exception) {
                llok = false;                
            }

            if (llok) {
                //Actualizamos la información
                this._nParent = tnIdCarpeta;
                llok = _Save();

            } else {
                // Shown only when the move on disk fails; a failed _Save sets its own message
                // instead.
                this._MensajeError("No se ha podido mover la carpeta.");
            }

            return llok;
        }
    }
}
