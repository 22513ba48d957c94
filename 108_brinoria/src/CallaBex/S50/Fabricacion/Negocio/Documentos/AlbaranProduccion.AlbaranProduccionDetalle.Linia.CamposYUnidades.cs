/*
 * Defines the editable fields of one line in a production delivery note (AlbaranProduccion). The
 * fields are article, name, size, colour, warehouse, forecast, units, weight, cost, date and
 * finished flag, along with the stock and unit helpers behind them. Each setter validates against
 * the parent collection (loParent) and records old/new pairs in ewCampo trackers. It then usually
 * persists the line by calling _Exportar_Null and guardarLinea with the parent's _llIsEscandallo
 * flag raised, and may recalculate the main document's totals. Two parent flags steer every
 * setter: _bIsLoading skips validation and side effects while data is loaded, and _llIsEscandallo
 * marks an in-progress save so re-entrant setters do not validate or save again. loParent must be
 * assigned through _Parent before most setters are used, because they dereference it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.reports;
using brinoria.articulo;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using velnetor;
using Newtonsoft.Json;








namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranProduccion : brinoria.ewbase.DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        #region AlbaranProduccionDetalle

        public partial class AlbaranProduccionDetalle : ewManteTRel<AlbaranProduccionDetalle.Linia, AlbaranProduccionDetalle.Clave>
        {
            #region Linea

            public partial class Linia : ILinTRel, IDocLineaFabricacion, IDocumentLinea
            {
                #region "Campos atributos"

                /// <summary>
                /// Setting the article runs validation, a lookup that may return default units and
                /// weight, and a save. The comparison ignores surrounding spaces, so re-entering
                /// the same code does nothing. The later steps are size/colour reset, cost
                /// recalculation and totals.
                /// </summary>
                [ReportProperty("Articulo", "", "Artículo")]
                public string _Articulo
                {
                    get { return _privateArticulo; }
                    set
                    {
                        if (_privateArticulo.Trim() != value.Trim())
                        {

                            // A line that already has an article and non-zero units cannot switch
                            // article interactively. The message goes to the main document and the
                            // old code is kept.
                            if (!this.loParent._bIsLoading && !loParent._llIsEscandallo && !string.IsNullOrWhiteSpace(_privateArticulo) && _Unidades != 0)
                            {
                                ((AlbaranProduccion)this.loParent._ewMantePrincipal)._Error_Message= "No se puede modificar el artículo de la línea, porque existen unidades asignadas.";
                                value = _privateArticulo;
                                return;
                            }

                            // While the parent is saving (_llIsEscandallo), only a first
                            // assignment onto an empty article is accepted; any later attempt is
                            // dropped so a save cannot overwrite the article.
                            if (loParent._llIsEscandallo)
                            {
                                if (string.IsNullOrWhiteSpace(_privateArticulo))
                                    _privateArticulo = value;
                                else
                                    return;
                            }
                            else
                            {
                                // Outside a save, the extension before-check may veto the code and
                                // leave its message on the document.
                                if (!_ValorCorrectoArticulo(value))
                                    return;
                            }
                             
                           
                            
                            string lcCodigoCandidato = value.Trim();
                            decimal lnUnidades = 0;
                            decimal lnPeso = 0;
                            decimal lnUniCaja = 0;
                            bool llEsCodigoBarras = false;
                            string lcNombreArticulo = string.Empty;

                            if (loParent != null)
                            {

                                // The lookup fills units, weight, units per box, the barcode flag
                                // and the name through the ref locals; a false result keeps the
                                // previous article.
                                if (!_Validar_Articulo(ref lnUnidades, ref lnPeso, ref lnUniCaja, ref llEsCodigoBarras, ref lcNombreArticulo, this, lcCodigoCandidato))
                                {
                                    value = _privateArticulo;
                                    return;
                                }

                                // What is stored is the code held by _oArticulo after the lookup,
                                // so it may differ from the text that was typed.
                                value = _oArticulo._Codigo;

                                // A true result from CamposTRel_Validar_Valor means the parent
                                // rejects the value, so the previous article is kept.
                                if (loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                                {
                                    value = _privateArticulo;
                                    return;
                                }

                            }

                    // cambia _privateArticulo
                    _privateArticulo = value;

                    // A null old value is normalised to empty so _Update_Stock can call ToString
                    // on it when deciding whether a stock movement is needed.
                    if (this._cArticulo._OldVal == null) this._cArticulo._OldVal = string.Empty;
                    this._cArticulo._NewVal = value;
                    
                    // On an interactive change the line is marked finished and costed again, and
                    // size and colour are cleared through their own setters, so each of those may
                    // validate and save the line too.
                    if (!loParent._bIsLoading)
                    {
                        this._Acabado = true;
                        this._Recalcular_Coste();
                        this._Talla = string.Empty;
                        this._Color = string.Empty;
                    }
                    
                    // Units suggested by the lookup are written straight into the fields,
                    // bypassing the _Unidades setter and its stock check. Weight becomes units
                    // times the article weight when that weight is non-zero; otherwise the weight
                    // from the lookup is kept. Example: 3 units of an article weighing 2.5 give
                    // 7.5.
                    if (!loParent._bIsLoading && !loParent._llIsEscandallo && lnUnidades != 0)
                    {
                        // cambia _privateUnidades
                        _privateUnidades = lnUnidades;
                        this._nUnidades._NewVal = lnUnidades;
                        
                        if (this._oArticulo._Peso != 0)
                        {
                            lnPeso = lnUnidades * this._oArticulo._Peso;
                        }

                        // cambia _privatePeso 
                        this._privatePeso = lnPeso;
                        this._nPeso._NewVal = lnPeso;

                        string GestionOut = string.Empty;  
                            // The units hook runs after the fields are set, so it sees the
                            // suggested quantity.
                            CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Unidades(this, lnUnidades, ref GestionOut);


                        // The trackers are re-read from the properties after the hook so the
                        // recorded new values match what the line holds.
                        this._nUnidades._NewVal = _Unidades;
                        this._nPeso._NewVal = _Peso;
                    }

                    if (this.loParent != null)
                    {
                        // The line is saved only when the article was not set during a save,
                        // because during a save guardarLinea is already running.
                        if (!loParent._llIsEscandallo)
                        {
                            this.loParent._Exportar_Null();
                            // The flag is raised around guardarLinea so setters reached during the
                            // save take their short, non-validating path; it must be cleared
                            // afterwards or later edits would be ignored.
                            this.loParent._llIsEscandallo = true;
                            this.guardarLinea();
                            this.loParent._llIsEscandallo = false;

                        }

                    }

                    if (!loParent._bIsLoading)
                    {

                        ((AlbaranProduccion)this.loParent._ewMantePrincipal)._CalcularTotales();
                    }
                        }
                    }
                }

                /// <summary>
                /// Old/new value pairs for the fields that affect stock; _Update_Stock passes them
                /// to Update_Stocks so the stock can be moved from the old values to the new ones.
                /// </summary>
                protected internal ewCampo _nUnidades = new ewCampo();
                protected internal ewCampo _nPeso = new ewCampo();
                protected internal ewCampo _cTalla = new ewCampo();
                protected internal ewCampo _cColor = new ewCampo();
                protected internal ewCampo _cArticulo = new ewCampo();
                protected internal ewCampo _dFecha = new ewCampo();
                protected internal ewCampo _cAlmacen = new ewCampo();

                /// <summary>
                /// Stock updater owned by this line and reconfigured on each _Update_Stock call.
                /// </summary>
                protected internal Update_Stocks _oUpdateStock = new Update_Stocks();

 

                /// <summary>
                /// Stores the description as given. When no article code is set and a name is typed
                /// (a free-text line), the warehouse is cleared through the _Almacen setter, which
                /// may save the line.
                /// </summary>
                [ReportProperty("Nombre", "", "Definición")]
                public string _Nombre
                {
                    get { return _privateNombre; }
                    set
                    {
                        // _oArticulo is created on demand because the code-emptiness test below
                        // reads its _Codigo.
                        if (_oArticulo == null) _oArticulo = new Articulo();

                        
                       


                        _privateNombre = value;

                        if (string.IsNullOrWhiteSpace(_oArticulo._Codigo) && !string.IsNullOrWhiteSpace(value))
                        {
                            _Almacen = string.Empty; 
                        }


                    }
                }

                /// <summary>
                /// Size is validated only interactively. The parent veto is consulted only when the
                /// value actually changes (ignoring spaces). An accepted size is copied into the
                /// article and its stock object so later stock and cost lookups use it, and then
                /// the line is saved.
                /// </summary>
                [ReportProperty("Talla", "", "Talla")]
                public string _Talla
                {
                    get { return _privateTalla; }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading && !this.Validar_Talla(value))
                        {
                            value = _privateTalla;
                            return;
                        }

                        if(_privateTalla.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Talla", value, this))
                            value = _privateTalla;

                        if (_privateTalla.Trim() != value.Trim())
                        {
                            _privateTalla = value;
                            this._cTalla._NewVal = value;

                            this._oArticulo._Talla = value;
                            this._oArticulo._Stock._Talla = value;

                            if (loParent != null)
                            {
                                this.loParent._Exportar_Null();
                                this.loParent._llIsEscandallo = true;
                                this.guardarLinea();
                                this.loParent._llIsEscandallo = false;
                            }
                        }

                    }
                }

                /// <summary>
                /// Same flow as _Talla: interactive validation, parent veto on real changes, copy
                /// into the article and its stock object, then save.
                /// </summary>
                [ReportProperty("Color", "", "Color")]
                public string _Color
                {
                    get { return _privateColor; }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading && !this.Validar_Color(value))
                        {
                            
                            value = _privateColor;
                            return;
                        }

                        if(_privateColor.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Color", value, this))
                            value = _privateColor;

                        if (_privateColor.Trim() != value.Trim())
                        {

                            _privateColor = value;
                            this._cColor._NewVal = value;

                            this._oArticulo._Color = value;
                            this._oArticulo._Stock._Color = value;

                            if (loParent != null)
                            {
                                this.loParent._Exportar_Null();
                                this.loParent._llIsEscandallo = true;
                                this.guardarLinea();
                                this.loParent._llIsEscandallo = false;
                            }
                        }
                    }
                }

                /// <summary>
                /// The warehouse has no Validar step; only the parent veto and the assigned-units
                /// rule apply. When units are assigned, the old warehouse is written back and the
                /// line is still saved. Example: changing from A to B on a line with 5 units leaves
                /// A and sets an error message.
                /// </summary>
                [ReportProperty("Almacen", "", "Almacén")]
                public string _Almacen
                {
                    get { return _privateAlmacen; }
                    set
                    {
           
                        if (_privateAlmacen.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Almacen", value, this))
                            value = _privateAlmacen;

                        if (_privateAlmacen.Trim() != value.Trim())
                        {
                            if (!loParent._bIsLoading && !string.IsNullOrWhiteSpace(_Articulo) && _Unidades!=0)
                            {
                                ((AlbaranProduccion)loParent._ewMantePrincipal)._Error_Message = "No se puede modificar el almacén de la línea, porque existen unidades asignadas.";
                                value = _privateAlmacen;
                            }
                            _privateAlmacen = value;
                            this._cAlmacen._NewVal = value;

                            if (this.loParent != null)
                            {
                                this.loParent._Exportar_Null();
                                this.loParent._llIsEscandallo = true;
                                this.guardarLinea();
                                this.loParent._llIsEscandallo = false;
                            }
                        }
                    }
                }



                /// <summary>
                /// Forecast quantity; each assignment, even with an unchanged value, saves the
                /// line.
                /// </summary>
                [ReportProperty("Prevision", "wc_unidades", "Previstas")]
                public decimal _Prevision
                {
                    get { return _privatePrevision; }
                    set
                    {
                        _privatePrevision = value;

                        if (this.loParent != null)
                        {
                            this.loParent._Exportar_Null();
                            this.loParent._llIsEscandallo = true;
                            this.guardarLinea();
                            this.loParent._llIsEscandallo = false;
                        }
                    }
                }

                /// <summary>
                /// Setting units checks stock, may ask for a size/colour breakdown, rescales the
                /// weight when the document tracks weight, runs the units hook, recosts, saves and
                /// recalculates totals. A failed stock check zeroes both units and weight.
                /// </summary>
                [ReportProperty("Salida", "wc_unidades", "Unidades")]
                public decimal _Unidades
                {
                    get { return _privateUnidades; }

                    set
                    {
                       

                        // During loading the incoming value is taken as is. During a save (not
                        // loading) the incoming value is ignored and the current units are kept,
                        // so guardarLinea cannot change the quantity.
                        if (loParent._bIsLoading || loParent._llIsEscandallo)
                        {
                           
                            if(!loParent._bIsLoading)
                            {
                                _privateUnidades = _Unidades;
                            }
                            else
                            {
                                _privateUnidades = value;
                            }
                            _nUnidades._NewVal = _privateUnidades;
                            return;//no queremos que haga las validaciones porque se guardara antes de que se carguen la clases relacionadas
                        }

                        // Values for _UpdateSilent, which writes fields directly so this setter is
                        // not re-entered.
                        Dictionary<string, Object> toValores = new Dictionary<string, Object>();
                        
                        // _Validar_Stock receives the current and requested units; only a true
                        // result lets the new quantity in.
                        if (_Validar_Stock(this._Unidades, value, ""))
                        {
                            _privateUnidades = value;
                            this._nUnidades._NewVal = value;

                            // The breakdown is offered only when size or colour is missing, the
                            // document works with colours, and the article's "lcolor" field is
                            // true. A false return puts the units back from the tracked new value.
                            if ((string.IsNullOrWhiteSpace(this._Talla) || string.IsNullOrWhiteSpace(this._Color)) && loParent._oDocument._llColor && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor")))
                            {
                                if (!this._Show_Unidades_Tallas_Colores(false))
                                {
                                    value = Convert.ToDecimal(this._nUnidades._NewVal);
                                    _privateUnidades = Convert.ToDecimal(this._nUnidades._NewVal);
                                }
                            }

                            if (((AlbaranProduccion)this.loParent._ewMantePrincipal)._llPeso)
                            {
                                // The weight per unit is derived before units change. With no
                                // weight yet, it is read from the article's "peso" field, any comma
                                // taken as the decimal separator, and converted
                                // culture-independently.
                                decimal lnPesoPorUnidad = 0;
                               if(this._Peso == 0)
                                { 
                                     string lcPeso = string.IsNullOrWhiteSpace(this._oArticulo._Codigo) ? "" : Convert.ToString(this._oArticulo._Campo("peso")).Trim();
                                    if (!string.IsNullOrWhiteSpace(lcPeso))
                                        lnPesoPorUnidad = Convert.ToDecimal(lcPeso.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                                } 
                                else
                                {
                                        // With existing weight, the per-unit weight is the current
                                        // weight over the previously tracked units, or the whole
                                        // weight when those units are zero. Example: weight 10
                                        // over old units 5 gives 2 per unit.
                                        lnPesoPorUnidad = Convert.ToDecimal(this._nUnidades._OldVal) != 0 ? this._Peso / Convert.ToDecimal(this._nUnidades._OldVal) : this._Peso;                                    
                                }

                                
                                toValores.Clear();



                                // The new weight is per-unit weight times the new units. Example:
                                // 2 per unit times 3 units gives 6; a "peso" field of "1,5" with 4
                                // units gives 6.
                                toValores.Add("_privatePeso", lnPesoPorUnidad * Convert.ToDecimal(this._nUnidades._NewVal));
                                // Writing _privatePeso silently bypasses the _Peso setter, so the
                                // weight hook is not called for this derived weight.
                                this._UpdateSilent(toValores);

                           
 
                            }
 
                            string GestionOut = string.Empty;
                                // The hook receives the tracked new units, which reflect any reset
                                // made after the breakdown.
                                CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Unidades(this, Convert.ToDecimal(this._nUnidades._NewVal), ref GestionOut);


                           this._Recalcular_Coste();

                        }
                        else
                        {
                         
                            // Stock check failed: units and weight are both forced to zero without
                            // running their setters.
                            toValores.Clear();
                            toValores.Add("_privateUnidades", 0m);
                            toValores.Add("_privatePeso", 0m);
                            this._UpdateSilent(toValores);
                        }

                        // The tracker is resynced with the property whatever branch was taken,
                        // before the line is saved.
                        this._nUnidades._NewVal = _Unidades;

                        if (this.loParent != null)
                        {

                            this.loParent._Exportar_Null();

                            this.loParent._llIsEscandallo = true;
                            this.guardarLinea();
                            this.loParent._llIsEscandallo = false;
                        }

                        if (!loParent._bIsLoading)
                        {

                            ((AlbaranProduccion)this.loParent._ewMantePrincipal)._CalcularTotales();
                        }
                        
                    }
                }

                /// <summary>
                /// While loading, only the field is set and the tracker is left alone.
                /// Interactively, the value is stored and tracked and then passed to the weight
                /// hook; the line is not saved here and totals are not recalculated.
                /// </summary>
                [ReportProperty("Peso", "wc_mascarapeso", "Peso")]
                public decimal _Peso
                {
                    get { return _privatePeso; }
                    set
                    {


                        if (loParent._bIsLoading)
                        {
                            this._privatePeso = value;
                            return;
                        }

                        this._privatePeso = value;
                        this._nPeso._NewVal = value;
                        {
                            string GestionOut = string.Empty;
                            CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Peso(this, value, ref GestionOut);
                        }

                        if (((AlbaranProduccion)loParent._ewMantePrincipal)._Rendimiento != 0)
                        {

                        }
                    }
                }

                /// <summary>
                /// The change is detected before storing. Interactively, the price hook and the
                /// save run only on a real change, while totals are recalculated on every
                /// assignment.
                /// </summary>
                [ReportProperty("Coste", "wc_precioven", "Coste")]
                public decimal _Coste
                {
                    get { return _privateCoste; }
                    set
                    {
                      bool _lColeste = this._Coste!=value;
                        this._privateCoste = value;

 
                        if (!loParent._bIsLoading) {

                            if (_lColeste)
                            {
                              string GestionOut = string.Empty;
                              CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Precio(this, value, ref GestionOut);
                            } 
                            ((AlbaranProduccion)loParent._ewMantePrincipal)._CalcularTotales(); 


                            if (_lColeste && this.loParent != null)
                            {
                                this.loParent._Exportar_Null();
                                this.loParent._llIsEscandallo = true;
                                this.guardarLinea();
                                this.loParent._llIsEscandallo = false;
                            }

                        }
                       
                    }
                }

                /// <summary>
                /// Derived and never stored: weight times cost when there is a weight, otherwise
                /// units times cost. Example: weight 2.5 and cost 4 give 10; weight 0, 3 units and
                /// cost 4 give 12. Assignments are ignored.
                /// </summary>
                [ReportProperty("Importe", "wc_grantotal", "Importe")]
                public decimal _Importe
                {
                    get
                    {

                        if (_Peso != 0)
                        {
                            return _Peso * _Coste;
                        }
                        else
                        {
                            return _Unidades * _Coste;
                        }

                    }
                    set
                    {
                        

                    }
                }

                /// <summary>
                /// A date change on a line that has an article and units is refused interactively,
                /// and the old date is written back. The parent is only asked to _Exportar_Null;
                /// guardarLinea is not called here.
                /// </summary>
                [ReportProperty("Fecha", "dd/MM/yyyy", "Fecha")]
                public DateTime _Fecha
                {
                    get { return _privateFecha; }
                    set
                    {
                        if (_privateFecha != value)
                        {
                            if (!loParent._bIsLoading && !string.IsNullOrWhiteSpace(_Articulo)  && _Unidades!=0)
                            {
                                ((AlbaranProduccion)loParent._ewMantePrincipal)._Error_Message = "No se puede modificar la fecha de la línea, porque existen unidades asignadas.";
                                value = _privateFecha;
                            }

                            _privateFecha = value;
                            this._dFecha._NewVal = value;


                            if (this.loParent != null)
                            {
                                this.loParent._Exportar_Null();

                            }
                        }

                    }
                }
             
                /// <summary>
                /// Every assignment stores the flag; interactively it also triggers the extended
                /// update in the fabrication extensions.
                /// </summary>
                [ReportProperty("Acabado", "", "Acabado")]
                public bool _Acabado

                {
                    get { return _privateAcabado; }
                    set
                    {
                        this._privateAcabado = value;

                        if (!loParent._bIsLoading)
                        {
                            CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Update_Extendido(this);
                        }   
                        

                    }
                }
                /// <summary>
                /// Read-only view of the line date; assignments are ignored.
                /// </summary>
                public DateTime? _Fecha_Acabado
                {
                    get { return _Fecha; }
                    set {

                    }
                }
 

                #endregion
                #region IDocLineaFabricacion
                /// <summary>
                /// Read-only state and operator come from the main document, and the constant flags
                /// below identify this as a production line rather than a header or transformation.
                /// </summary>
                public bool _Solo_Lectura { get { return ((AlbaranProduccion)this.loParent._ewMantePrincipal)._Solo_Lectura; } }
                public string _Operario { get { return ((AlbaranProduccion)this.loParent._ewMantePrincipal)._Operario; } }
                public bool _EsCabecera { get { return false; } }
                public bool _EsFabricacion { get { return true; } }
                public bool _EsProduccion { get { return true; } }
                public bool _EsTransformacion { get { return false; } }

                #endregion
                #region IDocumentLinea implementation

              
                /// <summary>
                /// Assigning the parent wires the line into its collection; the value must be an
                /// AlbaranProduccionDetalle or the cast throws. When the main document is not
                /// loading and the line has no warehouse, the document's warehouse is copied
                /// through the _Almacen setter, which may save the line.
                /// </summary>
                public object _Parent
                {
                    get { return loParent; }
                    set
                    {
                        loParent = (AlbaranProduccionDetalle)value;

                        if (!(((AlbaranProduccion)this.loParent._ewMantePrincipal)._IsLoading) && string.IsNullOrWhiteSpace(this._Almacen))
                        {
                            this._Almacen = ((AlbaranProduccion)this.loParent._ewMantePrincipal)._Almacen;
                        }

                    }
                }

                /// <summary>
                /// Lots depend on the article and the line date; a line without an article reports
                /// false.
                /// </summary>
                public bool _UsaLotes
                {
                    get { return _oArticulo != null && _oArticulo._Con_Lotes(_privateFecha); }
                }
                public bool _UsaSeries
                {
                    get { return _oArticulo != null && _oArticulo._UsaSeries; }
                    set { }
                }
                public bool _LinkForm
                {
                    get { return ((AlbaranProduccion)this.loParent._ewMantePrincipal)._LinkForm; }
                }
                public int _LineaReal
                {
                    get { return _Linea; }
                }
                public string _Letra
                {
                    get
                    {
                        return string.Empty;
                    }
                }
                public string _NombreArticulo { get { return _Nombre; } }
                /// <summary>
                /// Box count, document number and price are fixed at zero for production lines, and
                /// the price setter ignores its value.
                /// </summary>
                public decimal _Cajas { get { return decimal.Zero; } }
                public int _Doc { get { return 0; } }
                public decimal _Precio
                {
                    get { return decimal.Zero; }
                    set
                    {
                    }
                }

                /// <summary>
                /// Discount fields are stored as given with no recalculation.
                /// </summary>
                public decimal _Dto1
                {
                    get { return _privateDto1; }
                    set { _privateDto1 = value; }
                }
                public decimal _Dto2
                {
                    get { return _privateDto2; }
                    set { _privateDto2 = value; }
                }
                public decimal _Dto3
                {
                    get { return _privateDto3; }
                    set { _privateDto3 = value; }
                }
                public decimal _Dto4
                {
                    get { return _privateDto4; }
                    set { _privateDto4 = value; }
                }
                public decimal _Dto5
                {
                    get { return _privateDto5; }
                    set { _privateDto5 = value; }
                }
                public decimal _Dto6
                {
                    get { return _privateDto6; }
                    set { _privateDto6 = value; }
                }

                public string _Asi
                {
                    get { return _privateAsi; }
                    set { _privateAsi = value; }
                }

                 


                #endregion
                #region fields

                /// <summary>
                /// String fields start empty instead of null because the setters call Trim on the
                /// current value.
                /// </summary>
                private string _privateEmpresa = "";
                private string _privateNumero = "";
                private string _privateArticulo = "";
                private string _privateNombre = "";
                private string _privateTalla = "";
                private string _privateColor = "";
                private string _privateAlmacen = "";

                /// <summary>
                /// New lines are dated today, matching the _dFecha tracker set in the constructor.
                /// </summary>
                private DateTime _privateFecha = DateTime.Today;
                 
                private string _privateAsi = string.Empty;

                #endregion
                #region constructors
                /// <summary>
                /// Each tracker starts with equal old and new values, matching the private field
                /// defaults, so a fresh line shows no pending stock change.
                /// </summary>
                public Linia()
                {
                    _cArticulo._NewVal = _cArticulo._OldVal = "";
                    _dFecha._NewVal = _dFecha._OldVal = DateTime.Today;
                    _cAlmacen._NewVal = _cAlmacen._OldVal = "";
                    _nUnidades._NewVal = _nUnidades._OldVal = 0;
                    _nPeso._NewVal = _nPeso._OldVal = 0;
                    _cTalla._NewVal = _cTalla._OldVal = "";
                    _cColor._NewVal = _cColor._OldVal = "";
 
                }
                #endregion
                #region public Methods

                /// <summary>
                /// A line counts as filled when it has a non-blank description, even without an
                /// article code.
                /// </summary>
                public bool Fila_Plena()
                {
                    return ((!string.IsNullOrWhiteSpace(this._Nombre)));
                }

                /// <summary>
                /// Writes values into non-public instance fields of Linia by exact field name,
                /// without running property setters. Keys with no matching field are ignored. A
                /// failed assignment, such as a type mismatch, is logged through _produccionDA and
                /// the loop continues with the remaining fields.
                /// </summary>
                public void _UpdateSilent(Dictionary<string, Object> toValores)
                {
                    FieldInfo[] fields = typeof(Linia).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

                    foreach (FieldInfo field in fields)
                    {
                        if (toValores.ContainsKey(field.Name))
                        {
                            try
                            {
                                // For _nUnidades the entry must be an ewCampo; its new value
                                // becomes the tracked new units, and the previous new value is
                                // shifted into old. Any other type is skipped.
                                if (field.Name == "_nUnidades")
                                {
                                    ewCampo lcValor = toValores[field.Name] as ewCampo;
                                    if( lcValor != null )
                                    {
                                        this._nUnidades._OldVal = this._nUnidades._NewVal;
                                        this._nUnidades._NewVal = Convert.ToDecimal( lcValor._NewVal );
                                    }

                                }
                                else
                                {
                                field.SetValue(this, toValores[field.Name]);
                                 }

                            }
                            catch(Exception Ex)
                            {
                                this.loParent._produccionDA.Registrar_Error(Ex);
                            }

                        }
                    }
                }

                /// <summary>
                /// Posts this line's stock movement. It does nothing without an article or with a
                /// blank article code.
                /// </summary>
                protected internal void _Update_Stock()
                {



                    if (_oArticulo == null)
                    {
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                    {
                        return;
                    }

 
                    // The updater receives the line's tracked old/new pairs for warehouse, date,
                    // article, colour, size and units; amounts are zero and the coefficient is 1.
                    this._oUpdateStock._Documento = Update_Stocks._TipoDocumento.ProduccionDetalle;
                    this._oUpdateStock._Almacen = this._cAlmacen;
                    this._oUpdateStock._Fecha = this._dFecha;
                    this._oUpdateStock._Articulo = this._cArticulo;
                    this._oUpdateStock._oArticulo = this._oArticulo;
                    this._oUpdateStock._Color = this._cColor;
                    this._oUpdateStock._Talla = this._cTalla;
                    this._oUpdateStock._Unidades = this._nUnidades;
                    this._oUpdateStock._Importe1 = new ewCampo(0);
                    this._oUpdateStock._Importe2 = new ewCampo(0);
                    this._oUpdateStock._Coef = new ewCampo(1);
                    if (this._oUpdateStock._Articulo._OldVal == null) this._oUpdateStock._Articulo._OldVal = string.Empty;
                    // A movement is needed only if the article was set before or is set now; a
                    // line that never had an article does not touch stock.
                    if (!string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._OldVal.ToString()) || !string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._NewVal.ToString()))
                    {
                        this._oUpdateStock._Update();
                    } 

                }

                /// <summary>
                /// Fills a line from given article, size, colour, units and weight by writing the
                /// fields directly. This skips every setter's validation, stock check and hooks.
                /// The cost is then read from the article for the line's warehouse and date, and
                /// the line is saved with the save flag raised.
                /// </summary>
                protected internal void _AddLinia(string tcArticulo, string tcTalla, string tcColor, decimal tnUnidades, decimal tnPeso)
                {


                    this._privateArticulo = tcArticulo;
                    this._oArticulo = new Articulo(tcArticulo, "", "");
                    this._privateTalla = tcTalla;
                    this._cTalla._NewVal = tcTalla;
                    
                    this._privateColor = tcColor;
                    this._cColor._NewVal = tcColor;

                    this._privateUnidades = tnUnidades;
                    this._nUnidades._NewVal = tnUnidades;

                    this._privatePeso = tnPeso;
                    this._nPeso._NewVal = tnPeso;

                    this._privateCoste = this._oArticulo._Coste(this._Almacen, this._Fecha);
                    
                    this.loParent._llIsEscandallo = true;
                    this.guardarLinea();
                    this.loParent._llIsEscandallo = false;

                    

                }

                /// <summary>
                /// Sets units and weight and their tracked new values directly; there is no stock
                /// check, hook, save or totals update.
                /// </summary>
                protected internal void _Asignar_Unidades_Peso(decimal tnUnidades, decimal tnPeso)
                {
                    this._privateUnidades = tnUnidades;
                    this._nUnidades._NewVal = tnUnidades;
                    this._privatePeso = tnPeso;
                    this._nPeso._NewVal = tnPeso;
                }




                /// <summary>
                /// Runs the extension before-check for the article field; when it refuses, its
                /// message is placed on the document.
                /// </summary>
                private bool _ValorCorrectoArticulo(string value)
                {
                    string lcMensaje = "";
                    bool lbRetorno = CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Articulo_Before_Check(this, eCampoDocumentLinea.Articulo, value, ref lcMensaje);

                    if (!lbRetorno)
                        this.loParent._oDocument._Error_Message = lcMensaje;

                    return lbRetorno;
                }



                /// <summary>
                /// Points the reusable article object at the candidate code, or creates a new one,
                /// and runs the lookup, which fills the ref outputs and returns a message. A
                /// non-empty message fails validation only for a document that is not finished and
                /// not loading.
                /// </summary>
                private bool _Validar_Articulo(
                 ref decimal tnUnidades
                , ref decimal tnPeso
                , ref decimal tnUniCaja
                , ref bool tlEsCodigoBarras
                , ref string tcNombreArticulo
                , IDocLineaFabricacion toLinea
                , string tcCodigoCandidato = "")
                {
                 
                    bool lbRetorno = true;
                    string lcMessage = "";

                    if (this._oArticulo == null)
                        this._oArticulo = new Articulo();
                    else
                        this._oArticulo._Codigo = tcCodigoCandidato;
                    

                    lcMessage = this._oArticulo._Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, toLinea, tcCodigoCandidato);
                 
                    if ((!this.loParent._oDocument._Acabado) && (!this.loParent._bIsLoading) && (!String.IsNullOrWhiteSpace(lcMessage)))
                    {
                        lbRetorno = false; //Acabado = true  ==> No comparar stock's para que todo el stock queda asignado al artículo compuesto

                        this.loParent._oDocument._Error_Message = lcMessage;

                    }



                    return lbRetorno;
                }

                /// <summary>
                /// Non-zero weight sets both old and new of the weight tracker (not the weight
                /// field). Non-zero units go through the _Unidades setter, with its stock check and
                /// save. Returns whether units were assigned.
                /// </summary>
                private bool Asignar_Unidades_Articulo(decimal tnUnidades, decimal tnPeso, decimal tnUniCaja)
                {
                    bool lbCambioUnidades = false;

                    if (tnPeso != 0)
                        this._nPeso._NewVal = this._nPeso._OldVal = tnPeso;

                    if (tnUnidades != 0)
                    {
                        this._Unidades = tnUnidades;

                        lbCambioUnidades = true;
                    }

                    
                    return lbCambioUnidades;
                }

                /// <summary>
                /// Default units apply only when the document is opened from a linked form and the
                /// company is set to fill in default units.
                /// </summary>
                protected virtual bool _Asignar_Unidades_Por_Defecto()
                {
                    return (((AlbaranProduccion)this.loParent._ewMantePrincipal)._LinkForm && EW_GLOBAL._Empresa._InformarUnidadesDefecto);
                }

                /// <summary>
                /// Proceeds when the default policy applies or the line already has units. If the
                /// global "wl_cajas" variable is on and the article's "unicaja" field is positive,
                /// one box is proposed; otherwise one unit. The caller receives the proposal
                /// through the ref parameters.
                /// </summary>
                private bool Asignar_Unidades_Por_Defecto(ref decimal tnUnidades, ref decimal tnUniCaja)
                {
                    if (!(this._Asignar_Unidades_Por_Defecto() || this._Unidades != 0))
                        return false;

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && Convert.ToDecimal(this._oArticulo._Campo("unicaja")) > 0)
                        tnUniCaja = 1;
                    else
                        tnUnidades = 1;


                    return true;
                }


                #endregion
            }

            #endregion

        }

        #endregion
    }
}
