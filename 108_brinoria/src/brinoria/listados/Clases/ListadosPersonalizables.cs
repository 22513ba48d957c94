 /*
  * Holds the definition of one custom report, chart or process: its title, screen key, class, menu
  * placement, signature, filters and options. It moves that definition between three forms: the
  * editable in-memory dictionaries, the curxmlform XML stored in the FORM column of LISTADOS, and
  * rows of that table in the common database or in an add-on database. Loading runs _LoadPantalla
  * → _LoadXML → _ObtenerFiltroXml/_ObtenerOpcionXml → _AddFiltro/_AddOpcion. Saving runs
  * _CrearListado → _CrearListadoDB, which reads _XML and so runs _GenerarXML over the same
  * dictionaries. _Exportar packs selected rows, add-on libraries and report files into a zip with
  * the .rep extension, and _Importar unpacks one and replays each record through the same load and
  * save path. Failures are not thrown to callers but written to _Error_Message, which several
  * methods read afterwards to decide success.
  */
 using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using brinoria.db;
using System.Data;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.listados.Forms;
using System.Xml;
using brinoria.@global;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.ewbase;
using System.Text.RegularExpressions;
using Sage.Zip;
using System.Web.Script.Serialization;
using System.IO;
using brinoria.reports;
using CallaBex.S50.Addons;
using brinoria.nortatro;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// One instance is one report being edited, loaded, saved or imported, and every load mutates
    /// its fields in place. Reusing an instance for a second report therefore keeps the earlier
    /// filters and options unless they are cleared first, as _Importar does. The component-model
    /// attributes (Category, DisplayName, Browsable, Editor, TypeConverter) describe how a property
    /// editor lists these members, and Browsable(false) hides the internal flags.
    /// </summary>
    public class ListadosPersonalizables
    {
        /// <summary>
        /// Name of the global variable whose boolean value _CheckAcceso reads to decide whether the
        /// custom reports add-on is active.
        /// </summary>
        public static string ADDON_VARNAME = "wl_PaMListadosS50";
        /// <summary>
        /// Subscription code passed to LICENCIAS._BajaSuscripcion; a cancelled subscription blocks
        /// the new, load and duplicate entry points.
        /// </summary>
        public static string ADDON_NAME = "ASF50PLUGLIST";
        
        /// <summary>
        /// Extension of the export package. _Exportar names the zip with it, and _Importar rejects
        /// any file whose extension differs, comparing case-sensitively.
        /// </summary>
        public static string IMPORT_EXPORT_EXT = ".rep";
        /// <summary>
        /// Namespace prefix with special handling. A report whose add-on starts with it and whose
        /// menu location is Addon is saved in that add-on's database. Filter and option names
        /// starting with it keep their letter case when read from XML.
        /// </summary>
        public static string ADDON_NAMESPACE = "gardenix";

        #region DESARROLLO PROPIEDADES

        [Category("Propiedades del listado"),
        DisplayName("Título"),
        Description("Indica el título del listado"),
        Browsable(true),
        DefaultValue("")]
        public string _Titulo
        {
            get
            {
                return _lTitulo;
            }
            set
            {
                // Marks the title as changed only when a non-blank title was already present and
                // the trimmed new one differs. Because the field starts as "Personalizado", the
                // first assignment of any other title already sets the flag. _CrearListadoDB reads
                // the flag after a successful save to rename the menu entries. A null value throws
                // on Trim.
                if(!string.IsNullOrWhiteSpace(_lTitulo) && _lTitulo != value.Trim())
                {
                    _llTituloChanged = true;
                }

                _lTitulo = value.Trim();
              
                // The first non-blank title assigned becomes the original and stays until
                // _CrearListadoDB resets it after a save. Example: from the default title, setting
                // "Ventas" gives flag true and original "Ventas"; setting "Compras" next leaves
                // the flag true and the original still "Ventas".
                if(!string.IsNullOrWhiteSpace(_lTitulo) && string.IsNullOrWhiteSpace(_lcTituloOriginal))
                {
                    _lcTituloOriginal = _lTitulo;
                }
         
            }
        }
        private string _lTitulo = "Personalizado";
        private string _lcTituloOriginal = "";
        private bool _llTituloChanged = false;

        [Category("Propiedades del listado"),
        DisplayName("Pantalla"),
        Description("Indica el nombre de la pantalla del listado"),
        Browsable(true),
        DefaultValue("")]
        public string _Pantalla
        {
            get
            {
                return _lPantalla;
            }
            set
            {
                _lPantalla = value.Trim();
            }
        }
        private string _lPantalla = "PERSONALIZABLE";
        /// <summary>
        /// Screen key of the row as stored in LISTADOS. Empty means the report has no stored row
        /// yet, so _CrearListadoDB inserts. Once it is set by _LoadPantalla, by _Importar or by a
        /// successful insert, saves become UPDATEs keyed by this value, even if _Pantalla has since
        /// been renamed.
        /// </summary>
        private string _lPantallaOriginal = "";

        [Category("Propiedades del listado"),
        DisplayName("Add-on"),
        Description("Indica el namespace del add-on que contendrá el listado"),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All)]
        public string _Addon
        {
            get
            {
                return _lAddon;
            }
            set
            {
                _lAddon = value.Trim();
            }
        }
        private string _lAddon = "";

        [Category("Propiedades del listado"),
        DisplayName("Clase"),
        Description("Indica la clase que contendrá el código fuente del listado"),
        Browsable(true),
        DefaultValue("")]
        public string _Clase
        {
            get
            {
                return _lClase;
            }
            set
            {
                _lClase = value.Trim();
            }
        }
        private string _lClase = "";

        [Category("Propiedades del listado"),
        DisplayName("Clase padre"),
        Description("Indica la clase padre del listado"),
        Browsable(true),
        DefaultValue("brinoria.listados.Clases.Listados"),
        ReadOnly(true),
        RefreshProperties(RefreshProperties.All)]
        public string _ClasePadre
        {
            get
            {
                // With no explicit parent class, the value is derived from _TipoInforme. A process
                // gets the Procesos base class, and any other type, charts included, gets the
                // Listados base class. _LoadPantalla and _Importar set an explicit value whenever
                // the stored clasepadre column is not blank.
                if (string.IsNullOrWhiteSpace(_lClasePadre) == true)
                {
                    if(_TipoInforme == TiposInformes.Procesos.ToString())
                    {
                        return "brinoria.listados.Clases.Procesos";
                    }
                    return "brinoria.listados.Clases.Listados";
                }
                else
                {
                    return _lClasePadre;
                }
            }
            set 
            {
                _lClasePadre = value.Trim();
            }
        }
        private string _lClasePadre = "";

        [Category("Propiedades del listado"),
        DisplayName("Aplicar IVA incluido"),
        Description("Indica si el listado debe presentar la opción de \"Presentar importes con o sin IVA Incluido\""),
        Browsable(true),
        DefaultValue(false)]
        public TiposIVA _AplicarIvaIncluido
        {
            get
            {
                return _lAplicatIvaIncluido;
            }
            set
            {
                _lAplicatIvaIncluido = value;
            }
        }
        /// <summary>
        /// Stored as its integer value in the SELIVA column and read back by casting that integer
        /// to TiposIVA.
        /// </summary>
        private TiposIVA _lAplicatIvaIncluido;

        [Category("Propiedades del listado"),
        DisplayName("Tipo de informe"),
        TypeConverter(typeof(cmb_TipoInforme)),
        Browsable(true),
        DefaultValue(""),
        Description("Indica el tipo de infome que esta generando (Listado, Gráfica o Proceso)"),
        RefreshProperties(RefreshProperties.All)]
        public string _TipoInforme
        {
            get
            {
                return _lTipoInforme;
            }
            set
            {
                _lTipoInforme = value.Trim();
            }
        }
        /// <summary>
        /// Holds the TiposInformes name as text; _GetTipo and _SetTipo translate it to and from the
        /// numeric TIPO column (1, 2 or 3).
        /// </summary>
        private string _lTipoInforme = TiposInformes.Listados.ToString();

        [Category("Propiedades del listado"),
        DisplayName("Menú de visualización"),
        Description("Indica el menú en el que se presentara el informe personalizado"),
        Browsable(false),
        DefaultValue(false),
        RefreshProperties(RefreshProperties.All)]
        public UbicacionEnMenu _UbicacionEnMenu
        {
            get
            {
                return _lUbicacionEnMenu;
            }

            set
            {
                _lUbicacionEnMenu = value;
            }
        }
        /// <summary>
        /// Written to PERSMODULO as the enum name and parsed back case-insensitively. Together with
        /// ADDON_NAMESPACE, the Addon value decides whether _CrearListado targets an add-on
        /// database.
        /// </summary>
        private UbicacionEnMenu _lUbicacionEnMenu;


        [Editor(typeof(Editor_ListadoMenuPersonalizable), typeof(UITypeEditor)),        
        Category("Propiedades del listado"),
        DisplayName("Menú de visualización"),
        Description("Indica la ubicación del informe dentro del menu seleccionado anteriormente."),
        Browsable(true),
        DefaultValue("(Gestión de submenús)"),
        RefreshProperties(RefreshProperties.All)]
        public string Menu
        {
            get
            {
                return _Menu;
            }

            set
            {
                _Menu = value;
            }
        }
        /// <summary>
        /// Starts as the translated "gestion_submenus" text and is reset to it after each
        /// successful _CrearListado.
        /// </summary>
        private string _Menu = brinoria.functions.Translate._This._Get("gestion_submenus", "(Gestión de submenús)");

        [Category("Propiedades del listado"),
        DisplayName("Firma del informe"),
        Description("Indica la firma/password de validación del informe"),
        Browsable(true),
        DefaultValue(""),
        PasswordPropertyText(true)]
        public string Firma
        {
            get
            {
                // _Firma always holds the encrypted text, and the getter decrypts it with the
                // license-derived key. An empty backing field reads as an empty string without
                // calling the cipher.
                if(!string.IsNullOrWhiteSpace(_Firma))
                {
                    return _oCifrado.DesencriptaSimetricaAES(_Firma, _cClaveCifrado);
                }
                return "";               
            }
            set
            {
                // Clearing first means a blank or whitespace value removes the signature; any
                // other value is trimmed and stored encrypted. Code inside the class that copies a
                // value from the database assigns _Firma directly, skipping this setter, because
                // that value is already ciphertext.
                _Firma = "";
                if(!string.IsNullOrWhiteSpace(value))
                {                  
                    _Firma = _oCifrado.EncriptaSimetricaAES(value.Trim(), _cClaveCifrado, "", true);                    
                }
            }
        }
        private string _Firma = "";

        /// <summary>
        /// Firma cifrada
        /// </summary>
        public static string _DesencriptaFirma(string tcPassword)
        {
            // A throwaway instance runs the constructor, which derives the same key as any other
            // instance for the current license. The ciphertext goes straight into the backing
            // field, and the decrypting getter returns the plain text.
            ListadosPersonalizables loPropiedades = new ListadosPersonalizables() { _Firma = tcPassword };
            return loPropiedades.Firma;
        }

        /// <summary>
        /// Firma cifrada
        /// </summary>
        public static string _EncriptaFirma(string tcPassword)
        {
            // Mirrors the Firma setter through a temporary instance, with two differences: the
            // value is encrypted without trimming, and an empty value is still passed to the
            // cipher.
            ListadosPersonalizables loPropiedades = new ListadosPersonalizables();            
            return loPropiedades._oCifrado.EncriptaSimetricaAES(tcPassword, loPropiedades._cClaveCifrado, "", true);
        }

        /// <summary>
        /// One shared cipher used with two separate keys: _cClaveCifrado for the report signature
        /// and _cClaveCifradoActua for the update password.
        /// </summary>
        private Criptografia _oCifrado = new Criptografia();
        private string _cClaveCifrado = "";
        private string _cClaveCifradoActua = "";

        /// <summary>
        /// Checksum stored with every save, computed from the screen key and the qualified class
        /// name. Example: add-on "Mod.Reports" and class "Ventas" give "Mod.Reports.Ventas". With a
        /// blank add-on only "Ventas" is used, without a leading dot.
        /// </summary>
        private string _Checksum
        {
            get
            {
                string _addon = _Addon;
                if (!string.IsNullOrWhiteSpace(_addon)) { _addon = _addon + "."; }
                _addon += _Clase;
                return Criptografia.GenerarChecksumOpciones(_Pantalla.ToString(), _addon);
            }
        }

        [Category("Propiedades del listado"),
        DisplayName("Tarea programada"),
        Description("Indica si el listado permite crear una tarea programada sobre si mismo"),
        Browsable(true),
        DefaultValue(false)]
        public bool CrearTareaProgramada
        {
            get
            {
                return _CrearTareaProgramada;
            }
            set
            {
                _CrearTareaProgramada = value;
            }
        }
        private bool _CrearTareaProgramada;

        [Category("Propiedades del listado"),
        DisplayName("Multiejercico"),
        Description("Indica si el listado puede recuperar datos de múltiples ejercicios."),
        Browsable(true),
        DefaultValue(false)]
        public bool EsMultiejercicio
        {
            get
            {
                return _EsMultiejercicio;
            }
            set
            {
                _EsMultiejercicio = value;
            }
        }
        private bool _EsMultiejercicio;

        /// <summary>
        /// Each read rebuilds the XML through _GenerarXML. That call reorders _AddOpciones, clears
        /// _AddOpcionesOrden and advances _OpcionesTop, so reading this getter changes the object's
        /// state.
        /// </summary>
        [Browsable(false)]
        public string _XML
        {
            get
            {
                return _GenerarXML();
            }
        }

        /// <summary>
        /// Set by _DuplicarListado before loading. With it set, _LoadPantalla takes the source
        /// class as parent class, and _CrearListadoDB skips reading the stored row, so the save
        /// becomes an insert. It is cleared after a successful insert.
        /// </summary>
        [Browsable(false)]
        public bool _Duplicado
        {
            get
            {
                return _lDuplicado;
            }
            set
            {
                _lDuplicado = value;
            }
        }
        private bool _lDuplicado = false;

        /// <summary>
        /// When true, _Importar overwrites an existing screen without asking the user.
        /// </summary>
        [Browsable(false)]
        public bool _ImportarAutomatico
        {
            get
            {
                return _lImportarAutomatico;
            }
            set
            {
                _lImportarAutomatico = value;
            }
        }
        private bool _lImportarAutomatico = false;

        /// <summary>
        /// When true and the stored row has a non-blank signature, _CrearListadoDB keeps the stored
        /// signature instead of the one in memory.
        /// </summary>
        [Browsable(false)]
        public bool _ActualizaListado
        {
            get
            {
                return _lActualizaListado;
            }
            set
            {
                _lActualizaListado = value;
            }
        }
        private bool _lActualizaListado = false;

        #endregion

        #region FORMULARIO
        /// <summary>
        /// Editor form bound to this instance. It is passed in by the second constructor, or
        /// created on demand by _NuevoListado, _CargarListado and _DuplicarListado.
        /// </summary>
        public brinoria.listados.Forms.FormListadoPersonalizable _FormListadoPersonalizable;
        /// <summary>
        /// Update settings, serialised as JSON into the [UPDATE] column. _LoadUpdate replaces this
        /// object, and _ObtenerJsonUpdate encrypts its password only while serialising.
        /// </summary>
        public ListadosPersonalizablesActualizacion _oListadoPersonalizableActualizacion;
        #endregion

        /// <summary>
        /// Error text for the last failure. Most methods overwrite it, _ObtenerOpcionXml and
        /// _Importar append to it, and none clears it on entry. _Exportar and _Importar report
        /// success only when it is blank, so text left by an earlier call makes them return false.
        /// </summary>
        [Browsable(false)]
        public string _Error_Message = "";

        #region MIEMBROS PÚBLICOS (CLASES - FILTROS - OPCIONES)

        /// <summary>
        /// Filters keyed by generated name (filter class plus an optional number, see
        /// _GetNextNumber), with the caption as value. _AddFiltrosPropiedades holds the matching
        /// PropiedadesEditablesFiltro under the same key. Both must stay in step, because
        /// _GenerarXML looks each key up in both.
        /// </summary>
        public Dictionary<string, object> _AddFiltros = new Dictionary<string, object>();
        public Dictionary<string, object> _AddFiltrosPropiedades = new Dictionary<string, object>();

        /// <summary>
        /// Options keyed by type name plus an optional number, such as "checkbox1". Each value is a
        /// one-entry dictionary: its key is the display caption and its value is the raw value
        /// passed to _AddOpcion. The editable properties live under the same key in
        /// _AddOpcionesPropiedades.
        /// </summary>
        public Dictionary<string, object> _AddOpciones = new Dictionary<string, object>();
        public Dictionary<string, object> _AddOpcionesPropiedades = new Dictionary<string, object>();
        /// <summary>
        /// Optional vertical order per option key. Only options added with a top, or added after
        /// one that had a top, get an entry. _OrdenarOpciones consumes and clears it when the XML
        /// is generated.
        /// </summary>
        public Dictionary<string, int> _AddOpcionesOrden = new Dictionary<string, int>();

        /// <summary>
        /// Maps each option type to its display name. The type keys are also the prefixes of option
        /// keys, which _GenerarXML recovers by keeping only the letters of a key. A new type
        /// therefore needs a letters-only name and matching cases in _AddOpcion, _GenerarXML and
        /// _ObtenerOpcionXml.
        /// </summary>
        public Dictionary<string, string> _DiccionarioOpciones = new Dictionary<string, string>()
        {
            {"button", "Botón"}, 
            {"radio", "Botón de selección"}, 
            {"checkbox", "Casilla de verificación"},
            {"combo", "Desplegable"},
            {"textbox", "Entrada de texto"},
            {"label", "Etiqueta"},
            {"fecha", "Selector de fecha"},            
            {"separador", "Separador"},            
            {"spinner", "Spinner"},            
            {"cmbdivisa", "Selector de divisa"},
            {"checkedlist", "Lista seleccionable"},
        };
        #endregion

        /// <summary>
        /// Running vertical position for option elements in the generated XML, starting at 410. The
        /// options frame and each label add 5, and every recognised option adds 10 more after it is
        /// written. It is never reset, so it carries over between XML generations of the same
        /// instance.
        /// </summary>
        int _OpcionesTop = 410;
        /// <summary>
        /// Left margin shared by all option elements; combos are written 10 further right.
        /// </summary>
        int _OpcionesLeft = 40;
        #region CONSTRUCTORES

        public ListadosPersonalizables()
        {   
            // The cipher keys must exist before any Firma access, so both constructors derive them
            // first.
            _InitCriptografia();
            _oListadoPersonalizableActualizacion = new ListadosPersonalizablesActualizacion();
        }

        public ListadosPersonalizables(FormListadoPersonalizable loFormListadoPersonalizable)
        {
            _FormListadoPersonalizable = loFormListadoPersonalizable;
            _InitCriptografia();
            _oListadoPersonalizableActualizacion = new ListadosPersonalizablesActualizacion();
        }

        private void _InitCriptografia()
        {
            string lcValue = brinoria.functions.FUNCTIONS._Codigo_Licencia().Trim();
            // Signature key: the trimmed license code is padded with '0' to at least ten
            // characters and cut to ten, a fixed suffix is added, and the first 16 characters of
            // its SHA1 text are kept. Example: code "AB12" becomes "AB12000000" before the suffix.
            // Different license codes therefore give different keys.
            _cClaveCifrado = brinoria.functions.FUNCTIONS._SHA1(lcValue.PadRight(10, '0').Substring(0, 10) + "#InfPers").Substring(0, 16);
            // Update-password key, derived the same way from a fixed text, so it does not depend
            // on the license.
            _cClaveCifradoActua = brinoria.functions.FUNCTIONS._SHA1("#UPDATE_KEY_PLACEHOLDER#").Substring(0, 16);
        }

        #endregion

        #region METODOS VISUAL

        #region FILTROS

        /// <summary>
        /// Adds a filter and re-sorts all filters by weight. Adding "cliente" when "cliente" and
        /// "cliente1" already exist stores it as "cliente2". The caption goes both into _AddFiltros
        /// and into the property object, whose non-blank Titulo takes precedence in _GenerarXML.
        /// Always returns true.
        /// </summary>
        public bool _AddFiltro(string tcFiltro, string tcCaption, bool tlIntervalo = true, string tcDesde = "", string tcHasta = "")
        {
            string _tcFiltro = tcFiltro + _GetNextNumber(tcFiltro, _AddFiltros);

            PropiedadesEditables loPropiedad = null;

            loPropiedad = new PropiedadesEditablesFiltro(tcCaption, tlIntervalo, tcDesde, tcHasta);

            this._AddFiltrosPropiedades.Add(_tcFiltro, loPropiedad);
            this._AddFiltros.Add(_tcFiltro, tcCaption);

            _ReordenarFiltrosSegunPeso();            

            return true;
        }

        /// <summary>
        /// Orders filters by the peso column of the FILTROS table. The class looked up is the key
        /// with digits and hyphens removed, so "cliente2" is looked up as "cliente", while a custom
        /// key such as "txtpersonalizado|Zona" is looked up whole. Classes without a row, or with a
        /// blank weight, get 9000.
        /// </summary>
        private void _ReordenarFiltrosSegunPeso()
        {
            if (_AddFiltros.Count <= 1)
            {
                return;
            }

            int _peso = 0;
            DataTable _dt = _GetDBFiltros();
            DataRow[] _dr;
            Dictionary<int, object> _dic = new Dictionary<int, object>();

            Dictionary<string, object> loDictionaryOrdenado = new Dictionary<string, object>();
            string _clase = "";
            foreach (KeyValuePair<string, object> _where in _AddFiltros)
            {
                _clase = Regex.Replace(_where.Key, "[\\d-]", string.Empty);

                _dr = _dt.Select("clase = '" + _clase.Replace("'", "''") + "'");
                if (_dr != null && _dr.Count() > 0 && _dr[0]["peso"].ToString() != "")
                {
                    _peso = Convert.ToInt32(_dr[0]["peso"].ToString());
                }
                else
                {
                    _peso = 9000;
                }
          
                // Weights serve as dictionary keys and must be unique, so a collision moves to the
                // next free number. Example: two filters of weight 10 and one of weight 11 become
                // 10, 11 and 12, in the order they were visited.
                if (_dic.Count>0 && _dic.ContainsKey(_peso))
                {
                    while (_dic.ContainsKey(_peso))
                    {
                        _peso++;
                    }
                }
                _dic[_peso] = _where;
            }

            // Rebuilding _AddFiltros in weight order is what gives the XML, and so the form, its
            // filter order. _AddFiltrosPropiedades is left untouched because it is only read by
            // key.
            SortedDictionary<int, object> _mySortedDictionary = new SortedDictionary<int, object>(_dic);

            if (_mySortedDictionary != null && _mySortedDictionary.Count > 0)
            {
                this._AddFiltros.Clear();

                foreach (KeyValuePair<int, Object> _sortedPair in _mySortedDictionary)
                {
                    var myrecord = (KeyValuePair<string, object>)_sortedPair.Value;
                    this._AddFiltros.Add(myrecord.Key, myrecord.Value);
                }
            }           
        }

        #endregion

        /// <summary>
        /// Removes a checkbox option whose property title equals the caption and whose key starts
        /// with the given type. Only PropiedadesEditablesCheckbox entries are considered, and when
        /// several match, the last one visited is removed. The key is removed from all three option
        /// dictionaries so they stay aligned. Returns false when nothing matched.
        /// </summary>
        public bool _RemoveOpcion(string tcTipo, string tcCaption) 
        {
            string lcKey = string.Empty;
            
            foreach (KeyValuePair<string, object> pair in this._AddOpcionesPropiedades) 
            {
                if (pair.Key.StartsWith(tcTipo) && pair.Value.GetType().Name == "PropiedadesEditablesCheckbox" && ((PropiedadesEditablesCheckbox)pair.Value).Titulo == tcCaption) 
                {
                    lcKey = pair.Key;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcKey)) 
            {
                if (_AddOpciones.ContainsKey(lcKey)) 
                {
                    _AddOpciones.Remove(lcKey);
                }
                
                if (_AddOpcionesPropiedades.ContainsKey(lcKey)) 
                {
                    _AddOpcionesPropiedades.Remove(lcKey);
                }

                if (_AddOpcionesOrden.ContainsKey(lcKey))
                {
                    _AddOpcionesOrden.Remove(lcKey);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds an option and returns its generated key. toOpciones depends on the type: a date for
        /// "fecha" (null means today), a boolean-convertible value for "checkbox", a
        /// BindingList&lt;string&gt; for "combo" and "radio", text for "textbox" and "button", an
        /// int height for "checkedlist", and a Dictionary&lt;string, string&gt; with fixed keys for
        /// "spinner" and "cmbdivisa".
        /// </summary>
        public string _AddOpcion(string tcTipo, 
            string tcCaption, 
            object toOpciones = null, 
            int tnTop = 0)
        {                            
            // The key suffix and the caption suffix come from the same lookup on the same state.
            // So the second checkbox gets key "checkbox1" and caption suffix " 1".
            string _tcTipo = tcTipo + _GetNextNumber(tcTipo, this._AddOpciones);

            string lcCaptionNumber = _GetNextNumber(tcTipo, this._AddOpciones);
            if(!string.IsNullOrWhiteSpace(lcCaptionNumber))
            {
                lcCaptionNumber = " " + lcCaptionNumber;
            }

            PropiedadesEditables loPropiedad = null;
            // For most types the caller's caption goes into the property object, and tcCaption is
            // then replaced with the type's display name, so the caption stored in _AddOpciones
            // is, for example, "Casilla de verificación 1". "fecha", "combo" and "radio" keep the
            // caller's caption. An unknown type leaves loPropiedad null but is still stored.
            switch (tcTipo)
            {
                case "separador":
                        loPropiedad = new PropiedadesEditablesSeparador(tcCaption);
                        tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                        break;
                case "label":
                        loPropiedad = new PropiedadesEditablesLabel(tcCaption);
                        tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                        break;
                case "fecha":
                        loPropiedad = new PropiedadesEditablesFecha();
                        if (toOpciones != null) 
                        {
                            ((PropiedadesEditablesFecha)loPropiedad).Valor = PropiedadesEditablesFecha.TiposValores.Especifica;
                            ((PropiedadesEditablesFecha)loPropiedad).Fecha = Convert.ToDateTime(toOpciones);
                        } 
                        else
                        {
                            ((PropiedadesEditablesFecha)loPropiedad).Valor = PropiedadesEditablesFecha.TiposValores.Hoy;
                        }                        
                        break;
                case "checkbox":
                        // Convert.ToBoolean returns false for null, so a checkbox without a value
                        // starts unchecked.
                        loPropiedad = new PropiedadesEditablesCheckbox(tcCaption, Convert.ToBoolean(toOpciones));
                        tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                        break;
                case "combo":
                        loPropiedad = new PropiedadesEditablesCombo();
                        if(toOpciones != null) 
                        {
                            ((PropiedadesEditablesCombo)loPropiedad)._ListaOpciones = (BindingList<string>)toOpciones;
                        }                         
                        break;
                case "radio":
                        loPropiedad = new PropiedadesEditablesRadio();
                        if (toOpciones != null) 
                        {
                            ((PropiedadesEditablesRadio)loPropiedad)._ListaOpciones = (BindingList<string>)toOpciones;
                        }
                        break;
                case "textbox":
                        loPropiedad = new PropiedadesEditablesTextBox(tcCaption);
                        if (toOpciones != null) 
                        {
                            ((PropiedadesEditablesTextBox)loPropiedad).Valor = Convert.ToString(toOpciones);
                        }
                        tcCaption = _DiccionarioOpciones[tcTipo].ToString();                        
                        break;
                case "spinner":
                        {
                            loPropiedad = new PropiedadesEditablesSpinner(tcCaption);
                            // The dictionary must contain mascara, valor, maximo, minimo and
                            // decimales, and mascara has to be a TiposMascaras name or Enum.Parse
                            // throws. _ObtenerOpcionXml builds exactly this shape from the spinner
                            // element.
                            if (toOpciones != null)
                            {
                                ((PropiedadesEditablesSpinner)loPropiedad).Mascara = (PropiedadesEditablesSpinner.TiposMascaras) Enum.Parse( typeof(PropiedadesEditablesSpinner.TiposMascaras),((Dictionary<string, string>)toOpciones)["mascara"] );
                                ((PropiedadesEditablesSpinner)loPropiedad).Valor = ((Dictionary<string, string>)toOpciones)["valor"];
                                ((PropiedadesEditablesSpinner)loPropiedad).Maximo = ((Dictionary<string, string>)toOpciones)["maximo"];
                                ((PropiedadesEditablesSpinner)loPropiedad).Minimo = ((Dictionary<string, string>)toOpciones)["minimo"];
                                ((PropiedadesEditablesSpinner)loPropiedad).Decimales = ((Dictionary<string, string>)toOpciones)["decimales"];
                            }
                            tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                            break;
                        }
                case "cmbdivisa":
                        {
                            loPropiedad = new PropiedadesEditablesCmbDivisa(tcCaption);
                            // Needs "divisavisible" holding a DivisaVisible name and "etiqueta"
                            // holding the label text.
                            if (toOpciones != null)
                            {
                                ((PropiedadesEditablesCmbDivisa)loPropiedad).VisibilidadControl = 
                                    (PropiedadesEditablesCmbDivisa.DivisaVisible)Enum.Parse(typeof(PropiedadesEditablesCmbDivisa.DivisaVisible), ((Dictionary<string, string>)toOpciones)["divisavisible"]);

                                ((PropiedadesEditablesCmbDivisa)loPropiedad).Etiqueta = ((Dictionary<string, string>)toOpciones)["etiqueta"];
                            }
                            tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                            break;
                        }
                case "button":
                        {
                            // Only a button whose caption is still the default display name gets
                            // numbered. So the second default button shows "Botón 1", while custom
                            // captions stay as given.
                            if (tcCaption == _DiccionarioOpciones[tcTipo].ToString())
                            {
                                tcCaption += lcCaptionNumber; 
                            }

                            loPropiedad = new PropiedadesEditablesButton(tcCaption);
                            if (toOpciones != null)
                            {
                                ((PropiedadesEditablesButton)loPropiedad).Valor = Convert.ToString(toOpciones);
                            }
                            tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                            break;
                        }
                case "checkedlist":
                        loPropiedad = new PropiedadesEditablesCheckedList(tcCaption);
                        tcCaption = _DiccionarioOpciones[tcTipo].ToString();
                        // The integer becomes the list height, which _GenerarXML writes as the
                        // element height.
                        if (toOpciones != null)
                        {
                            ((PropiedadesEditablesCheckedList)loPropiedad).Altura = Convert.ToInt32(toOpciones);
                        }
                        break;                
            }
            Dictionary<string, object> _Opciones = new Dictionary<string,object>();
            // The one-entry inner dictionary pairs the display caption with the raw value.
            // _GenerarXML reads its single key as the fallback caption and its value as the
            // fallback value.
            _Opciones.Add(tcCaption + lcCaptionNumber, toOpciones);
            
            this._AddOpciones.Add(_tcTipo, _Opciones);
            this._AddOpcionesPropiedades.Add(_tcTipo, loPropiedad);

            // Order entries start with the first option added with a positive top. From then on,
            // options without a top get the current maximum plus one. Example: tops 0, 120, 0
            // produce no entry, 120 and 121, and _OrdenarOpciones places the first option after
            // both.
            if(tnTop>0 || this._AddOpcionesOrden.Count>0)
            {
                this._AddOpcionesOrden.Add(_tcTipo, tnTop > 0 ? tnTop : this._AddOpcionesOrden.Values.Max() + 1);
            }                        
            
            return _tcTipo;
        }
                
        /// <summary>
        /// Returns "" when the base name is free, otherwise the smallest number from 1 whose name
        /// is free. Example: with "label" and "label2" present it returns "1", so gaps left by
        /// removals are reused.
        /// </summary>
        private string _GetNextNumber(string tcTipo, Dictionary<string, object> toDictionary)
        {
            if (toDictionary.ContainsKey(tcTipo))
            {
                for (int i = 1; i < int.MaxValue; i++)
                {
                    if (!toDictionary.ContainsKey(tcTipo + i.ToString()))
                    {
                        return i.ToString();
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Both checks must pass. The first one that fails writes its message to _Error_Message,
        /// and the entry points then return false without opening a form.
        /// </summary>
        private bool _CheckAcceso()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable(ADDON_VARNAME)))
            {
                _Error_Message = "Para poder utilizar esta opción debe activar el add-on de \"Informes personalizables\".";
                return false;
            }

            if (LICENCIAS._BajaSuscripcion(ADDON_NAME))
            {
                _Error_Message = "El add-on de \"Informes personalizables\" está de baja para esta licencia.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts a new report. The screen key comes from the argument or the current _Pantalla and
        /// is made unique, which can also suffix the title. With tlShowForm false no form is
        /// created or shown. If no free key is found, the current key is kept and the method still
        /// returns true.
        /// </summary>
        public bool _NuevoListado(string tcPantalla = "", bool tlShowForm = true)
        {
            if (_CheckAcceso())
            {
                if(tlShowForm && _FormListadoPersonalizable == null)
                {
                     _FormListadoPersonalizable = new brinoria.listados.Forms.FormListadoPersonalizable(this);
                }

                string lcPantalla = !string.IsNullOrWhiteSpace(tcPantalla) ? tcPantalla : _Pantalla;

                if (_GetNextPantalla(ref lcPantalla))
                {
                    _Pantalla = lcPantalla;
                }
                
                if(tlShowForm)
                {
                    _FormListadoPersonalizable._ShowDialog();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads an existing screen into this instance and shows the editor modally. Returns false
        /// when access is denied or loading fails, with the reason in _Error_Message.
        /// </summary>
        public bool _CargarListado(string tcPantalla)
        {
            if (_CheckAcceso())
            {
                if (_FormListadoPersonalizable == null)
                {
                    _FormListadoPersonalizable = new brinoria.listados.Forms.FormListadoPersonalizable(this);
                }

                if (_LoadPantalla(tcPantalla))
                {
                    _FormListadoPersonalizable._ShowDialog();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Duplicates a stored report. The flag is set before loading so _LoadPantalla treats the
        /// source as parent; then add-on and class are cleared and a free screen key is chosen. If
        /// no free key is found, the form is not shown and false is returned.
        /// </summary>
        public bool _DuplicarListado(string tcPantalla)
        {
            if (_CheckAcceso())
            {
                if (_FormListadoPersonalizable == null)
                {
                    _FormListadoPersonalizable = new brinoria.listados.Forms.FormListadoPersonalizable(this);
                }

                _Duplicado = true;

                if (_LoadPantalla(tcPantalla))
                {
                    _Addon = "";
                    _Clase = "";
                    if (_GetNextPantalla(ref tcPantalla))
                    {
                        _Pantalla = tcPantalla;
                        _FormListadoPersonalizable._ShowDialog();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds a screen key absent from the common LISTADOS table; on success it writes the key
        /// back through ref and updates _Titulo. Suffixes are built from the original key, not
        /// accumulated: if "VENTAS" is taken it tries "VENTAS1", then "VENTAS2", with titles "T 1",
        /// "T 2". After the original and suffixes 1 to 99 it gives up, leaving both values
        /// unchanged.
        /// </summary>
        private bool _GetNextPantalla(ref string tcPantalla)
        {
            string lcSQL = string.Empty;
            string _tcPantalla = tcPantalla.Trim();
            string _tcTitulo = _Titulo;
            bool llOK = false;
            int i = 1;
            DataTable _dt = new DataTable();

            while (!llOK)
            {
                DB.SQLExec("SELECT pantalla FROM " + DB.SQLDatabase("COMUNES", "LISTADOS") + " WHERE pantalla = " + DB.SQLString(_tcPantalla, 0, ' ', false), ref _dt);

                if (_dt.Rows.Count >= 1)
                {
                    _tcPantalla = tcPantalla + i.ToString();
                    _tcTitulo = _Titulo + " " + i.ToString();
                }
                else
                {
                    llOK = true;
                    tcPantalla = _tcPantalla;
                    _Titulo = _tcTitulo;
                }

                i++;
                if (i > 100)
                {
                    return false;
                }
            }        

            return true;
        }

        /// <summary>
        /// Devuelve un datatable con los registros encontrados en todos los AddOns y en los comunes
        /// que contengan informes personalizados.
        /// </summary>
        public bool _GetDBInformes(ref DataTable tdtResultados, string tcDataBase = "COMUNES")
        {
            AddonsController.Instance.Commands.GetDbInformesPersonalizables(ref tdtResultados, _GetDBInformesDB);

            if (tdtResultados.Columns.Count > 0)
            {
                tdtResultados.Merge(_GetDBInformesDB("COMUNES"));
            }
            else
            {
                tdtResultados = _GetDBInformesDB("COMUNES");
            }
            return tdtResultados != null && tdtResultados.Rows.Count > 0;
        }

        private DataTable _GetDBInformesDB(string tcDataBase = "COMUNES")
        {
            DataTable tdtResultados = new DataTable();
            // The database name comes back as a literal "addon" column, so each row carries its
            // source database; _Exportar uses it to query the report from the right place. Only
            // rows with PERS true are returned.
            DB.SQLExec("SELECT RTRIM(LTRIM(pantalla)) as pantalla, nombre, " + DB.SQLString(tcDataBase, 0, ' ', false) + " as addon " + " FROM " + DB.SQLDatabase(tcDataBase, "LISTADOS") + " WHERE pers = " + DB.SQLTrue(), ref tdtResultados);
            return tdtResultados;
        }

        #region GENERAR XML

        /// <summary>
        /// Devuelve un datatable con todos los filtros existentes para las clases indicadas
        /// </summary>
        public DataTable _GetDBFiltros(string tcClase = "")
        {
            DataTable tdtResultados = new DataTable();

            if (this._DBFiltros == null || !string.IsNullOrWhiteSpace(tcClase))
            {
                AddonsController.Instance.Commands.GetDbFiltrosPersonalizables(ref tdtResultados, tcClase, _GetDBFiltrosDB);

                if (tdtResultados.Columns.Count > 0)
                {
                    tdtResultados.Merge(_GetDBFiltrosDB(tcClase));
                }
                else
                {
                    tdtResultados = _GetDBFiltrosDB(tcClase);
                }

                if (tdtResultados != null && tdtResultados.Rows.Count > 0)
                {
                    if (string.IsNullOrWhiteSpace(tcClase))
                    {
                        this._DBFiltros = tdtResultados;
                    }
                    else
                    {
                        return tdtResultados;
                    }                    
                }
            }

            return this._DBFiltros;
        }

        /// <summary>
        /// The class comparison ignores case because both sides are lowered; rows come ordered by
        /// nombre and then peso.
        /// </summary>
        private DataTable _GetDBFiltrosDB(string tcClase = "", string tcDataBase = "COMUNES")
        {
            DataTable tdtResultados = new DataTable();
            string lcSQL = "SELECT * FROM " + DB.SQLDatabase(tcDataBase, "FILTROS");
                   
            if(!string.IsNullOrWhiteSpace(tcClase))
            {
                lcSQL += " WHERE LOWER(clase) = " + DB.SQLString(tcClase.ToLower(), 0, ' ', false);
            }

            lcSQL += " ORDER BY nombre, peso";

            DB.SQLExec(lcSQL, ref tdtResultados);

            return tdtResultados;
        }

        /// <summary>
        /// Cache of the unfiltered FILTROS result, shared by _ReordenarFiltrosSegunPeso and
        /// _GetDBFiltros; it stays null until a query returns rows.
        /// </summary>
        private DataTable _DBFiltros;

        /// <summary>
        /// Builds a one-row table shaped like a LISTADOS row from the current in-memory state. It
        /// has ID "0", a formatted NOMBRE plus the raw title as NOMBRE_REAL, and FORM set to
        /// freshly generated XML, so callers can treat the unsaved report like a stored row.
        /// </summary>
        public DataRow _GetPropiedadesListado()
        {
            DataTable _dtListado = new DataTable();
            _dtListado.Columns.Add("ID", typeof(string));
            _dtListado.Columns.Add("PANTALLA", typeof(string));
            _dtListado.Columns.Add("NOMBRE", typeof(string));
            _dtListado.Columns.Add("NOMBRE_REAL", typeof(string));
            _dtListado.Columns.Add("CLASE", typeof(string));
            _dtListado.Columns.Add("ADICIONAL", typeof(string));
            _dtListado.Columns.Add("FORM", typeof(string));
            _dtListado.Columns.Add("TIPO", typeof(int));
            _dtListado.Columns.Add("SELIVA", typeof(int));
            _dtListado.Columns.Add("PERS", typeof(bool));
            _dtListado.Columns.Add("PERSMODULO", typeof(string));
            _dtListado.Columns.Add("FIRMA", typeof(string));
            _dtListado.Columns.Add("TAREA", typeof(bool));
            _dtListado.Columns.Add("MULTIEJER", typeof(bool));
         
            object[] lsRow = { "0", _Pantalla, FUNCTIONS._FormatearStringEspecial(FUNCTIONS._Revisar_Descripcio(_Titulo)), _Titulo, _Clase, "", _XML, _GetTipo(), (int)_AplicarIvaIncluido,true, _UbicacionEnMenu.ToString(), _Firma, false, false };
            _dtListado.Rows.Add(lsRow);

            return _dtListado.Rows[0];
        }


        /// <summary>
        /// Maps the type name to the numeric TIPO column: processes 2, charts 3, and listings,
        /// blank or unknown names 1. _SetTipo is the inverse and maps any other number back to
        /// Listados.
        /// </summary>
        private int _GetTipo()
        {
            int lnTipo = 1;
            if (!string.IsNullOrWhiteSpace(_TipoInforme))
            {
                if (_TipoInforme == TiposInformes.Procesos.ToString())
                {
                    lnTipo = 2;
                }
                else if (_TipoInforme == TiposInformes.Gráficas.ToString())
                {
                    lnTipo = 3;
                }
                else
                {
                    lnTipo = 1;
                }
            }
            return lnTipo;
        }

        private void _SetTipo(int tnTipo)
        {
            switch (tnTipo)
            {
                case 2: _TipoInforme = TiposInformes.Procesos.ToString(); break;
                case 3: _TipoInforme = TiposInformes.Gráficas.ToString(); break;                
                default: _TipoInforme = TiposInformes.Listados.ToString(); break;       
            }
        }


        /// <summary>
        /// Rebuilds _AddOpciones in ascending order value, then appends the options without an
        /// order entry in their current order. Example: options fecha, checkbox, label1 with order
        /// {checkbox: 20, label1: 10} give label1, checkbox, fecha. The order map is then cleared,
        /// so later calls keep this order until new tops are added.
        /// </summary>
        private void _OrdenarOpciones()
        {
            if (this._AddOpcionesOrden.Count > 0)
            {
                Dictionary<string, object> lodDictionaryOrdenado = new Dictionary<string, object>();

                List<KeyValuePair<string, int>> pairs = this._AddOpcionesOrden.ToList();
                pairs.Sort((pair1, pair2) => pair1.Value.CompareTo(pair2.Value));

                foreach (KeyValuePair<string, int> item in pairs)
                {
                    if (this._AddOpciones.ContainsKey(item.Key))
                    {
                        lodDictionaryOrdenado.Add(item.Key, this._AddOpciones[item.Key]);                        
                    }
                }

                foreach (KeyValuePair<string, object> item in this._AddOpciones)
                {
                    if (!lodDictionaryOrdenado.ContainsKey(item.Key))
                    {
                        lodDictionaryOrdenado.Add(item.Key, item.Value);
                    }
                }

                this._AddOpciones = lodDictionaryOrdenado;
                this._AddOpcionesOrden.Clear();
            }           
        }

        /// <summary>
        /// Writes the XML in a fixed sequence: the header, then one element per filter in
        /// _AddFiltros order. If there are options, the options frame follows, then one element per
        /// option in the order left by _OrdenarOpciones, and finally the closing tag. Elements take
        /// their positions from fixed values and the running _OpcionesTop, not from the stored
        /// tops.
        /// </summary>
        private string _GenerarXML()
        {
            string _XmlGenerado = "";

            _XmlGenerado += _Cabecera();

            if (_AddFiltros.Count > 0)
            {
                foreach (string _Key in this._AddFiltros.Keys)
                {
                    PropiedadesEditablesFiltro _FiltroDatos = (PropiedadesEditablesFiltro)_AddFiltrosPropiedades[_Key];
                    
                    string _caption = this._AddFiltros[_Key].ToString();
                    
                    // A non-blank title in the filter properties wins over the caption stored in
                    // _AddFiltros.
                    if (!string.IsNullOrWhiteSpace(_FiltroDatos.Titulo))
                    {
                        _caption = _FiltroDatos.Titulo;
                    }

                    bool _interv = _FiltroDatos.Intervalo;
                    
                    // Only the exact keys "filtrofechas" and "filtro_fechas" produce the
                    // date-range element. A numbered duplicate such as "filtro_fechas1" contains
                    // no "|" and is written as a generic interval. Keys containing "|" are custom
                    // filters built by _ObtenerFiltroXml.
                    if (_Key == "filtrofechas" || _Key == "filtro_fechas")
                    {
                        _XmlGenerado += _FiltroFecha(_caption, _interv, _FiltroDatos.Desde, _FiltroDatos.Hasta);
                    }                    
                    else if (_Key.IndexOf("|") >= 0)
                    {
                        _XmlGenerado += _FiltroIntervaloPersonalizado(_caption, _Key.ToString(), _interv, _FiltroDatos.Desde, _FiltroDatos.Hasta);
                    }
                    else
                    {
                        _XmlGenerado += _FiltroIntervalo(_caption, _Key.ToString(), _interv, _FiltroDatos.Desde, _FiltroDatos.Hasta);
                    }
                }
            }


            if (_AddOpciones.Count > 0)
            {
                _OrdenarOpciones();

                string _tipo = "";
                bool _top = true;
                string _Caption = "";
                object _Valor = "";

                _XmlGenerado += _FiltroOpciones();
                foreach (string _Key in this._AddOpciones.Keys)
                {                    
                    Dictionary<string, object> _KeyDiccionario = (Dictionary<string, object>)this._AddOpciones[_Key];
                    // The fallback caption and value come from the one-entry inner dictionary.
                    // Label, date, checkbox and checked-list types replace the caption with the
                    // property title when that title is not blank.
                    _Caption = _KeyDiccionario.First().Key;
                    _Valor = _KeyDiccionario[_KeyDiccionario.First().Key];
                    
                    // The option type is the key with every non-letter removed: "checkbox12" gives
                    // "checkbox" and "cmbdivisa1" gives "cmbdivisa". Each known type then casts
                    // its property object, so the key prefix and the stored property type must
                    // match.
                    _tipo = new string(_Key.Where(c => Char.IsLetter(c)).ToArray());
                    _top = true;

                    switch (_tipo)
                    {
                        case "separador":
                            _Valor = PropiedadesEditablesSeparador._DEFAULTALTURA;                            
                            // A separator is written as a captionless label whose height is its
                            // Altura, or the default height when Altura is zero or negative.
                            if(((PropiedadesEditablesSeparador)_AddOpcionesPropiedades[_Key]).Altura > 0)
                            {
                                _Valor = ((PropiedadesEditablesSeparador)_AddOpcionesPropiedades[_Key]).Altura;
                            }
                            _XmlGenerado += _FiltroOpcionesLabel("", Convert.ToInt32(_Valor));
                            break;
                        case "label":
                            if (!string.IsNullOrWhiteSpace(((PropiedadesEditablesLabel)_AddOpcionesPropiedades[_Key]).Titulo))
                            {
                                _Caption = ((PropiedadesEditablesLabel)_AddOpcionesPropiedades[_Key]).Titulo;
                            }
                            _XmlGenerado += _FiltroOpcionesLabel(_Caption);                            
                            break;
                        case "fecha":
                            if (!string.IsNullOrWhiteSpace(((PropiedadesEditablesFecha)_AddOpcionesPropiedades[_Key]).Titulo))
                            {
                                _Caption = ((PropiedadesEditablesFecha)_AddOpcionesPropiedades[_Key]).Titulo;
                            }
                            _Valor = ((PropiedadesEditablesFecha)_AddOpcionesPropiedades[_Key]).Fecha;
                            _XmlGenerado += _FiltroOpcionesFecha(_Caption, (DateTime)_Valor);                            
                            break;
                        case "checkbox":
                            if (!string.IsNullOrWhiteSpace(((PropiedadesEditablesCheckbox)_AddOpcionesPropiedades[_Key]).Titulo))
                            {
                                _Caption = ((PropiedadesEditablesCheckbox)_AddOpcionesPropiedades[_Key]).Titulo;
                            }
                            _Valor = ((PropiedadesEditablesCheckbox)_AddOpcionesPropiedades[_Key]).Marcado;

                            _XmlGenerado += _FiltroOpcionesCheckbox(_Caption, Convert.ToBoolean(_Valor));                            
                            break;
                        case "combo":
                            // When the edited list is empty, the raw value stored by _AddOpcion is
                            // used instead, which is the list originally passed in.
                            if (((PropiedadesEditablesCombo)_AddOpcionesPropiedades[_Key])._ListaOpciones.Count > 0)
                            {
                                _Valor = ((PropiedadesEditablesCombo)_AddOpcionesPropiedades[_Key])._ListaOpciones;
                            }
                            _XmlGenerado += _FiltroOpcionesCombo(_Caption, (BindingList<string>)_Valor);                            
                            break;
                        case "radio":
                            if (((PropiedadesEditablesRadio)_AddOpcionesPropiedades[_Key])._ListaOpciones.Count > 0)
                            {
                                _Valor = ((PropiedadesEditablesRadio)_AddOpcionesPropiedades[_Key])._ListaOpciones;
                            }
                            _XmlGenerado += _FiltroOpcionesRadio(_Caption, (BindingList<string>)_Valor);                            
                            break;
                        case "textbox":
                            _Valor = ((PropiedadesEditablesTextBox)_AddOpcionesPropiedades[_Key]).Valor;
                            _XmlGenerado += _FiltroOpcionesTextBox(_Caption, _Valor.ToString());                            
                            break;
                        case "spinner":
                            _Valor = ((PropiedadesEditablesSpinner)_AddOpcionesPropiedades[_Key]).Valor;
                            string _Mascara =((PropiedadesEditablesSpinner)_AddOpcionesPropiedades[_Key]).Mascara.ToString();
                            object _Maximo = "";
                            object _Minimo = "";
                            object _Decimales = "";

                            // The limits and decimals are written only for the unmasked spinner.
                            // For any other mask they stay empty and only the mask name is
                            // written.
                            if (_Mascara.Trim().ToLower() == "sinmascara")
                            {
                                _Maximo = ((PropiedadesEditablesSpinner)_AddOpcionesPropiedades[_Key]).Maximo;
                                _Minimo = ((PropiedadesEditablesSpinner)_AddOpcionesPropiedades[_Key]).Minimo;
                                _Decimales = ((PropiedadesEditablesSpinner)_AddOpcionesPropiedades[_Key]).Decimales;
                            }

                            _XmlGenerado += _FiltroOpcionesSpinner(_Caption, _Valor.ToString(), _Mascara, _Maximo.ToString(), _Minimo.ToString(), _Decimales.ToString());
                            break;
                        case "cmbdivisa":
                            _Valor = ((PropiedadesEditablesCmbDivisa)_AddOpcionesPropiedades[_Key]).VisibilidadControl.ToString();
                            string _Etiqueta = ((PropiedadesEditablesCmbDivisa)_AddOpcionesPropiedades[_Key]).Etiqueta;

                            _XmlGenerado += _FiltroOpcionesCmbDivisa(_Caption, _Valor.ToString(), _Etiqueta);
                            break;
                        case "button":
                            _Valor = ((PropiedadesEditablesButton)_AddOpcionesPropiedades[_Key]).Valor;
                            _XmlGenerado += _FiltroOpcionesButton(_Caption, _Valor.ToString());
                            break;
                        case "checkedlist":
                            if (!string.IsNullOrWhiteSpace(((PropiedadesEditablesCheckedList)_AddOpcionesPropiedades[_Key]).Titulo))
                            {
                                _Caption = ((PropiedadesEditablesCheckedList)_AddOpcionesPropiedades[_Key]).Titulo;
                            }
                            _Valor = ((PropiedadesEditablesCheckedList)_AddOpcionesPropiedades[_Key]).Altura;
                            _XmlGenerado += _FiltroOpcionesCheckedList(_Caption, Convert.ToInt32(_Valor));
                            break;
                        default:
                            _top = false;
                            break;                                                            
                    }

                    // Every recognised option advances the position by 10 after it is written;
                    // with the 5 added inside the label writer, a label moves it by 15. Example:
                    // frame at 410, first checkbox at 415, next label at 425, following option at
                    // 440.
                    if(_top)
                    {
                        _OpcionesTop += 10;                        
                    }
                }
            }

            _XmlGenerado += _Pie();

            return _XmlGenerado;
        }


        private string _Cabecera()
        {
            // Root element and form header. The caption is the title after special formatting and
            // _ClearString, so it holds only ASCII letters, digits, underscores, hyphens and
            // carriage returns. The declared encoding is Windows-1252.
            string _cabecera = "<?xml version=\"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?>" + Environment.NewLine;
            _cabecera += "<VFPData>" + Environment.NewLine;
            _cabecera += "<curxmlform><objecte_base>Formulari</objecte_base><nom_objecte>Formulari</nom_objecte><height>520</height><width>520</width>" +
                "<caption>" + _ClearString(FUNCTIONS._FormatearStringEspecial(FUNCTIONS._Revisar_Descripcio(_Titulo))) + "</caption>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;
            return _cabecera;
        }

        private string _Pie()
        {
            // Closes the root element opened in _Cabecera.
            string _pie = "</VFPData>";
            return _pie;
        }


        /// <summary>
        /// Date-range filter with fixed control names. The caption defaults to "Fechas", and
        /// caption and values are XML-escaped. intervalo is written as lowercase "true" or "false",
        /// which _ObtenerFiltroXml reads back with Convert.ToBoolean.
        /// </summary>
        private string _FiltroFecha(string tcCaption = "", bool tlIntervalo = true, string tcDesde = "", string tcHasta = "")
        {
            string _codi_Filtro;

            _codi_Filtro = "<curxmlform><objecte_base>filtro_fechas</objecte_base><nom_objecte>filtro_fechas1</nom_objecte><top>70</top><left>21</left><height>48</height>" +
                "<width>483</width>" +
                "<caption>" + (!string.IsNullOrWhiteSpace(tcCaption) ? System.Security.SecurityElement.Escape(tcCaption) : "Fechas") + "</caption>" +
                "<nombre_filtro>filtro_fechas</nombre_filtro><desde>fechas1Desde</desde><hasta>fechas1Hasta</hasta>" +
                "<vdesde>" + System.Security.SecurityElement.Escape(tcDesde) + "</vdesde><vhasta>" + System.Security.SecurityElement.Escape(tcHasta) + "</vhasta>" +
                "<intervalo>" + tlIntervalo.ToString().ToLower() + "</intervalo><filtro_visible>true</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;
            
            return _codi_Filtro;
        }

        /// <summary>
        /// Generic interval filter. The filter name serves as the object name, the filter name and
        /// the prefix of both control names, so "cliente1" yields "cliente1Desde" and
        /// "cliente1Hasta". The caption and default values are escaped; the name is written as
        /// given.
        /// </summary>
        private string _FiltroIntervalo(string tcCaption, string tcNombre, bool tlIntervalo = true, string tcDesde = "", string tcHasta = "")
        {
            string _codi_Filtro;

            _codi_Filtro = "<curxmlform><objecte_base>filtro_intervalo</objecte_base>" +
                "<nom_objecte>" + tcNombre + "</nom_objecte><top>72</top><left>18</left>" +
                "<height>48</height><width>564</width><caption>" + System.Security.SecurityElement.Escape(tcCaption) + "</caption>" +
                "<nombre_filtro>" + tcNombre + "</nombre_filtro>" +
                "<desde>" + tcNombre + "Desde</desde><hasta>" + tcNombre + "Hasta</hasta>" +
                "<vdesde>" + System.Security.SecurityElement.Escape(tcDesde) + "</vdesde><vhasta>" + System.Security.SecurityElement.Escape(tcHasta) + "</vhasta>" +
                "<intervalo>" + tlIntervalo.ToString().ToLower() + "</intervalo><filtro_visible>true</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;
            
            return _codi_Filtro;
        }

        /// <summary>
        /// Writes a custom text filter whose key has the form "name|caption": the part before the
        /// bar is the filter name, and the letters after it prefix the written caption. Example:
        /// key "txtpersonalizado|Zona1" with caption "Zona cliente" writes filter
        /// "txtpersonalizado" with caption "Zona|Zona cliente", which _ObtenerFiltroXml splits back
        /// at the bar. Spaces and digits after the bar are dropped, so "Mi zona" becomes "Mizona".
        /// </summary>
        private string _FiltroIntervaloPersonalizado(string tcCaption, string tcItem, bool tlIntervalo = true, string tcDesde = "", string tcHasta = "")
        {                  
            //Se obtiene las letras del primer item
            string _letrasCaption = tcItem.ToString().Trim().Substring(tcItem.ToString().Trim().IndexOf("|") + 1);
            _letrasCaption = new string(_letrasCaption.Where(c => Char.IsLetter(c)).ToArray()); 

            //Se compone el caption con las partes del filtro
            _letrasCaption = _letrasCaption + "|" + tcCaption;

            // Se obtiene el nombre del filtro (parte anterior al separador)
            string _filtroItem = tcItem.ToString().Trim().Substring(0, tcItem.ToString().Trim().IndexOf("|"));
            
            return _FiltroIntervalo(_letrasCaption, _filtroItem, tlIntervalo, tcDesde, tcHasta); 
        }


        /// <summary>
        /// Container frame for the options, written at the current position before any option. It
        /// has no nombre_filtro, so _ObtenerOpcionXml ignores it when reading.
        /// </summary>
        private string _FiltroOpciones()
        {
            string _codi_Filtro = "<curxmlform><objecte_base>filtro_base</objecte_base>" +
                "<nom_objecte>filtro_opcion</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>156</height><width>484</width><caption>Opciones</caption>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;

            _OpcionesTop += 5;
          
            return _codi_Filtro;
        }
     
        /// <summary>
        /// Labels and separators share this element. Labels use the default height of 20, while
        /// separators pass their own.
        /// </summary>
        private string _FiltroOpcionesLabel(string tcCaption = "", int lnHeight = 20)
        {
            string _codi_Filtro;

            _codi_Filtro = "<curxmlform><objecte_base>lbletiqueta</objecte_base><nom_objecte>lbletiqueta1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>" + lnHeight.ToString() + "</height><width>100</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>lbletiqueta</nombre_filtro><intervalo>false</intervalo>" +
                "<filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>";

            _OpcionesTop += 5;
         
            return _codi_Filtro;
        }
    
        /// <summary>
        /// A combo is written as an option group whose caption lists the items separated by bars,
        /// plus a trailing "combo|" marker; vhasta counts the marker too. Example: items A and B
        /// give caption "A|B|combo|" and vhasta 3. _ObtenerOpcionXml splits that into three parts
        /// and uses the marker to rebuild a combo rather than a radio group.
        /// </summary>
        private string _FiltroOpcionesCombo(string tcCaption, BindingList<string> tlOpciones)
        {
            string _codi_Filtro = "";
            _codi_Filtro += "<curxmlform><objecte_base>ewt_optiongroup</objecte_base><nom_objecte>ewt_optiongroup1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + (_OpcionesLeft + 10).ToString() + "</left>" +
                "<height>30</height><width>330</width><caption>";
         
            
            foreach (string lcTipo in tlOpciones)
            {
                _codi_Filtro += lcTipo + "|";
            }
            _codi_Filtro += "combo|";

            _codi_Filtro += "</caption>" +
                "<nombre_filtro>opgopciones</nombre_filtro><desde>ewt_optiongroup1</desde>" +
                "<vdesde>1.000000</vdesde><vhasta>" + (tlOpciones.Count + 1).ToString() + "</vhasta>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;
          
            return _codi_Filtro;
        }

        /// <summary>
        /// The default state is written through NETVFP._ToString. When reading, only a value equal
        /// to ".t.", ignoring case, counts as checked.
        /// </summary>
        private string _FiltroOpcionesCheckbox(string tcCaption, bool tlDefault = false)
        {
            string _codi_Filtro;
         
            _codi_Filtro = "<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>30</height><width>330</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde>" +
                "<vdesde>" + NETVFP._ToString(tlDefault) + "</vdesde>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;

            return _codi_Filtro;
        }

        /// <summary>
        /// DateTime.MinValue is written as an empty value, which the reader turns into the current
        /// date. Any other date uses the current culture's default format.
        /// </summary>
        private string _FiltroOpcionesFecha(string tcCaption, DateTime tlDefault)
        {
            string _codi_Filtro;
         
            _codi_Filtro = "<curxmlform><objecte_base>ewt_date</objecte_base><nom_objecte>ewt_date1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>30</height><width>330</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>ewdate</nombre_filtro><desde>ewt_date1</desde>" +
                "<vdesde>" + (tlDefault != DateTime.MinValue ? tlDefault.ToString() : "") + "</vdesde>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>" + Environment.NewLine;
            
            return _codi_Filtro;
        }
       
        /// <summary>
        /// Same option-group element as the combo but without the marker, so vhasta equals the item
        /// count and the reader builds a radio group.
        /// </summary>
        private string _FiltroOpcionesRadio(string tcCaption, BindingList<string> tlOpciones)
        {
            string _codi_Filtro = "";

            _codi_Filtro += "<curxmlform><objecte_base>ewt_optiongroup</objecte_base><nom_objecte>ewt_optiongroup1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>30</height><width>330</width><caption>";
           
            foreach (string lcTipo in tlOpciones)
            {
                _codi_Filtro += lcTipo + "|";
            }

            _codi_Filtro += "</caption>" +
                "<nombre_filtro>opgopciones</nombre_filtro><desde>ewt_optiongroup1</desde>" +
                "<vdesde>1.000000</vdesde><vhasta>" + tlOpciones.Count.ToString() + "</vhasta>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>";
          
            return _codi_Filtro;
        }

        /// <summary>
        /// The text value travels in vdesde.
        /// </summary>
        private string _FiltroOpcionesTextBox(string tcCaption, string lcValue = "")
        {
            string _codi_Filtro;
         
            _codi_Filtro = "<curxmlform><objecte_base>txttextbox</objecte_base><nom_objecte>txttextbox1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>20</height><width>200</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>txttextbox</nombre_filtro>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible>" +
                "<vdesde>" + lcValue + "</vdesde><vhasta></vhasta>" +
                "<empresa/><mascara_n/>" +
                "</curxmlform>" + Environment.NewLine;

            return _codi_Filtro;
        }

        /// <summary>
        /// vdesde carries the value and vhasta the mask name, which the reader passes back as
        /// "mascara" for Enum.Parse. The sinmasc_* elements are always written, but stay empty
        /// unless the mask is the unmasked one.
        /// </summary>
        private string _FiltroOpcionesSpinner(string tcCaption, string lcValue = "", string lcTipo = "unidades", string lcSinMasc_Maximo = "", string lcSinMasc_Minimo = "", string lcSinMasc_Numdec = "")
        {
            string _codi_Filtro;

            _codi_Filtro = "<curxmlform><objecte_base>spnspinner</objecte_base><nom_objecte>spnspinner1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>20</height><width>100</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>spnspinner</nombre_filtro>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible>" +
                "<vdesde>" + lcValue + "</vdesde><vhasta>" + lcTipo + "</vhasta><desde>spnspinner1</desde>" +
                "<empresa/><mascara_n/>" +
                "<sinmasc_maximo>" + lcSinMasc_Maximo + "</sinmasc_maximo>" +
                "<sinmasc_minimo>" + lcSinMasc_Minimo + "</sinmasc_minimo>" +
                "<sinmasc_numdec>" + lcSinMasc_Numdec + "</sinmasc_numdec>" +
                "</curxmlform>" + Environment.NewLine;

            return _codi_Filtro;
        }

        /// <summary>
        /// Unlike the other option writers, this one emits indented lines. vdesde carries the
        /// DivisaVisible name and vhasta the label text.
        /// </summary>
        private string _FiltroOpcionesCmbDivisa(string tcCaption, string lcValue = "", string lcEtiqueta ="")
        {
            StringBuilder lcRetorno = new StringBuilder();
            string lcTab = "       ";
            lcRetorno.AppendLine("<curxmlform>");
            lcRetorno.AppendLine(lcTab + "<objecte_base>cmbdivisa</objecte_base>");
            lcRetorno.AppendLine(lcTab + "<nom_objecte>cmbdivisa1</nom_objecte>");
            lcRetorno.AppendLine(lcTab + "<top>" + _OpcionesTop.ToString() + "</top>");
            lcRetorno.AppendLine(lcTab + "<left>" + _OpcionesLeft.ToString() + "</left>");
            lcRetorno.AppendLine(lcTab + "<height>20</height>");
            lcRetorno.AppendLine(lcTab + "<width>180</width>");
            lcRetorno.AppendLine(lcTab + "<caption>" + tcCaption + "</caption>");
            lcRetorno.AppendLine(lcTab + "<nombre_filtro>cmbdivisa</nombre_filtro>");
            lcRetorno.AppendLine(lcTab + "<intervalo>false</intervalo>");
            lcRetorno.AppendLine(lcTab + "<filtro_visible>false</filtro_visible>");
            lcRetorno.AppendLine(lcTab + "<vdesde>" + lcValue + "</vdesde>");
            lcRetorno.AppendLine(lcTab + "<vhasta>" + lcEtiqueta + "</vhasta>");
            lcRetorno.AppendLine(lcTab + "<desde>cmbdivisa1</desde>");
            lcRetorno.AppendLine(lcTab + "<empresa/>");
            lcRetorno.AppendLine(lcTab + "<mascara_n/>");
            lcRetorno.AppendLine("</curxmlform>");

            return lcRetorno.ToString();
        }

        /// <summary>
        /// The button value travels in vdesde; the reader falls back to the button display name
        /// when it is blank.
        /// </summary>
        private string _FiltroOpcionesButton(string tcCaption, string lcValue = "")
        {
            string _codi_Filtro;

            _codi_Filtro = "<curxmlform><objecte_base>ewbutton</objecte_base><nom_objecte>ewbutton1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>20</height><width>100</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>ewbutton</nombre_filtro>" +
                "<intervalo>false</intervalo><filtro_visible>false</filtro_visible>" +
                "<vdesde>" + lcValue + "</vdesde><vhasta></vhasta><desde>ewbutton1</desde>" +
                "<empresa/><mascara_n/>" +                
                "</curxmlform>" + Environment.NewLine;

            return _codi_Filtro;
        }

        /// <summary>
        /// The list height comes from the option's Altura and defaults to 100 when called without
        /// it.
        /// </summary>
        private string _FiltroOpcionesCheckedList(string tcCaption = "", int lnHeight = 100)
        {
            string _codi_Filtro;

            _codi_Filtro = "<curxmlform><objecte_base>ewchklist</objecte_base><nom_objecte>ewchklist1</nom_objecte>" +
                "<top>" + _OpcionesTop.ToString() + "</top><left>" + _OpcionesLeft.ToString() + "</left>" +
                "<height>" + lnHeight.ToString() + "</height><width>200</width><caption>" + tcCaption + "</caption>" +
                "<nombre_filtro>checkedlist</nombre_filtro><intervalo>false</intervalo>" +
                "<filtro_visible>false</filtro_visible>" +
                "<vdesde></vdesde><vhasta></vhasta><desde>ewchklist1</desde>" +
                "<empresa/><mascara_n/>" +                
                "</curxmlform>" + Environment.NewLine;

            return _codi_Filtro;
        }

        /// <summary>
        /// Keeps only ASCII letters, digits, '_', '-' and '\r', dropping spaces, accents and
        /// punctuation. Example: "Informe ventas, mes" becomes "Informeventasmes".
        /// </summary>
        private string _ClearString(string toStr)
        {
            string _Chars = "qwertyuopasdfghjklizxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM_-0123456789";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < toStr.Length; ++i)
            {                
                if (_Chars.Contains(toStr[i].ToString()))
                {
                    sb.Append(toStr[i]);
                }
                if(toStr[i] == '\r')
                {
                    sb.Append(toStr[i]);
                }
            }
            return sb.ToString();
        }

        #endregion

        #region PROCESAR FORMULARIO

        /// <summary>
        /// Saves the report. When it is placed in an add-on under ADDON_NAMESPACE, the add-on's
        /// database alias is looked up and the save is tried there first. If there is no alias or
        /// that save fails, the report is saved in the common database. The flag named _lbException
        /// holds success, not an error.
        /// </summary>
        public bool _CrearListado()
        {
            bool _lbException = false;
            string lcSQL = string.Empty;
            string _lcModulo = string.Empty;

            if (_UbicacionEnMenu == UbicacionEnMenu.Addon && _Addon.StartsWith(ADDON_NAMESPACE))
            {
                //Si el listado se moverá a un Add-on buscamos su alias para insertar primero en su base de datos
                _lcModulo = _SearchAliasDbAddon();

                if (!string.IsNullOrWhiteSpace(_lcModulo))
                {
                    _lbException = _CrearListadoDB(_lcModulo);
                }
            }

            if (!_lbException)
            {
                //SI EL LISTADO NO SE HA UBICADO EN OTRO MÓDULO SE CREA EN COMUNES
                _lbException = _CrearListadoDB("COMUNES");
            }

            if (_lbException)
            {
                // Resets the menu text after any successful save.
                Menu = brinoria.functions.Translate._This._Get("gestion_submenus", "(Gestión de submenús)");
            }

            return _lbException;
        }

        private Modulo _SearchAddon()
        {          
            // Returns the add-on module matching _Addon, or null when the addons controller finds
            // none.
            return (Modulo)AddonsController.Instance.Commands.SearchAddonPersonalizablesCommand(_Addon);
        }

        /// <summary>
        /// Returns the database alias of the add-on named by _Addon, or an empty string when no
        /// module matches. _CrearListado and _DeleteListado use the empty result to fall back to
        /// the common database.
        /// </summary>
        public string _SearchAliasDbAddon()
        {
            string lcAlias = string.Empty;
            Modulo loModulo = _SearchAddon();
            
            if (loModulo != null)
            {
                lcAlias = loModulo._AliasDB;
            }
            return lcAlias;
        }

        /// <summary>
        /// Inserts or updates the LISTADOS row in the given database. An update happens only when
        /// there is an original screen key, the report is not a duplicate, and a custom row with
        /// that key exists in this database. Everything else is an insert, which first refuses any
        /// screen key already found by _CheckPantalla.
        /// </summary>
        private bool _CrearListadoDB(string tcDb = "COMUNES")
        {
            bool _tlOpenEdit = true;
            string lcSQL = "";
            DataTable _dt = new DataTable();

            if (!string.IsNullOrWhiteSpace(_lPantallaOriginal) && _Duplicado == false)
            {
                lcSQL = "SELECT firma FROM " + DB.SQLDatabase(tcDb, "LISTADOS") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false) + " AND PERS = " + DB.SQLTrue();
                DB.SQLExec(lcSQL, ref _dt);

                if (_dt != null && _dt.Rows.Count > 0)
                {
                    string _lcFirma = Convert.ToString(_dt.Rows[0]["firma"]);
                    // The stored signature replaces the in-memory one only when _ActualizaListado
                    // is set and the stored value is not blank.
                    _Firma = _ActualizaListado && !string.IsNullOrWhiteSpace(_lcFirma) ? _lcFirma.Trim() : _Firma;
                    _tlOpenEdit = false;
                }

                FUNCTIONS._DisposeDatatable(_dt);
            }

            int _lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            int _lnSolucion = EW_GLOBAL._Solucion;
            string _lcAddon = _Addon;
            // CLASE stores the qualified name, add-on and class joined by a dot, which
            // _LoadPantalla and _Importar split again at the last dot.
            if (!string.IsNullOrWhiteSpace(_lcAddon)) { _lcAddon = _lcAddon + "."; }
            _lcAddon += _Clase;

            // Serialised before the statement is built, so the update password is written in
            // encrypted form.
            string lcUpdate = _ObtenerJsonUpdate();            

            if (_tlOpenEdit)
            {
                // Only inserts check for existing screens, so an update can keep its own key. The
                // error message quotes the conflicting key.
                if (_CheckPantalla(_Pantalla))
                {
                    _Error_Message = "No se ha podido generar el registro ya que existe un registro con el mismo nombre de pantalla : \"" + _Pantalla + "\".";
                    return false;
                }

                // Besides the editable properties, an insert writes ID 0, an empty ADICIONAL,
                // FINAL 2, PERS true and the other boolean flag columns true. It also writes the
                // current solution in SOLUCION and the wn_AsesorContable global in SMALLPROF. PERS
                // true is what every other query in this class filters on to find custom reports.
                lcSQL = "INSERT INTO " + DB.SQLDatabase(tcDb, "LISTADOS") + "(ID, PANTALLA, NOMBRE, FORM, CLASE, CLASEPADRE, ADICIONAL, TIPO, FINAL, ZALLAVIA, MURANO, STANDALONE, S50, SELIVA, " +
                "AD_S50_NET, PERS, PERSMODULO, FIRMA, CHECKSUM, TAREA, MULTIEJER, SOLUCION, SMALLPROF, [UPDATE]) " +
                 "VALUES " +
                  " (0, " + DB.SQLString(_Pantalla, 0, ' ', false) +
                  ", " + DB.SQLString(_Titulo, 0, ' ', false) +
                  ", " + DB.SQLString(_XML, 0, ' ', false) +
                  ", " + DB.SQLString(_lcAddon, 0, ' ', false) +
                  ", " + DB.SQLString(_ClasePadre, 0, ' ', false) +
                  ", '', " + _GetTipo().ToString() +
                  ", 2, " + DB.SQLTrue() +
                  ", " + DB.SQLTrue() +
                  ", " + DB.SQLTrue() +
                  ", " + DB.SQLTrue() +
                  ", " + DB.SQLString((int)_AplicarIvaIncluido, 0, ' ', false) +
                  ", " + DB.SQLTrue() +
                  ", " + DB.SQLTrue() +
                  ", " + DB.SQLString(_UbicacionEnMenu.ToString(), 0, ' ', false) +
                  ", " + DB.SQLString(_Firma.ToString(), 0, ' ', false) +
                  ", " + DB.SQLString(_Checksum.ToString(), 0, ' ', false) +
                  ", " + DB.SQLString(CrearTareaProgramada, 0, ' ', false) +
                  ", " + DB.SQLString(EsMultiejercicio, 0, ' ', false) + 
                  ", " + DB.SQLString(_lnSolucion, 0, ' ', false) +
                  ", " + DB.SQLString(_lnAsesorContable, 0, ' ', false) +
                  ", " + DB.SQLString(lcUpdate, 0, ' ', false) + ")";
            }
            else
            {                
                // The update is keyed by the original screen key, so renaming _Pantalla rewrites
                // PANTALLA on the same row.
                lcSQL =
                    "UPDATE " + DB.SQLDatabase(tcDb, "LISTADOS") + " SET " +
                    "PANTALLA = " + DB.SQLString(_Pantalla, 0, ' ', false) +
                    ", NOMBRE = " + DB.SQLString(_Titulo, 0, ' ', false) +
                    ", FORM = " + DB.SQLString(_XML, 0, ' ', false) +
                    ", CLASE = " + DB.SQLString(_lcAddon, 0, ' ', false) +
                    ", TIPO = " + DB.SQLString(_GetTipo(), 0, ' ', false) +
                    ", SELIVA = " + DB.SQLString((int)_AplicarIvaIncluido, 0, ' ', false) +
                    ", PERSMODULO = " + DB.SQLString(_UbicacionEnMenu.ToString(), 0, ' ', false) +
                    ", FIRMA = " + DB.SQLString(_Firma.ToString(), 0, ' ', false) +
                    ", CHECKSUM = " + DB.SQLString(_Checksum.ToString(), 0, ' ', false) +
                    ", TAREA = " + DB.SQLString(CrearTareaProgramada, 0, ' ', false) +
                    ", MULTIEJER = " + DB.SQLString(EsMultiejercicio, 0, ' ', false) +
                    ", SOLUCION  = " + DB.SQLString(_lnSolucion, 0, ' ', false) +
                    ", SMALLPROF = " + DB.SQLString(_lnAsesorContable, 0, ' ', false) +
                    ", [UPDATE]  = " + DB.SQLString(lcUpdate, 0, ' ', false) +
                    " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false) +
                    " AND PERS = " + DB.SQLTrue();
            }

            bool llOk = DB.SQLExec(lcSQL);

            if (llOk)
            {
                // After an insert, the new key becomes the original key and the duplicate flag is
                // cleared, so the next save of this instance updates the same row.
                if (_tlOpenEdit)
                {
                    _lPantallaOriginal = _Pantalla;
                    _Duplicado = false;
                }

                // A title change renames the menu entries through
                // ListadoMenuPersonalizable._UpdateNombre, passing the original title. The current
                // title then becomes the new original, so the rename is not repeated.
                if(_llTituloChanged)
                {
                    ListadoMenuPersonalizable._UpdateNombre(_Pantalla, _Titulo, _lcTituloOriginal);
                    _llTituloChanged = false;
                    _lcTituloOriginal = _Titulo;
                    return llOk;
                }
            }
            else
            {
                _Error_Message = "Se ha producido un error generando el registro del informe personalizable.";
            }

            return llOk;
        }

        /// <summary>
        /// Serialises the update settings with the password encrypted by the update key. The plain
        /// password is restored afterwards, leaving the in-memory object as it was.
        /// </summary>
        private string _ObtenerJsonUpdate()
        {
            string lcUpdate = string.Empty;

            string lcPassword = _oListadoPersonalizableActualizacion._Password;
            _oListadoPersonalizableActualizacion._Password = _EncriptaPasswordUpdate(lcPassword, true);

            var serializer = new JavaScriptSerializer();
            string obj = serializer.Serialize(_oListadoPersonalizableActualizacion);
            
            _oListadoPersonalizableActualizacion._Password = lcPassword;

            return obj;
        }

        /// <summary>
        /// Encrypts or decrypts with the license-independent update key; the input is trimmed
        /// either way.
        /// </summary>
        private string _EncriptaPasswordUpdate(string lcPassword, bool tlEncripta)
        {
            string lcPasswordEncriptado = string.Empty;

            if(tlEncripta)
            {
                lcPasswordEncriptado = _oCifrado.EncriptaSimetricaAES(lcPassword.Trim(), _cClaveCifradoActua, "", true);
            }
            else 
            {
                lcPasswordEncriptado = _oCifrado.DesencriptaSimetricaAES(lcPassword.Trim(), _cClaveCifradoActua);
            }
            return lcPasswordEncriptado;
        }

        /// <summary>
        /// Keeps the MENU50 entry for the report in step with its location. An existing entry for
        /// the original key is deleted when the report lives in an add-on, and otherwise updated
        /// with the new name, key and title checksum. Without one, a new entry is inserted under
        /// parent 30, with an id of the current maximum plus 10 (480 gives 490).
        /// </summary>
        private bool _CrearRegistroMenu50(string tcDb)
        {
            bool _lbException = true;
            bool _tlInAddon = (_UbicacionEnMenu == UbicacionEnMenu.Addon);
            string lcSQL = string.Empty;
            string _lcMenu = string.Empty;
            string lcChecksum = Criptografia.GenerarChecksumOpciones(_Titulo);
            int _lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            int _lnSolucion = EW_GLOBAL._Solucion;
            DataTable _dt = new DataTable();

            if (!string.IsNullOrWhiteSpace(_lPantallaOriginal))
            {
                lcSQL = "SELECT * FROM " + DB.SQLDatabase(tcDb, "MENU50") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false);
                DB.SQLExec(lcSQL, ref _dt);
            }

            if (_dt != null && _dt.Rows.Count > 0)
            {
                if (_tlInAddon)
                {
                    lcSQL = "DELETE FROM " + DB.SQLDatabase(tcDb, "MENU50") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false);
                }
                else
                {
                    lcSQL = "UPDATE " + DB.SQLDatabase(tcDb, "MENU50") + " SET  " +
                        "Nombre = " + DB.SQLString(_Titulo, 0, ' ', false) +
                        ", pantalla = " + DB.SQLString(_Pantalla, 0, ' ', false) +
                        ", checksum = " + DB.SQLString(lcChecksum, 0, ' ', false) +
                        ", net = " + DB.SQLTrue() +
                        ", SOLUCION  = " + DB.SQLString(_lnSolucion, 0, ' ', false) +
                        ", SMALLPROF = " + DB.SQLString(_lnAsesorContable, 0, ' ', false) +
                        " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false);
                }
            }
            else 
            {
                // The module name is looked up only for reports outside an add-on; inside one, the
                // module column stays empty.
                if (!_tlInAddon)
                {
                    Modulo loModulo = _SearchAddon();
                    if(loModulo!=null)
                    {
                        _lcMenu = loModulo._Nombre;
                    }                    
                }

                lcSQL = "INSERT INTO " + DB.SQLDatabase(tcDb, "MENU50") + " (id, parent, nombre, pantalla, modulo, net, checksum, solucion, smallprof) " +
                   " values ((SELECT MAX(id)+10 FROM " + DB.SQLDatabase(tcDb, "MENU50") + "), " + DB.SQLString(30, 0, ' ', false) +
                   ", " + DB.SQLString(_Titulo, 0, ' ', false) +
                   ", " + DB.SQLString(_Pantalla, 0, ' ', false) +
                   ", " + DB.SQLString(_lcMenu, 0, ' ', false) +
                   ", " + DB.SQLTrue() +
                   ", " + DB.SQLString(lcChecksum, 0, ' ', false) +
                   ", " + DB.SQLString(_lnSolucion, 0, ' ', false) +
                   ", " + DB.SQLString(_lnAsesorContable, 0, ' ', false) +
                   ")";
            }

            if (!string.IsNullOrWhiteSpace(lcSQL))
            {
                _lbException = DB.SQLExec(lcSQL);
            }

            if(!_lbException)
            {
                _Error_Message = "No se ha podido crear la opción de menú en el Add-on.";
            }

            return _lbException;
        }

        /// <summary>
        /// Recargar menu para que se actualice el contenido con el nuevo informe
        /// </summary>
        public void _ReloadMenu50()
        {
            ControladorDesktop COded = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (COded != null)
            {
                using (brinoria.objetos.Menu50 loMenu50 = new brinoria.objetos.Menu50())
                {
                    foreach (Control _oControl in COded._GetWidgets(loMenu50))
                    {
                        ((IElemento)_oControl)._OnRefresh();
                    }
                }
            }
        }

        /// <summary>
        /// Devuelve si existe la pantalla en uso
        /// </summary>
        public bool _CheckPantalla(string tcPantalla)
        {
            if (FUNCTIONS._GetFormsnet(tcPantalla) != null)
            {
                return true;
            }

            if (FUNCTIONS._GetListado(tcPantalla) != null)
            {
                return true;
            }

            if (FUNCTIONS._GetGrafica(tcPantalla) != null)
            {
                return true;
            }

            if (FUNCTIONS._GetProceso(tcPantalla) != null)
            {
                return true;
            }

            if (FUNCTIONS._GetMante(tcPantalla) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills this instance from the stored row of a screen key, then rebuilds filters and
        /// options from its XML. The result is the XML result, so a row with unreadable XML still
        /// leaves its properties applied. Existing filters and options are not cleared here;
        /// _Importar clears them before each record.
        /// </summary>
        public bool _LoadPantalla(string tcPantalla)
        {
            if (string.IsNullOrWhiteSpace(tcPantalla))
            {
                _Error_Message = "Nombre de pantalla no definido.";
                return false;
            }

            string lcSQL = string.Empty;
            DataTable _dt = new DataTable();
            DataRow _drListado = Listados._GetInfoFromPantalla(tcPantalla);

            if (_drListado == null)
            {
                _Error_Message = "No se ha podido recuperar el listado asociado a la pantalla \"" + tcPantalla + "\".";
                return false;
            }

            #region ADDON - CLASE - CLASE PADRE

            string _lcAddon = "";
            string _lcClase = _drListado["clase"].ToString().Trim();

            // The stored class is split at the last dot: "A.B.Ventas" gives add-on "A.B" and class
            // "Ventas". A name without a dot, or whose only dot comes first, is taken whole as the
            // class.
            if (_lcClase.LastIndexOf(".") > 0)
            {
                _lcAddon = _lcClase.Substring(0, _lcClase.LastIndexOf("."));
                _lcClase = _lcClase.Substring(_lcClase.LastIndexOf(".") + 1);
            }

            _Titulo = _drListado["nombre_real"].ToString().Trim();
           
            _Pantalla =_drListado["pantalla"].ToString().Trim();
            // Recording the original key makes the next save update this row, unless the instance
            // is a duplicate.
            _lPantallaOriginal = _Pantalla;

            _Addon = _lcAddon;
            _Clase = _lcClase;

            #region DUPLICADO
            // For a duplicate, the source's stored class becomes the parent class. For a custom
            // source it also becomes the add-on, which _DuplicarListado clears afterwards. A
            // non-blank clasepadre column still overrides the parent class below.
            if (_Duplicado)
            {
                if (Convert.ToBoolean(_drListado["pers"].ToString()))
                {
                    _Addon = _drListado["clase"].ToString().Trim();
                }

                _ClasePadre = _drListado["clase"].ToString().Trim();
            }
            #endregion
            if (!string.IsNullOrWhiteSpace(_drListado["clasepadre"].ToString().Trim()))
            {
                _ClasePadre = _drListado["clasepadre"].ToString().Trim();
            }
            
            _SetTipo(Convert.ToInt32(_drListado["tipo"]));
            EsMultiejercicio = Convert.ToBoolean(_drListado["multiejer"]);
            #endregion

            #region MENU PERSONALIZABLE

            if (!string.IsNullOrWhiteSpace(_drListado["persmodulo"].ToString()))
            {
                _UbicacionEnMenu = (UbicacionEnMenu)Enum.Parse(typeof(UbicacionEnMenu), _drListado["persmodulo"].ToString(), true);
            }
            else 
            {
                _UbicacionEnMenu = UbicacionEnMenu.Todos;
            }
            
            #endregion

            #region PASSWORD
            // The stored value is already encrypted, so it goes straight into the backing field
            // instead of through the encrypting setter.
            _Firma = _drListado["firma"].ToString();
            #endregion

            #region TAREA PROGRAMADA
            CrearTareaProgramada = Convert.ToBoolean(_drListado["tarea"]);
            #endregion

            #region IVA INCLUIDO
            _AplicarIvaIncluido = (TiposIVA)Convert.ToInt32(_drListado["seliva"]);
            #endregion

            #region UPDATE
            // A blank column resets the update settings to defaults inside _LoadUpdate.
            string lcUpdate = !string.IsNullOrWhiteSpace(_drListado["update"].ToString()) ? _drListado["update"].ToString() : "";
            _LoadUpdate(lcUpdate);
            #endregion

            return _LoadXML(_drListado["form"].ToString().Trim());
        }

        /// <summary>
        /// Returns false with a message for an empty or unparseable document. Each curxmlform
        /// element is dispatched by objecte_base: interval and date filters go to
        /// _ObtenerFiltroXml, and everything else, including the header and the options frame, goes
        /// to _ObtenerOpcionXml, which skips elements without nombre_filtro. Unknown options only
        /// add text to _Error_Message, and the result is still true.
        /// </summary>
        private bool _LoadXML(string tcXml)
        {
            if (string.IsNullOrWhiteSpace(tcXml))
            {
                _Error_Message = "XML vacío";
                return false;
            }

            XmlDocument _xdDocumento = new XmlDocument();
            XmlNodeList _vdElemento;
         
            try
            {
                _xdDocumento.LoadXml(tcXml); // Cargamos el XML en el objeto XmlDocument.
                
                _vdElemento = _xdDocumento.GetElementsByTagName("curxmlform"); //buscamos los nodos curxmlform del documento xml
            }
            catch (Exception ex)
            {
                _Error_Message = "Error parseando XML : " + ex.Message;
                return false;
            }

            //Recorremos cada nodo del documento

            foreach (XmlElement _Element in _vdElemento)
            {
                if (_Element.HasChildNodes) //Usamos este if para controlar errores, cuando esto sea true, es que contiene contenido dentro y podemos sacarlo
                {
                    switch (_Element.GetElementsByTagName("objecte_base")[0].InnerText)
                    {
                        case "filtro_intervalo":
                        case"filtro_fechas":                                
                            _ObtenerFiltroXml(_Element);
                            break;
                        case "lbletiqueta":
                        case "ewt_checkbox":
                        case "cmbdivisa":
                        default:
                            _ObtenerOpcionXml(_Element);
                            break;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Always starts from a fresh default object, so a blank text clears earlier settings. A
        /// valid JSON text replaces it, and its password is decrypted with the update key. Failures
        /// are logged through DB.Registrar_Error and not reported to the caller.
        /// </summary>
        public void _LoadUpdate(string tcUpdate)
        {
            _oListadoPersonalizableActualizacion = new ListadosPersonalizablesActualizacion();

            if (string.IsNullOrWhiteSpace(tcUpdate))
            {
                return;
            }

            try
            {
                _oListadoPersonalizableActualizacion = new JavaScriptSerializer().Deserialize<ListadosPersonalizablesActualizacion>(tcUpdate);
                _oListadoPersonalizableActualizacion._Password = _EncriptaPasswordUpdate(_oListadoPersonalizableActualizacion._Password, false);
            }
            catch(Exception ex)
            {
                DB.Registrar_Error(ex);                
            }
        }

        #endregion
        #endregion

        #region METODOS DE USO (GENERAR - ELIMINAR)

        /// <summary>
        /// Deletes the custom row keyed by the original screen key: first from the add-on database
        /// named by _Addon, then from the common database only if the first delete did not succeed.
        /// Returns true only when a DELETE ran and succeeded. A blank _Pantalla, or a key found in
        /// neither database, returns false.
        /// </summary>
        public bool _DeleteListado()
        {
            DataTable _dt = new DataTable();
            string lcSQL = string.Empty;
            string _lcModulo = string.Empty;
            bool _lbException = false;
            if (!string.IsNullOrWhiteSpace(_Pantalla))
            {
                _lcModulo = _SearchAliasDbAddon();
                if (!string.IsNullOrWhiteSpace(_lcModulo))
                {
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(_lcModulo, "LISTADOS") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false) + " AND PERS = " + DB.SQLTrue(), ref _dt);
                    if (_dt != null && _dt.Rows.Count > 0)
                    {
                        _lbException = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_lcModulo, "LISTADOS") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false) + " AND PERS = " + DB.SQLTrue());
                    }

                }
                if (!_lbException)
                {
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "LISTADOS") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false) + " AND PERS = " + DB.SQLTrue(), ref _dt);
                    if (_dt != null && _dt.Rows.Count > 0)
                    {
                        _lbException = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "LISTADOS") + " WHERE PANTALLA = " + DB.SQLString(_lPantallaOriginal, 0, ' ', false) + " AND PERS = " + DB.SQLTrue());
                    }

                }
            }
            return _lbException;
        }

        #region DESARROLLO PROPIEDADES
        /// <summary>
        /// Rebuilds one filter from its XML element. Filter names are lowered unless they start
        /// with ADDON_NAMESPACE, any name containing "txtpersonalizado" is reduced to exactly that,
        /// and the default values are lowered. A missing or empty intervalo makes Convert.ToBoolean
        /// throw when the filter is added.
        /// </summary>
        private void _ObtenerFiltroXml(XmlElement toElement)
        {            
            string _lcFiltroNodeName = string.Empty;
            //Obtenemos filtro
            string _lcFiltro = string.Empty;
            string _lcCaption = string.Empty;
            string _lcDesde = string.Empty;
            string _lcHasta = string.Empty;
            string _lcIntervalo = string.Empty;

            for (int _i = 0; _i < toElement.ChildNodes.Count; ++_i)
            {
                _lcFiltroNodeName = toElement.ChildNodes[_i].Name.ToLower().Trim();

                switch (_lcFiltroNodeName)
                {                    
                    case "caption":
                        _lcCaption = toElement.ChildNodes[_i].InnerText.Trim();
                        break;
                    case "nombre_filtro":
                        _lcFiltro = toElement.ChildNodes[_i].InnerText.Trim();

                        if (!_lcFiltro.StartsWith(ADDON_NAMESPACE))
                        {
                            _lcFiltro = _lcFiltro.ToLower();
                        }

                        if(_lcFiltro.ToLower().Contains("txtpersonalizado"))
                        {
                            _lcFiltro = "txtpersonalizado";
                        }                            
                        break;
                    case "intervalo":
                        _lcIntervalo = toElement.ChildNodes[_i].InnerText.Trim();
                        break;                        
                    case "vdesde":
                        _lcDesde = toElement.ChildNodes[_i].InnerText.ToLower().Trim();
                        break;
                    case "vhasta":
                        _lcHasta = toElement.ChildNodes[_i].InnerText.ToLower().Trim();
                        break;
                    default: break;
                }                
            }

            bool _llFiltroPersonalizado = false;
            DataTable tdtFiltros = new DataTable();

            string _lcTextoFiltro = _lcCaption;

            // Custom text filters need both a key caption and a display text. A caption "Zona|Zona
            // cliente" is split into key caption "Zona" and text "Zona cliente", matching what
            // _FiltroIntervaloPersonalizado writes. A caption without a bar is looked up in
            // FILTROS as class "txtpersonalizado|Zona", and the row's nombre becomes the text.
            if (_lcFiltro.ToLower().Trim() == "txtpersonalizado")
            {               
                
                if (_lcTextoFiltro.IndexOf("|") > 0) 
                {    
                    _lcTextoFiltro = _lcCaption.Substring(_lcCaption.IndexOf("|") + 1);
                    _lcCaption = _lcCaption.Substring(0, _lcCaption.IndexOf("|"));
                    _llFiltroPersonalizado = true;                    
                }
                else 
                {
                    //Buscamos en la BB.DD el filtro para que coincida las descripciones
                    tdtFiltros = _GetDBFiltros(_lcFiltro.Trim() + "|" + _lcCaption.Trim());

                    if (tdtFiltros != null && tdtFiltros.Rows.Count > 0)
                    {
                        _lcTextoFiltro = tdtFiltros.Rows[0]["nombre"].ToString();
                        _llFiltroPersonalizado = true;
                    }                    
                }              
            }

            // Custom filters are stored under "txtpersonalizado|caption", so _GenerarXML sends
            // them to the custom writer. All others use the plain filter name, which _AddFiltro
            // numbers when it repeats.
            if (!_llFiltroPersonalizado)
            {
                _AddFiltro(_lcFiltro, _lcCaption, Convert.ToBoolean(_lcIntervalo), _lcDesde, _lcHasta);
            }
            else 
            {
                _AddFiltro(_lcFiltro.Trim() + "|" + _lcCaption.Trim(), _lcTextoFiltro, Convert.ToBoolean(_lcIntervalo), _lcDesde, _lcHasta);       
            }            
        }

        /// <summary>
        /// Rebuilds one option from its XML element, choosing the type by nombre_filtro. Of the
        /// position values, only the top and height are passed on. The top restores the order,
        /// except for spinners and currency selectors, which pass 0.
        /// </summary>
        private void _ObtenerOpcionXml(XmlElement toElement)
        {
            string _lcAtributo = string.Empty;
            string _lcCaption = string.Empty;
            string _lcFiltro = string.Empty;
            string _lcValue = string.Empty;
            string _lcLabel = string.Empty;
            string _lcItem = string.Empty;

            int _lnHeight = 0;
            int _lnTop = 0;
            int _lnLeft = 0;
            int _lnWidth = 0;

            for (int _i = 0; _i < toElement.ChildNodes.Count; ++_i)
            {
               
                _lcAtributo = toElement.ChildNodes[_i].Name.ToLower().Trim();

                switch (_lcAtributo)
                {
                    case "nombre_filtro":
                        _lcFiltro = toElement.ChildNodes[_i].InnerText.Trim();

                        if (!_lcFiltro.StartsWith(ADDON_NAMESPACE))
                        {
                            _lcFiltro = _lcFiltro.ToLower().Trim();
                        }
                        break;
                    case "nom_objecte":
                        _lcItem = toElement.ChildNodes[_i].InnerText.Trim();

                        if (!_lcItem.StartsWith(ADDON_NAMESPACE))
                        {
                            _lcItem = _lcItem.ToLower();
                        }
                        break;
                    case "caption":
                        _lcCaption = toElement.ChildNodes[_i].InnerText.Trim();
                        break;
                    case "vdesde":
                        _lcValue = toElement.ChildNodes[_i].InnerText.Trim();
                        break;
                    case "vhasta":
                        _lcLabel = toElement.ChildNodes[_i].InnerText.Trim();
                        break;
                    case "desde":
                        break;
                    case "top":
                        _lnTop = Convert.ToInt32(toElement.ChildNodes[_i].InnerText.ToLower().Trim());
                        break;
                    case "left":
                        _lnLeft = Convert.ToInt32(toElement.ChildNodes[_i].InnerText.ToLower().Trim());
                        break;
                    case "height":
                        _lnHeight = Convert.ToInt32(toElement.ChildNodes[_i].InnerText.ToLower().Trim());
                        break;
                    case "width":
                        _lnWidth = Convert.ToInt32(toElement.ChildNodes[_i].InnerText.ToLower().Trim());
                        break;
                    default: break;
                }

            }

            string _lcOpcionPersonalizada;

            switch (_lcFiltro)
            {
                // A label without a caption is a separator, and its height, as text, becomes the
                // separator's caption argument.
                case "lbletiqueta":
                    if (string.IsNullOrWhiteSpace(_lcCaption))
                    {
                        _lcCaption = _DiccionarioOpciones["separador"].ToString();
                        _AddOpcion("separador", _lnHeight.ToString(), null, _lnTop);
                    }
                    else
                    {
                        _AddOpcion("label", _lcCaption, null, _lnTop);
                    }                    
                    break;
                case "chkopcion":
                    // A checkbox whose caption equals PropiedadesEditablesFecha._FECHALIB is read
                    // as a date option. A blank value or "01/01/0001 0:00:00" becomes null, which
                    // _AddOpcion turns into a today default; anything else must convert to a date.
                    if (_lcCaption.Substring(0, 1) == "_" && _lcCaption.Trim() == PropiedadesEditablesFecha._FECHALIB)
                    {
                        if (string.IsNullOrWhiteSpace(_lcValue) || _lcValue == "01/01/0001 0:00:00")
                        {
                            _lcValue = null;
                        }
                        _AddOpcion("fecha", _DiccionarioOpciones["fecha"], _lcValue, _lnTop);
                    }
                    else
                    {
                        // Only ".t.", ignoring case and surrounding spaces, counts as checked.
                        _AddOpcion("checkbox", _lcCaption, _lcValue.Trim().ToLower() == ".t." ? true : false, _lnTop);
                    }
                    break;
                case "ewdate":
                    // A blank date becomes the current moment, stored as a specific date.
                    _AddOpcion("fecha", _lcCaption, string.IsNullOrWhiteSpace(_lcValue) ? DateTime.Now : _lcValue, _lnTop);                    
                    break;
                case "opgopciones":
                    // vhasta gives the number of parts, and the caption is split into at most that
                    // many, so leftover bars in the last part are turned into spaces and trimmed.
                    // Example: "A|B|combo|" with 3 gives "A", "B" and "combo|", then "combo";
                    // "X|Y|" with 2 gives "X" and "Y".
                    int Z = Convert.ToInt32(_lcLabel);
                    string[] XCadenaPartida = new String[Z];
                    XCadenaPartida  = _lcCaption.Split(new char[] { '|' }, Z);
                    XCadenaPartida[Z - 1] = XCadenaPartida[Z - 1].Replace('|', ' ').Trim();
           
                    // An item named "unidades" is replaced with the text of the wc_desunidades
                    // global.
                    if (System.Array.IndexOf(XCadenaPartida, "unidades") != -1)
                    {
                        XCadenaPartida[System.Array.IndexOf(XCadenaPartida, "unidades")] = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
                    }

                    int Valor = 0;
                    if (_lcValue.Contains('.'))
                    {
                        Valor = Convert.ToInt32(_lcValue.Substring(0, _lcValue.IndexOf('.'))) - 1;
                    }
                    else
                    {
                        Valor = Convert.ToInt32(_lcValue) - 1;
                    }

                    BindingList<string> _oComboItems = new BindingList<string>();

                    for (int i = 0; i < Z; i++)
                    {
                        _oComboItems.Add(XCadenaPartida[i]);
                    }

                    // The "combo" marker written by _FiltroOpcionesCombo decides between combo and
                    // radio, and is dropped from the items. A first item starting with "_" gives
                    // the caption "Desplegable Personalizado".
                    if (XCadenaPartida[Z - 1].ToLower() == "combo")
                    {
                        _oComboItems.RemoveAt(_oComboItems.Count - 1);

                        if (XCadenaPartida[0].ToString().Substring(0, 1) == "_")
                        {
                            _lcOpcionPersonalizada = _DiccionarioOpciones["combo"] + " Personalizado";

                            _AddOpcion("combo", _lcOpcionPersonalizada, _oComboItems, _lnTop);                            
                        }
                        else
                            _AddOpcion("combo", _DiccionarioOpciones["combo"], _oComboItems, _lnTop);
                    }
                    else
                    {
                        _AddOpcion("radio", _DiccionarioOpciones["radio"], _oComboItems, _lnTop);
                    }

                    break;
  
                case "spnspinner":
                        string _lcSinMasc_Maximo = "";
                        string _lcSinMasc_Minimo = "";
                        string _lcSinMasc_Numdec = "";

                        // The sinmasc_* elements are optional. When one is missing the indexer
                        // yields null, the access throws, and the value falls back to an empty
                        // string.
                        try
                        {
                            _lcSinMasc_Maximo = toElement.GetElementsByTagName("sinmasc_maximo")[0].InnerText.ToLower().Trim();
                        }
                        catch 
                        {
                            _lcSinMasc_Maximo = "";
                        }

                        try
                        {
                            _lcSinMasc_Minimo = toElement.GetElementsByTagName("sinmasc_minimo")[0].InnerText.ToLower().Trim();
                        }
                        catch 
                        {
                            _lcSinMasc_Minimo = "";                           
                        }

                        try
                        {
                            _lcSinMasc_Numdec = toElement.GetElementsByTagName("sinmasc_numdec")[0].InnerText.ToLower().Trim();
                        }
                        catch {
                            _lcSinMasc_Numdec = "";
                        }

                        // The keys match what _AddOpcion expects for a spinner, with vhasta
                        // carrying the mask name.
                        Dictionary<string, string> _Dictionary = new Dictionary<string, string>() { 
                            { "valor", _lcValue },
                            { "mascara", _lcLabel },
                            { "maximo", _lcSinMasc_Maximo },
                            { "minimo", _lcSinMasc_Minimo },
                            { "decimales", _lcSinMasc_Numdec }
                        };  

                        _AddOpcion("spinner", "Spinner", _Dictionary, 0);

                        break; 
                case "cmbdivisa":
                case "cmbdivisacompra":      
                case "cmbdivisaventa":        
                case "cmbdivisaconta":
                    
                        Dictionary<string, string> _DictionaryDivisa = null;

                        // The plain selector keeps its stored visibility, while the compras,
                        // ventas and conta variants map to a fixed DivisaVisible value. In every
                        // case vhasta becomes the label.
                        if (_lcFiltro == "cmbdivisa")
                        {
                            _DictionaryDivisa = new Dictionary<string, string>() { 
                            { "divisavisible", _lcValue }
                        };  
                        }
                        else if (_lcFiltro == "cmbdivisacompra")
                        {
                            _DictionaryDivisa = new Dictionary<string, string>() { 
                            { "divisavisible", PropiedadesEditablesCmbDivisa.DivisaVisible.Compras.ToString() }                            
                        };
                        }
                        else if (_lcFiltro == "cmbdivisaventa")
                        {
                            _DictionaryDivisa = new Dictionary<string, string>() { 
                            { "divisavisible", PropiedadesEditablesCmbDivisa.DivisaVisible.Ventas.ToString() }                            
                        };
                        }
                        else if (_lcFiltro == "cmbdivisaconta")
                        {
                            _DictionaryDivisa = new Dictionary<string, string>() { 
                            { "divisavisible", PropiedadesEditablesCmbDivisa.DivisaVisible.Contabilidad.ToString() }                            
                        };
                        }

                        _DictionaryDivisa.Add("etiqueta", _lcLabel);
                      
                        _AddOpcion("cmbdivisa", "CmbDivisa", _DictionaryDivisa, 0);

                        break;    
                case "ewbutton":
                        // A blank button value falls back to the button's display name.
                        _AddOpcion("button", _DiccionarioOpciones["button"], string.IsNullOrWhiteSpace(_lcValue) ? _DiccionarioOpciones["button"] : _lcValue, _lnTop);
                        break;
                case "checkedlist":
                        _AddOpcion("checkedlist", _lcCaption, _lnHeight, _lnTop);                        
                        break;
                case "txttextbox":
                        _AddOpcion("textbox", _DiccionarioOpciones["button"], _lcValue, _lnTop);
                        break;
                // Elements without nombre_filtro, such as the header and the options frame, are
                // ignored. Any other unknown name is appended to _Error_Message and loading
                // continues.
                case "": break;
                default:
                    _Error_Message = _Error_Message + "Opción no contemplada: " + _lcFiltro + Environment.NewLine;
                    break;
            }
        }

        #endregion

        #region ZALLAVIASYS

        /// <summary>
        /// Logs an entry in the ACTUALIZA table of the ZALLAVIASYS database. The client code comes
        /// from EWAPLICA, by matching the trimmed upper-case comunes column against the current
        /// common database name; with no match, nothing is written and false is returned. The entry
        /// holds the given text, the user code, the report's title, screen, add-on, class and type,
        /// and the current time, with revisado false.
        /// </summary>
        public bool _AddRegistroZallaviaSys(string tcInfo)
        {
            String lcVersion;
            String lcCliente;
            String lcIncidencia;
            String lcId;
            String lcCodigoProducto;
            DataTable _dt = new DataTable();

            bool lbException = DB.SQLExec("SELECT codigo from " + DB.SQLDatabase("ZALLAVIASYS", "EWAPLICA") + " WHERE RTRIM(LTRIM(UPPER(comunes))) = " + DB.SQLString(DB.DbComunes.ToUpper(), 0, ' ', false), ref _dt);

            if (lbException && _dt != null && _dt.Rows.Count > 0)
            {
                lcId = FUNCTIONS._Random_Asi(20, '0');
                lcVersion = EW_GLOBAL._GetVariable("wc_versionexe").ToString();
                lcCliente = _dt.Rows[0]["codigo"].ToString();

                lcIncidencia = tcInfo + Environment.NewLine;
                lcIncidencia += "USUARIO:" + brinoria.usuario.Usuario._This._Codigo + Environment.NewLine;
                lcIncidencia += "TITULO:" + _Titulo + Environment.NewLine;
                lcIncidencia += "PANTALLA:" + _Pantalla + Environment.NewLine;
                lcIncidencia += "ADD-ON:" + _Addon + Environment.NewLine;

                lcIncidencia += "CLASE:" + _Clase + Environment.NewLine;
                lcIncidencia += "TIPOINFORME:" + _TipoInforme + Environment.NewLine;
                lcIncidencia += "FECHAHORA:" + DateTime.Now.ToString() + Environment.NewLine;

                return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "ACTUALIZA") + " (id, fecha, version, incidencia, revisado, aplica) VALUES (" +
                    DB.SQLString(lcId, 0, ' ', false) + "," +
                    DB.SQLString(DateTime.Now, 0, ' ', false) + "," +
                    DB.SQLString(lcVersion, 0, ' ', false) + "," +
                    DB.SQLString(lcIncidencia, 0, ' ', false) + "," +
                    DB.SQLFalse() + "," +
                    DB.SQLString(lcCliente, 0, ' ', false) + ")");
            }

            return false;
        }

        #endregion

        #region IMPORT-EXPORT

        /// <summary>
        /// Exports the given report rows, each with the "addon" and "pantalla" columns that
        /// _GetDBInformes returns. It writes their LISTADOS data to import.json in a temporary
        /// folder, copies the add-on libraries and report files named after their classes, zips the
        /// folder with the .rep extension, and lets the user save the package. Returns false
        /// without a message when there are no rows.
        /// </summary>
        public bool _Exportar(DataRow[] tdrRegistros, ref string tcInfo)
        {
            if (tdrRegistros.Count() > 0)
            {
                string lcFichero = "Sage50ListadosPersonalizables";

                // The timestamp, to the minute, names both the temporary folder and the suggested
                // file.
                lcFichero = lcFichero + DateTime.Now.ToString("yyyyMMdd_HHmm");

                string lcPackPath = Path.GetTempPath() + lcFichero;

                if (!Directory.Exists(lcPackPath))
                {
                    Directory.CreateDirectory(lcPackPath);
                }

                string lcJSONPath = lcPackPath + @"\import.json";

                DataTable tdtListado = new DataTable();

                foreach (DataRow _drInforme in tdrRegistros)
                {
                    DataTable _dt = new DataTable();
                    // Each row is read from its own database. FORM and [UPDATE] are cast to
                    // varchar(max) so they can be grouped, TIPO is reduced with max, and grouping
                    // by all the other columns collapses repeated rows of the same screen. Results
                    // from all databases are merged into one table.
                    DB.SQLExec("select ID,PANTALLA,NOMBRE,NOMBRE as NOMBRE_REAL,CLASE,CLASEPADRE,ADICIONAL,CAST(FORM AS varchar(max)) as FORM, max(TIPO) as TIPO,SELIVA,PERS,PERSMODULO,TAREA,MULTIEJER,CAST([UPDATE] AS varchar(max)) as [UPDATE]  from " + DB.SQLDatabase(Convert.ToString(_drInforme["addon"]), "listados") + " where PANTALLA = " + DB.SQLString(_drInforme["pantalla"], 0, ' ', false) + " group by ID,PANTALLA,NOMBRE,CLASE,CLASEPADRE,ADICIONAL,SELIVA,CAST(FORM AS varchar(max)),SELIVA,PERS,PERSMODULO,TAREA,MULTIEJER,CAST([UPDATE] AS varchar(max)) order by ID desc", ref _dt);                    
                    
                    if (tdtListado.Columns.Count > 0)
                    {
                        tdtListado.Merge(_dt);
                    }
                    else
                    {
                        tdtListado = _dt;
                    }
                }

                if (tdtListado.Rows.Count <= 0)
                {
                    _Error_Message = "No se ha recuperado información de ningún informe personalizable";
                    return false;
                }

                tcInfo = "Adjuntando los siguientes registros : " + Environment.NewLine;

                List<string> oAddons = new List<string>();

                List<Dictionary<string, object>> myListOfData = new List<Dictionary<string, object>>();

                foreach (DataRow _dr in tdtListado.Rows)
                {
                    Dictionary<string, object> myrecord = new Dictionary<string, object>();

                    // Column names are lowered for the JSON, which is how _Importar reads them
                    // back ("clase", "pantalla", "form", "update"). Each distinct CLASE value is
                    // remembered for the library search.
                    foreach (DataColumn oClm in tdtListado.Columns)
                    {
                        myrecord[oClm.ColumnName.ToLower()] = _dr[oClm];

                        if (oClm.ColumnName == "CLASE" && !oAddons.Contains(_dr[oClm].ToString()))
                        {
                            oAddons.Add(_dr[oClm].ToString());
                        }
                    }

                    myListOfData.Add(myrecord);


                    tcInfo += " - " + myrecord["nombre"].ToString().Trim() + " (" + myrecord["pantalla"].ToString().Trim() + ")" + Environment.NewLine;
                }

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string jsonstring = serializer.Serialize(myListOfData);

                using (TextWriter tw = new StreamWriter(lcJSONPath))
                {
                    tw.WriteLine(jsonstring);
                    tw.Close();
                }

                tcInfo += Environment.NewLine + "Adjuntando los siguientes ficheros : " + Environment.NewLine;

                string lcDLL = "";
                string lcONE = "";
                bool llOk = false;

                string lcRutaServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
                string lcDestinoDLL = Path.Combine(lcRutaServidor, sage._50.VersionNumber.DirectoryFullNameVersion(lcRutaServidor));

                foreach (string _tcDll in oAddons)
                {
                    llOk = false;

                    lcDLL = _tcDll.Trim();

                    // Looks for a library named after the qualified class, dropping the last
                    // segment until a file exists. Example: "A.B.Ventas" tries A.B.Ventas.dll,
                    // then A.B.dll, then A.dll, and stops at the first one found. If none is
                    // found, no library is packed for that class.
                    while (!llOk)
                    {
                        lcONE = Path.Combine((lcDestinoDLL), lcDLL) + ".dll";

                        if (File.Exists(lcONE))
                        {
                            File.Copy(lcONE, lcPackPath + "\\" + lcDLL + ".dll", true);
                            tcInfo += " - Dll: " + lcONE + Environment.NewLine;
                            llOk = true;
                        }
                        else
                        {
                            //Buscamos su antecesor
                            if (lcDLL.Contains("."))
                            {
                                lcDLL = lcDLL.Substring(0, lcDLL.LastIndexOf('.'));
                            }
                            else
                            {
                                break;
                            }                            
                        }
                    }
                }

                BaseReportPath myPath = new ReportPath();

                string lcPamReportStoredPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), myPath._IniPamReportStoredPath);

                if (Directory.Exists(lcPamReportStoredPath))
                {
                    DirectoryInfo oDir = new DirectoryInfo(lcPamReportStoredPath);
                    string lcFileNameOnly = "";

                    foreach (string _tcDll in oAddons)
                    {
                        lcFileNameOnly = _tcDll.Trim();

                        //Si el nombre contiene un "." sólo nos quedamos con la ultima parte que es el nombre del fichero
                        if (lcFileNameOnly.IndexOf('.') >= 0)
                        {
                            // Report files are matched by the class's last segment used as a
                            // prefix, so "A.B.Ventas" picks every "Ventas*.report" file in the
                            // report folder.
                            lcFileNameOnly = lcFileNameOnly.Substring(_tcDll.LastIndexOf('.') + 1);
                        }

                        FileInfo[] aFiles = null;

                        if (!string.IsNullOrWhiteSpace(lcFileNameOnly))
                        {
                            aFiles = oDir.GetFiles(lcFileNameOnly.ToString() + "*.report");
                        }
                        
                        if (aFiles != null && aFiles.Count() > 0)
                        {
                            foreach (FileInfo _fiFile in aFiles)
                            {
                                File.Copy(_fiFile.FullName, lcPackPath + "\\" + _fiFile.Name, true);
                                tcInfo += " - Report: " + lcPackPath + "\\" + _fiFile.Name + Environment.NewLine;
                            }
                        }
                    }
                }

                // The package password is empty, so the zip is never encrypted. Zip errors and a
                // cancelled save dialog are both raised as exceptions, so they end in the same
                // message.
                try
                {
                    //creamos el objeto zip con el nombre y ruta del fichero
                    string _lcPassword = "";
                    SageZip Sage50Zip = new SageZip();

                    Sage50Zip.FileName = Path.GetTempPath() + lcFichero + IMPORT_EXPORT_EXT;
                    Sage50Zip.AddPath(lcPackPath, true);

                    //Si ha introducido un password...
                    //------------------------------------------------------
                    if (!string.IsNullOrWhiteSpace(_lcPassword))
                    {
                        Sage50Zip.PromptPassword = true;
                        Sage50Zip.Password = _lcPassword;
                    }            
            
                    Sage50Zip.Compress();

                    if (Sage50Zip.Errors.Count() > 0)
                    {
                        throw new Exception(string.Join(Environment.NewLine, Sage50Zip.Errors));
                    }

                    System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

                    saveFileDialog1.FileName = lcFichero + IMPORT_EXPORT_EXT;
                    saveFileDialog1.Filter = "Archivos " + IMPORT_EXPORT_EXT + " (*" + IMPORT_EXPORT_EXT + ")|*" + IMPORT_EXPORT_EXT;

                    //abrimos el dialogo
                    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //Caputuramos el ok y movemos el fichero donde nosotros queramos.
                        File.Copy(Sage50Zip.FileName, saveFileDialog1.FileName, true);
                        tcInfo += Environment.NewLine + "Se ha guardado el fichero de importación en la ruta: " + saveFileDialog1.FileName;
                    }
                    else
                    {
                        //Si el usuario le da a no, no pasa nada y se emite un mensaje
                        throw new Exception("Exportación cancelada por el usuario.");
                    }       
                }
                catch (Exception ex)
                {
                    _Error_Message = "Se ha producido un error al generar el fichero de exportación. " + Environment.NewLine + Environment.NewLine + ex.Message;
                }            
               
                // The temporary folder and zip are deleted whether or not the export succeeded.
                if (Directory.Exists(lcPackPath))
                {
                    Directory.Delete(lcPackPath, true);
                }

                if (File.Exists(Path.GetTempPath() + lcFichero + IMPORT_EXPORT_EXT))
                {
                    File.Delete(Path.GetTempPath() + lcFichero + IMPORT_EXPORT_EXT);
                }

                // Success requires an empty _Error_Message, including any text left over from
                // earlier calls.
                if (string.IsNullOrWhiteSpace(_Error_Message))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Extracts the file into a fixed temporary folder with password prompting off. It reports
        /// encryption when any extraction error mentions an encrypted stream with no password, then
        /// deletes the folder.
        /// </summary>
        private bool ZipUsesEncryption(string tcFile)
        {
            bool _llEncrypt = false;

            string _lcPackPath = Path.GetTempPath() + "tmpzip" + "\\";            

            SageZip Sage50Zip = new SageZip();
            Sage50Zip.FileName = tcFile;
            Sage50Zip.PromptPassword = false;
            Sage50Zip.Extract(_lcPackPath, 2, string.Empty, string.Empty); // 2: overwrite always

            if(Sage50Zip.CountErrors >0)
            {
                if(Sage50Zip.Errors.Where(stringToCheck => stringToCheck.Contains("No password available for encrypted stream")).Count() >0)
                {
                    _llEncrypt = true;
                }
            }
          
            Directory.Delete(_lcPackPath, true);
            return _llEncrypt;
        }

        /// <summary>
        /// Imports a .rep package. It extracts the zip, replays each record of import.json through
        /// _LoadXML and _CrearListado, copies the packed libraries and report files to the server
        /// and local folders, and reloads the report libraries. Returns true only when every record
        /// saved and _Error_Message ended blank.
        /// </summary>
        public bool _Importar(string tcFile, ref string tcInfo)
        {
            tcInfo = "";

            string lcRutaServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            string lcRutaPractica = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim();
            string lcDestinoDLL = string.Empty;
            string lcOrigenDLL = string.Empty;

            if (File.Exists(tcFile))
            {                
                FileInfo _Fichero = new FileInfo(tcFile);                
                // The comparison is case-sensitive, so ".REP" is rejected.
                if (_Fichero.Extension != IMPORT_EXPORT_EXT)
                {
                    _Error_Message = "El fichero que intenta importar no es un fichero de importación válido.";
                    return false;
                }

                string lcFichero = Path.GetFileNameWithoutExtension(tcFile);
                string lcFilename = Path.GetFileName(tcFile);
                string lcPackPath = Path.GetTempPath() + lcFilename;

                try
                {
                    string _lcPassword = "";
                    SageZip Sage50Zip = new SageZip();
                    Sage50Zip.FileName = tcFile;

                    if (!string.IsNullOrWhiteSpace(_lcPassword))
                    {
                        Sage50Zip.PromptPassword = true;
                        Sage50Zip.Password = _lcPassword;
                    }
                    else 
                    {
                        Sage50Zip.PromptPassword = false;
                    }

                    Sage50Zip.Extract(lcPackPath, 2, string.Empty, string.Empty); // 2: overwrite always

                    if (Sage50Zip.Errors.Count() > 0)
                    {
                        throw new Exception(string.Join(Environment.NewLine, Sage50Zip.Errors));
                    }
                    
                    // When the zip contains a folder, the first one found is taken as the package
                    // folder. Otherwise a folder named after the file, without extension, is
                    // expected.
                    if(Directory.GetDirectories(lcPackPath).Count() >0)
                    {
                        lcFichero = Path.GetFileName(Directory.GetDirectories(lcPackPath)[0]);
                    }                
                }
                catch (Exception ex)
                {
                    _Error_Message = "Error descomprimiendo el fichero de importación: \"" + tcFile  + "\"." + Environment.NewLine + Environment.NewLine + ex.Message;
                    return false;
                }

                if (Directory.Exists(lcPackPath + "\\" + lcFichero))
                {
                    if (File.Exists(lcPackPath + "\\" + lcFichero + "\\" + @"\import.json"))
                    {
                        string lcErrorsInFile = "";

                        string lcJson = File.ReadAllText(lcPackPath + "\\" + lcFichero + "\\" + @"\import.json");
                        List<Dictionary<string, object>> _listadosImportar = 
                            new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(lcJson);

                        if (_listadosImportar.Count <= 0)
                        {
                            _Error_Message = "El fichero de importación no contiene registros que importar.";
                            return false;
                        }

                        tcInfo = "Recuperados los siguientes registros : " + Environment.NewLine;

                        foreach (Dictionary<string, object> _dicListado in _listadosImportar)
                        {
                            try
                            {
                                #region ADDON - CLASE - CLASE PADRE

                                string _lcAddon = "";
                                string _lcClase = _dicListado["clase"].ToString().Trim();

                                if (_lcClase.LastIndexOf(".") > 0)
                                {
                                    _lcAddon = _lcClase.Substring(0, _lcClase.LastIndexOf("."));
                                    _lcClase = _lcClase.Substring(_lcClase.LastIndexOf(".") + 1);
                                }

                                _Titulo = _dicListado["nombre"].ToString().Trim();                                                              
                                
                                // Setting the original key to the imported key makes
                                // _CrearListadoDB update a custom row that already has that key in
                                // the target database, and insert otherwise.
                                _lPantallaOriginal = _Pantalla = _dicListado["pantalla"].ToString().Trim();

                                _Addon = _lcAddon;
                                _Clase = _lcClase;

                                if (!string.IsNullOrWhiteSpace(_dicListado["clasepadre"].ToString().Trim()))
                                {
                                    _ClasePadre = _dicListado["clasepadre"].ToString().Trim();
                                }

                                _SetTipo(Convert.ToInt32(_dicListado["tipo"]));

                            
                                _AplicarIvaIncluido = (TiposIVA)Convert.ToInt32(_dicListado["seliva"]);
                                #endregion

                                #region MENU PERSONALIZABLE

                                if (!string.IsNullOrWhiteSpace(_dicListado["persmodulo"].ToString()))
                                {
                                    _UbicacionEnMenu = (UbicacionEnMenu)Enum.Parse(typeof(UbicacionEnMenu), _dicListado["persmodulo"].ToString(), true);
                                }
                                else
                                {
                                    _UbicacionEnMenu = UbicacionEnMenu.Todos;
                                }

                                #endregion

                                #region PASSWORD
                                // The signature is not carried over, so imported reports start
                                // without one.
                                Firma = "";
                                #endregion
                   
                                #region TAREA PROGRAMADA
                                CrearTareaProgramada = Convert.ToBoolean(_dicListado["tarea"]);
                                #endregion
                        
                                #region MULTIEJERCICIO
                                EsMultiejercicio = Convert.ToBoolean(_dicListado["multiejer"]);
                                #endregion                        

                                #region OPCIONES ACTUALIZAR                        
                                if (_dicListado.ContainsKey("update") && !string.IsNullOrWhiteSpace(_dicListado["update"].ToString().Trim()))
                                {
                                    _LoadUpdate(_dicListado["update"].ToString().Trim());
                                }                                
                                #endregion

                                #region XML FORM
                                // Filters and options from the previous record are cleared before
                                // this record's XML is loaded, since _LoadXML only adds.
                                _AddFiltros.Clear();
                                _AddFiltrosPropiedades.Clear();

                                _AddOpciones.Clear();
                                _AddOpcionesPropiedades.Clear();
                                _AddOpcionesOrden.Clear();

                                //SI CARGAMOS OK EL XML CREAMOS EL INFORME
                                if (_LoadXML(_dicListado["form"].ToString().Trim()))
                                {
                                    bool _lbImportar = true;

                                    // Unless the import is automatic, an existing screen key makes
                                    // the user choose, with No as the default. Refusing lists the
                                    // record as not copied.
                                    if (!_ImportarAutomatico && _CheckPantalla(_Pantalla))
                                    {
                                        if (System.Windows.Forms.DialogResult.Yes != FUNCTIONS._MessageBox("Ya existe un registro con el mismo nombre de pantalla : \"" + _Pantalla + "\". ¿Desea sobrescribirlo?", "Informes personalizables", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
                                        {
                                            _lbImportar = false;
                                        }
                                    }

                                    if (_lbImportar)
                                    {
                                        if (!_CrearListado())
                                        {
                                            lcErrorsInFile += _Error_Message + Environment.NewLine;
                                        }
                                        else
                                        {
                                            tcInfo += " + " + _Titulo.Trim() + " (" + _Pantalla.Trim() + ")" + Environment.NewLine;
                                        }
                                    }
                                    else
                                    {
                                        tcInfo += " - " + _Titulo.Trim() + " (" + _Pantalla.Trim() + ") (NO COPIADO)" + Environment.NewLine;
                                    }
                                }
                                else
                                {
                                    lcErrorsInFile += _Error_Message + Environment.NewLine;
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // An exception in one record is collected, and the loop continues
                                // with the next record.
                                lcErrorsInFile += "Error recuperando datos del registro de importación. " + Environment.NewLine + ex.Message;
                            }
                        }

                        // Any record error ends the import here, before any library or report file
                        // is copied.
                        if (!string.IsNullOrWhiteSpace(lcErrorsInFile))
                        {
                            _Error_Message = lcErrorsInFile;
                            return false;
                        }
                    }
                    else
                    {
                        _Error_Message = "No se ha encontrado el fichero \"import.json\" necesario para la importación.";
                        return false;
                    }

                    string lcDestinoInicioLibrerias = Path.Combine(lcRutaServidor, "Librerias\\");
                    string lcOrigenInicioLibrerias = Path.Combine(lcRutaPractica, "Librerias\\");

                    string lcDestinoVersionLibrerias = Path.Combine(lcRutaServidor, sage._50.VersionNumber.DirectoryFullNameVersion(lcRutaServidor));
                    string lcOrigenVersionLibrerias = Path.Combine(lcRutaPractica, sage._50.VersionNumber.DirectoryFullNameVersion(lcRutaPractica));

                    lcDestinoDLL = lcDestinoVersionLibrerias;
                    lcOrigenDLL = lcOrigenVersionLibrerias;
                    #region Copiamos los archivos                    

                    BaseReportPath myPath = new ReportPath();

                    string lcDestinoDIS = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), myPath._IniPamReportStoredPath) + "\\";
                    string lcDesarrolloDIS = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), myPath._IniPamReportStoredPath) + "\\";

                    if (Directory.GetFiles(lcPackPath + "\\" + lcFichero).Count() > 0)
                    {
                        tcInfo += Environment.NewLine + "Recuperados los siguientes ficheros : " + Environment.NewLine;

                        foreach (string lcFile in Directory.GetFiles(lcPackPath + "\\" + lcFichero))
                        {
                            try
                            {
                                FileInfo _Ficheroimportar = new FileInfo(lcFile);

                                switch (_Ficheroimportar.Extension)
                                {
                                    case ".dll":
                                        lcDestinoDLL = lcDestinoVersionLibrerias;
                                        lcOrigenDLL = lcOrigenVersionLibrerias;
                                        // Each library is copied twice: first to the version
                                        // folder, then to the Librerias folder, and each time also
                                        // to the matching local folder when it exists. A failed
                                        // local copy is only logged, while a failed server copy
                                        // adds its message to _Error_Message.
                                        for (int i = 0; i < 2; i++)
                                        {
                                            File.Copy(lcFile, Path.Combine(lcDestinoDLL, _Ficheroimportar.Name), true);

                                            if (Directory.Exists(lcOrigenDLL))
                                            {
                                                try
                                                {
                                                    File.Copy(lcFile, Path.Combine(lcOrigenDLL, _Ficheroimportar.Name), true);
                                                }
                                                catch (Exception e)
                                                {
                                                    DB.Registrar_Error(e);
                                                }   
                                            }

                                            tcInfo += " + Dll: " + Path.Combine(lcDestinoDLL, _Ficheroimportar.Name) + Environment.NewLine;

                                            lcDestinoDLL = lcDestinoInicioLibrerias;
                                            lcOrigenDLL = lcOrigenInicioLibrerias;
                                        }
                                        break;
                                    // Report files go to the server report folder and, when
                                    // present, to the local one. As with libraries, a failed local
                                    // copy is only logged.
                                    case ".report":
                                        File.Copy(lcFile, lcDestinoDIS + _Ficheroimportar.Name, true);
                                        if (Directory.Exists(lcDesarrolloDIS))
                                        {
                                            try
                                            {
                                                File.Copy(lcFile, lcDesarrolloDIS + _Ficheroimportar.Name, true);
                                                
                                            }
                                            catch (Exception e)
                                            {
                                                DB.Registrar_Error(e);
                                            }   
                                        }
                                        tcInfo += " + Report: " + lcDestinoDIS + _Ficheroimportar.Name + Environment.NewLine;
                                        break;                               
                                    default: break;
                                }
                            }
                            catch (Exception _Ex)
                            {
                                _Error_Message += _Ex.Message + Environment.NewLine;
                            }                            
                        }
                    }

                    if (Directory.Exists(lcPackPath))
                    {
                        Directory.Delete(lcPackPath, true);
                    }

                    #endregion

                    // Reloads the report libraries; if that fails, the info text asks the user to
                    // exit and re-enter the program.
                    if (sage._50.main_s50._Cargar_LibreriasReports())
                    {
                        tcInfo += Environment.NewLine + "Se ha cargado las librerías de informes personalizables con éxito.";
                    }
                    else 
                    {
                        tcInfo += Environment.NewLine + "Recuerde que para que la librería se copie en su terminal, debe salir y volver a entrar de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
                    }

                    // Record errors have already returned; at this point any file-copy message
                    // also makes the result false.
                    if (string.IsNullOrWhiteSpace(_Error_Message))
                    {
                        return true;
                    }
                }
                else
                {
                    _Error_Message = "No se ha encontrado la la carpeta descomprimida \"" + lcPackPath + "\\" + lcFichero + "\".";
                }                
            }
            else
            {
                _Error_Message = "El fichero de importación \"" + tcFile + "\" no existe.";                
            }

            return false;
        }

        #endregion

        #region OTROS            
        /// <summary>
        /// Checks that the text, or _Addon when the text is blank, starts with one of the allowed
        /// prefixes, ignoring case, and is strictly longer than it. Example: a prefix on its own is
        /// rejected, while the prefix followed by ".MiModulo" is accepted. By default the allowed
        /// prefixes are two fixed namespaces plus ADDON_NAMESPACE.
        /// </summary>
        public bool _ValidarAddon(string tcTextoValidacion = "", List<string> toAddonsPermitidos = null)
        {
            string lcMensaje = "";
            if (string.IsNullOrWhiteSpace(tcTextoValidacion))
            {
                tcTextoValidacion = _Addon;
            }
            if (toAddonsPermitidos == null)
            {
                toAddonsPermitidos = new List<string>() { "CallaBex.S50c.Reports", "CallaBex.S50c.Addons", ADDON_NAMESPACE };
            }

            lcMensaje = "El nombre debe empezar por uno de los siguientes patrones : " + string.Join(", ", toAddonsPermitidos) + Environment.NewLine;
            lcMensaje += Environment.NewLine + "Por ejemplo : \"CallaBex.S50c.Reports.MiModulo\". ";

            bool _validado = false;

            foreach (string lcAddon in toAddonsPermitidos)
            {
                if (tcTextoValidacion.Length > lcAddon.Length && tcTextoValidacion.Substring(0, lcAddon.Length).ToLower() == lcAddon.ToLower())
                {
                    _validado = true;
                }
            }
            // On success, an _Addon that starts with ADDON_NAMESPACE (compared case-sensitively)
            // moves the report to the Addon menu location, which later routes saves to the add-on
            // database.
            if (_validado)
            {
                if (_Addon.StartsWith(ADDON_NAMESPACE))
                {
                    _UbicacionEnMenu = UbicacionEnMenu.Addon;
                }
            }
            else
            {
                _Error_Message = lcMensaje;
            }

            return _validado;
        }

        /// <summary>
        /// Applies the same prefix rule as _ValidarAddon against a single fixed internal prefix,
        /// without writing any message.
        /// </summary>
        public bool _ValidarAddonInterno(string tcTextoValidacion = "")
        {
            string lcMensaje = "";
            string _InternoAddon = "brinoria";

            if (string.IsNullOrWhiteSpace(tcTextoValidacion))
            {
                tcTextoValidacion = _Addon;
            }

            if (tcTextoValidacion.Length > _InternoAddon.Length && tcTextoValidacion.Substring(0, _InternoAddon.Length).ToLower() == _InternoAddon.ToLower())
            {
                    return true;
            }
            
            return false;
        }



        /// <summary>
        /// Installs a library file by copying it to the server's Librerias folder and version
        /// folder, returning false with a message if either copy fails. The copy is logged through
        /// _AddRegistroZallaviaSys, mirrored to the local folders when the local Librerias folder
        /// exists, and followed by a reload of the report libraries. Once the server copies
        /// succeed, it always returns true.
        /// </summary>
        public bool _AddLibreria(string tcFile, string tcFileName, ref string tcInfo)
        {
            string lcRutaServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            string lcRutaPractica = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim();
            string lcDestinoDLL = Path.Combine(lcRutaServidor, sage._50.VersionNumber.DirectoryFullNameVersion(lcRutaServidor));
            string lcOrigenDLL = Path.Combine(lcRutaPractica, sage._50.VersionNumber.DirectoryFullNameVersion(lcRutaPractica));

            string lcDestinoInicioLibrerias = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "Librerias\\");
            string lcOrigenInicioLibrerias = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "Librerias\\");

            try
            {
                // "Librerias\\" ends in a separator, so the file name is appended directly.
                File.Copy(tcFile, lcDestinoInicioLibrerias + tcFileName, true);
                File.Copy(tcFile, Path.Combine(lcDestinoDLL, tcFileName), true);
            }
            catch (Exception ex)
            {
                _Error_Message = "Se ha producido un error copiando la librería en el servidor." + Environment.NewLine + ex.Message;
                return false;
            }

            string lcInformacionLog = "Se ha copiado el fichero \"" + tcFile + "\" en \"" + lcDestinoInicioLibrerias + tcFileName + "\"." + Environment.NewLine;
                   lcInformacionLog += "Se ha copiado el fichero \"" + tcFile + "\" en \"" + Path.Combine(lcDestinoDLL, tcFileName) + "\"." + Environment.NewLine;

            _AddRegistroZallaviaSys(lcInformacionLog);

            if (Directory.Exists(lcOrigenInicioLibrerias))
            {
                try
                {
                    File.Copy(tcFile, lcOrigenInicioLibrerias + tcFileName, true);
                    File.Copy(tcFile, Path.Combine(lcOrigenDLL, tcFileName), true);

                    if (sage._50.main_s50._Cargar_LibreriasReports())
                    {
                        tcInfo = Environment.NewLine + Environment.NewLine + "Se han cargado las librerías de informes personalizables con éxito.";
                    }
                    else
                    {
                        tcInfo = Environment.NewLine + Environment.NewLine + "Recuerde que para que la librería se copie en su terminal, debe salir y volver a entrar de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
                    }
                }
                catch (Exception)
                {
                    tcInfo = Environment.NewLine + Environment.NewLine + "Recuerde que para que la librería se copie en su terminal, debe salir y volver a entrar de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
                }   
            }            

            return true;
        }

        #endregion

        #endregion
    }
}
