/*
 * This partial of the generic purchase document declares its change events, the settings it copies
 * from EW_GLOBAL, its state properties, its constructors and the form and serialization entry
 * points. Field initializers run once per instance before any constructor body, so field lengths
 * and flags are fixed when the document is created. Every constructor path goes through the
 * data-access overload. That overload initializes the document, hooks navigation events and loads
 * addons. The linked form (_oForm) drives the lock handling in _EnUso and the access check in
 * _Solo_Lectura. _Show creates that form and takes the lock, and the finalizer releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.@global;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using velnetor;
using brinoria.docscompra.Forms;
using brinoria.docscompra.DataAccess;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> :
            IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>,
            IDocumentoTipado,
            IDocumentoImprimible,
            ISageReportsFilterProvider,
            ISageReportsDataProvider,
            ISageReportsEditDataProvider,
            IDocumentoImprimibleVFP,
            IDisposable,
            IDivisaOperableTipoCambio,
            IDivisaOperable,
            IProgresoObservable<ProgresoProceso>,
            INotifyPropertyChanged,
            IGestionDocumental,
            IMarcaImpreso,
            IAddons,
            IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {
            #region Eventos

            /// <summary>
            /// Events other code can subscribe to for form refresh, method completion and field
            /// changes in the header, lines and footer; the header has separate before and after
            /// events.
            /// </summary>
            public event _Event_Refrescar_Form_Handler _Event_Refrescar_Form;
            public event _Event_Metode_Finalitzat_Handler _Event_Metode_Finalitzat;
            public event _Event_Camps_Change_Handler _Event_Camps_Change;
            public event _Event_Camps_Cab_Change_Handler _Event_Camps_Cab_Change;
            public event _Event_Camps_Cab_Change_Before_Handler _Event_Camps_Cab_Change_Before;
            public event _Event_Camps_Cab_Change_After_Handler _Event_Camps_Cab_Change_After;
            public event _Event_Camps_Lin_Change_Handler _Event_Camps_Lin_Change;
            public event _Event_Camps_Pie_Change_Handler _Event_Camps_Pie_Change;
            public event _Event_Camps_Lin_Focus_Change_Handler _Event_Camps_Lin_Focus_Change;

            #endregion

            #region Propiedades
            /// <summary>
            /// Field widths are read from the global length dictionary when the document is
            /// created; an existing instance does not see later changes to those settings.
            /// </summary>
            protected internal int _nLongArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            protected internal int _nLongColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
            protected internal int _nLongTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            protected internal int _nLongAlmacen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen);
            protected internal int _nLongFamilia = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia);
            protected internal int _nLongCuenta = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            protected internal int _nLongFpag = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_fpag);
            /// <summary>
            /// Convert.ToBoolean(object) turns a null variable into false. A string value must
            /// parse as a boolean, otherwise construction throws FormatException.
            /// </summary>
            protected internal bool _llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            protected internal bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
            /// <summary>
            /// Appending "" turns a null variable into an empty string, so these string fields are
            /// never null.
            /// </summary>
            protected internal string _lcMascaraMon = EW_GLOBAL._GetVariable("wc_mascaramon") + "";
            protected internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa") + "";
            protected internal string _lcAlmacen = EW_GLOBAL._GetVariable("wc_almacen") + "";
            protected internal bool _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
            /// <summary>
            /// The user name gets the suffix "_NET"; a user "ADMIN" is stored as "ADMIN_NET".
            /// </summary>
            protected internal string _lcUsuario = EW_GLOBAL._GetVariable("wc_usuario") + "" + "_NET";
            protected internal string _lcKeyCopy = EW_GLOBAL._GetVariable("wc_keycopy") + "";
            protected internal bool _llMCampos2 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"));
            /// <summary>
            /// _EjercicioDB returns this value trimmed for documents that are not from a previous
            /// exercise.
            /// </summary>
            protected internal string _lcAny = EW_GLOBAL._GetVariable("wc_any") + "";
            protected internal bool _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            protected internal bool _llStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            protected internal bool _llSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
            protected internal bool _llColorGrupem = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem"));
            protected internal string _lcGrupo = EW_GLOBAL._GetVariable("wc_grupo") + "";
            protected internal bool _llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_opercomp"));
            protected internal bool _llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            protected internal bool _llAmDefCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampcom"));
            protected internal bool _llDesgloseEscandall = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_comesc"));
            protected internal bool _llNoActAutoTar = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_ACTUREF"));
            protected internal bool _llPregActTar = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_ACTREFL"));
            /// <summary>
            /// Unlike its neighbours, this flag is not read from a global variable and starts true.
            /// </summary>
            protected internal bool _llActualizaReferencia = true;
            protected internal bool _llLineasCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LINCOCL"));
            protected string _cSql = string.Empty;
            // Longitudes Campos
            protected internal int _nLongNomArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
            protected internal bool _lModUnicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
            /// <summary>
            /// Filled by _Addons_Cargar at the end of the constructor and read back by
            /// _GetPropiedades, keyed by addon name.
            /// </summary>
            public Dictionary<string, object> _Addons { get; } = new Dictionary<string, object>();
            /// <summary>
            /// Captured at construction; _Solo_Lectura asks it for the access level of
            /// _cFormAcceso.
            /// </summary>
            protected internal usuario.Usuario _oUsuario = usuario.Usuario._This;
            protected string _cReportBase = string.Empty;
            protected string _cReportTitlePreview = string.Empty;
            protected string _cFormImp = string.Empty;
            protected internal string _cAsi = string.Empty;
            protected string _cKeyCopy = string.Empty;
            // _Claves "EMPRESA" -> _Empresa
            // "NUMERO" -> _Numero
            public virtual Dictionary<string, string> _Keys
            {
                get
                {
                    // A new dictionary is built on each read, mapping key column names to property
                    // names, so a caller that changes the returned copy affects no other caller;
                    // derived documents can override it.
                    return new Dictionary<string, string>() { { "EMPRESA", "_Empresa" }, { "NUMERO", "_Numero" } };
                }
            }
            protected string _cEmpresa = string.Empty;
            protected string _cNumero = string.Empty;
            /// <summary>
            /// Mensaje de error.
            /// </summary>
            public string _Mensaje_Error
            {
                get
                {
                    return _lMensaje_Error;
                }
                set
                {
                    _lMensaje_Error = value;
                }
            }
            /// <summary>
            /// Starts empty rather than null, so readers of _Mensaje_Error can check its content
            /// without a null test.
            /// </summary>
            protected string _lMensaje_Error = string.Empty;
            protected internal List<MetodoFinalizado> _LlistaMetodes = new List<MetodoFinalizado>();
            protected internal List<CampsDocCompra> _LlistaCamps = new List<CampsDocCompra>();
            protected internal List<CampsDocCompraCab> _LlistaCampsCab = new List<CampsDocCompraCab>();
            protected internal List<CampsDocCompraLin> _LlistaCampsLin = new List<CampsDocCompraLin>();
            protected internal List<CampsDocCompraPie> _LlistaCampsPie = new List<CampsDocCompraPie>();
            protected internal string _cCondicionConsulta = string.Empty;
            /// <summary>
            /// Booleano que indica si el documento se está cargando con un documento guardado
            /// </summary>
            public bool _CarregantDocGuardat
            {
                get { return _lCarregantDocGuardat; }
                set { _lCarregantDocGuardat = value; }
            }
            /// <summary>
            /// Booleano que indica si el documento se está descargando
            /// </summary>
            public bool _DescarregantDocument
            {
                get { return _lDescarregantDocument; }
                set { _lDescarregantDocument = value; }
            }
            protected internal string _cFormAcceso = string.Empty;
            /// <summary>
            /// Tax and retention type tables for this document, keyed by string, each entry a
            /// property bag; both start empty.
            /// </summary>
            protected internal Dictionary<string, Dictionary<string, object>> _TiposIvaDocumento = new Dictionary<string, Dictionary<string, object>>();
            protected internal Dictionary<string, Dictionary<string, object>> _TipoRetencionDocumento = new Dictionary<string, Dictionary<string, object>>();
            /// <summary>
            /// Devuelve un booleano que indica si se está en modo consulta o en uso por otro equipo.
            /// </summary>
            public bool _EnUso
            {
                get
                {
                    // Reading _EnUso has a side effect: it refreshes the copy key for the current
                    // company, number and supplier, passing an empty supplier while there is no
                    // header. _Solo_Lectura reads _EnUso, so every read-only check also does this
                    // refresh.
                    _Comprovar_KeyCopy(_Empresa, _Numero, _Cabecera != null ? _Cabecera._Proveedor : "");

                    // True only when a form is linked, a lock object exists, the lock reports the
                    // document in use and this instance is not the one editing it. Without a form
                    // it is always false, so a document used without a screen is never seen as
                    // locked.
                    return this._LinkForm && _loEnUso != null && (_loEnUso._EnUso && !_loEnUso._Editando);
                }
                set
                {
                    // Without a linked form the assignment is ignored and the lock state does not
                    // change.
                    if (this._LinkForm && _loEnUso != null)
                    {
                        _loEnUso._CambiarBloqueo(value);
                    }
                }
            }
            /// <summary>
            /// Mensaje para el usuario de que el documento está en uso por otro equipo.
            /// </summary>
            public string _MensajeEnUso { get { if (_loEnUso != null) return _loEnUso._MensajeEnUso("documento"); return ""; } }
            /// <summary>
            /// Mensaje de aviso al usuario de que el documento está en uso por otro equipo.
            /// </summary>
            public string _MensajeAvisoEnUso
            {
                get
                {
                    return "";
                }
            }
            /// <summary>
            /// Clave del documento, formada por la empresa, número y proveedor.
            /// </summary>
            public string _KeyCopy
            {
                get
                {
                    return _cKeyCopy;
                }
            }
            /// <summary>
            /// Indica si se tienen acceso para modificar los datos en el documento.
            /// </summary>
            public virtual bool _Solo_Lectura
            {
                get
                {
                    // The screen access level is asked only when a form is linked. Without one the
                    // level is Completo, so processes without a screen are not limited by screen
                    // permissions.
                    _TiposAccesosPantalla nAcceso;
                    if (_LinkForm)
                    {
                        nAcceso = _oUsuario._Acceso(_cFormAcceso, false);
                    }
                    else
                    {
                        nAcceso = _TiposAccesosPantalla.Completo;
                    }

                    // Read-only if any condition holds, checked left to right with short-circuit.
                    // For example, a user with SoloLectura access gets true without
                    // _Validar_Solo_Lectura or the header being consulted.
                    return _EnUso || (nAcceso == _TiposAccesosPantalla.Denegado || nAcceso == _TiposAccesosPantalla.SoloLectura || nAcceso == _TiposAccesosPantalla.BajaSuscripcion) || this._Validar_Solo_Lectura() || _oCabecera._TraspasadoEjercicio || _llEvaluacionBloqueada || _llDocumentoEjercicioAnterior;
                }
            }
            /// <summary>
            /// Devuelve si el documento se está borrando.
            /// </summary>
            public bool _BorrandoDocumento
            {
                get
                {
                    return _lBorrandoDocumento;
                }
            }
            /// <summary>
            /// Devuelve si el documento se abrió con referencia a un formulario.
            /// </summary>
            public bool _LinkForm
            {
                get
                {
                    // All lock and access logic in this class depends on this test, so _oForm must
                    // be set before the lock is taken.
                    return _oForm != null;
                }
            }
            /// <summary>
            /// Indica si se muestran los mensajes al usuario.
            /// </summary>
            public bool _MostrarMensajes
            {
                get
                {
                    return _lMostrarMensajes;
                }
                set
                {
                    _lMostrarMensajes = value;
                }
            }
            /// <summary>
            /// Campos que no se muestran en los informes según la configuración.
            /// </summary>
            public virtual List<string> _ReportNonVisibleFields
            {
                get
                {
                    // The list is rebuilt from the current global variables on each read, unlike
                    // the fields above, which are captured once.
                    List<string> llCampos = new List<string>();

                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                        llCampos.Add("PESO");

                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                        llCampos.Add("COLOR");

                    // Size is hidden by the same wl_color flag as colour.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                        llCampos.Add("TALLA");

                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
                        llCampos.Add("CAJAS");

                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
                        llCampos.Add("OBRA");

                    // Convert.ToInt32 of a null variable is 0. A value of 0 or unset hides both
                    // discount columns, 1 hides only DTO2, and any other value hides neither.
                    switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_cAlbDtos")))
                    {
                        case 0:
                            llCampos.Add("DTO1");
                            llCampos.Add("DTO2");
                            break;
                        case 1:
                            llCampos.Add("DTO2");
                            break;
                    }

                    return llCampos;
                }
            }
            /// <summary>
            /// Título de la previsualización del informe.
            /// </summary>
            public string _ReportTitlePreview
            {
                get
                {
                    return _cReportTitlePreview;
                }
                set
                {
                    _cReportTitlePreview = value;
                }
            }
            /// <summary>
            /// Formato de impresión.
            /// </summary>
            public string _FormImp
            {
                get
                {
                    return _cFormImp;
                }
                set
                {
                    _cFormImp = value;
                }
            }
            /// <summary>
            /// Asiento del documento.
            /// </summary>
            public string _Asi
            {
                get
                {
                    return _cAsi;
                }
            }
            /// <summary>
            /// Tipo de documento.
            /// </summary>
            public virtual docsven.eTipoDocumento _TipoDocumento
            {
                get
                {
                    // The base document reports Indeterminado; typed documents override this.
                    return docsven.eTipoDocumento.Indeterminado;
                }
            }
            /// <summary>
            /// Objeto de impresión del documento.
            /// </summary>
            public virtual IDocPrint _DocPrint
            {
                get
                {
                    // Created lazily on first read with this document as its argument. The getter
                    // casts to DocPrintCompra, so an object assigned through the setter must be of
                    // that type or derived from it.
                    if (_oDocPrint == null)
                        _oDocPrint = (DocPrintCompra)Activator.CreateInstance(typeof(DocPrintCompra), new object[] { this });

                    return (DocPrintCompra)_oDocPrint;
                }
                set
                {
                    _oDocPrint = value;
                }
            }
            /// <summary>
            /// Formulario del documento.
            /// </summary>
            public FormBase _FormDocumento
            {
                get
                {
                    // Null when no form is linked; the linked form must derive from FormBase for
                    // the cast.
                    return (FormBase)_oForm;
                }
            }
            /// <summary>
            /// Base de datos del documento.
            /// </summary>
            public virtual string _DataBase
            {
                get
                {
                    // Derived documents can override this fixed database name.
                    return "GESTION";
                }
            }
            /// <summary>
            /// Tabla de la cabecera del documento.
            /// </summary>
            public virtual string _Tabla
            {
                get
                {
                    return _cTablaCab;
                }
            }
            /// <summary>
            /// Indica si el documento se gestiona por ejercicio.
            /// </summary>
            public virtual bool _GestEjercicio
            {
                get
                {
                    return true;
                }
            }
            /// <summary>
            /// Ejercicio del documento, siempre se le pide al ORM el modelado con el nombre de ejercicio en modo texto del documento.
            /// </summary>
            public string _EjercicioDB
            {
                get
                {
                    // Documents from a previous exercise use the stored _cEjercicioDB. All others
                    // use the session value with surrounding spaces trimmed.
                    if (_llDocumentoEjercicioAnterior)
                    {
                        return _cEjercicioDB;
                    }
                    else
                    {
                        return this._lcAny.Trim();
                    }
                }
            }
            protected internal string _cEjercicioDB = string.Empty;
            /// <summary>
            /// The header update mode starts at Nothing until the document is loaded or edited.
            /// </summary>
            protected internal enumerations.eTipoActualizacionDocumento _eInsertUpdateCabecera = enumerations.eTipoActualizacionDocumento.Nothing;

            /// <summary>
            /// By default saving posts the invoice amount to accounting; set it to false to skip
            /// that.
            /// </summary>
            private bool _lContabilizarFactura = true;
            /// <summary>
            /// Define si en el momento del guardado se genera o no a contabilidad el importe correspondiente
            /// </summary>
            public bool _ContabilizarFactura
            {
                get { return _lContabilizarFactura; }
                set { _lContabilizarFactura = value; }
            }
            /// <summary>
            /// Read by the finalizer: true releases the lock, false only clears the editing flag.
            /// </summary>
            protected internal bool _lDesbloquearAlDestruir = true;
            /// <summary>
            /// Each document has its own lock object, so _loEnUso is not null unless it is replaced
            /// later.
            /// </summary>
            protected internal EnUso _loEnUso = new EnUso();
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public Type _FormDocumentoBaseType = typeof(frmDocCompraAlbaran);
            public StockArt _StockArt = new StockArt(true, 1000);
            /// <summary>
            /// Observers registered for progress notifications of this document.
            /// </summary>
            protected List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();
            protected BindingList<IEntregasDoc> _oEntregas = new BindingList<IEntregasDoc>();
            #endregion

            #region Constructores

            public ewDocCompra(IDocsCompraDA dataAccess)
            {
                // A null data access object is rejected before any initialization runs.
                _dataAccessCompra = dataAccess ?? throw new ArgumentNullException(nameof(dataAccess));

                // Initialization comes first because it may create _Navegacion; the event hooks
                // below are added only if it exists.
                Inicializar_Constructor_ewDocCompra();

                if (_Navegacion != null)
                {
                    _Navegacion._ValorActual_Change_After += _Navegacion__ValorActual_Change_After;
                    _Navegacion._ValorActual_Change_Before += _Navegacion__ValorActual_Change_Before;
                }

                // Addons load last, after the navigation hooks, so they see a fully initialized
                // document.
                _Addons_Cargar();
            }

            public ewDocCompra() : this(new DocsCompraDA())
            {
            }

            public ewDocCompra(object toForm) : this(new DocsCompraDA())
            {
                // The form is stored only after the chained constructor finishes, so _LinkForm is
                // still false during initialization and addon loading.
                _oForm = toForm;
            }

            ~ewDocCompra()
            {
                // Runs on the finalizer thread when the object is collected, releasing or keeping
                // the lock according to _lDesbloquearAlDestruir.
                if (_lDesbloquearAlDestruir)
                    _Bloquear_Documento(false);
                else
                    _loEnUso._Editando = false;
            }

            #endregion

            /// <summary>
            /// Muestra el formulario del documento.
            /// </summary>
            public virtual void _Show()
            {
                // With no form type set, _Show does nothing.
                if (_FormDocumentoBaseType != null)
                {
                    // The form type needs a constructor that takes the document; the instance is
                    // handled as dynamic so its _Show can be called without a shared base type.
                    dynamic loForm = Activator.CreateInstance(_FormDocumentoBaseType, new object[] { this });
                    if (loForm != null)
                    {
                        // _oForm is assigned before _EnUso is read so that _LinkForm is true and
                        // the lock check applies.
                        _oForm = loForm;

                        // The lock is taken only when another station is not already editing the
                        // document.
                        if (!_EnUso)
                            _Bloquear_Documento(true);

                        ((dynamic)_Cabecera)._Mostrar_Sellos();
                        // The header stamps are shown before the form is displayed.
                        loForm._Show();
                    }
                }
            }

            /// <summary>
            /// Metodo que obtiene las propiedades de la capa de base de datos para un valor del diccionario OwnerName
            /// </summary>
            /// <returns>Diccionario con la propiedad y un objeto con los valores</returns>
            public Dictionary<string, object> _GetPropiedades()
            {
                Dictionary<string, object> llResult = null;
                // These properties are left out of the reflected result: lines and addons are
                // added in their own form below, and the others are session or lock state, some
                // with getters that have side effects, such as _EnUso refreshing the copy key.
                List<string> llExcludedProperties = new List<string>() { "_Lineas", "_Addons", "_CarregantDocGuardat", "_DescarregantDocument",
                                                                        "_KeyCopy", "_EnUso", "_Solo_Lectura", "_Mensaje_Error","_Mensaje_Info_Cambio",
                                                                        "_MensajeEnUso", "_LinkForm" };
                // The shared helper reflects the public properties of this instance, minus the
                // excluded names.
                llResult = functions.FUNCTIONS._GetPropiedades(this, llExcludedProperties);

                // Añadimos las líneas
                if (!llResult.ContainsKey("_Lineas"))
                {
                    // Lines are added only when the helper did not already produce them and the
                    // line result is not null or empty.
                    var llLineas = GetPropiedadesLineas();
                    if (llLineas != null && llLineas.Count > 0) llResult.Add("_Lineas", GetPropiedadesLineas());
                }

                // Añadimos los addons
                if (this._Addons.Count > 0)
                {
                    // Each addon's properties are nested under its own key inside a single
                    // "_Addons" entry.
                    Dictionary<string, object> llKeyValues = new Dictionary<string, object>();
                    _ExtensionDocVentaDocumento llInfoAddon = null;
                    foreach (var llAddon in this._Addons)
                    {
                        try
                        {
                            // An addon that is not a _ExtensionDocVentaDocumento throws on the
                            // cast and is skipped. An exception from its own _GetPropiedades is
                            // skipped the same way.
                            llInfoAddon = (_ExtensionDocVentaDocumento)llAddon.Value;
                            if (llInfoAddon != null) llKeyValues.Add(llAddon.Key, llInfoAddon._GetPropiedades());
                }
                        catch (Exception) { }
                }
                    // The "_Addons" key is added only when at least one addon contributed
                    // properties.
                    if (llKeyValues?.Count > 0) llResult.Add("_Addons", llKeyValues);
                }

                // The result is the reflected properties plus the optional "_Lineas" and "_Addons"
                // entries.
                return llResult;
            }
        }
    }
}
