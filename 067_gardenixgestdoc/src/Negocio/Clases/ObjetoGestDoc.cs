// Written from its callers: Carpeta and Documento derive from it; Tag, Usuario and Propiedad
// (ClasesBase.cs, Propiedad.cs) reach their owner through it; the screens and GestorUsuarios use
// its lists and access checks. Only the members they use, with the behaviour their names, comments
// and the sibling classes set out.
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.@global;
using gardenix.gestdoc.Negocio.Interfices;
using IUsuario = gardenix.gestdoc.Negocio.Interfices.IUsuario;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Base de carpetas y documentos: identificador, nombre, usuarios, propiedades y etiquetas,
    /// los mensajes de error y las rutas de la gestión documental.
    /// </summary>
    public abstract class ObjetoGestDoc : StateDataRow, IObjetoGestDoc
    {
        protected internal int _nId = 0;
        protected internal string _cNombre = string.Empty;
        protected internal string _cUsuarioCreacion = string.Empty;
        protected internal DateTime _dFechaCreacion = DateTime.Now;
        protected internal BindingList<IObjetoGestDoc> _lisChildren;
        protected internal bool _lLoading = false;
        protected internal ToolStripProgressBar _oProgressbar;
        protected internal Form _Form;

        private string _cError_message = string.Empty;
        private BindingList<IUsuario> _lisUsuarios = new BindingList<IUsuario>();
        private BindingList<IPropiedad> _lisPropiedades = new BindingList<IPropiedad>();
        private BindingList<ITag> _lisTags = new BindingList<ITag>();
        // Lines removed from the lists; _SaveFeatures deletes their rows.
        private BindingList<IUsuario> _lisUsuariosDelete = new BindingList<IUsuario>();
        private BindingList<IPropiedad> _lisPropiedadesDelete = new BindingList<IPropiedad>();
        private BindingList<ITag> _lisTagsDelete = new BindingList<ITag>();

        #region Propiedades
        public int _Id
        {
            get { return _nId; }
            set { _nId = value; }
        }

        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value == null ? string.Empty : value.Trim(); }
        }

        public bool _EsCarpeta
        {
            get { return this is ICarpeta; }
        }

        public BindingList<IUsuario> _Usuarios
        {
            get { return _lisUsuarios; }
            set { _lisUsuarios = value; }
        }

        public BindingList<IPropiedad> _Propiedades
        {
            get { return _lisPropiedades; }
            set { _lisPropiedades = value; }
        }

        public BindingList<ITag> _Tags
        {
            get { return _lisTags; }
            set { _lisTags = value; }
        }

        public DateTime _FechaCreacion
        {
            get { return _dFechaCreacion; }
            set { _dFechaCreacion = value; }
        }

        public string _UsuarioCreacion
        {
            get { return _cUsuarioCreacion; }
            set { _cUsuarioCreacion = value; }
        }

        public string _NombreUsuarioCreacion
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cUsuarioCreacion)) { return string.Empty; }

                DataTable ldt = new DataTable();
                if (DB.SQLExecParams("SELECT NOMBRE FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " WHERE CODIGO = @codigo", ref ldt,
                        new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@codigo", _cUsuarioCreacion, SqlDbType.VarChar) })
                    && ldt != null && ldt.Rows.Count > 0)
                {
                    return Convert.ToString(ldt.Rows[0]["NOMBRE"]).Trim();
                }
                return _cUsuarioCreacion;
            }
        }

        public abstract string _FullPath { get; }

        public string _Error_message
        {
            get { return _cError_message; }
            set { _cError_message = value; }
        }

        /// <summary>Objeto del add-on GESTDOC (configuración y estado de la suscripción).</summary>
        protected internal gestdoc _oGestDoc
        {
            get { return GESTDOC._Get_Objeto_GestDoc(); }
        }

        /// <summary>La suscripción del add-on está activa (no se ha dado de baja).</summary>
        protected internal bool _lSubscripcionActiva
        {
            get { return _oGestDoc != null && !_oGestDoc._BajaSuscripcion; }
        }

        /// <summary>La configuración de la empresa sincroniza la gestión documental con OneDrive.</summary>
        protected internal bool _bSincronizar
        {
            get { return _oGestDoc != null && _oGestDoc._Configuracion._OneDrive; }
        }

        protected internal string _cRutaDocsOneDrive
        {
            get { return _oGestDoc == null ? string.Empty : _oGestDoc._Configuracion._RutaDocsOneDrive; }
        }

        protected internal TipoConexion _oTipoConexionServicio
        {
            get { return _oGestDoc == null ? TipoConexion.OneDrive : (TipoConexion)_oGestDoc._Configuracion._TipoServicio; }
        }
        #endregion

        #region Abstractos
        public abstract bool _New(int tnIdParent);
        public abstract bool _Save();
        public abstract bool _Load();
        public abstract bool _Rename(string tcNewName);
        public abstract bool _Upload(string tcPathOrigen);
        public abstract bool _Download(string tcPathDestino);
        public abstract DialogResult _Show();
        public abstract bool _Move(int tnIdCarpeta);
        public abstract bool _LoadPropiedades();
        public abstract bool _LoadUsuarios();
        public abstract bool _LoadTags();
        #endregion

        #region Metodos Publicos
        /// <summary>Deja el objeto sin el identificador borrado; las filas las borra la subclase.</summary>
        public virtual bool _Delete()
        {
            _nId = 0;
            return true;
        }

        /// <summary>Descarga avanzando la barra de progreso indicada (carpetas y documentos anidados).</summary>
        public bool _Download(string tcPathDestino, ToolStripProgressBar toewProgressbar)
        {
            if (toewProgressbar != null) { _oProgressbar = toewProgressbar; }
            return _Download(tcPathDestino);
        }

        /// <summary>Descarta los cambios: recarga lo guardado, o vacía el objeto nuevo.</summary>
        public virtual bool _Cancel()
        {
            _Error_message = string.Empty;
            if (_nId > 0)
            {
                return _Load();
            }
            _DescargarDatos();
            return true;
        }

        public virtual void _DescargarDatos()
        {
            _nId = 0;
            _cNombre = string.Empty;
            _cUsuarioCreacion = string.Empty;
            _dFechaCreacion = DateTime.Now;
            _cError_message = string.Empty;

            if (_lisChildren != null) { _lisChildren.Clear(); }
            if (_lisUsuarios != null) { _lisUsuarios.Clear(); }
            if (_lisPropiedades != null) { _lisPropiedades.Clear(); }
            if (_lisTags != null) { _lisTags.Clear(); }
            _lisUsuariosDelete.Clear();
            _lisPropiedadesDelete.Clear();
            _lisTagsDelete.Clear();
        }

        public bool _DeletePropiedad(IPropiedad toPropiedad)
        {
            if (toPropiedad == null || !_lisPropiedades.Contains(toPropiedad)) { return false; }
            _lisPropiedades.Remove(toPropiedad);
            _lisPropiedadesDelete.Add(toPropiedad);
            return true;
        }

        public bool _DeleteUsuario(IUsuario toUsuario)
        {
            if (toUsuario == null || !_lisUsuarios.Contains(toUsuario)) { return false; }
            _lisUsuarios.Remove(toUsuario);
            _lisUsuariosDelete.Add(toUsuario);
            return true;
        }

        public bool _DeleteTag(ITag toTag)
        {
            if (toTag == null || !_lisTags.Contains(toTag)) { return false; }
            _lisTags.Remove(toTag);
            _lisTagsDelete.Add(toTag);
            return true;
        }

        public bool _AddTag()
        {
            return _AddTag(new Tag(this));
        }

        public bool _AddTag(ITag toTag)
        {
            if (toTag == null) { return false; }
            toTag._Linea = _lisTags.Select(t => t._Linea).DefaultIfEmpty(0).Max() + 1;
            _lisTags.Add(toTag);
            return true;
        }

        public bool _AddPropiedad()
        {
            return _AddPropiedad(new Propiedad(this));
        }

        public bool _AddPropiedad(IPropiedad toPropiedad)
        {
            if (toPropiedad == null) { return false; }
            toPropiedad._Linea = _lisPropiedades.Select(p => p._Linea).DefaultIfEmpty(0).Max() + 1;
            _lisPropiedades.Add(toPropiedad);
            return true;
        }

        public bool _AddUsuario()
        {
            return _AddUsuario(new Usuario(this));
        }

        public bool _AddUsuario(IUsuario toUsuario)
        {
            if (toUsuario == null) { return false; }
            toUsuario._Linea = _lisUsuarios.Select(u => u._Linea).DefaultIfEmpty(0).Max() + 1;
            _lisUsuarios.Add(toUsuario);
            return true;
        }

        /// <summary>
        /// Nivel de acceso del usuario (el actual si no se indica): SUPERVISOR tiene acceso
        /// completo; los demás, el nivel de su línea de usuarios (1 lectura, 2 completo); sin línea,
        /// denegado.
        /// </summary>
        public eTipoAcceso _AccesoUsuario(string tcUsuario = "")
        {
            string lcUsuario = string.IsNullOrWhiteSpace(tcUsuario) ? UsuarioActual() : tcUsuario.Trim();

            if (lcUsuario == "SUPERVISOR") { return eTipoAcceso.Completo; }

            IUsuario loUsuario = _lisUsuarios.FirstOrDefault(u => u._Usuario != null && u._Usuario.Trim() == lcUsuario);
            if (loUsuario == null) { return eTipoAcceso.Denegado; }

            return loUsuario._Nivel >= (int)eTipoAcceso.Completo ? eTipoAcceso.Completo : eTipoAcceso.SoloLectura;
        }

        /// <summary>La propiedad de mantenimiento se usa en alguna carpeta/documento de este tipo.</summary>
        public bool _ExisteMantePropiedades(string tcCodigo)
        {
            DataTable ldt = new DataTable();
            return DB.SQLExecParams("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("GESTDOC", _TaulaPropiedad()) + " WHERE PROPIEDAD = @propiedad", ref ldt,
                       new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@propiedad", tcCodigo, SqlDbType.VarChar) })
                   && ldt != null && ldt.Rows.Count > 0 && Convert.ToInt32(ldt.Rows[0]["TOTAL"]) > 0;
        }

        /// <summary>Quita la propiedad de mantenimiento de todas las carpetas/documentos de este tipo.</summary>
        public bool _DeleteMantePropiedades(string tcCodigo)
        {
            return DB.SQLExecParams("DELETE FROM " + DB.SQLDatabase("GESTDOC", _TaulaPropiedad()) + " WHERE PROPIEDAD = @propiedad",
                new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@propiedad", tcCodigo, SqlDbType.VarChar) });
        }
        #endregion

        #region Mensajes
        /// <summary>
        /// Añade el mensaje a _Error_message; varias validaciones de una llamada se acumulan.
        /// </summary>
        protected internal void _MensajeError(string tcMensaje)
        {
            if (string.IsNullOrWhiteSpace(_cError_message))
            {
                _cError_message = tcMensaje;
            }
            else
            {
                _cError_message += Environment.NewLine + tcMensaje;
            }
        }

        /// <summary>
        /// Muestra el mensaje de la gestión documental; dentro de un proceso de la gestión
        /// documental no se muestra y se devuelve la respuesta por defecto.
        /// </summary>
        protected internal DialogResult _MessageBox(string tcMensaje, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, DialogResult tdrDefault = DialogResult.OK)
        {
            if (_ProcesoGestDoc()) { return tdrDefault; }
            return FUNCTIONS._MessageBox(tcMensaje, "Gestión documental", buttons, icon, defaultButton);
        }
        #endregion

        #region Validaciones
        protected internal string UsuarioActual()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        }

        /// <summary>Hay un proceso de la gestión documental en marcha (migración).</summary>
        protected internal bool _ProcesoGestDoc()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_gestdoc_proceso"));
        }

        /// <summary>
        /// Queda pendiente el traspaso de los documentos de la gestión documental anterior
        /// (su módulo sigue activo): anota el mensaje y devuelve true.
        /// </summary>
        protected internal bool _GestDocPendiente(string tcMensaje)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ewgestdoc")))
            {
                _MensajeError(tcMensaje);
                return true;
            }
            return false;
        }

        /// <summary>
        /// El nombre sirve como nombre de carpeta o archivo: sólo se revisan sus caracteres (un
        /// documento nuevo aún no tiene nombre; quien guarda comprueba el nombre vacío).
        /// </summary>
        protected internal bool _ValidNombre()
        {
            if (_cNombre != null && (_cNombre.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || _cNombre.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0))
            {
                _MensajeError("El nombre " + _cNombre + " no es válido." + Environment.NewLine +
                              "No puede contener los caracteres \\ / : * ? \" < > |");
                return false;
            }
            return true;
        }

        protected internal bool _ValidTag(string tcCadena)
        {
            if (_lisTags.Any(t => t._Cadena != null && t._Cadena.Trim().ToUpper() == tcCadena.Trim().ToUpper()))
            {
                _MessageBox("Se ha entrado previamente la etiqueta " + tcCadena.Trim() + ".", icon: MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        protected internal bool _ValidUsuario(string tcUsuario)
        {
            if (_lisUsuarios.Any(u => u._Usuario != null && u._Usuario.Trim() == tcUsuario.Trim()))
            {
                _MessageBox("Se ha entrado previamente el usuario " + tcUsuario.Trim() + ".", icon: MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        protected internal bool _ValidPropiedad(string tcPropiedad)
        {
            if (!string.IsNullOrWhiteSpace(tcPropiedad) && _lisPropiedades.Any(p => p._Propiedad != null && p._Propiedad.Trim() == tcPropiedad.Trim()))
            {
                _MessageBox("Se ha entrado previamente la propiedad " + tcPropiedad.Trim() + ".", icon: MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        #endregion

        #region Tablas
        protected internal string _TaulaTags() { return _EsCarpeta ? "CARP_TAGS" : "DOC_TAGS"; }
        protected internal string _TaulaUsuarios() { return _EsCarpeta ? "CARP_USER" : "DOC_USER"; }
        protected internal string _TaulaPropiedad() { return _EsCarpeta ? "CARP_PROP" : "DOC_PROP"; }
        protected internal string _IdTaula() { return _EsCarpeta ? "IDCARPETA" : "IDDOC"; }

        /// <summary>Siguiente identificador de la tabla de la gestión documental.</summary>
        protected internal int _MaxId(string tcTabla)
        {
            DataTable ldt = new DataTable();
            int lnId = 1;
            if (DB.SQLExec("SELECT MAX(ID) AS MAXIMO FROM " + DB.SQLDatabase("GESTDOC", tcTabla), ref ldt) && ldt != null && ldt.Rows.Count > 0 && ldt.Rows[0]["MAXIMO"] != DBNull.Value)
            {
                lnId = Convert.ToInt32(ldt.Rows[0]["MAXIMO"]) + 1;
            }
            return lnId;
        }

        protected internal bool _InsertTag(int tnId, ITag toTag, string tcIdTag, int tnLinea, bool tlNuevoGuid = true)
        {
            return DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTDOC", _TaulaTags()) + " (" + _IdTaula() + ", IDTAG, LINEA, GUID_ID) VALUES (@id, @idtag, @linea, @guid)",
                new System.Collections.Generic.List<DB.QueryParams> {
                    new DB.QueryParams("@id", Convert.ToString(tnId), SqlDbType.Int),
                    new DB.QueryParams("@idtag", tcIdTag, SqlDbType.VarChar),
                    new DB.QueryParams("@linea", Convert.ToString(tnLinea), SqlDbType.Int),
                    new DB.QueryParams("@guid", tlNuevoGuid ? Convert.ToString(Guid.NewGuid()) : string.Empty, SqlDbType.VarChar) });
        }

        protected internal bool _InsertUsuario(int tnId, IUsuario toUsuario, int tnLinea, bool tlNuevoGuid = true)
        {
            return DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTDOC", _TaulaUsuarios()) + " (" + _IdTaula() + ", USUARIO, NIVEL, LINEA, GUID_ID) VALUES (@id, @usuario, @nivel, @linea, @guid)",
                new System.Collections.Generic.List<DB.QueryParams> {
                    new DB.QueryParams("@id", Convert.ToString(tnId), SqlDbType.Int),
                    new DB.QueryParams("@usuario", toUsuario._Usuario, SqlDbType.VarChar),
                    new DB.QueryParams("@nivel", Convert.ToString(toUsuario._Nivel), SqlDbType.Int),
                    new DB.QueryParams("@linea", Convert.ToString(tnLinea), SqlDbType.Int),
                    new DB.QueryParams("@guid", tlNuevoGuid ? Convert.ToString(Guid.NewGuid()) : string.Empty, SqlDbType.VarChar) });
        }

        protected internal bool _InsertPropiedad(int tnId, IPropiedad toPropiedad, int tnLinea, bool tlNuevoGuid = true)
        {
            return DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTDOC", _TaulaPropiedad()) + " (" + _IdTaula() + ", PROPIEDAD, VALOR, LINEA, GUID_ID) VALUES (@id, @propiedad, @valor, @linea, @guid)",
                new System.Collections.Generic.List<DB.QueryParams> {
                    new DB.QueryParams("@id", Convert.ToString(tnId), SqlDbType.Int),
                    new DB.QueryParams("@propiedad", toPropiedad._Propiedad, SqlDbType.VarChar),
                    new DB.QueryParams("@valor", toPropiedad._Valor, SqlDbType.VarChar),
                    new DB.QueryParams("@linea", Convert.ToString(tnLinea), SqlDbType.Int),
                    new DB.QueryParams("@guid", tlNuevoGuid ? Convert.ToString(Guid.NewGuid()) : string.Empty, SqlDbType.VarChar) });
        }
        #endregion

        #region Caracteristicas (usuarios, propiedades, etiquetas)
        /// <summary>
        /// Añade las filas leídas; con tlCopia cada línea toma su copia de estado (ya guardada), sin
        /// ella se guardará como nueva (clonado).
        /// </summary>
        protected internal void _AddUsuarios(DataTable tdtUsuarios, bool tlCopia)
        {
            foreach (DataRow ldr in tdtUsuarios.Rows)
            {
                Usuario loUsuario = new Usuario(this, ldr);
                if (tlCopia) { loUsuario._DataRowCopia(); }
                _lisUsuarios.Add(loUsuario);
            }
        }

        protected internal void _AddPropiedades(DataTable tdtPropiedades, bool tlCopia)
        {
            foreach (DataRow ldr in tdtPropiedades.Rows)
            {
                Propiedad loPropiedad = new Propiedad(this, ldr);
                if (tlCopia) { loPropiedad._DataRowCopia(); }
                _lisPropiedades.Add(loPropiedad);
            }
        }

        protected internal void _AddTags(DataTable tdtTags, bool tlCopia)
        {
            foreach (DataRow ldr in tdtTags.Rows)
            {
                Tag loTag = new Tag(this, ldr);
                if (tlCopia) { loTag._DataRowCopia(); }
                _lisTags.Add(loTag);
            }
        }

        protected internal bool _LoadFeatures()
        {
            _lisUsuarios.Clear();
            _lisPropiedades.Clear();
            _lisTags.Clear();
            _lisUsuariosDelete.Clear();
            _lisPropiedadesDelete.Clear();
            _lisTagsDelete.Clear();

            bool llok = _LoadPropiedades();
            llok = _LoadUsuarios() && llok;
            llok = _LoadTags() && llok;
            return llok;
        }

        /// <summary>Borra las líneas quitadas y guarda (inserta o actualiza) las de las listas.</summary>
        protected internal bool _SaveFeatures()
        {
            bool llok = true;

            foreach (IUsuario loUsuario in _lisUsuariosDelete) { llok = loUsuario._Delete() && llok; }
            foreach (IPropiedad loPropiedad in _lisPropiedadesDelete) { llok = loPropiedad._Delete() && llok; }
            foreach (ITag loTag in _lisTagsDelete) { llok = loTag._Delete() && llok; }

            if (llok)
            {
                _lisUsuariosDelete.Clear();
                _lisPropiedadesDelete.Clear();
                _lisTagsDelete.Clear();
            }

            foreach (IUsuario loUsuario in _lisUsuarios) { llok = loUsuario._Save() && llok; }
            foreach (IPropiedad loPropiedad in _lisPropiedades) { llok = loPropiedad._Save() && llok; }
            foreach (ITag loTag in _lisTags) { llok = loTag._Save() && llok; }

            return llok;
        }

        /// <summary>Borra todas las líneas de usuarios, propiedades y etiquetas del objeto.</summary>
        protected internal bool _DeleteFeatures()
        {
            bool llok = true;
            foreach (string lcTaula in new[] { _TaulaUsuarios(), _TaulaPropiedad(), _TaulaTags() })
            {
                llok = DB.SQLExecParams("DELETE FROM " + DB.SQLDatabase("GESTDOC", lcTaula) + " WHERE " + _IdTaula() + " = @id",
                           new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@id", Convert.ToString(_nId), SqlDbType.Int) }) && llok;
            }
            if (!llok)
            {
                _MensajeError("Se ha producido un error al borrar los usuarios, propiedades y etiquetas.");
            }
            return llok;
        }

        /// <summary>
        /// Un objeto nuevo hereda los usuarios y las propiedades de la carpeta padre, como líneas
        /// nuevas.
        /// </summary>
        protected internal bool _FeaturesParent(int tnIdParent)
        {
            Carpeta loParent = new Carpeta(tnIdParent);
            if (loParent._Id == 0)
            {
                _MensajeError("No existe la carpeta de Id " + Convert.ToString(tnIdParent) + ".");
                return false;
            }

            foreach (IUsuario loUsuario in loParent._Usuarios)
            {
                _lisUsuarios.Add(new Usuario(this)._Clonar(loUsuario));
            }
            foreach (IPropiedad loPropiedad in loParent._Propiedades)
            {
                _lisPropiedades.Add(new Propiedad(this)._Clonar(loPropiedad));
            }
            return true;
        }
        #endregion

        #region Directorios
        /// <summary>
        /// Ruta en disco de la gestión documental: &lt;servidor&gt;\Modulos\GestDoc\Docs&lt;grupo&gt;\Documentos
        /// (la carpeta 1), más la ruta relativa indicada.
        /// </summary>
        protected internal string _DirectoryGestDocDocumentos(string tcPath = "")
        {
            string lcPath = Path.Combine(FunctionsGestDoc._DirectorioGestDoc("Docs" + FUNCTIONS._Grupo_Actual()), "Documentos");
            if (!string.IsNullOrWhiteSpace(tcPath))
            {
                lcPath = Path.Combine(lcPath, tcPath);
            }
            return lcPath;
        }

        /// <summary>
        /// Antepone a tcPath los nombres de la carpeta tnIdParent y de sus padres, hasta la raíz
        /// (la carpeta 1, que es el directorio Documentos).
        /// </summary>
        protected internal void _DirectoryParents(ref string tcPath, int tnIdParent)
        {
            int lnId = tnIdParent;
            while (lnId > 1)
            {
                DataTable ldt = new DataTable();
                if (!(DB.SQLExec("SELECT NOMBRE, PARENT FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " WHERE ID = " + DB.SQLString(lnId), ref ldt) && ldt != null && ldt.Rows.Count > 0))
                {
                    break;
                }
                string lcNombre = Convert.ToString(ldt.Rows[0]["NOMBRE"]).Trim();
                tcPath = string.IsNullOrWhiteSpace(tcPath) ? lcNombre : Path.Combine(lcNombre, tcPath);
                lnId = Convert.ToInt32(ldt.Rows[0]["PARENT"]);
            }
        }

        /// <summary>Existe el directorio; si no existe y tlCreate, lo crea.</summary>
        protected internal bool _DirectoryExist(string tcPath, bool tlCreate = true)
        {
            if (string.IsNullOrWhiteSpace(tcPath)) { return false; }
            if (Directory.Exists(tcPath)) { return true; }
            if (!tlCreate) { return false; }

            try
            {
                Directory.CreateDirectory(tcPath);
            }
            catch (Exception ex)
            {
                _MensajeError("No se ha podido crear el directorio " + tcPath + "." + Environment.NewLine + ex.Message);
            }
            return Directory.Exists(tcPath);
        }

        /// <summary>Borra el directorio con todo su contenido; con tlMensaje anota el error.</summary>
        protected internal bool _DeleteDirectoryRecursive(string tcPath, bool tlMensaje = false)
        {
            if (!Directory.Exists(tcPath)) { return true; }

            string lcError = string.Empty;
            try
            {
                foreach (string lcFile in Directory.GetFiles(tcPath, "*", SearchOption.AllDirectories))
                {
                    File.SetAttributes(lcFile, FileAttributes.Normal);
                }
                Directory.Delete(tcPath, true);
            }
            catch (Exception ex)
            {
                lcError = ex.Message;
            }

            bool llok = !Directory.Exists(tcPath);
            if (!llok && tlMensaje)
            {
                _MensajeError("No se ha podido borrar la carpeta " + tcPath + "." + Environment.NewLine + lcError);
            }
            return llok;
        }

        protected internal void _PerformStepProggressbar()
        {
            if (_oProgressbar != null)
            {
                _oProgressbar.PerformStep();
            }
        }
        #endregion
    }
}
