/*
 * Records, in the "addonsext" table of the comunes database, which loaded add-ons extend each
 * screen. _LoadExtensions starts a background task that, under a lock, takes the form and reads
 * its screen, library, class and namespace. It skips the work when that screen was already handled
 * for the same comunes database. Otherwise it caches the whole table once per comunes database and
 * collects the form's add-ons, keeping those the AddonsManager reports as loaded. It then deletes
 * this screen's rows for add-ons that are gone and inserts rows for new ones, keeping the cached
 * list in step. All state lives in static fields shared by every call, and a dated log file is
 * written only when the ini setting enables it.
 */
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace brinoria.db
{
    public static class AddonsExtensions
    {
        /// <summary>
        /// Comunes database name the cached table was loaded from; when DB.DbComunes no longer
        /// equals it, LoadExtensionsTable reloads the table and forgets which screens were handled.
        /// </summary>
        private static string _BdComunes = string.Empty;

        /// <summary>
        /// Formulario base del addon de extensión
        /// </summary>
        private static FormBase _FormBase = null;
        /// <summary>
        /// _Libreria, _Clase and _Pantalla identify the current screen and are set by LoadInfo;
        /// they form the GetClave key and the match against table rows, while _Namespace is only
        /// written into inserted rows.
        /// </summary>
        private static string _Libreria = string.Empty;
        private static string _Clase = string.Empty;
        private static string _Namespace = string.Empty;
        private static string _Pantalla = string.Empty;
        /// <summary>
        /// Add-ons found on the current form and reported loaded, keyed by add-on name; rebuilt by
        /// every FindExtensions call and used by Eliminar and Agregar as the wanted set.
        /// </summary>
        private static Dictionary<string, object> _loAddons = null;
        /// <summary>
        /// In-memory copy of every addonsext row, edited alongside each INSERT and DELETE so later
        /// screens compare against the current state without re-querying.
        /// </summary>
        private static List<_AddonsExt> _listAddonsExt = null;
        private static bool _Actualizando = false;
        /// <summary>
        /// GetClave keys of screens already written for the current comunes database; cleared
        /// whenever that database changes.
        /// </summary>
        private static List<string> _listForms = new List<string>();
        /// <summary>
        /// Empty until the first log call, then either "NO" (logging off) or the full log file
        /// path, so the ini file is read once per process.
        /// </summary>
        private static string _FileLog = string.Empty;
        private static readonly object _LockUpdate = new object();

        /// <summary>
        /// Ejecutamos la carga de extensiones mediante una tarea asíncrona
        /// </summary>
        /// <param name="toFormBase"></param>
        public static void _LoadExtensions(FormBase toFormBase)
        {
            // Returns at once; the caller never waits for the table to be updated.
            LaunchTask(toFormBase);
            return;
        }

        /// <summary>
        /// Busca los add-ons separados por los BindForm
        /// </summary>
        /// <param name="toFormBase"></param>
        /// <returns></returns>
        public static Dictionary<string, object> _LoadAddonsBindForm(FormBase toFormBase)
        {
            Dictionary<string, object> loRetorno = null;

            try
            {
                // Returns null, not an empty dictionary, when the form has no public _BindForm
                // property or it is null or empty; a null form makes HasProperty throw, which the
                // catch logs, and the result stays null.
                if (!AddonsExtensions.HasProperty(toFormBase, "_BindForm") || toFormBase._BindForm == null || toFormBase._BindForm.Count == 0)
                {
                    loRetorno = null;
                    return null;
                }

                // Each bound object is mapped to an add-on through the assembly its type comes
                // from; objects from no add-on are skipped, and when two objects come from the
                // same add-on only the first is kept.
                foreach (KeyValuePair<string, IDisposable> item in toFormBase._BindForm)
                {
                    object loObj = item.Value;
                    string lcAddon = string.Empty;
                    if (AddonsExtensions.GetAddon(loObj, ref lcAddon))
                    {
                        if (loRetorno == null)
                            loRetorno = new Dictionary<string, object>();

                        // Comprobamos si no existe
                        if (!loRetorno.ContainsKey(lcAddon))
                            loRetorno.Add(lcAddon, loObj);
                    }
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                AddonsExtensions.GuardarLog(loEx.Message, true);
            }

            // Null when nothing matched; after an exception part way through, whatever was
            // collected before it is returned.
            return loRetorno;
        }

        #region Metodos Privados

        /// <summary>
        /// Metodo que lanza la tarea para actualizar
        /// </summary>
        private static void LaunchTask(FormBase toFormBase)
        {
            Task loTask = new Task(delegate ()
            {
                // Runs on a thread-pool task, so the static fields below are shared by every
                // screen; the lock keeps _FormBase on this task's screen while it is read.
                lock (_LockUpdate)
                {
                    _FormBase = toFormBase;
                    // CanUpdate reads and sets shared fields, so it runs inside the lock together
                    // with the update it allows.
                    if (CanUpdate())
                        UpdateExtensions();
                }
            });
            loTask.Start();
        }

        /// <summary>
        /// Comprobación del mantenimiento para comprobar si se puede ejecutar la actualización
        /// </summary>
        /// <returns></returns>
        private static bool CanUpdate()
        {
            // Si ya se está actualizando salimos
            if (_Actualizando)
            {
                GuardarLog("Actualizando", false);
                return false;
            }

            // Cargamos la información del mantenimiento
            LoadInfo();

            // All three identity parts must be non-blank, because they make up both the
            // handled-screen key and the row match.
            if (string.IsNullOrWhiteSpace(_Libreria) || string.IsNullOrWhiteSpace(_Pantalla) || string.IsNullOrWhiteSpace(_Clase))
            {
                AddonsExtensions.GuardarLog("Formulario sin extensiones", false);
                return false;
            }

            // Skips only when the comunes database is unchanged; if it changed,
            // LoadExtensionsTable will clear _listForms, so the screen is processed again against
            // the new database.
            if (_BdComunes == DB.DbComunes && _listForms.Contains(AddonsExtensions.GetClave()))
            {
                AddonsExtensions.GuardarLog("Formulario guardado anteriormente", false);
                return false;
            }

            // The flag is set here and cleared only at the end of UpdateExtensions; updates for
            // different screens are run one after another under the task lock.
            _Actualizando = true;
            return true;
        }

        /// <summary>
        /// Método para actualizar las extensiones en las tablas
        /// </summary>
        private static void UpdateExtensions()
        {
            // Order matters: the table must be loaded (and _listForms possibly cleared) and
            // _loAddons filled before SaveExtensions compares them.
            try
            {
                // Cargamos la información de la tabla
                AddonsExtensions.LoadExtensionsTable();

                // Buscamos los add-ons activos
                FindExtensions();

                // Guardar
                AddonsExtensions.SaveExtensions();

                // Añadimos a la lista
                _listForms.Add(AddonsExtensions.GetClave());
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                AddonsExtensions.GuardarLog(loEx.Message, true);
            }
            // Placed after the catch so an exception cannot leave later updates blocked.
            _Actualizando = false;
        }

        private static void LoadInfo()
        {
            try
            {
                _Pantalla = _FormBase._Pantalla.Trim().ToUpper();
                // The library is the assembly file name without folder or extension, e.g. a form
                // loaded from "gestion.dll" gives "gestion".
                _Libreria = Assembly.GetAssembly(_FormBase.GetType()).Location;
                _Libreria = Path.GetFileNameWithoutExtension(_Libreria);
                _Clase = _FormBase.GetType().Name;
                _Namespace = _FormBase.GetType().Namespace;
                GuardarLog("Pantalla: " + _Pantalla + ", Libreria: " + _Libreria + ", Clase: " + _Clase, false);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                AddonsExtensions.GuardarLog(loEx.Message, true);
            }
        }

        private static string GetClave()
        {
            // Example: pantalla "CLIENTES", library "gestion", class "frmClientes" gives
            // "CLIENTES##gestion##frmClientes"; the key is compared with exact case, unlike the
            // table matching.
            return _Pantalla.Trim() + "##" + _Libreria.Trim() + "##" + _Clase;
        }

        /// <summary>
        /// Carga la tabla si es necesaria
        /// </summary>
        private static void LoadExtensionsTable()
        {
            // Si viene en blanco la cadena o es distinta
            if (string.IsNullOrWhiteSpace(_BdComunes) || _BdComunes != DB.DbComunes)
            {
                // Reset before LoadTable runs, so rows cached for the previous comunes database
                // are never compared against the new one.
                _BdComunes = DB.DbComunes;
                AddonsExtensions.GuardarLog("Cambio comunes (" + _BdComunes + ")", false);

                _listAddonsExt = new List<_AddonsExt>();
                _listForms.Clear();

                // Carga la información de la tabla
                AddonsExtensions.LoadTable();
            }
            else
            {
                AddonsExtensions.GuardarLog("Mismo comunes (" + _BdComunes + ")", false);
            }
        }

        /// <summary>
        /// Busca las extensiones en el formulario para añadir a la lista las que estén cargadas en el servidor
        /// </summary>
        private static void FindExtensions()
        {
            Dictionary<string, object> loExtensions;

            // Replaced on each call so add-ons of a previously processed screen do not enter this
            // screen's comparison.
            _loAddons = new Dictionary<string, object>();
            loExtensions = LoadExtensions();
            if (loExtensions == null || loExtensions.Count == 0)
            {
                AddonsExtensions.GuardarLog("No se han encontrado add-ons", false);
                return;
            }

            foreach (KeyValuePair<string, object> item in loExtensions)
            {
                try
                {
                    AddonsExtensions.GuardarLog("Add-on " + item.Key + " encontrado", false);

                    // Checked per add-on inside its own try, so a failing check only drops that
                    // add-on and the loop goes on.
                    if (AddonsController.Instance.AddonsManager.IsLoaded(item.Key))
                    {
                        _loAddons.Add(item.Key, item.Value);
                        AddonsExtensions.GuardarLog("Add-on " + item.Key + " cargado", false);
                    }
                }
                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                    AddonsExtensions.GuardarLog(loEx.Message, true);
                }
            }
        }

        /// <summary>
        /// Picks the add-on source by form type in this order: maintenance forms via
        /// _ewMante._Addons, profile forms via _Documento._Addons, list forms via _Addons,
        /// otherwise the bound objects; a form whose dictionary is null falls through to the later
        /// checks.
        /// </summary>
        private static Dictionary<string, object> LoadExtensions()
        {
            Dictionary<string, object> loRetorno = null;

            if (_FormBase is FormMante && ((FormMante)_FormBase)._ewMante != null && ((FormMante)_FormBase)._ewMante._Addons != null)
            {
                AddonsExtensions.GuardarLog("Formulario mante", false);
                loRetorno = ((FormMante)_FormBase)._ewMante._Addons;
            }
            else
            {
                if (_FormBase is perfiles.Forms.frmGestionPerfil == true && ((perfiles.Forms.frmGestionPerfil)_FormBase)._Documento != null &&
                    ((perfiles.Forms.frmGestionPerfil)_FormBase)._Documento._Addons != null)
                {
                    AddonsExtensions.GuardarLog("Formulario gestionperfil", false);
                    loRetorno = ((perfiles.Forms.frmGestionPerfil)_FormBase)._Documento._Addons;
                }
                else if (_FormBase is FormListado && ((FormListado)_FormBase)._Addons != null)
                {
                    AddonsExtensions.GuardarLog("Formulario listado", false);
                    loRetorno = ((FormListado)_FormBase)._Addons;
                }
                else
                {
                    AddonsExtensions.GuardarLog("Formulario bindform", false);
                    loRetorno = AddonsExtensions._LoadAddonsBindForm(_FormBase);
                }
            }

            return loRetorno;
        }

        /// <summary>
        /// Finds the add-on whose _Libreria equals the object's assembly simple name, trimmed and
        /// lower-cased, and returns its _Nombre in lcAddon; the comparison is exact, so only
        /// lower-case _Libreria values can match. No match or an error leaves lcAddon empty and
        /// returns false.
        /// </summary>
        private static bool GetAddon(object obj, ref string lcAddon)
        {
            Dictionary<string, dynamic> loExtensions;
            string lcNombre = string.Empty;

            // Inicializamos el valor a devolver
            lcAddon = string.Empty;

            try
            {
                // Obtenemos la lista de add-ons cargados
                loExtensions = AddonsController.Instance.AddonsManager.GetAddons();

                // The registry values are dynamic, so _Libreria and _Nombre are resolved at run
                // time.
                lcNombre = obj.GetType().Assembly.GetName().Name.Trim().ToLower();
                if (!string.IsNullOrWhiteSpace(lcNombre))
                {
                    // Buscamos el add-on de la librería
                    lcAddon = loExtensions.AsEnumerable().Where(x => x.Value._Libreria == lcNombre).Select(x => x.Value._Nombre).ToList().FirstOrDefault();
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                AddonsExtensions.GuardarLog(loEx.Message, true);
            }

            return !string.IsNullOrWhiteSpace(lcAddon);
        }

        private static bool HasProperty(object obj, string propertyName)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            if (String.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException(nameof(propertyName));

            // GetProperty finds public properties, including inherited ones, but not fields of the
            // same name.
            return obj.GetType().GetProperty(propertyName) != null; // With inheritance.
        }

        private static void SaveExtensions()
        {
            // Deletes run first and remove rows from _listAddonsExt, so the list Agregar reads
            // already lacks them.
            Eliminar();
            Agregar();
        }

        /// <summary>
        /// Eliminar registros
        /// </summary>
        private static void Eliminar()
        {
            List<string> listaAux = new List<string>();

            // Buscamos en la lista del formulario para obtener los add-ons que no están cargados
            foreach (_AddonsExt loExt in ObtenerListaForm())
            {
                // A cached row for this screen whose module is not among the loaded add-ons is
                // dropped; e.g. rows A and B with loaded B and C delete A, and Agregar then
                // inserts C.
                if (!_loAddons.ContainsKey(loExt.modulo))
                    listaAux.Add(loExt.modulo);
            }

            // Eliminamos los que falten
            EliminarAddons(listaAux);

            return;
        }

        /// <summary>
        /// Añadir registros
        /// </summary>
        private static void Agregar()
        {
            List<string> listaAux = new List<string>();

            // Obtenemos la lista de elementos para el formulario
            List<_AddonsExt> loLista = ObtenerListaForm();

            // Buscamos en la lista de add-ons lo que no estén y los añadimos
            listaAux = new List<string>();
            foreach (KeyValuePair<string, object> loExt in _loAddons)
            {
                // Buscamos si existe o no en la lista del formulario
                if (loLista.AsEnumerable().Where(x => string.Equals(x.modulo, loExt.Key, StringComparison.OrdinalIgnoreCase)).ToList().Count() == 0)
                {
                    listaAux.Add(loExt.Key);
                }
            }

            // Añadimos los que faltan
            AddAddons(listaAux);

            return;
        }

        private static List<_AddonsExt> ObtenerListaForm()
        {
            // Rows for the current screen only, with library, class and pantalla compared ignoring
            // case; the result is a new list, so later edits to _listAddonsExt do not change it.
            List<_AddonsExt> loRetorno = _listAddonsExt.AsEnumerable().Where(x => string.Equals(x.libreria, _Libreria, StringComparison.OrdinalIgnoreCase)
            && string.Equals(x.clase, _Clase, StringComparison.OrdinalIgnoreCase) && string.Equals(x.pantalla, _Pantalla, StringComparison.OrdinalIgnoreCase)).ToList();

            return loRetorno;
        }

        private static void AddAddons(List<string> listaAux)
        {
            if (listaAux == null || listaAux.Count == 0)
            {
                AddonsExtensions.GuardarLog("No existen add-ons que añadir", false);
                return;
            }

            // All statements for the screen are gathered and sent to the server in one DB.SQLExec
            // call.
            StringBuilder loSql = new StringBuilder();
            foreach (string item in listaAux)
            {
                // Agregar add-on
                AddonsExtensions.GuardarLog("Añadir add-on " + item, false);
                AddAddonSql(item, ref loSql);

                // Añadimos a la lista
                AddAddonLista(item);
            }

            // The batch is empty only when no statement was appended; a failure is logged to the
            // file and to DB.Registrar_Error but not thrown.
            if (!string.IsNullOrWhiteSpace(loSql.ToString()))
            {
                AddonsExtensions.GuardarLog("Añadir add-ons" + Environment.NewLine + loSql.ToString(), false);
                
                // Lanza el SQL
                if (!DB.SQLExec(loSql.ToString()))
                {
                    AddonsExtensions.GuardarLog(DB.Error_Message, true);
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }
            }

            return;
        }

        private static void EliminarAddons(List<string> listaAux)
        {
            if (listaAux == null || listaAux.Count == 0)
            {
                AddonsExtensions.GuardarLog("No existen add-ons que eliminar", false);
                return;
            }

            StringBuilder loSql = new StringBuilder();
            foreach (string item in listaAux)
            {
                // Eliminar add-on
                AddonsExtensions.GuardarLog("Eliminar add-on " + item, false);
                EliminarAddonSql(item, ref loSql);

                // Eliminamos de la lista
                AddonsExtensions.EliminarAddonLista(item);
            }

            if (!string.IsNullOrWhiteSpace(loSql.ToString()))
            {
                AddonsExtensions.GuardarLog("Eliminar add-ons" + Environment.NewLine + loSql.ToString(), false);

                // Lanza el SQL
                if (!DB.SQLExec(loSql.ToString()))
                {
                    AddonsExtensions.GuardarLog(DB.Error_Message, true);
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }
            }

            return;
        }

        private static void EliminarAddonLista(string tcAddon)
        {
            // Finds the first cached row for this screen and module, ignoring case; only that row
            // is removed.
            _AddonsExt loAddonExt = _listAddonsExt.AsEnumerable().Where(x => string.Equals(x.libreria, _Libreria, StringComparison.OrdinalIgnoreCase)
                && string.Equals(x.clase, _Clase, StringComparison.OrdinalIgnoreCase) && string.Equals(x.pantalla, _Pantalla, StringComparison.OrdinalIgnoreCase)
                && string.Equals(x.modulo, tcAddon, StringComparison.OrdinalIgnoreCase)).ToList().FirstOrDefault();
            if (loAddonExt != null)
            {
                bool llRemove = _listAddonsExt.Remove(loAddonExt);
                if (llRemove)
                    AddonsExtensions.GuardarLog("Eliminado add-on " + tcAddon + " de la lista", false);
                else
                    AddonsExtensions.GuardarLog("No se ha eliminado add-on " + tcAddon + " de la lista", false);
            }
        }

        private static void AddAddonLista(string tcAddon)
        {
            // New cache entries have an empty tipoext, since the INSERT does not set that column.
            _AddonsExt loAddonExt = new _AddonsExt(tcAddon, _Pantalla, _Libreria, _Clase, "");

            if (loAddonExt != null)
                _listAddonsExt.Add(loAddonExt);
        }

        /// <summary>
        /// Añadir add-on SQL
        /// </summary>
        /// <param name="tcAddon"></param>
        /// <param name="toSql"></param>
        private static void AddAddonSql(string tcAddon, ref StringBuilder toSql)
        {
            // Values come from the current screen fields, with the namespace included; LoadTable
            // does not read it back.
            toSql.Append(@"INSERT INTO " + DB.SQLDatabase("comunes", "addonsext") + @"
                        (libreria, clase, pantalla, modulo, namespace)
                        VALUES(" + DB.SQLString(_Libreria) + ", " + DB.SQLString(_Clase) + ", " + DB.SQLString(_Pantalla) + @", 
                               " + DB.SQLString(tcAddon) + "," + DB.SQLString(_Namespace) + ")");
        }

        /// <summary>
        /// Eliminar add-on SQL
        /// </summary>
        /// <param name="tcAddon"></param>
        /// <param name="toSql"></param>
        private static void EliminarAddonSql(string tcAddon, ref StringBuilder toSql)
        {
            // Matches the same four columns that ObtenerListaForm uses, so the deleted rows match
            // the cached rows removed from the list.
            toSql.Append(@"DELETE from " + DB.SQLDatabase("comunes", "addonsext") + @" 
                    WHERE libreria = " + DB.SQLString(_Libreria) + @" AND clase = " + DB.SQLString(_Clase) + @" AND 
                          pantalla = " + DB.SQLString(_Pantalla) + @" and modulo = " + DB.SQLString(tcAddon) + ";");
        }

        private static void LoadTable()
        {
            _listAddonsExt = new List<_AddonsExt>();

            // Loads every row, not only this screen's, so one query serves all screens until the
            // comunes database changes.
            string cSql = "select modulo, pantalla, libreria, clase, tipoext from " + DB.SQLDatabase("comunes", "addonsext");
            DataTable dtRetorno = new DataTable();

            DB.SQLExec(cSql, ref dtRetorno);

            if (dtRetorno != null && dtRetorno.Rows.Count > 0)
            {
                dtRetorno.AsEnumerable().ToList().ForEach(f =>
                {
                    // Each row becomes an _AddonsExt whose values are trimmed.
                    _listAddonsExt.Add(new _AddonsExt(f));
                });
                AddonsExtensions.GuardarLog("Número de registros tabla (" + _listAddonsExt.Count().ToString() + ")", false);
            }

            dtRetorno._DisposeDatatable();
        }

        // Add-ons tabla
        public class _AddonsExt
        {
            /// <summary>
            /// One addonsext row: the add-on in modulo and the screen it extends in pantalla,
            /// libreria and clase.
            /// </summary>
            public string modulo { get; set; }
            public string pantalla { get; set; }
            public string libreria { get; set; }
            public string clase { get; set; }
            public string tipoext { get; set; }

            public _AddonsExt()
            {
            }

            public _AddonsExt(string modulo, string pantalla, string libreria, string clase, string tipoext = "")
            {
                this.modulo = modulo;
                this.pantalla = pantalla;
                this.libreria = libreria;
                this.clase = clase;
                this.tipoext = tipoext;
            }

            public _AddonsExt(DataRow dtRow)
            {
                // Convert.ToString turns a DBNull column into an empty string, so Trim does not
                // fail on null values.
                this.modulo = Convert.ToString(dtRow["modulo"]).Trim();
                this.pantalla = Convert.ToString(dtRow["pantalla"]).Trim();
                this.libreria = Convert.ToString(dtRow["libreria"]).Trim();
                this.clase = Convert.ToString(dtRow["clase"]).Trim();
                this.tipoext = Convert.ToString(dtRow["tipoext"]).Trim();
            }
        }

        /// <summary>
        /// Comprobamos si existe el fichero de log.
        /// </summary>
        private static bool ComprobarLog()
        {
            // Si la variable indica que no debe sacar log devolvemos que no
            if (!string.IsNullOrWhiteSpace(_FileLog) && _FileLog == "NO")
                return false;

            // Si existe la variable devolver que si
            if (!string.IsNullOrWhiteSpace(_FileLog))
                return true;

            // Comprobamos si el fichero de ini contiene la función para generar el fichero o no
            string lcValor = FUNCTIONS.LeerConfigIni("[ADDONS_EXTENSIONS_LOG]", "", "");
            // Logging is on only when the ini value is "SI", ignoring case and surrounding spaces;
            // any other or missing value caches "NO".
            if (!string.IsNullOrWhiteSpace(lcValor) && lcValor.Trim().ToUpper() == "SI")
                _FileLog = ObtenerFicheroLog();
            else
                _FileLog = "NO";

            return _FileLog != "NO";
        }

        /// <summary>
        /// Método que guarda en el fichero de log el mensaje según el momento
        /// </summary>
        /// <param name="tcMsg"></param>
        private static void GuardarLog(string tcMsg, bool tlError = false)
        {
            // Comprobamos si tiene que generar o no el fichero de log
            if (!ComprobarLog()) return;

            // Pads the level so INFO and ERROR lines align, e.g. "INFO    - Actualizando".
            tcMsg = (tlError ? "ERROR " : "INFO  ") + "  - " + tcMsg;

            try
            {
                StreamWriter lWriter = null;
                // Append mode creates the file if it is missing; it is opened and closed for every
                // message.
                using (lWriter = new StreamWriter(File.Open(_FileLog, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
                {
                    lWriter.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tcMsg);
                }
            }
            catch (Exception loEx)
            {
                // A logging failure goes only to DB.Registrar_Error and is not rethrown, so
                // logging cannot stop an update.
                DB.Registrar_Error(new Exception(loEx.Message));
            }
        }

        private static string ObtenerFicheroLog()
        {
            // Uses the folder in the wc_iniservidor variable, or the system temp folder when that
            // value is empty or the folder does not exist.
            string lcLogFilePath = DB._GetVariable("wc_iniservidor").ToString();
            if (string.IsNullOrEmpty(lcLogFilePath) || !Directory.Exists(lcLogFilePath))
                lcLogFilePath = Path.GetTempPath();

            // Creamos el directorio LOGS en el lcLogFilePath
            if (!lcLogFilePath.EndsWith("\\")) lcLogFilePath += "\\";
            lcLogFilePath += "\\LOGS";
            if (!Directory.Exists(lcLogFilePath)) Directory.CreateDirectory(lcLogFilePath);

            // The file name uses the date when the path is first built; because the path is cached
            // in _FileLog, the same file is used for the rest of the process.
            lcLogFilePath += @"\log_addons_extensions_" + DateTime.Now.Date.ToString("yyyyMMdd") + ".txt";

            return lcLogFilePath;
        }

        #endregion
    }
}
