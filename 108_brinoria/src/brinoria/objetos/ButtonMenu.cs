/*
 * Configures a shortcut button in the designer and, when it is clicked, either opens a file, opens
 * a web address, or navigates to an application screen taken from a menu tree or from a list of
 * listings, maintenances, processes or charts. Nested type converters fill the property-grid
 * drop-downs: navigation types come from the TiposNavegacion enum, modules from
 * FUNCTIONS._Modulos, and options from the menu tree built recursively by _CargarMenus or from the
 * table loaded by _CargarDatos. _MenuCompleto and _lstBarras are shared caches that those loaders
 * fill and that _Barras and _OnClick read; choosing another module empties _lstBarras. Settings
 * persist through _Saving and _Loading as a string dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos.Widgets;
using System.ComponentModel;
using brinoria.db;
using System.Data;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace brinoria.objetos
{
    public class ButtonMenu : ButtonBase
    {
        #region Propiedades
        private WidgetsNavigateClass _oNavegarPantalla;
        /// <summary>
        /// Created on first read; Dispose drops the reference, so a later read would build a fresh
        /// navigator.
        /// </summary>
        protected WidgetsNavigateClass _NavegarPantalla
        {
            get { return _oNavegarPantalla ?? (_oNavegarPantalla = new WidgetsNavigateClass()); }
            set { _oNavegarPantalla = value; }
        }
        private brinoria.usuario.Usuario _oUsuario;
        [Browsable(false)]
        public brinoria.usuario.Usuario _Usuario
        {
            // Created on first read and passed to FUNCTIONS._Modulos and __WidgetObtenerDbModulo
            // when modules and module databases are resolved.
            get { return _oUsuario ?? (_oUsuario = new brinoria.usuario.Usuario()); }
        }

        /// <summary>
        /// Rows of the current option source. It starts empty rather than null, so the Rows.Count
        /// == 0 test in _OnClick triggers the first load.
        /// </summary>
        private DataTable _MenuCompleto = new DataTable();
        /// <summary>
        /// Filled by reference by FUNCTIONS._Modulos together with the module list.
        /// </summary>
        private DataTable _dtModulos;
        private DataTable _dtModVisible;

        /// <summary>
        /// Holds either an enum name such as "Menú" or one of the display texts "Widget (Listados)"
        /// and "Dirección web" offered by cmb_TipoNavegacion, which is why comparisons below handle
        /// both forms.
        /// </summary>
        string lTipoNavegacion = string.Empty;
        [Category("Personalizado"),
        DisplayName("Tipo"),
        TypeConverter(typeof(cmb_TipoNavegacion)),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica el tipo de acceso directo del botón (Menú, Listado o Gráfica)")]
        public string _TipoNavegacion
        {
            // Each read refreshes property visibility, so the grid matches the type even when it
            // was set by _Loading before editing began.
            get
            {
                _UpdateProperties();
                return lTipoNavegacion;
            }
            // Any change of type clears the module and the option, because a previously chosen
            // option belongs to the old type's list.
            set
            {
                _Modulo = "";
                _Opcion = "";
                lTipoNavegacion = value;
                _UpdateProperties();
            }
        }

        /// <summary>
        /// Only acts in edit mode; it shows just the properties that the current type uses. Example
        /// for "Dirección web": _DireccionWeb is hidden, then _Modulo is hidden (not Menú),
        /// _RutaFichero hidden and _Opcion shown (not Archivo), and finally the web branch hides
        /// _Opcion and shows _DireccionWeb.
        /// </summary>
        private void _UpdateProperties()
        {
            if (_Editando)
            {
                this.__ChangeBrowsableProperty("_DireccionWeb", false);
                if (lTipoNavegacion == TiposNavegacion.Menú.ToString())
                {
                    this.__ChangeBrowsableProperty("_Modulo", true);
                }
                else
                {
                    this.__ChangeBrowsableProperty("_Modulo", false);
                }
                if (lTipoNavegacion == TiposNavegacion.Archivo.ToString())
                {
                    this.__ChangeBrowsableProperty("_RutaFichero", true);
                    this.__ChangeBrowsableProperty("_Opcion", false);
                }
                else
                {
                    this.__ChangeBrowsableProperty("_RutaFichero", false);
                    this.__ChangeBrowsableProperty("_Opcion", true);
                }
                // Runs after the Archivo branch so it can override the _Opcion visibility set
                // there.
                if (EsNavegacionWeb(lTipoNavegacion))
                {
                    this.__ChangeBrowsableProperty("_RutaFichero", false);
                    this.__ChangeBrowsableProperty("_Opcion", false);
                    this.__ChangeBrowsableProperty("_DireccionWeb", true);
                }
            }
        }

        /// <summary>
        /// Not checked when set; existence is checked only when the button is clicked.
        /// </summary>
        string lRutaFichero = string.Empty;
        [Category("Personalizado"),
        DisplayName("Ruta del archivo"),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica el fichero a ejecutar a partir de la aplicación a la que corresponda."),
        Editor(typeof(FileEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string _RutaFichero
        {
            get { return lRutaFichero; }
            set { lRutaFichero = value; }
        }

        string lModulo = string.Empty;
        [Category("Personalizado"),
        DisplayName("Módulo"),
        TypeConverter(typeof(cmb_Modulos)),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica la lista de módulos instalados (Ventas, Compras, Contabilidad, etc.). Es operativa únicamente en caso de que el tipo de botón sea \"Menú\"")]
        public string _Modulo
        {
            get { return lModulo; }
            // Starts a new empty dictionary so _Barras reloads for the new module on its next
            // read, and clears _Opcion because the old option text came from the old module's
            // menu.
            set 
            {
                _lstBarras = new Dictionary<string, string>();
                _Opcion = "";
                lModulo = value;
            }
        }

        List<string> _lstModulos = new List<string>();
        [Browsable(false)]
        public List<string> _Modulos
        {
            // Loads once. "Usuario" is appended after the fetched modules, so even an empty fetch
            // leaves one entry and no reload is attempted again.
            get
            {
                if (_lstModulos.Count == 0)
                {
                    FUNCTIONS._Modulos(_Usuario, ref _lstModulos, ref _dtModulos, ref _dtModVisible);
                    _lstModulos.Add("Usuario");
                }
                return _lstModulos;
            }
        }

        /// <summary>
        /// Stores option display text; _OnClick matches it against the values of _Barras for Menú
        /// and against the nombre column for the other list types.
        /// </summary>
        [Category("Personalizado"),
        DisplayName("Opción disponible"),
        TypeConverter(typeof(cmb_Barras)),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica la opción disponible a presentar según el tipo de botón (opción de menú, listado o gráfica)")]
        public string _Opcion { get; set; }

        /// <summary>
        /// Maps a menu row id to its display path, for example "Ventas/Facturas", as built by
        /// _CargarMenus.
        /// </summary>
        Dictionary<string, string> _lstBarras = new Dictionary<string, string>();
        [Browsable(false)]
        public Dictionary<string, string> _Barras
        {
            // Loads lazily for the current module; with no module _CargarMenus returns at once,
            // the dictionary stays empty and every read tries again.
            get
            {
                if (_lstBarras.Count == 0)
                {
                    _CargarMenus("", "", _Modulo);
                }
                return _lstBarras;
            }
        }

        private string cDireccionWeb = string.Empty;
        [Category("Personalizado"),
        DisplayName("Dirección web"),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica la dirección web que corresponda.")]
        public string _DireccionWeb
        {
            get
            {
                return cDireccionWeb;
            }
            // In edit mode a badly formed address is rejected with a message and the previous
            // value is kept; outside edit mode, as during loading, any value is stored and checked
            // again on click.
            set
            {
                if (_Editando && !DireccionWebOK(value))
                {
                    FUNCTIONS._MessageBox("La dirección web tiene un formato incorrecto.", "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                cDireccionWeb = value;
            }
        }
        #endregion

        #region Constructor
        public ButtonMenu()
        {
        }

        /// <summary>
        /// Appends the button's own keys to the base fields; Dictionary.Add throws if the base
        /// already used one of these keys. Reading _TipoNavegacion here also refreshes property
        /// visibility.
        /// </summary>
        public override Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> fields = base._Saving();

            fields.Add("tiponavegacion", _TipoNavegacion);
            fields.Add("modulo", _Modulo);
            fields.Add("opcion", _Opcion);
            fields.Add("rutafichero", _RutaFichero);
            fields.Add("direccionweb", _DireccionWeb);
            return fields;
        }

        public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Order matters: setting the type clears module and option, and setting the module
            // clears the option, so type, module and option must be applied in this order or the
            // saved values are wiped. Missing keys leave current values unchanged.
            if (tdictPersonalizado.ContainsKey("tiponavegacion"))
            {
                _TipoNavegacion = tdictPersonalizado["tiponavegacion"];
            }
            if (tdictPersonalizado.ContainsKey("modulo"))
            {
                _Modulo = tdictPersonalizado["modulo"];
            }
            if (tdictPersonalizado.ContainsKey("opcion"))
            {
                _Opcion = tdictPersonalizado["opcion"];
            }
            if (tdictPersonalizado.ContainsKey("rutafichero"))
            {
                _RutaFichero = tdictPersonalizado["rutafichero"];
            }
            if (tdictPersonalizado.ContainsKey("direccionweb"))
            {
                // Goes through the validating setter, so in edit mode an invalid stored address
                // shows a message and is not applied.
                _DireccionWeb = tdictPersonalizado["direccionweb"];
            }

            return base._Loading(tdictPersonalizado);
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Makes sure option data is loaded, validates the configuration, then acts by type: opens
        /// a file, opens a web address, or resolves a screen name from the menu or list data and
        /// hands it to the navigator.
        /// </summary>
        public override void _OnClick(object sender, EventArgs e)
        {
            string lcNombreMenu = string.Empty;
            string lcNombreOpcion = string.Empty;
            string lcError = string.Empty;
            bool llConexion = false;

            if (_MenuCompleto != null && _MenuCompleto.Rows.Count == 0)
            {
                _CargarDatos();
            }

            #region Comprobaciones
            // The checks form an else-if chain, so only the first problem is reported; a Menú
            // button lacking both module and option reports the missing module.
            if (string.IsNullOrWhiteSpace(_TipoNavegacion))
            {
                lcError = "La configuración del botón es incompleta: No se ha seleccionado el tipo de navegación.";
            }

            else if (_TipoNavegacion == TiposNavegacion.Menú.ToString() && string.IsNullOrWhiteSpace(_Modulo))
            {
                lcError = "La configuración del botón es incompleta: No se ha seleccionado el módulo de acceso.";
            }

            else if (_TipoNavegacion == TiposNavegacion.Archivo.ToString() && string.IsNullOrWhiteSpace(_RutaFichero))
            {
                lcError = "La configuración del botón es incompleta: No se ha seleccionado la ruta al archivo de acceso directo.";
            }

            else if (EsNavegacionWeb(_TipoNavegacion) && !DireccionWebOK(_DireccionWeb))
            {
                lcError = "La configuración del botón es incompleta: La dirección web está vacía o no tiene el formato correcto.";
            }

            else if (_TipoNavegacion != TiposNavegacion.Archivo.ToString() && !EsNavegacionWeb(_TipoNavegacion) && string.IsNullOrWhiteSpace(_Opcion))
            {
                lcError = "La configuración del botón es incompleta: No se ha seleccionado la opción de acceso.";
            }

            if (!string.IsNullOrWhiteSpace(lcError))
            {
                FUNCTIONS._MessageBox(lcError, "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion

            // The file must exist; it is started through the shell with its own folder as working
            // directory, and start errors are shown with the exception message.
            if (_TipoNavegacion == TiposNavegacion.Archivo.ToString())
            {
                if (!File.Exists(_RutaFichero))
                {
                    FUNCTIONS._MessageBox("No se ha encontrado el archivo de acceso directo \"" + _RutaFichero + "\". Seleccione otro archivo.", "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ProcessStartInfo ldProcess = new ProcessStartInfo();
                ldProcess.FileName = @_RutaFichero;
                ldProcess.UseShellExecute = true;
                ldProcess.WorkingDirectory = Path.GetDirectoryName(_RutaFichero);
                try
                {
                    Process.Start(ldProcess);
                }
                catch (Exception e1)
                {
                    FUNCTIONS._MessageBox("Se ha producido un error intentando abrir el archivo \"" + _RutaFichero + "\"." + Environment.NewLine + e1.Message, "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            else if (EsNavegacionWeb(_TipoNavegacion))
            {
                // Start failures are caught and reported together with the exception message.
                ProcessStartInfo ldProcess = new ProcessStartInfo();
                ldProcess.FileName = _DireccionWeb;
                try
                {
                    Process.Start(ldProcess);
                }
                catch (Exception e1)
                {
                    FUNCTIONS._MessageBox("Se ha producido un error intentando abrir la dirección web " + _DireccionWeb + "." + Environment.NewLine + e1.Message, "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            else if (_TipoNavegacion == TiposNavegacion.Menú.ToString())
            {
                // When the global wl_igic flag is true, "IVA" in the option text is rewritten to
                // "IGIC" and stored back in _Opcion, so it matches the labels of the loaded menu.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) && _Opcion.Contains("IVA"))
                {
                    _Opcion = _Opcion.Replace("IVA", "IGIC");
                }

                // Reading _Barras builds the menu tree when it is still empty.
                Dictionary<string, string> Dicc = _Barras;
                if (Dicc.Count <= 0 || !Dicc.ContainsValue(_Opcion))
                {
                    FUNCTIONS._MessageBox("No se ha encontrado la opción de acceso en la lista de acciones. Seleccione una nueva opción.", "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Finds the row id whose display text equals the option; if two ids share that
                // text, the first in dictionary order wins. The id is used unquoted in a numeric
                // filter such as "[id] = 12".
                lcNombreMenu = Dicc.FirstOrDefault(x => x.Value == _Opcion).Key;

                if (lcNombreMenu != null && !string.IsNullOrWhiteSpace(lcNombreMenu))
                {
                    DataRow[] rowsMenu = _MenuCompleto.Select("[id] = " + lcNombreMenu);
                    if (rowsMenu.Count() > 0)
                    {
                        lcNombreOpcion = rowsMenu[0]["pantalla"].ToString().Trim();
                        // The connection flag is the inverse of the row's net column and is passed
                        // to _Navigate as its second argument.
                        llConexion = !Convert.ToBoolean(rowsMenu[0]["net"].ToString());
                    }
                }
            }
            else
            {
                // The option text is matched against the nombre column, with single quotes doubled
                // as DataTable expression syntax requires: O'Brien becomes 'O''Brien'.
                DataRow[] rowsMenu = _MenuCompleto.Select("[nombre] = '" + (_Opcion ?? "").Replace("'", "''") + "'");
                if (rowsMenu.Count() > 0)
                {
                    lcNombreOpcion = rowsMenu[0]["pantalla"].ToString().Trim();
                }
            }

            if (!string.IsNullOrWhiteSpace(lcNombreOpcion))
            {
                // Starts as indefinido and is mapped from the type; Menú and any unmatched type
                // keep indefinido. "Widget (Listados)" is treated like Listados.
                _NavegarPantalla._TipoNavegacion = WidgetsNavigateClass._TiposNavegacion.indefinido;
                if (_TipoNavegacion == TiposNavegacion.Listados.ToString() || _TipoNavegacion == "Widget (Listados)")
                {
                    _NavegarPantalla._TipoNavegacion = WidgetsNavigateClass._TiposNavegacion.listado;
                }
                else if (_TipoNavegacion == TiposNavegacion.Mantenimientos.ToString())
                {
                    _NavegarPantalla._TipoNavegacion = WidgetsNavigateClass._TiposNavegacion.mantenimiento;
                }
                else if (_TipoNavegacion == TiposNavegacion.Gráficas.ToString())
                {
                    _NavegarPantalla._TipoNavegacion = WidgetsNavigateClass._TiposNavegacion.grafica;
                }
                else if (_TipoNavegacion == TiposNavegacion.Procesos.ToString())
                {
                    _NavegarPantalla._TipoNavegacion = WidgetsNavigateClass._TiposNavegacion.proceso;
                }

                _NavegarPantalla._Navigate(lcNombreOpcion, llConexion);
            }
            else
            {
                // Reached when no row matched the option or its pantalla value was blank.
                FUNCTIONS._MessageBox("Se ha producido un error al recuperar el nombre de la pantalla.", "Acceso directo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Translates the type into the enum and loads the matching option source into
        /// _MenuCompleto.
        /// </summary>
        private void _CargarDatos()
        {
            DataTable dt = new DataTable();

            TiposNavegacion lTipoNavegacion;
            // The display text for listings is not an enum name, so it is mapped by hand.
            if (_TipoNavegacion == "Widget (Listados)")
            {
                lTipoNavegacion = TiposNavegacion.Listados;
            }
            else
            {
                // On failure TryParse yields the enum's zero value, so the switch then runs
                // whichever case has that value.
                Enum.TryParse(_TipoNavegacion, out lTipoNavegacion);
            }
            switch (lTipoNavegacion)
            {
                case TiposNavegacion.Mantenimientos:
                    FUNCTIONS._GetMantes(ref dt);
                    break;
                case TiposNavegacion.Listados:
                    FUNCTIONS._GetListados(ref dt, "1");
                    break;
                case TiposNavegacion.Procesos:
                    FUNCTIONS._GetListados(ref dt, "2");
                    break;
                case TiposNavegacion.Gráficas:
                    FUNCTIONS._GetListados(ref dt, "3");
                    break;
                // The menu path fills _MenuCompleto and _lstBarras directly; dt stays empty, so
                // the assignment below leaves them untouched.
                case TiposNavegacion.Menú:
                    _CargarMenus("", "", _Modulo);
                    break;
                case TiposNavegacion.Archivo:
                    break;
                default:
                    break;
            }

            // Only a non-empty result replaces the table, so the previous data survives an empty
            // query.
            if (dt != null && dt.Rows.Count > 0)
            {
                _MenuCompleto = dt;
            }
        }

        /// <summary>
        /// Builds the id-to-path dictionary recursively. The top call (no submenu table) queries
        /// the module's menu rows, falls back to the module's own database when nothing is found at
        /// the root, and stores the rows in _MenuCompleto; recursive calls receive the children of
        /// one row. Each row that passes its condition and checksum is named, prefixed with its
        /// parent's path, added when it has a screen, and its children are walked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void _CargarMenus(string tcPrefix = "", string tcSubmenu = "", string tcModulo = "", string tcNombreDB = "", DataTable tdtSubmenu = null)
        {
            DataTable dtMenu = new DataTable();

            // Without a module nothing is loaded and the caches keep their contents.
            if (string.IsNullOrWhiteSpace(tcModulo))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(tcSubmenu))
            {
                // "menuPrin" marks the root call; it decides whether the database fallback below
                // may run.
                tcSubmenu = "menuPrin";
            }

            if (tdtSubmenu == null)
            {
                if (string.IsNullOrWhiteSpace(tcNombreDB))
                {
                    DB.SQLExec("SELECT a.id, a.parent, a.nombre, a.pantalla, a.modulo, a.net, a.expresion, a.condicion, a.checksum " +
                                                            " FROM " + DB.SQLDatabase("COMUNES", "menu50") + " as a " +
                                                            " WHERE UPPER(a.modulo) = " + DB.SQLString(tcModulo.ToUpper()) + " " +
                                                            " ORDER BY a.id ", ref dtMenu, 0);
                }

                string lcOldModulo = "";
                // The fallback runs only at the root, with no database named, after the shared
                // query returned no rows.
                if (string.IsNullOrWhiteSpace(tcNombreDB) && tcSubmenu == "menuPrin")
                {
                    if (dtMenu == null || dtMenu.Rows.Count == 0)
                    {
                        // Resolves the module's database name and the module name to filter by
                        // inside that database.
                        tcNombreDB = tcModulo.__WidgetObtenerDbModulo(_Usuario);
                        lcOldModulo = tcModulo.__WidgetObtenerDbModulo(_Usuario, null, false);
                    }
                }

                if (!string.IsNullOrWhiteSpace(tcNombreDB))
                {
                    DataTable dtModulo = new DataTable();
                    DB.SQLExec("SELECT nom_conex FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE nombre = " + DB.SQLString(tcNombreDB), ref dtModulo);
                    if (dtModulo != null && dtModulo.Rows.Count > 0)
                    {
                        // Queries only when the connection name is not blank and that connection
                        // contains a menu50 table.
                        if (!string.IsNullOrWhiteSpace(dtModulo.Rows[0]["nom_conex"].ToString()) && DB.SQLExisteTabla("menu50", dtModulo.Rows[0]["nom_conex"].ToString().Trim()))
                        {
                            DB.SQLExec("SELECT a.id, a.parent, a.nombre, a.pantalla, a.modulo, a.net, a.expresion, a.condicion, a.checksum " +
                                                                    " FROM " + DB.SQLDatabase(tcNombreDB, "menu50") + " as a " +
                                                                    " WHERE UPPER(a.modulo) = " + DB.SQLString(lcOldModulo) + " " +
                                                                    " ORDER BY a.id ", ref dtMenu, 0);
                        }
                    }
                }
                // The shared table is replaced here even when the result is empty; recursive calls
                // then select children from it.
                _MenuCompleto = dtMenu;
            }
            else
            {
                // CopyToDataTable throws when no row matches, which is why callers recurse only
                // after checking that the parent has children.
                dtMenu = tdtSubmenu.Select("[parent] = " + tcSubmenu.ToString()).CopyToDataTable();
            }

            if (dtMenu != null && dtMenu.Rows.Count > 0)
            {
                // At the top level every returned row is walked, not only root ones; thanks to the
                // ContainsKey check a row keeps the first name that reached it, the prefixed one
                // when its parent was visited earlier.
                foreach (DataRow row in dtMenu.Rows)
                {
                    // A row is kept when it has no condition or when Menu50._EvaluarCondicion
                    // returns true for it.
                    if (string.IsNullOrWhiteSpace(row["condicion"].__StrValue()) || (!string.IsNullOrWhiteSpace(row["condicion"].__StrValue())
                        && Menu50._EvaluarCondicion(row["condicion"].__StrValue(), row["id"].__StrValue().Trim())))
                    {
                        // Rows whose stored checksum does not match their name and condition are
                        // skipped together with their children.
                        if (Criptografia.ChecksumValidoOpcion(row["nombre"].__StrValue().Trim(), row["condicion"].__StrValue().Trim(), row["checksum"].__StrValue()))
                        {
                            // "-" entries are skipped with no entry and no recursion.
                            if (row["nombre"].__StrValue().Trim() == "-")
                                continue;

                            // Removes every "\<" sequence from the name, then _NombreOpcion
                            // combines the name with the row's expresion value.
                            string lcOpcion = row["nombre"].__StrValue().Trim().Replace("\\<", "");
                            lcOpcion = WidgetsFunctions._NombreOpcion(lcOpcion, row["expresion"].__StrValue());

                            if (!string.IsNullOrWhiteSpace(tcPrefix))
                            {
                                // Builds the path: parent "Ventas" and child "Facturas" give
                                // "Ventas/Facturas", and deeper levels keep accumulating.
                                lcOpcion = tcPrefix + "/" + lcOpcion;
                            }

                            string lcNombreMenu = row["id"].__StrValue().Trim();
                            if (!_lstBarras.ContainsKey(lcNombreMenu))
                            {
                                // Rows without a screen, such as submenu headers, get no entry but
                                // are still walked so their children appear.
                                if (!string.IsNullOrWhiteSpace(lcOpcion) && !string.IsNullOrWhiteSpace(row["pantalla"].__StrValue()))
                                {
                                    _lstBarras.Add(lcNombreMenu, lcOpcion);
                                }

                                // The parent id is compared unquoted, as a number, in the
                                // DataTable filter.
                                DataRow[] rows = _MenuCompleto.Select("[parent] = " + row["id"].__StrValue());
                                if (rows.Length > 0)
                                {
                                    _CargarMenus(lcOpcion, (row["id"].__StrValue()).Trim(), tcModulo, tcNombreDB, _MenuCompleto.Select("[parent] = " + row["id"].__StrValue()).CopyToDataTable());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes spaces and lowercases before comparing, so both the enum name "DirecciónWeb" and
        /// the display text "Dirección web" match.
        /// </summary>
        private bool EsNavegacionWeb(string lcTipoNav)
        {
            return lcTipoNav.Replace(" ", "").ToLower() == TiposNavegacion.DirecciónWeb.ToString().ToLower();
        }

        private bool DireccionWebOK(string tcUrl)
        {
            if (string.IsNullOrWhiteSpace(tcUrl))
            {
                return true;
            }

            return tcUrl.ToLower().StartsWith("www", StringComparison.Ordinal) || tcUrl.ToLower().StartsWith("http", StringComparison.Ordinal);
        }

        #region IDisposable

        private bool disposed = false;

        /// <summary>
        /// Runs its body once; on disposing it only drops the navigator reference, then lets the
        /// base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (_oNavegarPantalla != null)
                {
                    _oNavegarPantalla = null;
                }
            }
            disposed = true;
            base.Dispose(disposing);
        }

        #endregion
        #endregion

        #region Clases
        /// <summary>
        /// Offers the enum names without Mantenimientos and Procesos, replacing Listados and
        /// DirecciónWeb in place with display texts; those texts are what _TipoNavegacion then
        /// stores.
        /// </summary>
        public class cmb_TipoNavegacion : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    List<string> lstTipos = new List<string>();

                    lstTipos = Enum.GetNames(typeof(TiposNavegacion)).ToList();
                    lstTipos.Remove(TiposNavegacion.Mantenimientos.ToString());
                    lstTipos.Remove(TiposNavegacion.Procesos.ToString());
                    lstTipos[lstTipos.IndexOf(TiposNavegacion.Listados.ToString())] = "Widget (Listados)";
                    lstTipos[lstTipos.IndexOf(TiposNavegacion.DirecciónWeb.ToString())] = "Dirección web";
                    return lstTipos;
                }
                // Falls back to the base list when the grid context is incomplete.
                return base._CargarDatos(context);
            }
        }
        public class cmb_Modulos : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    // Returns the instance's cached module list, which loads on first use.
                    return ((ButtonMenu)context.Instance)._Modulos;
                }
                return base._CargarDatos(context);
            }
        }

        /// <summary>
        /// Reloads the option source every time the drop-down is built; a load failure gives an
        /// empty list.
        /// </summary>
        public class cmb_Barras : cmb_Dictionary
        {
            public override Dictionary<string, string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    Dictionary<string, string> lstMenu;
                    try
                    {
                        ((ButtonMenu)context.Instance)._CargarDatos();
                    }
                    catch (Exception)
                    {
                        return new Dictionary<string, string>();
                    }

                    try
                    {
                        // Compares the raw stored type, so only the exact "Menú" text selects the
                        // menu tree.
                        if (((ButtonMenu)context.Instance).lTipoNavegacion == TiposNavegacion.Menú.ToString())
                        {
                            lstMenu = ((ButtonMenu)context.Instance)._Barras;
                        }
                        else
                        {
                            // Maps pantalla to nombre; ToDictionary throws on a duplicate or null
                            // pantalla and Field<string> on a non-string column, and either case
                            // is caught below and gives an empty dictionary.
                            lstMenu = ((ButtonMenu)context.Instance)._MenuCompleto.AsEnumerable().ToDictionary<DataRow, string, string>(row => row.Field<string>("pantalla"), row => row.Field<string>("nombre"));
                        }
                    }
                    catch (Exception)
                    {
                        lstMenu = new Dictionary<string, string>();
                    }

                    return lstMenu;
                }
                return new Dictionary<string, string>();
            }
        }
        #endregion
    }
}
