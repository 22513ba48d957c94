/*
 * Defines the line type nested in a stock document. It keeps the article code, units and boxes as
 * old/new value pairs and reaches the parent through `_oDocumentStock` for the form link, date,
 * warehouse and option flags. Setting the article validates the code, loads defaults and may
 * prefill weight, units and boxes. Setting units runs box, sign, series and stock checks,
 * recalculates weight and inserts escandallo articles. Setting boxes derives units from the
 * article's unicaja field through the units setter. Most changes end in `_Save`, and `IsDirty`
 * compares the line with its Memento snapshot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.articulo;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;

namespace velnetor
{
    /// <summary>
    /// Interface DocStockLinea
    /// </summary>
    /// 
    public partial class DocumentStock<_TipoDocumentLinea>
    where _TipoDocumentLinea : IDocStockLinea
    {
        public partial class DocumentStockLinea : IDocStockLinea, IDocumentoLineaExtensiones
        {
            /// <summary>
            /// Snapshot used by `IsDirty`. Setting it to null, as the units setter does after a
            /// cost change, makes the line count as dirty.
            /// </summary>
            internal DocStockLineaMemento Memento;
            protected internal bool IsSaving { get; set; } = false;
            /// <summary>
            /// True when there is no snapshot or when `Memento.Equals` finds the line differs from
            /// it.
            /// </summary>
            public bool IsDirty
            {
                get
                {
                    return Memento == null || !Memento.Equals(this);
                }
            }

            /// <summary>
            /// OJO OJO OJO. Objeto interno. No poner a public es muy importante.
            /// </summary>
            protected internal DocumentStock<_TipoDocumentLinea> _oDocumentStock;

            #region Propiedades de la línea

            protected internal Articulo _oArti;

            protected internal int _nLinea;
            internal bool _lUsaLotes;
            internal bool _lForzarUsaLotes;

            /// <summary>
            /// Reads the parent field directly, so it needs `_oDocumentStock` to be set.
            /// </summary>
            protected bool OperacionArticulosZeroEnCurso
            {
                get
                {
                    return _oDocumentStock.OperacionArticulosZeroEnCurso;
                }
            }

            /// <summary>
            /// Sobrecarga del método para devolver el _oDocumentStock
            /// </summary>
            public DocumentStock<_TipoDocumentLinea> _DocumentStock
            {
                // Members that use `_oDocumentStock` directly do not get this fallback.
                // `_Empresa`, `_Fecha` and `_Almacen` go through this property and do.
                get
                {
                    if(_oDocumentStock == null)
                    {
                        // When no document has been set, a new empty one is created.
                        _oDocumentStock = new DocumentStock<_TipoDocumentLinea>();
                    }
                    return _oDocumentStock;
                }
                set
                {
                    _oDocumentStock = value;
                }
            }
            #region _cArticulo
            /// <summary>
            /// A null stored code is replaced with an empty string, so the getter never returns
            /// null.
            /// </summary>
            public virtual String _Articulo
            {
                get
                {
                    if (_cArticulo._NewVal == null) _cArticulo._NewVal = string.Empty;
                    return Convert.ToString(_cArticulo._NewVal);
                }
                set
                {
                    if (value == null)
                        return;
                    // A null or rejected code leaves the stored code and the article object
                    // unchanged.
                    if (!_ValorCorrectoArticulo(value)) return;

                    string _sLoteActual = string.Empty;
                    decimal _nPesoArt = 0.0M;
                    decimal _nUnidadesArt = 0.0M;
                    decimal _nCajasArt = 0;

                    bool _bAuto = false;

                    if (_cArticulo._NewVal == null) _cArticulo._NewVal = string.Empty;


                    // The article object is created with a flag telling whether the parent
                    // document has a form.
                    if (_oArticulo == null)
                    {
                        _oArticulo = new Articulo(this._oDocumentStock._oForm != null);
                    }
                    _oArticulo._Codigo = value.Trim();

                    string _sArticulo = value.Trim();


                    // `_Validar_Articulo` may fill suggested units, weight, boxes, lot and an auto
                    // flag for the trimmed code.
                    if (_Validar_Articulo(ref _nUnidadesArt, ref _nPesoArt, ref _nCajasArt, ref _bAuto, ref _sLoteActual, _sArticulo, 0))
                    {
                        _cArticulo._OldVal = (Convert.ToString(_cArticulo._NewVal)).Trim();
                        _cArticulo._NewVal = (Convert.ToString(_oArticulo._Codigo)).Trim();

                        // Defaults are loaded and the line saved only when the code differs from
                        // the previous one. Re-entering the same code keeps the line's values.
                        if (_cArticulo._Changed())
                        {
                            _Cargar_Valores_Por_Defecto_Articulo();

                            if (_bAuto)
                            {
                                // Weight and boxes are written directly to both old and new
                                // values, bypassing their setters. Units go through `_Unidades`,
                                // so all unit checks apply.
                                if (_nPesoArt != 0.000m)
                                {
                                    _nPeso._NewVal = _nPeso._OldVal = _nPesoArt;
                                }
                                if (_nUnidadesArt != 0.0000m)
                                {
                                    _Unidades = _nUnidadesArt;
                                }
                                // Boxes are used only when no units were suggested. Units become
                                // unicaja times boxes; for example, 3 boxes of 12 give 36. If that
                                // product is 0, boxes are reset to 0.
                                if (_nCajasArt != 0.0000m && _nUnidadesArt == 0)
                                {
                                    _nCajas._NewVal = _nCajas._OldVal = _nCajasArt;
                                    _nUnidades._NewVal = _nUnidades._OldVal = Convert.ToDecimal(_oArticulo._Campo("unicaja")) * _nCajasArt;
                                    if (_Unidades == 0)
                                    {
                                        _nCajas._NewVal = _nCajas._OldVal = 0;
                                    }
                                }
                            }

                            _Save();
                            return;
                        }
                    }
                    else
                    {
                        // When validation fails, the article object is pointed back at the stored
                        // code.
                        _oArticulo._Codigo = (string) _cArticulo._NewVal;
                    }
                }
            }

            /// <summary>
            /// Created on first use. It copies code, size and colour only when a code is already
            /// set.
            /// </summary>
            public brinoria.articulo.Articulo _oArticulo
            {
                get
                {
                    if (_oArti == null)
                    {
                        _oArti = new brinoria.articulo.Articulo(this._oDocumentStock._oForm != null);

                        if (!string.IsNullOrWhiteSpace(this._Articulo))
                        {
                            this._oArti._Codigo = this._Articulo;
                            this._oArti._Talla = this._Talla;
                            this._oArti._Color = this._Color;
                        }

                    }
                    return _oArti;
                }
                set
                {
                    if (_oArti == null)
                    {
                        _oArti = new brinoria.articulo.Articulo(this._oDocumentStock._oForm != null);
                    }

                    _oArti = value;
                }
            }

            /// <summary>
            /// False when the installation has no series. Otherwise the cached article decides, or
            /// a new one is built when a code exists. The setter ignores its value.
            /// </summary>
            public bool _UsaSeries
            {
                get
                {
                    if (!this.InstalacionConSeries)
                        return false;

                    if (this._oArti != null)
                        return this._oArti._UsaSeries;
                    else
                        return (!string.IsNullOrWhiteSpace(this._Articulo)) && _oArticulo._UsaSeries;
                }
                set
                {
                }
            }

            /// <summary>
            /// The base line reports no units with series, and the setter ignores its value.
            /// </summary>
            public virtual int _UnidadesConSerie
            {
                get
                {
                    return 0;
                }
                set
                {
                }
            }

            /// <summary>
            /// False without lots in the installation. When the LOTES module is active and lots are
            /// forced, the manually set value wins. Otherwise the article decides for the document
            /// date.
            /// </summary>
            public bool _UsaLotes
            {
                get
                {
                    if (!this.InstalacionConLotes)
                        return false;

                    if (EW_GLOBAL._ModuloActivo("LOTES") && _lForzarUsaLotes)
                        return _lUsaLotes;

                    if (this._oArti != null)
                        return (this._oArti._Con_Lotes(this._oDocumentStock._Fecha));
                    else
                        return (!string.IsNullOrWhiteSpace(this._Articulo)) && (_oArticulo._Con_Lotes(this._oDocumentStock._Fecha));
                }
                // The value is kept only when LOTES is active and `_ForzarUsaLotes` is already
                // true; set the force flag first.
                set
                {
                    if (EW_GLOBAL._ModuloActivo("LOTES") && _lForzarUsaLotes)
                        _lUsaLotes = value;
                }
            }

            public bool _LinkForm
            {
                get { return this._oDocumentStock._oForm != null; }
            }

            public bool _ForzarUsaLotes
            {
                get
                {
                    return _lForzarUsaLotes;
                }
                set
                {
                    _lForzarUsaLotes = value;
                }
            }

            public String _Empresa
            {
                get { return this._DocumentStock._Empresa; }
            }

            /// <summary>
            /// Converts the parent's `_Fecha`, so the parent date must be convertible to DateTime.
            /// </summary>
            public DateTime _Fecha
            {
                get { return Convert.ToDateTime(this._DocumentStock._Fecha); }
            }

            public virtual String _Almacen
            {
                get { return this._DocumentStock._Almacen; }
            }
            /// <summary>
            /// The base line has no series letter, number, document or destination warehouse and
            /// returns empty strings.
            /// </summary>
            public String _Letra
            {
                get { return ""; }
            }
            public virtual String _Numero
            {
                get { return ""; }
            }
            public virtual String _Documento
            {
                get { return ""; }
            }
            public virtual String _AlmacenDestino
            {
                get { return ""; }
            }
            /// <summary>
            /// Base cost is 0 and the setter ignores its value. The report's valoracion column
            /// reads this.
            /// </summary>
            public virtual Decimal _Coste
            {
                get
                {
                    return 0.0m;
                }
                set
                {
                }
            }
            #endregion
            #region _cNombreArticulo
            /// <summary>NOMBRE</summary>
            /// Tamano:50
            public String _NombreArticulo
            {
                get
                {
                    return _cNombreArticulo;
                }
                set
                {
                    _cNombreArticulo = value;
                }
            }
            #endregion

            #region _nUnidades
            public decimal _Unidades
            {
                get
                {
                    // A null stored quantity is replaced with 0 before conversion.
                    if (_nUnidades._NewVal == null) _nUnidades._NewVal = 0.0000M;
                    return Convert.ToDecimal(_nUnidades._NewVal);
                }
                // The checks run in this order: boxes rule, negative transfer, value check, series
                // sign, stock. A failure at any step leaves the units as they were, except the
                // stock failure, which resets the line.
                set
                {
                    if (_nUnidades._NewVal == null)
                        _nUnidades._NewVal = 0.0000M;

                    if (!this.ValidacionArticuloCaja(value))
                    {
                        // When `ValidacionArticuloCaja` rejects the value, the previous quantity
                        // is restored as the current one.
                        _nUnidades._NewVal = value = Convert.ToDecimal(_nUnidades._OldVal);
                        return;
                    }

                    // The check uses the runtime class name, so only a document whose type is
                    // named StockAlbTraspaso rejects negative units.
                    if (_oDocumentStock.GetType().Name == "StockAlbTraspaso" && value < 0)
                    {
                        _oDocumentStock._MessageBoxDoc("No se puede introducir unidades en negativo (Abono).", _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (!_ValorCorrectoUnidades(value))
                        return;

                    if (_UsaSeries)
                    {
                        decimal uactual = Convert.ToDecimal(_nUnidades._NewVal);
                        // With series, an existing non-zero quantity cannot become 0 or change
                        // sign. For example, 5 to -2 or to 0 is refused, while 0 to 3 is allowed.
                        if ((uactual != 0.0M && value == 0.0M) || (uactual > 0 && value < 0) || (uactual < 0 && value > 0))
                        {
                            _oDocumentStock._MessageBoxDoc("No se puede cambiar el signo ni poner las unidades a 0 en artículos con series asignadas. Borre la línea o quite las series asignadas.", _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }

                    // `_Validar_Stock` receives the current and the requested quantity.
                    if (_Validar_Stock(_Unidades, value))
                    {
                        _nUnidades._OldVal = _nUnidades._NewVal;
                        _nUnidades._NewVal = value;

                        // The size/colour entry is shown when size or colour is blank, the
                        // document uses colours and the article has lcolor set.
                        if ((System.String.IsNullOrWhiteSpace(_Talla) || System.String.IsNullOrWhiteSpace(_Color)) && _oDocumentStock._llColor && (!string.IsNullOrEmpty(_oArticulo._Codigo)) && (Convert.ToBoolean(_oArticulo._Campo("lcolor"))))
                        {
                            _Show_Unidades_Tallas_Colores();
                        }

                        if (_oDocumentStock._llPeso)
                        {
                            Dictionary<string, object> aTmpUpdates = new Dictionary<string, object>();
                            ewCampo _ntPeso = new ewCampo();
                            Decimal _dPesoUnidad = 0.00M;
                            // Without a weight, the per-unit weight is the article's peso field
                            // with '.' replaced by ','. Otherwise it is the current weight divided
                            // by the previous units: weight 10 over 4 units is 2.5, and 6 new
                            // units give 15. Previous units of 0 use the whole weight as the
                            // per-unit value.
                            if (this._Peso == 0)
                            {
                                var Aux = System.String.IsNullOrWhiteSpace(this._oArticulo._Codigo) ? "" : Convert.ToString(this._oArticulo._Campo("peso")).Trim();
                                if (!string.IsNullOrWhiteSpace(Aux))
                                    _dPesoUnidad = Convert.ToDecimal(Aux.Replace('.', ','));
                            }
                            else
                                _dPesoUnidad = Convert.ToDecimal(_nUnidades._OldVal) != 0 ? this._Peso / Convert.ToDecimal(_nUnidades._OldVal) : this._Peso;
                            aTmpUpdates.Clear();
                            _ntPeso._OldVal = _ntPeso._NewVal = _dPesoUnidad * this._Unidades;
                            aTmpUpdates.Add("_nPeso", _ntPeso);
                            // The new weight is applied through `_UpdateSilent`, keyed by the
                            // field name "_nPeso".
                            this._UpdateSilent(aTmpUpdates);
                        }

                        #region Escandallo
                        // Escandallo articles are inserted and the line saved only when the units
                        // actually changed.
                        if (_nUnidades._Changed())
                        {
                            _Insertar_Articulos_Escandallo(value);
                            _Save();
                        }

                        string _sMensaje = string.Empty;
                        // After successful delegated handling, the cost is copied into the stock
                        // update and the extended cost when they differ. The snapshot is then
                        // cleared so the line counts as dirty.
                        if (this.__Gestion_Delegada_Ext_Unidades(value, ref _sMensaje))
                        {
                            if (Convert.ToDecimal(_oUpdateStock._CosteExtendido._NewVal) != _Coste)
                            {
                                _oUpdateStock._CosteExtendido._NewVal = _Coste;
                                _nCosteExtendido._NewVal = _Coste;
                                Memento = null;
                            }
                            _Insertar_Articulos_Escandallo(value);
                            _Save();
                            return;
                        }
                        #endregion
                    }
                    else
                    {
                        // A failed stock check sets units and boxes to 0 through their setters,
                        // which run their own checks again.
                        _Unidades = 0;
                        _Cajas = 0;
                    }
                }
            }
            #endregion

            #region _Cajas
            public Decimal _Cajas
            {
                get
                {
                    // A null stored box count is replaced with 0 before conversion.
                    if (_nCajas._NewVal == null) _nCajas._NewVal = 0.0000M;
                    return Convert.ToDecimal(_nCajas._NewVal);
                }
                set
                {
                    if (_nCajas._NewVal == null) _nCajas._NewVal = 0.0000M;

                    // Negative boxes are refused only on a document whose runtime type is named
                    // StockAlbTraspaso.
                    if (_oDocumentStock.GetType().Name == "StockAlbTraspaso" && value < 0)
                    {
                        _oDocumentStock._MessageBoxDoc("No se puede introducir cajas en negativo (Abono).", _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    //OJO NO VALIDAR STOCKS (QUEDA PDTE) YA QUE EN ESTE CASO SE ASIGNA PRIMERO CANTIDAD A CAJA Y LUEGO A UNIDADES (CALCULO) DONDE SE CONTROLA IGUAL UNIDADES QUE CAJAS
                    //SON DOS COSAS DIFERENTES. UNA ES CUANDO SE PONEN LAS CAJAS DIRECTAMENTE. ES CUANDO SE VALIDA QUE NO HAYA STOCK APESAR DE SER UN VALOR CALCULADO 
                    //Y OTRA CUANDO SE PONEN LAS UNIDADES DIRECTAMENTE Y CAJAS ES CALCULADO. AHI YA NO HACE FALTA VALIDAR YA QUE SE VALIDA AL PONER DIRECTAMENTE LAS UNIDADES
                    _nCajas._OldVal = _nCajas._NewVal;
                    _nCajas._NewVal = value;

                    // For example, 2 boxes with unicaja 12 set 24 units through the units setter.
                    // All unit checks then apply, and a stock failure there resets boxes to 0.
                    if (_nCajas._Changed())
                    {
                        _Unidades = value * Convert.ToDecimal(_oArticulo._Campo("unicaja"));

                        _Save();
                    }
                }
            }
            #endregion
            #endregion            
        }
    }
}
