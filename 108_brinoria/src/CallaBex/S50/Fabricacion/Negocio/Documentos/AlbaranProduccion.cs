/*
 * Holds the header of a production record: the produced article, its units, weight, size and
 * colour, warehouse, finish state and unit costs. Each property is mapped to a stored field by its
 * FieldName attribute and read or written through _Campo. Several setters start follow-on work. A
 * new article clears units, weight, size and colour and inserts the escandallo. New units are
 * checked against size and colour, may set the weight, and recompute totals and the escandallo. A
 * new warehouse can be copied to the detail lines and triggers a cost update. Configuration comes
 * from global variables when the object is built and from company rows read in the constructor.
 */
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
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using velnetor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranProduccion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        /// <summary>
        /// Read in the constructor from the company row's PORESTRUP column and converted with
        /// Convert.ToDecimal.
        /// </summary>
        internal decimal _nPorcentajeEstructural;
        /// <summary>
        /// Read in the constructor from the company row's ACTCOSTPRI column.
        /// </summary>
        internal bool _lActualizarCoste;
        /// <summary>
        /// Read in the constructor from the FLAGS table's STOCK column for the current company.
        /// </summary>
        internal bool _lNoPermitirSinStock;
        internal bool _lDesmarcarDocEjercicioAnterior;
        internal bool _lSemaforoGuardarLinea;
        /// <summary>
        /// Cached article object for the current article code. The _Articulo getter rebuilds it
        /// whenever its code differs from the stored field. The _Unidades setter reads its
        /// properties directly.
        /// </summary>
        internal Articulo _oArticulo;

        /// <summary>
        /// Field initializers run before the constructor body, so _lcEmpresa is already filled when
        /// the constructor uses it in its queries. Each global is read once per instance, so later
        /// changes to the globals are not seen by an existing object.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal string _lcAlmacenFabricacion = EW_GLOBAL._GetVariable("wc_almfabri").ToString().Trim();
        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
        internal bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        internal bool _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        internal bool _llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
        internal int _nLongArt = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo);
        internal int _nLongTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);
        internal int _nLongColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
        internal bool _llUtilizarFormulas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_proform"));
        internal bool _llUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
        /// <summary>
        /// Each of these four settings is taken from the same lot configuration global, cast to
        /// LotesConfig each time.
        /// </summary>
        internal bool _llRendimiento = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Mostrar_Rendimiento;
        internal string _lcDefLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
        internal bool _llSinCaducidad = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Sin_Caducidad;
        internal bool llImpresionAgrupada = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Impresion_Agrupada;
        private bool _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
        private bool _lConPartes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));
        /// <summary>
        /// Formatting mask for cost values, keyed by the sale-price mask setting.
        /// </summary>
        private ewMascara loMascaraCoste = new ewMascara(KeyDiccionarioMascara.wc_precioven);

        #region DECLARACION DE CAMPOS
        /// <summary>
        /// Change trackers. The matching property setters write _NewVal, and the _Almacen setter
        /// reads _cAlmacen._OldVal as the previous warehouse.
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
        /// Set by the _Acabado setter. It stays false while the record is loading, so loading is
        /// not counted as a change.
        /// </summary>
        internal bool _lAcabadoCambiado;
        internal DateTime? _lOldFechaAcabado;
        protected internal Update_Stocks _oUpdateStock = new Update_Stocks();
        private IProduccionDA _produccionDA;
        #endregion


        /// <summary>
        /// Resolves the data access service through the dependency injector. It limits navigation
        /// to the current company and loads the three company settings used by the cost and stock
        /// fields.
        /// </summary>
        public AlbaranProduccion()
        {
            _produccionDA = DependencyInjector.Instance.Retrieve<IProduccionDA>();
            // The company code is passed through SQLString before being concatenated, so the
            // navigation condition gets a properly formatted literal.
            Navegacion._Condicion = "EMPRESA=" + _produccionDA.SQLString(_lcEmpresa);
            _nPorcentajeEstructural = Convert.ToDecimal(_produccionDA.SQLValor("EMPRESA", "CODIGO", _lcEmpresa, "PORESTRUP", "GESTION"));
            _lActualizarCoste = Convert.ToBoolean(_produccionDA.SQLValor("EMPRESA", "CODIGO", _lcEmpresa, "ACTCOSTPRI", "GESTION"));
            _lNoPermitirSinStock = Convert.ToBoolean(_produccionDA.SQLValor("FLAGS", "EMPRESA", _lcEmpresa, "STOCK", "GESTION"));
        }

        private frmProgreso _oFrmProgreso = null;
        private string _cMensaje_Error = "";
        private string _cAdicional = "";

        /// <summary>
        /// Setting a message stores it and shows a message box only when _oForm is set. Without a
        /// form the text is only kept for the getter.
        /// </summary>
        public string _Mensaje_Error
        {
            set
            {
                _cMensaje_Error = value;
                if (_oForm != null)
                { FUNCTIONS._MessageBox(_cMensaje_Error, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Hand); }
            }
            get
            {
                return _cMensaje_Error;
            }
        }

        private int _nValorPrcProgressBar = 0;


        #region FUNCIONES DE ACCESO A DATOS

        [FieldName("Empresa")]
        [DisplayName("EMPRESA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Empresa
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Empresa"))); }
            set { _Campo(GetFieldName("_Empresa"), value); }
        }

        [FieldName("Numero")]
        [DisplayName("Número")]
        [ReportProperty("Numero", "", "Número:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Numero
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Numero"))); }
            set
            {
                // An unchanged, non-empty number is ignored. Otherwise key values are assigned,
                // the number is right-aligned to 10 characters and totals are recomputed. Example:
                // "123  " becomes "123" after TrimEnd, then seven spaces plus "123".
                if (!string.IsNullOrEmpty(_Numero) && _Numero == value)
                { return; }

                AsignarValoresClave();
                value = value.TrimEnd().PadLeft(10);
                _Campo(GetFieldName("_Numero"), value);
                _CalcularTotales(); //Calculo las cantidades al cambiar el numero de documento
            }
        }

        [FieldName("Fecha")]
        [DisplayName("Fecha")]
        [ReportProperty("Fecha", "dd/MM/yyyy", "Fecha:")]
        public DateTime _Fecha
        {
            get { return Convert.ToDateTime(_Campo(GetFieldName("_Fecha"))); }
            // Only the date part is stored, so an input of 14:30 on a given day is saved as
            // midnight of that day.
            set { _Campo(GetFieldName("_Fecha"), value.Date); }
        }

        [FieldName("Acabado")]
        [DisplayName("Acabada")]
        [ReportProperty("Acabado", "", "Acabada:")]
        [DefaultValue(false)]
        public bool _Acabado
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Acabado"))); }
            set
            {
                // Reset on every assignment, so the flag reflects only the most recent set.
                _lAcabadoCambiado = false;
                if (!_IsLoading)
                { _lAcabadoCambiado = (_Acabado != value); }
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
                // Any stored value that is not a DateTime, such as a database null, is returned as
                // null.
                object data = _Campo(GetFieldName("_Fecha_Acabado")); if (data is DateTime) return (Convert.ToDateTime(data));
                return (null);
            }
            set
            {
                _Campo(GetFieldName("_Fecha_Acabado"), value);
                // The date tracker takes the finish date, falling back to the document date when
                // the finish date is cleared. The extended data is then updated.
                _dFecha._NewVal = (value is DateTime ? value : _Fecha);
                ExtensionesFabricacionExt.__Update_Extendido(this);
            }
        }

        [FieldName("Almacen")]
        [DisplayName("Almacén")]
        [ReportProperty("Almacen", "", "Almacén:")]
        public string _Almacen
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Almacen"))); }
            set
            {
                // While loading, llCambiado stays false and nothing is written, because the write
                // sits inside the changed branch. Assigning the same warehouse also writes
                // nothing.
                bool llCambiado = false;
                string lcAlmacenOld = string.Empty;
                if (!_IsLoading)
                {
                    llCambiado = (_Almacen != value);
                    lcAlmacenOld = Convert.ToString(_cAlmacen._OldVal);
                }
                if (llCambiado)
                {
                    //asocio el almacen de la cabecera con el de las lineas
                    if (!string.IsNullOrWhiteSpace(_Articulo))
                    {
                        if (_Unidades != 0)
                        {
                            // When the header already has units, the new value is replaced by the
                            // current warehouse and an error is raised. The later write then
                            // stores the unchanged warehouse.
                            value = _Almacen;
                            _Error_Message = "No se puede modificar el almacén de la cabecera, porque existen unidades asignadas.";
                            if (_LinkForm)
                            { ((frmAlbaranProduccion)_FormMante)._Refresh(); }
                        }
                        else
                        {
                            // Ends true only when there is at least one line and every line has
                            // zero units. Examples: lines with 0 and 0 units give true, 0 and 5
                            // give false, and no lines gives false.
                            bool llHayLineasSinUnidadesComponentes = false;
                            bool llConfirmacionCambiarAlmacenLinea = true;
                            if (((AlbaranProduccionDetalle)detalleDocumento)._Items.Count > 0)
                            {
                                llHayLineasSinUnidadesComponentes = true;
                                foreach (var item in detalleDocumento)
                                {
                                    AlbaranProduccionDetalle.Linia lineaActual = (AlbaranProduccionDetalle.Linia)item;
                                    llHayLineasSinUnidadesComponentes = llHayLineasSinUnidadesComponentes && lineaActual._Unidades == 0;
                                }
                            }
                            if (llHayLineasSinUnidadesComponentes)
                            {
                                string lcMensaje = "¿ Desea cambiar el almacén en los componentes ?";
                                // With no handler attached, confirmation stays true and the lines
                                // are changed without asking.
                                if (PreguntarSiModificarAlmacenLinea != null)
                                {
                                    llConfirmacionCambiarAlmacenLinea = PreguntarSiModificarAlmacenLinea(lcMensaje, "Albarán de producción");
                                }
                                if (llConfirmacionCambiarAlmacenLinea)
                                {
                                    foreach (var item in detalleDocumento)
                                    {
                                        AlbaranProduccionDetalle.Linia lineaActual = (AlbaranProduccionDetalle.Linia)item;
                                        lineaActual._Almacen = value;
                                    }
                                }
                            }

                            // Runs whenever the header has an article and no units, whether or not
                            // the lines were updated. It receives the tracker's old warehouse and
                            // the new one.
                            ActualizarUltimosCostes(lcAlmacenOld, value);
                        }
                    }
                    _Campo(GetFieldName("_Almacen"), value);
                    _cAlmacen._NewVal = value;
                }
            }
        }

        [FieldName("Operario")]
        [DisplayName("Operario")]
        [ReportProperty("Operario", "", "Operario:")]
        public string _Operario
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Operario"))); }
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
            get
            { return Convert.ToString(_Campo(GetFieldName("_Obra"))); }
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
                string lcArticulo = Convert.ToString(_Campo(GetFieldName("_Articulo")));
                // Reading the code also refreshes _oArticulo, so callers of the getter can rely on
                // the cache matching the stored code.
                if (_oArticulo == null || !_oArticulo._Codigo.Equals(lcArticulo))
                {
                    _oArticulo = new Articulo(lcArticulo, "", "");
                }
                return lcArticulo;
            }
            set
            {
                // Null is ignored. Other values lose trailing spaces and must pass
                // _ValorCorrectoArticulo before anything is stored.
                if (value == null)
                { return; }

                value = value.TrimEnd();

                if (!_ValorCorrectoArticulo(value))
                { return; }

                // The comparison happens before the write, and its getter call also refreshes the
                // cache. The cache is then rebuilt again for the new value, even if the code is
                // unchanged.
                bool llCambiado = (_Articulo != value);
                _Campo(GetFieldName("_Articulo"), value);
                _cArticulo._NewVal = value;
                _oArticulo = new Articulo(value, "", "");
                if (llCambiado)
                {
                    // ENTRADA and PESO are the stored fields behind _Unidades and _Peso. They are
                    // zeroed through _UpdateSilent rather than through those setters, so the
                    // setters' weight, extension and escandallo steps do not run here.
                    Dictionary<string, object> llenarValor = new Dictionary<string, object>();
                    llenarValor.Clear();
                    llenarValor.Add("ENTRADA", 0.00m);
                    llenarValor.Add("PESO", 0.00m);
                    _UpdateSilent(llenarValor);

                    // These go through the setters. Units are now zero, so their extension hooks
                    // are skipped.
                    _Color = string.Empty;
                    _Talla = string.Empty;

                    // Runs only after units, weight, size and colour have been reset for the new
                    // article.
                    _Escandallo_Insertar();
                }
            }
        }

        [FieldName("Entrada")]
        [DisplayName("Unidades")]
        [ReportProperty("Entrada", "wc_unidades", "Unidades:")]
        public decimal _Unidades
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Unidades"))); }
            set
            {
                // The previous quantity is kept so the escandallo can be rescaled from the old to
                // the new units at the end.
                decimal ldOldUnidades = _Unidades;
                if (_Unidades != value)
                {
                    // For an article with sizes and colours, when colour handling is on, units are
                    // refused until both size and colour are set. The stored units stay untouched,
                    // while the mirror and tracker drop to zero. The check is skipped while
                    // loading.
                    if (_llColor && _oArticulo._Con_TallasyColores && !_IsLoading && (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color)))
                    {
                        _Error_Message = "Debe especificar una talla y un color.";
                        _privateUnidades = 0;
                        _nUnidades._NewVal = _privateUnidades;
                        if (_LinkForm)
                        { ((frmAlbaranProduccion)_FormMante)._Refresh(); }
                    }
                    else
                    {
                        _Campo(GetFieldName("_Unidades"), value);

                        //ANTES DE GUARDAR EL REGISTRO INSERTO EL PESO
                        if (_llPeso)
                        {
                            Dictionary<string, object> llenarValor = new Dictionary<string, object>();
                            // Default weight per unit when the article has no weight. Example: for
                            // 4 units, an article weight of "2,5" gives PESO 10.0, and no article
                            // weight gives 0.4.
                            decimal ldPesoArt = 0.1m;// 0,1
                            string lcPesoArt = string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : Convert.ToString(_oArticulo._Campo("peso")).Trim();
                            if (!string.IsNullOrWhiteSpace(lcPesoArt))
                            {
                                // The stored weight text is converted culture-independently, any
                                // comma taken as the decimal separator.
                                ldPesoArt = Convert.ToDecimal(lcPesoArt.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            }

                            llenarValor.Clear();
                            llenarValor.Add("PESO", ldPesoArt * Convert.ToDecimal(value));
                            _UpdateSilent(llenarValor);
                            // Weight is written and saved before the mirror, extension hook,
                            // totals and escandallo run.
                            _Save();
                        }
                        _privateUnidades = value;
                        var mensajeError = string.Empty;
                        // Any message returned by the extension hook is not used afterwards.
                        ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Unidades(this, value, ref mensajeError);
                        // The tracker is read back from the stored field after the hook, so it
                        // reflects whatever value the field holds at that point.
                        _nUnidades._NewVal = _Unidades;     //para actualizar los totales del cabecero     
                        _CalcularTotales();
                        // Uses the quantity captured before the write, so the components scale
                        // from the old quantity to the new one.
                        _Escandallo_Recalcular(ldOldUnidades);
                    }
                }
            }
        }

        [FieldName("Peso")]
        [DisplayName("Peso")]
        [ReportProperty("Peso", "wc_mascarapeso", "Peso:")]
        public decimal _Peso
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Peso"))); }
            set
            {
                // Every assignment saves, even when the value is unchanged, and runs the weight
                // extension hook in between.
                _Campo(GetFieldName("_Peso"), value);
                _privatePeso = value;
                var mensajeError = string.Empty;
                ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Peso(this, value, ref mensajeError);
                _nPeso._NewVal = _privatePeso;
                _Save();
            }
        }

        [FieldName("Talla")]
        [DisplayName("Talla")]
        [ReportProperty("Talla", "", "Talla:")]
        public string _Talla
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Talla"))); }
            set
            {
                // An invalid size is rejected only when not loading. The stored value stays as it
                // was and the linked form is refreshed.
                if (!_IsLoading && !Validar_Talla(value))
                {
                    if (_LinkForm)
                    { ((frmAlbaranProduccion)_FormMante)._Refresh(); }

                }
                else
                {
                    _Campo(GetFieldName("_Talla"), value);
                    _cTalla._NewVal = value;
                    // The extension hook runs only once there are units and a colour, because the
                    // size alone does not identify a variant.
                    if (_Unidades != 0 && !string.IsNullOrWhiteSpace(_Color))
                    {
                        var mensajeError = string.Empty;
                        ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Talla(this, value, ref mensajeError);

                    }
                }
            }
        }

        [FieldName("Color")]
        [DisplayName("Color")]
        [ReportProperty("Color", "", "Color:")]
        public string _Color
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Color"))); }
            set
            {
                // Mirrors the size setter: an invalid colour is rejected outside loading, and the
                // hook needs units and a size.
                if (!_IsLoading && !Validar_Color(value))
                {
                    if (_LinkForm)
                    { ((frmAlbaranProduccion)_FormMante)._Refresh(); }
                }
                else
                {
                    _Campo(GetFieldName("_Color"), value);
                    _cColor._NewVal = value;

                    if (_Unidades != 0 && !string.IsNullOrWhiteSpace(_Talla))
                    {
                        var mensajeError = string.Empty;
                        ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Color(this, value, ref mensajeError);
                    }
                }

            }
        }

        [FieldName("Observa")]
        [DisplayName("OBSERVA")]
        [ReportProperty("Observa", "", "OBSERVA:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Observa
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Observa"))); }
            set
            { _Campo(GetFieldName("_Observa"), value); }
        }

        [FieldName("Referencia")]
        [DisplayName("REFERENCIA")]
        [ReportProperty("Referencia", "", "REFERENCIA:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Referencia
        {
            get
            { return Convert.ToString(_Campo(GetFieldName("_Referencia"))); }
            set
            {
                _Campo(GetFieldName("_Referencia"), value);
            }
        }

        [FieldName("Traspasado")]
        [DisplayName("Traspasada")]
        [ReportProperty("Traspasado", "", "Traspasada:")]
        [DefaultValue(false)]
        public bool _Traspasado
        {
            get
            { return Convert.ToBoolean(_Campo(GetFieldName("_Traspasado"))); }
            set
            {
                _Campo(GetFieldName("_Traspasado"), value);
            }
        }

        [FieldName("Actcostpri")]
        [DisplayName("Actualizar coste artículo principal")]
        [ReportProperty("Actcostpri", "", "Actualizar coste artículo principal:")]
        [DefaultValue(false)]
        public bool _ActualizarCosteArticuloPrincipal
        {
            get
            { return Convert.ToBoolean(_Campo(GetFieldName("_ActualizarCosteArticuloPrincipal"))); }
            set { _Campo(GetFieldName("_ActualizarCosteArticuloPrincipal"), value); }
        }

        [FieldName("Porc_estru")]
        [DisplayName("% coste estructual")]
        [ReportProperty("Porc_estru", "0.00", "% coste estructural:")]
        public decimal _Porcentaje_Coste_Estructural
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Porcentaje_Coste_Estructural"))); }
            set
            {
                // Totals depend on this percentage, so they are recomputed on each assignment.
                _Campo(GetFieldName("_Porcentaje_Coste_Estructural"), value);
                _CalcularTotales();
            }
        }
        /// <summary>
        /// These cost fields are plain stored values; no setter logic runs.
        /// </summary>
        [FieldName("Pmcom")]
        [DisplayName("Coste unitario")]
        [ReportProperty("Pmcom", "wc_precioven", "Coste unitario:")]
        public decimal _Coste_Unitario
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Coste_Unitario"))); }
            set
            {
                _Campo(GetFieldName("_Coste_Unitario"), value);
            }
        }
        [FieldName("Componunit")]
        [DisplayName("Coste unitario componentes")]
        [ReportProperty("Componunit", "wc_precioven", "Coste unitario componentes:")]
        public decimal _Coste_Unitario_Componentes
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Coste_Unitario_Componentes"))); }
            set
            {
                _Campo(GetFieldName("_Coste_Unitario_Componentes"), value);
            }
        }
        [FieldName("Parteunit")]
        [DisplayName("Coste unitario partes de costes")]
        [ReportProperty("Parteunit", "wc_precioven", "Coste unitario partes de costes:")]
        public decimal _Coste_Unitario_Partes
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Coste_Unitario_Partes"))); }
            set
            {
                _Campo(GetFieldName("_Coste_Unitario_Partes"), value);
            }
        }
        [FieldName("Estrucunit")]
        [DisplayName("Coste unitario estructural")]
        [ReportProperty("Estrucunit", "wc_precioven", "Coste unitario estructural:")]
        public decimal _Coste_Unitario_Estructural
        {
            get
            { return Convert.ToDecimal(_Campo(GetFieldName("_Coste_Unitario_Estructural"))); }
            set
            {
                _Campo(GetFieldName("_Coste_Unitario_Estructural"), value);
            }
        }
        #endregion

        /// <summary>
        /// Document type identifiers exposed by this class. They are public fields, not stored
        /// properties.
        /// </summary>
        public brinoria.docsven.eTipoDocumento _TipoDocumento = eTipoDocumento.AlbaranProduccion;
        public brinoria.@global.eTipoDocumentoGeneral _TipoDocumentoGeneral = eTipoDocumentoGeneral.Otros;

        /// <summary>
        /// Hold the last units and weight accepted by their setters. The units value is set to zero
        /// when units are refused for a missing size or colour.
        /// </summary>
        private decimal _privateUnidades;
        private decimal _privatePeso;
        private decimal _privateDto1;
        private decimal _privateDto2;
        private decimal _privateDto3;
        private decimal _privateDto4;
        private decimal _privateDto5;
        private decimal _privateDto6;

        #region MIGRATED
        private DocPrintFabricacion _oDocPrint = null;
        #endregion
    }
}
