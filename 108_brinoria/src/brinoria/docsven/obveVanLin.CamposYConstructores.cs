/*
 * Holds the fields, properties and constructors of a sales document line nested in Docsven. Many
 * line values sit in ewCampo holders that keep an old and a new value. Setters that raise events
 * store the new value, test for a change, and only then call _Dispara_Event_Lin on the owning
 * document held in _oDocVentaRef. Grouping is a coupled chain: setting _Agrupacion looks up units
 * per group, which drives _NumAgrup, whose setter derives _Unidades and _nCajas and recalculates
 * the lines. _Guid_Id, _Created and _Modified get their values lazily on first read.
 */
using System;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.articulo;
using velnetor;
using brinoria.db;
using brinoria.@global;

#region Documentos Ventas
namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Linea del documento de venta
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            #region campos

            protected internal bool _lPreguntarAviso = true;

            protected internal brinoria.ewbase.ewCampo _ewCampoArticulo = new brinoria.ewbase.ewCampo();

            protected internal string _cCuenta = string.Empty;
            protected internal string _cDefinicion = string.Empty;
            protected internal string _cFamilia = string.Empty;

            /// <summary>
            /// Of these holders, only _nCajas is built with a type argument. The _NumAgrup setter
            /// writes its old and new values together, so that write carries no pending change of
            /// its own.
            /// </summary>
            protected internal brinoria.ewbase.ewCampo _nCajas = new ewCampo("decimal");
            protected internal brinoria.ewbase.ewCampo _nUnidades = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nPeso = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nServidas = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nCajaserv = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _cTalla = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _cColor = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nPrecio = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nPrecioIva = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nPrecioDivisa = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nPrecioDivisaIva = new ewCampo();
            protected internal string _cTipoIva = string.Empty;

            protected internal decimal _nCoste = 0.0M;

            protected internal brinoria.ewbase.ewCampo _nDto1 = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nDto2 = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nImporte = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nImporteIva = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nImporteDivisa = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nImporteDivisaIva = new ewCampo();
            protected internal brinoria.ewbase.ewCampo _nCosteExtendido = new ewCampo();
            protected internal decimal _nComision = 0.0M;
            protected internal decimal _nImpCom = 0.0M;
            protected internal brinoria.ewbase.ewCampo _nPVerde = new ewCampo();
            protected internal string _cEscandal = string.Empty;
            protected internal string _cDoc_Num = string.Empty;
            protected internal decimal _nDoc_Unid = 0.0M;
            protected internal decimal _nDoc_Caja = 0.0M;
            protected internal int _nDescuen = 99;
            protected internal string _cSerie = string.Empty;

            /// <summary>
            /// Variable donde almacenar el tipo de IVA del punto de venta
            /// </summary>
            protected internal string _cTipoIvaPV = string.Empty;

            protected internal brinoria.ewbase.ewCampo _cAgrupacion = new brinoria.ewbase.ewCampo();

            /// <summary>
            /// Units per group, loaded by the _Agrupacion setter from the AGRUPERP lookup. The
            /// _NumAgrup setter multiplies it by the group count to get _Unidades, so a value of 0
            /// makes any group count give 0 units.
            /// </summary>
            protected internal decimal _nUnidAgrup = 0.0M;

            /// <summary>
            /// Count of groups chosen. It is read and written through _NumAgrup, which turns a null
            /// new value into 0 before use.
            /// </summary>
            protected internal brinoria.ewbase.ewCampo _nNumAgrup = new brinoria.ewbase.ewCampo();

            /// <summary>
            /// Variable donde almacenar el proveedor
            /// </summary>
            protected internal string _cProveedor = string.Empty;
            protected internal Update_Stocks _oUpdatestock = new Update_Stocks();
            protected internal eTipoActualizacionDocumento _eInsertUpdate = eTipoActualizacionDocumento.Nothing;
            private bool _lPresentarAviso = true;

            /// <summary>
            /// GUID Id para la sincronización con tablets
            /// </summary>
            protected internal string _cGuid_Id = "";
            #endregion campos


            /// <summary>
            /// Campo que guarda el mensaje de error si existe uno en la validación del artículo
            /// </summary>
            protected internal string _cMensajeValidaArticulo = string.Empty;

            #region propiedades

            /// <summary>
            /// Agrupación escogida
            /// </summary>
            public string _Agrupacion
            {
                // Turns a null new value into an empty string and stores it, so later reads and
                // the setter's change test never see null.
                get
                {
                    if (_cAgrupacion._NewVal == null)
                    {
                        _cAgrupacion._NewVal = string.Empty;
                    }
                    return Convert.ToString(_cAgrupacion._NewVal);
                }
                set
                {
                    if (_cAgrupacion._NewVal == null)
                    {
                        _cAgrupacion._NewVal = string.Empty;
                    }
                    // A value that Validar_Agrupacion rejects returns here, before the old and new
                    // values are touched. The grouping stays as it was, apart from the
                    // null-to-empty step above.
                    if (!Validar_Agrupacion(value)) return;

                    this._cAgrupacion._OldVal = this._cAgrupacion._NewVal;
                    this._cAgrupacion._NewVal = value;
                    brinoria.ewbase.ewCampo _oCampo = this._cAgrupacion._Clonar();
                    if (this._cAgrupacion._Changed())
                    {
                        #region
                        bool lRecalcular = false;
                        // Debo revisar aquí si hay o no configurada agrupaciones para este artículo para indicar las unidades por caja del artículo.
                        ((dynamic)this._oDocVentaRef)._Control_Modificado(true);
                        // Looks up UNIDADES for this company, the new grouping code and the line's
                        // article. A result of 0 means no units per group and takes the else
                        // branch.
                        this._nUnidAgrup = Convert.ToDecimal(DB.SQLValor("AGRUPERP",
                                   new string[] { "EMPRESA", "CODIGO", "ARTICULO" },
                                    new object[] { this._Empresa, value, this._Articulo }, "UNIDADES", "TPV"));
                        if (this._nUnidAgrup != 0)
                        {
                            //se le dice que recalcule con caja = 1
                            lRecalcular = true;
                            // Resetting both old and new values to 0 before assigning 1 makes the
                            // setter see a change from 0 to 1, even when the count was already 1.
                            // That ensures units, boxes and recalculation are redone for the new
                            // grouping.
                            this._nNumAgrup._NewVal = this._nNumAgrup._OldVal = 0;
                            this._NumAgrup = 1;
                        }
                        else
                        {
                            // A nonzero current count will change when set to 0, and that change
                            // triggers recalculation in the _NumAgrup setter.
                            if (Convert.ToDecimal(this._nNumAgrup._NewVal) != 0) lRecalcular = true;
                            this._NumAgrup = 0;
                        }
                        _oCampo._NewVal = this._cAgrupacion._NewVal;
                        #endregion
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Agrupacion, this, _oCampo);
                        if (!lRecalcular) _Recalcular_Lineas(false);
                    }

                }
            }

            /// <summary>
            /// Es el número de unidades de la agrupación escogida
            /// </summary>
            public decimal _UnidAgrup
            {
                get { return this._nUnidAgrup; }
            }

            /// <summary>
            /// Número del tipo de agrupación que hemos escogido
            /// </summary>
            public decimal _NumAgrup
            {
                // A null new value is replaced by 0 and stored, so Convert.ToDecimal always gets a
                // number.
                get
                {
                    if (this._nNumAgrup._NewVal == null)
                    {
                        this._nNumAgrup._NewVal = 0.0M;
                    }
                    return Convert.ToDecimal(this._nNumAgrup._NewVal);
                }
                set
                {
                    if (this._nNumAgrup._NewVal == null)
                    {
                        this._nNumAgrup._NewVal = 0.0M;
                    }
                    this._nNumAgrup._OldVal = this._nNumAgrup._NewVal;
                    this._nNumAgrup._NewVal = value;

                    brinoria.ewbase.ewCampo _oCampo = this._nNumAgrup._Clonar();
                    if (this._nNumAgrup._Changed())
                    {
                        // Debo revisar aquí si hay o no configurada agrupaciones para este artículo para indicar las unidades por caja del artículo.
                        this._Unidades = this._nUnidAgrup * value;
                        this._nCajas._NewVal = this._nCajas._OldVal = value;
                        // With no units per group, or a count of 0, units end up at 0 and the
                        // count is forced back to 0 in both old and new values. So a count cannot
                        // stay set while it stands for no units.
                        if (this._Unidades == 0) this._nNumAgrup._NewVal = this._nNumAgrup._OldVal = 0;
                        _oCampo._NewVal = this._nNumAgrup._NewVal;
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.NumAgrupacion, this, _oCampo);
                        this._Recalcular_Lineas(false);
                    }

                }
            }

            /// <summary>
            /// Lote Navidad
            /// </summary>
            public bool _LoteNavidad
            {
                // A plain pass-through to _lLoteNavidad. Unlike most setters here, setting this
                // value raises no event.
                get { return _lLoteNavidad; }
                set { _lLoteNavidad = value; }
            }

            /// <summary>
            /// Tipo de IVA de la línea (written from its callers, as _TipoIvaPV below and the
            /// purchase line's _TipoIva).
            /// </summary>
            public string _TipoIva
            {
                get { return _cTipoIva; }
                set
                {
                    // Old and new values are trimmed only for the comparison, while the untrimmed
                    // value is stored. A change in surrounding spaces alone is saved but raises no
                    // TipoIva event.
                    brinoria.ewbase.ewCampo _oCampo = new brinoria.ewbase.ewCampo(this._cTipoIva.Trim(), value.Trim());
                    this._cTipoIva = value;
                    if (_oCampo._Changed())
                    {
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.TipoIva, this, _oCampo);
                    }
                }
            }

            /// <summary>
            /// Tipo impostos en Punt de venda
            /// </summary>
            public string _TipoIvaPV
            {
                get { return _cTipoIvaPV; }
                set
                {
                    // As with _TipoIva, the comparison is done on trimmed values and the raw value
                    // is stored. An edit that only changes whitespace fires no TipoIvaPV event.
                    brinoria.ewbase.ewCampo _oCampo = new brinoria.ewbase.ewCampo(this._cTipoIvaPV.Trim(), value.Trim());
                    this._cTipoIvaPV = value;
                    if (_oCampo._Changed())
                    {
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.TipoIvaPV, this, _oCampo);
                    }
                }
            }
            /// <summary>
            /// Proveedor donde se compra el artículo
            /// </summary>
            public string _Proveedor
            {
                get { return _cProveedor; }
                set
                {
                    // The change test ignores leading and trailing spaces, while the stored
                    // provider code keeps them.
                    brinoria.ewbase.ewCampo _oCampo = new brinoria.ewbase.ewCampo(this._cProveedor.Trim(), value.Trim());
                    this._cProveedor = value;
                    if (_oCampo._Changed())
                    {
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Proveedor, this, _oCampo);
                    }
                }
            }

            /// <summary>
            /// Uso de series
            /// </summary>
            public virtual bool _UsaSeries
            {
                get { return this._lUsaSeries; }
                set
                {
                    // The event is raised only when the flag actually flips, so setting the same
                    // value again leaves the document unnotified.
                    brinoria.ewbase.ewCampo _oCampo = new ewCampo(this._lUsaSeries, value);
                    this._lUsaSeries = value;
                    if (_oCampo._Changed())
                    {
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.UsaSeries, this, _oCampo);
                    }
                }
            }
            /// <summary>
            /// Uso del lote
            /// </summary>
            public virtual bool _UsaLotes
            {
                get
                {
                    // Each read recomputes _lVentaLot from the article for the line date,
                    // overwriting any value the setter stored. The setter's change test therefore
                    // compares against the value from the last read or set.
                    this._lVentaLot = this._oArticulo._Con_Lotes(this._Fecha);
                    // _lUsaLotes is returned only when the LOTES module is active and lots are
                    // forced. In every other case the article's own lot rule for the date decides.
                    if (EW_GLOBAL._ModuloActivo("LOTES") && this._lForzarUsaLotes)
                        return this._lUsaLotes;
                    return this._lVentaLot;
                }
                set
                {
                    brinoria.ewbase.ewCampo _oCampo = new ewCampo(this._lVentaLot, value);
                    this._lVentaLot = value;
                    // Both flags take the value: _lVentaLot serves the change test and event, and
                    // _lUsaLotes serves the forced-lots read path.
                    this._lUsaLotes = value;
                    if (_oCampo._Changed())
                    {
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.UsaLotes, this, _oCampo);
                    }
                }
            }

            /// <summary>
            /// Indica si el usuario quiere pasar por el formulario de la línea (y así forzar usar lotes)
            /// </summary>
            public virtual bool _LinkForm
            {
                // The value is taken from the owning document on every read through dynamic
                // dispatch, so the document object must expose _LinkForm at run time.
                get { return ((dynamic)this._oDocVentaRef)._LinkForm; }
            }

            /// <summary>
            /// Indica para obligar a preguntar sobre lotes en la popular de la línea independiente del artículo
            /// </summary>
            public bool _ForzarUsaLotes
            {
                // Setting this raises no event. It only matters to _UsaLotes when the LOTES module
                // is active.
                get { return this._lForzarUsaLotes; }
                set { this._lForzarUsaLotes = value; }
            }


            /// <summary>
            /// Obtiene la localización del artículo
            /// </summary>
            public string _Localizacion
            {
                get
                {
                    // Read live from the line's article on each access, so it reflects whichever
                    // article _oArticulo holds at that moment.
                    return this._oArticulo._Ubicacion;
                }
            }

            /// <summary>
            /// Suplido de la línea
            /// </summary>
            public bool _Suplido
            {
                get { return this._lSuplido; }
                set
                {
                    // The old and new flags are wrapped so that a Suplido event fires only on a
                    // real change.
                    brinoria.ewbase.ewCampo _oCampo = new brinoria.ewbase.ewCampo(this._lSuplido, value);
                    this._lSuplido = value;
                    if (_oCampo._Changed())
                    {
                        ((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Suplido, this, _oCampo);

                    }
                }
            }
            /// <summary>
            /// Métoto para obtener Guid_Id
            /// </summary>
            public string _Guid_Id
            {
                get
                {
                    // An empty or whitespace id is replaced once by a new uppercase GUID, which is
                    // kept in _cGuid_Id. Later reads return the same id unless the field is
                    // cleared.
                    if (string.IsNullOrWhiteSpace(this._cGuid_Id))
                    {
                        this._cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                    }
                    return _cGuid_Id;
                }
            }
            /// <summary>
            /// Fecha de Creación
            /// </summary>
            public DateTime _Created
            {
                get
                {
                    // With no creation date set, the first read stamps the current local time, so
                    // the value is when the line was first asked for. It then stays fixed.
                    if (!this._dCreated.HasValue)
                    {
                        this._dCreated = DateTime.Now;
                    }
                    return Convert.ToDateTime(this._dCreated);
                }
            }


            /// <summary>
            /// Fecha de Modificación
            /// </summary>
            public DateTime _Modified
            {
                get
                {
                    // Like _Created, this defaults to the time of the first read when unset. The
                    // setter can later overwrite it with any value.
                    if (!this._dModified.HasValue)
                    {
                        this._dModified = DateTime.Now;
                    }
                    return Convert.ToDateTime(this._dModified);
                }
                set
                {
                   this._dModified = value;
                }
            }
            #endregion

            #region constructores
            /// <summary>
            /// Does not set _oDocVentaRef. The event-raising setters and _LinkForm reach the
            /// document only through that field.
            /// </summary>
            public obveVanLin() { }
            /// <summary>
            /// Constructor de la clase con referencia al documento al cual pertenece
            /// </summary>
            /// <param name="toDocVenta">Referencia al documento al cual pertenece</param>
            public obveVanLin(object toDocVenta) { this._oDocVentaRef = toDocVenta; }
            #endregion


        }

    }
}
#endregion Documentos Ventas
