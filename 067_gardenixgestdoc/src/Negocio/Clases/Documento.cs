using Sage.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Interfices;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using brinoria.@global;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Clase que controla el Documento
    /// </summary>
    public class Documento : ObjetoGestDoc, IDocumento
    {
        #region Dll Icon
        [DllImport("Shell32", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern int ExtractIconEx(
              string lpszFile
            , int nIconIndex
            , IntPtr[] phIconLarge
            , IntPtr[] phIconSmall
            , int nIcons);

        [DllImport("user32.dll", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern int DestroyIcon(IntPtr hIcon);
        #endregion

        #region Clase Privadas
        /// <summary>
        /// Versions removed by _Delete(int) whose rows and files still exist. LoadVersiones leaves
        /// them out of _Versiones, and DeleteVersiones removes them from disk and database at the
        /// next update save and then clears the list.
        /// </summary>
        private List<IVersion> _lisVersionesDelete;
        /// <summary>
        /// Version objects in the order LoadVersiones reads them, highest VERSION first. Several
        /// properties read element 0 as the current version.
        /// </summary>
        private List<IVersion> _lisVersiones;
        /// <summary>
        /// Holds the full source path after _Upload and "name.extension" after _Load or a
        /// successful save. Its file name without extension is the base of every stored file name,
        /// and its extension feeds ExtensionDocumento.
        /// </summary>
        private string _cFileUpload = String.Empty;
        /// <summary>
        /// When it comes from ExtensionDocumento it holds the extension in upper case without the
        /// dot, for example "PDF".
        /// </summary>
        private string _cExtension = String.Empty;
        private string _cObservacion = String.Empty;
        private string _cTitulo = String.Empty;
        private int _nCarpeta;
        private bool _bEncripta;
        private string _cDirectoryParents = String.Empty;
        /// <summary>
        /// _NewVal holds the current version and _OldVal holds the version last read from or
        /// written to DOCUMENT_C. The two differ only after _Delete(int) moves the current version
        /// to an older one, and RestoreVersionDelete and DescargarFicheroLocal rely on that
        /// difference.
        /// </summary>
        private ewCampo _nVersion = new ewCampo();
        /// <summary>
        /// Nonzero only between the start and end of _SaveDoc. While it is set, Save,
        /// InsertCopyDocumento, MoverVersion, ValidSaveUploadVersion and UpdateSQL switch to
        /// new-version behaviour, and DeleteVersiones does nothing.
        /// </summary>
        private int _nVersionSaveDoc = 0; // Se informa en el proceso de guardar el documento desde la aplicación local (caso SaveDoc) en la que modificando el documento desde la aplicación asociada avisa que lo guarde  
        private IGestionDocumental _oEnlace = null;
        protected internal DataRow _drDocumento = null;
        /// <summary>
        /// GUID created by InsertSQL for a new header row, or read by _Load. It is passed on with
        /// every synchronization call.
        /// </summary>
        private string _cGuid_Id = String.Empty;
        /// <summary>
        /// Year value read from the global wc_any. It is stored in the EJERCICIO column of new link
        /// rows and filters link rows in DocumentosEnlace. Cloning replaces it with the source year
        /// and then with the destination year.
        /// </summary>
        private string _cAny = String.Empty;
        private string _cEmpresa = String.Empty;
        /// <summary>
        /// Link key value supplied by cloning. While it is empty, ValueKeys asks the link object
        /// for the keys instead.
        /// </summary>
        private string _cValueKeys = String.Empty;

        private Criptografia _oCripto;
        private decimal _nBytes;
        /// <summary>
        /// Id of the ENLACES definition. IdEnlace resolves it once and reuses it. While it stays 0,
        /// InsertEnlace writes no link row.
        /// </summary>
        private int _nIdEnlace;
        /// <summary>
        /// Set only by Clonar. It makes EnlaceEjercicio true, so the cloned link row always carries
        /// the year.
        /// </summary>
        private bool _lEnlaceEjercicio;
        /// <summary>
        /// True only while Clonar runs. The feature loaders pass its negation to the _Add* helpers.
        /// </summary>
        private bool _lClone;
        #endregion

        #region Constructores
        public Documento()
        {
            Inicializar();
        }

        /// <summary>
        /// A positive id loads the document at once through _Load. An id of zero or less leaves a
        /// fresh, empty instance.
        /// </summary>
        public Documento(int tnId)
        {
            Inicializar();

            if (tnId > 0)
            {
                if (_nId > 0) _DescargarDatos(); // Descargamos los datos anteriores si se informaba de la variable _nId
                _nId = tnId;
                _Load();
            }
        }

     

        ~Documento()
        {
            _DescargarDatos();
        }
        #endregion

        #region Propiedades
        public List<IVersion> _Versiones
        {
            get { return _lisVersiones; }
            set { _lisVersiones = value; }
        }

        public string _Titulo
        {
            get { return _cTitulo; }
            set { _cTitulo = value; }
        }

        /// <summary>
        /// Reads and writes only _NewVal. _OldVal keeps the persisted version, so code can tell
        /// when the current version has been changed in memory.
        /// </summary>
        public int _Version
        {
            get { return Convert.ToInt32(_nVersion._NewVal); }
            set { _nVersion._NewVal = value; }
        }

        public int _Carpeta
        {
            get { return _nCarpeta; }
        }

        /// <summary>
        /// Starts from the configured encryption mode (EncriptacionConfiguracion). _Load then
        /// overwrites it from the ENCRIPTA column of the header row.
        /// </summary>
        public bool _Encripta
        {
            get { return _bEncripta; }
            set { _bEncripta = value; }
        }

        /// <summary>
        /// Returns the same flag as _Encripta, so in this class a document is stored compressed
        /// exactly when it is stored encrypted. InsertCopyDocumento and
        /// CopyFileDescomprimirDesencriptar therefore always run both steps together.
        /// </summary>
        public bool _Compress
        {
            get { return _bEncripta; }
        }

        /// <summary>
        /// The setter trims the value, so callers must pass a non-null string.
        /// </summary>
        public string _Extension
        {
            get { return _cExtension; }
            set { _cExtension = value.Trim(); }
        }

        /// <summary>
        /// Once versions are loaded, the note lives on the newest version (element 0), and reads
        /// and writes go there. _cObservacion is used only while the list is empty, as for a new
        /// upload before its version row exists.
        /// </summary>
        public string _Observacion
        {
            get
            {
                string lcObserva = string.Empty;

                if (_Versiones != null && _Versiones.Count > 0)
                {
                    lcObserva = _Versiones[0]._Observacion;
                }
                else
                {
                    lcObserva = _cObservacion;
                }

                return lcObserva;
            }

            set
            {
                if (_Versiones != null && _Versiones.Count > 0)
                {
                    _Versiones[0]._Observacion = value;
                }
                else
                {
                    _cObservacion = value;
                }
            }
        }

        /// <summary>
        /// Non-empty when the newest version row has USERACT set, meaning some user holds the edit
        /// lock. ValidDelete, _Rename and ValidateDeleteVersion refuse to act in that case.
        /// </summary>
        public string _UsuarioEdicion
        {
            get
            {
                string lcUsario = string.Empty;

                if (_Versiones != null && _Versiones.Count > 0)
                {
                    lcUsario = _Versiones[0]._UsuarioEdicion;
                }
                return lcUsario;
            }

        }

        public string _NombreUsuarioEdicion
        {
            get
            {
                string lcUsario = string.Empty;
                if (_Versiones != null && _Versiones.Count > 0)
                {
                    lcUsario = _Versiones[0]._NombreUsuarioEdicion;
                }
                return lcUsario;
            }

        }

        /// <summary>
        /// Falls back to today's date, without a time part, when no version is loaded.
        /// </summary>
        public DateTime _FechaModificacion
        {
            get
            {
                DateTime ldFecha = DateTime.Now.Date;

                if (_Versiones != null && _Versiones.Count > 0)
                {
                    ldFecha = _Versiones[0]._UltWriteDate;
                }

                return ldFecha;
            }

        }

        /// <summary>
        /// Folder where the locking user keeps the local copy (RUTUSERACT). It is empty when the
        /// version is not locked or no versions are loaded.
        /// </summary>
        public string _RutaLocal
        {
            get
            {
                string lcPathLocal = string.Empty;

                if (_Versiones != null && _Versiones.Count > 0)
                {
                    lcPathLocal = _Versiones[0]._RutUserAct;
                }

                return lcPathLocal;
            }


        }

        /// <summary>
        /// Before any version row exists, for example right after _Upload, this returns the size
        /// measured by BytesDocumento.
        /// </summary>
        public decimal _Bytes
        {
            get
            {
                decimal lnBytes = 0;

                if (_Versiones != null && _Versiones.Count > 0)
                {
                    lnBytes = _Versiones[0]._Bytes;
                }
                else
                {
                    lnBytes = _nBytes;
                }

                return lnBytes;
            }

        }

        public IGestionDocumental _Enlace
        {
            get { return _oEnlace; }
            set { _oEnlace = value; }
        }

        /// <summary>
        /// The icons come from the extension table in FunctionsGestDoc. They are null when the
        /// extension is blank or not registered there.
        /// </summary>
        public Icon _IconLarge
        {
            get
            {
                return IconForExtension(eIconSize.Large);
            }
        }

        public Icon _IconSmall
        {
            get
            {
                return IconForExtension(eIconSize.Small);
            }
        }

        /// <summary>
        /// Recomputed on every read through DirectoryDocumento, which also overwrites
        /// _cDirectoryParents as a side effect.
        /// </summary>
        public override string _FullPath
        {
            get
            {
                return DirectoryDocumento();
            }
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Creates fresh version lists and the crypto helper, then reads the encryption mode and
        /// the wc_any and wc_empresa globals. Constructors call it, and so does Clonar, so a clone
        /// starts with empty lists and current globals.
        /// </summary>
        private void Inicializar()
        {
            _lisVersiones = new List<IVersion>();
            _lisVersionesDelete = new List<IVersion>();
            _oCripto = new Criptografia();
            _Tipo = typeof(Documento);
            EncriptacionConfiguracion();
            AsignarEjercicioActual();
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        private void AsignarEjercicioActual()
        {
            _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        }

        private void EncriptacionConfiguracion()
        {
            // Encryption is on only when the configured encryption type equals the Documention
            // level. Any other level stores files as they are.
            _bEncripta = (eNivelEncrypt)_oGestDoc._Configuracion._TipoEncriptacion == eNivelEncrypt.Documention;
        }

        #region Enlaces
        /// <summary>
        /// Returns this document's link rows joined with their ENLACES definition. A row qualifies
        /// when its EJERCICIO equals _cAny and the first two characters of VALOR equal the company
        /// code, or when EJERCICIO is 0. For example, with company "01" a row whose VALOR is
        /// "01..." for the current year matches, and so does any row stored with year 0.
        /// </summary>
        private DataTable DocumentosEnlace()
        {
            string lcWhere = string.Empty;
            string lcUsuarioActivo = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            DataTable ldtDocs = new DataTable();

            // Users other than SUPERVISOR see the link only when they have level 1 or higher on
            // the document (DOC_USER) and also on its folder (CARP_USER). SUPERVISOR skips these
            // joins and sees every matching row.
            if (lcUsuarioActivo != "SUPERVISOR")
            {
                lcWhere = string.Format(" INNER JOIN {0} D_U ON D_U.IDDOC = D.IDDOC" +
                                        " AND D_U.USUARIO = {1} AND D_U.NIVEL >=1 " +
                                        " INNER JOIN {2} D_C ON D_C.ID = D_U.IDDOC" +
                                        " INNER JOIN {3} C_U ON C_U.IDCARPETA = D_C.CARPETA" +
                                        " AND C_U.USUARIO = {1} AND C_U.NIVEL >=1 "
                                        , eTablaGestDoc.DOC_USER.fcTabla()
                                        , DB.SQLString(lcUsuarioActivo)
                                        , eTablaGestDoc.DOCUMENT_C.fcTabla()
                                        , eTablaGestDoc.CARP_USER.fcTabla());
            }

            DB.SQLExec(string.Format("SELECT D.ENLACE, D.IDDOC, D.VALOR, " +
                                                       "D.EJERCICIO, E.LIBRERIA, E.CLASE, E.CARPETA, E.DB, E.TABLA " +
                                               "FROM {0} D " +
                                               "INNER JOIN {1} E ON E.ID = D.ENLACE" +
                                               "{2} " +
                                               "WHERE D.IDDOC = {3} " +
                                               "AND ((D.EJERCICIO = {4} AND LEFT(d.VALOR, 2) =  {5}) " +
                                               "OR D.EJERCICIO = 0) "
                                               , eTablaGestDoc.DOC_ENLACE.fcTabla()
                                               , eTablaGestDoc.ENLACES.fcTabla()
                                               , lcWhere
                                               , DB.SQLString(_nId)
                                               , DB.SQLString(_cAny)
                                               , DB.SQLString(_cEmpresa))
                                               , ref ldtDocs);
            // Only DocumentoEnlaceGetType uses this table, and it reads the first row only.
            return ldtDocs;
        }
        #endregion

        /// <summary>
        /// Rebuilds _Versiones from DOCUMENT_D ordered by VERSION descending, so element 0 is the
        /// highest version. User codes are joined to names with LEFT JOINs, so rows with unknown
        /// users still load. Versions queued in _lisVersionesDelete are skipped, which keeps an
        /// unsaved _Delete(int) in effect after a reload. Returns true without querying while
        /// _ProcesoGestDoc() is true.
        /// </summary>
        private bool LoadVersiones()
        {
            if (_ProcesoGestDoc()) return true;

            bool lbOk = true;

            bool lbDeleted;

            DataTable ldtVersiones = new DataTable();

            // Captured once before the loop so the per-row lookup in the delete queue runs only
            // when something is queued.
            lbDeleted =  _lisVersionesDelete.Count > 0;

            if (_Versiones != null && _Versiones.Count > 0)
            {
                // The list is cleared before the query runs, so a failed query leaves it empty.
                _Versiones.Clear();
            }

            lbOk = DB.SQLExec(string.Format("SELECT D.IDDOC, D.VERSION, D.ULTUSERLEC, D.ULTLECDATE, D.ULTUSERWRI, D.ULTWRIDATE, " +
                                                      "D.ORDENADOR, D.COMPRESS, D.OBSERVA, D.RUTUSERACT, D.USERACT, D.BYTES, D.ONEDRIVE, " +
                                                      "UA.NOMBRE AS NOMBREUSERACT,UW.NOMBRE AS NOMBREULTUSERWRI, UL.NOMBRE AS NOMBREULTUSERLEC  " +
                                              "FROM {0} D " +
                                              "LEFT JOIN {1} UL ON UL.CODIGO = D.ULTUSERLEC " +
                                              "LEFT JOIN {1} UW ON UW.CODIGO = D.ULTUSERWRI " +
                                              "LEFT JOIN {1} UA ON UA.CODIGO = D.USERACT " +
                                              "WHERE D.IDDOC = {2} " +
                                              "ORDER BY D.VERSION DESC"
                                              , eTablaGestDoc.DOCUMENT_D.fcTabla()
                                              , eTablaCOMUNES.USUARIOS.fcTabla()
                                              , DB.SQLString(_Id))
                                              , ref ldtVersiones);

            if (lbOk && ldtVersiones != null && ldtVersiones.Rows.Count > 0)
            {
                foreach (DataRow ldrVersion in ldtVersiones.Rows)
                {
                    if (lbDeleted && VersionDelete(Convert.ToInt32(ldrVersion["VERSION"])))
                    {
                        continue;
                    }

                    IVersion loVersion = new Version(ldrVersion);
                    _Versiones.Add(loVersion);
                }
            }

            return lbOk;
        }

        /// <summary>
        /// True when any queued deletion has that version number.
        /// </summary>
        private bool VersionDelete(int tnVersion)
        {
            IEnumerable<IVersion> lloVersion = _lisVersionesDelete.Where(value => value._Version == tnVersion);

            return (lloVersion != null && lloVersion.Count() > 0);
        }

        private bool DeletePropiedades()
        {
            bool lbOk = DB.SQLExec(string.Format("DELETE FROM  {0} WHERE iddoc =  {1}"
                                              , eTablaGestDoc.DOC_PROP.fcTabla()
                                              , DB.SQLString(_Id)));
            if (!lbOk) _MensajeError("Se ha producido un error al actualizar las propiedades del documento.");

            return lbOk;
        }

        private bool DeleteUsuarios()
        {
            bool lbOk = DB.SQLExec(string.Format("DELETE FROM  {0} WHERE iddoc =  {1}"
                                              , eTablaGestDoc.DOC_USER.fcTabla()
                                              , DB.SQLString(_Id)));
            if (!lbOk) _MensajeError("Se ha producido un error al actualizar los usuarios.");

            return lbOk;
        }

        /// <summary>
        /// All three checks run even after one fails, so the user may see several messages. The
        /// target folder must differ from the current one, be positive, and load as a Carpeta with
        /// a nonzero id.
        /// </summary>
        private bool ValidMove(int tnNewIdParentCarpeta)
        {
            bool lbOk = true;

            if (_Carpeta == tnNewIdParentCarpeta)
            {
                _MensajeError("No se puede mover el documento, la carpeta destino es la misma.");
                lbOk = false;
            }

            if (tnNewIdParentCarpeta <= 0)
            {
                _MensajeError("Es necesario indicar una carpeta válida para mover el documento.");
                lbOk = false;
            }

            Carpeta loCarpeta = new Carpeta(tnNewIdParentCarpeta);
            if (loCarpeta._Id == 0)
            {
                _MensajeError("No existe la carpeta a la que se desea mover el documento.");
                lbOk = false;
            }

            return lbOk;
        }

        /// <summary>
        /// Requires an active subscription, full access for the current user, and no edit lock at
        /// all. A locked document is refused whoever holds the lock; only the message text depends
        /// on who that is.
        /// </summary>
        private bool ValidDelete()
        {
            if (!_lSubscripcionActiva)
            {
                _MensajeError("No se puede eliminar un documento." + Environment.NewLine +
                             " La susbcripción no está activa.");
                return false;
            }

            if (_AccesoUsuario(UsuarioActual()) != eTipoAcceso.Completo)
            {
                _Error_message = "No tiene permisos de escritura para eliminar el documento.";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(_UsuarioEdicion))
            {
                if (_UsuarioEdicion != UsuarioActual())
                {
                    _Error_message = string.Format("El documento '{0} no está siendo editado por el usuario activo.{1}{1}" +
                                                 "Operación no permitida."
                                                 , _cNombre
                                                 , Environment.NewLine);
                }
                else
                {
                    _Error_message = string.Format("El documento '{0} está siendo editado por el usuario '{1}'.{2}{2}" +
                                                 "Operación no permitida."
                                                 , _cNombre
                                                 , _NombreUsuarioEdicion
                                                 , Environment.NewLine);
                }

                return false;
            }

            return true;
        }
        /// <summary>
        /// Gives the user-facing file name, for example "Contrato.PDF". Save copies it back into
        /// _cFileUpload after a successful save.
        /// </summary>
        private string NombreExtension()
        {
            return $"{_cNombre}.{_cExtension}";
        }
        /// <summary>
        /// Takes the extension from _cFileUpload. For "C:\in\Contrato.pdf", GetExtension gives
        /// ".pdf", so the result is "PDF". A path with no extension gives an empty result.
        /// </summary>
        private string ExtensionDocumento()
        {
            return Path.GetExtension(_cFileUpload).Replace(".", "").ToUpper();
        }

        private Icon IconForExtension(eIconSize toeIconSize = eIconSize.Large)
        {
            Icon loIcon = null;
            string lcExtension = _cExtension;

            if (!string.IsNullOrWhiteSpace(lcExtension))
            {
                FileExensionDocumento loExtensionDocumento = FunctionsGestDoc._FileExtensionDocumento(lcExtension);

                if (loExtensionDocumento != null)
                {
                    if (toeIconSize == eIconSize.Large)
                    {
                        loIcon = loExtensionDocumento._IconLarge;
                    }
                    else
                    {
                        loIcon = loExtensionDocumento._IconSmall;
                    }
                }
            }

            return loIcon;
        }

        /// <summary>
        /// Builds a new path under the user temp folder using a 32-character hexadecimal GUID ("N"
        /// format). The directory is not created here.
        /// </summary>
        private string RandomDirectoryTemp()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        }

        /// <summary>
        /// Returns a file path inside a fresh temp folder. Without a name, the file name is a
        /// random base plus the document extension, for example
        /// "&lt;temp&gt;\&lt;guid&gt;\k3f9x2ab.PDF". With a name, that name is used as given.
        /// </summary>
        private string RandomFileDirectoryTemp(string tcFilename = "")
        {
            string lcFilePath;

            string lcTempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            if (string.IsNullOrWhiteSpace(tcFilename))
            {
                lcFilePath = Path.Combine(lcTempDir, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
                lcFilePath = lcFilePath + "." + ExtensionDocumento();
            }
            else
            {
                lcFilePath = Path.Combine(lcTempDir, tcFilename);
            }

            // The folder is new, so no file is expected at this path. The delete runs silently (no
            // message) as a precaution.
            DeleteFile(lcFilePath, false);
            return lcFilePath;

        }

        /// <summary>
        /// Name without extension, as written to NOM_DOC.
        /// </summary>
        private string NombreDocumento()
        {
            return $"{_cNombre}";
        }
        #region Comprobaciones
        /// <summary>
        /// Adds the length of a directory derived from _FullPath to the length of the candidate
        /// file name and requires a total under 235. For example, 200 + 20 gives 220 and passes,
        /// while 215 + 20 gives 235 and fails. An exception from the path functions also counts as
        /// failure, with its text as the message. Any tcMensaje is shown before the reason.
        /// </summary>
        private bool ValidNameLenght(string tcFile, string tcMensaje = "")
        {
            bool lbOk = true;
            string lcMensaje = string.Empty;

            try
            {
                lbOk = (Path.GetDirectoryName(FunctionsGestDoc._DirectorySeparatorChar(Path.GetDirectoryName(_FullPath))).Length + tcFile.Length) < 235;

                if (!lbOk)
                {
                    lcMensaje = "La ruta de acceso especificada o el nombre de archivo (o ambos) son demasiado largos." + Environment.NewLine +
                                " El nombre de archivo completo debe ser inferior a 260 caracteres y el nombre del directorio debe ser inferior a 240.";
                }
            }
            catch (Exception ex)
            {
                lcMensaje = ex.Message;
                lbOk = false;
            }

            if (!lbOk)
            {
                if (!string.IsNullOrWhiteSpace(tcMensaje))
                {
                    lcMensaje = tcMensaje + Environment.NewLine + Environment.NewLine + lcMensaje;
                }

                _MensajeError(lcMensaje);
            }

            return lbOk;
        }

        /// <summary>
        /// A blank path and a missing file each produce their own message. Only an existing file
        /// returns true.
        /// </summary>
        private bool ValidateFileExist(string tcPathFile)
        {
            if (string.IsNullOrWhiteSpace(tcPathFile))
            {
                _MensajeError("Es necesario asignar un documento.");
                return false;
            }

            bool lbOk = File.Exists(tcPathFile);

            if (!lbOk) _MensajeError(string.Format("No se encuentra el documento {0}.", tcPathFile));

            return lbOk;
        }
        #endregion
        #region Insert, Update, Save
        /// <summary>
        /// Salvar datos cabecera del documento en la tabla de 'DOCUMENT_C'
        /// </summary>
        /// <returns></returns>
        private bool SaveCabeceraDocumento(eTipoActualizacionObjeto teTipoActualizacion)
        {
            bool lbOk = true;
            bool llInsert;
            string lcSQL = string.Empty;
            int lnId = 0;
            llInsert = teTipoActualizacion == eTipoActualizacionObjeto.Insert;

            // On insert the upload file must exist before an id is reserved. The new id from
            // _MaxId is copied to _Id only after the INSERT succeeds, so a failed insert leaves
            // _Id at 0, and _Save then clears the object.
            if (llInsert)
            {
                if (!ValidateFileExist(_cFileUpload))
                {
                    return false;
                }
                lnId = _MaxId("DOCUMENT_C");
                lcSQL = InsertSQL(lnId);
            }
            else if (teTipoActualizacion == eTipoActualizacionObjeto.Update)
            {
                lcSQL = UpdateSQL();
            }

            // For update kinds other than Insert and Update no SQL is built, and the result stays
            // true.
            if (!string.IsNullOrWhiteSpace(lcSQL)) lbOk = DB.SQLExec(lcSQL);

            if (lbOk & llInsert) _Id = lnId;

            return lbOk;
        }

        private bool AddNotificacion(bool tlNew)
        {
            if (_ProcesoGestDoc()) return true;

            return true;
        }

        /// <summary>
        /// Runs only in _SaveDoc mode. It checks that the versions folder can be made and that the
        /// stored file of the version being replaced exists in the document folder, because
        /// MoverVersion is about to move that file.
        /// </summary>
        private bool ValidSaveUploadVersion()
        {
            bool lbOk = true;
            if (_nVersionSaveDoc > 0 && !_ProcesoGestDoc())
            {
                string lcPathLocalNormal;

                string lcPathLocal = DirectoryVersiones("");
                if (!_DirectoryExist(lcPathLocal)) return false;

                lcPathLocalNormal = FileDirectoryDocumentoVersion(_nVersionSaveDoc);
                lbOk = ValidateFileExist(lcPathLocalNormal);
            }
            return lbOk;
        }

        /// <summary>
        /// On update this already renames the stored file through RenameDocumento, so the file is
        /// renamed before any database change. On insert it checks the length of a name built from
        /// the document name, the next id and the version suffix. For example, "Informe", id 42 and
        /// encrypted version 1 give "Informe42_42_1.GESTDOC".
        /// </summary>
        private bool ValidSaveFileLenght(eTipoActualizacionObjeto teTipoActualizacion)
        {
            bool lbOk = true;

            if (teTipoActualizacion == eTipoActualizacionObjeto.Update)
            {
                lbOk = RenameDocumento();
            }
            else
            {
                int lnId = 0;
                lnId = _MaxId("DOCUMENT_C");
                lbOk = ValidNameLenght(Path.GetFileNameWithoutExtension(_cNombre) + Convert.ToString(lnId).Trim() + IDVersionExtension());
            }

            return lbOk;
        }

        /// <summary>
        /// The rename or length check runs first. &amp;&amp; skips the version-file check once the
        /// first check fails.
        /// </summary>
        private bool ValidSave(eTipoActualizacionObjeto teTipoActualizacion)
        {
            return ValidSaveFileLenght(teTipoActualizacion) && ValidSaveUploadVersion();
        }

        /// <summary>
        /// Copies the file into storage and inserts the version row. Only a brand-new document also
        /// gets a link row; a new version of an existing document keeps its link rows.
        /// </summary>
        private bool InsertDocumento(bool tlInsert)
        {
            bool lbOk = InsertCopyDocumento();
            lbOk = lbOk && InsertVersion();
            if (tlInsert)
            {
                lbOk = lbOk && InsertEnlace();
            }

            return lbOk;
        }

        /// <summary>
        /// A document without an id is always an insert. Otherwise the base class decides between
        /// the update kinds.
        /// </summary>
        private eTipoActualizacionObjeto TipoActualizacion()
        {
            eTipoActualizacionObjeto loTipo;

            if (_nId == 0)
            {
                loTipo = eTipoActualizacionObjeto.Insert;
            }
            else
            {
                loTipo = _TipoActualizacion();
            }

            return loTipo;
        }

        /// <summary>
        /// Añadir los datos del documento en la gestión documental.
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            bool lbOk = true;
            bool llInsert;
            // New-version mode means _SaveDoc is storing an edited local copy as the next version.
            bool llNewVersion = _nVersionSaveDoc > 0;
            string lcNameUpload = Path.GetFileName(_cFileUpload);

            // Editing version 3 saves as version 4. During _ProcesoGestDoc the version is left
            // unchanged.
            if (llNewVersion && !_ProcesoGestDoc())
            {
                _Version = _nVersionSaveDoc + 1;
            }
            eTipoActualizacionObjeto loTipo = TipoActualizacion();
            llInsert = (loTipo == eTipoActualizacionObjeto.Insert);

            lbOk = ValidSave(loTipo);

            if (lbOk)
            {
                // On update, queued version deletions are applied before the header is written.
                // DeleteVersiones does nothing in new-version mode.
                if (!llInsert) lbOk = DeleteVersiones();

                lbOk = lbOk && SaveCabeceraDocumento(loTipo);

                // An insert or a new version stores a file and adds a version row. A plain update
                // only rewrites the note of the current version.
                if (llInsert || llNewVersion)
                {
                    lbOk = lbOk && InsertDocumento(llInsert);
                }
                else if (loTipo == eTipoActualizacionObjeto.Update)
                {
                    lbOk = lbOk && UpdateVersion();
                }

                if (lbOk)
                {
                    lbOk = lbOk && _SaveFeatures();

                    if (lbOk)
                    {
                        // After success the source path is replaced by "name.ext", so later stored
                        // file names are built from the saved name.
                        _cFileUpload = NombreExtension();
                        AddNotificacion(llInsert);

                    }
                    else _MensajeError("Se ha producido un error al actualizar el documento.");
                }
            }

            // lcNameUpload was captured before the save. If the saved name differs,
            // synchronization is told about the rename and given the old name.
            if (lbOk && loTipo == eTipoActualizacionObjeto.Update && _cFileUpload != lcNameUpload)
            {
                SincronizarDocumento(eSincronizacionGestDoc.RenameFile, lcPathOldName: lcNameUpload);
            }

            return lbOk;
        }

        /// <summary>
        /// Rewrites every header column from the current state, taking EXTENSION again from
        /// _cFileUpload. MODIFIED is set to now only in new-version mode.
        /// </summary>
        private string UpdateSQL()
        {
            string lcNewVersion = string.Empty;

            if (_nVersionSaveDoc > 0) lcNewVersion = ", MODIFIED = " + DB.SQLString(DateTime.Now);

            return "UPDATE " + eTablaGestDoc.DOCUMENT_C.fcTabla() +
                     " SET NOM_DOC = " + DB.SQLString(NombreDocumento()) +
                       ", EXTENSION = " + DB.SQLString(ExtensionDocumento()) +
                       ", TITULO = " + DB.SQLString(_Titulo) +
                       ", VERSION = " + DB.SQLString(_Version) +
                       ",  USUARIO = " + DB.SQLString(_UsuarioCreacion) +
                       ", CARPETA = " + DB.SQLString(_Carpeta) +
                       ", ENCRIPTA = " + DB.SQLString(_Encripta) +
                       lcNewVersion +
                   " WHERE id = " + DB.SQLString(_Id);
        }

        /// <summary>
        /// Has side effects: it sets the creator to the current user and generates a new GUID into
        /// _cGuid_Id, so each call produces a different GUID.
        /// </summary>
        private string InsertSQL(int tnId)
        {
            _UsuarioCreacion = UsuarioActual();
            _cGuid_Id = Convert.ToString(Guid.NewGuid());

            return "Insert Into " + eTablaGestDoc.DOCUMENT_C.fcTabla() +
                              "(ID" +
                              ", NOM_DOC" +
                              ", EXTENSION" +
                              ", TITULO" +
                              ", VERSION" +
                              ", USUARIO" +
                              ", CARPETA" +
                              ", ENCRIPTA" +
                              ", GUID_ID" +
                              ") " +
                       "Values(" + DB.SQLString(tnId) +
                              ", " + DB.SQLString(NombreDocumento()) +
                              ", " + DB.SQLString(ExtensionDocumento()) +
                              ", " + DB.SQLString(_Titulo) +
                              ", " + DB.SQLString(_Version) +
                              ", " + DB.SQLString(_UsuarioCreacion) +
                              "," + DB.SQLString(_Carpeta) +
                              "," + DB.SQLString(_Encripta) +
                              "," + DB.SQLString(_cGuid_Id) +
                       ")";
        }

        /// <summary>
        /// Terminal name from the global wc_terminal, stored in the ORDENADOR column of new version
        /// rows.
        /// </summary>
        private string Ordenador()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
        }
        #endregion
        #region Métodos para consulta o manejar documentos
        /// <summary>
        /// Abrir documento en edición en la ruta seleccionada por el usuario
        /// </summary>
        /// <param name="tcPathDestino"></param>
        /// <param name="tlAddVersion">Cuando se añade una versión el documento se copia en la ruta sin abrirlo</param>
        /// <returns></returns>
        private bool Open(string tcPathDestino, bool tlAddVersion = false)
        {
            if (string.IsNullOrWhiteSpace(tcPathDestino))
            {
                _MensajeError("Para editar un documento es necesario indicar la ruta para editar el documento.");
                return false;
            }

            string lcPathLocal = string.Empty;

            // If the current version is already locked, no new copy is made. The locking user's
            // existing local copy is opened; when another user holds the lock, or the own copy is
            // missing, the path comes back empty and Open returns false. In the missing-copy case
            // DocumentoBloqueado returns false instead, so Open goes on to make a fresh copy.
            if (DocumentoBloqueado(ref lcPathLocal))
            {
                if (string.IsNullOrWhiteSpace(lcPathLocal)) return false;

                return OpenViewDocumento(lcPathLocal);
            }

            bool lbOk = false;
            string lcFilePathCompress;
            string lcFilePathDestino;            

            // Source is the current version's stored file in the document folder, for example
            // "<folder>\Contrato_42_3.GESTDOC".
            lcFilePathCompress = FileDirectoryDocumentoVersion();
            if (!ValidateFileExist(lcFilePathCompress))
            {
                _MensajeError("No existe el documento " + Path.GetFileName(_cFileUpload) + ".");
                return false;
            }

            tcPathDestino = FunctionsGestDoc._DirectorySeparatorChar(tcPathDestino);
            if (!_DirectoryExist(tcPathDestino))
            {
                return false;
            }

            // The local copy is named "name.ext" inside the chosen folder. An existing copy there
            // is deleted if it can be opened for read and write; if another program holds it, Open
            // stops.
            lcFilePathDestino = PathFileNameOriginalExtension(tcPathDestino);
            if (!ValidateCopyFile(lcFilePathDestino, "Existe una copia local del fichero " + tcPathDestino + ".", true))
            {
                return false;
            }

            // The lock row is written before the copy is made. _CancelDoc clears it, and _SaveDoc
            // consumes it.
            lbOk = BloquearDocumento(tcPathDestino);
            if (lbOk)
            {
                lbOk = CopyFileDescomprimirDesencriptar(lcFilePathCompress, lcFilePathDestino);

                // _AddVersion passes true here, so the copy is left in place without being
                // launched.
                if (!tlAddVersion) lbOk = lbOk && OpenViewDocumento(lcFilePathDestino);
            }

            return lbOk;
        }

        /// <summary>
        /// Actualizar los usuarios y fechas de control de la versión del documento
        /// </summary>
        /// <param name="tnVersion"></param>
        /// <param name="tlLectura"></param>
        /// <param name="tlWrite"></param>
        /// <returns></returns>
        private bool ActualizarUsuariosFechasVersion(int tnVersion, bool tlLectura = false, bool tlWrite = false)
        {
            string lcFields = "";
            bool lbOk = true;
            DateTime ldtFecha = DateTime.Now;
            if (tlLectura)
            {
                lcFields = "ULTUSERLEC = " + DB.SQLString(UsuarioActual()) +
                           ", ULTLECDATE = " + DB.SQLString(ldtFecha) + " ";
            }

            if (tlWrite)
            {
                if (!string.IsNullOrWhiteSpace(lcFields)) lcFields = lcFields + ",";
                lcFields = lcFields + "ULTUSERWRI = " + DB.SQLString(UsuarioActual()) +
                                      ", ULTWRIDATE = " + DB.SQLString(ldtFecha) + " ";
            }

            if (!string.IsNullOrWhiteSpace(lcFields))
            {
                lbOk = DB.SQLExec("UPDATE " + eTablaGestDoc.DOCUMENT_D.fcTabla() +
                                   " SET " + lcFields +
                                  " WHERE IDDOC = " + DB.SQLString(_Id) +
                                  " AND VERSION = " + DB.SQLString(tnVersion));

                if (!lbOk) _MensajeError("Se ha producido un error al actualizar las fechas y usuario del documento'.");
            }

            return lbOk;
        }

        /// <summary>
        /// Actualizar la tabla de documentos versiones
        /// </summary>
        /// <returns></returns>
        private bool UpdateVersion()
        {
            bool lbOk = DB.SQLExec("UPDATE " + eTablaGestDoc.DOCUMENT_D.fcTabla() +
                                    " SET OBSERVA = " + DB.SQLString(_Observacion) +
                               " WHERE IDDOC = " + DB.SQLString(_Id) +
                                 " AND VERSION = " + DB.SQLString(_Version));

            if (!lbOk) _MensajeError("Se ha producido un error al actualizar el documento en la tabla 'DOCUMENT_D'.");

            return lbOk   ;
        }

        /// <summary>
        /// Resolves the link id once, from the link object's database and table. With no link
        /// object or an empty table it stays 0, and InsertEnlace then writes nothing.
        /// </summary>
        private void IdEnlace()
        {
            if (_nIdEnlace > 0) return;

            if (_oEnlace != null && !string.IsNullOrWhiteSpace(_oEnlace._Tabla))
            {
                _nIdEnlace = FunctionsGestDoc._EnlaceTabla(_oEnlace._DataBase, _oEnlace._Tabla);
            }
        }

        /// <summary>
        /// Keys supplied by cloning take precedence over keys read from the link object.
        /// </summary>
        private string ValueKeys()
        {
            if (!string.IsNullOrWhiteSpace(_cValueKeys)) return _cValueKeys;

            return FunctionsGestDoc._ValueKeys(_oEnlace);
        }

        private bool EnlaceEjercicio()
        {
            if (_lEnlaceEjercicio) return true;

            return (_oEnlace != null && _oEnlace._GestEjercicio);
        }

        /// <summary>
        /// Writes one DOC_ENLACE row with the link id, document id, key value and, for year-scoped
        /// links, _cAny. The result is always true; an insert error is reported only through
        /// _MensajeError.
        /// </summary>
        private bool InsertEnlace()
        {
            IdEnlace();

            if (_nIdEnlace > 0)
            {
                string lcValueKeys;
                string lcAny = string.Empty;

                lcValueKeys = ValueKeys();

                if (EnlaceEjercicio()) lcAny = _cAny;

                if (!DB.SQLExec("Insert Into " + eTablaGestDoc.DOC_ENLACE.fcTabla() +
                                 " (ENLACE" + 
                                 ",  IDDOC" + 
                                 ", VALOR" +
                                 ", EJERCICIO " +
                                 ") " +
                           "Values(" + DB.SQLString(_nIdEnlace)
                              + ", " + DB.SQLString(_Id)
                              + ", " + DB.SQLString(lcValueKeys)
                              + ", " + DB.SQLString(lcAny)
                              + ")"))
                {
                    _MensajeError("Se ha producido un error al añadir el enlace del documento.");
                }
            }

            return true;
        }
        /// <summary>
        /// Añade el documento en la tabla de 'DOCUMENT_D'
        /// </summary>
        /// <returns></returns>
        private bool InsertVersion()
        {
            if (_ProcesoGestDoc()) return true;

            bool lbOk = DB.SQLExec("Insert Into " + eTablaGestDoc.DOCUMENT_D.fcTabla() +
                                    " (IDDOC" +
                                    ",  VERSION" +
                                    ", COMPRESS" +
                                    ", ULTUSERLEC" +
                                    ", ULTUSERWRI" +
                                    ", ORDENADOR" +
                                    ", OBSERVA" +
                                    ", BYTES" +
                                    ") " +
                               "Values(" + DB.SQLString(_Id) +
                                      ", " + DB.SQLString(_Version) +
                                      ", " + DB.SQLString(_Compress) +
                                      ", " + DB.SQLString(UsuarioActual()) +
                                      ", " + DB.SQLString(UsuarioActual()) +
                                      ", " + DB.SQLString(Ordenador()) +
                                      "," + DB.SQLString(_Observacion) +
                                      "," + DB.SQLString(_nBytes) +
                               ")");

            if (!lbOk) _MensajeError("Se ha producido un error al añadir el documento en la tabla 'DOCUMENT_D'.");

            return lbOk;
        }

        /// <summary>
        /// Obtener ubicación del documento guardado al validar el documento
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tcNombre"></param>
        /// <param name="tnVersion"></param>
        /// <returns></returns>
        private string PathSaveDocVersion(ref string tcUsuario, ref string tcNombre, int tnVersion = 0)
        {
            DataTable ldtDocument = new DataTable();
            string lcPathSaveDoc = string.Empty;

            int lnVersion;

            // A version of 0 means the current _Version.
            if (tnVersion > 0)
            {
                lnVersion = tnVersion;
            }
            else
            {
                lnVersion = _Version;
            }

            // The join to the users table is an INNER JOIN, so when no user row matches USERACT no
            // row comes back, and all three outputs keep their incoming values.
            if (DB.SQLExec("SELECT d.rutuseract, d.useract, u.nombre " +
                           " FROM " + eTablaGestDoc.DOCUMENT_D.fcTabla() + " d" +
                           " INNER JOIN  " + eTablaCOMUNES.USUARIOS.fcTabla() + " u ON u.codigo = d.useract " +
                           " WHERE d.iddoc = " + DB.SQLString(_Id) +
                           " AND d.version = " + DB.SQLString(lnVersion), ref ldtDocument))
            {
                if (ldtDocument != null && ldtDocument.Rows.Count > 0)
                {
                    tcUsuario = Convert.ToString(ldtDocument.Rows[0]["useract"]).Trim();
                    tcNombre = Convert.ToString(ldtDocument.Rows[0]["nombre"]).Trim();
                    lcPathSaveDoc = Convert.ToString(ldtDocument.Rows[0]["rutuseract"]).Trim();
                }
            }

            return lcPathSaveDoc;
        }

        /// <summary>
        /// Validar si es correcta la ruta del documento en proceso guardar y si existe o tiene acceso de escritura
        /// </summary>
        /// <param name="tcFilePathLocal">Devuelve ruta local completa del documento.</param>
        /// <returns></returns>
        private bool ValidSaveDoc(ref string tcFilePathLocal, bool tlExistFile = true)
        {
            bool lbOk = true;
            string lcPathLocal;
            string lcUser = string.Empty;
            string lcNombre = string.Empty;

            lcPathLocal = PathSaveDocVersion(ref lcUser, ref lcNombre, _nVersionSaveDoc);
            // The local file is the lock folder plus "name.ext" for the version being edited.
            tcFilePathLocal = Path.Combine(lcPathLocal, FileNameVersion("", _nVersionSaveDoc, true));

            if (string.IsNullOrWhiteSpace(tcFilePathLocal))
            {
                _MensajeError("El documento no está en edición.");
                return false;
            }

            // A lock held by another user blocks the save even when the local file exists.
            if (!string.IsNullOrWhiteSpace(lcUser) && lcUser != UsuarioActual())
            {
                _MensajeError("El documento está en edición por el usuario " + lcNombre + ".");
                return false;
            }

            if (tlExistFile)
            {
                if (!File.Exists(tcFilePathLocal))
                {
                    _MensajeError("No existe el documento " + tcFilePathLocal + ".");
                    return false;
                }

                if (!ValidReadWriteSaveDoc(tcFilePathLocal)) lbOk = false;
            }

            return lbOk;
        }

        /// <summary>
        /// Comprobar si el documento del fichero local está en uso por otra aplicación y 
        /// por tanto imposible leer o modificar.
        /// </summary>
        /// <param name="tcFilePathLocal"></param>
        /// <returns></returns>
        private bool ValidReadWriteSaveDoc(string tcFilePathLocal)
        {
            // Opens the file for reading and closes it at once. Any exception, such as a file held
            // exclusively by the editing program, counts as in use. The error is stored in
            // _Error_message without a message box.
            bool lbOk = true;
            if (_ProcesoGestDoc()) return true;

            try
            {
                using (var loStream = new FileStream(tcFilePathLocal, FileMode.Open, FileAccess.Read))
                {
                }
            }
            catch (Exception)
            {
                _Error_message = "No se puede abrir el documento " + tcFilePathLocal + "." + Environment.NewLine +
                                "Guarde o cierre el documento si algún proceso lo tiene abierto.";
                lbOk = false;
            }

            return lbOk;
        }

        /// <summary>
        /// Moves only the current version's stored file from the old folder to the new one. Older
        /// versions live under Vers/&lt;id&gt;, which does not depend on the folder, so they stay
        /// where they are.
        /// </summary>
        private bool MoveDocumento(int tnNewIdParentCarpeta)
        {
            string lcOriginalPathParent;
            bool lbOk;
            string lcFilenameEncrypt;
            string lcFilenamePathOriginal;
            string lcFilenamePathDestino;

            lcOriginalPathParent = DirectoryDocumento();
            // Computing the destination path also sets _cDirectoryParents to the new folder chain.
            string lcPathDestino = DirectoryDocumento(tnNewIdParentCarpeta);
            lcFilenameEncrypt = Path.GetFileNameWithoutExtension(_cFileUpload) + IDVersionExtension();
            lcFilenamePathOriginal = Path.Combine(lcOriginalPathParent, lcFilenameEncrypt);
            lcFilenamePathDestino = Path.Combine(lcPathDestino, lcFilenameEncrypt);

            try
            {
                File.Move(lcFilenamePathOriginal, lcFilenamePathDestino);
                lbOk = ValidateFileExist(lcFilenamePathDestino);
            }
            catch (Exception ex)
            {
                lbOk = false;
                _MensajeError($"No se ha podido mover el documento {lcFilenamePathOriginal}.{Environment.NewLine}{ex.Message}");
            }

            // The folder id changes only after the file has moved. _Move then saves the header
            // with the new CARPETA.
            if (lbOk) _nCarpeta = tnNewIdParentCarpeta;

            return lbOk;
        }

        /// <summary>
        /// Applies queued version deletions during a plain update. First RestoreVersionDelete
        /// brings the new current version's file back from Vers when the current version changed.
        /// Then, for each queued version, it deletes its DOCUMENT_D row and its file. The file is
        /// taken from the document folder when the number equals _Version and from the versions
        /// folder otherwise. The loop stops at the first failure.
        /// </summary>
        private bool DeleteVersiones()
        {
            if (_nVersionSaveDoc > 0 || _lisVersionesDelete.Count == 0) return true;

            bool lbOk = true;

            lbOk = RestoreVersionDelete();

            if (lbOk)
            {
                string lcFileName;

                string lcPathVersiones = DirectoryVersiones("");

                foreach (IVersion loVersion in _lisVersionesDelete)
                {
                    lbOk = lbOk && DeleteDocumento_D(loVersion._Version);

                    bool lbVersionExtension = !(_Version == loVersion._Version);

                    lcFileName = FileDirectoryDocumentoVersion(loVersion._Version, lbVersionExtension);

                    lbOk = lbOk = DeleteFile(lcFileName);

                    if (!lbOk) break;
                }

                // Makes _OldVal match _NewVal, so from here on the new current version counts as
                // persisted.
                if (Convert.ToInt32(_nVersion._OldVal) != Convert.ToInt32(_nVersion._NewVal))
                {
                    _nVersion._OldVal = _nVersion._NewVal;
                }

                // When only one version remains, Vers/<id> is no longer needed and is removed
                // recursively.
                if (_Versiones.Count == 1)
                {
                    _DeleteDirectoryRecursive(FunctionsGestDoc._DirectorySeparatorChar(lcPathVersiones));
                }

                _lisVersionesDelete.Clear();
            }

            return lbOk;
        }

        /// <summary>
        /// Example: versions 3, 2 and 1 with version 3 deleted give _NewVal 2 and _OldVal 3. The
        /// file "2.GESTDOC" in Vers/42 is then moved to "&lt;folder&gt;\Contrato_42_2.GESTDOC".
        /// When the two values are equal, nothing is moved.
        /// </summary>
        private bool RestoreVersionDelete()
        {
            int lnNewVersion = Convert.ToInt32(_nVersion._NewVal);
            if (Convert.ToInt32(_nVersion._OldVal) == lnNewVersion) return true;

            bool lbOk = true;

            string lcLastFilePathVers = Path.Combine(DirectoryVersiones(""), VersionExtension(lnNewVersion));

            string lcPathUser = FileDirectoryDocumentoVersion(lnNewVersion);

            try
            {
                File.Move(lcLastFilePathVers, lcPathUser);
            }
            catch (Exception ex)
            {
                lbOk = false;
                _MensajeError($"No se ha podido mover la versión del documento {lcLastFilePathVers}.{Environment.NewLine}{ex.Message}");
            }

            return lbOk;
        }

        /// <summary>
        /// Returns the directory part of the path. If Path throws, it shows tcMensaje followed by
        /// the exception text and returns an empty string.
        /// </summary>
        private string PathGetDirectoryName(string tcFilePath, string tcMensaje = "")
        {
            string lcDirectory = tcFilePath;
            try
            {
                lcDirectory = Path.GetDirectoryName(tcFilePath);
            }
            catch (Exception ex)
            {
                
                string lcMensaje = tcMensaje;
                if (!string.IsNullOrWhiteSpace(lcMensaje)) lcMensaje = lcMensaje + Environment.NewLine + Environment.NewLine;
                lcMensaje = lcMensaje + ex.Message;
                _MensajeError(lcMensaje);
                lcDirectory = string.Empty;
            }

            return lcDirectory;
        }

        /// <summary>
        /// Compares "new name.EXT" with _cFileUpload, ignoring case; when they match nothing
        /// happens. Otherwise the current version's stored file is renamed in the same folder, for
        /// example "Old_42_3.GESTDOC" becomes "New_42_3.GESTDOC". Files in Vers are named by
        /// version only, so they are not affected.
        /// </summary>
        private bool RenameDocumento()
        {
            string lcNewName = _Nombre.Trim() + "." + ExtensionDocumento();
            if (_cFileUpload.ToUpper() == lcNewName.ToUpper()) return true;

            bool lbOk = true;

            string lcOriginalPathParent = DirectoryDocumento();

            string lcFilenameOriginal = Path.GetFileNameWithoutExtension(_cFileUpload) + IDVersionExtension();
            string lcFilenamePathOriginal = Path.Combine(lcOriginalPathParent, lcFilenameOriginal);
            if (string.IsNullOrWhiteSpace(PathGetDirectoryName(lcFilenamePathOriginal, "No se ha podido renombrar el documento") + "_" + Id())) return false;

            string lcFilenameDestino = _cNombre + IDVersionExtension();
            string lcFilenamePathDestino = Path.Combine(lcOriginalPathParent, lcFilenameDestino);
            if (string.IsNullOrWhiteSpace(PathGetDirectoryName(lcFilenamePathDestino, "No se ha podido renombrar el documento") + "_" + Id())) return false;

            // The new stored name must also pass the path-length rule before the move runs.
            if (!ValidNameLenght(lcFilenameDestino, "No se ha podido renombrar el documento " + lcFilenamePathOriginal + ".")) return false;

            try
            {
                File.Move(lcFilenamePathOriginal, lcFilenamePathDestino);
                lbOk = ValidateFileExist(lcFilenamePathDestino);
            }
            catch (Exception ex)
            {
                lbOk = false;
                _MensajeError("No se ha podido renombrar el documento " + lcFilenamePathOriginal + "." + Environment.NewLine + Environment.NewLine + ex.Message);
            }

            return lbOk;
        }

        /// <summary>
        /// Stores the file size in bytes in _nBytes. Any error, such as a missing file, stores 0.
        /// </summary>
        private void BytesDocumento(string tcFilePath)
        {
            decimal lnSize;
            lnSize = 0;
            try
            {
                lnSize = new FileInfo(tcFilePath).Length;
            }
            catch (Exception)
            {
                lnSize = 0;
            }

            _nBytes = lnSize;
        }

        /// <summary>
        /// If the upload file's name, with the normalized extension, already equals the document
        /// name (ignoring case), the upload path is used directly. Otherwise the file is copied to
        /// a temp folder under the document name, for example "scan01.pdf" with name "Contrato"
        /// becomes "&lt;temp&gt;\&lt;guid&gt;\Contrato.PDF", so the stored and synchronized file
        /// carry the chosen name.
        /// </summary>
        private string FilePathUpload()
        {
            string lcFilePathUpload = Path.GetFileNameWithoutExtension(_cFileUpload) + "." + ExtensionDocumento ();
            string lcFilenameDestino = _cNombre.Trim() + "." + ExtensionDocumento();

            if (lcFilePathUpload.ToUpper() == lcFilenameDestino.ToUpper()) return _cFileUpload;

            string lcFilePathTemp = RandomFileDirectoryTemp(lcFilenameDestino);
            if (CopyFile(_cFileUpload, lcFilePathTemp)) lcFilePathUpload = lcFilePathTemp;

            return lcFilePathUpload;
        }

        private bool InsertCopyDocumento(bool tlSaveDoc = false)
        {
            string lcFilePathLocal = string.Empty;
            bool lbOk = true;

            // In new-version mode the source is the edited local copy. It is validated, measured
            // for the version row, and unlocked before it is stored.
            if (_nVersionSaveDoc > 0)
            {
                if (!ValidSaveDoc(ref lcFilePathLocal)) return false;

                BytesDocumento(lcFilePathLocal);

                lbOk = DesbloquearDocumento(_nVersionSaveDoc);
            }
            else
            {
                lcFilePathLocal = FilePathUpload();
            }

            // MoverVersion moves the previous version's stored file into Vers first, so the
            // document folder only ever holds the latest version.
            lbOk = lbOk && MoverVersion();
            if (lbOk)
            {
                // Keeps the unencrypted path for synchronization, because Cripto re-points
                // lcFilePathLocal at an encrypted temp file.
                string lcFilePathUploadOriginal = lcFilePathLocal;

                if(_Encripta) lbOk = Cripto(ref lcFilePathLocal, true);
                if (lbOk)
                {
                    // Because _Compress equals _Encripta, this branch always receives the
                    // encrypted temp file, and the plain copy below runs only for unencrypted
                    // documents.
                    if (_Compress)
                    {
                        lbOk = ComprimirDocumento(lcFilePathLocal);
                    }
                    else
                    {
                        string lcFilePathDestino;
                        // Builds the target from the source's base name, for example local
                        // "Contrato.PDF" with id 42 and version 4 gives
                        // "<folder>\Contrato_42_4.PDF".
                        lcFilePathDestino = FileDirectoryDocumentoVersion(0, false, lcFilePathLocal);
                        lbOk = lbOk && CopyFile(lcFilePathLocal, lcFilePathDestino);
                    }

                    if (lbOk) SincronizarDocumento(eSincronizacionGestDoc.UploadFile, lcFilePathOrigen: lcFilePathUploadOriginal);
                }
            }


            return lbOk;
        }

        /// <summary>
        /// Used only for rename synchronization. _Download writes "name.ext" into tcPath, and that
        /// file is then moved to tcFilePath. A failed move makes the result false.
        /// </summary>
        private bool Download(string tcPath, string tcFilePath)
        {
            bool lbOk = _Download(tcPath);

            string lcFilePath = PathFileNameOriginalExtension(tcPath);
            try
            {
                File.Move(lcFilePath, tcFilePath);
            }
            catch (Exception)
            {
                lbOk = false;
            }
            return lbOk;
        }

        /// <summary>
        /// Runs only when _bSincronizar is set, outside _ProcesoGestDoc, and when the sync folder
        /// exists. It stages a copy named "id.ext" in that folder: a rename downloads the current
        /// version decoded, a delete stages nothing and passes the old name, and every other kind
        /// copies the given original. It then hands everything, with the GUID and folder chain, to
        /// FunctionsGestDoc.
        /// </summary>
        private void SincronizarDocumento(eSincronizacionGestDoc teSincronizacionGestDoc, string lcPathOldName = "" , string lcFilePathOrigen = "")
        {
            if (!_bSincronizar || _ProcesoGestDoc()) return;

            string lcFilename;
            string lcPathTemp = FunctionsGestDoc._DirectorioSincro();
            string lcFilePath = Path.Combine(lcPathTemp, Id() + "." + _cExtension.Trim());
            bool lbOk = true;

            if (!_DirectoryExist(lcPathTemp)) return;

            switch (teSincronizacionGestDoc)
            {
                case eSincronizacionGestDoc.RenameFile:
                    lcFilename = NombreExtension();
                    lbOk = Download(lcPathTemp, lcFilePath);
                    break;
                case eSincronizacionGestDoc.DeleteFile:
                    lcFilename = _cFileUpload;
                    break;
                default:
                    lcFilename = NombreExtension();
                    lbOk = CopyFile(lcFilePathOrigen, lcFilePath);
                    break;
            }

            if (lbOk)
            {
                // _cDirectoryParents is the folder chain computed by the most recent
                // DirectoryDocumento call.
                string _cDirecory = _cDirectoryParents;
                FunctionsGestDoc._SincronizarDocumento(teSincronizacionGestDoc, _cRutaDocsOneDrive, _oTipoConexionServicio, _nId, _cGuid_Id, lcFilename, lcPathOldName, lcFilePath, _cDirecory);
            }
        }

        /// <summary>
        /// In new-version mode, moves the stored file of the version being replaced into the
        /// versions folder under its version name. For example,
        /// "&lt;folder&gt;\Contrato_42_3.GESTDOC" becomes "&lt;Vers&gt;\42\3.GESTDOC".
        /// </summary>
        private bool MoverVersion()
        {
            if (_ProcesoGestDoc()) return true;

            bool lbOk = true;
            if (_nVersionSaveDoc > 0)
            {
                string lcFilenameFrom;
                string lcFilenameTo;

                string lcPathVersiones = DirectoryVersiones("");

                if (!_DirectoryExist(lcPathVersiones)) return false;

                string lcFileName = VersionExtension(_nVersionSaveDoc);
                lcFilenameTo = Path.Combine(lcPathVersiones, VersionExtension(_nVersionSaveDoc));

                lcFilenameFrom = FileDirectoryDocumentoVersion(_nVersionSaveDoc);

                try
                {
                    File.Move(lcFilenameFrom, lcFilenameTo);
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    _MensajeError($"No se ha podido mover el documento {lcFilenameFrom} a la carpeta de versiones.{Environment.NewLine}{ex.Message}");
                }
            }

            return lbOk;
        }

        /// <summary>
        /// Obtener la ruta versiones del docment.
        /// </summary>
        /// <returns></returns>
        private string DirectoryVersiones(string tcNombre = "", int tnIdCarpeta = 0, bool tlWithoutExtension = true)
        {
            // The shared "Vers" root is created hidden when it is missing. Errors are ignored here
            // because the per-document check below reports them.
            string lcPath = _DirectoryGestDocDocumentos("Vers");

            if (!Directory.Exists(lcPath))
            {
                try
                {
                    Directory.CreateDirectory(lcPath).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                }
                catch (Exception)
                {
                }
            }

            // Each document gets its own subfolder, for example "<Vers>\42\". An empty return with
            // _Error_message set means the subfolder could not be made.
            lcPath = FunctionsGestDoc._DirectorySeparatorChar(Path.Combine(lcPath, Id()));

            if (!_DirectoryExist(lcPath))
            {
                _Error_message = "No se ha podido crear la carpeta de versiones " + lcPath;
                lcPath = string.Empty;
            }

            return lcPath;
        }

        /// <summary>
        /// Obtener el directorio del documento
        /// </summary>
        /// <param name="tnIdCarpeta">Si por parámetro se informa el identificador de la carpeta se buscará en la raiz
        /// de la carpeta informada. Si no se informa el parámetro se realizará la búsqueda a partir de la carpeta padre del documento.
        /// </param>
        /// <returns></returns>
        private string DirectoryDocumento(int tnIdCarpeta = 0)
        {
            string lcPath = string.Empty;
            int lnCarpeta;
            if(tnIdCarpeta >0)
            {
                lnCarpeta = tnIdCarpeta;
            }
            else
            {
                lnCarpeta = _Carpeta;
            }
            
            _DirectoryParents(ref lcPath, lnCarpeta);
            _cDirectoryParents = lcPath;

            return _DirectoryGestDocDocumentos(lcPath);
        }

        /// <summary>
        /// Two layouts. In the versions folder the name is "&lt;Vers&gt;\42\3.GESTDOC". In the
        /// document folder it is "&lt;folder&gt;\Contrato_42_3.GESTDOC", using the base name of
        /// tcFilePathUpload when given and of _cFileUpload otherwise. A version of 0 means the
        /// current one.
        /// </summary>
        private string FileDirectoryDocumentoVersion(int tnVersion = 0, bool tlDirectoryVersiones = false, string tcFilePathUpload = "")
        {
            string lcFilePath;
            string lcFilename,lcFilenameExtencion;

            if (string.IsNullOrWhiteSpace(tcFilePathUpload))
            {
                lcFilenameExtencion = _cFileUpload;
            }
            else
            {
                lcFilenameExtencion = tcFilePathUpload;
            }

            if (tlDirectoryVersiones)
            {
                lcFilename = VersionExtension(tnVersion);
                lcFilePath = DirectoryVersiones("");
            }
            else
            {
                lcFilename = Path.GetFileNameWithoutExtension(lcFilenameExtencion) + IDVersionExtension(tnVersion);
                lcFilePath = DirectoryDocumento();
            }
             
            lcFilePath = Path.Combine(lcFilePath, lcFilename);

            return lcFilePath;
        }

        /// <summary>
        /// User-facing name inside the given folder, for example "&lt;tcPath&gt;\Contrato.PDF".
        /// </summary>
        private string PathFileNameOriginalExtension(string tcPath)
        {
            string lcFilename = FileNameVersion("", 0, true);
            return Path.Combine(tcPath, lcFilename);
        }

        /// <summary>
        /// With tlExtension it returns the readable name, for example "Contrato.PDF". Otherwise it
        /// returns the stored name, for example "Contrato_42_3.GESTDOC". A blank tcName falls back
        /// to the base name of _cFileUpload.
        /// </summary>
        private string FileNameVersion(string tcName = "", int tnVersion = 0, bool tlExtension = false)
        {
            string lcFilename;

            if (!string.IsNullOrWhiteSpace(tcName))
            {
                lcFilename = tcName;
            }
            else
            {
                lcFilename = Path.GetFileNameWithoutExtension(_cFileUpload);
            }

            if (tlExtension)
            {
                lcFilename = lcFilename.Trim() + "." + _cExtension;
            }
            else
            {
                lcFilename = lcFilename.Trim() + IDVersionExtension(tnVersion);
            }

            return lcFilename;
        }

        /// <summary>
        /// Reads the lock of the current version. In normal mode, used by Open, any lock returns
        /// true: for the current user the path to their copy is returned, and for another user the
        /// path is cleared with a message. If the own copy is missing, it returns false with an
        /// empty path. In control-only mode, used by _CancelDoc, it returns true only when the
        /// current user holds the lock, and shows no messages.
        /// </summary>
        private bool DocumentoBloqueado(ref string tcLocalFilePath, bool tlControlOnly = false)
        {
            bool lbBloqueado = false;
            DataTable ldtDocument = new DataTable();

            if (DB.SQLExec("SELECT d.useract, d.rutuseract, u.nombre " +
                           " FROM " + eTablaGestDoc.DOCUMENT_D.fcTabla() + " d" +
                           " INNER JOIN  " + eTablaCOMUNES.USUARIOS.fcTabla() + " u ON d.useract = u.codigo " +
                           " WHERE d.iddoc = " + DB.SQLString(_Id) +
                           " AND d.version = " + DB.SQLString(_Version), ref ldtDocument))
            {
                if (ldtDocument != null && ldtDocument.Rows.Count > 0)
                {
                    tcLocalFilePath = Convert.ToString(ldtDocument.Rows[0]["rutuseract"]).Trim();
                    if (!string.IsNullOrWhiteSpace(tcLocalFilePath))
                    {
                        tcLocalFilePath = Path.Combine(tcLocalFilePath, FileNameVersion("", 0, true));

                        if (!tlControlOnly) lbBloqueado = true;

                        string lcUserAct = Convert.ToString(ldtDocument.Rows[0]["useract"]).Trim();
                        string lcNombreAct = Convert.ToString(ldtDocument.Rows[0]["nombre"]);

                        if (lcUserAct == UsuarioActual())
                        {
                            if (tlControlOnly)
                            {
                                lbBloqueado = true;
                            }
                            else
                            {
                                if (!ValidateFileExist(tcLocalFilePath))
                                {
                                    lbBloqueado = false;
                                    _MensajeError("Actualmente el usuario " + lcNombreAct + " tiene bloqueado el documento, pero no existe la copia local del documento: " + Environment.NewLine + tcLocalFilePath);
                                    tcLocalFilePath = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            if (!tlControlOnly)
                            {
                                tcLocalFilePath = string.Empty;
                                _MensajeError("No se puede editar el documento, actualmente lo tiene bloqueado el usuario " + lcNombreAct);
                            }
                        }
                    }
                }
            }

            return lbBloqueado;
        }

        /// <summary>
        /// Desbloquear el documento
        /// </summary>
        /// <param name="tnVersion"></param>
        /// <returns></returns>
        private bool DesbloquearDocumento(int tnVersion)
        {
            bool lbOk;

            int lnRows;

            lbOk = DB.SQLExec("UPDATE " + eTablaGestDoc.DOCUMENT_D.fcTabla() +
                              " SET USERACT = '', RUTUSERACT = ''" +
                              " WHERE IDDOC = " + DB.SQLString(_Id) +
                              " AND VERSION = " + DB.SQLString(tnVersion) +
                              " AND USERACT = " + DB.SQLString(UsuarioActual()), out lnRows);

            if (lnRows == 0) _MensajeError("No se ha podido desbloquear el documento.");
            else if (!lbOk) _MensajeError("Se ha producido un error al añadir el desbloquear el documento.");

            return lbOk;
        }

        /// <summary>
        /// Checks the subscription, pending transfers, the folder and the name. Folder ids of 1 or
        /// less are refused; the message names 1 as the root "Documentos" folder.
        /// </summary>
        private bool Valid(int tnIdCarpeta)
        {
            if (!_lSubscripcionActiva)
            {
                _MensajeError("No se puede guardar el documento." + Environment.NewLine +
                             " La susbcripción no está activa.");
                return false;
            }

            if (_GestDocPendiente("No se puede guardar el documento." + Environment.NewLine +
                                 "Es necesario realizar el traspaso de los documentos de la gestión documental.")) return false;

            if (tnIdCarpeta <= 1)
            {
                _MensajeError("No se puede añadir un documento en la carpeta raíz 'Documentos' de la gestión documental." + Environment.NewLine +
                             "Seleccione/creee la carpeta donde desea añadir los documentos.");
                return false;
            }

            if (!_ValidNombre()) return false;

            return true;
        }

        /// <summary>
        /// Records the current user and time as last reader of the version (0 means current) before
        /// launching the file through its shell association. A launch failure, for example when no
        /// program is associated, returns false with a message.
        /// </summary>
        private bool OpenViewDocumento(string tcFilePathOpen, int tnVersion = 0)
        {
            bool lbOk = true;
            lbOk = ValidateFileExist(tcFilePathOpen);

            if (lbOk)
            {
                int lnVersion = tnVersion;
                if (lnVersion == 0) lnVersion = _Version;
                ActualizarUsuariosFechasVersion(lnVersion, true);

                try
                {
                    System.Diagnostics.Process.Start(tcFilePathOpen);
                }
                catch (Exception)
                {
                    lbOk = false;
                    _MensajeError("No existe un programa para abrir el documento " + tcFilePathOpen + ".");
                }
            }
            else
            {
                _MensajeError("No se ha encontrado el documento " + tcFilePathOpen + ".");
            }

            return lbOk;
        }

        /// <summary>
        /// Bloquear documento guardando ruta copia local.
        /// Poner columna 'userAct' con el usuario activo.
        /// Poner columna 'rustuselact' con la ruta donde se ha guardado el documento.
        /// </summary>
        /// <param name="tcPathLocal"></param>
        /// <returns></returns>
        private bool BloquearDocumento(string tcPathLocal)
        {
            bool lbOk;
            string lcUsuarioAccion = string.Empty;
            string lcNombre = string.Empty;

            // If the version already has a lock holder, nothing is written and the result is true.
            // When the holder is another user, a message is shown first.
            PathSaveDocVersion(ref lcUsuarioAccion, ref lcNombre);
            if (!string.IsNullOrWhiteSpace(lcUsuarioAccion))
            {
                if (lcUsuarioAccion != UsuarioActual())
                {
                    _MensajeError("No se puede modificar el documento actualmente lo está modificando el usuario  " + lcNombre);
                }
                return true;
            }

            int lnRows;
            lbOk = DB.SQLExec("UPDATE " + eTablaGestDoc.DOCUMENT_D.fcTabla() +
                               " SET USERACT = " + DB.SQLString(UsuarioActual()) +
                                 ", RUTUSERACT = " + DB.SQLString(tcPathLocal) +
                                 " WHERE iddoc = " + DB.SQLString(_Id) +
                                 " AND version = " + DB.SQLString(_Version), out lnRows);

            // Zero affected rows means no DOCUMENT_D row exists for this id and version.
            if (lnRows == 0) _MensajeError("No se ha podido bloquear el documento.");
            else if (!lbOk) _MensajeError("Se ha producido un error al añadir el bloquear el documento.");

            return lbOk;
        }

        /// <summary>
        /// Descomprimir documento
        /// </summary>
        /// <param name="tcFilePathOrigen"></param>
        /// <param name="tcFilePathDestino"></param>
        /// <param name="tlReadOnly"></param>
        /// <returns></returns>
        private bool DescomprimirDocumento(string tcFilePathOrigen, string tcFilePathDestino, bool tlReadOnly = false)
        {
            bool lbOk = true;

            string lcDirTo = DirectoryFileName(tcFilePathDestino);
            

            if (!DeleteFile(tcFilePathDestino)) return false;
            

            try
            {
                SageZip loZip =  new SageZip
                {
                    FileName = tcFilePathOrigen
                    , RestoreDateTimeOnExtract = true
                };

                loZip.Extract(lcDirTo, (byte)ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, string.Empty, string.Empty);
                if (!File.Exists(tcFilePathDestino))
                {
                    lbOk = false;
                    _MensajeError("Al descomprimir el documento no se ha encontrado el documento origen.");
                }
                    
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _MensajeError("Se ha producido un error al descomprimir el documento." + Environment.NewLine + ex.Message);
            }

            if (lbOk & tlReadOnly) FileAtributesReadOnly(tcFilePathDestino, true);


            return lbOk;
        }

        private string Id()
        {
            return Convert.ToString(_Id).Trim();
        }
        /// <summary>
        /// A version of 0 stands for the current _Version.
        /// </summary>
        private string Version(int tnVersion = 0)
        {
            string lcVersion;

            if (tnVersion > 0)
            {
                lcVersion = Convert.ToString(tnVersion).Trim();
            }
            else
            {
                lcVersion = Convert.ToString(_Version).Trim();
            }

            return lcVersion;
        }

        /// <summary>
        /// Version number plus the storage extension, for example "3.GESTDOC", or "3.PDF" for an
        /// unencrypted PDF.
        /// </summary>
        private string VersionExtension(int tnVersion = 0)
        {
           return Version(tnVersion) + ExtensionEncriptacion();
        }

        /// <summary>
        /// Suffix appended to the base name of a file in the document folder, for example
        /// "_42_3.GESTDOC".
        /// </summary>
        private string IDVersionExtension(int tnVersion = 0)
        {
            return "_" + Id() + "_" + VersionExtension(tnVersion);
        }

        /// <summary>
        /// Transformed files share the ".GESTDOC" extension. Plain files keep their own extension.
        /// </summary>
        private string ExtensionEncriptacion()
        {
            string lcExtension;

            if (_Compress || _Encripta)
            {
                lcExtension = ".GESTDOC";
            }
            else
            {
                lcExtension = "." + _cExtension;
            }

            return lcExtension;
        }

        /// <summary>
        /// Encrypts or decrypts with AES through Criptografia into a temp file with the same name.
        /// On success it re-points tcPathFichero at that temp file. A missing source returns false
        /// without a message. Any exception from the crypto calls leaves the result false and shows
        /// the error message.
        /// </summary>
        private bool Cripto(ref string tcPathFichero, bool tlEncriptar = false)
        {
            bool lbOk = false;

            if (File.Exists(tcPathFichero))
            {
                string lcFichero = Path.GetFileName(tcPathFichero);
                string lcPathCripto = RandomFileDirectoryTemp(lcFichero);

                if (!DeleteFile(lcPathCripto)) return false;

                if (!_DirectoryExist(DirectoryFileName(lcPathCripto))) return false;

                try
                {
                    if (tlEncriptar)
                    {
                        lbOk = _oCripto.EncriptaFileSimetricaAES(tcPathFichero, lcPathCripto);
                    }
                    else
                    {
                        lbOk = _oCripto.DesencriptaFileSimetricaAES(tcPathFichero, lcPathCripto);
                    }
                }
                catch (Exception)
                {
                }

                if (lbOk)
                {
                    tcPathFichero = lcPathCripto;
                    lbOk = File.Exists(lcPathCripto);
                }
                if (!lbOk)
                {
                    if (tlEncriptar)
                    {
                        _MensajeError("Se ha producido un error al encriptar el documento");
                    }
                    else
                    {
                        _MensajeError("Se ha producido un error al desencriptar el documento");
                    }
                }
            }

            return lbOk;
        }

        /// <summary>
        /// Name of the single entry inside an archive, for example "42.PDF".
        /// </summary>
        private string FileIdDocumento()
        {
            return Convert.ToString(_Id).Trim() + "." + ExtensionDocumento();

        }

        /// <summary>
        /// Copies the source to a temp location as "id.EXT", then zips that copy, without folder
        /// paths, into the document folder under the source base name plus the version suffix. For
        /// example, temp "Contrato.PDF" becomes "&lt;folder&gt;\Contrato_42_3.GESTDOC" containing
        /// "42.PDF". Any existing target is deleted first.
        /// </summary>
        private bool ComprimirDocumento(string tcFilePath)
        {
            bool lbOk = true;

            string lcPathDestino;
            string lcPathDestinoCopia;

            string lcDir = DirectoryDocumento();
            string lcFileSage = Path.GetFileNameWithoutExtension(tcFilePath) + IDVersionExtension();

            lcPathDestino = Path.Combine(lcDir, lcFileSage);

            if (!_DirectoryExist(lcDir)) return false;

            if (!DeleteFile(lcPathDestino)) return false;

            lcPathDestinoCopia = Path.Combine(RandomFileDirectoryTemp(), FileIdDocumento());
            if (!CopyFile(tcFilePath, lcPathDestinoCopia))
            {
                _MensajeError($"No se ha podido copiar el fichero {tcFilePath} en el proceso de comprimir el documento.");
                return false;
            }


            try
            {
                SageZip zip = new SageZip
                {
                    FileName = lcPathDestino,
                    CompressionFolderInfo = CompressionFolderInfo.DontSavePath
                };

                zip.AddFile(lcPathDestinoCopia);
                zip.Compress();
            }
            catch (Exception ex)
            {
                lbOk = false;
                lcPathDestino = string.Empty;
                _MensajeError("Se ha producido una excepción en la compresión del documento." + Environment.NewLine + Environment.NewLine + ex.Message);
            }

            return lbOk;
        }

        private string DirectoryFileName(string tcFilePath)
        {
            return FunctionsGestDoc._DirectorySeparatorChar(PathGetDirectoryName(tcFilePath));
        }

        /// <summary>
        /// Reverses the storage steps. A transformed file is extracted into a new temp folder as
        /// "id.EXT", decrypted into another temp file, and that result is copied to the
        /// destination. A plain file is copied straight from storage. tlReadOnly applies to the
        /// final copy.
        /// </summary>
        private bool CopyFileDescomprimirDesencriptar(string tcFilePathOrigen, string tcFilePathDestino, bool tlReadOnly = false, bool tlForze = false)
        {
            bool lbOk = true;

            string lcOrigen = string.Empty;
            string lcFileName = string.Empty;
            string lcPath = string.Empty;
            string lcFileDestino = string.Empty;

            lcOrigen = tcFilePathOrigen;

            if (_Compress || _Encripta)
            {
                lcPath = RandomDirectoryTemp();
            }
            else
            {
                lcPath = DirectoryFileName(tcFilePathDestino);

                lcFileName = Path.GetFileName(tcFilePathOrigen);
                lcFileDestino = Path.Combine(lcPath, lcFileName);
            }

            if (_Compress)
            {
                bool llReadOnly = tlReadOnly && _Encripta;
                lcFileDestino = Path.Combine(lcPath, FileIdDocumento());
                lbOk = DescomprimirDocumento(tcFilePathOrigen, lcFileDestino, llReadOnly);
            }
            else
            {
                lcFileDestino = tcFilePathOrigen;
            }

            if (lbOk && _Encripta)
            {
                lbOk = Cripto(ref lcFileDestino);
            }

            if (_Compress || _Encripta)
            {
                lcOrigen = lcFileDestino;
            }

            lbOk = lbOk && CopyFile(lcOrigen, tcFilePathDestino, tlReadOnly, tlForze);

            return lbOk;
        }

        /// <summary>
        /// Copia el fichero de origen a 'Destino', si el fichero destino existe se realiza la sobre escritura de este.
        /// </summary>
        /// <param name="tcFilePathOrigen"></param>
        /// <param name="tcFilePathDestino"></param>
        /// <returns></returns>
        private bool CopyFile(string tcFilePathOrigen, string tcFilePathDestino, bool tlReadOnly = false, bool tlForze = false)
        {
            try
            {
                _DirectoryExist(tcFilePathDestino);

                // The destination is deleted before copying, so the copy always overwrites. The
                // read-only attribute is then set or cleared as requested.
                if (!DeleteFile(tcFilePathDestino)) return false;

                if (!File.Exists(tcFilePathDestino) | tlForze)
                {
                    File.Copy(tcFilePathOrigen, tcFilePathDestino, true);
                    FileAtributesReadOnly(tcFilePathDestino, tlReadOnly);
                }
            }
            catch (Exception ex)
            {
                _MensajeError("Se ha producido un error al copiar el fichero " + Environment.NewLine + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A missing file counts as success; only an exception fails. With tlShowError false the
        /// failure is silent.
        /// </summary>
        private bool DeleteFile(string tcFilePathDelete, bool tlShowError = true)
        {
            try
            {
                if (File.Exists(tcFilePathDelete))
                {
                    File.Delete(tcFilePathDelete);
                }
            }
            catch (Exception ex)
            {
                if (tlShowError) _MensajeError("Se ha producido un error al borrar el fichero " + Environment.NewLine + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A missing destination passes. An existing one must open for read and write, which fails
        /// while another program holds it. With tlDelete it is then removed, and _Error_message is
        /// cleared on success.
        /// </summary>
        private bool ValidateCopyFile(string tcFilePathDestino, string tcMensaje, bool tlDelete = false)
        {
            bool lbOk = true;

            if (File.Exists(tcFilePathDestino))
            {
                try
                {
                    using (FileStream loStream = new FileStream(tcFilePathDestino, FileMode.Open, FileAccess.ReadWrite))
                    {
                    }
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    _Error_message = tcMensaje + Environment.NewLine + Environment.NewLine + ex.Message;
                }

                if (lbOk & tlDelete)
                {
                    lbOk = DeleteFile(tcFilePathDestino, false);

                    if (lbOk)
                    {
                        _Error_message = string.Empty;
                    }
                    else
                    {
                        _Error_message = tcMensaje + Environment.NewLine + Environment.NewLine + "Elimine el fichero manualmente o cierre el documento si lo tiene abierto.";
                    }
                }
            }

            return lbOk;
        }

        /// <summary>
        /// Requires an active subscription and at least two versions. The current version cannot be
        /// deleted while the document is locked.
        /// </summary>
        private bool ValidateDeleteVersion(int tnVersion)
        {
            if (!_lSubscripcionActiva)
            {
                _MensajeError("No se puede eliminar una versión de un documento." + Environment.NewLine +
                             "La susbcripción no está activa.");
                return false;
            }

            if (_lisVersiones.Count == 1)
            {
                _MensajeError("El documento tiene una única versión." + Environment.NewLine +
                            "Para eliminar la versión borre el documento.");
                return false;
            }

            if (!string.IsNullOrWhiteSpace(_UsuarioEdicion) && tnVersion == _Version)
            {
                _MensajeError("El documento está en edición por el usuario " + _NombreUsuarioEdicion + "." + Environment.NewLine +
                            "No puede borrar la versión de un documento que está en edición.");

                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes the attribute only when it differs from the request. GetAttributes throws for a
        /// missing file.
        /// </summary>
        private void FileAtributesReadOnly(string tcFilePathDestino, bool tlReadOnly)
        {
            FileAttributes loAtt = File.GetAttributes(tcFilePathDestino);
            bool llReadOnly = (loAtt & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            if (tlReadOnly)
            {
                if (!llReadOnly) File.SetAttributes(tcFilePathDestino, loAtt | FileAttributes.ReadOnly);
            }
            else
            {
                if (llReadOnly) File.SetAttributes(tcFilePathDestino, loAtt & ~FileAttributes.ReadOnly);
            }

        }
        #endregion
        #region Métodos Borrar
        /// <summary>
        /// Files go first, then all version rows, the header, the features and the links.
        /// &amp;&amp; stops at the first failure, so everything after a failed step stays.
        /// </summary>
        private bool Delete()
        {
            return (DeleteDocumentos() &&
                    DeleteDocumento_D() &&
                    DeleteDocumento_C() &&
                    _DeleteFeatures() &&
                    DeleteEnlaces());
        }

        private bool DeleteDocumento_C()
        {
            return DB.SQLExec("DELETE FROM " + eTablaGestDoc.DOCUMENT_C.fcTabla() +
                              " WHERE id = " + DB.SQLString(_Id));
        }

        private bool DeleteEnlaces()
        {
            return DB.SQLExec("DELETE FROM " + eTablaGestDoc.DOC_ENLACE.fcTabla() +
                              " WHERE iddoc = " + DB.SQLString(_Id));
        }

        /// <summary>
        /// A version of 0 deletes every version row of the document.
        /// </summary>
        private bool DeleteDocumento_D(int tnVersion = 0)
        {

            string lcSQL = "DELETE FROM " + eTablaGestDoc.DOCUMENT_D.fcTabla() +
                           " WHERE iddoc = " + DB.SQLString(_Id);
            if (tnVersion > 0)
            {
                lcSQL = lcSQL + " AND version = " + DB.SQLString(tnVersion);
            }

            return DB.SQLExec(lcSQL);
        }

        /// <summary>
        /// Removes Vers/&lt;id&gt;, then the current version's stored file in the document folder.
        /// </summary>
        private bool DeleteDocumentos()
        {
            bool lbOk = true;
            string lcFilePath;

            string lcPathVersiones = DirectoryVersiones();
            lbOk = lbOk && _DeleteDirectoryRecursive(lcPathVersiones);

            if (lbOk)
            {
                lcFilePath = FileDirectoryDocumentoVersion();
                lbOk = lbOk && DeleteFile(lcFilePath);
            }

            return lbOk;
        }

        #endregion
        #endregion

        #region Métodos Protegidos
        /// <summary>
        /// Copies an existing document, by id, into a new document with the given link and keys.
        /// tlVersiones is false, so ClonarRevisarInformacion prepares the copy.
        /// </summary>
        protected internal bool _Clonar(int tnIdEnlace, string tcValuekeys, int tnId, string tcAnyOrigen, string tcAnyDestino)
        {
            return Clonar( tnIdEnlace , tcValuekeys ,  tnId , tcAnyOrigen, tcAnyDestino , false);
        }
        #endregion

        #region Métodos Herencia
        #region Métodos Privados
        /// <summary>
        /// Loads the source document under the origin year and writes its current version, decoded,
        /// to a read-only temp file. It points _cFileUpload at that file, resets the identity to id
        /// 0 and version 1, and calls Save. Save then inserts a new header, stored file, version
        /// row and a link row using the preset link id, keys and year.
        /// </summary>
        private bool Clonar(int tnIdEnlace, string tcValuekeys, int tnId, string tcAnyOrigen, string tcAnyDestino, bool tlVersiones)
        {
            Inicializar();
            bool lbOk = false;

            if (tnId > 0)
            {
                _lClone = true;

                if (_nId > 0) _DescargarDatos(); // Descargamos los datos anteriores si se informaba de la variable _nId

                _lEnlaceEjercicio = true;
                _nIdEnlace = tnIdEnlace;
                _cValueKeys = tcValuekeys;
                if (!string.IsNullOrWhiteSpace(tcAnyOrigen))
                {
                    _cAny = tcAnyOrigen;
                }
                _nId = tnId;
                lbOk = _Load();

                if (lbOk)
                {
                    string lcPathDestino = string.Empty;
                    lbOk = DescargarFicheroLocal(_Version, ref lcPathDestino, true);

                    // Without a decoded local copy there is nothing to insert.
                    if (string.IsNullOrWhiteSpace(lcPathDestino)) return false;
                    _cFileUpload = lcPathDestino;

                    if (tlVersiones)
                    {
                        _nId = 0;
                        _cAny = tcAnyDestino;
                    }
                    else
                    {
                        ClonarRevisarInformacion(tcAnyDestino);
                    }
                    // Save records this size in the new version row.
                    BytesDocumento(_cFileUpload);
                    lbOk = Save();
                }
                _lClone = false;
            }

            return lbOk;
        }

        /// <summary>
        /// Removes the entry only when it is in the list.
        /// </summary>
        private void ClonarDeleteVersion(IVersion loVersion)
        {
            if(_Versiones.Contains(loVersion))
            {
                _Versiones.Remove(loVersion);
            }
        }

        /// <summary>
        /// Drops the version entries whose _Id differs from _Version and appends a transfer note
        /// naming the destination year. When the source version was above 1, it also adds a line
        /// saying the older versions remain in the previous year. It then sets id 0 and both
        /// version values to 1, so Save inserts version 1.
        /// </summary>
        private void ClonarRevisarInformacion(string tcAnyDestino)
        {
            BytesDocumento(_cFileUpload);
            _cAny = tcAnyDestino;
            string lcObservacion = _Observacion;

            if (_Versiones.Count > 1)
            {
                _Versiones.Where(ver => ver._Id != _Version).ToList().ForEach(ver => ClonarDeleteVersion(ver));
            }

            if (!string.IsNullOrWhiteSpace(_cObservacion))
            {
                lcObservacion = lcObservacion + Environment.NewLine;
            }

            lcObservacion = lcObservacion + "Documento traspasado con la apertura del ejercicio " + _cAny + ".";

            if (_Version > 1)
            {
                lcObservacion = lcObservacion + Environment.NewLine + "El resto de versiones del documento se pueden consultar en la gestión documental del ejercicio anterior.";
            }
            // With versions in the list, this writes the note onto element 0, which InsertVersion
            // then reads back through _Observacion.
            _Observacion = lcObservacion;
            _nId = 0;
            _nVersion._OldVal = _Version = 1;

        }

        /// <summary>
        /// Version 0, or the persisted current version, is read from the document folder; any other
        /// version is read from Vers. The decoded copy goes to a new temp file named "name.ext",
        /// which is returned through tcFilePathDestino.
        /// </summary>
        private bool DescargarFicheroLocal(int tnVersion, ref string tcFilePathDestino, bool tlReadOnly)
        {
            string lcFilePathOrigen;
            string lcFileNameOriginal;

            bool lbVersionExtension = tnVersion > 0 && !(tnVersion == Convert.ToInt32(_nVersion._OldVal));

            lcFilePathOrigen = FileDirectoryDocumentoVersion(tnVersion, lbVersionExtension);
            lcFileNameOriginal = Path.GetFileName(_cFileUpload);
            if (!ValidateFileExist(lcFilePathOrigen))
            {
                _MensajeError("No existe el documento " + lcFileNameOriginal + ".");
                return false;
            }

            tcFilePathDestino = RandomFileDirectoryTemp(FileNameVersion("", 0, true));

            return CopyFileDescomprimirDesencriptar(lcFilePathOrigen, tcFilePathDestino, tlReadOnly);
        }
        #endregion
        #region Métodos Publicos
        /// <summary>
        /// Rows come in LINEA order. The second argument is the negation of _lClone, so it differs
        /// while Clonar runs.
        /// </summary>
        public override bool _LoadPropiedades()
        {
            DataTable ldtPropiedades = new DataTable();

            bool lbOk;

            lbOk = DB.SQLExec("SELECT D.PROPIEDAD, D.VALOR, D.GUID_ID, D.LINEA " +
                              " FROM " + eTablaGestDoc.DOC_PROP.fcTabla() + " D" +
                              " LEFT JOIN " + eTablaGestDoc.PROPIEDAD.fcTabla() + " P ON P.CODIGO = D.PROPIEDAD " +
                              " WHERE D.IDDOC = " + DB.SQLString(_Id) +
                              " ORDER BY D.LINEA", ref ldtPropiedades);

            if (lbOk)
            {
                _AddPropiedades(ldtPropiedades, !_lClone);
            }

            return lbOk;
        }

        /// <summary>
        /// Same pattern as the properties: rows in LINEA order, and the second argument is the
        /// negation of _lClone.
        /// </summary>
        public override bool _LoadUsuarios()
        {
            DataTable ldtUsuarios = new DataTable();

            bool lbOk;

            lbOk = DB.SQLExec("SELECT D.USUARIO, D.NIVEL, D.LINEA, D.GUID_ID" +
                              " FROM " + eTablaGestDoc.DOC_USER.fcTabla() + " D" +
                              " LEFT JOIN " + eTablaCOMUNES.USUARIOS.fcTabla() + " U ON U.CODIGO = D.USUARIO " +
                              " WHERE D.IDDOC = " + DB.SQLString(_Id) +
                              " ORDER BY D.LINEA", ref ldtUsuarios);

            if (lbOk)
            {
                _AddUsuarios(ldtUsuarios, !_lClone);
            }

            return lbOk;
        }

        /// <summary>
        /// NVL gives a value of 100 spaces for tags whose row is missing from TAGS, so CADENA is
        /// never null in the loaded table.
        /// </summary>
        public override bool _LoadTags()
        {
            DataTable ldtTags = new DataTable();

            bool lbOk;

            lbOk = DB.SQLExec("SELECT D.IDTAG " +
                              ", " + DB.SQLNvl("T.CADENA", "'" + new string(' ', 100) + "'") + " AS CADENA" +
                              ", D.LINEA" +
                              ", D.GUID_ID" +
                              " FROM " + eTablaGestDoc.DOC_TAGS.fcTabla() + " D " +
                              " LEFT JOIN " + eTablaGestDoc.TAGS.fcTabla() + " T ON T.ID = D.IDTAG " +
                              " WHERE D.IDDOC = " + DB.SQLString(_Id) +
                              " ORDER BY D.LINEA", ref ldtTags);

            if (lbOk)
            {
                _AddTags(ldtTags, !_lClone);
            }

            return lbOk;
        }

        /// <summary>
        /// Returns every field to its empty state: version 1 in both values, folder 0, no
        /// new-version mode, empty version lists. It then re-reads the configured encryption mode,
        /// so a previously loaded ENCRIPTA value does not carry over.
        /// </summary>
        public override void _DescargarDatos()
        {
            base._DescargarDatos();

            _cTitulo = String.Empty;
            _nVersion._OldVal = _nVersion._NewVal = 1;
            _cUsuarioCreacion = string.Empty;
            _nCarpeta = 0;
            _nVersionSaveDoc = 0;
            _cFileUpload = String.Empty;
            _nBytes = 0;
            _cObservacion = string.Empty;
            _cDirectoryParents = string.Empty;
            _cGuid_Id = string.Empty;

            if (_Versiones != null) _Versiones.Clear();
            if (_lisVersionesDelete != null) _lisVersionesDelete.Clear();

            EncriptacionConfiguracion();
        }

        /// <summary>
        /// Inicializa el documento.
        /// </summary>
        /// <returns></returns>
        public bool _New(int tnIdParent, IGestionDocumental toEnlace)
        {
            _oEnlace = toEnlace;
            return _New(tnIdParent);
        }

        /// <summary>
        /// Validates before clearing. It then sets the folder and version 1 and copies the features
        /// of the parent folder. _Upload is expected next, since it needs _Carpeta set and _Id
        /// still 0.
        /// </summary>
        public override bool _New(int tnIdParentCarpeta)
        {
            if (!Valid(tnIdParentCarpeta))
            {
                return false;
            }

            _DescargarDatos();
            _nCarpeta = tnIdParentCarpeta;
            _Version = 1;
            _Versiones = new List<IVersion>();

            return _FeaturesParent(tnIdParentCarpeta);
        }

        /// <summary>
        /// Validates the folder and requires a name, then saves and advances the progress bar. A
        /// failed insert (id still 0) clears the whole object so a half-built document is not
        /// reused.
        /// </summary>
        public override bool _Save()
        {
            _Error_message = String.Empty;
            if (!Valid(_Carpeta))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(_cNombre))
            {
                _MensajeError("Es necesario indicar el nombre del documento.");
                return false;
            }

            bool llSave = Save();
            _PerformStepProggressbar();

            if (!llSave && _nId == 0)
            {
                _DescargarDatos();
            }

            return llSave;
        }

        /// <summary>
        /// An id of 0 clears the object and returns false. Otherwise it reads the header, rebuilds
        /// _cFileUpload as "name.ext", sets both version values to VERSION, then loads features and
        /// versions. When the row is missing it shows a message and resets the id to 0.
        /// _DataRowCopia runs in both cases.
        /// </summary>
        public override bool _Load()
        {
            if (_Id == 0)
            {
                _DescargarDatos();
                return false;
            }

            bool lbOk;

            DataTable ldtDocumento = new DataTable();

            lbOk = DB.SQLExec("SELECT ID" +
                          ", NOM_DOC" +
                          ", EXTENSION" +
                          ", TITULO" +
                          ", VERSION" +
                          ", USUARIO" +
                          ", DATACREA" +
                          ", CARPETA" +
                          ", ENCRIPTA" +
                          ", GUID_ID" +
                          " FROM " + eTablaGestDoc.DOCUMENT_C.fcTabla() +
                          " WHERE id = " + DB.SQLString(_Id), ref ldtDocumento);

            if (lbOk && ldtDocumento.Rows.Count > 0)
            {
                _nId = Convert.ToInt32(ldtDocumento.Rows[0]["ID"]);
                _cNombre = Convert.ToString(ldtDocumento.Rows[0]["NOM_DOC"]).Trim();
                _cExtension = Convert.ToString(ldtDocumento.Rows[0]["EXTENSION"]).Trim();
                // From here on, stored file names are built from the saved name rather than any
                // original upload path.
                _cFileUpload = $"{_cNombre}.{_cExtension}";
                _cTitulo = Convert.ToString(ldtDocumento.Rows[0]["TITULO"]).Trim();
                _nVersion._NewVal = _nVersion._OldVal =Convert.ToInt32(ldtDocumento.Rows[0]["VERSION"]);
                _cUsuarioCreacion = Convert.ToString(ldtDocumento.Rows[0]["USUARIO"]).Trim();
                _dFechaCreacion = Convert.ToDateTime(ldtDocumento.Rows[0]["DATACREA"]);
                _nCarpeta = Convert.ToInt32(ldtDocumento.Rows[0]["CARPETA"]);
                _bEncripta = Convert.ToBoolean(ldtDocumento.Rows[0]["ENCRIPTA"]);
                _cGuid_Id = Convert.ToString(ldtDocumento.Rows[0]["GUID_ID"]);

               lbOk = _LoadFeatures() ;
               lbOk = lbOk && LoadVersiones();
               
            }
            else
            {
                lbOk = false;
                _MensajeError("No existe el documento con el código de identificador " + Convert.ToString(_Id) + ".");
                _nId = 0;
            }

            _DataRowCopia();

            return lbOk;
            
        }

        /// <summary>
        /// On success it notifies synchronization, runs the base delete and clears the object. When
        /// the delete fails and no helper set a message, a generic one is shown.
        /// </summary>
        public override bool _Delete()
        {
            if (!ValidDelete())
            {
                return false;
            }
           
            bool lbOk = Delete();

            if (lbOk)
            {
                SincronizarDocumento(eSincronizacionGestDoc.DeleteFile);
                base._Delete();
                _DescargarDatos();
                return lbOk;
            }

            if(string.IsNullOrWhiteSpace(_Error_message))
            {
                _MensajeError("Se ha producido un error al borrar el documento " + _cFileUpload + ".");
            }
            
            return lbOk;
        }

        /// <summary>
        /// The new name is compared, ignoring case, with "name.ext". Renaming is refused while the
        /// document is locked. The actual file rename and the rename synchronization happen inside
        /// _Save, through RenameDocumento and Save.
        /// </summary>
        public override bool _Rename(string tcNewName)
        {
            if (string.IsNullOrWhiteSpace(tcNewName))
            {
                _MensajeError("Es necesario indicar el nombre a renombrar del documento.");
                return false;
            }

            if (tcNewName.Trim().ToLower() == _cFileUpload.Trim().ToLower())
            {
                _MensajeError("El nombre del documento es el mismo, no es necesario renombrar el documento.");
                return false;
            }

            if(!string.IsNullOrWhiteSpace(_UsuarioEdicion))
            {
                _MensajeError("No se puede modificar el nombre de un documento que está en modo de edición.");
                return false;
            }

            _cNombre = tcNewName;
            return _Save();
        }

        /// <summary>
        /// Requires a folder and an unsaved document. It records the source path and derives the
        /// extension, name and title from it. For example, "C:\in\Contrato.pdf" gives extension
        /// "PDF" and name and title "Contrato". It also measures the size. Nothing is stored until
        /// _Save.
        /// </summary>
        public override bool _Upload(string tcFilePathUpload)
        {
            if (_Carpeta == 0)
            {
                _MensajeError("Los documentos han de estar contenidos en una carpeta.");
                return false;
            }

            if (_Id > 0)
            {
                _MensajeError("No se puede añadir un documento, este ya se ha guardado previamente.");
                return false;
            }

            string lcFilePathUpload = tcFilePathUpload.Trim();

            if (!ValidateFileExist(lcFilePathUpload))
            {
                return false;
            }

            _cFileUpload = lcFilePathUpload;
            _Extension = ExtensionDocumento();
            _Nombre = Path.GetFileNameWithoutExtension(_cFileUpload);
            _Titulo = _Nombre;

            BytesDocumento(_cFileUpload);
            
            return true;
        }

        /// <summary>
        /// Writes the current version, decoded, as "&lt;dest&gt;\name.ext". An existing copy there
        /// is replaced when it is not in use. No lock is written.
        /// </summary>
        public override bool _Download(string tcPathDestino)
        {
            if (string.IsNullOrWhiteSpace(tcPathDestino))
            {
                _MensajeError("Para descargar un documento es necesario indicar la ruta destino donde se copiará el documento.");
                return false;
            }

            string lcFilePathOrigen;

            lcFilePathOrigen = FileDirectoryDocumentoVersion();
            if (!ValidateFileExist(lcFilePathOrigen))
            {
                _MensajeError("No existe el documento " + Path.GetFileName(lcFilePathOrigen) + ".");
                return false;
            }

            string lcFilePathDestino = PathFileNameOriginalExtension(tcPathDestino);
            if (!ValidateCopyFile(lcFilePathDestino, "Existe una copia local del fichero " + lcFilePathDestino + ".", true))
            {
                return false;
            }

            return CopyFileDescomprimirDesencriptar(lcFilePathOrigen, lcFilePathDestino);
        }

        /// <summary>
        /// Shows the property form modally and returns its result, or Cancel when no form is
        /// created.
        /// </summary>
        public override DialogResult _Show()
        {
            DialogResult loDialog = DialogResult.Cancel;

            var loForm = new gardenix.gestdoc.Visual.Forms.frmPropDocumento(this);

            if (loForm != null)
            {
                _Form = loForm;
                loForm._ShowDialog();
                loDialog = loForm.DialogResult;
            }

            return loDialog;
        }

        /// <summary>
        /// Same as _Show, but the form opens on the notes tab.
        /// </summary>
        public DialogResult _Show(bool tlSituarEnObservaciones)
        {
            DialogResult loDialog = DialogResult.Cancel;

            if (!tlSituarEnObservaciones)
            {
                loDialog = _Show();
                return loDialog;
            }

            loDialog = DialogResult.Cancel;

            var loForm = new gardenix.gestdoc.Visual.Forms.frmPropDocumento(this);

            if (loForm != null)
            {
                loForm._PestanyaDefectoObserv = true;
                _Form = loForm;
                loForm._ShowDialog();
                loDialog = loForm.DialogResult;
            }

            return loDialog;
        }

        /// <summary>
        /// Resolves the linked type from the first link row, creates it with its parameterless
        /// constructor, fills its properties from VALOR through reflection, and shows it. When the
        /// type cannot be resolved, nothing is shown and the result stays as set by
        /// DocumentoEnlaceGetType.
        /// </summary>
        public bool _ShowDocumentoEnlace()
        {
            bool lbOk = true;
            string lcValor = string.Empty;
            Type loType = DocumentoEnlaceGetType(ref lcValor, ref lbOk);

            if (loType != null)
            {
                object loInstance = null;
                try
                {
                    loInstance = Activator.CreateInstance(loType);
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    _Error_message = "No se ha podido cargar el documento de Sage 50." + Environment.NewLine + Environment.NewLine + ex.Message;
                }
                

                if (loInstance != null && FunctionsGestDoc._SetReflectionPropertyValues(loInstance, lcValor))
                {
                    try
                    {
                        lbOk = DocumentoEnlaceShow(loInstance);
                    }
                    catch (Exception ex)
                    {
                        lbOk = false;
                        _Error_message = "No se ha podido cargar el documento de Sage 50." + Environment.NewLine + Environment.NewLine + ex.Message;
                    }
                }
            }
            return lbOk;
        }

        /// <summary>
        /// Builds an assembly-qualified type name
        /// "&lt;namespace&gt;[.&lt;folder&gt;].&lt;class&gt;,&lt;assembly&gt;" from the first link
        /// row. For example, library "x", folder "y", class "Z" gives "x.y.Z,x". For the main
        /// application assembly, the assembly name becomes "sage.50", and class "empresa" is taken
        /// from namespace brinoria.empresa without a folder.
        /// </summary>
        private Type DocumentoEnlaceGetType(ref string tcValor , ref bool tlOk)
        {
            Type loType = null;
            string lcClassNamespace = string.Empty;

            DataTable ldtEnlaces = DocumentosEnlace();
            if (ldtEnlaces != null && ldtEnlaces.Rows.Count > 0)
            {
                string lcLibreria = Convert.ToString(ldtEnlaces.Rows[0]["libreria"]).Trim();
                string lcClase = Convert.ToString(ldtEnlaces.Rows[0]["clase"]).Trim();
                tcValor = Convert.ToString(ldtEnlaces.Rows[0]["valor"]).Trim();
                string lcSubCarpeta = Convert.ToString(ldtEnlaces.Rows[0]["carpeta"]).Trim();

                lcClassNamespace = lcLibreria;

                if (FunctionsGestDoc._Sage50Assembly(lcLibreria))
                {
                    lcLibreria = "sage.50";
                    if (lcClase.ToLower() == "empresa")
                    {
                        lcClassNamespace = "brinoria.empresa";
                        lcSubCarpeta = string.Empty;
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcSubCarpeta))
                {
                    lcClassNamespace = lcClassNamespace + "." + lcSubCarpeta;
                }

                lcClassNamespace = lcClassNamespace + "." + lcClase + "," + lcLibreria;


                try
                {
                    // Type.GetType returns null when the type is not found, leaving loType null.
                    loType = Type.GetType(lcClassNamespace);
                }
                catch (Exception ex)
                {
                    _Error_message = "No se ha podido cargar el documento de Sage 50." + Environment.NewLine + Environment.NewLine + ex.Message;
                }
            }
            else
            {
                tlOk = false;
                _Error_message = "No existe enlace con un documento de Sage 50.";
            }

            return loType;
        }

        /// <summary>
        /// For types other than Mante, it calls a parameterless _Load when one exists. For sales,
        /// purchase, purchase invoice and stock types, zero lines means the document was not found;
        /// _New then resets it and the call fails. Any _Mensaje_Error text also fails the call.
        /// Only when everything succeeds is _Show called.
        /// </summary>
        private bool DocumentoEnlaceShow(dynamic toDocumento)
        {
            bool lbOk = true;

            eTipoDocumentoGestDoc leTipoDocumento = FunctionsGestDoc._TipoDocumento(toDocumento); // Utilizamos dynamic ya que la clase y el assembly no lo controlamos, es externo.
            if (leTipoDocumento != eTipoDocumentoGestDoc.Mante)
            {
                // No es un formulario
                MethodInfo loMethodLoad = toDocumento.GetType().GetMethod("_Load", new Type[] { });
                if (loMethodLoad != null)
                {
                    try
                    {
                        toDocumento._Load();
                        if (leTipoDocumento == eTipoDocumentoGestDoc.Venta || leTipoDocumento == eTipoDocumentoGestDoc.Compra || leTipoDocumento == eTipoDocumentoGestDoc.FacturaCompra || leTipoDocumento == eTipoDocumentoGestDoc.Stock)
                        {
                            if (toDocumento._Lineas.Count == 0)
                            {
                                toDocumento._New();
                                lbOk = false;
                                _Error_message = "No existe el documento de Sage 50.";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
                        {
                            lbOk = false;
                            _Error_message = toDocumento._Mensaje_Error;
                        }
                    }
                    catch (Exception ex)
                    {
                        lbOk = false;
                        _Error_message = "No se ha podido cargar el documento de Sage 50." + Environment.NewLine + Environment.NewLine + ex.Message;
                    }
                }
            }

            if (lbOk)
            {
                try
                {
                    toDocumento._Show();
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    _Error_message = "No se ha podido presentar el documento de Sage 50." + Environment.NewLine + Environment.NewLine + ex.Message;
                }
            }

            return lbOk;
        }

        /// <summary>
        /// Validates, moves the stored file, then saves the header with the new CARPETA. The rename
        /// step inside the save does nothing because the name is unchanged.
        /// </summary>
        public override bool _Move(int tnNewIdParentCarpeta)
        {
            if (!ValidMove(tnNewIdParentCarpeta))
            {
                return false;
            }

            if (!MoveDocumento(tnNewIdParentCarpeta)) return false;
            return _Save();
        }
        #endregion
        #endregion

        #region Métodos Publicos
        /// <summary>
        /// Añadir la versión del documento ya añadido. Abrir previamente el documento
        /// </summary>
        /// <param name="tcPathDestino"></param>
        /// <returns></returns>
        public bool _AddVersion(string tcPathDestino)
        {
            // Copies the current version to the folder and locks it without launching it. A later
            // _SaveDoc stores the edited copy as the next version.
            return Open(tcPathDestino, true);
        }

        /// <summary>
        /// Abrir documento en edición en la ruta seleccionada por el usuario
        /// </summary>
        /// <param name="tcPathDestino"></param>
        /// <returns></returns>
        public bool _Open(string tcPathDestino)
        {
            return Open(tcPathDestino);
        }

        /// <summary>
        /// Visualizar documento directamente en una ruta temporal de usuario. Sin acceso de escritura
        /// </summary>
        /// <returns></returns>
        public bool _View(int tnVersion = 0)
        {
            // The temp copy is read-only, so edits cannot be saved back. Versions are reloaded
            // afterwards so the last-reader fields reflect this view.
            string lcFilePathDestino = string.Empty;

            bool lbOk = DescargarFicheroLocal(tnVersion, ref lcFilePathDestino, true) && OpenViewDocumento(lcFilePathDestino, tnVersion);

            if (lbOk)
            {
                LoadVersiones();
            }

            return lbOk;
        }

        /// <summary>
        /// Cancelar el documento. Abrir previamente el documento
        /// </summary>
        /// <returns></returns>
        public bool _CancelDoc()
        {
            bool lbOk = true;

            string lcPathLocal = string.Empty;
            // Only the user who holds the lock can cancel.
            if(!DocumentoBloqueado(ref lcPathLocal, true))
            {
                return false;
            }

            lbOk = DesbloquearDocumento(_Version);

            // After unlocking, the document is reloaded from the database, which discards unsaved
            // in-memory changes. The local copy stays on disk.
            if (lbOk)
            {
                int lnId = _Id;
                _DescargarDatos();
                _Id = lnId;
                lbOk = _Load();
            }

            return lbOk;
        }

        /// <summary>
        /// Guardar documento. Abrir previamente el documento
        /// </summary>
        /// <returns></returns>
        public bool _SaveDoc()
        {
            string lcFilePathOpen = string.Empty;
            // Enters new-version mode with the version being edited. For example, editing version
            // 3 stores the local copy as version 4, moves the version 3 file to Vers as
            // "3.GESTDOC", and writes VERSION 4 and MODIFIED to the header.
            _nVersionSaveDoc = _Version;

            // The local copy must exist, be locked by the current user, and not be held open by
            // another program.
            if(!ValidSaveDoc(ref lcFilePathOpen))
            {
                return false;
            }

            bool lbOk = _Save();
            if (lbOk)
            {
                LoadVersiones();
            }

            // New-version mode ends whether or not the save succeeded.
            _nVersionSaveDoc = 0;
            return lbOk;

        }


        /// <summary>
        /// Borrar una versión del documento. Para borrar una versión en la propiedad _Versiones tiene que
        /// estar informada con cargar previamente el documento.
        /// </summary>
        /// <param name="tnVersion"></param>
        /// <returns></returns>
        public bool _Delete(int tnVersion)
        {
            bool lbOk = true;

            // Only marks the version as deleted. Its row and file are removed at the next _Save
            // through DeleteVersiones.
            if (!ValidateDeleteVersion(tnVersion))
            {
                return false;
            }

            IEnumerable<IVersion> lloVersion = _lisVersiones.Where(value => value._Version == tnVersion);

            if (lloVersion != null && lloVersion.Count() > 0)
            {
                IVersion loVersion = lloVersion.First();
                _lisVersionesDelete.Add(loVersion);
                _lisVersiones.Remove(loVersion);

                // Validation guarantees at least one version remains. When the newest version was
                // removed, _NewVal moves to the new element 0, for example versions 3, 2, 1 with 3
                // deleted give _NewVal 2 while _OldVal stays 3.
                if (_Version != _lisVersiones[0]._Version)
                {
                    _nVersion._NewVal = _lisVersiones[0]._Version;
                }
            }
            else
            {
                _MensajeError("No existe la versión del documento a borrar.");
                return false;
            }

            return lbOk;
        }
        #endregion
    }
}
