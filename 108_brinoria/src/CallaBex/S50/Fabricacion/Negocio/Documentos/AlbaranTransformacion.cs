// ReSharper disable UnusedMember.Local
// ReSharper disable UnusedMember.Global
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantNameQualifier

#region

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.articulo;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.functions.DataAccess;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.global.Diccionarios;
using velnetor;

#endregion

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranTransformacion : DocumentoBase, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea
    {
        //Campos generales
        public eTipoDocumento _TipoDocumento = eTipoDocumento.AlbaranTransformacion;

        public eTipoDocumentoGeneral _TipoDocumentoGeneral = eTipoDocumentoGeneral.Otros;

        //Variables locales de datos Almacen/Fabrica/Ejercicio/PesoArticulos

        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        internal string _lcAlmacenFabricacion = EW_GLOBAL._GetVariable("wc_almfabri").ToString().Trim();

        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

        //Variables locales de Peso/Color/Operario

        internal bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));

        /// <summary>
        /// _llColor gates the check in the _Unidades setter that demands both a size and a colour
        /// before units are accepted for articles with sizes and colours.
        /// </summary>
        internal bool _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        private bool _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));

        private bool _lConPartes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));

        /// <summary>
        /// _lOperario and _llOperario read the same global flag, so within one instance they always
        /// hold the same value.
        /// </summary>
        internal bool _llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));

        //Variables locales de longitudes Articulo/Talla/Color

        internal int _nLongArt = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo);

        internal int _nLongTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);

        internal int _nLongColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);

        /// <summary>
        /// Formatting mask for costs, built from the sale-price mask entry.
        /// </summary>
        private readonly ewMascara loMascaraCoste = new ewMascara(KeyDiccionarioMascara.wc_precioven);

        internal bool _llUtilizarFormulas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_proform"));


        internal bool _llUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
        /// <summary>
        /// Each of these four fields fetches the lot configuration object again and casts it to
        /// LotesConfig, keeping a single setting from it.
        /// </summary>
        internal bool _llRendimiento = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Mostrar_Rendimiento;

        internal string _lcDefLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;

        internal bool _llSinCaducidad = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Sin_Caducidad;

        internal bool llImpresionAgrupada = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Impresion_Agrupada;

        #region Campos Db

        /// <summary>
        /// These ewCampo holders track old and new values; the setters below keep _NewVal in step
        /// with what was stored, and the size and colour setters restore _NewVal from _OldVal when
        /// a change is refused.
        /// </summary>
        protected internal ewCampo _nUnidades = new ewCampo();

        protected internal ewCampo _nPeso = new ewCampo();

        protected internal ewCampo _cTalla = new ewCampo();

        protected internal ewCampo _cColor = new ewCampo();

        protected internal ewCampo _cArticulo = new ewCampo();

        protected internal ewCampo _dFecha = new ewCampo();

        protected internal ewCampo _cAlmacen = new ewCampo();

        protected internal ewCampo _dCoste = new ewCampo();

        /// <summary>
        /// Loaded once in the constructor together with _lActualizarCoste and _lNoPermitirSinStock
        /// from the company tables.
        /// </summary>
        internal decimal _nPorcentajeEstructural;

        internal bool _lActualizarCoste;

        internal bool _lNoPermitirSinStock;

        #endregion

        internal bool _lDesmarcarDocEjercicioAnterior;

        private string _cMensaje_Error = "";

        private string _cAdicional = "";

        internal bool _lSemaforoGuardarLinea = false;
        /// <summary>
        /// Cached article for the current code; the _Articulo getter rebuilds it whenever the
        /// stored code differs, and the setter replaces it on every accepted value.
        /// </summary>
        internal Articulo _oArticulo;
        protected internal Update_Stocks _oUpdateStock = new Update_Stocks();

        internal DateTime? _lOldFechaAcabado;
        /// <summary>
        /// Resolved from the dependency injector in the constructor; the constructor's lookups all
        /// go through it.
        /// </summary>
        private readonly ITransformacionDA _transformacionDA;

        private frmProgreso _oFrmProgreso;
        private Int32 _nValorPrcProgressBar = 0;
        protected internal CostesComponentes _oCostesComponentes = new CostesComponentes();

        private decimal _privateDto1;
        private decimal _privateDto2;
        private decimal _privateDto3;
        private decimal _privateDto4;
        private decimal _privateDto5;
        private decimal _privateDto6;

        private DocPrintFabricacion _oDocPrint;

        public CostesComponentes _CostesComponentes 
        { 
            get 
            { 
                // The components cost object is linked back to this document lazily, so an object
                // assigned through the setter gets linked on its next read if its _Documento is
                // still null.
                if (_oCostesComponentes._Documento == null)
                {
                    _oCostesComponentes._Documento = this;
                }
                
                return _oCostesComponentes;
            }
            set
            {
                _oCostesComponentes = value;
            }
        
        }

        public AlbaranTransformacion()
        {
            _transformacionDA = DependencyInjector.Instance.Retrieve<ITransformacionDA>();
            // Field initializers run before this body, so _lcEmpresa is already read from the
            // global variables when it is used here to restrict navigation to the current company,
            // with the code passed through SQLString before concatenation.
            Navegacion._Condicion = "EMPRESA=" + _transformacionDA.SQLString(_lcEmpresa);
            // These three lookups run once per instance through the injected data access;
            // Convert.ToDecimal and Convert.ToBoolean turn a null result into 0 and false
            // respectively.
            _nPorcentajeEstructural = Convert.ToDecimal(_transformacionDA.SQLValor("EMPRESA", "CODIGO", _lcEmpresa, "PORESTRUT", "GESTION"));
            _lActualizarCoste = Convert.ToBoolean(_transformacionDA.SQLValor("EMPRESA", "CODIGO", _lcEmpresa, "ACTCOSTCOM", "GESTION"));
            _lNoPermitirSinStock = Convert.ToBoolean(_transformacionDA.SQLValor("FLAGS", "EMPRESA", _lcEmpresa, "STOCK", "GESTION"));
        }
        public string _Mensaje_Error
        {
            get { return _cMensaje_Error; }

            set
            {
                // The text is always stored, but it is shown as an error dialog only when a form
                // is attached; without one it is just kept for callers to read.
                _cMensaje_Error = value;
                if (_oForm != null)
                {
                    FUNCTIONS._MessageBox(_cMensaje_Error, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Campos propios de documento

        #region Campos generales de documento

        [FieldName("Empresa")]
        [DisplayName("EMPRESA")]
        [DefaultValueAttribute("")]
        [DataType(DataType.Text)]
        public string _Empresa
        {
            // Like the other field properties, the column name declared in the attribute is
            // resolved with GetFieldName and the row value is read and written through _Campo.
            get { return Convert.ToString(_Campo(GetFieldName("_Empresa"))); }
            set
            {
                _Campo(GetFieldName("_Empresa"), value);
            }
        }

        [FieldName("Numero")]
        [DisplayName("Número")]
        [ReportProperty("Numero", "", "Número:")]
        [DefaultValueAttribute("")]
        [DataType(DataType.Text)]
        public string _Numero
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Numero"))); }
            set
            {
                // Reassigning the same non-empty number does nothing, so keys and totals are not
                // recomputed needlessly.
                if (!String.IsNullOrEmpty(_Numero) && _Numero == value) return;
                // Key values are assigned before the new number is written, and totals are
                // recalculated afterwards.
                AsignarValoresClave();
                // Numbers are stored right-aligned in ten characters: "42 " becomes eight spaces
                // followed by 42; longer values are kept whole because PadLeft never truncates.
                value = value.TrimEnd().PadLeft(10);
                _Campo(GetFieldName("_Numero"), value);
                _CalcularTotales();
            }
        }

        [FieldName("Fecha")]
        [DisplayName("Fecha")]
        [ReportProperty("Fecha", "dd/MM/yyyy", "Fecha:")]
        public DateTime _Fecha
        {
            get { return Convert.ToDateTime(_Campo(GetFieldName("_Fecha"))); }
            set
            {
                // Only the date part is stored, so an afternoon timestamp is saved as midnight of
                // that same day.
                _Campo(GetFieldName("_Fecha"), value.Date);
            }
        }
        #endregion

        [FieldName("Acabado")]
        [DisplayName("Acabada")]
        [ReportProperty("Acabado", "", "Acabada:")]
        [DefaultValueAttribute(false)]
        public bool _Acabado
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Acabado"))); }
            set
            {
                _Campo(GetFieldName("_Acabado"), value);
            }
        }

        [FieldName("F_Acabado")]
        [DisplayName("Fecha acabada")]
        [ReportProperty("F_Acabado", "dd/MM/yyyy", "Fecha acabada:")]
        public DateTime? _Fecha_Acabado
        {
            get
            {
                var valor = _Campo(GetFieldName("_Fecha_Acabado"));
                // Any stored value that is not a DateTime, such as DBNull, reads as no completion
                // date.
                return valor is DateTime ? Convert.ToDateTime(valor) : null;
            }
            set
            {
                _Campo(GetFieldName("_Fecha_Acabado"), value);
                // Every assignment also runs the extended update, even when the value is
                // unchanged.
                this.__Update_Extendido();
            }
        }

        #region Campos documento ligeramente diferentes

        [FieldName("Almacen")]
        [DisplayName("Almacén")]
        [ReportProperty("Almacen", "", "Almacén:")]
        public string _Almacen
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Almacen"))); }
            set
            {
                // A change only counts outside loading, and the write below sits inside the
                // modified branch, so while _IsLoading is true, or when the value is the same,
                // nothing is stored at all.
                var almacen_modificado = false;
                if (!_IsLoading)
                    almacen_modificado = (_Almacen != value);

                if (almacen_modificado)
                {
                    if (!String.IsNullOrWhiteSpace(_Articulo))
                    {
                        if (_Unidades != 0)
                        {
                            // With header units already assigned, the old warehouse is written
                            // back in place of the new one, so the field stays as it was and the
                            // form is refreshed to show it.
                            value = _Almacen;
                            _Error_Message = "No se puede modificar el almacén de la cabecera, porque existen unidades asignadas.";
                            if (_LinkForm)
                            {
                                ((frmAlbaranTransformacion)this._FormMante)._Refresh();
                            }
                        }
                        else
                        {
                            Boolean preguntas = false, cambiar_almacen = true;
                            // The question is offered only when the detail has lines and every
                            // line has zero units; lines of 0 and 0 allow it, lines of 0 and 3 do
                            // not, and in that case the lines keep their warehouse while the
                            // header still changes.
                            if (((AlbaranTransformacionDetalle)detalleDocumento)._Items.Count > 0)
                            {
                                preguntas = true;
                                foreach (AlbaranTransformacionDetalle.Linia linea in detalleDocumento)
                                {
                                    preguntas = preguntas && linea._Unidades == 0;
                                }
                            }

                            if (preguntas)
                            {
                                var mensaje = "¿ Desea cambiar el almacén en los componentes ?";
                                // With no handler subscribed, cambiar_almacen stays true and the
                                // lines are changed without asking.
                                if (PreguntarSiModificarAlmacenLinea != null)
                                {
                                    cambiar_almacen = PreguntarSiModificarAlmacenLinea(mensaje, "Albarán de transformación");
                                }

                                if (cambiar_almacen)
                                {
                                    foreach (AlbaranTransformacionDetalle.Linia linea in detalleDocumento)
                                    {
                                        linea._Almacen = value;
                                    }
                                }
                            }
                        }
                    }

                    _Campo(GetFieldName("_Almacen"), value);
                    // _NewVal is kept equal to the stored warehouse so later comparisons see the
                    // accepted value.
                    _cAlmacen._NewVal = value;

                }
            }
        }

        [FieldName("Operario")]
        [DisplayName("Operario")]
        [ReportProperty("Operario", "", "Operario:")]
        public string _Operario
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Operario"))); }
            set
            {
                _Campo(GetFieldName("_Operario"), value);
            }
        }
        [FieldName("Obra")]
        [DisplayName("Obra")]
        [ReportProperty("Obra", "", "Obra:")]
        public string _Obra
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Obra"))); }
            set
            {
                _Campo(GetFieldName("_Obra"), value);
            }
        }

        [FieldName("Articulo")]
        [DisplayName("Artículo")]
        [ReportProperty("Articulo", "", "Artículo:")]
        public string _Articulo
        {
            get
            {
                var codigo = Convert.ToString(_Campo(GetFieldName("_Articulo")));
                // Reading the code has a side effect: the cached article is rebuilt when it no
                // longer matches the stored code.
                if (_oArticulo == null || !_oArticulo._Codigo.Equals(codigo))
                {
                    _oArticulo = new Articulo(codigo);
                }
                return codigo;
            }
            set
            {
                if (value == null)
                    return;

                // A null value is ignored, and trailing spaces are trimmed before validation, so
                // "A1  " is checked and stored as "A1".
                value = value.TrimEnd();

                if (!_ValorCorrectoArticulo(value))
                    return;

                // The comparison happens before the write; an invalid code has already returned
                // without changing anything.
                var lcArticulo_Modificado = (_Articulo != value);
                _Campo(GetFieldName("_Articulo"), value);
                _cArticulo._NewVal = value;
                _oArticulo = new Articulo(value);

                if (lcArticulo_Modificado)
                {
                    var olCampos = new System.Collections.Generic.Dictionary<string, object>();

                    olCampos.Clear();
                    // On a new article, units and weight are reset to zero through _UpdateSilent,
                    // so the stock check and breakdown recalculation of the _Unidades setter do
                    // not run for this reset.
                    olCampos.Add("SALIDA", 0m);
                    olCampos.Add("PESO", 0m);
                    _UpdateSilent(olCampos);

                    // Units are already zero at this point, so the colour and size setters do not
                    // refuse clearing; outside loading, the cleared values still pass through
                    // their validation.
                    _Color = string.Empty;
                    _Talla = string.Empty;
                    // The unit cost is copied from _Coste before the breakdown is inserted for the
                    // new article.
                    this._Coste_Unitario = this._Coste;
                    _Escandallo_Insertar();
                }
            }
        }

        [FieldName("Salida")]
        [DisplayName("Unidades")]
        [ReportProperty("Salida", "wc_unidades", "Unidades:")]
        public decimal _Unidades
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Unidades"))); }
            set
            {
                // The previous units are kept so that _Escandallo_Recalcular can scale the
                // breakdown from the old quantity to the new one.
                var unidadesAnteriores = _Unidades;

                if (_Unidades != value)
                {
                    // For articles with sizes and colours, units need both a size and a colour;
                    // otherwise only the in-memory copies drop to zero and the setter returns
                    // before the stored field, totals or breakdown are touched.
                    if (_llColor && _oArticulo._Con_TallasyColores && !_IsLoading)
                    {
                        if (String.IsNullOrWhiteSpace(_Talla) || String.IsNullOrWhiteSpace(_Color))
                        {
                            _Error_Message = "Debe especificar una talla y un color.";
                            _privateUnidades = 0;
                            _nUnidades._NewVal = _privateUnidades;
                            if (_LinkForm)
                            {
                                ((frmAlbaranTransformacion)this._FormMante)._Refresh();
                            }
                            return;
                        }
                    }

                    // _Validar_Stock receives the old and new units; if it refuses, the private
                    // and _NewVal copies of units and weight drop to zero, but the stored field
                    // keeps its previous value.
                    if (_Validar_Stock(_Unidades, value))
                    {
                        _privateUnidades = value;
                        _nUnidades._NewVal = value;
                        _Campo(GetFieldName("_Unidades"), value);
                        if (_llPeso)
                        {
                            var values = new System.Collections.Generic.Dictionary<string, object>();
                            decimal peso = 0.0m;
                            var pesoArticulo = String.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : Convert.ToString(_oArticulo._Campo("peso")).Trim();

                            if (!String.IsNullOrWhiteSpace(pesoArticulo))
                            {
                                // The article weight is read as text, any comma is taken as the
                                // decimal separator, and it is converted culture-independently,
                                // so "1.5" and "1,5" both become 1.5.
                                peso = Convert.ToDecimal(pesoArticulo.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            }
                            values.Clear();
                            // The weight is the article weight times the units, so a weight of 1,5
                            // with 4 units gives PESO 6.0; it is written silently and does not go
                            // through the _Peso setter, which would save.
                            values.Add("PESO", peso * Convert.ToDecimal(value));
                            _UpdateSilent(values);
                        }
                        _privateUnidades = value;
                    }
                    else
                    {
                        _privateUnidades = 0;
                        _nUnidades._NewVal = _privateUnidades;
                        _privatePeso = 0;
                        _nPeso._NewVal = _privatePeso;
                    }

                    var olError = string.Empty;
                    // The extension hook runs whether or not the stock check passed, and it
                    // receives the requested value.
                    this.__Gestion_Delegada_Ext_Unidades(value, ref olError);

                    // _NewVal is read back from the stored field so that it reflects anything the
                    // hook changed before the totals and breakdown are recalculated.
                    _nUnidades._NewVal = _Unidades;
                    _CalcularTotales();
                    _Escandallo_Recalcular(unidadesAnteriores);
                }
            }
        }

        private decimal _privateUnidades;

        [FieldName("Peso")]
        [DisplayName("Peso")]
        [ReportProperty("Peso", "wc_mascarapeso", "Peso:")]
        public decimal _Peso
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Peso"))); }
            set
            {
                _Campo(GetFieldName("_Peso"), value);
                _privatePeso = value;

                var olError = string.Empty;
                this.__Gestion_Delegada_Ext_Peso(value, ref olError);

                _nPeso._NewVal = _privatePeso;
                // Unlike the units setter, every weight assignment saves the document at once,
                // after the extension hook has run.
                _Save();
            }
        }

        private decimal _privatePeso;

        [FieldName("Talla")]
        [DisplayName("Talla")]
        [ReportProperty("Talla", "", "Talla:")]
        public string _Talla
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Talla"))); }
            set
            {
                // While loading, both the units check and size validation are skipped and the
                // value is stored directly.
                if (!_IsLoading)
                {
                    if (_Talla!=value)
                    {
                        if (_Unidades != 0)
                        {
                            _Error_Message = "No se puede modificar la talla porque existen unidades asignadas.";
                            // A refused change restores the tracked value from _OldVal; the stored
                            // size is left untouched because the method returns before writing.
                            _cTalla._NewVal = _cTalla._OldVal;
                            if (_LinkForm)
                            {
                                ((frmAlbaranTransformacion)this._FormMante)._Refresh();
                            }
                            return;
                        }
                    }
                    if (!Validar_Talla(value))
                    {
                        if (_LinkForm)
                        {
                            ((frmAlbaranTransformacion)this._FormMante)._Refresh();
                        }
                        return;
                    }

                }
                _Campo(GetFieldName("_Talla"), value);
                _cTalla._NewVal = value;


                // Outside loading this branch is reached only when the size is unchanged, because
                // a change is refused above whenever units exist; during loading it runs for any
                // size once units and colour are set.
                if (_Unidades!=0&&!string.IsNullOrWhiteSpace(_Color))
                {

                    var lcError = string.Empty;
                    this.__Gestion_Delegada_Ext_Talla(value, ref lcError);
                }
            }
        }
        # endregion

        [FieldName("Color")]
        [DisplayName("Color")]
        [ReportProperty("Color", "", "Color:")]
        public string _Color
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Color"))); }
            set
            {
                if (!_IsLoading)
                {
                    if (_Color!=value)
                    {
                        if (_Unidades != 0)
                        {
                            _Error_Message = "No se puede modificar el color porque existen unidades asignadas.";
                            // The colour follows the same rules as the size: with units assigned a
                            // change is refused and the tracked value is restored from _OldVal.
                            _cColor._NewVal = _cColor._OldVal;
                            if (_LinkForm)
                            {
                                ((frmAlbaranTransformacion)this._FormMante)._Refresh();
                            }
                            return;
                        }
                        
                    }
                    if (!Validar_Color(value))
                    {
                        if (_LinkForm)
                        {
                            ((frmAlbaranTransformacion)this._FormMante)._Refresh();
                        }
                        return;
                    }
                   
                }
                _Campo(GetFieldName("_Color"), value);
                _cColor._NewVal = value;
                // The hook runs only when units exist and a size is set; outside loading that
                // means the colour was reassigned unchanged, since a real change with units
                // returned above.
                if (_Unidades!=0&&!string.IsNullOrWhiteSpace(_Talla))
                {
                    var lcError = string.Empty;
                    this.__Gestion_Delegada_Ext_Color(value, ref lcError);
                }
            }
        }


        #endregion
    }
}
