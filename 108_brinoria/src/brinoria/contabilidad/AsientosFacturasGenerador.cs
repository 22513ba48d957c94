/*
 * Holds the state of an accounting-entry generator for sales and purchase invoices. It stores
 * input values such as customer or supplier, dates, currency, shipping, retention and
 * prompt-payment discount, along with the totals it generates, mostly as properties over backing
 * fields. Several setters cascade: changing the invoice date or the currency re-derives the
 * exchange rate, and changing the discount percentage, the retention percentage or either
 * retention basis calls _Recalcular_Totales. Related flags are kept consistent: _Recc and
 * _ContabilizarCobroPago force forecasts on, and the three maturity-date flags follow
 * _FechaOrigenGenvencim. Pending deposits, the temporary entry and the line lists are built lazily
 * on first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.ewbase;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;



namespace brinoria.contabilidad
{
    public partial class AsientosFacturasGenerador : brinoria.interficies.IAsientosFacturasGenerador, brinoria.interficies.IDivisaOperable, INotifyPropertyChanged, brinoria.interficies.IDualShowMode, brinoria.interficies.IAddons
    {
        /// <summary>
        /// Generador de asientos para Facturas de Venta/Compra
        /// </summary>
        
        protected bool _llSecuAlma; //Usa o no cuentas secundarias de almacen
        protected bool _llEntFac;
        protected bool _llDivisa;
        protected bool _lRetencion;
        protected TipoRetencionFiscNoFisc _eTipoRetFiscNoFisc;
        protected bool _lHayArtSinRetencionEnAlbaranes;

        /// <summary>
        /// Together with _lVencimPorFechaFactura, these flags mirror _FechaOrigenGenvencim, and any
        /// setter that turns one of them on clears the other two.
        /// </summary>
        private bool _lVencimPorFechaAsiento;
        private bool _lVencimPorFechaOperacion;

        protected bool _lFacturandoCobroPago;

        #region IAlmacenable
        public virtual string _CliPro { get; set; }

        public virtual string _Factura { get; set; }

        public virtual bool _Retencion { get; set; }

        public TipoRetencionFiscNoFisc _TipoRetFiscNoFisc { get; set; }

        /// <summary>
        /// The property reads and writes the protected field directly, so subclasses that use the
        /// field see the same value.
        /// </summary>
        public virtual bool _HayArtSinRetencionEnAlbaranes
        {
            get { return _lHayArtSinRetencionEnAlbaranes; }
            set { _lHayArtSinRetencionEnAlbaranes = value; }
        }

        public virtual string _NombreCliProVarios { get; set; }

        public string _GuidFactura
        {
            get { return _cGuidFactura; }
            set { _cGuidFactura = value; }
        }

        public string _ContrapartidaAsiento
        {
            get { return _cContrapartidaAsiento; }
            set { _cContrapartidaAsiento = value; }
        }

        public string _Referencia
        {
            get { return _cReferencia; }
            set { _cReferencia = value; }
        }

        public Dictionary<string, object> _Addons
        {
            get { return _oAddons; }
            set { _oAddons = value; }
        }
        #endregion
        #region Asignar_Valores
        #region Factura
        public string _Fpag
        {
            get { return _cFpag; }
            set { _cFpag = value; }
        }


        private bool _lIvaIncluido;
        /// <summary>
        /// DefaultValue only describes a default to designers and serializers and assigns nothing;
        /// this bool field starts as false by the language default.
        /// </summary>
        [DefaultValue(false)]
        public bool _IvaIncluido
        {
            get { return _lIvaIncluido; }
            set { _lIvaIncluido = value; }
        }

        public string _Almacen
        {
            get { return _cAlmacen; }
            set { _cAlmacen = value; }
        }


        private FacturaPlanes _oFacturaPlanes;

        public FacturaPlanes _FacturaPlanes
        {
            get { return _oFacturaPlanes; }
            set { _oFacturaPlanes = value; }
        }

        //No se usa (cálculo de secundarías). se deja por si desde otro punto del código se hace uso de esta funcionalidad.
        [Obsolete("Obsoleto.", false)]
        protected Dictionary<string, BindingList<SecundariaLinea>> _oDicNivelesAlmacen;
        [Obsolete("Obsoleto.", false)]
        public Dictionary<string, BindingList<SecundariaLinea>> _DicNivelesAlmacen
        {
            get { return _oDicNivelesAlmacen; }
            set { _oDicNivelesAlmacen = value; }
        }

        #endregion
        /// <summary>
        /// In ModificarAsiento mode, any change to the invoice date also overwrites the operation
        /// date, so callers that want a different operation date must set it after the invoice
        /// date.
        /// </summary>
        protected ModoGenerador _eModoGenerador;
        public ModoGenerador _ModoGenerador
        {
            get { return _eModoGenerador; }
            set { _eModoGenerador = value; }
        }

        /// <summary>
        /// A blank or null value is always stored, while a non-blank value is stored only when
        /// _PermitirDeclararCliProVarios() allows it; otherwise the old value stays without any
        /// message. Assigning the current value does nothing.
        /// </summary>
        public string _CifCliProVarios
        {
            get { return _cCifCliProVarios; }
            set
            {
                if (value != _cCifCliProVarios)
                {
                    if (!string.IsNullOrWhiteSpace(value) && !_PermitirDeclararCliProVarios())
                        return;

                    _cCifCliProVarios = value;
                }
            }
        }

        /// <summary>
        /// The attribute does not initialise _lPresentarVencimientos; the getter returns whatever
        /// the field holds, and _GenerarPrev clears it when forecasts are switched off.
        /// </summary>
        [DefaultValue(true)]
        public bool _PresentarVencimientos
        {
            get { return _lPresentarVencimientos; }
            set { _lPresentarVencimientos = value; }
        }

        [DefaultValue(false)]
        public bool _NoRecalcularTotales { get; set; }

        [DefaultValue(false)]
        public bool _LinkForm { get; set; }

        [DefaultValue(false)]
        public bool _LinkFormGenerador { get; set; }

        [DefaultValue("")]
        public string _Warning_Message
        {
            get { return _cWarning_Message; }
            // Unlike _Error_Message, a new warning only stores the text and raises no
            // PropertyChanged event.
            set
            {
                if (_cWarning_Message != value)
                {
                    _cWarning_Message = value;
                }
            }
        }

        [DefaultValue(0)]
        public int _Warning_Num { get; set; }

        [DefaultValue("")]
        public string _Error_Message
        {
            get { return _cError_Message; }
            // A change that sets a non-blank message raises PropertyChanged; clearing the message
            // raises nothing but resets _Error_Num to 0. Assigning the same text twice notifies
            // only once, because the outer check skips unchanged values.
            set
            {
                if (_cError_Message != value)
                {
                    _cError_Message = value;

                    if (!string.IsNullOrWhiteSpace(_cError_Message) && PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("_Error_Message"));
                    }

                    if (string.IsNullOrWhiteSpace(value))
                        _Error_Num = 0;
                }
            }
        }

        /// <summary>
        /// Only the reset to 0 in _Error_Message touches this value here; otherwise it holds
        /// whatever number callers assign.
        /// </summary>
        [DefaultValue(0)]
        public int _Error_Num { get; set; }

        /// <summary>
        /// The shipping values are plain stores, and none of these setters recalculates totals or
        /// notifies listeners.
        /// </summary>
        protected decimal _lnPortesImporte;
        public decimal _PortesImporte
        {
            get { return _lnPortesImporte; }
            set { _lnPortesImporte = value; }
        }

        protected decimal _lnPortesImporteIvaInc;
        public decimal _PortesImporteIvaInc
        {
            get { return _lnPortesImporteIvaInc; }
            set { _lnPortesImporteIvaInc = value; }
        }

        protected bool _llPortesIncluir_ProntoPago;
        public bool _PortesIncluir_ProntoPago
        {
            get { return _llPortesIncluir_ProntoPago; }
            set { _llPortesIncluir_ProntoPago = value; }
        }

        protected bool _llPortesIva_Incluido;
        public bool _PortesIva_Incluido
        {
            get { return _llPortesIva_Incluido; }
            set { _llPortesIva_Incluido = value; }
        }

        public string _PortesTipo_Iva
        {
            get { return _lcPortesTipo_Iva; }
            set { _lcPortesTipo_Iva = value; }
        }

        /// <summary>
        /// Every assignment copies the entry date into _Fecha_Factura, so the invoice-date cascade
        /// of rate refresh and notification runs whenever the date actually differs. Setting
        /// _Fecha_Factura does not move the entry date back.
        /// </summary>
        public virtual DateTime _Fecha_Asiento
        {
            get { return _dFechaAsiento; }
            set
            {
                _dFechaAsiento = value;
                _Fecha_Factura = _dFechaAsiento;
            }
        }

        public DateTime _Fecha_Factura
        {
            get { return _dFechaFactura; }
            set
            {
                // The date is stored before the rate is obtained. When multi-currency is off or
                // the currency equals _cMonedaEmpresa, _Cambio becomes 1.0; otherwise it comes
                // from _ObtenerCambioAsientoGenerador for the current _Divisa.
                if (_dFechaFactura != value)
                {
                    _dFechaFactura = value;

                    if (_eModoGenerador == ModoGenerador.ModificarAsiento)
                        _dFechaOperacion = _dFechaFactura;

                    if (_llDivisa && _Divisa != _cMonedaEmpresa)
                        _Cambio = _ObtenerCambioAsientoGenerador(_Divisa);
                    else
                        _Cambio = 1.0M;

                    NotifyPropertyChanged("_Fecha_Factura");
                }
            }
        }

        /// <summary>
        /// Plain store with no cascade; only the invoice-date setter in ModificarAsiento mode
        /// overwrites it.
        /// </summary>
        public DateTime _Fecha_Operacion
        {
            get { return _dFechaOperacion; }
            set { _dFechaOperacion = value; }
        }

        public string _Nombre
        {
            get { return _cNombre; }
        }
        #endregion
        #region Datos Generados
        /// <summary>
        /// The theoretical total and the entry total notify on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        protected decimal _nTotalFacturaTeorico;
        public decimal _TotalFacturaTeorico
        {
            get { return _nTotalFacturaTeorico; }
            set { _nTotalFacturaTeorico = value; NotifyPropertyChanged("_TotalFacturaTeorico"); }
        }

        protected decimal _nTotalFacturaAsiento;
        public decimal _TotalFacturaAsiento
        {
            get { return _nTotalFacturaAsiento; }
            set { _nTotalFacturaAsiento = value; NotifyPropertyChanged("_TotalFacturaAsiento"); }
        }

        protected decimal _nTotalBaseIva;
        public decimal _TotalBaseIva
        {
            get { return _nTotalBaseIva; }
            set { _nTotalBaseIva = value; }
        }

        protected decimal _nTotalBaseIvaNoSujeto;
        public decimal _TotalBaseIvaNoSujeto
        {
            get { return _nTotalBaseIvaNoSujeto; }
            set { _nTotalBaseIvaNoSujeto = value; }
        }

        /// <summary>
        /// Counts distinct non-blank VAT codes on non-exempt lines, with _NumTiposNoIVaSujetos
        /// doing the same for exempt lines. For example, non-exempt lines A, A, B plus an exempt
        /// line C give 2 here and 1 there. An empty list gives 0.
        /// </summary>
        public int _NumTiposIVaSujetos
        {
            get { return _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento == false).GroupBy(x => x._Codigo).Count(); }
        }

        public int _NumTiposNoIVaSujetos
        {
            get { return _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento == true).GroupBy(x => x._Codigo).Count(); }
        }

        protected decimal _nTotalIva;
        public decimal _TotalIva
        {
            get { return _nTotalIva; }
            set { _nTotalIva = value; }
        }

        protected decimal _nTotalCuotaIvaNoSujeto;
        public decimal _TotalCuotaIvaNoSujeto
        {
            get { return _nTotalCuotaIvaNoSujeto; }
            set { _nTotalCuotaIvaNoSujeto = value; }
        }

        protected decimal _nTotalIvaCEE;
        public decimal _TotalIvaCEE
        {
            get { return _nTotalIvaCEE; }
            set { _nTotalIvaCEE = value; }
        }

        protected decimal _nTotalIvaNoCEE;
        public decimal _TotalIvaNoCEE
        {
            get { return _nTotalIvaNoCEE; }
            set { _nTotalIvaNoCEE = value; }
        }

        protected decimal _nTotalRecEquiv;
        public decimal _TotalRecEquiv
        {
            get { return _nTotalRecEquiv; }
            set { _nTotalRecEquiv = value; }
        }

        protected decimal _nTotalRecEquivCEE;
        public decimal _TotalRecEquivCEE
        {
            get { return _nTotalRecEquivCEE; }
            set { _nTotalRecEquivCEE = value; }
        }

        protected decimal _nTotalRecEquivNoCEE;
        public decimal _TotalRecEquivNoCEE
        {
            get { return _nTotalRecEquivNoCEE; }
            set { _nTotalRecEquivNoCEE = value; }
        }

        protected decimal _nTotalBaseAntesPP;
        public decimal _TotalBaseAntesPP
        {
            get { return _nTotalBaseAntesPP; }
            set { _nTotalBaseAntesPP = value; }
        }

        protected decimal _nTotalIVANoSujeto;
        public decimal _TotalIVANoSujeto
        {
            get { return _nTotalIVANoSujeto; }
            set {_nTotalIVANoSujeto = value; }
        }

        protected decimal _nTotalCuotaRecargoNoSujeto;
        public decimal _TotalCuotaRecargoNoSujeto
        {
            get { return _nTotalCuotaRecargoNoSujeto; }
            set { _nTotalCuotaRecargoNoSujeto = value; }
        }

        /// <summary>
        /// Importe total de las SUPLIDOS/CONTRAPARTIDAS
        /// </summary>
        protected decimal _nTotalContrapartidas;
        public decimal _TotalContrapartidas
        {
            get { return _nTotalContrapartidas; }
            set { _nTotalContrapartidas = value; NotifyPropertyChanged("_TotalContrapartidas"); }
        }

        protected decimal _nTotalSuplidos;
        public decimal _TotalSuplidos
        {
            get { return _nTotalSuplidos; }
            set { _nTotalSuplidos = value; NotifyPropertyChanged("_TotalSuplidos"); }
        }

        protected decimal _nTotalContrapartidasSuplidosIncluidos;
        public decimal _TotalContrapartidasSuplidosIncluidos
        {
            get { return _nTotalContrapartidasSuplidosIncluidos; }
            set { _nTotalContrapartidasSuplidosIncluidos = value; NotifyPropertyChanged("_TotalContrapartidasSuplidosIncluidos"); }
        }

        /// <summary>
        /// Turning _Recc on writes _lGenerarPrevisiones directly, bypassing the _GenerarPrev
        /// setter. Turning it off leaves forecasts as they are. The setter notifies on every
        /// assignment.
        /// </summary>
        protected bool _lRecc;
        public bool _Recc
        {
            get { return _lRecc; }
            set
            {
                _lRecc = value;
                if (_lRecc)
                {
                    if (!_lGenerarPrevisiones)
                        _lGenerarPrevisiones = true;
                }
                NotifyPropertyChanged("_Recc");
            }
        }

        protected decimal _nPrcDtoPP;
        public decimal _PrcDtoPP
        {
            get { return _nPrcDtoPP; }
            set
            {
                // The change is checked before storing, so setting 2 when the value is already 2
                // neither notifies nor recalculates, while any real change always triggers
                // _Recalcular_Totales.
                bool lRecalcular = (_nPrcDtoPP != value);
                _nPrcDtoPP = value;

                if (lRecalcular)
                {
                    NotifyPropertyChanged("_PrcDtoPP");
                    _Recalcular_Totales();
                }
            }
        }

        protected decimal _nTotalDtoPP;
        public decimal _TotalDtoPP
        {
            get { return _nTotalDtoPP; }
            set
            {
                // The amount is often produced by the recalculation itself. Outside
                // _ModoCuadrarFactura it only notifies, which avoids recalculating from a value
                // the recalculation just wrote.
                if (_nTotalDtoPP != value)
                {
                    _nTotalDtoPP = value;
                    NotifyPropertyChanged("_TotalDtoPP");

                    //Si estamos trabajando con un modo de generación en concreto que no actualiza los totales automáticamente, hay que hacerlo.
                    if (this._ModoCuadrarFactura)
                    {
                        _Recalcular_Totales();
                    }
                }
            }
        }

        protected bool _nRetencionSobreBase;
        public bool _RetencionSobreBase
        {
            get { return _nRetencionSobreBase; }
            set
            {
                // Nothing here keeps _RetencionSobreBase and _RetencionSobreTotal exclusive; each
                // setter recalculates only when its own value flips.
                bool lRecalcular = !(_nRetencionSobreBase == value);
                _nRetencionSobreBase = value;
                if (lRecalcular)
                {
                    NotifyPropertyChanged("_RetencionSobreBase");
                    _Recalcular_Totales();
                }
            }
        }

        protected bool _nRetencionSobreTotal;
        public bool _RetencionSobreTotal
        {
            get { return _nRetencionSobreTotal; }
            set
            {
                bool lRecalcular = !(_nRetencionSobreTotal == value);
                _nRetencionSobreTotal = value;
                if (lRecalcular)
                {
                    NotifyPropertyChanged("_RetencionSobreTotal");
                    _Recalcular_Totales();
                }
            }
        }

        protected decimal _nTotalBaseCalcRetencion;
        public decimal _TotalBaseCalcRetencion
        {
            get { return _nTotalBaseCalcRetencion; }
            set { _nTotalBaseCalcRetencion = value; }
        }

        public string _Retencion_Codigo
        {
            get { return _cRetencion_Codigo; }
            set { _cRetencion_Codigo = value; }
        }

        public string _Retencion_Cuenta
        {
            get { return _cRetencion_Cuenta; }
            set { _cRetencion_Cuenta = value; }
        }

        protected decimal _nPrcRetencion;
        public decimal _PrcRetencion
        {
            get { return _nPrcRetencion; }
            set
            {
                // Same pattern as _PrcDtoPP: notify and call _Recalcular_Totales only when the
                // percentage actually changes.
                bool lRecalcular = (_nPrcRetencion != value);
                _nPrcRetencion = value;

                if (lRecalcular)
                {
                    NotifyPropertyChanged("_PrcRetencion");
                    _Recalcular_Totales();
                }
            }
        }

        protected decimal _nTotalRetencion;
        public decimal _TotalRetencion
        {
            get { return _nTotalRetencion; }
            set
            {
                // Mirrors _TotalDtoPP: on change it always notifies, but it recalculates only in
                // _ModoCuadrarFactura.
                if (_nTotalRetencion != value)
                {
                    _nTotalRetencion = value;
                    NotifyPropertyChanged("_TotalRetencion");

                    //Si estamos trabajando con un modo de generación en concreto que no actualiza los totales automáticamente, hay que hacerlo.
                    if (this._ModoCuadrarFactura)
                    {
                        _Recalcular_Totales();
                    }
                }
            }
        }

        protected decimal _nTotalRetencionAlbaranes;
        public decimal _TotalRetencionAlbaranes
        {
            get { return _nTotalRetencionAlbaranes; }
            set { _nTotalRetencionAlbaranes = value; }
        }

        public string _Definicion_Debe { get { return _cDefinicion_Debe; } set { _cDefinicion_Debe = value; } }

        public string _Definicion_Haber { get { return _cDefinicion_Haber; } set { _cDefinicion_Haber = value; } }

        protected bool _lPresentarAsiento;
        public bool _PresentarAsiento { get { return _lPresentarAsiento; } set { _lPresentarAsiento = value; } }

        private bool _lEjecucionInformeConfigurable;
        public bool _EjecucionInformeConfigurable { get { return _lEjecucionInformeConfigurable; } set { _lEjecucionInformeConfigurable = value; } }

        public bool _PresentarEntregasACuenta { get { return _lPresentarEntregasACuenta; } set { _lPresentarEntregasACuenta = value; } }

        /// <summary>
        /// Switching forecasts off while _Recc is set is undone at once, and the early return keeps
        /// maturity presentation and cash or payment posting untouched. Without _Recc, switching
        /// off also clears _lPresentarVencimientos and _lContabilizarCobroPago. Switching on
        /// changes nothing else.
        /// </summary>
        public bool _GenerarPrev { get { return _lGenerarPrevisiones; } set
            {
                _lGenerarPrevisiones = value;
                if (!_lGenerarPrevisiones)
                {
                    if (_Recc)
                    {
                        _lGenerarPrevisiones = true;
                        return;
                    }
                    _lPresentarVencimientos = false;
                    _lContabilizarCobroPago = false;
                }
            } }

        protected bool _lContabilizarCobroPago;
        /// <summary>
        /// Enabling cash or payment posting forces forecasts on through the field, not through
        /// _GenerarPrev; disabling it leaves forecasts unchanged.
        /// </summary>
        public bool _ContabilizarCobroPago { get { return _lContabilizarCobroPago; } set
            {
                _lContabilizarCobroPago = value;
                if (_lContabilizarCobroPago)
                {
                    _lGenerarPrevisiones = true;
                }
            } }

        public string _ContabilizarCobroPago_Banco { get { return _cContabilizarCobroPago_Banco; } set { _cContabilizarCobroPago_Banco = value; } }

        public Nullable<DateTime> _ContabilizarCobroPago_Fecha { get { return _dContabilizarCobroPago_Fecha; } set { _dContabilizarCobroPago_Fecha = value; } }

        protected bool _lReqEquiv;
        public bool _RecEquiv { get { return _lReqEquiv; } set { _lReqEquiv = value; } }
        #endregion

        #region IDualShowMode
        /// <summary>
        /// When true, assigning _TotalDtoPP or _TotalRetencion also recalculates totals, so callers
        /// can adjust amounts and get balanced totals back.
        /// </summary>
        public bool _ModoCuadrarFactura
        {
            get;
            set;
        }

        public bool _ModoRepeticionFactura { get; set; }
        #endregion
        #region NuevasPropiedadesObligatoriasPorImplementarIAsientosFacturasGenerador
        /// <summary>
        /// Read-only here, and it decides which concrete generator type _EntregasCliProPendientes
        /// casts to.
        /// </summary>
        protected TipoGenerador _eTipoGenerador;
        public TipoGenerador _TipoGenerador { get { return this._eTipoGenerador; } }

        protected brinoria.ewbase.EntregasFactura _lstEntregas;

        public brinoria.ewbase.EntregasFactura _EntregasCliProPendientes
        {
            get
            {
                // The casts assume the instance is the subclass matching _TipoGenerador; any other
                // generator type leaves the count at 0.
                int count = 0;

                if (_TipoGenerador == TipoGenerador.FacturasCompra)
                    count = ((AsientosFacturasCompraGenerador)this)._ListaAlbaranesFacturarGenerador.Count;
                else if (_TipoGenerador == TipoGenerador.FacturasVenta)
                    count = ((AsientosFacturasVentaGenerador)this)._ListaAlbaranesFacturarGenerador.Count;

                // With delivery notes to invoice but no customer or supplier, the cache is dropped
                // and null is returned. For example, 3 notes and a blank _CliPro give null, while
                // 0 notes and a blank _CliPro still load.
                if (count > 0 && string.IsNullOrWhiteSpace(this._CliPro))
                {
                    _lstEntregas = null;
                    return _lstEntregas;
                }

                // The pending deposits are loaded once by EntregasCliPro_CargarPendientes and
                // cached. Later reads reuse them until _lstEntregas is set to null, and a load
                // that leaves it null is retried on the next read.
                if (_lstEntregas == null)
                    EntregasCliPro_CargarPendientes();

                return _lstEntregas;
            }
        }

        protected decimal _nEntregasCliProLiquidadas;
        public decimal _EntregasCliProLiquidadas
        {
            get { return _nEntregasCliProLiquidadas; }
            set { _nEntregasCliProLiquidadas = value; }
        }

        protected decimal _nEntregasAlbaranes;
        public decimal _EntregasAlbaranes
        {
            get { return _nEntregasAlbaranes; }
            set { _nEntregasAlbaranes = value; }
        }

        protected int _nOperacion;
        public int _Operacion
        {
            get { return _nOperacion; }
            set { _nOperacion = value; }
        }

        private brinoria.interficies.IAsientos _oAsientoGenerado;
        public brinoria.interficies.IAsientos _AsientoGenerado
        {
            get { return _oAsientoGenerado; }
            set { _oAsientoGenerado = value; }
        }

        /// <summary>
        /// The form is copied onto the temporary entry only when that entry is first built, so it
        /// must be set before the first read of _AsientoTemporal; later changes do not reach an
        /// existing entry.
        /// </summary>
        protected internal brinoria.formul.FormBase _oFormGenerador;

        private Asientos _oAsientoTemporal;
        protected internal Asientos _AsientoTemporal
        {
            // The entry is created on first read with Negocio origin, the generator's form and the
            // currency at that moment. A later _Divisa change does not update an entry that
            // already exists.
            get
            {
                if (_oAsientoTemporal == null)
                {
                    _oAsientoTemporal = new Asientos(eTipoOrigenAsiento.Negocio);
                    _oAsientoTemporal._oForm = _oFormGenerador;
                    _oAsientoTemporal._Divisa = this._Divisa;
                }

                return _oAsientoTemporal;
            }
            set
            {
                if (_oAsientoTemporal == null)
                {
                    _oAsientoTemporal = new Asientos(eTipoOrigenAsiento.Negocio);
                    _oAsientoTemporal._oForm = _oFormGenerador;
                    _oAsientoTemporal._Divisa = this._Divisa;
                }

                // The assigned value always replaces the cached entry. Assigning null makes the
                // next read build a fresh one.
                _oAsientoTemporal = value;
            }
        }

        protected bool _lFormAsiento;
        public bool _FormAsiento
        {
            get { return _lFormAsiento; }
            set { _lFormAsiento = value; }
        }

        protected BindingList<TipoIvaLinea> _lisTipoIvaLineas;
        public BindingList<TipoIvaLinea> _TipoIvaLineas
        {
            get
            {
                // The list is built on first read, so the getter never returns null. Assigning
                // null just causes a new empty list to be built on the next read.
                if (_lisTipoIvaLineas == null)
                {
                    _lisTipoIvaLineas = new BindingList<TipoIvaLinea>();
                }
                return _lisTipoIvaLineas;
            }
            set
            {
                _lisTipoIvaLineas = value;
            }
        }

        protected BindingList<ContraPartidaLinea> _lisContrapartidas;
        public BindingList<ContraPartidaLinea> _ContrapartidasLineas
        {
            get
            {
                // Same lazy construction as _TipoIvaLineas, so callers can add lines without a
                // null check.
                if (_lisContrapartidas == null)
                {
                    _lisContrapartidas = new BindingList<ContraPartidaLinea>();
                }
                return _lisContrapartidas;
            }
            set
            {
                _lisContrapartidas = value;
            }
        }

        public FechaOrigenGenVencim _FechaOrigenGenvencim
        {
            get { return _eFechaOrigenGenvencim; }
            set
            {
                // The enum is stored first. A value outside the three handled cases leaves the
                // three flags exactly as they were.
                _eFechaOrigenGenvencim = value;

                //Vanse marcandose de forma sincronizada para si acaso hubiese alguna propiedad informada a VencimPorFechaAsiento, que no
                //machaque el enumerable
                switch (_eFechaOrigenGenvencim)
                {
                    case FechaOrigenGenVencim.FechaFactura:
                        _lVencimPorFechaFactura = true;
                        _lVencimPorFechaAsiento = false;
                        _lVencimPorFechaOperacion = false;
                        break;
                    case FechaOrigenGenVencim.FechaAsiento:
                        _lVencimPorFechaFactura = false;
                        _lVencimPorFechaAsiento = true;
                        _lVencimPorFechaOperacion = false;
                        break;
                    case FechaOrigenGenVencim.FechaOperacion:
                        _lVencimPorFechaFactura = false;
                        _lVencimPorFechaAsiento = false;
                        _lVencimPorFechaOperacion = true;
                        break;
                }
            }
        }

        public bool _VencimPorFechaFactura
        {
            get { return _lVencimPorFechaFactura; }
            set
            {
                // Setting true selects FechaFactura and clears the other two flags. Setting false
                // clears only this flag and leaves the enum unchanged, so it can still read
                // FechaFactura while all three flags are false. The two setters below follow the
                // same rule.
                _lVencimPorFechaFactura = value;

                if (value == true)
                {
                    _eFechaOrigenGenvencim = FechaOrigenGenVencim.FechaFactura;
                    _lVencimPorFechaAsiento = false;
                    _lVencimPorFechaOperacion = false;
                }
            }
        }

        public bool _VencimPorFechaAsiento
        {
            get { return _lVencimPorFechaAsiento; }
            set
            {
                _lVencimPorFechaAsiento = value;

                if (value == true)
                {
                    _eFechaOrigenGenvencim = FechaOrigenGenVencim.FechaAsiento;
                    _lVencimPorFechaFactura = false;
                    _lVencimPorFechaOperacion = false;
                }
            }
        }

        public bool _VencimPorFechaOperacion
        {
            get { return _lVencimPorFechaOperacion; }
            set
            {
                _lVencimPorFechaOperacion = value;

                if (value == true)
                {
                    _eFechaOrigenGenvencim = FechaOrigenGenVencim.FechaOperacion;
                    _lVencimPorFechaFactura = false;
                    _lVencimPorFechaAsiento = false;
                }
            }
        }
        #endregion

        #region Implementación IDivisaOperable
        public string _Divisa
        {
            get
            {
                // The currency lives in _ewCampoDivisa, which keeps both the new and the previous
                // value.
                return Convert.ToString(_ewCampoDivisa._NewVal);
            }
            set
            {
                // Null and an unchanged code are ignored. A change refused by CambioDivisaPermitir
                // only sets _Error_Message and leaves the currency as it was.
                if (value == null)
                    return;

                if (value == Convert.ToString(_ewCampoDivisa._NewVal))
                    return;

                string lcMensaje;
                if (!this.CambioDivisaPermitir(value, out lcMensaje))
                {
                    _Error_Message = lcMensaje;
                    return;
                }

                _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal;
                _ewCampoDivisa._NewVal = value;

                // _oDivisa must already exist, because its code is kept in step with the field.
                _oDivisa._Codigo = value;

                // The rate is derived after the code is stored. It is 1.0 without multi-currency
                // or for _cMonedaEmpresa; otherwise it comes from _ObtenerCambioAsientoGenerador.
                if (!_llDivisa || value == _cMonedaEmpresa)
                    _Cambio = 1.0M;
                else
                    _Cambio = _ObtenerCambioAsientoGenerador(value);

                NotifyPropertyChanged("_Divisa");

                // Choosing a foreign currency with multi-currency on switches _Recc off through
                // its property, which notifies "_Recc" but leaves forecasts enabled.
                if (_llDivisa && value != _cMonedaEmpresa && _Recc == true)
                {
                    _Recc = false;
                }
            }
        }

        public Divisa _oDivisa
        {
            get { return _loDivisa; }
            set { _loDivisa = value; }
        }

        public decimal _Cambio
        {
            get
            {
                return Convert.ToDecimal(_ewCampoCambio._NewVal);
            }
            set
            {
                // An equal rate is ignored, and a changed one moves the old value into _OldVal. No
                // PropertyChanged event is raised for rate changes.
                if (value == Convert.ToDecimal(_ewCampoCambio._NewVal))
                    return;

                _ewCampoCambio._OldVal = _ewCampoCambio._NewVal;
                _ewCampoCambio._NewVal = value;
            }
        }

        /// <summary>
        /// Alias of _Fecha_Factura, so setting it runs the same rate refresh and notification.
        /// </summary>
        public DateTime _Fecha
        {
            get { return _Fecha_Factura; }
            set { _Fecha_Factura = value; }
        }

        public bool _FacturandoCobroPago
        {
            get
            {
                return _lFacturandoCobroPago;
            }

            set
            {
                _lFacturandoCobroPago = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event argument is the property name as a string, so renaming a property requires
        /// updating each matching NotifyPropertyChanged call.
        /// </summary>
        protected void NotifyPropertyChanged(String tcNombrePropiedad)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(tcNombrePropiedad));
            }
        }
        #endregion

        #region Información Secundarias/Almacén/Planes

        #region SecundariaMante
        /// <summary>
        /// Returns null for any account, so callers must handle a null result.
        /// </summary>
        [Obsolete("Obsoleto.", false)]
        public Dictionary<string, object> _Informacion_SecundariaMante(string tcCuentaSecundaria)
        {
            return null;
        }
        #endregion
        #region PlanesMante
        /// <summary>
        /// Returns null for any plan.
        /// </summary>
        [Obsolete("Obsoleto.", false)]
        public Dictionary<string, object> _Informacion_PlanesMante(string tcPlan)
        {
            return null;
        }
        #endregion
        #region CuentaPlanes
        /// <summary>
        /// Obtendremos los valores de Almacenes y Secundarias a imputar en función de la cuenta contable (Obsoleto)
        /// </summary>
        /// <param name="tcCuenta"></param>
        [Obsolete("Obsoleto.", false)]
        public List<string> _Informacion_CuentaPlanes(string tcCuenta)
        {
            return null;
        }
        #endregion
        #region AlmacenPlanes
        /// <summary>
        /// Obtendremos los valores de Secundarias a imputar en función del almacén de las líneas (Obsoleto)
        /// </summary>
        /// <param name="tcAlmacen"></param>
        [Obsolete("Obsoleto.", false)]
        public List<string> _Informacion_AlmacenPlanes(string tcAlmacen)
        {
            return null;
        }
        #endregion
        #endregion
    }
}
