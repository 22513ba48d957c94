/*
 * Holds the settings of a record picker (database, table, fields, titles, key, condition, custom
 * query or DataTable), copies them into a modal Browser form and reads the user's choice back. A
 * click runs btBrowser_Click, which clears the previous result and calls _Mostrar_Browser. That
 * method raises the two before-events, which can cancel, then runs Configurar_browser and
 * _ShowDialog. It then calls _Capturar_Seleccion_Browser and CapturarSeleccionExtensiones, leaving
 * the result in _Codigo, _CodigosDiccionario or _Codigo_List and raising _Click_After.
 * _PreseleccionarListaValores reuses the same configuration without showing the form, to mark rows
 * from a list of codes, and ValidarAbrirConTeclaF4 queries the table to decide whether F4 may open
 * the picker.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using Browser = brinoria.formul.Clases.Browser;

namespace brinoria.botones
{
    /// <summary>
    /// Subclasses extend it through three hooks. _PopulateBrowser runs at construction and on
    /// _Refresh, _Documento_Set runs whenever _Documento is assigned, and ValidarAbrirConTeclaF4
    /// can be overridden.
    /// </summary>
    [Serializable]
    public class btBrowser : ewbutton
    {
        /// <summary>
        /// Typed dynamic, so member access on the document resolves only at run time;
        /// Configurar_browser hands it unchanged to the form's _Documento.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// One-shot automatic filter: Configurar_browser passes the text only when the flag is on
        /// and the text is not blank, then clears both, so they must be set again before every
        /// opening.
        /// </summary>
        private string _cCondicionAutomatica = "";
        private bool _bCondicionAutomaticaActiva;

        public bool _Show_Asincron;

        [Bindable(false)]
        [Category("Varios")]
        [Description("Documento al que está incrustado el botón")]
        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dynamic _Documento
        {
            get => _oDocumento;
            set
            {
                _oDocumento = value;
                _Documento_Set();
            }
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Filtrar automáticamente los registros si al acceder a los F4")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _CondicionAutomaticaActiva
        {
            get => _bCondicionAutomaticaActiva;
            set => _bCondicionAutomaticaActiva = value;
        }

        /// <summary>
        /// Unlike the automatic condition text, this field name is passed to the form on every
        /// opening and never reset.
        /// </summary>
        [Browsable(false)]
        public string _CampoCondicionAutomatica { get; set; }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Texto para el filtro automático")]
        [Localizable(false)]
        [Browsable(true)]
        public string _CondicionAutomatica
        {
            get => _cCondicionAutomatica;
            set => _cCondicionAutomatica = value;
        }

        /// <summary>
        /// Single-selection result, set only when an accepted form returns exactly one key entry;
        /// btBrowser_Click resets it to "" first, so after a cancel or a multi-key result it stays
        /// empty.
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Valor del registro seleccionado por parte del usuario (readonly)")]
        [Localizable(false)]
        [Browsable(false)]
        public string _Codigo
        {
            get => _cCodigo;
            set => _cCodigo = value;
        }

        private string _cCodigo = "";

        /// <summary>
        /// Filled with the form's whole key dictionary when a single-selection pick returns more
        /// than one entry. btBrowser_Click does not clear it, so it can still hold the dictionary
        /// from an earlier opening.
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [Description("Diccionario con los valores de todas las claves  (PE-84497)")]
        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, object> _CodigosDiccionario
        {
            get => _oCodigosDiccionario;
            set => _oCodigosDiccionario = value;
        }

        private Dictionary<string, object> _oCodigosDiccionario;

        /// <summary>
        /// Split on commas without trimming. _PreseleccionarListaValores uses only the first entry
        /// as the key column name when the custom table has no "codigo" column.
        /// ValidarAbrirConTeclaF4 checks every entry.
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("campos que forman la clave primaria del browser separados por comas siempre y cuando no esté rellena _ClavePrimaria que prevalecerá sobre esta")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Clave
        {
            get => _cClave;
            set => _cClave = value;
        }

        private string _cClave = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("campos que forman la clave primaria del browser separados por comas prevaleciendo sobre _Clave si esta esta rellena")]
        [Localizable(false)]
        [Browsable(true)]
        public string _ClavePrimaria
        {
            get => _cClavePrimaria;
            set => _cClavePrimaria = value;
        }

        private string _cClavePrimaria = "";

        /// <summary>
        /// Concatenated straight in front of field names with no separator, so it must carry its
        /// own: "c." turns codigo into c.codigo, while "c" would give ccodigo.
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Alias de la _Tabla para cuando se añaden condiciones automáticas")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Alias
        {
            get => alias;
            set => alias = value;
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Campo predeterminado que se utilizará en la presentación de la información")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Campo_Predet
        {
            get => _cCampo_Predet;
            set => _cCampo_Predet = value;
        }

        private string alias = "";
        private string _cCampo_Predet = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Lista de campos separados por comas que nos presentará en el browser")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Campos
        {
            get => _cCampos;
            set => _cCampos = value;
        }

        private string _cCampos = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Lista de campos separados por comas que no se presentarán en el browser")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Campos_No_Visibles
        {
            get => _cCampos_No_Visibles;
            set => _cCampos_No_Visibles = value;
        }

        private string _cCampos_No_Visibles = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Condición que se podrá especificar en el momento de realizar la consulta SQL")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Condicion
        {
            get => _cCondicion;
            set => _cCondicion = value;
        }

        private string _cCondicion = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(enumerations.eUsarExtensionesBrowser.Default)]
        [DisplayName("Extensiones visibles")]
        [Description("Muestra el panel de extensiones.")]
        [Localizable(false)]
        [Browsable(true)]
        public enumerations.eUsarExtensionesBrowser _UsarExtensiones { get; set; }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Nombre de la base de datos de la tabla")]
        [Localizable(false)]
        [Browsable(true)]
        public string _DataBase
        {
            get => _cDataBase;
            set => _cDataBase = value;
        }

        private string _cDataBase = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Tabla de la que se presentarán los datos")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Tabla
        {
            get => _cTabla;
            set => _cTabla = value;
        }

        private string _cTabla = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Lista de títulos de los campos que nos presentará en el browser")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Titulos_Campos
        {
            get => _cTitulos_Campos;
            set => _cTitulos_Campos = value;
        }

        private string _cTitulos_Campos = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Listade titulos de campos separados por comas que no se presentarán en el browser")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Titulos_Campos_No_Visibles
        {
            get => _cTitulos_Campos_No_Visibles;
            set => _cTitulos_Campos_No_Visibles = value;
        }

        private string _cTitulos_Campos_No_Visibles = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Titulo de la ventana")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Titulo
        {
            get => _cTitulo;
            set => _cTitulo = value;
        }

        private string _cTitulo = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Agrupación (para consultas creadas a partir de las propiedades)")]
        [Localizable(false)]
        [Browsable(true)]
        public string _GroupBy
        {
            get => _cGroupBy;
            set => _cGroupBy = value;
        }

        private string _cGroupBy = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Ordenación (para consultas creadas a partir de las propiedades)")]
        [Localizable(false)]
        [Browsable(true)]
        public string _OrderBy
        {
            get => _cOrderBy;
            set => _cOrderBy = value;
        }

        private string _cOrderBy = "";

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Campo que contiene las rutas de las imagenes que se mostrarán en entorno táctil")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Campo_Imagen
        {
            get => _cCampo_Imagen;
            set => _cCampo_Imagen = value;
        }

        private string _cCampo_Imagen = "";

        /// <summary>
        /// Chooses which result the accepted form fills: _Codigo_List with minimum, maximum and
        /// all-selected flag when true, otherwise _Codigo or _CodigosDiccionario.
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Propiedad que indica si esta habilitada la opción de seleccion multiple de registros")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _Seleccion_Multiple
        {
            get => _cSeleccion_Multiple;
            set => _cSeleccion_Multiple = value;
        }

        private bool _cSeleccion_Multiple;
        private string _cMaximo = string.Empty;
        private string _cMinimo = string.Empty;

        /// <summary>
        /// Handed to the form as its starting selection and replaced by the form's list on accept.
        /// btBrowser_Click sets it to null, so a click always starts with no preselection, while a
        /// direct call to _Mostrar_Browser keeps the previous one.
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [Description("Contendra los registros seleccionados si la propiedad _Seleccion_Multiple esta activada")]
        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, object> _Codigo_List
        {
            get => _cCodigo_List;
            set => _cCodigo_List = value;
        }

        private Dictionary<string, object> _cCodigo_List;

        /// <summary>
        /// This flag and the minimum and maximum below are read-only copies of the form's values.
        /// They change only after an accepted multi-select opening or a preselection and otherwise
        /// keep their last values.
        /// </summary>
        public bool _Todo_Seleccionado => _lTodoSeleccionado;

        private bool _lTodoSeleccionado;

        public string _Maximo
        {
            get
            {
                return _cMaximo;
            }
        }

        public string _Minimo
        {
            get
            {
                return _cMinimo;
            }
        }

        [Bindable(false)]
        [Category("Varios")]
        [Description("Datatable personalizado")]
        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DataTable _DatatablePersonalizado
        {
            get
            {
                // With a get subscriber, the handler receives the current table and whatever it
                // leaves in ValueDataTable is stored and returned; without one this is a plain
                // field read.
                if (_onDataTablePersonalizadoGet != null)
                {
                    var arg = new EventArgBrowser(this, ldtDatatablePersonalizado);
                    _onDataTablePersonalizadoGet?.Invoke(arg);
                    ldtDatatablePersonalizado = arg.ValueDataTable;
                    arg = null;
                }
                return ldtDatatablePersonalizado;
            }
            set
            {
                // A set subscriber can substitute a different table, or null, before it is stored.
                if (_onDataTablePersonalizadoSet != null)
                {
                    var arg = new EventArgBrowser(this, value);
                    _onDataTablePersonalizadoSet?.Invoke(arg);
                    value = arg.ValueDataTable;
                    arg = null;
                }
                ldtDatatablePersonalizado = value;
            }
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Consulta SQL personalizada")]
        [Localizable(false)]
        [Browsable(true)]
        public string _ConsultaPersonalizada
        {
            get => _consultaPersonalizada;
            set => _consultaPersonalizada = value;
        }

        [Bindable(false)]
        [Category("Varios")]
        [Description("Lista que conterdrá una preselección de valores.")]
        [Localizable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> _ValoresPreseleccionados
        {
            get => _lisValoresPreseleccionados;
            // The reference is stored as is. With _GestionarValoresPreseleccionados true (the
            // default), the preselection runs at once and then clears this same list, so the
            // caller's list ends up empty. Assigning null or an empty list does nothing further.
            set
            {
                _lisValoresPreseleccionados = value;
                if (_GestionarValoresPreseleccionados)
                {
                    _PreseleccionarListaValores();
                }
            }
        }

        public bool _GestionarValoresPreseleccionados { get; set; } = true;
        private string _consultaPersonalizada = "";
        private DataTable ldtDatatablePersonalizado;
        private List<string> _lisValoresPreseleccionados = new List<string>();

        /// <summary>
        /// Handed to the form by reference on each opening; starts as an empty array rather than
        /// null.
        /// </summary>
        public FiltroComboBox[] _FiltrosComboBox = new FiltroComboBox[0];

        /// <summary>
        /// Guarda el nombre del mantenimiento si se utiliza el browser en un mantenimiento
        /// </summary>
        private string nombreMantenimiento = "";
        public string NombreMantenimiento
        {
            get => nombreMantenimiento;
            set
            {
                // Names equal, ignoring case, to any of these three are ignored and the previous
                // name is kept; a null value throws at ToUpper.
                if (value.ToUpper() != "TARIFAS1"
                    && value.ToUpper() != "MANDATOS"
                    && value.ToUpper() != "EMPRESA")
                {
                    nombreMantenimiento = value;
                }
            }
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Propiedad que indica si esta habilitada la opción de guardar las propiedades con un nombre alternativo")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _GuardarBrowserExtPos_Alternativo { get; set; }

        /// <summary>
        /// Lista de nombres de columnas de tipo imagen y path de la imagen de ayuda
        /// </summary>
        public Dictionary<string, Image> _ListImagesFields = new Dictionary<string, Image>();

        /// <summary>
        /// Lista de nombres de columnas de tipo imagen y nombre de la columna del datatable donde se cargará la ayuda
        /// </summary>
        public Dictionary<string, string> _ColumnsImageField = new Dictionary<string, string>();
        /// <summary>
        /// Accumulates the values returned by the form's extensions across openings: existing keys
        /// are overwritten and none is ever removed here.
        /// </summary>
        public Dictionary<string, Object> _ReturnValuesList = new Dictionary<string, Object>();

        private Dictionary<string, int> columnasMultiLine;
        public Dictionary<string, int> _ColumnasMultiLine
        {
            get => columnasMultiLine;
            set => columnasMultiLine = value;
        }

        /// <summary>
        /// Determina si el Browser se abrira desde el delegado de la pulsación de la tecla F4. Además, se establecerá automaticamente a true cuando se teclee en el buscador.
        /// </summary>
        [Browsable(false)]
        public bool _AbrirConTeclaF4 { get; set; } = true;

        /// <summary>
        /// Handlers can set tlOk to false to cancel the opening. This event is raised after
        /// _Click_Before_Extended and sees the value it left. _Click_After receives whether the
        /// form was accepted and is raised on cancel too.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlAceptar);
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_Before_Extended_Handler(object sender, ref bool tlOk);
        public event _Click_Before_Extended_Handler _Click_Before_Extended;

        public btBrowser()
        {
            // _PopulateBrowser runs at construction only when @global.EW_GLOBAL._EsEjecutable is
            // true, whereas _Refresh calls it unconditionally.
            if (@global.EW_GLOBAL._EsEjecutable)
            {
                _PopulateBrowser();
            }

            // Turns off shared styling and shows a borderless flat button with the search icon and
            // no text, with the click wired to open the picker.
            _PropiedadesDeEstilos._AplicarEstilos = false;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Image = global::brinoria.images.Properties.Resources.search_16;
            Text = "";
            Click += btBrowser_Click;
        }

        protected internal virtual void _PopulateBrowser()
        {
        }

        //metodo para acceder a todas propiedades
        public void _Clonar(btBrowser tbtBrowserClon)
        {
            // Walks every public instance property, including those inherited from the button base
            // classes, and copies the writable ones to the clone.
            foreach (PropertyInfo prop in typeof(btBrowser).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty))
            {
                if (prop.CanWrite)
                {
                    string xx = prop.Name;
                    // These three are skipped and keep the clone's own values.
                    if (xx != "WindowTarget" && xx != "_PropiedadesDeEstilos" && xx != "_OpcionConfiguracion")
                    {
                        if (xx == "_DatatablePersonalizado")
                        {
                            // The custom table is the one property deep-copied with
                            // DataTable.Copy, so the clone can change its rows without touching
                            // this button's table. Both the get and set events fire here.
                            if (_DatatablePersonalizado == null)
                            {
                                tbtBrowserClon._DatatablePersonalizado = null;
                            }
                            else
                            {
                                tbtBrowserClon._DatatablePersonalizado = _DatatablePersonalizado.Copy();
                            }
                        }
                        else
                        {
                            // All other values go through the clone's setters. Reference values
                            // such as the dictionaries end up shared, and setter side effects run
                            // on the clone: _Documento calls _Documento_Set and
                            // _ValoresPreseleccionados may start a preselection.
                            prop.SetValue(tbtBrowserClon, prop.GetValue(this, null), null);
                        }
                    }
                }
            }
        }

        public void btBrowser_Click(object sender, EventArgs e)
        {
            // Clears the previous single and multiple results so that a cancelled opening leaves
            // nothing stale, and the form opens with no preselected codes.
            _Codigo = "";
            _Codigo_List = null;
            _Mostrar_Browser();
        }

        private void raiseClickBeforeExtended(ref bool tlOk)
        {
            // The delegate is copied to a local first, so it cannot become null between the check
            // and the call if a handler unsubscribes meanwhile.
            _Click_Before_Extended_Handler temp = _Click_Before_Extended;
            if (temp != null)
            {
                temp(this, ref tlOk);
            }
        }

        /// <summary>
        /// lnHandleParentForm is a native window handle; -1 means none, and the form is then shown
        /// without reparenting.
        /// </summary>
        public void _Mostrar_Browser(long lnHandleParentForm = -1)
        {
            // tlok starts true and both before-events may clear it. The extended one runs first,
            // and the plain one receives its result and can still change it.
            bool tlok = true;
            raiseClickBeforeExtended(ref tlok);

            //Test if an event to check the parameters before opening is created
            if (_Click_Before != null)
            {
                _Click_Before(ref tlok);
            }

            if (tlok)
            {
                // The form is disposed only after both capture calls, because they read its
                // selection and extension lists.
                using (Browser frmBrowser = new Browser())
                {
                    Configurar_browser(frmBrowser);

                    if (lnHandleParentForm != -1)
                    {
                        // Makes the given native window the parent of the dialog window before it
                        // is shown.
                        NETVFP.SetParent(frmBrowser.Handle, (IntPtr)lnHandleParentForm);
                    }

                    frmBrowser._ShowDialog();
                    // Only DialogResult.OK counts as accepted; closing the form any other way is
                    // treated as cancel.
                    bool tlAceptar = (frmBrowser.DialogResult == DialogResult.OK);

                    _Capturar_Seleccion_Browser(frmBrowser, tlAceptar);

                    CapturarSeleccionExtensiones(frmBrowser, tlAceptar);
                }
            }
        }

        /// <summary>
        /// Copies each extension's return values into _ReturnValuesList; when two extensions return
        /// the same key, the later one wins. It merges whether the form was accepted or cancelled.
        /// </summary>
        private void CapturarSeleccionExtensiones(Browser toFormBrowser, bool tlAceptar)
        {
            if (toFormBrowser._BrowserUI._Extensiones == null) return;

            foreach (var extensionData in toFormBrowser._BrowserUI._Extensiones)
            {
                foreach (var valuesList in extensionData.Value._ReturnValuesList)
                {
                    if (_ReturnValuesList.ContainsKey(valuesList.Key))
                    {
                        _ReturnValuesList[valuesList.Key] = valuesList.Value;
                    }
                    else
                    {
                        _ReturnValuesList.Add(valuesList.Key, valuesList.Value);
                    }
                }
            }
        }

        private void _Capturar_Seleccion_Browser(Browser toFormBrowser, bool tlAceptar)
        {
            // On cancel nothing is read from the form, and only _Click_After is raised.
            if (tlAceptar)
            {
                if (_Seleccion_Multiple)
                {
                    _Codigo_List = toFormBrowser._Codigo_List;
                    _lTodoSeleccionado = toFormBrowser._Todo_Seleccionado;
                    _cMinimo = toFormBrowser._Minimo;
                    _cMaximo = toFormBrowser._Maximo;
                }
                else
                {
                    // The form's _Codigo dictionary decides the result. With zero entries a
                    // warning is shown and _Codigo stays "". With one entry its value is stored as
                    // text. With two or more, as with a composite key, the whole dictionary goes
                    // to _CodigosDiccionario.
                    if (toFormBrowser._Codigo.Count <= 1)
                    {
                        if (toFormBrowser._Codigo.Count == 0)
                        {
                            functions.FUNCTIONS._MessageBox("No se ha seleccionado ningún registro.", "Resultado del browser", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // The single value is looked up under the form's _Clave in upper case;
                            // for _Clave "codigo" the entry must be keyed "CODIGO".
                            _cCodigo = toFormBrowser._Codigo[toFormBrowser._Clave.ToUpper()].ToString();
                        }
                    }
                    else
                    {
                        //datos multiples
                        _oCodigosDiccionario = toFormBrowser._Codigo;
                    }
                }
            }
            // Raised after every opening, accepted or not, once the result fields have been
            // updated.
            if (_Click_After != null)
                _Click_After(tlAceptar);
        }

        private void frmBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool tlAceptar = false;
            Browser frmBrowser = (Browser)sender;
            tlAceptar = (frmBrowser.DialogResult == DialogResult.OK);

            _Capturar_Seleccion_Browser(frmBrowser, tlAceptar);
        }

        /// <summary>
        /// Realiza la configuración de un browser.
        /// </summary>
        /// <param name="browser">Instancia de un Browser</param>
        /// <returns>Devuelve una instancia del tipo Browser configurada a partir de los datos de un botón browser (o derivado).</returns>
        private Browser Configurar_browser(Browser browser)
        {
            // Document buttons also pass their document type; all other settings are copied the
            // same way for every button.
            if (this is btBrowDocuments td)
            {
                browser._TipoDocumento = td._TipoDocumento;
            }

            browser._GuardarBrowserExtPos_Alternativo = _GuardarBrowserExtPos_Alternativo;

            browser.NombreMantenimiento = NombreMantenimiento;
            browser._Titulo = _cTitulo;
            browser._Campo_Predet = _cCampo_Predet;
            browser._Campos = _cCampos;
            browser._Campos_No_Visibles = _cCampos_No_Visibles;
            browser._Clave = _cClave;
            browser._ClavePrimaria = _cClavePrimaria;
            browser._Condicion = _cCondicion;
            browser._DataBase = _cDataBase;
            browser._Tabla = _cTabla;
            browser._Titulos_Campos = _cTitulos_Campos;
            browser._Campo_Imagen = _cCampo_Imagen;
            browser._FiltrosComboBox = _FiltrosComboBox;
            browser._Seleccion_Multiple = _Seleccion_Multiple;
            browser._Codigo_List = _cCodigo_List;
            browser._GroupBy = _GroupBy;
            browser._OrderBy = _OrderBy;
            browser._Documento = _Documento;
            browser._UsarExtensiones = _UsarExtensiones;

            // Reads the field directly, so the get event does not fire here; when no custom table
            // is set, the form keeps its own.
            if (ldtDatatablePersonalizado != null)
            {
                browser._DatatablePersonalizado = ldtDatatablePersonalizado;
            }

            browser._ConsultaPersonalizada = _ConsultaPersonalizada;

            browser._CampoCondicionAutomatica = _CampoCondicionAutomatica;
            // With the flag on and text "activo = 1", the form receives "activo = 1"; with the
            // flag off or blank text it gets "". Both are cleared right after, so the next opening
            // has no automatic condition unless they are set again.
            browser._CondicionAutomatica = _CondicionAutomaticaActiva && !string.IsNullOrWhiteSpace(_CondicionAutomatica) ? _CondicionAutomatica : "";
            _CondicionAutomatica = string.Empty;
            _CondicionAutomaticaActiva = false;

            // The image and multi-line dictionaries are handed over by reference, so the form and
            // this button share them.
            browser._ListImagesFields = _ListImagesFields;
            browser._ColumnsImageField = _ColumnsImageField;
            browser._TipoFormulario = _TiposFormulario.Normal;

            browser._ColumnasMultiLine = _ColumnasMultiLine;

            // Returns the same instance it was given; callers here ignore the return value and use
            // their own reference.
            return browser;
        }

        /// <summary>
        /// Configura el browser y lo abre para marcar los registros además de recuperar los codigos que se deberán marcar.
        /// </summary>
        private void _PreseleccionarListaValores()
        {
            // Runs only for a non-empty list. The form is configured but never shown, so this only
            // builds the selection and marks rows.
            if (_lisValoresPreseleccionados != null && _lisValoresPreseleccionados.Count > 0)
            {
                using (Browser ltmpBrowser = new Browser())
                {
                    Configurar_browser(ltmpBrowser);
                    int lnClaveIndex = 0;
                    string lcCodigo = string.Empty;

                    // Rows are marked only for a multi-select button with a custom table;
                    // otherwise just the form's result fields below are copied back.
                    if (_Seleccion_Multiple && ltmpBrowser._DatatablePersonalizado != null)
                    {
                        //añadir columna
                        if (!ltmpBrowser._DatatablePersonalizado.Columns.Contains("selected"))
                        {
                            // Adds a boolean "selected" column as the first column when the table
                            // lacks one.
                            var dCol = new DataColumn("selected", typeof(bool));
                            ltmpBrowser._DatatablePersonalizado.Columns.Add(dCol);
                            dCol.SetOrdinal(0);
                        }

                        // The key column is "codigo" when the table has it, otherwise the first
                        // name in _Clave.
                        if (_DatatablePersonalizado.Columns.Contains("codigo"))
                        {
                            lnClaveIndex = _DatatablePersonalizado.Columns.IndexOf("codigo");
                        }
                        else
                        {
                            var lcClave = _cClave.Split(',');
                            if (lcClave.Length > 0)
                                lcCodigo = lcClave[0];
                            lnClaveIndex = _DatatablePersonalizado.Columns.IndexOf(lcCodigo);
                        }

                        // Each code is used as both key and value; a code repeated in the list
                        // makes Dictionary.Add throw.
                        Dictionary<string, object> lista = new Dictionary<string, object>();
                        foreach (string item in _lisValoresPreseleccionados)
                        {
                            lista.Add(item, item);
                        }
                        ltmpBrowser._Codigo_List = lista;

                        // Every row is set to true or false, so earlier marks are overwritten. A
                        // key value "A01  " is trimmed to "A01" and is marked when "A01" is in the
                        // list.
                        foreach (DataRow fila in _DatatablePersonalizado.Rows)
                        {
                            if (_lisValoresPreseleccionados.Contains(Convert.ToString(fila[lnClaveIndex]).TrimEnd()))
                            {
                                fila["selected"] = true;
                            }
                            else
                            {
                                fila["selected"] = false;
                            }
                        }
                    }

                    //obtenemos todos los datos seleccionados
                    _Codigo_List = ltmpBrowser._Codigo_List;
                    // These values and _Codigo_List are taken from the form whether or not rows
                    // were marked above.
                    _lTodoSeleccionado = ltmpBrowser._Todo_Seleccionado;
                    _cMinimo = ltmpBrowser._Minimo;
                    _cMaximo = ltmpBrowser._Maximo;
                }

                // The list is emptied once used, so the same codes are not applied twice; this
                // clears the very list instance the caller assigned.
                _lisValoresPreseleccionados.Clear();
            }
        }

        public virtual void _Browser_Configurado(Browser browser)
        {
        }

        public void _Cambiar_Imagen(Image toNuevaImagen)
        {
            Image = toNuevaImagen;
        }

        /// <summary>
        /// Called by the _Documento setter right after the new document is stored; empty here, for
        /// subclasses to react.
        /// </summary>
        protected virtual void _Documento_Set()
        {
        }

        public delegate void DelegarOnDataTablePersonalizadoSet(EventArgBrowser e);
        public delegate void DelegarOnDataTablePersonalizadoGet(EventArgBrowser e);
        public event DelegarOnDataTablePersonalizadoSet _onDataTablePersonalizadoSet;
        public event DelegarOnDataTablePersonalizadoGet _onDataTablePersonalizadoGet;
        /// <summary>
        /// Event data for the custom table events; handlers swap the table by setting
        /// ValueDataTable, which the property then stores.
        /// </summary>
        public class EventArgBrowser : EventArgs
        {
            public object Sender { get; set; }
            public DataTable ValueDataTable { get; set; }

            public EventArgBrowser(object toSender, DataTable tdtValueDataTable)
            {
                Sender = toSender;
                ValueDataTable = tdtValueDataTable;
            }
        }

        /// <summary>
        /// Método para realizar acciones cuando se hubiesen realizado cambios desde fuera (por ejemplo desde un proceso externo)
        /// </summary>

        public virtual void _Refresh()
        {
            // Reruns the subclass population hook, without the executable check that the
            // constructor applies.
            _PopulateBrowser();
        }

        /// <summary>
        /// Método que controla si se va abrir el browser con la tecla F4
        /// </summary>
        /// <returns></returns>
        public bool _ValidarAbrirConTeclaF4()
        {
            // The flag is checked before the virtual test, so an override is never reached while
            // F4 opening is turned off.
            if (!_AbrirConTeclaF4)
            {
                return false;
            }

            return ValidarAbrirConTeclaF4();
        }

        /// <summary>
        /// Este método comprobará si se puede abrir el browser con tecla F4
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidarAbrirConTeclaF4()
        {
            bool encontrado = false;
            DataTable resultado = new DataTable();
            // Returns false without querying when F4 is off or _Clave is empty.
            if (_AbrirConTeclaF4 && !string.IsNullOrEmpty(_Clave))
            {
                // Becomes "*" only when both alias and default field are empty; the alias is
                // prefixed even when the field is empty.
                string campoPredeterminado = _Alias + _Campo_Predet;
                List<string> claves = _Clave.Split(',').ToList();
                // For _Alias "c." and _Clave "codigo,serie" this builds "c.codigo LIKE '%+%' OR
                // c.serie LIKE '%+%'", matching any key value that contains a plus sign.
                string lcField = string.Join(" OR ", claves.Select(clave => _Alias + clave + " LIKE '%+%'"));
                // True only when the query succeeds and returns no rows; a failed query or any
                // match gives false. _Condicion, when not blank, is ANDed on in parentheses.
                encontrado = DB.SQLExec("SELECT " + (string.IsNullOrEmpty(campoPredeterminado) ? "*" : campoPredeterminado) + " FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE (" + lcField + ")  " + (string.IsNullOrWhiteSpace(_Condicion) ? "" : "AND (" + _Condicion + ")") + " ", ref resultado, 0, false) && resultado.Rows.Count == 0;
            }

            // The result table is released on every path, including when no query ran.
            functions.FUNCTIONS._DisposeDatatable(resultado);
            return encontrado;
        }
    }
}
